/*
 * Declares the Korea moving load case component. InitializeData describes its inputs, and
 * AddUserParameter fills two more scale factor slots from an existing one. LANE_FACTOR_TYPE is
 * Required, starts at 1, and is named by the condition strings of two groups of inputs.
 * SCALE_FACTORS1 to SCALE_FACTORS4 name LANE_FACTOR_TYPE=1. The two- and three-lane factors and
 * the Fixed SCALE_FACTORS1_ to SCALE_FACTORS6_ name LANE_FACTOR_TYPE=0. Both scale factor groups
 * use the same DEFAULT\SCALE_FACTORS path indices under different keys.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateMovingLoadCasesKoreaComponent : MComponentBase3
    {
        /// <summary>
        /// Both exposures are quarternary, unlike the KSCE-LSD15 component, which is hidden under
        /// the general exposure.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.quarternary;
        public override GH_Exposure ExposureGen => GH_Exposure.quarternary;
        public override Guid ComponentGuid => new Guid("4D6F7669-6E67-4C6F-6164-43617365734C");

        public CreateMovingLoadCasesKoreaComponent() : base("Moving Load Cases Korea", "Moving Load Cases Korea", "Moving Load Cases Korea", "Norbevia", "Moving Load")
        {
        }

        protected override Bitmap Icon => Properties.Resources.ico24_load_movingloadanalysisdata_movingloadcases;

        protected override void InitializeData(MData data)
        {
            data.Name = "Moving Load Cases Korea";
            // Same MVLD key as the KSCE-LSD15 component; unlike it, this component makes
            // LANE_FACTOR_TYPE Required and attaches conditions to the factor inputs.
            data.APIKEY = "MVLD";

            data.AddParameter(MParameterInputType.Int, "KEY", "ID", "ID", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0);
            data.AddParameter(MParameterInputType.Text, "LCNAME", "Load Case Name", "Load Case Name", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Text, "DESC", "Description", "Description", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Int, "TYPE", "Load Case Type", "Load Case Type", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0);
            // These four Required factors name LANE_FACTOR_TYPE=1, and their path indices start at
            // 0, so SCALE_FACTORS1 sits at index 0.
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS1", "Scale Factor(1)", "Scale Factor(1)", "DEFAULT\\SCALE_FACTORS\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "LANE_FACTOR_TYPE=1");
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS2", "Scale Factor(2)", "Scale Factor(2)", "DEFAULT\\SCALE_FACTORS\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "LANE_FACTOR_TYPE=1");
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS3", "Scale Factor(3)", "Scale Factor(3)", "DEFAULT\\SCALE_FACTORS\\2", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "LANE_FACTOR_TYPE=1");
            // Labelled >3 and placed at index 3; AddUserParameter copies its value into indices 4
            // and 5, so for example 0.8 here gives 0.8 at indices 3, 4 and 5.
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS4", "Scale Factor(>3)", "Scale Factor(>3)", "DEFAULT\\SCALE_FACTORS\\3", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "LANE_FACTOR_TYPE=1");
            data.AddParameter(MParameterInputType.Text, "COMB_OPTION", "Combination Option", "Combination Option", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "#");
            data.AddParameter(MParameterInputType.Int, "LOAD_COMB_TYPE", "Load Combination Type", "Load Combination Type", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0);
            data.AddParameter(MParameterInputType.Bool, "FATIGUE", "fatigue", "fatigue", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, false);
            data.AddParameter(MParameterInputType.Int, "LOAD_MODEL", "Load Model", "Load Model", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0);
            // Starts at 1, the value that the first scale factor group names; '#' sits in the same
            // slot where COMB_OPTION also passes '#'.
            data.AddParameter(MParameterInputType.Int, "LANE_FACTOR_TYPE", "Lane Factor Type", "Lane Factor Type", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Required, 1, "#");
            // The two- and three-lane factors start at the same 1, 1 and 1, 1, 0.5, 0.25 that the
            // KSCE-LSD15 component fixes, but here they are Required and name LANE_FACTOR_TYPE=0.
            data.AddParameter(MParameterInputType.Number, "_2_LANE_FACTOR_1", "2 Lane Factor 1", "2 Lane Factor 1", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Required, 1, "", "LANE_FACTOR_TYPE=0");
            data.AddParameter(MParameterInputType.Number, "_2_LANE_FACTOR_2", "2 Lane Factor 2", "2 Lane Factor 2", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Required, 1, "", "LANE_FACTOR_TYPE=0");
            data.AddParameter(MParameterInputType.Number, "_3_LANE_FACTOR_1", "3 Lane Factor 1", "3 Lane Factor 1", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Required, 1, "", "LANE_FACTOR_TYPE=0");
            data.AddParameter(MParameterInputType.Number, "_3_LANE_FACTOR_2", "3 Lane Factor 2", "3 Lane Factor 2", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Required, 1, "", "LANE_FACTOR_TYPE=0");
            data.AddParameter(MParameterInputType.Number, "_3_LANE_FACTOR_3", "3 Lane Factor 3", "3 Lane Factor 3", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Required, 0.5, "", "LANE_FACTOR_TYPE=0");
            data.AddParameter(MParameterInputType.Number, "_3_LANE_FACTOR_4", "3 Lane Factor 4", "3 Lane Factor 4", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Required, 0.25, "", "LANE_FACTOR_TYPE=0");
            data.AddParameter(MParameterInputType.Data, "SUB_LOAD_DATAS", "Sub Load Datas", "Sub Load Datas", "DEFAULT\\", GH_ParamAccess.list, RequireOptionEnum.Required);
            // The trailing underscore keeps these keys apart from SCALE_FACTORS1 to SCALE_FACTORS6
            // while the paths reuse indices 0 to 5; all six are Fixed at 1, 1, 0.9, 0.75, 0.75 and
            // 0.75 and name LANE_FACTOR_TYPE=0.
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS1_", "Scale Factor(1)", "Scale Factor(1)", "DEFAULT\\SCALE_FACTORS\\0", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1, "", "LANE_FACTOR_TYPE=0");
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS2_", "Scale Factor(2)", "Scale Factor(2)", "DEFAULT\\SCALE_FACTORS\\1", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1, "", "LANE_FACTOR_TYPE=0");
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS3_", "Scale Factor(3)", "Scale Factor(3)", "DEFAULT\\SCALE_FACTORS\\2", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0.9, "", "LANE_FACTOR_TYPE=0");
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS4_", "Scale Factor(4)", "Scale Factor(4)", "DEFAULT\\SCALE_FACTORS\\3", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0.75, "", "LANE_FACTOR_TYPE=0");
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS5_", "Scale Factor(5)", "Scale Factor(5)", "DEFAULT\\SCALE_FACTORS\\4", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0.75, "", "LANE_FACTOR_TYPE=0");
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS6_", "Scale Factor(6)", "Scale Factor(6)", "DEFAULT\\SCALE_FACTORS\\5", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0.75, "", "LANE_FACTOR_TYPE=0");

            data.Output = new MParameter(MParameterInputType.Data, "MovingLoadCasesKorea", "Moving Load Cases Korea", "Moving Load Cases Korea", "Moving Load Cases Korea", GH_ParamAccess.item, RequireOptionEnum.Required);
        }

        /// <summary>
        /// Reads SCALE_FACTORS4 and, when it holds a value, adds SCALE_FACTORS5 and SCALE_FACTORS6
        /// at path indices 4 and 5 with that value; with 0.75 in SCALE_FACTORS4, indices 3, 4 and 5
        /// all hold 0.75.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            var value = data.GetValue("SCALE_FACTORS4");
            // With no value in SCALE_FACTORS4, neither extra factor is added.
            if (value == null) return;

            // As in the KSCE-LSD15 component, the cast requires a boxed double, and the one
            // unboxed copy is given to both new parameters.
            var MValue = (double)value;

            // These keys have no trailing underscore, so they differ from the Fixed
            // SCALE_FACTORS5_ and SCALE_FACTORS6_ keys even though the path indices 4 and 5 match.
            data.AddParameter(new MParameter(MParameterInputType.Number, "SCALE_FACTORS5", "", "", "DEFAULT\\SCALE_FACTORS\\4", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = MValue });
            data.AddParameter(new MParameter(MParameterInputType.Number, "SCALE_FACTORS6", "", "", "DEFAULT\\SCALE_FACTORS\\5", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = MValue });
        }
    }
}
