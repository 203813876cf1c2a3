/*
 * Defines a Grasshopper component that gathers the inputs of a seismic load case under API key
 * SEIS and outputs them as one Seismic Loads data item. InitializeData only registers parameters;
 * this class adds no per-index reshaping of its own.
 */
using GrasshopperNorbeviaLink.Base;
using Grasshopper.Kernel;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// <exemple>간략한 설명: Seismic Loads Load Definition</exemple>
    /// <exemple>자세한 설명: Seismic Loads Load Definition</exemple>
    /// </summary>
    public class CreateSeismicLoadComponent : MComponentBase3
    {
        /// <summary>
        /// Hidden under Civil and placed in the senary group under Gen, like the other load
        /// components here.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure ExposureCivil => Grasshopper.Kernel.GH_Exposure.hidden;
        public override Grasshopper.Kernel.GH_Exposure ExposureGen => Grasshopper.Kernel.GH_Exposure.senary;
        /// <summary>
        /// Grasshopper ties saved definitions to this GUID, so it must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("69121728-0C84-446C-A3CD-E7A224CB0898");

        /// <summary>
        /// Uses the same Norbevia and Static Loads category strings as the wind and earth pressure
        /// components.
        /// </summary>
        public CreateSeismicLoadComponent()
            : base("Seismic Loads", "Seismic Loads", "Seismic Loads", "Norbevia", "Static Loads") { }

        protected override Bitmap Icon => Properties.Resources.ico24_load_seismic_seismicload;

        /// <summary>
        /// 컴포넌트 초기화
        /// </summary>
        /// <param name="data">초기화 데이터</param>
        protected override void InitializeData(MData data)
        {
            //Component Info
            data.Name = "Seismic Loads";
            //API Data
            data.APIKEY = "SEIS";
            //API Data
            data.AddParameter(MParameterInputType.Int, "KEY", "Load Case ID", "Load Case ID (If not specified, auto-generated)", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            // DESC is optional free text.
            data.AddParameter(MParameterInputType.Text, "DESC", "Description", "Description", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            // The seismic code is Required and takes its choices from the list SEIS\SEISMIC_TYPE.
            data.AddParameter(MParameterInputType.Text, "SEIS_LOAD_CODE", "Seismic Code", "Seismic Code", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, @"SEIS\SEISMIC_TYPE");
            // Separate optional X and Y scale factors, with no default.
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTOR_X", "Scale X", "Scale X", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTOR_Y", "Scale Y", "Scale Y", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            // USER and ADDITIONS take Data items rather than plain values, each as a single item.
            data.AddParameter(MParameterInputType.Data, "USER", "Seismic Pressure(User)", "Seismic Pressure(User)", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Data, "ADDITIONS", "Seismic Additions", "Seismic Additions", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            // ACCIDENT_ECCEN_X and ACCIDENT_ECCEN_Y are written under their own keys; both offer
            // the choices of the list SEIS\TORSIONAL_AMPLIFICATION.
            data.AddParameter(MParameterInputType.Int, "ACCIDENT_ECCEN_X", "Accidental Eccentricity X", "Accidental Eccentricity X", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, @"SEIS\TORSIONAL_AMPLIFICATION");
            data.AddParameter(MParameterInputType.Int, "ACCIDENT_ECCEN_Y", "Accidental Eccentricity Y", "Accidental Eccentricity Y", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, @"SEIS\TORSIONAL_AMPLIFICATION");
            // Both torsion switches are optional Bool inputs that default to false.
            data.AddParameter(MParameterInputType.Bool, "bACCIDENT_TORSION", "Accidental Eccentricity", "Accidental Eccentricity", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            data.AddParameter(MParameterInputType.Bool, "bINHERENT_TORSION", "Inherent Eccentricity", "Inherent Eccentricity", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            
            //Component Output Variable Name, API Key
            data.Output = new MParameter(MParameterInputType.Data, "Seismic Loads", "Seismic Loads", "Seismic Loads", "Seismic Loads", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
