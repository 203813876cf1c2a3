/*
 * Declares the Grasshopper component whose data output records which boundary group becomes active
 * in a construction stage. It takes two text inputs, the group name and a support or spring
 * position. InitializeData sets both inputs and the output on the MData passed in, and the
 * overridden properties fix the icon, the GUID and the panel tier.
 */
using System;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateCSActBoundaryGroupComponent : Base.MComponentBase3
    {
        public override GH_Exposure ExposureCivil { get { return GH_Exposure.secondary; } }
        public override GH_Exposure ExposureGen { get { return GH_Exposure.secondary; } }
        /// <summary>
        /// Grasshopper identifies saved component instances by this GUID, so it must stay unique
        /// within the plug-in and must not change between builds.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("43534163-7442-6F75-6E64-61727947726F"); } }
        public CreateCSActBoundaryGroupComponent() : base("C.S Act. Boundary Group", "C.S Act. Boundary Group", "C.S Act. Boundary Group", "Norbevia", "Construction Stage")
        {
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Resources.ico24_load_loadtables_csload; }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "C.S Act. Boundary Group";
            data.AddParameter(MParameterInputType.Text, "BNGR_NAME", "Activated Boundary Group Name", "Activated Boundary Group Name", "");
            // POS is required and has no default. The trailing "STAG\\POS" string goes to the base
            // as it stands; the DAY inputs of the load-group components use the same argument
            // slot.
            data.AddParameter(MParameterInputType.Text, "POS", "Support / Spring position", "Support / Spring position", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "STAG\\POS");

            data.Output = new MParameter(MParameterInputType.Data, "CSActBoundaryGroup", "C.S Act. Boundary Group", "C.S Act. Boundary Group", "C.S Act. Boundary Group");
        }
    }

}
