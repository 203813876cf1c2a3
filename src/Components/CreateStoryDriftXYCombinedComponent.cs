/*
 * Builds a story drift result table request as a Grasshopper component, with inputs declared on an
 * MData object and the table columns exposed as string list outputs. InitializeData declares the
 * inputs, and RegisterOutputParams adds fifteen column outputs after the base outputs.
 * AddUserParameter then reshapes the raw input values before passing the data to
 * base.AddUserParameter: it fills default columns, rewrites load cases as "NAME(ANAL)" strings,
 * merges the story parameter JSON into the root, and expands node lists into indexed integer
 * parameters through ProcessNodeArrayParameter. When the table type or calculation method differs
 * from the pair stored in two fields, it schedules UpdateOutputParamsForTableType, which rebuilds
 * the column outputs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using System.Drawing;
using Newtonsoft.Json.Linq;
using GrasshopperNorbeviaLink.Properties;
using Grasshopper.Kernel.Parameters;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Component for creating story drift tables in NORBEVIA Gen/Civil.
    /// Supports STORY_DRIFT_X (DX), STORY_DRIFT_Y (DY), and STORY_DRIFT_COMB (DX+DY) table types.
    /// </summary>
    public class CreateStoryDriftXYCombinedComponent : MComponentBaseResultTable
    {
        /// <summary>
        /// The component is hidden in the Civil toolbar and shown in the sixth (senary) section of
        /// the Gen toolbar.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.hidden;
        public override GH_Exposure ExposureGen => GH_Exposure.senary;
        /// <summary>
        /// Grasshopper uses this GUID to find the component in saved definitions, so changing it
        /// would orphan existing instances.
        /// </summary>
        public override Guid ComponentGuid => new Guid("A7B3E4F5-8D2C-4A1E-9F6B-C3D8E7A2B5F1");

        /// <summary>
        /// Holds the last table type and calculation method whose output layout was scheduled. The
        /// starting values match the TABLE_TYPE default and an empty CALU, so an untouched
        /// component schedules no rebuild on its first solve.
        /// </summary>
        private string _currentTableType = "STORY_DRIFT_X";
        private string _currentCalu = "";

        /// <summary>
        /// Passes the same text as name, nickname and description, and places the component in the
        /// Norbevia category under the Results subcategory.
        /// </summary>
        public CreateStoryDriftXYCombinedComponent() : base("Story Drift Table", "Story Drift Table", "Story Drift Table", "Norbevia", "Results")
        {
        }

        protected override Bitmap Icon
        {
            get { return Resources.ico24_results_tables_story; }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "Story Drift Table";
            data.APIKEY = "POST/TABLE";

            // Basic parameters
            data.AddParameter(MParameterInputType.Text, "TABLE_NAME", "Table Name", "Table Name", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, null, "", "", null);
            // The default "STORY_DRIFT_X" must stay equal to the starting value of
            // _currentTableType, or the first solve will schedule an output rebuild.
            data.AddParameter(MParameterInputType.Text, "TABLE_TYPE", "Result Table Type", "Result Table Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, "STORY_DRIFT_X", "TABLE\\TABLE_STORY_DIRFT", "", null);
            // List access lets the user supply several load cases. AddUserParameter later replaces
            // this value with formatted name strings.
            data.AddParameter(MParameterInputType.Text, "LOAD_CASE_NAMES", "Load Case", "Load Case", "", GH_ParamAccess.list, RequireOptionEnum.Required, null, "", "", null);
            // The user can leave this unset. AddUserParameter fills it with a column list chosen
            // from TABLE_TYPE and CALU.
            data.AddParameter(MParameterInputType.Text, "COMPONENTS", "Components of Result Table", "Components of Result Table", "", GH_ParamAccess.list, RequireOptionEnum.Fixed, null, "", "", null);
            // Declared here but removed in AddUserParameter after the base processing, so it never
            // reaches the request.
            data.AddParameter(MParameterInputType.Text, "STAGE_STEP", "Stage Step Name", "Stage Step Name", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, null, "", "", null);
            // Takes an MData goo whose JSON keys AddUserParameter copies directly onto this
            // component's root JSON.
            data.AddParameter(MParameterInputType.Data, "STORY_PARAMETER", "Story Drift Parameter", "Story Drift Parameter", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);
            data.AddParameter(MParameterInputType.Text, "CALU", "Calculate Method", "Calculate Method", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "TABLE\\TABLE_CALC_OPTION", "", null);

            // Calculation methods (boolean checkboxes)
            data.AddParameter(MParameterInputType.Bool, "DRIFT_AT_THE_CENTER_OF_MASS", "Drift at the Center of Mass", "Drift at the Center of Mass",
                "ADDITIONAL\\SET_STORY_DRIFT_CALCULATION_METHOD\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, true, "", "CALU=DRIFT_AT_THE_CENTER_OF_MASS", null);
            // Like the other checkbox inputs, it defaults to true and carries a CALU condition, so
            // it applies only to its own calculation method.
            data.AddParameter(MParameterInputType.Bool, "AVERAGE_DRIFT_OF_VERTICAL_ELEMENTS", "Average Drift of Vertical Elements", "Average Drift of Vertical Elements",
                "ADDITIONAL\\SET_STORY_DRIFT_CALCULATION_METHOD\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, true, "", "CALU=AVERAGE_DRIFT_OF_VERTICAL_ELEMENTS", null);

            // Drift at the Vertical Line (conditional on CALU = DRIFT_OF_A_VERTICAL_LINE_ON_SELECTED_NODE)
            data.AddParameter(MParameterInputType.Int, "X_DIR", "X-DIR NODE", "X-DIR NODE",
                "ADDITIONAL\\SET_STORY_DRIFT_CALCULATION_METHOD\\DRIFT_OF_A_VERTICAL_LINE_ON_SELECTED_NODE\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "CALU=DRIFT_OF_A_VERTICAL_LINE_ON_SELECTED_NODE", null);
            // X_DIR, Y_DIR and COMBINED all share one JSON path under the vertical line method.
            // Only X_DIR is required.
            data.AddParameter(MParameterInputType.Int, "Y_DIR", "Y-DIR NODE", "Y-DIR NODE",
                "ADDITIONAL\\SET_STORY_DRIFT_CALCULATION_METHOD\\DRIFT_OF_A_VERTICAL_LINE_ON_SELECTED_NODE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "CALU=DRIFT_OF_A_VERTICAL_LINE_ON_SELECTED_NODE", null);
            data.AddParameter(MParameterInputType.Int, "COMBINED", "Combined", "Combined",
                "ADDITIONAL\\SET_STORY_DRIFT_CALCULATION_METHOD\\DRIFT_OF_A_VERTICAL_LINE_ON_SELECTED_NODE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "CALU=DRIFT_OF_A_VERTICAL_LINE_ON_SELECTED_NODE", null);

            // Average drifts of vertical lines (conditional on CALU = AVERAGE_DRIFT_OF_VERTICAL_LINES_ON_SELECTED_NODES)
            data.AddParameter(MParameterInputType.Text, "X_DIR_AV", "X-DIR NODE(Node IDs)", "X-DIR NODE(Node IDs)",
                "X_DIR_AV_INPUT", GH_ParamAccess.list, RequireOptionEnum.Required, null, "", "CALU=AVERAGE_DRIFT_OF_VERTICAL_LINES_ON_SELECTED_NODES", null);
            // The three node-list inputs use placeholder paths. ProcessNodeArrayParameter removes
            // each one and writes its valid node IDs as indexed integer parameters under the real
            // AVERAGE_DRIFT_OF_VERTICAL_LINES_ON_SELECTED_NODES path.
            data.AddParameter(MParameterInputType.Text, "Y_DIR_AV", "Y-DIR NODE(Node IDs)", "Y-DIR NODE(Node IDs)",
                "Y_DIR_AV_INPUT", GH_ParamAccess.list, RequireOptionEnum.Optional, null, "", "CALU=AVERAGE_DRIFT_OF_VERTICAL_LINES_ON_SELECTED_NODES", null);
            data.AddParameter(MParameterInputType.Text, "COMBINED_AV", "Combined (Node IDs)", "Combined (Node IDs)",
                "COMBINED_AV_INPUT", GH_ParamAccess.list, RequireOptionEnum.Optional, null, "", "CALU=AVERAGE_DRIFT_OF_VERTICAL_LINES_ON_SELECTED_NODES", null);

            // Shear-weighted (boolean checkbox)
            data.AddParameter(MParameterInputType.Bool, "SHEAR_WEIGHTED_AVERAGE_DRIFT_OF_VERTICAL_ELEMENTS", "Shear-Weighted Average Drift of Vertical Elements", "Shear-Weighted Average Drift of Vertical Elements",
                "ADDITIONAL\\SET_STORY_DRIFT_CALCULATION_METHOD\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, true, "", "CALU=SHEAR_WEIGHTED_AVERAGE_DRIFT_OF_VERTICAL_ELEMENTS", null);

            // Option
            data.AddParameter(MParameterInputType.Data, "OPTION", "Option", "Option", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);

            // This is the single data output that carries the assembled request. The table columns
            // are separate outputs registered below.
            data.Output = new MParameter(MParameterInputType.Data, "StoryDriftXYCombined", "Story DriftXY Combined", "Story DriftXY Combined", "Story DriftXY Combined", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // The base outputs are registered first. UpdateOutputParamsForTableType later skips
            // the first two outputs and treats everything after them as table columns.
            base.RegisterOutputParams(pManager);

            // The starting columns are the ten shared columns plus the center-of-mass block,
            // matching what UpdateOutputParamsForTableType expects for CALU
            // "DRIFT_AT_THE_CENTER_OF_MASS".
            List<string> outputMinimSense = new List<string>
            {
                "LoadCase",
                "Story",
                "StoryHeight",
                "P-DeltaIncrementalFactor",
                "AllowableStoryDriftRatio",
                "MaximumDriftofAllVerticalElements/Node",
                "MaximumDriftofAllVerticalElements/StoryDrift",
                "MaximumDriftofAllVerticalElements/ModifiedDrift",
                "MaximumDriftofAllVerticalElements/StoryDriftRatio",
                "MaximumDriftofAllVerticalElements/Remark",
                "DriftattheCenterofMass/StoryDrift",
                "DriftattheCenterofMass/ModifiedDrift",
                "DriftattheCenterofMass/DriftFactor",
                "DriftattheCenterofMass/StoryDriftRatio",
                "DriftattheCenterofMass/Remark"
            };

            foreach (string outputName in outputMinimSense)
            {
                // The upper-cased form becomes the parameter Name, which is the value
                // UpdateOutputParamsForTableType compares against. The original form stays visible
                // as the nickname.
                pManager.AddTextParameter(outputName.ToUpper(), outputName, outputName, GH_ParamAccess.list);
            }
        }

        protected override void AddUserParameter(MData data)
        {
            // Override output parameters based on selected table type and calculation method
            string tableType = data.GetValue("TABLE_TYPE") as string;
            // A missing or non-string CALU becomes an empty string, which selects only the ten
            // shared columns.
            string calu = data.GetValue("CALU") as string ?? "";

            // Set default components if not provided
            MParameter compParam = data.GetParameterList().FirstOrDefault(x => x.Key == "COMPONENTS");
            // Defaults are filled only when the user supplied nothing, so an explicit column list
            // is never overwritten.
            if (compParam != null && compParam.Value == null)
            {
                List<string> defaultComponents = new List<string>();

                // Any table type outside the three listed leaves the list empty, and that empty
                // list is still stored as the value.
                switch (tableType)
                {
                    // X, Y and combined tables share one column set. Only CALU changes the
                    // trailing block. For example, CALU
                    // "DRIFT_OF_A_VERTICAL_LINE_ON_SELECTED_NODE" gives 10 + 6 = 16 columns.
                    case "STORY_DRIFT_X":
                    case "STORY_DRIFT_Y":
                    case "STORY_DRIFT_COMB":
                        defaultComponents.Add("LoadCase");
                        defaultComponents.Add("Story");
                        defaultComponents.Add("StoryHeight");
                        defaultComponents.Add("P-DeltaIncrementalFactor");
                        defaultComponents.Add("AllowableStoryDriftRatio");

                        // Always include max drift components
                        defaultComponents.Add("MaximumDriftofAllVerticalElements/Node");
                        defaultComponents.Add("MaximumDriftofAllVerticalElements/StoryDrift");
                        defaultComponents.Add("MaximumDriftofAllVerticalElements/ModifiedDrift");
                        defaultComponents.Add("MaximumDriftofAllVerticalElements/StoryDriftRatio");
                        defaultComponents.Add("MaximumDriftofAllVerticalElements/Remark");

                        // Also include method-specific component
                        if (calu == "DRIFT_AT_THE_CENTER_OF_MASS")
                        {
                            defaultComponents.Add("DriftattheCenterofMass/StoryDrift");
                            defaultComponents.Add("DriftattheCenterofMass/ModifiedDrift");
                            defaultComponents.Add("DriftattheCenterofMass/DriftFactor");
                            defaultComponents.Add("DriftattheCenterofMass/StoryDriftRatio");
                            defaultComponents.Add("DriftattheCenterofMass/Remark");
                        }
                        else if (calu == "AVERAGE_DRIFT_OF_VERTICAL_ELEMENTS")
                        {
                            defaultComponents.Add("AverageDriftofVerticalElements/StoryDrift");
                            defaultComponents.Add("AverageDriftofVerticalElements/ModifiedDrift");
                            defaultComponents.Add("AverageDriftofVerticalElements/DriftFactor");
                            defaultComponents.Add("AverageDriftofVerticalElements/StoryDriftRatio");
                            defaultComponents.Add("AverageDriftofVerticalElements/Remark");
                        }
                        else if (calu == "DRIFT_OF_A_VERTICAL_LINE_ON_SELECTED_NODE")
                        {
                            defaultComponents.Add("DriftofaVerticalLineonSelectedNode/Node");
                            defaultComponents.Add("DriftofaVerticalLineonSelectedNode/StoryDrift");
                            defaultComponents.Add("DriftofaVerticalLineonSelectedNode/ModifiedDrift");
                            defaultComponents.Add("DriftofaVerticalLineonSelectedNode/DriftFactor");
                            defaultComponents.Add("DriftofaVerticalLineonSelectedNode/StoryDriftRatio");
                            defaultComponents.Add("DriftofaVerticalLineonSelectedNode/Remark");
                        }
                        else if (calu == "AVERAGE_DRIFT_OF_VERTICAL_LINES_ON_SELECTED_NODES")
                        {
                            defaultComponents.Add("AverageDriftofVerticalLinesonSelectedNodes/StoryDrift");
                            defaultComponents.Add("AverageDriftofVerticalLinesonSelectedNodes/ModifiedDrift");
                            defaultComponents.Add("AverageDriftofVerticalLinesonSelectedNodes/DriftFactor");
                            defaultComponents.Add("AverageDriftofVerticalLinesonSelectedNodes/StoryDriftRatio");
                            defaultComponents.Add("AverageDriftofVerticalLinesonSelectedNodes/Remark");
                        }
                        else if (calu == "SHEAR_WEIGHTED_AVERAGE_DRIFT_OF_VERTICAL_ELEMENTS")
                        {
                            defaultComponents.Add("Shear-WeightedAverageDriftofVerticalElements/StoryDrift");
                            defaultComponents.Add("Shear-WeightedAverageDriftofVerticalElements/ModifiedDrift");
                            defaultComponents.Add("Shear-WeightedAverageDriftofVerticalElements/DriftFactor");
                            defaultComponents.Add("Shear-WeightedAverageDriftofVerticalElements/StoryDriftRatio");
                            defaultComponents.Add("Shear-WeightedAverageDriftofVerticalElements/Remark");
                        }
                        break;
                }

                // This branch must stay in step with the switch in UpdateOutputParamsForTableType,
                // or the requested columns and the registered outputs will differ.
                compParam.Value = defaultComponents;
            }

            // Mark COMPONENTS parameter as display only (but keep it for data storage)
            if (compParam != null)
            {
                // The JKey is overwritten whether or not defaults were filled, so the value stays
                // on the parameter even when the user wired the input.
                compParam.JKey = "_SHOWONLY";
            }

            // For Load Cases (ANAL): convert a string to array format [{"LCNAME":"...","ANAL":"..."}]
            MParameter loadCaseParam = data.GetParameterList().FirstOrDefault(x => x.Key == "LOAD_CASE_NAMES");
            // Each accepted form ends up in loadCaseNames. Unparsed plain strings are added as
            // they are found, and objects are formatted afterwards, so plain names come before
            // formatted ones whatever their input order.
            if (loadCaseParam != null && loadCaseParam.Value != null)
            {
                List<string> loadCaseNames = new List<string>();
                object loadCaseValue = loadCaseParam.Value;
                JArray loadCaseArray = null;

                // The string check must come before the IEnumerable branch, because a string is
                // also enumerable and would otherwise be split into characters.
                if (loadCaseValue is string loadCaseString)
                {
                    // 1. Check if it is a string containing a JSON array or an object
                    try
                    {
                        // A string that parses to a bare JSON value such as a number matches
                        // neither case. Both collections then stay empty, and the parameter keeps
                        // its original value.
                        JToken token = JToken.Parse(loadCaseString);
                        if (token is JArray parsedArray)
                        {
                            loadCaseArray = parsedArray;
                        }
                        else if (token is JObject parsedObj)
                        {
                            loadCaseArray = new JArray { parsedObj };
                        }
                    }
                    catch
                    {
                        // Older cases: a simple string is treated as a single input.
                        loadCaseNames.Add(loadCaseString);
                    }
                }
                else if (loadCaseValue is JArray jsonArray)
                {
                    loadCaseArray = jsonArray;
                }
                else if (loadCaseValue is JObject jsonObj)
                {
                    loadCaseArray = new JArray { jsonObj };
                }
                else if (loadCaseValue is System.Collections.IEnumerable enumerable)
                {
                    // List input arrives here. Items that are neither non-blank strings nor
                    // JObjects are dropped silently.
                    loadCaseArray = new JArray();
                    foreach (object item in enumerable)
                    {
                        if (item is string s && !string.IsNullOrWhiteSpace(s))
                        {
                            try
                            {
                                JToken token = JToken.Parse(s);
                                // A string that parses to an array or a bare value is kept as raw
                                // text rather than expanded.
                                if (token is JObject jo)
                                    loadCaseArray.Add(jo);
                                else
                                    loadCaseNames.Add(s);
                            }
                            catch
                            {
                                loadCaseNames.Add(s);
                            }
                        }
                        else if (item is JObject jo)
                        {
                            loadCaseArray.Add(jo);
                        }
                    }
                }

                if (loadCaseArray != null && loadCaseArray.Count > 0)
                {
                    foreach (JToken loadCaseItem in loadCaseArray)
                    {
                        if (loadCaseItem is JObject loadCaseObj)
                        {
                            // Value<string> returns null for a missing key, which the
                            // IsNullOrEmpty checks below handle.
                            string lcName = loadCaseObj.Value<string>("LCNAME");
                            string anal = loadCaseObj.Value<string>("ANAL");

                            // For example, {"LCNAME":"DL","ANAL":"ST"} becomes "DL(ST)", and
                            // {"LCNAME":"DL"} becomes "DL". An object without LCNAME is skipped
                            // even when it has ANAL.
                            if (!string.IsNullOrEmpty(lcName) && !string.IsNullOrEmpty(anal))
                            {
                                loadCaseNames.Add($"{lcName}({anal})");
                            }
                            else if (!string.IsNullOrEmpty(lcName))
                            {
                                loadCaseNames.Add(lcName);
                            }
                        }
                    }
                }

                // Writing only a non-empty result means unrecognised input leaves the original
                // value in place rather than clearing it.
                if (loadCaseNames.Count > 0)
                {
                    loadCaseParam.Value = loadCaseNames;
                }
            }

            // Story Drift Parameter: merge its JSON onto the component root.
            MDataGoo storyParamGoo = data.GetValue("STORY_PARAMETER") as MDataGoo;
            if (storyParamGoo != null && storyParamGoo.Value != null)
            {
                MData storyParamData = storyParamGoo.Value;
                if (storyParamData != null && storyParamData.JSon != null)
                {
                    // Copying key by key overwrites any root key with the same name, so the story
                    // parameter takes precedence over values already on data.JSon.
                    foreach (KeyValuePair<string, JToken> kv in storyParamData.JSon)
                    {
                        data.JSon[kv.Key] = kv.Value;
                    }
                }
            }

            // Process node list parameters: convert to multiple int parameters with indices
            ProcessNodeArrayParameter(data, "X_DIR_AV", "ADDITIONAL\\SET_STORY_DRIFT_CALCULATION_METHOD\\AVERAGE_DRIFT_OF_VERTICAL_LINES_ON_SELECTED_NODES\\X_DIR");
            ProcessNodeArrayParameter(data, "Y_DIR_AV", "ADDITIONAL\\SET_STORY_DRIFT_CALCULATION_METHOD\\AVERAGE_DRIFT_OF_VERTICAL_LINES_ON_SELECTED_NODES\\Y_DIR");
            ProcessNodeArrayParameter(data, "COMBINED_AV", "ADDITIONAL\\SET_STORY_DRIFT_CALCULATION_METHOD\\AVERAGE_DRIFT_OF_VERTICAL_LINES_ON_SELECTED_NODES\\COMBINED");

            // STAGE_STEP is removed only after this call.
            base.AddUserParameter(data);

            // Remove StageStep
            data.RemoveParameter("STAGE_STEP");

            // Schedule dynamic output update when table type or calculation method changes
            if (tableType != _currentTableType || calu != _currentCalu)
            {
                _currentTableType = tableType;
                _currentCalu = calu;
                // Grasshopper does not allow outputs to change during a running solution, so the
                // rebuild is deferred with ScheduleSolution, which runs the callback before a new
                // solution about 5 ms later. The callback receives the captured local values.
                OnPingDocument()?.ScheduleSolution(5, a => UpdateOutputParamsForTableType(tableType, calu));
            }
        }

        /// <summary>
        /// Helper method to process array parameters from Newtonsoft.Json.Linq.JToken structure and convert them into multiple int parameters with indices
        /// </summary>
        /// <param name="data">MData instance containing parameters</param>
        /// <param name="paramKey">Parameter key to process</param>
        /// <param name="targetJKey">Target JSON key path for multiple parameters</param>
        private void ProcessNodeArrayParameter(MData data, string paramKey, string targetJKey)
        {
            // Both this lookup and the removal at the end of the method are skipped when the
            // parameter is absent or its value is null.
            MParameter param = data.GetParameterList().FirstOrDefault(x => x.Key == paramKey);
            if (param != null && param.Value != null)
            {
                JArray nodeArray = null;
                object paramValue = param.Value;

                // A string must be a JSON array or a single JSON value. Anything unparsable leaves
                // nodeArray null, and the parameter is removed without adding any nodes.
                if (paramValue is string strArray)
                {
                    try
                    {
                        JToken token = JToken.Parse(strArray);
                            if (token is JArray arr)
                            {
                                nodeArray = arr;
                            }
                            else if (token is JValue val)
                            {
                                nodeArray = new JArray { val };
                            }
                    }
                    catch { }
                }
                else if (paramValue is JArray jsonArray)
                {
                    nodeArray = jsonArray;
                }
                else if (paramValue is System.Collections.IEnumerable enumerable)
                {
                    nodeArray = new JArray();
                    foreach (object item in enumerable)
                    {
                        if (item is string s && !string.IsNullOrWhiteSpace(s))
                        {
                            int val;
                            // Numeric strings are stored as integers directly. Other strings are
                            // tried as JSON, so "12.5" becomes a float token and an unparsable
                            // word stays a string token.
                            if (int.TryParse(s, out val))
                            {
                                nodeArray.Add(val);
                            }
                            else
                            {
                                try { 
                                    JToken t = JToken.Parse(s);
                                    nodeArray.Add(t); 
                                }
                                catch { nodeArray.Add(s); }
                            }
                        }
                        else if (item is int i)
                        {
                            nodeArray.Add(i);
                        }
                        else if (item is double d)
                        {
                            nodeArray.Add(d);
                        }
                        else if (item != null)
                        {
                            nodeArray.Add(item.ToString());
                        }
                    }
                }

                // Example: the list ["101", "abc", "0", "102"] yields tokens 101, "abc", 0 and
                // 102. Only 101 and 102 pass, becoming X_DIR_AV_0 at ...\X_DIR\0 and X_DIR_AV_1 at
                // ...\X_DIR\1.
                if (nodeArray != null && nodeArray.Count > 0)
                {
                    int validCount = 0;
                    foreach (JToken nodeToken in nodeArray)
                    {
                        // Any token that yields no positive integer keeps the value 0 and is
                        // skipped. This covers floats, nested arrays and non-numeric strings.
                        int nodeValue = 0;

                        if (nodeToken is JValue jval)
                        {
                            if (jval.Type == JTokenType.Integer)
                            {
                                nodeValue = jval.Value<int>();
                            }
                            else if (jval.Type == JTokenType.String)
                            {
                                // A failed TryParse sets nodeValue to 0, which the filter below
                                // then rejects.
                                int.TryParse(jval.Value<string>(), out nodeValue);
                            }
                        }

                        // Only add numeric nodes greater than 0, otherwise server might strictly reject strings/empty list elements.
                        if (nodeValue > 0)
                        {
                            MParameter nodeParam = new MParameter(
                                MParameterInputType.Int,
                                $"{paramKey}_{validCount}",
                                "", // Blank Name to hide from Grasshopper UI inputs
                                "", // Blank NickName
                                $"{targetJKey}\\{validCount}",
                                GH_ParamAccess.item,
                                RequireOptionEnum.Required,
                                null,
                                null,
                                null,
                                null
                            );
                            nodeParam.Value = nodeValue;
                            data.AddParameter(nodeParam);
                            // validCount advances only for accepted nodes, so the indices stay
                            // contiguous from 0 even when invalid entries sit between valid ones.
                            validCount++;
                        }
                    }
                }

                // Remove the original array parameter since it's been converted to multiple parameters
                data.RemoveParameter(paramKey);
            }
        }

        /// <summary>
        /// Dynamically update output parameters based on table type and calculation method.
        /// </summary>
        protected void UpdateOutputParamsForTableType(string tableType, string calu = "")
        {
            // Locked components are skipped, and an empty table type leaves the outputs as they
            // are.
            if (Locked) return;
            if (string.IsNullOrEmpty(tableType)) return;

            List<string> expectedOutputNames = new List<string>();

            // This switch mirrors the default column choice in AddUserParameter and must stay in
            // step with it. An unknown CALU still yields the ten shared columns.
            switch (tableType)
            {
                case "STORY_DRIFT_X":
                case "STORY_DRIFT_Y":
                case "STORY_DRIFT_COMB":
                    expectedOutputNames.Add("LoadCase");
                    expectedOutputNames.Add("Story");
                    expectedOutputNames.Add("StoryHeight");
                    expectedOutputNames.Add("P-DeltaIncrementalFactor");
                    expectedOutputNames.Add("AllowableStoryDriftRatio");
                    expectedOutputNames.Add("MaximumDriftofAllVerticalElements/Node");
                    expectedOutputNames.Add("MaximumDriftofAllVerticalElements/StoryDrift");
                    expectedOutputNames.Add("MaximumDriftofAllVerticalElements/ModifiedDrift");
                    expectedOutputNames.Add("MaximumDriftofAllVerticalElements/StoryDriftRatio");
                    expectedOutputNames.Add("MaximumDriftofAllVerticalElements/Remark");

                    if (calu == "DRIFT_AT_THE_CENTER_OF_MASS")
                    {
                        expectedOutputNames.Add("DriftattheCenterofMass/StoryDrift");
                        expectedOutputNames.Add("DriftattheCenterofMass/ModifiedDrift");
                        expectedOutputNames.Add("DriftattheCenterofMass/DriftFactor");
                        expectedOutputNames.Add("DriftattheCenterofMass/StoryDriftRatio");
                        expectedOutputNames.Add("DriftattheCenterofMass/Remark");
                    }
                    else if (calu == "AVERAGE_DRIFT_OF_VERTICAL_ELEMENTS")
                    {
                        expectedOutputNames.Add("AverageDriftofVerticalElements/StoryDrift");
                        expectedOutputNames.Add("AverageDriftofVerticalElements/ModifiedDrift");
                        expectedOutputNames.Add("AverageDriftofVerticalElements/DriftFactor");
                        expectedOutputNames.Add("AverageDriftofVerticalElements/StoryDriftRatio");
                        expectedOutputNames.Add("AverageDriftofVerticalElements/Remark");
                    }
                    else if (calu == "DRIFT_OF_A_VERTICAL_LINE_ON_SELECTED_NODE")
                    {
                        expectedOutputNames.Add("DriftofaVerticalLineonSelectedNode/Node");
                        expectedOutputNames.Add("DriftofaVerticalLineonSelectedNode/StoryDrift");
                        expectedOutputNames.Add("DriftofaVerticalLineonSelectedNode/ModifiedDrift");
                        expectedOutputNames.Add("DriftofaVerticalLineonSelectedNode/DriftFactor");
                        expectedOutputNames.Add("DriftofaVerticalLineonSelectedNode/StoryDriftRatio");
                        expectedOutputNames.Add("DriftofaVerticalLineonSelectedNode/Remark");
                    }
                    else if (calu == "AVERAGE_DRIFT_OF_VERTICAL_LINES_ON_SELECTED_NODES")
                    {
                        expectedOutputNames.Add("AverageDriftofVerticalLinesonSelectedNodes/StoryDrift");
                        expectedOutputNames.Add("AverageDriftofVerticalLinesonSelectedNodes/ModifiedDrift");
                        expectedOutputNames.Add("AverageDriftofVerticalLinesonSelectedNodes/DriftFactor");
                        expectedOutputNames.Add("AverageDriftofVerticalLinesonSelectedNodes/StoryDriftRatio");
                        expectedOutputNames.Add("AverageDriftofVerticalLinesonSelectedNodes/Remark");
                    }
                    else if (calu == "SHEAR_WEIGHTED_AVERAGE_DRIFT_OF_VERTICAL_ELEMENTS")
                    {
                        expectedOutputNames.Add("Shear-WeightedAverageDriftofVerticalElements/StoryDrift");
                        expectedOutputNames.Add("Shear-WeightedAverageDriftofVerticalElements/ModifiedDrift");
                        expectedOutputNames.Add("Shear-WeightedAverageDriftofVerticalElements/DriftFactor");
                        expectedOutputNames.Add("Shear-WeightedAverageDriftofVerticalElements/StoryDriftRatio");
                        expectedOutputNames.Add("Shear-WeightedAverageDriftofVerticalElements/Remark");
                    }
                    break;

                default:
                    // For an unrecognised table type, the existing outputs are left unchanged.
                    return;
            }

            // Skip the first 2 output parameters; the table data parameters after them
            // are destroyed and re-registered when the expected outputs change.
            var existingOutputParams = Params.Output.Skip(2).ToList();

            // needsUpdate becomes false only if the counts match and the loop reaches the last
            // index without a mismatch. For example, switching from the 15 center-of-mass columns
            // to the 16 vertical line columns fails the count check and forces a rebuild.
            bool needsUpdate = true;
            if (existingOutputParams.Count == expectedOutputNames.Count)
            {
                for (int i = 0; i < expectedOutputNames.Count; i++)
                {
                    // Names are compared in upper case because every table output, both those
                    // registered at start and those rebuilt here, is named with the upper-cased
                    // column name.
                    if (existingOutputParams[i].Name != expectedOutputNames[i].ToUpper())
                    {
                        break;
                    }
                    if (i == expectedOutputNames.Count - 1)
                    {
                        needsUpdate = false;
                    }
                }
            }

            if (!needsUpdate)
            {
                return;
            }

            // The list is copied with ToList before the loop because unregistering changes
            // Params.Output during enumeration. Passing true also detaches each removed output
            // from its wires.
            foreach (var param in Params.Output.Skip(2).ToList())
            {
                Params.UnregisterOutputParameter(param, true);
            }

            foreach (var outputName in expectedOutputNames)
            {
                // Each column becomes a string list output whose nickname cannot be edited, so a
                // later comparison always finds the expected name.
                var newParam = new Param_String
                {
                    Name = outputName.ToUpper().Replace(" ", ""),
                    NickName = outputName,
                    MutableNickName = false,
                    Access = GH_ParamAccess.list
                };
                Params.RegisterOutputParam(newParam);
            }

            // This notifies Grasshopper that the parameter layout changed, so the component's
            // attributes and UI are refreshed.
            Params.OnParametersChanged();

            try
            {
                // This looks up the non-public instance method UpdateConditionalParameter on the
                // grandparent type of the runtime type and calls it with no arguments. If it is
                // not found, nothing happens, and any exception is swallowed. A subclass of this
                // component would shift which type is searched.
                var method = this.GetType().BaseType.BaseType.GetMethod("UpdateConditionalParameter",
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                method?.Invoke(this, null);
            }
            catch (Exception)
            {
            }

            // Expiring the solution with a recompute makes the rebuilt outputs fill with data in
            // the new layout.
            this.ExpireSolution(true);
        }
    }
}
