/*
 * Declares the inputs of a Grasshopper component that collects the outer dimensions of a PSC
 * section. HO heights go to slots 0–5 of SECT_BEFORE\SECT_I\vSIZE_PSC_A, BO widths go to slots 0–5
 * of vSIZE_PSC_B, and three JO flags go to slots 0–2 of SECT_BEFORE\JOINT. Conditional dimensions
 * name a JO key in their conditional string, so flags declared at the end gate parameters declared
 * before them. The Data output has the same type as the OUTER_H input of the PSC Shape - 1,2Cell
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
    public class CreateOuterDimensionofPSCShapeComponent : Base.MComponentBase3
    {
        /// <summary>
        /// Hidden in the Civil exposure. ExposureGen is left to the base class.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.hidden;
        /// <summary>
        /// The GUID must stay fixed so that saved Grasshopper definitions can find this component
        /// again.
        /// </summary>
        public override Guid ComponentGuid => new Guid("4F757465-7248-6569-6768-746F66505343");
        public CreateOuterDimensionofPSCShapeComponent()
            : base("Outer-Dimension of PSC Shape", "Outer-Dimension of PSC Shape", "Outer-Dimension of PSC Shape", "Norbevia", "Properties")
        {
        }
        protected override Bitmap Icon => Properties.Resources.ico24_properties_section_sectionproperties;

        protected override void InitializeData(MData data)
        {
            // set Component Name
            data.Name = "Outer-Dimension of PSC Shape";


            // Heights fill vSIZE_PSC_A from slot 0 upward.
            data.AddParameter(
                 MParameterInputType.Number,
                 "HO1",
                 "HO1",
                 "HO1",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\0");

            data.AddParameter(
                 MParameterInputType.Number,
                 "HO2",
                 "HO2",
                 "HO2",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\1");

            // HO2-1 is tied to JO1, which is stored at JOINT slot 0.
            data.AddParameter(
                 MParameterInputType.Number,
                 "HO2-1",
                 "HO2-1",
                 "HO2-1",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\2",
                 requireOption: RequireOptionEnum.Required,
                 conditionals: "JO1=TRUE");

            // HO2-2 is tied to JO2, which is stored at JOINT slot 1.
            data.AddParameter(
                 MParameterInputType.Number,
                 "HO2-2",
                 "HO2-2",
                 "HO2-2",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\3",
                 requireOption: RequireOptionEnum.Required,
                 conditionals: "JO2=TRUE");

            data.AddParameter(
                 MParameterInputType.Number,
                 "HO3",
                 "HO3",
                 "HO3",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\4");

            // HO3-1_ and the HO3-1 entry that follows both address vSIZE_PSC_A slot 5. This entry
            // is Fixed at 0 with an empty conditional, while the next is Required under JO3=TRUE.
            // The trailing underscore keeps the two keys distinct even though both show the name
            // HO3-1.
            data.AddParameter(
                 MParameterInputType.Number,
                 "HO3-1_",
                 "HO3-1",
                 "HO3-1",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\5",
                 requireOption: RequireOptionEnum.Fixed,
                 value: 0,
                 conditionals: ""
                 );

            // This entry is tied to JO3, which is stored at JOINT slot 2.
            data.AddParameter(
                 MParameterInputType.Number,
                 "HO3-1",
                 "HO3-1",
                 "HO3-1",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\5",
                 requireOption: RequireOptionEnum.Required,
                 conditionals: "JO3=TRUE"
                 );

            // Widths restart at slot 0 of vSIZE_PSC_B.
            data.AddParameter(
                 MParameterInputType.Number,
                 "BO1",
                 "BO1",
                 "BO1",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\0");

            // BO1-1 shares JO1 with HO2-1, so one flag switches a height and a width together.
            data.AddParameter(
                 MParameterInputType.Number,
                 "BO1-1",
                 "BO1-1",
                 "BO1-1",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\1",
                 requireOption: RequireOptionEnum.Required,
                 conditionals: "JO1=TRUE"
                 );

            // BO1-2 shares JO2 with HO2-2.
            data.AddParameter(
                 MParameterInputType.Number,
                 "BO1-2",
                 "BO1-2",
                 "BO1-2",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\2",
                 requireOption: RequireOptionEnum.Required,
                 conditionals: "JO2=TRUE"
                 );

            // BO2 takes slot 3 and carries no conditional.
            data.AddParameter(
                 MParameterInputType.Number,
                 "BO2",
                 "BO2",
                 "BO2",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\3");

            // BO2-1 shares JO3 with HO3-1.
            data.AddParameter(
                 MParameterInputType.Number,
                 "BO2-1",
                 "BO2-1",
                 "BO2-1",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\4",
                 requireOption: RequireOptionEnum.Required,
                 conditionals: "JO3=TRUE"
                 );

            // BO3 ends the width list at slot 5.
            data.AddParameter(
                 MParameterInputType.Number,
                 "BO3",
                 "BO3",
                 "BO3",
                 "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\5");

 
            // All three JO flags default to true, so the conditional dimensions above start out
            // active.
            data.AddParameter(
                 MParameterInputType.Bool,
                 "JO1",
                 "JO1",
                 "JO1",
                 "SECT_BEFORE\\JOINT\\0",
                 requireOption: RequireOptionEnum.Optional,
                 value: true);

            data.AddParameter(
                 MParameterInputType.Bool,
                 "JO2",
                 "JO2",
                 "JO2",
                 "SECT_BEFORE\\JOINT\\1",
                 requireOption: RequireOptionEnum.Optional,
                 value: true);

            data.AddParameter(
                 MParameterInputType.Bool,
                 "JO3",
                 "JO3",
                 "JO3",
                 "SECT_BEFORE\\JOINT\\2",
                 requireOption: RequireOptionEnum.Optional,
                 value: true);

            // The Data output has no path. It is the value passed on to a PSC shape input.
            data.Output = new MParameter(MParameterInputType.Data, "OuterDimensionofPSCShape", "Outer-Dimension of PSC Shape", "Outer-Dimension of PSC Shape", "Outer-Dimension of PSC Shape");
        }

    }
}
