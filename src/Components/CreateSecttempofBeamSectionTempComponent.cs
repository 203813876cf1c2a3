/*
 * Grasshopper component that declares the inputs for a section temperature entry of a beam section
 * temperature load, on top of MComponentBase3, which receives its parameter list through
 * InitializeData. The material TYPE defaults to "ELEMENT" and is the only entry with a
 * lookup-style fourth string, "BTMP\\TYPE"; every other entry passes an empty string there. The
 * elasticity and thermal coefficient entries carry a condition string tied to TYPE, the B, H1 and
 * H2 dimensions are required, and T1 and T2 are optional. The output is a single Data item.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateSecttempofBeamSectionTempComponent"/> class.
    /// </summary>
    public class CreateSecttempofBeamSectionTempComponent : MComponentBase3
    {
        /// <summary>
        /// Civil 노출레벨 정보를 반환하거나 설정합니다.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.secondary;

        /// <summary>
        /// General 노출레벨 정보를 반환하거나 설정합니다.
        /// </summary>
        public override GH_Exposure ExposureGen => GH_Exposure.secondary;

        /// <summary>
        /// CreateSecttempofBeamSectionTempComponent 클래스를 초기화합니다.
        /// </summary>
        public CreateSecttempofBeamSectionTempComponent()
            : base("Sect temp. of Beam Section Temp.", "Sect temp. of Beam Section Temp.", "Sect temp. of Beam Section Temp.", "Norbevia", "Temperature")
        {
        }
        
        #region Data IO
        /// <summary>
        /// 컴포넌트의 GUID를 반환하거나 설정합니다.
        /// </summary>
        public override Guid ComponentGuid => new Guid("53656374-7465-6D70-6F66-4265616D5365");    // Sect temp. of Beam Section Temp.

        /// <summary>
        /// 컴포넌트의 Icon Bitmap을 반환하거나 설정합니다
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_load_temperatureloads_beamsectiontemp;

        /// <summary>
        /// 컴포넌트의 Parameter를 초기화합니다.
        /// </summary>
        /// <param name="data">MData</param>
        protected override void InitializeData(MData data)
        {
            // Only the name is set here, and the parameters are then added to data one by one in
            // this order.
            data.Name = "Sect temp. of Beam Section Temp.";
            
            // Input
            data.AddParameter(
                MParameterInputType.Text, "TYPE", "Material Type", "Material Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, "ELEMENT", "BTMP\\TYPE", "", null);
            // ELAST and THERMAL carry the condition string "TYPE=INPUT", which names the TYPE key
            // above and a value other than its "ELEMENT" default. Both are required and have 0 as
            // their default.
            data.AddParameter(
                MParameterInputType.Number, "ELAST", "Modulus of Elasticity", "Modulus of Elasticity", "", GH_ParamAccess.item, RequireOptionEnum.Required, 0, "", "TYPE=INPUT", null);
            data.AddParameter(
                MParameterInputType.Number, "THERMAL", "Thermal Coefficient", "Thermal Coefficient", "", GH_ParamAccess.item, RequireOptionEnum.Required, 0, "", "TYPE=INPUT", null);
            // B, H1 and H2 are required and have no default value. T1 and T2 below differ: they
            // are optional and fall back to 0.
            data.AddParameter(
                MParameterInputType.Number, "VAL_B", "B", "B", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            data.AddParameter(
                MParameterInputType.Number, "VAL_H1", "H1", "H1", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            data.AddParameter(
                MParameterInputType.Number, "VAL_H2", "H2", "H2", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            data.AddParameter(
                MParameterInputType.Number, "VAL_T1", "T1", "T1", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);
            // Like T1, this entry has an empty condition string, so nothing in its declaration
            // ties it to TYPE.
            data.AddParameter(
                MParameterInputType.Number, "VAL_T2", "T2", "T2", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);

            // Output
            data.Output = new MParameter(
                MParameterInputType.Data, "SecttempofBeamSectionTemp", "Sect temp. of Beam Section Temp.", "Sect temp. of Beam Section Temp.", "Sect temp. of Beam Section Temp.", GH_ParamAccess.item, RequireOptionEnum.Required, null);
        }
        #endregion
    }
}
