/*
 * Turns parallel per-story lists into one numbered item per story for a Seismic Additions payload.
 * InitializeData declares STORY_NAME and the optional ADD_X, ADD_Y and ADD_R lists.
 * AddUserParameter first normalises each input into a local list. It then removes the four flat
 * list parameters and adds ITEMS_*_{i} parameters whose JKeys place each value at
 * ITEMS\\{i}\\field. The story name list sets how many items exist, and values at the same list
 * index land in the same item.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateSeismicAdditionsComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.hidden;
        public override GH_Exposure ExposureGen => GH_Exposure.senary;

        public override Guid ComponentGuid => new Guid("2DE6DF5E-34EF-4261-9DE0-48172DF40F29");

        public CreateSeismicAdditionsComponent()
            : base("Seismic Additions", "Seismic Additions", "Seismic Additions", "Norbevia", "Static Loads") { }

        protected override Bitmap Icon => Resources.ico24_load_seismic_additions;

        protected override void InitializeData(MData data)
        {
            data.Name = "Seismic Additions";

            // Only STORY_NAME omits a RequireOptionEnum argument, while the three numeric lists
            // are explicitly Optional.
            data.AddParameter(MParameterInputType.Text, "STORY_NAME", "Story Name", "Story Name", "", GH_ParamAccess.list);
            data.AddParameter(MParameterInputType.Number, "ADD_X", "Add X", "Add X", "", GH_ParamAccess.list, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Number, "ADD_Y", "Add Y", "Add Y", "", GH_ParamAccess.list, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Number, "ADD_R", "Add R", "Add R", "", GH_ParamAccess.list, RequireOptionEnum.Optional);

            data.Output = new MParameter(MParameterInputType.Data, "Seismic Additions",
                "Seismic Additions", "Seismic Additions", "Seismic Additions");
        }

        protected override void AddUserParameter(MData data)
        {
            var storyNames = data.GetValue("STORY_NAME");
            // With no story names the method returns before removing anything, so the flat list
            // parameters stay as declared.
            if (storyNames == null) return;

            var names = new List<string>();
            // A string is not an IList, so a single story name falls to the else branch and
            // becomes a one-item list.
            if (storyNames is System.Collections.IList list)
            {
                foreach (var item in list)
                {
                    if (item is string s) names.Add(s);
                    else names.Add(item?.ToString()); // a null keeps its slot beside its values
                }
            }
            else
            {
                if (storyNames is string ss) names.Add(ss);
                else if (storyNames != null) names.Add(storyNames.ToString());
            }

            // An empty name list also returns early and leaves the flat parameters untouched.
            if (names.Count == 0) return;

            // Extract parallel numeric lists (may be empty if not supplied)
            var addXList = new List<double>();
            var xVal = data.GetValue("ADD_X");
            // Each numeric input accepts a list, a single double, or any value whose text parses.
            // List items that fail to parse are not added, and double.TryParse here uses the
            // current culture.
            if (xVal is System.Collections.IList xList)
            {
                foreach (var item in xList)
                    if (item is double d) addXList.Add(d);
                    else if (double.TryParse(item?.ToString(), out double v)) addXList.Add(v);
            }
            else if (xVal is double dv) addXList.Add(dv);
            else if (xVal != null && double.TryParse(xVal.ToString(), out double xVal2)) addXList.Add(xVal2);

            var addYList = new List<double>();
            var yVal = data.GetValue("ADD_Y");
            if (yVal is System.Collections.IList yList)
            {
                foreach (var item in yList)
                    if (item is double d) addYList.Add(d);
                    else if (double.TryParse(item?.ToString(), out double v)) addYList.Add(v);
            }
            else if (yVal is double dy) addYList.Add(dy);
            else if (yVal != null && double.TryParse(yVal.ToString(), out double yVal2)) addYList.Add(yVal2);

            var addRList = new List<double>();
            var rVal = data.GetValue("ADD_R");
            if (rVal is System.Collections.IList rList)
            {
                foreach (var item in rList)
                    if (item is double d) addRList.Add(d);
                    else if (double.TryParse(item?.ToString(), out double v)) addRList.Add(v);
            }
            else if (rVal is double dr) addRList.Add(dr);
            else if (rVal != null && double.TryParse(rVal.ToString(), out double rVal2)) addRList.Add(rVal2);

            // Remove the flat list params and re-add as indexed params
            data.RemoveParameter("STORY_NAME");
            // Removal comes after all four inputs were read, since the loop below works only from
            // the local lists.
            data.RemoveParameter("ADD_X");
            data.RemoveParameter("ADD_Y");
            data.RemoveParameter("ADD_R");

            // Story names set the item count: names ["B1","1F"] with ADD_X [10] give
            // ITEMS_STORY_NAME_0, ITEMS_ADD_X_0 and ITEMS_STORY_NAME_1. Their JKeys are
            // "ITEMS\\0\\STORY_NAME", "ITEMS\\0\\ADD_X" and "ITEMS\\1\\STORY_NAME", and numeric
            // values past the last name are dropped.
            for (int i = 0; i < names.Count; i++)
            {
                var storyName = names[i];

                // A null name from the list is still added, with a null Value, so the later
                // indices stay aligned.
                data.AddParameter(new MParameter(MParameterInputType.Text, $"ITEMS_STORY_NAME_{i}", "", "", $"ITEMS\\{i}\\STORY_NAME")
                {
                    Value = storyName
                });

                // Each numeric field is added only when its list reaches index i, so a shorter
                // list leaves the later items without that field.
                if (i < addXList.Count)
                    data.AddParameter(new MParameter(MParameterInputType.Number, $"ITEMS_ADD_X_{i}", "", "", $"ITEMS\\{i}\\ADD_X")
                    {
                        Value = addXList[i]
                    });
                if (i < addYList.Count)
                    data.AddParameter(new MParameter(MParameterInputType.Number, $"ITEMS_ADD_Y_{i}", "", "", $"ITEMS\\{i}\\ADD_Y")
                    {
                        Value = addYList[i]
                    });
                if (i < addRList.Count)
                    data.AddParameter(new MParameter(MParameterInputType.Number, $"ITEMS_ADD_R_{i}", "", "", $"ITEMS\\{i}\\ADD_R")
                    {
                        Value = addRList[i]
                    });
            }
        }
    }
}
