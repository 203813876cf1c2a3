/*
 * Declares a component that packs a numeric vehicle load type, a load name and a scale factor into
 * one Data output for the EUROCODE moving load cases. It registers inputs only and sets no APIKEY.
 */
using System;
using System.Drawing;

using Grasshopper.Kernel;

using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateOptimizeVehicleofMovingLoadCasesEUROCODEComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil { get { return GH_Exposure.quarternary; } }
        /// <summary>
        /// Hidden under the general exposure, and shown in the fourth group under the civil
        /// exposure.
        /// </summary>
        public override GH_Exposure ExposureGen { get { return GH_Exposure.hidden; } }

        /// <summary>
        /// Grasshopper identifies the component in saved files by this GUID, so it must not change
        /// or collide with another component's GUID.
        /// </summary>
        public override Guid ComponentGuid => new Guid("4F707469-6D69-7A65-5665-6869636C656F");
        public CreateOptimizeVehicleofMovingLoadCasesEUROCODEComponent() : base("Optimize Vehicle of Moving Load Cases EUROCODE", "Optimize Vehicle of Moving Load Cases EUROCODE", "Optimize Vehicle of Moving Load Cases EUROCODE", "Norbevia", "Moving Load") { }
        protected override Bitmap Icon => Resources.ico24_load_movingloadanalysisdata_movingloadcases;
        protected override void InitializeData(MData data)
        {
            data.Name = "Optimize Vehicle of Moving Load Cases EUROCODE";
            // TYPE defaults to 2 and SCALE_FACTOR defaults to 1, and both are Optional, so NAME is
            // the only input without a preset value.
            data.AddParameter(MParameterInputType.Int, "TYPE", "Vehicle Load Type", "Vehicle Load Type", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 2);
            data.AddParameter(MParameterInputType.Text, "NAME", "Vehicle Load Name", "Vehicle Load Name");
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTOR", "Scale Factor", "Scale Factor", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 1);

            data.Output = new MParameter(MParameterInputType.Data, "OptimizeVehicleofMovingLoadCasesEUROCODE", "Optimize Vehicle of Moving Load Cases EUROCODE", "Optimize Vehicle of Moving Load Cases EUROCODE", "Optimize Vehicle of Moving Load Cases EUROCODE");
        }
    }
}
