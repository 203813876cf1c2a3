/*
 * Declares the inputs and single Data output of a Grasshopper component for a PSC section, then
 * turns its nested left and right dimension blocks into flat entries addressed by backslash paths
 * under SECT_BEFORE. InitializeData registers every input on an MData. AddUserParameter later
 * reads SHAPE, the two dimension MData objects and the symmetric flag back from that same MData.
 * It then writes "__AUTO" copies of each recognised dimension with a path into vSIZE_PSC_A/B (left
 * side) or vSIZE_PSC_C/D (right side), removes the nested inputs and any JOINT entries, and
 * appends nine joint flags. The internal static helpers at the end supply a typed value for a null
 * dimension and read joint flags, folding a null block or a missing key to false.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Has no fields. All state lives in the MData handed to InitializeData and AddUserParameter,
    /// and the static helpers read only their arguments.
    /// </summary>
    public class CreatePSCNonBoxShapeComponent : MComponentBase3
    {
        /// <summary>
        /// GH_Exposure sets where Grasshopper shows a component: quinary is the fifth ribbon group
        /// and hidden keeps it off the ribbon. The two overrides give the component different
        /// placements in those two exposure properties.
        /// </summary>
        public override GH_Exposure ExposureCivil { get { return GH_Exposure.quinary; } }
        public override GH_Exposure ExposureGen { get { return GH_Exposure.hidden; } }
        /// <summary>
        /// Grasshopper identifies a component type by this Guid, so saved definitions that use this
        /// component depend on it staying the same.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("1C92A8E1-C96C-4057-ABFB-208983A544D4"); } }
        /// <summary>
        /// The display strings passed to the base constructor repeat the data.Name set in
        /// InitializeData, so a rename has to touch both places.
        /// </summary>
        public CreatePSCNonBoxShapeComponent() : base("PSC Non Box Shape", "PSC Non Box Shape", "PSC Non Box Shape", "Norbevia", "Properties") { }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_properties_pscnonboxshape;

        /// <summary>
        /// Entries are added in the order written here. Each call gives a key, a display name, a
        /// description, and a SECT_BEFORE path in the same backslash form that AddUserParameter
        /// writes into JKey. It then gives access, requirement, a default and two further strings;
        /// the last string names another key and a value, such as USE_SYMMETRIC=FALSE.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "PSC Non Box Shape";
            // AddUserParameter compares this text with == against PSCM, PSCI and PSCT. That
            // comparison is ordinal and case-sensitive, so any other value, including "pscm",
            // passes through that method with no entries added or removed.
            data.AddParameter(MParameterInputType.Text, "SHAPE", "Shape", "Shape", "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "SECT\\NonBoxShape", "", null);
            // Expected to arrive as an MData holding dimension keys such as H1, H(L,R)2 or
            // B(L,R)4-1, plus joint switches J1 and Jl1 to Jl4. AddUserParameter reads it with an
            // as cast, so a value of any other type is treated like a missing block.
            data.AddParameter(MParameterInputType.Data, "Non Box Dimension", "Non Box Dimension", "Non Box Dimension", "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);
            // Its keys use the same names as the left block, but AddUserParameter sends them to
            // the vSIZE_PSC_C and vSIZE_PSC_D paths. The block is read when USE_SYMMETRIC is
            // false, or when the left block is null.
            data.AddParameter(MParameterInputType.Data, "Non Box Dimension Right", "Non Box Dimension Right", "Non Box Dimension Right", "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USE_SYMMETRIC=FALSE", null);
            // The default here is true, but AddUserParameter falls back to false when the flag
            // cannot be read. An unreadable flag therefore leads to the non-symmetric path, not
            // the symmetric one.
            data.AddParameter(MParameterInputType.Bool, "USE_SYMMETRIC", "Symmetric", "Symmetric", "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, true, "", "SHAPE=PSCM|PSCI|PSCT", null);
            // SECTTYPE is fixed to the text PSC for every shape this component handles.
            data.AddParameter(MParameterInputType.Text, "SECTTYPE", "SECTTYPE", "SECTTYPE", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "PSC", "", "", null);

            // In the symmetric PSCM case AddUserParameter copies this value into PSC_OPT2, so both
            // cell types end up equal.
            data.AddParameter(MParameterInputType.Text, "PSC_OPT1", "Cell Type", "Cell Type", "SECT_BEFORE\\PSC_OPT1", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "SECT\\MID_CELL_TYPE", "SHAPE=PSCM", null);
            // Written by AddUserParameter whenever PSCM is symmetric, whatever the user entered. A
            // separate value only stays in place when USE_SYMMETRIC is false.
            data.AddParameter(MParameterInputType.Text, "PSC_OPT2", "Cell Type Right", "Cell Type Right", "SECT_BEFORE\\PSC_OPT2", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "SECT\\MID_CELL_TYPE", "SHAPE=PSCM, USE_SYMMETRIC=FALSE", null);

            // The shear check and web-thickness inputs are required Data items with an empty path
            // argument, so they carry no SECT_BEFORE path of their own.
            data.AddParameter(MParameterInputType.Data, "SHEAR_CHECK", "Shear Check", "Shear Check", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            data.AddParameter(MParameterInputType.Data, "WEB_THICK_FOR_SHEAR", "Web Thick. for Shear", "Web Thick. for Shear", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);

            // The torsion pair uses path index 0 under USE_WEB_THICK and WEB_THICK. The value
            // entry names USE_WEB_THICK0=FALSE in its last string.
            data.AddParameter(MParameterInputType.Bool, "USE_WEB_THICK0", "Web Thick. Check for Torsion",
                              "Web Thick. Check for Torsion", "SECT_BEFORE\\USE_WEB_THICK\\0", GH_ParamAccess.item, RequireOptionEnum.Required, false, "", "", null);
            data.AddParameter(MParameterInputType.Number, "WEB_THICK0", "Web Thick. Value for Torsion",
                              "Web Thick. Value for Torsion", "SECT_BEFORE\\WEB_THICK\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USE_WEB_THICK0=FALSE", null);
            // The index-1 torsion entries are Fixed, with false and 0 as their defaults.
            data.AddParameter(MParameterInputType.Bool, "USE_WEB_THICK1", "Web Thick. Check for Torsion",
                              "Web Thick. Check for Torsion", "SECT_BEFORE\\USE_WEB_THICK\\1", GH_ParamAccess.item, RequireOptionEnum.Fixed, false, "", "", null);
            data.AddParameter(MParameterInputType.Number, "WEB_THICK1", "Web Thick. Value for Torsion",
                              "Web Thick. Value for Torsion", "SECT_BEFORE\\WEB_THICK\\1", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "", null);
            // The mesh size value below names USE_USER_DEF_MESHSIZE=TRUE, pairing it with this
            // switch. The switch defaults to false and the value to null.
            data.AddParameter(MParameterInputType.Bool, "USE_USER_DEF_MESHSIZE", "Mesh Size Calculation Option",
                              "Mesh Size Calculation Option", "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "", null);
            data.AddParameter(MParameterInputType.Number, "MESHSIZE", "Mesh Size",
                              "Mesh Size", "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USE_USER_DEF_MESHSIZE=TRUE", null);

            // Key and path indices line up as follows: USE_AUTO_SHEAR_CHECK1_2 points at
            // USE_AUTO_SHEAR_CHECK_POS\1\1. The digit before _2 is the last path index, and the
            // middle index is 1 for all three. All are Fixed with defaults false or 0.
            data.AddParameter(MParameterInputType.Bool, "USE_AUTO_SHEAR_CHECK0_2", "Auto Shear Check Z1",
                              "Auto Shear Check Z1", "SECT_BEFORE\\USE_AUTO_SHEAR_CHECK_POS\\1\\0", GH_ParamAccess.item, RequireOptionEnum.Fixed, false, "", "", null);
            data.AddParameter(MParameterInputType.Bool, "USE_AUTO_SHEAR_CHECK1_2", "Auto Shear Check Z2",
                              "Auto Shear Check Z2", "SECT_BEFORE\\USE_AUTO_SHEAR_CHECK_POS\\1\\1", GH_ParamAccess.item, RequireOptionEnum.Fixed, false, "", "", null);
            data.AddParameter(MParameterInputType.Bool, "USE_AUTO_SHEAR_CHECK2_2", "Auto Shear Check Z3",
                              "Auto Shear Check Z3", "SECT_BEFORE\\USE_AUTO_SHEAR_CHECK_POS\\1\\2", GH_ParamAccess.item, RequireOptionEnum.Fixed, false, "", "", null);

            // Same indexing as the switches above. AUTO_SHEAR_CHECK2_2 lands at
            // AUTO_SHEAR_CHECK_POS\1\2.
            data.AddParameter(MParameterInputType.Number, "AUTO_SHEAR_CHECK0_2", "Shear Check Z1",
                              "Shear Check Z1", "SECT_BEFORE\\AUTO_SHEAR_CHECK_POS\\1\\0", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "", null);
            data.AddParameter(MParameterInputType.Number, "AUTO_SHEAR_CHECK1_2", "Shear Check Z2",
                              "Shear Check Z2", "SECT_BEFORE\\AUTO_SHEAR_CHECK_POS\\1\\1", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "", null);
            data.AddParameter(MParameterInputType.Number, "AUTO_SHEAR_CHECK2_2", "Shear Check Z3",
                              "Shear Check Z3", "SECT_BEFORE\\AUTO_SHEAR_CHECK_POS\\1\\2", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "", null);

            // Switches and values for web thickness in shear follow the same pattern: key digit n
            // with suffix _2 maps to the path ending \1\n.
            data.AddParameter(MParameterInputType.Bool, "USE_WEB_THICK_SHEAR0_2", "Auto Web Thick. Shear t1",
                              "Auto Web Thick. Shear t1", "SECT_BEFORE\\USE_WEB_THICK_SHEAR\\1\\0", GH_ParamAccess.item, RequireOptionEnum.Fixed, false, "", "", null);
            data.AddParameter(MParameterInputType.Bool, "USE_WEB_THICK_SHEAR1_2", "Auto Web Thick. Shear t2",
                              "Auto Web Thick. Shear t2", "SECT_BEFORE\\USE_WEB_THICK_SHEAR\\1\\1", GH_ParamAccess.item, RequireOptionEnum.Fixed, false, "", "", null);
            data.AddParameter(MParameterInputType.Bool, "USE_WEB_THICK_SHEAR2_2", "Auto Web Thick. Shear t3",
                              "Auto Web Thick. Shear t3", "SECT_BEFORE\\USE_WEB_THICK_SHEAR\\1\\2", GH_ParamAccess.item, RequireOptionEnum.Fixed, false, "", "", null);

            data.AddParameter(MParameterInputType.Number, "WEB_THICK_SHEAR0_2", "Web Thick. Shear t1",
                              "Web Thick. Shear t1", "SECT_BEFORE\\WEB_THICK_SHEAR\\1\\0", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "", null);
            data.AddParameter(MParameterInputType.Number, "WEB_THICK_SHEAR1_2", "Web Thick. Shear t2",
                              "Web Thick. Shear t2", "SECT_BEFORE\\WEB_THICK_SHEAR\\1\\1", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "", null);
            data.AddParameter(MParameterInputType.Number, "WEB_THICK_SHEAR2_2", "Web Thick. Shear t3",
                              "Web Thick. Shear t3", "SECT_BEFORE\\WEB_THICK_SHEAR\\1\\2", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "", null);

            // A single Data item under the key PSCNonBoxShape.
            data.Output = new MParameter(MParameterInputType.Data, "PSCNonBoxShape", "PSC Non Box Shape", "PSC Non Box Shape", "PSC Non Box Shape", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null);
        }
        /// <summary>
        /// Picks at most one of six branches: shape PSCM, PSCI or PSCT, each either with a left
        /// block present, or with the left block null and the right block present. When both blocks
        /// are null, or the shape is anything else, data is left untouched. Every branch mutates
        /// the same data it reads from, which is why the inputs are captured in locals first.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            // A missing SHAPE becomes an empty string, which matches no branch below.
            string shape = data.TryGetValue("SHAPE", out string shapes) ? shapes : string.Empty;
            // These references are taken before any RemoveParameters call. The joint flags read
            // later still come from these objects even after their entries have been removed from
            // data.
            MData data1 = data.GetValue("Non Box Dimension") as MData;
            MData data2 = data.GetValue("Non Box Dimension Right") as MData;
            string psc_opt1 = data.TryGetValue("PSC_OPT1", out string value) ? value : string.Empty;
            string psc_opt2 = data.TryGetValue("PSC_OPT2", out string value1) ? value1 : string.Empty;
            // Example: with no readable USE_SYMMETRIC, bSym is false and the right block decides
            // the right-side values.
            bool bSym = data.TryGetValue("USE_SYMMETRIC", out bool use_sym) ? use_sym : false;

            // PSCM with a left block. The right block may be null here; the steps that read it
            // check for that or go through a null-tolerant helper.
            if (shape == "PSCM" && data1 != null)
            {
                // Left-side table, 16 keys. H1 and the nine H(L,R) keys fill vSIZE_PSC_A indices 0
                // to 9, and the six B(L,R) keys fill vSIZE_PSC_B indices 0 to 5.
                Dictionary<string, string> mapPscm = new Dictionary<string, string>()
                {
                    { "H1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\0"},

                    { "H(L,R)1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\1"},
                    { "H(L,R)2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\2"},
                    { "H(L,R)2-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\3"},
                    { "H(L,R)2-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\4"},
                    { "H(L,R)3", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\5"},
                    { "H(L,R)4", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\6"},
                    { "H(L,R)4-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\7"},
                    { "H(L,R)4-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\8"},
                    { "H(L,R)5", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\9"},

                    { "B(L,R)1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\0"},
                    { "B(L,R)2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\1"},
                    { "B(L,R)2-1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\2"},
                    { "B(L,R)2-2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\3"},
                    { "B(L,R)4-1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\4"},
                    { "B(L,R)4-2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\5"},

                };

                // Right-side table. It has the same keys minus H1, so each C index is one lower
                // than the matching A index: H(L,R)3 goes to A\5 on the left and C\4 on the right.
                // The B keys keep their indices in D.
                Dictionary<string, string> rightPsc = new Dictionary<string, string>()
                {
                    { "H(L,R)1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\0"},
                    { "H(L,R)2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\1"},
                    { "H(L,R)2-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\2"},
                    { "H(L,R)2-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\3"},
                    { "H(L,R)3", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\4"},
                    { "H(L,R)4", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\5"},
                    { "H(L,R)4-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\6"},
                    { "H(L,R)4-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\7"},
                    { "H(L,R)5", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\8"},
                    { "B(L,R)1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\0"},
                    { "B(L,R)2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\1"},
                    { "B(L,R)2-1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\2"},
                    { "B(L,R)2-2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\3"},
                    { "B(L,R)4-1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\4"},
                    { "B(L,R)4-2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\5"},

                };

                var mapping = new Dictionary<string, string>()
                {
                    { "vSIZE_PSC_A", "vSIZE_PSC_C" },
                    { "vSIZE_PSC_B", "vSIZE_PSC_D" },
                };

                {
                    // Keys not in the table, such as J1 and Jl1 to Jl4, produce no dimension
                    // entry. The joint flags are read from the block further down.
                    foreach (var p in data1.GetParameterList())
                    {
                        if (mapPscm.TryGetValue(p.Key, out string jKey))
                        {
                            // A null value gets a typed value from the type, so a null Number
                            // becomes 0.0. A null Data value stays null.
                            var val = p.Value ?? GetPscmDefaultValue(p.InputType);
                            // Example: key H(L,R)2 holding 0.35 yields an entry keyed
                            // H(L,R)2__AUTO with JKey SECT_BEFORE\SECT_I\vSIZE_PSC_A\2 and value
                            // 0.35.
                            var newP1 = new MParameter(p) { Key = p.Key + "__AUTO", JKey = jKey, Value = val };
                            data.AddParameter(newP1);

                            // bAdd is false only when the path both ends in \0 and lies under
                            // vSIZE_PSC_A, which is H1's A\0. B(L,R)1 at B\0 still passes because
                            // its path has no vSIZE_PSC_A. H1 is also absent from rightPsc, so the
                            // right-side lookup excludes it as well.
                            bool bAdd = !jKey.EndsWith("\\0") || !jKey.Contains("vSIZE_PSC_A");
                            // Symmetric case: the same left value is written again to the
                            // right-side path. For H(L,R)2 that is C\1. This second entry has the
                            // same Key as the first and differs only in JKey.
                            if (bAdd && bSym && rightPsc.TryGetValue(p.Key, out string jKey2))
                            {
                                var val2 = p.Value ?? GetPscmDefaultValue(p.InputType);
                                var newP2 = new MParameter(p) { Key = p.Key + "__AUTO", JKey = jKey2, Value = val2 };
                                data.AddParameter(newP2);
                            }
                        }
                    }

                    #region [Non-Symmetric Empty
                    // Non-symmetric case: right-side paths take their values from the right block
                    // instead. If that block is null, no right-side dimension entries are written.
                    if (!bSym && data1 != null && data2 != null)
                    {
                        foreach (var p in data2.GetParameterList())
                        {
                            if (rightPsc.TryGetValue(p.Key, out string jKey))
                            {
                                var val = p.Value ?? GetPscmDefaultValue(p.InputType);
                                var newP1 = new MParameter(p) { Key = p.Key + "__AUTO", JKey = jKey, Value = val };
                                data.AddParameter(newP1);
                            }
                        }
                    }
                    #endregion [Non-Symmetric Empty

                    // Runs only when symmetric and PSC_OPT1 can be read as text. It overwrites the
                    // first entry keyed PSC_OPT2 if there is one; otherwise it adds a Text entry
                    // at SECT_BEFORE\PSC_OPT2 holding the same value. The PSCI and PSCT branches
                    // have no such step.
                    if (bSym && data1 != null && data.TryGetValue("PSC_OPT1", out string val1))
                    {
                        var p = (data.GetParameterList()).FirstOrDefault(x => x.Key == "PSC_OPT2");
                        if (p != null) p.Value = val1;
                        else data.AddParameter(new MParameter(MParameterInputType.Text, "PSC_OPT2",
                                                              "PSC_OPT2", "Cell Type Right", "SECT_BEFORE\\PSC_OPT2", GH_ParamAccess.item, RequireOptionEnum.Optional, val1, null, null, null));

                    }
                    // "Non Box Dimension Right" ends in Right, so only the left input matches the
                    // suffix test. The regex matches JOINT_0 and JOINT_12__AUTO but not JOINT_ or
                    // JOINT_1x. This runs after the copies, so entries keyed like H(L,R)2__AUTO
                    // survive, and it clears old JOINT entries so that the nine added below are
                    // the only ones.
                    data.RemoveParameters(
                        p => p.Key.EndsWith("Non Box Dimension")
                             || Regex.IsMatch(p.Key, @"^JOINT_\d+(__AUTO)?$")
                    );
                    // The right input entry is removed only in the non-symmetric case. With bSym
                    // true it stays in data.
                    if (bSym == false)
                    {
                        data.RemoveParameters(
                            p => p.Key.EndsWith("Non Box Dimension Right")
                                 || Regex.IsMatch(p.Key, @"^JOINT_\d+(__AUTO)?$")
                        );
                    }

                    // Layout of the nine flags: index 0 comes from J1, indices 1 to 4 from the
                    // left block's Jl1 to Jl4, and indices 5 to 8 from the right side. Example:
                    // with symmetric input and Jl2 true, both index 2 and index 6 are true.
                    bool[] Jl1 = new bool[9];
                    Jl1[0] = GetPscmJointFlag(data1, "J1");
                    Jl1[1] = GetPscmJointFlag(data1, "Jl1");
                    Jl1[2] = GetPscmJointFlag(data1, "Jl2");
                    Jl1[3] = GetPscmJointFlag(data1, "Jl3");
                    Jl1[4] = GetPscmJointFlag(data1, "Jl4");
                    if (bSym)
                    {
                        Jl1[5] = GetPscmJointFlag(data1, "Jl1");
                        Jl1[6] = GetPscmJointFlag(data1, "Jl2");
                        Jl1[7] = GetPscmJointFlag(data1, "Jl3");
                        Jl1[8] = GetPscmJointFlag(data1, "Jl4");
                    }
                    else
                    {
                        // The right block can be null here. The helper then returns false, so
                        // indices 5 to 8 stay false.
                        Jl1[5] = GetPscmJointFlag(data2, "Jl1");
                        Jl1[6] = GetPscmJointFlag(data2, "Jl2");
                        Jl1[7] = GetPscmJointFlag(data2, "Jl3");
                        Jl1[8] = GetPscmJointFlag(data2, "Jl4");
                    }

                    // Adds JOINT_0__AUTO to JOINT_8__AUTO as Bool entries with paths
                    // SECT_BEFORE\JOINT\0 to \8. For each one the flag is passed as the
                    // constructor default and also assigned to Value.
                    for (int i = 0; i < Jl1.Length; i++)
                    {
                        var P = new MParameter(MParameterInputType.Bool, $"JOINT_{i}__AUTO", $"JOINT_{i}", $"JOINT_{i}", $"SECT_BEFORE\\JOINT\\{i}", GH_ParamAccess.item, RequireOptionEnum.Optional, Jl1[i], null, null, null);
                        P.Value = Jl1[i];
                        data.AddParameter(P);
                    }
                }
            }
            else if (shape == "PSCM" && data1 == null && data2 != null)
            {
                // Reached only when the left block is null and the right block is present.
                // USE_SYMMETRIC is not consulted in this branch, so right dimensions are mapped
                // even when the flag is true.
                Dictionary<string, string> rightPsc = new Dictionary<string, string>()
                {
                    { "H(L,R)1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\0"},
                    { "H(L,R)2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\1"},
                    { "H(L,R)2-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\2"},
                    { "H(L,R)2-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\3"},
                    { "H(L,R)3", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\4"},
                    { "H(L,R)4", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\5"},
                    { "H(L,R)4-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\6"},
                    { "H(L,R)4-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\7"},
                    { "H(L,R)5", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\8"},
                    { "B(L,R)1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\0"},
                    { "B(L,R)2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\1"},
                    { "B(L,R)2-1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\2"},
                    { "B(L,R)2-2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\3"},
                    { "B(L,R)4-1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\4"},
                    { "B(L,R)4-2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\5"},
                };


                {
                    // Only the right table is used. Values that are null are filled by
                    // GetPscmRightDefaultValue, which gives the same typed values as the left
                    // helper.
                    foreach (var p in data2.GetParameterList())
                    {
                        if (rightPsc.TryGetValue(p.Key, out string jKey))
                        {
                            var val = p.Value ?? GetPscmRightDefaultValue(p.InputType);
                            var newP1 = new MParameter(p) { Key = p.Key + "__AUTO", JKey = jKey, Value = val };
                            data.AddParameter(newP1);
                        }
                    }

                    // Removes the right input and any JOINT entries. The left input key is not
                    // removed in this branch.
                    data.RemoveParameters(
                        p => p.Key.EndsWith("Non Box Dimension Right")
                             || Regex.IsMatch(p.Key, @"^JOINT_\d+(__AUTO)?$")
                    );

                    // Only indices 5 to 8 are assigned. Indices 0 to 4 keep the default false of a
                    // new bool array, and J1 is never read.
                    bool[] Jl1 = new bool[9];
                    Jl1[5] = GetPscmRightJointFlag(data2, "Jl1");
                    Jl1[6] = GetPscmRightJointFlag(data2, "Jl2");
                    Jl1[7] = GetPscmRightJointFlag(data2, "Jl3");
                    Jl1[8] = GetPscmRightJointFlag(data2, "Jl4");
                    for (int i = 0; i < Jl1.Length; i++)
                    {
                        var P = new MParameter(MParameterInputType.Bool, $"JOINT_{i}__AUTO", $"JOINT_{i}", $"JOINT_{i}", $"SECT_BEFORE\\JOINT\\{i}", GH_ParamAccess.item, RequireOptionEnum.Optional, Jl1[i], null, null, null);
                        P.Value = Jl1[i];
                        data.AddParameter(P);
                    }
                }
            }
            else if (shape == "PSCI" && data1 != null)
            {
                // PSCI left table, 17 keys. It differs from PSCM only by B(L,R)4 at B\4, which
                // moves B(L,R)4-1 and B(L,R)4-2 to B\5 and B\6.
                Dictionary<string, string> mapPsci = new Dictionary<string, string>()
                {
                    {"H1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\0"},

                    { "H(L,R)1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\1"},
                    { "H(L,R)2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\2"},
                    { "H(L,R)2-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\3"},
                    { "H(L,R)2-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\4"},
                    { "H(L,R)3", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\5"},
                    { "H(L,R)4", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\6"},
                    { "H(L,R)4-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\7"},
                    { "H(L,R)4-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\8"},
                    { "H(L,R)5", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\9"},

                    { "B(L,R)1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\0"},
                    { "B(L,R)2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\1"},
                    { "B(L,R)2-1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\2"},
                    { "B(L,R)2-2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\3"},
                    { "B(L,R)4",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\4"},
                    { "B(L,R)4-1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\5"},
                    { "B(L,R)4-2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\6"},
                };

                // Right table for PSCI. B(L,R)4 takes D\4 and the two sub-widths after it move up
                // to D\5 and D\6, mirroring the left table.
                Dictionary<string, string> rightPsc = new Dictionary<string, string>()
                {
                    { "H(L,R)1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\0"},
                    { "H(L,R)2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\1"},
                    { "H(L,R)2-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\2"},
                    { "H(L,R)2-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\3"},
                    { "H(L,R)3", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\4"},
                    { "H(L,R)4", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\5"},
                    { "H(L,R)4-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\6"},
                    { "H(L,R)4-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\7"},
                    { "H(L,R)5", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\8"},
                    { "B(L,R)1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\0"},
                    { "B(L,R)2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\1"},
                    { "B(L,R)2-1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\2"},
                    { "B(L,R)2-2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\3"},
                    { "B(L,R)4",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\4"},
                    { "B(L,R)4-1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\5"},
                    { "B(L,R)4-2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\6"},
                };

                var mapping = new Dictionary<string, string>()
                {
                    { "vSIZE_PSC_A", "vSIZE_PSC_C" },
                    { "vSIZE_PSC_B", "vSIZE_PSC_D" },
                };

                {
                    // Same expansion as the PSCM branch, using the PSCI tables and the PSCI value
                    // helper.
                    foreach (var p in data1.GetParameterList())
                    {
                        if (mapPsci.TryGetValue(p.Key, out string jKey))
                        {
                            var val = p.Value ?? GetPsciDefaultValue(p.InputType);
                            var newP1 = new MParameter(p) { Key = p.Key + "__AUTO", JKey = jKey, Value = val };
                            data.AddParameter(newP1);

                            // Again only H1's A\0 path fails this test. For example, B(L,R)4 at
                            // B\4 is mirrored to D\4 when symmetric.
                            bool bAdd = !jKey.EndsWith("\\0") || !jKey.Contains("vSIZE_PSC_A");
                            if (bAdd && bSym && rightPsc.TryGetValue(p.Key, out string jKey2))
                            {
                                var val2 = p.Value ?? GetPsciDefaultValue(p.InputType);
                                var newP2 = new MParameter(p) { Key = p.Key + "__AUTO", JKey = jKey2, Value = val2 };
                                data.AddParameter(newP2);
                            }
                        }
                    }

                    #region [Non-Symmetric Empty
                    // Non-symmetric PSCI: right values come from the right block, and nothing is
                    // written if it is null.
                    if (!bSym && data1 != null && data2 != null)
                    {
                        foreach (var p in data2.GetParameterList())
                        {
                            if (rightPsc.TryGetValue(p.Key, out string jKey))
                            {
                                var val = p.Value ?? GetPsciDefaultValue(p.InputType);
                                var newP1 = new MParameter(p) { Key = p.Key + "__AUTO", JKey = jKey, Value = val };
                                data.AddParameter(newP1);
                            }
                        }
                    }
                    #endregion [Non-Symmetric Empty

                    // Same cleanup as for PSCM. It runs after the __AUTO copies exist and before
                    // the joint flags are added.
                    data.RemoveParameters(
                        p => p.Key.EndsWith("Non Box Dimension")
                             || Regex.IsMatch(p.Key, @"^JOINT_\d+(__AUTO)?$")
                    );
                    // The right input entry is removed only when the section is not symmetric.
                    if (bSym == false)
                    {
                        data.RemoveParameters(
                            p => p.Key.EndsWith("Non Box Dimension Right")
                                 || Regex.IsMatch(p.Key, @"^JOINT_\d+(__AUTO)?$")
                        );
                    }

                    // Same nine-slot layout. Symmetric input copies the left Jl flags into indices
                    // 5 to 8.
                    bool[] Jl1 = new bool[9];
                    Jl1[0] = GetPsciJointFlag(data1, "J1");
                    Jl1[1] = GetPsciJointFlag(data1, "Jl1");
                    Jl1[2] = GetPsciJointFlag(data1, "Jl2");
                    Jl1[3] = GetPsciJointFlag(data1, "Jl3");
                    Jl1[4] = GetPsciJointFlag(data1, "Jl4");
                    if (bSym)
                    {
                        Jl1[5] = GetPsciJointFlag(data1, "Jl1");
                        Jl1[6] = GetPsciJointFlag(data1, "Jl2");
                        Jl1[7] = GetPsciJointFlag(data1, "Jl3");
                        Jl1[8] = GetPsciJointFlag(data1, "Jl4");
                    }
                    else
                    {
                        Jl1[5] = GetPsciJointFlag(data2, "Jl1");
                        Jl1[6] = GetPsciJointFlag(data2, "Jl2");
                        Jl1[7] = GetPsciJointFlag(data2, "Jl3");
                        Jl1[8] = GetPsciJointFlag(data2, "Jl4");
                    }

                    for (int i = 0; i < Jl1.Length; i++)
                    {
                        var P = new MParameter(MParameterInputType.Bool, $"JOINT_{i}__AUTO", $"JOINT_{i}", $"JOINT_{i}", $"SECT_BEFORE\\JOINT\\{i}", GH_ParamAccess.item, RequireOptionEnum.Optional, Jl1[i], null, null, null);
                        P.Value = Jl1[i];
                        data.AddParameter(P);
                    }
                }
            }
            else if (shape == "PSCI" && data1 == null && data2 != null)
            {
                // PSCI with only the right block present. Like the PSCM equivalent, USE_SYMMETRIC
                // is ignored here.
                Dictionary<string, string> rightPsc = new Dictionary<string, string>()
                {

                    { "H(L,R)1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\0"},
                    { "H(L,R)2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\1"},
                    { "H(L,R)2-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\2"},
                    { "H(L,R)2-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\3"},
                    { "H(L,R)3", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\4"},
                    { "H(L,R)4", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\5"},
                    { "H(L,R)4-1", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\6"},
                    { "H(L,R)4-2", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\7"},
                    { "H(L,R)5", "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\8"},
                    { "B(L,R)1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\0"},
                    { "B(L,R)2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\1"},
                    { "B(L,R)2-1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\2"},
                    { "B(L,R)2-2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\3"},
                    { "B(L,R)4",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\4"},
                    { "B(L,R)4-1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\5"},
                    { "B(L,R)4-2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\6"},
                };

                {
                    // Each matching right key gets an __AUTO entry at its C or D path. Null values
                    // are filled by GetPsciRightDefaultValue.
                    foreach (var p in data2.GetParameterList())
                    {
                        if (rightPsc.TryGetValue(p.Key, out string jKey))
                        {
                            var val = p.Value ?? GetPsciRightDefaultValue(p.InputType);
                            var newP1 = new MParameter(p) { Key = p.Key + "__AUTO", JKey = jKey, Value = val };
                            data.AddParameter(newP1);
                        }
                    }

                    // Removes the right input and JOINT entries but leaves the left input key
                    // alone.
                    data.RemoveParameters(
                         p => p.Key.EndsWith("Non Box Dimension Right")
                              || Regex.IsMatch(p.Key, @"^JOINT_\d+(__AUTO)?$")
                     );

                    // Left flags 0 to 4 stay false. Only the right block's Jl1 to Jl4 fill indices
                    // 5 to 8.
                    bool[] Jl1 = new bool[9];
                    Jl1[5] = GetPsciRightJointFlag(data2, "Jl1");
                    Jl1[6] = GetPsciRightJointFlag(data2, "Jl2");
                    Jl1[7] = GetPsciRightJointFlag(data2, "Jl3");
                    Jl1[8] = GetPsciRightJointFlag(data2, "Jl4");
                    for (int i = 0; i < Jl1.Length; i++)
                    {
                        var P = new MParameter(MParameterInputType.Bool, $"JOINT_{i}__AUTO", $"JOINT_{i}", $"JOINT_{i}", $"SECT_BEFORE\\JOINT\\{i}", GH_ParamAccess.item, RequireOptionEnum.Optional, Jl1[i], null, null, null);
                        P.Value = Jl1[i];
                        data.AddParameter(P);
                    }
                }
            }
            else if (shape == "PSCT" && data1 != null)
            {
                // The PSCT grouping differs from the other shapes. vSIZE_PSC_A holds H1 and the
                // seven whole H and B dimensions at indices 0 to 7, and vSIZE_PSC_B holds the
                // eight -1/-2 sub-dimensions at indices 0 to 7.
                Dictionary<string, string> mapPsct = new Dictionary<string, string>()
                {
                    { "H1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\0"},

                    { "H(L,R)1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\1"},
                    { "H(L,R)2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\2"},
                    { "H(L,R)3",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\3"},
                    { "B(L,R)1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\4"},
                    { "B(L,R)2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\5"},
                    { "B(L,R)3",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\6"},
                    { "B(L,R)4",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\7"},

                    { "H(L,R)2-1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\0"},
                    { "H(L,R)2-2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\1"},
                    { "H(L,R)3-1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\2"},
                    { "H(L,R)3-2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\3"},
                    { "B(L,R)2-1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\4"},
                    { "B(L,R)2-2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\5"},
                    { "B(L,R)3-1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\6"},
                    { "B(L,R)3-2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\7"},
                 };

                // B(L,R)4 goes to A\7 on the left and C\6 on the right. H(L,R)2-1 keeps index 0,
                // at B\0 and D\0, because H1 exists only in the A group.
                Dictionary<string, string> rightPsc = new Dictionary<string, string>()
                {
                    { "H(L,R)1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\0"},
                    { "H(L,R)2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\1"},
                    { "H(L,R)3",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\2"},
                    { "B(L,R)1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\3"},
                    { "B(L,R)2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\4"},
                    { "B(L,R)3",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\5"},
                    { "B(L,R)4",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\6"},

                    { "H(L,R)2-1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\0"},
                    { "H(L,R)2-2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\1"},
                    { "H(L,R)3-1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\2"},
                    { "H(L,R)3-2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\3"},
                    { "B(L,R)2-1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\4"},
                    { "B(L,R)2-2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\5"},
                    { "B(L,R)3-1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\6"},
                    { "B(L,R)3-2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\7"},
                 };

                var mapping = new Dictionary<string, string>()
                {
                    { "vSIZE_PSC_A", "vSIZE_PSC_C" },
                    { "vSIZE_PSC_B", "vSIZE_PSC_D" },
                };

                {
                    // Same expansion as the other shapes, using the PSCT tables and the PSCT value
                    // helper.
                    foreach (var p in data1.GetParameterList())
                    {
                        if (mapPsct.TryGetValue(p.Key, out string jKey))
                        {
                            var val = p.Value ?? GetPsctDefaultValue(p.InputType);
                            var newP1 = new MParameter(p) { Key = p.Key + "__AUTO", JKey = jKey, Value = val };
                            data.AddParameter(newP1);

                            // Only H1's A\0 path fails this test. H(L,R)2-1 at B\0 passes because
                            // its path has no vSIZE_PSC_A.
                            bool bAdd = !jKey.EndsWith("\\0") || !jKey.Contains("vSIZE_PSC_A");
                            if (bAdd && bSym && rightPsc.TryGetValue(p.Key, out string jKey2))
                            {
                                var val2 = p.Value ?? GetPsctDefaultValue(p.InputType);
                                var newP2 = new MParameter(p) { Key = p.Key + "__AUTO", JKey = jKey2, Value = val2 };
                                data.AddParameter(newP2);
                            }
                        }
                    }

                    #region [Non-Symmetric Empty
                    // Non-symmetric PSCT: right values come from the right block, and nothing is
                    // written if it is null.
                    if (!bSym && data1 != null && data2 != null)
                    {
                        foreach (var p in data2.GetParameterList())
                        {
                            if (rightPsc.TryGetValue(p.Key, out string jKey))
                            {
                                var val = p.Value ?? GetPsctDefaultValue(p.InputType);
                                var newP1 = new MParameter(p) { Key = p.Key + "__AUTO", JKey = jKey, Value = val };
                                data.AddParameter(newP1);
                            }
                        }
                    }
                    #endregion [Non-Symmetric Empty

                    // Same ordering rule as the other shapes: remove the inputs after the copies
                    // are taken and before the joints are re-added.
                    data.RemoveParameters(
                        p => p.Key.EndsWith("Non Box Dimension")
                             || Regex.IsMatch(p.Key, @"^JOINT_\d+(__AUTO)?$")
                    );

                    // The right input is removed only in the non-symmetric case.
                    if (bSym == false)
                    {
                        data.RemoveParameters(
                            p => p.Key.EndsWith("Non Box Dimension Right")
                                 || Regex.IsMatch(p.Key, @"^JOINT_\d+(__AUTO)?$")
                        );
                    }

                    // Same nine-slot joint layout, read through the PSCT flag helper.
                    bool[] Jl1 = new bool[9];
                    Jl1[0] = GetPsctJointFlag(data1, "J1");
                    Jl1[1] = GetPsctJointFlag(data1, "Jl1");
                    Jl1[2] = GetPsctJointFlag(data1, "Jl2");
                    Jl1[3] = GetPsctJointFlag(data1, "Jl3");
                    Jl1[4] = GetPsctJointFlag(data1, "Jl4");
                    if (bSym)
                    {
                        Jl1[5] = GetPsctJointFlag(data1, "Jl1");
                        Jl1[6] = GetPsctJointFlag(data1, "Jl2");
                        Jl1[7] = GetPsctJointFlag(data1, "Jl3");
                        Jl1[8] = GetPsctJointFlag(data1, "Jl4");
                    }
                    else
                    {
                        Jl1[5] = GetPsctJointFlag(data2, "Jl1");
                        Jl1[6] = GetPsctJointFlag(data2, "Jl2");
                        Jl1[7] = GetPsctJointFlag(data2, "Jl3");
                        Jl1[8] = GetPsctJointFlag(data2, "Jl4");
                    }

                    for (int i = 0; i < Jl1.Length; i++)
                    {
                        var P = new MParameter(MParameterInputType.Bool, $"JOINT_{i}__AUTO", $"JOINT_{i}", $"JOINT_{i}", $"SECT_BEFORE\\JOINT\\{i}", GH_ParamAccess.item, RequireOptionEnum.Optional, Jl1[i], null, null, null);
                        P.Value = Jl1[i];
                        data.AddParameter(P);
                    }
                }
            }
            else if (shape == "PSCT" && data1 == null && data2 != null)
            {
                // PSCT with only the right block present. It uses the same right table as the
                // branch above and ignores USE_SYMMETRIC.
                Dictionary<string, string> rightPsc = new Dictionary<string, string>()
                {
                    { "H(L,R)1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\0"},
                    { "H(L,R)2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\1"},
                    { "H(L,R)3",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\2"},
                    { "B(L,R)1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\3"},
                    { "B(L,R)2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\4"},
                    { "B(L,R)3",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\5"},
                    { "B(L,R)4",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\6"},

                    { "H(L,R)2-1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\0"},
                    { "H(L,R)2-2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\1"},
                    { "H(L,R)3-1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\2"},
                    { "H(L,R)3-2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\3"},
                    { "B(L,R)2-1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\4"},
                    { "B(L,R)2-2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\5"},
                    { "B(L,R)3-1",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\6"},
                    { "B(L,R)3-2",  "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\7"},
                 };

                {
                    // Keys outside the table, including the Jl switches, produce no dimension
                    // entry.
                    foreach (var p in data2.GetParameterList())
                    {
                        if (rightPsc.TryGetValue(p.Key, out string jKey))
                        {
                            var val = p.Value ?? GetPsctRightDefaultValue(p.InputType);
                            var newP1 = new MParameter(p) { Key = p.Key + "__AUTO", JKey = jKey, Value = val };
                            data.AddParameter(newP1);
                        }
                    }

                    // Removes the right input and any JOINT entries before the fresh joint flags
                    // are added.
                    data.RemoveParameters(
                        p => p.Key.EndsWith("Non Box Dimension Right")
                             || Regex.IsMatch(p.Key, @"^JOINT_\d+(__AUTO)?$")
                    );

                    // Only the right joint slots 5 to 8 are filled. J1 and the left slots stay
                    // false.
                    bool[] Jl1 = new bool[9];
                    Jl1[5] = GetPsctRightJointFlag(data2, "Jl1");
                    Jl1[6] = GetPsctRightJointFlag(data2, "Jl2");
                    Jl1[7] = GetPsctRightJointFlag(data2, "Jl3");
                    Jl1[8] = GetPsctRightJointFlag(data2, "Jl4");
                    for (int i = 0; i < Jl1.Length; i++)
                    {
                        var P = new MParameter(MParameterInputType.Bool, $"JOINT_{i}__AUTO", $"JOINT_{i}", $"JOINT_{i}", $"SECT_BEFORE\\JOINT\\{i}", GH_ParamAccess.item, RequireOptionEnum.Optional, Jl1[i], null, null, null);
                        P.Value = Jl1[i];
                        data.AddParameter(P);
                    }
                }
            }


        }

        #region [Property Method ==================================================== ]
        /// <summary>
        /// Maps an input type to the value used when a dimension is null. Number gives a boxed 0.0
        /// double and Int a boxed 0; Data and any other type give null, so a null Data value stays
        /// null. The other five value helpers below have the same table.
        /// </summary>
        internal static object GetPscmDefaultValue(MParameterInputType type)
        {
            switch (type)
            {
                case MParameterInputType.Number: return 0.0;
                case MParameterInputType.Int: return 0;
                case MParameterInputType.Bool: return false;
                case MParameterInputType.Text: return string.Empty;
                default: return null;
            }
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ?:, so this reads as (src != null &amp;&amp; TryGetValue)
        /// ? v : false. A null block or a failed lookup yields false, and v is used only after a
        /// successful lookup.
        /// </summary>
        internal static bool GetPscmJointFlag(MData src, string key)
        {
            return src != null && src.TryGetValue(key, out bool v) ? v : false;
        }

        /// <summary>
        /// Same table as GetPscmDefaultValue. Only the PSCM branch with a null left block calls it.
        /// </summary>
        internal static object GetPscmRightDefaultValue(MParameterInputType type)
        {
            switch (type)
            {
                case MParameterInputType.Number: return 0.0;
                case MParameterInputType.Int: return 0;
                case MParameterInputType.Bool: return false;
                case MParameterInputType.Text: return string.Empty;
                default: return null;
            }
        }

        /// <summary>
        /// Same rule as GetPscmJointFlag. It is called only with the right block, where a null
        /// block has already been ruled out by the branch test.
        /// </summary>
        internal static bool GetPscmRightJointFlag(MData src, string key)
        {
            return src != null && src.TryGetValue(key, out bool v) ? v : false;
        }


        /// <summary>
        /// Same value table. The PSCI branch with a left block uses it for the left copies, the
        /// mirrored copies and the right-block copies.
        /// </summary>
        internal static object GetPsciDefaultValue(MParameterInputType type)
        {
            switch (type)
            {
                case MParameterInputType.Number: return 0.0;
                case MParameterInputType.Int: return 0;
                case MParameterInputType.Bool: return false;
                case MParameterInputType.Text: return string.Empty;
                default: return null;
            }
        }

        /// <summary>
        /// Used for all nine PSCI flags when the left block is present. It returns false when the
        /// non-symmetric right block is null.
        /// </summary>
        internal static bool GetPsciJointFlag(MData src, string key)
        {
            return src != null && src.TryGetValue(key, out bool v) ? v : false;
        }

        /// <summary>
        /// Same value table, used only when the PSCI left block is null.
        /// </summary>
        internal static object GetPsciRightDefaultValue(MParameterInputType type)
        {
            switch (type)
            {
                case MParameterInputType.Number: return 0.0;
                case MParameterInputType.Int: return 0;
                case MParameterInputType.Bool: return false;
                case MParameterInputType.Text: return string.Empty;
                default: return null;
            }
        }

        /// <summary>
        /// Same null and missing-key handling. It reads only the right block's Jl1 to Jl4.
        /// </summary>
        internal static bool GetPsciRightJointFlag(MData src, string key)
        {
            return src != null && src.TryGetValue(key, out bool v) ? v : false;
        }

        /// <summary>
        /// Same value table, used by the PSCT branch with a left block for every copy it writes.
        /// </summary>
        internal static object GetPsctDefaultValue(MParameterInputType type)
        {
            switch (type)
            {
                case MParameterInputType.Number: return 0.0;
                case MParameterInputType.Int: return 0;
                case MParameterInputType.Bool: return false;
                case MParameterInputType.Text: return string.Empty;
                default: return null;
            }
        }

        /// <summary>
        /// Used for all nine PSCT flags. Symmetric input reads the left block twice, once for slots
        /// 1 to 4 and once for slots 5 to 8.
        /// </summary>
        internal static bool GetPsctJointFlag(MData src, string key)
        {
            return src != null && src.TryGetValue(key, out bool v) ? v : false;
        }

        /// <summary>
        /// Same value table, used only when the PSCT left block is null.
        /// </summary>
        internal static object GetPsctRightDefaultValue(MParameterInputType type)
        {
            switch (type)
            {
                case MParameterInputType.Number: return 0.0;
                case MParameterInputType.Int: return 0;
                case MParameterInputType.Bool: return false;
                case MParameterInputType.Text: return string.Empty;
                default: return null;
            }
        }

        /// <summary>
        /// Same null and missing-key handling. It is called for slots 5 to 8 with the right block.
        /// </summary>
        internal static bool GetPsctRightJointFlag(MData src, string key)
        {
            return src != null && src.TryGetValue(key, out bool v) ? v : false;
        }
        #endregion [Property Method ==================================================== ]
    }
}
