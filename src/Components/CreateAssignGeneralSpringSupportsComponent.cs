/*
 * Declares a Grasshopper component that collects a node ID, an optional serial number and group
 * name, and a required general spring type name into an MData description tagged GSPR. It sends
 * the assembled record out as one Data output. The constructor only passes labels and the Boundary
 * category to MComponentBase3, and all per-component setup happens in the InitializeData override,
 * which fills the MData it is handed.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using System;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Assign General Spring Supports
    /// </summary>
    public class CreateAssignGeneralSpringSupportsComponent : MComponentBase3
    {

        public override GH_Exposure ExposureCivil => GH_Exposure.secondary;
        public override GH_Exposure ExposureGen => GH_Exposure.secondary;
        /// <summary>
        /// Grasshopper identifies the component type by this GUID in saved definitions, so it must
        /// stay fixed and unique; a new value would orphan existing instances.
        /// </summary>
        public override System.Guid ComponentGuid => new System.Guid("41737369-676E-4765-6E65-72616C537072");
        public CreateAssignGeneralSpringSupportsComponent()
            : base("Assign General Spring Supports", "Assign General Spring Supports", "Assign General Spring Supports", "Norbevia", "Boundary")
        {
            
        }


        protected override System.Drawing.Bitmap Icon => Resources.ico24_boundary_springsupports_generalspring;


        protected override void InitializeData(MData data)
        {
            data.Name = "Assign General Spring Supports";
            data.APIKEY = "GSPR";
            // KEY has an empty path while the other inputs use "ITEMS\\0\\", so the node ID sits
            // outside the item list and the remaining values go into its first entry.
            data.AddParameter(MParameterInputType.Int, "KEY", "Node ID", "Node ID",
                    "", GH_ParamAccess.item,
                    RequireOptionEnum.Required, null,
                    "", "",null);
            // Optional, with 0 as its default value.
            data.AddParameter(MParameterInputType.Int, "ID", "Serial Number", "Serial Number",
                    "ITEMS\\0\\", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, 0,
                    "", "",null);
            data.AddParameter(MParameterInputType.Text, "GROUP_NAME", "Boundary Group Name", "Boundary Group Name",
                    "ITEMS\\0\\", GH_ParamAccess.item,
                    RequireOptionEnum.Optional, null,
                    "", "",null);
            // The spring type name is required, while the group name above it is optional.
            data.AddParameter(MParameterInputType.Text, "TYPE_NAME", "General Spring Type Name", "General Spring Type Name",
                    "ITEMS\\0\\", GH_ParamAccess.item,
                    RequireOptionEnum.Required, null,
                    "", "",null);

            data.Output = new MParameter(MParameterInputType.Data, "AssignGeneralSpringSupports", "Assign General Spring Supports", "Assign General Spring Supports",
                    "Assign General Spring Supports", GH_ParamAccess.item,
                    RequireOptionEnum.Required, null,
                    null, null, null);
        }
    }
}
