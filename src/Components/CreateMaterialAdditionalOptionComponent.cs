/*
 * Declares a Grasshopper component for extra material options: specific heat, heat conduction, a
 * mass-density flag, a damping ratio and a plastic material ID. All five inputs are optional and
 * have defaults. Unlike the PSC components, every parameter here passes an empty path string.
 * InitializeData only describes the inputs and the single Data output.
 */
using System;

using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;



namespace GrasshopperNorbeviaLink.Components
{
    public class CreateMaterialAdditionalOptionComponent : Base.MComponentBase3
    {
        /// <summary>
        /// Shown in primary position in both the Civil and Gen exposures, whereas the PSC
        /// components are hidden in Civil.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.primary;
        public override GH_Exposure ExposureGen => GH_Exposure.primary;
        public override Guid ComponentGuid => new Guid("4D617465-7269-616C-4164-646974696F6E");
        public CreateMaterialAdditionalOptionComponent()
            : base("Material Additional Option", "Material Additional Option", "Material Additional Option", "Norbevia", "Properties")
        {
        }
        protected override Bitmap Icon => Properties.Resources.ico24_properties_material_materialproperties;

        protected override void InitializeData(MData data)
        {
            // set Component Name
            data.Name = "Material Additional Option";

            // Both thermal values default to 0 when they are not supplied.
            data.AddParameter(
                 MParameterInputType.Number,
                 "HE_SPEC",
                 "Specific heat",
                 "Specific heat",
                 "",
                 requireOption: RequireOptionEnum.Optional,
                 value: 0);
            data.AddParameter(
                 MParameterInputType.Number,
                 "HE_COND",
                 "Heat Conduction",
                 "Heat Conduction",
                 "",
                 requireOption: RequireOptionEnum.Optional,
                 value: 0);
            // The mass-density switch defaults to false.
            data.AddParameter(
                 MParameterInputType.Bool,
                 "bMASS_DENS",
                 "Use Mass Density",
                 "Use Mass Density",
                 "",
                 requireOption: RequireOptionEnum.Optional,
                 value: false);
            // Damping ratio defaults to 0.05, the only non-zero numeric default in this component.
            data.AddParameter(
                 MParameterInputType.Number,
                 "DAMP_RAT",
                 "Damping Ratio",
                 "Damping Ratio",
                 "",
                 requireOption: RequireOptionEnum.Optional,
                 value: 0.05);
            // Declared Int rather than Number, so it takes a whole-number ID. It defaults to 0.
            data.AddParameter(
                 MParameterInputType.Int,
                 "PLMT",
                 "Plastic Material ID",
                 "Plastic Material ID",
                 "",
                 requireOption: RequireOptionEnum.Optional,
                 value: 0);

            // A single Data output carries the collected options.
            data.Output = new MParameter(MParameterInputType.Data, "MaterialAdditionalOption", "Material Additional Option", "Material Additional Option", "Material Additional Option");
        }

    }

}
