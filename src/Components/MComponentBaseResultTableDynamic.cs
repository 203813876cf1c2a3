/*
 * Base for result-table components whose output parameters follow a table type chosen by the
 * subclass. Each solve reads the inputs into MData, adds a timestamped export path, and builds the
 * data. It then checks that the outputs number two plus the table's columns; if not, it defers a
 * rebuild and a re-solve. Once the layout matches, it signals an update and, if the JSON result
 * file exists, emits the parsed object, one string list per column routed by parameter name, a
 * fixed-width text table, and a cached CSV that the "Export as CSV" menu item saves.
 */
using GrasshopperNorbeviaLink.Base;
using Grasshopper.Kernel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GrasshopperNorbeviaLink.Components
{
    public abstract class MComponentBaseResultTableDynamic : MComponentBase3
    {
        /// <summary>
        /// Reset to null at the start of every solve and set only after a result file is parsed, so
        /// export does nothing until a result exists.
        /// </summary>
        private string _resultCsv; // 結果表のCSVデータを保持する変数

        // 継承先で実装が必要な抽象メソッド
        protected abstract void AddUserParameterForTableType(MData data);
        /// <summary>
        /// Read both in SolveInstance and in UpdateOutputParams; an empty value stops any output
        /// rebuild.
        /// </summary>
        protected abstract string GetTableTypeValue();
        /// <summary>
        /// Each returned name becomes one output parameter after the two fixed ones.
        /// </summary>
        protected abstract List<string> GetOutputColumnsForTableType(string tableType);

        public MComponentBaseResultTableDynamic(string name, string nickname, string description, string category, string subCategory)
            : base(name, nickname, description, category, subCategory)
        {
        }

        protected override void AddUserParameter(MData data)
        {
            // A new path is built on every call, so each solve targets a different file under the
            // app's RESULTTABLE folder, named by the current timestamp.
            string timestamp = DateTime.Now.ToString("yyyyMMddhhmmsss");
            string export_file = System.IO.Path.Combine(AppUtil.GetAppPath(), "RESULTTABLE", timestamp + ".json");
            data.AddParameter(new MParameter(MParameterInputType.Text, "EXPORT_PATH", "", "", null, GH_ParamAccess.item) { Value = export_file });

            // OPT_CS is added as true only when the built data has a STAGE_STEP value.
            if (data.GetValue("STAGE_STEP") != null)
            {
                data.AddParameter(new MParameter(MParameterInputType.Bool, "OPT_CS", "", "", null, GH_ParamAccess.item) { Value = true });
            }

            // サブクラスで実装されたメソッドを呼び出す
            AddUserParameterForTableType(data);
        }

        protected override void SolveInstance(Grasshopper.Kernel.IGH_DataAccess DA)
        {
            // Clearing first keeps a previous result from being exported when this solve returns
            // early or finds no file.
            _resultCsv = null; // 計算前にクリア

            MData data = new MData(this.Data, this.InstanceGuid, this.Name);

            foreach (MParameter parameter in data.GetParameterList())
            {
                GetData(DA, parameter);
            }
            // Added after the inputs are copied in and before Build, so EXPORT_PATH can be read
            // from the built data just below.
            AddUserParameter(data);
            data.Build();
            string filePath = data.GetValue("EXPORT_PATH") as string;

            // OutputのParam数が異なれば、Paramを更新して次に進む
            string currentTableType = GetTableTypeValue();
            List<string> expectedOutputColumns = GetOutputColumnsForTableType(currentTableType);
            // For example, a table type with three columns needs 5 outputs: Result Json at 0,
            // Result Table at 1, then the three columns.
            int expectedParamCount = 2 + expectedOutputColumns.Count; // "Result Json" + "Result Table" + 各カラム

            if (Params.Output.Count != expectedParamCount)
            {
                // Output parameters are not changed during a running solution, so the rebuild is
                // deferred by 10 ms and the component is then expired to solve again with the new
                // layout.
                this.OnPingDocument().ScheduleSolution(10, doc =>
                {
                    UpdateOutputParams();
                    ExpireSolution(true);
                });
                // Leaves every output unset on this pass.
                return; // OutputParamsがまだ正しくないので、ここで処理を中断
            }

            // [1] 描画更新信号を投げる
            data.Update(this.InstanceGuid, DA.Iteration);

            // [2] ファイルが存在するか確認
            if (System.IO.File.Exists(filePath))
            {
                // Reached only when the export file exists; otherwise output 0 gets the input data
                // instead.
                System.IO.StreamReader sr = new System.IO.StreamReader(filePath);
                string fileData = sr.ReadToEnd();
                sr.Close();
                JObject jsonObject = JObject.Parse(fileData);
                // The root is a wrapper whose first property holds the table, e.g. {"x": {"HEAD":
                // [...], "DATA": [[...], ...]}}; only that inner object is used.
                jsonObject = (jsonObject.First as JProperty).Value as JObject;

                MData resultData = new MData(this.InstanceGuid, this.Name);
                resultData.JSon = jsonObject;
                DA.SetData(0, new MDataGoo(resultData)); // 0番目は "Result Json"

                JArray headArray = jsonObject["HEAD"] as JArray;
                JArray datasArray = jsonObject["DATA"] as JArray;

                Dictionary<string, List<string>> resultDictionary = new Dictionary<string, List<string>>();
                StringBuilder resultTable = new StringBuilder();
                StringBuilder resultRaw = new StringBuilder();

                // Width of each padded cell in the text table: "Elem" (4 characters) gets 16
                // trailing spaces, while a value of 20 or more characters gets none, so longer
                // cells shift the columns after them.
                int singleDataLength = 20;
                string result = "";
                string resultRaw_2 = "";

                foreach (JToken head in headArray)
                {
                    // Keys are upper-cased, so two headers that differ only in case make
                    // Dictionary.Add throw.
                    resultDictionary.Add(head.ToString().ToUpper(), new List<string>());
                }

                List<string> headList = resultDictionary.Keys.ToList();

                // Each DATA row is split by position: cell i goes to the list of header i, so rows
                // must follow HEAD's column order.
                foreach (JArray data_extracted in datasArray)
                {
                    for (int i = 0; i < data_extracted.Count; i++)
                    {
                        string trimmedString_key = headList[i];
                        string trimmedString = data_extracted[i].ToString();

                        resultDictionary[trimmedString_key].Add(trimmedString);
                    }
                }

                // DA.SetDataList へのマッピングを動的にする
                // JSONから取得した列名（大文字）とGrasshopperのParam名（大文字）を対応させる
                // Result Json (Index 0) と Result Table (Index 1) はスキップし、2番目以降のParamが対象
                foreach (string key_p in headList)
                {
                    // Output names are registered upper-cased in UpdateOutputParams, so this name
                    // finds its output by exact match.
                    string param_var = key_p.ToUpper(); // 出力値の出力先Param名
                    if (param_var == "INDEX")
                    {
                        // INDEX values still appear in the text table and the CSV, but no output
                        // list receives them.
                        continue; // INDEX列はDA.SetDataListの対象外とする
                    }

                    List<string> data_list = resultDictionary[key_p];
                    DA.SetDataList(param_var, data_list); // Param名で直接設定
                }

                // Builds the header line twice: padded for the text table and comma-joined for the
                // CSV.
                foreach (JToken head in headArray)
                {
                    string trimmedString = head.ToString();

                    result += trimmedString;
                    for (int i = 0; i < singleDataLength - trimmedString.Length; i++)
                    {
                        result += " ";
                    }

                    if (resultRaw_2.Length > 0)
                    {
                        resultRaw_2 += ",";
                    }
                    resultRaw_2 += trimmedString;
                }
                resultTable.AppendLine(result);
                resultRaw.AppendLine(resultRaw_2);

                // Each data row is written in the same two forms, one line per row.
                foreach (JArray datas in datasArray)
                {
                    string result_3 = "";
                    string resultRaw_3 = "";

                    for (int i = 0; i < datas.Count; i++)
                    {
                        string data_2 = datas[i].ToString();
                        result_3 += data_2;
                        for (int j = 0; j < singleDataLength - data_2.Length; j++)
                        {
                            result_3 += " ";
                        }

                        if (resultRaw_3.Length > 0)
                        {
                            resultRaw_3 += ",";
                        }
                        resultRaw_3 += data_2;
                    }
                    resultTable.AppendLine(result_3);
                    resultRaw.AppendLine(resultRaw_3);
                }

                // Set by name rather than index; it is the fixed output added in
                // RegisterOutputParams.
                DA.SetData("Result Table", new Grasshopper.Kernel.Types.GH_String(resultTable.ToString()));
                // Cached for ExportAsCSV; values are joined with commas as they are, with no
                // quoting.
                _resultCsv = resultRaw.ToString();
            }
            else
            {
                // まだ計算結果がない場合
                DA.SetData(0, new MDataGoo(data)); // 0番目は "Result Json"
            }
        }

        protected override void AfterSolveInstance()
        {
            base.AfterSolveInstance();
            // Runs after every solve, including passes that returned early to rebuild outputs.
            LogSender.SendLog(this.Name, this.InstanceGuid);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            // Result Table is registered after the base outputs, which gives the fixed pair at
            // indices 0 and 1 that UpdateOutputParams keeps.
            base.RegisterOutputParams(pManager);

            // 新しい標準出力
            pManager.AddTextParameter("Result Table", "Result Table", "Result Table", GH_ParamAccess.item);
        }

        // 継承先ごとにOutput Paramsを変える際にoverrideして使う
        protected virtual void UpdateOutputParams()
        {
            // ロックされている時は更新しない
            if (Locked)
            {
                // A locked component keeps its current outputs, and SolveInstance will keep
                // scheduling while the count is wrong.
                return;
            }

            // 1. 現在のテーブルタイプに対応する新しい構成を取得
            string currentTableType = GetTableTypeValue();
            if (string.IsNullOrEmpty(currentTableType))
            {
                return; // テーブルタイプが未定の場合は何もしない
            }
            List<string> newOutputColumns = GetOutputColumnsForTableType(currentTableType);

            // 2. 現在の既存Params（2番以降）を取得し、新しい構成と比較
            // 既存のOutput ParamsのNameのリスト
            List<string> existingOutputParamNickNames = Params.Output.Skip(2).Select(p => p.Name.ToUpper()).ToList();
            // 新しい構成のOutput ParamsのNameのリスト
            List<string> newOutputParamNickNames = newOutputColumns.Select(c => c.ToUpper()).ToList();

            // 構成が同じであれば何もしない
            if (existingOutputParamNickNames.Count == newOutputParamNickNames.Count &&
                existingOutputParamNickNames.SequenceEqual(newOutputParamNickNames))
            {
                return; // Params構成がすでに正しいので何もしない
            }

            // 3. Paramsの再構築
            // 既存のOutput Paramsの名前を取得（Param 0と1は固定であるべき）
            List<string> currentOutputParamNames = Params.Output.Select(p => p.Name).ToList();

            // 固定Params（Result JsonとResult Table）を保護
            for (int i = 0; i < 2; i++)
            {
                // Removes the first two names so Result Json and Result Table are never
                // unregistered.
                if (currentOutputParamNames.Count > 0)
                {
                    currentOutputParamNames.RemoveAt(0); // 先頭の2つを削除
                }
            }

            // 動的なParamsを削除 (現在のParamsの2番目以降を削除)
            foreach (string paramName in currentOutputParamNames)
            {
                // Looks each output up by name again, because unregistering shifts the indices of
                // the rest.
                var paramToUnregister = this.Params.Output[Params.IndexOfOutputParam(paramName)];
                Params.UnregisterOutputParameter(paramToUnregister, true);
            }

            // 新しいParamsを追加
            foreach (string columnName in newOutputColumns)
            {
                // Name is upper-cased to match the keys SolveInstance passes to SetDataList;
                // NickName keeps the column's own spelling for display.
                var newParam = new Grasshopper.Kernel.Parameters.Param_String
                {
                    Name = columnName.ToUpper(),
                    NickName = columnName,
                    MutableNickName = false,
                    Access = GH_ParamAccess.list
                };
                // Outputs are appended in column order; Params.OnParametersChanged then tells
                // Grasshopper the layout changed.
                Params.RegisterOutputParam(newParam);
            }

            // コンポーネントにParamsが変更されたことを通知
            Params.OnParametersChanged();
        }

        protected override void AppendAdditionalComponentMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // Adds the "Export as CSV" item to the component's context menu.
            GH_DocumentObject.Menu_AppendItem(menu, "Export as CSV", new EventHandler(ExportAsCSV));
        }

        // メニュー項目「Export as CSV」クリック時の処理
        private void ExportAsCSV(object sender, EventArgs e)
        {
            // Nothing to save until a solve has parsed a result file.
            if (_resultCsv == null)
                return;

            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
            sfd.Filter = "CSV|*.csv";
            // Cancelling the dialog leaves the cached CSV unsaved.
            if (sfd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            string fpath = sfd.FileName;
            if (fpath != null)
            {
                try
                {
                    // パス中の環境変数を展開
                    fpath = System.Environment.ExpandEnvironmentVariables(fpath);

                    // 保存先のフォルダーがなければ作成しておく
                    System.IO.FileInfo fInfo = new System.IO.FileInfo(fpath);
                    // Creates the destination folder when it is missing, after environment
                    // variables in the chosen path are expanded.
                    if (!fInfo.Directory.Exists) { fInfo.Directory.Create(); }

                    // Overwrites any existing file at the path with the cached CSV text.
                    System.IO.StreamWriter sw = new System.IO.StreamWriter(fpath);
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
