/*
 * Declares a hidden Grasshopper component for a user-defined AASHTO Standard vehicular load. Its
 * only logic is the parameter table in InitializeData, on the same MComponentBase3 pattern as the
 * LRFD and Canada variants. USER_LOAD_TYPE selects one of two groups, Truck/Lane or TrainLoad, and
 * each later conditional parameter is tied to one of them.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateVehiclesUserDefinedAASHTOStandardComponent : MComponentBase3
    {
        #region Exposure

            /// <summary>
            /// Hidden under both exposure settings, so it stays off the toolbar.
            /// </summary>
            public override GH_Exposure ExposureCivil => GH_Exposure.hidden;

            public override GH_Exposure ExposureGen => GH_Exposure.hidden;

        #endregion

        #region GH Related

        /// <summary>
        /// Saved definitions refer to the component by this GUID, so changing it breaks them.
        /// </summary>
        public override Guid ComponentGuid => new Guid("BDC55A89-0804-4F8C-BD1E-E70F62962FEB");
        public CreateVehiclesUserDefinedAASHTOStandardComponent() : base("Vehicles User Defined - AASHTO Standard", "Vehicles User Defined - AASHTO Standard", "Vehicles User Defined - AASHTO Standard", "Norbevia", "Moving Load") { }
        protected override System.Drawing.Bitmap Icon => Resources.ico24_properties_section_sectionproperties;

        /// <summary>
        /// Fills MData with the same argument layout as the LRFD component: key, labels, path,
        /// access, requirement, default, option source and condition.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "Vehicles User Defined - AASHTO Standard";
            data.APIKEY = "MVHL";

            // Fixed at 1, against 2 for LRFD and 8 for Canada.
            data.AddParameter(MParameterInputType.Int, "MVLD_CODE", "mvld", "mvld", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1);
            // Unlike LRFD, this count has no condition and is fixed at 2 for every load type, and
            // there are no Legal/PermitLoad or PermitTruck groups.
            data.AddParameter(MParameterInputType.Int, "VEHICLE_LOAD_NUM", "vehicle_load_num", "vehicle_load_num", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 2);
            // Options come from MVHL\\User_Defined_Load_Type, not the LRFD list.
            data.AddParameter(MParameterInputType.Text, "USER_LOAD_TYPE", "Load Type", "Load Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "MVHL\\User_Defined_Load_Type");

            data.AddParameter(MParameterInputType.Text, "VEHICLE_LOAD_NAME", "Vehicular Load Name", "Vehicular Load Name", "", GH_ParamAccess.item, RequireOptionEnum.Required);

            data.AddParameter(MParameterInputType.Number, "UNIFORM_LOAD", "Lane Load - w", "Lane Load - w", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane");
            data.AddParameter(MParameterInputType.Number, "PL", "Lane Load - PL", "Lane Load - PL", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane");
            data.AddParameter(MParameterInputType.Number, "PLM", "Lane Load - PLM", "Lane Load - PLM", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane");
            data.AddParameter(MParameterInputType.Number, "PLV", "Lane Load - PLV", "Lane Load - PLV", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane");
            // Axle loads and spacings are required only when the type is Truck/Lane.
            data.AddParameter(MParameterInputType.Number, "POINT_LOAD", "Truck Load - P#", "Truck Load - P#", "LOAD_ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE=Truck/Lane");
            data.AddParameter(MParameterInputType.Number, "POINT_DIST", "Truck Load - D#", "Truck Load - D#", "LOAD_ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE=Truck/Lane");

            data.AddParameter(MParameterInputType.Number, "W1", "Train Load - dW1", "Train Load - dW1", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=TrainLoad");
            data.AddParameter(MParameterInputType.Number, "D1", "Train Load - dD1", "Train Load - dD1", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=TrainLoad");
            data.AddParameter(MParameterInputType.Number, "W2", "Train Load - dW2", "Train Load - dW2", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=TrainLoad");
            data.AddParameter(MParameterInputType.Number, "D2", "Train Load - dD2", "Train Load - dD2", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=TrainLoad");
            // Through their paths, POINT_LOAD2 and POINT_DIST2 write as POINT_LOAD and POINT_DIST
            // under LOAD_ITEMS\\0. A TrainLoad thus fills the slots the truck values use, and the
            // conditions keep only one pair active.
            data.AddParameter(MParameterInputType.Number, "POINT_LOAD2", "Train Load", "Train Load", "LOAD_ITEMS\\0\\POINT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE=TrainLoad");
            data.AddParameter(MParameterInputType.Number, "POINT_DIST2", "Distance", "Distance", "LOAD_ITEMS\\0\\POINT_DIST", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE=TrainLoad");

            // The single output carries the assembled data under the
            // VehiclesUserDefinedAASHTOStandard name.
            data.Output = new MParameter(MParameterInputType.Data, "VehiclesUserDefinedAASHTOStandard", "Vehicles User Defined - AASHTO Standard", "Vehicles User Defined - AASHTO Standard", "Vehicles User Defined - AASHTO Standard");
        }
        #endregion
    }
}
