/*
 * Declares a Grasshopper component under Moving Load that pairs a vehicle class name with a list
 * of vehicle load names in an MData record keyed "MVHC", output as one data item.
 */
using System;
using System.Drawing;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using Grasshopper.Kernel;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateVehiclesClassesComponent : MComponentBase3
    {
        #region 正直いらないおまじない
        /// <summary>
        /// Tertiary exposure places it in an earlier ribbon section than the quinary Moving Load
        /// components.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.tertiary;
        public override GH_Exposure ExposureGen => GH_Exposure.tertiary;
        /// <summary>
        /// Fixed identifier Grasshopper uses to match saved definitions to this component; changing
        /// it leaves existing instances unresolved.
        /// </summary>
        public override Guid ComponentGuid => new Guid("56656869-636C-6573-436C-617373657300");
        #endregion

        public CreateVehiclesClassesComponent() : base("Vehicles Classes", "Vehicles Classes", "Vehicles Classes", "Norbevia", "Moving Load") { }

        #region アイコン設定
        protected override Bitmap Icon => Resources.ico24_load_movingloadanalysisdata_vehicleclasses;
        #endregion

        protected override void InitializeData(MData data)
        {
            data.Name = "Vehicles Classes";
            data.APIKEY = "MVHC";

            #region パラメータの入力とかで使うから定義
            // KEY is optional; the class name is one required text, and the load names are a
            // required list.
            data.AddParameter(MParameterInputType.Int, "KEY", "ID", "ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", "", null);
            data.AddParameter(MParameterInputType.Text, "VEHICLE_CLS_NAME", "Name of Vehicle Class", "Name of Vehicle Class", "", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", "", null);
            data.AddParameter(MParameterInputType.Text, "VEHICLE_LD_NAMES", "Name of Vehicle Load", "Name of Vehicle Load", "", GH_ParamAccess.list, RequireOptionEnum.Required, default, "", "", null);
            #endregion

            // outputパラメーターを入力。
            data.Output = new MParameter(MParameterInputType.Data, "VehiclesClasses", "Vehicles Classes", "Vehicles Classes", "Vehicles Classes", GH_ParamAccess.item);
        }
    }
}
