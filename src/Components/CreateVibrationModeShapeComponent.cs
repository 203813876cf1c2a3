using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateVibrationModeShapeComponent : MComponentBaseResultTable
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.senary;
        public override GH_Exposure ExposureGen => GH_Exposure.senary;
        public override Guid ComponentGuid => new Guid("56494252-4154-494F-4E4D-4F4445534850");

        // Track current OUTPUT_MODE to detect changes
        private string _currentOutputMode = "EIGENVECTOR";

        public CreateVibrationModeShapeComponent()
            : base("Vibration Mode Shape", "Vibration Mode Shape", "Vibration Mode Shape", "Norbevia", "Results")
        {
        }
        protected override Bitmap Icon => Properties.Resources.ico24_results_tables_vibrationmodeshape_2;

        protected override void InitializeData(MData data)
        {
            data.Name = "Vibration Mode Shape";
            data.APIKEY = "POST/TABLE";
            data.AddParameter(MParameterInputType.Text, "TABLE_TYPE", "Table Type", "Table Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "TABLE\\VIBRATION_MODE_TABLE_NAME", "", null);
            data.AddParameter(MParameterInputType.Text, "TABLE_NAME", "Table Name", "Table Name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            data.AddParameter(MParameterInputType.Text, "OUTPUT_MODE_EIGEN", "Output Mode", "Output Mode", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "TABLE\\OUTPUT_MODE_EIGEN", "TABLE_TYPE=EIGENVALUEMODE", null);
            data.AddParameter(MParameterInputType.Text, "COMPONENTS", "Components of Result Table", "Components of Result Table", "", GH_ParamAccess.list, RequireOptionEnum.Fixed, null, "", "", null);
            data.AddParameter(MParameterInputType.Text, "ELEM_INPUT", "Node No. Input", "Node No. Input", "", GH_ParamAccess.list, RequireOptionEnum.Required, null, "", "", null);
            data.AddParameter(MParameterInputType.Text, "MODES", "Mode Names", "Mode Names (e.g. Mode1, Mode2)", "", GH_ParamAccess.list, RequireOptionEnum.Required, null, "", "", null);
            data.AddParameter(MParameterInputType.Data, "OPTION", "Option", "Option", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);
            data.Output = new MParameter(MParameterInputType.Data, "VibrationModeShape", "Vibration Mode Shape", "Vibration Mode Shape", "Vibration Mode Shape", GH_ParamAccess.item, RequireOptionEnum.Required, null);

        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            base.RegisterOutputParams(pManager);
            List<string> parameterList = new List<string>();
            parameterList.Add("Index");
            parameterList.Add("Node");
            parameterList.Add("Mode");
            parameterList.Add("UX");
            parameterList.Add("UY");
            parameterList.Add("UZ");
            parameterList.Add("RX");
            parameterList.Add("RY");
            parameterList.Add("RZ");

            foreach (string paramName in parameterList)
            {
                pManager.AddTextParameter(paramName.ToUpper(), paramName, paramName, GH_ParamAccess.list);
            }
        }

        protected override void AddUserParameter(MData data)
        {
            // Get the current OUTPUT_MODE value
            // For PARTICIPATION_VECTOR, we need to use TABLE_TYPE because there's no OUTPUT_MODE for participation
            string tableType = data.GetValue("TABLE_TYPE") as string;
            string outputModeEigen = data.GetValue("OUTPUT_MODE_EIGEN") as string;
            string outputMode;
            
            // PARTICIPATIONVECTORMODE ignores OUTPUT_MODE_EIGEN, so a stale eigen selection cannot
            // change its columns.
            if (tableType == "PARTICIPATIONVECTORMODE")
            {
                // Participation vector has fixed output format
                outputMode = "PARTICIPATION_VECTOR";
            }
            else
            {
                // Null or empty falls back to EIGENVECTOR, which is also the field's starting
                // value. So a fresh component on the default mode never schedules a rebuild.
                outputMode = !string.IsNullOrEmpty(outputModeEigen) ? outputModeEigen : "EIGENVECTOR";
            }

            // Update output parameters if OUTPUT_MODE changed
            if (outputMode != _currentOutputMode)
            {
                _currentOutputMode = outputMode;
                // The output parameters are not rebuilt during this solve, because the component's
                // own parameters are changed here. The rebuild is scheduled 5 ms later and then
                // expires the solution, which runs SolveInstance again with the new outputs.
                OnPingDocument()?.ScheduleSolution(5, doc => UpdateOutputParamsForOutputMode(outputMode));
            }
            
            // Remove OUTPUT_MODE_EIGEN regardless of table type (it's only for user input)
            data.RemoveParameter("OUTPUT_MODE_EIGEN");
            
            // For EIGENVALUEMODE, OUTPUT_MODE must be passed to API to specify which result table to return
            // For PARTICIPATIONVECTORMODE and other types, OUTPUT_MODE is not a valid API parameter
            if (tableType == "EIGENVALUEMODE")
            {
                // Create the OUTPUT_MODE parameter with the actual value
                MParameter outputModeParam = new MParameter(MParameterInputType.Text, "OUTPUT_MODE", "Output Mode", "Output Mode", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, null);
                outputModeParam.Value = outputMode;
                data.AddParameter(outputModeParam);
            }

            // Check if COMPONENTS parameter exists and is empty, set default if needed
            var componentsParam = data.GetParameterList().FirstOrDefault(x => x.Key == "COMPONENTS");
            // The default is applied only when the value is null. An empty list supplied by the
            // user is passed on unchanged.
            if (componentsParam != null && componentsParam.Value == null)
            {
                // Set default columns
                List<string> defaultComponents = new List<string>();
                
                // Default to eigenvector mode components (this is the default OUTPUT_MODE)
                defaultComponents.Add("Node");//Name of the column
                defaultComponents.Add("Mode");
                defaultComponents.Add("UX");
                defaultComponents.Add("UY");
                defaultComponents.Add("UZ");
                defaultComponents.Add("RX");
                defaultComponents.Add("RY");
                defaultComponents.Add("RZ");
                
                componentsParam.Value = defaultComponents;               
            }

            // Handle ELEM_INPUT - convert single element range format
            var elemInputParam = data.GetParameterList().FirstOrDefault(x => x.Key == "ELEM_INPUT");
            // ELEM_INPUT is always replaced by one or more of TO, KEYS or STRUCTURE_GROUP_NAME.
            // Input that parses to none of these, such as "1,2,3" or "a,b", drops the node filter
            // entirely.
            if (elemInputParam != null && elemInputParam.Value != null)
            {
                // This API command is independent of other commands, so remove the original one
                data.RemoveParameter("ELEM_INPUT");
                
                List<int> numbers = new List<int>();
                string groupName = null; // For STRUCTURE_GROUP_NAME
                
                // Process each element input
                if (elemInputParam.Value is IList elemList)
                {
                    foreach (var elem in elemList)
                    {
                        if (elem != null)
                        {
                            string elemStr = elem.ToString().Trim();
                            
                            // Check if single string contains comma (range format "1, 5")
                            if (elemList.Count == 1 && elemStr.Contains(","))
                            {
                                // Split by comma for range format
                                string[] parts = elemStr.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                if (parts.Length == 2)
                                {
                                    int num1, num2;
                                    if (int.TryParse(parts[0].Trim(), out num1) && int.TryParse(parts[1].Trim(), out num2))
                                    {
                                        string num1Str = parts[0].Trim();
                                        string num2Str = parts[1].Trim();
                                        MParameter rangeParam = new MParameter(MParameterInputType.Text, "TO", "Node Range", "Node Range", "NODE_ELEMS\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, null);
                                        rangeParam.Value = num1Str + " to " + num2Str;
                                        data.AddParameter(rangeParam);
                                        // Once a range is added, the loop stops. Without the
                                        // break, the same string would also be tried as a number
                                        // or a name.
                                        break;
                                    }
                                }
                            }
                            
                            // Check if it's a number (will create KEYS parameter)
                            int num;
                            // When the range branch does not apply, the item falls through here.
                            // Numbers collect into KEYS, and only the first non-numeric item
                            // becomes the group name. So ["1","2","G"] gives KEYS [1,2] and a name
                            // of G.
                            if (int.TryParse(elemStr, out num))
                            {
                                numbers.Add(num);
                            }
                            else
                            {
                                // It's a name (will create STRUCTURE_GROUP_NAME parameter)
                                // Only take the first text/name
                                if (groupName == null)
                                {
                                    groupName = elemStr;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Single item, check for comma
                    string singleStr = elemInputParam.Value.ToString().Trim();
                    // In the single-value path a comma string that is not exactly two integers
                    // adds nothing, and the filter is dropped.
                    if (singleStr.Contains(","))
                    {
                        string[] parts = singleStr.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (parts.Length == 2)
                        {
                            int num1, num2;
                            if (int.TryParse(parts[0].Trim(), out num1) && int.TryParse(parts[1].Trim(), out num2))
                            {
                                string num1Str = parts[0].Trim();
                                string num2Str = parts[1].Trim();
                                MParameter rangeParam = new MParameter(MParameterInputType.Text, "TO", "Node Range", "Node Range", "NODE_ELEMS\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, null);
                                rangeParam.Value = num1Str + " to " + num2Str;
                                data.AddParameter(rangeParam);
                            }
                        }
                    }
                    else
                    {
                        int num;
                        if (int.TryParse(singleStr, out num))
                        {
                            numbers.Add(num);
                        }
                        else
                        {
                            // It's a name
                            groupName = singleStr;
                        }
                    }
                }
                
                // Add KEYS parameter if we have numbers
                if (numbers.Count > 0)
                {
                    MParameter keysParam = new MParameter(MParameterInputType.Int, "KEYS", "Node Keys", "Node Keys", "NODE_ELEMS\\", GH_ParamAccess.list, RequireOptionEnum.Fixed, null);
                    keysParam.Value = numbers;
                    data.AddParameter(keysParam);
                }
                
                // Add STRUCTURE_GROUP_NAME parameter if we have a name
                if (!string.IsNullOrEmpty(groupName))
                {
                    MParameter nameParam = new MParameter(MParameterInputType.Text, "STRUCTURE_GROUP_NAME", "Structure Group Name", "Structure Group Name", "NODE_ELEMS\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, null);
                    nameParam.Value = groupName;
                    data.AddParameter(nameParam);
                }
            }

            base.AddUserParameter(data);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Copying parent's SolveInstance logic
            _resultCsv = null;
            MData md = new MData(Data, InstanceGuid, Name);

            // Get data from Grasshopper inputs
            foreach (MParameter mParam in md.GetParameterList())
            {
                GetData(DA, mParam);
            }

            // Add user parameters (e.g., COMPONENT)
            AddUserParameter(md);

            // Build the data
            md.Build();

            // Get EXPORT_PATH for existence check
            string exportPath = md.GetValue("EXPORT_PATH") as string;

            // Until the button is pressed, only the request data is output and the export file is
            // not read.
            if (!ButtonPressed)
            {
                DA.SetData(0, new MDataGoo(md));
                return;
            }

            // Update runs before the file check, so the export read below follows this request.
            md.Update(InstanceGuid, DA.Iteration);

            // Check file existence with retry mechanism
            // API returns dummy files (269 bytes) until analysis actually runs
            // When analysis is done, the output table file has real content
            if (File.Exists(exportPath))
            {
                
                int maxRetries = 5;
                int retryDelayMs = 200;
                bool dataRead = false;
                JObject jsonData = null;
                JArray head = null;
                JArray data = null;
                
                // Per API documentation: Each result table is returned as a separate component
                // If multiple result tables are requested, multiple components are created
                // Our component handles one result table at a time, as specified in the API request
                for (int retryAttempt = 0; retryAttempt < maxRetries; retryAttempt++)
                {
                    try
                    {
                        FileInfo fileInfo = new FileInfo(exportPath);
                        
                        // Check if file has real content (not just a dummy 269 byte response)
                        if (fileInfo.Length > 50)
                        {
                            // File exists and has real content - try to read it
                            StreamReader sr = new StreamReader(exportPath);
                            string exportPathData = sr.ReadToEnd();
                            sr.Close();
                            
                            // Parse JSON response
                            jsonData = JObject.Parse(exportPathData);
                            // Get the data object (first property, e.g., "vibrationModeShapeTableData")
                            jsonData = (JObject)((JProperty)jsonData.First).Value;
                            head = jsonData["HEAD"] as JArray;
                            data = jsonData["DATA"] as JArray;
                            
                            // An empty DATA array is accepted. Only a missing HEAD or DATA, or an
                            // empty HEAD, counts as not ready.
                            if (head != null && data != null && head.Count > 0)
                            {
                                // Sort data by Mode column to ensure results are grouped by mode
                                data = SortResultData(head, data);
                                dataRead = true;
                                break; // Successfully read the file
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // File might be locked or partially written - wait and retry
                    }
                    
                    // Wait before retrying
                    if (retryAttempt < maxRetries - 1)
                    {
                        System.Threading.Thread.Sleep(retryDelayMs);
                    }
                }
                
                if (!dataRead)
                {
                    AddRuntimeMessage(
                     GH_RuntimeMessageLevel.Error,
                     "Failed to read result file. API may not have completed or returned empty result."
                    );
                    DA.SetData(0, new MDataGoo(md));
                    return;
                }
                
                // Convert parsed JSON to MData and OutputParam_Json
                MData resultMData = new MData(InstanceGuid, Name);
                resultMData.JSon = jsonData;
                // Output 0 carries the whole parsed payload, including all sub-tables, not just
                // the filtered rows.
                DA.SetData(0, new MDataGoo(resultMData));
                
                // Per API documentation: Each result table is returned as a separate component
                // Since we request one result table per API call, we only have one result table here
                // All rows in this result table belong to the same result table type
                
                // Filter data based on OUTPUT_MODE
                JArray filteredHead = head;
                JArray filteredData = data;
                
                // For eigenvalue analysis, data structure is different (Sub-tables)
                // Check for SUB-TABLES in the JSON (Associative array - per API documentation)
                if (_currentOutputMode != "EIGENVECTOR" && _currentOutputMode != "PARTICIPATION_VECTOR")
                {
                    var subTables = jsonData["SUB_TABLES"] as JArray;
                    // If SUB_TABLES is missing, the top-level HEAD and DATA are kept, so the
                    // columns requested below may not exist and their outputs stay empty.
                    if (subTables != null)
                    {
                        // Special handling for MODAL_PARTICIPATION_MASSES: combine first and second tables
                        if (_currentOutputMode == "MODAL_PARTICIPATION_MASSES")
                        {
                            // Find first and second MODAL PARTICIPATION MASSES subtables
                            JArray firstHead = null;
                            JArray firstData = null;
                            JArray secondHead = null;
                            JArray secondData = null;
                            
                            foreach (JToken subTable in subTables)
                            {
                                JProperty subTableProp = ((JObject)subTable).Properties().FirstOrDefault();
                                if (subTableProp != null)
                                {
                                    // Sub-tables are matched by name substring, using the "(1)"
                                    // and "(2)" markers. If several match, the last one wins.
                                    if (subTableProp.Name.Contains("MODAL PARTICIPATION MASSES") && subTableProp.Name.Contains("(1)"))
                                    {
                                        var subTableData = subTableProp.Value as JObject;
                                        if (subTableData != null)
                                        {
                                            firstHead = subTableData["HEAD"] as JArray;
                                            firstData = subTableData["DATA"] as JArray;
                                        }
                                    }
                                    else if (subTableProp.Name.Contains("MODAL PARTICIPATION MASSES") && subTableProp.Name.Contains("(2)"))
                                    {
                                        var subTableData = subTableProp.Value as JObject;
                                        if (subTableData != null)
                                        {
                                            secondHead = subTableData["HEAD"] as JArray;
                                            secondData = subTableData["DATA"] as JArray;
                                        }
                                    }
                                }
                            }
                            
                            // Combine HEAD lists (first table comes first, then second table without MODENO)
                            if (firstHead != null && secondHead != null && firstData != null && secondData != null)
                            {
                                JArray combinedHead = new JArray();
                                
                                // Add first table HEAD
                                foreach (JToken item in firstHead)
                                {
                                    combinedHead.Add(item);
                                }
                                
                                // Add second table HEAD, but skip MODENO/MODE column (first column)
                                // We'll verify by checking the column name or assuming it's first
                                foreach (JToken item in secondHead)
                                {
                                    string colName = item.ToString();
                                    // Skip MODENO/MODE column from second table
                                    if (colName.ToUpper() != "MODENO")
                                    {
                                        combinedHead.Add(item);
                                    }
                                }
                                
                                filteredHead = combinedHead;
                                
                                // Combine DATA rows: merge by MODENO/MODE
                                // First table DATA rows should be complete, second table DATA rows should be merged
                                JArray combinedData = new JArray();
                                
                                // Determine which column index represents MODENO/MODE in each table
                                // First column is typically MODENO/MODE, but VIBRATION MODE SHAPE might use "Index"
                                // Check column names: "MODENO", "MODE", or "Index" (from VIBRATION MODE SHAPE conversion)
                                
                                // Debug: Log first few first table rows BEFORE combination
                                System.Diagnostics.Debug.WriteLine($"[VibrationModeShape] First table DATA rows count: {firstData.Count}");
                                for (int i = 0; i < Math.Min(5, firstData.Count); i++)
                                {
                                    var row = firstData[i] as JArray;
                                    if (row != null)
                                    {
                                        string rowStr = firstData[i].ToString();
                                        System.Diagnostics.Debug.WriteLine($"[VibrationModeShape] First table row {i} BEFORE combination: [{rowStr}]");
                                    }
                                }
                                
                                // Debug: Log first few second table rows BEFORE combination
                                System.Diagnostics.Debug.WriteLine($"[VibrationModeShape] Second table DATA rows count: {secondData.Count}");
                                for (int i = 0; i < Math.Min(5, secondData.Count); i++)
                                {
                                    var row = secondData[i] as JArray;
                                    if (row != null)
                                    {
                                        string rowStr = secondData[i].ToString();
                                        System.Diagnostics.Debug.WriteLine($"[VibrationModeShape] Second table row {i} BEFORE combination: [{rowStr}]");
                                    }
                                }
                                
                                // If no mode-like header is found, both indexes stay 0 and the
                                // first column is used as the join key.
                                int firstTableModeIndex = 0;
                                int secondTableModeIndex = 0;
                                
                                for (int i = 0; i < firstHead.Count; i++)
                                {
                                    string colName = firstHead[i].ToString().ToUpper();
                                    if (colName == "MODENO" || colName == "MODE" || colName == "INDEX")
                                    {
                                        firstTableModeIndex = i;
                                        break;
                                    }
                                }
                                
                                for (int i = 0; i < secondHead.Count; i++)
                                {
                                    string colName = secondHead[i].ToString().ToUpper();
                                    if (colName == "MODENO" || colName == "MODE" || colName == "INDEX")
                                    {
                                        secondTableModeIndex = i;
                                        break;
                                    }
                                }
                                
                                System.Diagnostics.Debug.WriteLine($"[VibrationModeShape] First table MODE index: {firstTableModeIndex}, Second table MODE index: {secondTableModeIndex}");
                                
                                // Create dictionary: MODENO -> second table row data (excluding MODENO column)
                                System.Collections.Generic.Dictionary<string, JArray> secondTableDict = new System.Collections.Generic.Dictionary<string, JArray>();
                                // Keys are the raw cell text, so "1" and "1.0" do not match. For
                                // duplicate mode numbers, the last row wins.
                                foreach (JArray row in secondData)
                                {
                                    string modeNo = row[secondTableModeIndex].ToString();
                                    secondTableDict[modeNo] = row;
                                }
                                
                                // For each row in first table, find matching row in second table and combine
                                // Track MODENO values for debugging
                                List<string> firstTableModeNos = new List<string>();
                                List<string> combinedModeNos = new List<string>();
                                
                                foreach (JArray firstRow in firstData)
                                {
                                    JArray combinedRow = new JArray();
                                    
                                    // Add first table row data first
                                    foreach (JToken item in firstRow)
                                    {
                                        combinedRow.Add(item);
                                    }
                                    
                                    // Find matching second table row
                                    // IMPORTANT: Both tables might use "Index" instead of "MODENO", but they should still match
                                    string modeNo = firstRow[firstTableModeIndex].ToString();
                                    firstTableModeNos.Add(modeNo);
                                    
                                    // Try exact match first
                                    JArray secondRow;
                                    // Each merged row is the full first-table row followed by the
                                    // second-table row minus its mode cell. Example: 13 + 13 gives
                                    // 25 cells when both have 13 columns.
                                    if (secondTableDict.TryGetValue(modeNo, out secondRow))
                                    {
                                        // Debug: Log MODENO matching for first few rows
                                        if (combinedData.Count < 5)
                                        {
                                            System.Diagnostics.Debug.WriteLine($"[VibrationModeShape] Combining rows for MODENO {modeNo}:");
                                            System.Diagnostics.Debug.WriteLine($"  First table: First={firstRow[0]}, Last={firstRow[firstRow.Count-1]}");
                                            System.Diagnostics.Debug.WriteLine($"  Second table: First={secondRow[0]}, At index {secondTableModeIndex}={secondRow[secondTableModeIndex]}, Last={secondRow[secondRow.Count-1]}");
                                        }
                                        
                                        // Verify the matching table's MODENO matches (should be the same)
                                        string matchingModeNo = secondRow[secondTableModeIndex].ToString();
                                        // This always holds, since the dictionary key was read
                                        // from the same cell.
                                        if (matchingModeNo == modeNo)
                                        {
                                            // Add second table row data SECOND (excluding MODENO/MODE column at index secondTableModeIndex)
                                            // This preserves first table structure at the start
                                            for (int i = 0; i < secondRow.Count; i++)
                                            {
                                                if (i != secondTableModeIndex) // Skip MODENO column
                                                {
                                                    combinedRow.Add(secondRow[i]);
                                                }
                                                // If i == secondTableModeIndex, skip it (don't add duplicate)
                                            }
                                        }
                                        else
                                        {
                                            // MODENO values don't match - this shouldn't happen if both tables represent the same modes
                                            System.Diagnostics.Debug.WriteLine($"[VibrationModeShape] WARNING: MODENO mismatch - First table: '{modeNo}', Second table lookup: '{matchingModeNo}'");
                                        }
                                    }
                                    else
                                    {
                                        // No matching second table row found
                                        // This could happen if:
                                        // 1. Both tables use "Index" column, but values don't match
                                        // 2. The second table doesn't have a row for this mode
                                        System.Diagnostics.Debug.WriteLine($"[VibrationModeShape] WARNING: No matching second table row found for MODENO '{modeNo}'");
                                        // Add empty values for second table columns to preserve structure
                                        for (int i = 0; i < secondHead.Count; i++)
                                        {
                                            if (i != secondTableModeIndex) // Skip MODENO column
                                            {
                                                combinedRow.Add(""); // Empty value
                                            }
                                        }
                                    }
                                    
                                    combinedData.Add(combinedRow);
                                    combinedModeNos.Add(combinedRow[firstTableModeIndex].ToString());
                                }
                                
                                // Debug: Log first few combined rows
                                System.Diagnostics.Debug.WriteLine($"[VibrationModeShape] Combined DATA rows count: {combinedData.Count}");
                                for (int i = 0; i < Math.Min(5, combinedData.Count); i++)
                                {
                                    var row = combinedData[i] as JArray;
                                    if (row != null)
                                    {
                                        string rowStr = combinedData[i].ToString();
                                        System.Diagnostics.Debug.WriteLine($"[VibrationModeShape] Combined row {i}: [{rowStr}]");
                                    }
                                }
                                
                                // Debug: Compare first and second table values after combination
                                System.Diagnostics.Debug.WriteLine($"[VibrationModeShape] First table third column values: {string.Join(", ", firstData.Take(5).Select(r => r[2]))}");
                                System.Diagnostics.Debug.WriteLine($"[VibrationModeShape] Combined first column values: {string.Join(", ", combinedData.Take(5).Select(r => r[2]))}");
                                
                                filteredData = combinedData;
                            }
                        }
                        else
                        {
                            // For other output modes, find the matching subtable
                            string subTableKey = GetSubTableKeyForOutputMode(_currentOutputMode);
                            
                            foreach (JToken subTable in subTables)
                            {
                                JProperty subTableProp = ((JObject)subTable).Properties().FirstOrDefault();
                                if (subTableProp != null && subTableProp.Name.Contains(subTableKey))
                                {
                                    var subTableData = subTableProp.Value as JObject;
                                    if (subTableData != null)
                                    {
                                        filteredHead = subTableData["HEAD"] as JArray;
                                        filteredData = subTableData["DATA"] as JArray;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                
                // This is reached when a sub-table lacks HEAD or DATA. The method returns without
                // setting the column or Result Table outputs.
                if (filteredHead == null || filteredData == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"Could not find data for OUTPUT_MODE: {_currentOutputMode}");
                    return;
                }
                
                // Get component names for this OUTPUT_MODE
                List<string> outputComponents = GetComponentsForOutputMode(_currentOutputMode);
                
                // Convert to uppercase for matching
                List<string> upperComponentNames = outputComponents.Select(c => c.ToUpper()).ToList();
                
                // Extract data by column names
                // Create mapping: column name (uppercase) -> column index
                Dictionary<string, int> columnMap = new Dictionary<string, int>();
                for (int i = 0; i < filteredHead.Count; i++)
                {
                    string colName = filteredHead[i].ToString().ToUpper();
                    // When header names repeat, the first occurrence wins, so later duplicates
                    // cannot be read by name.
                    if (!columnMap.ContainsKey(colName))
                    {
                        columnMap[colName] = i;
                    }
                }
                
                // Process each column in upperComponentNames
                foreach (string colName in upperComponentNames)
                {
                    int colIndex;
                    if (columnMap.TryGetValue(colName, out colIndex))
                    {
                        // Collect column data
                        List<string> columnData = new List<string>();
                        foreach (JArray rowData in filteredData)
                        {
                            // Short rows just omit the cell. That column's list can then be
                            // shorter than the others, and its items no longer line up by row.
                            if (colIndex < rowData.Count)
                            {
                                // Format mode numbers as integers (remove decimal)
                                string cellValue = rowData[colIndex].ToString();
                                if (colName == "MODENO" || colName == "MODE" || colName == "INDEX")
                                {
                                    // Parse as double and convert to int to remove decimal
                                    double modeValue;
                                    // Mode values are truncated toward zero after an
                                    // invariant-culture parse, so "3.0" becomes "3".
                                    if (double.TryParse(cellValue, NumberStyles.Float, CultureInfo.InvariantCulture, out modeValue))
                                    {
                                        cellValue = ((int)modeValue).ToString();
                                    }
                                }
                                columnData.Add(cellValue);
                            }
                        }
                        
                        // Find matching output parameter (remove spaces for matching)
                        string colNameNoSpace = colName.Replace(" ", "");
                        // Note: output parameters have already been registered
                        // We just need to find the matching parameter and set the data
                        IGH_Param outputParam = Params.Output.FirstOrDefault(p => p.Name == colNameNoSpace);
                        if (outputParam == null)
                        {
                            // Try exact match
                            outputParam = Params.Output.FirstOrDefault(p => p.Name == colName);
                        }

                        if (outputParam != null)
                        {
                            try
                            {
                                // A failure for one column is ignored, and the other columns and
                                // the text table still get set.
                                DA.SetDataList(outputParam.Name, columnData);
                            }
                            catch
                            {
                                // If setting data fails, continue without it
                            }
                        }
                    }
                }
                
                // Build result table string
                System.Text.StringBuilder resultTable = new System.Text.StringBuilder();
                System.Text.StringBuilder resultCsv = new System.Text.StringBuilder();
                // Each cell is padded to 20 characters. Longer values are not truncated, so they
                // push the following columns out of line.
                int columnWidth = 20;
                
                // Build header
                string header = "";
                // The header lists every requested column, but rows include only the columns found
                // in the data. When a column is missing, the rows shift left under the header.
                foreach (string comp in outputComponents)
                {
                    string compUpper = comp.ToUpper();
                    header += compUpper;
                    for (int i = 0; i < columnWidth - compUpper.Length; i++)
                        header += " ";
                }
                resultTable.AppendLine(header);
                resultCsv.AppendLine(string.Join(",", upperComponentNames));
                
                // Build rows
                foreach (JArray rowData in filteredData)
                {
                    string row = "";
                    List<string> csvRow = new List<string>();
                    foreach (string colName in upperComponentNames)
                    {
                        int colIndex;
                        if (columnMap.TryGetValue(colName, out colIndex))
                        {
                            if (colIndex < rowData.Count)
                            {
                                string cellValue = rowData[colIndex].ToString();
                                // Format mode numbers as integers
                                if (colName == "MODENO" || colName == "MODE" || colName == "INDEX")
                                {
                                    double modeValue;
                                    if (double.TryParse(cellValue, NumberStyles.Float, CultureInfo.InvariantCulture, out modeValue))
                                    {
                                        cellValue = ((int)modeValue).ToString();
                                    }
                                }
                                row += cellValue;
                                csvRow.Add(cellValue);
                                for (int i = 0; i < columnWidth - cellValue.Length; i++)
                                    row += " ";
                            }
                        }
                    }
                    resultTable.AppendLine(row);
                    resultCsv.AppendLine(string.Join(",", csvRow));
                }
                
                // The text table is set by name. If no output is named "Result Table", SetData
                // cannot find it.
                DA.SetData("Result Table", new GH_String(resultTable.ToString()));
                _resultCsv = resultCsv.ToString();
            }
            else
            {
                // File might not exist yet - return empty MData
                DA.SetData(0, new MDataGoo(md));
            }
        }

        /// <summary>
        /// The returned strings are matched as substrings of sub-table names, not as exact keys.
        /// </summary>
        private string GetSubTableKeyForOutputMode(string outputMode)
        {
            switch (outputMode)
            {
                case "EIGENVALUE_ANALYSIS": return "EIGENVALUE ANALYSIS";
                case "MODAL_PARTICIPATION_MASSES": return "MODAL PARTICIPATION MASSES";  // Will combine first and second tables
                case "MODAL_PARTICIPATION_FACTOR": return "MODAL PARTICIPATION FACTOR";
                case "MODAL_DIRECTION_FACTOR": return "MODAL DIRECTION FACTOR";
                default: return "";
            }
        }
        
        /// <summary>
        /// These names, upper-cased, become the output parameter names and the column keys matched
        /// against the upper-cased HEAD. They must be spelled as the API's headers are. Unknown
        /// modes fall back to the eigenvector set.
        /// </summary>
        private List<string> GetComponentsForOutputMode(string outputMode)
        {
            List<string> components = new List<string>();
            
            switch (outputMode)
            {
                case "EIGENVALUE_ANALYSIS":
                    // Based on API documentation: Academic structures have 5 columns, other structures have 4
                    // We cannot detect structure type from the response, so include all potential columns
                    components.Add("ModeNo");
                    components.Add("Frequency(rad/sec)");
                    components.Add("Frequency(cycle/sec)");
                    components.Add("Period(sec)");
                    components.Add("Tolerance");
                    break;
                case "EIGENVECTOR":
                    components.Add("Index");
                    components.Add("Node");
                    components.Add("Mode");
                    components.Add("UX");
                    components.Add("UY");
                    components.Add("UZ");
                    components.Add("RX");
                    components.Add("RY");
                    components.Add("RZ");
                    break;
                case "MODAL_PARTICIPATION_MASSES":
                    // Columns from both first and second MODAL PARTICIPATION MASSES tables
                    // First table: ModeNo + percentage and cumulative columns
                    components.Add("ModeNo");
                    components.Add("TRAN-XMASS(%)");
                    components.Add("TRAN-XSUM(%)");
                    components.Add("TRAN-YMASS(%)");
                    components.Add("TRAN-YSUM(%)");
                    components.Add("TRAN-ZMASS(%)");
                    components.Add("TRAN-ZSUM(%)");
                    components.Add("ROTN-XMASS(%)");
                    components.Add("ROTN-XSUM(%)");
                    components.Add("ROTN-YMASS(%)");
                    components.Add("ROTN-YSUM(%)");
                    components.Add("ROTN-ZMASS(%)");
                    components.Add("ROTN-ZSUM(%)");
                    // Second table: mass and cumulative columns (ModeNo is skipped)
                    components.Add("TRAN-XMASS");
                    components.Add("TRAN-XSUM");
                    components.Add("TRAN-YMASS");
                    components.Add("TRAN-YSUM");
                    components.Add("TRAN-ZMASS");
                    components.Add("TRAN-ZSUM");
                    components.Add("ROTN-XMASS");
                    components.Add("ROTN-XSUM");
                    components.Add("ROTN-YMASS");
                    components.Add("ROTN-YSUM");
                    components.Add("ROTN-ZMASS");
                    components.Add("ROTN-ZSUM");
                    break;
                case "MODAL_PARTICIPATION_FACTOR":
                case "MODAL_DIRECTION_FACTOR":
                    components.Add("ModeNo");
                    components.Add("TRAN-XValue");
                    components.Add("TRAN-YValue");
                    components.Add("TRAN-ZValue");
                    components.Add("ROTN-XValue");
                    components.Add("ROTN-YValue");
                    components.Add("ROTN-ZValue");
                    break;
                case "PARTICIPATION_VECTOR":
                    // Same as EIGENVECTOR: Index, Node, Mode, UX, UY, UZ, RX, RY, RZ
                    components.Add("Index");
                    components.Add("Node");
                    components.Add("Mode");
                    components.Add("UX");
                    components.Add("UY");
                    components.Add("UZ");
                    components.Add("RX");
                    components.Add("RY");
                    components.Add("RZ");
                    break;
                default:
                    components.Add("Index");
                    components.Add("Node");
                    components.Add("Mode");
                    components.Add("UX");
                    components.Add("UY");
                    components.Add("UZ");
                    components.Add("RX");
                    components.Add("RY");
                    components.Add("RZ");
                    break;
            }
            
            return components;
        }
        
        /// <summary>
        /// Dynamically update output parameters when OUTPUT_MODE changes
        /// This runs as a scheduled solution callback to avoid blocking
        /// </summary>
        private void UpdateOutputParamsForOutputMode(string outputMode)
        {
            // A null or empty mode is ignored. This method is also used as a scheduled callback,
            // so it does nothing while the component is locked.
            if (Locked || string.IsNullOrEmpty(outputMode)) return;
            
            // Get new component list
            List<string> newComponents = GetComponentsForOutputMode(outputMode);
            
            // Get current output parameters (skip first 2: Inspector and Json)
            // Check if they match
            List<string> currentParams = Params.Output.Skip(2).Select(p => p.Name).ToList();
            List<string> newParamsUpper = newComponents.Select(c => c.ToUpper()).ToList();
            
            // Only update if different
            if (currentParams.SequenceEqual(newParamsUpper)) return;
            
            // Remove old output parameters (skip first 2: Inspector and Json)
            foreach (var param in Params.Output.Skip(2).ToList())
            {
                // Unregistering with true also isolates the parameter, so wires to the removed
                // outputs are lost even if the same names return.
                Params.UnregisterOutputParameter(param, true);
            }
            
            // Add new output parameters
            foreach (string comp in newComponents)
            {
                var outParam = new Param_String
                {
                    Name = comp.ToUpper(),
                    NickName = comp,
                    MutableNickName = false,
                    Access = GH_ParamAccess.list
                };
                Params.RegisterOutputParam(outParam);
            }
            
            // Update UI
            Params.OnParametersChanged();
            // Expiring with recompute runs the solve again under the new outputs, which this
            // scheduled callback cannot do itself.
            ExpireSolution(true);
        }
        
        /// <summary>
        /// Sort result data by Mode column to ensure results are grouped by mode
        /// This is important for Modal Response Spectrum analysis results
        /// </summary>
        protected override JArray SortResultData(JArray comps, JArray datas)
        {
            // Find Mode column index (case-insensitive match on "Mode")
            int modeIndex = -1;
            for (int i = 0; i < comps.Count; i++)
            {
                string colName = comps[i].ToString();
                // Only a column named exactly "Mode", in any case, is used. ModeNo tables are
                // returned unsorted.
                if (colName.Equals("Mode", StringComparison.OrdinalIgnoreCase))
                {
                    modeIndex = i;
                    break;
                }
            }
            
            // If Mode column not found or no rows, return as-is
            if (modeIndex < 0 || datas.Count == 0)
            {
                return datas;
            }
            
            // Extract unique mode values while preserving API response order
            // We want to preserve the original order in which modes appear, not sort alphabetically
            // Use List instead of HashSet to preserve insertion order
            List<string> modeOrder = new List<string>();
            foreach (JToken row in datas)
            {
                // Each row is cast to JArray and indexed, so a non-array row or a row shorter than
                // modeIndex throws. Inside the read loop this counts as a failed attempt.
                string modeValue = ((JArray)row)[modeIndex].ToString();
                if (!modeOrder.Contains(modeValue))
                {
                    modeOrder.Add(modeValue);
                }
            }
            
            // Sort rows by Mode value while preserving row order within each mode
            // Sort by mode order (as returned by API), then by original row index (to preserve original order within mode)
            var sortedRows = datas
                .Cast<JArray>()
                .Select((row, index) => new { Row = row, OriginalIndex = index })
                .OrderBy(x => modeOrder.IndexOf(((JArray)x.Row)[modeIndex].ToString()))
                .ThenBy(x => x.OriginalIndex) // Preserve original row order within same mode
                .Select(x => x.Row)
                .ToList();
            
            // Convert back to JArray
            JArray sortedData = new JArray();
            foreach (JToken row in sortedRows)
            {
                sortedData.Add(row);
            }
            
            return sortedData;
        }
    }
}
