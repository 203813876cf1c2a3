/*
 * Builds a plate element from a closed polyline and registers one node per corner with the local
 * node store. InitializeData declares the element's input and output parameters. AddUserParameter
 * then takes the vertices of the SURFACE curve and pairs each with a node number from the NODE ID
 * text. It resolves each pair to a node through LocalDBService.GetNode and adds the resulting node
 * ids as extra parameters named N0, N1 and so on. Any missing or malformed input stops processing
 * with an exception.
 */
using GenWrapper;

using Grasshopper.Kernel;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.LocalDB;
using GrasshopperNorbeviaLink.Properties;


namespace GrasshopperNorbeviaLink.Components
{
	public class CreatePlateComponent : MComponentBase3
	{
		public override GH_Exposure ExposureCivil => GH_Exposure.secondary;

		public override GH_Exposure ExposureGen => GH_Exposure.secondary;


		public override Guid ComponentGuid => new Guid("506C6174-6500-0000-0000-000000000000");


		public CreatePlateComponent()
			: base("Plate", "Plate", "Plate", "Norbevia", "Node/Element")
		{

		}

		protected override Bitmap Icon => Resources.ico24_nodeelement_nodes_createelement;

		/// <summary>
		/// Declares the fixed parameter set in display order: ELEM ID and NODE ID are show-only,
		/// TYPE is pinned to "PLATE", SURFACE is display-only geometry, and STYPE is required with
		/// its choices looked up under ELEM\PLATE_STYPE. Output carries the plate and Output2 the
		/// list of nodes.
		/// </summary>
		protected override void InitializeData(MData data)
		{
			data.Name = "Plate";
			data.APIKEY = "ELEM";
			data.AUTOID = true;


			data.AddParameter(MParameterInputType.Int, "ELEM ID", "Element No.", "Element No.", "_SHOWONLY", GH_ParamAccess.item, RequireOptionEnum.Optional, 1, null, null, null);
			data.AddParameter(MParameterInputType.Text, "NODE ID", "Node No.", "Node No.", "_SHOWONLY", GH_ParamAccess.item, RequireOptionEnum.Optional, "1", null, null, null);
			data.AddParameter(MParameterInputType.Text, "TYPE", "Element Type", "Element Type", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "PLATE", "", "", null);
			data.AddParameter(MParameterInputType.Int, "MATL", "Material ID", "Material ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 1, "", "", null);
			data.AddParameter(MParameterInputType.Int, "SECT", "Thickness ID", "Thickness ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 1, "", "", null);

			data.AddParameter(MParameterInputType.Curve, "SURFACE", "Surface", "Surface", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, null, "", "", null);
			data.AddParameter(MParameterInputType.Number, "ANGLE", "Beta Angle", "Beta Angle", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);
			data.AddParameter(MParameterInputType.Int, "STYPE", "Element Subtype", "Element Subtype", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "ELEM\\PLATE_STYPE", "", null);

			data.Output = new MParameter(MParameterInputType.Data, "Plate", "Plate", "Plate", "Plate", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null);
			data.Output2 = new MParameter(MParameterInputType.Data, "Node", "Node", "Node", "Node", GH_ParamAccess.list, RequireOptionEnum.Required, null, null, null, null);
		}

		protected override void AddUserParameter(MData data)
		{
			List<MParameter> mParameters = data.GetParameterList();

			// The surface must arrive as a PolylineCurve, since corners are read as polyline
			// points; any other curve type yields null and the "No Curve" exception.
			var pShape = mParameters.Where(x => x.Key == "SURFACE").FirstOrDefault();

			var shape = pShape?.Value as PolylineCurve;

			if (pShape == null || shape == null)
			{
				throw new Exception("No Curve");
			}

			List<Point3d> points = new List<Point3d>();

			for (int i = 0; i < shape.PointCount; i++)
			{
				var point = shape.Point(i);

				points.Add(point);
			}


			// A closed polyline repeats its first point at the end, so trailing copies are
			// dropped. For example, a square given as 5 points (A,B,C,D,A) becomes A,B,C,D. A
			// single-point curve also matches itself here and ends up empty, which triggers "Shape
			// Error".
			while (points.Count > 0 && points.First() == points.Last())
			{
				points.RemoveAt(points.Count - 1);
			}



			if (points.Count == 0)
			{
				throw new Exception("Shape Error");
			}

			var pNodeId = mParameters.FirstOrDefault(x => x.Key == "NODE ID");
			List<int> nodeIdList = new List<int> { 1 };

			if (pNodeId != null)
			{
				if (pNodeId.Value is string strNodeId)
				{
					// Text such as "[3,5]" or "3 5" is split on brackets, commas, spaces and line
					// breaks. int.Parse throws on any non-numeric token, and zero or negative
					// numbers are silently discarded.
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

			// With AUTOID switched off, node numbers are taken literally, so there must be exactly
			// one per corner. In auto mode, fewer numbers are allowed.
			if (pAutoId != null && (bool)pAutoId.Value == false)
			{
				ManualMode = true;

				if (nodeIdList.Count != points.Count)
				{
					throw new Exception("Invalid Node Id");
				}
			}

			for (int i = 0; i < points.Count; i++)
			{
				Point3d point = points[i];

				// Corners beyond the supplied numbers reuse the last one. For example, ids "3,5"
				// for 4 corners give 3, 5, 5, 5.
				int nodeId = nodeIdList.Last();

				if (nodeIdList.Count > i)
				{
					nodeId = nodeIdList[i];
				}

				// The returned node's Id, not the requested number, is what gets stored. Parameter
				// N{i} with key NODE\{i} keeps corner order, so element connectivity follows the
				// polyline order.
				DBItem node = LocalDBService.GetNode(point, InstanceGuid, data.APIKEY, nodeId, true, ManualMode);

				data.AddParameter(new MParameter(MParameterInputType.Int, $"N{i}", "", "", $"NODE\\{i}", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null)
				{
					Value = node.Id
				});
			}



		}
	}
}
