/*
 * Declares the component that builds a response-spectrum load case, covering direction, scale
 * factors, spectrum names, modal combination, optional mode selection and an optional damping
 * block. InitializeData declares the fixed inputs, many of which are tied by condition strings to
 * bMODE, bDAMP and iMDTYPE. AddUserParameter then reads the free-text lists aUSEMODE and aDAMPING
 * and parses each line into a pair of values. For each valid line it adds one indexed pair of
 * parameters, with paths such as aUSEMODE\\0\\bUSE that nest them under their list.
 */
using GrasshopperNorbeviaLink.Base;
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateRSLoadCasesComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.primary;

        public override GH_Exposure ExposureGen => GH_Exposure.primary;

        public override Guid ComponentGuid => new Guid("52534C6F-6164-4361-7365-730000000000");

        public CreateRSLoadCasesComponent() : base("RS Load Cases", "RS Load Cases", "RS Load Cases", "Norbevia", "Dynamic Loads") { }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.ico24_load_responsespectrumdata_rsloadcases; }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "RS Load Cases";
            data.APIKEY = "SPLC";
            data.AddParameter(MParameterInputType.Int, "KEY", "RS Load Cases ID", "RS Load Cases ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Text, "NAME", "Spectrum Load Case Name", "Spectrum Load Case Name", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Text, "DESC", "Desctiprion", "Desctiprion", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Text, "DIR", "Direction", "Direction", "", GH_ParamAccess.item, RequireOptionEnum.Optional, "XY", "SFLC\\DIR");
            data.AddParameter(MParameterInputType.Number, "ANGLE", "Excitation angle", "Excitation angle", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "SCALE", "Scale Factor", "Scale Factor", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 1);
            data.AddParameter(MParameterInputType.Number, "PMFT", "Period Modification Factor", "Period Modification Factor", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 1);
            // aFUNCNAME is the only required list input, so at least the spectrum names must be
            // given.
            data.AddParameter(MParameterInputType.Text, "aFUNCNAME", "Spectrum Name List", "Spectrum Name List", "", GH_ParamAccess.list, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Text, "COMTYPE", "Modal Combination Type", "Modal Combination Type", "", GH_ParamAccess.item, RequireOptionEnum.Optional, "CQC", "SFLC\\COMTYPE");
            data.AddParameter(MParameterInputType.Bool, "bADDSIGN", "Add signs to the results", "Add signs to the results", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            // iSIGNTYPE defaults to 1 and, like bADDSIGN, is optional.
            data.AddParameter(MParameterInputType.Int, "iSIGNTYPE", "Add signs to the results type", "Add signs to the results type", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 1, listPath: "O");
            data.AddParameter(MParameterInputType.Bool, "bMODE", "Select mode shapes", "Select mode shapes", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            // aUSEMODE is DisplayOnly text, and AddUserParameter below turns its lines into
            // structured bUSE and MSFACTOR parameters.
            data.AddParameter(MParameterInputType.Text, "aUSEMODE", "Use Mode List", "Use Mode List", "", GH_ParamAccess.list, RequireOptionEnum.DisplayOnly, condition: "bMODE=TRUE");
            data.AddParameter(MParameterInputType.Text, "INTERP", "Interpolation of spectral data", "Interpolation of spectral data", "", GH_ParamAccess.item, RequireOptionEnum.Optional, "LINEAR", "SFLC\\INTERP");
            data.AddParameter(MParameterInputType.Bool, "bDAMP", "Apply Damping Method", "Apply Damping Method", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            data.AddParameter(MParameterInputType.Bool, "bCDAMP", "Correction by Damping Ratio", "Correction by Damping Ratio", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false, condition: "bDAMP=TRUE");
            // iMDTYPE selects the damping branch. A value of 1 enables DALL and aDAMPING, and a
            // value of 2 enables the mass- and stiffness-proportional inputs that follow.
            data.AddParameter(MParameterInputType.Int, "iMDTYPE", "Damping Method", "Damping Method", "", GH_ParamAccess.item, RequireOptionEnum.Required, listPath: "SFLC\\IMDTYPE", condition: "bDAMP=TRUE");
            // A comma in a condition joins two requirements, so DALL applies only when bDAMP is
            // TRUE and iMDTYPE is 1.
            data.AddParameter(MParameterInputType.Number, "DALL", "Damping ratio for all modes", "Damping ratio for all modes", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, condition: "bDAMP=TRUE,iMDTYPE=1");
            data.AddParameter(MParameterInputType.Text, "aDAMPING", "Modal damping overrides - damping ratio List", "Modal damping overrides - damping ratio List", "", GH_ParamAccess.list, RequireOptionEnum.DisplayOnly, condition: "bDAMP=TRUE,iMDTYPE=1");
            // iCOEF defaults to 1 and takes its options from the list at SFLC\\iCOEF.
            data.AddParameter(MParameterInputType.Int, "iCOEF", "Damping Type", "Damping Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, 1, "SFLC\\iCOEF", condition: "bDAMP=TRUE,iMDTYPE=2");
            data.AddParameter(MParameterInputType.Bool, "bMASSP", "Mass Proportional", "Mass Proportional", "", GH_ParamAccess.item, RequireOptionEnum.Optional, true, condition: "bDAMP=TRUE,iMDTYPE=2");
            data.AddParameter(MParameterInputType.Bool, "bSTIFFP", "Stiffness Proportional", "Stiffness Proportional", "", GH_ParamAccess.item, RequireOptionEnum.Optional, true, condition: "bDAMP=TRUE,iMDTYPE=2");
            data.AddParameter(MParameterInputType.Number, "MASSC", "Mass proportional", "Mass proportional", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, condition: "bDAMP=TRUE,iMDTYPE=2");
            data.AddParameter(MParameterInputType.Number, "STIFFC", "Stiffness proportional", "Stiffness proportional", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, condition: "bDAMP=TRUE,iMDTYPE=2");
            data.AddParameter(MParameterInputType.Int, "iCALC", "Coefficients calculation method", "Coefficients calculation method", "", GH_ParamAccess.item, RequireOptionEnum.Required, 1, condition: "bDAMP=TRUE,iMDTYPE=2");
            // FP1, FP2, DR1 and DR2 are marked Required with a default of 0, but they belong only
            // to the iMDTYPE=2 damping branch.
            data.AddParameter(MParameterInputType.Number, "FP1", "Frequency / Period - Mode1", "Frequency / Period - Mode1", "", GH_ParamAccess.item, RequireOptionEnum.Required, 0, condition: "bDAMP=TRUE,iMDTYPE=2");
            data.AddParameter(MParameterInputType.Number, "FP2", "Frequency / Period - Mode2", "Frequency / Period - Mode2", "", GH_ParamAccess.item, RequireOptionEnum.Required, 0, condition: "bDAMP=TRUE,iMDTYPE=2");
            data.AddParameter(MParameterInputType.Number, "DR1", "Damping ratio - Mode1", "Damping ratio - Mode1", "", GH_ParamAccess.item, RequireOptionEnum.Required, 0, condition: "bDAMP=TRUE,iMDTYPE=2");
            data.AddParameter(MParameterInputType.Number, "DR2", "Damping Ratio - Mode2", "Damping Ratio - Mode2", "", GH_ParamAccess.item, RequireOptionEnum.Required, 0, condition: "bDAMP=TRUE,iMDTYPE=2");
            data.Output = new MParameter(MParameterInputType.Data, "RSLoadCases", "RS Load Cases", "RS Load Cases", "RS Load Cases", GH_ParamAccess.item, RequireOptionEnum.Required);
        }

        /// <summary>
        /// Expands the two free-text lists into typed, indexed parameters on the same MData, with
        /// each valid line contributing one pair.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            // If aUSEMODE does not hold a List<string>, the cast yields null and this whole block
            // is skipped.
            var uselist = data.GetValue("aUSEMODE") as List<string>;
            if(uselist != null)
            {
                // The counter is declared outside the loop over list items, so numbering continues
                // across items: two items with two valid lines each yield indices 0 to 3.
                int i = 0;
                foreach(var s in uselist)
                {
                    // Splitting on either '\r' or '\n' and removing empty entries accepts both
                    // CRLF and bare LF line endings and drops blank lines.
                    foreach(var line in s.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).Select(x=>x.Trim()).ToList())
                    {
                        // Tokens may be separated by commas, tabs or spaces, with repeated
                        // separators collapsed. "true, 0.8" becomes ["true", "0.8"], while "true
                        // 0.8 x" gives three tokens and the line is skipped.
                        var ss = line.Split(",\t ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToList();
                        if (ss.Count == 2)
                        {
                            bool flag;
                            // bool.TryParse accepts only "true" or "false" in any letter case, so
                            // a line such as "1, 0.8" is skipped.
                            if(!bool.TryParse(ss[0], out flag))
                            {
                                continue;
                            }
                            double val;
                            // The factor is parsed with the invariant culture, so the decimal mark
                            // must be a period; a comma would already have split the number into
                            // two tokens.
                            if(!double.TryParse(ss[1], NumberStyles.Float, CultureInfo.InvariantCulture, out val))
                            {
                                continue;
                            }
                            // Example: if "true, 0.8" is the first valid line, this adds bUSE0
                            // with value true at path aUSEMODE\\0\\bUSE and MSFACTOR0 with value
                            // 0.8 at aUSEMODE\\0\\MSFACTOR.
                            data.AddParameter(new MParameter(MParameterInputType.Bool, "bUSE"+i.ToString(), "", "", "aUSEMODE\\"+i.ToString()+"\\bUSE", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = flag });
                            data.AddParameter(new MParameter(MParameterInputType.Number, "MSFACTOR" + i.ToString(), "", "", "aUSEMODE\\" + i.ToString() + "\\MSFACTOR", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = val });
                            // The index advances only after both parameters are added, so skipped
                            // lines leave no gaps in the numbering.
                            i++;
                        }
                    }
                }
            }

            // Uses the same parsing scheme as above, with its own counter starting at 0, but the
            // first token is an integer mode number instead of a flag.
            var dampinglist = data.GetValue("aDAMPING") as List<string>;
            if (dampinglist != null)
            {
                int i = 0;
                foreach (var s in dampinglist)
                {
                    foreach (var line in s.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToList())
                    {
                        var ss = line.Split(",\t ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToList();
                        if (ss.Count == 2)
                        {
                            int flag;
                            // The mode number is parsed with int.TryParse under the current
                            // culture, and any integer, including 0 or a negative value, is
                            // accepted.
                            if (!int.TryParse(ss[0], out flag))
                            {
                                continue;
                            }
                            double val;
                            if (!double.TryParse(ss[1], NumberStyles.Float, CultureInfo.InvariantCulture, out val))
                            {
                                continue;
                            }
                            // Example: if "3, 0.05" is the first valid line, this adds iMODE0 = 3
                            // and DAMPING0 = 0.05 under aDAMPING\\0\\.
                            data.AddParameter(new MParameter(MParameterInputType.Int, "iMODE" + i.ToString(), "", "", "aDAMPING\\" + i.ToString() + "\\iMODE", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = flag});
                            data.AddParameter(new MParameter(MParameterInputType.Number, "DAMPING" + i.ToString(), "", "", "aDAMPING\\" + i.ToString() + "\\DAMPING", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = val });
                            i++;
                        }
                    }
                }
            }
        }
    }
}
