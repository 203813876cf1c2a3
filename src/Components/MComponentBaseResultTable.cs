/*
 * An abstract Grasshopper component that collects its inputs into an MData model and adds an
 * export path for a result JSON file. When the button flag is set, it reads that file and spreads
 * the table columns across list outputs. Output parameters are rebuilt from the COMPONENTS input:
 * the first two outputs stay fixed and one list output is added per column name. SolveInstance
 * does no work until the outputs match COMPONENTS, and schedules a rebuild otherwise. The button
 * flag is consumed by one solve and cleared in AfterSolveInstance, and the CSV copy of the last
 * table is kept for the context-menu export.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.UI;
using Newtonsoft.Json.Linq;

namespace GrasshopperNorbeviaLink.Components
{
    public abstract class MComponentBaseResultTable : MComponentBase3, IGH_VariableParameterComponent
	{
        /// <summary>
        /// CSV text of the last table that was read; it is reset at the start of every solve, so
        /// the export menu item does nothing unless the latest solve produced a table.
        /// </summary>
        protected string _resultCsv = null;
        
        /// <summary>
        /// One-shot flag set by OnButtonClick or SetButtonPressed and cleared in
        /// AfterSolveInstance, so the result file is read in only one solve per press.
        /// </summary>
        private bool _buttonPressed = false;
        public bool ButtonPressed => _buttonPressed;
        
        public void SetButtonPressed(bool pressed)
        {
            _buttonPressed = pressed;
        }

        public MComponentBaseResultTable(
            string name,
            string nickname,
            string description,
            string category,
            string subCategory
        ) : base(name, nickname, description, category, subCategory)
        {
        }
        
        // 버튼 클릭 이벤트 핸들러
        public virtual void OnButtonClick()
        {
            _buttonPressed = true;
            
            // The flag is set before expiring so that the solve triggered here sees it and reads
            // the result file.
            ExpireSolution(true);
        }
        
        public override void CreateAttributes()
        {
            // Components with hidden exposure keep the default attributes, with no dropdowns,
            // checkboxes or button.
            if (Exposure == GH_Exposure.hidden)
            {
                // This is a sub-component
                base.CreateAttributes();
                return;
            }
            
            // 모든 드롭다운과 체크박스, 버튼이 있는 커스텀 어트리뷰트 생성
            var parameters = Data.GetParameterList();
            // The attributes call back into SelectionChanged when a dropdown changes and into
            // OnButtonClick when the button is pressed.
            var attr = new CustomUIAttributes(this, SelectionChanged, OnButtonClick);
            
            // Set first, so the action(0, 0) of UpdateCurrentValue gives Data the default selections.
            m_attributes = attr;
            // Only dropdown parameters that are unconditional, or conditional and currently
            // visible, are considered.
            var dropDownList = parameters
                .Where(x => x.IsDropDownList && (!x.IsConditional || x.Visible))
                .ToList();
            
            // Of those, only parameters whose NoCheckBox is false get a row on the attributes.
            var boolList = dropDownList 
                .Where(x => !x.NoCheckBox)
                .ToList();
            
            // UpdateCurrentValue runs only when at least one row was added.
            if (boolList.Count > 0)
            {
                foreach (var param in boolList)
                {
                    attr.AddParameter(param);
                }
                
                // Load saved values if reopening a file
                attr.UpdateCurrentValue();
            }
        }
                
        /// <summary>
        /// Takes the type two levels above the runtime type and invokes its non-public,
        /// parameterless UpdateConditionalParameter by reflection; for a class deriving directly
        /// from this one, that type is MComponentBase3. Any exception is swallowed, and the
        /// solution is expired either way.
        /// </summary>
        private void SelectionChanged(int arg1, int arg2)
        {
            try
            {
                // 상위 클래스의 UpdateConditionalParameter 메서드 호출
                var baseType = this.GetType().BaseType?.BaseType; // MComponentBase3
                var method = baseType?.GetMethod("UpdateConditionalParameter", 
                    BindingFlags.NonPublic | BindingFlags.Instance);
                    
                method?.Invoke(this, null);
            }
            catch
            {
            }
            
            ExpireSolution(true);
        }

        /// <summary>
        /// Builds EXPORT_PATH as AppPath/RESULTTABLE/&lt;timestamp&gt;[_TABLE_TYPE].json. For
        /// example, TABLE_TYPE "A/B:C" becomes "A_B_C". Because the timestamp comes from
        /// DateTime.Now, each call produces a new path.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            var component = "";

            if (data.GetValue("TABLE_TYPE", out var componentRaw))
                component = componentRaw?.ToString() ?? "";

            // Add EXPORT_PATH parameter
            string current_datetime = DateTime.Now.ToString("yyyyMMddhhmmsss");
            
            // NM067 방지: TABLE_TYPE 앞에 언더스코어 문자가 있으면 저장 경로가 인지되지 않아 NM067 에러 발생 
			// 파일명에 사용할 수 없는 문자를 제거하여 유효한 파일명으로 변환
            if (!string.IsNullOrEmpty(component))
            {
                component = component.Replace("/", "_").Replace("\\", "_").Replace(":", "_");
                current_datetime += $"_{component}";
            }
            
            var export_path = Path.Combine(AppUtil.GetAppPath(), "RESULTTABLE", $"{current_datetime}.json");  // NM067 에러 해결
            data.AddParameter(new MParameter(
            	MParameterInputType.Text,
            	"EXPORT_PATH",
            	"",
            	desc: null,
            	access: GH_ParamAccess.item,
            	optional: RequireOptionEnum.Required)
            	{
            		Value = export_path
            	});

            // STAGE_STEP이 있는 경우 OPT_CS 추가
            if (data.GetValue("STAGE_STEP", out var stage_step))
            {
                // OPT_CS is added, with a default of true, only when STAGE_STEP exists and holds a
                // non-null value.
                if (stage_step != null)
                {
                    data.AddParameter(new MParameter(
                        MParameterInputType.Bool,
                        "OPT_CS",
                        "",
                        desc: null,
                        access: GH_ParamAccess.item,
                        optional: RequireOptionEnum.Required)
                	{
                		Value = true
                	});
                }
            }
        }
        
        // 서브클래스에서 특별한 정렬이 필요한 경우 오버라이드
        protected virtual JArray SortResultData(JArray comps, JArray datas)
        {
            // 기본 구현은 정렬하지 않음 (컴포넌트 순서대로 반환)
            return datas;
        }
        
        /// <summary>
        /// The solve runs these steps in order: gather the inputs, check that the outputs match
        /// COMPONENTS, and stop early unless the button flag is set. It then reads the result file
        /// with retries and writes the model, the per-column lists and the text table.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            _resultCsv = null;

            // 1. 입력 파라미터 값을 MData에 저장
            var data = new MData(Data, InstanceGuid, Name);

            // Each parameter's input value is read into data before AddUserParameter and Build
            // run, so the added parameters are built along with the inputs.
            foreach (var param in data.GetParameterList())
            {
                GetData(DA, param);
            }	
            AddUserParameter(data);
            data.Build();

            // 2. NORBEVIA API call 결과 파일 경로 확인
            var export_path = data.GetValue("EXPORT_PATH") as string;
            // Empty component names are dropped and the rest are upper-cased, to match the
            // upper-cased output names created in UpdateOutputParams.
            var components = data.GetValue("COMPONENTS") as List<string>;
            components = components
                .Where(x => !string.IsNullOrEmpty(x))
                .Select(x => x.ToUpper())
                .ToList();

            // 버튼이 눌리지 않은 경우에도 기본적인 구조는 유지하면서 빈 출력으로 진행
            // 이렇게 하면 버튼 클릭 시 매번 데이터가 초기화되지 않음
            var idListOriginal = Params.Output.Select(x => x.Name.ToUpper()).ToList();
            var idListNoSpace = Params.Output.Select(x => x.Name.ToUpper().Replace(" ", ""))
                .ToList();
            var componentsNoSpace = components.Select(x => x.Replace(" ", "")).ToList();

            // An exact match needs two fixed outputs plus one per component. For example,
            // COMPONENTS ["AXIAL","MOMENT Y"] with outputs [model, Result Table, AXIAL, MOMENT Y]
            // gives 4 == 2 + 2, and every name is found.
            var idListMatch = Params.Output.Count == components.Count + 2 && components.All(n => idListOriginal.Contains(n));
            // The fallback ignores both spaces and the output count: "MOMENT Y" matches an output
            // named "MOMENTY".
            var idListNoSpaceMatch = componentsNoSpace.All(n => idListNoSpace.Contains(n));

            // Grasshopper does not allow parameters to change during a solution, so the rebuild is
            // scheduled 10 ms later, and this solve returns without setting any output.
            if (!idListMatch && !idListNoSpaceMatch)
            {
                OnPingDocument().ScheduleSolution(10, delegate (GH_Document a)
                {
                    UpdateOutputParams();
                    ExpireSolution(true);
                });
                
                return;
            }
            
            // Without a button press, only the input model is passed on output 0 and the result
            // file is not touched.
            if (!_buttonPressed)
            {
                DA.SetData(0, new MDataGoo(data));
                return;
            }

            data.Update(InstanceGuid, DA.Iteration);
            // If no result file exists yet, only the input model is output.
            if (File.Exists(export_path))
            {
                // The file is read up to 5 times with 200 ms pauses between tries. That means at
                // most four sleeps, or about 800 ms of blocking, before giving up.
                int maxAttempts = 5;
                int waitTimeMs = 200;
                bool resultReady = false;
                JObject resultJson = null;
                JArray headJson = null;
                JArray dataJson = null;

                for (int attempt = 0; attempt < maxAttempts; attempt++)
                {
                    try
                    {
                        FileInfo fileInfo = new FileInfo(export_path);
                        // A file of 50 bytes or less is treated as not yet written, and the read
                        // is retried.
                        if (fileInfo.Length > 50)
                        {
                            StreamReader sr = new StreamReader(export_path);
                            string jsonStr = sr.ReadToEnd();
                            sr.Close();

                            resultJson = JObject.Parse(jsonStr);
                            // The JSON must be an object whose first property holds an object with
                            // HEAD and DATA arrays, such as
                            // {"X":{"HEAD":["FX"],"DATA":[["1.0"]]}}. Parse errors are caught, and
                            // the read is retried.
                            resultJson = (resultJson.First as JProperty).Value as JObject;
                            headJson = resultJson["HEAD"] as JArray;
                            dataJson = resultJson["DATA"] as JArray;

                            // HEAD must be non-empty, but DATA may be empty, in which case the
                            // outputs get empty lists.
                            if (headJson != null && dataJson != null && headJson.Count > 0)
                            {
                                // Subclasses can reorder the rows here before the columns are
                                // split.
                                dataJson = SortResultData(headJson, dataJson);
                                resultReady = true;
                                break;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }

                    if (attempt < maxAttempts - 1)
                    {
                        Thread.Sleep(waitTimeMs);
                    }
                }

                if (!resultReady)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Failed to read result file. API may not have completed or returned empty result.");
                    DA.SetData(0, new MDataGoo(data));
                    return;
                }

                // The output model replaces the input model on output 0 and carries the parsed
                // result object.
                var outputModel = new MData(InstanceGuid, Name);
                outputModel.JSon = resultJson;
                DA.SetData(0, new MDataGoo(outputModel));

                // Maps each upper-cased header to its column values; the key list taken from it
                // below gives the column order.
                var temp = new Dictionary<string, List<string>>();

                // Result Table (CSV로 출력)
                var sb_csv = new System.Text.StringBuilder();
                var sb = new System.Text.StringBuilder();
                var len = 20;
                var sb_head = "";
                var sb_head2 = "";
                foreach (var head in headJson)
                {
                    var text = head.ToString().ToUpper();
                    // Repeated headers get numbered suffixes starting at 2. For example, headers
                    // FX, fx, FX become FX, FX_2, FX_3.
                    if (temp.ContainsKey(text))
                    {
                        var cur_index = 2;
                        var changed_text = string.Format($"{text}_{cur_index}");
                        while (temp.ContainsKey(changed_text))
                        {
                            cur_index++;
                            changed_text = string.Format($"{text}_{cur_index}");
                        }

                        temp.Add(changed_text, new List<string>());
                    }
                    else
                    {
                        temp.Add(text, new List<string>());
                    }
                }

                var keys = temp.Keys.ToList();

                foreach (var data_arr in dataJson)
                {
                    for (var i = 0; i < data_arr.Count(); i++)
                    {
                        // Value i of each row goes to the i-th key, so a row must not be longer
                        // than HEAD.
                        var key = keys[i];
                        var val = data_arr[i].ToString();
                        temp[key].Add(val);
                    }
                }

                // Get Param by Key and Set Data
                foreach (var outputKey in keys)
                {
                    // The INDEX column appears in the text table but is not sent to any output.
                    if (outputKey.ToUpper() == "INDEX")
                    {
                        continue;
                    }

                    var dataList = temp[outputKey];
                    // The output is looked up first by the name without spaces and then by the
                    // name as it stands. For example, "MOMENT Y" tries "MOMENTY" first.
                    var outputKeyNoSpace = outputKey.ToUpper().Replace(" ", "");
                    var param = Params.Output.FirstOrDefault(p => p.Name == outputKeyNoSpace);
                    if (param == null)
                    {
                        param = Params.Output.FirstOrDefault(p => p.Name == outputKey);
                    }
                    
                    if (param != null)
                    {
                        try
                        {
                            // Errors while setting a list are ignored, so a failing column does
                            // not stop the others.
                            DA.SetDataList(param.Name, dataList);
                        }
                        catch
                        {
                        }
                    }
                }

                // The text table pads each cell to 20 characters. For example, "FX" is followed by
                // 18 spaces. Longer cells are not cut, so their column shifts to the right.
                for (var i = 0; i < headJson.Count; i++)
                {
                    var text = headJson[i].ToString();
                    sb_head += text;
                    for (var j = 0; j < len - text.Length; j++)
                    {
                        sb_head += " ";
                    }

                    if (sb_head2.Length > 0)
                    {
                        sb_head2 += ",";
                    }

                    // The CSV header joins the original header texts with commas, without the
                    // renamed duplicate suffixes.
                    sb_head2 += text;
                }

                sb.AppendLine(sb_head);
                sb_csv.AppendLine(sb_head2);
                foreach (var data_arr in dataJson)
                {
                    var sb_temp = "";
                    var sb_temp2 = "";
                    for (var i = 0; i < data_arr.Count(); i++)
                    {
                        var text = data_arr[i].ToString();
                        sb_temp += text;
                        for (var j = 0; j < len - text.Length; j++)
                        {
                            sb_temp += " ";
                        }

                        if (sb_temp2.Length > 0)
                        {
                            sb_temp2 += ",";
                        }

                        sb_temp2 += text;
                    }

                    sb.AppendLine(sb_temp);
                    sb_csv.AppendLine(sb_temp2);
                }

                // The padded text goes to the Result Table output, while the CSV copy is stored
                // for the export menu.
                DA.SetData("Result Table", new GH_String(sb.ToString()));
                _resultCsv = sb_csv.ToString();
            }
            else
            {
                DA.SetData(0, new MDataGoo(data));
            }
        }
        
        protected override void AfterSolveInstance()
        {
            // The flag is cleared after every solve, so later recomputes do not read the file
            // again until the next press.
            _buttonPressed = false;
            base.AfterSolveInstance();
            // LogSender is called with Name and InstanceGuid after the base class has finished.
            LogSender.SendLog(Name, InstanceGuid);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            base.RegisterOutputParams(pManager);
            // Result Table comes after the base outputs. UpdateOutputParams treats the first two
            // outputs as fixed, and the column outputs follow them.
            pManager.AddTextParameter("Result Table", "Result Table", "Result Table", GH_ParamAccess.item);
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            base.RegisterInputParams(pManager);
            // Any change to the inputs triggers a rebuild of the column outputs.
            Params.ParameterChanged += Params_ParameterChanged;
        }

        private void Params_ParameterChanged(object sender, GH_ParamServerEventArgs e)
        {
            UpdateOutputParams();
        }

        private void UpdateOutputParams()
        {
            // Locked components keep their current outputs.
            if (Locked)
            {
                return;
            }
            
            var componentsIndex = GetInputParamIndexByKey("COMPONENTS");
            if (componentsIndex < 0)
            {
                return;
            }

            var componentsParam = Params.Input[componentsIndex];
            // CollectData pulls the current COMPONENTS values outside a solve, so the output names
            // can be read from VolatileData.
            componentsParam.CollectData();

            var dataEnumerator = componentsParam.VolatileData.AllData(false);
            var keys = new List<string>();
            foreach (var goo in dataEnumerator)
            {
                var key = goo.ToString();
                if (!string.IsNullOrEmpty(key))
                {
                    keys.Add(key);
                }
            }
            
            // If no names arrive and the input is optional, the default COMPONENTS value is taken
            // from a fresh MData that has gone through AddUserParameter.
            if (keys.Count == 0 && componentsParam.Optional)
            {
                var data = new MData(Data, InstanceGuid, Name);
                AddUserParameter(data);
                keys = data.GetValue("COMPONENTS") as List<string>;
            }

            var paramNames = Params.Output
                .Select(p => p.Name)
                .ToList();

            // The first two output names are removed from the list, so only the column outputs are
            // unregistered.
            for (var j = 0; j < 2; j++)
            {
                paramNames.RemoveAt(0);
            }

            foreach (var paramName in paramNames)
            {
                var param = Params.Output[Params.IndexOfOutputParam(paramName)];
                Params.UnregisterOutputParameter(param, true);
            }

            foreach (var key in keys)
            {
                // The name is upper-cased to match the upper-cased components in SolveInstance,
                // and the nickname keeps the original spelling and cannot be edited.
                var param = new Param_String()
                {
                    Name = key.ToUpper(),
                    NickName = key,
                    MutableNickName = false,
                    Access = GH_ParamAccess.list
                };
                
                Params.RegisterOutputParam(param);
            }

            // Notifies Grasshopper once after all outputs have been removed and re-added.
            Params.OnParametersChanged();
        }

        /// <summary>
        /// Users cannot add or remove parameters from the canvas, so outputs change only through
        /// UpdateOutputParams.
        /// </summary>
        public bool CanInsertParameter(GH_ParameterSide side, int index)
        {
            return false;
        }

        public bool CanRemoveParameter(GH_ParameterSide side, int index)
        {
            return false;
        }

        public IGH_Param CreateParameter(GH_ParameterSide side, int index)
        {
            return null;
        }

        public bool DestroyParameter(GH_ParameterSide side, int index)
        {
            return false;
        }

        public void VariableParameterMaintenance()
        {
        }

        protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
        {
            // Adds a context-menu item that saves the CSV from the last solve.
            Menu_AppendItem(menu, "Export as CSV", ExportAsCSV);
        }

        private void ExportAsCSV(object sender, EventArgs e)
        {
            // There is nothing to save until a solve has produced a table.
            if (_resultCsv == null)
            {
                return;
            }

            var dialog = new SaveFileDialog();
            dialog.Filter = "CSV|*.csv";
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            var path = dialog.FileName;
            if (path != null)
            {
                try
                {
                    // Environment variables in the chosen path are expanded, and a missing
                    // directory is created before the file is written.
                    path = Environment.ExpandEnvironmentVariables(path);
                    var fileInfo = new FileInfo(path);
                    if (!fileInfo.Directory.Exists)
                    {
                        fileInfo.Directory.Create();
                    }

                    var sw = new StreamWriter(path);
                    sw.Write(_resultCsv);
                    sw.Close();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
    }
}
