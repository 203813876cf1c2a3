/*
 * Declares a Grasshopper component for a rigid elastic link between two nodes. It uses the ELNK
 * API key with LINK fixed to RIGID and requires both node IDs. Its inputs are the link ID, group
 * name, beta angle and shear location, with no stiffness, rigid-flag or function inputs.
 */
using System;
using System.Drawing;

using Grasshopper.Kernel;

using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
   public class CreateRigidElasticLinkComponent : MComponentBase3
   {
      public override GH_Exposure ExposureCivil => GH_Exposure.tertiary;
      public override GH_Exposure ExposureGen => GH_Exposure.tertiary;

      /// <summary>
      /// Grasshopper ties saved components to this GUID, so changing it would break existing
      /// definitions.
      /// </summary>
      public override Guid ComponentGuid => new Guid("52696769-6445-6C61-7374-69634C696E6B");

      public CreateRigidElasticLinkComponent()
         : base("Rigid Elastic Link", "Rigid Elastic Link", "Rigid Elastic Link", "Norbevia", "Boundary")
      {
      }

      protected override Bitmap Icon => Properties.Resources.ico24_boundary_link_elasticlink;

      protected override void InitializeData(MData data)
      {
         data.Name = "Rigid Elastic Link";
         // ELNK is shared with the general and multi-linear link components; only the fixed LINK
         // value, RIGID here, differs among them.
         data.APIKEY = "ELNK";

         data.AddParameter(MParameterInputType.Int, "KEY", "Elastic Link ID", "Elastic Link ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
         data.AddParameter(MParameterInputType.Text, "BNGR_NAME", "Boundary Group Name", "Boundary Group Name", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
         data.AddParameter(MParameterInputType.Int, "NODE1", "Node 1", "Node 1", "NODE\\0", GH_ParamAccess.item, RequireOptionEnum.Required);
         data.AddParameter(MParameterInputType.Int, "NODE2", "Node 2", "Node 2", "NODE\\1", GH_ParamAccess.item, RequireOptionEnum.Required);
         // LINK is fixed at RIGID rather than left to the caller.
         data.AddParameter(MParameterInputType.Text, "LINK", "Elastic Link type", "Elastic Link type", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "RIGID");
         // ANGLE is optional and defaults to 0.
         data.AddParameter(MParameterInputType.Number, "ANGLE", "Beta Angle", "Beta Angle", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
         // bSHEAR is fixed at false here, and DR0 and DR1 depend on bSHEAR=TRUE.
         data.AddParameter(MParameterInputType.Bool, "bSHEAR", "Shear Spring Location", "Shear Spring Location", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, false);
         data.AddParameter(MParameterInputType.Number, "DR0", "Distance Ratio from End I  SDy", "Distance Ratio from End I  SDy", "DR\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, 0.5, "", "bSHEAR=TRUE");
         data.AddParameter(MParameterInputType.Number, "DR1", "Distance Ratio from End I  SDz", "Distance Ratio from End I  SDz", "DR\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, 0.5, "", "bSHEAR=TRUE");

         // The single output is a Data parameter with item access.
         data.Output = new MParameter(MParameterInputType.Data, "RigidElasticLink", "Rigid Elastic Link", "Rigid Elastic Link", "Rigid Elastic Link", GH_ParamAccess.item);
      }
   }
}
