using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateSystemTempComponent"/> class.
    /// </summary>
    public class CreateSystemTempComponent : MComponentBase3
    {
        /// <summary>
        /// Civil 노출레벨 정보를 반환하거나 설정합니다.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.primary;

        /// <summary>
        /// General 노출레벨 정보를 반환하거나 설정합니다.
        /// </summary>
        public override GH_Exposure ExposureGen => GH_Exposure.primary;

        /// <summary>
        /// CreateSystemTempComponent 클래스를 초기화합니다.
        /// </summary>
        public CreateSystemTempComponent()
            : base("System Temp.", "System Temp.", "System Temp.", "Norbevia", "Temperature")
        {
        }
        
        #region Data IO
        /// <summary>
        /// 컴포넌트의 GUID를 반환하거나 설정합니다.
        /// </summary>
        public override Guid ComponentGuid => new Guid("53797374-656D-5465-6D70-000000000000");    // SystemTemp

        /// <summary>
        /// 컴포넌트의 Icon Bitmap을 반환하거나 설정합니다
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_load_temperatureloads_systemtemp;

        /// <summary>
        /// 컴포넌트의 Parameter를 초기화합니다.
        /// </summary>
        /// <param name="data">MData</param>
        protected override void InitializeData(MData data)
        {
            // APIKEY "STMP" identifies system temperature records; outputs of the merge component
            // are grouped and named by this key.
            data.Name = "System Temp.";
            data.APIKEY = "STMP";

            // Input
            data.AddParameter(
                MParameterInputType.Int, "KEY", "System Temperature ID", "System Temperature ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);
            // Unlike the element and nodal records, every input here has an empty path, so the
            // values are not nested under "ITEMS\\0\\".
            data.AddParameter(
                MParameterInputType.Text, "LCNAME", "Load Case Name", "Load Case Name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            data.AddParameter(
                MParameterInputType.Text, "GROUP_NAME", "Load Group Name", "Load Group Name", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);
            // TEMPER is the only numeric value; it is required and has no default.
            data.AddParameter(
                MParameterInputType.Number, "TEMPER", "System Temperature", "System Temperature", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);

            // Output
            data.Output = new MParameter(
                MParameterInputType.Data, "SystemTemp", "System Temp.", "System Temp.", "System Temp.", GH_ParamAccess.item, RequireOptionEnum.Required, null);
        }
        #endregion
    }
}
