/*
 * Declares a Grasshopper component whose InitializeData fills the MData it is given with one input
 * list and one Data output. The list opens with a required text SHAPE entry. Numeric dimension
 * groups tagged SHAPE=B, I, Tub, GB, GI, GT, CI and CT follow, then a Symmetry flag and nine joint
 * flags tagged SHAPE=CI|CT. Each numeric entry carries a backslash path ending in a position
 * index, and groups under different SHAPE tags reuse the same indices. The CI and CT groups
 * further tie many entries to Symmetry=FALSE or to a joint flag being TRUE in their trailing
 * condition strings.
 */
#nullable disable
using System;
using System.Drawing;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// The class keeps no fields of its own. All of its configuration lives in the overrides below
    /// and in what InitializeData writes into the MData it is handed.
    /// </summary>
    public class CreateGirderDimensionofCompositeShapeComponent : MComponentBase3
    {
        /// <summary>
        /// Both exposure overrides return the same senary level, Grasshopper's sixth exposure slot,
        /// so the placement is the same whichever of the two the base class consults.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.senary;
        public override GH_Exposure ExposureGen => GH_Exposure.senary;
        /// <summary>
        /// Grasshopper identifies a component type by ComponentGuid, including when a saved
        /// definition is reopened, so this literal must stay unchanged. A new value would leave
        /// previously placed instances without a matching type.
        /// </summary>
        public override Guid ComponentGuid => new Guid("47697264-6572-4469-6D65-6E73696F6E6F");

        /// <summary>
        /// The same text is passed three times, followed by the two grouping strings. The body is
        /// empty because every input is declared in InitializeData instead.
        /// </summary>
        public CreateGirderDimensionofCompositeShapeComponent() : base("Girder Dimension of Composite Shape", "Girder Dimension of Composite Shape", "Girder Dimension of Composite Shape", "Norbevia", "Properties")
        {
        }
        /// <summary>
        /// The icon is fetched from the project's Properties.Resources under this member name,
        /// which is checked at compile time, so renaming the resource means changing this reference
        /// to match.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_properties_girderdiemsionofcompositeshape;

        /// <summary>
        /// Registers every input and then the output in one straight run of calls with no
        /// branching. Which entries belong to which shape is expressed only through the trailing
        /// condition strings, not through code paths. The calls run in the order written: SHAPE
        /// first, the joint flags last, and the output assignment after them.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            // This matches the text passed to the constructor; changing one without the other
            // makes the two differ.
            data.Name = "Girder Dimension of Composite Shape";
            // SHAPE is the only Text entry and the only one with an empty condition string, and
            // every other entry's condition names SHAPE. Its path is a regular literal, so
            // SECT_BEFORE\\ becomes SECT_BEFORE followed by a single backslash, the same separator
            // the verbatim @ strings below write once. The ninth argument carries a second,
            // separate backslash path.
            data.AddParameter(MParameterInputType.Text, "SHAPE", "Shape", "Shape", "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.Required, default, "SECT\\SHAPE_COMPOSITE_STEEL_I", "");
            data.AddParameter(MParameterInputType.Number, "Hw_B", "Hw", "Hw", @"SECT_BEFORE\SECT_I\vSIZE\0", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=B");
            data.AddParameter(MParameterInputType.Number, "tw_B", "tw", "tw", @"SECT_BEFORE\SECT_I\vSIZE\1", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=B");
            data.AddParameter(MParameterInputType.Number, "B1_B", "B1", "B1", @"SECT_BEFORE\SECT_I\vSIZE\2", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=B");
            data.AddParameter(MParameterInputType.Number, "Bf1_B", "Bf1", "Bf1", @"SECT_BEFORE\SECT_I\vSIZE\3", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=B");
            data.AddParameter(MParameterInputType.Number, "tf1_B", "tf1", "tf1", @"SECT_BEFORE\SECT_I\vSIZE\4", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=B");
            data.AddParameter(MParameterInputType.Number, "B2_B", "B2", "B2",@"SECT_BEFORE\SECT_I\vSIZE\5", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=B");
            data.AddParameter(MParameterInputType.Number, "Bf2_B", "Bf2", "Bf2", @"SECT_BEFORE\SECT_I\vSIZE\6", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=B");
            data.AddParameter(MParameterInputType.Number, "tf2_B", "tf2", "tf2", @"SECT_BEFORE\SECT_I\vSIZE\7", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=B");

            // Group for SHAPE=I: six entries on the same vSIZE path, with no Bf1 or Bf2, so the
            // positions shift. For example, tf1 is at index 4 under B but at 3 here, and tf2 is at
            // 7 under B but at 5 here. Copying a line between groups therefore needs its index
            // checked, not just its suffix.
            data.AddParameter(MParameterInputType.Number, "Hw_I", "Hw", "Hw", @"SECT_BEFORE\SECT_I\vSIZE\0", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=I");
            data.AddParameter(MParameterInputType.Number, "tw_I", "tw", "tw", @"SECT_BEFORE\SECT_I\vSIZE\1", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=I");
            data.AddParameter(MParameterInputType.Number, "B1_I", "B1", "B1", @"SECT_BEFORE\SECT_I\vSIZE\2", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=I");
            data.AddParameter(MParameterInputType.Number, "tf1_I", "tf1", "tf1", @"SECT_BEFORE\SECT_I\vSIZE\3", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=I");
            data.AddParameter(MParameterInputType.Number, "B2_I", "B2", "B2", @"SECT_BEFORE\SECT_I\vSIZE\4", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=I");
            data.AddParameter(MParameterInputType.Number, "tf2_I", "tf2", "tf2", @"SECT_BEFORE\SECT_I\vSIZE\5", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=I");

            // Group for SHAPE=Tub: its first eight entries repeat the B layout index for index, 0
            // to 7, under the _T suffix.
            data.AddParameter(MParameterInputType.Number, "Hw_T", "Hw", "Hw", @"SECT_BEFORE\SECT_I\vSIZE\0", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=Tub");
            data.AddParameter(MParameterInputType.Number, "tw_T", "tw", "tw", @"SECT_BEFORE\SECT_I\vSIZE\1", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=Tub");
            data.AddParameter(MParameterInputType.Number, "B1_T", "B1", "B1", @"SECT_BEFORE\SECT_I\vSIZE\2", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=Tub");
            data.AddParameter(MParameterInputType.Number, "Bf1_T", "Bf1", "Bf1", @"SECT_BEFORE\SECT_I\vSIZE\3", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=Tub");
            data.AddParameter(MParameterInputType.Number, "tf1_T", "tf1", "tf1", @"SECT_BEFORE\SECT_I\vSIZE\4", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=Tub");
            data.AddParameter(MParameterInputType.Number, "B2_T", "B2", "B2", @"SECT_BEFORE\SECT_I\vSIZE\5", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=Tub");
            data.AddParameter(MParameterInputType.Number, "Bf2_T", "Bf2", "Bf2", @"SECT_BEFORE\SECT_I\vSIZE\6", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=Tub");
            data.AddParameter(MParameterInputType.Number, "tf2_T", "tf2", "tf2", @"SECT_BEFORE\SECT_I\vSIZE\7", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=Tub");
            // Bf3 and tfp extend the Tub group past the B layout to indices 8 and 9, giving ten
            // entries in all.
            data.AddParameter(MParameterInputType.Number, "Bf3_T", "Bf3", "Bf3", @"SECT_BEFORE\SECT_I\vSIZE\8", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=Tub");
            data.AddParameter(MParameterInputType.Number, "tfp_T", "tfp", "tfp", @"SECT_BEFORE\SECT_I\vSIZE\9", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=Tub");

            // Group for SHAPE=GB: eleven entries at indices 0 to 10. B1 to B6 take 0 to 5, then H
            // takes 6, t1 and t2 take 7 and 8, and tw1 and tw2 take 9 and 10.
            data.AddParameter(MParameterInputType.Number, "B1_GB", "B1", "B1", @"SECT_BEFORE\SECT_I\vSIZE\0", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GB");
            data.AddParameter(MParameterInputType.Number, "B2_GB", "B2", "B2", @"SECT_BEFORE\SECT_I\vSIZE\1", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GB");
            data.AddParameter(MParameterInputType.Number, "B3_GB", "B3", "B3", @"SECT_BEFORE\SECT_I\vSIZE\2", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GB");
            data.AddParameter(MParameterInputType.Number, "B4_GB", "B4", "B4", @"SECT_BEFORE\SECT_I\vSIZE\3", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GB");
            data.AddParameter(MParameterInputType.Number, "B5_GB", "B5", "B5", @"SECT_BEFORE\SECT_I\vSIZE\4", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GB");
            data.AddParameter(MParameterInputType.Number, "B6_GB", "B6", "B6", @"SECT_BEFORE\SECT_I\vSIZE\5", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GB");
            data.AddParameter(MParameterInputType.Number, "H_GB", "H", "H", @"SECT_BEFORE\SECT_I\vSIZE\6", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GB");
            data.AddParameter(MParameterInputType.Number, "t1_GB", "t1", "t1", @"SECT_BEFORE\SECT_I\vSIZE\7", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GB");
            data.AddParameter(MParameterInputType.Number, "t2_GB", "t2", "t2", @"SECT_BEFORE\SECT_I\vSIZE\8", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GB");
            data.AddParameter(MParameterInputType.Number, "tw1_GB", "tw1", "tw1", @"SECT_BEFORE\SECT_I\vSIZE\9", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GB");
            data.AddParameter(MParameterInputType.Number, "tw2_GB", "tw2", "tw2", @"SECT_BEFORE\SECT_I\vSIZE\10", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GB");

            // Group for SHAPE=GI: only B1 to B4 come before H, so H moves from index 6 in GB and
            // GT to index 4 here. t1, t2 and a single tw follow at 5 to 7, for eight entries in
            // all.
            data.AddParameter(MParameterInputType.Number, "B1_GI", "B1", "B1", @"SECT_BEFORE\SECT_I\vSIZE\0", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GI");
            data.AddParameter(MParameterInputType.Number, "B2_GI", "B2", "B2", @"SECT_BEFORE\SECT_I\vSIZE\1", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GI");
            data.AddParameter(MParameterInputType.Number, "B3_GI", "B3", "B3", @"SECT_BEFORE\SECT_I\vSIZE\2", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GI");
            data.AddParameter(MParameterInputType.Number, "B4_GI", "B4", "B4", @"SECT_BEFORE\SECT_I\vSIZE\3", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GI");
            data.AddParameter(MParameterInputType.Number, "H_GI", "H", "H", @"SECT_BEFORE\SECT_I\vSIZE\4", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GI");
            data.AddParameter(MParameterInputType.Number, "t1_GI", "t1", "t1", @"SECT_BEFORE\SECT_I\vSIZE\5", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GI");
            data.AddParameter(MParameterInputType.Number, "t2_GI", "t2", "t2", @"SECT_BEFORE\SECT_I\vSIZE\6", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GI");
            data.AddParameter(MParameterInputType.Number, "tw_GI", "tw", "tw", @"SECT_BEFORE\SECT_I\vSIZE\7", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GI");

            // Group for SHAPE=GT copies the GB layout at indices 0 to 10 under the _GT suffix.
            data.AddParameter(MParameterInputType.Number, "B1_GT", "B1", "B1", @"SECT_BEFORE\SECT_I\vSIZE\0", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GT");
            data.AddParameter(MParameterInputType.Number, "B2_GT", "B2", "B2", @"SECT_BEFORE\SECT_I\vSIZE\1", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GT");
            data.AddParameter(MParameterInputType.Number, "B3_GT", "B3", "B3", @"SECT_BEFORE\SECT_I\vSIZE\2", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GT");
            data.AddParameter(MParameterInputType.Number, "B4_GT", "B4", "B4", @"SECT_BEFORE\SECT_I\vSIZE\3", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GT");
            data.AddParameter(MParameterInputType.Number, "B5_GT", "B5", "B5", @"SECT_BEFORE\SECT_I\vSIZE\4", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GT");
            data.AddParameter(MParameterInputType.Number, "B6_GT", "B6", "B6", @"SECT_BEFORE\SECT_I\vSIZE\5", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GT");
            data.AddParameter(MParameterInputType.Number, "H_GT", "H", "H", @"SECT_BEFORE\SECT_I\vSIZE\6", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GT");
            data.AddParameter(MParameterInputType.Number, "t1_GT", "t1", "t1", @"SECT_BEFORE\SECT_I\vSIZE\7", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GT");
            data.AddParameter(MParameterInputType.Number, "t2_GT", "t2", "t2", @"SECT_BEFORE\SECT_I\vSIZE\8", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GT");
            data.AddParameter(MParameterInputType.Number, "tw1_GT", "tw1", "tw1", @"SECT_BEFORE\SECT_I\vSIZE\9", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GT");
            data.AddParameter(MParameterInputType.Number, "tw2_GT", "tw2", "tw2", @"SECT_BEFORE\SECT_I\vSIZE\10", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GT");
            // bf1, bf2 and tfp extend GT to indices 11, 12 and 13. That makes fourteen entries,
            // the longest of the Required vSIZE groups.
            data.AddParameter(MParameterInputType.Number, "bf1_GT", "bf1", "bf1", @"SECT_BEFORE\SECT_I\vSIZE\11", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GT");
            data.AddParameter(MParameterInputType.Number, "bf2_GT", "bf2", "bf2", @"SECT_BEFORE\SECT_I\vSIZE\12", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GT");
            data.AddParameter(MParameterInputType.Number, "tfp_GT", "tfp", "tfp", @"SECT_BEFORE\SECT_I\vSIZE\13", GH_ParamAccess.item, RequireOptionEnum.Required, default, "", @"SHAPE=GT");

            // From here the CI and CT groups use four separate paths, vSIZE_PSC_A to vSIZE_PSC_D,
            // instead of vSIZE. These four entries are marked Fixed rather than Required or
            // Optional, and they pass a literal 0 where the other numeric entries pass default.
            data.AddParameter(MParameterInputType.Number, "A_L", "A_L", "A_L", @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\9", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", @"SHAPE=CI");
            data.AddParameter(MParameterInputType.Number, "B_L", "B_L", "B_L", @"SECT_BEFORE\SECT_I\vSIZE_PSC_B\6", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", @"SHAPE=CI");
            data.AddParameter(MParameterInputType.Number, "C_L", "C_L", "C_L", @"SECT_BEFORE\SECT_I\vSIZE_PSC_C\8", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", @"SHAPE=CI");
            data.AddParameter(MParameterInputType.Number, "D_L", "D_L", "D_L", @"SECT_BEFORE\SECT_I\vSIZE_PSC_D\6", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", @"SHAPE=CI");
            // Every CI dimension entry is Optional rather than Required. H1 is tied to J1=TRUE in
            // addition to SHAPE=CI. With J1 at its default of false, the J1=TRUE part of this
            // condition does not hold.
            data.AddParameter(MParameterInputType.Number, "H1_CI", "H1", "H1", @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\0", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI, J1=TRUE");
            // HL1 and HL2 carry only SHAPE=CI and sit at indices 1 and 2 of vSIZE_PSC_A, after H1
            // at 0.
            data.AddParameter(MParameterInputType.Number, "HL1_CI", "HL1", "HL1", @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\1", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI");
            data.AddParameter(MParameterInputType.Number, "HL2_CI", "HL2", "HL2", @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\2", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI");
            // Each -1 and -2 sub-entry sits directly after its parent in the same path and adds
            // one joint flag to its condition. HL2-1 names JL1 and HL2-2 names JL2, the same flags
            // that BL2-1 and BL2-2 name in vSIZE_PSC_B.
            data.AddParameter(MParameterInputType.Number, "HL2-1_CI", "HL2-1", "HL2-1", @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\3", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI, JL1=TRUE");
            data.AddParameter(MParameterInputType.Number, "HL2-2_CI", "HL2-2", "HL2-2", @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\4", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI, JL2=TRUE");
            data.AddParameter(MParameterInputType.Number, "HL3_CI", "HL3", "HL3", @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\5", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI");
            data.AddParameter(MParameterInputType.Number, "HL4_CI", "HL4", "HL4", @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\6", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI");
            // HL4-1 and BL4-1 are tied to JL4, and HL4-2 and BL4-2 are tied to JL3. The right side
            // repeats this with JR4 and JR3 for the matching HR and BR entries.
            data.AddParameter(MParameterInputType.Number, "HL4-1_CI", "HL4-1", "HL4-1", @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\7", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI, JL4=TRUE");
            data.AddParameter(MParameterInputType.Number, "HL4-2_CI", "HL4-2", "HL4-2", @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\8", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI, JL3=TRUE");
            // HL5 closes vSIZE_PSC_A at index 9, giving ten entries in that path, H1 through HL5.
            data.AddParameter(MParameterInputType.Number, "HL5_CI", "HL5", "HL5", @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\9", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI");
            // vSIZE_PSC_B holds the seven CI BL entries at indices 0 to 6: BL1, BL2 and its two
            // jointed sub-entries, then BL4 and its two sub-entries. There is no BL3 in CI.
            data.AddParameter(MParameterInputType.Number, "BL1_CI", "BL1", "BL1", @"SECT_BEFORE\SECT_I\vSIZE_PSC_B\0", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI");
            data.AddParameter(MParameterInputType.Number, "BL2_CI", "BL2", "BL2", @"SECT_BEFORE\SECT_I\vSIZE_PSC_B\1", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI");
            data.AddParameter(MParameterInputType.Number, "BL2-1_CI", "BL2-1", "BL2-1", @"SECT_BEFORE\SECT_I\vSIZE_PSC_B\2", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI, JL1=TRUE");
            data.AddParameter(MParameterInputType.Number, "BL2-2_CI", "BL2-2", "BL2-2", @"SECT_BEFORE\SECT_I\vSIZE_PSC_B\3", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI, JL2=TRUE");
            data.AddParameter(MParameterInputType.Number, "BL4_CI", "BL4", "BL4", @"SECT_BEFORE\SECT_I\vSIZE_PSC_B\4", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI");
            data.AddParameter(MParameterInputType.Number, "BL4-1_CI", "BL4-1", "BL4-1", @"SECT_BEFORE\SECT_I\vSIZE_PSC_B\5", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI, JL4=TRUE");
            data.AddParameter(MParameterInputType.Number, "BL4-2_CI", "BL4-2", "BL4-2", @"SECT_BEFORE\SECT_I\vSIZE_PSC_B\6", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI, JL3=TRUE");
            // The HR entries in vSIZE_PSC_C follow the HL layout without an H1 counterpart, so HR1
            // at 0 lines up with HL1 at 1, nine entries at indices 0 to 8. Every HR entry also
            // names Symmetry=FALSE. Because Symmetry defaults to true, that part of each condition
            // does not hold until Symmetry is set to false.
            data.AddParameter(MParameterInputType.Number, "HR1_CI", "HR1", "HR1", @"SECT_BEFORE\SECT_I\vSIZE_PSC_C\0", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI, Symmetry=FALSE");
            data.AddParameter(MParameterInputType.Number, "HR2_CI", "HR2", "HR2", @"SECT_BEFORE\SECT_I\vSIZE_PSC_C\1", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI, Symmetry=FALSE");
            // Jointed HR entries name both a JR flag and Symmetry=FALSE. Under the defaults (JR
            // false, Symmetry true), neither part holds.
            data.AddParameter(MParameterInputType.Number, "HR2-1_CI", "HR2-1", "HR2-1", @"SECT_BEFORE\SECT_I\vSIZE_PSC_C\2", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI, JR1=TRUE, Symmetry=FALSE");
            data.AddParameter(MParameterInputType.Number, "HR2-2_CI", "HR2-2", "HR2-2", @"SECT_BEFORE\SECT_I\vSIZE_PSC_C\3", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI, JR2=TRUE, Symmetry=FALSE");
            data.AddParameter(MParameterInputType.Number, "HR3_CI", "HR3", "HR3", @"SECT_BEFORE\SECT_I\vSIZE_PSC_C\4", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI, Symmetry=FALSE");
            data.AddParameter(MParameterInputType.Number, "HR4_CI", "HR4", "HR4", @"SECT_BEFORE\SECT_I\vSIZE_PSC_C\5", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI, Symmetry=FALSE");
            data.AddParameter(MParameterInputType.Number, "HR4-1_CI", "HR4-1", "HR4-1", @"SECT_BEFORE\SECT_I\vSIZE_PSC_C\6", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI, JR4=TRUE, Symmetry=FALSE");
            data.AddParameter(MParameterInputType.Number, "HR4-2_CI", "HR4-2", "HR4-2", @"SECT_BEFORE\SECT_I\vSIZE_PSC_C\7", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI, JR3=TRUE, Symmetry=FALSE");
            data.AddParameter(MParameterInputType.Number, "HR5_CI", "HR5", "HR5", @"SECT_BEFORE\SECT_I\vSIZE_PSC_C\8", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI, Symmetry=FALSE");
            // vSIZE_PSC_D mirrors vSIZE_PSC_B entry for entry at indices 0 to 6, BR1 to BR4-2. It
            // uses JR1, JR2, JR4 and JR3 where the B path uses JL1, JL2, JL4 and JL3, and adds
            // Symmetry=FALSE to each entry.
            data.AddParameter(MParameterInputType.Number, "BR1_CI", "BR1", "BR1", @"SECT_BEFORE\SECT_I\vSIZE_PSC_D\0", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI, Symmetry=FALSE");
            data.AddParameter(MParameterInputType.Number, "BR2_CI", "BR2", "BR2", @"SECT_BEFORE\SECT_I\vSIZE_PSC_D\1", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI, Symmetry=FALSE");
            data.AddParameter(MParameterInputType.Number, "BR2-1_CI", "BR2-1", "BR2-1", @"SECT_BEFORE\SECT_I\vSIZE_PSC_D\2", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI, JR1=TRUE, Symmetry=FALSE");
            data.AddParameter(MParameterInputType.Number, "BR2-2_CI", "BR2-2", "BR2-2", @"SECT_BEFORE\SECT_I\vSIZE_PSC_D\3", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI, JR2=TRUE, Symmetry=FALSE");
            data.AddParameter(MParameterInputType.Number, "BR4_CI", "BR4", "BR4", @"SECT_BEFORE\SECT_I\vSIZE_PSC_D\4", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI, Symmetry=FALSE");
            data.AddParameter(MParameterInputType.Number, "BR4-1_CI", "BR4-1", "BR4-1", @"SECT_BEFORE\SECT_I\vSIZE_PSC_D\5", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI, JR4=TRUE, Symmetry=FALSE");
            data.AddParameter(MParameterInputType.Number, "BR4-2_CI", "BR4-2", "BR4-2", @"SECT_BEFORE\SECT_I\vSIZE_PSC_D\6", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CI, JR3=TRUE, Symmetry=FALSE");
            // CT begins with its own four Fixed entries, again passing 0. Their keys end in _CT so
            // they differ from the CI keys A_L to D_L, while the names stay the same.
            data.AddParameter(MParameterInputType.Number, "A_L_CT", "A_L", "A_L", @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\7", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", @"SHAPE=CT");
            data.AddParameter(MParameterInputType.Number, "B_L_CT", "B_L", "B_L", @"SECT_BEFORE\SECT_I\vSIZE_PSC_B\7", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", @"SHAPE=CT");
            data.AddParameter(MParameterInputType.Number, "C_L_CT", "C_L", "C_L", @"SECT_BEFORE\SECT_I\vSIZE_PSC_C\6", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", @"SHAPE=CT");
            data.AddParameter(MParameterInputType.Number, "D_L_CT", "D_L", "D_L", @"SECT_BEFORE\SECT_I\vSIZE_PSC_D\7", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", @"SHAPE=CT");
            // CT lays out vSIZE_PSC_A differently from CI: H1 (tied to J1) at 0, HL1 to HL3 at 1
            // to 3, then BL1 to BL4 at 4 to 7. The same index therefore means a different entry
            // under CI and CT; for example, index 4 is HL2-2 under CI but BL1 under CT.
            data.AddParameter(MParameterInputType.Number, "H1_CT", "H1", "H1", @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\0", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT, J1=TRUE");
            data.AddParameter(MParameterInputType.Number, "HL1_CT", "HL1", "HL1", @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\1", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT");
            data.AddParameter(MParameterInputType.Number, "HL2_CT", "HL2", "HL2", @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\2", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT");
            data.AddParameter(MParameterInputType.Number, "HL3_CT", "HL3", "HL3", @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\3", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT");
            data.AddParameter(MParameterInputType.Number, "BL1_CT", "BL1", "BL1", @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\4", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT");
            data.AddParameter(MParameterInputType.Number, "BL2_CT", "BL2", "BL2", @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\5", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT");
            data.AddParameter(MParameterInputType.Number, "BL3_CT", "BL3", "BL3", @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\6", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT");
            data.AddParameter(MParameterInputType.Number, "BL4_CT", "BL4", "BL4", @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\7", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT");
            // CT's vSIZE_PSC_B collects all eight jointed left sub-entries, and each JL flag
            // appears in the condition of one HL and one BL entry. JL1 goes with HL2-1 and BL3-1,
            // JL2 with HL2-2 and BL3-2, JL3 with HL3-1 and BL2-1, and JL4 with HL3-2 and BL2-2.
            data.AddParameter(MParameterInputType.Number, "HL2-1_CT", "HL2-1", "HL2-1", @"SECT_BEFORE\SECT_I\vSIZE_PSC_B\0", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT, JL1=TRUE");
            data.AddParameter(MParameterInputType.Number, "HL2-2_CT", "HL2-2", "HL2-2", @"SECT_BEFORE\SECT_I\vSIZE_PSC_B\1", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT, JL2=TRUE");
            data.AddParameter(MParameterInputType.Number, "HL3-1_CT", "HL3-1", "HL3-1", @"SECT_BEFORE\SECT_I\vSIZE_PSC_B\2", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT, JL3=TRUE");
            data.AddParameter(MParameterInputType.Number, "HL3-2_CT", "HL3-2", "HL3-2", @"SECT_BEFORE\SECT_I\vSIZE_PSC_B\3", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT, JL4=TRUE");
            data.AddParameter(MParameterInputType.Number, "BL2-1_CT", "BL2-1", "BL2-1", @"SECT_BEFORE\SECT_I\vSIZE_PSC_B\4", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT, JL3=TRUE");
            data.AddParameter(MParameterInputType.Number, "BL2-2_CT", "BL2-2", "BL2-2", @"SECT_BEFORE\SECT_I\vSIZE_PSC_B\5", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT, JL4=TRUE");
            data.AddParameter(MParameterInputType.Number, "BL3-1_CT", "BL3-1", "BL3-1", @"SECT_BEFORE\SECT_I\vSIZE_PSC_B\6", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT, JL1=TRUE");
            data.AddParameter(MParameterInputType.Number, "BL3-2_CT", "BL3-2", "BL3-2", @"SECT_BEFORE\SECT_I\vSIZE_PSC_B\7", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT, JL2=TRUE");
            // CT's right side puts HR1 to HR3 and BR1 to BR4 together in vSIZE_PSC_C at indices 0
            // to 6, each also naming Symmetry=FALSE. Unlike path A on the left, there is no H1
            // counterpart here.
            data.AddParameter(MParameterInputType.Number, "HR1_CT", "HR1", "HR1", @"SECT_BEFORE\SECT_I\vSIZE_PSC_C\0", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT, Symmetry=FALSE");
            data.AddParameter(MParameterInputType.Number, "HR2_CT", "HR2", "HR2", @"SECT_BEFORE\SECT_I\vSIZE_PSC_C\1", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT, Symmetry=FALSE");
            data.AddParameter(MParameterInputType.Number, "HR3_CT", "HR3", "HR3", @"SECT_BEFORE\SECT_I\vSIZE_PSC_C\2", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT, Symmetry=FALSE");
            data.AddParameter(MParameterInputType.Number, "BR1_CT", "BR1", "BR1", @"SECT_BEFORE\SECT_I\vSIZE_PSC_C\3", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT, Symmetry=FALSE");
            data.AddParameter(MParameterInputType.Number, "BR2_CT", "BR2", "BR2", @"SECT_BEFORE\SECT_I\vSIZE_PSC_C\4", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT, Symmetry=FALSE");
            data.AddParameter(MParameterInputType.Number, "BR3_CT", "BR3", "BR3", @"SECT_BEFORE\SECT_I\vSIZE_PSC_C\5", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT, Symmetry=FALSE");
            data.AddParameter(MParameterInputType.Number, "BR4_CT", "BR4", "BR4", @"SECT_BEFORE\SECT_I\vSIZE_PSC_C\6", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT, Symmetry=FALSE");
            // vSIZE_PSC_D mirrors CT's B path using JR flags. JR1 goes with HR2-1 and BR3-1, JR2
            // with HR2-2 and BR3-2, JR3 with HR3-1 and BR2-1, and JR4 with HR3-2 and BR2-2, all
            // also naming Symmetry=FALSE.
            data.AddParameter(MParameterInputType.Number, "HR2-1_CT", "HR2-1", "HR2-1", @"SECT_BEFORE\SECT_I\vSIZE_PSC_D\0", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT, JR1=TRUE, Symmetry=FALSE");
            data.AddParameter(MParameterInputType.Number, "HR2-2_CT", "HR2-2", "HR2-2", @"SECT_BEFORE\SECT_I\vSIZE_PSC_D\1", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT, JR2=TRUE, Symmetry=FALSE");
            data.AddParameter(MParameterInputType.Number, "HR3-1_CT", "HR3-1", "HR3-1", @"SECT_BEFORE\SECT_I\vSIZE_PSC_D\2", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT, JR3=TRUE, Symmetry=FALSE");
            data.AddParameter(MParameterInputType.Number, "HR3-2_CT", "HR3-2", "HR3-2", @"SECT_BEFORE\SECT_I\vSIZE_PSC_D\3", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT, JR4=TRUE, Symmetry=FALSE");
            data.AddParameter(MParameterInputType.Number, "BR2-1_CT", "BR2-1", "BR2-1", @"SECT_BEFORE\SECT_I\vSIZE_PSC_D\4", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT, JR3=TRUE, Symmetry=FALSE");
            data.AddParameter(MParameterInputType.Number, "BR2-2_CT", "BR2-2", "BR2-2", @"SECT_BEFORE\SECT_I\vSIZE_PSC_D\5", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT, JR4=TRUE, Symmetry=FALSE");
            data.AddParameter(MParameterInputType.Number, "BR3-1_CT", "BR3-1", "BR3-1", @"SECT_BEFORE\SECT_I\vSIZE_PSC_D\6", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT, JR1=TRUE, Symmetry=FALSE");
            data.AddParameter(MParameterInputType.Number, "BR3-2_CT", "BR3-2", "BR3-2", @"SECT_BEFORE\SECT_I\vSIZE_PSC_D\7", GH_ParamAccess.item, RequireOptionEnum.Optional, default, "", @"SHAPE=CT, JR2=TRUE, Symmetry=FALSE");

            // Symmetry is the flag that the HR and BR entries and the JR flags test with
            // Symmetry=FALSE. It defaults to true, and unlike the joint flags its path carries no
            // JOINT index.
            data.AddParameter(MParameterInputType.Bool, "Symmetry", "Symmetry", "Symmetry", @"", GH_ParamAccess.item, RequireOptionEnum.Optional, true, "", @"SHAPE=CI|CT");
            // The joint flags take JOINT indices 0 to 8 in the order J1, JL1 to JL4, JR1 to JR4,
            // each defaulting to false. Every dimension that names a joint flag as TRUE therefore
            // needs that flag switched on.
            data.AddParameter(MParameterInputType.Bool, "J1", "J1", "J1", @"SECT_BEFORE\JOINT\0", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", @"SHAPE=CI|CT");
            data.AddParameter(MParameterInputType.Bool, "JL1", "JL1", "JL1", @"SECT_BEFORE\JOINT\1", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", @"SHAPE=CI|CT");
            data.AddParameter(MParameterInputType.Bool, "JL2", "JL2", "JL2", @"SECT_BEFORE\JOINT\2", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", @"SHAPE=CI|CT");
            data.AddParameter(MParameterInputType.Bool, "JL3", "JL3", "JL3", @"SECT_BEFORE\JOINT\3", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", @"SHAPE=CI|CT");
            data.AddParameter(MParameterInputType.Bool, "JL4", "JL4", "JL4", @"SECT_BEFORE\JOINT\4", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", @"SHAPE=CI|CT");
            // The four JR flags themselves name Symmetry=FALSE, and the HR and BR sub-entries that
            // name a JR flag repeat Symmetry=FALSE in their own condition.
            data.AddParameter(MParameterInputType.Bool, "JR1", "JR1", "JR1", @"SECT_BEFORE\JOINT\5", GH_ParamAccess.item, RequireOptionEnum.Optional, false, @"", @"SHAPE=CI|CT, Symmetry=FALSE");
            data.AddParameter(MParameterInputType.Bool, "JR2", "JR2", "JR2", @"SECT_BEFORE\JOINT\6", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", @"SHAPE=CI|CT, Symmetry=FALSE");
            data.AddParameter(MParameterInputType.Bool, "JR3", "JR3", "JR3", @"SECT_BEFORE\JOINT\7", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", @"SHAPE=CI|CT, Symmetry=FALSE");
            data.AddParameter(MParameterInputType.Bool, "JR4", "JR4", "JR4", @"SECT_BEFORE\JOINT\8", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", @"SHAPE=CI|CT, Symmetry=FALSE");

            // Assigned after all inputs are added: a single required, item-access output of Data
            // type, whose names and description reuse the component's title text.
            data.Output = new MParameter(
                MParameterInputType.Data,
                "GirderDimensionofCompositeShape",
                "Girder Dimension of Composite Shape",
                "Girder Dimension of Composite Shape",
                @"Girder Dimension of Composite Shape",
                GH_ParamAccess.item,
                RequireOptionEnum.Required);
        }
    }
}
