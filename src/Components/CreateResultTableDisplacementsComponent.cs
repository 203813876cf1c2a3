/*
 * Declares a Grasshopper component that describes a displacement result table request, sent with
 * APIKEY POST/TABLE. It follows the beam table's pattern: InitializeData registers the inputs.
 * AddUserParameter then stores default column names chosen by TABLE_TYPE whenever COMPONENTS is
 * null, and only after that calls the base implementation.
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
    public class CreateResultTableDisplacementsComponent : MComponentBaseResultTable
    {
        // Override methods
        protected override void AddUserParameter(MData data)
        {
            // A non-string or absent TABLE_TYPE becomes null through `as`, which matches neither
            // case and leaves an empty list.
            var type = data.GetValue("TABLE_TYPE") as string;
            var param = data.GetParameterList().FirstOrDefault(x => x.Key == "COMPONENTS");
            // A COMPONENTS list supplied by the user is left untouched; only null is replaced.
            if (param.Value == null)
            {
                var lstComponents = new List<string>();
                switch (type)
                {
                    // Ten columns: Node, Load, Stage and Step, then DX, DY, DZ, RX, RY and RZ.
                    case "DISPLACEMENTG":
                        lstComponents.Add("Node");
                        lstComponents.Add("Load");
                        lstComponents.Add("Stage");
                        lstComponents.Add("Step");
                        lstComponents.Add("DX");
                        lstComponents.Add("DY");
                        lstComponents.Add("DZ");
                        lstComponents.Add("RX");
                        lstComponents.Add("RY");
                        lstComponents.Add("RZ");
                        break;
                    // Identical to DISPLACEMENTG plus a trailing RW, giving eleven columns. For
                    // example, TABLE_TYPE DISPLACEMENTL with no COMPONENTS input stores the list
                    // Node through RW.
                    case "DISPLACEMENTL":
                        lstComponents.Add("Node");
                        lstComponents.Add("Load");
                        lstComponents.Add("Stage");
                        lstComponents.Add("Step");
                        lstComponents.Add("DX");
                        lstComponents.Add("DY");
                        lstComponents.Add("DZ");
                        lstComponents.Add("RX");
                        lstComponents.Add("RY");
                        lstComponents.Add("RZ");
                        lstComponents.Add("RW");
                        break;
                }

                // Stored even when the list is empty, so COMPONENTS is no longer null after this
                // branch.
                param.Value = lstComponents;
            }

            // Called after the default is stored, so the base receives it.
            base.AddUserParameter(data);
        }

        public override GH_Exposure ExposureCivil => GH_Exposure.secondary;

        public override GH_Exposure ExposureGen => GH_Exposure.secondary;
        /// <summary>
        /// Grasshopper matches saved definitions by ComponentGuid, so this literal must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("52657375-6C74-5461-626C-65446973706C");

        public CreateResultTableDisplacementsComponent() : base("Result Table Displacements",
            "Result Table Displacements", "Result Table Displacements", "Norbevia", "Results")
        {
        }

        protected override Bitmap Icon => Resources.ico24_results_tables_displacements;

        protected override void InitializeData(MData data)
        {
            data.Name = "Result Table Displacements";
            data.APIKEY = "POST/TABLE";
            data.AddParameter(MParameterInputType.Text, "TABLE_NAME", "Table Name", "Table Name",
                @"", GH_ParamAccess.item, RequireOptionEnum.Fixed, @"NAME");
            data.AddParameter(MParameterInputType.Text, "TABLE_TYPE", "Result Table Type", "Result Table Type",
                @"", GH_ParamAccess.item, RequireOptionEnum.Required, null, @"TABLE\TABLE_TYPE_DISPLACEMENT");
            data.AddParameter(MParameterInputType.Text, "COMPONENTS", "Components of Result Table",
                "Components of Result Table",
                @"", GH_ParamAccess.list, RequireOptionEnum.Optional, null);
            // The Data input is labelled Node No. Input here, where the beam table labels the same
            // key Element No. Input.
            data.AddParameter(MParameterInputType.Data, "NODE_ELEMS", "Node No. Input", "Node No. Input",
                @"", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Text, "LOAD_CASE_NAMES", "Static Load / Load Combination Name & Type",
                "Static Load / Load Combination Name & Type",
                @"", GH_ParamAccess.list, RequireOptionEnum.Required);
            // Unlike the beam table, there is no PARTS input. DISP_OPT instead passes Accumulative
            // in the value slot and TABLE\DISP_OPT as the trailing argument.
            data.AddParameter(MParameterInputType.Text, "STAGE_STEP", "Stage Step Name", "Stage Step Name",
                @"", GH_ParamAccess.list, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Text, "DISP_OPT", "Displacement Option", "Displacement Option",
                @"", GH_ParamAccess.item, RequireOptionEnum.Optional, @"Accumulative", @"TABLE\DISP_OPT");
            data.AddParameter(MParameterInputType.Data, "OPTION", "Option", "Option",
                @"", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.Output = new MParameter(MParameterInputType.Data, "ResultTableDisplacements",
                "Result Table Displacements",
                "Result Table Displacements", "Result Table Displacements");
        }
    }
}
