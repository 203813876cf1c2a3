/*
 * Defines a Grasshopper component that builds buckling analysis control data under API key "BUCK":
 * a fixed ID of 1, a required mode count and flags, an optional load-factor search range, and an
 * optional Sturm sequence check. The ITEMS list is display-only. AddUserParameter flattens each of
 * its entries into three indexed, required parameters whose paths point back into ITEMS. Entries
 * are read by the keys LCNAME, FACTOR and LOAD_TYPE, the same parameter names the buckling
 * combination component defines.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateBucklingAnalysisControlComponent : Base.MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.tertiary;

        public override GH_Exposure ExposureGen => GH_Exposure.tertiary;

        /// <summary>
        /// Grasshopper identifies the component by this value in saved definitions, so changing it
        /// breaks existing files.
        /// </summary>
        public override Guid ComponentGuid => new Guid("4275636B-6C69-6E67-416E-616C79736973");

        public CreateBucklingAnalysisControlComponent()
          : base("Buckling Analysis Control", "Buckling Analysis Control", "Buckling Analysis Control", "Norbevia", "Analysis")
        { }

        protected override Bitmap Icon => Resources.ico24_analysis_analysiscontrol_buckling;

        protected override void InitializeData(MData data)
        {
            data.Name = "Buckling Analysis Control";
            data.APIKEY = "BUCK";

            data.AddParameter(MParameterInputType.Int, "KEY", "ID", "ID", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1);
            data.AddParameter(MParameterInputType.Int, "MODE_NUM", "Number of Modes", "Number of Modes", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);
            data.AddParameter(MParameterInputType.Bool, "OPT_POSITIVE", "Use Positive Value Only", "Use Positive Value Only", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);
            data.AddParameter(MParameterInputType.Bool, "OPT_CONSIDER_AXIAL_ONLY", "Consider Axial Only", "Consider Axial Only", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);
            data.AddParameter(MParameterInputType.Number, "LOAD_FACTOR_FROM", "Search from", "Search from", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null);
            data.AddParameter(MParameterInputType.Number, "LOAD_FACTOR_TO", "Search to", "Search to", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null);
            data.AddParameter(MParameterInputType.Bool, "OPT_STURM_SEQ", "Check Sturm Sequence", "Check Sturm Sequence", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null);

            // With list access, several combinations can be wired in, and each becomes a group of
            // user parameters.
            data.AddParameter(MParameterInputType.Data, "ITEMS", "Buckling Combination", "Buckling Combination", "", GH_ParamAccess.list, RequireOptionEnum.DisplayOnly, null);

            data.Output = new MParameter(MParameterInputType.Data, "BucklingAnalysisControl", "Buckling Analysis Control", "Buckling Analysis Control", "Buckling Analysis Control");
        }

        /// <summary>
        /// Expects ITEMS to hold a List&lt;MData&gt;. An empty list adds no parameters.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            List<MData> items = data.GetValue("ITEMS") as List<MData>;
            int i = 0;

            foreach (var item in items)
            {
                // Missing values convert to "", 0 and 0. A non-numeric string in FACTOR or
                // LOAD_TYPE throws a FormatException.
                string lcNameStr = Convert.ToString(item.GetValue("LCNAME"));
                double factorVal = Convert.ToDouble(item.GetValue("FACTOR"));
                int loadTypeVal = Convert.ToInt32(item.GetValue("LOAD_TYPE"));

                // The index keeps names unique. The second entry, i = 1, gives "LCNAME1" with path
                // ITEMS\1\LCNAME, prefilled with that entry's value.
                data.AddParameter(new MParameter(MParameterInputType.Text, "LCNAME" + i.ToString(), "", "", string.Format("ITEMS\\{0}\\LCNAME", i), GH_ParamAccess.item, RequireOptionEnum.Required) { Value = lcNameStr });
                data.AddParameter(new MParameter(MParameterInputType.Number, "FACTOR" + i.ToString(), "", "", string.Format("ITEMS\\{0}\\FACTOR", i), GH_ParamAccess.item, RequireOptionEnum.Required) { Value = factorVal });
                data.AddParameter(new MParameter(MParameterInputType.Int, "LOAD_TYPE" + i.ToString(), "", "", string.Format("ITEMS\\{0}\\LOAD_TYPE", i), GH_ParamAccess.item, RequireOptionEnum.Required) { Value = loadTypeVal });

                i++;
            }
        }
    }
}
