/*
 * Declares the Traffic Line Lanes component under API key LLAN. It defines a line lane whose
 * settings all take the @"COMMON\" path, plus a LANE_ITEMS list that sits outside that path. Three
 * inputs carry the tag "LOAD_DIST=CROSS" and one carries "OPT_AUTO_LANE=TRUE", each naming another
 * input of this component together with a value.
 */
using System;
using System.Drawing;

using Grasshopper.Kernel;

using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateTrafficLineLanesComponent : MComponentBase3
    {
        /// <summary>
        /// secondary places this component between Moving Load Code (primary) and the quarternary
        /// moving-load case components.
        /// </summary>
        public override GH_Exposure ExposureCivil { get { return GH_Exposure.secondary; } }
        public override GH_Exposure ExposureGen { get { return GH_Exposure.secondary; } }

        public override Guid ComponentGuid => new Guid("54726166-6669-634C-696E-654C616E6573");
        public CreateTrafficLineLanesComponent() : base("Traffic Line Lanes", "Traffic Line Lanes", "Traffic Line Lanes", "Norbevia", "Moving Load") { }
        /// <summary>
        /// It is the only component here that uses the traffic-line-lanes icon instead of the
        /// moving-load-cases one.
        /// </summary>
        protected override Bitmap Icon => Resources.ico24_load_movingloadanalysisdata_trafficlinelanes;
        protected override void InitializeData(MData data)
        {
            data.Name = "Traffic Line Lanes";
            data.APIKEY = "LLAN";
            // KEY is Optional and, unlike the Fixed KEY inputs of MVLD and MVCD, passes no value
            // after RequireOptionEnum.
            data.AddParameter(MParameterInputType.Int,      "KEY",            "KEY",                          "KEY", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Text,     "LL_NAME",        "Name of Line Lane",            "Name of Line Lane", @"COMMON\");
            data.AddParameter(MParameterInputType.Text,     "LOAD_DIST",      "Load Distribution",            "Load Distribution", @"COMMON\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "#");
            // GROUP_NAME, SKEW_START and SKEW_END carry the tag "LOAD_DIST=CROSS", which names the
            // LOAD_DIST input above. The two skews default to 0, while the group name is Required
            // and has no default.
            data.AddParameter(MParameterInputType.Text,     "GROUP_NAME",     "Name of Structure Group",      "Name of Structure Group", @"COMMON\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "LOAD_DIST=CROSS");
            data.AddParameter(MParameterInputType.Number,   "SKEW_START",     "Skew Start",                   "Skew Start", @"COMMON\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "LOAD_DIST=CROSS");
            data.AddParameter(MParameterInputType.Number,   "SKEW_END",       "Skew End",                     "Skew End", @"COMMON\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "LOAD_DIST=CROSS");
            data.AddParameter(MParameterInputType.Text,     "MOVING",         "Moving Direction",             "Moving Direction", @"COMMON\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "#");
            // WHEEL_SPACE is Optional and defaults to 0, whereas WIDTH below gives only its path
            // and sets no default.
            data.AddParameter(MParameterInputType.Number,   "WHEEL_SPACE",    "Wheel Spacing",                "Wheel Spacing", @"COMMON\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number,   "WIDTH",          "Lane Width",                   "Lane Width", @"COMMON\");
            // OPT_AUTO_LANE defaults to false, and ALLOW_WIDTH below is tagged
            // "OPT_AUTO_LANE=TRUE", which spells the Bool value in upper case.
            data.AddParameter(MParameterInputType.Bool,     "OPT_AUTO_LANE",  "Transverse Lane Optimization", "Transverse Lane Optimization", @"COMMON\", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            data.AddParameter(MParameterInputType.Number,   "ALLOW_WIDTH",    "Allow Width",                  "Allow Width", @"COMMON\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "OPT_AUTO_LANE=TRUE");
            // LANE_ITEMS takes an empty path rather than @"COMMON\" and uses list access, so all
            // the lane items reach the component together.
            data.AddParameter(MParameterInputType.Data,     "LANE_ITEMS",     "Lane Items",                   "Lane Items", "", GH_ParamAccess.list);
            data.Output = new MParameter(MParameterInputType.Data, "TrafficLineLanes", "Traffic Line Lanes", "Traffic Line Lanes", "Traffic Line Lanes");
        }
    }
}
