/*
 * Declares a Grasshopper component that builds a steel material record: InitializeData names it,
 * sets APIKEY to "MATL", registers the inputs and sets one Data output. It mirrors the steel half
 * of the SRC material component, using the same keys, the same "PARAM\\0\\" path and the same
 * "MATL" key. Here TYPE is fixed to "STEEL" and there is no concrete group. Because the keys
 * match, each steel input here has a counterpart in that component.
 */
using System;
using System.Drawing;
using GrasshopperNorbeviaLink.Base;
using Grasshopper.Kernel;
using Grasshopper.GUI.Canvas;


namespace GrasshopperNorbeviaLink.Components
{
    public class CreateSteelMaterialComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.primary;
        public override GH_Exposure ExposureGen => GH_Exposure.primary;

        /// <summary>
        /// Grasshopper identifies the component in saved definitions by this GUID, so it must never
        /// be changed or reused.
        /// </summary>
        public override Guid ComponentGuid => new Guid("53746565-6C4D-6174-6572-69616C000000");

        public CreateSteelMaterialComponent()
          : base("Steel Material", "Steel Material", "Steel Material", "Norbevia", "Properties")
        {
            
        }


        protected override Bitmap Icon => Properties.Resources.ico24_properties_material_materialproperties;

        protected override void InitializeData(MData data)
        {
            data.Name = "Steel Material";
            data.APIKEY = "MATL";
            data.AddParameter(
               MParameterInputType.Int, "KEY", "Material ID", "Material ID", "",
               GH_ParamAccess.item, RequireOptionEnum.Optional
               );
            data.AddParameter(
                MParameterInputType.Text, "TYPE", "Type of Design", "Type of Design", "",
                GH_ParamAccess.item, RequireOptionEnum.Fixed,
                "STEEL"
             );
            data.AddParameter(
                MParameterInputType.Text, "NAME", "Name", "Name", "",
                GH_ParamAccess.item, RequireOptionEnum.Required
             );

            // Fixed at 1, the same value the SRC material uses for both its steel and concrete
            // type entries.
            data.AddParameter(
               MParameterInputType.Int, "P_TYPE", "Type of Material", "Type of Material", "PARAM\\0\\",
               GH_ParamAccess.item, RequireOptionEnum.Fixed, 1
            );


            // The trailing "STANDARD=JTG3362-18(S)" string refers to the STANDARD key declared
            // below, so that key and this string change together.
            data.AddParameter(MParameterInputType.Bool,
                "bELAST", "User Define Es", "User Define Es", "PARAM\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "STANDARD=JTG3362-18(S)");

            // Placed directly after the flag it refers to, whereas the SRC component declares it
            // last. The "bELAST=TRUE" string names the flag by key, so renaming bELAST requires
            // editing this string.
            data.AddParameter(
                MParameterInputType.Number, "ELAST", "Modulus of Elasticity", "Modulus of Elasticity", "PARAM\\0\\",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "bELAST=TRUE"
            );

            data.AddParameter(
                MParameterInputType.Text, "STANDARD", "Standard name", "Standard name", "PARAM\\0\\",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "Material\\STEEL_DB"
            );

            data.AddParameter(
               MParameterInputType.Text, "CODE", "Code name", "Code name", "PARAM\\0\\",
                GH_ParamAccess.item, RequireOptionEnum.Optional
            );

            // Carries the same "Material\\SteelMaterialDB" string as the SRC component's steel DB
            // entry.
            data.AddParameter(
               MParameterInputType.Text, "DB", "DB name", "DB name", "PARAM\\0\\",
                GH_ParamAccess.item, RequireOptionEnum.Optional, null, "Material\\SteelMaterialDB"
            );

            data.AddParameter(
                MParameterInputType.Data, "OPTION", "Additional Option", "Additional Option", "",
                GH_ParamAccess.item, RequireOptionEnum.Optional
            );

            // The record leaves through this one Data output.
            data.Output = new MParameter(MParameterInputType.Data, "SteelMaterial", "Steel Material",
                   "Steel Material", "Steel Material", GH_ParamAccess.item, RequireOptionEnum.Required);
           

        }
       
    }
}
