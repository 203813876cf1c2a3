/*
 * Declares a Grasshopper component that assembles one settlement group into a Data output tagged
 * with APIKEY SMPT: an integer id, a name, a displacement value and a list of node numbers. NAME
 * and ITEMS are Required. SETTLE is Optional with 0 in the value slot, and KEY is Fixed with 0.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateSettlementGroupComponent : MComponentBase3
    {
        // Override properties
        public override GH_Exposure ExposureCivil => GH_Exposure.primary;
        /// <summary>
        /// ExposureCivil and ExposureGen both use primary, so the component sits in the first panel
        /// section either way.
        /// </summary>
        public override GH_Exposure ExposureGen => GH_Exposure.primary;
        /// <summary>
        /// Grasshopper matches saved definitions by ComponentGuid, so this literal must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("53657474-6C65-6D65-6E74-47726F757000");

        public CreateSettlementGroupComponent() : base(
            "Settlement Group", 
            "Settlement Group", 
            "Settlement Group", 
            "Norbevia", 
            "Settlement")
        {
        }

        protected override Bitmap Icon => Resources.ico24_load_settlementanalysisdata_settlementgroup;

        protected override void InitializeData(MData data)
        {
            // The settlement load case component's ST_GROUPS input, labelled Selected Settlement
            // Group Name, takes text values of the same kind as this NAME input.
            data.Name = "Settlement Group";
            // SMPT differs from the SMLC key of the settlement load case component, though both
            // sit in the Settlement category.
            data.APIKEY = "SMPT";

            // Key
            data.AddParameter(
                MParameterInputType.Int, 
                "KEY", 
                "Settlement Group ID", 
                "Settlement Group ID", 
                "", 
                GH_ParamAccess.item, 
                RequireOptionEnum.Fixed,
                0);

            // Settlement Group Name
            data.AddParameter(
                MParameterInputType.Text, 
                "NAME", 
                "Settlement Group Name", 
                "Settlement Group Name", 
                "", 
                GH_ParamAccess.item, 
                RequireOptionEnum.Required,
                null);

            // Settlement Displacement
            data.AddParameter(
                MParameterInputType.Number, 
                "SETTLE", 
                "Settlement Displacement", 
                "Settlement Displacement", 
                "", 
                GH_ParamAccess.item, 
                RequireOptionEnum.Optional, 
                0);

            // Node List
            data.AddParameter(
                MParameterInputType.Int, 
                "ITEMS", 
                "Node List", 
                "Node List", 
                "", 
                GH_ParamAccess.list, 
                RequireOptionEnum.Required);

            data.Output = new MParameter(
                MParameterInputType.Data, 
                "SettlementGroup", 
                "Settlement Group", 
                "Settlement Group", 
                "Settlement Group");
        }
    }
}
