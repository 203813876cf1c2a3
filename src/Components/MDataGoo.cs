using System;
using Grasshopper.Kernel.Types;

namespace GrasshopperNorbeviaLink.Components
{
  /// <summary>
  /// Grasshopper wrapper for MData. It accepts JSON text, MData or other goo, and casts to
  /// GH_Integer through the data's Key.
  /// </summary>
  internal class MDataGoo : GH_Goo<MData>
  {
    public override bool IsValid => true;

    public override string TypeName => this.Value != null ? this.Value.ToString() : typeof (MObject).ToString();

    public override string TypeDescription => this.Value != null ? this.Value.ToString() : typeof (MObject).ToString();

    public MDataGoo()
    {
    }

    public MDataGoo(MData obj)
      : base(obj)
    {
    }

    /// <summary>
    /// Returns this same instance rather than a copy, so every component downstream shares one
    /// MData and a change in one is seen by all.
    /// </summary>
    public override IGH_Goo Duplicate() => this;

    public override string ToString() => this.Value != null ? this.Value.ToString() : "Empty";

        public override bool CastTo<Q>(ref Q target)
        {
            if (target is IGH_Goo || typeof(Q) == typeof(GH_Integer))
            {
                IGH_Goo goo = target as IGH_Goo;
                IGH_Goo intermediate = null;

                // GH_Integer 대상이면 Key를 중간값으로 사용
                if (target is GH_Integer || typeof(Q) == typeof(GH_Integer)) intermediate = new GH_Integer(this.Value.Key);

                if (intermediate != null)
                {
                    // 중간값을 목표(Q)로 캐스팅 시도
                    if (intermediate.CastTo(out target)) return true;

                    // 실패한다면? 목표 goo에게 중간값 넘겨줌
                    return goo != null && goo.CastFrom(intermediate);
                }
            }
            return base.CastTo(ref target);
        }

        /// <summary>
        /// Checks run from most specific to least: direct MData first, then wrappers and goo, and
        /// finally any text containing "{". Anything with a brace ends up in the JSON parser.
        /// </summary>
        public override bool CastFrom(object source)
        {
            if (source == null) { return false; }

            // 1. 문자열 → MData
            if (source is GH_String ghStr) return TryParseFromString(ghStr.Value);
            if (source is string str) return TryParseFromString(str);

            // 2. MData → MData
            if (source is MData mData) { this.Value = mData; return true; }

            // 3. MDataGoo → MData (자기 자신 처리)
            if (source is MDataGoo mDataGoo) { this.Value = mDataGoo.Value; return true; }

            // 4. Wrapper 처리 (Generic Type 대응)
            // Generic 3번을 사용하면 GH_ObjectWrapper로 래핑되어 들어오는 경우가 많음.
            if (source is GH_ObjectWrapper wrapper)
            {
                if (wrapper.Value is MData wrappedMData) { this.Value = wrappedMData; return true; }
                if (wrapper.Value is string wrappedStr) return TryParseFromString(wrappedStr);
                if (wrapper.Value != null) return TryParseFromString(wrapper.Value.ToString());
            }

            // 5. IGH_Goo Interface 처리
            // GH_Variable 등의 다른 타입이나 스크립트 변수 처리
            if (source is IGH_Goo genericGoo)
            {
                var scriptVar = genericGoo.ScriptVariable();
                if (scriptVar is MData smd) { this.Value = smd; return true; }
                if (scriptVar is string ss) return TryParseFromString(ss);

                // String 변환을 통한 우회 (Fallback)
                // 예: Data 5 타입이 JSON String을 가지고 있거나, ToString으로 JSON이 출력되는 경우
                var kj = genericGoo.ToString();
                // The brace check keeps the parser away from plain numbers or names that cannot
                // hold JSON.
                if (!string.IsNullOrEmpty(kj) && kj.Contains("{"))
                    return TryParseFromString(kj);
            }

            // 6. 가장 마지막 방어선: 직접 ToString 시도
            // 만약 source가 "10 {json...}" 형태의 문자열 객체라면 여기서 잡음
            string anyStr = source.ToString();
            if (!string.IsNullOrEmpty(anyStr) && anyStr.Contains("{"))
                return TryParseFromString(anyStr);

            return base.CastFrom(source);
        }

        // 헬퍼 메서드: JSON 문자열 파싱 로직 통합
        private bool TryParseFromString(string str)
        {
            if (string.IsNullOrWhiteSpace(str)) return false;

            try
            {
                int jsonStartIndex = str.IndexOf('{');
                if (jsonStartIndex >= 0)
                {
                    string jsonPart = str.Substring(jsonStartIndex);
                    var json = Newtonsoft.Json.Linq.JObject.Parse(jsonPart);
                    // Parsed data gets Guid.Empty and the name "FromString", so it can be told
                    // apart from data made by a component.
                    var data = new MData(Guid.Empty, "FromString");
                    data.JSon = json;

                    // 키 추출 (숫자로 시작하는 경우)
                    if (jsonStartIndex > 0)
                    {
                        string prefix = str.Substring(0, jsonStartIndex).Trim();
                        var match = System.Text.RegularExpressions.Regex.Match(prefix, @"\d+");
                        if (match.Success && int.TryParse(match.Value, out int k))
                        {
                            data.Key = k;
                        }
                    }

                    this.Value = data;
                    return true;
                }
            }
            catch { }
            return false;
        }
    }
}
