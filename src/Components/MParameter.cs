/*
 * Describes one input parameter: its keys, labels, access, default, drop-down source, requirement
 * option and current value, plus whether it should be shown. Visibility comes from UpdateVisible,
 * which reads a condition string of semicolon-separated OR blocks, each a comma-separated AND list
 * of key-operator-value tests. SplitConditions cuts a block into tests, _condRx parses each one,
 * and Compare checks it against values looked up by upper-cased key. Visible is only meaningful
 * after UpdateVisible has run, since _visible starts false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System.Collections;
using GrasshopperNorbeviaLink.Base;
using System.Text.RegularExpressions;
using System.Text;

namespace GrasshopperNorbeviaLink.Components
{
    public class MParameter
    {
        /// <summary>
        /// Parses one test into key, operator and value. The key cannot contain &lt;, &gt;, ! or =,
        /// and two-character operators are tried first, so E1 &gt;= 12 yields E1, &gt;= and 12
        /// rather than &gt; with value = 12.
        /// </summary>
        private static readonly Regex _condRx =
           new Regex(@"^(?<key>[^<>!=]+?)\s*(?<op>>=|<=|!=|=|>|<)\s*(?<val>.+)$",
                     RegexOptions.Compiled);




        private bool _visible;
        /// <summary>
        /// Each legacy-named argument fills in only when the matching primary argument is null. The
        /// exception is requireOption, which overrides optional whenever it is given.
        /// </summary>
        public MParameter(MParameterInputType inputType, string key, string fullName, string desc, string jKey = null,
            GH_ParamAccess access = GH_ParamAccess.item, RequireOptionEnum optional = RequireOptionEnum.Required, object defaultValue = null,
            string dropDownitemList = null, string visibleCondtion = null, string replace = null,
            // the names another version of this constructor used, mapped onto the ones above
            string description = null, RequireOptionEnum? requireOption = null, object value = null, string userData = null, string userFilter = null)
        {
            jKey = jKey ?? description;
            optional = requireOption ?? optional;
            defaultValue = defaultValue ?? value;
            dropDownitemList = dropDownitemList ?? userData;
            visibleCondtion = visibleCondtion ?? userFilter;

            // Bool2 and BoolNotButton are stored as Bool, plus GroupCheckBox or NoCheckBox
            // respectively.
            if (inputType == MParameterInputType.Bool2)
            {
                inputType = MParameterInputType.Bool;
                GroupCheckBox = true;
            }
            else if (inputType == MParameterInputType.BoolNotButton)
            {
                inputType = MParameterInputType.Bool;
                NoCheckBox = true;
            }

            InputType = inputType;

            Key = key;
            FullName = fullName;
            Desc = desc;

            Access = access;
            JKey = jKey ?? key;
            DefaultValue = defaultValue;
            DropDownListPath = dropDownitemList;
            VisibleCondition = visibleCondtion;
            Replace = replace;
            RequireOption = optional;

            // Null or empty labels fall back to the key.
            if (string.IsNullOrEmpty(fullName))
            {
                FullName = key;
            }
            if (string.IsNullOrEmpty(desc))
            {
                Desc = key;
            }
            if (string.IsNullOrEmpty(jKey))
            {
                JKey = key;
            }
            // A JKey ending in a backslash acts as a prefix: jKey SECT\ with key NAME becomes
            // SECT\NAME.
            if (JKey.EndsWith(@"\"))
            {
                JKey += key;
            }
        }


        /// <summary>
        /// Copies the settings, value and current visibility of p.
        /// </summary>
        public MParameter(MParameter p)
        {
            InputType = p.InputType;
            Key = p.Key;
            FullName = p.FullName;
            Desc = p.Desc;
            Access = p.Access;
            JKey = p.JKey;
            DefaultValue = p.DefaultValue;
            DropDownListPath = p.DropDownListPath;
            VisibleCondition = p.VisibleCondition;
            _visible = p._visible;
            Replace = p.Replace;
            Value = p.Value;
            RequireOption = p.RequireOption;
            GroupCheckBox = p.GroupCheckBox;
            SeparatorText = p.SeparatorText;
        }

        public MParameterInputType InputType { get; set; }
        public string Key { get; set; }
        public string FullName { get; set; }
        public string Desc { get; set; }

        public GH_ParamAccess Access { get; set; }
        public string JKey { get; set; } = null;
        public object DefaultValue { get; set; } = null;
        public string DropDownListPath { get; set; } = null;
        public string VisibleCondition { get; set; } = null;
        // the name another version used for DropDownListPath; an empty list of a Bool is the True/False list, as
        // in MData.AddParameter
        public string ValueListSource { get => DropDownListPath; set => DropDownListPath = string.IsNullOrEmpty(value) && InputType == MParameterInputType.Bool ? "Bool" : value; }

        public string Replace { get; set; } = null;
        public RequireOptionEnum RequireOption { get; set; } = RequireOptionEnum.Required;
        public object Value { get; set; } = null;
        public bool Visible { get { return _visible; } }

        public bool IsDropDownList { get { return !string.IsNullOrEmpty(DropDownListPath); } }
        public bool IsConditional { get { return !string.IsNullOrEmpty(VisibleCondition); } }
        /// <summary>
        /// Fixed and TableOnly parameters count as hidden.
        /// </summary>
        public bool IsHide { get { return RequireOption == RequireOptionEnum.Fixed || RequireOption == RequireOptionEnum.TableOnly; } }
        /// <summary>
        /// Capture mode makes every parameter optional regardless of RequireOption.
        /// </summary>
        public bool IsOptional { get { return RequireOption == RequireOptionEnum.Optional || GlobalOption.CaptureMode; } }

        public bool GroupCheckBox { get; set; } = false;
        public bool NoCheckBox { get; set; } = false;

        public string SeparatorText { get; set; }

        internal void SetValue(object value)
        {
            this.Value = value;
        }

        /// <summary>
        /// Recomputes _visible from valueDic. With no condition the parameter is visible; otherwise
        /// the first passing block makes it visible. If no block passes, it is hidden, which
        /// includes a condition made only of separators. For example, MAT = 1; E1 &gt; 12 shows it
        /// when MAT is 1 or E1 exceeds 12.
        /// </summary>
        public void UpdateVisible(Dictionary<string, object> valueDic)
        {
            if (string.IsNullOrWhiteSpace(VisibleCondition))
            {
                _visible = true;
                return;
            }

            // blocks are separated by “;”  (OR-join)
            foreach (var block in VisibleCondition
                                 .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                                 .Select(x => x.Trim()))
            {
                if (EvaluateAndBlock(block, valueDic))
                {
                    _visible = true;
                    return;
                }
            }

            _visible = false;
        }


        /// <summary>
        /// Evaluate one AND-block such as  "MAT1 = '1'  , E1 > '12'".
        /// </summary>
        private bool EvaluateAndBlock(string block, Dictionary<string, object> valueDic)
        {
            // A block whose tests are all empty passes, because nothing fails.
            foreach (var cond in SplitConditions(block))
            {
                if (string.IsNullOrWhiteSpace(cond))
                    continue;

                var m = _condRx.Match(cond);
                if (!m.Success)               // malformed – skip block
                    return false;

                // Keys are upper-cased before lookup, so a valueDic using the default comparer
                // must hold upper-case keys. A missing key fails the whole block.
                string colName = m.Groups["key"].Value.Trim().ToUpperInvariant();   // 열 이름
                string op = m.Groups["op"].Value;
                string rhs = m.Groups["val"].Value.Trim();                         // val = 1 | val = "1" …

                if (!valueDic.TryGetValue(colName, out var vObj)) return false;
                // A null value compares as the empty string.
                string lhsStr = vObj?.ToString() ?? "";

                // ==== comparison ====
                if (!Compare(op, lhsStr, rhs)) return false;
            }
            return true;
        }

        /// <summary>
        /// Cuts a block at commas outside double quotes, then glues back any piece that is not a
        /// complete test, so commas inside a value survive. For example, MAT = 1,2, E1 &gt; 3
        /// splits into MAT = 1, 2 and E1 &gt; 3, which merge into MAT = 1,2 and E1 &gt; 3.
        /// </summary>
        static IEnumerable<string> SplitConditions(string block)
        {
            if (string.IsNullOrWhiteSpace(block))
                return Enumerable.Empty<string>();

            // 1) 1차: 따옴표 밖의 콤마마다 자르기
            var pieces = new List<string>();
            var sb = new StringBuilder();
            bool inQuote = false;

            foreach (char ch in block)
            {
                // Only double quotes toggle quoting, and the quote characters are kept for
                // TrimQuotes to strip later.
                if (ch == '"')                       // 따옴표 토글
                {
                    inQuote = !inQuote;
                    sb.Append(ch);
                }
                else if (ch == ',' && !inQuote)      // 따옴표 밖의 콤마
                {
                    var t = sb.ToString().Trim();
                    if (t.Length > 0) pieces.Add(t);
                    sb.Clear();
                }
                else
                    sb.Append(ch);
            }
            var last = sb.ToString().Trim();
            if (last.Length > 0) pieces.Add(last);

            // 2) 2차: 조각이 형식 조건(= ^> < ! ·)에 안 맞으면 앞 조각에 다시 합치기
            if (pieces.Count == 0) return pieces;

            var merged = new List<string>();

            foreach (var p in pieces)
            {
                if (_condRx.IsMatch(p))          // 완전한 조건이면 그대로 추가
                    merged.Add(p);
                else if (merged.Count > 0)       // 아니면 이전 조각과 같이엮기
                    merged[merged.Count - 1] += ("," + p);
                else                              // 맨 앞 조각이 조건이 아니라도 그대로 추가
                    merged.Add(p);
            }
            return merged;

        }



        /// <summary>
        /// Any operator other than the six handled returns false.
        /// </summary>
        static bool Compare(string op, string lhsStr, string rhs)
        {
            switch (op)
            {
                case "=":
                case "!=":
                    {
                        string lhs = TrimQuotes(lhsStr);

                        // The right side may list alternatives separated by bars, each
                        // quote-trimmed and matched case-insensitively, so TYPE = A|B is true for
                        // b. The != operator holds only when no alternative matches. A right side
                        // made only of bars has no alternatives, so = fails and != passes.
                        bool eq = rhs.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries)
                                     .Select(v => TrimQuotes(v))
                                     .Any(v => v.Equals(lhs, StringComparison.OrdinalIgnoreCase));

                        return op == "=" ? eq : !eq;
                    }

                case ">":
                case ">=":
                case "<":
                case "<=":
                    {
                        // 숫자 변환 시도 (두 값이 모두 double 로 파싱될 때만)
                        bool lhsIsNum = double.TryParse(TrimQuotes(lhsStr), out var lhsNum);
                        bool rhsIsNum = double.TryParse(TrimQuotes(rhs), out var rhsNum);

                        if (lhsIsNum && rhsIsNum)
                        {
                            switch (op)
                            {
                                case ">": return lhsNum > rhsNum;
                                case ">=": return lhsNum >= rhsNum;
                                case "<": return lhsNum < rhsNum;
                                case "<=": return lhsNum <= rhsNum;
                            }
                        }
                        // 숫자가 아니면 비교 불가 → false
                        return false;
                    }
            }
            return false;
        }


        // helper
        static string TrimQuotes(string value)
        {
            // Null becomes empty. Whitespace is trimmed and one enclosing pair of double quotes is
            // removed, so a lone pair gives an empty string while single quotes are kept.
            if (value == null) return string.Empty;
            value = value.Trim();

            if (value.Length >= 2 && value.First() == '"' && value.Last() == '"')
                return value.Substring(1, value.Length - 2);

            return value;
        }


    }

}
