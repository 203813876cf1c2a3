/*
 * Declares a Grasshopper component under Boundary that gathers a node ID, constraint settings and
 * a list of SLAVES data into an MData record keyed "MCON", output as one data item. Only
 * ExposureCivil is set here, to hidden, and no Icon is overridden.
 */
using System;
using System.Windows.Forms;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateLinearConstraintsComponent : MComponentBase3
    {
        #region 正直いらないおまじない
        public override GH_Exposure ExposureCivil => GH_Exposure.hidden;
        /// <summary>
        /// Fixed identifier Grasshopper uses to match saved definitions to this component; changing
        /// it leaves existing instances unresolved.
        /// </summary>
        public override Guid ComponentGuid => new Guid("4C696E65-6172-436F-6E73-747261696E74");
        #endregion

        public CreateLinearConstraintsComponent() : base("Linear Constraints", "Linear Constraints", "Linear Constraints", "Norbevia", "Boundary") { }

        protected override void InitializeData(MData data)
        {
            data.Name = "Linear Constraints";
            data.APIKEY = "MCON";

            #region パラメータの入力とかで使うから定義
            // Unlike the sibling components, KEY is required here and holds a node ID.
            data.AddParameter(MParameterInputType.Int, "KEY", "Node ID", "Node ID", "", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", "", null);
            // ID, GROUP_NAME, SLAVE_TYPE, TYPE and SLAVES pass a path argument starting with
            // "ITEMS\\0\\", while KEY and the six DOF flags pass an empty one; ID's default
            // argument is 0.
            data.AddParameter(MParameterInputType.Int, "ID", "Serial Number", "Serial Number", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);
            data.AddParameter(MParameterInputType.Text, "GROUP_NAME", "Boundary Group Name", "Boundary Group Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", "", null);
            // SLAVE_TYPE and TYPE pass the strings "MCON\\SLAVE_TYPE" and "MCON\\TYPE"; SLAVE_TYPE
            // also carries the condition string "TYPE=EX", tying it to TYPE's value.
            data.AddParameter(MParameterInputType.Text, "SLAVE_TYPE", "DOF of Constraint Node", "DOF of Constraint Node", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, default, "MCON\\SLAVE_TYPE", "TYPE=EX", null);
            data.AddParameter(MParameterInputType.Text, "TYPE", "Constraint Type", "Constraint Type", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, default, "MCON\\TYPE", "", null);
            // The six DOF booleans are DisplayOnly, default to false and all carry the condition
            // "TYPE=WD", so they depend on TYPE's value.
            data.AddParameter(MParameterInputType.Bool, "TYPE_DX", "Dx", "Dx", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, false, "", "TYPE=WD", null);
            data.AddParameter(MParameterInputType.Bool, "TYPE_Dy", "Dy", "Dy", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, false, "", "TYPE=WD", null);
            data.AddParameter(MParameterInputType.Bool, "TYPE_Dz", "Dz", "Dz", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, false, "", "TYPE=WD", null);
            data.AddParameter(MParameterInputType.Bool, "TYPE_RX", "Rx", "Rx", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, false, "", "TYPE=WD", null);
            data.AddParameter(MParameterInputType.Bool, "TYPE_Ry", "Ry", "Ry", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, false, "", "TYPE=WD", null);
            data.AddParameter(MParameterInputType.Bool, "TYPE_Rz", "Rz", "Rz", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, false, "", "TYPE=WD", null);
            // SLAVES is the only list-access input and the only Data-typed one, and it is
            // required.
            data.AddParameter(MParameterInputType.Data, "SLAVES", "SLAVES", "SLAVES", "ITEMS\\0\\SLAVES", GH_ParamAccess.list, RequireOptionEnum.Required, default, "", "", null);
            #endregion

            // outputパラメーターを入力。
            data.Output = new MParameter(MParameterInputType.Data, "LinearConstraints", "Linear Constraints", "Linear Constraints", "Linear Constraints", GH_ParamAccess.item);
        }
    }
}
