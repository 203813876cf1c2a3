/*
 * Builds a plane-force result-table request and shapes its outputs by the chosen table type.
 * InitializeData declares the inputs, the output and the request key. On each pass,
 * AddUserParameter rewrites the user's values before handing off to the base class. It fills
 * default COMPONENTS, turns ELEM_INPUT into either a TO range or a KEYS list, and flattens
 * LOAD_CASE_NAMES into display strings. When the table type differs from the last one seen, an
 * output rebuild is scheduled. UpdateOutputParamsForTableType then replaces every output after the
 * first two with one text-list output per result column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Newtonsoft.Json.Linq;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreatePlaneStressComponent : MComponentBaseResultTable
    {
        /// <summary>
        /// Both exposure overrides return hidden.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.hidden;
        public override GH_Exposure ExposureGen => GH_Exposure.hidden;

        public override Guid ComponentGuid => new Guid("5A6B1915-3E7B-43F6-A69E-7BD4FBFB5899");

        /// <summary>
        /// Starts at PLANESTRESSFG, matching the outputs RegisterOutputParams creates, so the first
        /// pass with that type schedules no rebuild.
        /// </summary>
        private string _currentTableType = "PLANESTRESSFG"; // Store current table type

        public CreatePlaneStressComponent() : base("Plane Force", "Plane Force", "Plane Force", "Norbevia", "Results")
        {

        }

        protected override Bitmap Icon => Resources.ico24_results_tables_platestress_2;

        /// <summary>
        /// Declares the input parameters, the request key and the output the base class works from.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "Plane Force";
            data.APIKEY = "POST/TABLE";

            data.AddParameter(MParameterInputType.Text, "TABLE_NAME", "Table Name", "Table Name", "");
            // The allowed values come from the TABLE\PLANE_STRESS_TYPE list; AddUserParameter and
            // UpdateOutputParamsForTableType only recognise PLANESTRESSFG and PLANESTRESSFL.
            data.AddParameter(MParameterInputType.Text, "TABLE_TYPE", "Result Table Type", "Result Table Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, value: null, listPath: "TABLE\\PLANE_STRESS_TYPE");
            // Left without a value here so AddUserParameter can fill it from the table type.
            data.AddParameter(MParameterInputType.Text, "COMPONENTS", "Components of Result Table", "Components of Result Table", "", GH_ParamAccess.list, RequireOptionEnum.Fixed);
            data.AddParameter(MParameterInputType.Text, "ELEM_INPUT", "Element No. Input", "Element No.Input", "", GH_ParamAccess.list, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Text, "LOAD_CASE_NAMES", "Static Load / Load Combination Name & Type", "Static Load / Load Combination Name & Type", "", GH_ParamAccess.list, RequireOptionEnum.Required);
            // Defaults to true when nothing is wired in.
            data.AddParameter(MParameterInputType.Bool, "AVERAGE_NODAL_RESULT", "Average Nodal Result", "Average Nodal Result", "", GH_ParamAccess.item, RequireOptionEnum.Optional, value: true);
            data.AddParameter(MParameterInputType.Data, "OPTION", "Option", "Option", "");

            data.Output = new MParameter(MParameterInputType.Data, "PlaneForce", "Plane Force", "Plane Force", "Plane Force");
        }

        /// <summary>
        /// Creates the global-direction column layout up front: ELEM, LOAD, NODE, FX, FY, FZ as
        /// list outputs, with uppercase names and mixed-case nicknames.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            base.RegisterOutputParams(pManager);

            List<string> outputs = new List<string>
            {
                "Elem",
                "Load",
                "Node",
                "FX",
                "FY",
                "FZ"
            };

            foreach (var name in outputs)
            {
                // The uppercase name is what UpdateOutputParamsForTableType compares against, so
                // these must stay uppercase for the no-change check to hold.
                pManager.AddTextParameter(name.ToUpper(), name, name, GH_ParamAccess.list);
            }
        }

        protected override void AddUserParameter(MData data)
        {
            // Get the current table type
            string tableType = data.GetValue("TABLE_TYPE") as string;

            // Update MParameter component based on table type
            var componentsParam = data.GetParameterList().FirstOrDefault(x => x.Key == "COMPONENTS");
            // Defaults are applied only when COMPONENTS is still empty, so a list already set is
            // never overwritten.
            if (componentsParam != null && componentsParam.Value == null)
            {
                // Set default components based on table type
                var defaultComponents = new List<string>();
                switch (tableType)
                {
                    case "PLANESTRESSFG": // Use plane element forces (Global Direction)
                        defaultComponents.Add("Elem");
                        defaultComponents.Add("Load");
                        defaultComponents.Add("Node");
                        defaultComponents.Add("FX");
                        defaultComponents.Add("FY");
                        defaultComponents.Add("FZ");
                        break;
                    // The local-direction table has one force column fewer and uses lowercase Fx
                    // and Fy.
                    case "PLANESTRESSFL": // Use plane element forces (Local Direction)
                        defaultComponents.Add("Elem");
                        defaultComponents.Add("Load");
                        defaultComponents.Add("Node");
                        defaultComponents.Add("Fx");
                        defaultComponents.Add("Fy");
                        break;
                    // An unknown or null type gets the same six columns as PLANESTRESSFG.
                    default:
                        // Default fallback
                        defaultComponents.Add("Elem");
                        defaultComponents.Add("Load");
                        defaultComponents.Add("Node");
                        defaultComponents.Add("FX");
                        defaultComponents.Add("FY");
                        defaultComponents.Add("FZ");
                        break;
                }
                componentsParam.Value = defaultComponents;
            }

            // The raw element input is always removed once it has a value. It is replaced by a TO
            // range, a KEYS list, or nothing if no entry parses.
            var param = data.GetParameterList().FirstOrDefault(x => x.Key == "ELEM_INPUT");
            if (param != null && param.Value != null)
            {
                data.RemoveParameter("ELEM_INPUT");

                var keysList = new List<int>();

                if (param.Value is System.Collections.IList valueList)
                {
                    foreach (var item in valueList)
                    {
                        if (item != null)
                        {
                            string itemStr = item.ToString().Trim();

                            // A range is read only when the list holds exactly one item. For
                            // example, "12,40" becomes TO = "12 to 40" and the loop stops, so no
                            // KEYS are produced.
                            if (valueList.Count == 1 && itemStr.Contains(","))
                            {
                                var parts = itemStr.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                if (parts.Length == 2)
                                {
                                    string from = parts[0].Trim();
                                    string to = parts[1].Trim();

                                    var toParam = new MParameter(MParameterInputType.Text, "TO", "Element Range", "Element Range",
                                        "NODE_ELEMS\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, null, "", "", null);
                                    toParam.Value = from + " to " + to;
                                    data.AddParameter(toParam);
                                    break;
                                }
                            }

                            // Each other entry that parses as an integer becomes a key, and the
                            // rest are dropped. For example, ["3", "7", "x"] yields KEYS [3, 7].
                            if (int.TryParse(itemStr, out int intValue))
                            {
                                keysList.Add(intValue);
                            }
                        }
                    }
                }
                else
                {
                    // A single non-list value follows the same rules: "a,b" with two parts becomes
                    // a range, and a bare integer becomes one key.
                    string strValue = param.Value.ToString().Trim();

                    if (strValue.Contains(","))
                    {
                        var parts = strValue.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (parts.Length == 2)
                        {
                            string from = parts[0].Trim();
                            string to = parts[1].Trim();

                            var toParam = new MParameter(MParameterInputType.Text, "TO", "Element Range", "Element Range",
                                "NODE_ELEMS\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, null, "", "", null);
                            toParam.Value = from + " to " + to;
                            data.AddParameter(toParam);
                        }
                    }
                    else
                    {
                        if (int.TryParse(strValue, out int intValue))
                        {
                            keysList.Add(intValue);
                        }
                    }
                }

                // KEYS is added only when at least one integer was found.
                if (keysList.Count > 0)
                {
                    var keysParam = new MParameter(MParameterInputType.Int, "KEYS", "Element Keys", "Element Keys",
                        "NODE_ELEMS\\", GH_ParamAccess.list, RequireOptionEnum.Fixed, null, "", "", null);
                    keysParam.Value = keysList;
                    data.AddParameter(keysParam);
                }
            }

            var loadCaseNamesParam = data.GetParameterList().FirstOrDefault(x => x.Key == "LOAD_CASE_NAMES");
            if (loadCaseNamesParam != null && loadCaseNamesParam.Value != null)
            {
                var loadCaseNamesList = new List<string>();

                var value = loadCaseNamesParam.Value;
                JArray jArray = null;

                // The string test comes before the IEnumerable test because a string is itself
                // enumerable and would otherwise be walked character by character.
                if (value is string strValue)
                {
                    try
                    {
                        var parsed = JToken.Parse(strValue);
                        if (parsed is JArray parsedArray)
                        {
                            jArray = parsedArray;
                        }
                        else if (parsed is JObject parsedObj)
                        {
                            // A single JSON object is wrapped so the formatting loop below handles
                            // one case or many the same way.
                            jArray = new JArray { parsedObj };
                        }
                    }
                    catch
                    {
                        // Text that is not valid JSON is kept as a load-case name unchanged.
                        loadCaseNamesList.Add(strValue);
                    }
                }
                else if (value is JArray jArrayValue)
                {
                    jArray = jArrayValue;
                }
                else if (value is JObject jObjValue)
                {
                    jArray = new JArray { jObjValue };
                }
                else if (value is System.Collections.IEnumerable enumerable)
                {
                    jArray = new JArray();
                    foreach (var item in enumerable)
                    {
                        if (item is string itemStr && !string.IsNullOrWhiteSpace(itemStr))
                        {
                            try
                            {
                                var parsed = JToken.Parse(itemStr);
                                if (parsed is JObject parsedObj)
                                {
                                    jArray.Add(parsedObj);
                                }
                                else
                                {
                                    loadCaseNamesList.Add(itemStr);
                                }
                            }
                            catch
                            {
                                loadCaseNamesList.Add(itemStr);
                            }
                        }
                        else if (item is JObject itemObj)
                        {
                            jArray.Add(itemObj);
                        }
                    }
                }

                // Each object is reduced to its LCNAME, with ANAL appended in brackets when both
                // are present. For example, {"LCNAME":"DL","ANAL":"ST"} gives "DL(ST)". An object
                // without LCNAME adds nothing.
                if (jArray != null && jArray.Count > 0)
                {
                    foreach (var item in jArray)
                    {
                        if (item is JObject loadCaseObj)
                        {
                            string lcName = loadCaseObj.Value<string>("LCNAME");
                            string anal = loadCaseObj.Value<string>("ANAL");

                            if (!string.IsNullOrEmpty(lcName) && !string.IsNullOrEmpty(anal))
                            {
                                loadCaseNamesList.Add($"{lcName}({anal})");
                            }
                            else if (!string.IsNullOrEmpty(lcName))
                            {
                                loadCaseNamesList.Add(lcName);
                            }
                        }
                    }
                }

                // The input is replaced only when something was collected. Otherwise the original
                // value is passed on untouched.
                if (loadCaseNamesList.Count > 0)
                {
                    loadCaseNamesParam.Value = loadCaseNamesList;
                }
            }

            // Runs after every rewrite above so the base class sees the adjusted TO, KEYS,
            // COMPONENTS and load-case values.
            base.AddUserParameter(data);

            // Check if table type has changed
            if (tableType != _currentTableType)
            {
                // Recorded before scheduling, so repeated passes with the same type do not queue
                // further rebuilds.
                _currentTableType = tableType;
                // Schedule solution to update output parameters after everything is set up
                this.OnPingDocument()?.ScheduleSolution(5, doc =>
                {
                    UpdateOutputParamsForTableType(tableType);
                });
            }
        }

        /// <summary>
        /// Rebuilds the result-column outputs to match a table type. It does nothing when the
        /// component is locked, the type is empty or unknown, or the outputs already match.
        /// </summary>
        protected void UpdateOutputParamsForTableType(string tableType)
        {
            if (this.Locked)
            {
                return;
            }
            if (string.IsNullOrEmpty(tableType))
            {
                return;
            }

            List<string> newOutputNames = new List<string>();
            switch (tableType)
            {
                case "PLANESTRESSFG":
                    newOutputNames.Add("Elem");
                    newOutputNames.Add("Load");
                    newOutputNames.Add("Node");
                    newOutputNames.Add("FX");
                    newOutputNames.Add("FY");
                    newOutputNames.Add("FZ");
                    break;
                case "PLANESTRESSFL":
                    newOutputNames.Add("Elem");
                    newOutputNames.Add("Load");
                    newOutputNames.Add("Node");
                    newOutputNames.Add("Fx");
                    newOutputNames.Add("Fy");
                    break;
                // Unknown types leave the current outputs as they are instead of clearing them.
                default:
                    // No output updates needed
                    return;
            }

            // Get current output parameter names
            var currentParams = this.Params.Output.Skip(2).Select(p => p.Name).ToList();
            // Names are compared in uppercase, so the local table's outputs are named FX and FY
            // while their nicknames stay Fx and Fy. For example, moving from PLANESTRESSFG to
            // PLANESTRESSFL compares six names against five, so a rebuild runs.
            var newParams = newOutputNames.Select(c => c.ToUpper()).ToList();

            // Check if outputs need to be updated
            if (currentParams.SequenceEqual(newParams))
            {
                return; // No change needed
            }

            // Clear existing output parameters (except the first two)
            var outputParamsToRemove = this.Params.Output.Skip(2).ToList();
            foreach (var param in outputParamsToRemove)
            {
                this.Params.UnregisterOutputParameter(param, true);
            }

            // Add new output parameters
            foreach (var name in newOutputNames)
            {
                // Built to match RegisterOutputParams: uppercase name, fixed original-case
                // nickname and list access, so later comparisons stay consistent.
                Param_String outputParam = new Param_String()
                {
                    Name = name.ToUpper(),
                    NickName = name,
                    MutableNickName = false,
                    Access = GH_ParamAccess.list
                };
                this.Params.RegisterOutputParam(outputParam);
            }

            // Refresh the component to update UI
            this.Params.OnParametersChanged();
            this.ExpireSolution(true);
        }
    }
}
