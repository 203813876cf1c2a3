/*
 * Declares a Grasshopper component that builds one combined material record from a steel group and
 * a concrete group of inputs. InitializeData is the only logic of its own: it names the record,
 * sets APIKEY to "MATL", registers the inputs in display order and sets a single Data output, and
 * everything else is inherited from MComponentBase3. Steel inputs sit under the path "PARAM\\0\\"
 * and concrete inputs under "PARAM\\1\\", so the index in each path tells which half of the record
 * a value belongs to.
 */
using System;
using System.Drawing;
using GrasshopperNorbeviaLink.Base;
using Grasshopper.Kernel;
using Grasshopper.GUI.Canvas;


namespace GrasshopperNorbeviaLink.Components
{
    public class CreateSRCMaterialComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.primary;
        public override GH_Exposure ExposureGen => GH_Exposure.primary;

        /// <summary>
        /// Grasshopper identifies the component in saved definitions by this GUID, so it must stay
        /// unchanged and distinct from every other component's.
        /// </summary>
        public override Guid ComponentGuid => new Guid("5352434D-6174-6572-6961-6C0000000000");

        public CreateSRCMaterialComponent()
          : base("SRC Material", "SRC Material", "SRC Material", "Norbevia", "Properties")
        {
            
        }


        protected override Bitmap Icon => Properties.Resources.ico24_properties_material_materialproperties;

        protected override void InitializeData(MData data)
        {
            data.Name = "SRC Material";
            // The steel material component sets the same "MATL" key, so at the top level the two
            // records differ in the Fixed TYPE value: "SRC" here and "STEEL" there.
            data.APIKEY = "MATL";
            data.AddParameter(
               MParameterInputType.Int, "KEY", "Material ID", "Material ID", "",
               GH_ParamAccess.item, RequireOptionEnum.Optional
               );
            data.AddParameter(
                MParameterInputType.Text, "TYPE", "Type of Design", "Type of Design", "",
                GH_ParamAccess.item, RequireOptionEnum.Fixed,
                "SRC"
             );
            data.AddParameter(
                MParameterInputType.Text, "NAME", "Name", "Name", "",
                GH_ParamAccess.item, RequireOptionEnum.Required
             );


                data.AddParameter(
                   MParameterInputType.Int, "P_TYPE", "Steel Type of Material", "Steel Type of Material", "PARAM\\0\\",
                   GH_ParamAccess.item, RequireOptionEnum.Fixed, 1
                   );

            // The trailing "STANDARD=JTG3362-18(S)" string names the STANDARD key declared below,
            // so renaming that key or changing that standard value means editing this string too.
            data.AddParameter(MParameterInputType.Bool,
                "bELAST", "Steel User Define Es", "Steel User Define Es", "PARAM\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "STANDARD=JTG3362-18(S)");

            data.AddParameter(
                MParameterInputType.Text, "STANDARD", "Steel Standard name", "Steel Standard name", "PARAM\\0\\",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "Material\\STEEL_DB"
            );

            data.AddParameter(
               MParameterInputType.Text, "CODE", "Steel Code name", "Steel Code name", "PARAM\\0\\",
                GH_ParamAccess.item, RequireOptionEnum.Optional
            );

            data.AddParameter(
               MParameterInputType.Text, "DB", "Steel DB name", "Steel DB name", "PARAM\\0\\",
                GH_ParamAccess.item, RequireOptionEnum.Optional, null, "Material\\SteelMaterialDB"
            );

            // Concrete entries put a _CONC suffix on their keys, but their paths end with the
            // plain steel-style names (P_TYPE, STANDARD, CODE, DB) under index 1. Both halves of
            // the record therefore use the same field names while the component keys stay
            // distinct.
            data.AddParameter(
              MParameterInputType.Int, "P_TYPE_CONC", "Conc. Type of Material", "Conc. Type of Material", "PARAM\\1\\P_TYPE",
              GH_ParamAccess.item, RequireOptionEnum.Fixed, 1
            );

            

            data.AddParameter(
                MParameterInputType.Text, "STANDARD_CONC", "Conc. Standard name", "Conc. Standard name", "PARAM\\1\\STANDARD",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "Material\\CONC_DB"
            );

            data.AddParameter(
               MParameterInputType.Text, "CODE_CONC", "Conc. Code name", "Conc. Code name", "PARAM\\1\\CODE",
                GH_ParamAccess.item, RequireOptionEnum.Optional
            );

            data.AddParameter(
               MParameterInputType.Text, "DB_CONC", "Conc. DB name", "Conc. DB name", "PARAM\\1\\DB",
                GH_ParamAccess.item, RequireOptionEnum.Optional, null, "Material\\SRCConcreteMaterialDB"
            );

            data.AddParameter(
                MParameterInputType.Data, "OPTION", "Additional Option", "Additional Option", "",
                GH_ParamAccess.item, RequireOptionEnum.Optional
            );

            // Declared last although it belongs to the steel group: its path "PARAM\\0\\" places
            // it beside the other steel values, and its "bELAST=TRUE" string refers to the bELAST
            // flag by key, so the two must be renamed together.
            data.AddParameter(
                MParameterInputType.Number, "ELAST", "Modulus of Elasticity", "Steel Modulus of Elasticity", "PARAM\\0\\",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "bELAST=TRUE"
            );
            
            // The single Data output carries the whole assembled record, with both halves in one
            // item.
            data.Output = new MParameter(MParameterInputType.Data, "SRCMaterial", "SRC Material",
                   "SRC Material", "SRC Material", GH_ParamAccess.item, RequireOptionEnum.Required);
           

        }
       
    }
}
