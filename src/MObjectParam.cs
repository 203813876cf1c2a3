/*
 * A Grasshopper parameter for MObject values whose GUID comes from GuidManager and whose new empty
 * items are MObjectGoo instances.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
namespace GrasshopperNorbeviaLink
{
    class MObjectParam : GH_Param<GH_Goo<MObject>>
    {
        public MObjectParam(IGH_InstanceDescription tag, GH_ParamAccess access) : base(tag, access) { }

        public override Guid ComponentGuid => GuidManager.GetGuid(typeof(MObjectParam));

        protected override GH_Goo<MObject> InstantiateT()
        {
            return new MObjectGoo();
        }
    }
}
