/*
 * Declares the settlement analysis control component under API key SMCT. It has a KEY fixed at 1
 * and two optional concurrent force toggles that both default to true, and the result is emitted
 * as one Data output. The toggles carry "SMCT\\<key>" reference strings in the slot that the
 * moving load component uses for its text choices.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using System;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Settlement Analysis Control Data
    /// </summary>
    public class CreateSettlementAnalysisControlDataComponent : MComponentBase3
    {

        public override GH_Exposure ExposureCivil => GH_Exposure.senary;
        public override GH_Exposure ExposureGen => GH_Exposure.senary;
        public override System.Guid ComponentGuid => new System.Guid("53657474-6C65-6D65-6E74-416E616C7973");
        public CreateSettlementAnalysisControlDataComponent()
            : base("Settlement Analysis Control Data", "Settlement Analysis Control Data", "Settlement Analysis Control Data", "Norbevia", "Analysis")
        {
           
        }


        protected override System.Drawing.Bitmap Icon => Resources.ico24_analysis_analysiscontrol_settlement;


        protected override void InitializeData(MData data)
        {
            data.Name = "Settlement Analysis Control Data";
            data.APIKEY = "SMCT";
            // KEY reuses the component title as its label, and its value is fixed at 1.
            data.AddParameter(MParameterInputType.Int, "KEY", "Settlement Analysis Control Data", "Settlement Analysis Control Data",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Fixed, 1,
                    "", "",null);
            // Both toggles default to true, whereas the Bool inputs of the moving load component
            // default to false.
            data.AddParameter(MParameterInputType.Bool, "CONCURRENT_CALC", "Plate Concurrent Force", "Plate Concurrent Force",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, true,
                    "SMCT\\CONCURRENT_CALC", "",null);
            data.AddParameter(MParameterInputType.Bool, "CONCURRENT_LINK", "Elastic / General Links Concurrent Force", "Elastic / General Links Concurrent Force",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, true,
                    "SMCT\\CONCURRENT_LINK", "",null);

            // The settings leave through a single Data output with item access.
            data.Output = new MParameter(MParameterInputType.Data, "SettlementAnalysisControlData", "Settlement Analysis Control Data", "Settlement Analysis Control Data",
                    "Settlement Analysis Control Data", GH_ParamAccess.item,
                    RequireOptionEnum.Required, null,
                    null, null, null);
            
        }
    }
}
