/*
 * Declares the "NBOF" component for a nodal body force on one load case. The target is either a
 * named structure group or a list of node IDs, chosen by OPT_USE_GROUP. Three flags pick which
 * mass sources count: nodal mass, load to mass and structure mass. X, Y and Z force factors scale
 * the force in each direction. Only the X factor is required; Y and Z default to 0.
 */
using System;
using Grasshopper.Kernel;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateNodalBodyForceComponent : GrasshopperNorbeviaLink.Base.MComponentBase3
    {
        public override Grasshopper.Kernel.GH_Exposure ExposureCivil
        {
            get { return Grasshopper.Kernel.GH_Exposure.tertiary; }
        }
        public override Grasshopper.Kernel.GH_Exposure ExposureGen
        {
            get { return Grasshopper.Kernel.GH_Exposure.tertiary; }
        }

        public override Guid ComponentGuid => new Guid("4E6F6461-6C42-6F64-7946-6F7263650000");

        public CreateNodalBodyForceComponent() : base("Nodal Body Force", "Nodal Body Force", "Nodal Body Force", "Norbevia", "Static Loads") { }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_load_structureloadsmasses_nodalbodyforce;

        protected override void InitializeData(MData data)
        {
            data.Name = "Nodal Body Force";
            data.APIKEY = "NBOF";

            data.AddParameter(MParameterInputType.Int, "KEY", "Key ID", "Key ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null);
            data.AddParameter(MParameterInputType.Text, "LCNAME", "Load Case Name", "Load Case Name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);
            // OPT_USE_GROUP defaults to false. With the default, the node list below applies and
            // the group name does not.
            data.AddParameter(MParameterInputType.Bool, "OPT_USE_GROUP", "Structure Group Option", "Structure Group Option", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            // The trailing condition strings make GROUP_NAME and KEY_NODE_ITEMS alternatives. The
            // group name is paired with OPT_USE_GROUP=TRUE, and the node list with
            // OPT_USE_GROUP=FALSE.
            data.AddParameter(MParameterInputType.Text, "GROUP_NAME", "Structure Group Name", "Structure Group Name", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "OPT_USE_GROUP=TRUE");
            // The node IDs use list access, so one body force can cover many nodes. It is Required
            // under its condition.
            data.AddParameter(MParameterInputType.Int, "KEY_NODE_ITEMS", "Node ID List", "Node ID List", "", GH_ParamAccess.list, RequireOptionEnum.Required, null, "", "OPT_USE_GROUP=FALSE");
            // All three mass source flags default to false, so each one has to be turned on
            // explicitly.
            data.AddParameter(MParameterInputType.Bool, "OPT_NODAL_MASS", "Nodal Mass", "Nodal Mass", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            data.AddParameter(MParameterInputType.Bool, "OPT_LOAD_TO_MASS", "Load to Mass", "Load to Mass", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            data.AddParameter(MParameterInputType.Bool, "OPT_STRUCT_MASS", "Structure Mass", "Structure Mass", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            // X has no default and must be wired. Y and Z fall back to 0, so a force in X only
            // needs just one input.
            data.AddParameter(MParameterInputType.Number, "X", "X-dir. Force Factor", "X-dir. Force Factor", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);
            data.AddParameter(MParameterInputType.Number, "Y", "Y-dir. Force Factor", "Y-dir. Force Factor", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "Z", "Z-dir. Force Factor", "Z-dir. Force Factor", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);

            data.Output = new MParameter(MParameterInputType.Data, "NodalBodyForce", "Nodal Body Force", "Nodal Body Force", "Nodal Body Force", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
