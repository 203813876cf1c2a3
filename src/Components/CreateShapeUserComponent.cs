/*
 * Builds a Grasshopper component that collects the dimensions of a user-defined cross-section and
 * exposes them as one Shape User data output. All of its behaviour sits in InitializeData, which
 * names the MData, registers two Fixed inputs and a required Shape selector, then adds one group
 * of numeric inputs per shape, and finally sets a single Data output. Each group's inputs write
 * into the same numbered slots under SECT_BEFORE\SECT_I\vSIZE and end with a SHAPE=... string
 * naming the shape the group belongs to. Because every group restarts at slot 0, a slot number
 * only identifies a dimension when read together with that SHAPE value. The class keeps no fields
 * and holds no state between calls.
 */
using System;
using GrasshopperNorbeviaLink.Base;
using Grasshopper.Kernel;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Derives from MComponentBase3 and only overrides metadata plus the InitializeData hook. It
    /// adds no fields, events or solve logic of its own, so everything the user sees comes from the
    /// MData built below.
    /// </summary>
    public class CreateShapeUserComponent : MComponentBase3
    {
        /// <summary>
        /// Both exposure properties return quarternary, which in Grasshopper's GH_Exposure places
        /// the component in the fourth exposure group of its panel. Change the two together if they
        /// are meant to keep matching.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.quarternary;
        public override GH_Exposure ExposureGen => GH_Exposure.quarternary;
        /// <summary>
        /// Grasshopper identifies a component by this GUID when it saves and reloads a definition.
        /// Changing it would stop existing files from finding this component, and reusing it in
        /// another component would clash. The property builds a new Guid from the same literal on
        /// every read, so the value never changes.
        /// </summary>
        public override Guid ComponentGuid => new Guid("53686170-6555-7365-7200-000000000000");

        /// <summary>
        /// Passes five strings to the base constructor: the name, nickname and description, which
        /// all read Shape User here, and then Norbevia and Properties. In Grasshopper's usual
        /// component constructor those last two are the tab category and the subcategory under
        /// which the component is listed.
        /// </summary>
        public CreateShapeUserComponent()
            : base("Shape User", "Shape User", "Shape User", "Norbevia", "Properties")
        { }

        /// <summary>
        /// Returns a bitmap from the project's strongly typed Properties.Resources. If the
        /// ico24_properties_shapeuser resource is removed or renamed, this line stops compiling.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_properties_shapeuser;

        /// <summary>
        /// Runs once per setup on the MData passed in and fills it in a fixed sequence: Name, then
        /// every AddParameter call, then Output. Each call passes, in order, the input type, a key,
        /// a nickname, a description, a backslash-separated path, the access mode, a
        /// RequireOptionEnum value, a default, a list source string and a condition string. Only
        /// the three-value RequireOptionEnum (Fixed, Required, Optional) and these literals are
        /// used here.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            // MData
            data.Name = "Shape User";

            // Inputs
            data.AddParameter(MParameterInputType.Text, "SECTTYPE", "SectType", "SectType", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "DBUSER");
            // SECTTYPE and DATATYPE are the only Fixed inputs, carrying the text DBUSER and the
            // integer 2. SECTTYPE passes an empty path, while DATATYPE's path SECT_BEFORE\ is the
            // root that every later path extends. The SHAPE input that follows is Required with a
            // null default. Its ninth argument, SECTION\SHAPE, is the list source, and its
            // condition string is empty, so it is never tied to a shape value.
            data.AddParameter(MParameterInputType.Int, "DATATYPE", "DataType", "DataType", "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 2);

            // 1 : Sha Type
            data.AddParameter(MParameterInputType.Text, "SHAPE", "Shape", "Shape", "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "SECTION\\SHAPE", "");

            // 2 : L Shape
            data.AddParameter(MParameterInputType.Number, "L_H", "H", "H", "SECT_BEFORE\\SECT_I\\vSIZE\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=L"); // SECT_BEFORE\SECT_I\vSIZE 사용
            // Each L input takes the next vSIZE index, from 0 for H up to 3 for tf, and ends with
            // SHAPE=L. Every later group starts again at index 0, so the same slot carries
            // different dimensions depending on the selected shape.
            data.AddParameter(MParameterInputType.Number, "L_B", "B", "B", "SECT_BEFORE\\SECT_I\\vSIZE\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=L");
            data.AddParameter(MParameterInputType.Number, "L_tw", "tw", "tw", "SECT_BEFORE\\SECT_I\\vSIZE\\2", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=L");
            data.AddParameter(MParameterInputType.Number, "L_tf", "tf", "tf", "SECT_BEFORE\\SECT_I\\vSIZE\\3", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=L");

            // 3 : C Shape
            data.AddParameter(MParameterInputType.Number, "C_H", "H", "H", "SECT_BEFORE\\SECT_I\\vSIZE\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=C");
            // The C group fills eight slots, 0 to 7. Worked example with SHAPE=C: H goes to slot
            // 0, B1 to 1, tw to 2, tf1 to 3, B2 to 4, tf2 to 5, r1 to 6 and r2 to 7. The r1 and r2
            // inputs are still marked Required, but unlike every other dimension in this group
            // they pass a default of 0 instead of null.
            data.AddParameter(MParameterInputType.Number, "C_B1", "B1", "B1", "SECT_BEFORE\\SECT_I\\vSIZE\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=C");
            data.AddParameter(MParameterInputType.Number, "C_tw", "tw", "tw", "SECT_BEFORE\\SECT_I\\vSIZE\\2", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=C");
            data.AddParameter(MParameterInputType.Number, "C_tf1", "tf1", "tf1", "SECT_BEFORE\\SECT_I\\vSIZE\\3", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=C");
            data.AddParameter(MParameterInputType.Number, "C_B2", "B2", "B2", "SECT_BEFORE\\SECT_I\\vSIZE\\4", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=C");
            data.AddParameter(MParameterInputType.Number, "C_tf2", "tf2", "tf2", "SECT_BEFORE\\SECT_I\\vSIZE\\5", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=C");
            // The r1 default of 0 is passed as an integer literal, while the input type is Number.
            data.AddParameter(MParameterInputType.Number, "C_r1", "r1", "r1", "SECT_BEFORE\\SECT_I\\vSIZE\\6", GH_ParamAccess.item, RequireOptionEnum.Required, 0, "", "SHAPE=C");
            data.AddParameter(MParameterInputType.Number, "C_r2", "r2", "r2", "SECT_BEFORE\\SECT_I\\vSIZE\\7", GH_ParamAccess.item, RequireOptionEnum.Required, 0, "", "SHAPE=C");

            // 4 : H Shape
            data.AddParameter(MParameterInputType.Number, "H_H", "H", "H", "SECT_BEFORE\\SECT_I\\vSIZE\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=H");
            // The H group repeats the C group exactly: the same suffixes, the same slot order 0 to
            // 7, and the same 0 defaults on r1 and r2. Only the H_ key prefix and the SHAPE=H
            // condition differ, so a slot read for H means the same dimension as for C.
            data.AddParameter(MParameterInputType.Number, "H_B1", "B1", "B1", "SECT_BEFORE\\SECT_I\\vSIZE\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=H");
            data.AddParameter(MParameterInputType.Number, "H_tw", "tw", "tw", "SECT_BEFORE\\SECT_I\\vSIZE\\2", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=H");
            data.AddParameter(MParameterInputType.Number, "H_tf1", "tf1", "tf1", "SECT_BEFORE\\SECT_I\\vSIZE\\3", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=H");
            data.AddParameter(MParameterInputType.Number, "H_B2", "B2", "B2", "SECT_BEFORE\\SECT_I\\vSIZE\\4", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=H");
            data.AddParameter(MParameterInputType.Number, "H_tf2", "tf2", "tf2", "SECT_BEFORE\\SECT_I\\vSIZE\\5", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=H");
            data.AddParameter(MParameterInputType.Number, "H_r1", "r1", "r1", "SECT_BEFORE\\SECT_I\\vSIZE\\6", GH_ParamAccess.item, RequireOptionEnum.Required, 0, "", "SHAPE=H");
            data.AddParameter(MParameterInputType.Number, "H_r2", "r2", "r2", "SECT_BEFORE\\SECT_I\\vSIZE\\7", GH_ParamAccess.item, RequireOptionEnum.Required, 0, "", "SHAPE=H");

            // 5 : T Shape
            data.AddParameter(MParameterInputType.Number, "T_H", "H", "H", "SECT_BEFORE\\SECT_I\\vSIZE\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=T");
            // The T group uses the same four-slot layout as L, with H at 0, B at 1, tw at 2 and tf
            // at 3.
            data.AddParameter(MParameterInputType.Number, "T_B", "B", "B", "SECT_BEFORE\\SECT_I\\vSIZE\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=T");
            data.AddParameter(MParameterInputType.Number, "T_tw", "tw", "tw", "SECT_BEFORE\\SECT_I\\vSIZE\\2", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=T");
            data.AddParameter(MParameterInputType.Number, "T_tf", "tf", "tf", "SECT_BEFORE\\SECT_I\\vSIZE\\3", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=T");

            // 6 : B Shape
            data.AddParameter(MParameterInputType.Number, "B_H", "H", "H", "SECT_BEFORE\\SECT_I\\vSIZE\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=B");
            // The B group fills six slots, 0 to 5. Slot 4 holds C here, whereas in the C and H
            // groups slot 4 holds B2, which is another case where the meaning of a slot depends on
            // the shape.
            data.AddParameter(MParameterInputType.Number, "B_B", "B", "B", "SECT_BEFORE\\SECT_I\\vSIZE\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=B");
            data.AddParameter(MParameterInputType.Number, "B_tw", "tw", "tw", "SECT_BEFORE\\SECT_I\\vSIZE\\2", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=B");
            data.AddParameter(MParameterInputType.Number, "B_tf1", "tf1", "tf1", "SECT_BEFORE\\SECT_I\\vSIZE\\3", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=B");
            data.AddParameter(MParameterInputType.Number, "B_C", "C", "C", "SECT_BEFORE\\SECT_I\\vSIZE\\4", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=B");
            data.AddParameter(MParameterInputType.Number, "B_tf2", "tf2", "tf2", "SECT_BEFORE\\SECT_I\\vSIZE\\5", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=B");

            // 7 : P Shape
            data.AddParameter(MParameterInputType.Number, "P_D", "D", "D", "SECT_BEFORE\\SECT_I\\vSIZE\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=P");
            // The P group fills only two slots. D takes slot 0, which holds H in most other
            // groups, and tw takes slot 1, so a consumer reading slot 1 gets a thickness here but
            // a width for L, T or B.
            data.AddParameter(MParameterInputType.Number, "P_tw", "tw", "tw", "SECT_BEFORE\\SECT_I\\vSIZE\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=P");

            // 8 : SB Shape
            data.AddParameter(MParameterInputType.Number, "SB_H", "H", "H", "SECT_BEFORE\\SECT_I\\vSIZE\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=SB");
            // The SB group uses slots 0 and 1 for H and B. The SR group that follows uses slot 0
            // alone, for D.
            data.AddParameter(MParameterInputType.Number, "SB_B", "B", "B", "SECT_BEFORE\\SECT_I\\vSIZE\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=SB");

            // 9 : SR Shape
            data.AddParameter(MParameterInputType.Number, "SR_D", "D", "D", "SECT_BEFORE\\SECT_I\\vSIZE\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=SR");

            // 10 : OCT Shape
            data.AddParameter(MParameterInputType.Number, "OCT_H", "H", "H", "SECT_BEFORE\\SECT_I\\vSIZE\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=OCT");
            // The OCT group fills five slots. The lower-case a and b are separate inputs from the
            // upper-case H and B, taking slots 2 and 3, and t takes slot 4.
            data.AddParameter(MParameterInputType.Number, "OCT_B", "B", "B", "SECT_BEFORE\\SECT_I\\vSIZE\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=OCT");
            data.AddParameter(MParameterInputType.Number, "OCT_a", "a", "a", "SECT_BEFORE\\SECT_I\\vSIZE\\2", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=OCT");
            data.AddParameter(MParameterInputType.Number, "OCT_b", "b", "b", "SECT_BEFORE\\SECT_I\\vSIZE\\3", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=OCT");
            data.AddParameter(MParameterInputType.Number, "OCT_t", "t", "t", "SECT_BEFORE\\SECT_I\\vSIZE\\4", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=OCT");

            // 11: SOCT Shape
            data.AddParameter(MParameterInputType.Number, "SOCT_H", "H", "H", "SECT_BEFORE\\SECT_I\\vSIZE\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=SOCT");
            // SOCT repeats the first four OCT slots (H, B, a, b) and leaves out t, so it stops at
            // slot 3.
            data.AddParameter(MParameterInputType.Number, "SOCT_B", "B", "B", "SECT_BEFORE\\SECT_I\\vSIZE\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=SOCT");
            data.AddParameter(MParameterInputType.Number, "SOCT_a", "a", "a", "SECT_BEFORE\\SECT_I\\vSIZE\\2", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=SOCT");
            data.AddParameter(MParameterInputType.Number, "SOCT_b", "b", "b", "SECT_BEFORE\\SECT_I\\vSIZE\\3", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=SOCT");

            // 12: ROCT Shape
            data.AddParameter(MParameterInputType.Number, "ROCT_H", "H", "H", "SECT_BEFORE\\SECT_I\\vSIZE\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=ROCT");
            // The ROCT group fills eight slots. It extends the SOCT layout with t1, t2 and t3 at
            // slots 4 to 6 and a cell count at slot 7.
            data.AddParameter(MParameterInputType.Number, "ROCT_B", "B", "B", "SECT_BEFORE\\SECT_I\\vSIZE\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=ROCT");
            data.AddParameter(MParameterInputType.Number, "ROCT_a", "a", "a", "SECT_BEFORE\\SECT_I\\vSIZE\\2", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=ROCT");
            data.AddParameter(MParameterInputType.Number, "ROCT_b", "b", "b", "SECT_BEFORE\\SECT_I\\vSIZE\\3", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=ROCT");
            data.AddParameter(MParameterInputType.Number, "ROCT_t1", "t1", "t1", "SECT_BEFORE\\SECT_I\\vSIZE\\4", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=ROCT");
            data.AddParameter(MParameterInputType.Number, "ROCT_t2", "t2", "t2", "SECT_BEFORE\\SECT_I\\vSIZE\\5", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=ROCT");
            data.AddParameter(MParameterInputType.Number, "ROCT_t3", "t3", "t3", "SECT_BEFORE\\SECT_I\\vSIZE\\6", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=ROCT");
            // The key, nickname and description of this input contain spaces, unlike every other
            // key in the component. It is declared as Number rather than Int, even though it holds
            // a count.
            data.AddParameter(MParameterInputType.Number, "ROCT_Number of Cell", "Number of Cell", "Number of Cell", "SECT_BEFORE\\SECT_I\\vSIZE\\7", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=ROCT");

            // 13: TRK Shape
            data.AddParameter(MParameterInputType.Number, "TRK_H", "H", "H", "SECT_BEFORE\\SECT_I\\vSIZE\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=TRK");
            // The TRK group uses three slots: H at 0, B at 1 and t at 2.
            data.AddParameter(MParameterInputType.Number, "TRK_B", "B", "B", "SECT_BEFORE\\SECT_I\\vSIZE\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=TRK");
            data.AddParameter(MParameterInputType.Number, "TRK_t", "t", "t", "SECT_BEFORE\\SECT_I\\vSIZE\\2", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=TRK");

            // 14: STRK Shape
            data.AddParameter(MParameterInputType.Number, "STRK_H", "H", "H", "SECT_BEFORE\\SECT_I\\vSIZE\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=STRK");
            // The STRK group uses only slots 0 and 1, for H and B. HTRK below follows the same
            // two-slot pattern under SHAPE=HTRK.
            data.AddParameter(MParameterInputType.Number, "STRK_B", "B", "B", "SECT_BEFORE\\SECT_I\\vSIZE\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=STRK");

            // 15: HTRK Shape
            data.AddParameter(MParameterInputType.Number, "HTRK_H", "H", "H", "SECT_BEFORE\\SECT_I\\vSIZE\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=HTRK");
            data.AddParameter(MParameterInputType.Number, "HTRK_B", "B", "B", "SECT_BEFORE\\SECT_I\\vSIZE\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=HTRK");

            // 16 : CC Shape
            data.AddParameter(MParameterInputType.Number, "CC_H", "H", "H", "SECT_BEFORE\\SECT_I\\vSIZE\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=CC");
            // The CC group places five numeric dimensions in slots 0 to 4: H, B, tw, r and d.
            data.AddParameter(MParameterInputType.Number, "CC_B", "B", "B", "SECT_BEFORE\\SECT_I\\vSIZE\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=CC");
            data.AddParameter(MParameterInputType.Number, "CC_tw", "tw", "tw", "SECT_BEFORE\\SECT_I\\vSIZE\\2", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=CC");
            data.AddParameter(MParameterInputType.Number, "CC_r", "r", "r", "SECT_BEFORE\\SECT_I\\vSIZE\\3", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=CC");
            data.AddParameter(MParameterInputType.Number, "CC_d", "d", "d", "SECT_BEFORE\\SECT_I\\vSIZE\\4", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=CC");
            // This is the only Optional input in the component, and it is a Text input with the
            // default string "1". Its list source is SECTION\CC_SHAPE, and its path ends in
            // SECT_I\SHAPE rather than a vSIZE index, so it sits beside the vSIZE slots instead of
            // taking one.
            data.AddParameter(MParameterInputType.Text,   "CC_Section Option", "Section Option", "Section Option", "SECT_BEFORE\\SECT_I\\SHAPE", GH_ParamAccess.item, RequireOptionEnum.Optional, "1", "SECTION\\CC_SHAPE", "SHAPE=CC");

            // 17 : UP Shape
            data.AddParameter(MParameterInputType.Number, "UP_H", "H", "H", "SECT_BEFORE\\SECT_I\\vSIZE\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=UP");
            // The UP group is one of the two largest, using ten slots, 0 through 9. H, B and tw
            // take slots 0 to 2, Hw1 and Hw2 take 3 and 4, B1 to B3 take 5 to 7, and Bf3 and d
            // follow.
            data.AddParameter(MParameterInputType.Number, "UP_B", "B", "B", "SECT_BEFORE\\SECT_I\\vSIZE\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=UP");
            data.AddParameter(MParameterInputType.Number, "UP_tw", "tw", "tw", "SECT_BEFORE\\SECT_I\\vSIZE\\2", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=UP");
            data.AddParameter(MParameterInputType.Number, "UP_Hw1", "Hw1", "Hw1", "SECT_BEFORE\\SECT_I\\vSIZE\\3", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=UP");
            data.AddParameter(MParameterInputType.Number, "UP_Hw2", "Hw2", "Hw2", "SECT_BEFORE\\SECT_I\\vSIZE\\4", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=UP");
            data.AddParameter(MParameterInputType.Number, "UP_B1", "B1", "B1", "SECT_BEFORE\\SECT_I\\vSIZE\\5", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=UP");
            data.AddParameter(MParameterInputType.Number, "UP_B2", "B2", "B2", "SECT_BEFORE\\SECT_I\\vSIZE\\6", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=UP");
            data.AddParameter(MParameterInputType.Number, "UP_B3", "B3", "B3", "SECT_BEFORE\\SECT_I\\vSIZE\\7", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=UP");
            data.AddParameter(MParameterInputType.Number, "UP_Bf3", "Bf3", "Bf3", "SECT_BEFORE\\SECT_I\\vSIZE\\8", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=UP");
            // Slot 9 is the highest vSIZE index any group uses. Only UP and BSTF reach it.
            data.AddParameter(MParameterInputType.Number, "UP_d", "d", "d", "SECT_BEFORE\\SECT_I\\vSIZE\\9", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=UP");

            // 19 : URIB Shape
            data.AddParameter(MParameterInputType.Number, "URIB_H", "H", "H", "SECT_BEFORE\\SECT_I\\vSIZE\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=URIB");
            // Note that the numbering in the group comments skips from 17 to 19. URIB fills five
            // slots: H, B1, B2, t and R.
            data.AddParameter(MParameterInputType.Number, "URIB_B1", "B1", "B1", "SECT_BEFORE\\SECT_I\\vSIZE\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=URIB");
            data.AddParameter(MParameterInputType.Number, "URIB_B2", "B2", "B2", "SECT_BEFORE\\SECT_I\\vSIZE\\2", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=URIB");
            data.AddParameter(MParameterInputType.Number, "URIB_t", "t", "t", "SECT_BEFORE\\SECT_I\\vSIZE\\3", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=URIB");
            data.AddParameter(MParameterInputType.Number, "URIB_R", "R", "R", "SECT_BEFORE\\SECT_I\\vSIZE\\4", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=URIB");

            // 20 : BSTF Shape
            data.AddParameter(MParameterInputType.Number, "BSTF_H", "H", "H", "SECT_BEFORE\\SECT_I\\vSIZE\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=BSTF");
            // The BSTF group places tf at slot 2 and tw at slot 3. This is the reverse of L, T, 2L
            // and 2C, where tw is 2 and tf is 3, so a given slot index does not always hold the
            // same kind of thickness. S1, Hr1, tr1, S2, Hr2 and tr2 continue through slot 9.
            data.AddParameter(MParameterInputType.Number, "BSTF_B", "B", "B", "SECT_BEFORE\\SECT_I\\vSIZE\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=BSTF");
            data.AddParameter(MParameterInputType.Number, "BSTF_tf", "tf", "tf", "SECT_BEFORE\\SECT_I\\vSIZE\\2", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=BSTF");
            data.AddParameter(MParameterInputType.Number, "BSTF_tw", "tw", "tw", "SECT_BEFORE\\SECT_I\\vSIZE\\3", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=BSTF");
            data.AddParameter(MParameterInputType.Number, "BSTF_S1", "S1", "S1", "SECT_BEFORE\\SECT_I\\vSIZE\\4", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=BSTF");
            data.AddParameter(MParameterInputType.Number, "BSTF_Hr1", "Hr1", "Hr1", "SECT_BEFORE\\SECT_I\\vSIZE\\5", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=BSTF");
            data.AddParameter(MParameterInputType.Number, "BSTF_tr1", "tr1", "tr1", "SECT_BEFORE\\SECT_I\\vSIZE\\6", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=BSTF");
            data.AddParameter(MParameterInputType.Number, "BSTF_S2", "S2", "S2", "SECT_BEFORE\\SECT_I\\vSIZE\\7", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=BSTF");
            data.AddParameter(MParameterInputType.Number, "BSTF_Hr2", "Hr2", "Hr2", "SECT_BEFORE\\SECT_I\\vSIZE\\8", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=BSTF");
            data.AddParameter(MParameterInputType.Number, "BSTF_tr2", "tr2", "tr2", "SECT_BEFORE\\SECT_I\\vSIZE\\9", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=BSTF");
            // N1 and N2 pass an empty path, as SECTTYPE does, rather than a vSIZE index. They are
            // still Required, with a null default, and still conditioned on SHAPE=BSTF.
            data.AddParameter(MParameterInputType.Number, "BSTF_N1", "N1", "N1", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=BSTF");
            data.AddParameter(MParameterInputType.Number, "BSTF_N2", "N2", "N2", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=BSTF");

            // 21 : PSTF Shape
            data.AddParameter(MParameterInputType.Number, "PSTF_D", "D", "D", "SECT_BEFORE\\SECT_I\\vSIZE\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=PSTF");
            // The PSTF group fills five slots. Unlike N1 and N2 in BSTF, its N input is given a
            // path, at slot 4, after D, tw, Hr and tr.
            data.AddParameter(MParameterInputType.Number, "PSTF_tw", "tw", "tw", "SECT_BEFORE\\SECT_I\\vSIZE\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=PSTF");
            data.AddParameter(MParameterInputType.Number, "PSTF_Hr", "Hr", "Hr", "SECT_BEFORE\\SECT_I\\vSIZE\\2", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=PSTF");
            data.AddParameter(MParameterInputType.Number, "PSTF_tr", "tr", "tr", "SECT_BEFORE\\SECT_I\\vSIZE\\3", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=PSTF");
            data.AddParameter(MParameterInputType.Number, "PSTF_N", "N", "N", "SECT_BEFORE\\SECT_I\\vSIZE\\4", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=PSTF");

            // 22 : UDT Shape
            data.AddParameter(MParameterInputType.Number, "UDT_H", "H", "H", "SECT_BEFORE\\SECT_I\\vSIZE\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=UDT");
            // The UDT group fills five slots: H, then B1 and B2, then tw and tf at slots 3 and 4.
            data.AddParameter(MParameterInputType.Number, "UDT_B1", "B1", "B1", "SECT_BEFORE\\SECT_I\\vSIZE\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=UDT");
            data.AddParameter(MParameterInputType.Number, "UDT_B2", "B2", "B2", "SECT_BEFORE\\SECT_I\\vSIZE\\2", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=UDT");
            data.AddParameter(MParameterInputType.Number, "UDT_tw", "tw", "tw", "SECT_BEFORE\\SECT_I\\vSIZE\\3", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=UDT");
            data.AddParameter(MParameterInputType.Number, "UDT_tf", "tf", "tf", "SECT_BEFORE\\SECT_I\\vSIZE\\4", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=UDT");

            // 23 : 2L Shape
            data.AddParameter(MParameterInputType.Number, "2L_H", "H", "H", "SECT_BEFORE\\SECT_I\\vSIZE\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=2L");
            // The 2L group repeats the L layout in slots 0 to 3 (H, B, tw, tf) and adds C at slot
            // 4.
            data.AddParameter(MParameterInputType.Number, "2L_B", "B", "B", "SECT_BEFORE\\SECT_I\\vSIZE\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=2L");
            data.AddParameter(MParameterInputType.Number, "2L_tw", "tw", "tw", "SECT_BEFORE\\SECT_I\\vSIZE\\2", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=2L");
            data.AddParameter(MParameterInputType.Number, "2L_tf", "tf", "tf", "SECT_BEFORE\\SECT_I\\vSIZE\\3", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=2L");
            data.AddParameter(MParameterInputType.Number, "2L_C", "C", "C", "SECT_BEFORE\\SECT_I\\vSIZE\\4", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=2L");

            // 24 : 2C Shape
            data.AddParameter(MParameterInputType.Number, "2C_H", "H", "H", "SECT_BEFORE\\SECT_I\\vSIZE\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=2C");
            // 2C uses the same five-slot layout as 2L, with C at slot 4. Only the 2C_ key prefix
            // and the SHAPE=2C condition distinguish it.
            data.AddParameter(MParameterInputType.Number, "2C_B", "B", "B", "SECT_BEFORE\\SECT_I\\vSIZE\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=2C");
            data.AddParameter(MParameterInputType.Number, "2C_tw", "tw", "tw", "SECT_BEFORE\\SECT_I\\vSIZE\\2", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=2C");
            data.AddParameter(MParameterInputType.Number, "2C_tf", "tf", "tf", "SECT_BEFORE\\SECT_I\\vSIZE\\3", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=2C");
            data.AddParameter(MParameterInputType.Number, "2C_C", "C", "C", "SECT_BEFORE\\SECT_I\\vSIZE\\4", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=2C");

            // After all inputs, assigns a single Output of type Data with the key ShapeUser, item
            // access and Required, replacing any Output set earlier on this MData. It is the
            // component's only output.
            data.Output = new MParameter(MParameterInputType.Data, "ShapeUser", "Shape User", "Shape User", "Shape User", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
