/*
 * Turns a list of stories and optional per-story weights and X/Y shear forces into one group of
 * indexed user parameters for each story above a ground level. InitializeData declares the inputs.
 * AddUserParameter reads them back by short name, sorts and filters the stories, then removes the
 * inputs and writes a USER\i\... group per story. Stories and values are matched only by position.
 * If no story lies above ground level, the inputs are left untouched.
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
    public class CreateSeismicPressureComponent : MComponentBase3
    {
        public override Guid ComponentGuid => new Guid("48DA5642-4687-4680-9E6F-A856C8F217A1");
        public override GH_Exposure ExposureCivil => GH_Exposure.hidden;
        public override GH_Exposure ExposureGen => GH_Exposure.senary;
        public CreateSeismicPressureComponent() : base("Seismic Pressure(User)", "Seismic Pressure(User)", "Seismic Pressure(User)", "Norbevia", "Static Loads")
        {
        }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_load_seismic_pressureuser;
        /// <summary>
        /// The short names GL, SD, WEIGHT, FORCE_X and FORCE_Y are the keys that AddUserParameter
        /// reads and later removes, so they must stay in step with it. Only the weight and the two
        /// force lists are optional.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "Seismic Pressure(User)";
            data.AddParameter(MParameterInputType.Number, "GL", "Ground Level", "Ground Level");
            data.AddParameter(MParameterInputType.Data, "SD", "Story Data", "Story Data", "", GH_ParamAccess.list);
            data.AddParameter(MParameterInputType.Number, "WEIGHT", "Story Weight", "Story Weight", "", GH_ParamAccess.list, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Number, "FORCE_X", "X-Dir Seismic Story Shear Force", "X-Dir Seismic Story Shear Force", "", GH_ParamAccess.list, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Number, "FORCE_Y", "Y-Dir Seismic Story Shear Force", "Y-Dir Seismic Story Shear Force", "", GH_ParamAccess.list, RequireOptionEnum.Optional);
            data.Output = new MParameter(MParameterInputType.Data, "SeismicPressureUser", "Seismic Pressure(User)", "Seismic Pressure(User)", "Seismic Pressure(User)", GH_ParamAccess.item);
        }

        protected override void AddUserParameter(MData data)
        {
            // Ground level defaults to 0. A value that is not a boxed double is still accepted if
            // its text parses as a number.
            double groundLevel = 0;
            var gl = data.GetValue("GL");
            if (gl is double gld)
            {
                groundLevel = gld;
            }
            else if(gl!= null && double.TryParse(gl.ToString(), out var gldList))
            {
                groundLevel = gldList;
            }
            var sdData = data.GetValue("SD");
            // Without story data the method returns before any parameter is changed.
            if (sdData == null) return;
            var storyDataList = new List<JObject>();
            // Each story item may be a wrapped goo, a raw MData or JSON text. Other types, and
            // text that fails to parse, are skipped silently, so the list can end up shorter than
            // the input.
            if (sdData is System.Collections.IList list)
            {
                foreach (var item in list)
                {
                    JObject jObject = null;
                    if (item is MDataGoo goo && goo.Value != null) jObject = goo.Value.JSon;
                    else if (item is MData m2) jObject = m2.JSon;
                    else if (item is string s)
                    {
                        // Any text before the first '{' is cut off before parsing. A parse
                        // exception leaves jObject null, so the item is dropped.
                        try { int idx = s.IndexOf('{'); if (idx > 0) s = s.Substring(idx); jObject = JObject.Parse(s); } catch { }
                    }
                    if (jObject != null) storyDataList.Add(jObject);
                }
            }
            if (storyDataList.Count == 0) return;

            // The weight may be a list, a single number or numeric text. Unparseable list items
            // are dropped, which shifts every later weight onto an earlier story.
            var weightList = new List<double>();
            var weightData = data.GetValue("WEIGHT");
            if (weightData is System.Collections.IList wList)
            {
                foreach (var item in wList)
                {
                    if (item is double wd) weightList.Add(wd);
                    else if (double.TryParse(item?.ToString(), out var wld)) weightList.Add(wld);
                }
            }
            else if (weightData is double static_weight) weightList.Add(static_weight);
            else if (weightData!= null && double.TryParse(weightData.ToString(), out var static_weight_value)) weightList.Add(static_weight_value);

            var forceXList = new List<double>();
            var forceXData = data.GetValue("FORCE_X");
            if (forceXData is System.Collections.IList xList)
            {
                foreach (var item in xList)
                {
                    if (item is double xd) forceXList.Add(xd);
                    else if (double.TryParse(item?.ToString(), out var xld)) forceXList.Add(xld);
                }
            }
            else if (forceXData is double force_x) forceXList.Add(force_x);
            else if (forceXData!= null && double.TryParse(forceXData.ToString(), out var forcex_value)) forceXList.Add(forcex_value);

            var forceYList = new List<double>();
            var forceYData = data.GetValue("FORCE_Y");
            if (forceYData is System.Collections.IList yList)
            {
                foreach (var item in yList)
                {
                    if (item is double yd) forceYList.Add(yd);
                    else if (double.TryParse(item?.ToString(), out var yld)) forceYList.Add(yld);
                }
            }
            else if (forceYData is double force_y) forceYList.Add(force_y);
            else if (forceYData!= null && double.TryParse(forceYData.ToString(), out var forcey_value)) forceYList.Add(forcey_value);
            
            // Stories are sorted by ascending STORY_LEVEL, a missing level counts as 0, and only
            // stories strictly above ground level are kept. Example: GL 0 with levels 8, -3, 0, 4
            // keeps [4, 8]; the story at 0 is excluded.
            var aboveGLStories = storyDataList
                .OrderBy(s => s["STORY_LEVEL"]?.Value<double>() ?? 0)
                .ToList()
                .FindAll(s => (s["STORY_LEVEL"]?.Value<double>() ?? 0) > groundLevel);
            if (aboveGLStories.Count == 0) return;

            // The inputs are removed only after all of them have been read, because the loop below
            // replaces them with per-story parameters.
            data.RemoveParameter("GL");
            data.RemoveParameter("SD");
            data.RemoveParameter("WEIGHT");
            data.RemoveParameter("FORCE_X");
            data.RemoveParameter("FORCE_Y");

            // Index i counts from the lowest story above GL upward. The i-th weight and force
            // values belong to that story, whatever order the stories had on input.
            for (int i = 0; i < aboveGLStories.Count; i++)
            {
                var story = aboveGLStories[i];
                var level = story["STORY_LEVEL"]?.Value<double>() ?? 0;
                data.AddParameter(new MParameter(MParameterInputType.Text, $"USER_STORY_NAME_{i}", "", "", $"USER\\{i}\\STORY_NAME") { Value = story["STORY_NAME"]?.ToString()??"" });
                // Elevation is stored relative to ground level: GL 1.5 and a story at 4.5 give
                // ELIV 3.0.
                data.AddParameter(new MParameter(MParameterInputType.Number, $"USER_ELIV_{i}", "", "", $"USER\\{i}\\ELIV") { Value = level - groundLevel });

                // A missing weight becomes 0, and the sign is discarded, so -250 and 250 both
                // store 250.
                double weight = i < weightList.Count ? weightList[i] : 0;
                data.AddParameter(new MParameter(MParameterInputType.Number, $"USER_WEIGHT_{i}", "", "", $"USER\\{i}\\WEIGHT") { Value = Math.Abs(weight) });

                // Unlike weight, force entries are written only when a value exists. With three
                // stories and two X forces, story 2 gets no FORCE_X parameter.
                if (i < forceXList.Count)
                {
                    data.AddParameter(new MParameter(MParameterInputType.Number, $"USER_FORCE_X_{i}", "", "", $"USER\\{i}\\FORCE_X") { Value = forceXList[i] });
                }

                if (i < forceYList.Count)
                {
                    data.AddParameter(new MParameter(MParameterInputType.Number, $"USER_FORCE_Y_{i}", "", "", $"USER\\{i}\\FORCE_Y") { Value = forceYList[i] });
                }
            }
        }
    }
}
