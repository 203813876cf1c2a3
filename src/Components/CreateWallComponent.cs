/*
 * Builds a wall element from a four-corner polyline. InitializeData declares the element inputs
 * and two outputs: the wall and its node list. AddUserParameter extracts the corners and rotates
 * them so the bottom edge comes first. It then resolves a node for each corner through
 * LocalDBService.GetNode and records the node IDs as N0 to N3. Node IDs come from the "NODE ID"
 * text; when the AUTOID parameter is false, the count of IDs must match the count of corners.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.LocalDB;
using GrasshopperNorbeviaLink.Properties;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateWallComponent : Base.MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.hidden;

        public override GH_Exposure ExposureGen => GH_Exposure.secondary;

        /// <summary>
        /// Grasshopper identifies the component by this GUID in saved definitions, so changing it
        /// orphans existing instances.
        /// </summary>
        public override Guid ComponentGuid => new Guid("506C6174-6500-0000-0000-000000000001"); //{506C6174-6500-0000-0000-000000000001}


        public CreateWallComponent() : base("Wall", "Wall", "Wall", "Norbevia", "Node/Element")
        {
        }

        protected override Bitmap Icon => Resources.ico24_nodeelement_nodes_createelement;

        

        protected override void InitializeData(MData data)
        {
            data.Name = "Wall";
            data.APIKEY = "ELEM";
            data.AUTOID = true;
            // "ELEM ID" and "NODE ID" use the "_SHOWONLY" path.
            data.AddParameter(MParameterInputType.Int, "ELEM ID", "Element No.", "Element No.", "_SHOWONLY",
                GH_ParamAccess.item, RequireOptionEnum.Optional, 1, null, null);
            // NODE ID is text so that it can hold a list such as "[3,4,5,6]"; AddUserParameter
            // parses it.
            data.AddParameter(MParameterInputType.Text, "NODE ID", "Node No.", "Node No.", "_SHOWONLY",
                GH_ParamAccess.item, RequireOptionEnum.Optional, "1", null, null);
            data.AddParameter(MParameterInputType.Text, "TYPE", "Element Type", "Element Type", "",
                GH_ParamAccess.item, RequireOptionEnum.Fixed, "Wall");
            data.AddParameter(MParameterInputType.Int, "MATL", "Material ID", "Material ID", "",
                GH_ParamAccess.item, RequireOptionEnum.Optional, 1);
            data.AddParameter(MParameterInputType.Int, "SECT", "Thickness ID", "Thickness ID", "",
                GH_ParamAccess.item, RequireOptionEnum.Optional, 1);
            // Declared as a curve, but AddUserParameter accepts only a PolylineCurve.
            data.AddParameter(MParameterInputType.Curve, "SURFACE", "Surface", "Surface", "", GH_ParamAccess.item,
                RequireOptionEnum.DisplayOnly, null);
            data.AddParameter(MParameterInputType.Int, "STYPE", "Element Subtype", "Element Subtype", "", GH_ParamAccess.item,
                RequireOptionEnum.Required, null, "ELEM\\WALL_STYPE");
            data.AddParameter(MParameterInputType.Int, "W_TYPE", "Wall Type", "Wall Type", "",
                GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "ELEM\\W_TYPE");
            data.AddParameter(MParameterInputType.Int, "WALL", "Wall ID", "Wall ID", "", GH_ParamAccess.item, RequireOptionEnum.Required);

            data.Output = new MParameter(MParameterInputType.Data, "Wall", "Wall", "Wall", "Wall", GH_ParamAccess.item,
                RequireOptionEnum.Required);
            // The second output is a list, for the nodes created at the corners.
            data.Output2 = new MParameter(MParameterInputType.Data, "Node", "Node", "Node", "Node", GH_ParamAccess.list,
                RequireOptionEnum.Required);
        }

        /// <summary>
        /// Validates the outline, orders its corners, and appends one node-ID entry per corner.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            var param = data.GetParameterList();
            var curveParam = param.Where(x => x.Key == "SURFACE").FirstOrDefault();
            // Any curve type other than PolylineCurve yields null here and leads to the "No Curve"
            // exception.
            PolylineCurve curve = curveParam?.Value as PolylineCurve;
            if (curveParam == null || curve == null)
            {
                throw new Exception("No Curve");
            }

            var pointList = new List<Point3d>();
            for (int i = 0; i < curve.PointCount; i++)
            {
                var pt = curve.Point(i);
                pointList.Add(pt);
            }

            // A closed polyline repeats its first point at the end; trailing copies are removed so
            // a closed rectangle of 5 points becomes 4 corners.
            while (pointList.Count > 0 && pointList.First() == pointList.Last())
            {
                pointList.RemoveAt(pointList.Count - 1);
            }

            // Exactly four distinct corners are required after that trimming.
            if (pointList.Count != 4)
            {
                throw new Exception("Shape Error");
            }

            // Rotates the corners until the first two are the lowest, so N0 and N1 are the bottom
            // edge. A shape where no rotation satisfies CheckOrder is rejected.
            int rotations = 0;
            while (!CheckOrder(pointList))
            {
                // At most four rotations are tried. After a full cycle the list is back where it
                // started, so any further attempt throws instead of looping forever.
                if (++rotations > pointList.Count)
                {
                    throw new Exception("Shape Error");
                }
                var firstPoint = pointList[0];
                pointList.RemoveAt(0);
                pointList.Add(firstPoint);
            }

            var nod = param.FirstOrDefault(x => x.Key == "NODE ID");
            List<int> nodeIdList = new List<int>() { 1 };
            if (nod != null)
            {
                if (nod.Value is string nsvalue)
                {
                    // Splits on brackets, commas, spaces and line breaks, then drops values of
                    // zero or below. For example, "[3, 0,5]" becomes [3,5]. A non-numeric token
                    // makes int.Parse throw.
                    nodeIdList = nsvalue.Split("[],\r\n ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).Select(x => int.Parse(x)).Where(x => x > 0).ToList();
                }
                else
                {
                    nodeIdList.Add((int)nod.Value);
                }
            }

            // An input such as "0" or "[]" filters down to nothing and is rejected here.
            if (nodeIdList.Count == 0)
            {
                throw new Exception("Node ID value is not valid");
            }

            var useAutoId = data.GetParameter("AUTOID");
            bool skipDataSearch = false;
            // When AUTOID is present and false, each corner needs its own ID, and skipDataSearch
            // is passed on to GetNode.
            if (useAutoId != null && (bool)useAutoId.Value == false) //auto id 옵션을 사용하지 않으면 
            {
                skipDataSearch = true;
                if (nodeIdList.Count != pointList.Count)
                {
                    throw new Exception("Invalid Node Id");
                }
            }

            for (int i = 0; i < pointList.Count; i++)
            {
                var pt = pointList[i];
                // With fewer IDs than corners, the last ID fills the rest. For example, IDs [7,8]
                // give corners the IDs 7, 8, 8 and 8.
                var nodeId = nodeIdList.Last();
                if (nodeIdList.Count > i)
                {
                    nodeId = nodeIdList[i];
                }
                var node = LocalDBService.GetNode(pt, InstanceGuid, data.APIKEY, nodeId, true, skipDataSearch);
                // The returned node's Id is stored under N0 to N3 with paths NODE\0 to NODE\3, in
                // bottom-edge-first order.
                data.AddParameter(new MParameter(MParameterInputType.Int, $"N{i}", "", "", $"NODE\\{i}", GH_ParamAccess.item,
                    RequireOptionEnum.Required)
                { Value = node.Id });
            }
        }

        /// <summary>
        /// True when both later corners sit at or above both earlier ones. For example, Z values
        /// [0,0,3,3] pass, and [3,0,0,3] fails until one rotation gives [0,0,3,3]. Four corners at
        /// equal height pass at once.
        /// </summary>
        private bool CheckOrder(List<Point3d> pts)
        {
            var minZ = Math.Min(pts[2].Z, pts[3].Z);
            var maxZ = Math.Max(pts[0].Z, pts[1].Z);
            return minZ >= maxZ;
        }
    }
}
