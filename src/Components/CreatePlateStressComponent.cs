/*
 * Builds a Grasshopper component that assembles a plate stress result-table request under the
 * "POST/TABLE" key and exposes one text output column per stress header. InitializeData declares
 * the inputs. AddUserParameter then rewrites the user's values before handing them to the base
 * class: it fills a default column list, turns the element input into a range or a list of integer
 * keys, flattens load case entries into "name(type)" strings, and supplies a false center flag
 * when averaging is on. When the table type changes, it records the new type in _currentTableType
 * and schedules UpdateOutputParamsForTableType to rebuild the output columns outside the running
 * solution.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Works with two header sets: PLATESTRESSG with 27 columns and PLATESTRESSL with 21. They
    /// differ in the stress terms (no ZZ, YZ or XZ in the L set) and in the angle column name (ANG
    /// versus Angle).
    /// </summary>
    public class CreatePlateStressComponent : MComponentBaseResultTable
    {
        public override GH_Exposure ExposureCivil
        {
            get { return GH_Exposure.senary; }
        }

        public override GH_Exposure ExposureGen
        {
            get { return GH_Exposure.senary; }
        }

        public override Guid ComponentGuid
        {
            // Grasshopper identifies saved component instances by this GUID, so it must stay
            // constant for existing documents to reload.
            get { return new Guid("504C4154-4553-5452-4553-530000000000"); }
        }

        /// <summary>
        /// The table type the current output columns were built for. It starts as PLATESTRESSG
        /// because RegisterOutputParams registers that header set, so a first solve with that type
        /// schedules no rebuild.
        /// </summary>
        string _currentTableType = "PLATESTRESSG";

        public CreatePlateStressComponent()
            : base("Plate Stress", "Plate Stress", "Plate Stress", "Norbevia", "Results")
        {
        }

        protected override Bitmap Icon
        {
            get { return Resources.ico24_results_tables_platestress_1; }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "Plate Stress";
            data.APIKEY = "POST/TABLE";

            data.AddParameter(MParameterInputType.Text, "TABLE_NAME", "Table Name", "Table Name", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            // The value given here selects both the default COMPONENTS list and the output column
            // layout chosen in AddUserParameter.
            data.AddParameter(MParameterInputType.Text, "TABLE_TYPE", "Result Table Type", "Result Table Type", "", GH_ParamAccess.item,
                RequireOptionEnum.Required, null, "TABLE\\PLATE_STRESS_TYPE");

            // Declared without a value; AddUserParameter fills it from TABLE_TYPE while it is
            // still null.
            data.AddParameter(MParameterInputType.Text, "COMPONENTS", "Components of Result Table", "Components of Result Table", "", GH_ParamAccess.list, RequireOptionEnum.Fixed);

            // Accepts integer element numbers or a single "from,to" pair; AddUserParameter
            // replaces this entry with KEYS and/or TO parameters.
            data.AddParameter(MParameterInputType.Text, "ELEM_INPUT", "Element No. Input", "Element No. Input", "", GH_ParamAccess.list, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Text, "LOAD_CASE_NAMES", "Static Load / Load Combination Name & Type", "Static Load / Load Combination Name & Type", "", GH_ParamAccess.list, RequireOptionEnum.Required);

            data.AddParameter(MParameterInputType.Bool, "AVERAGE_NODAL_RESULT", "Average Nodal Result", "Average Nodal Result", "", GH_ParamAccess.item,
                RequireOptionEnum.Optional, true);
            // Carries the condition string AVERAGE_NODAL_RESULT=FALSE; separately,
            // AddUserParameter supplies false for this flag when averaging is on and no value is
            // set.
            data.AddParameter(MParameterInputType.Bool, "NODE_FLAG_CENTER", "Center Result", "Center Result", "NODE_FLAG\\CENTER", GH_ParamAccess.item,
                RequireOptionEnum.Optional, false, "", "AVERAGE_NODAL_RESULT=FALSE");
            data.AddParameter(MParameterInputType.Bool, "NODE_FLAG_NODES", "Nodes Result", "Nodes Result", "NODE_FLAG\\NODES", GH_ParamAccess.item,
                RequireOptionEnum.Optional, true);

            data.AddParameter(MParameterInputType.Data, "OPTION", "Option", "Option", "", GH_ParamAccess.item, RequireOptionEnum.Optional);

            data.Output = new MParameter(MParameterInputType.Data, "PlateStress", "Plate Stress", "Plate Stress", "Plate Stress", GH_ParamAccess.item, RequireOptionEnum.Required);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            base.RegisterOutputParams(pManager);

            // Registers the PLATESTRESSG header set at creation: Name is upper-cased and NickName
            // keeps the original case, which is the form UpdateOutputParamsForTableType compares
            // against.
            List<string> headers = new List<string>()
            {
                "Elem", "Load", "Node", "Part", "Sig-XX", "Sig-YY", "Sig-ZZ", "Sig-XY", "Sig-YZ", "Sig-XZ", "Sig-Max", "Sig-Min", "ANG", "Sig-EFF", "Max-Shear",
                "Part_2", "Sig-XX_2", "Sig-YY_2", "Sig-ZZ_2", "Sig-XY_2", "Sig-YZ_2", "Sig-XZ_2", "Sig-Max_2", "Sig-Min_2", "ANG_2", "Sig-EFF_2", "Max-Shear_2"
            };

            foreach (string h in headers)
            {
                pManager.AddTextParameter(h.ToUpper(), h, h, GH_ParamAccess.list);
            }
        }

        protected override void AddUserParameter(MData data)
        {
            // Read before any rewriting. It may be null, which sends the COMPONENTS switch to its
            // default branch and still counts as a type change at the end of this method.
            string tableType = data.GetValue("TABLE_TYPE") as string;

            // 1) COMPONENTS 값이 업으면, 초기화
            MParameter componentsParam = data.GetParameterList().FirstOrDefault(x => x.Key == "COMPONENTS");
            // Only a null value is filled, so a user-supplied or previously filled column list is
            // kept.
            if (componentsParam != null && componentsParam.Value == null)
            {
                var list = new List<string>();

                switch (tableType)
                {
                    // Any type other than PLATESTRESSL, including null, gets the PLATESTRESSG
                    // columns.
                    case "PLATESTRESSG":
                    default:
                        list.Add("Elem"); list.Add("Load"); list.Add("Node"); list.Add("Part");
                        list.Add("Sig-XX"); list.Add("Sig-YY"); list.Add("Sig-ZZ"); list.Add("Sig-XY"); list.Add("Sig-YZ"); list.Add("Sig-XZ"); list.Add("Sig-Max"); list.Add("Sig-Min"); list.Add("ANG"); list.Add("Sig-EFF"); list.Add("Max-Shear");
                        list.Add("Part_2");
                        list.Add("Sig-XX_2"); list.Add("Sig-YY_2"); list.Add("Sig-ZZ_2"); list.Add("Sig-XY_2"); list.Add("Sig-YZ_2"); list.Add("Sig-XZ_2"); list.Add("Sig-Max_2"); list.Add("Sig-Min_2"); list.Add("ANG_2"); list.Add("Sig-EFF_2"); list.Add("Max-Shear_2");
                        break;
                    case "PLATESTRESSL":
                        list.Add("Elem"); list.Add("Load"); list.Add("Node"); list.Add("Part");
                        list.Add("Sig-xx"); list.Add("Sig-yy"); list.Add("Sig-xy"); list.Add("Sig-Max"); list.Add("Sig-Min"); list.Add("Angle"); list.Add("Sig-EFF"); list.Add("Max-Shear"); 
                        list.Add("Part_2");
                        list.Add("Sig-xx_2"); list.Add("Sig-yy_2"); list.Add("Sig-xy_2"); list.Add("Sig-Max_2"); list.Add("Sig-Min_2"); list.Add("Angle_2"); list.Add("Sig-EFF_2"); list.Add("Max-Shear_2"); 
                        break;
                }

                componentsParam.Value = list;
            }

            // 2) ELEM_INPUT handle
            MParameter elemParam = data.GetParameterList().FirstOrDefault(x => x.Key == "ELEM_INPUT");
            if (elemParam != null && elemParam.Value != null)
            {
                // The original entry is removed first; elemParam still holds its value, which is
                // re-expressed below as a TO range parameter or a KEYS list parameter.
                data.RemoveParameter("ELEM_INPUT");

                var numbers = new List<int>();
                var raw = elemParam.Value as System.Collections.IList;
                
                if (raw != null)
                {
                    foreach (var item in raw)
                    {
                        if (item != null)
                        {
                            string itemStr = item.ToString().Trim();
                            // A range is recognized only when the list holds exactly one item
                            // containing a comma. For example, ["3,8"] splits into "3" and "8",
                            // gives the TO value "3 to 8", and the break stops the loop so no KEYS
                            // are produced.
                            if (raw.Count == 1 && itemStr.Contains(","))
                            {
                                var parts = itemStr.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                // With any other part count, such as "1,2,3", the item falls
                                // through to TryParse, fails, and is dropped.
                                if (parts.Length == 2)
                                {
                                    string from = parts[0].Trim();
                                    string to = parts[1].Trim();
                                    MParameter rangeParam = new MParameter(MParameterInputType.Text, "TO", "Element Range", "Element Range", "NODE_ELEMS\\", GH_ParamAccess.item, RequireOptionEnum.Fixed);
                                    rangeParam.Value = from + " to " + to;
                                    data.AddParameter(rangeParam);
                                    break;
                                } 
                            }
                            
                            int num;
                            // Non-numeric items are skipped; for ["4", "x", "9"] the keys become
                            // [4, 9].
                            if (int.TryParse(itemStr, out num))
                            {
                                numbers.Add(num);
                            }
                        }
                    }
                }
                else
                {
                    // A non-list value is treated as one string with the same comma rule, but
                    // without the single-item check.
                    string singleValue = elemParam.Value.ToString().Trim();
                    
                    if (singleValue.Contains(","))
                    {
                        var parts = singleValue.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (parts.Length == 2)
                        {
                            string from = parts[0].Trim();
                            string to = parts[1].Trim();
                            MParameter rangeParam = new MParameter(MParameterInputType.Text, "TO", "Element Range", "Element Range", "NODE_ELEMS\\", GH_ParamAccess.item, RequireOptionEnum.Fixed);
                            rangeParam.Value = from + " to " + to;
                            data.AddParameter(rangeParam);
                        }
                    }
                    else
                    {
                        int num;
                        if (int.TryParse(singleValue, out num))
                        {
                            numbers.Add(num);
                        }
                    }
                }

                // KEYS is added only when at least one integer parsed, so a range input or an
                // all-invalid input yields no KEYS parameter.
                if (numbers.Count > 0)
                {
                    MParameter keysParam = new MParameter(MParameterInputType.Int, "KEYS", "Element Keys", "Element Keys", "NODE_ELEMS\\", GH_ParamAccess.list, RequireOptionEnum.Fixed);
                    keysParam.Value = numbers;
                    data.AddParameter(keysParam);
                }
            }

            // 3) LOAD_CASE_NAMES 값을 "(사하중)"와 같은 형태로 재정리
            MParameter loadParam = data.GetParameterList().FirstOrDefault(x => x.Key == "LOAD_CASE_NAMES");
            if (loadParam != null && loadParam.Value != null)
            {
                var parsed = new List<string>();

                // normalize input into JArray (handles string, JArray, JObject, single-item or multiple-item inputs)
                object raw = loadParam.Value;
                // Strings are tested before IEnumerable because a string is itself enumerable and
                // would otherwise be walked character by character.
                Newtonsoft.Json.Linq.JArray arr = null;

                // if it's a JSON string, try parse
                if (raw is string s)
                {
                    try
                    {
                        // A JSON array is used as is and a JSON object is wrapped in a one-item
                        // array. Text that is not JSON throws and is kept verbatim, so "DL" stays
                        // "DL". Valid JSON of another kind, such as a bare number, leaves both arr
                        // and parsed empty.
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
                        // Blank strings and items that are neither strings nor objects are
                        // ignored. Strings that fail to parse, or that parse to non-object JSON,
                        // are kept as plain names.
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
                            // Builds "name(type)" from LCNAME and ANAL, so
                            // {"LCNAME":"DL","ANAL":"ST"} gives "DL(ST)". Without ANAL only the
                            // name is kept, and objects without LCNAME are dropped.
                            if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(type))
                                parsed.Add($"{name}({type})");
                            else if (!string.IsNullOrEmpty(name))
                                parsed.Add(name);
                        }
                    }
                }

                // The value is replaced only when something was produced; input that yields no
                // names leaves the original value untouched.
                if (parsed.Count > 0)
                {
                    loadParam.Value = parsed;
                }
            }

            // 4) AVERAGE_NODAL_RESULT의 실제 값이 True인 경우 Background에 NODE_FLAG_CENTER를 False로 설정
            MParameter averageParam = data.GetParameterList().FirstOrDefault(x => x.Key == "AVERAGE_NODAL_RESULT");
            if (averageParam != null && averageParam.Value != null)
            {
                bool avgVal = false;
                var val = averageParam.Value;
                // Accepts a bool or a string parsable as one; anything else counts as false and
                // skips this step.
                if (val is bool) avgVal = (bool)val;
                else if (val is string) bool.TryParse(val as string, out avgVal);

                // When averaging is on, a missing NODE_FLAG_CENTER is added as a Fixed false entry
                // and a null one is set to false; an explicit value is left unchanged.
                if (avgVal)
                {
                    MParameter nodeCenterParam = data.GetParameterList().FirstOrDefault(x => x.Key == "NODE_FLAG_CENTER");
                    if (nodeCenterParam == null)
                    {
                        MParameter mp = new MParameter(MParameterInputType.Bool, "NODE_FLAG_CENTER", "Center Result", "Center Result", "NODE_FLAG\\CENTER", GH_ParamAccess.item, RequireOptionEnum.Fixed, false);
                        mp.Value = false;
                        data.AddParameter(mp);
                    }
                    else if (nodeCenterParam.Value == null)
                    {
                        nodeCenterParam.Value = false;
                    }
                }
            }

            // Called after all rewrites so the base class receives the adjusted parameters.
            base.AddUserParameter(data);

            // TABLE_TYPE이 변경된 경우 Output Parameter 업데이트
            if (tableType != _currentTableType)
            {
                // The type is recorded before scheduling, so later calls with the same type queue
                // nothing more. The output change runs from a scheduled callback rather than
                // inside the current solution, and nothing is scheduled when OnPingDocument
                // returns null. A null type also reaches this branch, and the callback then
                // returns without changes.
                _currentTableType = tableType;
                // Defer output parameter update until after solution step
                this.OnPingDocument()?.ScheduleSolution(5, a => UpdateOutputParamsForTableType(tableType));
            }
        }

        // 새로운 메서드를 만들어 TABLE_TYPE에 따라 Output Parameter 업데이트
        protected void UpdateOutputParamsForTableType(string tableType)
        {
            // Either early return leaves the outputs as they are while _currentTableType already
            // holds the new type, so no further rebuild is queued until the type changes again.
            if (this.Locked) return; // 잠금 상태면 업데이트 스킵
            if (string.IsNullOrEmpty(tableType)) return; // tableType이 null이거나 비어있으면 스킵

            List<string> currentHeaders = new List<string>();

            // TABLE_TYPE에 따라 적절한 Output Parameter 목록 생성
            switch (tableType)
            {
                // These lists match the COMPONENTS defaults in AddUserParameter. Here an unknown
                // type returns without changes, whereas there it receives the PLATESTRESSG list.
                case "PLATESTRESSG":
                    currentHeaders.AddRange(new[] {
                        "Elem", "Load", "Node", "Part", "Sig-XX", "Sig-YY", "Sig-ZZ", "Sig-XY", "Sig-YZ", "Sig-XZ",
                        "Sig-Max", "Sig-Min", "ANG", "Sig-EFF", "Max-Shear", "Part_2", "Sig-XX_2", "Sig-YY_2", "Sig-ZZ_2",
                        "Sig-XY_2", "Sig-YZ_2", "Sig-XZ_2", "Sig-Max_2", "Sig-Min_2", "ANG_2", "Sig-EFF_2", "Max-Shear_2"
                    });
                    break;
                case "PLATESTRESSL":
                    currentHeaders.AddRange(new[] {
                        "Elem", "Load", "Node", "Part", "Sig-xx", "Sig-yy", "Sig-xy", "Sig-Max", "Sig-Min", "Angle",
                        "Sig-EFF", "Max-Shear", "Part_2", "Sig-xx_2", "Sig-yy_2", "Sig-xy_2", "Sig-Max_2", "Sig-Min_2",
                        "Angle_2", "Sig-EFF_2", "Max-Shear_2"
                    });
                    break;
                default:
                    return; // 알 수 없는 TABLE_TYPE은 무시
            }

            // 기존 Output Parameter와 비교하여 변경이 필요한지 확인
            var currentOutputs = Params.Output.Skip(2).Select(p => p.Name).ToList(); // Table*, PlateStress* 제외
            // The first two outputs are excluded from both comparison and removal, and everything
            // after them is treated as header columns. Comparing upper-cased names means a G-to-L
            // switch differs (SIG-ZZ, ANG versus ANGLE), while re-solving with the same type
            // changes nothing.
            var desiredOutputs = currentHeaders.Select(c => c.ToUpper()).ToList();

            bool needsUpdate = !currentOutputs.SequenceEqual(desiredOutputs);

            if (!needsUpdate) return; // 변경이 필요 없으면 바로 종료

            // 변경이 필요한 경우에만 Output Parameter 업데이트
            // 기존 Output Parameters 모두 제거 (Table*, PlateStress* 제외)
            foreach (var param in Params.Output.Skip(2).ToList())
            {
                // ToList takes a snapshot before the collection is modified. Passing true also
                // disconnects any wires attached to the old columns.
                Params.UnregisterOutputParameter(param, true);
            }

            // 새로운 Output Parameters 추가
            foreach (var h in currentHeaders)
            {
                // Built the same way as in RegisterOutputParams: an upper-case Name, an
                // original-case NickName that users cannot edit, and list access.
                var outputParam = new Param_String()
                {
                    Name = h.ToUpper(),
                    NickName = h,
                    MutableNickName = false,
                    Access = GH_ParamAccess.list
                };
                Params.RegisterOutputParam(outputParam);
            }

            // 컴포넌트 업데이트
            Params.OnParametersChanged();
            // Announces the new parameter layout and forces a re-solve so the new columns receive
            // values.
            ExpireSolution(true);
        }
    }
}
