using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Grasshopper component driven by the MData built in its two overrides; the remaining methods
    /// are private helpers that only operate on the MData trees passed to them, and the class keeps
    /// no fields of its own.
    /// </summary>
    public class CreateTaperedShapeV3Component : MComponentBase3
    {
        /// <summary>
        /// Returns the same septenary tier as ExposureGen, so both exposure variants place the
        /// component in one group.
        /// </summary>
        public override GH_Exposure ExposureCivil
        {
            get { return GH_Exposure.septenary; }
        }

        public override GH_Exposure ExposureGen
        {
            get { return GH_Exposure.septenary; }
        }
        /// <summary>
        /// The fixed GUID identifies this component in saved Grasshopper definitions; changing it
        /// breaks the link from existing documents to this component.
        /// </summary>
        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("436DB062-88BF-45E0-8F33-CAE7438CD599");
            }
        }

        public CreateTaperedShapeV3Component()
            : base("Tapered Shape", "Tapered Shape", "Tapered Shape", "Norbevia", "Properties")
        {

        }

        protected override Bitmap Icon => Properties.Resources.ico24_properties_taperedshape;

        /// <summary>
        /// Declares the component's inputs and its output; AddUserParameter later adds the copied
        /// section parameters to the same MData.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "Tapered Shape";

            // SECTTYPE is a fixed text parameter preset to TAPERED. Several shape branches remove
            // it and then depend on a SECTTYPE cloned from the I-end section, so its final value
            // there comes from ModifyParamValue rather than from this preset.
            data.AddParameter(MParameterInputType.Text, "SECTTYPE", "SectType", "SectType", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "TAPERED");

            // The two section inputs are display-only Data parameters; AddUserParameter reads them
            // back with GetValue and casts them to MData.
            data.AddParameter(MParameterInputType.Data, "SECTION_I", "Section I", "Section I", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly);
            data.AddParameter(MParameterInputType.Data, "SECTION_J", "Section J", "Section J", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, null, "", "", "");

            data.AddParameter(MParameterInputType.Int, "Y_VAR", "y axis variations", "y axis variations", "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "SECT\\Y_VAR");
            data.AddParameter(MParameterInputType.Int, "Z_VAR", "z axis variations", "z axis variations", "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "SECT\\Y_VAR");
            data.Output = new MParameter(MParameterInputType.Data, "TaperedShapeV2", "Tapered Shape", "Tapered Shape","Tapered Shape", GH_ParamAccess.item, RequireOptionEnum.Required);
        }


        /// <summary>
        /// Runs the shape-specific copying. It reads both section inputs, looks for SHAPE anywhere
        /// in the I-end tree, and dispatches on its string value; an unlisted code, or no SHAPE at
        /// all, leaves data with only the declared inputs before Build. Order inside each branch
        /// matters: ModifyParamsJKeyByPattern only rewrites parameters already at the top level of
        /// data, so it changes what was cloned before it and not what is cloned after.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            // Both casts give null when the input holds something other than MData.
            MData shapei = data.GetValue("SECTION_I") as MData;

            MData shapej = data.GetValue("SECTION_J") as MData;

            if (TryFindParamDeep(shapei, "SHAPE", out var par, out var own))
            {
                // hs is null when SHAPE holds a non-string value, and then no branch matches.
                var hs = par.Value as string;
                // 1. "I형(조립)"
                if (hs == "CI")
                {
                    // The fixed SECTTYPE input is dropped before cloning. In the Auto path no
                    // listed key brings it back, so the later ModifyParamValue on SECTTYPE only
                    // takes effect if the cloning re-added a top-level SECTTYPE; the Girder path
                    // re-adds one through its key list.
                    data.RemoveParameter("SECTTYPE");
                    // 키 존재 여부 확인: Auto/태퍼 사용 시 Girder와 SECT_BEFORE\\SECT_I[…]가 없을 수 있음
                    MParameter _girderParam;
                    MData _girderData;
                    // Girder is searched at any depth of the I-end tree, while the __AUTO check
                    // below looks only at shapei's direct parameters.
                    bool hasGirder = TryFindParamDeep(shapei, "Girder", out _girderParam, out _girderData);
                    // 부모(MData) 기준으로 "__AUTO"가 붙은 파라미터가 있는지 체크
                    bool hasAutoOnParent = false;
                    if (shapei != null)
                    {
                        foreach (var p in shapei.GetParameterList())
                        {
                            // The key test is a case-sensitive substring match, so any key
                            // containing __AUTO anywhere, not only as a suffix, sets the flag; a
                            // __AUTO key nested in a sub-MData does not.
                            if (p.Key != null && p.Key.Contains("__AUTO")) { hasAutoOnParent = true; break; }
                        }
                    }

                    // CI는 "__AUTO"면서 구조량만 사용
                    if (!hasGirder || hasAutoOnParent)
                    {
                        // (1) 수량: __AUTO 포함한 paramList 복제
                        CloneParamsByKeyPattern(data, shapej, "__AUTO", true);
                        // J-end SWIDTH parameters are gathered before the rewrite below so they
                        // receive the COMPOSITE_J path together with the __AUTO clones.
                        CloneParamsByKeyPattern(data, shapej, "SWIDTH", true);
                        // SECT_BEFORE\SECT_I -> COMPOSITE_J 변경 처리
                        ModifyParamsJKeyByPattern(data, @"SECT_BEFORE\SECT_I", "COMPOSITE_J");


                        // (2) 속성: 필요한 속성만 복제 (Girder 제외)
                        var requiredKeysCI = new List<string>
{
    "SHAPE",
    "USE_SYMMETRIC",
    "SWIDTH",
    "SHEAR_CHECK",
    "WEB_THICK_FOR_SHEAR",
    "USE_WEB_THICK0",
    "PSC_OPT1",
    "PSC_OPT2",
    "PSC_OPT3",
    "PSC_OPT4",
    "PSC_OPT5",
    "PSC_OPT6",
    "PSC_OPT7",
    "PSC_OPT8",
    "WEB_THICK0",
    "USE_WEB_THICK1",
    "WEB_THICK1",
    "USE_USER_DEF_MESHSIZE",
    "MESHSIZE",
    "USE_AUTO_SHEAR_CHECK0_2",
    "USE_AUTO_SHEAR_CHECK1_2",
    "USE_AUTO_SHEAR_CHECK2_2",
    "AUTO_SHEAR_CHECK0_2",
    "AUTO_SHEAR_CHECK1_2",
    "AUTO_SHEAR_CHECK2_2",
    "USE_WEB_THICK_SHEAR0_2",
    "USE_WEB_THICK_SHEAR1_2",
    "USE_WEB_THICK_SHEAR2_2",
    "WEB_THICK_SHEAR0_2",
    "WEB_THICK_SHEAR1_2",
    "WEB_THICK_SHEAR2_2",
    "STIFFENER",
    "Slab",
    "DFRL"
};

                        // Cloned after the JKey rewrite, so these I-end copies keep their
                        // SECT_BEFORE\SECT_I paths; moving this above the rewrite would relabel
                        // I-end values as COMPOSITE_J. Keys absent from shapei are skipped
                        // silently.
                        CloneParamsFromSection(data, shapei, requiredKeysCI);
                        // I-end __AUTO parameters follow, likewise untouched by the earlier
                        // rewrite; with onlyWithValue true, null-valued ones are left out.
                        CloneParamsByKeyPattern(data, shapei, "__AUTO", true);
                        // ModifyParamValue looks only at the top level of data, so CPCI is written
                        // only if SHAPE was cloned in by the list above; otherwise the call
                        // returns false and nothing changes.
                        ModifyParamValue(data, "SHAPE", "CPCI");
                        // Returns false with no effect when no top-level SECTTYPE exists after the
                        // removal above.
                        ModifyParamValue(data, "SECTTYPE", "TAPERED");
                        // EnsureParamValue adds TYPE with the given JKey when it is missing at the
                        // top level, or overwrites the value of an existing TYPE while leaving its
                        // JKey as it was; 12 is the TYPE code this branch writes for CPCI.
                        EnsureParamValue(data, "TYPE", MParameterInputType.Int, @"SECT_BEFORE\TYPE", 12);

                        // Sets, or creates at the root, the parameter keyed BUILT_FLAG with JKey
                        // SECT_AFTER\SECT_I\BUILT_FLAG, using value 1.
                        EnsureBuiltFlagInAfterI(data, 1);
                    }
                    else
                    {
                        //PSCD(Girder)가 있는경우
                        // A) 필요한 속성들: SECT_I에서 CloneParamsFromSection으로 복제
                        var secKeys = new List<string> {
                "Girder","STIFFENER","Slab","DFRL",
                "SECTTYPE","SHAPE"
            };
                        // Girder, SECTTYPE and SHAPE come from the I-end section here, so a
                        // SECTTYPE exists again for the update below; Data-typed entries among
                        // these keys are deep-copied by CloneParamsFromSection.
                        CloneParamsFromSection(data, shapei, secKeys);

                        // B) 구조량 paramList 복제는 기존 대로
                        var replaceDic = new Dictionary<string, string>
                        {
                            { @"SECT_BEFORE\SECT_I", "COMPOSITE_J" },
                          };

                        // Every J-end leaf with a value whose JKey contains SECT_BEFORE\SECT_I is
                        // copied with that part replaced, so for example SECT_BEFORE\SECT_I\H
                        // becomes COMPOSITE_J\H. J-end leaves without that path are not copied.
                        CloneAndReplaceJKeys(data, shapej, replaceDic, onlyVisible: false);

                        // C) Shape 및 관련 값 변경
                        ModifyParamValue(data, "SHAPE", "CPCI");
                        ModifyParamValue(data, "SECTTYPE", "TAPERED");

                        // 일반적으로 필요한 기본값(없을 때만 등록됨)
                        EnsureSectionDefaults(data);

                        // Same TYPE code 12 as the Auto path, so both CI variants report the same
                        // TYPE.
                        EnsureParamValue(data, "TYPE", MParameterInputType.Int, @"SECT_BEFORE\TYPE", 12);

                        EnsureBuiltFlagInAfterI(data, 1);
                    }
                }
                else if (hs == "CT")
                {
                    // Same flow as the CI branch above; only the SHAPE written (CPCT) and the TYPE
                    // code (13) differ.
                    data.RemoveParameter("SECTTYPE");
                    // 키 존재 여부 확인: Auto/태퍼 사용 시 Girder와 SECT_BEFORE\\SECT_I[…]가 없을 수 있음
                    MParameter _girderParam;
                    MData _girderData;
                    // Deep search for Girder, while the __AUTO scan below checks only shapei's
                    // direct parameters.
                    bool hasGirder = TryFindParamDeep(shapei, "Girder", out _girderParam, out _girderData);
                    // 부모(MData) 기준으로 "__AUTO"가 붙은 파라미터가 있는지 체크
                    bool hasAutoOnParent = false;
                    if (shapei != null)
                    {
                        foreach (var p in shapei.GetParameterList())
                        {
                            if (p.Key != null && p.Key.Contains("__AUTO")) { hasAutoOnParent = true; break; }
                        }
                    }

                    // CT는 "__AUTO"면서 구조량만 사용
                    if (!hasGirder || hasAutoOnParent)
                    {
                        // (1) 수량: __AUTO 포함한 paramList 복제
                        CloneParamsByKeyPattern(data, shapej, "__AUTO", true);
                        // Gathered before the rewrite so the J-end SWIDTH values also move to
                        // COMPOSITE_J.
                        CloneParamsByKeyPattern(data, shapej, "SWIDTH", true);
                        // SECT_BEFORE\SECT_I -> COMPOSITE_J 변경 처리
                        ModifyParamsJKeyByPattern(data, @"SECT_BEFORE\SECT_I", "COMPOSITE_J");

                        // (2) 속성: 필요한 속성만 복제 (Girder 제외)
                        var requiredKeysCI = new List<string>
{
    "SHAPE",
    "USE_SYMMETRIC",
    "SWIDTH",
    "SHEAR_CHECK",
    "WEB_THICK_FOR_SHEAR",
    "USE_WEB_THICK0",
    "PSC_OPT1",
    "PSC_OPT2",
    "PSC_OPT3",
    "PSC_OPT4",
    "PSC_OPT5",
    "PSC_OPT6",
    "PSC_OPT7",
    "PSC_OPT8",
    "WEB_THICK0",
    "USE_WEB_THICK1",
    "WEB_THICK1",
    "USE_USER_DEF_MESHSIZE",
    "MESHSIZE",
    "USE_AUTO_SHEAR_CHECK0_2",
    "USE_AUTO_SHEAR_CHECK1_2",
    "USE_AUTO_SHEAR_CHECK2_2",
    "AUTO_SHEAR_CHECK0_2",
    "AUTO_SHEAR_CHECK1_2",
    "AUTO_SHEAR_CHECK2_2",
    "USE_WEB_THICK_SHEAR0_2",
    "USE_WEB_THICK_SHEAR1_2",
    "USE_WEB_THICK_SHEAR2_2",
    "WEB_THICK_SHEAR0_2",
    "WEB_THICK_SHEAR1_2",
    "WEB_THICK_SHEAR2_2",
    "STIFFENER",
    "Slab",
    "DFRL"
};

                        // Added after the COMPOSITE_J rewrite, so these I-end copies keep their
                        // SECT_I paths.
                        CloneParamsFromSection(data, shapei, requiredKeysCI);
                        CloneParamsByKeyPattern(data, shapei, "__AUTO", true);
                        ModifyParamValue(data, "SHAPE", "CPCT");
                        ModifyParamValue(data, "SECTTYPE", "TAPERED");
                        // TYPE 13 is what separates CT output from CI's 12.
                        EnsureParamValue(data, "TYPE", MParameterInputType.Int, @"SECT_BEFORE\TYPE", 13);

                        EnsureBuiltFlagInAfterI(data, 1);
                    }
                    else
                    {
                        //PSCD(Girder)가 있는경우
                        // A) 필요한 속성들: SECT_I에서 CloneParamsFromSection으로 복제
                        var secKeys = new List<string> {
                "Girder","STIFFENER","Slab","DFRL",
                "SECTTYPE","SHAPE"
            };
                        // The I-end SECTTYPE cloned here is what the SECTTYPE update below acts
                        // on, since the fixed input was removed.
                        CloneParamsFromSection(data, shapei, secKeys);

                        // B) 구조량 paramList 복제는 기존 대로
                        var replaceDic = new Dictionary<string, string>
                        {
                            { @"SECT_BEFORE\SECT_I", "COMPOSITE_J" },
                          };

                        // Copies J-end leaves under SECT_BEFORE\SECT_I with that part turned into
                        // COMPOSITE_J; other J-end leaves are dropped.
                        CloneAndReplaceJKeys(data, shapej, replaceDic, onlyVisible: false);


                        // C) Shape 및 관련 값 변경
                        ModifyParamValue(data, "SHAPE", "CPCT");
                        ModifyParamValue(data, "SECTTYPE", "TAPERED");

                        // 일반적으로 필요한 기본값(없을 때만 등록됨)
                        EnsureSectionDefaults(data);

                        // Written after EnsureSectionDefaults; an existing TYPE keeps its JKey and
                        // only gets value 13.
                        EnsureParamValue(data, "TYPE", MParameterInputType.Int, @"SECT_BEFORE\TYPE", 13);

                        EnsureBuiltFlagInAfterI(data, 1);
                    }
                }
                // PSC형: 2CEL, 1CEL, 3CEL, NCE2, PSCI, PSCH, PSCT, PSCB, PSCM
                else if (hs == "2CEL" || hs == "1CEL" || hs == "3CEL" || hs == "NCE2" || hs == "PSCI" || hs == "PSCH" ||
                         hs == "PSCT" || hs == "PSCB" || hs == "PSCM")
                {
                    // A) Auto 수량 + Composite 그대로 정리
                    CloneParamsByKeyPattern(data, shapej, "__AUTO", true);
                    // J-end SWIDTH values are gathered before the rewrite so they move with the
                    // __AUTO clones.
                    CloneParamsByKeyPattern(data, shapej, "SWIDTH", true);
                    // PSC shapes send the J-end clones to SECT_BEFORE\SECT_J instead of
                    // COMPOSITE_J; only top-level parameters of data are rewritten.
                    ModifyParamsJKeyByPattern(data, @"SECT_BEFORE\SECT_I", @"SECT_BEFORE\SECT_J");


                    // B) 필요한 속성만 명시적으로 복제 (Girder 제외)
                    var requiredKeys = new List<string>
    {
        "SHAPE",
        "USE_SYMMETRIC",
        "SWIDTH",
        "SHEAR_CHECK",
        "WEB_THICK_FOR_SHEAR",
        "USE_WEB_THICK0",
        "PSC_OPT1",
        "PSC_OPT2",
        "PSC_OPT3",
        "PSC_OPT4",
        "PSC_OPT5",
        "PSC_OPT6",
        "PSC_OPT7",
        "PSC_OPT8",
        "WEB_THICK0",
        "USE_WEB_THICK1",
        "WEB_THICK1",
        "USE_USER_DEF_MESHSIZE",
        "MESHSIZE",
        "USE_AUTO_SHEAR_CHECK0_2",
        "USE_AUTO_SHEAR_CHECK1_2",
        "USE_AUTO_SHEAR_CHECK2_2",
        "AUTO_SHEAR_CHECK0_2",
        "AUTO_SHEAR_CHECK1_2",
        "AUTO_SHEAR_CHECK2_2",
        "USE_WEB_THICK_SHEAR0_2",
        "USE_WEB_THICK_SHEAR1_2",
        "USE_WEB_THICK_SHEAR2_2",
        "WEB_THICK_SHEAR0_2",
        "WEB_THICK_SHEAR1_2",
        "WEB_THICK_SHEAR2_2"
    };

                    // Girder, STIFFENER, Slab and DFRL are not in this list, so PSC output carries
                    // none of them; all I-end copies keep SECT_I paths because they are added
                    // after the rewrite.
                    CloneParamsFromSection(data, shapei, requiredKeys);
                    CloneParamsByKeyPattern(data, shapei, "__AUTO", true);
                    // Picks up every key containing PSC_OPT, including any beyond PSC_OPT1 to
                    // PSC_OPT8, so the listed ones are offered to AddParameter a second time.
                    CloneParamsByKeyPattern(data, shapei, "PSC_OPT", true);

                    // This branch keeps the fixed SECTTYPE input, so the update acts on it; no
                    // BUILT_FLAG is written for PSC shapes.
                    ModifyParamValue(data, "SECTTYPE", "TAPERED");

                    // 기본 타입/필요값 유지
                    EnsureParamValue(data, "TYPE", MParameterInputType.Int, "SECT_BEFORE\\TYPE", 11);
                }
                else if (hs == "VALU")
                {
                    // I/J 2차원 배열화 + 값 처리 (VALU 전용)
                    Process2DArrayParametersForVALU(data, shapei, shapej);

                    // A) SECT_I[키]에서 파생 파라미터 생성
                    CloneParamsByJKeyPattern(data, shapej, "SECT_BEFORE\\SECT_I", true);
                    // B) JKey 일괄 변경 치환 → 출력은 SECT_J 기준으로 바뀜
                    ModifyParamsJKeyByPattern(data, "SECT_BEFORE\\SECT_I", "SECT_BEFORE\\SECT_J");
                    // I-end SECT_I leaves are copied after the rewrite, so data ends up with the
                    // J-end copies under SECT_J and the I-end copies still under SECT_I.
                    CloneParamsByJKeyPattern(data, shapei, "SECT_BEFORE\\SECT_I", true);

                        // Only SHAPE is taken as a named property; no TYPE or BUILT_FLAG is
                        // written for VALU.
                        var reqKeys = new List<string>{"SHAPE"};
                        CloneParamsFromSection(data, shapei, reqKeys);

                        // 단면 타입
                        ModifyParamValue(data, "SECTTYPE", "TAPERED");

                }
                // I형: 국산/수입(기존) - 비PSC형
                else if (hs == "I")
                {
                    data.RemoveParameter("SECTTYPE");

                    // A) 필요한 속성들: SECT_I에서 CloneParamsFromSection으로 복제
                    var secKeys = new List<string> {
                "Girder","STIFFENER","Slab","DFRL",
                "SECTTYPE","SHAPE"
            };
                    // Girder, STIFFENER, Slab and DFRL are found at any depth and Data values
                    // among them are deep-copied.
                    CloneParamsFromSection(data, shapei, secKeys);

                    // B) 구조량 paramList 복제는 기존 대로
                    var replaceDic = new Dictionary<string, string>
                    {
                        { @"SECT_BEFORE\SECT_I", "COMPOSITE_J" },
                      };

                    // Maps the whole SECT_BEFORE\SECT_I prefix of J-end leaves to COMPOSITE_J;
                    // leaves with a null value are skipped by the default onlyWithValue.
                    CloneAndReplaceJKeys(data, shapej, replaceDic, onlyVisible: false);

                    // C) Shape만 갱신
                    ModifyParamValue(data, "SHAPE", "CP_I");
                    // CP_I shapes get TYPE 10 and the built flag below.
                    ModifyParamValue(data, "SECTTYPE", "TAPERED");
                    EnsureParamValue(data, "TYPE", MParameterInputType.Int, @"SECT_BEFORE\TYPE", 10);

                    EnsureBuiltFlagInAfterI(data, 1);
                }
                // Tub형: 국산/수입(기존) - 비PSC형
                else if (hs == "Tub" || hs == "CP_T")
                {
                    // Tub and CP_T share one path, so an input already coded CP_T is processed the
                    // same way.
                    data.RemoveParameter("SECTTYPE");

                    // A) 필요한 속성들: SECT_I에서 CloneParamsFromSection으로 복제
                    var secKeys = new List<string> {
                "Girder","STIFFENER","Slab","DFRL",
                "SECTTYPE","SHAPE"
            };
                    CloneParamsFromSection(data, shapei, secKeys);

                    // B) 구조량 paramList 복제는 기존 대로
                    var replaceDic = new Dictionary<string, string>
                    {
                        { @"SECT_BEFORE\SECT_I\vSIZE", "COMPOSITE_J\\vSIZE" },
                      };

                    // Only the vSIZE subtree is remapped: a J-end JKey such as
                    // SECT_BEFORE\SECT_I\vSIZE\2 becomes COMPOSITE_J\vSIZE\2, and J-end leaves
                    // outside vSIZE are not copied at all.
                    CloneAndReplaceJKeys(data, shapej, replaceDic, onlyVisible: false);

                    // C) Shape만 갱신
                    ModifyParamValue(data, "SHAPE", "CP_T");
                    ModifyParamValue(data, "SECTTYPE", "TAPERED");
                    // TYPE 16 marks CP_T.
                    EnsureParamValue(data, "TYPE", MParameterInputType.Int, @"SECT_BEFORE\TYPE", 16);

                    EnsureBuiltFlagInAfterI(data, 1);

                }
                // B: 국산/수입(기존) - 비PSC형
                else if (hs == "GB" || hs == "CSGB")
                {
                    // GB and CSGB both become CSGB with TYPE 19; the GI and GT branches below
                    // follow the same pattern with CSGI and 20, and CSGT and 21.
                    data.RemoveParameter("SECTTYPE");

                    // A) 필요한 속성들: SECT_I에서 CloneParamsFromSection으로 복제
                    var secKeys = new List<string> {
                "Girder","STIFFENER","Slab","DFRL",
                "SECTTYPE","SHAPE"
            };
                    CloneParamsFromSection(data, shapei, secKeys);

                    // B) 구조량 paramList 복제는 기존 대로
                    var replaceDic = new Dictionary<string, string>
                    {
                        { @"SECT_BEFORE\SECT_I\vSIZE", "COMPOSITE_J\\vSIZE" },
                      };

                    // Same vSIZE-only remap as the Tub branch.
                    CloneAndReplaceJKeys(data, shapej, replaceDic, onlyVisible: false);

                    // C) Shape만 갱신
                    ModifyParamValue(data, "SHAPE", "CSGB");
                    ModifyParamValue(data, "SECTTYPE", "TAPERED");
                    EnsureParamValue(data, "TYPE", MParameterInputType.Int, @"SECT_BEFORE\TYPE", 19);

                    EnsureBuiltFlagInAfterI(data, 1);
                }
                else if (hs == "GI" || hs == "CSGI")
                {
                    // GI and CSGI both become CSGI with TYPE 20.
                    data.RemoveParameter("SECTTYPE");

                    // A) 필요한 속성들: SECT_I에서 CloneParamsFromSection으로 복제
                    var secKeys = new List<string> {
                "Girder","STIFFENER","Slab","DFRL",
                "SECTTYPE","SHAPE"
            };
                    CloneParamsFromSection(data, shapei, secKeys);

                    // B) 구조량 paramList 복제는 기존 대로
                    var replaceDic = new Dictionary<string, string>
                    {
                        { @"SECT_BEFORE\SECT_I\vSIZE", "COMPOSITE_J\\vSIZE" },
                      };

                    CloneAndReplaceJKeys(data, shapej, replaceDic, onlyVisible: false);

                    // C) Shape만 갱신
                    ModifyParamValue(data, "SHAPE", "CSGI");
                    ModifyParamValue(data, "SECTTYPE", "TAPERED");
                    EnsureParamValue(data, "TYPE", MParameterInputType.Int, @"SECT_BEFORE\TYPE", 20);

                    EnsureBuiltFlagInAfterI(data, 1);
                }
                else if (hs == "GT" || hs == "CSGT")
                {
                    // GT and CSGT both become CSGT with TYPE 21.
                    data.RemoveParameter("SECTTYPE");

                    // A) 필요한 속성들: SECT_I에서 CloneParamsFromSection으로 복제
                    var secKeys = new List<string> {
                "Girder","STIFFENER","Slab","DFRL",
                "SECTTYPE","SHAPE"
            };
                    CloneParamsFromSection(data, shapei, secKeys);

                    // B) 구조량 paramList 복제는 기존 대로
                    var replaceDic = new Dictionary<string, string>
                    {
                        { @"SECT_BEFORE\SECT_I\vSIZE", "COMPOSITE_J\\vSIZE" },
                      };

                    CloneAndReplaceJKeys(data, shapej, replaceDic, onlyVisible: false);

                    // C) Shape만 갱신
                    ModifyParamValue(data, "SHAPE", "CSGT");
                    ModifyParamValue(data, "SECTTYPE", "TAPERED");
                    EnsureParamValue(data, "TYPE", MParameterInputType.Int, @"SECT_BEFORE\TYPE", 21);

                    EnsureBuiltFlagInAfterI(data, 1);
                }
                else if (
                    hs == "L" || hs == "C" || hs == "H" ||
                    hs == "T" || hs == "P" || hs == "2L" ||
                    hs == "2C" || hs == "SB" || hs == "SR" ||
                    hs == "OCT" || hs == "SOCT" || hs == "TRK" ||
                    hs == "STRK" || hs == "HRK")
                {
                    if (TryFindParamDeep(shapei, "DB_NAME", out var dbNameParam, out _))
                    {
                        var requiredKeys = new List<string>{"SHAPE","DB_NAME","SECT_NAME","TYPE"};
                        CloneParamsFromSection(data, shapei, requiredKeys);
                        var replaceDic = new Dictionary<string, string>
                        {
                            { @"SECT_BEFORE\SECT_I", "SECT_BEFORE\\SECT_J" },
                        };

                        // J-end leaves under SECT_BEFORE\SECT_I are copied with that part changed
                        // to SECT_BEFORE\SECT_J; I-end values reach data only through the four
                        // named keys.
                        CloneAndReplaceJKeys(data, shapej, replaceDic, onlyVisible: false);
                        // 단면 타입
                        ModifyParamValue(data, "SECTTYPE", "TAPERED");

                        // 기존 호환: DATATYPE 이름이 남아있으면 TYPE으로 정규화
                        if (data.GetParameter("DATATYPE") != null)
                        {
                            // DATATYPE is looked up only at the top level; the rebuilt parameter
                            // keeps the old JKey, so only the key changes.
                            ModifyParamKey(data, "DATATYPE", "TYPE");
                        }
                        // Runs after the rename, so a TYPE produced from DATATYPE also ends with
                        // value 1.
                        EnsureParamValue(data, "TYPE", MParameterInputType.Int, @"SECT_BEFORE\TYPE", 1);
                    }
                    else
                    {
                        // Only SHAPE is taken by name; the section values come from the leaf
                        // copies below.
                        var reqKeys = new List<string>{"SHAPE"};
                        // The I-end leaves copied next keep their SECT_I paths, since no rewrite
                        // of data follows in this path.
                        CloneParamsFromSection(data, shapei, reqKeys);
                        //구조량 paramList 복제는 기존 대로
                        CloneParamsByJKeyPattern(data, shapei, "SECT_BEFORE\\SECT_I");
                        var replaceDic = new Dictionary<string, string>
                        {
                            { @"SECT_BEFORE\SECT_I", "SECT_BEFORE\\SECT_J" },
                        };

                        // With onlyWithValue true, null-valued J-end leaves are skipped.
                        CloneAndReplaceJKeys(data, shapej, replaceDic, onlyVisible: false);
                        // 단면 타입
                        ModifyParamValue(data, "SECTTYPE", "TAPERED");

                        // TYPE 3 marks this path, as opposed to 1 on the DB_NAME path.
                        EnsureParamValue(data, "TYPE", MParameterInputType.Int, @"SECT_BEFORE\TYPE", 3);
                    }

                }
                else if (hs == "B")
                {
                    // SECTTYPE을 읽어 DBUSER면 일반 단면처럼, 그 외에는 CP_B로 처리
                    var secType = ReadStringForDecision(shapei ?? data, "SECTTYPE");
                    // The found parameter serves only as a null check below; when DB_NAME is
                    // absent the out value is null.
                    TryFindParamDeep(shapei, "DB_NAME", out var dbNameParam, out _);

                    // secType is SECTTYPE's DefaultValue when that is a non-blank string, else its
                    // Value, trimmed. The comparison ignores case, so dbuser also takes the
                    // general path; a null secType goes to the CP_B path.
                    if (string.Equals(secType, "DBUSER", StringComparison.OrdinalIgnoreCase))
                    {
                        // 일반단면 경로: 필요한 속성 복제 후 J로 치환
                        if (dbNameParam != null)
                        {
                            var requiredKeys = new List<string> { "SHAPE", "DB_NAME", "SECT_NAME", "TYPE" };
                            CloneParamsFromSection(data, shapei, requiredKeys);
                            var replaceDic = new Dictionary<string, string> { { @"SECT_BEFORE\SECT_I", "SECT_BEFORE\\SECT_J" } };
                            CloneAndReplaceJKeys(data, shapej, replaceDic, onlyVisible: false);
                            ModifyParamValue(data, "SECTTYPE", "TAPERED");

                            // 기존 호환: DATATYPE 이름이 남아있으면 TYPE으로 정규화
                            if (data.GetParameter("DATATYPE") != null)
                            {
                                ModifyParamKey(data, "DATATYPE", "TYPE");
                            }
                        }
                        else
                        {
                            var reqKeys = new List<string> { "SHAPE" };
                            CloneParamsFromSection(data, shapei, reqKeys);
                            // Passing true matches the default: leaves without a value are
                            // skipped.
                            CloneParamsByJKeyPattern(data, shapei, @"SECT_BEFORE\SECT_I", true);
                            var replaceDic = new Dictionary<string, string> { { @"SECT_BEFORE\SECT_I", "SECT_BEFORE\\SECT_J" } };
                            CloneAndReplaceJKeys(data, shapej, replaceDic, onlyVisible: false);
                            ModifyParamValue(data, "SECTTYPE", "TAPERED");
                            // Same TYPE 3 as the rolled-shape path without DB_NAME.
                            EnsureParamValue(data, "TYPE", MParameterInputType.Int, @"SECT_BEFORE\TYPE", 3);
                        }
                    }
                    else
                    {
                        data.RemoveParameter("SECTTYPE");
                        var secKeys = new List<string> { "Girder", "STIFFENER", "Slab", "DFRL", "SECTTYPE", "SHAPE" };
                        CloneParamsFromSection(data, shapei, secKeys);

                        var replaceDic = new Dictionary<string, string>
                        {
                            { @"SECT_BEFORE\SECT_I\vSIZE", "COMPOSITE_J\\vSIZE" }
                        };
                        // Only the vSIZE subtree of the J end is remapped to COMPOSITE_J.
                        CloneAndReplaceJKeys(data, shapej, replaceDic, onlyVisible: false);
                        ModifyParamValue(data, "SHAPE", "CP_B");
                        ModifyParamValue(data, "SECTTYPE", "TAPERED");
                        // TYPE 9 marks CP_B.
                        EnsureParamValue(data, "TYPE", MParameterInputType.Int, @"SECT_BEFORE\TYPE", 9);
                        EnsureBuiltFlagInAfterI(data, 1);
                    }
                }
            }

            // Called on every path, including when no SHAPE was found, and only after all
            // additions and renames above.
            data.Build();
        }


        /// <summary>
        /// replaceDic의 키를 포함한 JKey를 치환하여 "__2" 접미사로 복제
        /// </summary>
        /// <param name="data"></param>
        /// <param name="shapeI"></param>
        /// <param name="replaceDic"></param>
        void CopyRecursive_NVis(MData data, MData shapeI, Dictionary<string, string> replaceDic)
        {
            // Walks two levels at a time: for each child of shapeI that holds MData it inspects
            // that child's parameters, so leaf parameters sitting directly in shapeI are not
            // examined.
            foreach (var item in shapeI.GetParameterList())
            {
                MData item_in = item.Value as MData;
                if (item_in != null)
                {
                    foreach (var item_in_in in item_in.GetParameterList())
                    {
                        // Item-access Data parameters are descended into, with their Value passed
                        // on as the next shapeI.
                        if (item_in_in.InputType == MParameterInputType.Data && item_in_in.Access == GH_ParamAccess.item)
                        {
                            CopyRecursive_NVis(data, item_in_in.Value as MData, replaceDic);
                        }
                        else
                        {
                            // Every matching dictionary key produces its own copy, so a JKey
                            // containing two keys is added twice, each copy with only one
                            // replacement applied.
                            foreach (var key in replaceDic.Keys)
                            {
                                if (item_in_in.JKey.Contains(key))
                                {
                                    var newParam = new MParameter(item_in_in);
                                    // Example: key H with JKey A\SECT_I\H and a map from SECT_I to
                                    // SECT_J gives a copy keyed H__2 with JKey A\SECT_J\H; Replace
                                    // swaps every occurrence of the matched key.
                                    newParam.Key = newParam.Key + "__2";
                                    newParam.JKey = newParam.JKey.Replace(key, replaceDic[key]);
                                    data.AddParameter(newParam);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// check jkey and change value
        /// </summary>
        /// <param name="data"></param>
        /// <param name="shapeI"></param>
        /// <param name="Val"></param>
        /// <param name="Jkey_"></param>
        void CopyRecursive(MData data, MData shapeI, string Val, string Jkey_)
        {
            // Same two-level walk as CopyRecursive_NVis, but a match is a single JKey substring
            // test and the copy gets Val as its value instead of a rewritten JKey.
            foreach (var item in shapeI.GetParameterList())
            {
                MData item_in = item.Value as MData;
                if (item_in != null)
                {
                    foreach (var item_in_in in item_in.GetParameterList())
                    {
                        if (item_in_in.InputType == MParameterInputType.Data && item_in_in.Access == GH_ParamAccess.item)
                        {
                            CopyRecursive(data, item_in_in.Value as MData, Val, Jkey_);
                        }
                        else if (item_in_in.JKey.Contains(Jkey_))
                        {
                            var newParam = new MParameter(item_in_in);

                            newParam.Key = newParam.Key + "__2";
                            newParam.JKey = newParam.JKey;
                            if (newParam.JKey.Contains(Jkey_))
                            {
                                // Val is a string, so the copy of a numeric source parameter ends
                                // with a string value.
                                newParam.Value = Val;
                            }

                            data.AddParameter(newParam);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Retrieve the string value of a key (e.g. SECTTYPE)
        /// </summary>
        /// <returns>Return the trimmed value</returns>
        private string ReadStringForDecision(MData md, string key, bool preferDefault = true)
        {
            // Returns null for a null tree, a missing key, or a value that is not a string.
            if (md == null) return null;

            if (TryFindParamDeep(md, key, out var p, out _))
            {
                if (preferDefault)
                {
                    // DefaultValue wins over Value when it is a non-blank string; pass
                    // preferDefault false to read Value. Example: DefaultValue " DBUSER " with
                    // Value X gives DBUSER.
                    var def = p.DefaultValue as string;
                    if (!string.IsNullOrWhiteSpace(def)) return def.Trim();
                }
                return (p.Value as string)?.Trim();
            }
            return null;
        }


        /// <summary>
        /// Add [BUILT_FLAG] Integer in section_init
        /// 'SECT_AFTER\\SECT_I'
        /// </summary>
        /// <param name="root"></param>
        /// <param name="flagValue"></param>
        void EnsureBuiltFlagInAfterI(MData root, int flagValue)
        {
            // A match needs both Key BUILT_FLAG and exactly this JKey, each compared ignoring
            // case, at any depth; a BUILT_FLAG with another JKey is ignored and a new one is added
            // at the root.
            if (TryFindParamByKeyAndJKey(root, "BUILT_FLAG", @"SECT_AFTER\SECT_I\BUILT_FLAG", out var param))
            {
                param.Value = flagValue;
                return;
            }
            // The new flag is an optional Int placed on root itself, not inside a sub-MData.
            var newParam = new MParameter(MParameterInputType.Int, "BUILT_FLAG", "BUILT_FLAG", "", @"SECT_AFTER\SECT_I\BUILT_FLAG", GH_ParamAccess.item, RequireOptionEnum.Optional);
            newParam.Value = flagValue;
            root.AddParameter(newParam);
        }

        /// <summary>
        /// Replace the assigned value
        /// </summary>
        /// <typeparam name="T">Your Value Type</typeparam>
        /// <param name="md">Trace the MData</param>
        /// <param name="targetkey">Assigned the TargetKey</param>
        /// <param name="newValue">Input the Value</param>
        void ReplaceKeyValueDeep<T>(MData md, string targetkey, T newValue)
        {
            // 1. 현재 MData에서 targetkey 찾기
            var param = md.GetParameter(targetkey);
            // Data parameters are not overwritten, so a key that names a sub-tree keeps its
            // sub-tree.
            if (param != null && param.InputType != MParameterInputType.Data)
            {
                // 값 변경
                param.Value = newValue;
            }

            // 2. 하위 MData까지 탐색
            foreach (var p in md.GetParameterList())
            {
                // The walk continues after a match, so every non-Data parameter with targetkey in
                // the whole tree is set, not only the first.
                if (p.InputType == MParameterInputType.Data)
                {
                    var subData = p.Value as MData;
                    if (subData != null)
                    {
                        ReplaceKeyValueDeep(subData, targetkey, newValue);
                    }
                }
            }
        }

        /// <summary>
        /// Adds empty PSC_OPT1 and PSC_OPT2 text parameters with SECT_BEFORE JKeys only when md's
        /// top level has no parameter with that key; existing values are left as they are.
        /// </summary>
        void EnsureSectionDefaults(MData md)
        {
            // PSC_OPT1/2 기본값
            AddIfMissing(md, "PSC_OPT1", MParameterInputType.Text, @"SECT_BEFORE\PSC_OPT1", "");
            AddIfMissing(md, "PSC_OPT2", MParameterInputType.Text, @"SECT_BEFORE\PSC_OPT2", "");
        }

        /// <summary>
        /// Checks only md's own level, so a key present only in a sub-MData does not stop a
        /// top-level one being added; the default is also assigned as Value.
        /// </summary>
        void AddIfMissing(MData md, string key, MParameterInputType type, string jKey, object defaultVal)
        {
            if (md.GetParameter(key) != null) return;
            md.AddParameter(type, key, key, "", jKey, GH_ParamAccess.item, RequireOptionEnum.Optional, defaultVal);
            md.GetParameter(key).Value = defaultVal;
        }

        /// <summary>
        /// vSIZE jkey값 파싱
        /// </summary>
        /// <param name="md"></param>
        /// <param name="regex"></param>
        /// <param name="output"></param>
        /// <param name="onlyVisible"></param>
        void CollectVsizeLeaves(MData md, System.Text.RegularExpressions.Regex regex, List<KeyValuePair<int, double>> output, bool onlyVisible)
        {
            // Expects a regex with a named group idx; each matching leaf adds an (index, value)
            // pair to output in tree order, and repeated indexes are all kept.
            if (md == null) return;

            foreach (var p in md.GetParameterList())
            {
                if (p.InputType == MParameterInputType.Data)
                {
                    var sub = p.Value as MData;
                    // A Data parameter whose Value is not MData is not skipped; it falls through
                    // and is tested as a leaf.
                    if (sub != null) { CollectVsizeLeaves(sub, regex, output, onlyVisible); continue; }
                }

                var jkey = p.JKey ?? string.Empty;
                var m = regex.Match(jkey);
                if (!m.Success) continue;
                if (onlyVisible && !p.Visible) continue;

                int idx;
                double val;
                // A pair is added only when idx parses as an int and the value converts to double;
                // for example idx 3 with value "12.5" adds (3, 12.5), while a null or "abc" value
                // is dropped.
                if (int.TryParse(m.Groups["idx"].Value, out idx) && TryToDouble(p.Value, out val))
                    output.Add(new KeyValuePair<int, double>(idx, val));
            }
        }

        /// <summary>
        /// 값을 double로 변환
        /// </summary>
        /// <param name="o"></param>
        /// <param name="d"></param>
        /// <returns></returns>
        bool TryToDouble(object o, out double d)
        {
            // Boxed double, float, int and short are unboxed directly; anything else goes through
            // ToString and double.TryParse with the current culture, so "12.5" can fail where the
            // decimal separator is a comma, and null returns false with d set to 0.
            if (o is double) { d = (double)o; return true; }
            if (o is float) { d = (float)o; return true; }
            if (o is int) { d = (int)o; return true; }
            if (o is short) { d = (short)o; return true; }
            return double.TryParse(o == null ? null : o.ToString(), out d);
        }

        void RenameDATATYPEtoTYPE(MData md)
        {
            // Iterates a copy of the list because parameters are removed and added during the
            // loop.
            foreach (var p in md.GetParameterList().ToList())
            {
                if (p.InputType == MParameterInputType.Data)
                {
                    // Sub-trees are handled recursively, so DATATYPE is normalised at every level,
                    // each against the TYPE of its own level.
                    if (p.Value is MData sub) { RenameDATATYPEtoTYPE(sub); continue; }
                }

                // The key comparison ignores case, so datatype is renamed too.
                if (string.Equals(p.Key, "DATATYPE", StringComparison.OrdinalIgnoreCase))
                {
                    var existingType = md.GetParameter("TYPE");
                    // When TYPE already exists at this level, only the value moves over and TYPE
                    // keeps its own JKey.
                    if (existingType != null)
                    {
                        existingType.Value = p.Value;
                        md.RemoveParameter("DATATYPE");
                    }
                    else
                    {
                        // jKey는 JKey 전체를 교체하지 말고 ‘마지막 세그먼트’만 TYPE으로 바꿈
                        string newJKey = ReplaceLastSegment(p.JKey, "TYPE");

                        // key와 FullName이 같으면 FullName을 TYPE으로 조정
                        string newFullName = string.Equals(p.FullName, p.Key, StringComparison.OrdinalIgnoreCase)
                            ? "TYPE"
                            : p.FullName;

                        // Rebuilds the parameter under key TYPE, copying input type, description,
                        // access and require option; the JKey keeps its path with only the last
                        // segment replaced, so SECT_BEFORE\DATATYPE becomes SECT_BEFORE\TYPE.
                        var newType = new MParameter(
                            p.InputType,
                            "TYPE",            // Key
                            newFullName,       // FullName
                            p.Desc,
                            newJKey,
                            p.Access,
                            p.RequireOption);
                        newType.Value = p.Value;

                        md.AddParameter(newType);
                        // Removed by key after the replacement is added.
                        md.RemoveParameter("DATATYPE");
                    }
                }
            }
        }

        /// <summary>
        /// Null, empty, or a JKey with no backslash gives just lastSegment; otherwise everything up
        /// to and including the last backslash is kept, so A\B\C with TYPE gives A\B\TYPE.
        /// </summary>
        static string ReplaceLastSegment(string jkey, string lastSegment)
        {
            if (string.IsNullOrEmpty(jkey)) return lastSegment;
            int idx = jkey.LastIndexOf('\\');
            if (idx < 0) return lastSegment;
            return jkey.Substring(0, idx + 1) + lastSegment;
        }
        /// <summary>
        /// Tries md's own lookup first, then descends depth-first into Data parameters in list
        /// order and stops at the first hit; owner is the MData holding the match. md must be
        /// non-null since it is dereferenced straight away, and a key repeated in several
        /// sub-sections resolves to the first one found.
        /// </summary>
        bool TryFindParamDeep(MData md, string key, out MParameter param, out MData owner)
        {
            param = md.GetParameter(key);
            if (param != null) { owner = md; return true; }

            foreach (var p in md.GetParameterList())
            {
                if (p.InputType == MParameterInputType.Data)
                {
                    var sub = p.Value as MData;
                    if (sub != null && TryFindParamDeep(sub, key, out param, out owner))
                        return true;
                }
            }

            // On failure both param and owner are null.
            owner = null;
            return false;
        }

        /// <summary>
        /// Pre-order search: each parameter is tested against key and JKey before its own sub-tree,
        /// and the first parameter matching both wins.
        /// </summary>
        bool TryFindParamByKeyAndJKey(MData md, string key, string jkey, out MParameter found)
        {
            foreach (var p in md.GetParameterList())
            {
                // 현재 레벨에서 검사
                if (string.Equals(p.Key, key, StringComparison.OrdinalIgnoreCase))
                {
                    // jKey는 '\' 구분자 기반 경로이므로 정확 문자열 비교(대소문자 무시)
                    if (string.Equals(p.JKey ?? "", jkey, StringComparison.OrdinalIgnoreCase))
                    {
                        found = p;
                        return true;
                    }
                }

                // A matching container is returned before descent; a non-matching one is searched
                // below.
                if (p.InputType == MParameterInputType.Data)
                {
                    var sub = p.Value as MData;
                    if (sub != null && TryFindParamByKeyAndJKey(sub, key, jkey, out found))
                        return true;
                }
            }

            found = null;
            return false;
        }

        /// <summary>
        /// 지정된 단면의 파라미터 목록을 복제
        /// </summary>
        /// <param name="targetData">복제 대상 MData</param>
        /// <param name="sourceData">원본 MData</param>
        /// <param name="paramKeys">복제할 파라미터 키 목록</param>
        /// <param name="keySuffix">복제 시 추가할 접미사 (선택적)</param>
        void CloneParamsFromSection(MData targetData, MData sourceData,
            List<string> paramKeys, string keySuffix = "")
        {
            // A null target, source or key list makes this a no-op.
            if (targetData == null || sourceData == null || paramKeys == null) return;

            foreach (var key in paramKeys)
            {
                // Each key is resolved with TryFindParamDeep, so only its first occurrence in the
                // source tree is cloned and missing keys are skipped.
                if (TryFindParamDeep(sourceData, key, out var param, out _))
                {
                    // The copy constructor clones the parameter; for Data values the MData is then
                    // replaced by a new copy tied to the target's ComponentId and CompName, so the
                    // clone holds a different sub-tree object from the source.
                    var newParam = new MParameter(param);

                    // 접미사가 있으면 키에 추가
                    if (!string.IsNullOrEmpty(keySuffix))
                    {
                        newParam.Key = newParam.Key + keySuffix;
                    }

                    // Data 타입인 경우 딥 카피
                    if (param.InputType == MParameterInputType.Data)
                    {
                        var originalData = param.Value as MData;
                        if (originalData != null)
                        {
                            var copiedData = new MData(originalData, targetData.ComponentId, targetData.CompName);
                            newParam.Value = copiedData;
                        }
                    }

                    targetData.AddParameter(newParam);
                }
            }
        }

#region Clone and replace Jkey
        /// <summary>
        /// 원본 MData에서 replace dic key들이 JKey에 포함된 파라미터들을 찾아서,
        /// JKey를 해당 key의 value로 치환한 새 파라미터를 targetData에 추가
        /// </summary>
        /// <param name="targetData">복제 대상 MData</param>
        /// <param name="sourceData">원본 MData</param>
        /// <param name="jkeyReplaceMap">기존JKey -> 새JKey 매핑 딕셔너리</param>
        /// <param name="onlyVisible">visible이 true인 파라미터만 복제할지 여부(기본: false)</param>
        /// <param name="onlyWithValue">값이 있는 파라미터만 복제할지 여부 (기본: true)</param>
        void CloneAndReplaceJKeys(MData targetData, MData sourceData,
            Dictionary<string, string> jkeyReplaceMap, bool onlyVisible = false, bool onlyWithValue = true)
        {
            if (targetData == null || sourceData == null || jkeyReplaceMap == null) return;

            // Containers are descended into and leaves from every depth are added flat to
            // targetData.
            foreach (var param in sourceData.GetParameterList())
            {
                // Data 타입이면 재귀 탐색
                if (param.InputType == MParameterInputType.Data)
                {
                    // Data parameters holding MData are not copied themselves; only their leaves
                    // are.
                    var subData = param.Value as MData;
                    if (subData != null)
                    {
                        CloneAndReplaceJKeys(targetData, subData, jkeyReplaceMap, onlyVisible, onlyWithValue);
                        continue;
                    }
                }

                // Hidden leaves are skipped only when onlyVisible is true, and null-valued leaves
                // only when onlyWithValue is true.
                if (onlyVisible && !param.Visible) continue;
                if (onlyWithValue && param.Value == null) continue;

                bool found = false;
                var newJkey = param.JKey;
                // Map entries are tried in the dictionary's enumeration order and the first key
                // contained in the JKey wins; Replace then swaps every occurrence of it, so
                // SECT_BEFORE\SECT_I\vSIZE\0 with the CI map becomes COMPOSITE_J\vSIZE\0.
                foreach (var kv in jkeyReplaceMap)
                {
                    if (!string.IsNullOrEmpty(param.JKey) && param.JKey.Contains(kv.Key))
                    {
                        newJkey = param.JKey.Replace(kv.Key, kv.Value);
                        found = true;
                        break;
                    }
                }
                // Leaves whose JKey matches no entry are not copied, so the map acts as a filter
                // as well as a rewrite.
                if (!found)
                {
                    continue;
                }

                var newParam = new MParameter(param);
                newParam.JKey = newJkey;
                targetData.AddParameter(newParam);
            }
        }
#endregion


        /// <summary>
        /// sourceData에서 jkeyPattern이 포함된 파라미터들을 찾아서 targetData에 추가
        /// </summary>
        /// <param name="targetData">복제 대상 MData</param>
        /// <param name="sourceData">원본 MData</param>
        /// <param name="jkeyPattern">검색할 JKey 패턴</param>
        /// <param name="onlyWithValue">값이 있는 파라미터만 복제할지 여부 (기본: true)</param>
        void CloneParamsByJKeyPattern(MData targetData, MData sourceData, string jkeyPattern, bool onlyWithValue = true)
        {
            if (targetData == null || sourceData == null || string.IsNullOrEmpty(jkeyPattern)) return;

            // Like CloneAndReplaceJKeys with a single pattern but no rewrite: copies keep the
            // source JKey and are added flat to targetData from every depth.
            foreach (var param in sourceData.GetParameterList())
            {
                if (param.InputType == MParameterInputType.Data)
                {
                    var subData = param.Value as MData;
                    if (subData != null)
                    {
                        CloneParamsByJKeyPattern(targetData, subData, jkeyPattern, onlyWithValue);
                        continue;
                    }
                }

                if (onlyWithValue && param.Value == null) continue;

                // A case-sensitive substring test on the JKey.
                if (!string.IsNullOrEmpty(param.JKey) && param.JKey.Contains(jkeyPattern))
                {
                    var newParam = new MParameter(param);
                    targetData.AddParameter(newParam);
                }
            }
        }

        /// <summary>
        /// sourceData에서 키에 특정 패턴이 포함된 파라미터들을 찾아서 targetData에 추가
        /// </summary>
        /// <param name="targetData">복제 대상 MData</param>
        /// <param name="sourceData">원본 MData</param>
        /// <param name="keyPattern">검색할 키 패턴</param>
        /// <param name="onlyWithValue">값이 있는 파라미터만 복제할지 여부 (기본: true)</param>
        void CloneParamsByKeyPattern(MData targetData, MData sourceData, string keyPattern, bool onlyWithValue = true)
        {
            if (targetData == null || sourceData == null || string.IsNullOrEmpty(keyPattern)) return;

            // Matches on Key rather than JKey; the pattern __AUTO selects a key such as H__AUTO
            // wherever it sits in the tree.
            foreach (var param in sourceData.GetParameterList())
            {
                if (param.InputType == MParameterInputType.Data)
                {
                    var subData = param.Value as MData;
                    if (subData != null)
                    {
                        CloneParamsByKeyPattern(targetData, subData, keyPattern, onlyWithValue);
                        continue;
                    }
                }

                if (onlyWithValue && param.Value == null) continue;

                // A case-sensitive substring test, so a pattern such as PSC_OPT also matches
                // PSC_OPT10.
                if (!string.IsNullOrEmpty(param.Key) && param.Key.Contains(keyPattern))
                {
                    var newParam = new MParameter(param);
                    targetData.AddParameter(newParam);
                }
            }
        }


        /// <summary>
        /// 지정된 키의 파라미터 값을 변경
        /// </summary>
        /// <param name="data">대상 MData</param>
        /// <param name="key">변경할 파라미터 키</param>
        /// <param name="newValue">새로운 값</param>
        /// <returns>성공 여부</returns>
        bool ModifyParamValue(MData data, string key, object newValue)
        {
            if (data == null) return false;

            // Top-level lookup only; values inside sub-MData are not reached, unlike
            // ReplaceKeyValueDeep.
            var param = data.GetParameter(key);
            if (param != null)
            {
                param.Value = newValue;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 지정된 키와 경로를 만족하는 파라미터의 값을 변경
        /// </summary>
        /// <param name="data">대상 MData</param>
        /// <param name="key">파라미터 키</param>
        /// <param name="jkey">JKey(경로) 일치 검사</param>
        /// <param name="newValue">새로운 값</param>
        /// <returns>성공 여부</returns>
        bool ModifyParamValueByJKey(MData data, string key, string jkey, object newValue)
        {
            // Searches the whole tree and updates only the first parameter matching both key and
            // JKey.
            if (TryFindParamByKeyAndJKey(data, key, jkey, out var param))
            {
                param.Value = newValue;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 지정된 키의 파라미터 JKey를 변경
        /// </summary>
        /// <param name="data">대상 MData</param>
        /// <param name="key">변경할 파라미터 키</param>
        /// <param name="newJKey">새로운 JKey</param>
        /// <returns>성공 여부</returns>
        bool ModifyParamJKey(MData data, string key, string newJKey)
        {
            if (data == null) return false;

            // Top-level lookup only; the value is left unchanged.
            var param = data.GetParameter(key);
            if (param != null)
            {
                param.JKey = newJKey;
                return true;
            }
            return false;
        }


        /// <summary>
        /// JKey 패턴을 찾아서 일괄 변경
        /// </summary>
        /// <param name="data">대상 MData</param>
        /// <param name="oldPattern">기존 JKey 패턴</param>
        /// <param name="newPattern">새로운 JKey 패턴</param>
        void ModifyParamsJKeyByPattern(MData data, string oldPattern, string newPattern)
        {
            if (data == null || string.IsNullOrEmpty(oldPattern)) return;

            // Non-recursive: only data's direct parameters are rewritten, which lets
            // AddUserParameter rename the J-end clones while I-end clones added afterwards keep
            // their paths. ReplaceJKeyPattern is the recursive counterpart.
            foreach (var param in data.GetParameterList())
            {
                if (!string.IsNullOrEmpty(param.JKey) && param.JKey.Contains(oldPattern))
                {
                    // Replace swaps every occurrence, so SECT_BEFORE\SECT_I\H with target
                    // COMPOSITE_J gives COMPOSITE_J\H.
                    param.JKey = param.JKey.Replace(oldPattern, newPattern);
                }
            }
        }

        /// <summary>
        /// JKey 패턴을 찾아서 일괄 변경 (하위 MData 재귀 탐색 포함)
        /// </summary>
        /// <param name="data">대상 MData</param>
        /// <param name="oldPattern">기존 JKey 패턴</param>
        /// <param name="newPattern">새로운 JKey 패턴</param>
        void ReplaceJKeyPattern(MData data, string oldPattern, string newPattern)
        {
            if (data == null || string.IsNullOrEmpty(oldPattern)) return;

            // Walks sub-MData too, so JKeys at every depth are rewritten in place; Data parameters
            // holding MData keep their own JKey.
            foreach (var param in data.GetParameterList())
            {
                if (param.InputType == MParameterInputType.Data)
                {
                    var subData = param.Value as MData;
                    if (subData != null)
                    {
                        ReplaceJKeyPattern(subData, oldPattern, newPattern);
                        continue;
                    }
                }

                if (!string.IsNullOrEmpty(param.JKey) && param.JKey.Contains(oldPattern))
                {
                    param.JKey = param.JKey.Replace(oldPattern, newPattern);
                }
            }
        }

        /// <summary>
        /// 지정된 키의 파라미터 키를 변경
        /// </summary>
        /// <param name="data">대상 MData</param>
        /// <param name="oldKey">기존 키</param>
        /// <param name="newKey">새로운 키</param>
        /// <returns>성공 여부</returns>
        bool ModifyParamKey(MData data, string oldKey, string newKey)
        {
            if (data == null) return false;

            var param = data.GetParameter(oldKey);
            if (param != null)
            {
                // Only input type, full name, description, JKey, access, require option and Value
                // are carried over; other settings of the old parameter are not copied here.
                var newParam = new MParameter(param.InputType, newKey, param.FullName, param.Desc,
                    param.JKey, param.Access, param.RequireOption);
                newParam.Value = param.Value;

                // The old key is removed first, then the replacement is added.
                data.RemoveParameter(oldKey);
                data.AddParameter(newParam);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 특정 파라미터의 값을 설정하거나 업데이트
        /// </summary>
        /// <param name="data">대상 MData</param>
        /// <param name="key">파라미터 키</param>
        /// <param name="type">파라미터 타입</param>
        /// <param name="jKey">JKey</param>
        /// <param name="value">설정할 값</param>
        void EnsureParamValue(MData data, string key, MParameterInputType type, string jKey, object value)
        {
            // Top-level lookup. When missing, the parameter is added as an optional item with
            // value passed as the default argument and as Value; an existing parameter keeps its
            // type and JKey and only its Value changes.
            var param = data.GetParameter(key);
            if (param == null)
            {
                data.AddParameter(type, key, key, "", jKey, GH_ParamAccess.item, RequireOptionEnum.Optional, value);
                data.GetParameter(key).Value = value;
            }
            else
            {
                param.Value = value;

            }
        }

        /// <summary>
        /// VALU 단면 전용 I/J 파라미터 2차원 배열화 처리
        /// SECT_BEFORE의 bool 플래그와 배열 값을 행/열 인덱스가 붙은 파라미터로 추가
        /// </summary>
        /// <param name="data">대상 MData (파라미터가 추가될 곳)</param>
        /// <param name="shapeI">SECT_I의 MData (읽기 원본)</param>
        /// <param name="shapeJ">SECT_J의 MData (읽기 원본)</param>
        void Process2DArrayParametersForVALU(MData data, MData shapeI, MData shapeJ)
        {
            // Each of these keys holds a JSON array; every element becomes its own scalar
            // parameter keyed KEY_row_col with JKey SECT_BEFORE\SECT_I or SECT_J, then KEY, row
            // and col as further segments.
            var required2D = new List<string> { "SHEAR_CHK_POS"
                , "USE_AUTO_QY"
                , "AUTO_QY"
                , "USE_WEB_THICK_SHEAR"
                , "WEB_THICK_SHEAR"
                , "USE_WEB_THICK"
                , "WEB_THICK"};

            // Read as a single boolean per end rather than as an array.
            var required1D = new List<string> { "SHEAR_CHK" }; // VALU 전용

            // Reads each section's raw JSON; a null section, a null JSon, or a SECT_BEFORE that is
            // not an object gives null, and that end is skipped.
            var iDict = shapeI?.JSon?["SECT_BEFORE"] as JObject;
            var jDict = shapeJ?.JSon?["SECT_BEFORE"] as JObject;

            // ---------- 1차원: bool 플래그 ----------
            foreach (var key in required1D)
            {
                if (iDict != null)
                {
                    var tok = iDict[key];
                    // Only JSON booleans are taken; a missing key or a number adds nothing.
                    if (tok != null && tok.Type == JTokenType.Boolean)
                        data.AddParameter(new MParameter(MParameterInputType.Bool,
                            $"SECT_I_{key}", "", "", $@"SECT_BEFORE\SECT_I\{key}",
                            GH_ParamAccess.item, RequireOptionEnum.Required) { Value = (bool)tok });
                }

                if (jDict != null)
                {
                    var tok = jDict[key];
                    if (tok != null && tok.Type == JTokenType.Boolean)
                        data.AddParameter(new MParameter(MParameterInputType.Bool,
                            $"SECT_J_{key}", "", "", $@"SECT_BEFORE\SECT_J\{key}",
                            GH_ParamAccess.item, RequireOptionEnum.Required) { Value = (bool)tok });
                }
            }

            // ---------- 2차원 스칼라: bool/number(0차원 또는 1×N) ----------
            foreach (var key in required2D)
            {
                // I 쪽
                if (iDict != null)
                {
                    var arr = iDict[key] as JArray;
                    if (arr != null && arr.Count > 0)
                    {
                        // A nested first element means a 2D array, of which only row 0 is read; a
                        // flat array is treated as row 0. Example: [[true, 0.3], ...] gives
                        // SECT_I_KEY_0_0 and SECT_J_KEY_0_0 as true, and SECT_I_KEY_0_1 and
                        // SECT_J_KEY_0_1 as 0.3.
                        if (arr[0].Type == JTokenType.Array)
                        {
                            var row0 = arr[0] as JArray;
                            if (row0 != null)
                            {
                                for (int c = 0; c < row0.Count; c++)
                                {
                                    var v0 = row0[c];
                                    // The type is chosen per element: booleans become Bool
                                    // parameters, any other token goes through the explicit double
                                    // cast.
                                    if (v0.Type == JTokenType.Boolean)
                                        data.AddParameter(new MParameter(MParameterInputType.Bool,
                                            $"SECT_I_{key}_0_{c}", "", "", $@"SECT_BEFORE\SECT_I\{key}\0\{c}",
                                            GH_ParamAccess.item, RequireOptionEnum.Required) { Value = (bool)v0 });
                                    else
                                        data.AddParameter(new MParameter(MParameterInputType.Number,
                                            $"SECT_I_{key}_0_{c}", "", "", $@"SECT_BEFORE\SECT_I\{key}\0\{c}",
                                            GH_ParamAccess.item, RequireOptionEnum.Required) { Value = (double)v0 });// caution when convert string to double

                                    if (v0.Type == JTokenType.Boolean)
                                        data.AddParameter(new MParameter(MParameterInputType.Bool,
                                            $"SECT_J_{key}_0_{c}", "", "", $@"SECT_BEFORE\SECT_J\{key}\0\{c}",
                                            GH_ParamAccess.item, RequireOptionEnum.Required) { Value = (bool)v0 });
                                    else
                                        data.AddParameter(new MParameter(MParameterInputType.Number,
                                            $"SECT_J_{key}_0_{c}", "", "", $@"SECT_BEFORE\SECT_J\{key}\0\{c}",
                                            GH_ParamAccess.item, RequireOptionEnum.Required) { Value = (double)v0 });// caution when convert string to double
                                }
                            }
                        }
                        else
                        {
                            for (int c = 0; c < arr.Count; c++)
                            {
                                var v = arr[c];
                                if (v.Type == JTokenType.Boolean)
                                    data.AddParameter(new MParameter(MParameterInputType.Bool,
                                        $"SECT_I_{key}_0_{c}", "", "", $@"SECT_BEFORE\SECT_I\{key}\0\{c}",
                                        GH_ParamAccess.item, RequireOptionEnum.Required) { Value = (bool)v });
                                else
                                    data.AddParameter(new MParameter(MParameterInputType.Number,
                                        $"SECT_I_{key}_0_{c}", "", "", $@"SECT_BEFORE\SECT_I\{key}\0\{c}",
                                        GH_ParamAccess.item, RequireOptionEnum.Required) { Value = (double)v });// caution when convert string to double

                                if (v.Type == JTokenType.Boolean)
                                    data.AddParameter(new MParameter(MParameterInputType.Bool,
                                        $"SECT_J_{key}_0_{c}", "", "", $@"SECT_BEFORE\SECT_J\{key}\0\{c}",
                                        GH_ParamAccess.item, RequireOptionEnum.Required) { Value = (bool)v });
                                else
                                    data.AddParameter(new MParameter(MParameterInputType.Number,
                                        $"SECT_J_{key}_0_{c}", "", "", $@"SECT_BEFORE\SECT_J\{key}\0\{c}",
                                        GH_ParamAccess.item, RequireOptionEnum.Required) { Value = (double)v });// caution when convert string to double
                            }
                        }
                    }
                }

                // J 쪽
                if (jDict != null)
                {
                    // Row 1 comes from the J section only, needs at least two elements, and is
                    // likewise written under both SECT_I and SECT_J keys.
                    var arr = jDict[key] as JArray;
                    if (arr != null && arr.Count > 1)
                    {
                        // For a nested array, arr[1] must itself be an array; a flat array
                        // contributes only its second element as column 0, so [5, 7] gives
                        // SECT_I_KEY_1_0 and SECT_J_KEY_1_0 equal to 7.
                        if (arr[0].Type == JTokenType.Array)
                        {
                            var row1 = arr[1] as JArray;
                            if (row1 != null)
                            {
                                for (int c = 0; c < row1.Count; c++)
                                {
                                    var v1 = row1[c];
                                    if (v1.Type == JTokenType.Boolean)
                                        data.AddParameter(new MParameter(MParameterInputType.Bool,
                                            $"SECT_I_{key}_1_{c}", "", "", $@"SECT_BEFORE\SECT_I\{key}\1\{c}",
                                            GH_ParamAccess.item, RequireOptionEnum.Required) { Value = (bool)v1 });
                                    else
                                        data.AddParameter(new MParameter(MParameterInputType.Number,
                                            $"SECT_I_{key}_1_{c}", "", "", $@"SECT_BEFORE\SECT_I\{key}\1\{c}",
                                            GH_ParamAccess.item, RequireOptionEnum.Required) { Value = (double)v1 });// caution when convert string to double

                                    if (v1.Type == JTokenType.Boolean)
                                        data.AddParameter(new MParameter(MParameterInputType.Bool,
                                            $"SECT_J_{key}_1_{c}", "", "", $@"SECT_BEFORE\SECT_J\{key}\1\{c}",
                                            GH_ParamAccess.item, RequireOptionEnum.Required) { Value = (bool)v1 });
                                    else
                                        data.AddParameter(new MParameter(MParameterInputType.Number,
                                            $"SECT_J_{key}_1_{c}", "", "", $@"SECT_BEFORE\SECT_J\{key}\1\{c}",
                                            GH_ParamAccess.item, RequireOptionEnum.Required) { Value = (double)v1 });// caution when convert string to double
                                }
                            }
                        }
                        else if (arr.Count > 1)
                        {
                            var v1 = arr[1];
                            if (v1.Type == JTokenType.Boolean)
                                data.AddParameter(new MParameter(MParameterInputType.Bool,
                                    $"SECT_I_{key}_1_0", "", "", $@"SECT_BEFORE\SECT_I\{key}\1\0",
                                    GH_ParamAccess.item, RequireOptionEnum.Required) { Value = (bool)v1 });
                            else
                                data.AddParameter(new MParameter(MParameterInputType.Number,
                                    $"SECT_I_{key}_1_0", "", "", $@"SECT_BEFORE\SECT_I\{key}\1\0",
                                    GH_ParamAccess.item, RequireOptionEnum.Required) { Value = (double)v1 });// caution when convert string to double

                            if (v1.Type == JTokenType.Boolean)
                                data.AddParameter(new MParameter(MParameterInputType.Bool,
                                    $"SECT_J_{key}_1_0", "", "", $@"SECT_BEFORE\SECT_J\{key}\1\0",
                                    GH_ParamAccess.item, RequireOptionEnum.Required) { Value = (bool)v1 });
                            else
                                data.AddParameter(new MParameter(MParameterInputType.Number,
                                    $"SECT_J_{key}_1_0", "", "", $@"SECT_BEFORE\SECT_J\{key}\1\0",
                                    GH_ParamAccess.item, RequireOptionEnum.Required) { Value = (double)v1 });// caution when convert string to double
                        }
                    }
                }
            }
        }

        /// <summary>
        /// STIFFENER.STIFF_SHAPE Size 값이 null인 경우 0으로 보정합니다.
        /// </summary>
        /// <param name="data">대상 MData 트리</param>
        void PadStiffenerSizeValues(MData data)
        {
            // A null tree makes this a no-op; otherwise every depth is visited.
            if (data == null) return;

            foreach (var param in data.GetParameterList())
            {
                if (param.InputType == MParameterInputType.Data)
                {
                    var subData = param.Value as MData;
                    if (subData != null)
                    {
                        PadStiffenerSizeValues(subData);
                        continue;
                    }
                }

                var jkey = param.JKey ?? string.Empty;
                // Only leaves whose JKey contains the I-end STIFF_SHAPE path are touched.
                if (!jkey.Contains(@"SECT_BEFORE\SECT_I\STIFFENER\STIFF_SHAPE"))
                    continue;

                // The replacement is a boxed int 0, not a double; non-null values are left as they
                // are.
                if (param.Value == null)
                    param.Value = 0;
            }
        }

        /// <summary>
        /// 값이 리스트 형태일 경우 리스트 형태로 반환
        /// List, IEnumerable<double>, IEnumerable(숫자요소) 지원
        /// </summary>
        /// <param name="val">List, IEnumerable<double>, IEnumerable(숫자요소)</param>
        /// <returns>List<double></returns>
        List<double> ToDoubleList(object val)
        {
            // A null input returns null.
            if (val == null) return null;

            // An existing List<double> is returned as the same instance, so changing the result
            // changes the input.
            if (val is List<double> l1) return l1;
            // Other double sequences are copied into a new list.
            if (val is IEnumerable<double> l2) return l2.ToList();

            // Any other sequence is converted element by element with TryToDouble, dropping
            // elements that fail; a string counts as a sequence of characters, so "12" gives [1,
            // 2]. An empty or all-failing sequence returns null.
            if (val is System.Collections.IEnumerable seq)
            {
                var list = new List<double>();
                foreach (var o in seq)
                {
                    double d;
                    if (TryToDouble(o, out d)) list.Add(d);
                }
                return list.Count > 0 ? list : null;
            }

            // A value that is not a sequence, such as a single double, also returns null.
            return null;
        }



    }
}
