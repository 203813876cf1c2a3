/*
 * Reads node IDs out of element data: for each element in the Elem list it looks up the JSON
 * "NODE" array and takes the entry at the 1-based Index. The IDs found are collected in input
 * order and output as one list. A missing input throws instead of returning quietly.
 */
using GrasshopperNorbeviaLink.Base;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Rhino.Geometry;
namespace GrasshopperNorbeviaLink.Components
{
    public class GetElemNodeComponent : MComponentBase
    {
        public GetElemNodeComponent() : base("Norbevia Get Elem Node", "GetElemNode", "","Norbevia", "Tools"){
        }
        public override GH_Exposure ExposureCivil => GH_Exposure.hidden;
        public override GH_Exposure ExposureGen => GH_Exposure.hidden;
        public override Guid ComponentGuid => new Guid("{A802C30A-FC0A-426E-BC0B-52EF7CDEE688}");
        protected override Bitmap Icon => Properties.Resources.ico24_grasshopper_getelementnode;
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter("Elem", "Elem", "Elem", GH_ParamAccess.list);
            pManager.AddIntegerParameter("Index", "Index", "Index", GH_ParamAccess.item);
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddIntegerParameter("NodeID", "NodeID", "NodeID", GH_ParamAccess.list);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<MDataGoo> elems = new List<MDataGoo>();
            if (!DA.GetDataList("Elem", elems)) throw new Exception("No Elem");
            int index = -1;
            if (!DA.GetData("Index", ref index)) throw new Exception("No index");

            // Index arrives 1-based and is shifted to 0-based, so Index 1 reads nodes[0] and Index
            // 3 reads nodes[2].
            index--;
            List<int> ret = new List<int>();
            foreach (var elem in elems)
            {
                var nodes = elem.Value.JSon["NODE"] as JArray;
                // An element whose NODE array has no entry at that position adds nothing, so the
                // output can be shorter than the Elem list and stops matching it by position.
                if(nodes.Count > index)
                {
                    ret.Add((int)nodes[index]);
                }
            }
            DA.SetDataList("NodeID", ret);
        }
        protected override void AfterSolveInstance()
        {
            base.AfterSolveInstance();
            // Runs after every solve and sends the component name and this instance's Guid to
            // LogSender.
            LogSender.SendLog(this.Name, InstanceGuid);
        }
        
    }
}
