/*
 * Declares a soil characteristic record of six required numbers: layer thickness, friction angle
 * or N value, unit weight, shear wave velocity, horizontal reaction and relative displacement. The
 * record is meant to be wired into the SOIL_CHAR input of the Parameter of Soil Properties
 * component. That component reads these exact keys (HEIGHT, ANGLE_OR_N, DENSITY, VS, KH and DISP),
 * so a key renamed here must be renamed there too.
 */
using System;
using System.Drawing;
using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateSoilCharacteristicComponent : MComponentBase3
    {
        public override Grasshopper.Kernel.GH_Exposure ExposureCivil => Grasshopper.Kernel.GH_Exposure.hidden;

        public override Grasshopper.Kernel.GH_Exposure ExposureGen => Grasshopper.Kernel.GH_Exposure.senary;

        public override Guid ComponentGuid => new Guid("8F2A91D4-5E3C-4B7A-9D1F-6C8E2A4B5D3F");

        public CreateSoilCharacteristicComponent()
            : base("Soil Characteristic", "Soil Characteristic", "Soil Characteristic for Parameter of Soil Properties", "Norbevia", "Static Loads")
        {
        }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_load_pressureload_Soil_Characteristic;

        protected override void InitializeData(MData data)
        {
            data.Name = "Soil Characteristic";
            // The API key is empty. These values reach a request through the Parameter of Soil
            // Properties component, which copies them into ITEMS parameters.
            data.APIKEY = "";

            // Specific parameters
            data.AddParameter(MParameterInputType.Number, "HEIGHT", "Soil Layer Thickness", "Soil Layer Thickness", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required);
            // Holds either a friction angle or an N value in one number; the record itself does
            // not store which one applies.
            data.AddParameter(MParameterInputType.Number, "ANGLE_OR_N", "Internal friction Angle of Soil or N Value", "Internal friction Angle of Soil or N Value", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number, "DENSITY", "Unit Volume Weight of Soil", "Unit Volume Weight of Soil", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number, "VS", "Shear Wave Velocity", "Shear Wave Velocity", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number, "KH", "Horizontal Ground Reaction", "Horizontal Ground Reaction", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number, "DISP", "Relative Displacement", "Relative Displacement", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required);

            // Output
            data.Output = new MParameter(MParameterInputType.Data, "SoilCharacteristic", "Soil Characteristic", "Soil Characteristic", "Soil Characteristic", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
