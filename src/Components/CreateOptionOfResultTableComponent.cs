/*
 * Declares a Grasshopper component that gathers display options for a result table into one Data
 * output: four unit texts and two number-style settings. The unit inputs carry the UNIT\ prefix,
 * while FORMAT and PLACE carry STYLES\. All six inputs are Optional and pass null in the value
 * slot. No APIKEY is set; the result table components take a Data value through their OPTION
 * input.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateOptionOfResultTableComponent : MComponentBase3
    {
        // Override properties
        public override GH_Exposure ExposureCivil => GH_Exposure.secondary;
        public override GH_Exposure ExposureGen => GH_Exposure.secondary;
        /// <summary>
        /// Grasshopper identifies this component in saved definitions by ComponentGuid, so the
        /// literal must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("4F707469-6F6E-4F66-5265-73756C745461");

        public CreateOptionOfResultTableComponent() : base(
            "Option Of Result Table", 
            "Option Of Result Table", 
            "Option Of Result Table", 
            "Norbevia", 
            "Results")
        {
        }

        /// <summary>
        /// Shares the reaction table bitmap with the Reaction and Elems of Result Table components.
        /// </summary>
        protected override Bitmap Icon => Resources.ico24_results_tables_reaction;

        protected override void InitializeData(MData data)
        {
            // FORMAT is the only input given the extra TABLE\FORMAT argument, the same position
            // where the table components pass TABLE\TABLE_TYPE_* and TABLE\DISP_OPT. PLACE is the
            // only integer input; the other five are text.
            data.Name = "Option Of Result Table";

            // Force unit
            data.AddParameter(
                MParameterInputType.Text, 
                "FORCE", 
                "Force", 
                "Force", 
                @"UNIT\",
                GH_ParamAccess.item, 
                RequireOptionEnum.Optional, 
                null);

            // Length unit
            data.AddParameter(
                MParameterInputType.Text, 
                "DIST", 
                "Length", 
                "Length", 
                @"UNIT\",
                GH_ParamAccess.item, 
                RequireOptionEnum.Optional, 
                null);

            // Heat unit
            data.AddParameter(
                MParameterInputType.Text, 
                "HEAT", 
                "Heat", 
                "Heat", 
                @"UNIT\",
                GH_ParamAccess.item, 
                RequireOptionEnum.Optional, 
                null);

            // Temperature unit
            data.AddParameter(
                MParameterInputType.Text, 
                "TEMP", 
                "Temperature", 
                "Temperature", 
                @"UNIT\",
                GH_ParamAccess.item, 
                RequireOptionEnum.Optional, 
                null);

            // Number format
            data.AddParameter(
                MParameterInputType.Text, 
                "FORMAT", 
                "Number format", 
                "Number format", 
                @"STYLES\", 
                GH_ParamAccess.item, 
                RequireOptionEnum.Optional, 
                null, 
                @"TABLE\FORMAT");

            // Digit place
            data.AddParameter(
                MParameterInputType.Int, 
                "PLACE", 
                "Digit place", 
                "Digit place", 
                @"STYLES\", 
                GH_ParamAccess.item, 
                RequireOptionEnum.Optional, 
                null);

            // The output is Data-typed, matching the MParameterInputType.Data used for the OPTION
            // input on the result table components.
            data.Output = new MParameter(
                MParameterInputType.Data, 
                "OptionOfResultTable", 
                "Option Of Result Table", 
                "Option Of Result Table", 
                "Option Of Result Table");
        }
    }
}
