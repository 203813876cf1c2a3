/*
 * Grasshopper component that declares the input set for a temperature gradient load with API key
 * "GTMP", on top of MComponentBase3, which takes its parameters from InitializeData. The element
 * number KEY has an empty fifth argument, while every other input shares "ITEMS\\0\\" there.
 * Several inputs carry a condition string naming other keys, so HZ depends on USE_HZ, and TY,
 * USE_HY and HY depend on TYPE. The output is a single Data item.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateTemperatureGradientComponent"/> class.
    /// </summary>
    public class CreateTemperatureGradientComponent : MComponentBase3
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
        /// CreateTemperatureGradientComponent 클래스를 초기화합니다.
        /// </summary>
        public CreateTemperatureGradientComponent()
            : base("Temperature Gradient", "Temperature Gradient", "Temperature Gradient", "Norbevia", "Temperature")
        {
        }
        
        #region Data IO
        /// <summary>
        /// 컴포넌트의 GUID를 반환하거나 설정합니다.
        /// </summary>
        public override Guid ComponentGuid => new Guid("54656D70-6572-6174-7572-654772616469");    // TemperatureGradient

        /// <summary>
        /// 컴포넌트의 Icon Bitmap을 반환하거나 설정합니다
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_load_temperatureloads_tempgradient;

        /// <summary>
        /// 컴포넌트의 Parameter를 초기화합니다.
        /// </summary>
        /// <param name="data">MData</param>
        protected override void InitializeData(MData data)
        {
            data.Name = "Temperature Gradient";
            data.APIKEY = "GTMP";

            // Input
            data.AddParameter(
                MParameterInputType.Int, "KEY", "Element No.", "Element No.", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // ID is optional with a default of 0, while LCNAME and TYPE further down are required
            // and have no default.
            data.AddParameter(
                MParameterInputType.Int, "ID", "Serial Number", "Serial Number", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);
            data.AddParameter(
                MParameterInputType.Text, "GROUP_NAME", "Load Group Name", "Load Group Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);
            data.AddParameter(
                MParameterInputType.Text, "LCNAME", "Load Case Name", "Load Case Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // TYPE is a required integer and the only entry that passes "#" as its fourth string.
            // TY, USE_HY and HY below are all conditioned on TYPE=1.
            data.AddParameter(
                MParameterInputType.Int, "TYPE", "Element Type", "Element Type", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "#", "", null);
            data.AddParameter(
                MParameterInputType.Number, "TZ", "T2z - T1z", "T2z - T1z", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // USE_HZ defaults to true, so with the defaults the HZ condition "USE_HZ=FALSE" does
            // not match, even though HZ is marked required.
            data.AddParameter(
                MParameterInputType.Bool, "USE_HZ", "Use Section Hz", "Use Section Hz", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, true, "", "", null);
            data.AddParameter(
                MParameterInputType.Number, "HZ", "Hz value", "Hz value", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USE_HZ=FALSE", null);
            data.AddParameter(
                MParameterInputType.Number, "TY", "T2y-T1y", "T2y-T1y", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=1", null);
            // USE_HY defaults to false, the opposite of USE_HZ. So with TYPE=1 and this switch
            // left at its default, both terms of HY's condition string are met.
            data.AddParameter(
                MParameterInputType.Bool, "USE_HY", "Use Section Hy", "Use Section Hy", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "TYPE=1", null);
            // The condition string lists two KEY=VALUE terms separated by a comma: TYPE=1 and
            // USE_HY=FALSE.
            data.AddParameter(
                MParameterInputType.Number, "HY", "Hy value", "Hy value", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=1,USE_HY=FALSE", null);

            // Output
            data.Output = new MParameter(
                MParameterInputType.Data, "TemperatureGradient", "Temperature Gradient", "Temperature Gradient", "Temperature Gradient", GH_ParamAccess.item, RequireOptionEnum.Required, null);
        }
        #endregion
    }
}
