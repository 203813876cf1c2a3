/*
 * Declares the inputs of a Grasshopper component that collects the inner dimensions of a PSC
 * section. Ten HI heights go to slots 0–9 of SECT_BEFORE\SECT_I\vSIZE_PSC_C, eight BI widths go to
 * slots 0–7 of vSIZE_PSC_D, and five JI flags go to slots 3–7 of SECT_BEFORE\JOINT. Several
 * dimensions are Required but carry a conditional string that names one JI key, so flags and
 * dimensions are linked only by matching key text. InitializeData fills the MData description and
 * nothing more. The Data output has the same type as the INNER_H input of the PSC Shape - 1,2Cell
 * component.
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
    /// <summary>
    /// Derives from Base.MComponentBase3 and overrides only metadata and InitializeData. The class
    /// holds no fields or state of its own.
    /// </summary>
    public class CreateInnerDimensionofPSCShapeComponent : Base.MComponentBase3
    {
        /// <summary>
        /// Hidden in the Civil exposure, so it does not appear on the toolbar there. ExposureGen is
        /// not overridden and keeps whatever the base class returns.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.hidden;
        /// <summary>
        /// Grasshopper identifies placed components by this GUID, so it must stay the same between
        /// builds. A new Guid object is built on each read, but it always holds the same value.
        /// </summary>
        public override Guid ComponentGuid => new Guid("496E6E65-7248-6569-6768-746F66505343");
        public CreateInnerDimensionofPSCShapeComponent()
            : base("Inner-Dimension of PSC Shape", "Inner-Dimension of PSC Shape", "Inner-Dimension of PSC Shape", "Norbevia", "Properties")
        {
        }
        protected override Bitmap Icon => Properties.Resources.ico24_properties_section_sectionproperties;

        /// <summary>
        /// Every path ends in an explicit slot index rather than one taken from declaration order.
        /// Adding or moving a parameter therefore does not shift the others, but two parameters
        /// given the same index address the same slot.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            // set Component Name
            data.Name = "Inner-Dimension of PSC Shape";

            data.AddParameter(
                 MParameterInputType.Number,
                 "HI1",
                 "HI1",
                 "HI1",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\0");

            data.AddParameter(
                 MParameterInputType.Number,
                 "HI2",
                 "HI2",
                 "HI2",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\1");

            // HI2-1 is tied to JI1, the first inner joint flag, which is stored at JOINT slot 3.
            data.AddParameter(
                 MParameterInputType.Number,
                 "HI2-1",
                 "HI2-1",
                 "HI2-1",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\2",
                 requireOption: RequireOptionEnum.Required,
                 conditionals: "JI1=TRUE");

            // HI2-2 is tied to JI2, which is stored at JOINT slot 4.
            data.AddParameter(
                 MParameterInputType.Number,
                 "HI2-2",
                 "HI2-2",
                 "HI2-2",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\3",
                 requireOption: RequireOptionEnum.Required,
                 conditionals: "JI2=TRUE");

            data.AddParameter(
                 MParameterInputType.Number,
                 "HI3",
                 "HI3",
                 "HI3",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\4");

            // HI3-1 is tied to JI3, which is stored at JOINT slot 5.
            data.AddParameter(
                 MParameterInputType.Number,
                 "HI3-1",
                 "HI3-1",
                 "HI3-1",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\5",
                 requireOption: RequireOptionEnum.Required,
                 conditionals: "JI3=TRUE");

            data.AddParameter(
                 MParameterInputType.Number,
                 "HI4",
                 "HI4",
                 "HI4",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\6");

            // HI4-1 pairs with JI5 and HI4-2 pairs with JI4. BI3-1 and BI3-2 use the same crossed
            // pairing, so if either pair's flag changes, keep the two pairs in step.
            data.AddParameter(
                 MParameterInputType.Number,
                 "HI4-1",
                 "HI4-1",
                 "HI4-1",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\7",
                 requireOption: RequireOptionEnum.Required,
                 conditionals: "JI5=TRUE"
                 );

            data.AddParameter(
                 MParameterInputType.Number,
                 "HI4-2",
                 "HI4-2",
                 "HI4-2",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\8",
                 requireOption: RequireOptionEnum.Required,
                 conditionals: "JI4=TRUE"
                 );

            // HI5 ends the height list at slot 9, the last of the ten vSIZE_PSC_C slots written
            // here.
            data.AddParameter(
                 MParameterInputType.Number,
                 "HI5",
                 "HI5",
                 "HI5",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\9");


            // Widths restart at slot 0 of a separate array, vSIZE_PSC_D. There is no plain BI2
            // entry, so slot 3 goes to BI2-1.
            data.AddParameter(
                 MParameterInputType.Number,
                 "BI1",
                 "BI1",
                 "BI1",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\0");

            // BI1-1 shares JI1 with HI2-1, so one flag switches a height and a width together.
            data.AddParameter(
                 MParameterInputType.Number,
                 "BI1-1",
                 "BI1-1",
                 "BI1-1",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\1",
                 requireOption: RequireOptionEnum.Required,
                 conditionals: "JI1=TRUE");

            // BI1-2 shares JI2 with HI2-2.
            data.AddParameter(
                 MParameterInputType.Number,
                 "BI1-2",
                 "BI1-2",
                 "BI1-2",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\2",
                 requireOption: RequireOptionEnum.Required,
                 conditionals: "JI2=TRUE");

            // BI2-1 shares JI3 with HI3-1.
            data.AddParameter(
                 MParameterInputType.Number,
                 "BI2-1",
                 "BI2-1",
                 "BI2-1",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\3",
                 requireOption: RequireOptionEnum.Required,
                 conditionals: "JI3=TRUE");

            // BI3 carries no conditional and is required whatever the flags say.
            data.AddParameter(
                 MParameterInputType.Number,
                 "BI3",
                 "BI3",
                 "BI3",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\4");

            data.AddParameter(
                 MParameterInputType.Number,
                 "BI3-1",
                 "BI3-1",
                 "BI3-1",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\5",
                 requireOption: RequireOptionEnum.Required,
                 conditionals: "JI5=TRUE");

            data.AddParameter(
                 MParameterInputType.Number,
                 "BI3-2",
                 "BI3-2",
                 "BI3-2",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\6",
                 requireOption: RequireOptionEnum.Required,
                 conditionals: "JI4=TRUE");



            // 2Cell Only
            data.AddParameter(
                 MParameterInputType.Number,
                 "BI4",
                 "BI4(2CELL only)",
                 "BI4(2CELL only)",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\7",
                 requireOption: RequireOptionEnum.Optional);


            // All five JI flags default to true, so each conditional dimension above is active
            // unless its flag is set false. They take JOINT slots 3–7, after slots 0–2, which hold
            // JO1–JO3 in the outer-dimension component.
            data.AddParameter(
                 MParameterInputType.Bool,
                 "JI1",
                 "JI1",
                 "JI1",
                 "SECT_BEFORE\\JOINT\\3",
                 requireOption: RequireOptionEnum.Optional,
                 value: true);

            data.AddParameter(
                 MParameterInputType.Bool,
                 "JI2",
                 "JI2",
                 "JI2",
                 "SECT_BEFORE\\JOINT\\4",
                 requireOption: RequireOptionEnum.Optional,
                 value: true);

            data.AddParameter(
                 MParameterInputType.Bool,
                 "JI3",
                 "JI3",
                 "JI3",
                 "SECT_BEFORE\\JOINT\\5",
                 requireOption: RequireOptionEnum.Optional,
                 value: true);

            data.AddParameter(
                 MParameterInputType.Bool,
                 "JI4",
                 "JI4",
                 "JI4",
                 "SECT_BEFORE\\JOINT\\6",
                 requireOption: RequireOptionEnum.Optional,
                 value: true);

            data.AddParameter(
                 MParameterInputType.Bool,
                 "JI5",
                 "JI5",
                 "JI5",
                 "SECT_BEFORE\\JOINT\\7",
                 requireOption: RequireOptionEnum.Optional,
                 value: true);

            // The Data output has no path. It is the composite value this component hands on to
            // downstream inputs.
            data.Output = new MParameter(MParameterInputType.Data, "InnerDimensionofPSCShape", "Inner-Dimension of PSC Shape", "Inner-Dimension of PSC Shape", "Inner-Dimension of PSC Shape");
        }


    }
}
