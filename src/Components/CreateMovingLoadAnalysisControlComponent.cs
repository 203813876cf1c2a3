/*
 * Declares the Analysis component that collects moving load analysis settings under API key MVCT,
 * with KEY fixed at 1. InitializeData lists method and load point choices, an influence point
 * option whose value selects between a point number and a distance, and plate and frame method
 * choices. It also lists four result blocks: reactions, displacements, forces/moments and links.
 * Each block is a toggle followed by an "All or Group" toggle and a group name, and condition
 * strings such as "bREAC=TRUE,bRG=TRUE" express how the inputs depend on each other. No input has
 * a path, so every value sits at the top level of the record.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using System;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Moving Load Analysis Control
    /// </summary>
    public class CreateMovingLoadAnalysisControlComponent : MComponentBase3
    {

        public override GH_Exposure ExposureCivil => GH_Exposure.quinary;
        public override GH_Exposure ExposureGen => GH_Exposure.quinary;
        public override System.Guid ComponentGuid => new System.Guid("4D6F7669-6E67-4C6F-6164-416E616C7973");
        public CreateMovingLoadAnalysisControlComponent()
            : base("Moving Load Analysis Control", "Moving Load Analysis Control", "Moving Load Analysis Control", "Norbevia", "Analysis")
        {
            
        }


        protected override System.Drawing.Bitmap Icon => Resources.ico24_analysis_analysiscontrol_movingload;


        protected override void InitializeData(MData data)
        {
            data.Name = "Moving Load Analysis Control";
            data.APIKEY = "MVCT";
            // KEY uses RequireOptionEnum.Fixed with a value of 1. The other analysis control
            // components in this document that declare a KEY (PDEL, SMCT) use the same pattern.
            data.AddParameter(MParameterInputType.Int, "KEY", "ID", "ID",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Fixed, 1,
                    "", "", null);
            // The required text choices METHOD, POINT, PLATE and FRAME each carry an "MVCT\\<key>"
            // reference string in the same slot, and iIGP does the same.
            data.AddParameter(MParameterInputType.Text, "METHOD", "Analysis Method", "Analysis Method",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Required, null,
                    "MVCT\\METHOD", "",null);
            data.AddParameter(MParameterInputType.Text, "POINT", "Load Point Selection", "Load Point Selection",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Required, null,
                    "MVCT\\POINT", "",null);
            // iIGP is required, and its value picks which of the next two inputs applies. iIGPN
            // has the condition "iIGP=0" and DIST has "iIGP=1". For example, with iIGP set to 1
            // the point number's condition fails and the distance condition matches.
            data.AddParameter(MParameterInputType.Int, "iIGP", "Influence Generating Points", "Influence Generating Points",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Required, null,
                    "MVCT\\iIGP", "",null);
            data.AddParameter(MParameterInputType.Int, "iIGPN", "Point Number", "Point Number",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, null,
                    "", "iIGP=0",null);
            data.AddParameter(MParameterInputType.Number, "DIST", "Distance", "Distance",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, null,
                    "", "iIGP=1",null);
            data.AddParameter(MParameterInputType.Text, "PLATE", "Method - Plate Element", "Method - Plate Element",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Required, null,
                    "MVCT\\PLATE", "",null);
            // Every Bool input in this component defaults to false.
            data.AddParameter(MParameterInputType.Bool, "bSTRCALC", "Stress", "Stress",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, false,
                    "", "",null);
            data.AddParameter(MParameterInputType.Bool, "bCONCURRENT", "Concurrent Force", "Concurrent Force",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, false,
                    "", "",null);
            data.AddParameter(MParameterInputType.Text, "FRAME", "Method - Frame Element", "Method - Frame Element",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Required, null,
                    "MVCT\\FRAME", "",null);
            data.AddParameter(MParameterInputType.Bool, "bCSTRCALC", "Combined Stress", "Combined Stress",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, false,
                    "", "",null);
            data.AddParameter(MParameterInputType.Bool, "bCONCLINK", "Concurrent force of elastic/geeral links", "Concurrent force of elastic/geeral links",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, false,
                    "", "",null);
            data.AddParameter(MParameterInputType.Bool, "bREAC", "Reactions", "Reactions",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, false,
                    "", "",null);
            // Each "All or Group" toggle depends on its parent toggle, and each group name depends
            // on both; "bREAC=TRUE,bRG=TRUE" lists the two conditions separated by a comma. The
            // same three-step pattern repeats for bDISP/bDG/DGN, bFM/bFG/FGN and bL/bLG/LGN. Only
            // the innermost group name carries two conditions.
            data.AddParameter(MParameterInputType.Bool, "bRG", "All or Group", "All or Group",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, false,
                    "", "bREAC=TRUE",null);
            // Group names are optional text with no default, so an enabled group toggle can still
            // leave the name unset.
            data.AddParameter(MParameterInputType.Text, "RGN", "Group name", "Group name",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, null,
                    "", "bREAC=TRUE,bRG=TRUE",null);
            data.AddParameter(MParameterInputType.Bool, "bDISP", "Displacements", "Displacements",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, false,
                    "", "",null);
            data.AddParameter(MParameterInputType.Bool, "bDG", "All or Group", "All or Group",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, false,
                    "", "bDISP=TRUE",null);
            data.AddParameter(MParameterInputType.Text, "DGN", "Group name", "Group name",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, null,
                    "", "bDISP=TRUE,bDG=TRUE",null);
            data.AddParameter(MParameterInputType.Bool, "bFM", "Forces/Moments", "Forces/Moments",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, false,
                    "", "",null);
            data.AddParameter(MParameterInputType.Bool, "bFG", "All or Group", "All or Group",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, false,
                    "", "bFM=TRUE",null);
            data.AddParameter(MParameterInputType.Text, "FGN", "Group name", "Group name",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, null,
                    "", "bFM=TRUE,bFG=TRUE",null);
            data.AddParameter(MParameterInputType.Bool, "bL", "Elstic/General Link", "Elstic/General Link",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, false,
                    "", "",null);
            data.AddParameter(MParameterInputType.Bool, "bLG", "All or Group", "All or Group",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, false,
                    "", "bL=TRUE",null);
            data.AddParameter(MParameterInputType.Text, "LGN", "Group name", "Group name",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, null,
                    "", "bL=TRUE,bLG=TRUE",null);

            // The complete settings leave through a single Data output named
            // MovingLoadAnalysisControl.
            data.Output = new MParameter(MParameterInputType.Data, "MovingLoadAnalysisControl", "Moving Load Analysis Control", "Moving Load Analysis Control",
                    "Moving Load Analysis Control", GH_ParamAccess.item,
                    RequireOptionEnum.Required, null,
                    null, null, null);
            
        }
    }
}
