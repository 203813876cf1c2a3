/*
 * Declares a component that records a time load for one element and outputs it as one Data item.
 * KEY holds the element ID at the top level. The serial number, load group name and day value are
 * placed under the first entry of an ITEMS list.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using System;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateTimeLoadsforCSComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.quarternary;

        public override GH_Exposure ExposureGen => GH_Exposure.quarternary;

        public override Guid ComponentGuid => new Guid("54696D65-4C6F-6164-7366-6F7243530000");

        public CreateTimeLoadsforCSComponent() : base("Time Loads for CS", "Time Loads for CS", "Time Loads for CS", "Norbevia", "Construction Stage") { }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.ico24_load_loadtables_csload; }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "Time Loads for CS";
            data.APIKEY = "TMLD";
            data.AddParameter(MParameterInputType.Int, "KEY", "Element ID", "Element ID", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            // The path "ITEMS\\0\\" nests these three inputs under index 0 of ITEMS, so each
            // component instance carries exactly one entry.
            data.AddParameter(MParameterInputType.Int, "ID", "Serial Number", "Serial Number", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Text, "GROUP_NAME", "Load Group Name", "Load Group Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional);
            // DAY is required, while ID defaults to 0 and GROUP_NAME may be left empty.
            data.AddParameter(MParameterInputType.Number, "DAY", "Time Loads", "Time Loads", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.Output = new MParameter(MParameterInputType.Data, "TimeLoadsforCS", "Time Loads for CS", "Time Loads for CS", "Time Loads for CS", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
