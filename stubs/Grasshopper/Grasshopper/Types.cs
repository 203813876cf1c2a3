// Stand-in of Grasshopper (the canvas host of Rhino) for this project: not the real library.
// Goo (data wrappers) of Grasshopper.Kernel.Types and the conversions between them and raw values.
using System;
using System.Globalization;
using System.Linq;
using Rhino.Geometry;

namespace Grasshopper.Kernel.Types
{
    public interface IGH_Goo
    {
        bool IsValid { get; }
        string TypeName { get; }
        string TypeDescription { get; }
        IGH_Goo Duplicate();
        bool CastFrom(object source);
        bool CastTo<T>(out T target);
        object ScriptVariable();
    }

    public interface IGH_GeometricGoo : IGH_Goo { }

    /// <summary>Lets the stand-in call a goo's CastTo with a target instance already made (by ref).</summary>
    internal interface IGooCastRef
    {
        bool CastToRef<Q>(ref Q target);
    }

    public abstract class GH_Goo<T> : IGH_Goo, IGooCastRef
    {
        protected T m_value;

        protected GH_Goo() { }
        protected GH_Goo(T internal_data) { m_value = internal_data; }

        public virtual T Value { get => m_value; set => m_value = value; }
        public virtual bool IsValid => m_value != null;
        public virtual string TypeName => GetType().Name.StartsWith("GH_") ? GetType().Name.Substring(3) : GetType().Name;
        public virtual string TypeDescription => TypeName;
        public virtual IGH_Goo Duplicate() => (IGH_Goo)MemberwiseClone();
        public override string ToString() => GooConvert.Format(m_value);
        public virtual object ScriptVariable() => m_value;

        /// <summary>Takes the value of a raw object or of another goo, converted to T the way Grasshopper does.</summary>
        public virtual bool CastFrom(object source)
        {
            if (!GooConvert.To(source, typeof(T), out var r)) return false;
            m_value = (T)r;
            return true;
        }

        /// <summary>Converts the value to Q (a raw type or a goo type).</summary>
        public virtual bool CastTo<Q>(ref Q target)
        {
            if (!GooConvert.To(m_value, typeof(Q), out var r)) return false;
            target = (Q)r;
            return true;
        }

        bool IGH_Goo.CastTo<Q>(out Q target)
        {
            target = default;
            return CastTo(ref target);
        }

        bool IGooCastRef.CastToRef<Q>(ref Q target) => CastTo(ref target);
    }

    public class GH_Number : GH_Goo<double> { public GH_Number() { } public GH_Number(double number) : base(number) { } }
    public class GH_Integer : GH_Goo<int> { public GH_Integer() { } public GH_Integer(int integer) : base(integer) { } }
    public class GH_Boolean : GH_Goo<bool> { public GH_Boolean() { } public GH_Boolean(bool value) : base(value) { } }
    public class GH_String : GH_Goo<string>
    {
        public GH_String() { }
        public GH_String(string text) : base(text) { }
        public override string TypeName => "Text";
    }
    public class GH_ObjectWrapper : GH_Goo<object> { public GH_ObjectWrapper() { } public GH_ObjectWrapper(object value) : base(value) { } }
    public class GH_Point : GH_Goo<Point3d>, IGH_GeometricGoo { public GH_Point() { } public GH_Point(Point3d point) : base(point) { } }
    public class GH_Vector : GH_Goo<Vector3d>, IGH_GeometricGoo { public GH_Vector() { } public GH_Vector(Vector3d vector) : base(vector) { } }
    public class GH_Line : GH_Goo<Line>, IGH_GeometricGoo { public GH_Line() { } public GH_Line(Line line) : base(line) { } }
    public class GH_Plane : GH_Goo<Plane>, IGH_GeometricGoo { public GH_Plane() { } public GH_Plane(Plane plane) : base(plane) { } }
    public class GH_Box : GH_Goo<Box>, IGH_GeometricGoo { public GH_Box() { } public GH_Box(Box box) : base(box) { } }
    public class GH_Curve : GH_Goo<Curve>, IGH_GeometricGoo { public GH_Curve() { } public GH_Curve(Curve curve) : base(curve) { } }
    public class GH_Brep : GH_Goo<Brep>, IGH_GeometricGoo { public GH_Brep() { } public GH_Brep(Brep brep) : base(brep) { } }
    public class GH_Surface : GH_Goo<Brep>, IGH_GeometricGoo { public GH_Surface() { } public GH_Surface(Brep surface) : base(surface) { } }
    public class GH_Mesh : GH_Goo<Mesh>, IGH_GeometricGoo { public GH_Mesh() { } public GH_Mesh(Mesh mesh) : base(mesh) { } }

    /// <summary>Grasshopper-like conversions between raw values and goo (number, integer, text, boolean, point,
    /// vector, line, curve, polyline, box/brep).</summary>
    internal static class GooConvert
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        /// <summary>Wraps a raw value into the goo Grasshopper would use for it (GH_ObjectWrapper when none fits).</summary>
        internal static IGH_Goo Wrap(object v)
        {
            switch (v)
            {
                case null: return null;
                case IGH_Goo g: return g;
                case double d: return new GH_Number(d);
                case float f: return new GH_Number(f);
                case int i: return new GH_Integer(i);
                case string s: return new GH_String(s);
                case bool b: return new GH_Boolean(b);
                case Point3d p: return new GH_Point(p);
                case Vector3d vec: return new GH_Vector(vec);
                case Line l: return new GH_Line(l);
                case Plane pl: return new GH_Plane(pl);
                case Box box: return new GH_Box(box);
                case Curve c: return new GH_Curve(c);
                case Polyline poly: return new GH_Curve(new PolylineCurve(poly));
                case Brep br: return new GH_Brep(br);
                case Mesh m: return new GH_Mesh(m);
                default: return new GH_ObjectWrapper(v);
            }
        }

        internal static string Format(object v)
        {
            string F(double d) => d.ToString(Inv);
            switch (v)
            {
                case null: return "Null";
                case Point3d p: return $"{{{F(p.X)}, {F(p.Y)}, {F(p.Z)}}}";
                case Vector3d p: return $"{{{F(p.X)}, {F(p.Y)}, {F(p.Z)}}}";
                case Line l: return $"Line ({Format(l.From)} to {Format(l.To)})";
                case IFormattable f: return f.ToString(null, Inv);
                default: return v.ToString();
            }
        }

        /// <summary>A new instance of Q when Q is a concrete goo type, else default.</summary>
        internal static Q Make<Q>()
        {
            var t = typeof(Q);
            return typeof(IGH_Goo).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface && t.GetConstructor(Type.EmptyTypes) != null
                ? (Q)Activator.CreateInstance(t) : default;
        }

        /// <summary>Goo to Q as Grasshopper casts: the goo itself when it is a Q, else goo.CastTo (with a fresh target
        /// instance for goo targets), else a fresh Q's CastFrom(goo).</summary>
        internal static bool Cast<Q>(IGH_Goo goo, Func<Q> make, out Q result)
        {
            result = default;
            if (goo == null) return false;
            if (goo is Q q) { result = q; return true; }
            var target = make();
            if (goo is IGooCastRef byRef ? byRef.CastToRef(ref target) : goo.CastTo(out target)) { result = target; return true; }
            var fresh = make();
            if (fresh is IGH_Goo fg && fg.CastFrom(goo)) { result = fresh; return true; }
            return false;
        }

        /// <summary>Converts a raw value (a goo is first unwrapped through ScriptVariable) to type t.</summary>
        internal static bool To(object v, Type t, out object r)
        {
            r = null;
            if (v is IGH_Goo g) v = g.ScriptVariable();
            if (v == null) return false;
            t = Nullable.GetUnderlyingType(t) ?? t;
            if (t.IsInstanceOfType(v)) { r = v; return true; }
            if (typeof(IGH_Goo).IsAssignableFrom(t))
            {
                if (!t.IsAbstract && !t.IsInterface && t.GetConstructor(Type.EmptyTypes) != null)
                {
                    var goo = (IGH_Goo)Activator.CreateInstance(t);
                    if (goo.CastFrom(v)) r = goo;
                }
                else
                {
                    var w = Wrap(v);
                    if (t.IsInstanceOfType(w)) r = w;
                }
                return r != null;
            }
            r = Raw(v, t);
            return r != null;
        }

        private static object Raw(object v, Type t)
        {
            if (t == typeof(string)) return Format(v);
            if (t == typeof(double))
            {
                if (v is int || v is float || v is bool) return Convert.ToDouble(v, Inv);
                if (v is string s && double.TryParse(s.Trim(), NumberStyles.Float, Inv, out var d)) return d;
            }
            if (t == typeof(int))
            {
                if (v is double d) return (int)Math.Round(d);
                if (v is bool b) return b ? 1 : 0;
                if (v is string s)
                {
                    if (int.TryParse(s.Trim(), NumberStyles.Integer, Inv, out var i)) return i;
                    if (double.TryParse(s.Trim(), NumberStyles.Float, Inv, out var dd)) return (int)Math.Round(dd);
                }
            }
            if (t == typeof(bool))
            {
                if (v is int i) return i != 0;
                if (v is double d) return d != 0;
                if (v is string s)
                {
                    switch (s.Trim().ToLowerInvariant())
                    {
                        case "true": case "yes": case "1": return true;
                        case "false": case "no": case "0": return false;
                    }
                }
            }
            if (t == typeof(Point3d))
            {
                if (v is Vector3d vec) return new Point3d(vec.X, vec.Y, vec.Z);
                if (v is string s && Triple(s, out var x, out var y, out var z)) return new Point3d(x, y, z);
            }
            if (t == typeof(Vector3d))
            {
                if (v is Point3d p) return new Vector3d(p);
                if (v is Line l) return l.Direction;
                if (v is string s && Triple(s, out var x, out var y, out var z)) return new Vector3d(x, y, z);
            }
            if (t == typeof(Line))
            {
                if (v is LineCurve lc) return lc.Line;
                if (v is Curve c && c.TryGetPolyline(out var pl) && pl.Count == 2) return new Line(pl[0], pl[1]);
            }
            if (t == typeof(Polyline) && v is Curve curve && curve.TryGetPolyline(out var poly)) return poly;
            if (t.IsAssignableFrom(typeof(LineCurve)) && v is Line line) return new LineCurve(line);
            if (t.IsAssignableFrom(typeof(PolylineCurve)) && v is Polyline polyline) return new PolylineCurve(polyline);
            if (t.IsAssignableFrom(typeof(Brep)) && v is Box box) return box.ToBrep();
            return null;
        }

        /// <summary>Parses "x,y,z" or "{x, y, z}".</summary>
        private static bool Triple(string s, out double x, out double y, out double z)
        {
            x = y = z = 0;
            var parts = s.Trim().TrimStart('{', '(').TrimEnd('}', ')').Split(',');
            if (parts.Length != 3) return false;
            var n = parts.Select(p => double.TryParse(p.Trim(), NumberStyles.Float, Inv, out var d) ? (double?)d : null).ToArray();
            if (n.Any(d => d == null)) return false;
            x = n[0].Value; y = n[1].Value; z = n[2].Value;
            return true;
        }
    }
}
