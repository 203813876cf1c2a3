/*
 * Declares the inputs of a Grasshopper component that assembles a PSC 1- or 2-cell section.
 * SECTTYPE is fixed to PSC, and SHAPE takes its choices from the list path SECT\SHAPE_PSC_1CELL.
 * Four Data inputs take composite values: outer dimensions, inner dimensions, shear check and web
 * thickness for shear. The remaining inputs are switches and numbers mapped into SECT_BEFORE
 * paths. Many of them are declared Fixed with a preset false or 0, including every entry under the
 * \1 branch of the shear-check arrays, so the description lists them with set values.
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
    public class CreatePSCShape12CellComponent : Base.MComponentBase3
    {
        /// <summary>
        /// Hidden in the Civil exposure, like the two PSC dimension components.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.hidden;
        /// <summary>
        /// The GUID must not change, or existing definitions that use this component will no longer
        /// match it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("50534353-6861-7065-3132-43656C6C0000");
        public CreatePSCShape12CellComponent()
            : base("PSC Shape - 1,2Cell", "PSC Shape - 1,2Cell", "PSC Shape - 1,2Cell", "Norbevia", "Properties")
        {
        }
        protected override Bitmap Icon => Properties.Resources.ico24_properties_section_sectionproperties;

        /// <summary>
        /// Inputs are grouped as the banner comments show: section identity and composite inputs
        /// first, then the mesh option, then the per-direction shear-check arrays. Each entry's
        /// path and requirement come only from the arguments passed here.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            // set Component Name
            data.Name = "PSC Shape - 1,2Cell";

            /////////////////////////////// Set Up 0 : Section //////////////////////////////
            data.AddParameter(
                 MParameterInputType.Text,
                 "SECTTYPE",
                 "SectType",
                 "SectType",
                 "",
                 requireOption: RequireOptionEnum.Fixed,
                 value: "PSC"
                 );

            // The path is the SECT_BEFORE root itself. Choices come from SECT\SHAPE_PSC_1CELL,
            // whereas the Shape DB component lists its shapes under SECTION\.
            data.AddParameter(
                 MParameterInputType.Text,
                 "SHAPE",
                 "Shape",
                 "Shape",
                 "SECT_BEFORE\\",
                 listPath: "SECT\\SHAPE_PSC_1CELL");

            // OUTER_H and INNER_H are typed Data, the type that the outer- and inner-dimension
            // components declare as their output. Both have empty paths.
            data.AddParameter(
                 MParameterInputType.Data,
                 "OUTER_H",
                 "Outer-Dimension",
                 "Outer-Dimension",
                 "");

            data.AddParameter(
                 MParameterInputType.Data,
                 "INNER_H",
                 "Inner-Dimension",
                 "Inner-Dimension",
                 "");

            // SHEAR_CHECK and WEB_THICK_FOR_SHEAR are also Data inputs with empty paths.
            data.AddParameter(
                 MParameterInputType.Data,
                 "SHEAR_CHECK",
                 "Shear Check",
                 "Shear Check",
                 "");

            data.AddParameter(
                 MParameterInputType.Data,
                 "WEB_THICK_FOR_SHEAR",
                 "Web Thick. for Shear",
                 "Web Thick. for Shear",
                 "");

            // The torsion web-thickness switch for slot 0 defaults to false.
            data.AddParameter(
                 MParameterInputType.Bool,
                 "USE_WEB_THICK0",
                 "Web Thick. Check for Torsion",
                 "Web Thick. Check for Torsion",
                 "SECT_BEFORE\\USE_WEB_THICK\\0",
                 value: false);

            // WEB_THICK0 is conditioned on USE_WEB_THICK0=FALSE, the reverse of the =TRUE
            // conditions used elsewhere in these components. It is optional and defaults to 0.
            data.AddParameter(
                 MParameterInputType.Number,
                 "WEB_THICK0",
                 "Web Thick. Value for Torsion",
                 "Web Thick. Value for Torsion",
                 "SECT_BEFORE\\WEB_THICK\\0",
                 requireOption: RequireOptionEnum.Optional,
                 value: 0,
                 conditionals: "USE_WEB_THICK0=FALSE"
                 );

            // The slot 1 pair is Fixed at false and 0. It reuses the slot 0 display names, so only
            // the keys and paths tell the two apart.
            data.AddParameter(
                 MParameterInputType.Bool,
                 "USE_WEB_THICK1",
                 "Web Thick. Check for Torsion",
                 "Web Thick. Check for Torsion",
                 "SECT_BEFORE\\USE_WEB_THICK\\1",
                 requireOption: RequireOptionEnum.Fixed,
                 value: false
                 );

            data.AddParameter(
                 MParameterInputType.Number,
                 "WEB_THICK1",
                 "Web Thick. Value for Torsion",
                 "Web Thick. Value for Torsion",
                 "SECT_BEFORE\\WEB_THICK\\1",
                 requireOption: RequireOptionEnum.Fixed,
                 value: 0
                 );

            /////////////////////////////// Set Up 1 : Option //////////////////////////////
            data.AddParameter(
                 MParameterInputType.Bool,
                 "USE_USER_DEF_MESHSIZE",
                 "Mesh Size Calculation Option",
                 "Mesh Size Calculation Option",
                 "SECT_BEFORE\\",
                 requireOption: RequireOptionEnum.Optional,
                 value: false
                 );

            // MESHSIZE is the only input here with a null default. It is tied to
            // USE_USER_DEF_MESHSIZE=TRUE, and that switch defaults to false.
            data.AddParameter(
                 MParameterInputType.Number,
                 "MESHSIZE",
                 "Mesh Size",
                 "Mesh Size",
                 "SECT_BEFORE\\",
                 requireOption: RequireOptionEnum.Optional,
                 value: null,
                 conditionals: "USE_USER_DEF_MESHSIZE=TRUE"
                 );


            ///////////////////Set Up 2 : Shear Check Per Each Direction

            data.AddParameter(
                 MParameterInputType.Bool,
                 "USE_AUTO_SHEAR_CHECK0_2",
                 "Auto Shear Check Z1",
                 "Auto Shear Check Z1",
                 "SECT_BEFORE\\USE_AUTO_SHEAR_CHECK_POS\\1\\0",
                 requireOption: RequireOptionEnum.Fixed,
                 value: false
                 );

            // Every shear-check entry in this block is Fixed and addresses branch \1 of its array,
            // with slots 0–2 for Z1–Z3 or t1–t3. The _2 suffix is part of the key only and does
            // not match the branch index.
            data.AddParameter(
                 MParameterInputType.Bool,
                 "USE_AUTO_SHEAR_CHECK1_2",
                 "Auto Shear Check Z2",
                 "Auto Shear Check Z2",
                 "SECT_BEFORE\\USE_AUTO_SHEAR_CHECK_POS\\1\\1",
                 requireOption: RequireOptionEnum.Fixed,
                 value: false
                 );

            data.AddParameter(
                 MParameterInputType.Bool,
                 "USE_AUTO_SHEAR_CHECK2_2",
                 "Auto Shear Check Z3",
                 "Auto Shear Check Z3",
                 "SECT_BEFORE\\USE_AUTO_SHEAR_CHECK_POS\\1\\2",
                 requireOption: RequireOptionEnum.Fixed,
                 value: false
                 );


            ////////////////

            data.AddParameter(
                 MParameterInputType.Number,
                 "AUTO_SHEAR_CHECK0_2",
                 "Shear Check Z1",
                 "Shear Check Z1",
                 "SECT_BEFORE\\AUTO_SHEAR_CHECK_POS\\1\\0",
                 requireOption: RequireOptionEnum.Fixed,
                 value: 0
                 );

            // The Z shear-check values are fixed at 0 alongside their false switches.
            data.AddParameter(
                 MParameterInputType.Number,
                 "AUTO_SHEAR_CHECK1_2",
                 "Shear Check Z2",
                 "Shear Check Z2",
                 "SECT_BEFORE\\AUTO_SHEAR_CHECK_POS\\1\\1",
                 requireOption: RequireOptionEnum.Fixed,
                 value: 0
                 );

            data.AddParameter(
                 MParameterInputType.Number,
                 "AUTO_SHEAR_CHECK2_2",
                 "Shear Check Z3",
                 "Shear Check Z3",
                 "SECT_BEFORE\\AUTO_SHEAR_CHECK_POS\\1\\2",
                 requireOption: RequireOptionEnum.Fixed,
                 value: 0
                 );

            /////////////

            data.AddParameter(
                 MParameterInputType.Bool,
                 "USE_WEB_THICK_SHEAR0_2",
                 "Auto Web Thick. Shear t1",
                 "Auto Web Thick. Shear t1",
                 "SECT_BEFORE\\USE_WEB_THICK_SHEAR\\1\\0",
                 requireOption: RequireOptionEnum.Fixed,
                 value: false
                 );

            // The automatic web-thickness switches for t1–t3 are fixed at false.
            data.AddParameter(
                 MParameterInputType.Bool,
                 "USE_WEB_THICK_SHEAR1_2",
                 "Auto Web Thick. Shear t2",
                 "Auto Web Thick. Shear t2",
                 "SECT_BEFORE\\USE_WEB_THICK_SHEAR\\1\\1",
                 requireOption: RequireOptionEnum.Fixed,
                 value: false
                 );

            data.AddParameter(
                 MParameterInputType.Bool,
                 "USE_WEB_THICK_SHEAR2_2",
                 "Auto Web Thick. Shear t3",
                 "Auto Web Thick. Shear t3",
                 "SECT_BEFORE\\USE_WEB_THICK_SHEAR\\1\\2",
                 requireOption: RequireOptionEnum.Fixed,
                 value: false
                 );


            ///////

            data.AddParameter(
                 MParameterInputType.Number,
                 "WEB_THICK_SHEAR0_2",
                 "Web Thick. Shear t1",
                 "Web Thick. Shear t1",
                 "SECT_BEFORE\\WEB_THICK_SHEAR\\1\\0",
                 requireOption: RequireOptionEnum.Fixed,
                 value: 0
                 );

            // The web-thickness values for t1–t3 are fixed at 0.
            data.AddParameter(
                 MParameterInputType.Number,
                 "WEB_THICK_SHEAR1_2",
                 "Web Thick. Shear t2",
                 "Web Thick. Shear t2",
                 "SECT_BEFORE\\WEB_THICK_SHEAR\\1\\1",
                 requireOption: RequireOptionEnum.Fixed,
                 value: 0
                 );

            data.AddParameter(
                 MParameterInputType.Number,
                 "WEB_THICK_SHEAR2_2",
                 "Web Thick. Shear t3",
                 "Web Thick. Shear t3",
                 "SECT_BEFORE\\WEB_THICK_SHEAR\\1\\2",
                 requireOption: RequireOptionEnum.Fixed,
                 value: 0
                 );

            // A single Data output carries the assembled section.
            data.Output = new MParameter(MParameterInputType.Data, "PSCShape12Cell", "PSC Shape - 1,2Cell", "PSC Shape - 1,2Cell", "PSC Shape - 1,2Cell");
        }

    }
}
