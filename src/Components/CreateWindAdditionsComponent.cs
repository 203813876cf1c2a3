/*
 * Defines a Grasshopper component that turns parallel per-story lists of wind addition values into
 * an indexed ADDITIONS array. InitializeData registers STORY_NAME and six numeric inputs, all with
 * list access. AddUserParameter then reads every list and normalizes each one to a list of strings
 * or doubles. It removes the seven list parameters and adds one item parameter per story and
 * value, at JKeys of the form ADDITIONS\i\KEY. Story names set the count, and numeric values are
 * paired with stories by position. Without any story name, the parameters are left as registered.
 */
using GrasshopperNorbeviaLink.Base;
using Grasshopper.Kernel;
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;

namespace GrasshopperNorbeviaLink.Components
{

    /// <summary>
    /// <exemple>간략한 설명: Wind Additions Load Definition</exemple>
    /// <exemple>자세한 설명: Wind Additions Load Definition</exemple>
    /// </summary>
    public class CreateWindAdditionsComponent : MComponentBase3
    { 
        /// <summary>
        /// Same exposures as the other load components: hidden under Civil, senary group under Gen.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure ExposureCivil => Grasshopper.Kernel.GH_Exposure.hidden;
        public override Grasshopper.Kernel.GH_Exposure ExposureGen => Grasshopper.Kernel.GH_Exposure.senary;
        /// <summary>
        /// Fixed GUID by which Grasshopper finds this component in saved definitions.
        /// </summary>
        public override Guid ComponentGuid => new Guid("0FDCDA40-1166-41A9-BAE9-F8055CA0D7E8");

        /// <summary>
        /// Uses the Norbevia and Static Loads category strings shared by the load components in
        /// this document.
        /// </summary>
        public CreateWindAdditionsComponent()
            : base("Wind Additions", "Wind Additions", "Wind Additions", "Norbevia", "Static Loads") { }

        protected override Bitmap Icon => Properties.Resources.ico24_load_wind_additions;

        /// <summary>
        /// 컴포넌트 초기화
        /// </summary>
        /// <param name="data">초기화 데이터</param>
        protected override void InitializeData(MData data)
        {
            //Component Info
            data.Name = "Wind Additions";
            //API Data
            data.AddParameter(MParameterInputType.Text, "STORY_NAME", "Story Name", "Story Name", "", GH_ParamAccess.list, RequireOptionEnum.Required);
            // The six numeric inputs are optional lists, and any of them may be shorter than
            // STORY_NAME; the extra stories then get no entry for that value.
            data.AddParameter(MParameterInputType.Number, "ALONG_X", "Along X", "Along X", "", GH_ParamAccess.list, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Number, "ALONG_Y", "Along Y", "Along Y", "", GH_ParamAccess.list, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Number, "ACROSS_X", "Across X", "Across X", "", GH_ParamAccess.list, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Number, "ACROSS_Y", "Across Y", "Across Y", "", GH_ParamAccess.list, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Number, "TORSIONAL_RZ_X", "Torsional RZ-X", "Torsional RZ-X", "", GH_ParamAccess.list, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Number, "TORSIONAL_RZ_Y", "Torsional RZ-Y", "Torsional RZ-Y", "", GH_ParamAccess.list, RequireOptionEnum.Optional);
            
            //Component Output Variable Name, API Key
            data.Output = new MParameter(MParameterInputType.Data, "WindAdditions", "Wind Additions", "Wind Additions", "Wind Additions", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
        
        /// <summary>
        /// Runs on the filled MData and replaces the list inputs with indexed item parameters;
        /// every value is read before any parameter is removed.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            // STORY_NAME 처리 (string 리스트 또는 단일 string -> string 리스트)
            var storyNameValue = data.GetValue("STORY_NAME");
            // With no STORY_NAME value the method returns before anything is removed, so all seven
            // list parameters stay as registered.
            if (storyNameValue == null)
            {
                return;
            }
            
            // Names are collected in input order, and their positions become the i in ADDITIONS\i.
            var storyNameList = new List<string>();
            // IList인지 확인 (Grasshopper 리스트는 IList를 구현)
            if (storyNameValue is IList storyNameIList)
            {
                // IList인 경우
                foreach (var item in storyNameIList)
                {
                    // Strings are kept exactly as given, including empty ones.
                    if (item is string str)
                    {
                        storyNameList.Add(str);
                    }
                    else
                    {
                        // Non-string items are converted with ToString. A null item keeps its
                        // slot, so the following names stay at the indexes of their values.
                        storyNameList.Add(item?.ToString());
                    }
                }
            }
            else
            {
                // 단일 값인 경우
                if (storyNameValue is string str)
                {
                    // A single string becomes a one-story list.
                    storyNameList.Add(str);
                }
                else if (storyNameValue != null)
                {
                    // Any other single value is converted with ToString.
                    storyNameList.Add(storyNameValue.ToString());
                }
            }
            
            // An empty list, such as an empty Grasshopper list, also leaves everything as
            // registered.
            if (storyNameList.Count == 0)
            {
                return;
            }
            
            // ALONG_X (double 리스트 또는 단일 double -> double 리스트)
            var alongXList = new List<double>();
            // ALONG_X accepts a list or a single value; doubles are taken directly, and anything
            // else is parsed from its ToString text.
            var alongXValue = data.GetValue("ALONG_X");
            if (alongXValue is IList alongXIList)
            {
                foreach (var item in alongXIList)
                {
                    if (item is double d)
                    {
                        alongXList.Add(d);
                    }
                    else if (double.TryParse(item?.ToString(), out double val))
                    {
                        // Items that do not parse are dropped, so later values move up: [1.0, "a",
                        // 3.0] becomes [1.0, 3.0], and 3.0 is paired with the second story.
                        alongXList.Add(val);
                    }
                }
            }
            else if (alongXValue is double singleD)
            {
                // A single double becomes a one-element list that applies to the first story only.
                alongXList.Add(singleD);
            }
            else if (alongXValue != null && double.TryParse(alongXValue.ToString(), out double singleVal))
            {
                // A single value that does not parse leaves the list empty, and no ALONG_X entries
                // are written.
                alongXList.Add(singleVal);
            }
            
            // ALONG_Y (double 리스트 또는 단일 double -> double 리스트)
            var alongYList = new List<double>();
            // ALONG_Y uses the same conversion as ALONG_X, into its own list.
            var alongYValue = data.GetValue("ALONG_Y");
            if (alongYValue is IList alongYIList)
            {
                foreach (var item in alongYIList)
                {
                    if (item is double d)
                    {
                        alongYList.Add(d);
                    }
                    else if (double.TryParse(item?.ToString(), out double val))
                    {
                        alongYList.Add(val);
                    }
                }
            }
            else if (alongYValue is double singleD)
            {
                alongYList.Add(singleD);
            }
            else if (alongYValue != null && double.TryParse(alongYValue.ToString(), out double singleVal))
            {
                alongYList.Add(singleVal);
            }
            
            // ACROSS_X (double 리스트 또는 단일 double -> double 리스트)
            var acrossXList = new List<double>();
            // ACROSS_X is handled the same way; a null input leaves its list empty.
            var acrossXValue = data.GetValue("ACROSS_X");
            if (acrossXValue is IList acrossXIList)
            {
                foreach (var item in acrossXIList)
                {
                    if (item is double d)
                    {
                        acrossXList.Add(d);
                    }
                    else if (double.TryParse(item?.ToString(), out double val))
                    {
                        acrossXList.Add(val);
                    }
                }
            }
            else if (acrossXValue is double singleD)
            {
                acrossXList.Add(singleD);
            }
            else if (acrossXValue != null && double.TryParse(acrossXValue.ToString(), out double singleVal))
            {
                acrossXList.Add(singleVal);
            }
            
            // ACROSS_Y (double 리스트 또는 단일 double -> double 리스트)
            var acrossYList = new List<double>();
            // ACROSS_Y is handled the same way, with drops and shifts independent of the other
            // lists.
            var acrossYValue = data.GetValue("ACROSS_Y");
            if (acrossYValue is IList acrossYIList)
            {
                foreach (var item in acrossYIList)
                {
                    if (item is double d)
                    {
                        acrossYList.Add(d);
                    }
                    else if (double.TryParse(item?.ToString(), out double val))
                    {
                        acrossYList.Add(val);
                    }
                }
            }
            else if (acrossYValue is double singleD)
            {
                acrossYList.Add(singleD);
            }
            else if (acrossYValue != null && double.TryParse(acrossYValue.ToString(), out double singleVal))
            {
                acrossYList.Add(singleVal);
            }
            
            // TORSIONAL_RZ_X (double 리스트 또는 단일 double -> double 리스트)
            var torsionalRzXList = new List<double>();
            // TORSIONAL_RZ_X and TORSIONAL_RZ_Y below are converted in the same way as the along
            // and across values.
            var torsionalRzXValue = data.GetValue("TORSIONAL_RZ_X");
            if (torsionalRzXValue is IList torsionalRzXIList)
            {
                foreach (var item in torsionalRzXIList)
                {
                    if (item is double d)
                    {
                        torsionalRzXList.Add(d);
                    }
                    else if (double.TryParse(item?.ToString(), out double val))
                    {
                        torsionalRzXList.Add(val);
                    }
                }
            }
            else if (torsionalRzXValue is double singleD)
            {
                torsionalRzXList.Add(singleD);
            }
            else if (torsionalRzXValue != null && double.TryParse(torsionalRzXValue.ToString(), out double singleVal))
            {
                torsionalRzXList.Add(singleVal);
            }
            
            // TORSIONAL_RZ_Y (double 리스트 또는 단일 double -> double 리스트)
            var torsionalRzYList = new List<double>();
            // Last of the six conversions; after it all values needed for the output are held in
            // local lists.
            var torsionalRzYValue = data.GetValue("TORSIONAL_RZ_Y");
            if (torsionalRzYValue is IList torsionalRzYIList)
            {
                foreach (var item in torsionalRzYIList)
                {
                    if (item is double d)
                    {
                        torsionalRzYList.Add(d);
                    }
                    else if (double.TryParse(item?.ToString(), out double val))
                    {
                        torsionalRzYList.Add(val);
                    }
                }
            }
            else if (torsionalRzYValue is double singleD)
            {
                torsionalRzYList.Add(singleD);
            }
            else if (torsionalRzYValue != null && double.TryParse(torsionalRzYValue.ToString(), out double singleVal))
            {
                torsionalRzYList.Add(singleVal);
            }
            
            // MLS.json 구조에 맞춰 ADDITIONS 배열 생성
            data.RemoveParameter("STORY_NAME");
            // STORY_NAME and all six numeric lists are removed only here, after every value has
            // been read, and the indexed entries below replace them.
            data.RemoveParameter("ALONG_X");
            data.RemoveParameter("ALONG_Y");
            data.RemoveParameter("ACROSS_X");
            data.RemoveParameter("ACROSS_Y");
            data.RemoveParameter("TORSIONAL_RZ_X");
            data.RemoveParameter("TORSIONAL_RZ_Y");
            
            // 각 항목을 ADDITIONS\{인덱스}\{키} 경로의 파라미터로 추가
            for (int i = 0; i < storyNameList.Count; i++)
            {
                // Every story gets a STORY_NAME entry, even a null name from a null list item.
                // Example with three stories and ALONG_X [10, 20]: ADDITIONS_STORY_NAME_0 to _2
                // are added, but only ADDITIONS_ALONG_X_0 and _1, at ADDITIONS\0\ALONG_X and
                // ADDITIONS\1\ALONG_X.
                data.AddParameter(new MParameter(
                    MParameterInputType.Text,
                    $"ADDITIONS_STORY_NAME_{i}",
                    "",
                    "",
                    $"ADDITIONS\\{i}\\STORY_NAME",
                    GH_ParamAccess.item,
                    RequireOptionEnum.Required)
                {
                    Value = storyNameList[i]
                });
                // The index check lets a numeric list be shorter than the story list; values past
                // the last story are never reached and are not written.
                if (i < alongXList.Count)
                {
                    data.AddParameter(new MParameter(
                        MParameterInputType.Number,
                        $"ADDITIONS_ALONG_X_{i}",
                        "",
                        "",
                        $"ADDITIONS\\{i}\\ALONG_X",
                        GH_ParamAccess.item,
                        RequireOptionEnum.Required)
                    {
                        Value = alongXList[i]
                    });
                }
                // Same bound check for ALONG_Y; the _i suffix keeps each Key unique across
                // stories.
                if (i < alongYList.Count)
                {
                    data.AddParameter(new MParameter(
                        MParameterInputType.Number,
                        $"ADDITIONS_ALONG_Y_{i}",
                        "",
                        "",
                        $"ADDITIONS\\{i}\\ALONG_Y",
                        GH_ParamAccess.item,
                        RequireOptionEnum.Required)
                    {
                        Value = alongYList[i]
                    });
                }
                // ACROSS_X entries are written only for stories that have a matching value.
                if (i < acrossXList.Count)
                {
                    data.AddParameter(new MParameter(
                        MParameterInputType.Number,
                        $"ADDITIONS_ACROSS_X_{i}",
                        "",
                        "",
                        $"ADDITIONS\\{i}\\ACROSS_X",
                        GH_ParamAccess.item,
                        RequireOptionEnum.Required)
                    {
                        Value = acrossXList[i]
                    });
                }
                // ACROSS_Y follows the same bound check.
                if (i < acrossYList.Count)
                {
                    data.AddParameter(new MParameter(
                        MParameterInputType.Number,
                        $"ADDITIONS_ACROSS_Y_{i}",
                        "",
                        "",
                        $"ADDITIONS\\{i}\\ACROSS_Y",
                        GH_ParamAccess.item,
                        RequireOptionEnum.Required)
                    {
                        Value = acrossYList[i]
                    });
                }
                // TORSIONAL_RZ_X is written under ADDITIONS\i\TORSIONAL_RZ_X when story i has a
                // value.
                if (i < torsionalRzXList.Count)
                {
                    data.AddParameter(new MParameter(
                        MParameterInputType.Number,
                        $"ADDITIONS_TORSIONAL_RZ_X_{i}",
                        "",
                        "",
                        $"ADDITIONS\\{i}\\TORSIONAL_RZ_X",
                        GH_ParamAccess.item,
                        RequireOptionEnum.Required)
                    {
                        Value = torsionalRzXList[i]
                    });
                }
                // TORSIONAL_RZ_Y is the last per-story entry; every entry added in this loop is
                // marked Required.
                if (i < torsionalRzYList.Count)
                {
                    data.AddParameter(new MParameter(
                        MParameterInputType.Number,
                        $"ADDITIONS_TORSIONAL_RZ_Y_{i}",
                        "",
                        "",
                        $"ADDITIONS\\{i}\\TORSIONAL_RZ_Y",
                        GH_ParamAccess.item,
                        RequireOptionEnum.Required)
                    {
                        Value = torsionalRzYList[i]
                    });
                }
            }
        }
    }
}
