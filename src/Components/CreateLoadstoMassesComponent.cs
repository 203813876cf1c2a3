/*
 * Declares the "LTOM" component that turns selected load kinds into masses along one direction. It
 * has on/off flags for nodal, beam, floor and pressure loads, a gravity value, and a list of load
 * case and scale factor text. InitializeData declares the fixed inputs. AddUserParameter then
 * parses the text list and adds one numbered name parameter and one factor parameter for each
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateLoadstoMassesComponent : GrasshopperNorbeviaLink.Base.MComponentBase3
    {
        public override Grasshopper.Kernel.GH_Exposure ExposureCivil
        {
            get { return Grasshopper.Kernel.GH_Exposure.tertiary; }
        }
        public override Grasshopper.Kernel.GH_Exposure ExposureGen
        {
            get { return Grasshopper.Kernel.GH_Exposure.tertiary; }
        }

        public override Guid ComponentGuid => new Guid("4C6F6164-7374-6F4D-6173-736573000000");

        public CreateLoadstoMassesComponent() : base("Loads to Masses", "Loads to Masses", "Loads to Masses", "Norbevia", "Static Loads") { }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_load_structureloadsmasses_loadstomasses;

        protected override void InitializeData(MData data)
        {
            data.Name = "Loads to Masses";
            data.APIKEY = "LTOM";

            // KEY is Fixed at 1, so every instance writes the same key.
            data.AddParameter(MParameterInputType.Int, "KEY", "Key ID", "Key ID", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1);
            data.AddParameter(MParameterInputType.Text, "DIR", "\u00A0Mass Direction", "\u00A0Mass Direction", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "LTOM\\DIR");
            data.AddParameter(MParameterInputType.Bool, "bNODAL", "Nodal Load", "Nodal Load", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            data.AddParameter(MParameterInputType.Bool, "bBEAM", "Beam Load", "Beam Load", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            data.AddParameter(MParameterInputType.Bool, "bFLOOR", "Floor Load", "Floor Load", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            data.AddParameter(MParameterInputType.Bool, "bPRES", "Pressure (Hydrostatic)", "Pressure (Hydrostatic)", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            data.AddParameter(MParameterInputType.Number, "GRAV", "Gravity", "Gravity", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            // LCNAME_FACTOR is DisplayOnly. Its text is not sent as a field itself;
            // AddUserParameter expands it into indexed LCNAME and FACTOR parameters.
            data.AddParameter(MParameterInputType.Text, "LCNAME_FACTOR", "Load Case Name & Scale Factor", "Load Case Name & Scale Factor", "", GH_ParamAccess.list, RequireOptionEnum.DisplayOnly, null);

            data.Output = new MParameter(MParameterInputType.Data, "LoadstoMasses", "Loads to Masses", "Loads to Masses", "Loads to Masses", GH_ParamAccess.item, RequireOptionEnum.Required);
        }

        protected override void AddUserParameter(MData data)
        {
            // Expects a List<string>. Any other value makes the as-cast give null, and the foreach
            // then throws.
            List<string> lsLcNameFactorList = data.GetValue("LCNAME_FACTOR") as List<string>;
            List<string> lsLcnameFactor = new List<string>();

            foreach(string lcnameFactor in lsLcNameFactorList)
            {
                // Splits on each of the CR and LF characters separately, so CRLF, lone LF and lone
                // CR all end a line, and empty lines are dropped. For example, "DL, 1.0\r\nLL,0.5"
                // becomes "DL, 1.0" and "LL,0.5".
                var items = lcnameFactor.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim());
                lsLcnameFactor.AddRange(items);
            }

            // idx runs across all lines from all list items together, so the numbering starts at 0
            // and has no gaps.
            int idx = 0;
            foreach (string lcFactor in lsLcnameFactor)
            {
                List<string> lsInfo = lcFactor.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToList();
                // Each line must split into exactly two non-empty parts, and the second must parse
                // as a float in invariant culture, or the whole call throws. "DL" alone, "DL,1,2",
                // "DL,x" and "DL,0,5" all fail. A whitespace-only line trims to "", gives zero
                // parts and also fails.
                if (lsInfo.Count != 2 || !double.TryParse(lsInfo[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double factor)) throw new Exception("Invalid Load Case & Factor Format : " + lcFactor);

                // For "DL, 1.0" at idx 0, this adds LCNAME0 = "DL" at vLC\0\LCNAME and FACTOR0 =
                // 1.0 at vLC\0\FACTOR. Both are Required, with their values already set.
                data.AddParameter(new MParameter(MParameterInputType.Text, "LCNAME" + idx.ToString(), "", "", String.Format("vLC\\{0}\\LCNAME", idx), GH_ParamAccess.item, RequireOptionEnum.Required, null) { Value = lsInfo[0] });
                data.AddParameter(new MParameter(MParameterInputType.Number, "FACTOR" + idx.ToString(), "", "", String.Format("vLC\\{0}\\FACTOR", idx), GH_ParamAccess.item, RequireOptionEnum.Required, null) { Value = factor });

                idx++;
            }
        }
    }
}
