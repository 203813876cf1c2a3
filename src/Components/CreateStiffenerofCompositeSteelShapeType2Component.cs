/*
 * Declares a Grasshopper component, hidden under ExposureGen, that combines a list of stiffener
 * shapes and an optional list of positions into one Data record under
 * SECT_BEFORE\\SECT_I\\SODSTIFF. InitializeData sets up the two list inputs. AddUserParameter then
 * reads the lists back and records their sizes as two integer parameters: TOSTIFNOS for SHAPE and
 * DECKSTIFFNO for SUB.
 */
using GrasshopperNorbeviaLink.Base;
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateStiffenerofCompositeSteelShapeType2Component : MComponentBase3
    {
        protected override void AddUserParameter(MData data)
        {
            // A null list adds no count parameter at all rather than a zero, so the record can
            // lack TOSTIFNOS or DECKSTIFFNO.
            List<MData> shapes = data.GetValue("SHAPE") as List<MData>;
            if (shapes != null)
            {
                data.AddParameter(new MParameter(MParameterInputType.Int, "TOSTIFNOS", "", "",
                    "SECT_BEFORE\\SECT_I\\SODSTIFF\\", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = shapes.Count });
            }

            // Example: three shapes and no SUB list give TOSTIFNOS = 3 and no DECKSTIFFNO; an
            // empty SUB list still gives DECKSTIFFNO = 0.
            List<MData> subs = data.GetValue("SUB") as List<MData>;
            if (subs != null)
            {
                data.AddParameter(new MParameter(MParameterInputType.Int, "DECKSTIFFNO", "", "",
                   "SECT_BEFORE\\SECT_I\\SODSTIFF\\", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = subs.Count });
            }
            
        }
        public override GH_Exposure ExposureCivil => GH_Exposure.senary;
        public override GH_Exposure ExposureGen => GH_Exposure.hidden;

        public override Guid ComponentGuid => new Guid("53746966-6665-6E65-726F-66436F6D706F");

        public CreateStiffenerofCompositeSteelShapeType2Component()
          : base("Stiffener of Composite Steel Shape(Type2)", "Stiffener of Composite Steel Shape(Type2)", "Stiffener of Composite Steel Shape(Type2)", "Norbevia", "Properties")
        {
            
        }


        protected override Bitmap Icon => Properties.Resources.ico24_properties_stiffenerofcompositesteelshapet2;

        protected override void InitializeData(MData data)
        {
            data.Name = "Stiffener of Composite Steel Shape(Type2)";
            // Only the number of entries is derived from these lists; unlike the Type1 stiffener
            // component, no item name is matched to a shape index.
            data.AddParameter(MParameterInputType.Data, "SHAPE", "Stiffener Shapes",
                "Stiffener Shapes", "SECT_BEFORE\\SECT_I\\SODSTIFF\\",
                GH_ParamAccess.list, RequireOptionEnum.Required);

            // Optional, so DECKSTIFFNO is present only when this input yields a list.
            data.AddParameter(MParameterInputType.Data, "SUB", "Stiffener Positions",
                "Stiffener Positions", "SECT_BEFORE\\SECT_I\\SODSTIFF\\",
                GH_ParamAccess.list, RequireOptionEnum.Optional);

            data.Output = new MParameter(MParameterInputType.Data, "StiffenerofCompositeSteelShapeType2", "Stiffener of Composite Steel Shape(Type2)",
                   "Stiffener of Composite Steel Shape(Type2)", "Stiffener of Composite Steel Shape(Type2)", GH_ParamAccess.item, RequireOptionEnum.Required);
           
        }
       
    }
}
