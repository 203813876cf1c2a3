/*
 * Declares a component that bundles a vehicle type, a vehicle name and a scale factor into one
 * Data output. It sets a Name but no APIKEY, unlike the MVLD and MVCD components.
 */
using System;
using System.Drawing;

using Grasshopper.Kernel;

using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateOptimizeItemofMovingLoadCasesComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil { get { return GH_Exposure.quarternary; } }
        /// <summary>
        /// GH_Exposure.hidden keeps the component off the toolbar under the general exposure, while
        /// the civil exposure shows it in the fourth group.
        /// </summary>
        public override GH_Exposure ExposureGen { get { return GH_Exposure.hidden; } }

        public override Guid ComponentGuid => new Guid("4F707469-6D69-7A65-4974-656D6F664D6F");
        public CreateOptimizeItemofMovingLoadCasesComponent() : base("Optimize Item of Moving Load Cases", "Optimize Item of Moving Load Cases", "Optimize Item of Moving Load Cases", "Norbevia", "Moving Load") { }
        protected override Bitmap Icon => Resources.ico24_load_movingloadanalysisdata_movingloadcases;
        protected override void InitializeData(MData data)
        {
            data.Name = "Optimize Item of Moving Load Cases";
            // VEHICLE_TYPE defaults to "VL" and SCALE_FACTOR defaults to 1, and both are Optional.
            // VEHICLE_NAME passes no further arguments and has no default.
            data.AddParameter(MParameterInputType.Text, "VEHICLE_TYPE", "Vehicle Type", "Vehicle Type", "", GH_ParamAccess.item, RequireOptionEnum.Optional, "VL");
            data.AddParameter(MParameterInputType.Text, "VEHICLE_NAME", "Vehicle Name", "Vehicle Name");
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTOR", "Vehicle Scale Factor", "Vehicle Scale Factor", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 1);

            data.Output = new MParameter(MParameterInputType.Data, "OptimizeItemofMovingLoadCases", "Optimize Item of Moving Load Cases", "Optimize Item of Moving Load Cases", "Optimize Item of Moving Load Cases");
        }
    }
}
