/*
 * Declares a Grasshopper component that combines a list of stiffener shapes with up to four side
 * lists of stiffener items into one Data record. InitializeData registers the position, reference,
 * shape and side inputs, and AddUserParameter then reads those values back from data and adds
 * derived parameters that are not inputs. It writes STIFF_CNT, the item counts of the left, right,
 * bottom and top lists. For each item it also writes an integer SHAPE: the position of the item's
 * SHAPE_NAME among the shapes' NAME values. Items therefore refer to shapes by name on input and
 * by index in the record.
 */
using GrasshopperNorbeviaLink.Base;
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateStiffenerofCompositeSteelShapeType1Component : MComponentBase3
    {
        protected override void AddUserParameter(MData data)
        {
            // Builds the name table: k[i] is the NAME of the i-th shape in input order, and that i
            // is what each item naming it gets as SHAPE.
            List<MData> shapes = data.GetValue("STIFF_SHAPE") as List<MData>;
            List<string> k = new List<string>();
            foreach (MData shape in shapes)
            {
                string s = shape.GetValue("NAME") as string;
                k.Add(s);
            }

            List<MData> left = data.GetValue("STIFF_LEFT") as List<MData>;
            List<MData> right = data.GetValue("STIFF_RIGHT") as List<MData>;
            List<MData> bot = data.GetValue("STIFF_BOT") as List<MData>;
            List<MData> top = data.GetValue("STIFF_TOP") as List<MData>;
            // A missing side list counts as 0, so the count list always has exactly four entries.
            int cntl = 0;
            int cntri = 0;
            int cntb = 0;
            int cntt = 0;
            if(left!=null)
            {
                cntl = left.Count;
            }   
             if(right!=null)
            {
                cntri = right.Count;
            }
             if(bot!=null)
            {
                cntb = bot.Count;
            }
             if(top!= null)
            {
                cntt = top.Count;
            }
            // Example: two left items, no right list, one bottom item and no top list give [2, 0,
            // 1, 0]. The order is left, right, bottom, top, which is not the order the side inputs
            // are declared in (top before bottom).
            data.AddParameter(new MParameter(MParameterInputType.Int, "STIFF_CNT", "", "",
                    "SECT_BEFORE\\SECT_I\\STIFFENER\\", GH_ParamAccess.list, RequireOptionEnum.Required) { Value = new List<int>() {cntl,cntri,cntb,cntt } });
           

            // Each side is numbered from 0 on its own.
            AddShapeNumber(data, left, k, "STIFF_LEFT");
            AddShapeNumber(data, right, k, "STIFF_RIGHT");
            AddShapeNumber(data, bot, k, "STIFF_BOT");
            AddShapeNumber(data, top, k, "STIFF_TOP");


        }

        
        /// <summary>
        /// Adds one SHAPE parameter per item at STIFFENER\\{key}\\{i}\\SHAPE, and adds nothing when
        /// the list is null. Example: with shapes named "A" and "B" and left items naming "B" then
        /// "A", this writes STIFF_LEFT\\0\\SHAPE = 1 and STIFF_LEFT\\1\\SHAPE = 0.
        /// </summary>
        private void AddShapeNumber(MData data, List<MData> items, List<string> list, string key)
        {
            if (items == null) return;

            int i = 0;
            foreach (MData item in items)
            {
                string name = item.GetValue("SHAPE_NAME") as string;
                // IndexOf returns the first match, so if two shapes share a name, every item
                // naming it points at the earlier shape.
                int index = list.IndexOf(name);
                // A name missing from the shape list ends the call with a plain Exception, and
                // SHAPE parameters already added for earlier items or sides stay on data.
                if (index < 0) throw new Exception("Invalid Stiffener Name");
                data.AddParameter(new MParameter(MParameterInputType.Int, "SHAPE", "", "",
                    $"SECT_BEFORE\\SECT_I\\STIFFENER\\{key}\\{i}\\SHAPE", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = index  });

                i++;
            }
        }
        public override GH_Exposure ExposureCivil => GH_Exposure.senary;
        public override GH_Exposure ExposureGen => GH_Exposure.senary;

        public override Guid ComponentGuid => new Guid("53746966-6665-6E65-726F-66436F6D7070");

        public CreateStiffenerofCompositeSteelShapeType1Component()
          : base("Stiffener of Composite Steel Shape(Type1)", "Stiffener of Composite Steel Shape(Type1)", "Stiffener of Composite Steel Shape(Type1)", "Norbevia", "Properties")
        {
            
        }


        protected override Bitmap Icon => Properties.Resources.ico24_properties_stiffenerofcompositesteelshapet1;

        protected override void InitializeData(MData data)
        {
			
            data.Name = "Stiffener of Composite Steel Shape(Type1)";
            data.AddParameter(MParameterInputType.Int, "POSITION", "Position of Stiffener",
                "Position of Stiffener", "SECT_BEFORE\\SECT_I\\STIFFENER\\",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "SECT\\POSITION_STIFFENER");

            data.AddParameter(MParameterInputType.Int, "REFERENCE_OF_D", "Reference of d",
                "Reference of d", "SECT_BEFORE\\SECT_I\\STIFFENER\\",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "SECT\\REFERENCE_OF_D");

            // STIFF_SHAPE is the only required list, and AddUserParameter enumerates it without a
            // null check. The four side lists are optional and each may be absent.
            data.AddParameter(MParameterInputType.Data, "STIFF_SHAPE", "Stiffener Shapes",
            "Stiffener Shapes", "SECT_BEFORE\\SECT_I\\STIFFENER\\",
            GH_ParamAccess.list, RequireOptionEnum.Required);

            data.AddParameter(MParameterInputType.Data, "STIFF_LEFT", "Stiffener Item Left",
               "Stiffener Item Left", "SECT_BEFORE\\SECT_I\\STIFFENER\\",
               GH_ParamAccess.list, RequireOptionEnum.Optional);

            data.AddParameter(MParameterInputType.Data, "STIFF_RIGHT", "Stiffener Item Right",
               "Stiffener Item Right", "SECT_BEFORE\\SECT_I\\STIFFENER\\",
               GH_ParamAccess.list, RequireOptionEnum.Optional);

            data.AddParameter(MParameterInputType.Data, "STIFF_TOP", "Stiffener Item Top",
             "Stiffener Item Top", "SECT_BEFORE\\SECT_I\\STIFFENER\\",
             GH_ParamAccess.list, RequireOptionEnum.Optional);

            data.AddParameter(MParameterInputType.Data, "STIFF_BOT", "Stiffener Item Bottom",
             "Stiffener Item Bottom", "SECT_BEFORE\\SECT_I\\STIFFENER\\",
             GH_ParamAccess.list, RequireOptionEnum.Optional);
            

            // The output record holds the inputs together with the STIFF_CNT and SHAPE parameters
            // that AddUserParameter derives.
            data.Output = new MParameter(MParameterInputType.Data, "StiffenerofCompositeSteelShapeType1", "Stiffener of Composite Steel Shape(Type1)",
                   "Stiffener of Composite Steel Shape(Type1)", "Stiffener of Composite Steel Shape(Type1)", GH_ParamAccess.item, RequireOptionEnum.Required);
           
        }
       
    }
}
