/*
 * Matches the vertices of input geometry to numbered reference points and outputs, for each
 * element, its node numbers as a bracketed, comma-separated string. SolveInstance pairs points
 * with IDs by index and gets each element's points from ExtractPointsFromGeometry. It trims
 * trailing closing points, then asks FindClosestNodeId for the nearest reference point within the
 * length tolerance. The output list stays in step with the element list, because empty or failing
 * elements add an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;

namespace GrasshopperNorbeviaLink.Components.CustomComponents
{
    /// <summary>
    /// NodeIds 방식 결과 추출용 컴포넌트
    /// Element와 점을 비교하여 Node 번호를 추출합니다.
    /// </summary>
    public class ElementNodeNumberingComponent : GH_Component
    {
        public ElementNodeNumberingComponent()
            : base("Node Ids", "Node Ids",
                "Node Ids",
                "Norbevia", ComponentTool.GetTabName("Node/Element"))
        {
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("{AD6BA30E-5230-4F69-B898-BF5273759533}"); }
        }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.NODEIDS;

        public override GH_Exposure Exposure => GH_Exposure.tertiary;

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("Element", "Element", "Element geometry (curves, polylines, etc.)", GH_ParamAccess.list);
            pManager.AddPointParameter("Point", "Point", "Reference points for node mapping", GH_ParamAccess.list);
            pManager.AddIntegerParameter("NodeID", "NodeID", "Node IDs corresponding to points", GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("NodeIds", "NodeIds", "Node IDs as comma-separated strings for each element", GH_ParamAccess.list);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<IGH_GeometricGoo> elements = new List<IGH_GeometricGoo>();
            List<Point3d> referencePoints = new List<Point3d>();
            List<int> nodeIds = new List<int>();

            // If any input is missing, the solve returns without setting the output.
            if (!DA.GetDataList(0, elements)) return;
            if (!DA.GetDataList(1, referencePoints)) return;
            if (!DA.GetDataList(2, nodeIds)) return;

            // Points and IDs are paired by index, so a count mismatch would misassign IDs and is
            // rejected.
            if (referencePoints.Count != nodeIds.Count)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Point count must match NodeID count");
                return;
            }

            List<string> nodeIdStrings = new List<string>();
            double tolerance = OptionBase<NorbeviaSettingOption>.INSTANCE.LengthTol;

            foreach (var element in elements)
            {
                List<int> elementNodeIds = new List<int>();

                try
                {
                    var points = ExtractPointsFromGeometry(element);
                    // Drops trailing copies of the first point, as a closed polyline repeats it,
                    // but keeps at least three points; e.g. a closed triangle given as 4 points
                    // becomes 3. The == test compares coordinates exactly.
                    while (points.Count > 3 && points.First() == points.Last())
                    {
                        points.RemoveAt(points.Count - 1);
                    }

                    if (points.Count == 0)
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"No points found in element: {element.TypeName}");
                        nodeIdStrings.Add("");
                        continue;
                    }

                    foreach (var point in points)
                    {
                        // A point with no reference point within tolerance is left out, so a
                        // string may hold fewer IDs than the element has points, or be "[]".
                        int closestNodeId = FindClosestNodeId(point, referencePoints, nodeIds, tolerance);
                        if (closestNodeId != -1)
                        {
                            elementNodeIds.Add(closestNodeId);
                        }
                    }

                    // E.g. matched IDs 12 and 13 give "[12,13]".
                    string nodeIdString = $"[{string.Join(",", elementNodeIds)}]";
                    nodeIdStrings.Add(nodeIdString);
                }
                catch (Exception ex)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"Error processing element: {ex.Message}");
                    nodeIdStrings.Add("");
                }
            }

            DA.SetDataList(0, nodeIdStrings);
        }

        private List<Point3d> ExtractPointsFromGeometry(IGH_GeometricGoo geometry)
        {
            List<Point3d> points = new List<Point3d>();

            if (geometry == null)
                return points;

            if (geometry is GH_Point ghPoint)
            {
                points.Add(ghPoint.Value);
                return points;
            }

            if (geometry.CastTo<Curve>(out var curve))
            {
                if (curve is PolylineCurve polyline)
                {
                    // A polyline curve gives every vertex, including the repeated closing point
                    // that SolveInstance trims.
                    if (polyline.TryGetPolyline(out var poly))
                    {
                        for (int i = 0; i < poly.Count; i++)
                        {
                            points.Add(poly[i]);
                        }
                    }
                }
                else if (curve is LineCurve line)
                {
                    points.Add(line.PointAtStart);
                    points.Add(line.PointAtEnd);
                }
                else
                {
                    // Curves other than polylines and lines give only their two end points, so
                    // interior vertices of a polycurve are not matched.
                    points.Add(curve.PointAtStart);
                    points.Add(curve.PointAtEnd);
                }
                return points;
            }

            // A mesh gives all its vertices in vertex order; any other geometry yields an empty
            // list, which SolveInstance reports as a warning.
            if (geometry.CastTo<Mesh>(out var mesh))
            {
                points.AddRange(mesh.Vertices.ToPoint3dArray());
                return points;
            }

            return points;
        }

        /// <summary>
        /// Scans every reference point and returns the ID of the nearest one within tolerance, or
        /// -1 when none is close enough. Ties go to the earlier point because the comparison is
        /// strict.
        /// </summary>
        private int FindClosestNodeId(Point3d targetPoint, List<Point3d> referencePoints, List<int> nodeIds, double tolerance)
        {
            if (referencePoints.Count == 0)
                return -1;

            double minDistance = double.MaxValue;
            int closestNodeId = -1;

            for (int i = 0; i < referencePoints.Count; i++)
            {
                double distance = targetPoint.DistanceTo(referencePoints[i]);
                if (distance < minDistance && distance <= tolerance)
                {
                    minDistance = distance;
                    closestNodeId = nodeIds[i];
                }
            }

            return closestNodeId;
        }
    }
}
