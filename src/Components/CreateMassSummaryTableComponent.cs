/*
 * Defines the mass summary table counterpart of the load summary component, with hidden exposure
 * and the same "TABLE" key, inputs and data output. It differs only in names, GUID and the string
 * given to the required TABLE_TYPE input.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateMassSummaryTableComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.hidden;

        public override GH_Exposure ExposureGen => GH_Exposure.hidden;

        /// <summary>
        /// This GUID ties saved Grasshopper definitions to this class and must not be copied from
        /// the load table component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("A1D63905-05B3-4FA1-A406-715BB428CACE");

        public CreateMassSummaryTableComponent() : base("Mass Summary Table", "Mass Summary Table", "Mass Summary Table", "Norbevia", "RESULTS")
        {
        }

        protected override Bitmap Icon => Resources.ico24_properties_section_sectionproperties;

        protected override void InitializeData(MData data)
        {
            data.Name = "Mass Summary Table";

            // APIKEY: API key for the function to call
            data.APIKEY = "TABLE";

            // *KEY: Names of keyword(s) required to enter the function call as written in the API documentation
            data.AddParameter(MParameterInputType.Text, "TABLE_NAME", "Table Name", "Table Name", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            // The trailing argument resolves to TABLE\TABLE_MASS_XYZ, the sole setting that marks
            // this request as a mass table.
            data.AddParameter(MParameterInputType.Text, "TABLE_TYPE", "Result Table Type", "Result Table Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, null,"TABLE\\TABLE_MASS_XYZ");
            // EXPORT_PATH is optional, so an unconnected input is allowed and it defaults to an
            // empty string.
            data.AddParameter(MParameterInputType.Text, "EXPORT_PATH", "Result Table Save Path", "Result Table Save Path", "", GH_ParamAccess.item, RequireOptionEnum.Optional);

            // Output
            data.Output = new MParameter(MParameterInputType.Data, "MassSummaryTable", "Mass Summary Table", "Mass Summary Table", "Mass Summary Table", GH_ParamAccess.item);
        }
    }
}
