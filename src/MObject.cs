/*
 * Wraps one JSON record from the model as an MObject holding an integer id, an API key and a JSON
 * body, and provides Grasshopper goo wrappers for it and for MObjectBase. Parse builds MObjects
 * either from a raw JSON response or from a list of DBItem records. Typed getters read top-level
 * values, while protected SetJValue overloads write values at backslash-separated paths and create
 * intermediate objects through FindParent. MObjectGoo also lets an object be cast to a Grasshopper
 * integer carrying its id.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrasshopperNorbeviaLink
{
    public class MObject
    {
        object _lock = new object();

        public MObject(string key, int id, JObject jObj)
        {
            MObjectId = id;
            APIKey = key;
            JSon = jObj;
        }

        public int MObjectId { get; set; }
        public string APIKey { get; set; }
        public JObject JSon { get; set; }

        /// <summary>
        /// Accepts two shapes. A top-level key that parses as an integer is itself an id, with an
        /// object body and an empty API key. Any other key is an API key whose properties are
        /// id-to-object pairs. For {"NODE":{"1":{},"2":{}},"7":{}} the result is NODE 1, NODE 2,
        /// then id 7 with an empty key, in that order.
        /// </summary>
        internal static List<MObject> Parse(JObject jobj)
        {
            List<MObject> list = new List<MObject>();

            foreach (var item in jobj)
            {
                string key = item.Key;
                JToken value = item.Value;

                if (int.TryParse(key, out int grpID))
                {
                    MObject mobj = new MObject("", grpID, value as JObject);
                    list.Add(mobj);
                }
                else
                {
                    foreach (var token in value)
                    {
                        var jprop = token as JProperty;

                        // Inner property names have to be integers or int.Parse throws. A value
                        // that isn't an object becomes a null JSon.
                        MObject mobj = new MObject(key, int.Parse(jprop.Name), jprop.Value as JObject);
                        list.Add(mobj);
                    }
                }
            }

            return list;
        }

        internal static List<MObject> Parse(List<GenWrapper.DBItem> items)
        {
            List<MObject> list = new List<MObject>();
            foreach (var it in items)
            {
                list.Add(new MObject(it.APIKey, it.Id, it.Data));
            }

            return list;
        }

        public override string ToString()
        {
            return $"{APIKey} {MObjectId} {JSon}";
        }

        /// <summary>
        /// Json.NET stores integral numbers as Int64 and fractional ones as double, so both are
        /// accepted and 3 comes back as 3.0. Any other value type, such as a string or boolean,
        /// throws.
        /// </summary>
        internal double GetDoubleValue(string key)
        {
            var obj = ((JValue)JSon[key]).Value;

            if (obj.GetType() == typeof(double))
                return (double)obj;
            else if (obj.GetType() == typeof(Int64))
                return (Int64)obj;
            else
                throw new Exception();
        }

        internal string GetStringValue(string key)
        {
            return JSon[key].Value<string>();
        }

        internal JObject GetJSonValue(string key)
        {
            var arr = JSon[key] as JArray;
            return null;
        }

        internal int GetIntValue(string key)
        {
            return JSon[key].Value<int>();
        }

        internal int[] GetIntArrayValue(string key)
        {
            // Converts each element of the array at key to int.
            return JSon[key].Values<int>().ToArray();
        }

        /// <summary>
        /// Two objects match when APIKey, id and serialized JSON text all match, since ToString
        /// concatenates exactly those three.
        /// </summary>
        private bool Equal(MObject prev)
        {
            if (prev == null)
                return false;

            var me = ToString();
            var you = prev.ToString();

            return me == you;
        }

        #region JSON Setter

        /// <summary>
        /// A null value leaves the JSON unchanged, so only inputs that were actually supplied
        /// overwrite existing keys; the nullable overloads below follow the same rule.
        /// </summary>
        protected void SetJValue(string jKey, string value)
        {
            if (value is null)
                return;

            string jlast;
            var jparent = FindParent(jKey, out jlast);
            jparent[jlast] = value;
        }

        protected void SetJValue(string jKey, int? value)
        {
            if (!value.HasValue)
                return;

            string jlast;
            var jparent = FindParent(jKey, out jlast);
            jparent[jlast] = value.Value;
        }

        protected void SetJValue(string jKey, double? value)
        {
            if (!value.HasValue)
                return;

            string jlast;
            var jparent = FindParent(jKey, out jlast);
            jparent[jlast] = value.Value;
        }
        protected void SetJValue(string jKey, bool? value)
        {
            if (!value.HasValue)
                return;

            string jlast;
            var jparent = FindParent(jKey, out jlast);
            jparent[jlast] = value.Value;
        }

        /// <summary>
        /// Null or empty lists are skipped too, so these overloads never write an empty array.
        /// Otherwise the new array replaces whatever was at the key.
        /// </summary>
        protected void SetJValue(string jKey, List<double> value)
        {
            if (value == null || value.Count == 0)
                return;
            string jlast;
            var jparent = FindParent(jKey, out jlast);
            var farr = new JArray(value.ToArray());
            jparent[jlast] = farr;
        }

        protected void SetJValue(string jKey, List<int> value)
        {
            if (value == null || value.Count == 0)
                return;
            string jlast;
            var jparent = FindParent(jKey, out jlast);
            var iarr = new JArray(value.ToArray());
            jparent[jlast] = iarr;
        }

        protected void SetJValue(string jKey, List<bool> value)
        {
            if (value == null || value.Count == 0)
                return;
            string jlast;
            var jparent = FindParent(jKey, out jlast);
            var barr = new JArray(value.ToArray());
            jparent[jlast] = barr;
        }

        /// <summary>
        /// Writes an array of arrays with one inner JSON array per inner list. Only the outer list
        /// has to be non-empty.
        /// </summary>
        protected void SetJValue(string jKey, List<List<bool>> value)
        {
            if (value == null || value.Count == 0)
                return;

            string jlast;
            var jparent = FindParent(jKey, out jlast);
            var arr = new JArray();
            foreach (var item in value)
            {
                var barr = new JArray(item.ToArray());
                arr.Add(barr);
            }
            jparent[jlast] = arr;
        }

        /// <summary>
        /// Walks every segment but the last from the root, creating an empty object for any that is
        /// missing, and returns the object that should hold the last segment. For A\B\C on an empty
        /// body it creates A and A.B, returns A.B and sets jKeyLast to C. Empty segments from
        /// doubled backslashes are dropped, and a key with no segments makes Last() throw.
        /// </summary>
        protected JObject FindParent(string jKey, out string jKeyLast)
        {
            var jnow = JSon;
            var jKeys = jKey.Split("\\".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < jKeys.Length - 1; i++) //마지막 jkey는 제외, 강제로  만들어지면 안된다.
            {
                var jk = jKeys[i];

                if (jnow[jk] == null)
                {
                    JObject newj = new JObject();
                    jnow[jk] = newj;
                }
                jnow = jnow[jk] as JObject;
            }

            jKeyLast = jKeys.Last();
            return jnow;
        }
        #endregion JSON Setter

        /// <summary>
        /// An empty hook for subclasses to override; nothing in this class calls it.
        /// </summary>
        public virtual void Build()
        {

        }
    }

    /// <summary>
    /// IsValid is always true, so empty wrappers also count as valid.
    /// </summary>
    public class MObjectBaseGoo : GH_Goo<Components.MObjectBase>
    {
        public override bool IsValid => true;

        /// <summary>
        /// Falls back to the MObjectBase type name when empty; otherwise shows the wrapped object's
        /// ID() result as text.
        /// </summary>
        public override string TypeName
        {
            get
            {
                if (Value is null)
                    return typeof(Components.MObjectBase).ToString();
                return Value.ID().ToString();
            }
        }

        public override string TypeDescription
        {
            get
            {
                if (Value is null)
                    return typeof(Components.MObjectBase).ToString();
                return Value.ID().ToString();
            }
        }

        public MObjectBaseGoo() { }

        public MObjectBaseGoo(Components.MObjectBase obj) : base(obj) { }

        public override IGH_Goo Duplicate()
        {
            return this;
        }

        public override string ToString()
        {
            if (Value is null)
                return "Empty";
            return Value.ToString();
        }
    }

    /// <summary>
    /// TypeName and TypeDescription show the API key, which is empty for entries parsed from
    /// integer top-level keys.
    /// </summary>
    public class MObjectGoo : GH_Goo<MObject>
    {
        public override bool IsValid => true;

        public override string TypeName
        {
            get
            {
                if (Value is null)
                    return typeof(MObject).ToString();
                return Value.APIKey;
            }
        }

        public override string TypeDescription
        {
            get
            {
                if (Value is null)
                    return typeof(MObject).ToString();
                return Value.APIKey;
            }
        }

        public MObjectGoo() { }

        public MObjectGoo(MObject obj) : base(obj) { }

        public override IGH_Goo Duplicate()
        {
            return this;
        }

        public override string ToString()
        {
            if (Value is null)
                return "Empty";
            return Value.ToString();
        }

        /// <summary>
        /// Only targets assignable to GH_Integer get special handling: a GH_Integer holding
        /// MObjectId is cast to the target, falling back to the target's CastFrom. Any other target
        /// goes to the base GH_Goo conversion.
        /// </summary>
        public override bool CastTo<Q>(ref Q target)
        {
            if (typeof(IGH_Goo).IsAssignableFrom(typeof(Q)))
            {
                IGH_Goo goo = null;
                if (typeof(GH_Integer).IsAssignableFrom(typeof(Q)))
                    goo = new GH_Integer(Value.MObjectId);


                if (goo != null)
                {
                    if (!goo.CastTo(out target))
                    {
                        return ((IGH_Goo)target).CastFrom(goo);
                    }

                    return true;
                }
            }

            return base.CastTo(ref target);
        }
    }
}
