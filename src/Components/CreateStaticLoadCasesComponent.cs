/*
 * Declares a Grasshopper component that builds a static load case record keyed STLD from a name, a
 * load type and an optional description.
 */
using System;
using Grasshopper.Kernel;
using System.Drawing;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateStaticLoadCasesComponent : MComponentBase3
    {
        /// <summary>
        /// Primary exposure places the icon in the first section of the Static Loads panel, ahead
        /// of the other Static Loads components declared alongside it.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.primary;

        public override GH_Exposure ExposureGen => GH_Exposure.primary;

        public override Guid ComponentGuid => new Guid("53746174-6963-4C6F-6164-436173657300");

        public CreateStaticLoadCasesComponent()
          : base("Static Load Cases", "Static Load Cases", "Static Load Cases", "Norbevia", "Static Loads")
        {
        }

        protected override Bitmap Icon => Resources.ico24_load_createloadcases_staticloadcases;

        protected override void InitializeData(MData data)
        {
            data.Name = "Static Load Cases";
            data.APIKEY = "STLD";
            // KEY is fixed at 0, so the load case index ID is not taken from an input.
            data.AddParameter(MParameterInputType.Int, "KEY", "Load Case Index ID", "Load Case Index ID", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0);
            data.AddParameter(MParameterInputType.Text, "NAME", "Load Case Name", "Load Case Name", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            // TYPE has no default, so it must be given, and its choices come from the
            // Load\LoadCaseType list path.
            data.AddParameter(MParameterInputType.Text, "TYPE", "Load Type", "Load Type", "", GH_ParamAccess.item, RequireOptionEnum.Required,
              defObj: null, listPath: "Load\\LoadCaseType", cond: "");
            data.AddParameter(MParameterInputType.Text, "DESC", "Description", "Description", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.Output = new MParameter(MParameterInputType.Data, "StaticLoadCases", "Static Load Cases", "Static Load Cases", "Static Load Cases", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
