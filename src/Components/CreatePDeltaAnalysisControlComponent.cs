/*
 * Declares the P-Delta analysis control component under API key PDEL. It has a fixed KEY of 1, an
 * iteration count defaulting to 5 and a tolerance defaulting to 1.0E-5. Load case combinations
 * arrive as a display-only text list of "name,factor" lines. AddUserParameter parses that list
 * into numbered LCNAME/FACTOR parameter pairs under "PDEL_CASES\\<i>\\", which is how the per-case
 * values reach the record.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// P-Delta Analysis Control
    /// </summary>
    public class CreatePDeltaAnalysisControlComponent : MComponentBase3
    {

        public override GH_Exposure ExposureCivil => GH_Exposure.secondary;
        public override GH_Exposure ExposureGen => GH_Exposure.secondary;
        public override System.Guid ComponentGuid => new System.Guid("5044656C-7461-416E-616C-79736973436F");
        public CreatePDeltaAnalysisControlComponent()
            : base("P-Delta Analysis Control", "P-Delta Analysis Control", "P-Delta Analysis Control", "Norbevia", "Analysis")
        {
            
        }


        protected override System.Drawing.Bitmap Icon => Resources.ico24_analysis_analysiscontrol_pdelta;


        protected override void InitializeData(MData data)
        {
            data.Name = "P-Delta Analysis Control";
            data.APIKEY = "PDEL";
            data.AddParameter(MParameterInputType.Int, "KEY", "ID", "ID",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Fixed, 1,
                    "", "", null);
            // ITER is Required yet also has a default of 5.
            data.AddParameter(MParameterInputType.Int, "ITER", "Iteration Integer", "Iteration Integer",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Required, 5,
                    "", "",null);
            data.AddParameter(MParameterInputType.Number, "TOL", "Tolerance Double", "Tolerance Double",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, 1.0E-5,
                    "", "",null);
            // PDEL takes a list and has no path. Its text is read back and expanded in
            // AddUserParameter rather than being used as entered.
            data.AddParameter(MParameterInputType.Text, "PDEL", "P-Delta Combination(LC,Factor)", "P-Delta Combination(LC,Factor)",
                    "", GH_ParamAccess.list,
                    RequireOptionEnum.DisplayOnly, null,
                    "", "",null);
            data.Output = new MParameter(MParameterInputType.Data, "PDeltaAnalysisControl", "P-Delta Analysis Control", "P-Delta Analysis Control",
                    "P-Delta Analysis Control", GH_ParamAccess.item,
                    RequireOptionEnum.Required, null,
                    null, null, null);
            
        }

        protected override void AddUserParameter(MData data)
        {
            // The as-cast yields null both when no value is present and when the value is not a
            // List<string>, and either case throws.
            var pdelcase = data.GetValue("PDEL") as List<string>;
            if (pdelcase == null)
            {
                throw new Exception("No P-Delta Combination");
            }

            // i counts across all lines of all list items, so case indices stay consecutive. For
            // example, ["DL,1.2", "LL,1.0\r\nWL,0.5"] gives DL index 0, LL index 1 and WL index 2.
            // An empty list adds no cases and does not throw.
            int i = 0;
            foreach (var p in pdelcase)
            {
                // "\r\n" is split as two separate characters, so CR, LF or CRLF line endings all
                // separate entries and blank lines are dropped.
                foreach(var p2 in p.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
                {
                    var val = p2.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToList();
                    // Empty pieces are dropped, so "DL,,1.2" still parses, while "DL" or "DL,1,2"
                    // throws. double.TryParse uses the invariant culture.
                    if (val.Count != 2 || !double.TryParse(val[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double factor))
                    {
                        throw new Exception("Invalid Input : " + p2);
                    }
                    // The trimmed case name is stored as the value of LCNAME{i}, and its path ends
                    // in LCNAME under case index i.
                    data.AddParameter(new MParameter(MParameterInputType.Text, $"LCNAME{i}", "", "",
                        $"PDEL_CASES\\{i}\\LCNAME", GH_ParamAccess.item,
                        RequireOptionEnum.Required, null,
                        null, null, null) { Value = val[0] });

                    // The factor is stored as the parsed double, not the original text, so "1.20"
                    // and "1.2" produce the same value.
                    data.AddParameter(new MParameter(MParameterInputType.Number, $"FACTOR{i}", "", "",
                        $"PDEL_CASES\\{i}\\FACTOR", GH_ParamAccess.item,
                        RequireOptionEnum.Required, null,
                        null, null, null) { Value = factor});
                    i++;
                }
            }

            
        }
    }
}
