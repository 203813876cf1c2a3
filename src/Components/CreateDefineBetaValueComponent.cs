/*
 * Declares a component under Norbevia > Results that turns a beta value definition into one Data
 * item. InitializeData sets four inputs and a single Data output.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateDefineBetaValueComponent : MComponentBase3
    {
        /// <summary>
        /// The Civil exposure is hidden, and ExposureGen places the component in the senary group.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.hidden;

        public override GH_Exposure ExposureGen => GH_Exposure.senary;
        /// <summary>
        /// Grasshopper identifies the component in saved documents by this GUID, so changing it
        /// breaks definitions that already use the component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("E21CDA07-FF35-4565-A30D-FE0A36E8296B");

        public CreateDefineBetaValueComponent() : base("Define Beta Value",
                                                 "Define Beta Value",
                                                 "Define Beta Value",
                                                 "Norbevia", "Results")
        {
        }


        protected override Bitmap Icon
        {
            get { return Resources.ico24_results_tables_story; }
        }

        protected override void InitializeData(MData data)
        {

            data.Name = "Define Beta Value";


            // FIX_USER_CHECK is the only required input. The three inputs after it all carry the
            // condition FIX_USER_CHECK=USER, and VALUE defaults to 0.
            data.AddParameter(MParameterInputType.Text, "FIX_USER_CHECK", "Define Beta", "Define Beta", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "TABLE\\BETAVAL", "", null);
            data.AddParameter(MParameterInputType.Text, "NAME_FROM", "Story From", "Story From", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "FIX_USER_CHECK=USER", null);
            data.AddParameter(MParameterInputType.Text, "NAME_TO", "Story To", "Story To", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "FIX_USER_CHECK=USER", null);
            data.AddParameter(MParameterInputType.Number, "VALUE", "Beta Value", "Beta Value", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "FIX_USER_CHECK=USER", null);

            data.Output = new MParameter(MParameterInputType.Data, "DefineBetaValue",
                                                                   "Define Beta Value",
                                                                   "Define Beta Value",
                                                                   "Define Beta Value",
                                                                   GH_ParamAccess.item,
                                                                   RequireOptionEnum.Required);
        }
    }
}
