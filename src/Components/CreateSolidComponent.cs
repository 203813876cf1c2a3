/*
 * Builds a solid element from a Box or a Brep and registers its corner nodes in a fixed order. Box
 * corners are used as returned by GetCorners. A Brep with 4, 6 or 8 vertices is reordered so that
 * one face's vertices come first and the opposite face or apex follows, with consistent winding.
 * Node numbers are parsed from the NODE ID text the same way as for plates. Each corner is
 * resolved through LocalDBService.GetNode and stored as parameter N{i}. Any unsupported shape
 * raises an exception.
 */
using GenWrapper;

using Grasshopper.Kernel;
using Rhino.Geometry;
using Rhino.Geometry.Collections;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.LocalDB;
using GrasshopperNorbeviaLink.Properties;


namespace GrasshopperNorbeviaLink.Components
{
	public class CreateSolidComponent : MComponentBase3
	{
		public override GH_Exposure ExposureCivil => GH_Exposure.secondary;

		public override GH_Exposure ExposureGen => GH_Exposure.secondary;


		public override Guid ComponentGuid => new Guid("536F6C69-6400-0000-0000-000000000000");


		public CreateSolidComponent()
			: base("Solid", "Solid", "Solid", "Norbevia", "Node/Element")
		{

		}

		protected override Bitmap Icon => Resources.ico24_nodeelement_nodes_createelement;

		protected override void InitializeData(MData data)
		{
			data.Name = "Solid";
			data.APIKEY = "ELEM";
			// Auto-ID
			data.AUTOID = true;

			data.AddParameter(MParameterInputType.Int, "ELEM ID", "Element No.", "Element No.", "_SHOWONLY", GH_ParamAccess.item, RequireOptionEnum.Optional, 1, null, null, null);
			data.AddParameter(MParameterInputType.Text, "NODE ID", "Node No.", "Node No.", "_SHOWONLY", GH_ParamAccess.item, RequireOptionEnum.Optional, "1", null, null, null);
			data.AddParameter(MParameterInputType.Text, "TYPE", "Element Type", "Element Type", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "SOLID", "", "", null);
			data.AddParameter(MParameterInputType.Int, "MATL", "Material ID", "Material ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 1, "", "", null);
			data.AddParameter(MParameterInputType.Int, "SECT", "Thickness ID", "Thickness ID", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "", null);
			data.AddParameter(MParameterInputType.Geometry, "BOX", "Box", "Box"
				, "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, null, "", "", null);
			data.AddParameter(MParameterInputType.Int, "STYPE", "Element Subtype", "Element Subtype", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "", null);

			data.Output = new MParameter(MParameterInputType.Data, "Solid", "Solid", "Solid", "Solid", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null);
			data.Output2 = new MParameter(MParameterInputType.Data, "Node", "Node", "Node", "Node", GH_ParamAccess.list, RequireOptionEnum.Required, null, null, null, null);
		}

		protected override void AddUserParameter(MData data)
		{
			List<MParameter> mParameters = data.GetParameterList();

			var pBox = mParameters.Where(x => x.Key == "BOX").FirstOrDefault();

			var option = pBox.Value;

			if (pBox == null || option == null)
			{
				throw new Exception("No Solid");
			}

			// Parsed as in the plate component: separators are brackets, commas, spaces and line
			// breaks, and only positive integers are kept.
			var pNodeId = mParameters.FirstOrDefault(x => x.Key == "NODE ID");
			List<int> nodeIdList = new List<int> { 1 };

			if (pNodeId != null)
			{
				if (pNodeId.Value is string strNodeId)
				{
					nodeIdList = strNodeId.Split("[],\r\n ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).Select(x => int.Parse(x)).Where(x => x > 0).ToList();
				}
				else
				{
					nodeIdList.Add((int)pNodeId.Value);
				}

			}

			if (nodeIdList.Count == 0)
			{
				throw new Exception("Node ID value is not valid");
			}

			var pAutoId = data.GetParameter("AUTOID");

			bool ManualMode = false;

			// Unlike the plate, manual mode here does not compare the count of node numbers with
			// the count of corners; it is only forwarded to GetNode.
			if (pAutoId != null && (bool)pAutoId.Value == false)
			{
				ManualMode = true;
			}

			// A Box always yields 8 corners, passed on in GetCorners order without further
			// sorting.
			if (option is Box box)
			{
				var corners = box.GetCorners();

				for (int i = 0; i < corners.Length; i++)
				{
					var point = corners[i];

					int nodeId = nodeIdList.Last();

					if (nodeIdList.Count > i)
					{
						nodeId = nodeIdList[i];
					}

					DBItem node = LocalDBService.GetNode(point, InstanceGuid, data.APIKEY, nodeId, true, ManualMode);

					data.AddParameter(new MParameter(MParameterInputType.Int, $"N{i}", "", "", $"NODE\\{i}", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null)
					{
						Value = node.Id
					});

				}

			}
			else if (option is Brep brep)
			{
				List<Point3d> points = brep.Vertices.Select(x => x.Location).ToList();
				// Four vertices form a tetrahedron. The first three make the base, and each point
				// is projected onto the base normal via a dot product. If the base lies farther
				// along the normal than the fourth vertex (l1 > l2), the base order is reversed to
				// flip its winding. The fourth vertex stays last.
				if (points.Count == 4)
				{
					// Shape 1
					List<Point3d> shape1 = points.GetRange(0, 3);
					Vector3d nv = GeoTool.GetNormal(shape1);

					double l1 = Vector3d.Multiply(nv, new Vector3d(shape1[0]));
					double l2 = Vector3d.Multiply(nv, new Vector3d(points[3]));

					if (l1 > l2)
					{
						shape1.Reverse();
						for (int i = 0; i < shape1.Count; i++)
						{
							points[i] = shape1[i];
						}
					}
				}
				else if (points.Count == 6)
				{
					// Six vertices form a wedge. Triangular planar faces are found because a
					// closed triangle's outer loop has 4 control points, with the last repeating
					// the first. The loop skips that repeat and keeps 3 corners.
					List<List<Point3d>> shapeList = new List<List<Point3d>>();

					foreach (BrepFace face in brep.Faces)
					{
						if (face.IsPlanar())
						{
							NurbsCurvePointList curvePoints = face.OuterLoop.To3dCurve().ToNurbsCurve().Points;
							if (curvePoints.Count == 4)
							{
								List<Point3d> shape = new List<Point3d>();
								for (int i = 0; i < curvePoints.Count - 1; i++)
								{
									Point3d point = curvePoints[i].Location;
									shape.Add(point);
								}

								shapeList.Add(shape);
							}
						}
					}

					// A wedge must have exactly two triangular faces; any other count is rejected.
					if (shapeList.Count != 2)
					{
						throw new Exception("Invalid Solid");
					}

					List<Point3d> shape1 = shapeList[0];
					List<Point3d> shape2 = shapeList[1];


					Vector3d nv = GeoTool.GetNormal(shape1);
					Vector3d nv2 = GeoTool.GetNormal(shape2);

					// A negative dot product means the two triangles wind in opposite directions,
					// so shape2 is reversed to match shape1.
					if (Vector3d.Multiply(nv, nv2) < 0)
					{
						shape2.Reverse();
					}

					double l1 = Vector3d.Multiply(nv, new Vector3d(shape1[0]));
					double l2 = Vector3d.Multiply(nv, new Vector3d(shape2[0]));

					// Projecting each face's first point onto nv orders the faces along that
					// normal. After the swap, shape1 is the face lower along nv and is emitted
					// first.
					if (l1 > l2)
					{
						var temp = shape2;
						shape2 = shape1;
						shape1 = temp;
					}

					// The opposite face's starting vertex is realigned against shape1[0], so that
					// corner i of the top lines up with corner i of the bottom. The final order is
					// bottom 0..n-1, then top 0..n-1.
					shape2 = GeoTool.RotatePolygonStart(shape2, shape1[0]);

					points = new List<Point3d>();
					points.AddRange(shape1);
					points.AddRange(shape2);
				}
				else if (points.Count == 8)
				{
					List<List<Point3d>> shapeList = new List<List<Point3d>>();

					foreach (BrepFace face in brep.Faces)
					{
						if (face.IsPlanar())
						{
							NurbsCurvePointList curvePoints = face.OuterLoop.To3dCurve().ToNurbsCurve().Points;
							// Eight vertices form a hexahedron. Quadrilateral faces are recognised
							// by 5 control points, and the closing repeat is dropped.
							if (curvePoints.Count == 5)
							{
								List<Point3d> shape = new List<Point3d>();
								for (int i = 0; i < curvePoints.Count - 1; i++)
								{
									Point3d point = curvePoints[i].Location;
									shape.Add(point);
								}

								shapeList.Add(shape);
							}
						}
					}

					if (shapeList.Count < 2)
					{
						throw new Exception("Invalid Solid");
					}

					List<Point3d> shape1 = null;
					List<Point3d> shape2 = null;

					// Searches for the first pair of quads that share no vertex, which are
					// opposite faces. Contains relies on exact Point3d equality, so only identical
					// coordinates count as shared. If no such pair exists, "Invalid Shape" is
					// thrown.
					for (int i = 0; i < shapeList.Count; i++)
					{
						shape1 = shapeList[i];

						for (int j = i + 1; j < shapeList.Count; j++)
						{
							if (!shape1.Any(x => shapeList[j].Contains(x)))
							{
								shape2 = shapeList[j];
								break;
							}
						}

						if (shape2 != null)
						{
							break;
						}
					}

					if (shape2 == null)
					{
						throw new Exception("Invalid Shape");
					}

					Vector3d nv = GeoTool.GetNormal(shape1);
					Vector3d nv2 = GeoTool.GetNormal(shape2);



					if (Vector3d.Multiply(nv, nv2) < 0)
					{
						shape2.Reverse();
					}

					double l1 = Vector3d.Multiply(nv, new Vector3d(shape1[0]));
					double l2 = Vector3d.Multiply(nv, new Vector3d(shape2[0]));

					if (l1 > l2)
					{
						var temp = shape2;
						shape2 = shape1;
						shape1 = temp;
					}

					shape2 = GeoTool.RotatePolygonStart(shape2, shape1[0]);

					points = new List<Point3d>();
					points.AddRange(shape1);
					points.AddRange(shape2);
				}
				else
				{
					throw new Exception("Invalid Solid");
				}

				// Node numbers are assigned as in the plate component: the i-th number if present,
				// otherwise the last one. The node ids are stored as N0 upward in the reordered
				// corner order.
				for (int i = 0; i < points.Count; i++)
				{
					Point3d point = points[i];


					int nodeId = nodeIdList.Last();

					if (nodeIdList.Count > i)
					{
						nodeId = nodeIdList[i];
					}

					DBItem node = LocalDBService.GetNode(point, InstanceGuid, data.APIKEY, nodeId, true, ManualMode);

					data.AddParameter(new MParameter(MParameterInputType.Int, $"N{i}", "", "", $"NODE\\{i}", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null)
					{
						Value = node.Id
					});
				}
			}


		}
	}
}
