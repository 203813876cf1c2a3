// Stand-in of RhinoCommon (Rhino CAD host API) for this project, not the real library:
// GeometryBase and the polyline-like curves (line, polyline, degree-1 NURBS), Polyline, point objects and meshes.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Rhino.Geometry.Collections;

namespace Rhino.Geometry
{
    public abstract class GeometryBase
    {
        public abstract GeometryBase Duplicate();
        public abstract bool Transform(Transform xform);
    }

    public class Point : GeometryBase
    {
        public Point(Point3d location) { Location = location; }
        public Point3d Location { get; set; }
        public override GeometryBase Duplicate() => new Point(Location);
        public override bool Transform(Transform xform) { Location = xform * Location; return true; }
    }

    /// <summary>Every curve here is a chain of straight segments through P (for NurbsCurve: degree-1 control points).</summary>
    public abstract class Curve : GeometryBase
    {
        internal List<Point3d> P = new List<Point3d>();

        public Point3d PointAtStart => P[0];
        public Point3d PointAtEnd => P[P.Count - 1];
        public bool IsClosed => P.Count > 3 && P[0].DistanceTo(P[P.Count - 1]) <= RhinoMath.ZeroTolerance;
        public NurbsCurve ToNurbsCurve() => new NurbsCurve(P);

        public bool TryGetPolyline(out Polyline polyline)
        {
            polyline = new Polyline(P);
            return P.Count > 1;
        }

        public Curve DuplicateCurve() => (Curve)Duplicate();

        public override GeometryBase Duplicate()
        {
            var c = (Curve)MemberwiseClone();
            c.P = new List<Point3d>(P);
            return c;
        }

        public override bool Transform(Transform xform)
        {
            for (int i = 0; i < P.Count; i++) P[i] = xform * P[i];
            return true;
        }
    }

    public class LineCurve : Curve
    {
        public LineCurve(Line line) : this(line.From, line.To) { }
        public LineCurve(Point3d from, Point3d to) { P.Add(from); P.Add(to); }
        public Line Line => new Line(P[0], P[1]);
    }

    public class PolylineCurve : Curve
    {
        public PolylineCurve() { }
        public PolylineCurve(IEnumerable<Point3d> points) { P.AddRange(points); }
        public int PointCount => P.Count;
        public Point3d Point(int index) => P[index];
    }

    /// <summary>Degree-1 NURBS curve: its control points are the polyline's vertices (a closed one repeats the first).</summary>
    public class NurbsCurve : Curve
    {
        internal NurbsCurve(IEnumerable<Point3d> points) { P.AddRange(points); }
        public NurbsCurvePointList Points => new NurbsCurvePointList(P.Select(p => new ControlPoint(p)).ToList());
    }

    public struct ControlPoint
    {
        public ControlPoint(Point3d location) { Location = location; }
        public Point3d Location { get; set; }
    }

    /// <summary>
    /// This Polyline derives from List&lt;Point3d&gt;, while RhinoCommon's derives from
    /// Point3dList, so the list members callers use here come from List&lt;T&gt;.
    /// </summary>
    public class Polyline : List<Point3d>
    {
        public Polyline() { }
        public Polyline(IEnumerable<Point3d> collection) : base(collection) { }
        public bool IsClosed => Count > 3 && this[0].DistanceTo(this[Count - 1]) <= RhinoMath.ZeroTolerance;
        public NurbsCurve ToNurbsCurve() => new NurbsCurve(this);
    }

    public class Mesh : GeometryBase
    {
        public MeshVertexList Vertices { get; } = new MeshVertexList();

        public override GeometryBase Duplicate()
        {
            var m = new Mesh();
            foreach (var p in Vertices) m.Vertices.Add(p);
            return m;
        }

        public override bool Transform(Transform xform)
        {
            for (int i = 0; i < Vertices.Count; i++) Vertices.L[i] = xform * Vertices.L[i];
            return true;
        }
    }
}

namespace Rhino.Geometry.Collections
{
    public class NurbsCurvePointList : ReadOnlyCollection<ControlPoint>
    {
        internal NurbsCurvePointList(IList<ControlPoint> points) : base(points) { }
    }

    public class MeshVertexList : IEnumerable<Point3d>
    {
        /// <summary>
        /// Vertices are stored as double-precision Point3d. RhinoCommon's MeshVertexList keeps
        /// single-precision Point3f by default and returns Point3f from its indexer, so coordinates
        /// that Rhino would round stay exact in this stub.
        /// </summary>
        internal readonly List<Point3d> L = new List<Point3d>();
        public int Count => L.Count;
        public Point3d this[int index] => L[index];
        public int Add(double x, double y, double z) => Add(new Point3d(x, y, z));
        public int Add(Point3d vertex) { L.Add(vertex); return L.Count - 1; }
        public Point3d[] ToPoint3dArray() => L.ToArray();
        public IEnumerator<Point3d> GetEnumerator() => L.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
