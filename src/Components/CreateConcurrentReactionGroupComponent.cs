/*
 * Declares the Concurrent Reaction Group component. Its InitializeData fills an MData record under
 * API key CRGR from one required list of node-group names and assigns a single Data output.
 */
using System;
using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateConcurrentReactionGroupComponent : MComponentBase3
    {
        public override Grasshopper.Kernel.GH_Exposure ExposureCivil => Grasshopper.Kernel.GH_Exposure.quinary;
        public override Grasshopper.Kernel.GH_Exposure ExposureGen => Grasshopper.Kernel.GH_Exposure.hidden;

        /// <summary>
        /// Grasshopper identifies this component in saved definitions by this Guid, so it must stay
        /// fixed and distinct from every other component's Guid.
        /// </summary>
        public override Guid ComponentGuid => new Guid("7E146B85-BC42-4DF6-AD17-7FDAE89C31DA");

        public CreateConcurrentReactionGroupComponent()
            : base("Concurrent Reaction Group", "Concurrent Reaction Group", "Concurrent Reaction Group", "Norbevia", "Moving Load")
        { }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_load_settlementanalysisdata_concurrentreactiongroup_2;

        protected override void InitializeData(MData data)
        {
            data.Name = "Concurrent Reaction Group";
            data.APIKEY = "CRGR";
            // GROUPS matches the joint-force-group component's input exactly; only the API key
            // CRGR and the output names set the two records apart.
            data.AddParameter(MParameterInputType.Text, "GROUPS", "Select Node Group", "Select Node Group", "", Grasshopper.Kernel.GH_ParamAccess.list, RequireOptionEnum.Required);
            data.Output = new MParameter(MParameterInputType.Data, "ConcurrentReactionGroup", "Concurrent Reaction Group", "Concurrent Reaction Group", "Concurrent Reaction Group", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
