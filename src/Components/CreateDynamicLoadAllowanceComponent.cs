/*
 * Declares a Grasshopper component under Moving Load that builds an MData record keyed "DYLA" from
 * an ID, a deck joint factor and a list of group names, and outputs it as one data item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using Grasshopper.Kernel;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateDynamicLoadAllowanceComponent : MComponentBase3
    {
        #region 正直いらないおまじない
        /// <summary>
        /// Both exposure overrides use the quinary ribbon section, so the component appears there
        /// in either mode.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.quinary;
        public override GH_Exposure ExposureGen => GH_Exposure.quinary;
        /// <summary>
        /// Fixed identifier Grasshopper uses to match saved definitions to this component; changing
        /// it leaves existing instances unresolved.
        /// </summary>
        public override Guid ComponentGuid => new Guid("44796E61-6D69-634C-6F61-64416C6C6F77");
        #endregion

        public CreateDynamicLoadAllowanceComponent() : base("Dynamic Load Allowance", "Dynamic Load Allowance", "Dynamic Load Allowance", "Norbevia", "Moving Load") { }

        #region アイコン設定
        protected override Bitmap Icon => Resources.ico24_load_movingloadanalysisdata_dynamicloadallowance;
        #endregion

        protected override void InitializeData(MData data)
        {
            data.Name = "Dynamic Load Allowance";
            // APIKEY tags the kind of record; each component in this set uses a different key.
            data.APIKEY = "DYLA";

            #region パラメータの入力とかで使うから定義
            // KEY is optional with no default, while FACTOR and the list-access ITEMS are
            // required.
            data.AddParameter(MParameterInputType.Int, "KEY", "ID", "ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", "", null);
            data.AddParameter(MParameterInputType.Number, "FACTOR", "Deck Joint IM", "Deck Joint IM", "", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", "", null);
            data.AddParameter(MParameterInputType.Text, "ITEMS", "Group List", "Group List", "", GH_ParamAccess.list, RequireOptionEnum.Required, default, "", "", null);
            #endregion

            // outputパラメーターを入力。
            data.Output = new MParameter(MParameterInputType.Data, "DynamicLoadAllowance", "Dynamic Load Allowance", "Dynamic Load Allowance", "Dynamic Load Allowance", GH_ParamAccess.item);
        }
    }
}
