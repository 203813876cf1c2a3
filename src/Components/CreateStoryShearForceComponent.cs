/*
 * Builds a Grasshopper component that prepares a story shear force result-table request for
 * response spectrum cases under the "POST/TABLE" key and exposes 14 text output columns that never
 * change after creation. InitializeData fixes TABLE_TYPE to STORY_SHEAR_FOR_RS. AddUserParameter
 * fills the column list for that type, sets the _SHOWONLY key on COMPONENTS, and normalizes load
 * case entries into "name(type)" strings as the plate stress component does. It then hands the
 * data to the base class and finally removes STAGE_STEP.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Properties;
using Newtonsoft.Json.Linq;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateStoryShearForceComponent : MComponentBaseResultTable
    {
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            base.RegisterOutputParams(pManager);

            // The same 14 headers form the COMPONENTS default. Output names are upper-cased, while
            // nicknames keep the original slashes and spacing.
            List<string> headers = new List<string>()
            {
                "Story", "Level", "Spectrum", "Inertia Force/X", "Inertia Force/Y", "Shear Force/Spring Reactions/X", "Shear Force/Spring Reactions/Y", "Shear Force/Without Spring/X", "Shear Force/Without Spring/Y", "Shear Force/With Spring/X", "Shear Force/With Spring/Y", "Eccentricity", "Story Force", "Eccentric Moment"
            };

            foreach (string h in headers)
            {
                pManager.AddTextParameter(h.ToUpper(), h, h, GH_ParamAccess.list);
            }
        }

        protected override void AddUserParameter(MData data)
        {
            string tableType = data.GetValue("TABLE_TYPE") as string;

            // 1) COMPONENTS 값이 업으면, 초기화
            MParameter componentsParam = data.GetParameterList().FirstOrDefault(x => x.Key == "COMPONENTS");
            if (componentsParam != null && componentsParam.Value == null)
            {
                var list = new List<string>();

                // Only STORY_SHEAR_FOR_RS gets columns. Any other type stores an empty list, which
                // is non-null and therefore is never refilled on later calls.
                if (tableType == "STORY_SHEAR_FOR_RS")
                {
                    list.Add("Story"); list.Add("Level"); list.Add("Spectrum"); list.Add("Inertia Force/X"); list.Add("Inertia Force/Y");
                    list.Add("Shear Force/Spring Reactions/X"); list.Add("Shear Force/Spring Reactions/Y"); list.Add("Shear Force/Without Spring/X"); 
                    list.Add("Shear Force/Without Spring/Y"); list.Add("Shear Force/With Spring/X"); list.Add("Shear Force/With Spring/Y"); 
                    list.Add("Eccentricity"); list.Add("Story Force"); list.Add("Eccentric Moment");
                }

                componentsParam.Value = list;
            }

            if (componentsParam != null)
            {
                // Applied on every call, even when COMPONENTS already had a value.
                componentsParam.JKey = "_SHOWONLY";
            }
            
            // 3) LOAD_CASE_NAMES 값을 "(사하중)"와 같은 형태로 재정리
            MParameter loadParam = data.GetParameterList().FirstOrDefault(x => x.Key == "LOAD_CASE_NAMES");
            // JSON objects become "LCNAME(ANAL)" or just LCNAME, non-JSON strings are kept (["RX"]
            // stays ["RX"]), and the value is replaced only if at least one name was produced.
            if (loadParam != null && loadParam.Value != null)
            {
                var parsed = new List<string>();

                // normalize input into JArray (handles string, JArray, JObject, single-item or multiple-item inputs)
                object raw = loadParam.Value;
                Newtonsoft.Json.Linq.JArray arr = null;

                // if it's a JSON string, try parse
                if (raw is string s)
                {
                    try
                    {
                        // A JSON array is used directly and an object is wrapped in a one-item
                        // array. Other valid JSON, such as a number, produces nothing, and the
                        // original value survives.
                        var token = Newtonsoft.Json.Linq.JToken.Parse(s);
                        if (token is Newtonsoft.Json.Linq.JArray a) arr = a;
                        else if (token is Newtonsoft.Json.Linq.JObject o) arr = new Newtonsoft.Json.Linq.JArray(o);
                    }
                    catch
                    {
                        // not JSON — keep the raw string
                        parsed.Add(s);
                    }
                }
                else if (raw is Newtonsoft.Json.Linq.JArray ja)
                {
                    arr = ja;
                }
                else if (raw is Newtonsoft.Json.Linq.JObject jo)
                {
                    arr = new Newtonsoft.Json.Linq.JArray(jo);
                }
                else if (raw is System.Collections.IEnumerable ie)
                {
                    // convert each element into a JObject if possible
                    arr = new Newtonsoft.Json.Linq.JArray();
                    foreach (var el in ie)
                    {
                        // The string check must come before the IEnumerable branch above it
                        // catches everything else. Here, blank strings and items that are neither
                        // strings nor objects are skipped.
                        if (el is string es && !string.IsNullOrWhiteSpace(es))
                        {
                            try
                            {
                                var t = Newtonsoft.Json.Linq.JToken.Parse(es);
                                if (t is Newtonsoft.Json.Linq.JObject to) arr.Add(to);
                                else parsed.Add(es);
                            }
                            catch { parsed.Add(es); }
                        }
                        else if (el is Newtonsoft.Json.Linq.JObject joe)
                        {
                            arr.Add(joe);
                        }
                    }
                }

                if (arr != null && arr.Count > 0)
                {
                    foreach (var tokenItem in arr)
                    {
                        var obj = tokenItem as Newtonsoft.Json.Linq.JObject;
                        if (obj != null)
                        {
                            string name = obj.Value<string>("LCNAME");
                            string type = obj.Value<string>("ANAL");
                            if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(type))
                                parsed.Add($"{name}({type})");
                            else if (!string.IsNullOrEmpty(name))
                                parsed.Add(name);
                        }
                    }
                }

                if (parsed.Count > 0)
                {
                    loadParam.Value = parsed;
                }
            }

            base.AddUserParameter(data);
            // STAGE_STEP is declared in InitializeData but removed only after
            // base.AddUserParameter has received the data, so it is absent from data once this
            // method returns.
            data.RemoveParameter("STAGE_STEP");
        }


        public override GH_Exposure ExposureCivil
        {
            // Hidden from the ribbon in this exposure, but placed in the sixth group by
            // ExposureGen.
            get { return GH_Exposure.hidden; }
        }

        public override GH_Exposure ExposureGen
        {
            get { return GH_Exposure.senary; }
        }

        public override Guid ComponentGuid
        {
            // Grasshopper identifies saved instances by this GUID, so it must stay constant.
            get { return new Guid("F15D4F3E-7C9C-458E-A07A-C8E467A48E5B"); }
        }

        public CreateStoryShearForceComponent()
            : base("Story Shear Force", "Story Shear Force", "Story Shear Force", "Norbevia", "Results")
        {
        }

        protected override Bitmap Icon
        {
            get { return Resources.ico24_results_tables_story; }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "Story Shear Force";
            data.APIKEY = "POST/TABLE";

            data.AddParameter(MParameterInputType.Text, "TABLE_NAME", "Table Name", "Table Name", "", GH_ParamAccess.item, RequireOptionEnum.Fixed);
            // TABLE_TYPE is Fixed with STORY_SHEAR_FOR_RS, the only type for which
            // AddUserParameter fills COMPONENTS.
            data.AddParameter(MParameterInputType.Text, "TABLE_TYPE", "Result Table Type", "Result Table Type", "", GH_ParamAccess.item,
                RequireOptionEnum.Fixed, "STORY_SHEAR_FOR_RS");

            data.AddParameter(MParameterInputType.Text, "COMPONENTS", "Components of Result Table", "Components of Result Table", "", GH_ParamAccess.list, RequireOptionEnum.Fixed);

            // The only Required input here; its entries are rewritten into "name(type)" strings by
            // AddUserParameter.
            data.AddParameter(MParameterInputType.Text, "LOAD_CASE_NAMES", "Response Sepctrum", "Response Sepctrum", "", GH_ParamAccess.list, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Text, "STAGE_STEP", "Stage Step Name", "Stage Step Name", "", GH_ParamAccess.list, RequireOptionEnum.Fixed);

            data.AddParameter(MParameterInputType.Data, "OPTION", "Option", "Option", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.Output = new MParameter(MParameterInputType.Data, "StoryShearForce", "Story Shear Force", "Story Shear Force", "Story Shear Force", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
