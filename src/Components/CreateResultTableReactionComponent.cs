/*
 * Declares a Grasshopper component that describes a reaction result table request, sent with
 * APIKEY POST/TABLE. AddUserParameter fills a null COMPONENTS value with default column names
 * picked by TABLE_TYPE, then calls the base implementation. InitializeData registers inputs laid
 * out like the displacement table, without DISP_OPT.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateResultTableReactionComponent : MComponentBaseResultTable
    {
        // Override methods
        protected override void AddUserParameter(MData data)
        {
            // `as string` turns a missing or non-string value into null, which falls through the
            // switch and yields an empty list.
            var type = data.GetValue("TABLE_TYPE") as string;
            var param = data.GetParameterList().FirstOrDefault(x => x.Key == "COMPONENTS");
            // Only a null COMPONENTS value is replaced; a wired list is kept.
            if (param.Value == null)
            {
                var lstComponents = new List<string>();
                switch (type)
                {
                    // REACTIONG and REACTIONL fall through to one shared list of nine columns:
                    // Node, Load, FX to MZ, and Mb.
                    case  "REACTIONG":
                    case  "REACTIONL" :
                        lstComponents.Add("Node");
                        lstComponents.Add("Load");
                        lstComponents.Add("FX");
                        lstComponents.Add("FY");
                        lstComponents.Add("FZ");
                        lstComponents.Add("MX");
                        lstComponents.Add("MY");
                        lstComponents.Add("MZ");
                        lstComponents.Add("Mb");
                        break;
                    // The surface spring table has its own eight columns and no plain Node column;
                    // it starts with ElementType and SurfaceSpringType.
                    case "REACTIONLSURFACESPRING":
                        lstComponents.Add("ElementType");
                        lstComponents.Add("SurfaceSpringType");
                        lstComponents.Add("Element");
                        lstComponents.Add("Load");
                        lstComponents.Add("Node&Part");
                        lstComponents.Add("Reaction/Area");
                        lstComponents.Add("Reaction/Length");
                        lstComponents.Add("Displacement");
                        break;
                }

                param.Value = lstComponents;
            }

            // Runs after the default is stored, so the base sees the filled value.
            base.AddUserParameter(data);
        }

        public override GH_Exposure ExposureCivil => GH_Exposure.secondary;

        public override GH_Exposure ExposureGen => GH_Exposure.secondary;
        /// <summary>
        /// Grasshopper matches saved definitions by ComponentGuid, so this literal must stay fixed.
        /// </summary>
        public override Guid ComponentGuid => new Guid("52657375-6C74-5461-626C-655265616374");

        public CreateResultTableReactionComponent() : base("Result Table Reaction", "Result Table Reaction",
            "Result Table Reaction", "Norbevia", "Results")
        {
        }

        /// <summary>
        /// Same bitmap as the Elems of Result Table and Option Of Result Table components.
        /// </summary>
        protected override Bitmap Icon => Resources.ico24_results_tables_reaction;

        protected override void InitializeData(MData data)
        {
            data.Name = "Result Table Reaction";
            data.APIKEY = "POST/TABLE";
            data.AddParameter(MParameterInputType.Text, "TABLE_NAME", "Table Name", "Table Name",
                @"", GH_ParamAccess.item, RequireOptionEnum.Fixed, @"NAME");
            data.AddParameter(MParameterInputType.Text, "TABLE_TYPE", "Result Table Type", "Result Table Type",
                @"", GH_ParamAccess.item, RequireOptionEnum.Required, null, @"TABLE\TABLE_TYPE_REACTION");
            data.AddParameter(MParameterInputType.Text, "COMPONENTS", "Components of Result Table",
                "Components of Result Table",
                @"", GH_ParamAccess.list, RequireOptionEnum.Optional, null);
            data.AddParameter(MParameterInputType.Data, "NODE_ELEMS", "Node No. Input", "Node No. Input",
                @"", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Text, "LOAD_CASE_NAMES", "Static Load / Load Combination Name & Type",
                "Static Load / Load Combination Name & Type",
                @"", GH_ParamAccess.list, RequireOptionEnum.Required);
            // STAGE_STEP alone passes a further argument, TABLE_TYPE=REACTIONG|REACTIONL. It names
            // the two types sharing the nine-column default and leaves out REACTIONLSURFACESPRING.
            data.AddParameter(MParameterInputType.Text, "STAGE_STEP", "Stage Step Name", "Stage Step Name",
                @"", GH_ParamAccess.list, RequireOptionEnum.Optional, null, @"", @"TABLE_TYPE=REACTIONG|REACTIONL");
            data.AddParameter(MParameterInputType.Data, "OPTION", "Option", "Option",
                @"", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.Output = new MParameter(MParameterInputType.Data, "ResultTableReaction", "Result Table Reaction",
                "Result Table Reaction", "Result Table Reaction");
        }
    }
}
