/*
 * Declares a Grasshopper component, hidden under ExposureGen, that bundles one stiffener item of
 * the second type into a Data output. It has the Type1 item's three inputs, with SHAPE_NAME
 * Required rather than DisplayOnly, plus an integer STIF_POS. Every input has an empty path,
 * unlike the stiffener components, which place their values under SECT_BEFORE\\SECT_I.
 */
using GrasshopperNorbeviaLink.Base;
using Grasshopper.Kernel;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateStiffenerItemofCompositeSteelShapeType2Component : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.senary;
        public override GH_Exposure ExposureGen => GH_Exposure.hidden;

        /// <summary>
        /// Differs from the Type1 item's GUID in one digit; each component still needs its own
        /// GUID, because Grasshopper matches saved components by it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("53746966-6665-6E65-7249-74656D6F6643");

        public CreateStiffenerItemofCompositeSteelShapeType2Component()
          : base("Stiffener Item of Composite Steel Shape(Type2)", "Stiffener Item of Composite Steel Shape(Type2)", "Stiffener Item of Composite Steel Shape(Type2)", "Norbevia", "Properties")
        {
            
        }


        protected override Bitmap Icon => Properties.Resources.ico24_properties_stiffeneritemofcompositesteelshapet2;

        protected override void InitializeData(MData data)
        {
            data.Name = "Stiffener Item of Composite Steel Shape(Type2)";
            data.AddParameter(MParameterInputType.Number, "SPACING", "Stiffener Spacing",
                "Stiffener Spacing", "",
                GH_ParamAccess.item, RequireOptionEnum.Required);

            data.AddParameter(MParameterInputType.Text, "SHAPE_NAME", "Stiffener Shape Name",
                 "Stiffener Shape Name", "",
                GH_ParamAccess.item, RequireOptionEnum.Required);

            data.AddParameter(MParameterInputType.Bool, "USE_CALC", "Considering for the section property calculations",
                "Considering for the section property calculations", "",
                GH_ParamAccess.item, RequireOptionEnum.Required);

            // STIF_POS is an integer and carries a trailing "SECT\\STIF_POS" string, in the same
            // slot where the Type1 stiffener component passes "SECT\\POSITION_STIFFENER" and
            // "SECT\\REFERENCE_OF_D".
            data.AddParameter(MParameterInputType.Int, "STIF_POS", "Stiffener Postions",
                "Stiffener Postions", "", 
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "SECT\\STIF_POS");

            // The Type2 stiffener component only counts the entries of its lists and does not read
            // fields such as STIF_POS from them.
            data.Output = new MParameter(MParameterInputType.Data, "StiffenerItemofCompositeSteelShapeType2", "Stiffener Item of Composite Steel Shape(Type2)",
                   "Stiffener Item of Composite Steel Shape(Type2)", "Stiffener Item of Composite Steel Shape(Type2)", GH_ParamAccess.item, RequireOptionEnum.Required);
           
        }
       
    }
}
