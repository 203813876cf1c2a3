/*
 * Defines a Grasshopper component whose inputs are the dimensions of a PSC section and whose
 * single output is one data item named PSCDimension. InitializeData fills the MData it is given
 * with a text selector, number inputs and Bool2 flag inputs. Each input carries a
 * backslash-separated slot path under SECT_BEFORE and a condition text naming a Dimension_Position
 * value of OBD, IBD or NBD. The slot paths fall into five lists: vSIZE_PSC_A to vSIZE_PSC_D, each
 * indexed from 0, and JOINT. Within a list, number inputs take consecutive indices in call order.
 * The class has no solving code of its own, so all behaviour beyond these declarations comes from
 * MComponentBase3 and the MData it fills.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GrasshopperNorbeviaLink.Base;
using System;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Holds no fields. It overrides two exposure values, the GUID, the icon and InitializeData, so
    /// instances differ only in what the base class keeps.
    /// </summary>
    public class CreatePSCDimensionComponent : MComponentBase3
    {
        /// <summary>
        /// GH_Exposure.quinary is Grasshopper's fifth exposure group, so wherever this value is
        /// applied the component sits in the fifth block of its ribbon panel.
        /// </summary>
        public override GH_Exposure ExposureCivil
        {
            get { return GH_Exposure.quinary; }
        }
        /// <summary>
        /// GH_Exposure.hidden keeps the component off the ribbon panels wherever this value is the
        /// one applied, while ExposureCivil still lists it.
        /// </summary>
        public override GH_Exposure ExposureGen
        {
            get { return GH_Exposure.hidden; }
        }

        public override Guid ComponentGuid
        {
            get
            {
                // Grasshopper matches components in saved definitions by this GUID. It must stay
                // fixed and distinct from every other component's, or files that already hold this
                // component can no longer find it.
                return new Guid("822C70C2-1E62-4D21-884D-0DA0470FCE38");
            }
        }

        /// <summary>
        /// The five strings follow Grasshopper's own component constructor order: name, nickname,
        /// description, category, subcategory. The first three are the same label, and the last
        /// places the component in a Properties subcategory.
        /// </summary>
        public CreatePSCDimensionComponent()
            : base("PSC Dimension", "PSC Dimension", "PSC Dimension", "Norbevia", "Properties")
        {
        }

        /// <summary>
        /// Properties.Resources is the generated resource class, so a missing or renamed resource
        /// breaks the build rather than failing at run time.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_properties_pscdimension;

        /// <summary>
        /// Fills data in place and returns nothing: first the name, then every input in call order,
        /// and last the single output. Each AddParameter call passes, in order, the input type,
        /// name, nickname, description, slot path, access, requirement option, default value, two
        /// further texts and a trailing null. All inputs use GH_ParamAccess.item, so each receives
        /// one value per solve iteration. No loop or lookup builds the slot indices: each one is
        /// typed by hand, so any inserted, moved or removed entry means renumbering by hand.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            // The selector input that follows is the only Text input and the only Required one,
            // and its default is null. Its slot path is empty, and it is the only call whose first
            // extra text is not empty: it holds SECT\\DemensionPosition, spelled as written. The
            // condition texts of later inputs refer to it by the name Dimension_Position.
            data.Name = "PSC Dimension";

            // 输入参数及包含的对应表达式
            data.AddParameter(MParameterInputType.Text, "Dimension_Position", "Dimension Position", "Dimension Position", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "SECT\\DemensionPosition", "", null);
            // JOLAST is the only input with RequireOptionEnum.Fixed and the only one whose
            // condition text is empty. Its default is false.
            data.AddParameter(MParameterInputType.Bool2, "JOLAST", "JOLAST", "JOLAST", "SECT_BEFORE\\JOINT\\19", GH_ParamAccess.item, RequireOptionEnum.Fixed, false, "", "", null);
            // From here to BO11 the numbers belong to the OBD position. The H entries fill
            // vSIZE_PSC_A indices 0 to 9, and the B entries fill vSIZE_PSC_B indices 0 to 14, each
            // dash-suffixed entry taking the index right after its parent. For example, HO3 lands
            // on A\\5 because HO1, HO1-1, HO2, HO2-1 and HO2-2 already hold 0 to 4. Inserting an
            // entry therefore shifts every later index in that list.
            data.AddParameter(MParameterInputType.Number, "HO1", "HO1", "HO1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=OBD", null);
            // HO1-1 is the only dash-suffixed OBD or IBD number whose default is null rather than
            // 0. Its condition adds the J(LR)1 flag, written with the same parentheses as that
            // input's name further down.
            data.AddParameter(MParameterInputType.Number, "HO1-1", "HO1-1", "HO1-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=OBD, J(LR)1=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "HO2", "HO2", "HO2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\2", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=OBD", null);
            // Condition clauses are joined by commas and semicolons, as here, where the text names
            // the OBD position, JO1 and JO. These names are plain string literals, so renaming JO1
            // or JO where they are declared leaves this text unchanged.
            data.AddParameter(MParameterInputType.Number, "HO2-1", "HO2-1", "HO2-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\3", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=OBD , JO1=TRUE ; JO=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "HO2-2", "HO2-2", "HO2-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\4", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=OBD , JO2=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "HO3", "HO3", "HO3", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\5", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=OBD", null);
            data.AddParameter(MParameterInputType.Number, "HO3-1", "HO3-1", "HO3-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\6", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=OBD ,JO3=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "HO4", "HO4", "HO4", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\7", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=OBD", null);
            data.AddParameter(MParameterInputType.Number, "HO5", "HO5", "HO5", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\8", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=OBD", null);
            data.AddParameter(MParameterInputType.Number, "HO6", "HO6", "HO6", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\9", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=OBD", null);
            // BO entries start vSIZE_PSC_B at index 0. BO1-1 and BO1-2 take 1 and 2, so BO2 lands
            // on 3 and BO3 on 6, after BO2's two suffixed entries at 4 and 5. The run ends with
            // BO11 on index 14.
            data.AddParameter(MParameterInputType.Number, "BO1", "BO1", "BO1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=OBD", null);
            data.AddParameter(MParameterInputType.Number, "BO1-1", "BO1-1", "BO1-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=OBD , JO1=TRUE ; JO=TRUE ; J(LR)1=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "BO1-2", "BO1-2", "BO1-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\2", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=OBD , JO2=True", null);
            data.AddParameter(MParameterInputType.Number, "BO2", "BO2", "BO2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\3", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=OBD", null);
            data.AddParameter(MParameterInputType.Number, "BO2-1", "BO2-1", "BO2-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\4", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=OBD ,JO3=TRUE; JO1=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "BO2-2", "BO2-2", "BO2-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\5", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=OBD ,JO2=True", null);
            data.AddParameter(MParameterInputType.Number, "BO3", "BO3", "BO3", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\6", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=OBD", null);
            data.AddParameter(MParameterInputType.Number, "BO4", "BO4", "BO4", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\7", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=OBD", null);
            data.AddParameter(MParameterInputType.Number, "BO5", "BO5", "BO5", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\8", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=OBD", null);
            data.AddParameter(MParameterInputType.Number, "BO6", "BO6", "BO6", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\9", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=OBD", null);
            data.AddParameter(MParameterInputType.Number, "BO7", "BO7", "BO7", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\10", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=OBD", null);
            data.AddParameter(MParameterInputType.Number, "BO8", "BO8", "BO8", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\11", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=OBD", null);
            data.AddParameter(MParameterInputType.Number, "BO9", "BO9", "BO9", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\12", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=OBD", null);
            data.AddParameter(MParameterInputType.Number, "BO10", "BO10", "BO10", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\13", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=OBD", null);
            data.AddParameter(MParameterInputType.Number, "BO11", "BO11", "BO11", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\14", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=OBD", null);
            // The three OBD flags take JOINT indices 0 to 2 and default to false. The OBD number
            // conditions above refer to them by these exact names.
            data.AddParameter(MParameterInputType.Bool2, "JO1", "JO1", "JO1", "SECT_BEFORE\\JOINT\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "Dimension_Position=OBD", null);
            data.AddParameter(MParameterInputType.Bool2, "JO2", "JO2", "JO2", "SECT_BEFORE\\JOINT\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "Dimension_Position=OBD", null);
            data.AddParameter(MParameterInputType.Bool2, "JO3", "JO3", "JO3", "SECT_BEFORE\\JOINT\\2", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "Dimension_Position=OBD", null);
            // IBD numbers begin here, with the HI entries filling vSIZE_PSC_C indices 0 to 21. HI6
            // has three suffixed entries at 11, 13 and 13's neighbours, so HI7 moves to 14 and
            // HI10, the last, ends on 21. In this block every suffixed entry defaults to 0 and
            // every plain entry to null.
            data.AddParameter(MParameterInputType.Number, "HI1", "HI1", "HI1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=IBD", null);
            data.AddParameter(MParameterInputType.Number, "HI2", "HI2", "HI2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=IBD", null);
            // The Jl names in this and later conditions use a lower-case l, matching the flag
            // inputs declared further down.
            data.AddParameter(MParameterInputType.Number, "HI2-1", "HI2-1", "HI2-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\2", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=IBD , Jl1=TRUE ; Jl=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "HI2-2", "HI2-2", "HI2-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\3", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=IBD , Jl2=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "HI3", "HI3", "HI3", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\4", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=IBD", null);
            data.AddParameter(MParameterInputType.Number, "HI3-1", "HI3-1", "HI3-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\5", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=IBD , Jl3=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "HI4", "HI4", "HI4", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\6", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=IBD", null);
            data.AddParameter(MParameterInputType.Number, "HI4-1", "HI4-1", "HI4-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\7", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=IBD , Jl5=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "HI4-2", "HI4-2", "HI4-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\8", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=IBD , Jl4=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "HI5", "HI5", "HI5", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\9", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=IBD", null);
            data.AddParameter(MParameterInputType.Number, "HI6", "HI6", "HI6", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\10", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=IBD", null);
            data.AddParameter(MParameterInputType.Number, "HI6-1", "HI6-1", "HI6-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\11", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=IBD , Jl5=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "HI6-2", "HI6-2", "HI6-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\12", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=IBD , Jl6=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "HI6-3", "HI6-3", "HI6-3", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\13", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=IBD , Jl7=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "HI7", "HI7", "HI7", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\14", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=IBD", null);
            data.AddParameter(MParameterInputType.Number, "HI8", "HI8", "HI8", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\15", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=IBD", null);
            data.AddParameter(MParameterInputType.Number, "HI8-1", "HI8-1", "HI8-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\16", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=IBD , Jl10=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "HI8-2", "HI8-2", "HI8-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\17", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=IBD , Jl11=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "HI9", "HI9", "HI9", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\18", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=IBD", null);
            data.AddParameter(MParameterInputType.Number, "HI9-1", "HI9-1", "HI9-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\19", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=IBD , Jl8=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "HI9-2", "HI9-2", "HI9-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\20", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=IBD , Jl9=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "HI10", "HI10", "HI10", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\21", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=IBD", null);
            // BI entries fill vSIZE_PSC_D from 0. BI3 has three suffixed entries at 6, 7 and 8, so
            // BI4 starts at 9, and BI8 ends the BI run at 19.
            data.AddParameter(MParameterInputType.Number, "BI1", "BI1", "BI1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=IBD", null);
            data.AddParameter(MParameterInputType.Number, "BI1-1", "BI1-1", "BI1-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=IBD , Jl1=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "BI1-2", "BI1-2", "BI1-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\2", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=IBD , Jl2=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "BI2", "BI2", "BI2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\3", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=IBD", null);
            data.AddParameter(MParameterInputType.Number, "BI2-1", "BI2-1", "BI2-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\4", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=IBD , Jl3=TRUE ; Jl=TRUE  ", null);
            data.AddParameter(MParameterInputType.Number, "BI3", "BI3", "BI3", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\5", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=IBD", null);
            data.AddParameter(MParameterInputType.Number, "BI3-1", "BI3-1", "BI3-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\6", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=IBD , Jl5=TRUE ", null);
            // This condition joins two flag clauses with a semicolon and no space; the spacing
            // around separators varies from call to call in this method.
            data.AddParameter(MParameterInputType.Number, "BI3-2", "BI3-2", "BI3-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\7", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=IBD , Jl4=TRUE ;Jl6=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "BI3-3", "BI3-3", "BI3-3", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\8", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=IBD , Jl7=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "BI4", "BI4", "BI4", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\9", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=IBD", null);
            data.AddParameter(MParameterInputType.Number, "BI4-1", "BI4-1", "BI4-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\10", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=IBD , Jl3=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "BI4-2", "BI4-2", "BI4-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\11", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=IBD , Jl4=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "BI5", "BI5", "BI5", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\12", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=IBD", null);
            data.AddParameter(MParameterInputType.Number, "BI6", "BI6", "BI6", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\13", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=IBD", null);
            data.AddParameter(MParameterInputType.Number, "BI6-1", "BI6-1", "BI6-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\14", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=IBD , Jl10=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "BI6-2", "BI6-2", "BI6-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\15", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=IBD , Jl11=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "BI7", "BI7", "BI7", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\16", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=IBD", null);
            data.AddParameter(MParameterInputType.Number, "BI7-1", "BI7-1", "BI7-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\17", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=IBD , Jl8=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "BI7-2", "BI7-2", "BI7-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\18", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Dimension_Position=IBD , Jl9=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "BI8", "BI8", "BI8", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\19", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=IBD", null);
            // R1 and R2 close the D list at 20 and 21. They are the only numbers whose condition
            // names the R flag, and unlike the suffixed IBD entries before them they default to
            // null.
            data.AddParameter(MParameterInputType.Number, "R1", "R1", "R1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\20", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=IBD, R=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "R2", "R2", "R2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\21", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=IBD, R=TRUE", null);
            // The NBD numbers reuse the A and B lists of the OBD block. H1 to H(L,R)5 take A
            // indices 0 to 12, and B(L,R)1 to B(L,R)4-2 take B indices 0 to 11, so an OBD input
            // and an NBD input can hold the same path: HO1 and H1 are both A\\0. An index change
            // in either block has to be checked against the other.
            data.AddParameter(MParameterInputType.Number, "H1", "H1", "H1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=NBD , J1=TRUE ; H=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "H2", "H2", "H2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=OBD, H=TRUE", null);
            // H(L,R)1 is A\\2 because H1 and H2 hold 0 and 1. The names keep their parentheses and
            // comma exactly as written.
            data.AddParameter(MParameterInputType.Number, "H(L,R)1", "H(L,R)1", "H(L,R)1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\2", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=NBD", null);
            data.AddParameter(MParameterInputType.Number, "H(L,R)2", "H(L,R)2", "H(L,R)2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\3", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=NBD", null);
            // In the NBD block every number, suffixed or not, defaults to null, unlike the OBD and
            // IBD blocks, where suffixed entries mostly default to 0.
            data.AddParameter(MParameterInputType.Number, "H(L,R)2-1", "H(L,R)2-1", "H(L,R)2-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\4", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=NBD, Jl1=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "H(L,R)2-2", "H(L,R)2-2", "H(L,R)2-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\5", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=NBD, Jl2=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "H(L,R)3", "H(L,R)3", "H(L,R)3", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\6", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=NBD", null);
            data.AddParameter(MParameterInputType.Number, "H(L,R)3-1", "H(L,R)3-1", "H(L,R)3-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\7", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=NBD, Jl3=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "H(L,R)3-2", "H(L,R)3-2", "H(L,R)3-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\8", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=NBD, Jl4=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "H(L,R)4", "H(L,R)4", "H(L,R)4", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\9", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=NBD", null);
            data.AddParameter(MParameterInputType.Number, "H(L,R)4-1", "H(L,R)4-1", "H(L,R)4-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\10", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=NBD, Jl4=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "H(L,R)4-2", "H(L,R)4-2", "H(L,R)4-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\11", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=NBD, Jl3=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "H(L,R)5", "H(L,R)5", "H(L,R)5", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\12", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=NBD", null);
            // B(L,R) entries refill vSIZE_PSC_B from 0, each parent followed by its -1 and -2
            // entries, so B(L,R)4 sits at 9 and B(L,R)4-2 at 11. Their conditions name only Jl1 to
            // Jl4.
            data.AddParameter(MParameterInputType.Number, "B(L,R)1", "B(L,R)1", "B(L,R)1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=NBD", null);
            data.AddParameter(MParameterInputType.Number, "B(L,R)1-1", "B(L,R)1-1", "B(L,R)1-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=NBD, Jl1=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "B(L,R)1-2", "B(L,R)1-2", "B(L,R)1-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\2", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=NBD, Jl2=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "B(L,R)2", "B(L,R)2", "B(L,R)2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\3", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=NBD", null);
            data.AddParameter(MParameterInputType.Number, "B(L,R)2-1", "B(L,R)2-1", "B(L,R)2-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\4", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=NBD, Jl3=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "B(L,R)2-2", "B(L,R)2-2", "B(L,R)2-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\5", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=NBD, Jl4=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "B(L,R)3", "B(L,R)3", "B(L,R)3", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\6", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=NBD", null);
            data.AddParameter(MParameterInputType.Number, "B(L,R)3-1", "B(L,R)3-1", "B(L,R)3-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\7", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=NBD, Jl1=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "B(L,R)3-2", "B(L,R)3-2", "B(L,R)3-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\8", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=NBD, Jl2=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "B(L,R)4", "B(L,R)4", "B(L,R)4", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\9", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=NBD", null);
            data.AddParameter(MParameterInputType.Number, "B(L,R)4-1", "B(L,R)4-1", "B(L,R)4-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\10", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=NBD, Jl4=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "B(L,R)4-2", "B(L,R)4-2", "B(L,R)4-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\11", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Dimension_Position=NBD, Jl3=TRUE", null);
            // Jl1 to Jl4, together with J1 below, are the flags whose condition lists two
            // positions as IBD|NBD. IBD and NBD number conditions both name them. They take JOINT
            // indices 3 to 6.
            data.AddParameter(MParameterInputType.Bool2, "Jl1", "Jl1", "Jl1", "SECT_BEFORE\\JOINT\\3", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "Dimension_Position=IBD|NBD", null);
            data.AddParameter(MParameterInputType.Bool2, "Jl2", "Jl2", "Jl2", "SECT_BEFORE\\JOINT\\4", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "Dimension_Position=IBD|NBD", null);
            data.AddParameter(MParameterInputType.Bool2, "Jl3", "Jl3", "Jl3", "SECT_BEFORE\\JOINT\\5", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "Dimension_Position=IBD|NBD", null);
            data.AddParameter(MParameterInputType.Bool2, "Jl4", "Jl4", "Jl4", "SECT_BEFORE\\JOINT\\6", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "Dimension_Position=IBD|NBD", null);
            // From Jl5 the flags are IBD only, running up to Jl11 at JOINT 13. Only IBD number
            // conditions name them.
            data.AddParameter(MParameterInputType.Bool2, "Jl5", "Jl5", "Jl5", "SECT_BEFORE\\JOINT\\7", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "Dimension_Position=IBD", null);
            data.AddParameter(MParameterInputType.Bool2, "Jl6", "Jl6", "Jl6", "SECT_BEFORE\\JOINT\\8", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "Dimension_Position=IBD", null);
            data.AddParameter(MParameterInputType.Bool2, "Jl7", "Jl7", "Jl7", "SECT_BEFORE\\JOINT\\9", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "Dimension_Position=IBD", null);
            data.AddParameter(MParameterInputType.Bool2, "Jl8", "Jl8", "Jl8", "SECT_BEFORE\\JOINT\\10", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "Dimension_Position=IBD", null);
            data.AddParameter(MParameterInputType.Bool2, "Jl9", "Jl9", "Jl9", "SECT_BEFORE\\JOINT\\11", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "Dimension_Position=IBD", null);
            data.AddParameter(MParameterInputType.Bool2, "Jl10", "Jl10", "Jl10", "SECT_BEFORE\\JOINT\\12", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "Dimension_Position=IBD", null);
            data.AddParameter(MParameterInputType.Bool2, "Jl11", "Jl11", "Jl11", "SECT_BEFORE\\JOINT\\13", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "Dimension_Position=IBD", null);
            // Jl, at JOINT 14, appears as the clause after the semicolon in the HI2-1 and BI2-1
            // conditions.
            data.AddParameter(MParameterInputType.Bool2, "Jl", "Jl", "Jl", "SECT_BEFORE\\JOINT\\14", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "Dimension_Position=IBD", null);
            // H, at JOINT 15, is declared for OBD and is named in the conditions of H1 and H2.
            data.AddParameter(MParameterInputType.Bool2, "H", "H", "H", "SECT_BEFORE\\JOINT\\15", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "Dimension_Position=OBD", null);
            // R, at JOINT 16, is the flag named by the R1 and R2 conditions at the end of the D
            // list.
            data.AddParameter(MParameterInputType.Bool2, "R", "R", "R", "SECT_BEFORE\\JOINT\\16", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "Dimension_Position=IBD", null);
            // J(LR)1, at JOINT 17, is named by the HO1-1 and BO1-1 conditions. Renaming it here
            // would leave those texts unchanged.
            data.AddParameter(MParameterInputType.Bool2, "J(LR)1", "J(LR)1", "J(LR)1", "SECT_BEFORE\\JOINT\\17", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "Dimension_Position=OBD", null);
            // J1, at JOINT 18, is named only by the H1 condition, as the first clause after its
            // position clause.
            data.AddParameter(MParameterInputType.Bool2, "J1", "J1", "J1", "SECT_BEFORE\\JOINT\\18", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "Dimension_Position=IBD|NBD", null);
            // JO is the last input registered. It is named by the HO2-1 and BO1-1 conditions.
            // After it, data.Output is set to a single required item-access MParameter of type
            // Data, so the component has exactly one output.
            data.AddParameter(MParameterInputType.Bool2, "JO", "JO", "JO", "SECT_BEFORE\\JOINT\\19", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "Dimension_Position=OBD", null);

            // 输出参数
            data.Output = new MParameter(MParameterInputType.Data, "PSCDimension", "PSC Dimension", "PSC Dimension", "PSC Dimension", GH_ParamAccess.item, RequireOptionEnum.Required, null);
        }
    }
}
