/*
 * Builds an elastic-link record under API key "ELNK" whose LINK type is pinned to "TENS".
 * InitializeData declares the link ID, the boundary group, two end nodes, the beta angle and the
 * axial stiffness. It also declares a fixed shear-location flag and two distance ratios
 * conditioned on that flag.
 */
using System;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateTensionOnlyElasticLinkComponent : Base.MComponentBase3
    {
        public override GH_Exposure ExposureCivil { get { return GH_Exposure.tertiary; } }
        public override GH_Exposure ExposureGen { get { return GH_Exposure.tertiary; } }
        /// <summary>
        /// The GUID is the persistent identity used when reopening saved definitions, so it must
        /// stay fixed.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("54656E73-696F-6E4F-6E6C-79456C617374"); } }
        public CreateTensionOnlyElasticLinkComponent() : base("Tension Only Elastic Link", "Tension Only Elastic Link", "Tension Only Elastic Link", "Norbevia", "Boundary")
        {
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Resources.ico24_boundary_link_elasticlink; }
        }



        protected override void InitializeData(MData data)
        {
            data.Name = "Tension Only Elastic Link";
            data.APIKEY = "ELNK";
            // KEY is optional here, unlike the required node KEY of the support and spring
            // components.
            data.AddParameter(MParameterInputType.Int, "KEY", "Elastic Link ID", "Elastic Link ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Text, "BNGR_NAME", "Boundary Group Name", "Boundary Group Name", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            // NODE1 and NODE2 fill indices 0 and 1 of the NODE array, giving the link's two ends
            // in order.
            data.AddParameter(MParameterInputType.Int, "NODE1", "Node 1", "Node 1", "NODE\\0");
            data.AddParameter(MParameterInputType.Int, "NODE2", "Node 2", "Node 2", "NODE\\1");
            // LINK is Fixed at "TENS", which is what makes this a tension-only link whatever the
            // user connects.
            data.AddParameter(MParameterInputType.Text, "LINK", "Elastic Link type", "Elastic Link type", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "TENS");
            data.AddParameter(MParameterInputType.Number, "ANGLE", "Beta Angle", "Beta Angle", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            // Only SDR index 0 is declared, so the record gets the axial stiffness SDx and nothing
            // at the other SDR indices.
            data.AddParameter(MParameterInputType.Number, "SDR0_TENS", "Stiffness SDx", "Stiffness SDx", "SDR\\0");
            // bSHEAR is Fixed at false and is the value the DR0 and DR1 conditions test.
            data.AddParameter(MParameterInputType.Bool, "bSHEAR", "Shear Spring Location", "Shear Spring Location", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, false);
            // DR0 and DR1 fill DR indices 0 and 1, default to 0.5 and carry the condition
            // "bSHEAR=TRUE".
            data.AddParameter(MParameterInputType.Number, "DR0", "Distance Ratio from End I  SDy", "Distance Ratio from End I  SDy", "DR\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, 0.5, "", "bSHEAR=TRUE");
            data.AddParameter(MParameterInputType.Number, "DR1", "Distance Ratio from End I  SDz", "Distance Ratio from End I  SDz", "DR\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, 0.5, "", "bSHEAR=TRUE");
            data.Output = new MParameter(MParameterInputType.Data, "TensionOnlyElasticLink", "Tension Only Elastic Link", "Tension Only Elastic Link", "Tension Only Elastic Link");
        }

    }

}
