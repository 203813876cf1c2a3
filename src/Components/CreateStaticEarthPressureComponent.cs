/*
 * Declares the inputs of a static earth pressure load tagged EPST and, before output, flattens two
 * compound inputs into indexed parameters. IN_PT, given as text, is split on commas into numbered
 * Number parameters. PRES_PROFILE_ITEMS arrives as a list of MData, and each item's parameters are
 * copied in with the item index inserted after the PRES_PROFILE_ITEMS\\ JKey prefix and appended
 * to the key. That prefix is the one the pressure profile items component writes. Each compound
 * input is removed once it is expanded.
 */
using GrasshopperNorbeviaLink.Base;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;
using System.Linq;
using GrasshopperNorbeviaLink.Properties;
using Grasshopper.Kernel;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateStaticEarthPressureComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.hidden;
        public override GH_Exposure ExposureGen => GH_Exposure.senary;

        public override Guid ComponentGuid => new Guid("AC23792C-E5BE-4005-8DC0-6F78BFAC33A9");

        public CreateStaticEarthPressureComponent()
            : base("Static Earth Pressure", "Static Earth Pressure",
                "Static Earth Pressure", "Norbevia", "Static Loads")
        {
        }

        protected override Bitmap Icon => Resources.ico24_load_pressureload_StaticEarthPressure;

        protected override void InitializeData(MData data)
        {
            data.Name = "Static Earth Pressure";
            data.APIKEY = "EPST";

            data.AddParameter(MParameterInputType.Text, "LOADCASE", "Load Case Name", "Load Case Name", "");
            data.AddParameter(MParameterInputType.Text, "DIR", "Load Direction", "Load Direction", "", default, RequireOptionEnum.Optional, null, "EPST\\DIR");
            data.AddParameter(MParameterInputType.Number, "ANGLE", "Static Earth Pressure Angle", "Static Earth Pressure Angle", "");
            data.AddParameter(MParameterInputType.Text, "IN_PT", "Inner Point", "Inner Point", "", default, RequireOptionEnum.Optional, null);
            data.AddParameter(MParameterInputType.Number, "SF", "Scale Factor", "Scale Factor", "");
            data.AddParameter(MParameterInputType.Text, "EP_TYPE", "Static Earth Pressure Type", "Static Earth Pressure Type", "", default, RequireOptionEnum.Required, null, "EPST\\PRESSURE_TYPE");
            data.AddParameter(MParameterInputType.Number, "SURCHARGE_LOAD", "Surcharge Load", "Surcharge Load", "");
            data.AddParameter(MParameterInputType.Number, "WATER_LEVEL", "Water Level", "Water Level", "");
            data.AddParameter(MParameterInputType.Text, "SOIL_PROP", "Parameter of Soil Properties", "Parameter of Soil Properties", "");
            data.AddParameter(MParameterInputType.Text, "SEL_TYPE", "Selection Type", "Selection Type", "", default, RequireOptionEnum.Required, null, "EPST\\SELECTION_TYPE");
            // ELEM_TYPE, NODE_LIST and ELEM_LIST carry "SEL_TYPE=ELEM" and LOADING_AREA_GROUP
            // carries "SEL_TYPE=GRUP", matching SEL_TYPE values.
            data.AddParameter(MParameterInputType.Text, "ELEM_TYPE", "Element Type", "Element Type", "", default, RequireOptionEnum.Required, null, "EPST\\ELEMENT_TYPE", "SEL_TYPE=ELEM");
            data.AddParameter(MParameterInputType.Int, "NODE_LIST", "Node List", "Node List", "", GH_ParamAccess.list, RequireOptionEnum.Optional, null, "", "SEL_TYPE=ELEM");
            data.AddParameter(MParameterInputType.Int, "ELEM_LIST", "Element List", "Element List", "", GH_ParamAccess.list, RequireOptionEnum.Optional, null, "", "SEL_TYPE=ELEM");
            data.AddParameter(MParameterInputType.Text, "LOADING_AREA_GROUP", "Loading Area Group Name", "Loading Area Group Name", "", default, RequireOptionEnum.Optional, null, "", "SEL_TYPE=GRUP");
            // Takes a list of Data values, from which AddUserParameter unwraps MDataGoo or MData
            // items.
            data.AddParameter(MParameterInputType.Data, "PRES_PROFILE_ITEMS", "Pressure Profile Items", "Pressure Profile Items", "", GH_ParamAccess.list);

            // Output parameter
            data.Output = new MParameter(MParameterInputType.Data, "StaticEarthPressure",
                "Static Earth Pressure", "Static Earth Pressure", "Static Earth Pressure");
        }

        protected override void AddUserParameter(MData data)
        {
            // Expand IN_PT from comma-separated string to indexed parameters.
            var inPt = data.GetValue("IN_PT") as string;
            // A null or empty IN_PT is left in place as declared.
            if (!string.IsNullOrEmpty(inPt))
            {
                data.RemoveParameter("IN_PT");
                // Parts are parsed with the invariant culture, so the decimal mark is always a dot
                // and a comma only ever separates values.
                if (inPt.Contains(","))
                {
                    var parts = inPt.Split(',').Select(x => x.Trim()).ToArray();
                    // Indices follow each part's position, so an unparsable part leaves a gap. For
                    // example, "1.5, 2, x" gives IN_PT_0 = 1.5 and IN_PT_1 = 2 with JKeys
                    // "IN_PT\\0" and "IN_PT\\1", and nothing for index 2.
                    for (int i = 0; i < parts.Length; i++)
                    {
                        if (double.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out double dval))
                            data.AddParameter(new MParameter(MParameterInputType.Number, $"IN_PT_{i}", "", "", $"IN_PT\\{i}")
                            {
                                Value = dval
                            });
                    }
                }
                else
                {
                    // A single value is re-added under the key IN_PT with a null last argument.
                    // Text that does not parse leaves no IN_PT at all, since the original was
                    // already removed.
                    if (double.TryParse(inPt, NumberStyles.Float, CultureInfo.InvariantCulture, out double dval))
                        data.AddParameter(new MParameter(MParameterInputType.Number, "IN_PT", "", "", null)
                        {
                            Value = dval
                        });
                }
            }

            // Expand PRES_PROFILE_ITEMS list of MData into indexed sub-dicts
            var presitems = data.GetParameterList().FirstOrDefault(x => x.Key == "PRES_PROFILE_ITEMS");
            // Expansion starts only for a non-null value. Once it starts, the original parameter
            // is removed even when nothing is added back, as when the value is not an IList.
            if (presitems != null && presitems.Value != null)
            {
                data.RemoveParameter("PRES_PROFILE_ITEMS");

                var itemsList = new List<MData>();
                if (presitems.Value is System.Collections.IList vList)
                {
                    foreach (var item in vList)
                    {
                        // Items that are neither MDataGoo with a value nor MData are skipped, and
                        // the index i below counts only the kept items.
                        if (item is MDataGoo goo && goo.Value != null)
                            itemsList.Add(goo.Value);
                        else if (item is MData md)
                            itemsList.Add(md);
                    }
                }

                for (int i = 0; i < itemsList.Count; i++)
                {
                    foreach (var param in itemsList[i].GetParameterList())
                    {
                        // Only the prefix gains the index: "PRES_PROFILE_ITEMS\\LEVEL" in item 1
                        // becomes "PRES_PROFILE_ITEMS\\1\\LEVEL", and its key becomes "LEVEL_1" so
                        // items do not collide. Replace changes every occurrence and leaves a JKey
                        // without the prefix unchanged.
                        string newJKey = param.JKey.Replace("PRES_PROFILE_ITEMS\\",
                            $"PRES_PROFILE_ITEMS\\{i}\\");
                        // The copy keeps the source parameter's InputType and Value and takes the
                        // rewritten JKey.
                        data.AddParameter(new MParameter(param.InputType,
                            $"{param.Key}_{i}", "", "", newJKey)
                        {
                            Value = param.Value
                        });
                    }
                }
            }
        }
    }
}
