/*
 * Declares a Grasshopper component that registers, under the API key STCT, the inputs of one
 * construction stage control record and a single Data output for the result. Each AddParameter
 * call passes a key, display names, an access mode, a requirement level and a default. Many calls
 * also pass a trailing condition string that names an earlier key and a value, such as bIEMF tied
 * to iINC_NLA=1 and iNLA_TYPE=0. The shared ForGen setting is read while the inputs are built, so
 * which inputs exist, and in what order, depends on that setting when InitializeData runs.
 */
using System;
using System.Drawing;
using Grasshopper;
using Grasshopper.Kernel;

using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Takes its component behaviour from MComponentBase3 and supplies only panel placement,
    /// identity, icon and the parameter list.
    /// </summary>
    public class CreateConstructionStageAnalysisControlDataComponent : MComponentBase3
    {
        /// <summary>
        /// Both exposure properties return the seventh Grasshopper panel section, so the placement
        /// is the same whichever of the two the base reads.
        /// </summary>
        public override GH_Exposure ExposureCivil
        {
            get { return GH_Exposure.septenary; }
        }
        public override GH_Exposure ExposureGen
        {
            get { return GH_Exposure.septenary; }
        }
        /// <summary>
        /// Grasshopper uses this Guid to recognise the component in saved definitions, so it must
        /// stay unique and unchanged. A new value would leave existing files unable to find this
        /// component.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("436F6E73-7472-7563-7469-6F6E53746167"); }
        }

        /// <summary>
        /// Name, nickname and description use the same text. The last two strings put the component
        /// in the Norbevia tab's Analysis group, shared by every component here.
        /// </summary>
        public CreateConstructionStageAnalysisControlDataComponent()
          : base("Construction Stage Analysis Control Data", "Construction Stage Analysis Control Data", "Construction Stage Analysis Control Data", "Norbevia", "Analysis")
        {}

        protected override Bitmap Icon
        {
            get { return Resources.ico24_analysis_analysiscontrol_constructionstage; }
        }

        /// <summary>
        /// The order of the AddParameter calls sets the input order. Three ForGen blocks drop
        /// inputs, so the positions of later inputs shift between modes, and anything that relies
        /// on position rather than key sees different inputs.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "Construction Stage Analysis Control Data";
            // STCT is also the prefix of the path string that the erection load component passes
            // for its EREC input.
            data.APIKEY = "STCT";

            // KEY is registered at the Fixed requirement level with the value 1, as the KEY inputs
            // of the EIGV and ACTL components are.
            data.AddParameter(MParameterInputType.Int, "KEY", "ID", "ID", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1);

            // bLAST_FINAL is Required and has no default. The "O" in the next slot also appears on
            // the mode-selecting inputs iINC_NLA, iNLA_TYPE and CPFC.
            data.AddParameter(MParameterInputType.Bool, "bLAST_FINAL", "Final Stage", "Final Stage", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "O");
            // FINAL_STAGE's condition ties it to bLAST_FINAL being FALSE.
            data.AddParameter(MParameterInputType.Text, "FINAL_STAGE", "Other stage name", "Other stage name", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "bLAST_FINAL=FALSE");

            // iINC_NLA defaults to 0, and the conditions below test it for 0, 1 and 2. With 0,
            // PD_DATA, TD_DATA and vEREC match. With 1, NL_DATA and TD_DATA match, plus bIEMF when
            // iNLA_TYPE is 0. With 2, NL_DATA and MNL_DATA match.
            data.AddParameter(MParameterInputType.Int, "iINC_NLA", "Analysis type", "Analysis type", "", GH_ParamAccess.item, RequireOptionEnum.Required, 0, "O");

            // iNLA_TYPE defaults to 1, the value tested by iBSC, bCALC_CFF, bCALC_CSP and
            // bSAVE_OCS. bIEMF tests it for 0 instead.
            data.AddParameter(MParameterInputType.Int, "iNLA_TYPE", "Independent / Accumulative stage", "Independent / Accumulative stage", "", GH_ParamAccess.item, RequireOptionEnum.Required, 1, "O");
            data.AddParameter(MParameterInputType.Bool, "bIEMF", "Include equilibrium element nodal forces", "Include equilibrium element nodal forces", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "iINC_NLA=1,iNLA_TYPE=0");

            // The bar in "1|2" lists two values of iINC_NLA. NL_DATA is the only Required input
            // among the Data inputs tied to that key.
            data.AddParameter(MParameterInputType.Data, "NL_DATA", "Nonlinear Analysis Control", "Nonlinear Analysis Control", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "iINC_NLA=1|2");
            data.AddParameter(MParameterInputType.Data, "MNL_DATA", "Matl. Nonlinear Analysis Control", "Matl. Nonlinear Analysis Control", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "iINC_NLA=2");

            // When ForGen is true, PD_DATA is not registered, while the other inputs tied to
            // iINC_NLA=0 still are.
            if (OptionBase<NorbeviaSettingOption>.INSTANCE.ForGen == false)
            {
                data.AddParameter(MParameterInputType.Data, "PD_DATA", "P-Delta Analysis Control", "P-Delta Analysis Control", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "iINC_NLA=0");
            }
            
            data.AddParameter(MParameterInputType.Data, "TD_DATA", "Time Dependent Effect Control", "Time Dependent Effect Control", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "iINC_NLA=0|1");
            // vEREC is the only list-access input in this component, so it takes several Data
            // items at once.
            data.AddParameter(MParameterInputType.Data, "vEREC", "Erection Load for Contruction Stage", "Erection Load for Contruction Stage", "", GH_ParamAccess.list, RequireOptionEnum.Optional, null, "", "iINC_NLA=0");
            
            // CPFC is text and defaults to "INTERNAL". bEXT_REPL's condition names the literal
            // EXTERNAL, so it does not match while the default is in place.
            data.AddParameter(MParameterInputType.Text, "CPFC", "Internal / External force", "Internal / External force", "", GH_ParamAccess.item, RequireOptionEnum.Optional, "INTERNAL", "O");
            data.AddParameter(MParameterInputType.Bool, "bEXT_REPL", "External force type", "External force type", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "O", "CPFC=EXTERNAL");
            
            if (OptionBase<NorbeviaSettingOption>.INSTANCE.ForGen == false)
            {
                data.AddParameter(MParameterInputType.Bool, "bCHANGE_CABLE", "Change cable element to equivalent truss element for Post C.S.", "Change cable element to equivalent truss element for Post C.S.", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
                data.AddParameter(MParameterInputType.Bool, "bAPPLY_IMF", "Apply Initial member force to C.S", "Apply Initial member force to C.S", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
                data.AddParameter(MParameterInputType.Bool, "bCONV", "Convert final stage member forces to initial forces for Post C.S", "Convert final stage member forces to initial forces for Post C.S", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            }

            data.AddParameter(MParameterInputType.Bool, "bTRUSS", "Truss", "Truss", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "bCONV=TRUE");
            data.AddParameter(MParameterInputType.Bool, "bBEAM", "Beam", "Beam", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "bCONV=TRUE");

            data.AddParameter(MParameterInputType.Bool, "bITD", "Initial tangent displacement for erected structures", "Initial tangent displacement for erected structures", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            // GROUP's condition refers to a value of ITD, and ITD's own condition refers to bITD.
            // The three inputs therefore form a chain rooted at bITD.
            data.AddParameter(MParameterInputType.Text, "ITD", "Initial tangent displacement type", "Initial tangent displacement type", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "O", "bITD=TRUE");
            data.AddParameter(MParameterInputType.Text, "GROUP", "Structure group name", "Structure group name", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "ITD=GROUP");

            if (OptionBase<NorbeviaSettingOption>.INSTANCE.ForGen == false)
            {
                data.AddParameter(MParameterInputType.Bool, "bLFFC", "Lack-of-Fit force control", "Lack-of-Fit force control", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
                // LFFGR reuses the display name "Structure group name" already given to GROUP.
                // Their keys differ, so they remain separate inputs.
                data.AddParameter(MParameterInputType.Text, "LFFGR", "Structure group name", "Structure group name", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "bLFFC=TRUE");

                data.AddParameter(MParameterInputType.Bool, "bCAMBER", "Apply camber displacement to C.S. (if defined)", "Apply camber displacement to C.S. (if defined)", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
                data.AddParameter(MParameterInputType.Bool, "bSD", "Consider stress decrease at Transfer Length Zone by Post-tension", "Consider stress decrease at Transfer Length Zone by Post-tension", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
                data.AddParameter(MParameterInputType.Int, "iSDOPT", "Stress decrease method - Linear / Constant", "Stress decrease method - Linear / Constant", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "bSD=TRUE");
            }

            // SDCONST passes an empty condition and sits outside the ForGen blocks, so it is
            // registered in both modes, unlike bSD and iSDOPT above it.
            data.AddParameter(MParameterInputType.Number, "SDCONST", "Constant - ratio value", "Constant - ratio value", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "");

            if (OptionBase<NorbeviaSettingOption>.INSTANCE.ForGen == false)
            {
                // Every input in this block is tied to iNLA_TYPE=1 except bSELFCONS, which is tied
                // to bCALC_CSP=TRUE. bCALC_CSP is the only one here that defaults to true.
                data.AddParameter(MParameterInputType.Int, "iBSC", "Constant / Change with tendon", "Constant / Change with tendon", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 1, "O", "iNLA_TYPE=1");
                data.AddParameter(MParameterInputType.Bool, "bCALC_CFF", "Calculate concurrent forces of frame", "Calculate concurrent forces of frame", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "iNLA_TYPE=1");
                data.AddParameter(MParameterInputType.Bool, "bCALC_CSP", "Calculate output of each part of composite section", "Calculate output of each part of composite section", "", GH_ParamAccess.item, RequireOptionEnum.Optional, true, "", "iNLA_TYPE=1");
                data.AddParameter(MParameterInputType.Bool, "bSELFCONS", "Self-constrained forces & stresses", "Self-constrained forces & stresses", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "bCALC_CSP=TRUE");
                data.AddParameter(MParameterInputType.Bool, "bSAVE_OCS", "Save Output pf Current Stage (Beam/Truss)", "Save Output pf Current Stage (Beam/Truss)", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "iNLA_TYPE=1");
            }

            // The output is a single Required Data item, with the display text repeated in each
            // text slot.
            data.Output = new MParameter(MParameterInputType.Data, "ConstructionStageAnalysisControlData", "Construction Stage Analysis Control Data", "Construction Stage Analysis Control Data", "Construction Stage Analysis Control Data", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
