/*
 * Declares a Grasshopper component that gathers the inputs for a general elastic link between two
 * nodes and returns them as one data output. The constructor sets the display strings. The
 * InitializeData override fills the MData it receives with a name, the ELNK API key and an ordered
 * set of parameter declarations, each with a key, labels, a path string, an access mode, a
 * requirement option and, for most, a default. Two of the declarations carry a condition that
 * refers to the bSHEAR parameter by its key.
 */
using System;
using System.Drawing;

using Grasshopper.Kernel;

using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
   public class CreateGeneralElasticLinkComponent : MComponentBase3
   {
      /// <summary>
      /// Both exposure properties return tertiary, the same level the other elastic link components
      /// use; the point spring components use secondary.
      /// </summary>
      public override GH_Exposure ExposureCivil => GH_Exposure.tertiary;
      public override GH_Exposure ExposureGen => GH_Exposure.tertiary;

      /// <summary>
      /// Grasshopper identifies a component type by this GUID in saved definitions, so changing it
      /// would stop existing files from matching this component.
      /// </summary>
      public override Guid ComponentGuid => new Guid("47656E65-7261-6C45-6C61-737469634C69");

      public CreateGeneralElasticLinkComponent()
         : base("General Elastic Link", "General Elastic Link", "General Elastic Link", "Norbevia", "Boundary")
      {
      }

      /// <summary>
      /// The multi-linear and rigid link components use this same icon resource.
      /// </summary>
      protected override Bitmap Icon => Properties.Resources.ico24_boundary_link_elasticlink;

      protected override void InitializeData(MData data)
      {
         data.Name = "General Elastic Link";
         // The multi-linear and rigid link components also use ELNK; between the three, the fixed
         // LINK value differs: GEN here.
         data.APIKEY = "ELNK";

         // KEY and BNGR_NAME are optional and get no default value.
         data.AddParameter(MParameterInputType.Int, "KEY", "Elastic Link ID", "Elastic Link ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
         data.AddParameter(MParameterInputType.Text, "BNGR_NAME", "Boundary Group Name", "Boundary Group Name", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
         // NODE1 and NODE2 are the only required inputs, and their paths NODE\\0 and NODE\\1
         // differ only in the trailing index.
         data.AddParameter(MParameterInputType.Int, "NODE1", "Node 1", "Node 1", "NODE\\0", GH_ParamAccess.item, RequireOptionEnum.Required);
         data.AddParameter(MParameterInputType.Int, "NODE2", "Node 2", "Node 2", "NODE\\1", GH_ParamAccess.item, RequireOptionEnum.Required);
         // Fixed with the value GEN, so this component always supplies GEN for LINK.
         data.AddParameter(MParameterInputType.Text, "LINK", "Elastic Link type", "Elastic Link type", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "GEN");
         data.AddParameter(MParameterInputType.Number, "ANGLE", "Beta Angle", "Beta Angle", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
         // The six stiffness inputs share the SDR\\ path prefix with indices 0 to 5; going by
         // their labels, the first three are translational (SD) and the last three rotational
         // (SR), and each defaults to 0.
         data.AddParameter(MParameterInputType.Number, "SDR0", "Stiffness SDx", "Stiffness SDx", "SDR\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
         data.AddParameter(MParameterInputType.Number, "SDR1", "Stiffness SDy", "Stiffness SDy", "SDR\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
         data.AddParameter(MParameterInputType.Number, "SDR2", "Stiffness SDz", "Stiffness SDz", "SDR\\2", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
         data.AddParameter(MParameterInputType.Number, "SDR3", "Stiffness SRx", "Stiffness SRx", "SDR\\3", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
         data.AddParameter(MParameterInputType.Number, "SDR4", "Stiffness SRy", "Stiffness SRy", "SDR\\4", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
         data.AddParameter(MParameterInputType.Number, "SDR5", "Stiffness SRz", "Stiffness SRz", "SDR\\5", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
         // The six R_S flags default to true, so every direction starts out marked rigid even
         // though its stiffness defaults to 0.
         data.AddParameter(MParameterInputType.Bool, "R_S0", "Rigid SDx", "Rigid SDx", "R_S\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, true);
         data.AddParameter(MParameterInputType.Bool, "R_S1", "Rigid SDy", "Rigid SDy", "R_S\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, true);
         data.AddParameter(MParameterInputType.Bool, "R_S2", "Rigid SDz", "Rigid SDz", "R_S\\2", GH_ParamAccess.item, RequireOptionEnum.Optional, true);
         data.AddParameter(MParameterInputType.Bool, "R_S3", "Rigid SRx", "Rigid SRx", "R_S\\3", GH_ParamAccess.item, RequireOptionEnum.Optional, true);
         data.AddParameter(MParameterInputType.Bool, "R_S4", "Rigid SRy", "Rigid SRy", "R_S\\4", GH_ParamAccess.item, RequireOptionEnum.Optional, true);
         data.AddParameter(MParameterInputType.Bool, "R_S5", "Rigid SRz", "Rigid SRz", "R_S\\5", GH_ParamAccess.item, RequireOptionEnum.Optional, true);
         // bSHEAR is optional here with default false; DR0 and DR1 below name it in their
         // condition, so renaming this key means updating those condition strings as well.
         data.AddParameter(MParameterInputType.Bool, "bSHEAR", "Shear Spring Location", "Shear Spring Location", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
         // DR0 and DR1 default to 0.5 and carry the condition bSHEAR=TRUE. With bSHEAR left at its
         // default of false, that condition does not hold.
         data.AddParameter(MParameterInputType.Number, "DR0", "Distance Ratio from End I  SDy", "Distance Ratio from End I  SDy", "DR\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, 0.5, "", "bSHEAR=TRUE");
         data.AddParameter(MParameterInputType.Number, "DR1", "Distance Ratio from End I  SDz", "Distance Ratio from End I  SDz", "DR\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, 0.5, "", "bSHEAR=TRUE");

         // The single output is a Data parameter with item access.
         data.Output = new MParameter(MParameterInputType.Data, "GeneralElasticLink", "General Elastic Link", "General Elastic Link", "General Elastic Link", GH_ParamAccess.item);
      }
   }
}
