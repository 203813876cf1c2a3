/*
 * Defines a Story displacement result-table component that requests a story displacement table
 * through POST/TABLE and exposes each column as its own text output. InitializeData declares the
 * table inputs, and RegisterOutputParams adds one list output per column after the base outputs.
 * AddUserParameter prepares the MData before handing it to the base class. It fills a default
 * column list when none is given, turns load case input of several shapes into "NAME(TYPE)"
 * strings, and removes STAGE_STEP once the base step has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json.Linq;

using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateStorydisplacementXYCombinedComponent : MComponentBaseResultTable
    {
        /// <summary>
        /// Hidden in the Civil exposure; in the senary group of the Gen exposure below.
        /// </summary>
        public override GH_Exposure ExposureCivil
        {
            get { return GH_Exposure.hidden; }
        }
        public override GH_Exposure ExposureGen
        {
            get { return GH_Exposure.senary; }
        }
        public override Guid ComponentGuid
        {
            get { return new Guid("9FD019B3-C42F-41D3-9074-3E6E693C1BEE"); }
        }

        public CreateStorydisplacementXYCombinedComponent()
            : base("Story displacement", "Story displacement", "Story displacement", "Norbevia", "Results")
        {
        }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_results_tables_story;

        protected override 
            void InitializeData(MData data)
        {
            data.Name = "Story displacement";
            data.APIKEY = "POST/TABLE";

            // Set input parameters
            data.AddParameter(MParameterInputType.Text, "TABLE_NAME", "Table Name", "Table Name", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "NAME");
            // TABLE_TYPE is required. AddUserParameter chooses the default columns from its value.
            data.AddParameter(MParameterInputType.Text, "TABLE_TYPE", "Result Table Type", "Result Table Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "TABLE\\TABLE_STORY_DISPLACEMENT");
            // COMPONENTS is Fixed and list-valued. When it has no value, AddUserParameter fills it
            // according to TABLE_TYPE.
            data.AddParameter(MParameterInputType.Text, "COMPONENTS", "Components of Result Table", "Components of Result Table", "", GH_ParamAccess.list, RequireOptionEnum.Fixed);
            data.AddParameter(MParameterInputType.Text, "LOAD_CASE_NAMES", "Static Load / Load Combination Name & Type", "Static Load / Load Combination Name & Type", "", GH_ParamAccess.list, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Text, "STAGE_STEP", "Stage Step Name", "Stage Step Name", "", GH_ParamAccess.list, RequireOptionEnum.Fixed);
            data.AddParameter(MParameterInputType.Data, "OPTION", "Option", "Option", "", GH_ParamAccess.item, RequireOptionEnum.Optional);

            // Set output parameters
            data.Output = new MParameter(MParameterInputType.Data, "StorydisplacementXYCombined", "Story displacement(X, Y, Combined)", "Story displacement(X, Y, Combined)", "Story displacement(X, Y, Combined)");
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // The base outputs are registered first, so these column outputs come after them in
            // the output order.
            base.RegisterOutputParams(pManager);

            // The order here matches the default column list built in AddUserParameter.
            List<string> names = new List<string>();
            names.Add("LoadCase");
            names.Add("Node");
            names.Add("Story");
            names.Add("Level");
            names.Add("StoryHeight");
            names.Add("MaximumDisplacement");
            names.Add("AverageDisplacement");                
            names.Add("Maximum/Average");            

            foreach (var name in names)
            {
                // The nickname is the upper-cased name, e.g. "Maximum/Average" becomes
                // "MAXIMUM/AVERAGE".
                pManager.AddTextParameter(name.ToUpper(), name, name, GH_ParamAccess.list);
            }
        }

        protected override
            void AddUserParameter(MData data)
        {
            // Set default story displacement table column component
            string tableType = data.GetValue("TABLE_TYPE") as string;

            // Defaults are filled only when the parameter exists and has no value; a column list
            // the user supplied is kept.
            var pComp = data.GetParameterList().FirstOrDefault(x => x.Key == "COMPONENTS");
            if (pComp != null && pComp.Value == null)
            {
                List<string> storyDisplacementComponents = new List<string>();

                // All three table types get the same eight columns. Any other value, including
                // null, matches no case, and COMPONENTS is set to an empty list.
                switch (tableType)
                {
                    case "STORY_DISPLACEMENT_X":
                        storyDisplacementComponents.Add("LoadCase");
                        storyDisplacementComponents.Add("Node");
                        storyDisplacementComponents.Add("Story");
                        storyDisplacementComponents.Add("Level");
                        storyDisplacementComponents.Add("StoryHeight");
                        storyDisplacementComponents.Add("MaximumDisplacement");
                        storyDisplacementComponents.Add("AverageDisplacement");
                        storyDisplacementComponents.Add("Maximum/Average");
                        break;

                    case "STORY_DISPLACEMENT_Y":
                        storyDisplacementComponents.Add("LoadCase");
                        storyDisplacementComponents.Add("Node");
                        storyDisplacementComponents.Add("Story");
                        storyDisplacementComponents.Add("Level");
                        storyDisplacementComponents.Add("StoryHeight");
                        storyDisplacementComponents.Add("MaximumDisplacement");
                        storyDisplacementComponents.Add("AverageDisplacement");
                        storyDisplacementComponents.Add("Maximum/Average");
                        break;

                    case "STORY_DISPLACEMENT_COMB":
                        storyDisplacementComponents.Add("LoadCase");
                        storyDisplacementComponents.Add("Node");
                        storyDisplacementComponents.Add("Story");
                        storyDisplacementComponents.Add("Level");
                        storyDisplacementComponents.Add("StoryHeight");
                        storyDisplacementComponents.Add("MaximumDisplacement");
                        storyDisplacementComponents.Add("AverageDisplacement");
                        storyDisplacementComponents.Add("Maximum/Average");
                        break;
                }

                pComp.Value = storyDisplacementComponents;
            }

            // set load case name from ID + TYPE
            var pLC = data.GetParameterList().FirstOrDefault(x => x.Key == "LOAD_CASE_NAMES");
            // A null or missing LOAD_CASE_NAMES is left untouched.
            if (pLC != null && pLC.Value != null)
            {
                List<string> lcList = new List<string>();

                object lcValue = pLC.Value;
                JArray lsCaseInfo = null;

                // case 1 : string - JSON or plain text
                if (lcValue is string strValue)
                {
                    // A JSON array is used as is and a JSON object is wrapped in an array. Text
                    // that is not JSON, e.g. "DL", goes to the catch and is kept as "DL". A JSON
                    // scalar such as "12" leaves both lists empty, so the value is not changed.
                    try
                    {
                        var parsed = JToken.Parse(strValue);
                        if (parsed is JArray arr)
                        {
                            lsCaseInfo = arr;
                        }
                        else if (parsed is JObject obj)
                        {
                            lsCaseInfo = new JArray { obj };
                        }
                    }
                    catch
                    {
                        // not a JSON = add
                        lcList.Add(strValue);
                    }
                }
                // case 2 : Already JSON - JArray
                else if (lcValue is JArray jArray)
                {
                    lsCaseInfo = jArray;
                }
                // case 3 : Already JSON - JObject
                else if (lcValue is JObject jObject)
                {
                    lsCaseInfo = new JArray { jObject };
                }
                // case 4 : List of strings or JObjects
                else if (lcValue is System.Collections.IEnumerable enumerable)
                {
                    // Each item of a list is handled separately, so JSON objects and plain names
                    // can be mixed.
                    lsCaseInfo = new JArray();

                    foreach (var item in enumerable)
                    {
                        // Null, empty and whitespace-only strings, and items that are neither
                        // strings nor JObjects, are skipped.
                        if (item is string strItem && !string.IsNullOrWhiteSpace(strItem))
                        {
                            try
                            {
                                // check : element of List - JSON String
                                var parsed = JToken.Parse(strItem);
                                if (parsed is JObject obj)
                                {
                                    lsCaseInfo.Add(obj);
                                }
                                else
                                {
                                    // A string that parses to JSON but not to an object, e.g.
                                    // "[1]", is kept as raw text.
                                    lcList.Add(strItem);
                                }
                            }
                            catch
                            {
                                lcList.Add(strItem);
                            }
                        }
                        else if (item is JObject jObj)
                        {
                            lsCaseInfo.Add(jObj);
                        }
                    }
                }

                // Array elements that are not JObjects are skipped here.
                if (lsCaseInfo != null && lsCaseInfo.Count > 0)
                {
                    foreach (var token in lsCaseInfo)
                    {
                        if (token is JObject obj)
                        {
                            // extract LCNAME
                            string caseName = obj.Value<string>("LCNAME");

                            // extract ANAL
                            string loadType = obj.Value<string>("ANAL");

                            // combine
                            if (!string.IsNullOrEmpty(caseName) && !string.IsNullOrEmpty(loadType))
                            {
                                // Example: {"LCNAME":"DL","ANAL":"ST"} becomes "DL(ST)".
                                lcList.Add($"{caseName}({loadType})");
                            }
                            else if (!string.IsNullOrEmpty(caseName))
                            {
                                // Without ANAL the bare name is used. An object without LCNAME
                                // adds nothing.
                                lcList.Add(caseName);
                            }
                        }
                    }
                }

                // If nothing usable was found, the original value is left in place instead of
                // being replaced by an empty list.
                if (lcList.Count > 0)
                {
                    pLC.Value = lcList;
                }
            }
            // The base class sees the normalized COMPONENTS and LOAD_CASE_NAMES values.
            base.AddUserParameter(data);

            // STAGE_STEP is removed only after the base step has run, so it is still present while
            // the base class processes the data.
            data.RemoveParameter("STAGE_STEP");
        }

    }
}
