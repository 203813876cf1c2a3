/*
 * Turns a component's parameter list into a JSON object and then stores it in a local database or
 * posts it as a command. Parameters are registered with AddParameter, which derives each JSON path
 * and list path, and are given values later. Build clears JSon and writes each value along its
 * backslash-separated path, with FindParent creating the nested objects and arrays; a parameter
 * keyed "KEY" sets Key instead. Update stores whatever JSon holds, so Build has to run first.
 * Update runs one call at a time across all instances and either posts JSon or resolves an id and
 * sub-id, then replaces the component's previous record.
 */
using System.Runtime.CompilerServices;
using GenWrapper;
using static GenWrapper.NorbeviaLink;
using Grasshopper.Kernel.Parameters;
using GrasshopperNorbeviaLink.LocalDB;
using Newtonsoft.Json.Linq;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GrasshopperNorbeviaLink.Components
{
    public class MData
    {
        /// <summary>
        /// Stored in the DBItem that UpdateInternal writes; the three-argument copy constructor
        /// lets a copy take a different id.
        /// </summary>
        public readonly Guid ComponentId;

        #region Properties

        public string CompName { get; }
        /// <summary>
        /// Kept in insertion order: Build writes values in this order, so a later parameter with
        /// the same JKey overwrites an earlier one, and every lookup by Key returns the first
        /// match.
        /// </summary>
        private List<MParameter> _params = new List<MParameter>();

        /// <summary>
        /// Replaced with a new empty object at the start of each Build; Update, Compare and
        /// ToString use whatever it holds at that moment.
        /// </summary>
        public JObject JSon { get; set; } = new JObject();
        public List<MParameter> OutputList { get; set; } = new List<MParameter>();

        /// <summary>
        /// Handed to the DBItem in UpdateInternal as the same list instance, so later changes to
        /// this list show through that item.
        /// </summary>
        public List<int> DeleteIds { get; set; } = new List<int>();

        /// <summary>
        /// Output2 is optional; the copy constructor copies it only when it is set.
        /// </summary>
        public MParameter Output { get; set; }
        public MParameter Output2 { get; set; }
        #endregion


        public MData(Guid componentId, string compName)
        {
            ComponentId = componentId;
            CompName = compName;
        }

        protected MData() { }

        /// <summary>
        /// Copies under the same component id and name.
        /// </summary>
        public MData(MData data) : this(data, data.ComponentId, data.CompName) { }


        /// <summary>
        /// Clones each parameter and the JSON object and copies the key, table and option settings,
        /// then takes the given id and name. DeleteIds, OutputList, DeleteTableFirst and any
        /// pending separator are not copied and start at their defaults.
        /// </summary>
        public MData(MData data, Guid guid, string compName)
        {
            _params = new List<MParameter>();
            foreach (var p in data._params)
            {
                _params.Add(new MParameter(p));
            }

            Output = new MParameter(data.Output);
            if (data.Output2 != null)
                Output2 = new MParameter(data.Output2);
            Key = data.Key;
            APIKEY = data.APIKEY;
            Name = data.Name;
            SubID = data.SubID;
            if (data.JSon != null)
                JSon = new JObject(data.JSon);
            ComponentId = guid;
            CompName = compName;
            IsToolComp = data.IsToolComp;
            AUTOID = data.AUTOID;
        }



        /// <summary>
        /// Zero means no id yet; Build sets it from the "KEY" parameter and UpdateInternal replaces
        /// it with the resolved record id.
        /// </summary>
        public int Key { get; set; } = 0;
        /// <summary>
        /// When nonzero after UpdateInternal, the JSON ITEMS entries have been numbered starting
        /// from it.
        /// </summary>
        public int SubID { get; set; }

        /// <summary>
        /// Update does nothing while this is null; values starting with "POST" or "OPE" are posted
        /// instead of stored. Any other value names the database table, and it also prefixes the
        /// list paths built by ExpandListPath.
        /// </summary>
        public string APIKEY { get; set; }
        public bool AUTOID { get; set; }
        public string Name { get; set; }
        public bool IsToolComp { get; set; }
        /// <summary>
        /// When true, UpdateInternal does not reuse the previous record's id, and the flag is
        /// passed on to the id lookups and to the stored item.
        /// </summary>
        public bool DeleteTableFirst { get; set; }

        /// <summary>
        /// Null means no header is pending; AddSeparator turns null text into an empty string, so
        /// each call leaves one pending.
        /// </summary>
        private string _pendingSeparator = null;

        ///// <summary>
        ///// Adds an attribute-panel group header that will be displayed
        ///// above the next parameter added via AddParameter().
        ///// Visual-only — does NOT create a JSON key or affect any computation.
        ///// </summary>
        public void AddSeparator(string text)
        {
            _pendingSeparator = text ?? "";
        }

        public void AddParameter(MParameter param)
        {
            // The pending header goes to exactly one parameter and is then cleared, so the
            // following AddParameter call gets none.
            if (_pendingSeparator != null)
            {
                param.SeparatorText = _pendingSeparator;
                _pendingSeparator = null;
            }
            _params.Add(param);
        }

        /// <summary>
        /// Normalizes the alias arguments, derives the JSON path and the list path, then creates
        /// the parameter and adds it through AddParameter(MParameter) so that a pending separator
        /// attaches. For example, key "LENGTH" with a null jKey gives the path "LENGTH", and jKey
        /// "SECT\" gives "SECT\LENGTH".
        /// </summary>
        public MParameter AddParameter(MParameterInputType inputType, string key, string fullname, string desc, string jKey = null,
            Grasshopper.Kernel.GH_ParamAccess access = Grasshopper.Kernel.GH_ParamAccess.item,
            RequireOptionEnum required = RequireOptionEnum.Required,
            object defaultValue = null, string listPath=null
            ,string cond=null // condition of valid check
            ,string replace = null // replace value with key
            // the names another version of this method used, mapped onto the ones above
            ,RequireOptionEnum? requireOption = null, object value = null, object defObj = null
            ,string userData = null
            ,string userFilter = null, string conditionals = null, string condition = null, string expression = null
            )
        {
            // Alias arguments win when given. requireOption replaces required, the default is the
            // first non-null of defaultValue, value and defObj, and the condition is the first
            // non-null of cond, userFilter, conditionals, condition and expression.
            required = requireOption ?? required;
            defaultValue = defaultValue ?? value ?? defObj;
            listPath = listPath ?? userData;
            cond = cond ?? userFilter ?? conditionals ?? condition ?? expression;
            if (string.IsNullOrEmpty(jKey))
            {
                jKey = key;
            }
            // A path ending in a backslash names only the parent, so the key is appended as the
            // last segment.
            if (jKey.EndsWith("\\"))
            {
                jKey += key;
            }

            if (string.IsNullOrEmpty(listPath))
            {
                // Boolean inputs without a list path fall back to the "Bool" list.
                if (inputType == MParameterInputType.Bool || inputType == MParameterInputType.Bool2)
                {
                    listPath = "Bool"; // dropdown True/False
                }
            }

            listPath = ExpandListPath(listPath, key);

            // Fixed parameters never keep a list path, whether it came from the caller or from the
            // Bool fallback.
            if (required == RequireOptionEnum.Fixed)
            {
                listPath = null;
            }

            var param = new MParameter(inputType, key, fullname, desc, jKey, access, required, defaultValue, listPath, cond, replace);
            AddParameter(param);
            return param;
        }

        /// <summary>
        /// "O" on its own becomes APIKEY\key, and each "#" inside a longer path is replaced by the
        /// same text; null and other paths pass through unchanged. With APIKEY "NODE" and key
        /// "TYPE", "O" gives "NODE\TYPE" and "X#" gives "XNODE\TYPE".
        /// </summary>
        internal string ExpandListPath(string listPath, string key)
        {
            if (listPath == "O")
            {
                listPath = $"{APIKEY}\\{key}";
            }
            else if (listPath != null && listPath.Contains("#")) // 'O' can be replaced in the string
            {
                listPath = listPath.Replace("#", $"{APIKEY}\\{key}");
            }
            return listPath;
        }

        #region Util
        // I hope not to use this method
        internal List<MParameter> GetParameterList()
        {
            // Returns the live list rather than a copy, so adding or removing through it changes
            // this instance; SetJValue(MParameter, MData) reads a nested instance's parameters
            // this way.
            return _params;
        }



        /// <summary>
        /// A nonzero Key is put before the JSON text, so Key 3 gives "3:" followed by the JSON.
        /// </summary>
        public override string ToString()
        {
            if (JSon == null)
                return "Empty";
            var sb = new StringBuilder();

            if (Key != 0)
                sb.Append($"{Key}:");
            sb.Append(JSon.ToString());
            return sb.ToString();
        }
        #endregion

        #region Convert To Used To NorbeviaLink
        #region Build
        /// <summary>
        /// Rebuilds JSon from scratch by walking the parameters in order. Key is reassigned only
        /// when a "KEY" parameter is present; otherwise it keeps its earlier value.
        /// </summary>
        internal void Build()
        {
            JSon = new JObject();
            foreach (var p in _params)
            {
                // Parameters marked display-only, or with the "_SHOWONLY" path, never reach the
                // JSON.
                if (p.RequireOption == RequireOptionEnum.DisplayOnly) //display only
                    continue;

                if (p.JKey == "_SHOWONLY")
                    continue;


                if (p.Key == "KEY") // NorbeviaLink
                {
                    // A null KEY value leaves Key at 0. A non-Fixed value below 1 throws, while a
                    // Fixed KEY may hold 0 or a negative number. Convert.ToInt32 throws on a value
                    // it cannot convert.
                    Key = 0;
                    if (p.Value != null)
                    {
                        Key = Convert.ToInt32(p.Value);
                        if (p.RequireOption != RequireOptionEnum.Fixed && Key < 1)
                        {
                            throw new Exception("Invalid ID (must be ≥ 1)");
                        }
                    }
                }
                else
                {
                    SetJValue(p);
                }
            }
        }

        /// <summary>
        /// Dispatches on the input type. A null value writes nothing, and so do the geometry types
        /// Curve, Brep, Line, Geometry and Plane and any type not listed.
        /// </summary>
        private void SetJValue(MParameter p)
        {
            if (p.Value == null)
                return;

            switch(p.InputType)
            {
                default: break;
                case MParameterInputType.Int: SetJValueInt(p); break;
                case MParameterInputType.Number: SetJValueNumber(p); break;
                case MParameterInputType.Text: SetJValueText(p); break;
                case MParameterInputType.Bool:
                case MParameterInputType.Bool2:
                case MParameterInputType.BoolNotButton:
                    SetJValueBool(p); break;
                case MParameterInputType.Data: SetJValueMData(p); break;
                case MParameterInputType.Point: SetJValuePoint(p); break;
                case MParameterInputType.Vector: SetJValueVector(p); break;
                case MParameterInputType.Curve:
                case MParameterInputType.Brep:
                case MParameterInputType.Line:
                case MParameterInputType.Geometry:
                case MParameterInputType.Plane: break;
            }
        }

        private void SetJValueInt(MParameter p)
        {
            // Item values go through Convert.ToInt32. A list accepts a lone int as a one-element
            // list; otherwise the value must be a List<int>, and any other type makes the cast
            // throw.
            switch (p.Access)
            {
                default: break;

                case Grasshopper.Kernel.GH_ParamAccess.item: 
                    SetJValue(p.JKey, Convert.ToInt32(p.Value)); break;
                case Grasshopper.Kernel.GH_ParamAccess.list:
                    {
                        if (p.Value is int)
                        {
                            var n = (int)p.Value;
                            SetJValue(p.JKey, new List<int>(){ n});
                        }
                        else
                            SetJValue(p.JKey, (List<int>)p.Value); 
                        break;
                    }
                case Grasshopper.Kernel.GH_ParamAccess.tree: SetJValue(p.JKey, (List<List<int>>)p.Value); break;
            }
        }

        private void SetJValueNumber(MParameter p)
        {
            switch (p.Access)
            {
                default: break;

                case Grasshopper.Kernel.GH_ParamAccess.item:
                    SetJValue(p.JKey, Convert.ToDouble(p.Value)); break;
                case Grasshopper.Kernel.GH_ParamAccess.list:

                    {
                        // A lone double or int becomes a one-element list; an int is widened, so 5
                        // is written as [5.0].
                        if (p.Value is double)
                        {
                            var n = (double)p.Value;
                            SetJValue(p.JKey, new List<double>() { n});
                        }
                        else if (p.Value is int)
                        {
                            var n = (int)p.Value;
                            SetJValue(p.JKey, new List<double>() { n });
                        }
                        else
                            SetJValue(p.JKey, (List<double>)p.Value); 
                    break;
                    }
                case Grasshopper.Kernel.GH_ParamAccess.tree: SetJValue(p.JKey, (List<List<double>>)p.Value); break;
            }
        }

        private void SetJValueBool(MParameter p)
        {
            switch (p.Access)
            {
                default: break;
                // Item values pass through Convert.ToBoolean, so a string such as "True" is
                // accepted as well as a bool.
                case Grasshopper.Kernel.GH_ParamAccess.item: SetJValue(p.JKey, Convert.ToBoolean(p.Value)); break;
                case Grasshopper.Kernel.GH_ParamAccess.list: SetJValue(p.JKey, (List<bool>)p.Value); break;
                case Grasshopper.Kernel.GH_ParamAccess.tree: SetJValue(p.JKey, (List<List<bool>>)p.Value); break;
            }
        }

        private void SetJValueText(MParameter p)
        {
            switch (p.Access)
            {
                default: break;
                case Grasshopper.Kernel.GH_ParamAccess.item: SetJValue(p.JKey, (string)p.Value); break;
                case Grasshopper.Kernel.GH_ParamAccess.list:
                    // A single string on a list input is read as comma-separated text. Empty
                    // entries are dropped and nothing is trimmed, so "a,,b" gives ["a","b"] and
                    // "a, b" gives ["a"," b"].
                    if(p.Value is string)
                    { // text input with csv -> split to list
                        var toks = (p.Value as string).Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).ToList();
                        SetJValue(p.JKey, toks);
                    }
                    else
                        SetJValue(p.JKey, (List<string>)p.Value); break;
                case Grasshopper.Kernel.GH_ParamAccess.tree: SetJValue(p.JKey, (List<List<string>>)p.Value); break;
            }
        }

        private void SetJValueMData(MParameter p)
        {
            switch (p.Access)
            {
                default: break;
                // An item MData is flattened into this JSON through its own parameters and paths.
                // List elements are instead written as their already built JSon objects. A value
                // of another type becomes null through "as" and writes nothing.
                case Grasshopper.Kernel.GH_ParamAccess.item: SetJValue(p, (MData)p.Value); break;
                case Grasshopper.Kernel.GH_ParamAccess.list: SetJValue(p.JKey, p.Value as List<MData>); break;
                case Grasshopper.Kernel.GH_ParamAccess.tree: SetJValue(p.JKey, p.Value as List<List<MData>>); break;
            }
        }

        private void SetJValuePoint(MParameter p)
        {
            switch (p.Access)
            {
                // The shape depends on the access. An item is written as [X, Y, Z] and list
                // elements as [X, Y, Z] arrays, but a tree as arrays of objects with X, Y and Z
                // properties. Any other access writes nothing.
                case Grasshopper.Kernel.GH_ParamAccess.item:
                    var t = (Point3d)p.Value;
                    SetJValue(p.JKey, new List<double>(){t.X, t.Y, t.Z});
                    break;
                case Grasshopper.Kernel.GH_ParamAccess.list:
                    SetJValue(p.JKey, (List<Point3d>)p.Value);
                    break;
                case Grasshopper.Kernel.GH_ParamAccess.tree:
                    {
                        SetJValue(p.JKey, (List<List<Point3d>>)p.Value);
                        break;
                    }
            }
        }

        private void SetJValueVector(MParameter p)
        {
            switch (p.Access)
            {
                default: break;
                case Grasshopper.Kernel.GH_ParamAccess.item:
                    var t = (Vector3d)p.Value;
                    SetJValue(p.JKey, new List<double>(){t.X, t.Y, t.Z});
                    break;
                case Grasshopper.Kernel.GH_ParamAccess.list:
                    SetJValue(p.JKey, (List<Vector3d>)p.Value);
                    break;
                case Grasshopper.Kernel.GH_ParamAccess.tree:
                    // Each vector becomes a Point3d, so the tree takes the Point3d overload and
                    // comes out as X, Y, Z objects, the same as a point tree.
                    SetJValue(p.JKey, ((List<List<Vector3d>>)p.Value).Select(l => l.Select(v => new Point3d(v)).ToList()).ToList());
                    break;
            }
        }

        

        #endregion

        #region Set JSon Value
        protected void SetJValue(string jKey, string value)
        {
            if (value == null)
                return;

            // The value is assigned by property name on the parent that FindParent returns.
            var token = FindParent(jKey, out string jKeyLast);
            token[jKeyLast] = value;
        }

        protected void SetJValue(string jKey, int? value)
        {
            if (value == null)
                return;

            var token = FindParent(jKey, out string jKeyLast);

            // When the parent is an array, the last path segment is read as an index, with a
            // non-numeric one counting as 0, and the array is padded with zeros up to it. For
            // "A\2" with A holding one element, two zeros are appended and index 2 is then
            // overwritten, giving three elements.
            if (token is JArray array)
            {
                int.TryParse(jKeyLast, out int index);
                for (int i = array.Count; i <= index; i++)
                {
                    array.Add(0);
                }
                array[index] = value.Value;
            }
            else if (token is JObject obj)
            {
                token[jKeyLast] = value.Value;
            }
        }

        protected void SetJValue(string jKey, double? value)
        {
            if (value == null)
                return;

            var token = FindParent(jKey, out string jKeyLast);

            if (token is JArray array)
            {
                int.TryParse(jKeyLast, out int index);
                for (int i = array.Count; i <= index; i++)
                {
                    array.Add(0);
                }
                array[index] = value.Value;
            }
            else if (token is JObject obj)
            {
                token[jKeyLast] = value.Value;
            }
        }

        protected void SetJValue(string jKey, bool? value)
        {
            if (value == null)
                return;

            var token = FindParent(jKey, out string jKeyLast);

            if (token is JArray array)
            {
                int.TryParse(jKeyLast, out int index);
                for (int i = array.Count; i <= index; i++)
                {
                    // Padding uses the integer 0 here too, not false, so gaps in a boolean array
                    // hold numbers.
                    array.Add(0);
                }
                array[index] = value.Value;
            }
            else if (token is JObject obj)
            {
                token[jKeyLast] = value.Value;
            }
        }

        /// <summary>
        /// Writes a connected MData's parameters into this JSON and rewrites their paths by the
        /// Replace rules of the receiving parameter. Nested values land in this instance's JSon;
        /// the nested instance's own JSon is not used.
        /// </summary>
        protected void SetJValue(MParameter parameter, MData value)
        {
            if (value == null)
                return;

            var dic = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(parameter.Replace))
            {
                // Replace holds comma-separated "from>to" pairs, each part trimmed. With "A>B, C",
                // a nested path "A\X" becomes "B\X", and any nested parameter whose path contains
                // "C" is skipped. A repeated "from" makes Dictionary.Add throw.
                var toks = parameter.Replace.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)
                    .Select(x => x.Trim()).ToList();
                foreach (var tok in toks)
                {
                    var keypairs = tok.Split(">".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)
                        .Select(x => x.Trim()).ToList();
                    string value2 = "";
                    if (keypairs.Count > 1)
                    {
                        value2 = keypairs[1];
                    }
                    dic.Add(keypairs[0], value2);
                }
            }

            var data = value.GetParameterList();
            foreach (var param in data)
            {
                if (param.RequireOption == RequireOptionEnum.DisplayOnly) //display only
                    continue;

                // Paths are rewritten on this new MParameter, so the nested instance's parameters
                // keep their own paths. Unlike in Build, a nested "KEY" or "_SHOWONLY" parameter
                // is written like any other.
                var param2 = new MParameter(param);

                // conection parameter Data type을 복사
                if (param2.InputType == MParameterInputType.Data && string.IsNullOrEmpty(param2.Replace) && !string.IsNullOrEmpty(parameter.Replace))
                {
                    // A nested Data parameter without its own rules inherits the outer ones, so
                    // the same mapping carries down through every level of nesting.
                    param2.Replace = parameter.Replace; // do raplace when connected
                }

                if (dic.Count > 0)
                {
                    bool skip = false;
                    foreach (var key in dic.Keys)
                    {
                        var value2 = dic[key];

                        if (param2.JKey.Contains(key))
                        {
                            if (string.IsNullOrEmpty(value2)) // no value
                            {
                                skip = true;
                                break;
                            }

                            // string.Replace rewrites every occurrence of the source text anywhere
                            // in the path, not only a whole segment: with "A>B", "AA\X" becomes
                            // "BB\X".
                            param2.JKey = param2.JKey.Replace(key, value2);
                        }
                    }
                    if (skip)
                        continue;
                }

                SetJValue(param2);
            }
        }

        protected void SetJValue<T>(string jKey, List<T> value)
        {
            // Null or empty lists write nothing, so an existing value at the path is kept.
            if (value == null || value.Count == 0)
                return;

            var arr = new JArray();

            foreach (var t in value)
            {
                // MData elements are written as their built JSON objects, points and vectors as
                // [X, Y, Z] arrays, and other elements as plain values.
                if (t is MData data)
                {
                    arr.Add(data.JSon);
                }
                else if (t is Point3d pt)
                {
                    arr.Add(new JArray(pt.X, pt.Y, pt.Z));
                }
                else if (t is Vector3d vec)
                {
                    arr.Add(new JArray(vec.X, vec.Y, vec.Z));
                }
                else
                {
                    arr.Add(t);
                }
            }
            
            
            // "SIGMA\0"
            var token = FindParent(jKey, out string jKeyLast);

            // The index is handled as in the scalar overloads: a numeric last segment under an
            // array pads it with zeros, and the whole new array is then stored at that index.
            if (token is JArray array)
            {
                int.TryParse(jKeyLast, out int index);
                for (int i = array.Count; i <= index; i++)
                {
                    array.Add(0);
                }
                array[index] = arr; // need JObject or json-string
            }
            else if (token is JObject obj)
            {
                token[jKeyLast] = arr;
            }
        }

        /// <summary>
        /// Inner lists become nested arrays as given, empty ones included. Unlike the single-list
        /// overload there is no index padding; the value is assigned by property name.
        /// </summary>
        protected void SetJValue<T>(string jKey, List<List<T>> value)
        {
            if (value == null || value.Count == 0)
                return;

            var token = FindParent(jKey, out string jKeyLast);
            var arr = new JArray();
            foreach (var t in value)
            {
                var arr2 = new JArray(t.ToArray());
                arr.Add(arr2);
            }
            token[jKeyLast] = arr;
        }

        /// <summary>
        /// Points in a tree are written as objects with X, Y and Z properties rather than as
        /// arrays.
        /// </summary>
        protected void SetJValue(string jKey, List<List<Point3d>> value)
        {
            if (value == null || value.Count == 0)
                return;

            var token = FindParent(jKey, out string jKeyLast);
            var arr = new JArray();
            foreach (var pp in value)
            {
                var arr2 = new JArray();
                foreach(var p in pp)
                {
                    var ob = new JObject();
                    ob.Add("X", p.X); ob.Add("Y", p.Y); ob.Add("Z", p.Z);
                    arr2.Add(ob);
                }
                arr.Add(arr2);
            }
            token[jKeyLast] = arr;
        }

        /// <summary>
        /// Walks every path segment except the last, creating what is missing, and returns the
        /// container that should hold the last segment together with that segment. A missing child
        /// becomes an array when the next segment is numeric and an object otherwise. On an empty
        /// JSon, "ITEMS\0\NAME" creates ITEMS as an array, appends one object at index 0 and
        /// returns it with "NAME".
        /// </summary>
        protected JContainer FindParent(string jKey, out string jKeyLast)
        {
            JContainer currentToken = JSon;
            var toks = jKey.Split("\\".ToCharArray(), StringSplitOptions.None);
            for (int i = 0; i < toks.Length - 1; i++)
            {
                var tok = toks[i];
                var nextTok = toks[i + 1];
                // "SIGMA\0\x"

                if (int.TryParse(tok, out int index))
                {
                    var array = currentToken as JArray;
                    if (array != null)
                    {
                        // A numeric segment under an array pads the array with new containers up
                        // to that index, each an array or an object according to the next segment.
                        // Under an object, the same segment is treated as a property name instead.
                        for (int j = array.Count; j < index + 1; j++)
                        {
                            if (int.TryParse(nextTok, out int index2))
                                array.Add(new JArray());
                            else
                                array.Add(new JObject());
                        }
                        currentToken = array[index] as JContainer;
                        continue;
                    }
                }

                if (currentToken[tok] == null)
                {
                    if (int.TryParse(nextTok, out index))
                    {
                        var arr = new JArray();
                        currentToken[tok] = arr;
                    }
                    else
                    {
                        var obj = new JObject();
                        currentToken[tok] = obj;
                    }
                }
                currentToken = currentToken[tok] as JContainer;
            }
            jKeyLast = jKey;
            if (toks.Length > 0)
                jKeyLast = toks.Last();
            return currentToken;
        }
        #endregion
        #endregion


        #region Check
        /// <summary>
        /// Static, so Update calls from all MData instances run one at a time.
        /// </summary>
        static object _lock = new object();
        /// <summary>
        /// 데이터가 같은가
        /// </summary>
        internal bool Compare(MData data)
        {
            if (data == null)
                return false;

            // Compares the serialized JSON text, so the same properties written in a different
            // order count as different; Key and SubID play no part.
            var str1 = this.JSon.ToString();
            var str2 = data.JSon.ToString();
            return (string.Compare(str1, str2) == 0);

        }
        #endregion

        #region Solve
        /// <summary>
        /// Initializer 역할
        /// GH -> User Editables -> Local DB / Table DB
        /// </summary>
        internal void Update(Guid? compId, int compIter = 0)
        {
            if (APIKEY == null)
            {
                return;
            }
            lock(_lock)
            {
                // No component id means the one this record belongs to.
                UpdateInternal(compId ?? ComponentId, compIter);
            }
        }

        private void UpdateInternal(Guid compId, int compIter)
        {
            // Keys with these prefixes skip id resolution entirely: JSon is posted, and Key, SubID
            // and the local database stay unchanged.
            if (APIKEY.StartsWith("POST") || APIKEY.StartsWith("OPE") )
            {
                UpdateTable();
                return;
            }
            // Delete 버튼이 눌렸을 경우 예외
            var idKey = Key;
            if (idKey < 0)
            {
                throw new Exception("Invalid ID");
            }
            var subId = SubID;

            MParameter idParam = null;

            if (APIKEY == "ELEM")
                idParam = GetParameter("ELEM ID");
            else if(APIKEY == "NODE")
                idParam = GetParameter("NODE ID");

            // The starting id is 1 unless an "ELEM ID" or "NODE ID" parameter supplies one, which
            // must then be at least 1.
            var keyToFind = 1;
            // ID가 50번인 객체를 추가
            // ID = 0 이면, data Iter = compIter 조합, ID = 0 이면, 가장 마지막 ID 부터 Descending Order
            if (idParam != null && idParam.Value != null)
            {
                keyToFind = (int)idParam.Value;
                if (keyToFind < 1)
                {
                    throw new Exception("Invalid ID");
                }
            }

            var keyParam = GetParameter("KEY"); // used as 
            bool forced = false;
            if(keyParam != null)
            {
                // A Fixed or display-only KEY supplies the id directly and marks it forced when
                // nonzero. An Optional KEY uses the Key that Build read, which is 0 when the KEY
                // was left empty.
                if (keyParam.RequireOption == RequireOptionEnum.Fixed || keyParam.RequireOption == RequireOptionEnum.DisplayOnly)
                {
                    keyToFind = (int)keyParam.Value;
                    if ((int)keyParam.Value != 0)
                        forced = true;
                }
                else if(keyParam.RequireOption == RequireOptionEnum.Optional)
                {
                    keyToFind = Key;
                }
            }

            // An AUTOID parameter with a value overrides the KEY rule: true lets the id be
            // searched for, and false forces the current one.
            if (GetValue("AUTOID", out var val))
            {
                if (val != null)
                    forced = !(Boolean)(val);
            }


            var prev = LocalDBService.Get(compId, compIter);
            // A previous record is reused when one exists for this component and iteration, the id
            // is automatic (0) and the table is not being cleared first. Its id and sub-id are
            // kept, so repeated solves keep their ids, and a nonzero ID parameter still replaces
            // the sub-id.
            if (prev != null && keyToFind == 0 && DeleteTableFirst == false) // key = 0 means auto id
            {
                idKey = prev.Id;
                subId = prev.SubID;
                if(GetValue("ID", out var val2))
                {
                    if((int)val2!=0)
                        subId = (int)val2;
                }
            }
            else
            {
                if (idKey == 0)
                {
                    idKey = keyToFind;

                    if (forced)
                    {
                        if (idKey == 0)
                        {
                            throw new Exception("Invalid ID");
                        }
                    }
                    else
                    {
                        // An unforced id of 0 starts the search at 1, and FindAvailableId's result
                        // becomes the id. For example, an Optional KEY left empty with no previous
                        // record reaches this point with 0 and searches from 1; a forced id of 0
                        // is rejected above.
                        if (idKey == 0) // start Key
                            idKey++;
                        idKey = LocalDBService.FindAvailableId(APIKEY, idKey, compId, compIter, false, this.DeleteTableFirst);
                    }
                }

                if (GetValue("ID", out var val1))
                {
                    var usedIds = LocalDBService.GetUsedSubIds(APIKEY, idKey, compId, compIter, this.DeleteTableFirst);

                    subId = (int)val1;
                    // A sub-id of 0 means automatic: the smallest value from 1 that is not among
                    // the used sub-ids is taken, so with 1 and 2 in use the result is 3.
                    if (subId == 0)
                    {
                        if (subId < 1) // start
                            subId = 1;
                        for (; usedIds.Contains(subId); subId++)
                        {
                            // Do Nothing
                        }
                    }
                }
                else
                {
                    // Without an ID parameter, an unforced id goes through FindAvailableId again
                    // with the flag set to true; a forced one is used unchanged unless it is 0.
                    if (forced)
                    {
                        if (idKey == 0)
                        {
                            throw new Exception("Invalid ID");
                        }
                    }
                    else
                    {
                        idKey = LocalDBService.FindAvailableId(APIKEY, idKey, compId, compIter, true, this.DeleteTableFirst);
                    }
                }
            }

            // A nonzero sub-id requires JSON to have an ITEMS array with at least one element; the
            // items are numbered from it, e.g. sub-id 2 gives three items the IDs 2, 3 and 4.
            if (subId != 0)
            {
                var items = JSon["ITEMS"] as JArray;
                for (int n = 0; n < items.Count; n++)
                    items[n]["ID"] = subId + n;
            }
            Key = idKey;
            SubID = subId;
            var newItem = new DBItem(APIKEY, ComponentId, Key, JSon, compIter, subId);
            // The item shares this instance's DeleteIds list rather than a copy.
            newItem.DeleteIds = this.DeleteIds;
            newItem.DeleteTableFirst = this.DeleteTableFirst;

            // Add
            if (prev != null)
                LocalDBService.Delete(prev);
            // The previous record for this component and iteration is deleted before the new item
            // is put, so the new item takes its place.
            LocalDBService.Put(newItem); // Local variable
        }
        #endregion Solve

        #region Utility
        internal bool GetBool(string key)
        {
            // Throws a bare Exception when no parameter has the key; only the first match is read.
            var p = _params.FirstOrDefault(x=>x.Key == key);
            if(p == null)
                throw new Exception();
            return Convert.ToBoolean(p.Value);
        }
        internal object GetValue(string key)
        {
            var p = _params.FirstOrDefault(x=>x.Key == key);
            if(p == null)
                throw new Exception();
            return p.Value;
        }
        internal bool GetValue(string key, out object value)
        {
            value = null;
            var p = _params.FirstOrDefault(x=>x.Key == key);
            // Returns true for a present parameter even when its value is null, which is why
            // callers still test the value.
            if(p == null)
                return false;
            value = p.Value;
            return true;
        }

        internal void AddGroupParameter(string idKey, string grounNameKey, string groupKey)
        {
            // Looks up the group whose id is held in the parameter idKey and adds a Text parameter
            // holding its NAME. A missing parameter, a null or zero id, or any lookup result other
            // than exactly one record adds nothing.
            var p1 = this.GetParameter(idKey);
            if (p1 == null)
            {
                return;
            }
            else
            {
                var val = p1.Value;
                if (val == null)
                    return;
                var id = Convert.ToInt32(val);
                if (id == 0)
                {
                    return;
                }
                else
                {
                    var gobjs = MObject.Parse(LocalDBService.Get(groupKey, new List<int>() { id }));
                    if (gobjs.Count != 1) // 해당 그룹번호가 없음
                    {
                        return;
                    }
                    else
                    {
                        var name = gobjs[0].JSon["NAME"].Value<string>();
                        // Added through AddParameter(MParameter), so a pending separator attaches,
                        // but the path "ITEMS\0\" is used as given, without the key that the other
                        // AddParameter overload would append.
                        this.AddParameter(new MParameter(MParameterInputType.Text, grounNameKey, "", "", "ITEMS\\0\\", Grasshopper.Kernel.GH_ParamAccess.item,RequireOptionEnum.Required, null){ Value = name});
                    }
                }
            }
        }


        public MParameter GetParameter(string key)
        {
            // Returns null when no parameter matches, and the first one when several do.
            return _params.FirstOrDefault(p=>p.Key == key);
        }

        internal MData RemoveCompID()
        {
            // Works on a copy with its own JSON object, so only the copy loses its top-level
            // COMPONENT_ID property.
            var result = new MData( this, ComponentId, CompName);
            result.JSon.Remove( "COMPONENT_ID" ); 
            return result;
        }

        public bool RemoveParameter(string key)
        {
            // Removes only the first match; RemoveParameters removes every match and returns the
            // count.
            var index = _params.FindIndex(p=>p.Key == key);
            if(index>=0)
            {
                _params.RemoveAt(index);
                return true;
            }
            return false;
        }
        private void UpdateTable()
        {
            // based on NorbeviaLink command class module directly do POST Command
            string cmd = $"/{APIKEY}" ;
            // Posts an object whose Argument property is JSon to the path "/" followed by APIKEY.
            // Any exception from the post is caught and discarded, so the caller returns normally
            // either way.
            JObject bodyObj = new JObject() ;
            bodyObj.Add("Argument", JSon ) ;

            try
            {
                NorbeviaCommand mc = new NorbeviaCommand("");
                mc.Post(cmd, bodyObj, false);
            }
            catch (Exception)
            {
            }

        }


        public int RemoveParameters(Predicate<MParameter> match)
        {
            return _params.RemoveAll(match);
        }

        public bool TryGetValue<T>(string key, out T value)
        {
            var p = _params.FirstOrDefault(x => x.Key == key);
            if (p != null)
            {
                object val = p.Value;
                // The value must already be of type T: a boxed int does not match T double, so
                // that case returns false with value set to its default.
                if (val is T t)
                {
                    value = t;
                    return true;
                }
            }
            value = default;
            return false;
        }
        #endregion



        public void SetJsonValue(string jKey, double value)
        {
            // Writes one number by path. Build replaces JSon, so the value lasts only until the
            // next Build.
            SetJValue(jKey, value);
        }
    }
}
