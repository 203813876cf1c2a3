/*
 * Builds the flat parameter set for a PSC box section in Grasshopper. InitializeData declares the
 * inputs and one data output, and AddUserParameter reads a few of those inputs back to expand the
 * nested outer and inner dimension groups. SHAPE selects one of five branches. Each branch looks
 * up every child Key of the groups in its own dictionary, which gives the target JKey path. Each
 * matching child is cloned with an __AUTO key suffix and appended to the same MData, followed by
 * JOINT_i boolean parameters read from joint flags in the groups. The static helpers at the end
 * supply zero values by input type and boolean reads that return false when a group is null, for
 * all branches.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GH_IO.Serialization;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Keeps no instance state. Everything it contributes is the declared inputs from
    /// InitializeData plus the parameters AddUserParameter derives from the MData it receives, so
    /// each call works only from the values in that MData.
    /// </summary>
    public class CreatePSCBoxShapeComponent : MComponentBase3 
    {
        /// <summary>
        /// Two exposure values are kept. GH_Exposure.hidden is the Grasshopper value that keeps a
        /// component off the ribbon, while quinary places it in the fifth ribbon group.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.quinary;
        public override GH_Exposure ExposureGen => GH_Exposure.hidden;

        /// <summary>
        /// Grasshopper records this GUID in saved definitions to find the component again, so
        /// changing it leaves existing instances in saved files unresolved. The getter builds a new
        /// Guid on each call, but always from the same literal.
        /// </summary>
        public override Guid ComponentGuid => new Guid("9B5BF367-4E13-40D4-9290-E1B952E534E9");
        public CreatePSCBoxShapeComponent() : base("PSC Box Shape", "PSC Box Shape", "PSC Box Shape", "Norbevia", "Properties") { }

        protected override Bitmap Icon => Properties.Resources.ico28_property_pscboxshape1; 

        /// <summary>
        /// Declares every input in a fixed order, followed by the single Data output. The first
        /// argument of each AddParameter call is the key that AddUserParameter later reads back:
        /// SHAPE, the four dimension groups, PSC_OPT3, PSC_OPT4 and USE_SYMMETRIC. If one of those
        /// keys is renamed here but not in the matching TryGetValue call, that call falls back to
        /// its empty or false value.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            // Same text as the display name passed to the base constructor.
            data.Name = "PSC Box Shape";
            // SHAPE is the switch for AddUserParameter. Only the exact, case-sensitive texts 1CEL,
            // 2CEL, 3CEL, NCE2, PSCH and PSCB produce derived parameters. Any other text,
            // including a missing value read as an empty string, adds nothing.
            data.AddParameter(MParameterInputType.Text, "SHAPE", "Shape", "Shape", "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "SECT\\BoxShape");
            // Both dimension groups are Data inputs that AddUserParameter casts with as MData. A
            // value of any other type is therefore handled like a missing group, and every branch
            // then adds no dimension or joint parameters at all.
            data.AddParameter(MParameterInputType.Data, "Outer Box Dimension", "Outer Box Dimension", "Outer Box Dimension", "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, null, "");
            data.AddParameter(MParameterInputType.Data, "Inner Box Dimension", "Inner Box Dimension", "Inner Box Dimension", "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, null, "");
            // The declared default here is true, but AddUserParameter falls back to false when
            // this value cannot be read as a bool. An unreadable value therefore takes the
            // non-symmetric paths, not the symmetric ones.
            data.AddParameter(MParameterInputType.Bool, "USE_SYMMETRIC", "Symmetric", "Symmetric", "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, true, "", "SHAPE=NCE2 ; PSC_OPT3=1CELL|2CELL");

            // Declared as Fixed with the literal PSC as its value. Unlike the other Fixed entries,
            // it uses an empty path string.
            data.AddParameter(MParameterInputType.Text, "SECTTYPE", "SECTTYPE", "SECTTYPE", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "PSC", "");
            data.AddParameter(MParameterInputType.Number, "SWIDTH", "Slab", "Slab", "SECT_BEFORE\\SECT_I\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "PSC_OPT1=POLYGON, PSC_OPT2 >=3 ; PSC_OPT1=CIRCLE, PSC_OPT2>=2");

            data.AddParameter(MParameterInputType.Text, "PSC_OPT1", "NCELL2_Polygon", "NCELL2_Polygon", "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "SECT\\N2TYPE", "SHAPE=NCE2");
            data.AddParameter(MParameterInputType.Text, "PSC_OPT2", "Number of Cell", "Number of Cell", "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "SECT\\NumberOfCell", "SHAPE=NCE2");

            // The right-side groups become obdR and ibdR. NCE2 and PSCB copy dimensions from them
            // only when USE_SYMMETRIC is false and both are present. The PSCB joint step reads
            // obdR on its own and tolerates null.
            data.AddParameter(MParameterInputType.Data, "Outer Box Dimension Right", "Outer Box Dimension Right", "Outer Box Dimension Right", "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, null, "", "USE_SYMMETRIC=FALSE");
            data.AddParameter(MParameterInputType.Data, "Inner Box Dimension Right", "Inner Box Dimension Right", "Inner Box Dimension Right", "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, null, "", "USE_SYMMETRIC=FALSE");
            // Bool with a declared default of false. Its trailing text names SHAPE and PSC_OPT1
            // values in the same KEY=VALUE form used by the other conditional inputs.
            data.AddParameter(MParameterInputType.Bool, "USE_SMALL_HOLE", "Side Hole", "Side Hole", "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "SHAPE=NCE2 , PSC_OPT1=CIRCLE");

            // PSC_OPT3 becomes shapeType in AddUserParameter, and only the PSCB branch compares
            // it. 1CELL and HALF have their own paths; every other value, including empty, takes
            // the 2CELL/others path.
            data.AddParameter(MParameterInputType.Text, "PSC_OPT3", "Section Type", "Section Type", "SECT_BEFORE\\PSC_OPT1", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "SECT\\PLAT_CELL_TYPE", "SHAPE=PSCB");
            // PSC_OPT4 becomes typeDetail. In the PSCB branch it is compared with LEFT inside the
            // HALF path and with RIGHT in the joint step, which runs for every shapeType.
            data.AddParameter(MParameterInputType.Text, "PSC_OPT4", "Type Detail", "Type Detail", "SECT_BEFORE\\PSC_OPT2", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "SECT\\PLAT_CELL_L", "SHAPE=PSCB, PSC_OPT3=HALF");
            data.AddParameter(MParameterInputType.Text, "PSC_OPT5", "Type Detail", "Type Detail", "SECT_BEFORE\\PSC_OPT2", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "SECT\\PLAT_CELL_TYPE2", "SHAPE=PSCB, PSC_OPT3=1CELL");
            // Fixed with a null value. The nearby PSC_OPT entries share its path prefix style,
            // ending in the PSC_OPT1 or PSC_OPT2 segment.
            data.AddParameter(MParameterInputType.Text, "PSC_OPT6", "N", "N", "SECT_BEFORE\\PSC_OPT2", GH_ParamAccess.item, RequireOptionEnum.Fixed, null, "", "PSC_OPT3=2CELL");

            data.AddParameter(MParameterInputType.Text, "PSC_OPT7", "Section Type", "Section Type", "SECT_BEFORE\\PSC_OPT1", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "SECT\\PLAT_CELL_L", "SHAPE=PSCH");
            data.AddParameter(MParameterInputType.Text, "PSC_OPT8", "Type Detail", "Type Detail", "SECT_BEFORE\\PSC_OPT2", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "SECT\\HALF_TYPE", "SHAPE=PSCH");

            data.AddParameter(MParameterInputType.Data, "SHEAR_CHECK", "Shear Check", "Shear Check", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "");
            data.AddParameter(MParameterInputType.Data, "WEB_THICK_FOR_SHEAR", "Web Thick. for Shear", "Web Thick. for Shear", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "");

            // Index 0 of the torsion web-thickness pair is user-facing: the flag is Required with
            // a default of false, and the value is Optional with a default of 0. Its trailing text
            // refers back to USE_WEB_THICK0. The index 1 pair below has the same path layout but
            // is Fixed.
            data.AddParameter(MParameterInputType.Bool, "USE_WEB_THICK0", "Web Thick. Check for Torsion", "Web Thick. Check for Torsion", "SECT_BEFORE\\USE_WEB_THICK\\0", GH_ParamAccess.item, RequireOptionEnum.Required, false);
            data.AddParameter(MParameterInputType.Number, "WEB_THICK0", "Web Thick. Value for Torsion", "Web Thick. Value for Torsion", "SECT_BEFORE\\WEB_THICK\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USE_WEB_THICK0=FALSE");

            data.AddParameter(MParameterInputType.Bool, "USE_WEB_THICK1", "Web Thick. Check for Torsion", "Web Thick. Check for Torsion", "SECT_BEFORE\\USE_WEB_THICK\\1", GH_ParamAccess.item, RequireOptionEnum.Fixed, false);
            data.AddParameter(MParameterInputType.Number, "WEB_THICK1", "Web Thick. Value for Torsion", "Web Thick. Value for Torsion", "SECT_BEFORE\\WEB_THICK\\1", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0);

            // The mesh-size flag defaults to false. MESHSIZE has no default, and its trailing text
            // names USE_USER_DEF_MESHSIZE=TRUE.
            data.AddParameter(MParameterInputType.Bool, "USE_USER_DEF_MESHSIZE", "Mesh Size Calculation Option", "Mesh Size Calculation Option", "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            data.AddParameter(MParameterInputType.Number, "MESHSIZE", "Mesh Size", "Mesh Size", "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "","USE_USER_DEF_MESHSIZE=TRUE");

            // The auto shear-check flags, values and web-thickness-for-shear entries are all
            // Fixed, with false or 0. The 0_2, 1_2 and 2_2 key endings match the 1\0, 1\1 and 1\2
            // endings of their paths.
            data.AddParameter(MParameterInputType.Bool, "USE_AUTO_SHEAR_CHECK0_2", "Auto Shear Check Z1", "Auto Shear Check Z1", "SECT_BEFORE\\USE_AUTO_SHEAR_CHECK_POS\\1\\0", GH_ParamAccess.item, RequireOptionEnum.Fixed, false);
            data.AddParameter(MParameterInputType.Bool, "USE_AUTO_SHEAR_CHECK1_2", "Auto Shear Check Z2", "Auto Shear Check Z2", "SECT_BEFORE\\USE_AUTO_SHEAR_CHECK_POS\\1\\1", GH_ParamAccess.item, RequireOptionEnum.Fixed, false);
            data.AddParameter(MParameterInputType.Bool, "USE_AUTO_SHEAR_CHECK2_2", "Auto Shear Check Z3", "Auto Shear Check Z3", "SECT_BEFORE\\USE_AUTO_SHEAR_CHECK_POS\\1\\2", GH_ParamAccess.item, RequireOptionEnum.Fixed, false);

            data.AddParameter(MParameterInputType.Number, "AUTO_SHEAR_CHECK0_2", "Shear Check Z1", "Shear Check Z1", "SECT_BEFORE\\AUTO_SHEAR_CHECK_POS\\1\\0", GH_ParamAccess.item, RequireOptionEnum.Fixed,   0);
            data.AddParameter(MParameterInputType.Number, "AUTO_SHEAR_CHECK1_2", "Shear Check Z2", "Shear Check Z2", "SECT_BEFORE\\AUTO_SHEAR_CHECK_POS\\1\\1", GH_ParamAccess.item, RequireOptionEnum.Fixed,   0);
            data.AddParameter(MParameterInputType.Number, "AUTO_SHEAR_CHECK2_2", "Shear Check Z3", "Shear Check Z3", "SECT_BEFORE\\AUTO_SHEAR_CHECK_POS\\1\\2", GH_ParamAccess.item, RequireOptionEnum.Fixed,   0);

            data.AddParameter(MParameterInputType.Bool, "USE_WEB_THICK_SHEAR0_2", "Auto Web Thick. Shear t1", "Auto Web Thick. Shear t1", "SECT_BEFORE\\USE_WEB_THICK_SHEAR\\1\\0", GH_ParamAccess.item, RequireOptionEnum.Fixed, false);
            data.AddParameter(MParameterInputType.Bool, "USE_WEB_THICK_SHEAR1_2", "Auto Web Thick. Shear t2", "Auto Web Thick. Shear t2", "SECT_BEFORE\\USE_WEB_THICK_SHEAR\\1\\1", GH_ParamAccess.item, RequireOptionEnum.Fixed, false);
            data.AddParameter(MParameterInputType.Bool, "USE_WEB_THICK_SHEAR2_2", "Auto Web Thick. Shear t3", "Auto Web Thick. Shear t3", "SECT_BEFORE\\USE_WEB_THICK_SHEAR\\1\\2", GH_ParamAccess.item, RequireOptionEnum.Fixed, false);

            data.AddParameter(MParameterInputType.Number, "WEB_THICK_SHEAR0_2", "Web Thick. Shear t1", "Web Thick. Shear t1", "SECT_BEFORE\\WEB_THICK_SHEAR\\1\\0", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0);
            data.AddParameter(MParameterInputType.Number, "WEB_THICK_SHEAR1_2", "Web Thick. Shear t2", "Web Thick. Shear t2", "SECT_BEFORE\\WEB_THICK_SHEAR\\1\\1", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0);
            data.AddParameter(MParameterInputType.Number, "WEB_THICK_SHEAR2_2", "Web Thick. Shear t3", "Web Thick. Shear t3", "SECT_BEFORE\\WEB_THICK_SHEAR\\1\\2", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0);

            // A single Data item output. The parameters added later in AddUserParameter are
            // appended to data's parameter list, not to this output.
            data.Output = new MParameter(MParameterInputType.Data, "PSCBoxShape", "PSC Box Shape", "PSC Box Shape", "PSC Box Shape", GH_ParamAccess.item, RequireOptionEnum.Required);
        }

        /// <summary>
        /// Only ever appends to data through AddParameter and never removes or edits existing
        /// entries. Every SHAPE branch ends in return, so at most one branch runs. Each branch does
        /// nothing unless both the outer and inner groups are MData. Dimension clones carry the
        /// source child's Key plus __AUTO and take their JKey from a per-shape dictionary, so the
        /// dictionaries are the only place where slot positions are defined.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            // A missing or non-text SHAPE becomes an empty string, which matches none of the
            // branches below.
            string shape = data.TryGetValue<string>("SHAPE", out string s) ? s : string.Empty;

            // The as casts yield null for any value that is not MData. The null checks in each
            // branch rely on that to skip a missing group.
            MData obd  = data.GetValue("Outer Box Dimension")       as MData;
            MData ibd  = data.GetValue("Inner Box Dimension")       as MData;
            MData obdR = data.GetValue("Outer Box Dimension Right") as MData;
            MData ibdR = data.GetValue("Inner Box Dimension Right") as MData;

            // Both options are read whatever SHAPE is, but only the PSCB branch uses them. A
            // missing value becomes an empty string and never equals 1CELL, HALF, LEFT or RIGHT.
            string shapeType = data.TryGetValue<string>("PSC_OPT3", out string st) ? st : string.Empty;
            string typeDetail = data.TryGetValue<string>("PSC_OPT4", out string td) ? td : string.Empty;
            // The fallback here is false even though InitializeData declares true as the default
            // for this key.
            bool isSym = data.TryGetValue<bool>("USE_SYMMETRIC", out bool sym) ? sym : false;

            // ----------------------------------------------------------
            // SHAPE = 1CEL / 2CEL: OBD+IBD
            // ----------------------------------------------------------
            if (shape == "1CEL" || shape == "2CEL")
            {
                // Both groups must be present. With only one of them, no dimension clones and no
                // joint flags are added for this shape.
                if (obd != null && ibd != null)
                {
                    // HO keys fill vSIZE_PSC_A slots 0 to 5 and BO keys fill vSIZE_PSC_B slots 0
                    // to 5, in the order listed. A child whose Key is not listed here is not
                    // copied.
                    var obdMap = new Dictionary<string, string>
                    {
                        ["HO1"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\0",
                        ["HO2"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\1",
                        ["HO2-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\2",
                        ["HO2-2"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\3",
                        ["HO3"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\4",
                        ["HO3-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\5",
                        ["BO1"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\0",
                        ["BO1-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\1",
                        ["BO1-2"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\2",
                        ["BO2"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\3",
                        ["BO2-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\4",
                        ["BO3"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\5",
                    };
                    // HI keys and their dash variants fill vSIZE_PSC_C slots 0 to 9, and BI keys
                    // fill vSIZE_PSC_D slots 0 to 7.
                    var ibdMap = new Dictionary<string, string>
                    {
                        ["HI1"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\0",
                        ["HI2"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\1",
                        ["HI2-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\2",
                        ["HI2-2"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\3",
                        ["HI3"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\4",
                        ["HI3-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\5",
                        ["HI4"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\6",
                        ["HI4-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\7",
                        ["HI4-2"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\8",
                        ["HI5"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\9",
                        ["BI1"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\0",
                        ["BI1-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\1",
                        ["BI1-2"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\2",
                        ["BI2-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\3",
                        ["BI3"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\4",
                        ["BI3-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\5",
                        ["BI3-2"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\6",
                        ["BI4"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\7",
                    };

                    // The loop walks the group's own list, so clones follow the group's order, not
                    // the map's. A null Value is replaced by the zero for its input type. For
                    // example, a Number child HO1 with no value becomes HO1__AUTO with JKey
                    // SECT_BEFORE\SECT_I\vSIZE_PSC_A\0 and value 0.0.
                    foreach (var p in obd.GetParameterList())
                    {
                        if (obdMap.TryGetValue(p.Key, out string gp))
                        {
                            object val = p.Value ?? GetDefaultValue(p.InputType);
                            // The copy constructor brings over the source's other settings, and
                            // the initializer then overrides Key, JKey and Value. The __AUTO
                            // suffix keeps the derived key distinct from the child's own Key.
                            var cloned = new MParameter(p) { Key = p.Key + "__AUTO", JKey = gp, Value = val };
                            data.AddParameter(cloned);
                        }
                    }
                    // Same pattern for the inner group. A child with a Data or other unlisted
                    // input type still gets null after the fallback, because GetDefaultValue
                    // returns null for those types.
                    foreach (var p in ibd.GetParameterList())
                    {
                        if (ibdMap.TryGetValue(p.Key, out string gp))
                        {
                            object val = p.Value ?? GetDefaultValue(p.InputType);
                            var cloned = new MParameter(p) { Key = p.Key + "__AUTO", JKey = gp, Value = val };
                            data.AddParameter(cloned);
                        }
                    }

                    // 조인트 파라미터
                    bool[] jointBools = new bool[8];
                    // The eight slots are fixed: JO1 to JO3 from the outer group become JOINT_0 to
                    // JOINT_2, and Jl1 to Jl5 from the inner group become JOINT_3 to JOINT_7. A
                    // flag that is missing, not a bool, or false gives false.
                    jointBools[0] = GetJointBool(obd, "JO1");
                    jointBools[1] = GetJointBool(obd, "JO2");
                    jointBools[2] = GetJointBool(obd, "JO3");
                    jointBools[3] = GetJointBool(ibd, "Jl1");
                    jointBools[4] = GetJointBool(ibd, "Jl2");
                    jointBools[5] = GetJointBool(ibd, "Jl3");
                    jointBools[6] = GetJointBool(ibd, "Jl4");
                    jointBools[7] = GetJointBool(ibd, "Jl5");

                    // Each flag becomes a Bool parameter keyed JOINT_i__AUTO with JKey
                    // SECT_BEFORE\JOINT\i, so the array index is the joint slot. Reordering the
                    // assignments above moves flags into different slots.
                    for (int i = 0; i < jointBools.Length; i++)
                    {
                        var jp = new MParameter(MParameterInputType.Bool,
                            $"JOINT_{i}__AUTO", $"JOINT_{i}", $"JOINT_{i}",
                            $"SECT_BEFORE\\JOINT\\{i}",
                            GH_ParamAccess.item, RequireOptionEnum.Optional,
                            jointBools[i]);
                        // The flag is passed to the constructor and also assigned to Value, so
                        // Value holds it whatever the constructor does with that argument.
                        jp.Value = jointBools[i];
                        data.AddParameter(jp);
                    }
                }
                // Returns even when a group was missing, so a 1CEL or 2CEL shape never falls
                // through to the later checks.
                return;
            }

            // ----------------------------------------------------------
            // SHAPE = 3CEL: OBD/IBD 키, 값이 없으면 반대쪽 치수에서 가져옴
            // ----------------------------------------------------------
            if (shape == "3CEL")
            {
                // As in the other branches, both groups are required before any lookup or joint
                // read happens.
                if (obd != null && ibd != null)
                {
                    // For 3CEL the outer map also lists HI and BI keys, and the inner map lists
                    // HO2-1, BO2-1 and similar keys. Both groups are searched below, so the map a
                    // key sits in only decides which group is tried first. HI1 to HI10 fill
                    // vSIZE_PSC_A 0 to 9; BI1 to BI7, HO1, HO2 and BO1 to BO3 fill vSIZE_PSC_B 0
                    // to 11.
                    var obdMap = new Dictionary<string, string>
                    {
                        ["HI1"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\0",
                        ["HI2"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\1",
                        ["HI3"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\2",
                        ["HI4"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\3",
                        ["HI5"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\4",
                        ["HI6"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\5",
                        ["HI7"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\6",
                        ["HI8"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\7",
                        ["HI9"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\8",
                        ["HI10"]  = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\9",
                        ["BI1"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\0",
                        ["BI2"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\1",
                        ["BI3"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\2",
                        ["BI4"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\3",
                        ["BI5"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\4",
                        ["BI6"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\5",
                        ["BI7"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\6",
                        ["HO1"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\7",
                        ["HO2"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\8",
                        ["BO1"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\9",
                        ["BO2"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\10",
                        ["BO3"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\11",
                    };
                    // Dash-variant H keys fill vSIZE_PSC_C 0 to 12 and dash-variant B keys fill
                    // vSIZE_PSC_D 0 to 12. The slot order follows this listing, so HI9 variants
                    // come before HI8 variants and BI7 before BI6.
                    var ibdMap = new Dictionary<string, string>
                    {
                        ["HO2-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\0",
                        ["HO2-2"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\1",
                        ["HI2-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\2",
                        ["HI2-2"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\3",
                        ["HI4-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\4",
                        ["HI4-2"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\5",
                        ["HI6-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\6",
                        ["HI6-2"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\7",
                        ["HI6-3"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\8",
                        ["HI9-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\9",
                        ["HI9-2"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\10",
                        ["HI8-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\11",
                        ["HI8-2"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\12",
                        ["BO2-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\0",
                        ["BO2-2"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\1",
                        ["BI1-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\2",
                        ["BI1-2"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\3",
                        ["BI4-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\4",
                        ["BI4-2"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\5",
                        ["BI3-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\6",
                        ["BI3-2"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\7",
                        ["BI3-3"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\8",
                        ["BI7-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\9",
                        ["BI7-2"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\10",
                        ["BI6-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\11",
                        ["BI6-2"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\12",
                    };

                    // Each group is indexed by child Key for direct lookup. ToDictionary throws
                    // ArgumentException if two children in one group share a Key. The
                    // null-conditional with Enumerable.Empty yields an empty index for a null
                    // group.
                    var obdParamMap = (obd?.GetParameterList() ?? Enumerable.Empty<MParameter>())
                        .ToDictionary(p => p.Key, p => p);
                    var ibdParamMap = (ibd?.GetParameterList() ?? Enumerable.Empty<MParameter>())
                        .ToDictionary(p => p.Key, p => p);

                    // This loop walks the map rather than the group, so clones come out in map
                    // order. A child with a null Value is passed over in favour of the other
                    // group. For example, HI1 null in the outer group but 250 in the inner group
                    // gives HI1__AUTO_OBD_FallbackIBD with JKey vSIZE_PSC_A\0 and value 250. If
                    // neither group has a value, that slot gets no parameter, since there is no
                    // zero fill in this branch.
                    foreach (var kv in obdMap)
                    {
                        string obdKey = kv.Key;
                        string newKey = kv.Value;

                        if (obdParamMap.TryGetValue(obdKey, out MParameter srcOBDparam) && srcOBDparam.Value != null)
                        {
                            // CloneAndAdd appends the suffix after __AUTO, giving for example
                            // HO1__AUTO_OBD, so the key records which map and which group supplied
                            // the value.
                            CloneAndAdd(data, srcOBDparam, newKey, "_OBD");
                        }
                        else if (ibdParamMap.TryGetValue(obdKey, out MParameter srcIBDparamFb) && srcIBDparamFb.Value != null)
                        {
                            // The fallback suffix keeps this key different from the direct case,
                            // so a reader of data can tell that the value came from the inner
                            // group.
                            CloneAndAdd(data, srcIBDparamFb, newKey, "_OBD_FallbackIBD");
                        }
                    }
                    // Mirror image of the loop above: the inner group is tried first, and the
                    // outer group is the fallback, marked with the _IBD_FallbackOBD suffix.
                    foreach (var kv in ibdMap)
                    {
                        string ibdKey = kv.Key;
                        string newKey = kv.Value;

                        if (ibdParamMap.TryGetValue(ibdKey, out MParameter srcIBDparam) && srcIBDparam.Value != null)
                        {
                            CloneAndAdd(data, srcIBDparam, newKey, "_IBD");
                        }
                        else if (obdParamMap.TryGetValue(ibdKey, out MParameter srcOBDparamFb) && srcOBDparamFb.Value != null)
                        {
                            CloneAndAdd(data, srcOBDparamFb, newKey, "_IBD_FallbackOBD");
                        }
                    }

                    // 3CEL 조인트: IBD(Jl1~Jl11) + OBD(JO1~JO2)
                    bool[] jointBools13 = new bool[13];
                    // Thirteen slots with the inner flags first: Jl1 to Jl11 become JOINT_0 to
                    // JOINT_10, and JO1 and JO2 become JOINT_11 and JOINT_12. This is the reverse
                    // of the outer-first order used for 1CEL, 2CEL and PSCH.
                    jointBools13[0]  = GetCellJointBool(ibd,  "Jl1");
                    jointBools13[1]  = GetCellJointBool(ibd,  "Jl2");
                    jointBools13[2]  = GetCellJointBool(ibd,  "Jl3");
                    jointBools13[3]  = GetCellJointBool(ibd,  "Jl4");
                    jointBools13[4]  = GetCellJointBool(ibd,  "Jl5");
                    jointBools13[5]  = GetCellJointBool(ibd,  "Jl6");
                    jointBools13[6]  = GetCellJointBool(ibd,  "Jl7");
                    jointBools13[7]  = GetCellJointBool(ibd,  "Jl8");
                    jointBools13[8]  = GetCellJointBool(ibd,  "Jl9");
                    jointBools13[9]  = GetCellJointBool(ibd,  "Jl10");
                    jointBools13[10] = GetCellJointBool(ibd,  "Jl11");
                    jointBools13[11] = GetCellJointBool(obd,  "JO1");
                    jointBools13[12] = GetCellJointBool(obd,  "JO2");

                    // Same JOINT_i__AUTO construction as the other branches, with indexes running
                    // from 0 to 12.
                    for (int i = 0; i < jointBools13.Length; i++)
                    {
                        var jp = new MParameter(MParameterInputType.Bool,
                            $"JOINT_{i}__AUTO", $"JOINT_{i}", $"JOINT_{i}",
                            $"SECT_BEFORE\\JOINT\\{i}",
                            GH_ParamAccess.item, RequireOptionEnum.Optional,
                            jointBools13[i]);
                        jp.Value = jointBools13[i];
                        data.AddParameter(jp);
                    }
                }
                // Ends the 3CEL branch whether or not anything was added.
                return;
            }

            // ========== NCE2 (SHAPE=NCE2): JOINT 라우팅 ==========
            if (shape == "NCE2")
            {
                // Both groups are required. The right-side groups are optional and only matter
                // when USE_SYMMETRIC is false.
                if (obd != null && ibd != null)
                {
                    // obdMap: OBD params → SECT_I\vSIZE_PSC_A
                    var obdMap = new Dictionary<string, string>
                    {
                        ["HO1"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\0",
                        ["HO2"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\1",
                        ["HO2-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\2",
                        ["HO3"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\3",
                        ["HO4"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\4",
                        ["BO1"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\5",
                        ["BO1-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\6",
                        ["BO2"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\7",
                        ["BO3"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\8",
                        ["BO4"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\9",
                        ["BO5"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\10",
                    };
                    // ibdMap: IBD params → SECT_I\vSIZE_PSC_B
                    var ibdMap = new Dictionary<string, string>
                    {
                        ["HI1"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\0",
                        ["HI2"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\1",
                        ["HI2-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\2",
                        ["HI3"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\3",
                        ["HI4"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\4",
                        ["HI5"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\5",
                        ["HI6"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\6",
                        ["BI1"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\7",
                        ["BI2"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\8",
                        ["BI2-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\9",
                        ["BI3"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\10",
                        ["BI4"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\11",
                        ["BI5"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\12",
                        ["BI6"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\13",
                        ["BI7"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\14",
                        ["BI8"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\15",
                        ["R1"]    = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\16",
                        ["R2"]    = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\17",
                    };
                    // obdSideMap: OBD params → SECT_I\vSIZE_PSC_C (non-symmetric OBD side)
                    var obdSideMap = new Dictionary<string, string>
                    {
                        ["HO1"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\0",
                        ["HO2"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\1",
                        ["HO2-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\2",
                        ["HO3"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\3",
                        ["HO4"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\4",
                        ["BO1"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\5",
                        ["BO1-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\6",
                        ["BO2"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\7",
                        ["BO3"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\8",
                        ["BO4"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\9",
                        ["BO5"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\10",
                    };
                    // ibdSideMap: IBD params → SECT_I\vSIZE_PSC_D (non-symmetric IBD side)
                    var ibdSideMap = new Dictionary<string, string>
                    {
                        ["HI1"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\0",
                        ["HI2"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\1",
                        ["HI2-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\2",
                        ["HI3"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\3",
                        ["HI4"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\4",
                        ["HI5"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\5",
                        ["HI6"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\6",
                        ["BI1"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\7",
                        ["BI2"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\8",
                        ["BI2-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\9",
                        ["BI3"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\10",
                        ["BI4"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\11",
                        ["BI5"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\12",
                        ["BI6"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\13",
                        ["BI7"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\14",
                        ["BI8"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\15",
                        ["R1"]    = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\16",
                        ["R2"]    = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\17",
                    };
                    // suffixSectMaps: symmetric copy of the A/B sections to the C/D sections
                    var suffixSectMaps = new Dictionary<string, string>
                    {
                        ["vSIZE_PSC_A"] = "vSIZE_PSC_C",
                        ["vSIZE_PSC_B"] = "vSIZE_PSC_D",
                    };

                    // Unlike 1CEL and 2CEL, a child with a null Value is skipped rather than
                    // zero-filled, so its slot gets no parameter. When isSym is true, each copied
                    // child is added a second time with its JKey section rewritten. For example,
                    // HO2 first gets SECT_BEFORE\SECT_I\vSIZE_PSC_A\1 and then
                    // SECT_BEFORE\SECT_I\vSIZE_PSC_C\1, which is the same slot obdSideMap assigns
                    // to HO2.
                    foreach (var p in obd.GetParameterList())
                    {
                        if (obdMap.TryGetValue(p.Key, out string gp) && p.Value != null)
                        {
                            var cloned = new MParameter(p) { Key = p.Key + "__AUTO", JKey = gp, Value = p.Value };
                            data.AddParameter(cloned);
                            if (isSym)
                            {
                                // Duplicate literal path entry for each R suffix variant
                                foreach (var sm in suffixSectMaps)
                                {
                                    // Every outer path contains vSIZE_PSC_A and every inner path
                                    // contains vSIZE_PSC_B, so exactly one entry of suffixSectMaps
                                    // matches and each child gets at most one mirrored copy.
                                    if (gp.Contains(sm.Key))
                                    {
                                        string newGp = gp.Replace(sm.Key, sm.Value);
                                        // The mirrored clone carries the same Key as the first
                                        // clone; the two differ only in JKey.
                                        var cloned2 = new MParameter(p) { Key = p.Key + "__AUTO", JKey = newGp, Value = p.Value };
                                        data.AddParameter(cloned2);
                                    }
                                }
                            }
                        }
                    }
                    // Same treatment for the inner group, mirrored from B to D. For example, R1
                    // goes to vSIZE_PSC_B\16 and, when symmetric, also to vSIZE_PSC_D\16.
                    foreach (var p in ibd.GetParameterList())
                    {
                        if (ibdMap.TryGetValue(p.Key, out string gp) && p.Value != null)
                        {
                            var cloned = new MParameter(p) { Key = p.Key + "__AUTO", JKey = gp, Value = p.Value };
                            data.AddParameter(cloned);
                            if (isSym)
                            {
                                foreach (var sm in suffixSectMaps)
                                {
                                    if (gp.Contains(sm.Key))
                                    {
                                        string newGp = gp.Replace(sm.Key, sm.Value);
                                        var cloned2 = new MParameter(p) { Key = p.Key + "__AUTO", JKey = newGp, Value = p.Value };
                                        data.AddParameter(cloned2);
                                    }
                                }
                            }
                        }
                    }

                    // In non-symmetric mode, slots C and D come only from the right groups. If
                    // either right group is missing, neither is copied, and C and D get no
                    // parameters. In symmetric mode the right groups are ignored even when
                    // supplied.
                    if (!isSym && obdR != null && ibdR != null)
                    {
                        // Non-symmetric: emit OBD R side → SECT_I\vSIZE_PSC_C, IBD R side → SECT_I\vSIZE_PSC_D
                        foreach (var p in obdR.GetParameterList())
                        {
                            // The side maps use the same indexes as obdMap and ibdMap, so a
                            // right-side child lands in the slot its left counterpart would mirror
                            // to. Null values are skipped, as on the left.
                            if (obdSideMap.TryGetValue(p.Key, out string gp) && p.Value != null)
                            {
                                var cloned = new MParameter(p) { Key = p.Key + "__AUTO", JKey = gp, Value = p.Value };
                                data.AddParameter(cloned);
                            }
                        }
                        foreach (var p in ibdR.GetParameterList())
                        {
                            if (ibdSideMap.TryGetValue(p.Key, out string gp) && p.Value != null)
                            {
                                var cloned = new MParameter(p) { Key = p.Key + "__AUTO", JKey = gp, Value = p.Value };
                                data.AddParameter(cloned);
                            }
                        }
                    }

                    // Joint parameters
                    bool[] jointBoolsNCE2 = new bool[2];
                    // Only two flags here: the outer group's JO key becomes JOINT_0 and the inner
                    // group's Jl key becomes JOINT_1. Both fall back to false when missing.
                    jointBoolsNCE2[0] = GetBoxJointBool(obd, "JO");
                    jointBoolsNCE2[1] = GetBoxJointBool(ibd, "Jl");

                    // Same slot-by-index construction as the other branches.
                    for (int i = 0; i < jointBoolsNCE2.Length; i++)
                    {
                        var jp = new MParameter(MParameterInputType.Bool,
                            $"JOINT_{i}__AUTO", $"JOINT_{i}", $"JOINT_{i}",
                            $"SECT_BEFORE\\JOINT\\{i}",
                            GH_ParamAccess.item, RequireOptionEnum.Optional,
                            jointBoolsNCE2[i]);
                        jp.Value = jointBoolsNCE2[i];
                        data.AddParameter(jp);
                    }
                }
                // Ends NCE2; later shape checks are never reached from here.
                return;
            }

            // ========== PSCH (SHAPE=PSCH): OBD+IBD, JOINT 라우팅 ==========
            if (shape == "PSCH")
            {
                // Both groups are required before anything is added for PSCH.
                if (obd != null && ibd != null)
                {
                    // obdMap: OBD params → vSIZE_PSC_A / vSIZE_PSC_B
                    var obdMap = new Dictionary<string, string>
                    {
                        ["HO1"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\0",
                        ["HO2"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\1",
                        ["HO2-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\2",
                        ["HO2-2"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\3",
                        ["HO3"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\4",
                        ["HO3-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\5",
                        ["BO1"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\0",
                        ["BO1-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\1",
                        ["BO1-2"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\2",
                        ["BO2"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\3",
                        ["BO2-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\4",
                        ["BO3"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\5",
                    };
                    // HI1 to HI5 and their dash variants fill vSIZE_PSC_C 0 to 9, and the BI keys
                    // fill vSIZE_PSC_D 0 to 6.
                    var ibdMap = new Dictionary<string, string>
                    {
                        ["HI1"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\0",
                        ["HI2"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\1",
                        ["HI2-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\2",
                        ["HI2-2"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\3",
                        ["HI3"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\4",
                        ["HI3-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\5",
                        ["HI4"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\6",
                        ["HI4-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\7",
                        ["HI4-2"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\8",
                        ["HI5"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\9",
                        ["BI1"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\0",
                        ["BI1-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\1",
                        ["BI1-2"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\2",
                        ["BI2-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\3",
                        ["BI3"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\4",
                        ["BI3-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\5",
                        ["BI3-2"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\6",
                    };

                    // Null values are zero-filled through GetPschDefaultValue, so every listed
                    // child present in a group produces a parameter, even without a value.
                    foreach (var p in obd.GetParameterList())
                    {
                        if (obdMap.TryGetValue(p.Key, out string gp))
                        {
                            object val = p.Value ?? GetPschDefaultValue(p.InputType);
                            var cloned = new MParameter(p) { Key = p.Key + "__AUTO", JKey = gp, Value = val };
                            data.AddParameter(cloned);
                        }
                    }
                    // Same loop for the inner group, using the same zero fill.
                    foreach (var p in ibd.GetParameterList())
                    {
                        if (ibdMap.TryGetValue(p.Key, out string gp))
                        {
                            object val = p.Value ?? GetPschDefaultValue(p.InputType);
                            var cloned = new MParameter(p) { Key = p.Key + "__AUTO", JKey = gp, Value = val };
                            data.AddParameter(cloned);
                        }
                    }

                    // 조인트 파라미터
                    bool[] jointBoolsPSCH = new bool[8];
                    // Same eight-slot layout as 1CEL and 2CEL: JO1 to JO3 become JOINT_0 to
                    // JOINT_2, and Jl1 to Jl5 become JOINT_3 to JOINT_7.
                    jointBoolsPSCH[0] = GetPschJointBool(obd, "JO1");
                    jointBoolsPSCH[1] = GetPschJointBool(obd, "JO2");
                    jointBoolsPSCH[2] = GetPschJointBool(obd, "JO3");
                    jointBoolsPSCH[3] = GetPschJointBool(ibd, "Jl1");
                    jointBoolsPSCH[4] = GetPschJointBool(ibd, "Jl2");
                    jointBoolsPSCH[5] = GetPschJointBool(ibd, "Jl3");
                    jointBoolsPSCH[6] = GetPschJointBool(ibd, "Jl4");
                    jointBoolsPSCH[7] = GetPschJointBool(ibd, "Jl5");

                    // Builds one Bool parameter per slot, JOINT_0__AUTO to JOINT_7__AUTO.
                    for (int i = 0; i < jointBoolsPSCH.Length; i++)
                    {
                        var jp = new MParameter(MParameterInputType.Bool,
                            $"JOINT_{i}__AUTO", $"JOINT_{i}", $"JOINT_{i}",
                            $"SECT_BEFORE\\JOINT\\{i}",
                            GH_ParamAccess.item, RequireOptionEnum.Optional,
                            jointBoolsPSCH[i]);
                        jp.Value = jointBoolsPSCH[i];
                        data.AddParameter(jp);
                    }
                }
                // Ends PSCH.
                return;
            }

            // ========== PSCB (SHAPE=PSCB): OBD+IBD, JOINT 라우팅 ==========
            if (shape == "PSCB")
            {
                // Both groups are required. Inside, shapeType chooses how the left slots (A and B)
                // and right slots (C and D) are filled, and typeDetail then chooses the joint
                // layout.
                if (obd != null && ibd != null)
                {
                    // obdMap: OBD params → vSIZE_PSC_A
                    var obdMap = new Dictionary<string, string>
                    {
                        ["H1"]    = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\0",
                        ["H2"]    = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\1",
                        ["HO1"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\2",
                        ["HO2"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\3",
                        ["HO3"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\4",
                        ["BO1"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\5",
                        ["BO2"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\6",
                        ["BO3"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\7",
                        ["HO1-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\8",
                        ["BO1-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_A\\9",
                    };
                    // HI1, HI2 and BI1 to BI4 fill vSIZE_PSC_B 0 to 5.
                    var ibdMap = new Dictionary<string, string>
                    {
                        ["HI1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\0",
                        ["HI2"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\1",
                        ["BI1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\2",
                        ["BI2"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\3",
                        ["BI3"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\4",
                        ["BI4"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_B\\5",
                    };

                    // Right side maps
                    var obdRMap = new Dictionary<string, string>
                    {
                        ["HO1"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\0",
                        ["HO2"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\1",
                        ["HO3"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\2",
                        ["BO1"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\3",
                        ["BO2"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\4",
                        ["BO3"]   = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\5",
                        ["HO1-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\6",
                        ["BO1-1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_C\\7",
                    };
                    // Right-side slots for the inner dimensions: HI1, HI2 and BI1 to BI3 go to
                    // vSIZE_PSC_D 0 to 4. BI4 has a left slot (B\5) but none on the right. The
                    // outer right map likewise has no H1 or H2, so its indexes are two lower than
                    // on the left: HO1 is A\2 but C\0.
                    var ibdRMap = new Dictionary<string, string>
                    {
                        ["HI1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\0",
                        ["HI2"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\1",
                        ["BI1"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\2",
                        ["BI2"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\3",
                        ["BI3"] = "SECT_BEFORE\\SECT_I\\vSIZE_PSC_D\\4",
                    };

                    var suffixSectMapsPSCB = new Dictionary<string, string>
                    {
                        { "vSIZE_PSC_A", "vSIZE_PSC_C" },
                        { "vSIZE_PSC_B", "vSIZE_PSC_D" },
                    };

                    // --- PSCB 1CELL path ---
                    if (shapeType == "1CELL")
                    {
                        // 1CELL fills the left slots from the main groups, zero-filling nulls. For
                        // example, with H1 = 2000 and HO1 = 300, H1 goes to A\0 only, and HO1 goes
                        // to A\2 and, when symmetric, also to C\0, both with 300.
                        foreach (var p in obd.GetParameterList())
                        {
                            if (obdMap.TryGetValue(p.Key, out string gp))
                            {
                                object val = p.Value ?? GetPscbDefaultValue(p.InputType);
                                var cloned = new MParameter(p) { Key = p.Key + "__AUTO", JKey = gp, Value = val };
                                data.AddParameter(cloned);
                                // Symmetric ON: mirror to Right OBD keys
                                if (isSym && obdRMap.TryGetValue(p.Key, out string gpR))
                                {
                                    // Computed the same way as val, so the mirrored copy always
                                    // carries the same value as the left clone.
                                    object valR = p.Value ?? GetPscbDefaultValue(p.InputType);
                                    var clonedR = new MParameter(p) { Key = p.Key + "__AUTO", JKey = gpR, Value = valR };
                                    data.AddParameter(clonedR);
                                }
                            }
                        }
                        // Inner children are copied to B and, when symmetric, mirrored to D
                        // wherever ibdRMap lists the key.
                        foreach (var p in ibd.GetParameterList())
                        {
                            if (ibdMap.TryGetValue(p.Key, out string gp))
                            {
                                object val = p.Value ?? GetPscbDefaultValue(p.InputType);
                                var cloned = new MParameter(p) { Key = p.Key + "__AUTO", JKey = gp, Value = val };
                                data.AddParameter(cloned);
                                // Symmetric ON: mirror to Right IBD keys
                                if (isSym && ibdRMap.TryGetValue(p.Key, out string gpR))
                                {
                                    object valR = p.Value ?? GetPscbDefaultValue(p.InputType);
                                    var clonedR = new MParameter(p) { Key = p.Key + "__AUTO", JKey = gpR, Value = valR };
                                    data.AddParameter(clonedR);
                                }
                            }
                        }

                        // Non-symmetric: Right keys from the Right dimensions
                        if (!isSym && obdR != null && ibdR != null)
                        {
                            // The non-symmetric right side is filled only when both right groups
                            // exist. Otherwise, C and D get nothing in this path.
                            foreach (var p in obdR.GetParameterList())
                            {
                                if (obdRMap.TryGetValue(p.Key, out string gp))
                                {
                                    object val = p.Value ?? GetPscbDefaultValue(p.InputType);
                                    var cloned = new MParameter(p) { Key = p.Key + "__AUTO", JKey = gp, Value = val };
                                    data.AddParameter(cloned);
                                }
                            }
                            // The inner right group fills D through ibdRMap, with the same zero
                            // fill for null values.
                            foreach (var p in ibdR.GetParameterList())
                            {
                                if (ibdRMap.TryGetValue(p.Key, out string gp))
                                {
                                    object val = p.Value ?? GetPscbDefaultValue(p.InputType);
                                    var cloned = new MParameter(p) { Key = p.Key + "__AUTO", JKey = gp, Value = val };
                                    data.AddParameter(cloned);
                                }
                            }
                        }
                    }
                    // --- PSCB HALF path ---
                    else if (shapeType == "HALF")
                    {
                        // LEFT keeps the outer and inner values on the left slots and zero-fills
                        // every right slot. For example, HO1 = 300 gives A\2 = 300 and C\0 = 0.0.
                        if (typeDetail == "LEFT")
                        {
                            foreach (var p in obd.GetParameterList())
                            {
                                if (obdMap.TryGetValue(p.Key, out string gp))
                                {
                                    object val = p.Value ?? GetPscbDefaultValue(p.InputType);
                                    var cloned = new MParameter(p) { Key = p.Key + "__AUTO", JKey = gp, Value = val };
                                    data.AddParameter(cloned);
                                }
                            }
                            // Right OBD keys with zero value
                            foreach (var p in obd.GetParameterList())
                            {
                                // The right zeros are driven by the main outer group's own
                                // children. A right slot gets a parameter only if that group has
                                // the key, and the zero's type follows that child's input type.
                                if (obdRMap.TryGetValue(p.Key, out string gp))
                                {
                                    object zero = GetPscbDefaultValue(p.InputType);
                                    var cloned = new MParameter(p) { Key = p.Key + "__AUTO", JKey = gp, Value = zero };
                                    data.AddParameter(cloned);
                                }
                            }
                            // IBD as-is + Right IBD keys with zero value
                            foreach (var p in ibd.GetParameterList())
                            {
                                // Inner values go to B unchanged, apart from the zero fill for
                                // nulls.
                                if (ibdMap.TryGetValue(p.Key, out string gp))
                                {
                                    object val = p.Value ?? GetPscbDefaultValue(p.InputType);
                                    var cloned = new MParameter(p) { Key = p.Key + "__AUTO", JKey = gp, Value = val };
                                    data.AddParameter(cloned);
                                }
                            }
                            foreach (var p in ibd.GetParameterList())
                            {
                                // Every listed inner key also gets a zero on its D slot, whatever
                                // its value.
                                if (ibdRMap.TryGetValue(p.Key, out string gp))
                                {
                                    object zero = GetPscbDefaultValue(p.InputType);
                                    var cloned = new MParameter(p) { Key = p.Key + "__AUTO", JKey = gp, Value = zero };
                                    data.AddParameter(cloned);
                                }
                            }
                        }
                        else
                        {
                            // RIGHT / default: H1, H2 keep their value, other OBD keys are zero
                            var excluded = new HashSet<string> { "H1", "H2" };
                            // Any typeDetail other than LEFT ends up here, including an empty one.
                            // For example, with H1 = 2000 and HO1 = 300, this loop adds H1 to A\0
                            // with 2000 and HO1 to A\2 with 0.0, and the next loop adds HO1 to C\0
                            // with 300. The outer values therefore move to the right-side slots.
                            foreach (var p in obd.GetParameterList())
                            {
                                if (!excluded.Contains(p.Key))
                                {
                                    if (obdMap.TryGetValue(p.Key, out string gp))
                                    {
                                        // The zero comes only from the child's input type. A
                                        // Data-typed child gets null here.
                                        object zero = GetPscbDefaultValue(p.InputType);
                                        var cloned = new MParameter(p) { Key = p.Key + "__AUTO", JKey = gp, Value = zero };
                                        data.AddParameter(cloned);
                                    }
                                }
                                else if (obdMap.TryGetValue(p.Key, out string gpH))
                                {
                                    object val = p.Value ?? GetPscbDefaultValue(p.InputType);
                                    var cloned = new MParameter(p) { Key = p.Key + "__AUTO", JKey = gpH, Value = val };
                                    data.AddParameter(cloned);
                                }
                            }
                            // Right OBD keys with the OBD values
                            foreach (var p in obd.GetParameterList())
                            {
                                // Right outer slots take the outer group's values, with the same
                                // zero fill for nulls.
                                if (obdRMap.TryGetValue(p.Key, out string gp))
                                {
                                    object val = p.Value ?? GetPscbDefaultValue(p.InputType);
                                    var cloned = new MParameter(p) { Key = p.Key + "__AUTO", JKey = gp, Value = val };
                                    data.AddParameter(cloned);
                                }
                            }
                            // IBD and Right IBD keys with zero value
                            foreach (var p in ibd.GetParameterList())
                            {
                                // Both inner passes write zeros, so in this case the inner group
                                // contributes only which keys exist and their input types, not its
                                // values.
                                if (ibdMap.TryGetValue(p.Key, out string gp))
                                {
                                    object zero = GetPscbDefaultValue(p.InputType);
                                    var cloned = new MParameter(p) { Key = p.Key + "__AUTO", JKey = gp, Value = zero };
                                    data.AddParameter(cloned);
                                }
                            }
                            // Zero fill for the D slots, keyed by the same inner children.
                            foreach (var p in ibd.GetParameterList())
                            {
                                if (ibdRMap.TryGetValue(p.Key, out string gp))
                                {
                                    object zero = GetPscbDefaultValue(p.InputType);
                                    var cloned = new MParameter(p) { Key = p.Key + "__AUTO", JKey = gp, Value = zero };
                                    data.AddParameter(cloned);
                                }
                            }
                        }
                    }
                    // 2CELL/others path
                    else
                    {
                        // Any shapeType that is neither 1CELL nor HALF, including an empty one, is
                        // filled exactly as in the 1CELL path: left from the main groups, then
                        // either a symmetric mirror or the right groups.
                        foreach (var p in obd.GetParameterList())
                        {
                            if (obdMap.TryGetValue(p.Key, out string gp))
                            {
                                object val = p.Value ?? GetPscbDefaultValue(p.InputType);
                                var cloned = new MParameter(p) { Key = p.Key + "__AUTO", JKey = gp, Value = val };
                                data.AddParameter(cloned);
                                // Symmetric ON: mirror to Right OBD keys
                                if (isSym && obdRMap.TryGetValue(p.Key, out string gpR))
                                {
                                    object valR = p.Value ?? GetPscbDefaultValue(p.InputType);
                                    var clonedR = new MParameter(p) { Key = p.Key + "__AUTO", JKey = gpR, Value = valR };
                                    data.AddParameter(clonedR);
                                }
                            }
                        }
                        // Inner group: copied to B and, when symmetric, mirrored to D.
                        foreach (var p in ibd.GetParameterList())
                        {
                            if (ibdMap.TryGetValue(p.Key, out string gp))
                            {
                                object val = p.Value ?? GetPscbDefaultValue(p.InputType);
                                var cloned = new MParameter(p) { Key = p.Key + "__AUTO", JKey = gp, Value = val };
                                data.AddParameter(cloned);
                                // Symmetric ON: mirror to Right IBD keys
                                if (isSym && ibdRMap.TryGetValue(p.Key, out string gpR))
                                {
                                    object valR = p.Value ?? GetPscbDefaultValue(p.InputType);
                                    var clonedR = new MParameter(p) { Key = p.Key + "__AUTO", JKey = gpR, Value = valR };
                                    data.AddParameter(clonedR);
                                }
                            }
                        }

                        // Non-symmetric: Right keys from the Right dimensions
                        if (!isSym && obdR != null && ibdR != null)
                        {
                            // Right outer children fill C only when USE_SYMMETRIC is false and
                            // both right groups are present.
                            foreach (var p in obdR.GetParameterList())
                            {
                                if (obdRMap.TryGetValue(p.Key, out string gp))
                                {
                                    object val = p.Value ?? GetPscbDefaultValue(p.InputType);
                                    var clonedVal = new MParameter(p) { Key = p.Key + "__AUTO", JKey = gp, Value = val };
                                    data.AddParameter(clonedVal);
                                }
                            }
                            // Right inner children fill D under the same condition.
                            foreach (var p in ibdR.GetParameterList())
                            {
                                if (ibdRMap.TryGetValue(p.Key, out string gp))
                                {
                                    object val = p.Value ?? GetPscbDefaultValue(p.InputType);
                                    var clonedVal = new MParameter(p) { Key = p.Key + "__AUTO", JKey = gp, Value = val };
                                    data.AddParameter(clonedVal);
                                }
                            }
                        }
                    }

                    // Runs after whichever shapeType path ran and tests typeDetail alone, so any
                    // shapeType with PSC_OPT4 = RIGHT gets this joint layout.
                    if (typeDetail == "RIGHT")
                    {
                        // JOINT_0 is always false here, and JOINT_1 takes the outer group's J(LR)1
                        // flag.
                        bool[] jointBool = new bool[2];
                        jointBool[0] = false;
                        jointBool[1] = GetRightJointBool(obd, "J(LR)1");

                        for (int i = 0; i < jointBool.Length; i++)
                        {
                            var jp = new MParameter(MParameterInputType.Bool,
                                $"JOINT_{i}__AUTO", $"JOINT_{i}", $"JOINT_{i}",
                                $"SECT_BEFORE\\JOINT\\{i}",
                                GH_ParamAccess.item, RequireOptionEnum.Optional,
                                jointBool[i]);
                            jp.Value = jointBool[i];
                            data.AddParameter(jp);
                        }
                    }
                    else  // Left 조인트 + Right 조인트 (대칭이면 Left 값 사용)
                    {
                        bool[] jointBool = new bool[2];
                        // JOINT_0 is the outer group's J(LR)1 flag. JOINT_1 repeats it when
                        // symmetric; otherwise it is read from obdR, which yields false when obdR
                        // is null because the helper checks for null first.
                        bool leftJoint = GetPscbJointBool(obd, "J(LR)1");
                        jointBool[0] = leftJoint;
                        jointBool[1] = isSym ? leftJoint : GetPscbJointBool(obdR, "J(LR)1");

                        // Same two-slot construction as the RIGHT case, JOINT_0__AUTO and
                        // JOINT_1__AUTO.
                        for (int i = 0; i < jointBool.Length; i++)
                        {
                            var jp = new MParameter(MParameterInputType.Bool,
                                $"JOINT_{i}__AUTO", $"JOINT_{i}", $"JOINT_{i}",
                                $"SECT_BEFORE\\JOINT\\{i}",
                                GH_ParamAccess.item, RequireOptionEnum.Optional,
                                jointBool[i]);
                            jp.Value = jointBool[i];
                            data.AddParameter(jp);
                        }
                    }
                }
                // Ends PSCB and, since it is the last handled shape, the method.
                return;
            }
            }

        /// <summary>
        /// Adds an individual MParameter cloned from source with a new JKey and suffix-adjusted Key (avoid collision).
        /// </summary>
        private static void CloneAndAdd(MData data, MParameter src, string newJKey, string suffix)
        {
            // The copy keeps the source's other settings, gets a new JKey, and gets a Key built
            // from three parts. For example, a source Key HI2-1 with suffix _IBD gives
            // HI2-1__AUTO_IBD. The Value is copied as it stands, and the 3CEL callers pass only
            // sources with a non-null Value.
            var cloned = new MParameter(src)
            {
                Key = src.Key + "__AUTO" + suffix,
                JKey = newJKey,
                Value = src.Value
            };
            data.AddParameter(cloned);
        }

        /// <summary>Returns a zero default value for numeric types, false for bool, empty string for text.</summary>
        internal static object GetDefaultValue(MParameterInputType type)
        {
            // Number gets a boxed double and Int a boxed int, so code that unboxes these values
            // must use the matching type. Data and any other input type return null, so the ??
            // fallbacks in the callers leave such children null.
            switch (type)
            {
                case MParameterInputType.Number: return 0.0;
                case MParameterInputType.Int: return 0;
                case MParameterInputType.Bool: return false;
                case MParameterInputType.Text: return string.Empty;
                default: return null;
            }
        }

        // ============================================================
        // JOINT 조인트 헬퍼 메서드
        // ============================================================

        /// <summary>OBD/IBD MData에서 Bool 파라미터를 읽어 반환. 없으면 false.</summary>
        internal static bool GetJointBool(MData src, string key)
        {
            // Short-circuits in order. A null group returns false without a lookup, a failed
            // TryGetValue returns false, and otherwise the stored bool is returned. The other
            // joint readers in this class have the same body.
            return src != null
                && src.TryGetValue<bool>(key, out bool b)
                && b;
        }

        /// <summary>3CEL MData에서 Bool 파라미터를 읽어 반환. 없으면 false.</summary>
        internal static bool GetCellJointBool(MData src, string key)
        {
            // Used only by the 3CEL branch, for its thirteen joint slots.
            return src != null
                && src.TryGetValue<bool>(key, out bool b)
                && b;
        }

        /// <summary>
        /// NCE2 MData에서 Bool 파라미터를 읽어 반환. 없으면 false.
        /// </summary>
        internal static bool GetBoxJointBool(MData src, string key)
        {
            // Used only by the NCE2 branch, with the keys JO and Jl.
            return src != null
                && src.TryGetValue<bool>(key, out bool b)
                && b;
        }

        /// <summary>PSCH용 기본값: 숫자 0, bool false, 텍스트 빈 문자열.</summary>
        internal static object GetPschDefaultValue(MParameterInputType type)
        {
            // Returns the same values as GetDefaultValue. Changing one without the others would
            // make the PSCH zero fill differ from the 1CEL and 2CEL fill.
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
        /// PSCH MData에서 Bool 파라미터를 읽어 반환. 없으면 false (PSCH 조인트 기본값).
        /// </summary>
        internal static bool GetPschJointBool(MData src, string key)
        {
            // Used only by the PSCH branch for its eight joint slots.
            return src != null
                && src.TryGetValue<bool>(key, out bool b)
                && b;
        }

        /// <summary>PSCB용 기본값: 숫자 0, bool false, 텍스트 빈 문자열.</summary>
        internal static object GetPscbDefaultValue(MParameterInputType type)
        {
            // Zero source for every PSCB path, including the HALF paths that write zeros on
            // purpose. A change here alters those slots too.
            switch (type)
            {
                case MParameterInputType.Number: return 0.0;
                case MParameterInputType.Int: return 0;
                case MParameterInputType.Bool: return false;
                case MParameterInputType.Text: return string.Empty;
                default: return null;
            }
        }

        /// <summary>PSCB RIGHT MData에서 Bool 파라미터를 읽어 반환. 없으면 false.</summary>
        internal static bool GetRightJointBool(MData src, string key)
        {
            // Used only when typeDetail is RIGHT, to read JOINT_1 from the main outer group.
            return src != null
                && src.TryGetValue<bool>(key, out bool b)
                && b;
        }

        /// <summary>PSCB MData에서 Bool 파라미터를 읽어 반환. 없으면 false.</summary>
        internal static bool GetPscbJointBool(MData src, string key)
        {
            // Used for both PSCB joint slots outside the RIGHT case. Its null check is what lets a
            // missing right outer group give a false JOINT_1.
            return src != null
                && src.TryGetValue<bool>(key, out bool b)
                && b;
        }
    }
}
