/*
 * Declares a Grasshopper component that describes one settlement load case, tagged with APIKEY
 * SMLC, and emits it as a Data output. It combines identifying text, a numeric scale factor and
 * integer group-count bounds with a list of settlement groups. Those groups are passed as text
 * names, not as integer ids.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateSettlementLoadCasesComponent : MComponentBase3
    {
        // Override properties
        public override GH_Exposure ExposureCivil => GH_Exposure.primary;
        /// <summary>
        /// Both exposures are primary, matching the Settlement Group component in the same
        /// category.
        /// </summary>
        public override GH_Exposure ExposureGen => GH_Exposure.primary;
        /// <summary>
        /// Grasshopper matches saved definitions by ComponentGuid, so this literal must stay fixed.
        /// </summary>
        public override Guid ComponentGuid => new Guid("53657474-6C65-6D65-6E74-4C6F61644361");

        public CreateSettlementLoadCasesComponent() : base(
            "Settlement Load Cases", 
            "Settlement Load Cases", 
            "Settlement Load Cases", 
            "Norbevia", 
            "Settlement")
        {
        }

        protected override Bitmap Icon => Resources.ico24_load_settlementanalysisdata_settlementloadcase;

        protected override void InitializeData(MData data)
        {
            // MIN and MAX are integers while FACTOR is a Number. All three pass 1 in the value
            // slot, so MIN and MAX are registered with equal values.
            data.Name = "Settlement Load Cases";
            // KEY is Fixed with 0 in the value slot, the same pattern as the Settlement Group
            // component's KEY.
            data.APIKEY = "SMLC";

            // Key
            data.AddParameter(
                MParameterInputType.Int, 
                "KEY", 
                "Settlement Load Case ID", 
                "Settlement Load Case ID", 
                "", 
                GH_ParamAccess.item, 
                RequireOptionEnum.Fixed,
                0);

            // Settlement Load Case Name
            data.AddParameter(
                MParameterInputType.Text, 
                "NAME", 
                "Settlement Load Case Name", 
                "Settlement Load Case Name", 
                "", 
                GH_ParamAccess.item, 
                RequireOptionEnum.Required,
                null);

            // Description
            data.AddParameter(
                MParameterInputType.Text, 
                "DESC", 
                "Description", 
                "Description", 
                "", 
                GH_ParamAccess.item, 
                RequireOptionEnum.Optional,
                null);

            // Scale Factor
            data.AddParameter(
                MParameterInputType.Number, 
                "FACTOR", 
                "Settlement Scale Factor", 
                "Settlement Scale Factor", 
                "", 
                GH_ParamAccess.item, 
                RequireOptionEnum.Optional, 
                1);

            // Min nos
            data.AddParameter(
                MParameterInputType.Int, 
                "MIN", 
                "Settlement - Min. group nos.", 
                "Settlement - Min. group nos.", 
                "", 
                GH_ParamAccess.item, 
                RequireOptionEnum.Optional, 
                1);

            // Max nos
            data.AddParameter(
                MParameterInputType.Int, 
                "MAX", 
                "Settlement - Max. group nos.", 
                "Settlement - Max. group nos.", 
                "", 
                GH_ParamAccess.item, 
                RequireOptionEnum.Optional, 
                1);

            // Settlement Group Name
            data.AddParameter(
                MParameterInputType.Text, 
                "ST_GROUPS", 
                "Selected Settlement Group Name", 
                "Selected Settlement Group Name", 
                "", 
                GH_ParamAccess.list, 
                RequireOptionEnum.Required,
                null);

            // ST_GROUPS is registered as a Required text list, for example holding NAME values
            // entered on Settlement Group components. NAME is the only other Required input here.
            data.Output = new MParameter(
                MParameterInputType.Data, 
                "SettlementLoadCases", 
                "Settlement Load Cases", 
                "Settlement Load Cases", 
                "Settlement Load Cases");
        }
    }
}
