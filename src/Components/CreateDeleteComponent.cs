/*
 * Grasshopper component that turns a command name and a list of IDs into one path of the form
 * /DB/{command}/{id},{id}, and passes it with this component's InstanceGuid to
 * GenWrapper.NorbeviaLink.Delete. It then calls UpdateEnd and writes the returned success flag to
 * the Result output.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using System.Drawing;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateDeleteComponent : GH_Component
    {
        public override Guid ComponentGuid => new Guid("{23D8AD6F-2382-43E2-AECE-044D2AD246B4}");

        public CreateDeleteComponent() : base("DeleteComponent", "Delete Component", "Delete Component", "Norbevia", ComponentTool.GetTabName("Tools")) { }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Command", "Command", "Command", GH_ParamAccess.item);
            pManager.AddTextParameter("IDs", "IDs", "IDs", GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("Result", "Result", "Result", GH_ParamAccess.item);
        }

        protected override Bitmap Icon => Resources.ico24_nodeelement_elements_delete;

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            String command_type = "";
            List<String> nodeIDs = new List<String>();
            DA.GetData("Command", ref command_type);
            DA.GetDataList("IDs", nodeIDs);

            // Each ID is appended with a comma after it. For example, command "NODE" with IDs "1"
            // and "2" gives "/DB/NODE/1,2,", and an empty ID list leaves "/DB/NODE/".
            string url = "/DB/" + command_type + "/";
            foreach (string nodeID in nodeIDs)
            {
                url += nodeID + ",";
            }

            bool app_success = GenWrapper.NorbeviaLink.Delete(InstanceGuid, url);
            // UpdateEnd is called after Delete whatever flag Delete returned.
            GenWrapper.NorbeviaLink.UpdateEnd();

            DA.SetData("Result", app_success);
        }


        /// <summary>
        /// Runs after each solve and sends this component's Name through LogSender.
        /// </summary>
        protected override void AfterSolveInstance()
        {
            base.AfterSolveInstance();
            LogSender.SendLog(this.Name);
        }
    }
}
