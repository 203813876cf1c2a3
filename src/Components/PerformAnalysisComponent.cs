/*
 * Asks the server to run an analysis when its boolean input is true and outputs the response text.
 * The request posts an empty JSON object to the /DOC/ANAL route. With a false or missing input
 * nothing is sent and the output stays empty.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices.ComTypes;
using static GenWrapper.NorbeviaLink;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GrasshopperNorbeviaLink.Base;
using Newtonsoft.Json.Linq;

namespace GrasshopperNorbeviaLink.Components
{
    public class PerformAnalysisComponent : MComponentBase
    {
        public PerformAnalysisComponent()
          : base("Perform Analysis", "MUpdate", "", "Norbevia", "Analysis")
        { }

        public override Guid ComponentGuid => new Guid("{80A3EC6B-1030-4DCA-97BB-06E3C5172BC7}");

        public override GH_Exposure ExposureCivil => GH_Exposure.octonary;

        public override GH_Exposure ExposureGen => GH_Exposure.octonary;
        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_analysis_perform_performanalysis;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddBooleanParameter("Perform Analysis", "Perform Analysis", "Perform Analysis", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("RESULT", "Result", "Result", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            var performAnalysis = false;
            // The return value is ignored: without input, performAnalysis stays false and the
            // component does nothing.
            DA.GetData(0, ref performAnalysis);
            if(!performAnalysis) return;

            var cmd = new NorbeviaCommand("");
            var doc = new JObject();
            cmd.Post(@"/DOC/ANAL", doc, out var result , true);
            // The server's reply text is wrapped as a Grasshopper string for the single output.
            DA.SetData(0, new GH_String(result));
        }

        protected override void AfterSolveInstance()
        {
            base.AfterSolveInstance();
            // Reports this component's name and instance id after every solve.
            LogSender.SendLog(
           this.Name, this.InstanceGuid);
        }
    }
}
