/*
 * Defines the Story Drift Calculation Method component, whose inputs choose among several drift
 * methods and whose output is one Data item. Most inputs map directly to a JSON path under
 * SET_STORY_DRIFT_CALCULATION_METHOD. The three node-ID lists X_DIR_AV, Y_DIR_AV and COMBINED_AV
 * are rewritten first. AddUserParameter runs ProcessNodeArrayParameter on each list, which
 * normalises the list into a JArray, turns each positive integer into its own indexed Int
 * parameter with an indexed JSON path, and then removes the original list parameter.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateStoryDriftCalculationMethodComponent : MComponentBase3
    {
        /// <summary>
        /// The three calls are independent, and each reads and removes only its own list parameter.
        /// This override does not call base.AddUserParameter.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            // X_DIR_AV 파라미터 처리
            ProcessNodeArrayParameter(data, "X_DIR_AV", "SET_STORY_DRIFT_CALCULATION_METHOD\\AVERAGE_DRIFT_OF_VERTICAL_LINES_ON_SELECTED_NODES\\X_DIR");

            // Y_DIR_AV 파라미터 처리
            ProcessNodeArrayParameter(data, "Y_DIR_AV", "SET_STORY_DRIFT_CALCULATION_METHOD\\AVERAGE_DRIFT_OF_VERTICAL_LINES_ON_SELECTED_NODES\\Y_DIR");

            // COMBINED_AV 파라미터 처리
            ProcessNodeArrayParameter(data, "COMBINED_AV", "SET_STORY_DRIFT_CALCULATION_METHOD\\AVERAGE_DRIFT_OF_VERTICAL_LINES_ON_SELECTED_NODES\\COMBINED");
        }

        /// <summary>
        /// Accepts a JSON string, a JArray or any other IEnumerable. For the list ["12", "-3",
        /// "7"], the strings parse to 12, -3 and 7; only positive values pass, giving X_DIR_AV_0 =
        /// 12 and X_DIR_AV_1 = 7 with paths ending X_DIR\0 and X_DIR\1. The original parameter is
        /// removed whenever it had a non-null value, even if parsing failed or no value was
        /// accepted.
        /// </summary>
        private void ProcessNodeArrayParameter(MData data, string paramKey, string targetJKey)
        {
            // This takes the first parameter with the key. If none exists, the method returns
            // before removing anything.
            var param = data.GetParameterList().FirstOrDefault(x => x.Key == paramKey);

            // param이 null이면 처리 불필요 (매개변수가 없는 경우)
            if (param == null || param.Value == null)
                return;

            // JSON 값 처리
            JArray jsonArray = null;
            // The string test must come before the IEnumerable test, because a string is itself
            // enumerable and would otherwise be read character by character.
            var value = param.Value;

            // 1. JSON 문자열 처리
            if (value is string strValue)
            {
                try
                {
                    // A bare number such as "5" parses to a JValue and is wrapped into a one-item
                    // array. A JSON object, or a failed parse, leaves jsonArray null.
                    var parsedToken = JToken.Parse(strValue);
                    if (parsedToken is JArray array)
                        jsonArray = array;
                    else if (parsedToken is JValue singleValue)
                        jsonArray = new JArray { singleValue };
                }
                catch
                {
                    // JSON 파싱 실패 시 처리하지 않음
                }
            }
            // 2. JArray 처리
            else if (value is JArray directJArray)
            {
                jsonArray = directJArray;
            }
            // 3. 리스트/배열 처리
            else if (value is System.Collections.IEnumerable enumerable)
            {
                // Builds a new array item by item. Nulls and blank strings are skipped, and any
                // other type falls back to ToString().
                jsonArray = new JArray();
                foreach (var item in enumerable)
                {
                    // 문자열 처리
                    if (item is string strItem && !string.IsNullOrWhiteSpace(strItem))
                    {
                        // 먼저 정수 파싱 시도
                        if (int.TryParse(strItem, out int intVal))
                        {
                            // Integer strings are stored as numbers, so the filter below sees
                            // JTokenType.Integer.
                            jsonArray.Add(intVal);
                        }
                        else
                        {
                            // 정수가 아니면 JSON으로 시도
                            try
                            {
                                // A non-integer string can still be JSON, such as "[1,2]". It is
                                // added as a nested array, and the JValue check below then ignores
                                // it.
                                var jsonItem = JToken.Parse(strItem);
                                jsonArray.Add(jsonItem);
                            }
                            catch
                            {
                                // JSON이 아니면 일반 문자열로만 처리
                                jsonArray.Add(strItem);
                            }
                        }
                    }
                    // 정수형 처리
                    else if (item is int intValue)
                    {
                        jsonArray.Add(intValue);
                    }
                    // 다른 타입 처리
                    else if (item is double doubleValue)
                    {
                        // Doubles are stored as Float tokens. The filter below accepts only
                        // Integer tokens or numeric String tokens, so a value such as 3.0 is
                        // dropped.
                        jsonArray.Add(doubleValue);
                    }
                    // 기타 값 처리
                    else if (item != null)
                    {
                        jsonArray.Add(item.ToString());
                    }
                }
            }

            // JSON 배열을 개별 매개변수로 변환
            if (jsonArray != null && jsonArray.Count > 0)
            {
                // idx advances only for accepted values, so the generated keys and paths are
                // numbered 0, 1, 2 and so on, without gaps.
                int idx = 0;
                foreach (var token in jsonArray)
                {
                    int? nodeValue = null;

                    // JValue에서 정수 값 추출 시도
                    if (token is JValue jValue)
                    {
                        // 이미 정수인 경우
                        if (jValue.Type == JTokenType.Integer)
                        {
                            nodeValue = jValue.Value<int>();
                        }
                        // 문자열인데 실제로는 숫자인 경우 (방어 코드)
                        else if (jValue.Type == JTokenType.String &&
                                 int.TryParse(jValue.Value<string>(), out int parsedValue))
                        {
                            // This branch catches strings that reached the array unparsed, for
                            // example from the JSON string ["8"], which yields 8.
                            nodeValue = parsedValue;
                        }
                    }

                    // 유효한 값이 있으면 매개변수 추가
                    if (nodeValue.HasValue && nodeValue.Value > 0)
                    {
                        // Each accepted ID becomes a Required Int parameter keyed paramKey_idx,
                        // with targetJKey plus the index as its path; for example, COMBINED_AV_2
                        // targets the path ending COMBINED\2.
                        data.AddParameter(new MParameter(
                            MParameterInputType.Int,
                            $"{paramKey}_{idx}",
                            "",
                            "",
                            $"{targetJKey}\\{idx}",
                            GH_ParamAccess.item,
                            RequireOptionEnum.Required)
                        {
                            Value = nodeValue.Value
                        });
                        idx++;
                    }
                }
            }

            // 원본 매개변수 제거
            data.RemoveParameter(paramKey);
        }

        /// <summary>
        /// Both exposures are hidden.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.hidden;

        public override GH_Exposure ExposureGen => GH_Exposure.hidden;

        /// <summary>
        /// Saved documents refer to the component by this GUID.
        /// </summary>
        public override Guid ComponentGuid => new Guid("2D59F677-2C40-43E4-8B1F-94A91F1B645A");

        public CreateStoryDriftCalculationMethodComponent() : base("Story Drift Calculation Method",
                                                 "Story Drift Calculation Method",
                                                 "Story Drift Calculation Method",
                                                 "Norbevia", "Results")
        {
        }






        protected override Bitmap Icon
        {
            get { return  Resources.ico24_results_tables_story; }
        }

        protected override void InitializeData(MData data)
        {

            data.Name = "Story Drift Calculation Method";

            // The fifth argument holds the JSON target path, which is the same position MParameter
            // takes targetJKey below. Of the boolean inputs, only DRIFT_AT_THE_CENTER_OF_MASS
            // defaults to true.
            data.AddParameter(MParameterInputType.Bool, "DRIFT_AT_THE_CENTER_OF_MASS", "Drift at the Center of Mass", "Drift at the Center of Mass", "SET_STORY_DRIFT_CALCULATION_METHOD\\", GH_ParamAccess.item, RequireOptionEnum.Optional, true, "", "", null);
            data.AddParameter(MParameterInputType.Bool, "AVERAGE_DRIFT_OF_VERTICAL_ELEMENTS", "Average Drift of Vertical Elements", "Average Drift of Vertical Elements", "SET_STORY_DRIFT_CALCULATION_METHOD\\", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "", null);
            // This is a DisplayOnly toggle with no path. X_DIR, Y_DIR and COMBINED carry the
            // condition that it be TRUE.
            data.AddParameter(MParameterInputType.Bool, "DRIFT_OF_A_VERTICAL_LINE_ON_SELECTED_NODE", "Drift of a Vertical Line on Selected Node", "Drift of a Vertical Line on Selected Node", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, null, "", "", null);
            data.AddParameter(MParameterInputType.Number, "X_DIR", "X Direction", "X Direction", "SET_STORY_DRIFT_CALCULATION_METHOD\\DRIFT_OF_A_VERTICAL_LINE_ON_SELECTED_NODE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "DRIFT_OF_A_VERTICAL_LINE_ON_SELECTED_NODE=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "Y_DIR", "Y Direction", "Y Direction", "SET_STORY_DRIFT_CALCULATION_METHOD\\DRIFT_OF_A_VERTICAL_LINE_ON_SELECTED_NODE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "DRIFT_OF_A_VERTICAL_LINE_ON_SELECTED_NODE=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "COMBINED", "Combined", "Combined", "SET_STORY_DRIFT_CALCULATION_METHOD\\DRIFT_OF_A_VERTICAL_LINE_ON_SELECTED_NODE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "DRIFT_OF_A_VERTICAL_LINE_ON_SELECTED_NODE=TRUE", null);
            // This is another DisplayOnly toggle, and the three node-ID lists below are
            // conditioned on it being TRUE.
            data.AddParameter(MParameterInputType.Bool, "AVERAGE_DRIFT_OF_VERTICAL_LINES_ON_SELECTED_NODES", "Average Drift of Vertical Lines on Seleted Nodes", "Average Drift of Vertical Lines on Seleted Nodes", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, false, "", "", null);
            // These are text list inputs with placeholder paths such as X_DIR_AV_INPUT. When a
            // list holds a value, ProcessNodeArrayParameter replaces it with indexed Int
            // parameters.
            data.AddParameter(MParameterInputType.Text, "X_DIR_AV", "X Direction (Node IDs)", "X Direction (Node IDs)", "X_DIR_AV_INPUT", GH_ParamAccess.list, RequireOptionEnum.Optional, null, "", "AVERAGE_DRIFT_OF_VERTICAL_LINES_ON_SELECTED_NODES=TRUE", null);
            data.AddParameter(MParameterInputType.Text, "Y_DIR_AV", "Y Direction (Node IDs)", "Y Direction (Node IDs)", "Y_DIR_AV_INPUT", GH_ParamAccess.list, RequireOptionEnum.Optional, null, "", "AVERAGE_DRIFT_OF_VERTICAL_LINES_ON_SELECTED_NODES=TRUE", null);
            data.AddParameter(MParameterInputType.Text, "COMBINED_AV", "Combined (Node IDs)", "Combined (Node IDs)", "COMBINED_AV_INPUT", GH_ParamAccess.list, RequireOptionEnum.Optional, null, "", "AVERAGE_DRIFT_OF_VERTICAL_LINES_ON_SELECTED_NODES=TRUE", null);
            // This is a plain option sent under the method path with a default of false.
            data.AddParameter(MParameterInputType.Bool, "SHEAR_WEIGHTED_AVERAGE_DRIFT_OF_VERTICAL_ELEMENTS", "Shear-Weighted Average Drift of Vertical Elements", "Shear-Weighted Average Drift of Vertical Elements", "SET_STORY_DRIFT_CALCULATION_METHOD\\", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "", null);
            data.Output = new MParameter(MParameterInputType.Data, "StoryDriftCalculationMethod",
                                                                   "Story Drift Calculation Method",
                                                                   "Story Drift Calculation Method",
                                                                   "Story Drift Calculation Method",
                                                                   GH_ParamAccess.item,
                                                                   RequireOptionEnum.Required);
        }


    }
}
