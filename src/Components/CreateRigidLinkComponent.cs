/*
 * Builds a rigid-link record under API key "RIGD", tying one master node to a list of sub nodes.
 * InitializeData declares the node IDs, the group name and six degree-of-freedom flags.
 * AddUserParameter folds those flags into a single integer DOF field stored next to the other item
 * fields.
 */
using System;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateRigidLinkComponent : Base.MComponentBase3
    {
        public override GH_Exposure ExposureCivil { get { return GH_Exposure.tertiary; } }
        public override GH_Exposure ExposureGen { get { return GH_Exposure.tertiary; } }
        /// <summary>
        /// Grasshopper resolves saved instances of this component by this GUID, so it must stay
        /// stable.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("52696769-644C-696E-6B00-000000000000"); } }
        public CreateRigidLinkComponent() : base("Rigid Link", "Rigid Link", "Rigid Link", "Norbevia", "Boundary")
        {
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Resources.ico24_boundary_link_rigidlink; }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "Rigid Link";
            data.APIKEY = "RIGD";
            data.AddParameter(MParameterInputType.Int, "KEY", "Master Node ID", "Master Node ID", "");
            // ID, GROUP_NAME, S_NODE and the derived DOF share the "ITEMS\\0\\" prefix, so they
            // land in the first item of the record. KEY has no prefix.
            data.AddParameter(MParameterInputType.Int, "ID", "Serial Number", "Serial Number", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Text, "GROUP_NAME", "Boundary Group Name", "Boundary Group Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional);
            // S_NODE uses list access, so one master node can link several sub nodes in one
            // record.
            data.AddParameter(MParameterInputType.Int, "S_NODE", "Sub Node ID", "Sub Node ID", "ITEMS\\0\\", GH_ParamAccess.list);
            // The six DOF flags default to true and are DisplayOnly. Their values reach the record
            // only through the DOF integer built in AddUserParameter.
            data.AddParameter(MParameterInputType.Bool, "DX", "DOF Dx", "DOF Dx", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, true, "", "", null);
            data.AddParameter(MParameterInputType.Bool, "DY", "DOF Dy", "DOF Dy", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, true, "", "", null);
            data.AddParameter(MParameterInputType.Bool, "DZ", "DOF DZ", "DOF DZ", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, true, "", "", null);
            data.AddParameter(MParameterInputType.Bool, "RX", "DOF RX", "DOF RX", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, true, "", "", null);
            data.AddParameter(MParameterInputType.Bool, "RY", "DOF RY", "DOF RY", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, true, "", "", null);
            data.AddParameter(MParameterInputType.Bool, "RZ", "DOF RZ", "DOF RZ", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, true, "", "", null);

            data.Output = new MParameter(MParameterInputType.Data, "RigidLink", "Rigid Link", "Rigid Link", "Rigid Link");
        }

        /// <summary>
        /// The flags are concatenated in the order DX, DY, DZ, RX, RY, RZ and parsed as a base-10
        /// integer. For example, DX, DY and DZ on with the rest off gives "111000", which parses to
        /// 111000. Only RZ on gives "000001", which parses to 1, because leading zeros vanish; all
        /// flags on give 111111.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            var val = int.Parse("" +
                          (data.GetBool("DX") ? "1" : "0") +
                          (data.GetBool("DY") ? "1" : "0") +
                          (data.GetBool("DZ") ? "1" : "0") +
                          (data.GetBool("RX") ? "1" : "0") +
                          (data.GetBool("RY") ? "1" : "0") +
                          (data.GetBool("RZ") ? "1" : "0"));

            // DOF is an Int written under "ITEMS\\0\\" beside the sub-node list.
            data.AddParameter(new MParameter(MParameterInputType.Int, "DOF", "", "", "ITEMS\\0\\")
            {
                Value = val
            });
        }
    }

}
