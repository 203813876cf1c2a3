/*
 * Defines a Grasshopper component, listed under Norbevia > Moving Load, that only describes an
 * input schema and one data output for traffic line lane optimization. The InitializeData override
 * fills the MData object it receives with a display name, the API key LLANOP and fifteen inputs,
 * then sets a single Data output. No input value is read anywhere in the class; it supplies
 * metadata to the MComponentBase3 type it derives from. Several inputs carry a condition string
 * naming another input and a value, which ties them to a choice made in LOAD_DIST or OFFSET_TYPE.
 */
using System;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Holds no solve logic of its own, only overrides for exposure, identity, icon and the
    /// parameter schema.
    /// </summary>
    public class CreateTrafficLineLanesOptimizationComponent : MComponentBase3
    {
        /// <summary>
        /// Both exposure overrides return secondary, so the component lands in the secondary group
        /// of its ribbon panel whichever of the two properties is consulted.
        /// </summary>
        public override GH_Exposure ExposureCivil
        {
            get => GH_Exposure.secondary;
        }

        public override GH_Exposure ExposureGen
        {
            get => GH_Exposure.secondary;
        }
        /// <summary>
        /// A new Guid is built on each get, but always from the same constant arguments, so the
        /// value never changes; Grasshopper stores this Guid in saved definitions to recreate the
        /// component, so editing it would leave existing files pointing at an unknown component.
        /// </summary>
        public override Guid ComponentGuid
        {
            get => new Guid(0x54726166, 0x6669, 0x634C, 0x69, 0x6E, 0x65, 0x4C, 0x61, 0x6E, 0x65, 0x74);
        }

        /// <summary>
        /// The same title is passed three times, followed by Norbevia and Moving Load, which place
        /// the component in the ribbon next to the other moving-load components.
        /// </summary>
        public CreateTrafficLineLanesOptimizationComponent()
          : base("Traffic Line Lanes - Optimization", "Traffic Line Lanes - Optimization", "Traffic Line Lanes - Optimization", "Norbevia", "Moving Load")
        {
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resources.ico24_load_movingloadanalysisdata_TrafficLineLanesOptimization;
            }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "Traffic Line Lanes - Optimization";
            // The API key is a short code separate from the display name; the sibling components
            // put SLAN and MVHL in the same field, so each component keeps its own value.
            data.APIKEY = "LLANOP";
            data.AddParameter(MParameterInputType.Text, "LL_NAME", "Name of Line Lane", "Name of Line Lane");
            // LOAD_DIST is required with no default; GROUP_NAME, SKEW_START and SKEW_END after it
            // all carry the condition LOAD_DIST=CROSS, with the group name required and both skews
            // optional at 0.
            data.AddParameter(MParameterInputType.Text, "LOAD_DIST", "Load Distribution", "Load Distribution", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "#");
            data.AddParameter(MParameterInputType.Text, "GROUP_NAME", "Name of Structure Group", "Name of Structure Group", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "LOAD_DIST=CROSS");
            data.AddParameter(MParameterInputType.Number, "SKEW_START", "Skew Start", "Skew Start", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "LOAD_DIST=CROSS");
            data.AddParameter(MParameterInputType.Number, "SKEW_END", "Skew End", "Skew End", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "LOAD_DIST=CROSS");
            data.AddParameter(MParameterInputType.Text, "MOVING", "Moving Direction", "Moving Direction", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "#");

            // OPTIM_WIDTH and WHEEL_SPACE are Required yet still pass 0 as their default argument,
            // unlike LOAD_DIST and MOVING, which pass null.
            data.AddParameter(MParameterInputType.Number, "OPTIM_WIDTH", "Optimization Lane", "Optimization Lane", "", GH_ParamAccess.item, RequireOptionEnum.Required, 0);
            // Uses the short overload, so access, requirement and default are whatever that
            // overload supplies rather than being spelled out here.
            data.AddParameter(MParameterInputType.Number, "LANE_WIDTH", "Lane Width", "Lane Width");
            // OFFSET_TYPE is an integer that selects between two follow-up inputs by their
            // condition strings: 0 goes with DIVIDE_NUM, an integer count defaulting to 1, and 1
            // goes with ANAL_LANE_OFFSET, a number defaulting to 1.
            data.AddParameter(MParameterInputType.Int, "OFFSET_TYPE", "Offset Type (Generate Analysis Lanes)", "Offset Type (Generate Analysis Lanes)", "", GH_ParamAccess.item, RequireOptionEnum.Required, 0, "#");
            data.AddParameter(MParameterInputType.Int, "DIVIDE_NUM", "Divide Number (Number of Lanes)", "Divide Number (Number of Lanes)", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 1, "", "OFFSET_TYPE=0");
            data.AddParameter(MParameterInputType.Number, "ANAL_LANE_OFFSET", "Analysis Lane Offset", "Analysis Lane Offset", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 1, "", "OFFSET_TYPE=1");
            data.AddParameter(MParameterInputType.Number, "WHEEL_SPACE", "Wheel Spacing", "Wheel Spacing", "", GH_ParamAccess.item, RequireOptionEnum.Required, 0);
            data.AddParameter(MParameterInputType.Number, "MARGIN", "Margin", "Margin", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Bool, "OPT_STRADD", "Use Straddling Lane Type", "Use Straddling Lane Type", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            // LANE_ITEMS is the only list-access input and is required with no default, so the
            // lane entries arrive together as one collection.
            data.AddParameter(MParameterInputType.Data, "LANE_ITEMS", "Lane Items", "Lane Items", "", GH_ParamAccess.list, RequireOptionEnum.Required);

            // The single output is a Data parameter keyed TrafficLineLanesOptimization, while its
            // display strings repeat the component title.
            data.Output = new MParameter(MParameterInputType.Data, "TrafficLineLanesOptimization", "Traffic Line Lanes - Optimization", "Traffic Line Lanes - Optimization", "Traffic Line Lanes - Optimization");
        }

    }
}
