/*
 * Describes a Grasshopper component purely as a parameter schema. InitializeData fills the MData
 * it receives with the inputs of an MVLD record in a fixed sequence, then sets a single Data
 * output, and MComponentBase3 handles everything else. Inputs whose path begins with DEFAULT\
 * carry the condition TYPE=0, while those under AUTO_OPTIMIZE\ carry TYPE=2, tying each group to
 * the TYPE input. Its inputs are identical to the AASHTO LRFD component's, so only its names, keys
 * and GUID distinguish the two.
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
    /// Defines no fields or methods of its own; everything beyond the overrides below is inherited
    /// from MComponentBase3.
    /// </summary>
    public class CreateMovingLoadCasesAASHTOStandardComponent : MComponentBase3
    {


        /// <summary>
        /// Both exposure overrides use the same exposure. Keep them equal so the component shows
        /// the same way in both menus.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.quarternary;
        public override GH_Exposure ExposureGen => GH_Exposure.quarternary;

        /// <summary>
        /// Saved Grasshopper documents find this component through this GUID, so it must never
        /// change or collide with another. It differs from the LRFD component's GUID only in the
        /// final character.
        /// </summary>
        public override Guid ComponentGuid => new Guid("4D6F7669-6E67-4C6F-6164-436173657341");

        /// <summary>
        /// Uses the same text for name, nickname and description, and files the component under
        /// Norbevia and Moving Load.
        /// </summary>
        public CreateMovingLoadCasesAASHTOStandardComponent()
            : base("Moving Load Cases AASHTO Standard", "Moving Load Cases AASHTO Standard", "Moving Load Cases AASHTO Standard", "Norbevia", "Moving Load")
        {
        }

        protected override Bitmap Icon
        {
            // The icon is the same resource the LRFD component uses, so only the label tells the
            // two apart in the ribbon.
            get { return Properties.Resources.ico24_load_movingloadanalysisdata_movingloadcases; }
        }


        protected override void InitializeData(MData data)
        {
            data.Name = "Moving Load Cases AASHTO Standard";
            // MVLD also appears as the prefix of MVLD\COMB_OPTION, passed to COMB_OPTION_OPT
            // below. Renaming the key here without that string would leave them mismatched.
            data.APIKEY = "MVLD";

            // KEY has no path and is Fixed at 0.
            data.AddParameter(MParameterInputType.Int, "KEY", "ID", "ID", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0);
            data.AddParameter(MParameterInputType.Text, "LCNAME", "Load Case Name", "Load Case Name", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Text, "DESC", "Description", "Description", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            // TYPE's default of 0 matches the TYPE=0 condition of the DEFAULT inputs. A value of 2
            // matches the AUTO_OPTIMIZE inputs instead, and no input here is conditioned on
            // TYPE=1.
            data.AddParameter(MParameterInputType.Int, "TYPE", "Load Case Type", "Load Case Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, 0, "#");
            // Scale Factor(1) to Scale Factor(>3) map in order to DEFAULT\SCALE_FACTORS\0 through
            // \3. For example, the factor labelled (>3) sits at index 3. None has a default and
            // all are Required.
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS1", "Scale Factor(1)", "Scale Factor(1)", "DEFAULT\\SCALE_FACTORS\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=0");
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS2", "Scale Factor(2)", "Scale Factor(2)", "DEFAULT\\SCALE_FACTORS\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=0");
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS3", "Scale Factor(3)", "Scale Factor(3)", "DEFAULT\\SCALE_FACTORS\\2", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=0");
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS4", "Scale Factor(>3)", "Scale Factor(>3)", "DEFAULT\\SCALE_FACTORS\\3", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=0");
            // COMB_OPTION is Required, has no default, and passes the same "#" argument as TYPE.
            data.AddParameter(MParameterInputType.Text, "COMB_OPTION", "Combination Option", "Combination Option", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "#", "TYPE=0");
            // Every input from here to _3_LANE_FACTOR_4 is Fixed with a preset value:
            // LOAD_COMB_TYPE 0, FATIGUE false, LOAD_MODEL 0 and LANE_FACTOR_TYPE 1.
            data.AddParameter(MParameterInputType.Int, "LOAD_COMB_TYPE", "Load Combination Type", "Load Combination Type", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "TYPE=0");
            data.AddParameter(MParameterInputType.Bool, "FATIGUE", "fatigue", "fatigue", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, false, "", "TYPE=0");
            data.AddParameter(MParameterInputType.Int, "LOAD_MODEL", "Load Model", "Load Model", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "TYPE=0");
            data.AddParameter(MParameterInputType.Int, "LANE_FACTOR_TYPE", "Lane Factor Type", "Lane Factor Type", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1, "", "TYPE=0");
            // Both two-lane factors default to 1. The three-lane factors default to 1, 1, 0.5 and
            // 0.25 in order.
            data.AddParameter(MParameterInputType.Number, "_2_LANE_FACTOR_1", "2 Lane Factor 1", "2 Lane Factor 1", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1, "", "TYPE=0");
            data.AddParameter(MParameterInputType.Number, "_2_LANE_FACTOR_2", "2 Lane Factor 2", "2 Lane Factor 2", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1, "", "TYPE=0");
            data.AddParameter(MParameterInputType.Number, "_3_LANE_FACTOR_1", "3 Lane Factor 1", "3 Lane Factor 1", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1, "", "TYPE=0");
            data.AddParameter(MParameterInputType.Number, "_3_LANE_FACTOR_2", "3 Lane Factor 2", "3 Lane Factor 2", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1, "", "TYPE=0");
            data.AddParameter(MParameterInputType.Number, "_3_LANE_FACTOR_3", "3 Lane Factor 3", "3 Lane Factor 3", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0.5, "", "TYPE=0");
            data.AddParameter(MParameterInputType.Number, "_3_LANE_FACTOR_4", "3 Lane Factor 4", "3 Lane Factor 4", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0.25, "", "TYPE=0");
            // SUB_LOAD_DATAS is the last TYPE=0 input. It and OPTIMIZE_ITEMS are the only inputs
            // declared with list access.
            data.AddParameter(MParameterInputType.Data, "SUB_LOAD_DATAS", "Sub Load Datas", "Sub Load Datas", "DEFAULT\\", GH_ParamAccess.list, RequireOptionEnum.Required, null, "", "TYPE=0");
            // Where an AUTO_OPTIMIZE input's name ends in _OPT, its path names the plain key
            // (COMB_OPTION, SCALE_FACTORS\0 to \3, FATIGUE, LOAD_MODEL). The names stay unique
            // while the keys match the DEFAULT ones. Only this input supplies a reference string,
            // MVLD\COMB_OPTION.
            data.AddParameter(MParameterInputType.Text, "COMB_OPTION_OPT", "Combination Option", "Combination Option", "AUTO_OPTIMIZE\\COMB_OPTION", GH_ParamAccess.item, RequireOptionEnum.Required, null, "MVLD\\COMB_OPTION", "TYPE=2");
            // LANE_NAME is Required Text whose path stops at AUTO_OPTIMIZE\ without naming a key.
            data.AddParameter(MParameterInputType.Text, "LANE_NAME", "Loaded Lane", "Loaded Lane", "AUTO_OPTIMIZE\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=2");
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS1_OPT", "Scale Factor(1)", "Scale Factor(1)", "AUTO_OPTIMIZE\\SCALE_FACTORS\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=2");
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS2_OPT", "Scale Factor(2)", "Scale Factor(2)", "AUTO_OPTIMIZE\\SCALE_FACTORS\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=2");
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS3_OPT", "Scale Factor(3)", "Scale Factor(3)", "AUTO_OPTIMIZE\\SCALE_FACTORS\\2", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=2");
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS4_OPT", "Scale Factor(>3)", "Scale Factor(>3)", "AUTO_OPTIMIZE\\SCALE_FACTORS\\3", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=2");
            // FATIGUE_OPT and LOAD_MODEL_OPT keep the same Fixed defaults as their DEFAULT
            // counterparts, false and 0.
            data.AddParameter(MParameterInputType.Bool, "FATIGUE_OPT", "fatigue", "fatigue", "AUTO_OPTIMIZE\\FATIGUE", GH_ParamAccess.item, RequireOptionEnum.Fixed, false, "", "TYPE=2");
            // Minimum vehicle distance and the minimum and maximum vehicle counts are typed as
            // Number rather than Int, and all three are Required without defaults.
            data.AddParameter(MParameterInputType.Number, "MIN_VEHL_DIST", "Min. Vehicle Distance", "Min. Vehicle Distance", "AUTO_OPTIMIZE\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=2");
            data.AddParameter(MParameterInputType.Number, "MIN_NUM_VEHICLE", "Min. Number of Vehicle", "Min. Number of Vehicle", "AUTO_OPTIMIZE\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=2");
            data.AddParameter(MParameterInputType.Number, "MAX_NUM_VEHICLE", "Max. Number of Vehicle", "Max. Number of Vehicle", "AUTO_OPTIMIZE\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=2");
            data.AddParameter(MParameterInputType.Int, "LOAD_MODEL_OPT", "Load Model", "Load Model", "AUTO_OPTIMIZE\\LOAD_MODEL", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "TYPE=2");
            // OPTIMIZE_ITEMS, a Required list of Data, is the last TYPE=2 input.
            data.AddParameter(MParameterInputType.Data, "OPTIMIZE_ITEMS", "Optimize Items", "Optimize Items", "AUTO_OPTIMIZE\\", GH_ParamAccess.list, RequireOptionEnum.Required, null, "", "TYPE=2");
            
            // Sets the single output, a Data value under the key MovingLoadCasesAASHTOStandard;
            // that key is the only output detail differing from the LRFD component's.
            data.Output = new MParameter(MParameterInputType.Data, "MovingLoadCasesAASHTOStandard", "Moving Load Cases AASHTO Standard", "Moving Load Cases AASHTO Standard", "Moving Load Cases AASHTO Standard");
        }
    }
}
