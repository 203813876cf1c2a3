/*
 * Defines a hidden Grasshopper component in the Norbevia "RESULTS" category for a load summary
 * table. InitializeData fills the given MData with the "TABLE" API key, three text inputs and one
 * item-access data output. Of the three inputs, only TABLE_TYPE is required.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateLoadSummaryTableComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.hidden;

        public override GH_Exposure ExposureGen => GH_Exposure.hidden;

        /// <summary>
        /// Grasshopper finds saved component instances by this GUID, so changing it orphans
        /// existing definitions, and it must stay distinct from every other component's GUID.
        /// </summary>
        public override Guid ComponentGuid => new Guid("33591FDA-5D06-4511-93E7-8B00C3D46E1D");

        public CreateLoadSummaryTableComponent() : base("Load Summary Table", "Load Summary Table", "Load Summary Table", "Norbevia", "RESULTS")
        {
        }

        protected override Bitmap Icon => Resources.ico24_properties_section_sectionproperties;

        protected override void InitializeData(MData data)
        {
            data.Name = "Load Summary Table";

            // APIKEY: API key for the function to call
            data.APIKEY = "TABLE";

            // *KEY: Names of keyword(s) required to enter the function call as written in the API documentation
            data.AddParameter(MParameterInputType.Text, "TABLE_NAME", "Table Name", "Table Name", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            // The escaped "\\" is one backslash, so this passes TABLE\TABLE_LOAD_XYZ, the value
            // that sets this apart from the mass table component.
            data.AddParameter(MParameterInputType.Text, "TABLE_TYPE", "Result Table Type", "Result Table Type", "", GH_ParamAccess.item, RequireOptionEnum.Required,null,"TABLE\\TABLE_LOAD_XYZ");
            data.AddParameter(MParameterInputType.Text, "EXPORT_PATH", "Result Table Save Path", "Result Table Save Path", "", GH_ParamAccess.item, RequireOptionEnum.Optional);

            // Output
            data.Output = new MParameter(MParameterInputType.Data, "LoadSummaryTable", "Load Summary Table", "Load Summary Table", "Load Summary Table", GH_ParamAccess.item);
        }
    }
}
