/*
 * Declares a component that packages one initial force for the large-displacement geometric
 * stiffness table, keyed by an ID and a direction, as a single Data item. Only the three inputs
 * set up in InitializeData feed its output.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using System;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateLargeDispInitialForcesforGeometricStiffnessComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.primary;

        public override GH_Exposure ExposureGen => GH_Exposure.primary;

        /// <summary>
        /// This identifier is how saved definitions find the component, so it must stay unchanged
        /// when the class is edited.
        /// </summary>
        public override Guid ComponentGuid => new Guid("4C617267-6544-6973-7049-6E697469616C");

        public CreateLargeDispInitialForcesforGeometricStiffnessComponent() : base("Large Disp. Initial Forces for Geometric Stiffness", "Large Disp. Initial Forces for Geometric Stiffness", "Large Disp. Initial Forces for Geometric Stiffness", "Norbevia", "Misc.") { }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.ico24_load_loadtables_initialforcesforgeometricstiffness; }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "Large Disp. Initial Forces for Geometric Stiffness";
            data.APIKEY = "IFGS";
            data.AddParameter(MParameterInputType.Int, "KEY", "ID", "ID", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            // DIR defaults to "AXIAL" and takes its allowed values from the list at IFGS\\DIR, the
            // same key this component uses as its APIKEY.
            data.AddParameter(MParameterInputType.Text, "DIR", "Direction", "Direction", "", GH_ParamAccess.item, RequireOptionEnum.Required, "AXIAL", "IFGS\\DIR");
            // All three inputs are required, so the output needs the ID, the direction and the
            // force to be supplied.
            data.AddParameter(MParameterInputType.Number, "INIT_FORCE", "Initial Force", "Initial Force", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.Output = new MParameter(MParameterInputType.Data, "LargeDispInitialForcesforGeometricStiffness", "Large Disp. Initial Forces for Geometric Stiffness", "Large Disp. Initial Forces for Geometric Stiffness", "Large Disp. Initial Forces for Geometric Stiffness", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
