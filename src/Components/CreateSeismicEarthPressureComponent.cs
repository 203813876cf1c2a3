/*
 * Defines a Grasshopper component that collects the inputs for a seismic earth pressure load under
 * API key EPSE and reshapes some of them before they are passed on. InitializeData registers every
 * input and the single Data output. AddUserParameter then runs on the filled MData and rewrites
 * three inputs: IN_PT text becomes one or more numeric parameters, LOADCASE becomes a search key
 * of the form LCNAME(ANAL), and the list of pressure profile MData items is flattened into
 * per-index parameters. The base AddUserParameter is called only after all three rewrites, so it
 * sees the reshaped parameter set.
 */
using GrasshopperNorbeviaLink.Base;
using Grasshopper.Kernel;
using System;
using System.Drawing;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json.Linq;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// <exemple>간략한 설명: Seismic Earth Pressure Load Definition</exemple>
    /// <exemple>자세한 설명: Seismic Earth Pressure Load Definition</exemple>
    /// </summary>
    public class CreateSeismicEarthPressureComponent : MComponentBase3
    {
        /// <summary>
        /// Hidden in the Civil exposure and placed in the sixth (senary) group of the Gen exposure,
        /// the same pair the other load components in this document use.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure ExposureCivil => Grasshopper.Kernel.GH_Exposure.hidden;
        public override Grasshopper.Kernel.GH_Exposure ExposureGen => Grasshopper.Kernel.GH_Exposure.senary;
        /// <summary>
        /// Grasshopper identifies the component in saved definitions by this GUID, so it must stay
        /// fixed and distinct from the GUIDs of the other components.
        /// </summary>
        public override Guid ComponentGuid => new Guid("5345495F-4D49-4345-4152-544850524553");

        /// <summary>
        /// Shares the category strings Norbevia and Static Loads with the other load components in
        /// this document.
        /// </summary>
        public CreateSeismicEarthPressureComponent()
            : base("Seismic Earth Pressure", "Seismic Earth Pressure", "Seismic Earth Pressure", "Norbevia", "Static Loads") { }

        protected override Bitmap Icon => Properties.Resources.ico24_load_pressureload_SeismicEarthPressure;
    
        /// <summary>
        /// 컴포넌트 초기화
        /// </summary>
        /// <param name="data">초기화 데이터</param>
        protected override void InitializeData(MData data)
        {
            //Component Info
            data.Name = "Seismic Earth Pressure";
            // EPSE is the key under which the collected parameters are sent; the choice lists
            // referenced below sit under EPDS paths instead.
            data.APIKEY = "EPSE";

            //API Data
            //Input variable name in GUI, Input variable label in GUI, Input variable in GUI when value not input, data access,
            //Variable optional, Default value, API KEY
            data.AddParameter(MParameterInputType.Text, "LOADCASE", "Load Case Name", "Load Case Name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "");
            // DIR, LAYER_PARAM, SEL_TYPE and ELEM_TYPE take their allowed values from the EPDS
            // lists named in the argument after the default; DIR falls back to XY when left out.
            data.AddParameter(MParameterInputType.Text, "DIR", "Load Direction", "Load Direction\n- XY: Apply load in horizontal direction\n- NORMAL: Apply load normal to surface", "", GH_ParamAccess.item, RequireOptionEnum.Optional, "XY", @"EPDS\DIR");
            // ANGLE defaults to 0 when not connected.
            data.AddParameter(MParameterInputType.Number, "ANGLE", "Seismic Earth Pressure Angle", "Seismic Earth Pressure Angle", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0d);
            // IN_PT is declared as text, not number, so that it can carry several comma-separated
            // values that AddUserParameter splits into numbers.
            data.AddParameter(MParameterInputType.Text, "IN_PT", "Inner Point", "Inner Point", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Number, "SF", "Scale Factor", "Scale Factor", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            // CODE and SEIS_LOAD are marked Fixed and come with preset code strings rather than
            // values the user picks.
            data.AddParameter(MParameterInputType.Text, "CODE", "Design Code", "Design Code", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "KDS(41-17-00:2019)");
            data.AddParameter(MParameterInputType.Text, "SEIS_LOAD", "Seismic Load Code", "Seismic Load Code", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "KDS(2019)");
            data.AddParameter(MParameterInputType.Text, "LAYER_PARAM", "Soil Layer Parameter", "Soil Layer Parameter\n- SINGLE: Single layer to calculate ground displacement\n- DOUBLE: Two layers to calculate ground displacement", "", GH_ParamAccess.item, RequireOptionEnum.Optional, "SINGLE", @"EPDS\LAYER_PARAM");
            // LAYER_LV defaults to 0 and carries the condition LAYER_PARAM=DOUBLE, the
            // double-layer choice described for LAYER_PARAM.
            data.AddParameter(MParameterInputType.Number, "LAYER_LV", "Soil Second Layer Level", "Soil Second Layer Level (for Double Cosine Method)", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0d, "", "LAYER_PARAM=DOUBLE");
            data.AddParameter(MParameterInputType.Text, "SOIL_PROP", "Parameters of Soil Properties", "Parameters of Soil Properties", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Text, "SEL_TYPE", "Selection Type", "Selection Type\n- GROUP: Use Area Group from Loading Area Plane\n- ELEMENT: Use selected boundary elements", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, @"EPDS\SELECTION_TYPE");
            // ELEM_TYPE, NODE_LIST and ELEM_LIST carry the condition SEL_TYPE=ELEM, while
            // LOADING_AREA_GROUP carries SEL_TYPE=GRUP.
            data.AddParameter(MParameterInputType.Text, "ELEM_TYPE", "Element Type", "Element Type\n- FRAME: Apply loads to frame nodes\n- PLANAR: Apply loads to planar element nodes", "", GH_ParamAccess.item, RequireOptionEnum.Optional, "ELEM", @"EPDS\ELEMENT_TYPE", "SEL_TYPE=ELEM");
            data.AddParameter(MParameterInputType.Int, "NODE_LIST", "Node List", "Node List", "", GH_ParamAccess.list, RequireOptionEnum.Optional, null, "", "SEL_TYPE=ELEM");
            data.AddParameter(MParameterInputType.Int, "ELEM_LIST", "Element List", "Element List", "", GH_ParamAccess.list, RequireOptionEnum.Optional, null, "", "SEL_TYPE=ELEM");
            data.AddParameter(MParameterInputType.Text, "LOADING_AREA_GROUP", "Loading Area Group Name", "Loading Area Group Name", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "SEL_TYPE=GRUP");
            // PRES_PROFILE_ITEMS is a list of Data items; AddUserParameter removes it and re-adds
            // the parameters of each item under indexed keys.
            data.AddParameter(MParameterInputType.Data, "PRES_PROFILE_ITEMS", "Pressure Profile Items", "Pressure Profile Items", "", GH_ParamAccess.list, RequireOptionEnum.Required);

            //Component Output Variable Name, API Key
            data.Output = new MParameter(MParameterInputType.Data, "SeismicEarthPressure", "Seismic Earth Pressure", "Seismic Earth Pressure", "Seismic Earth Pressure", GH_ParamAccess.item, RequireOptionEnum.Required);
        }

        /// <summary>
        /// 사용자 정의 파라미터 추가
        /// </summary>
        /// <param name="data">MData</param>
        protected override void AddUserParameter(MData data)
        {
            // IN_PT 처리 (string 리스트 또는 단일 string -> double 리스트 또는 단일 double)
            var inPtStr = data.GetValue("IN_PT") as string;
            // A missing or empty IN_PT, or a value that is not a string, leaves the registered
            // IN_PT parameter untouched.
            if (!string.IsNullOrEmpty(inPtStr))
            {
                // The text parameter is removed before parsing, so if no part parses as a number,
                // IN_PT is dropped altogether.
                data.RemoveParameter("IN_PT");
                
                // 쉼표로 구분된 여러 값인지 확인
                if (inPtStr.Contains(","))
                {
                    // Example: "1.5, 2, 3" splits and trims to 1.5, 2 and 3, giving IN_PT_0,
                    // IN_PT_1 and IN_PT_2 with JKeys IN_PT\0, IN_PT\1 and IN_PT\2.
                    var parts = inPtStr.Split(',').Select(x => x.Trim()).ToArray();
                    // The index i is the position in the split text, not a count of successful
                    // parses: for "1,x,3" only IN_PT_0 and IN_PT_2 are added, and slot 1 stays
                    // empty.
                    for (int i = 0; i < parts.Length; i++)
                    {
                        // Parsing uses the invariant culture, so the decimal separator is always
                        // a period and a comma always separates values.
                        if (double.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out double val))
                        {
                            data.AddParameter(new MParameter(
                                MParameterInputType.Number, 
                                $"IN_PT_{i}", 
                                "", 
                                "", 
                                $"IN_PT\\{i}", 
                                GH_ParamAccess.item, 
                                RequireOptionEnum.Required)
                            {
                                Value = val
                            });
                        }
                    }
                }
                else
                {
                    // 단일 값
                    if (double.TryParse(inPtStr, NumberStyles.Float, CultureInfo.InvariantCulture, out double val))
                    {
                        // A single number keeps the key IN_PT and is given a null JKey, unlike the
                        // indexed entries above.
                        data.AddParameter(new MParameter(
                            MParameterInputType.Number, 
                            "IN_PT", 
                            "", 
                            "", 
                            null, 
                            GH_ParamAccess.item, 
                            RequireOptionEnum.Required)
                        {
                            Value = val
                        });
                    }
                }
            }
            
            // LOADCASE 값 처리
            var loadCaseParam = data.GetParameterList().FirstOrDefault(x => x.Key == "LOADCASE");
            // LOADCASE is found in the parameter list and changed in place rather than removed and
            // re-added.
            if (loadCaseParam?.Value != null)
            {
                // LOADCASE를 검색키로 변경: "LCNAME(ANAL)" 형식
                var loadCaseValue = loadCaseParam.Value;
                // searchKey stays null when no usable LCNAME is found, and the original value is
                // then left as it was.
                string searchKey = null;
                
                // JSON 객체인지 확인하고 검색키 추출
                if (loadCaseValue is string jsonStr)
                {
                    try
                    {
                        // Example: {"LCNAME":"DL","ANAL":"ST"} gives DL(ST); with ANAL missing or
                        // empty it gives DL; with LCNAME missing or empty nothing changes.
                        var json = Newtonsoft.Json.Linq.JToken.Parse(jsonStr);
                        if (json is Newtonsoft.Json.Linq.JObject obj)
                        {
                            var lcName = obj.Value<string>("LCNAME");
                            var anl = obj.Value<string>("ANAL");
                            // 검색키 형식: LCNAME(ANAL)
                            if (!string.IsNullOrEmpty(lcName) && !string.IsNullOrEmpty(anl))
                            {
                                searchKey = $"{lcName}({anl})";
                            }
                            else if (!string.IsNullOrEmpty(lcName))
                            {
                                searchKey = lcName;
                            }
                        }
                        else
                        {
                            // A string that parses as JSON but not as an object, such as a bare
                            // number, is used as written.
                            searchKey = jsonStr; // LCNAME만 있는 경우
                        }
                    }
                    catch
                    {
                        // Any parse failure, including a plain load case name that is not valid
                        // JSON, lands here and keeps the text unchanged.
                        searchKey = jsonStr; // JSON 파싱 실패 시 원본 문자열 사용
                    }
                }
                else if (loadCaseValue is Newtonsoft.Json.Linq.JObject jsonObj)
                {
                    // A value that is already a JObject follows the same rules as a parsed string;
                    // a value of any other type leaves searchKey null.
                    var lcName = jsonObj.Value<string>("LCNAME");
                    var anl = jsonObj.Value<string>("ANAL");
                    if (!string.IsNullOrEmpty(lcName) && !string.IsNullOrEmpty(anl))
                    {
                        searchKey = $"{lcName}({anl})"; // 검색키 형식: LCNAME(ANAL)
                    }
                    else if (!string.IsNullOrEmpty(lcName))
                    {
                        searchKey = lcName;
                    }
                }
                
                // 검색키로 설정 (LOADCASE는 검색용이므로 LCNAME(ANAL) 형식으로 유지)
                if (!string.IsNullOrEmpty(searchKey))
                {
                    // Overwriting Value replaces the JSON string or object with the plain search
                    // key string.
                    loadCaseParam.Value = searchKey;
                }
            }

            // PRES_PROFILE_ITEMS 처리 (MData 리스트 -> 인덱스 포함된 별도 파라미터로 변환)
            var presProfileParam = data.GetParameterList().FirstOrDefault(x => x.Key == "PRES_PROFILE_ITEMS");
            // The parameter is removed whenever it has a value, even one that is not an IList; in
            // that case no replacement parameters are added.
            if (presProfileParam?.Value != null)
            {
                data.RemoveParameter("PRES_PROFILE_ITEMS");
                
                // PRES_PROFILE_ITEMS는 여러 개의 MData 객체를 포함 (Grasshopper 리스트로 입력됨)
                var pressProfileItems = new List<MData>();
                
                // IList인지 확인 (Grasshopper 리스트는 IList를 구현)
                if (presProfileParam.Value is IList valueList)
                {
                    // Items that are neither a non-null MDataGoo nor an MData are skipped, so
                    // index j below counts only the accepted items.
                    foreach (var item in valueList)
                    {
                        // MDataGoo인 경우 Value 속성에 접근
                        if (item is MDataGoo mdataGoo && mdataGoo.Value != null)
                        {
                            pressProfileItems.Add(mdataGoo.Value);
                        }
                        else if (item is MData mdataItem)
                        {
                            pressProfileItems.Add(mdataItem);
                        }
                    }
                }
                
                // 각 PRES_PROFILE_ITEMS 항목의 파라미터를 인덱스를 포함한 별도 파라미터로 생성
                for (int j = 0; j < pressProfileItems.Count; j++)
                {
                    var profileItem = pressProfileItems[j];
                    var profileParamList = profileItem.GetParameterList();
                    foreach (var profileParam in profileParamList)
                    {
                        // JKey를 PRES_PROFILE_ITEMS\{인덱스}\{키}로 변경
                        var newJKey = profileParam.JKey.Replace("PRES_PROFILE_ITEMS\\", $"PRES_PROFILE_ITEMS\\{j}\\");
                        // Example: for the second item (j = 1), a parameter with Key KEY and JKey
                        // PRES_PROFILE_ITEMS\KEY becomes KEY_1 at PRES_PROFILE_ITEMS\1\KEY. A JKey
                        // without that prefix is kept as it is. Every copy is marked Required,
                        // whatever option the original had.
                        data.AddParameter(new MParameter(
                            profileParam.InputType, 
                            $"{profileParam.Key}_{j}", 
                            "", 
                            "", 
                            newJKey, 
                            GH_ParamAccess.item, 
                            RequireOptionEnum.Required)
                        {
                            Value = profileParam.Value
                        });
                    }
                }
            }

            // Runs last, so the base logic works on the reshaped IN_PT, LOADCASE and
            // PRES_PROFILE_ITEMS parameters.
            base.AddUserParameter(data);
        }
    }
}
