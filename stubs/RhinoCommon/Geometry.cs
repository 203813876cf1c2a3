// Stand-in of RhinoCommon (Rhino CAD host API) for this project, not the real library:
// the value types of Rhino.Geometry (points, vectors, lines, planes, transforms, intervals, boxes), computed for real.
using System;
using System.Globalization;

namespace Rhino.Geometry
{
    public struct Point3d : IEquatable<Point3d>
    {
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public Point3d(Vector3d v) : this(v.X, v.Y, v.Z) { }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        /// <summary>
        /// Any index other than 0 or 1 gives Z in this stub, unlike RhinoCommon, where an index
        /// outside 0 to 2 throws IndexOutOfRangeException.
        /// </summary>
        public double this[int i] => i == 0 ? X : i == 1 ? Y : Z;
        public static Point3d Origin => new Point3d(0, 0, 0);

        public bool IsValid => Ok(X) && Ok(Y) && Ok(Z);
        static bool Ok(double d) => !double.IsNaN(d) && !double.IsInfinity(d) && d != RhinoMath.UnsetValue;

        public double DistanceTo(Point3d other) => Math.Sqrt(DistanceToSquared(other));
        public double DistanceToSquared(Point3d other) => (this - other).SquareLength;
        public void Transform(Transform xform) => this = xform * this;

        public static Point3d operator +(Point3d p, Vector3d v) => new Point3d(p.X + v.X, p.Y + v.Y, p.Z + v.Z);
        public static Point3d operator -(Point3d p, Vector3d v) => new Point3d(p.X - v.X, p.Y - v.Y, p.Z - v.Z);
        public static Vector3d operator -(Point3d a, Point3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static bool operator ==(Point3d a, Point3d b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        public static bool operator !=(Point3d a, Point3d b) => !(a == b);
        public bool Equals(Point3d other) => this == other;
        public override bool Equals(object obj) => obj is Point3d p && this == p;
        public override int GetHashCode() => X.GetHashCode() ^ Y.GetHashCode() ^ Z.GetHashCode();
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", X, Y, Z);
    }

    public struct Vector3d : IEquatable<Vector3d>
    {
        public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public Vector3d(Point3d p) : this(p.X, p.Y, p.Z) { }
        public Vector3d(Vector3d v) : this(v.X, v.Y, v.Z) { }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        /// <summary>
        /// As in Point3d, any index other than 0 or 1 gives Z here, where RhinoCommon throws
        /// IndexOutOfRangeException.
        /// </summary>
        public double this[int i] => i == 0 ? X : i == 1 ? Y : Z;
        public static Vector3d Zero => new Vector3d(0, 0, 0);
        public static Vector3d XAxis => new Vector3d(1, 0, 0);
        public static Vector3d YAxis => new Vector3d(0, 1, 0);
        public static Vector3d ZAxis => new Vector3d(0, 0, 1);

        public double SquareLength => X * X + Y * Y + Z * Z;
        public double Length => Math.Sqrt(SquareLength);

        /// <summary>Scales to length 1; a zero (or invalid) vector is left as it is and false returned.</summary>
        public bool Unitize()
        {
            var l = Length;
            if (!(l > 0) || double.IsInfinity(l)) return false;
            this = this * (1.0 / l);
            return true;
        }

        public static Vector3d CrossProduct(Vector3d a, Vector3d b) =>
            new Vector3d(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        public static double Multiply(Vector3d a, Vector3d b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        public static Vector3d operator +(Vector3d a, Vector3d b) => new Vector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3d operator -(Vector3d a, Vector3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3d operator -(Vector3d a) => new Vector3d(-a.X, -a.Y, -a.Z);
        public static Vector3d operator *(Vector3d a, double t) => new Vector3d(a.X * t, a.Y * t, a.Z * t);
        public static Vector3d operator *(double t, Vector3d a) => a * t;
        public static double operator *(Vector3d a, Vector3d b) => Multiply(a, b);
        public static bool operator ==(Vector3d a, Vector3d b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        public static bool operator !=(Vector3d a, Vector3d b) => !(a == b);
        public bool Equals(Vector3d other) => this == other;
        public override bool Equals(object obj) => obj is Vector3d v && this == v;
        public override int GetHashCode() => X.GetHashCode() ^ Y.GetHashCode() ^ Z.GetHashCode();
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", X, Y, Z);
    }

    public struct Line
    {
        public Line(Point3d from, Point3d to) { From = from; To = to; }
        public Point3d From { get; set; }
        public Point3d To { get; set; }
        public Vector3d Direction => To - From;
        public double Length => From.DistanceTo(To);
        /// <summary>Point at normalised parameter t (0 = From, 1 = To).</summary>
        public Point3d PointAt(double t) => From + Direction * t;
        public bool Transform(Transform xform) { From = xform * From; To = xform * To; return true; }
        public override string ToString() => From + "," + To;
    }

    public struct Interval
    {
        public Interval(double t0, double t1) { T0 = t0; T1 = t1; }
        public double T0 { get; set; }
        public double T1 { get; set; }
        public double Min => Math.Min(T0, T1);
        public double Max => Math.Max(T0, T1);
        public double Length => T1 - T0;
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0},{1}", T0, T1);
    }

    public struct Plane
    {
        public Plane(Point3d origin, Vector3d xAxis, Vector3d yAxis, Vector3d zAxis)
        { Origin = origin; XAxis = xAxis; YAxis = yAxis; ZAxis = zAxis; }

        /// <summary>Plane through origin with the given normal; the x axis is some unit vector perpendicular to it
        /// (for a +Z normal this gives the world XY axes).</summary>
        public Plane(Point3d origin, Vector3d normal)
        {
            var z = normal; z.Unitize();
            double ax = Math.Abs(z.X), ay = Math.Abs(z.Y), az = Math.Abs(z.Z);
            var x = az >= ax && az >= ay ? new Vector3d(z.Z, 0, -z.X) : ay >= ax ? new Vector3d(0, z.Z, -z.Y) : new Vector3d(-z.Y, z.X, 0);
            x.Unitize();
            this = new Plane(origin, x, Vector3d.CrossProduct(z, x), z);
        }

        /// <summary>Plane through origin with x along xDirection and y in the xDirection/yDirection plane.</summary>
        public Plane(Point3d origin, Vector3d xDirection, Vector3d yDirection)
        {
            var x = xDirection; x.Unitize();
            var z = Vector3d.CrossProduct(x, yDirection); z.Unitize();
            this = new Plane(origin, x, Vector3d.CrossProduct(z, x), z);
        }

        public Point3d Origin { get; set; }
        public Vector3d XAxis { get; set; }
        public Vector3d YAxis { get; set; }
        public Vector3d ZAxis { get; set; }
        public static Plane WorldXY => new Plane(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis);
        public Point3d PointAt(double u, double v) => PointAt(u, v, 0);
        public Point3d PointAt(double u, double v, double w) => Origin + XAxis * u + YAxis * v + ZAxis * w;
    }

    /// <summary>4x4 matrix; new Transform() is all zero.</summary>
    public struct Transform
    {
        double[] m; // row-major, null = all zero; copied on write so struct copies stay independent

        public Transform(double diagonal) : this()
        {
            for (int i = 0; i < 4; i++) this[i, i] = diagonal;
        }

        public static Transform Identity => new Transform(1);

        /// <summary>
        /// Only the flat position row * 4 + column is checked, so an out-of-range pair like (0, 5)
        /// reads the cell at (1, 1). RhinoCommon throws IndexOutOfRangeException for a row or
        /// column outside 0 to 3.
        /// </summary>
        public double this[int row, int column]
        {
            get => m == null ? 0 : m[row * 4 + column];
            set { var a = m == null ? new double[16] : (double[])m.Clone(); a[row * 4 + column] = value; m = a; }
        }

        public bool IsZero => m == null || Array.TrueForAll(m, v => v == 0);

        /// <summary>Maps plane0's frame onto plane1's: a point at (u,v,w) in plane0 goes to (u,v,w) in plane1.</summary>
        public static Transform PlaneToPlane(Plane plane0, Plane plane1)
        {
            var xf = new Transform(1);
            Vector3d[] a = { plane0.XAxis, plane0.YAxis, plane0.ZAxis }, b = { plane1.XAxis, plane1.YAxis, plane1.ZAxis };
            for (int r = 0; r < 3; r++)
            {
                for (int c = 0; c < 3; c++)
                    xf[r, c] = b[0][r] * a[0][c] + b[1][r] * a[1][c] + b[2][r] * a[2][c];
                xf[r, 3] = plane1.Origin[r] - (xf[r, 0] * plane0.Origin.X + xf[r, 1] * plane0.Origin.Y + xf[r, 2] * plane0.Origin.Z);
            }
            return xf;
        }

        public static Transform Multiply(Transform a, Transform b) => a * b;

        public static Transform operator *(Transform a, Transform b)
        {
            var r = new Transform();
            var v = new double[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        v[i * 4 + j] += a[i, k] * b[k, j];
            r.m = v;
            return r;
        }

        /// <summary>Applies the matrix to (x,y,z,1) and divides by w when w is not zero.</summary>
        public static Point3d operator *(Transform t, Point3d p)
        {
            double X(int r) => t[r, 0] * p.X + t[r, 1] * p.Y + t[r, 2] * p.Z + t[r, 3];
            var w = X(3);
            if (w == 0) w = 1;
            return new Point3d(X(0) / w, X(1) / w, X(2) / w);
        }
    }

    public struct Box
    {
        public Box(Plane basePlane, Interval xSize, Interval ySize, Interval zSize)
        { Plane = basePlane; X = xSize; Y = ySize; Z = zSize; }
        public Plane Plane { get; set; }
        public Interval X { get; set; }
        public Interval Y { get; set; }
        public Interval Z { get; set; }

        /// <summary>The 8 corners: the bottom four counter-clockwise (about the plane's z axis), then the top four.</summary>
        public Point3d[] GetCorners()
        {
            var c = new Point3d[8];
            for (int k = 0; k < 2; k++)
            {
                double z = k == 0 ? Z.T0 : Z.T1;
                c[4 * k] = Plane.PointAt(X.T0, Y.T0, z);
                c[4 * k + 1] = Plane.PointAt(X.T1, Y.T0, z);
                c[4 * k + 2] = Plane.PointAt(X.T1, Y.T1, z);
                c[4 * k + 3] = Plane.PointAt(X.T0, Y.T1, z);
            }
            return c;
        }

        /// <summary>A closed Brep of 6 quad faces (bottom, 4 sides, top) with outward loops.</summary>
        public Brep ToBrep() => new Brep(GetCorners(), new[]
        {
            new[] { 0, 3, 2, 1 }, new[] { 0, 1, 5, 4 }, new[] { 1, 2, 6, 5 },
            new[] { 2, 3, 7, 6 }, new[] { 3, 0, 4, 7 }, new[] { 4, 5, 6, 7 },
        }, RhinoMath.ZeroTolerance);
    }
}
