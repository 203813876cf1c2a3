/*
 * Builds a composite section from Slab, Girder and Stiffener data inputs, then copies selected
 * girder values into flat parameters addressed by backslash-separated JKey paths. AddUserParameter
 * reads the Girder input's MData and has two branches. When the shape is a symmetric CI, it maps
 * fixed girder keys onto the vSIZE_PSC_A, B, C and D index lists and emits nine JOINT flags. When
 * the section type is PSC, it copies every nested SECT_I or JOINT leaf, rewrites SHAPE and drops
 * the Girder input. Both branches walk nested Data parameters through TryFindParamDeep or
 * EnumParamsDeep, and each copy gets a key with an __AUTO suffix.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties; 
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateCompositeShapeComponent : MComponentBase3
    {                                      
        /// <summary>
        /// Adds derived parameters to data from the Girder input and adds nothing when Girder is
        /// missing, is not a Data parameter, or holds no MData. The CI block and the PSC block run
        /// independently, so a girder whose SHAPE is CI and whose SECTTYPE is PSC goes through
        /// both.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            // Inside this method this local function hides the static GetDefaultValue and returns
            // the same values: 0.0, 0, false or an empty string by input type, and null for any
            // other type such as Data.
            object GetDefaultValue(MParameterInputType type)
            {
                switch (type)
                {
                    case MParameterInputType.Number:
                        return 0.0;
                    case MParameterInputType.Int:
                        return 0;
                    case MParameterInputType.Bool:
                        return false;
                    case MParameterInputType.Text:
                        return string.Empty;
                    default:
                        return null;
                }
            }
            // Reads a top-level boolean from src; a null src, a missing key or a value TryGetValue
            // cannot read as bool all count as false.
            bool GetFlag(MData src, string key)
            {
                return src != null && src.TryGetValue<bool>(key, out bool v) && v;
            }             
            
            // 1) Girder: SHAPE가 CI이고 대칭일 때 SECT_I 매핑을 AUTO 복제로 변환
            var girderParam = data.GetParameter("Girder");
            if (girderParam == null || girderParam.InputType != MParameterInputType.Data) return;
            var girderData = girderParam?.Value as MData;
            if (girderData == null) return;

            // SHAPE is searched at any depth, current level first, so a SHAPE held inside a nested
            // sub-section of the girder is still found.
            if (TryFindParamDeep(girderData, "SHAPE", out var shapeParam, out var _))
            {
                // Symmetry is read only at the girder's top level, unlike SHAPE; when it is absent
                // it counts as false and the whole CI mapping below is skipped.
                bool symvalue = girderData.TryGetValue("Symmetry",out bool sym) ? sym : false;
                if ((shapeParam.Value as string) == "CI") {
                    if 
                    (symvalue) 
                    {
                        // Each key names a girder parameter looked up at the top level only; its
                        // value is the JKey path of the copy, whose trailing number is the
                        // position in the vSIZE_PSC_A list.
                        var psc_Dic = new Dictionary<string, string>()
                        {
                            ["H1_CI"] = @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\0",
                            ["HL1_CI"] = @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\1",
                            ["HL2_CI"] = @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\2",
                            ["HL2-1_CI"] = @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\3",
                            ["HL2-2_CI"] = @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\4",
                            ["HL3_CI"] = @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\5",
                            ["HL4_CI"] = @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\6",
                            ["HL4-1_CI"] = @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\7",
                            ["HL4-2_CI"] = @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\8",
                            ["HL5_CI"] = @"SECT_BEFORE\SECT_I\vSIZE_PSC_A\9",
                                };

                        // Same scheme for the vSIZE_PSC_B list; each entry found here is also
                        // mirrored into vSIZE_PSC_D further down.
                        var jointleft_Dic = new Dictionary<string, string>()
                        {
                            ["BL1_CI"] = @"SECT_BEFORE\SECT_I\vSIZE_PSC_B\0",
                            ["BL2_CI"] = @"SECT_BEFORE\SECT_I\vSIZE_PSC_B\1",
                            ["BL2-1_CI"] = @"SECT_BEFORE\SECT_I\vSIZE_PSC_B\2",
                            ["BL2-2_CI"] = @"SECT_BEFORE\SECT_I\vSIZE_PSC_B\3",
                            ["BL4_CI"] = @"SECT_BEFORE\SECT_I\vSIZE_PSC_B\4",
                            ["BL4-1_CI"] = @"SECT_BEFORE\SECT_I\vSIZE_PSC_B\5",
                            ["BL4-2_CI"] = @"SECT_BEFORE\SECT_I\vSIZE_PSC_B\6",
                        };
                        // Counts the B entries actually found and is used only in the key suffix
                        // of the D copies.
                        int i = 0;

                        foreach (var kv in psc_Dic)
                        {
                            string bcParamKey = kv.Key;
                            string jKey = kv.Value;

                            MParameter src = null;
                    
                            src = girderData.GetParameter(bcParamKey);
                
                            if (src != null)
                            {
                                // A source without a value falls back to the type default, so a
                                // null Number is copied as 0.0 rather than null.
                                object defaultValue = src.Value ?? GetDefaultValue(src.InputType);

                                // The copy constructor carries over the source's other settings;
                                // only key, path and value are overridden.
                                var newParam = new MParameter(src)
                                {
                                    Key = bcParamKey + "__AUTO",
                                    JKey = jKey,
                                    Value = defaultValue
                                };
                                data.AddParameter(newParam);
                            }
                        }
                        // symvalue is already true inside this block, so the C list is built
                        // whenever the A list is.
                        if (symvalue)
                        {
                            // H1_CI is not in this list, so vSIZE_PSC_C starts at HL1_CI, unlike
                            // the A list, which starts at H1_CI.
                            var ManualC = new[]
                            {
                                "HL1_CI", "HL2_CI", "HL2-1_CI", "HL2-2_CI",
                                "HL3_CI", "HL4_CI", "HL4-1_CI", "HL4-2_CI", "HL5_CI",
                            };
                            // i2 advances only when a name is found, so C indices stay contiguous:
                            // if HL2_CI is absent, HL1_CI goes to C\0 and HL2-1_CI to C\1 rather
                            // than C\2.
                            int i2 = 0;
                            foreach (var name in ManualC)
                            {
                                MParameter src2 = null;
                                src2 = girderData.GetParameter(name);
                                if (src2 != null)
                                {
                                    object defaultValue = src2.Value ?? GetDefaultValue(src2.InputType);

                                    var newParam = new MParameter(src2)
                                    {
                                        Key = $"{name}__AUTO_C_{i2}",           
                                        JKey = $@"SECT_BEFORE\SECT_I\vSIZE_PSC_C\{i2}", 
                                        Value = defaultValue
                                    };
                                    data.AddParameter(newParam);
                                    i2++;
                                }
                            }
                        }
                        foreach (var kv2 in jointleft_Dic)
                        {
                            string bcParamKey2 = kv2.Key;
                            string jKey2 = kv2.Value;

                            MParameter src2 = null;
                    
                            src2 = girderData.GetParameter(bcParamKey2);
                
                            if (src2 != null)
                            {
                                object defaultValue = src2.Value ?? GetDefaultValue(src2.InputType);

                                var newParam = new MParameter(src2)
                                {
                                    Key = bcParamKey2 + "__AUTO",
                                    JKey = jKey2,
                                    Value = defaultValue
                                };
                                data.AddParameter(newParam);
                                
                                // The D path keeps the B entry's fixed index, while the key suffix
                                // comes from the running count i. The two differ once an earlier B
                                // key is missing: without BL1_CI, BL2_CI gets the key
                                // BL2_CI__AUTO_D_0 but the path vSIZE_PSC_D\1.
                                string jkey2 = jKey2.Replace("vSIZE_PSC_B", "vSIZE_PSC_D");
                                var newParam2 = new MParameter(src2)
                                {
                                    Key = $"{bcParamKey2}__AUTO_D_{i++}",
                                    JKey = jkey2, 
                                    Value = defaultValue
                                };
                                data.AddParameter(newParam2);
                            }
                        }
                                // Nine flags, J1 and then JL1 to JL4 twice, so JOINT_5 through
                                // JOINT_8 carry the same values as JOINT_1 through JOINT_4.
                                bool[] flags = new[]
                                {
                                    GetFlag(girderData, "J1"), GetFlag(girderData, "JL1"), GetFlag(girderData, "JL2"),GetFlag(girderData,"JL3"), GetFlag(girderData,"JL4"),
                                    GetFlag(girderData, "JL1"), GetFlag(girderData, "JL2"), GetFlag(girderData,"JL3"), GetFlag(girderData,"JL4")
                                };

                                // Each index k from 0 to 8 becomes JOINT_k__AUTO with path
                                // SECT_BEFORE\JOINT\k, added whether the flag is true or false.
                                for (int k = 0; k < flags.Length; k++)
                                {
                                    var flag = new MParameter(
                                        MParameterInputType.Bool,
                                        $"JOINT_{k}__AUTO",
                                        $"JOINT_{k}",
                                        $"JOINT_{k}",
                                        $@"SECT_BEFORE\JOINT\{k}",
                                        GH_ParamAccess.item,
                                        RequireOptionEnum.Optional,
                                        flags[k]);
                                    flag.Value = flags[k];
                                data.AddParameter(flag);
                                    
                            }

                
                    }  
                
                } 
            } 

            // 2) SECTTYPE == PSC: SECT_I 복제 + SHAPE 매핑 + Girder 제거
            if (!TryFindParamDeep(girderData, "SECTTYPE", out var secttype, out _)) return;
            // SECTTYPE is also searched at any depth; if it is missing, not text, or anything but
            // exactly "PSC" in that case, the method returns here and the Girder input stays in
            // data.
            if ((secttype.Value as string) != "PSC" ) return;

            // (A) SECT_I 하위 파라미터를 __AUTO로 자동 복제(존재 확인 후 추가)
            AddSectIParams(girderData, data);

            // (B) SHAPE 값 매핑 (PSCI → CI / PSCT → CT)
            if (TryFindParamDeep(girderData, "SHAPE", out var shape, out var _))
            {
                // MapPscShape turns PSCI into CI and PSCT into CT; a null result becomes an empty
                // string, so the added SHAPE never holds null.
                string mapped = MapPscShape(shape.Value as string);
                // The replacement keeps the found SHAPE's settings, including its JKey, but is
                // added to data under the top-level key SHAPE even when the source was nested.
                var replacedShape = new MParameter(shape)
                {
                    Key = "SHAPE",
                    Value = mapped ?? string.Empty
                };
                data.AddParameter(replacedShape);
            }

            // (C) Girder 제거(대소문자 무시)
            data.RemoveParameters(p => 
                p.InputType == MParameterInputType.Data &&
                p.Key.Equals("Girder", StringComparison.OrdinalIgnoreCase));

            // ----- helpers -----

            string MapPscShape(string s)
            {
                // Null, empty or whitespace-only input is returned unchanged, so null reaches the
                // caller's fallback and a string of spaces stays as spaces.
                if (string.IsNullOrWhiteSpace(s)) return s;
                var t = s.Trim();

                if (string.Equals(t, "PSCI", StringComparison.OrdinalIgnoreCase)) return "CI";
                if (string.Equals(t, "PSCT", StringComparison.OrdinalIgnoreCase)) return "CT";

                // Any other value is returned trimmed, so " CI " comes back as "CI".
                return t;
            }
        }
        
        /// <summary>
        /// Copies each leaf parameter of source, at any depth, whose JKey has a SECT_I or JOINT
        /// segment into dest with an __AUTO key suffix. Data parameters themselves are never
        /// copied, though their children are visited.
        /// </summary>
        private static void AddSectIParams(MData source, MData dest)
        {
            // The set compares case-insensitively, so two leaves whose JKeys differ only in case
            // count as one, and the first in depth-first order is the one kept.
            var seenJKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (var p in EnumParamsDeep(source))
            {
                if (p.InputType == MParameterInputType.Data) continue;

                var jkey = p.JKey;
                if (string.IsNullOrEmpty(jkey)) continue;

                // SECT_I(또는 JOINT) 세그먼트가 포함된 항목만
                if (!IsUnderSectI(jkey)) continue;

                // 중복 JKEY 방지
                if (!seenJKeys.Add(jkey)) continue;
                
                var newParam = new MParameter(p)
                {
                    Key = $"{p.Key}__AUTO",                       // Key 중복 방지
                    Value = p.Value ?? GetDefaultValue(p.InputType)     // 값 없으면 기본값
                };

                dest.AddParameter(newParam);
            }
            
        }
        
        // MData 안에 들어있는 모든 MParameter 를 깊이 우선 순서로 꺼낸다.
        // Data 타입 파라미터가 만나면 그 안쪽 MData 를 재귀적으로 탐색한다.
        // 이렇게 하면 최상위 MData 뿐 아니라 중첩된 섹션까지 모두 커버할 수 있다.
        private static System.Collections.Generic.IEnumerable<MParameter> EnumParamsDeep(MData md)
        {
            foreach (var p in md.GetParameterList())
            {
                // 현재 파라미터를 먼저 내놓는다. (섹션 자체도 검사 대상에 포함)
                yield return p;

                // Data 타입이면 내부 값이 또 다른 MData 인지 확인 후 재귀 호출
                if (p.InputType == MParameterInputType.Data)
                {
                    // A Data parameter whose value is not MData, null included, is still yielded
                    // but is not descended into.
                    var child = p.Value as MData;
                    if (child != null)
                    {
                        foreach (var cp in EnumParamsDeep(child))
                            yield return cp;
                    }
                }
            }
        }
        
        /// <summary>
        /// Used by AddSectIParams; gives the same defaults as the local function in
        /// AddUserParameter, with null for Data and any other type.
        /// </summary>
        private static object GetDefaultValue(MParameterInputType type)
        {
            switch (type)
            {
                case MParameterInputType.Number:
                    return 0.0;
                case MParameterInputType.Int:
                    return 0;
                case MParameterInputType.Bool:
                    return false;
                case MParameterInputType.Text:
                    return string.Empty;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The segment must match whole: "SECT_BEFORE\SECT_I\vSIZE_PSC_A\0" and "JOINT" match,
        /// "SECT_IX\A" does not. In the verbatim pattern, \\ matches one literal backslash.
        /// </summary>
        private static bool IsUnderSectI(string jkey)
        {
            // 경로 세그먼트 중 하나로 SECT_I 또는 JOINT 가 들어있는지 정규식으로 검사
            return System.Text.RegularExpressions.Regex.IsMatch(
                jkey, @"(^|\\)(SECT_I|JOINT)(\\|$)",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
        /// <summary>
        /// Checks the current level first, then descends into each Data child in list order and
        /// returns the first hit, so a top-level match beats a deeper one and an earlier child
        /// beats a later one. owner receives the MData holding the match and is null when nothing
        /// is found.
        /// </summary>
        private bool TryFindParamDeep(MData md, string key, out MParameter param, out MData owner)
        {
            // 현재 레벨 먼저 시도
            param = md.GetParameter(key);
            if (param != null) { owner = md; return true; }

            // 하위 MData 재귀 탐색
            foreach (var p in md.GetParameterList())
            {
                if (p.InputType == MParameterInputType.Data)
                {
                    if (p.Value is MData child)
                    {
                        if (TryFindParamDeep(child, key, out param, out owner))
                            return true;
                    }
                }
            }
            owner = null;
            return false;
        }

        /// <summary>
        /// The civil and the general exposure both place the component at the senary level of its
        /// Grasshopper panel.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.senary;

        public override GH_Exposure ExposureGen => GH_Exposure.senary;

        /// <summary>
        /// Grasshopper identifies the component by this GUID in saved definitions, so changing it
        /// stops existing files from resolving the component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("469E3F6A-D050-475B-BD32-7FA80237CD5E");

		public CreateCompositeShapeComponent() 
			: base("Composite Shape", 
				   "Composite Shape",
				   "Composite Shape",
				   "Norbevia", 
				   "Properties"){}

        protected override System.Drawing.Bitmap Icon => Resources.ico24_properties_compositeshpae;
		

        /// <summary>
        /// Declares the inputs that AddUserParameter later reads; Girder must stay a Data parameter
        /// keyed "Girder" for that method to add anything.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "Composite Shape";

            // Slab, Girder and Stiffener share the SECT_BEFORE\ prefix, the same root as the JKeys
            // generated in AddUserParameter.
            data.AddParameter(MParameterInputType.Data, "Slab", "Slab", "Slab", @"SECT_BEFORE\");
            data.AddParameter(MParameterInputType.Data, "Girder", "Girder", "Girder", @"SECT_BEFORE\");
            data.AddParameter(MParameterInputType.Data, "STIFFENER", "Stiffener", "Stiffener", @"SECT_BEFORE\");
     
			// DFRL is added without a JKey path and exists only when ForGen is off.
			if (!OptionBase<NorbeviaSettingOption>.INSTANCE.ForGen)
			{
				// General에서 DFRL(Distance from Reference Line)을 Drawing 에서 움직이기 떄문에 적용할 필요 없음.
                data.AddParameter(MParameterInputType.Data, "DFRL", "Distance from Reference Line", "Distance from Reference Line");
            }
			// This SECTTYPE belongs to the composite itself and is fixed to COMPOSITE. The PSC
			// check in AddUserParameter reads the SECTTYPE found inside the Girder input, not this
			// one.
			data.AddParameter(MParameterInputType.Text, "SECTTYPE", "SECTTYPE", "SECTTYPE", "", GH_ParamAccess.item, RequireOptionEnum.Fixed,"COMPOSITE");
            // Its JKey has a SECT_I segment, the same path family as the girder values copied by
            // AddSectIParams.
            data.AddParameter(MParameterInputType.Bool, "USE_SYM_CALC", "Symmetric Section Auto Calculation", "Symmetric Section Auto Calculation", @"SECT_BEFORE\SECT_I\");

			// The component's result is a single Data parameter holding the composite shape.
			data.Output = new MParameter(MParameterInputType.Data, "CompositeShape", "Composite Shape", "Composite Shape", "Composite Shape");
        }
    }
}
