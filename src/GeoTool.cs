/*
 * Geometry helpers for point polygons: a unit normal summed from a fan of cross products, and a
 * reordering that starts the polygon at the vertex nearest a given point.
 */
using Rhino.Geometry;
using System.Collections.Generic;
using System.Linq;

namespace GrasshopperNorbeviaLink
{
    class GeoTool
    {



        internal static Vector3d GetNormal(List<Point3d> ptList)
        {
            var pt = ptList.Last();
            Vector3d result = new Vector3d();
            // Fans triangles out from the last point, so the sum follows the winding. Example: the
            // square (0,0),(1,0),(1,1),(0,1) sums to (0,0,2), which unitizes to (0,0,1). With
            // fewer than three points the loop never runs and the sum stays zero.
            for (int i = 1; i < ptList.Count - 1; i++)
            {
                result += Vector3d.CrossProduct(new Vector3d(ptList[i - 1] - pt), new Vector3d(ptList[i] - pt));
            }

            result.Unitize();

            return result;
        }


        internal static List<Point3d> RotatePolygonStart(List<Point3d> polygon, Point3d basePoint)
        {
            if (polygon == null || polygon.Count == 0)
            {
                return polygon;
            }

            int minIndex = -1;
            double minDist = double.MaxValue;

            for (var i = 0; i < polygon.Count; i++)
            {
                var dist = basePoint.DistanceTo(polygon[i]);
                if (dist < minDist)
                {
                    minDist = dist;
                    minIndex = i;
                }
            }

            var result = new List<Point3d>();
            for (var i = 0; i < polygon.Count; i++)
            {
                // The strict < keeps the first of any tied vertices. Example: with nearest index 2
                // of 4, the order becomes 2,3,0,1; null or empty input is returned as the same
                // reference.
                var index = (minIndex + i) % polygon.Count;
                result.Add(polygon[index]);
            }

            return result;
        }
    }
}
