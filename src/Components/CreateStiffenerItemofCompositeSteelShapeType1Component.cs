/*
 * Declares a Grasshopper component that bundles one stiffener item into a Data output: a required
 * spacing, a shape name and a required flag. All three paths are empty. Its SHAPE_NAME key is the
 * one CreateStiffenerofCompositeSteelShapeType1Component reads from each item in its side lists
 * and looks up among the stiffener shapes' NAME values.
 */
using GrasshopperNorbeviaLink.Base;
using Grasshopper.Kernel;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateStiffenerItemofCompositeSteelShapeType1Component : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.senary;
        public override GH_Exposure ExposureGen => GH_Exposure.senary;

        public override Guid ComponentGuid => new Guid("53746966-6665-6E65-7249-74656D6F6644");

        public CreateStiffenerItemofCompositeSteelShapeType1Component()
          : base("Stiffener Item of Composite Steel Shape(Type1)", "Stiffener Item of Composite Steel Shape(Type1)", "Stiffener Item of Composite Steel Shape(Type1)", "Norbevia", "Properties")
        {
            
        }


        protected override Bitmap Icon => Properties.Resources.ico24_properties_stiffeneritemofcompositesteelshapet1;

        protected override void InitializeData(MData data)
        {
            data.Name = "Stiffener Item of Composite Steel Shape(Type1)";
            data.AddParameter(MParameterInputType.Number, "SPACING", "Stiffener Spacing",
                "Stiffener Spacing", "",
                GH_ParamAccess.item, RequireOptionEnum.Required);

            // Registered as DisplayOnly here, whereas the Type2 item marks SHAPE_NAME Required.
            // When the Type1 stiffener component matches an item's SHAPE_NAME against the shape
            // names, it throws "Invalid Stiffener Name" if there is no match.
            data.AddParameter(MParameterInputType.Text, "SHAPE_NAME", "Stiffener Shape Name",
                 "Stiffener Shape Name", "",
                GH_ParamAccess.item, RequireOptionEnum.DisplayOnly);

            data.AddParameter(MParameterInputType.Bool, "USE_CALC", "Considering for the section property calculations",
                "Considering for the section property calculations", "",
                GH_ParamAccess.item, RequireOptionEnum.Required);


            // One Data item per stiffener; the stiffener component takes a list of these per side.
            data.Output = new MParameter(MParameterInputType.Data, "StiffenerItemofCompositeSteelShapeType1", "Stiffener Item of Composite Steel Shape(Type1)",
                   "Stiffener Item of Composite Steel Shape(Type1)", "Stiffener Item of Composite Steel Shape(Type1)", GH_ParamAccess.item, RequireOptionEnum.Required);
           
        }
       
    }
}
