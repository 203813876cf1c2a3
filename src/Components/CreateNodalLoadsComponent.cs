/*
 * Declares the "CNLD" component for nodal loads on one node: a load case name plus three forces
 * and three moments. Every field except the node KEY has the path "ITEMS\\0\\", so all values fill
 * the first entry of an ITEMS collection. Only KEY and LCNAME are required. The six components and
 * the serial ID default to 0, and the load group name has no default.
 */
using System;
using Grasshopper.Kernel;
namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Represents a component for creating nodal loads.
    /// </summary>
    /// <seealso cref="GrasshopperNorbeviaLink.Base.MComponentBase3" />
    public class CreateNodalLoadsComponent : GrasshopperNorbeviaLink.Base.MComponentBase3
    {
        /// <summary>
        /// Both exposure overrides return quarternary, which puts the component in the fourth panel
        /// section, before the plane load components in quinary.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure ExposureCivil
        {
            get { return Grasshopper.Kernel.GH_Exposure.quarternary; }
        }
        public override Grasshopper.Kernel.GH_Exposure ExposureGen
        {
            get { return Grasshopper.Kernel.GH_Exposure.quarternary; }
        }

        public override System.Guid ComponentGuid => new System.Guid("4E6F6461-6C4C-6F61-6473-000000000000");

        public CreateNodalLoadsComponent() : base("Nodal Loads", "Nodal Loads", "Nodal Loads", "Norbevia", "Static Loads") { }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_load_structureloadsmasses_nodalloads;

        protected override void InitializeData(MData data)
        {
            data.Name = "Nodal Loads";
            data.APIKEY = "CNLD";

            // KEY is the node ID and has no ITEMS path, so it stays at the top level while the
            // load values sit in its item list.
            data.AddParameter(MParameterInputType.Int, "KEY", "Node ID", "Node ID", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);
            // Every per-load field uses index 0 of ITEMS, so one solve of this component gives
            // exactly one load entry for the node.
            data.AddParameter(MParameterInputType.Int, "ID", "Serial Number", "Serial Number", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Text, "GROUP_NAME", "Load Group Name", "Load Group Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null);
            data.AddParameter(MParameterInputType.Text, "LCNAME", "Load Case Name", "Load Case Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null);
            // FX through MZ default to 0, so only the components that are wired need a value. A
            // vertical load needs FZ alone, for example.
            data.AddParameter(MParameterInputType.Number, "FX", "FX", "FX", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "FY", "FY", "FY", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "FZ", "FZ", "FZ", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "MX", "MX", "MX", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "MY", "MY", "MY", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "MZ", "MZ", "MZ", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);

            data.Output = new MParameter(MParameterInputType.Data, "NodalLoads", "Nodal Loads", "Nodal Loads", "Nodal Loads", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
