/*
 * Declares the component that outputs a record for a structure group activated in a construction
 * stage. InitializeData registers the group name and a numeric AGE in days, then the single data
 * output.
 */
using System;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateCSActStructureGroupComponent : Base.MComponentBase3
    {
        public override GH_Exposure ExposureCivil { get { return GH_Exposure.secondary; } }
        public override GH_Exposure ExposureGen { get { return GH_Exposure.secondary; } }
        /// <summary>
        /// Saved Grasshopper files resolve this component through this GUID, so it must stay fixed
        /// and unique.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("43534163-7453-7472-7563-747572654772"); } }
        public CreateCSActStructureGroupComponent() : base("C.S Act. Structure Group", "C.S Act. Structure Group", "C.S Act. Structure Group", "Norbevia", "Construction Stage")
        {
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Resources.ico24_load_loadtables_csload; }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "C.S Act. Structure Group";
            data.AddParameter(MParameterInputType.Text, "GRUP_NAME", "Activated Structure Group Name", "Activated Structure Group Name", "");
            // AGE is a Number input, so fractional days are accepted, and its default is 0.
            // Nothing in this declaration limits it to non-negative values.
            data.AddParameter(MParameterInputType.Number, "AGE", "Age (days)", "Age (days)", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);

            data.Output = new MParameter(MParameterInputType.Data, "CSActStructureGroup", "C.S Act. Structure Group", "C.S Act. Structure Group", "C.S Act. Structure Group");
        }
    }

}
