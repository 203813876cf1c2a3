/*
 * Declares a Grasshopper component that defines a named general spring type with stiffness, mass
 * and damping lists. Each list input is paired with a boolean option, and each list carries an
 * argument naming that option with "=TRUE". Every parameter uses an empty path. The only output is
 * a single data parameter.
 */
using System;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Create a General Spring Type.
    /// </summary>
    public class CreateDefineGeneralSpringTypeComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.secondary;
        public override GH_Exposure ExposureGen => GH_Exposure.secondary;

        public override Guid ComponentGuid => new Guid("44656669-6E65-4765-6E65-72616C537072");

        public CreateDefineGeneralSpringTypeComponent()
            : base("Define General Spring Type", "Define General Spring Type", "Define General Spring Type",
                "Norbevia", "Boundary")
        {
        }

        protected override System.Drawing.Bitmap Icon => Resources.ico24_boundary_springsupports_definegeneralspringtype;

        protected override void InitializeData(MData data)
        {
            data.Name = "Define General Spring Type";

            data.APIKEY = "GSTP";
            // KEY is Fixed at 0, so the type ID is not a user input.
            data.AddParameter(MParameterInputType.Int, "KEY", "General Spring Type ID", "General Spring Type ID", "",
                GH_ParamAccess.item, RequireOptionEnum.Fixed, 0);
            // NAME is required and has no default.
            data.AddParameter(MParameterInputType.Text, "NAME", "General Spring Name", "General Spring Name", "",
                GH_ParamAccess.item, RequireOptionEnum.Required);
            // OPT_STIFFNESS is required and defaults to true, while OPT_MASS and OPT_DAMPING are
            // optional and default to false.
            data.AddParameter(MParameterInputType.Bool, "OPT_STIFFNESS", "Use Stiffness Matrix Option", "Use Stiffness Matrix Option",
                "", GH_ParamAccess.item, RequireOptionEnum.Required, true);
            // SPRING, MASS and DAMPING use list access, so each takes a list of numbers rather
            // than a single item. SPRING is required and the other two are optional, and all three
            // have null defaults.
            data.AddParameter(MParameterInputType.Number, "SPRING", "Spring (SDz)", "Spring (SDz)", "",
                GH_ParamAccess.list, RequireOptionEnum.Required, null, "", "OPT_STIFFNESS=TRUE");
            data.AddParameter(MParameterInputType.Bool, "OPT_MASS", "Use Mass Matrix Option", "Use Mass Matrix Option",
                "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            data.AddParameter(MParameterInputType.Number, "MASS", "Mass (MDx)", "Mass (MDx)", "",
                GH_ParamAccess.list, RequireOptionEnum.Optional, null, "", "OPT_MASS=TRUE");
            data.AddParameter(MParameterInputType.Bool, "OPT_DAMPING", "Use Damping Matrix Option",
                "Use Damping Matrix Option", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            data.AddParameter(MParameterInputType.Number, "DAMPING", "Damping (DDx)", "Damping (DDx)", "",
                GH_ParamAccess.list, RequireOptionEnum.Optional, null, "", "OPT_DAMPING=TRUE");

            // The output is a data parameter named DefineGeneralSpringType.
            data.Output = new MParameter(MParameterInputType.Data, "DefineGeneralSpringType",
                "Define General Spring Type", "Define General Spring Type", "Define General Spring Type");
        }
    }
}
