/*
 * Defines a Grasshopper component under Norbevia > Moving Load that only declares metadata and a
 * parameter schema for traffic surface lanes, with the API key SLAN. InitializeData registers ten
 * inputs on the MData it receives and sets one Data output; the class reads no input values
 * itself. One input, ALLOW_WIDTH, is tied by its condition string to the OPT_AUTO_LANE switch.
 */
using System;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateTrafficSurfaceLanesComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil
        {
            get => GH_Exposure.secondary;
        }

        public override GH_Exposure ExposureGen
        {
            get => GH_Exposure.secondary;
        }

        /// <summary>
        /// The Guid is rebuilt from the same constants on every get and differs from the other
        /// components' Guids; Grasshopper uses it to match saved definitions, so changing it breaks
        /// that link.
        /// </summary>
        public override Guid ComponentGuid
        {
            get => new Guid(0x54726166, 0x6669, 0x6353, 0x75, 0x72, 0x66, 0x61, 0x63, 0x65, 0x4C, 0x61);
        }

        public CreateTrafficSurfaceLanesComponent()
          : base("Traffic Surface Lanes", "Traffic Surface Lanes", "Traffic Surface Lanes", "Norbevia", "Moving Load")
        {
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resources.ico24_load_movingloadanalysisdata_trafficsurfacelanes;
            }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "Traffic Surface Lanes";
            data.APIKEY = "SLAN";
            // KEY is declared with RequireOptionEnum.Fixed and the value 0, the same pattern used
            // for the KEY input of the AASHTO vehicles component.
            data.AddParameter(MParameterInputType.Int, "KEY", "KEY", "KEY", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0);
            data.AddParameter(MParameterInputType.Text, "NAME", "Name of Line Lane", "Name of Line Lane");
            // WIDTH uses the short overload, while the numeric inputs after it are Optional with a
            // default of 0.
            data.AddParameter(MParameterInputType.Number, "WIDTH", "Lane Width", "Lane Width");
            data.AddParameter(MParameterInputType.Number, "WHEEL_SPACE", "Wheel Spacing", "Wheel Spacing", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "SKEW_START", "Skew Start", "Skew Start", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "SKEW_END", "Skew End", "Skew End", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            // OPT_AUTO_LANE defaults to false; ALLOW_WIDTH carries the condition
            // OPT_AUTO_LANE=TRUE and has no default value, so it belongs with the optimization
            // switch turned on.
            data.AddParameter(MParameterInputType.Bool, "OPT_AUTO_LANE", "Transverse Lane Optimization", "Transverse Lane Optimization", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            data.AddParameter(MParameterInputType.Number, "ALLOW_WIDTH", "Allow Width", "Allow Width","", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "OPT_AUTO_LANE=TRUE");
            // MV_DIR is required with no default; its ninth argument is SLAN\MOVING, where the
            // line-lane component's MOVING input passes #.
            data.AddParameter(MParameterInputType.Text, "MV_DIR", "Moving Direction", "Moving Direction", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "SLAN\\MOVING");
            // LANE_ITEMS is the only list input and is required, matching the line-lane component.
            data.AddParameter(MParameterInputType.Data, "LANE_ITEMS", "Lane Items", "Lane Items", "", GH_ParamAccess.list, RequireOptionEnum.Required);

            // One Data output keyed TrafficSurfaceLanes; every display string repeats the title.
            data.Output = new MParameter(MParameterInputType.Data, "TrafficSurfaceLanes", "Traffic Surface Lanes", "Traffic Surface Lanes", "Traffic Surface Lanes");
        }

    }
}
