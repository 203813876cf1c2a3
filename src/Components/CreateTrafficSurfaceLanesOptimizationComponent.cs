/*
 * Declares the Traffic Surface Lanes - Optimization component. InitializeData sets up the lane
 * settings and a Lane Items list, and AddUserParameter later swaps that list for numbered per-item
 * parameters. Each lane item is an MData, either bare or wrapped in MDataGoo. Its NODE, OFFSET,
 * bSPAN_START, IMPACT_FACTOR, ECCEN_VERT_LOAD and CENT_F values become typed parameters under
 * ITEMS\{i}\. The expansion happens only once LANE_ITEMS holds a value, because AddUserParameter
 * reads that value and then removes the input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Builds an optimized traffic surface lane record under the SLANop key. Option lists are
    /// looked up under the LLANOP prefix, and the Lane Items input is expanded into ITEMS entries.
    /// </summary>
    public class CreateTrafficSurfaceLanesOptimizationComponent : MComponentBase3
    {
        /// <summary>
        /// Unlike the other Moving Load components in this document, this one sits in the secondary
        /// section under both exposure settings.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure ExposureCivil => Grasshopper.Kernel.GH_Exposure.secondary;
        public override Grasshopper.Kernel.GH_Exposure ExposureGen => Grasshopper.Kernel.GH_Exposure.secondary;

        public override Guid ComponentGuid => new Guid("2A9096DA-8F89-4D5A-B007-CBE29D4988D6");

        public CreateTrafficSurfaceLanesOptimizationComponent()
            : base("Traffic Surface Lanes - Optimization", "Traffic Surface Lanes - Optimization", "Traffic Surface Lanes - Optimization", "Norbevia", "Moving Load")
        { }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_load_movingloadanalysisdata_TrafficLineLanesOptimization;

        protected override void InitializeData(MData data)
        {
            data.Name = "Traffic Surface Lanes - Optimization";
            data.APIKEY = "SLANop";
            data.AddParameter(MParameterInputType.Text, "LANE_NAME", "Name of Surface Lane", "Name of Surface Lane", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number, "OPTIMIZE_WIDTH", "Optimization Lane", "Optimization Lane", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number, "LANE_WIDTH", "Lane Width", "Lane Width", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required);
            // OFFSET_TYPE is an Int chosen from LLANOP\OFFSET_TYPE_Optimization. Value 0 ties in
            // DIVIDE_NUM and value 1 ties in ANALYSIS_LANE_OFFSET, and both of those inputs are
            // Optional.
            data.AddParameter(MParameterInputType.Int, "OFFSET_TYPE", "Offset Type(Generate Analysis Lanes)", "Offset Type(Generate Analysis Lanes)", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required, null, "LLANOP\\OFFSET_TYPE_Optimization");
            data.AddParameter(MParameterInputType.Int, "DIVIDE_NUM", "Divide Number (Number of Lanes)", "Divide Number (Number of Lanes)", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "OFFSET_TYPE=0");
            data.AddParameter(MParameterInputType.Number, "ANALYSIS_LANE_OFFSET", "Analysis Lane Offset", "Analysis Lane Offset", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "OFFSET_TYPE=1");
            data.AddParameter(MParameterInputType.Number, "WHEEL_SPACE", "Wheel Spacing", "Wheel Spacing", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required, 0);
            data.AddParameter(MParameterInputType.Number, "MARGIN", "Margin", "Margin", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Bool, "OPT_STRADD", "Use Straddling Lane Type", "Use Straddling Lane Type", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            data.AddParameter(MParameterInputType.Number, "SKEW_START", "Skew Start", "Skew Start", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "SKEW_END", "Skew End", "Skew End", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Text, "MOVING", "Moving Direction", "Moving Direction", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required, null, "LLANOP\\MOVING");
            // AddUserParameter finds this input by the key LANE_ITEMS, removes it once it holds a
            // value, and adds per-item ITEMS\{i}\ parameters in its place.
            data.AddParameter(MParameterInputType.Data, "LANE_ITEMS", "Lane Items", "Lane Items", "", Grasshopper.Kernel.GH_ParamAccess.list, RequireOptionEnum.Required);
            data.Output = new MParameter(MParameterInputType.Data, "TrafficSurfaceLanesOptimization", "Traffic Surface Lanes - Optimization", "Traffic Surface Lanes - Optimization", "Traffic Surface Lanes - Optimization", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required);
        }

        protected override void AddUserParameter(MData data)
        {
            // The input is looked up by Key. FirstOrDefault yields null when there is no
            // LANE_ITEMS entry, and the check below then returns without changing the data.
            var laneItemsParam = data.GetParameterList()
                .FirstOrDefault(x => x.Key == "LANE_ITEMS");

            if (laneItemsParam == null || laneItemsParam.Value == null)
                return;

            // The input is removed before the loop. If the value is not an IList, LANE_ITEMS is
            // gone and nothing replaces it; if a conversion below throws, the items already
            // processed keep their added parameters.
            data.RemoveParameter("LANE_ITEMS");

            var laneItems = new List<MData>();
            // A value that is not an IList, such as a single MData, gives null here and leaves
            // laneItems empty.
            var valueList = laneItemsParam.Value as System.Collections.IList;

            if (valueList != null)
            {
                foreach (var item in valueList)
                {
                    // Goo-wrapped MData with a non-null Value and bare MData are kept. Nulls,
                    // other types and empty goo are dropped, so the indices close up: for [goo(A),
                    // null, B], A becomes ITEMS\0\ and B becomes ITEMS\1\.
                    if (item is MDataGoo dataGoo && dataGoo.Value != null)
                    {
                        laneItems.Add(dataGoo.Value);
                    }
                    else if (item is MData mData)
                    {
                        laneItems.Add(mData);
                    }
                }
            }

            // i counts kept items, not positions in the original list. It forms both the
            // ITEMS\{i}\ path and the _{i} suffix that keeps each parameter key distinct across
            // items.
            for (int i = 0; i < laneItems.Count; i++)
            {
                var laneItem = laneItems[i];
                var baseKey = $"ITEMS\\{i}\\";

                // Add NODE
                var node = laneItem.GetValue("NODE");
                // Each field is added only when GetValue returns non-null, so an item without NODE
                // simply gets no NODE_KEY entry rather than a default.
                if (node != null)
                {
                    var nodeParam = new MParameter(
                        MParameterInputType.Int,
                        $"ITEMS_NODE_KEY_{i}",
                        "",
                        "",
                        baseKey + "NODE_KEY",
                        Grasshopper.Kernel.GH_ParamAccess.item,
                        RequireOptionEnum.Required
                    );
                    // Convert.ToInt32 rounds fractional doubles to the nearest even integer (2.5
                    // gives 2, 3.5 gives 4) and throws on text that is not an integer.
                    nodeParam.Value = Convert.ToInt32(node);
                    data.AddParameter(nodeParam);
                }

                // Add OFFSET
                var offset = laneItem.GetValue("OFFSET");
                if (offset != null)
                {
                    var offsetParam = new MParameter(
                        MParameterInputType.Number,
                        $"ITEMS_OFFSET_{i}",
                        "",
                        "",
                        baseKey + "OFFSET",
                        Grasshopper.Kernel.GH_ParamAccess.item,
                        RequireOptionEnum.Required
                    );
                    offsetParam.Value = Convert.ToDouble(offset);
                    data.AddParameter(offsetParam);
                }

                // Add bSPAN_START
                var spanStart = laneItem.GetValue("bSPAN_START");
                if (spanStart != null)
                {
                    var spanParam = new MParameter(
                        MParameterInputType.Bool,
                        $"ITEMS_SPAN_START_{i}",
                        "",
                        "",
                        baseKey + "SPAN_START",
                        Grasshopper.Kernel.GH_ParamAccess.item,
                        RequireOptionEnum.Required
                    );
                    // Convert.ToBoolean treats any non-zero number as true and accepts only the
                    // strings True or False, in any case; other text throws a FormatException.
                    spanParam.Value = Convert.ToBoolean(spanStart);
                    data.AddParameter(spanParam);
                }

                // Add IMPACT_FACTOR
                var impactFactor = laneItem.GetValue("IMPACT_FACTOR");
                // IMPACT_FACTOR, ECCEN_VERT_LOAD and CENT_F follow the same Number pattern as
                // OFFSET and keep their source names as path names.
                if (impactFactor != null)
                {
                    var impactParam = new MParameter(
                        MParameterInputType.Number,
                        $"ITEMS_IMPACT_FACTOR_{i}",
                        "",
                        "",
                        baseKey + "IMPACT_FACTOR",
                        Grasshopper.Kernel.GH_ParamAccess.item,
                        RequireOptionEnum.Required
                    );
                    impactParam.Value = Convert.ToDouble(impactFactor);
                    data.AddParameter(impactParam);
                }

                // Add ECCEN_VERT_LOAD
                var eccenVertLoad = laneItem.GetValue("ECCEN_VERT_LOAD");
                if (eccenVertLoad != null)
                {
                    var eccenParam = new MParameter(
                        MParameterInputType.Number,
                        $"ITEMS_ECCEN_VERT_LOAD_{i}",
                        "",
                        "",
                        baseKey + "ECCEN_VERT_LOAD",
                        Grasshopper.Kernel.GH_ParamAccess.item,
                        RequireOptionEnum.Required
                    );
                    eccenParam.Value = Convert.ToDouble(eccenVertLoad);
                    data.AddParameter(eccenParam);
                }

                // Add CENT_F
                var centF = laneItem.GetValue("CENT_F");
                if (centF != null)
                {
                    var centParam = new MParameter(
                        MParameterInputType.Number,
                        $"ITEMS_CENT_F_{i}",
                        "",
                        "",
                        baseKey + "CENT_F",
                        Grasshopper.Kernel.GH_ParamAccess.item,
                        RequireOptionEnum.Required
                    );
                    // An item that lacks all six fields adds nothing, yet it still uses up its
                    // index i.
                    centParam.Value = Convert.ToDouble(centF);
                    data.AddParameter(centParam);
                }
            }
        }
    }
}
