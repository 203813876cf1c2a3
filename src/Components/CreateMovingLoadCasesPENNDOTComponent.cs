/*
 * Declares a Grasshopper component whose InitializeData fills an MData descriptor with a name, the
 * API key MVLD, two groups of inputs and one Data output; it computes nothing itself. The groups
 * are told apart by their last argument. Inputs tagged "TYPE=0" use paths under DEFAULT\, and
 * inputs tagged "TYPE=2" use paths under AUTO_OPTIMIZE\. Both tags name the TYPE input registered
 * before them, while KEY, LCNAME, DESC and TYPE carry no tag. Renaming TYPE or COMB_OPTION would
 * leave these strings, and @"MVLD\COMB_OPTION", naming a key that no longer exists here.
 */
using System;
using System.Drawing;

using Grasshopper.Kernel;

using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{    
    public class CreateMovingLoadCasesPENNDOTComponent : MComponentBase3
    {
        /// <summary>
        /// GH_Exposure.quarternary puts the component in the fourth group of its Grasshopper panel,
        /// and both the civil and general exposure properties return it.
        /// </summary>
        public override GH_Exposure ExposureCivil { get { return GH_Exposure.quarternary ; } }
        public override GH_Exposure ExposureGen { get { return GH_Exposure.quarternary ; } }

        /// <summary>
        /// Grasshopper uses ComponentGuid to recognise this component in saved definitions, so the
        /// value must stay fixed and must not match any other component's GUID.
        /// </summary>
        public override Guid ComponentGuid => new Guid("4D6F7669-6E67-4C6F-6164-436173657350") ;
        public CreateMovingLoadCasesPENNDOTComponent() : base("Moving Load Cases PENNDOT", "Moving Load Cases PENNDOT", "Moving Load Cases PENNDOT", "Norbevia", "Moving Load") { }
        protected override Bitmap Icon => Resources.ico24_load_movingloadanalysisdata_movingloadcases ;
        protected override void InitializeData(MData data)
        {
            data.Name = "Moving Load Cases PENNDOT" ;
            data.APIKEY = "MVLD" ;

            // KEY is registered as RequireOptionEnum.Fixed with the value 0, whereas the Required
            // inputs further down pass null in that position.
            data.AddParameter(MParameterInputType.Int, "KEY", "ID", "ID", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0) ;
            data.AddParameter(MParameterInputType.Text, "LCNAME", "Load Case Name", "Load Case Name") ;
            data.AddParameter(MParameterInputType.Text, "DESC", "Description", "Description", "", GH_ParamAccess.item, RequireOptionEnum.Optional) ;
            // TYPE is the input the later tags refer to: they name it with the values 0 and 2, and
            // no input here is tagged for any other value.
            data.AddParameter(MParameterInputType.Int, "TYPE", "Load Case Type", "Load Case Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, 0, "#", "") ;

            // The index at the end of each scale-factor path is zero-based and one less than the
            // key's digit. SCALE_FACTORS1 writes to SCALE_FACTORS\0 and SCALE_FACTORS4, labelled
            // "(>3)", writes to SCALE_FACTORS\3, so four slots cover the cases 1, 2, 3 and more
            // than 3.
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS1", "Scale Factor(1)", "Scale Factor(1)", @"DEFAULT\SCALE_FACTORS\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=0") ;
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS2", "Scale Factor(2)", "Scale Factor(2)", @"DEFAULT\SCALE_FACTORS\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=0") ;
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS3", "Scale Factor(3)", "Scale Factor(3)", @"DEFAULT\SCALE_FACTORS\2", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=0") ;
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS4", "Scale Factor(>3)", "Scale Factor(>3)", @"DEFAULT\SCALE_FACTORS\3", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=0") ;

            // Unlike the scale factors, COMB_OPTION and every later default-group input pass the
            // bare @"DEFAULT\" path.
            data.AddParameter(MParameterInputType.Text, "COMB_OPTION", "Combination Option", "Combination Option", @"DEFAULT\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "#", "TYPE=0") ;
            // From here through _3_LANE_FACTOR_4 the inputs are Fixed with preset values, not
            // null.
            data.AddParameter(MParameterInputType.Int, "LOAD_COMB_TYPE", "Load Combination Type", "Load Combination Type", @"DEFAULT\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "TYPE=0") ;
            data.AddParameter(MParameterInputType.Bool, "FATIGUE", "fatigue", "fatigue", @"DEFAULT\", GH_ParamAccess.item, RequireOptionEnum.Fixed, false, "", "TYPE=0") ;
            data.AddParameter(MParameterInputType.Int, "LOAD_MODEL", "Load Model", "Load Model", @"DEFAULT\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "TYPE=0") ;
            data.AddParameter(MParameterInputType.Int, "LANE_FACTOR_TYPE", "Lane Factor Type", "Lane Factor Type", @"DEFAULT\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1, "", "TYPE=0") ;
            data.AddParameter(MParameterInputType.Number, "_2_LANE_FACTOR_1", "2 Lane Factor 1", "2 Lane Factor 1", @"DEFAULT\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1, "", "TYPE=0") ;
            data.AddParameter(MParameterInputType.Number, "_2_LANE_FACTOR_2", "2 Lane Factor 2", "2 Lane Factor 2", @"DEFAULT\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1, "", "TYPE=0") ;
            data.AddParameter(MParameterInputType.Number, "_3_LANE_FACTOR_1", "3 Lane Factor 1", "3 Lane Factor 1", @"DEFAULT\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1, "", "TYPE=0") ;
            data.AddParameter(MParameterInputType.Number, "_3_LANE_FACTOR_2", "3 Lane Factor 2", "3 Lane Factor 2", @"DEFAULT\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1, "", "TYPE=0") ;
            data.AddParameter(MParameterInputType.Number, "_3_LANE_FACTOR_3", "3 Lane Factor 3", "3 Lane Factor 3", @"DEFAULT\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0.5, "", "TYPE=0") ;
            data.AddParameter(MParameterInputType.Number, "_3_LANE_FACTOR_4", "3 Lane Factor 4", "3 Lane Factor 4", @"DEFAULT\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0.25, "", "TYPE=0") ;
            // SUB_LOAD_DATAS uses GH_ParamAccess.list, so Grasshopper passes the whole list of
            // Data items together rather than one per solve. The Sub Load Data components declare
            // Data outputs of the same type.
            data.AddParameter(MParameterInputType.Data, "SUB_LOAD_DATAS", "Sub Load Datas", "Sub Load Datas", @"DEFAULT\", GH_ParamAccess.list, RequireOptionEnum.Required, null, "", "TYPE=0") ;


            // The auto-optimize group repeats several default inputs under keys with an _OPT
            // suffix, so the two groups keep distinct keys while their paths move under
            // AUTO_OPTIMIZE\. COMB_OPTION_OPT also passes @"MVLD\COMB_OPTION", which joins this
            // component's APIKEY with the default group's COMB_OPTION key.
            data.AddParameter(MParameterInputType.Text, "COMB_OPTION_OPT", "Combination Option", "Combination Option", @"AUTO_OPTIMIZE\COMB_OPTION", GH_ParamAccess.item, RequireOptionEnum.Required, null, @"MVLD\COMB_OPTION", "TYPE=2") ;
            data.AddParameter(MParameterInputType.Text, "LANE_NAME", "Loaded Lane", "Loaded Lane", @"AUTO_OPTIMIZE\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=2") ;
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS1_OPT", "Scale Factor(1)", "Scale Factor(1)", @"AUTO_OPTIMIZE\SCALE_FACTORS\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=2") ;
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS2_OPT", "Scale Factor(2)", "Scale Factor(2)", @"AUTO_OPTIMIZE\SCALE_FACTORS\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=2") ;
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS3_OPT", "Scale Factor(3)", "Scale Factor(3)", @"AUTO_OPTIMIZE\SCALE_FACTORS\2", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=2") ;
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS4_OPT", "Scale Factor(>3)", "Scale Factor(>3)", @"AUTO_OPTIMIZE\SCALE_FACTORS\3", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=2") ;
            // FATIGUE_OPT and LOAD_MODEL_OPT keep the same Fixed values as FATIGUE and LOAD_MODEL
            // (false and 0), but their paths point into AUTO_OPTIMIZE\.
            data.AddParameter(MParameterInputType.Bool, "FATIGUE_OPT", "fatigue", "fatigue", @"AUTO_OPTIMIZE\FATIGUE", GH_ParamAccess.item, RequireOptionEnum.Fixed, false, "", "TYPE=2") ;
            data.AddParameter(MParameterInputType.Number, "MIN_VEHL_DIST", "Min. Vehicle Distance", "Min. Vehicle Distance", @"AUTO_OPTIMIZE\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=2") ;
            data.AddParameter(MParameterInputType.Number, "MIN_NUM_VEHICLE", "Min. Number of Vehicle", "Min. Number of Vehicle", @"AUTO_OPTIMIZE\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=2") ;
            data.AddParameter(MParameterInputType.Number, "MAX_NUM_VEHICLE", "Max. Number of Vehicle", "Max. Number of Vehicle", @"AUTO_OPTIMIZE\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=2") ;
            data.AddParameter(MParameterInputType.Int, "LOAD_MODEL_OPT", "Load Model", "Load Model", @"AUTO_OPTIMIZE\LOAD_MODEL", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "TYPE=2") ;
            // OPTIMIZE_ITEMS is the list input of the auto-optimize group and plays the role that
            // SUB_LOAD_DATAS plays in the default group.
            data.AddParameter(MParameterInputType.Data, "OPTIMIZE_ITEMS", "Optimize Items", "Optimize Items", @"AUTO_OPTIMIZE\", GH_ParamAccess.list, RequireOptionEnum.Required, null, "", "TYPE=2") ;

            data.Output = new MParameter(MParameterInputType.Data, "MovingLoadCasesPENNDOT", "Moving Load Cases PENNDOT", "Moving Load Cases PENNDOT", "Moving Load Cases PENNDOT") ;
        }
    }
}
