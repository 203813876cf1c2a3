/*
 * Fetches objects from the linked application by table name and an optional ID, and outputs them
 * as a list of wrapped objects, sending a usage log after every solve.
 */
using GenWrapper;
using static GenWrapper.NorbeviaLink;
using Grasshopper.Kernel;
using Newtonsoft.Json.Linq;
using System;
using System.Drawing;
using System.Linq;


namespace GrasshopperNorbeviaLink
{
    public class GetObjectComponent : Base.MComponentBase
    {
        public GetObjectComponent() : base("Get Object", "GetMObj", "", "Norbevia", "Tools")
        {
        }

        public override GH_Exposure ExposureCivil => GH_Exposure.tertiary;

        public override GH_Exposure ExposureGen => GH_Exposure.tertiary;

        protected override Bitmap Icon => Properties.Resources.ico24_grasshopper_getobject;

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Norbevia Object Name", "MName", "Norbevia Object Name", GH_ParamAccess.item);
            pManager.AddIntegerParameter("Norbevia Object ID", "MID", "Norbevia Object ID", GH_ParamAccess.item);
            // Marks the ID input, the last one added, as optional; the name input stays required.
            pManager[pManager.ParamCount - 1].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new MObjectParam(InstDescDefs.MObjectDesc, GH_ParamAccess.list));
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            string mName = "";
            int mID = 0;
            // Without a name, the solve stops before any request and no objects are output.
            if (!DA.GetData(0, ref mName)) return;
            DA.GetData(1, ref mID);

            var path = $"/DB/{mName}";
            // An ID of 0, which is also the value when none is given, requests the whole table;
            // any other ID requests one object. Example: name "ABC" with ID 5 requests
            // "/DB/ABC/5".
            if(mID != 0)
            {
                path = $"/DB/{mName}/{mID}";
            }

            var r = new NorbeviaCommand("");
            r.Get(path, out var json);
            var goos = MObject.Parse(json).Select(x => new MObjectGoo(x)).ToList();

            DA.SetDataList(0, goos);
        }

        protected override void AfterSolveInstance()
        {
            // Logging runs after the base hook on every solve, with no button check.
            base.AfterSolveInstance();
            LogSender.SendLog(Name, InstanceGuid);
        }
    }
}
