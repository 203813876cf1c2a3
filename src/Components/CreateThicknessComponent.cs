/*
 * Declares the inputs of a thickness entry under API key THIK: a fixed type of "VALUE", an
 * in-plane thickness, an optional out-of-plane thickness and plate offset settings. The
 * out-of-plane thickness carries the condition bINOUT=true, so it applies only when the in-plane
 * and out-of-plane flag is set.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Rhino.Geometry;

using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateThicknessComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.octonary;
        public override GH_Exposure ExposureGen => GH_Exposure.octonary;
        public override Guid ComponentGuid => new Guid("54686963-6B6E-6573-7300-000000000000");
	    public CreateThicknessComponent() : base("Thickness", "Thickness", "Thickness", "Norbevia", "Properties"){}
        protected override Bitmap Icon => Resources.ico24_properties_section_thickness;
        protected override void InitializeData(MData data)
        {
            data.Name = "Thickness";
            data.APIKEY = "THIK";
            data.AddParameter(MParameterInputType.Int, "KEY", "Thickness ID", "Thickness ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Text, "NAME", "Thickness Name", "Thickness Name", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            // TYPE is fixed, so every thickness made here is of the "VALUE" kind.
            data.AddParameter(MParameterInputType.Text, "TYPE", "Thickness Type", "Thickness Type", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "VALUE");
            // bINOUT is tied to the SECTION\Thickness\bINOUT key and is what the T_OUT condition
            // below tests.
            data.AddParameter(MParameterInputType.Bool, "bINOUT", "In-plane & Out-of-plane", "In-plane & Out-of-plane", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, @"SECTION\Thickness\bINOUT");
            data.AddParameter(MParameterInputType.Number, "T_IN", "In-plane Thickness", "In-plane Thickness", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number, "T_OUT", "Out-of-plane Thickness", "Out-of-plane Thickness", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "bINOUT=true");
            // Per its description, an OFFSET of 1 means thickness ratio and 2 means value;
            // O_VALUE, which defaults to 0, is the local z offset.
            data.AddParameter(MParameterInputType.Int, "OFFSET", "Plate Offset Option", "Plate Offset Option\r\nThickness Ratio : 1\r\nValue : 2", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Number, "O_VALUE", "Local z direction offset value", "Local z direction offset value", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);

            data.Output = new MParameter(MParameterInputType.Data, "Thickness", "Thickness", "Thickness", "Thickness", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
