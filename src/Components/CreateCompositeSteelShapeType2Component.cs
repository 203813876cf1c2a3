/*
 * Declares a hidden composite-section component that, like Type1, fixes SECTTYPE to "COMPOSITE"
 * and requires girder and slab Data inputs. It adds a symmetric-calculation flag and a stiffener
 * input under SECT_BEFORE\SECT_I. It also registers three Fixed numbers placed under SECT_AFTER
 * and an optional distance Data input.
 */
using System;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Newtonsoft.Json;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateCompositeSteelShapeType2Component : MComponentBase3
    {
        /// <summary>
        /// Only ExposureCivil is overridden, to hidden; ExposureGen comes from the base class.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.hidden;

        public override Guid ComponentGuid => new Guid("436F6D70-6F73-6974-6553-7465656C5369");

        public CreateCompositeSteelShapeType2Component()
            : base("Composite Steel Shape(Type2)", "Composite Steel Shape(Type2)", "Composite Steel Shape(Type2)", "Norbevia", "Properties")
        {
        }

        protected override Bitmap Icon => Resources.ico24_properties_section_sectionproperties;

        protected override void InitializeData(MData data)
        {
            data.Name = "Composite Steel Shape(Type2)";

            data.AddParameter(MParameterInputType.Text, "SECTTYPE", "SECTTYPE", "SECTTYPE", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "COMPOSITE", "", "", null);
            data.AddParameter(MParameterInputType.Data, "vSIZE", "Girder Dimension", "Girder Dimension", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            data.AddParameter(MParameterInputType.Data, "SLAB_SHAPE", "Slab Dimension", "Slab Dimension", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // USE_SYM_CALC and SODSTIFF share the path "SECT_BEFORE\\SECT_I\\", whereas Type1
            // places its stiffener one level deeper under STIFFENER.
            data.AddParameter(MParameterInputType.Bool, "USE_SYM_CALC", "Symmetric Seciton Auto Calculation", "Symmetric Seciton Auto Calculation", "SECT_BEFORE\\SECT_I\\", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "", null);
            data.AddParameter(MParameterInputType.Data, "SODSTIFF", "Stiffener", "Stiffener", "SECT_BEFORE\\SECT_I\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);
            // SG, TOP and BOT are Fixed at 0, and their paths end in indices 0, 1 and 2 of vSIZE
            // under SECT_AFTER; they are the only inputs in this set that use SECT_AFTER.
            data.AddParameter(MParameterInputType.Number, "SG", "Sg", "Sg", "SECT_AFTER\\SECT_I\\vSIZE\\0", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "", null);
            data.AddParameter(MParameterInputType.Number, "TOP", "Top", "Top", "SECT_AFTER\\SECT_I\\vSIZE\\1", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "", null);
            data.AddParameter(MParameterInputType.Number, "BOT", "Bot", "Bot", "SECT_AFTER\\SECT_I\\vSIZE\\2", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "", null);
            // DISTANCE is an optional Data input with an empty path and no condition.
            data.AddParameter(MParameterInputType.Data, "DISTANCE", "Distance from Reference Line", "Distance from Reference Line", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);

            data.Output = new MParameter(
                    MParameterInputType.Data,
                    "CompositeSteelShapeType2",
                    "Composite Steel Shape(Type2)",
                    "Composite Steel Shape(Type2)",
                    "Composite Steel Shape(Type2)",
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
