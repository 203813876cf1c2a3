/*
 * Builds a node record from a Grasshopper point. InitializeData declares the NODE ID and
 * Coordinate inputs, and AddUserParameter reads them back from the same MData object.
 * AddUserParameter looks for an existing node at that point through LocalDBService.GetNode and
 * rejects the point if the node found belongs to another component instance. When auto-numbering
 * is on, it reuses the existing node's ID. It then appends the point's X, Y and Z values as
 * separate Number parameters.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.LocalDB;
using System;
using System.Drawing;
using System.Linq;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateNodeComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.primary;
        public override GH_Exposure ExposureGen => GH_Exposure.primary;

        public override Guid ComponentGuid => new Guid("4E6F6465-0000-0000-0000-000000000000");

        public CreateNodeComponent() : base("Node", "Node", "Node", "Norbevia", "Node/Element") {}

        protected override Bitmap Icon => Properties.Resources.ico24_nodeelement_nodes_createnodes;

        protected override void InitializeData(MData data)
        {
            data.Name = "Node";
            data.APIKEY = "NODE";
            data.AUTOID = true;
            data.AddParameter(MParameterInputType.Int, "NODE ID", "Node No.", "Node No.", "_SHOWONLY", GH_ParamAccess.item, RequireOptionEnum.Optional, 1);
            data.AddParameter(MParameterInputType.Point, "Coordinate", "Coordinate", "Coordinate", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, null, "", "");
            data.Output = new MParameter(MParameterInputType.Data, "Node", "Node", "Node", "Node", GH_ParamAccess.item, RequireOptionEnum.Required);
        }

        protected override void AddUserParameter(MData data)
        {
            var inputParameterList = data.GetParameterList();
            var coordinateParameter = inputParameterList.Where(x => x.Key == "Coordinate").FirstOrDefault();
            if (coordinateParameter == null || coordinateParameter.Value == null) { throw new Exception("No Point"); }

            var xyz = (Rhino.Geometry.Point3d)coordinateParameter.Value;
            var nidParameter = inputParameterList.Where(x => x.Key == "NODE ID").FirstOrDefault();
            var nidValue = (int)nidParameter.Value;
            // A null result means no node is recorded at these coordinates.
            var res = LocalDBService.GetNode(xyz, InstanceGuid);
            if (res != null)
            {
                // A node found with a different CompID was created by another component instance,
                // so its ID is reported in the error.
                if (res.CompID != InstanceGuid)
                {
                    throw new Exception(string.Format("The node already exists at the input coordinates.[Node ID:{0}]", res.Id));
                }
                // The ID counts as fixed only when AUTOID exists and is false.
                var isNid_fixed = false;
                var autoIdParameter = data.GetParameter("AUTOID");
                if (autoIdParameter != null)
                {
                    isNid_fixed = !(bool)autoIdParameter.Value;
                }
                if (!isNid_fixed)
                {
                    // When auto-numbering, the record takes the ID of this component's existing
                    // node at the same coordinates.
                    data.Key = res.Id;
                }
            }
            // The point is split into three scalar Number parameters: a point at (2, 0, 5) gives
            // X=2, Y=0 and Z=5.
            data.AddParameter(new MParameter(MParameterInputType.Number, "X", "", "", null, GH_ParamAccess.item, RequireOptionEnum.Required) { Value = xyz.X });
            data.AddParameter(new MParameter(MParameterInputType.Number, "Y", "", "", null, GH_ParamAccess.item, RequireOptionEnum.Required) { Value = xyz.Y });
            data.AddParameter(new MParameter(MParameterInputType.Number, "Z", "", "", null, GH_ParamAccess.item, RequireOptionEnum.Required) { Value = xyz.Z });
        }
    }
}
