/*
 * Builds a point-spring record under API key "NSPR" whose TYPE is pinned to "TENS". InitializeData
 * places all fields except KEY in the first item. It adds an optional direction code, three vector
 * components that apply only when DIR is 6, and a required stiffness.
 */
using System;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
	public class CreateTensOnlyPointSpringComponent : Base.MComponentBase3
	{
        public override GH_Exposure ExposureCivil { get { return GH_Exposure.secondary; } }
        public override GH_Exposure ExposureGen { get { return GH_Exposure.secondary; } }
        /// <summary>
        /// This GUID identifies the component in saved definitions and must not change.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("54656E73-4F6E-6C79-506F-696E74537072"); } }
        public CreateTensOnlyPointSpringComponent() : base("Tens Only Point Spring", "Tens Only Point Spring", "Tens Only Point Spring", "Norbevia", "Boundary")
		{
		}

        protected override System.Drawing.Bitmap Icon
        {
            get { return Resources.ico24_boundary_springsupports_pointspring; }
        }

        protected override void InitializeData(MData data)
		{
			data.Name = "Tens Only Point Spring";
			data.APIKEY = "NSPR";
			data.AddParameter(MParameterInputType.Int, "KEY", "Node ID", "Node ID", "");
			data.AddParameter(MParameterInputType.Int, "ID", "Serial Number", "Serial Number", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
			data.AddParameter(MParameterInputType.Text, "GROUP_NAME", "Boundary Group Name", "Boundary Group Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional);
			// TYPE is Fixed at "TENS", so this component always emits that spring type whatever is
			// connected.
			data.AddParameter(MParameterInputType.Text, "TYPE", "Point Spring Type", "Point Spring Type", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, "TENS");
			// DIR defaults to 0. "NSPR\\DIR" is passed in the extra string slot, as with the other
			// option strings.
			data.AddParameter(MParameterInputType.Int, "DIR", "Direction", "Direction", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "NSPR\\DIR");
			// DV0, DV1 and DV2 map to indices 0–2 of the DV array and carry the condition "DIR=6".
			// They have no default.
			data.AddParameter(MParameterInputType.Number, "DV0", "Direction X", "Direction X", "ITEMS\\0\\DV\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "DIR=6");
			data.AddParameter(MParameterInputType.Number, "DV1", "Direction Y", "Direction Y", "ITEMS\\0\\DV\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "DIR=6");
			data.AddParameter(MParameterInputType.Number, "DV2", "Direction Z", "Direction Z", "ITEMS\\0\\DV\\2", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "DIR=6");
			// STIFF is declared with only the path, so it uses the base's default access and
			// requirement.
			data.AddParameter(MParameterInputType.Number, "STIFF", "Stiffness", "Stiffness", "ITEMS\\0\\");

            data.Output = new MParameter(MParameterInputType.Data, "TensOnlyPointSpring", "Tens Only Point Spring", "Tens Only Point Spring", "Tens Only Point Spring");
        }
	}
}
