/*
 * Declares a Grasshopper component that packs three flag/number pairs, labelled Z1 to Z3, into one
 * Data output. Each pair shares an index: flags go under
 * "SECT_BEFORE\\USE_AUTO_SHEAR_CHECK_POS\\0\\n" and numbers under
 * "SECT_BEFORE\\AUTO_SHEAR_CHECK_POS\\0\\n", with n = 0, 1, 2 for Z1, Z2, Z3. All flags default to
 * false and all numbers to 0.
 */
using System;
using System.Drawing;
using GrasshopperNorbeviaLink.Base;
using Grasshopper.Kernel;
using Grasshopper.GUI.Canvas;


namespace GrasshopperNorbeviaLink.Components
{
    public class CreateShearCheckofPSCShapeComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.quinary;
        /// <summary>
        /// GH_Exposure.hidden keeps the component off the toolbar under ExposureGen, while
        /// ExposureCivil lists it in the quinary group.
        /// </summary>
        public override GH_Exposure ExposureGen => GH_Exposure.hidden;

        public override Guid ComponentGuid => new Guid("53686561-7243-6865-636B-6F6650534353");

        public CreateShearCheckofPSCShapeComponent()
          : base("Shear Check of PSC Shape", "Shear Check of PSC Shape", "Shear Check of PSC Shape", "Norbevia", "Properties")
        {
            
        }


        protected override Bitmap Icon => Properties.Resources.ico24_properties_shearcheckofpscshape;

        protected override void InitializeData(MData data)
        {

            data.Name = "Shear Check of PSC Shape";
            data.AddParameter(
                 MParameterInputType.Bool, "USE_AUTO_SHEAR_CHECK0", "Auto Shear Check Z1",
                 "Auto Shear Check Z1", "SECT_BEFORE\\USE_AUTO_SHEAR_CHECK_POS\\0\\0",
                 GH_ParamAccess.item, RequireOptionEnum.Required,
                  false
            );

            // Z2 is set up differently from Z1 and Z3: both its flag and its number are Fixed
            // rather than Required or Optional, so the three pairs are not interchangeable.
            data.AddParameter(
                MParameterInputType.Bool, "USE_AUTO_SHEAR_CHECK1", "Auto Shear Check Z2",
                "Auto Shear Check Z2", "SECT_BEFORE\\USE_AUTO_SHEAR_CHECK_POS\\0\\1",
                GH_ParamAccess.item, RequireOptionEnum.Fixed,
                 false
            );

            data.AddParameter(
                MParameterInputType.Bool, "USE_AUTO_SHEAR_CHECK2", "Auto Shear Check Z3",
                "Auto Shear Check Z3", "SECT_BEFORE\\USE_AUTO_SHEAR_CHECK_POS\\0\\2",
                GH_ParamAccess.item, RequireOptionEnum.Required,
                 false
            );

            // Each number's path is its flag's path with the USE_ prefix dropped, so index 0 here
            // pairs with USE_AUTO_SHEAR_CHECK0 above; keep the two final segments equal when
            // adding or moving a pair.
            data.AddParameter(
                  MParameterInputType.Number, "AUTO_SHEAR_CHECK0", "Shear Check Z1",
                  "Shear Check Z1", "SECT_BEFORE\\AUTO_SHEAR_CHECK_POS\\0\\0",
                  GH_ParamAccess.item, RequireOptionEnum.Optional,
                  0
            );

            data.AddParameter(
                MParameterInputType.Number, "AUTO_SHEAR_CHECK1", "Shear Check Z2",
                "Shear Check Z2", "SECT_BEFORE\\AUTO_SHEAR_CHECK_POS\\0\\1",
                GH_ParamAccess.item, RequireOptionEnum.Fixed,
                 0
            );

            data.AddParameter(
                MParameterInputType.Number, "AUTO_SHEAR_CHECK2", "Shear Check Z3",
                "Shear Check Z3", "SECT_BEFORE\\AUTO_SHEAR_CHECK_POS\\0\\2",
                GH_ParamAccess.item, RequireOptionEnum.Optional,
                 0
            );

          
            // One Data item holds all six values.
            data.Output = new MParameter(MParameterInputType.Data, "ShearCheckofPSCShape", "Shear Check of PSC Shape",
                   "Shear Check of PSC Shape", "Shear Check of PSC Shape", GH_ParamAccess.item, RequireOptionEnum.Required);
           

        }
       
    }
}
