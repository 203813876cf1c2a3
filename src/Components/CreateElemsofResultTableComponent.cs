/*
 * Declares a Grasshopper component that collects an element selection (an integer id list, a range
 * text and a structure group name) and emits it as one Data output. Each input carries the
 * NODE_ELEMS\ prefix. That is the same key the result table components in this document use for
 * their Data-typed NODE_ELEMS input. No APIKEY is set here, unlike those table components, which
 * set POST/TABLE.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateElemsofResultTableComponent : MComponentBase3
    {
        // Override properties
        public override GH_Exposure ExposureCivil => GH_Exposure.senary;
        public override GH_Exposure ExposureGen => GH_Exposure.senary;
        /// <summary>
        /// Grasshopper uses ComponentGuid to match components in saved definitions, so changing
        /// this literal detaches copies already placed; each get builds an equal Guid from the same
        /// string.
        /// </summary>
        public override Guid ComponentGuid => new Guid("456C656D-736F-6652-6573-756C74546162");

        public CreateElemsofResultTableComponent() : base(
            "Elems of Result Table ", 
            "Elems of Result Table ", 
            "Elems of Result Table ", 
            "Norbevia", 
            "Results")
        {
        }

        /// <summary>
        /// Reuses the reaction table bitmap, the same one the Reaction and Option Of Result Table
        /// components return.
        /// </summary>
        protected override Bitmap Icon => Resources.ico24_results_tables_reaction;

        protected override void InitializeData(MData data)
        {
            data.Name = "Elems of Result Table ";

            // Elements list
            data.AddParameter(
                MParameterInputType.Int, 
                "KEYS", 
                "Elem Ids", 
                "Elem Ids", 
                @"NODE_ELEMS\",
                GH_ParamAccess.list, 
                RequireOptionEnum.Optional, 
                null);

            // Range (A to B)
            data.AddParameter(
                MParameterInputType.Text, 
                "TO", 
                "To(A to B)", 
                "To(A to B)", 
                @"NODE_ELEMS\",
                GH_ParamAccess.item, 
                RequireOptionEnum.Optional, 
                null);

            // Structure Group
            data.AddParameter(
                MParameterInputType.Text, 
                "STRUCTURE_GROUP_NAME", 
                "Structure Group", 
                "Structure Group", 
                @"NODE_ELEMS\", 
                GH_ParamAccess.item, 
                RequireOptionEnum.Optional,
                null);

            data.Output = new MParameter(
                MParameterInputType.Data, 
                "ElemsofResultTable", 
                "Elems of Result Table ", 
                "Elems of Result Table ", 
                "Elems of Result Table ");
        }
    }
}
