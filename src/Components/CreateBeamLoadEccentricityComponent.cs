/*
 * Declares a Grasshopper component that builds a beam load eccentricity block. It has no API key
 * and returns a single Data value. All inputs sit under ITEMS\0\, the same prefix the Beam Loads
 * component uses for its one item, which also has an optional ECC Data input. The block holds a
 * use flag fixed to true, a type, a required direction, an I-end distance and an optional J-end
 * distance with its own switch.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateBeamLoadEccentricityComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.quarternary;
        public override GH_Exposure ExposureGen => GH_Exposure.quarternary;
        public override Guid ComponentGuid => new Guid("4265616D-4C6F-6164-4563-63656E747269");
        public CreateBeamLoadEccentricityComponent() : base("Beam Load Eccentricity", "Beam Load Eccentricity", "Beam Load Eccentricity", "Norbevia", "Static Loads") { }
        protected override Bitmap Icon => Properties.Resources.ico24_load_beamload_element;
        protected override void InitializeData(MData data)
        {
            data.Name = "Beam Load Eccentricity";

            // USE_ECCEN is Fixed to true, so every block built here has eccentricity switched on.
            data.AddParameter(MParameterInputType.Bool, "USE_ECCEN", "Eccentricity", "Eccentricity", @"ITEMS\0\", GH_ParamAccess.item, RequireOptionEnum.Fixed, true);
            // Type codes follow the description: 0 for centroid, 1 for offset, and the default is
            // 0.
            data.AddParameter(MParameterInputType.Int, "ECCEN_TYPE", "Eccentricity Type", "Eccentricity Type\r\nCentroid : 0\r\nOffset : 1", @"ITEMS\0\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            // Direction is required and has no default; the codes LY and LZ are local axes and GX,
            // GY and GZ are global ones, with choices read from
            // Load\BeamLoadEccentricityDirection.
            data.AddParameter(MParameterInputType.Text, "ECCEN_DIR", "Eccentricity Direction", "Eccentricity Direction\r\nLocal y : \"LY\"\r\nLocal z : \"LZ\"\r\nGlobal X : \"GX\"\r\nGlobal Y : \"GY\"\r\nGlobal Z : \"GZ\"", @"ITEMS\0\", GH_ParamAccess.item, RequireOptionEnum.Required, listPath: @"Load\BeamLoadEccentricityDirection");
            data.AddParameter(MParameterInputType.Number, "I_END", "Distance I-End", "Distance I-End", @"ITEMS\0\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            // USE_J_END defaults to false, and J_END below defaults to 0, alongside the I_END
            // default of 0.
            data.AddParameter(MParameterInputType.Bool, "USE_J_END", "J-End Option", "J-End Option", @"ITEMS\0\", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            data.AddParameter(MParameterInputType.Number, "J_END", "Distance J-End", "Distance J-End", @"ITEMS\0\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);

            data.Output = new MParameter(MParameterInputType.Data, "BeamLoadEccentricity", "Beam Load Eccentricity", "Beam Load Eccentricity", description: "Beam Load Eccentricity");
        }
    }
}
