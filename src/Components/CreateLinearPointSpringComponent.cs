/*
 * Declares a Grasshopper component for a linear spring at a node. InitializeData gives it the NSPR
 * API key, a required node KEY, and a set of optional inputs whose path strings, except KEY's,
 * begin with ITEMS\\0\\. The inputs cover six stiffness values, six fixed flags, six damping
 * values gated by DAMPING, and three subgrade moduli gated by FormType. The result is one data
 * output.
 */
using System;
using System.Drawing;

using Grasshopper.Kernel;

using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
   public class CreateLinearPointSpringComponent : MComponentBase3
   {
      /// <summary>
      /// Both exposures are secondary, matching the multi-linear point spring; the link components
      /// use tertiary.
      /// </summary>
      public override GH_Exposure ExposureCivil => GH_Exposure.secondary;
      public override GH_Exposure ExposureGen => GH_Exposure.secondary;

      /// <summary>
      /// Grasshopper matches saved components to their type by this GUID, so it must not change
      /// once files use it.
      /// </summary>
      public override Guid ComponentGuid => new Guid("4C696E65-6172-506F-696E-74537072696E");

      public CreateLinearPointSpringComponent()
         : base("Linear Point Spring", "Linear Point Spring", "Linear Point Spring", "Norbevia", "Boundary")
      {
      }

      protected override Bitmap Icon => Properties.Resources.ico24_boundary_springsupports_pointspring;

      protected override void InitializeData(MData data)
      {
         data.Name = "Linear Point Spring";
         // The multi-linear point spring also uses NSPR; the two differ in the fixed TYPE value,
         // LINEAR here and MULTI there.
         data.APIKEY = "NSPR";

         // KEY is the only required input and the only one whose path lacks the ITEMS\\0\\ prefix.
         data.AddParameter(MParameterInputType.Int, "KEY", "Node ID", "Node ID", "", GH_ParamAccess.item, RequireOptionEnum.Required);
         // ID, GROUP_NAME and TYPE use the bare path ITEMS\\0\\ with no trailing segment, unlike
         // the indexed SDR, F_S, Cr and DK paths.
         data.AddParameter(MParameterInputType.Int, "ID", "Serial Number", "Serial Number", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
         data.AddParameter(MParameterInputType.Text, "GROUP_NAME", "Boundary Group Name", "Boundary Group Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional);
         // TYPE is fixed at LINEAR, so it is not an open choice on this component.
         data.AddParameter(MParameterInputType.Text, "TYPE", "Point Spring Type", "Point Spring Type", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, "LINEAR");
         // The six SDR values sit under ITEMS\\0\\SDR\\ with indices 0 to 5, three translational
         // and three rotational by their labels, each defaulting to 0.
         data.AddParameter(MParameterInputType.Number, "SDR0", "SDx", "SDx", "ITEMS\\0\\SDR\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
         data.AddParameter(MParameterInputType.Number, "SDR1", "SDy", "SDy", "ITEMS\\0\\SDR\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
         data.AddParameter(MParameterInputType.Number, "SDR2", "SDz", "SDz", "ITEMS\\0\\SDR\\2", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
         data.AddParameter(MParameterInputType.Number, "SDR3", "SRx", "SRx", "ITEMS\\0\\SDR\\3", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
         data.AddParameter(MParameterInputType.Number, "SDR4", "SRy", "SRy", "ITEMS\\0\\SDR\\4", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
         data.AddParameter(MParameterInputType.Number, "SDR5", "SRz", "SRz", "ITEMS\\0\\SDR\\5", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
         // The F_S flags default to false, unlike the general elastic link's R_S flags, which
         // default to true.
         data.AddParameter(MParameterInputType.Bool, "F_S0", "Fixed SDx", "Fixed SDx", "ITEMS\\0\\F_S\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
         data.AddParameter(MParameterInputType.Bool, "F_S1", "Fixed SDy", "Fixed SDy", "ITEMS\\0\\F_S\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
         data.AddParameter(MParameterInputType.Bool, "F_S2", "Fixed SDz", "Fixed SDz", "ITEMS\\0\\F_S\\2", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
         data.AddParameter(MParameterInputType.Bool, "F_S3", "Fixed SRx", "Fixed SRx", "ITEMS\\0\\F_S\\3", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
         data.AddParameter(MParameterInputType.Bool, "F_S4", "Fixed SRy", "Fixed SRy", "ITEMS\\0\\F_S\\4", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
         data.AddParameter(MParameterInputType.Bool, "F_S5", "Fixed SRz", "Fixed SRz", "ITEMS\\0\\F_S\\5", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
         // DAMPING defaults to false. The six Cr inputs below carry the condition DAMPING=TRUE, so
         // the two must keep the same key.
         data.AddParameter(MParameterInputType.Bool, "DAMPING", "Damping Constant", "Damping Constant", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
         // Cr0 to Cr5 default to 0 under condition DAMPING=TRUE. With DAMPING left false, none of
         // them meet their condition.
         data.AddParameter(MParameterInputType.Number, "Cr0", "Cx", "Cx", "ITEMS\\0\\Cr\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "DAMPING=TRUE");
         data.AddParameter(MParameterInputType.Number, "Cr1", "Cy", "Cy", "ITEMS\\0\\Cr\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "DAMPING=TRUE");
         data.AddParameter(MParameterInputType.Number, "Cr2", "Cz", "Cz", "ITEMS\\0\\Cr\\2", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "DAMPING=TRUE");
         data.AddParameter(MParameterInputType.Number, "Cr3", "CRx", "CRx", "ITEMS\\0\\Cr\\3", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "DAMPING=TRUE");
         data.AddParameter(MParameterInputType.Number, "Cr4", "CRy", "CRy", "ITEMS\\0\\Cr\\4", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "DAMPING=TRUE");
         data.AddParameter(MParameterInputType.Number, "Cr5", "CRz", "CRz", "ITEMS\\0\\Cr\\5", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "DAMPING=TRUE");
         // FormType defaults to 0 and passes the extra string NSPR\\FormType, which joins the API
         // key and this parameter's key. DK0 to DK2 are conditioned on FormType=1.
         data.AddParameter(MParameterInputType.Int, "FormType", "Spring Input Type", "Spring Input Type", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "NSPR\\FormType");
         // EFFAREA has no condition, so it applies whatever FormType is.
         data.AddParameter(MParameterInputType.Number, "EFFAREA", "Effective Area", "Effective Area", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
         // DK0 to DK2 are the only inputs here with a null default, and they hold only when
         // FormType=1. Example: FormType left at its default 0 fails that condition, while setting
         // it to 1 meets it.
         data.AddParameter(MParameterInputType.Number, "DK0", "Modulus of Subgrade Reaction Kx", "Modulus of Subgrade Reaction Kx", "ITEMS\\0\\DK\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "FormType=1");
         data.AddParameter(MParameterInputType.Number, "DK1", "Modulus of Subgrade Reaction Ky", "Modulus of Subgrade Reaction Ky", "ITEMS\\0\\DK\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "FormType=1");
         data.AddParameter(MParameterInputType.Number, "DK2", "Modulus of Subgrade Reaction Kz", "Modulus of Subgrade Reaction Kz", "ITEMS\\0\\DK\\2", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "FormType=1");

         // The single output is a Data parameter with item access.
         data.Output = new MParameter(MParameterInputType.Data, "LinearPointSpring", "Linear Point Spring", "Linear Point Spring", "Linear Point Spring", GH_ParamAccess.item);
      }
   }
}
