/*
 * Declares a construction stage P-Delta control data component. It has an inclusion flag fixed at
 * true plus an optional iteration count and tolerance, emitted as one Data output. It assigns no
 * APIKEY and no paths, like the time dependent effect component that shares its icon. ExposureGen
 * is hidden, so the component is offered on the toolbar only under the civil exposure.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using System;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// P-Delta of Construction Stage Analysis Control Data
    /// </summary>
    public class CreatePDeltaofConstructionStageAnalysisControlDataComponent : MComponentBase3
    {

        public override GH_Exposure ExposureCivil => GH_Exposure.septenary;
        /// <summary>
        /// GH_Exposure.hidden keeps the component off the toolbar tabs, while ExposureCivil keeps
        /// it in the septenary section.
        /// </summary>
        public override GH_Exposure ExposureGen => GH_Exposure.hidden;
        public override System.Guid ComponentGuid => new System.Guid("5044656C-7461-6F66-436F-6E7374727563");
        public CreatePDeltaofConstructionStageAnalysisControlDataComponent()
            : base("P-Delta of Construction Stage Analysis Control Data", "P-Delta of Construction Stage Analysis Control Data", "P-Delta of Construction Stage Analysis Control Data", "Norbevia", "Analysis")
        {
           
        }


        protected override System.Drawing.Bitmap Icon => Resources.ico24_analysis_analysiscontrol_constructionstage;


        protected override void InitializeData(MData data)
        {
            data.Name = "P-Delta of Construction Stage Analysis Control Data";
            // bINC_PDL is Fixed at true, so including the P-delta effect is not a user choice
            // here.
            data.AddParameter(MParameterInputType.Bool, "bINC_PDL", "Include P-delta effect", "Include P-delta effect",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Fixed, true,
                    "", "",null);
            // iITER and TOL are optional with no default, unlike the PDEL component's 5 and
            // 1.0E-5.
            data.AddParameter(MParameterInputType.Int, "iITER", "Number of iterations", "Number of iterations",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, null,
                    "", "",null);
            data.AddParameter(MParameterInputType.Number, "TOL", "Convergence tolerance", "Convergence tolerance",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, null,
                    "", "",null);
            // The three values leave together through one Data output.
            data.Output = new MParameter(MParameterInputType.Data, "PDeltaofConstructionStageAnalysisControlData", "P-Delta of Construction Stage Analysis Control Data", "P-Delta of Construction Stage Analysis Control Data",
                    "P-Delta of Construction Stage Analysis Control Data", GH_ParamAccess.item,
                    RequireOptionEnum.Required, null,
                    null, null, null);
            
        }
    }
}
