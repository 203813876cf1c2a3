/*
 * Grasshopper component that sends a delete request for a list of IDs under a command path through
 * NorbeviaCommand. Each solve first publishes a request marker on REQUEST. It runs the deletion
 * only when the base class reports the button as pressed, then writes the returned flag to Result.
 * After a solve with the button pressed, it also sends a log entry with the component's name and
 * instance ID.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using static GenWrapper.NorbeviaLink;
using Grasshopper;
using Grasshopper.GUI.Ribbon;
using Grasshopper.GUI;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using System.Windows.Forms;
using GrasshopperNorbeviaLink.Base;


namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateDeleteComponent2"/> class.
    /// </summary>
    public class CreateDeleteComponent2 : MToolComponentBase
    {
        private bool _buttonPressed;

        public override Guid ComponentGuid => new Guid("{23D8AD6F-2382-43E2-AECE-044D2AD246B4}");

        public CreateDeleteComponent2() : base("DeleteComponent", "Delete Component", "Delete Component", "Norbevia", ComponentTool.GetTabName("Tools")) { }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Command", "Command", "Command", GH_ParamAccess.item);
            pManager.AddTextParameter("IDs", "IDs", "IDs", GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("REQUEST", "Request", "Request", GH_ParamAccess.item);
            pManager.AddTextParameter("Result", "Result", "Result", GH_ParamAccess.item);
        }

        public override GH_Exposure ExposureCivil => GH_Exposure.tertiary;

        public override GH_Exposure ExposureGen => GH_Exposure.tertiary;

        /// <summary>
        /// 컴포넌트 아이콘 Bitmap을 반환하거나 설정합니다.
        /// </summary>
        protected override Bitmap Icon => Properties.Resources.ico24_nodeelement_elements_delete;

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and
        /// to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            string command = "";
            List<string> ids = new List<string>();

            // 1. Input Params
            DA.GetData("Command", ref command);
            DA.GetDataList("IDs", ids);

            // 2. BEFORE SET DATA
            DA.SetData("REQUEST", new MDataGoo(new MData(this.InstanceGuid, this.Name) { IsToolComp = true, APIKEY = this.Name }));
            
            // REQUEST is set before this check, so it is filled on every solve, while the delete
            // call runs only when the button is pressed.
            if (!ButtonPressed) return;
            
            // 3. InputParams Function Calling
            string id = $"/DB/{command}/";
            // Builds the path from the command and the comma-joined IDs. For command "NODE" and
            // IDs "1" and "2", the loop gives "/DB/NODE/1,2," and the trim gives "/DB/NODE/1,2".
            // With no IDs the path stays "/DB/NODE/", because TrimEnd strips only commas.
            foreach (var i in ids)
            {
                id += $"{i},";
            }
            id = id.TrimEnd(',');

            // A new command object with an empty argument is made on each pressed solve, and
            // Delete's boolean outcome is what goes to the text output Result.
            NorbeviaCommand mCmd = new NorbeviaCommand(""); bool result = mCmd.Delete(id);

            DA.SetData("Result", result);
        }
        protected override void AfterSolveInstance()
        {
            // Logging uses the same ButtonPressed flag, so a solve with the button off sends
            // nothing, while the base hook runs in either case.
            if (ButtonPressed)
            {
                LogSender.SendLog(Name, InstanceGuid);
            }

            base.AfterSolveInstance();
        }
    }
}
