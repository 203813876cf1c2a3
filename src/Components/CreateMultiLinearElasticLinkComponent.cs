/*
 * Declares a Grasshopper component for a multi-linear elastic link between two nodes. It shares
 * the ELNK API key and most inputs with the general and rigid link components, but fixes LINK to
 * MULTI LINEAR and fixes bSHEAR to false. It adds a direction, a required force-deformation
 * function ID, and a distance ratio that is conditioned on the direction value.
 */
using System;
using System.Drawing;

using Grasshopper.Kernel;

using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
   public class CreateMultiLinearElasticLinkComponent : MComponentBase3
   {
      public override GH_Exposure ExposureCivil => GH_Exposure.tertiary;
      public override GH_Exposure ExposureGen => GH_Exposure.tertiary;

      public override Guid ComponentGuid => new Guid("4D756C74-694C-696E-6561-72456C617374");

      public CreateMultiLinearElasticLinkComponent()
         : base("Multi-Linear Elastic Link", "Multi-Linear Elastic Link", "Multi-Linear Elastic Link", "Norbevia", "Boundary")
      {
      }

      protected override Bitmap Icon => Properties.Resources.ico24_boundary_link_elasticlink;

      protected override void InitializeData(MData data)
      {
         data.Name = "Multi-Linear Elastic Link";
         // ELNK is shared with the general and rigid link components; the fixed LINK value here is
         // MULTI LINEAR.
         data.APIKEY = "ELNK";

         data.AddParameter(MParameterInputType.Int, "KEY", "Elastic Link ID", "Elastic Link ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
         data.AddParameter(MParameterInputType.Text, "BNGR_NAME", "Boundary Group Name", "Boundary Group Name", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
         data.AddParameter(MParameterInputType.Int, "NODE1", "Node 1", "Node 1", "NODE\\0", GH_ParamAccess.item, RequireOptionEnum.Required);
         data.AddParameter(MParameterInputType.Int, "NODE2", "Node 2", "Node 2", "NODE\\1", GH_ParamAccess.item, RequireOptionEnum.Required);
         data.AddParameter(MParameterInputType.Text, "LINK", "Elastic Link type", "Elastic Link type", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "MULTI LINEAR");
         data.AddParameter(MParameterInputType.Number, "ANGLE", "Beta Angle", "Beta Angle", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
         // bSHEAR is Fixed at false here, whereas the general elastic link leaves it optional.
         data.AddParameter(MParameterInputType.Bool, "bSHEAR", "Shear Spring Location", "Shear Spring Location", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, false);
         // DR0 and DR1 carry the condition bSHEAR=TRUE, and bSHEAR is fixed false above.
         data.AddParameter(MParameterInputType.Number, "DR0", "Distance Ratio from End I  SDy", "Distance Ratio from End I  SDy", "DR\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, 0.5, "", "bSHEAR=TRUE");
         data.AddParameter(MParameterInputType.Number, "DR1", "Distance Ratio from End I  SDz", "Distance Ratio from End I  SDz", "DR\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, 0.5, "", "bSHEAR=TRUE");
         // DIR defaults to 0 and passes ELNK\\DIR, the API key joined to this parameter's key;
         // DRENDI below is conditioned on this key.
         data.AddParameter(MParameterInputType.Int, "DIR", "Direction", "Direction", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "ELNK\\DIR");
         // MLFC is required with no default, like NODE1 and NODE2.
         data.AddParameter(MParameterInputType.Int, "MLFC", "Force-Deformation Function ID", "Force-Deformation Function ID", "", GH_ParamAccess.item, RequireOptionEnum.Required);
         // The condition DIR=1|2|4|5 lists the DIR values, separated by |, under which DRENDI
         // applies. Example: DIR 2 meets it, while the default 0 or a value of 3 does not.
         data.AddParameter(MParameterInputType.Number, "DRENDI", "Dist. Ratio from End I", "Dist. Ratio from End I", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "DIR=1|2|4|5");

         data.Output = new MParameter(MParameterInputType.Data, "MultiLinearElasticLink", "Multi-Linear Elastic Link", "Multi-Linear Elastic Link", "Multi-Linear Elastic Link", GH_ParamAccess.item);
      }
   }
}
