/*
 * Registers a component that builds the initial force control record under API key EFCT, in one of
 * two modes selected by bUSECOMB. When bUSECOMB is false, LCNAME, bADDLC and bCHECK_GEOM_STIFF
 * apply; when it is true, COMB_LIST applies as a list of text entries. AddUserParameter then turns
 * each valid "name, factor" line of those entries into a numbered pair of parameters added to the
 * same MData. It therefore relies on InitializeData having declared bUSECOMB and COMB_LIST.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateSmallDispInitialForceControlDataComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.primary;
        public override GH_Exposure ExposureGen => GH_Exposure.primary;
        public override Guid ComponentGuid => new Guid("536D616C-6C44-6973-7049-6E697469616C");

        public CreateSmallDispInitialForceControlDataComponent()
          : base("Small Disp. Initial Force Control Data", "Small Disp. Initial Force Control Data",
              "Small Disp. Initial Force Control Data",
              "Norbevia", "Misc.")
        {
        }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_load_initialforcesetc_initialforcescontroldata;

        protected override void InitializeData(MData data)
        {
            data.Name = "Small Disp. Initial Force Control Data";
            data.APIKEY = "EFCT";
            {
                var p = data.AddParameter(MParameterInputType.Int, "KEY", "ID",
                    "ID", "", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Fixed;
                p.DefaultValue = 0;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            {
                var p = data.AddParameter(MParameterInputType.Bool, "bUSECOMB", "Use Initial Force Combination", "Use Initial Force Combination", "", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Optional;
                p.DefaultValue = false;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            {
                var p = data.AddParameter(MParameterInputType.Bool, "bADDLC", "Use Add Initial Force to Element Force", "Use Add Initial Force to Element Force", "", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Optional;
                p.DefaultValue = false;
                p.ValueListSource = "";
                // The visibility condition bUSECOMB=FALSE ties this input to the single load case
                // mode; it belongs with LCNAME and bCHECK_GEOM_STIFF.
                p.VisibleCondition = "bUSECOMB=FALSE";
            }
            {
                var p = data.AddParameter(MParameterInputType.Text, "LCNAME", "Load Case Name", "Load Case Name", "", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Required;
                p.DefaultValue = null;
                p.ValueListSource = "";
                p.VisibleCondition = "bUSECOMB=FALSE";
            }
            {
                var p = data.AddParameter(MParameterInputType.Text, "COMB_LIST", "Initial Force Combination Case", "Initial Force Combination Case", "", GH_ParamAccess.list);
                // COMB_LIST is the only list-access input and is marked DisplayOnly.
                // AddUserParameter expands its text into LCNAME/FACTOR parameter pairs.
                p.RequireOption = RequireOptionEnum.DisplayOnly;
                p.DefaultValue = null;
                p.ValueListSource = "";
                p.VisibleCondition = "bUSECOMB=TRUE";
            }
            {
                var p = data.AddParameter(MParameterInputType.Bool, "bCHECK_GEOM_STIFF", "Check to Reflect Initial Axial Forces into Geometric Stiffness", "Check to Reflect Initial Axial Forces into Geometric Stiffness", "", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Optional;
                p.DefaultValue = false;
                p.ValueListSource = "";
                p.VisibleCondition = "bUSECOMB=FALSE";
            }
            data.Output = new MParameter(MParameterInputType.Data, "SmallDispInitialForceControlData",
                "Small Disp. Initial Force Control Data", "Small Disp. Initial Force Control Data",
                "Small Disp. Initial Force Control Data", GH_ParamAccess.item);
        }
        /// <summary>
        /// Adds the per-entry combination parameters, and only in combination mode.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            // The unboxing cast requires bUSECOMB to hold a bool. In single load case mode the
            // method adds nothing.
            if (!(bool)data.GetValue("bUSECOMB"))
            {
                return;
            }

            // Each list element may hold several lines, and each line describes one load case.
            List<string> combList = data.GetValue("COMB_LIST") as List<string>;
            int index = 0;
            foreach (var text in combList)
            {
                // Splitting on both CR and LF with RemoveEmptyEntries treats \r\n, \n and \r alike
                // and drops blank lines; each resulting line is then trimmed.
                var splitedText = text.Split("\r\n".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToList();
                foreach(var splited in splitedText)
                {
                    // Comma and tab are the only separators. "DL 1.2", separated by a space, stays
                    // one token and is skipped, while "DL,,1.2" still gives two tokens because
                    // empty entries are removed.
                    var seperatedText = splited.Split(",\t".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToList();
                    // A line must yield exactly a name and a factor; single tokens and lines with
                    // three or more columns are skipped without error.
                    if(seperatedText.Count != 2)
                    {
                        continue;
                    }
                    var lcname = seperatedText[0];
                    // Uses the invariant culture for parsing, so a decimal point is expected
                    // regardless of the machine's locale; lines that fail to parse are skipped.
                    if(double.TryParse(seperatedText[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var factor) == false)
                    {
                        continue;
                    }
                    // The name and path carry the running index, so the first accepted line
                    // becomes LCNAME0 with path COMB_LIST\0\LCNAME, paired with FACTOR0.
                    var p0 = new MParameter(MParameterInputType.Text, "LCNAME" + index.ToString(), "",
                        "", $"COMB_LIST\\{index}\\LCNAME", GH_ParamAccess.item);
                    p0.RequireOption = RequireOptionEnum.Required;
                    p0.DefaultValue = null;
                    p0.ValueListSource = null;
                    p0.VisibleCondition = null;
                    p0.Value = lcname;

                    var p1 = new MParameter(MParameterInputType.Number, "FACTOR" + index.ToString(), "",
                        "", $"COMB_LIST\\{index}\\FACTOR", GH_ParamAccess.item);
                    p1.RequireOption = RequireOptionEnum.Required;
                    p1.DefaultValue = null;
                    p1.ValueListSource = null;
                    p1.VisibleCondition = null;
                    p1.Value = factor;
                    // Both parameters are added together, so each LCNAMEn always has a matching
                    // FACTORn.
                    data.AddParameter(p0);
                    data.AddParameter(p1);
                    // The index advances only for accepted lines and runs across all list
                    // elements, so numbering stays contiguous. For entries ["DL, 1.2\r\nLL\t1.5",
                    // "x"], the result is LCNAME0=DL, FACTOR0=1.2, LCNAME1=LL, FACTOR1=1.5, and
                    // "x" adds nothing.
                    index++;
                }
            }
        }
    }
}
