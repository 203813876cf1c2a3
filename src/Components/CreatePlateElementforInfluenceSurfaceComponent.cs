/*
 * Declares a Grasshopper component under Moving Load that wraps a list of plate element numbers
 * into an MData record keyed "SINF", output as one data item.
 */
using System;
using System.Drawing;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using Grasshopper.Kernel;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreatePlateElementforInfluenceSurfaceComponent : MComponentBase3
    {
        #region 正直いらないおまじない
        public override GH_Exposure ExposureCivil => GH_Exposure.quinary;
        public override GH_Exposure ExposureGen => GH_Exposure.quinary;
        /// <summary>
        /// Fixed identifier Grasshopper uses to match saved definitions to this component; changing
        /// it leaves existing instances unresolved.
        /// </summary>
        public override Guid ComponentGuid => new Guid("506C6174-6545-6C65-6D65-6E74666F7249");
        #endregion

        public CreatePlateElementforInfluenceSurfaceComponent() : base("Plate Element for Influence Surface", "Plate Element for Influence Surface", "Plate Element for Influence Surface", "Norbevia", "Moving Load") { }

        #region アイコン設定
        protected override Bitmap Icon => Resources.ico24_results_movingload_influsurfaces;
        #endregion

        protected override void InitializeData(MData data)
        {
            data.Name = "Plate Element for Influence Surface";
            data.APIKEY = "SINF";

            #region パラメータの入力とかで使うから定義
            // KEY uses RequireOptionEnum.Fixed with the value 1, unlike the Optional ID inputs of
            // the sibling components.
            data.AddParameter(MParameterInputType.Int, "KEY", "ID", "ID", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1, "", "", null);
            // ELEM_LISTS is a required list of integers.
            data.AddParameter(MParameterInputType.Int, "ELEM_LISTS", "Plate Element for Influence Surface", "Plate Element for Influence Surface", "", GH_ParamAccess.list, RequireOptionEnum.Required, default, "", "", null);
            #endregion

            // outputパラメーターを入力。
            data.Output = new MParameter(MParameterInputType.Data, "PlateElementforInfluenceSurface", "Plate Element for Influence Surface", "Plate Element for Influence Surface", "Plate Element for Influence Surface", GH_ParamAccess.item);
        }
    }
}
