/*
 * Declares a Grasshopper component for a multi-linear spring at a node under the NSPR API key,
 * with TYPE fixed to MULTI. A required node KEY and a required force-deformation FUNCTION ID drive
 * it. DIR chooses whether the three direction components apply, and the FormType, EFFAREA and DK
 * inputs are all fixed at 0. Every path except KEY's begins with ITEMS\\0\\, as in the linear
 * point spring.
 */
using System;
using System.Drawing;

using Grasshopper.Kernel;

using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
   public class CreateMultiLinearPointSpringComponent : MComponentBase3
   {
      /// <summary>
      /// Both exposures are secondary, matching the linear point spring.
      /// </summary>
      public override GH_Exposure ExposureCivil => GH_Exposure.secondary;
      public override GH_Exposure ExposureGen => GH_Exposure.secondary;

      /// <summary>
      /// This GUID is how Grasshopper recognises the component in saved files, so it must stay
      /// fixed.
      /// </summary>
      public override Guid ComponentGuid => new Guid("4D756C74-694C-696E-6561-72506F696E74");

      public CreateMultiLinearPointSpringComponent()
         : base("Multi Linear Point Spring", "Multi Linear Point Spring", "Multi Linear Point Spring", "Norbevia", "Boundary")
      {
      }

      protected override Bitmap Icon => Properties.Resources.ico24_boundary_springsupports_pointspring;

      protected override void InitializeData(MData data)
      {
         data.Name = "Multi Linear Point Spring";
         data.APIKEY = "NSPR";

         data.AddParameter(MParameterInputType.Int, "KEY", "Node ID", "Node ID", "", GH_ParamAccess.item, RequireOptionEnum.Required);
         data.AddParameter(MParameterInputType.Int, "ID", "Serial Number", "Serial Number", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
         data.AddParameter(MParameterInputType.Text, "GROUP_NAME", "Boundary Group Name", "Boundary Group Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional);
         // TYPE is fixed at MULTI; the linear point spring shares NSPR but fixes TYPE to LINEAR.
         data.AddParameter(MParameterInputType.Text, "TYPE", "Point Spring Type", "Point Spring Type", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, "MULTI");
         // DIR defaults to 0 and passes NSPR\\DIR, the API key joined to this key; the DV inputs
         // below test it.
         data.AddParameter(MParameterInputType.Int, "DIR", "Direction", "Direction", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "NSPR\\DIR");
         // DV0 to DV2 are Required but have a null default and the condition DIR=6. Example: with
         // DIR at its default 0 the condition fails, and setting DIR to 6 makes all three apply.
         data.AddParameter(MParameterInputType.Number, "DV0", "Direction X", "Direction X", "ITEMS\\0\\DV\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DIR=6");
         data.AddParameter(MParameterInputType.Number, "DV1", "Direction Y", "Direction Y", "ITEMS\\0\\DV\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DIR=6");
         data.AddParameter(MParameterInputType.Number, "DV2", "Direction Z", "Direction Z", "ITEMS\\0\\DV\\2", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DIR=6");
         // FUNCTION is required with no default.
         data.AddParameter(MParameterInputType.Int, "FUNCTION", "Force-Deformation Function ID", "Force-Deformation Function ID", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required);
         // FormType, EFFAREA and DK0 to DK2 are all Fixed at 0 here, while the linear point spring
         // leaves them optional and ties DK0 to DK2 to FormType=1.
         data.AddParameter(MParameterInputType.Int, "FormType", "FormType", "FormType", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0);
         data.AddParameter(MParameterInputType.Number, "EFFAREA", "EFFAREA", "EFFAREA", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0);
         data.AddParameter(MParameterInputType.Number, "DK0", "DK0", "DK0", "ITEMS\\0\\DK\\0", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0);
         data.AddParameter(MParameterInputType.Number, "DK1", "DK1", "DK1", "ITEMS\\0\\DK\\1", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0);
         data.AddParameter(MParameterInputType.Number, "DK2", "DK2", "DK2", "ITEMS\\0\\DK\\2", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0);

         // The single output is a Data parameter with item access.
         data.Output = new MParameter(MParameterInputType.Data, "MultiLinearPointSpring", "Multi Linear Point Spring", "Multi Linear Point Spring", "Multi Linear Point Spring", GH_ParamAccess.item);
      }
   }
}
