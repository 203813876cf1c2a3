/*
 * Declares the KSCE-LSD15 moving load case component. InitializeData describes its inputs, and
 * AddUserParameter adds one more scale factor copied from an existing input. Most factor and
 * option inputs pass fixed values. Only the load case name, the five scale factors, COMB_OPTION
 * and SUB_LOAD_DATAS are marked Required. SCALE_FACTORS1 to SCALE_FACTORS5 carry paths ending in
 * indices 0 to 4 under DEFAULT\SCALE_FACTORS, and AddUserParameter extends that run to index 5.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateMovingLoadCasesKSCELSD15Component : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.quarternary;
        /// <summary>
        /// Hidden under the general exposure while the civil exposure stays quarternary; the
        /// EUROCODE and Korea components use quarternary for both.
        /// </summary>
        public override GH_Exposure ExposureGen => GH_Exposure.hidden;
        public override Guid ComponentGuid => new Guid("4D6F7669-6E67-4C6F-6164-43617365734B");

        public CreateMovingLoadCasesKSCELSD15Component() : base("Moving Load Cases KSCE-LSD15", "Moving Load Cases KSCE-LSD15", "Moving Load Cases KSCE-LSD15", "Norbevia", "Moving Load")
        {
        }

        protected override Bitmap Icon => Properties.Resources.ico24_load_movingloadanalysisdata_movingloadcases;

        protected override void InitializeData(MData data)
        {
            data.Name = "Moving Load Cases KSCE-LSD15";
            // Same APIKEY as the Korea component, so the two components differ only in the inputs
            // they describe.
            data.APIKEY = "MVLD";

            data.AddParameter(MParameterInputType.Int, "KEY", "ID", "ID", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0);
            data.AddParameter(MParameterInputType.Text, "LCNAME", "Load Case Name", "Load Case Name", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Text, "DESC", "Description", "Description", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Int, "TYPE", "Load Case Type", "Load Case Type", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0);
            // Names run 1 to 5 while path indices run 0 to 4, so SCALE_FACTORS1 sits at index 0.
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS1", "Scale Factor(1)", "Scale Factor(1)", "DEFAULT\\SCALE_FACTORS\\0", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS2", "Scale Factor(2)", "Scale Factor(2)", "DEFAULT\\SCALE_FACTORS\\1", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS3", "Scale Factor(3)", "Scale Factor(3)", "DEFAULT\\SCALE_FACTORS\\2", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS4", "Scale Factor(4)", "Scale Factor(4)", "DEFAULT\\SCALE_FACTORS\\3", GH_ParamAccess.item, RequireOptionEnum.Required);
            // Labelled >5 although it sits at index 4; AddUserParameter copies its value to index
            // 5 as well.
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTORS5", "Scale Factor(>5)", "Scale Factor(>5)", "DEFAULT\\SCALE_FACTORS\\4", GH_ParamAccess.item, RequireOptionEnum.Required);
            // COMB_OPTION passes '#' in the same slot where TYPE_LOADMODEL does in the EUROCODE
            // component and LANE_FACTOR_TYPE does in the Korea one.
            data.AddParameter(MParameterInputType.Text, "COMB_OPTION", "Combination Option", "Combination Option", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "#");
            data.AddParameter(MParameterInputType.Int, "LOAD_COMB_TYPE", "Load Combination Type", "Load Combination Type", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0);
            data.AddParameter(MParameterInputType.Bool, "FATIGUE", "fatigue", "fatigue", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, false);
            data.AddParameter(MParameterInputType.Int, "LOAD_MODEL", "Load Model", "Load Model", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0);
            // LANE_FACTOR_TYPE is Fixed at 1 here, whereas the Korea component marks it Required
            // and refers to it in conditions; no input in this file passes a condition string.
            data.AddParameter(MParameterInputType.Int, "LANE_FACTOR_TYPE", "Lane Factor Type", "Lane Factor Type", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1);
            // The two-lane factors are fixed at 1 and 1, and the three-lane factors below at 1, 1,
            // 0.5 and 0.25.
            data.AddParameter(MParameterInputType.Number, "_2_LANE_FACTOR_1", "2 Lane Factor 1", "2 Lane Factor 1", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1);
            data.AddParameter(MParameterInputType.Number, "_2_LANE_FACTOR_2", "2 Lane Factor 2", "2 Lane Factor 2", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1);
            data.AddParameter(MParameterInputType.Number, "_3_LANE_FACTOR_1", "3 Lane Factor 1", "3 Lane Factor 1", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1);
            data.AddParameter(MParameterInputType.Number, "_3_LANE_FACTOR_2", "3 Lane Factor 2", "3 Lane Factor 2", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1);
            data.AddParameter(MParameterInputType.Number, "_3_LANE_FACTOR_3", "3 Lane Factor 3", "3 Lane Factor 3", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0.5);
            data.AddParameter(MParameterInputType.Number, "_3_LANE_FACTOR_4", "3 Lane Factor 4", "3 Lane Factor 4", "DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0.25);
            data.AddParameter(MParameterInputType.Data, "SUB_LOAD_DATAS", "Sub Load Datas", "Sub Load Datas", "DEFAULT\\", GH_ParamAccess.list, RequireOptionEnum.Required);
            
            data.Output = new MParameter(MParameterInputType.Data, "MovingLoadCasesKSCELSD15", "Moving Load Cases KSCE-LSD15", "Moving Load Cases KSCE-LSD15", "Moving Load Cases KSCE-LSD15", GH_ParamAccess.item, RequireOptionEnum.Required);
        }

        /// <summary>
        /// Reads the value held under SCALE_FACTORS5 and, when there is one, adds SCALE_FACTORS6 at
        /// path index 5 with that same value; for example, 0.75 in SCALE_FACTORS5 gives 0.75 at
        /// both index 4 and index 5.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            var rawValue = data.GetValue("SCALE_FACTORS5");
            // With no value, no sixth factor is added and the method returns without error.
            if (rawValue == null) return;

            // The unboxing cast requires the stored object to be a boxed double; any other boxed
            // type throws InvalidCastException.
            var value = (double)rawValue;

            // Value is a copy of the double taken when this method runs, so a later change to
            // SCALE_FACTORS5 reaches SCALE_FACTORS6 only if the method runs again; name and
            // description are empty.
            data.AddParameter(new MParameter(MParameterInputType.Number, "SCALE_FACTORS6", "", "", "DEFAULT\\SCALE_FACTORS\\5", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = value });
        }
    }
}
