/*
 * Registers a component that builds the lane support record for reactions at interior piers under
 * API key MLSR. It takes a node number and yields one Data output; as in the other components,
 * only the parameter schema is declared here.
 */
using System;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateLaneSupportReactionsatInteriorPiersComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.quinary;
        public override GH_Exposure ExposureGen => GH_Exposure.quinary;
        public override Guid ComponentGuid => new Guid("4C616E65-5375-7070-6F72-745265616374");

        public CreateLaneSupportReactionsatInteriorPiersComponent()
          : base("Lane Support Reactions at Interior Piers", "Lane Support Reactions at Interior Piers",
              "Lane Support Reactions at Interior Piers",
              "Norbevia", "Moving Load")
        {
        }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_load_movingloadanalysisdata_lanesupportreaction;

        protected override void InitializeData(MData data)
        {
            data.Name = "Lane Support Reactions at Interior Piers";
            data.APIKEY = "MLSR";
            {
                // Here KEY is the required input and holds the node number. This is the reverse of
                // the negative-moment component, where KEY is a Fixed ID.
                var p = data.AddParameter(MParameterInputType.Int, "KEY", "Node No.",
                    "Node No.", "", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Required;
                p.DefaultValue = null;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            {
                var p = data.AddParameter(MParameterInputType.Int, "NODE", "Node",
                    "Node", "", GH_ParamAccess.item);
                // NODE is marked Fixed with a default of 0, while KEY above is the input that must
                // be supplied.
                p.RequireOption = RequireOptionEnum.Fixed;
                p.DefaultValue = 0;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            data.Output = new MParameter(MParameterInputType.Data, "LaneSupportReactionsatInteriorPiers",
                "Lane Support Reactions at Interior Piers", "Lane Support Reactions at Interior Piers",
                "Lane Support Reactions at Interior Piers", GH_ParamAccess.item);
        }
    }
}
