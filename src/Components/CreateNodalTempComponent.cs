using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateNodalTempComponent"/> class.
    /// </summary>
    public class CreateNodalTempComponent : MComponentBase3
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
        /// CreateNodalTempComponent 클래스를 초기화합니다.
        /// </summary>
        public CreateNodalTempComponent()
            : base("Nodal Temp.", "Nodal Temp.", "Nodal Temp.", "Norbevia", "Temperature")
        {
        }
        
        #region Data IO
        /// <summary>
        /// 컴포넌트의 GUID를 반환하거나 설정합니다.
        /// </summary>
        public override Guid ComponentGuid => new Guid("4E6F6461-6C54-656D-7000-000000000000");    // NodalTemp

        /// <summary>
        /// 컴포넌트의 Icon Bitmap을 반환하거나 설정합니다
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_load_temperatureloads_nodaltemp;

        /// <summary>
        /// 컴포넌트의 Parameter를 초기화합니다.
        /// </summary>
        /// <param name="data">MData</param>
        protected override void InitializeData(MData data)
        {
            // APIKEY "NTMP" identifies nodal temperature records; the merge component creates one
            // output per distinct key, so it must stay unique among record kinds.
            data.Name = "Nodal Temp.";
            data.APIKEY = "NTMP";

            // Input
            data.AddParameter(
                MParameterInputType.Int, "KEY", "Node No.", "Node No.", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // The serial number defaults to 0 when left unconnected.
            data.AddParameter(
                MParameterInputType.Int, "ID", "Serial Number", "Serial Number", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);
            // Optional load group, null by default; only the load case name below is required.
            data.AddParameter(
                MParameterInputType.Text, "GROUP_NAME", "Load Group Name", "Load Group Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);
            data.AddParameter(
                MParameterInputType.Text, "LCNAME", "Load Case Name", "Load Case Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // This key is TEMPER, whereas the element temperature record uses TEMP, so the two
            // record kinds name their value differently.
            data.AddParameter(
                MParameterInputType.Number, "TEMPER", "Nodal Temperature", "Nodal Temperature", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);

            // Output
            data.Output = new MParameter(
                MParameterInputType.Data, "NodalTemp", "Nodal Temp.", "Nodal Temp.", "Nodal Temp.", GH_ParamAccess.item, RequireOptionEnum.Required, null);
        }
        #endregion
    }
}
