/*
 * Declares a Grasshopper component that describes a compression-only elastic link between two
 * nodes. InitializeData registers an optional link ID and group name, the two required node
 * numbers, a beta angle, one required stiffness and two optional distance ratios. The link type is
 * Fixed to "COMP" and the shear-location flag is Fixed to false. The only output is a single data
 * parameter.
 */
using System;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Create a compression-only link.
    /// </summary>
    public class CreateCompOnlyElasticLinkComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.tertiary;
        public override GH_Exposure ExposureGen => GH_Exposure.tertiary;

        public override Guid ComponentGuid => new Guid("436F6D70-4F6E-6C79-456C-61737469634C");

        public CreateCompOnlyElasticLinkComponent()
            : base("Comp. Only Elastic Link", "Comp. Only Elastic Link", "Comp. Only Elastic Link", "Norbevia",
                "Boundary")
        {
        }

        protected override System.Drawing.Bitmap Icon => Resources.ico24_boundary_link_elasticlink;

        protected override void InitializeData(MData data)
        {
            data.Name = "Comp. Only Elastic Link";

            data.APIKEY = "ELNK";
            // KEY is optional here, unlike the element-keyed and node-keyed components, which
            // require it.
            data.AddParameter(MParameterInputType.Int, "KEY", "Elastic Link ID", "Elastic Link ID", "",
                GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Text, "BNGR_NAME", "Boundary Group Name", "Boundary Group Name", "",
                GH_ParamAccess.item, RequireOptionEnum.Optional);
            // NODE1 and NODE2 are both required and map to indices 0 and 1 of the NODE path.
            data.AddParameter(MParameterInputType.Int, "NODE1", "Node 1", "Node 1", "NODE\\0", GH_ParamAccess.item,
                RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Int, "NODE2", "Node 2", "Node 2", "NODE\\1", GH_ParamAccess.item,
                RequireOptionEnum.Required);
            // LINK is Fixed to "COMP" and takes no user input.
            data.AddParameter(MParameterInputType.Text, "LINK", "Elastic Link type", "Elastic Link type", "",
                GH_ParamAccess.item, RequireOptionEnum.Fixed, "COMP");
            data.AddParameter(MParameterInputType.Number, "ANGLE", "Beta Angle", "Beta Angle", "",
                GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            // Only the first stiffness slot, SDR\\0, is registered, and it is required.
            data.AddParameter(MParameterInputType.Number, "SDR0_TENS", "Stiffness SDx", "Stiffness SDx",
                "SDR\\0", GH_ParamAccess.item, RequireOptionEnum.Required);

            // bSHEAR is Fixed at false, while DR0 and DR1 carry a "bSHEAR=TRUE" argument that
            // refers to it.
            data.AddParameter(MParameterInputType.Bool, "bSHEAR", "Shear Spring Location", "Shear Spring Location",
                "", GH_ParamAccess.item, RequireOptionEnum.Fixed, false);
            // The distance ratios default to 0.5, which is halfway from end I, and map to indices
            // 0 and 1 of the DR path.
            data.AddParameter(MParameterInputType.Number, "DR0", "Distance Ratio from End I  SDy",
                "Distance Ratio from End I  SDy", "DR\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, 0.5,
                "", "bSHEAR=TRUE");
            data.AddParameter(MParameterInputType.Number, "DR1", "Distance Ratio from End I  SDz",
                "Distance Ratio from End I  SDz", "DR\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, 0.5,
                "", "bSHEAR=TRUE");

            // The output is a data parameter named CompOnlyElasticLink.
            data.Output = new MParameter(MParameterInputType.Data, "CompOnlyElasticLink", "Comp. Only Elastic Link",
                "Comp. Only Elastic Link", "Comp. Only Elastic Link");
        }
    }
}
