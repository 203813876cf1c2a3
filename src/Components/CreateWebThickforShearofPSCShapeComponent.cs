/*
 * Declares a Grasshopper component that bundles shear web thickness settings for a PSC shape into
 * a Data output. Three Required bool inputs and three Optional number inputs pair by the last
 * index of their SECT_BEFORE paths, 0 to 2, matching the t1 to t3 labels. No APIKEY is set and
 * there is no AddUserParameter override.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateWebThickforShearofPSCShapeComponent : MComponentBase3
    {
        // Override properties
        public override GH_Exposure ExposureCivil => GH_Exposure.quinary;
        /// <summary>
        /// ExposureGen is hidden, which keeps the component off the Grasshopper toolbar in that
        /// case, while ExposureCivil shows it in the quinary section.
        /// </summary>
        public override GH_Exposure ExposureGen => GH_Exposure.hidden;
        /// <summary>
        /// Grasshopper matches saved definitions by ComponentGuid, so this literal must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("57656254-6869-636B-666F-725368656172");

        /// <summary>
        /// Name, nickname and description share one string; the last two arguments place the
        /// component in the Norbevia tab under Properties.
        /// </summary>
        public CreateWebThickforShearofPSCShapeComponent() : base(
            "Web Thick. for Shear of PSC Shape", 
            "Web Thick. for Shear of PSC Shape", 
            "Web Thick. for Shear of PSC Shape", 
            "Norbevia", 
            "Properties")
        {
        }

        protected override Bitmap Icon => Resources.ico24_properties_webthickforshearofpscshape;

        protected override void InitializeData(MData data)
        {
            // The bools pass false and the numbers pass 0 in the value slot. The middle path
            // segment, USE_WEB_THICK_SHEAR or WEB_THICK_SHEAR, separates the Auto flag from the
            // thickness value. The 0 before the final index is the same on all six paths.
            data.Name = "Web Thick. for Shear of PSC Shape";

            // SECT_BEFORE\USE_WEB_THICK_SHEAR\0\0
            data.AddParameter(
                MParameterInputType.Bool, 
                "USE_WEB_THICK_SHEAR0", 
                "Auto Web Thick. Shear t1", 
                "Auto Web Thick. Shear t1", 
                @"SECT_BEFORE\USE_WEB_THICK_SHEAR\0\0",
                GH_ParamAccess.item, 
                RequireOptionEnum.Required, 
                false);

            // SECT_BEFORE\USE_WEB_THICK_SHEAR\0\1
            data.AddParameter(
                MParameterInputType.Bool, 
                "USE_WEB_THICK_SHEAR1", 
                "Auto Web Thick. Shear t2", 
                "Auto Web Thick. Shear t2", 
                @"SECT_BEFORE\USE_WEB_THICK_SHEAR\0\1",
                GH_ParamAccess.item, 
                RequireOptionEnum.Required, 
                false);

            // SECT_BEFORE\USE_WEB_THICK_SHEAR\0\2
            data.AddParameter(
                MParameterInputType.Bool, 
                "USE_WEB_THICK_SHEAR2", 
                "Auto Web Thick. Shear t3", 
                "Auto Web Thick. Shear t3", 
                @"SECT_BEFORE\USE_WEB_THICK_SHEAR\0\2",
                GH_ParamAccess.item, 
                RequireOptionEnum.Required, 
                false);

            // SECT_BEFORE\WEB_THICK_SHEAR\0\0
            data.AddParameter(
                MParameterInputType.Number, 
                "WEB_THICK_SHEAR0", 
                "Web Thick. Shear t1", 
                "Web Thick. Shear t1", 
                @"SECT_BEFORE\WEB_THICK_SHEAR\0\0",
                GH_ParamAccess.item, 
                RequireOptionEnum.Optional, 
                0);

            // SECT_BEFORE\WEB_THICK_SHEAR\0\1
            data.AddParameter(
                MParameterInputType.Number, 
                "WEB_THICK_SHEAR1", 
                "Web Thick. Shear t2", 
                "Web Thick. Shear t2", 
                @"SECT_BEFORE\WEB_THICK_SHEAR\0\1",
                GH_ParamAccess.item, 
                RequireOptionEnum.Optional, 
                0);

            // SECT_BEFORE\WEB_THICK_SHEAR\0\2
            data.AddParameter(
                MParameterInputType.Number, 
                "WEB_THICK_SHEAR2", 
                "Web Thick. Shear t3", 
                "Web Thick. Shear t3", 
                @"SECT_BEFORE\WEB_THICK_SHEAR\0\2",
                GH_ParamAccess.item, 
                RequireOptionEnum.Optional, 
                0);

            // The output key WebThickforShearofPSCShape mirrors the class name, as each component
            // here does with its own output key.
            data.Output = new MParameter(
                MParameterInputType.Data, 
                "WebThickforShearofPSCShape", 
                "Web Thick. for Shear of PSC Shape", 
                "Web Thick. for Shear of PSC Shape", 
                "Web Thick. for Shear of PSC Shape");
        }
    }
}
