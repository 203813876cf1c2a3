/*
 * Defines a Grasshopper component that gathers the inputs of a wind load case under API key WIND
 * and outputs them as one Wind Loads data item. It only registers parameters in InitializeData and
 * adds no reshaping of its own.
 */
using GrasshopperNorbeviaLink.Base;
using Grasshopper.Kernel;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// <exemple>간략한 설명: Wind Loads Load Definition</exemple>
    /// <exemple>자세한 설명: Wind Loads Load Definition</exemple>
    /// </summary>
    public class CreateWindLoadComponent : MComponentBase3
    {
        /// <summary>
        /// Hidden under Civil and placed in the senary group under Gen, like the seismic load
        /// component.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure ExposureCivil => Grasshopper.Kernel.GH_Exposure.hidden;
        public override Grasshopper.Kernel.GH_Exposure ExposureGen => Grasshopper.Kernel.GH_Exposure.senary;
        /// <summary>
        /// Fixed GUID by which Grasshopper finds the component in saved definitions.
        /// </summary>
        public override Guid ComponentGuid => new Guid("B94ED655-8650-4B77-B290-EACB02B9C205");

        /// <summary>
        /// Shares the Norbevia and Static Loads category strings with the other load components.
        /// </summary>
        public CreateWindLoadComponent()
            : base("Wind Loads", "Wind Loads", "Wind Loads", "Norbevia", "Static Loads") { }

        protected override Bitmap Icon => Properties.Resources.ico24_load_wind_windload;

        /// <summary>
        /// 컴포넌트 초기화
        /// </summary>
        /// <param name="data">초기화 데이터</param>
        protected override void InitializeData(MData data)
        {
            //Component Info
            data.Name = "Wind Loads";
            //API Data
            data.APIKEY = "WIND";
            //API Data
            data.AddParameter(MParameterInputType.Int, "KEY", "Load Case ID", "Load Case ID (If not specified, auto-generated)", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            // DESC is optional free text.
            data.AddParameter(MParameterInputType.Text, "DESC", "Description", "Description", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            // The wind code is optional here, with choices from WIND\CODE_WIND, while the seismic
            // load component marks its code Required.
            data.AddParameter(MParameterInputType.Text, "WIND_CODE", "Wind Code", "Wind Code", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, @"WIND\CODE_WIND");
            // Optional X and Y scale factors, with no default.
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTOR_X", "Scale X", "Scale X", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTOR_Y", "Scale Y", "Scale Y", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            // USER and ADDITIONS take Data items; the ADDITIONS label matches the output label of
            // the Wind Additions component in this document.
            data.AddParameter(MParameterInputType.Data, "USER", "Wind Parameter(User)", "Wind Parameter(User)", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Data, "ADDITIONS", "Wind Additions", "Wind Additions", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            // Both wind eccentricities are Required and written under their own keys; both offer
            // the choices of the list WIND\TORSIONAL_AMPLIFICATION.
            data.AddParameter(MParameterInputType.Int, "WIND_ECCEN_X", "Wind Eccentricity X", "Wind Eccentricity X", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, @"WIND\TORSIONAL_AMPLIFICATION");
            data.AddParameter(MParameterInputType.Int, "WIND_ECCEN_Y", "Wind Eccentricity Y", "Wind Eccentricity Y", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, @"WIND\TORSIONAL_AMPLIFICATION");
            
            //Component Output Variable Name, API Key
            data.Output = new MParameter(MParameterInputType.Data, "Wind Loads", "Wind Loads", "Wind Loads", "Wind Loads", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
