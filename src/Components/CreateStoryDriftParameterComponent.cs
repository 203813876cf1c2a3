/*
 * Defines the Story Drift component, which gathers drift factors, an allowable ratio, vertical
 * load combinations and a nested Beta value into one Data output under
 * ADDITIONAL\SET_STORY_DRIFT_PARAMS. RESPONSE_MOD_FACTOR_CHECK splits the inputs: several are
 * conditioned on it being FALSE, and SCALE_FACTOR_VALUE on it being TRUE. When the check is false,
 * AddUserParameter flattens the BETA input's MData into top-level parameters and expands
 * VERTICAL_LOAD_COMB into indexed name and factor pairs, then hands over to base.AddUserParameter.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateStoryDriftParameterComponent : MComponentBase3
    {
        /// <summary>
        /// The Civil exposure is hidden, and the General exposure places the component in the
        /// senary group.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.hidden;

        public override GH_Exposure ExposureGen => GH_Exposure.senary;
        public override Guid ComponentGuid => new Guid("17B08940-BE26-4331-8005-99BA04FA2959");

        public CreateStoryDriftParameterComponent() : base("Story Drift",
                                                 "Story Drift",
                                                 "Story Drift",
                                                 "Norbevia", "Results")
        {
        }






        protected override Bitmap Icon
        {
            get { return Resources.ico24_results_tables_story; }
        }

        protected override void InitializeData(MData data)
        {

            data.Name = "Story Drift";


            // The defaults are deflection amplification 1, importance 1.5, response modification 1
            // and scale 1. The allowable ratio has no default.
            data.AddParameter(MParameterInputType.Number, "DEFLECTION_AMPL_FACTOR_VALUE", "Deflection Amplification Factor Value", "Deflection Amplification Factor Value", "ADDITIONAL\\SET_STORY_DRIFT_PARAMS\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 1, "", "RESPONSE_MOD_FACTOR_CHECK= FALSE", null);
            data.AddParameter(MParameterInputType.Number, "IMPORTANCE_FACTOR_VALUE", "Importance Factor Value", "Importance Factor Value", "ADDITIONAL\\SET_STORY_DRIFT_PARAMS\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 1.5, "", "RESPONSE_MOD_FACTOR_CHECK= FALSE", null);
            data.AddParameter(MParameterInputType.Number, "RESPONSE_MOD_FACTOR_VALUE", "Response Modeification Coefficient Value", "Response Modeification Coefficient Value", "ADDITIONAL\\SET_STORY_DRIFT_PARAMS\\", GH_ParamAccess.item, RequireOptionEnum.Optional,1, "", "", null);
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTOR_VALUE", "Scale Factor Value", "Scale Factor Value", "ADDITIONAL\\SET_STORY_DRIFT_PARAMS\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 1, "", "RESPONSE_MOD_FACTOR_CHECK=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "ALLOWABLE_RATIO", "Allowable Ratio", "Allowable Ratio", "ADDITIONAL\\SET_STORY_DRIFT_PARAMS\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);
            // This is the only list input. AddUserParameter reads LCNAME and FACTOR from each JSON
            // object item.
            data.AddParameter(MParameterInputType.Text, "VERTICAL_LOAD_COMB", "Vertical Load Combination", "Vertical Load Combination (JSON Array)", "VERTICAL_LOAD_COMB", GH_ParamAccess.list, RequireOptionEnum.Optional, null, "", "RESPONSE_MOD_FACTOR_CHECK= FALSE", null);
            // BETA takes a Data item whose MData value AddUserParameter flattens. The flattened
            // parameters use this same BETA path as their target.
            data.AddParameter(MParameterInputType.Data, "BETA", "Define Beta Value", "Define Beta", "ADDITIONAL\\SET_STORY_DRIFT_PARAMS\\BETA", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "RESPONSE_MOD_FACTOR_CHECK= FALSE", null);
            // The default is false, which is the value under which AddUserParameter rewrites BETA
            // and VERTICAL_LOAD_COMB.
            data.AddParameter(MParameterInputType.Bool, "RESPONSE_MOD_FACTOR_CHECK", "Response Modeification Coefficient", "Response Modeification Coefficient", "ADDITIONAL\\SET_STORY_DRIFT_PARAMS\\", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "", null);
            
            data.Output = new MParameter(MParameterInputType.Data, "Story Drift",
                                                                   "Story Drift",
                                                                   "Story Drift",
                                                                   "Story Drift",
                                                                   GH_ParamAccess.item,
                                                                   RequireOptionEnum.Required);
        }
        /// <summary>
        /// Rewrites only when the check value is a bool equal to false. A true value, or a value
        /// that is not a bool such as null, leaves BETA and VERTICAL_LOAD_COMB untouched.
        /// base.AddUserParameter runs in every case, after any rewriting.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            // RESPONSE_MOD_FACTOR_CHECK가 false일 때 BETA, VERTICAL_LOAD_COMB 파라미터를 재구성
            var checkObj = data.GetValue("RESPONSE_MOD_FACTOR_CHECK");
            if (checkObj is bool checkVal && checkVal == false)
            {
                // BETA 처리: 내부 하위 파라미터를 평탄화하여 재구성
                var betaParam = data.GetParameterList().FirstOrDefault(x => x.Key == "BETA");
                // If BETA is missing or its value is not MData, BETA stays in place and is not
                // removed.
                if (betaParam != null)
                {
                    var betaValue = betaParam.Value as MData;
                    if (betaValue != null)
                    {
                        // Each sub-parameter keeps its type, key, name, description and value, but
                        // gets the BETA path, item access and Required. For example, a
                        // sub-parameter keyed VALUE becomes a top-level VALUE parameter targeted
                        // at ADDITIONAL\SET_STORY_DRIFT_PARAMS\BETA\.
                        foreach (var sp in betaValue.GetParameterList())
                        {
                            var newParam = new MParameter(
                                sp.InputType,
                                sp.Key,
                                sp.FullName,
                                sp.Desc,
                                // targetJKey는 상위 JSON 경로 문자열로 지정
                                "ADDITIONAL\\SET_STORY_DRIFT_PARAMS\\BETA\\",
                                GH_ParamAccess.item,
                                RequireOptionEnum.Required)
                            {
                                Value = sp.Value
                            };
                            data.AddParameter(newParam);
                        }

                        // BETA is removed only after all of its sub-parameters have been added.
                        data.RemoveParameter("BETA");
                    }
                }
                
                // VERTICAL_LOAD_COMB 처리: 각 JSON 항목마다 LCNAME, FACTOR 파라미터 추가
                var vertParam = data.GetParameterList().FirstOrDefault(x => x.Key == "VERTICAL_LOAD_COMB");
                // Keeps only JSON objects; numbers, plain strings and nested arrays are dropped.
                // VERTICAL_LOAD_COMB is removed whenever the check is false, even when its value
                // was null or nothing was expanded.
                if (vertParam != null && vertParam.Value != null)
                {
                    // JSON 값 처리
                    JArray jsonArray = null;
                    var value = vertParam.Value;

                    // 1. JSON 문자열 처리
                    if (value is string strValue)
                    {
                        try
                        {
                            var parsedToken = JToken.Parse(strValue);
                            if (parsedToken is JArray array)
                                jsonArray = array;
                            else if (parsedToken is JObject singleObj)
                                jsonArray = new JArray { singleObj };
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
                    // 3. 단일 JObject 처리
                    else if (value is JObject directJObject)
                    {
                        // This check must come before the IEnumerable test. A JObject is itself
                        // enumerable over its properties, so it would otherwise yield no JObject
                        // items and be lost.
                        jsonArray = new JArray { directJObject };
                    }
                    // 4. 리스트/배열 처리
                    else if (value is System.Collections.IEnumerable enumerable)
                    {
                        jsonArray = new JArray();
                        foreach (var item in enumerable)
                        {
                            if (item is string strItem && !string.IsNullOrWhiteSpace(strItem))
                            {
                                try
                                {
                                    // A string item such as {"LCNAME":"DL","FACTOR":1.2} is kept.
                                    // Strings that parse to arrays or bare values are dropped.
                                    var parsedItem = JToken.Parse(strItem);
                                    if (parsedItem is JObject objItem)
                                    {
                                        jsonArray.Add(objItem);
                                    }
                                }
                                catch
                                {
                                    // JSON이 아니면 처리하지 않음
                                }
                            }
                            else if (item is JObject objItem)
                            {
                                jsonArray.Add(objItem);
                            }
                        }
                    }

                    // JSON 객체를 개별 매개변수로 변환
                    if (jsonArray != null && jsonArray.Count > 0)
                    {
                        int idx = 0;
                        // For the input [{"LCNAME":"DL","FACTOR":1.2},{"LCNAME":"LL"}], this adds
                        // LCOMS_NAME_0 = DL, LCOMS_FACTOR_0 = 1.2, LCOMS_NAME_1 = LL and
                        // LCOMS_FACTOR_1 = 1.0, with paths such as
                        // ADDITIONAL\SET_STORY_DRIFT_PARAMS\LCOMS\0\NAME.
                        foreach (var token in jsonArray)
                        {
                            if (token is JObject obj)
                            {
                                // A missing LCNAME gives a null name, which is still added as a
                                // Required parameter. A missing or null FACTOR becomes 1.0.
                                string lcName = obj.Value<string>("LCNAME");
                                double factor = obj.Value<double?>("FACTOR") ?? 1.0;
                                
                                // LCNAME 파라미터 추가
                                data.AddParameter(new MParameter(
                                    MParameterInputType.Text,
                                    $"LCOMS_NAME_{idx}",
                                    "",
                                    "",
                                    $"ADDITIONAL\\SET_STORY_DRIFT_PARAMS\\LCOMS\\{idx}\\NAME",
                                    GH_ParamAccess.item,
                                    RequireOptionEnum.Required)
                                {
                                    Value = lcName
                                });
                                
                                // FACTOR 파라미터 추가
                                data.AddParameter(new MParameter(
                                    MParameterInputType.Number,
                                    $"LCOMS_FACTOR_{idx}",
                                    "",
                                    "",
                                    $"ADDITIONAL\\SET_STORY_DRIFT_PARAMS\\LCOMS\\{idx}\\FACTOR",
                                    GH_ParamAccess.item,
                                    RequireOptionEnum.Required)
                                {
                                    Value = factor
                                });
                                
                                // idx counts only JObject tokens, so the LCOMS indices stay
                                // contiguous when non-object items are skipped.
                                idx++;
                            }
                        }
                    }
                }

                // 원본 VERTICAL_LOAD_COMB 매개변수 제거
                data.RemoveParameter("VERTICAL_LOAD_COMB");
            }
            // This runs after any rewriting, so the base method receives the flattened parameters
            // instead of BETA and VERTICAL_LOAD_COMB.
            base.AddUserParameter(data);
        }

    }
}
