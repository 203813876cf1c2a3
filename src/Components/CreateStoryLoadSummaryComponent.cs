/*
 * Builds the story load summary table request. InitializeData declares the table inputs, load case
 * names and options, and RegisterOutputParams adds one text list output per column.
 * AddUserParameter sets the default columns and normalises LOAD_CASE_NAMES before the base step
 * runs. The normalisation accepts JSON text, JSON objects or arrays, or lists mixing them with
 * plain names, and turns each load case object into a name(type) string. Whenever any name is
 * found, the parameter ends up holding a flat string list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GrasshopperNorbeviaLink.Base;
using Newtonsoft.Json.Linq;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// STORY_LOAD 결과표 컴포넌트
    /// </summary>
    public class CreateStoryLoadSummaryComponent : MComponentBaseResultTable
    {
        // 공통 속성 구현
        public override Grasshopper.Kernel.GH_Exposure ExposureCivil => Grasshopper.Kernel.GH_Exposure.hidden;
        public override Grasshopper.Kernel.GH_Exposure ExposureGen => Grasshopper.Kernel.GH_Exposure.senary;
        public override Guid ComponentGuid => new Guid("B6C8D4E0-F9A2-4B3C-0D7E-2F6A8B9D0E1F");

        public CreateStoryLoadSummaryComponent()
            : base("Story Load Summary", "Story Load Summary", "Story Load Summary", "Norbevia", "Results")
        {
        }

        /// <summary>
        /// 컴포넌트 아이콘
        /// </summary>
        protected override Bitmap Icon => Properties.Resources.ico24_results_tables_story;

        protected override void InitializeData(MData data)
        {
            data.Name = "Story Load Summary";
            data.APIKEY = "POST/TABLE";

            // Specific Parameters
            data.AddParameter(MParameterInputType.Text, "TABLE_NAME", "Table Name", "Table Name", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional);
            // Unlike the element weight table, the type is not Fixed here: it is Required with an
            // empty default and carries the backslash-separated TABLE\TABLE_STORY_LOAD path
            // argument.
            data.AddParameter(MParameterInputType.Text, "TABLE_TYPE", "Result Table Type", "Result Table Type", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required, "", "TABLE\\TABLE_STORY_LOAD");
            data.AddParameter(MParameterInputType.Text, "COMPONENTS", "Components of Result Table", "Components of Result Table", "", Grasshopper.Kernel.GH_ParamAccess.list, RequireOptionEnum.Fixed);
            data.AddParameter(MParameterInputType.Text, "LOAD_CASE_NAMES", "Static Load / Load Combination Name & Type", "Static Load / Load Combination Name & Type", "", Grasshopper.Kernel.GH_ParamAccess.list, RequireOptionEnum.Required);

            data.AddParameter(MParameterInputType.Data, "OPTION", "Option", "Option", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional);

            // Output
            data.Output = new MParameter(MParameterInputType.Data, "Story Load Summary", "Story Load Summary", "Story Load Summary", "Story Load Summary", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required);
        }

        /// <summary>
        /// 결과 테이블 출력 파라미터 등록
        /// </summary>
        protected override void RegisterOutputParams(Grasshopper.Kernel.GH_Component.GH_OutputParamManager pManager)
        {
            base.RegisterOutputParams(pManager);

            var outputParams = new System.Collections.Generic.List<string>()
            {
                "Load",
                "Story",
                "Level",
                "Concent",
                "Beam",
                "Floor",
                "Pressure",
                "SelfWeight",
                "Sum"
            };

            foreach (var outputParam in outputParams)
            {
                // Output names are upper-cased while the nickname and description keep the
                // original casing; for example, SelfWeight gives an output named SELFWEIGHT.
                pManager.AddTextParameter(outputParam.ToUpper(), outputParam, outputParam, Grasshopper.Kernel.GH_ParamAccess.list);
            }
        }

        /// <summary>
        /// 기본 파라미터 외의 사용자 파라미터 추가하는 경우 오버라이드
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            var tableType = data.GetValue("TABLE_TYPE");
            var componentParam = data.GetParameterList()?.FirstOrDefault(x => x.Key == "COMPONENTS");

            // Components 기본값 설정
            if (componentParam != null && componentParam.Value == null)
            {
                // Used only when COMPONENTS is still empty; the entries match the output columns
                // one for one and in the same order.
                var componentsList = new System.Collections.Generic.List<string>()
                {
                    "Load",
                    "Story",
                    "Level",
                    "Concent",
                    "Beam",
                    "Floor",
                    "Pressure",
                    "SelfWeight",
                    "Sum"
                };

                componentParam.Value = componentsList;
            }

            // Title 형태로 표시 후 호출할 때 필요없는 파라미터 설정
            if (componentParam != null)
                componentParam.JKey = "_SHOWONLY";

            // LoadCaseNames 값 변환: 정적하중 및 하중조합
            var loadCaseNameParam = data.GetParameterList()?.FirstOrDefault(x => x.Key == "LOAD_CASE_NAMES");
            // Only a non-null value is converted; a missing parameter or a null value goes to the
            // base step unchanged.
            if (loadCaseNameParam != null && loadCaseNameParam.Value != null)
            {
                var loadCaseNames = new System.Collections.Generic.List<string>();
                object val = loadCaseNameParam.Value;

                JArray arr = null;

                // A string is tried as JSON first. An array is used as is, and a single object is
                // wrapped in a one-item array. Any other JSON value, such as a number, adds
                // nothing, so the original value stays in place. Text that is not JSON is kept as
                // a plain name.
                if (val is string s)
                {
                    try
                    {
                        var token = JToken.Parse(s);
                        if (token is JArray a) arr = a;
                        else if (token is JObject o) arr = new JArray { o };
                    }
                    catch
                    {
                        loadCaseNames.Add(s);
                    }
                }
                else if (val is JArray a)
                {
                    arr = a;
                }
                else if (val is JObject o)
                {
                    arr = new JArray { o };
                }
                else if (val is IEnumerable e)
                {
                    arr = new JArray();
                    foreach (var item in e)
                    {
                        if (item is string str && !string.IsNullOrWhiteSpace(str))
                        {
                            try
                            {
                                var token = JToken.Parse(str);
                                if (token is JObject jo) arr.Add(jo);
                                else loadCaseNames.Add(str);
                            }
                            catch
                            {
                                loadCaseNames.Add(str);
                            }
                        }
                        else if (item is JObject jo)
                        {
                            arr.Add(jo);
                        }
                    }
                }

                // Plain names were appended during the scan, so they come before names built from
                // objects: [{"LCNAME":"DL","ANAL":"ST"}, "W1"] becomes ["W1", "DL(ST)"].
                if (arr != null && arr.Count > 0)
                {
                    foreach (var token in arr)
                    {
                        if (token is JObject jobj)
                        {
                            var name = (string)jobj["LCNAME"];
                            var type = (string)jobj["ANAL"];
                            // A missing key casts to null. An object with LCNAME DL and no ANAL
                            // therefore yields just DL, and an object without LCNAME is skipped.
                            if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(type))
                            {
                                loadCaseNames.Add($"{name}({type})");
                            }
                            else if (!string.IsNullOrEmpty(name))
                            {
                                loadCaseNames.Add(name);
                            }
                        }
                    }
                }

                // If nothing usable was found, the original value is kept rather than replaced
                // with an empty list.
                if (loadCaseNames.Count > 0)
                {
                    loadCaseNameParam.Value = loadCaseNames;
                }
            }

            // The base step sees the already converted names; STAGE_STEP is removed from the data
            // afterwards.
            base.AddUserParameter(data);
            data.RemoveParameter("STAGE_STEP");
        }
    }
}
