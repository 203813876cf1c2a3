/*
 * Registers a component that builds the lane support record for negative moments at interior piers
 * under API key MLSP. Its inputs form two alternative sets selected by TYPE: GROUP_NAME applies
 * when TYPE is Auto Input, and ELEMENT_NO, ELEMENT_TYPE and POSITION apply when TYPE is User
 * Input. Each set is tied to its mode through a VisibleCondition string. InitializeData only
 * declares this schema and one Data output for the base class to use.
 */
using System;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateLaneSupportNegativeMomentsatInteriorPiersComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.quinary;
        public override GH_Exposure ExposureGen => GH_Exposure.quinary;
        public override Guid ComponentGuid => new Guid("4C616E65-5375-7070-6F72-744E65676174");

        public CreateLaneSupportNegativeMomentsatInteriorPiersComponent()
          : base("Lane Support - Negative Moments at Interior Piers", "Lane Support - Negative Moments at Interior Piers",
              "Lane Support - Negative Moments at Interior Piers",
              "Norbevia", "Moving Load")
        {
        }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_load_movingloadanalysisdata_lanesupportnegamoment;

        protected override void InitializeData(MData data)
        {
            data.Name = "Lane Support - Negative Moments at Interior Piers";
            data.APIKEY = "MLSP";
            {
                var p = data.AddParameter(MParameterInputType.Int, "KEY", "ID",
                    "ID", "", GH_ParamAccess.item);
                // KEY is marked Fixed with a default of 0, the same pattern the control-data
                // component uses for its ID.
                p.RequireOption = RequireOptionEnum.Fixed;
                p.DefaultValue = 0;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            {
                // TYPE is required and, like ELEMENT_TYPE and POSITION, takes its value list from
                // the source "#". The conditions below compare against its value to decide which
                // inputs apply.
                var p = data.AddParameter(MParameterInputType.Text, "TYPE", "Type",
                    "Type", "", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Required;
                p.DefaultValue = null;
                p.ValueListSource = "#";
                p.VisibleCondition = "";
            }
            {
                var p = data.AddParameter(MParameterInputType.Text, "GROUP_NAME", "Group Name",
                    "Group Name", "", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Required;
                p.DefaultValue = null;
                p.ValueListSource = "";
                // GROUP_NAME is required only within Auto Input mode, because its condition ties
                // it to that TYPE value.
                p.VisibleCondition = "TYPE=Auto Input";
            }
            {
                var p = data.AddParameter(MParameterInputType.Int, "ELEMENT_NO", "Element No.",
                    "Element No.", "", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Required;
                p.DefaultValue = null;
                p.ValueListSource = "";
                // ELEMENT_NO, ELEMENT_TYPE and POSITION are all marked Required, but their
                // conditions limit them to User Input mode, the opposite mode from GROUP_NAME.
                p.VisibleCondition = "TYPE=User Input";
            }
            {
                var p = data.AddParameter(MParameterInputType.Text, "ELEMENT_TYPE", "Element Type",
                    "Element Type", "", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Required;
                p.DefaultValue = null;
                p.ValueListSource = "#";
                p.VisibleCondition = "TYPE=User Input";
            }
            {
                var p = data.AddParameter(MParameterInputType.Text, "POSITION", "POSITION",
                    "POSITION", "", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Required;
                p.DefaultValue = null;
                p.ValueListSource = "#";
                p.VisibleCondition = "TYPE=User Input";
            }
            data.Output = new MParameter(MParameterInputType.Data, "LaneSupportNegativeMomentsatInteriorPiers",
                "Lane Support - Negative Moments at Interior Piers", "Lane Support - Negative Moments at Interior Piers",
                "Lane Support - Negative Moments at Interior Piers", GH_ParamAccess.item);
        }
    }
}
