/*
 * Declares a Grasshopper component whose only logic is a schema. InitializeData registers the
 * inputs of an MVLD record, in a fixed sequence, on the MData it is handed, and sets one Data
 * output. The MComponentBase3 base is left to act on that description. The TYPE input is paired
 * with two groups of inputs: those whose path starts with DEFAULT\ carry the condition string
 * TYPE=0, and those under AUTO_OPTIMIZE\ carry TYPE=2. The AASHTO Standard component declares the
 * same inputs, so its names, keys and GUID are all that set this component apart.
 */
using System;
using System.Drawing;
using GH_IO;
using Grasshopper;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using Rhino.Geometry;


namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Adds no state or helper methods; every behaviour beyond the overridden members comes from
    /// MComponentBase3.
    /// </summary>
    public class CreateMovingLoadCasesAASHTOLRFDComponent : MComponentBase3
    {


        /// <summary>
        /// Both exposure overrides use the same exposure. Changing one alone would make the
        /// component appear differently in the civil and general menus.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.quarternary;
        public override GH_Exposure ExposureGen => GH_Exposure.quarternary;

        /// <summary>
        /// Grasshopper matches saved component instances to their class by this GUID, so it must
        /// stay constant and unique. It differs from the AASHTO Standard component's GUID only in
        /// its last character.
        /// </summary>
        public override Guid ComponentGuid => new Guid("4D6F7669-6E67-4C6F-6164-436173657342");

        /// <summary>
        /// Passes one label as name, nickname and description, under the Norbevia category and the
        /// Moving Load subcategory.
        /// </summary>
        public CreateMovingLoadCasesAASHTOLRFDComponent()
            : base("Moving Load Cases AASHTO LRFD", "Moving Load Cases AASHTO LRFD", "Moving Load Cases AASHTO LRFD", "Norbevia", "Moving Load")
        {
        }

        protected override Bitmap Icon
        {
            // Reuses the moving-load-cases icon resource, so this component and the AASHTO
            // Standard one look alike in the ribbon.
            get { return Properties.Resources.ico24_load_movingloadanalysisdata_movingloadcases; }
        }


        protected override void InitializeData(MData data)
        {
            data.Name = "Moving Load Cases AASHTO LRFD";
            // MVLD is also the prefix of the reference string MVLD\COMB_OPTION given to
            // COMB_OPTION_OPT below, so changing the key here alone would leave the two out of
            // step.
            data.APIKEY = "MVLD";

            // KEY has an empty path and is marked RequireOptionEnum.Fixed with a value of 0.
            data.AddParameter(MParameterInputType.Int, "KEY", "ID", "ID", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0);
            data.AddParameter(MParameterInputType.Text, "LCNAME", "Load Case Name", "Load Case Name", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Text, "DESC", "Description", "Description", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            // TYPE defaults to 0, which matches the TYPE=0 condition on the DEFAULT group. A value
            // of 2 matches the AUTO_OPTIMIZE group's TYPE=2 instead, and no input here carries
            // TYPE=1.
            data.AddParameter(MParameterInputType.Int, "TYPE", "Load Case Type", "Load Case Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, 0, "#");
            // The four scale factors map in order to indices 0 to 3 under DEFAULT\SCALE_FACTORS.
            // For example, Scale Factor(1) lands at DEFAULT\SCALE_FACTORS\0 and Scale Factor(>3)
            // at DEFAULT\SCALE_FACTORS\3. All four are Required with no default.
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS1", "Scale Factor(1)", "Scale Factor(1)", "DEFAULT\\SCALE_FACTORS\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=0");
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS2", "Scale Factor(2)", "Scale Factor(2)", "DEFAULT\\SCALE_FACTORS\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=0");
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS3", "Scale Factor(3)", "Scale Factor(3)", "DEFAULT\\SCALE_FACTORS\\2", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=0");
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS4", "Scale Factor(>3)", "Scale Factor(>3)", "DEFAULT\\SCALE_FACTORS\\3", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=0");
            // COMB_OPTION is Required with no default and shares the "#" argument with TYPE; its
            // path stops at DEFAULT\.
            data.AddParameter(MParameterInputType.Text, "COMB_OPTION", "Combination Option", "Combination Option", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "#", "TYPE=0");
            // From here through _3_LANE_FACTOR_4, every input is Fixed with a default:
            // LOAD_COMB_TYPE 0, FATIGUE false, LOAD_MODEL 0 and LANE_FACTOR_TYPE 1.
            data.AddParameter(MParameterInputType.Int, "LOAD_COMB_TYPE", "Load Combination Type", "Load Combination Type", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "TYPE=0");
            data.AddParameter(MParameterInputType.Bool, "FATIGUE", "fatigue", "fatigue", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, false, "", "TYPE=0");
            data.AddParameter(MParameterInputType.Int, "LOAD_MODEL", "Load Model", "Load Model", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "TYPE=0");
            data.AddParameter(MParameterInputType.Int, "LANE_FACTOR_TYPE", "Lane Factor Type", "Lane Factor Type", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1, "", "TYPE=0");
            // The two-lane factors both default to 1. The three-lane set defaults to 1, 1, 0.5 and
            // 0.25 for factors 1 to 4.
            data.AddParameter(MParameterInputType.Number, "_2_LANE_FACTOR_1", "2 Lane Factor 1", "2 Lane Factor 1", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1, "", "TYPE=0");
            data.AddParameter(MParameterInputType.Number, "_2_LANE_FACTOR_2", "2 Lane Factor 2", "2 Lane Factor 2", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1, "", "TYPE=0");
            data.AddParameter(MParameterInputType.Number, "_3_LANE_FACTOR_1", "3 Lane Factor 1", "3 Lane Factor 1", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1, "", "TYPE=0");
            data.AddParameter(MParameterInputType.Number, "_3_LANE_FACTOR_2", "3 Lane Factor 2", "3 Lane Factor 2", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1, "", "TYPE=0");
            data.AddParameter(MParameterInputType.Number, "_3_LANE_FACTOR_3", "3 Lane Factor 3", "3 Lane Factor 3", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0.5, "", "TYPE=0");
            data.AddParameter(MParameterInputType.Number, "_3_LANE_FACTOR_4", "3 Lane Factor 4", "3 Lane Factor 4", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0.25, "", "TYPE=0");
            // SUB_LOAD_DATAS is Required and closes the TYPE=0 group. It is one of only two
            // list-access inputs here, the other being OPTIMIZE_ITEMS.
            data.AddParameter(MParameterInputType.Data, "SUB_LOAD_DATAS", "Sub Load Datas", "Sub Load Datas", "DEFAULT\\", GH_ParamAccess.list, RequireOptionEnum.Required, null, "", "TYPE=0");
            // Each AUTO_OPTIMIZE input whose name adds _OPT spells out the plain key in its path
            // (COMB_OPTION, SCALE_FACTORS\0 to \3, FATIGUE, LOAD_MODEL). This keeps the names
            // distinct from the DEFAULT inputs while the keys mirror them. This input alone also
            // carries the reference string MVLD\COMB_OPTION.
            data.AddParameter(MParameterInputType.Text, "COMB_OPTION_OPT", "Combination Option", "Combination Option", "AUTO_OPTIMIZE\\COMB_OPTION", GH_ParamAccess.item, RequireOptionEnum.Required, null, "MVLD\\COMB_OPTION", "TYPE=2");
            // LANE_NAME is Required Text, and its path ends at the group rather than naming a key.
            data.AddParameter(MParameterInputType.Text, "LANE_NAME", "Loaded Lane", "Loaded Lane", "AUTO_OPTIMIZE\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=2");
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS1_OPT", "Scale Factor(1)", "Scale Factor(1)", "AUTO_OPTIMIZE\\SCALE_FACTORS\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=2");
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS2_OPT", "Scale Factor(2)", "Scale Factor(2)", "AUTO_OPTIMIZE\\SCALE_FACTORS\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=2");
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS3_OPT", "Scale Factor(3)", "Scale Factor(3)", "AUTO_OPTIMIZE\\SCALE_FACTORS\\2", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=2");
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS4_OPT", "Scale Factor(>3)", "Scale Factor(>3)", "AUTO_OPTIMIZE\\SCALE_FACTORS\\3", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=2");
            // FATIGUE_OPT and LOAD_MODEL_OPT repeat the Fixed defaults of FATIGUE and LOAD_MODEL,
            // false and 0.
            data.AddParameter(MParameterInputType.Bool, "FATIGUE_OPT", "fatigue", "fatigue", "AUTO_OPTIMIZE\\FATIGUE", GH_ParamAccess.item, RequireOptionEnum.Fixed, false, "", "TYPE=2");
            // The vehicle distance and both vehicle counts are declared as Number, not Int, and
            // are Required with no default.
            data.AddParameter(MParameterInputType.Number, "MIN_VEHL_DIST", "Min. Vehicle Distance", "Min. Vehicle Distance", "AUTO_OPTIMIZE\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=2");
            data.AddParameter(MParameterInputType.Number, "MIN_NUM_VEHICLE", "Min. Number of Vehicle", "Min. Number of Vehicle", "AUTO_OPTIMIZE\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=2");
            data.AddParameter(MParameterInputType.Number, "MAX_NUM_VEHICLE", "Max. Number of Vehicle", "Max. Number of Vehicle", "AUTO_OPTIMIZE\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=2");
            data.AddParameter(MParameterInputType.Int, "LOAD_MODEL_OPT", "Load Model", "Load Model", "AUTO_OPTIMIZE\\LOAD_MODEL", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "TYPE=2");
            // OPTIMIZE_ITEMS is the list-access Data input that closes the TYPE=2 group.
            data.AddParameter(MParameterInputType.Data, "OPTIMIZE_ITEMS", "Optimize Items", "Optimize Items", "AUTO_OPTIMIZE\\", GH_ParamAccess.list, RequireOptionEnum.Required, null, "", "TYPE=2");
            
            // Only one output is set: Data under the key MovingLoadCasesAASHTOLRFD, the one output
            // key that differs from the Standard component's.
            data.Output = new MParameter(MParameterInputType.Data, "MovingLoadCasesAASHTOLRFD", "Moving Load Cases AASHTO LRFD", "Moving Load Cases AASHTO LRFD", "Moving Load Cases AASHTO LRFD");
        }
    }
}
