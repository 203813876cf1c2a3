/*
 * Looks up the node at a given point and outputs its ID. The point is passed with this component's
 * InstanceGuid to LocalDBService.GetNode, and the returned item's Id becomes the single NodeID
 * output. A missing point or a failed lookup throws, so the component shows an error rather than
 * an empty output.
 */
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.LocalDB;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;

namespace GrasshopperNorbeviaLink.Components
{
    public class GetNodeComponent : MComponentBase
    {
        public GetNodeComponent() : base("Norbevia Get Node", "GetNode", "","Norbevia", "Tools"){
        }
        public override GH_Exposure ExposureCivil => GH_Exposure.hidden;
        public override GH_Exposure ExposureGen => GH_Exposure.hidden;
        public override Guid ComponentGuid => new Guid("{A802C30A-FC0A-426E-BC0B-52EF7CDEE677}");
        protected override Bitmap Icon => Properties.Resources.ico24_grasshopper_getnode;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddPointParameter("Point", "Point", "Point", GH_ParamAccess.item);
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddIntegerParameter("NodeID", "NodeID", "NodeID", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GH_Point point = null;
            if (!DA.GetData("Point", ref point)) throw new Exception("No Point");
            var dbitem = LocalDBService.GetNode(point.Value, InstanceGuid);
            // A null result and any negative Id, such as -1, are both treated as no node at the
            // point.
            if(dbitem == null || dbitem.Id < 0)
            {
                throw new Exception("Node not found");
            }
            // By this line Id is already known to be zero or more, so the output is always set
            // here.
            if (dbitem.Id != -1)
            {
                DA.SetData("NodeID", dbitem.Id);
            }
        }
        protected override void AfterSolveInstance()
        {
            base.AfterSolveInstance();
            // After each solve, the component name and InstanceGuid are sent to LogSender.
            LogSender.SendLog(this.Name, InstanceGuid);
        }
        
    }
}
