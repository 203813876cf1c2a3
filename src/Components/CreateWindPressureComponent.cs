/*
 * Builds per-story wind load parameters from a story list and optional X/Y pressure lists for
 * every story above a ground level. AddUserParameter reads the inputs that InitializeData
 * declares, sorts the stories by level and finds the nearest story at or below ground. It then
 * computes each story's tributary height from its neighbours. Finally it removes the inputs and
 * writes a USER\i\... group holding name, relative elevation, load height, load widths and
 * pressures. The inputs are kept unchanged when no story lies above ground level.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using DataTable = System.Data.DataTable;
using System.IO.Ports;
using Newtonsoft.Json;
using Grasshopper.GUI.Gradient;
using Rhino;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateWindPressureComponent : MComponentBase3
    {
        public override Guid ComponentGuid => new Guid("63F19C49-66B5-40BF-97F1-6601E9C8F900");
        public override GH_Exposure ExposureCivil => GH_Exposure.hidden;
        public override GH_Exposure ExposureGen => GH_Exposure.senary;
        public CreateWindPressureComponent() : base("Wind Pressure(User)", "Wind Pressure(User)", "Wind Pressure(User)", "Norbevia", "Static Loads")
        {
        }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_load_wind_pressureuser;

        /// <summary>
        /// AddUserParameter reads and then removes these inputs by their short names GL, SD,
        /// PRESS_X and PRESS_Y. Both pressure lists are optional.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "Wind Pressure(User)";
            data.AddParameter(MParameterInputType.Number, "GL", "Ground Level", "Ground Level");
            data.AddParameter(MParameterInputType.Data, "SD", "Story Data", "Story Data", "", GH_ParamAccess.list);
            data.AddParameter(MParameterInputType.Number, "PRESS_X", "Wind Pressure(X-Dir)", "Wind Pressure(X-Dir)", "", GH_ParamAccess.list, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Number, "PRESS_Y", "Wind Pressure(Y-Dir)", "Wind Pressure(Y-Dir)", "", GH_ParamAccess.list, RequireOptionEnum.Optional);
            data.Output = new MParameter(MParameterInputType.Data, "WindPressureUser", "Wind Pressure(User)", "Wind Pressure(User)", "Wind Pressure(User)", GH_ParamAccess.item);
        }

        protected override void AddUserParameter(MData data)
        {
            // GL is used only when it arrives as a boxed double. Any other value, numeric text
            // included, falls back to 0.
            double groundLevel = data.GetValue("GL") as double? ?? 0;

            var sdData = data.GetValue("SD");
            if (sdData == null)
            {
                return;
            }

            var storyDataList = new List<JObject>();
            // Story items are accepted only as MData or JSON text. Other item types are skipped
            // silently.
            if (sdData is System.Collections.IList list)
            {
                foreach (var item in list)
                {
                    JObject jObject = null;
                    if (item is MData m2) jObject = m2.JSon;
                    else if (item is string s)
                    {
                        // Text before the first '{' is cut off. A parse exception leaves jObject
                        // null, so the item is ignored.
                        try { int idx = s.IndexOf('{'); if (idx > 0) s = s.Substring(idx); jObject = JObject.Parse(s); } catch { }
                    }
                    if (jObject != null) storyDataList.Add(jObject);
                }
            }
            if (storyDataList.Count == 0) return;

            // Pressures may be a list, a single number or numeric text. Unparseable list items are
            // dropped, which shifts later values onto earlier stories.
            var pressXList = new List<double>();
            var pressXData = data.GetValue("PRESS_X");
            if (pressXData is System.Collections.IList xList)
            {
                foreach (var item in xList)
                {
                    if (item is double xd) pressXList.Add(xd);
                    else if (double.TryParse(item?.ToString(), out var xld)) pressXList.Add(xld);
                }
            }
            else if (pressXData is double press_x) pressXList.Add(press_x);
            else if (pressXData!= null && double.TryParse(pressXData.ToString(), out var pressx_value)) pressXList.Add(pressx_value);

            var pressYList = new List<double>();
            var pressYData = data.GetValue("PRESS_Y");
            if (pressYData is System.Collections.IList yList)
            {
                foreach (var item in yList)
                {
                    if (item is double yd) pressYList.Add(yd);
                    else if (double.TryParse(item?.ToString(), out var yld)) pressYList.Add(yld);
                }
            }
            else if (pressYData is double press_y) pressYList.Add(press_y);
            else if (pressYData!= null && double.TryParse(pressYData.ToString(), out var pressy_value)) pressYList.Add(pressy_value);

            // A missing STORY_LEVEL counts as 0. Only stories strictly above GL get load groups.
            var sortedStories = storyDataList.OrderBy(s => s["STORY_LEVEL"]?.Value<double>() ?? 0).ToList();
            var aboveGLStories = sortedStories.Where(s => (s["STORY_LEVEL"]?.Value<double>() ?? 0) > groundLevel).ToList();

            if (aboveGLStories.Count == 0) return;

            var belowGLStories = sortedStories.Where(s => (s["STORY_LEVEL"]?.Value<double>() ?? 0) <= groundLevel).ToList();
            // This is the highest story at or below ground level, or GL itself when there is none.
            // It anchors the first story's load height.
            double lowerGLLevel = belowGLStories.LastOrDefault()?["STORY_LEVEL"]?.Value<double>() ?? groundLevel;

            data.RemoveParameter("GL");
            data.RemoveParameter("SD");
            data.RemoveParameter("PRESS_X");
            data.RemoveParameter("PRESS_Y");

            for (int i = 0; i < aboveGLStories.Count; i++)
            {
                var story = aboveGLStories[i];
                var level = story["STORY_LEVEL"]?.Value<double>() ?? 0;
                // For the top story, nextLevel equals its own level. A building with a single
                // story above GL therefore gets a nextRange of 0.
                double prevLevel = i == 0 ? groundLevel : (aboveGLStories[i - 1]["STORY_LEVEL"]?.Value<double>() ?? 0);
                double nextLevel = i >= aboveGLStories.Count - 1 ? level : (aboveGLStories[i + 1]["STORY_LEVEL"]?.Value<double>() ?? 0);

                double loadH;
                // The first story is checked before the top story, so a lone story above GL always
                // uses this branch.
                if (i == 0)
                {
                    double aboveRange = level - groundLevel;
                    double belowRange = level - lowerGLLevel;
                    double nextRange = nextLevel - level;
                    if (belowRange > 0 && aboveRange > 0)
                    {
                        // This term equals the integral of (z − lowerGLLevel)/belowRange for z
                        // from GL up to the story level. It is the upper end's share of the
                        // exposed height when the span from the lower story is split linearly.
                        // Example: GL 0, lower story -3, stories 4 and 8 give 4×(7−2)/7 + 4/2 ≈
                        // 4.857. With no story below GL, belowRange equals aboveRange and the term
                        // reduces to aboveRange/2.
                        loadH = aboveRange * (belowRange - aboveRange / 2) / belowRange + nextRange / 2;
                    }
                    else
                    {
                        loadH = aboveRange / 2 + nextRange / 2;
                    }
                }
                else if (i == aboveGLStories.Count - 1)
                {
                    // The top story carries only half of the gap below it: with levels 4, 8, 12
                    // the story at 12 gets 2.
                    loadH = (level - prevLevel) / 2;
                }
                else
                {
                    // An intermediate story carries half of each adjacent gap: with levels 4, 8,
                    // 12 the story at 8 gets 2 + 2 = 4.
                    loadH = (level - prevLevel) / 2 + (nextLevel - level) / 2;
                }

                data.AddParameter(new MParameter(MParameterInputType.Text, $"USER_STORY_NAME_{i}", "", "", $"USER\\{i}\\STORY_NAME") { Value = story["STORY_NAME"]?.ToString() ?? "" });
                data.AddParameter(new MParameter(MParameterInputType.Number, $"USER_ELIV_{i}", "", "", $"USER\\{i}\\ELIV") { Value = level - groundLevel });
                // The load height is rounded to two decimals, so 4.857 is stored as 4.86.
                data.AddParameter(new MParameter(MParameterInputType.Number, $"USER_LOAD_H_{i}", "", "", $"USER\\{i}\\LOAD_H") { Value = Math.Round(loadH, 2) });
                // LOAD_BX takes the story's WIND_FLOOR_WIDTH_Y and LOAD_BY takes
                // WIND_FLOOR_WIDTH_X. A missing width becomes 0.
                data.AddParameter(new MParameter(MParameterInputType.Number, $"USER_LOAD_BX_{i}", "", "", $"USER\\{i}\\LOAD_BX") { Value = story["WIND_FLOOR_WIDTH_Y"]?.Value<double>() ?? 0 });
                data.AddParameter(new MParameter(MParameterInputType.Number, $"USER_LOAD_BY_{i}", "", "", $"USER\\{i}\\LOAD_BY") { Value = story["WIND_FLOOR_WIDTH_X"]?.Value<double>() ?? 0 });

                // Pressures pair with stories by position and default to 0. Both pressure
                // parameters are always written, even when no pressure list was supplied.
                double pressX = i < pressXList.Count ? pressXList[i] : 0;
                double pressY = i < pressYList.Count ? pressYList[i] : 0;
                data.AddParameter(new MParameter(MParameterInputType.Number, $"USER_PRESS_X_{i}", "", "", $"USER\\{i}\\PRESS_X") { Value = pressX });
                data.AddParameter(new MParameter(MParameterInputType.Number, $"USER_PRESS_Y_{i}", "", "", $"USER\\{i}\\PRESS_Y") { Value = pressY });
            }
        }

    }
}
