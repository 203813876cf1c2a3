using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateElementTempComponent"/> class.
    /// </summary>
    public class CreateElementTempComponent : MComponentBase3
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
        /// CreateElementTempComponent 클래스를 초기화합니다.
        /// </summary>
        public CreateElementTempComponent()
            : base("Element Temp.", "Element Temp.", "Element Temp.", "Norbevia", "Temperature")
        {
        }
        
        #region Data IO
        /// <summary>
        /// 컴포넌트의 GUID를 반환하거나 설정합니다.
        /// </summary>
        public override Guid ComponentGuid => new Guid("456C656D-656E-7454-656D-700000000000");    // ElemTemp

        /// <summary>
        /// 컴포넌트의 Icon Bitmap을 반환하거나 설정합니다
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_load_temperatureloads_elementtemp;

        /// <summary>
        /// 컴포넌트의 Parameter를 초기화합니다.
        /// </summary>
        /// <param name="data">MData</param>
        protected override void InitializeData(MData data)
        {
            // The name and APIKEY travel with every record this component emits; the merge
            // component groups and labels its outputs by APIKEY, so changing it splits or renames
            // downstream outputs.
            data.Name = "Element Temp.";
            data.APIKEY = "ETMP";

            // Input
            data.AddParameter(
                MParameterInputType.Int, "KEY", "Element No.", "Element No.", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // KEY has an empty path while the remaining inputs share the "ITEMS\\0\\" path, so the
            // element number is kept apart from the per-item values below it.
            data.AddParameter(
                MParameterInputType.Int, "ID", "Serial Number", "Serial Number", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);
            // Optional with a null default, so a record can be built with no load group.
            data.AddParameter(
                MParameterInputType.Text, "GROUP_NAME", "Load Group Name", "Load Group Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);
            data.AddParameter(
                MParameterInputType.Text, "LCNAME", "Load Case Name", "Load Case Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // Required numeric input with no default; the record carries this value under the TEMP
            // key.
            data.AddParameter(
                MParameterInputType.Number, "TEMP", "Element Temperature", "Element Temperature", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);

            // Output
            data.Output = new MParameter(
                MParameterInputType.Data, "ElementTemp", "Element Temp.", "Element Temp.", "Element Temp.", GH_ParamAccess.item, RequireOptionEnum.Required, null);
        }
        #endregion
    }
}
