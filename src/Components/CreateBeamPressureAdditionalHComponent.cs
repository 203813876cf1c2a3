/*
 * Declares a Grasshopper component that builds the additional-H block for beam pressure loads. It
 * returns one Data value and has no API key. Its inputs sit under ITEMS\0\, like those of the beam
 * load components. The use flag is fixed to true, and an optional J-end distance has its own
 * switch.
 */
using System;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateBeamPressureAdditionalHComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.quarternary;
        public override GH_Exposure ExposureGen => GH_Exposure.quarternary;
        public override Guid ComponentGuid => new Guid("4265616D-4C6F-6164-4164-646974696F6E");
        public CreateBeamPressureAdditionalHComponent() : base("Beam Pressure Additional H", "Beam Pressure Additional H", "Beam Pressure Additional H", "Norbevia", "Static Loads") { }
        protected override Bitmap Icon => Properties.Resources.ico24_load_beamload_element;
        protected override void InitializeData(MData data)
        {
            data.Name = "Beam Pressure Additional H";

            // USE_ADDITIONAL is Fixed to true, so every block built here has the additional-H
            // option turned on.
            data.AddParameter(MParameterInputType.Bool, "USE_ADDITIONAL", "Additional H from Top Option", "Additional H from Top Option", @"ITEMS\0\", GH_ParamAccess.item, RequireOptionEnum.Fixed, true);
            data.AddParameter(MParameterInputType.Number, "ADDITIONAL_I_END", "Distance I-End", "Distance I-End", @"ITEMS\0\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            // The J-end switch defaults to false, and both distances default to 0.
            data.AddParameter(MParameterInputType.Bool, "USE_ADDITIONAL_J_END", "J-End Option", "J-End Option", @"ITEMS\0\", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            data.AddParameter(MParameterInputType.Number, "ADDITIONAL_J_END", "Distance J-End", "Distance J-End", @"ITEMS\0\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);

            data.Output = new MParameter(MParameterInputType.Data, "BeamPressureAdditionalH", "Beam Pressure Additional H", "Beam Pressure Additional H", description: "Beam Pressure Additional H");
        }
    }
}
