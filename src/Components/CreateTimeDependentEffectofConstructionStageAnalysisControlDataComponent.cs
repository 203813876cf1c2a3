/*
 * Declares the construction stage time dependent effect control data component. It gathers a fixed
 * inclusion flag, several Bool toggles (creep and shrinkage, tendon loss, rebar confinement,
 * strength variation and elastic modulus), a tendon loss type integer, a creep and shrinkage type
 * text and a creep Data input. Everything is emitted as one Data output. No APIKEY or paths are
 * set, matching the construction stage P-Delta component, whose icon it shares.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using System;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Time Dependent Effect of Construction Stage Analysis Control Data
    /// </summary>
    public class CreateTimeDependentEffectofConstructionStageAnalysisControlDataComponent : MComponentBase3
    {

        /// <summary>
        /// Both exposures are septenary, so unlike the construction stage P-Delta component this
        /// one also stays on the toolbar under the Gen exposure.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.septenary;
        public override GH_Exposure ExposureGen => GH_Exposure.septenary;
        public override System.Guid ComponentGuid => new System.Guid("54696D65-4465-7065-6E64-656E74456666");
        public CreateTimeDependentEffectofConstructionStageAnalysisControlDataComponent()
            : base("Time Dependent Effect of Construction Stage Analysis Control Data", "Time Dependent Effect of Construction Stage Analysis Control Data", "Time Dependent Effect of Construction Stage Analysis Control Data", "Norbevia", "Analysis")
        {
            
        }


        protected override System.Drawing.Bitmap Icon => Resources.ico24_analysis_analysiscontrol_constructionstage;


        protected override void InitializeData(MData data)
        {
            data.Name = "Time Dependent Effect of Construction Stage Analysis Control Data";
            // bINC_TDE is Fixed at true, so including the time dependent effect is not a user
            // choice here.
            data.AddParameter(MParameterInputType.Bool, "bINC_TDE", "Include time dependent effect", "Include time dependent effect",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Fixed, true,
                    "", "",null);
            // Defaults differ per toggle: bCNS, bTTLE_CS, bVAR and bTTLE_ES start true, while bRCE
            // and bAPPLY_ELA start false.
            data.AddParameter(MParameterInputType.Bool, "bCNS", "Creep & Shrinkage check box", "Creep & Shrinkage check box",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, true,
                    "", "",null);
            // TYPE has neither a default nor a reference string, so any text is passed on as
            // entered.
            data.AddParameter(MParameterInputType.Text, "TYPE", "CR & SH - Type", "CR & SH - Type",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, null,
                    "", "",null);
            data.AddParameter(MParameterInputType.Bool, "bTTLE_CS", "Tendon tension loss effect", "Tendon tension loss effect",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, true,
                    "", "",null);
            data.AddParameter(MParameterInputType.Bool, "bRCE", "Consider Re-bar confinement effect", "Consider Re-bar confinement effect",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, false,
                    "", "",null);
            data.AddParameter(MParameterInputType.Bool, "bVAR", "Variation of comp. Strength", "Variation of comp. Strength",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, true,
                    "", "",null);
            data.AddParameter(MParameterInputType.Bool, "bAPPLY_ELA", "Apply time dependent effect elastic modulus to Post C.S", "Apply time dependent effect elastic modulus to Post C.S",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, false,
                    "", "",null);
            data.AddParameter(MParameterInputType.Bool, "bTTLE_ES", "Tendon tension loss effect (Elastic shortening)", "Tendon tension loss effect (Elastic shortening)",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, true,
                    "", "",null);
            // iTTLE_ES defaults to 0, and no condition ties it to the bTTLE_ES toggle above it.
            data.AddParameter(MParameterInputType.Int, "iTTLE_ES", "Tendon tension loss effect - Type", "Tendon tension loss effect - Type",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, 0,
                    "", "",null);
            // CR_DATA uses the Data input type, the same type each component here declares for its
            // output, so another component's Data result can be wired in. It is optional with no
            // default.
            data.AddParameter(MParameterInputType.Data, "CR_DATA", "Creep", "Creep",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, null,
                    "", "",null);

            data.Output = new MParameter(MParameterInputType.Data, "TimeDependentEffectofConstructionStageAnalysisControlData", "Time Dependent Effect of Construction Stage Analysis Control Data", "Time Dependent Effect of Construction Stage Analysis Control Data",
                    "Time Dependent Effect of Construction Stage Analysis Control Data", GH_ParamAccess.item,
                    RequireOptionEnum.Required, null,
                    null, null, null);
            
        }
    }
}
