/*
 * Declares a Grasshopper component that bundles one load combination entry (an analysis type, a
 * load case name and a factor) into a Data output under the Results category. ANAL and LCNAME are
 * registered as Required and FACTOR as Optional. None of the three has a path prefix in the fifth
 * argument, and no APIKEY is set.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateItemofLoadCombinationsGeneralComponent : MComponentBase3
    {
        // Override properties
        public override GH_Exposure ExposureCivil => GH_Exposure.primary;
        public override GH_Exposure ExposureGen => GH_Exposure.primary;
        /// <summary>
        /// Grasshopper matches saved definitions to this component by ComponentGuid, so the literal
        /// must stay unchanged.
        /// </summary>
        public override Guid ComponentGuid => new Guid("4974656D-6F66-4C6F-6164-436F6D62696E");

        public CreateItemofLoadCombinationsGeneralComponent() : base(
            "Item of Load Combinations", 
            "Item of Load Combinations", 
            "Item of Load Combinations", 
            "Norbevia", 
            "Results")
        {
        }

        protected override Bitmap Icon => Resources.ico24_results_combination_loadcombination;

        protected override void InitializeData(MData data)
        {
            // FACTOR passes 1 where the other two pass null. ANAL alone gets the extra
            // LCOM-GEN\ANAL argument, in the position where the table components pass their TABLE\
            // strings.
            data.Name = "Item of Load Combinations";

            // Analysis Type
            data.AddParameter(
                MParameterInputType.Text, 
                "ANAL", 
                "Analysis Type", 
                "Analysis Type", 
                "", 
                GH_ParamAccess.item, 
                RequireOptionEnum.Required,
                null, 
                @"LCOM-GEN\ANAL");

            // Load case name
            data.AddParameter(
                MParameterInputType.Text, 
                "LCNAME", 
                "Load Case Name", 
                "Load Case Name", 
                "", 
                GH_ParamAccess.item, 
                RequireOptionEnum.Required,
                null);

            // Factor
            data.AddParameter(
                MParameterInputType.Number, 
                "FACTOR", 
                "Factor", 
                "Factor", 
                "", 
                GH_ParamAccess.item, 
                RequireOptionEnum.Optional, 
                1);

            data.Output = new MParameter(
                MParameterInputType.Data, 
                "ItemofLoadCombinationsGeneral", 
                "Item of Load Combinations", 
                "Item of Load Combinations", 
                "Item of Load Combinations");
        }
    }
}
