/*
 * Declares a Grasshopper component that defines a named floor load type under the FBLD API key. It
 * takes an optional ID, a required name, a description and a required list of load items, and
 * emits one Data output. The NAME set here is the kind of value Assign Floor Loads asks for in
 * FLOOR_LOAD_TYPE_NAME.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateDefineFloorLoadTypeComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.senary;
        public override GH_Exposure ExposureGen => GH_Exposure.senary;
        public override Guid ComponentGuid => new Guid("44656669-6E65-466C-6F6F-724C6F616454");
        public CreateDefineFloorLoadTypeComponent() : base("Define Floor Load Type", "Define Floor Load Type", "Define Floor Load Type", "Norbevia", "Static Loads") { }
        protected override Bitmap Icon => Properties.Resources.ico24_load_loadtables_floorloadtype;
        protected override void InitializeData(MData data)
        {
            data.Name = "Define Floor Load Type";
            data.APIKEY = "FBLD";

            data.AddParameter(MParameterInputType.Int, "KEY", "Floor Load Type ID", "Floor Load Type ID");
            data.AddParameter(MParameterInputType.Text, "NAME", "Floor Load Type Name", "Floor Load Type Name", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Text, "DESC", "Description", "Description");
            // ITEM uses list access and is Required, so at least one Data load item must be
            // connected.
            data.AddParameter(MParameterInputType.Data, "ITEM", "Load Items", "Load Items", "", GH_ParamAccess.list, RequireOptionEnum.Required);

            data.Output = new MParameter(MParameterInputType.Data, "DefineFloorLoadType", "Define Floor Load Type", "Define Floor Load Type", description: "Define Floor Load Type");
        }
    }
}
