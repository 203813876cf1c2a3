/*
 * Declares a Grasshopper component for a compression-only point spring at one node, keyed by the
 * required node ID. Every input except KEY uses a path under ITEMS\\0\\. The spring type is Fixed
 * to "COMP". The other inputs are an optional direction selector that defaults to 0, three
 * optional direction-vector components and a required stiffness. The only output is a single data
 * parameter.
 */
using System;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Create a compression-only point spring.
    /// </summary>
    public class CreateCompOnlyPointSpringComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.secondary;
        public override GH_Exposure ExposureGen => GH_Exposure.secondary;

        public override Guid ComponentGuid => new Guid("436F6D70-4F6E-6C79-506F-696E74537072");

        public CreateCompOnlyPointSpringComponent()
            : base("Comp Only Point Spring", "Comp Only Point Spring", "Comp Only Point Spring", "Norbevia", "Boundary")
        {
        }

        protected override System.Drawing.Bitmap Icon => Resources.ico24_boundary_springsupports_pointspring;

        protected override void InitializeData(MData data)
        {
            data.Name = "Comp Only Point Spring";

            data.APIKEY = "NSPR";
            // KEY is the only input with an empty path; everything else targets item index 0.
            data.AddParameter(MParameterInputType.Int, "KEY", "Node ID", "Node ID", "", GH_ParamAccess.item,
                RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Int, "ID", "Serial Number", "Serial Number", "ITEMS\\0\\",
                GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Text, "GROUP_NAME", "Boundary Group Name",
                "Boundary Group Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional);
            
            // TYPE takes no user input; it is Fixed to "COMP".
            data.AddParameter(MParameterInputType.Text, "TYPE", "Point Spring Type", "Point Spring Type",
                "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, "COMP");

            // DIR defaults to 0 and passes "NSPR\\DIR" as an extra argument.
            data.AddParameter(MParameterInputType.Int, "DIR", "Direction", "Direction", "ITEMS\\0\\",
                GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "NSPR\\DIR");

            // DV0 to DV2 have null defaults and a "DIR=6" argument that refers to the DIR input;
            // their paths place them at indices 0, 1 and 2 of DV.
            data.AddParameter(MParameterInputType.Number, "DV0", "Direction X", "Direction X", "ITEMS\\0\\DV\\0",
                GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "DIR=6");
            data.AddParameter(MParameterInputType.Number, "DV1", "Direction Y", "Direction Y", "ITEMS\\0\\DV\\1",
                GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "DIR=6");
            data.AddParameter(MParameterInputType.Number, "DV2", "Direction Z", "Direction Z", "ITEMS\\0\\DV\\2",
                GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "DIR=6");

            // Apart from KEY, STIFF is the only required input and has no default.
            data.AddParameter(MParameterInputType.Number, "STIFF", "Stiffness", "Stiffness", "ITEMS\\0\\",
                GH_ParamAccess.item, RequireOptionEnum.Required);

            // The output is a data parameter named CompOnlyPointSpring.
            data.Output = new MParameter(MParameterInputType.Data, "CompOnlyPointSpring", "Comp Only Point Spring",
                "Comp Only Point Spring", "Comp Only Point Spring");
        }
    }
}
