// Stand-in of RhinoCommon (Rhino CAD host API) for this project, not the real library:
// Breps made of planar polygon faces (box, planar closed polylines, and joins of those).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Rhino.Geometry.Collections;

namespace Rhino.Geometry
{
    public class Brep : GeometryBase
    {
        List<Point3d> V = new List<Point3d>();
        List<int[]> F = new List<int[]>(); // each face: its outer loop as vertex indices (not repeated at the end)
        double tol = RhinoMath.ZeroTolerance; // tolerance the faces were found planar within

        public Brep() { }
        internal Brep(IEnumerable<Point3d> vertices, IEnumerable<int[]> faces, double tolerance)
        { V.AddRange(vertices); F.AddRange(faces); tol = tolerance; }

        public BrepVertexList Vertices => new BrepVertexList(V.Select(p => new BrepVertex(p)).ToList());
        public BrepFaceList Faces => new BrepFaceList(F.Select(f => new BrepFace(f.Select(i => V[i]).ToList(), tol)).ToList());
        /// <summary>One edge per pair of vertices that follow each other in some face loop.</summary>
        public BrepEdgeList Edges => new BrepEdgeList(EdgeIndices().Distinct().Select(e => new BrepEdge(V[e.Item1], V[e.Item2])).ToList());

        IEnumerable<Tuple<int, int>> EdgeIndices() => F.SelectMany(f => f.Select((a, k) =>
            { int b = f[(k + 1) % f.Length]; return Tuple.Create(Math.Min(a, b), Math.Max(a, b)); }));

        public Brep DuplicateBrep() => (Brep)Duplicate();
        public override GeometryBase Duplicate() => new Brep(V, F.Select(f => (int[])f.Clone()), tol);

        public override bool Transform(Transform xform)
        {
            for (int i = 0; i < V.Count; i++) V[i] = xform * V[i];
            return true;
        }

        /// <summary>One planar face bounded by a closed, planar (within tolerance) polyline-like curve; null when the
        /// curve is open, not planar or has fewer than 3 distinct corners.</summary>
        public static Brep[] CreatePlanarBreps(Curve inputLoop, double tolerance)
        {
            if (inputLoop == null || !inputLoop.IsClosed) return null;
            var pts = new List<Point3d>();
            foreach (var p in inputLoop.P)
                if (pts.Count == 0 || pts[pts.Count - 1].DistanceTo(p) > tolerance) pts.Add(p);
            while (pts.Count > 1 && pts[0].DistanceTo(pts[pts.Count - 1]) <= tolerance) pts.RemoveAt(pts.Count - 1);
            if (pts.Count < 3 || !BrepFace.Planar(pts, tolerance)) return null;
            return new[] { new Brep(pts, new[] { Enumerable.Range(0, pts.Count).ToArray() }, tolerance) };
        }

        /// <summary>Joins Breps that share an edge (both ends within tolerance) into one, merging their vertices within
        /// tolerance; Breps that touch nothing come back on their own. Null entries are skipped.</summary>
        public static Brep[] JoinBreps(IEnumerable<Brep> brepsToJoin, double tolerance)
        {
            var bs = brepsToJoin.Where(b => b != null).ToList();
            var root = Enumerable.Range(0, bs.Count).ToArray();
            int Root(int i) => root[i] == i ? i : (root[i] = Root(root[i]));
            for (int i = 0; i < bs.Count; i++)
                for (int j = i + 1; j < bs.Count; j++)
                    if (Root(i) != Root(j) && SharesEdge(bs[i], bs[j], tolerance)) root[Root(j)] = Root(i);
            return Enumerable.Range(0, bs.Count).GroupBy(Root).Select(g =>
            {
                var r = new Brep { tol = 0 };
                foreach (var i in g) r.Append(bs[i], tolerance);
                return r;
            }).ToArray();
        }

        static bool SharesEdge(Brep a, Brep b, double tolerance)
        {
            bool Near(Point3d p, Point3d q) => p.DistanceTo(q) <= tolerance;
            return a.EdgeIndices().Any(e => b.EdgeIndices().Any(f =>
                Near(a.V[e.Item1], b.V[f.Item1]) && Near(a.V[e.Item2], b.V[f.Item2]) ||
                Near(a.V[e.Item1], b.V[f.Item2]) && Near(a.V[e.Item2], b.V[f.Item1])));
        }

        void Append(Brep b, double tolerance)
        {
            var map = b.V.Select(p =>
            {
                int k = V.FindIndex(q => q.DistanceTo(p) <= tolerance);
                if (k < 0) { V.Add(p); k = V.Count - 1; }
                return k;
            }).ToArray();
            F.AddRange(b.F.Select(f => f.Select(i => map[i]).ToArray()));
            tol = Math.Max(tol, Math.Max(b.tol, tolerance));
        }
    }

    public class BrepVertex : Point
    {
        internal BrepVertex(Point3d location) : base(location) { }
    }

    /// <summary>A straight edge between two vertices.</summary>
    public class BrepEdge : Curve
    {
        internal BrepEdge(Point3d from, Point3d to) { P.Add(from); P.Add(to); }
        public override GeometryBase Duplicate() => new LineCurve(PointAtStart, PointAtEnd);
    }

    public class BrepFace
    {
        readonly List<Point3d> loop;
        readonly double tol;
        internal BrepFace(List<Point3d> loop, double tolerance) { this.loop = loop; tol = tolerance; }

        public BrepLoop OuterLoop => new BrepLoop(loop);
        /// <summary>True when every loop corner lies within the tolerance the face was built with.</summary>
        public bool IsPlanar() => IsPlanar(Math.Max(tol, RhinoMath.ZeroTolerance));
        public bool IsPlanar(double tolerance) => Planar(loop, tolerance);

        /// <summary>Newell normal of the polygon; every corner within tolerance of the plane through the centroid.</summary>
        internal static bool Planar(List<Point3d> pts, double tolerance)
        {
            var c = new Point3d(pts.Average(p => p.X), pts.Average(p => p.Y), pts.Average(p => p.Z));
            var n = Vector3d.Zero;
            for (int i = 0; i < pts.Count; i++)
                n += Vector3d.CrossProduct(pts[i] - c, pts[(i + 1) % pts.Count] - c);
            if (!n.Unitize()) return false;
            return pts.All(p => Math.Abs(Vector3d.Multiply(p - c, n)) <= tolerance);
        }
    }

    public class BrepLoop
    {
        readonly List<Point3d> loop;
        internal BrepLoop(List<Point3d> loop) { this.loop = loop; }
        /// <summary>The loop as a closed polyline curve (the first corner repeated at the end).</summary>
        public Curve To3dCurve() => new PolylineCurve(loop.Concat(new[] { loop[0] }));
    }
}

namespace Rhino.Geometry.Collections
{
    public class BrepVertexList : ReadOnlyCollection<BrepVertex>
    {
        internal BrepVertexList(IList<BrepVertex> list) : base(list) { }
    }

    public class BrepEdgeList : ReadOnlyCollection<BrepEdge>
    {
        internal BrepEdgeList(IList<BrepEdge> list) : base(list) { }
    }

    public class BrepFaceList : ReadOnlyCollection<BrepFace>
    {
        internal BrepFaceList(IList<BrepFace> list) : base(list) { }
    }
}
