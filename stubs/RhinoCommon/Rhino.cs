// Stand-in of RhinoCommon (Rhino CAD host API) for this project, not the real library:
// the document's unit system and a display pipeline that records the draw calls it gets.
using System.Collections.Generic;
using System.Drawing;
using Rhino.Geometry;

namespace Rhino
{
    public enum UnitSystem { None = 0, Millimeters = 2, Centimeters = 3, Meters = 4, Inches = 8, Feet = 9 }

    public class RhinoDoc
    {
        public static RhinoDoc ActiveDoc { get; set; } = new RhinoDoc();
        public UnitSystem ModelUnitSystem { get; set; } = UnitSystem.Meters;
    }

    internal static class RhinoMath
    {
        public const double ZeroTolerance = 2.3283064365386963e-10;
        public const double UnsetValue = -1.23432101234321e+308;
    }
}

namespace Rhino.Display
{
    /// <summary>Records every draw call as (kind "Curve"/"Line"/"Point", geometry, colour, thickness).</summary>
    public class DisplayPipeline
    {
        public List<(string Kind, object Geometry, Color Color, int Thickness)> Calls { get; } =
            new List<(string, object, Color, int)>();

        public void DrawCurve(Curve curve, Color color, int thickness) => Calls.Add(("Curve", curve, color, thickness));
        public void DrawLine(Line line, Color color, int thickness) => Calls.Add(("Line", line, color, thickness));
        public void DrawPoint(Point3d point, Color color) => Calls.Add(("Point", point, color, 1));
    }
}
