/*
 * Declares a hidden composite-section component whose SECTTYPE input is fixed to "COMPOSITE". It
 * takes girder and slab dimensions as required Data inputs, plus an optional Stiffener Data input.
 * The Type2 component uses the same first three keys and then differs.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Newtonsoft.Json;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateCompositeSteelShapeType1Component : MComponentBase3
    {
        /// <summary>
        /// Only ExposureCivil is overridden, to hidden; ExposureGen keeps whatever the base class
        /// returns.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.hidden;

        /// <summary>
        /// This GUID differs from the Type2 component's only in its final hex digit; both must stay
        /// distinct and unchanged for saved definitions to resolve.
        /// </summary>
        public override Guid ComponentGuid => new Guid("436F6D70-6F73-6974-6553-7465656C5368");

        public CreateCompositeSteelShapeType1Component()
            : base("Composite Steel Shape(Type1)", "Composite Steel Shape(Type1)", "Composite Steel Shape(Type1)", "Norbevia", "Properties")
        {
        }

        protected override Bitmap Icon => Resources.ico24_properties_section_sectionproperties;

        protected override void InitializeData(MData data)
        {
            data.Name = "Composite Steel Shape(Type1)";

            data.AddParameter(MParameterInputType.Text, "SECTTYPE", "SECTTYPE", "SECTTYPE", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "COMPOSITE", "", "", null);
            data.AddParameter(MParameterInputType.Data, "vSIZE", "Girder Dimension", "Girder Dimension", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            data.AddParameter(MParameterInputType.Data, "SLAB_SHAPE", "Slab Dimension", "Slab Dimension", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // STIFFENER is the only input here with a non-empty path, and that path ends in the
            // key itself followed by a backslash.
            data.AddParameter(MParameterInputType.Data, "STIFFENER", "Stiffener", "Stiffener", "SECT_BEFORE\\SECT_I\\STIFFENER\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);

            data.Output = new MParameter(
                    MParameterInputType.Data,
                    "CompositeSteelShapeType1",
                    "Composite Steel Shape(Type1)",
                    "Composite Steel Shape(Type1)",
                    "Composite Steel Shape(Type1)",
                    GH_ParamAccess.item,
                    RequireOptionEnum.Required,
                    null,
                    null,
                    null,
                    null
                );
        }
    }
}
