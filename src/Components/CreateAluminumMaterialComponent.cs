/*
 * Declares the inputs and the single data output of a Grasshopper component for an aluminum
 * material entry. InitializeData sets them all on the MData it is given, tagged with the API key
 * "MATL".
 */
using Grasshopper.Kernel;
using Rhino.Geometry;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateAluminumMaterialComponent : Base.MComponentBase3
    {
        /// <summary>
        /// Kept off the palette under ExposureCivil and shown in the primary group under
        /// ExposureGen.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.hidden;

        public override GH_Exposure ExposureGen => GH_Exposure.primary;

        /// <summary>
        /// Grasshopper identifies the component by this GUID in saved definitions, so changing it
        /// orphans existing instances.
        /// </summary>
        public override Guid ComponentGuid => new Guid("436F6E63-7265-6174-654D-617465726963"); //{436F6E63-7265-6174-654D-617465726963}


        public CreateAluminumMaterialComponent() : base("Aluminum Material", "Aluminum Material", "Aluminum Material", "Norbevia", "Properties")
        {
        }

        protected override Bitmap Icon => Properties.Resources.ico24_properties_material_materialproperties;

        protected override void InitializeData(MData data)
        {
            data.Name = "Aluminum Material";
            data.APIKEY = "MATL";
            // KEY is optional, so a material can be created without an explicit ID.
            data.AddParameter(MParameterInputType.Int, "KEY", "Material ID", "Material ID", "", GH_ParamAccess.item,
                RequireOptionEnum.Optional);

            // TYPE and P_TYPE are Fixed, so the user cannot change the values "ALUMINUM" and 1
            // supplied here.
            data.AddParameter(MParameterInputType.Text, "TYPE", "Type of Design", "Type of Design", "",
                GH_ParamAccess.item, RequireOptionEnum.Fixed, "ALUMINUM");

            data.AddParameter(MParameterInputType.Text, "NAME", "Name", "Name",
                "", GH_ParamAccess.item, RequireOptionEnum.Required);

            data.AddParameter(MParameterInputType.Int, "P_TYPE", "Type of Material", "Type of Material",
                "PARAM\\0\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1);


            // STANDARD, DB and CODE share the "PARAM\0\" path prefix and each names a
            // "Material\..." source string for its choices.
            data.AddParameter(MParameterInputType.Text, "STANDARD", "Standard name", "Standard name",
                "PARAM\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "Material\\ALUMINUM_DB");

            data.AddParameter(MParameterInputType.Text, "DB", "DB name", "DB name",
                "PARAM\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "Material\\AluminumMaterialDB");
            // CODE also carries the condition string "STANDARD=AA(A)" as its last argument.
            data.AddParameter(MParameterInputType.Text, "CODE", "Code name", "Code name", "PARAM\\0\\",
                GH_ParamAccess.item, RequireOptionEnum.Required, null,
                "Material\\AluminumProduct", "STANDARD=AA(A)");

            data.AddParameter(MParameterInputType.Data, "OPTION", "Additional Option", "Additional Option", "",
                GH_ParamAccess.item, RequireOptionEnum.Optional);
            // A single data output carries the assembled material.
            data.Output = new MParameter(MParameterInputType.Data, "AluminumMaterial", "Aluminum Material", "Aluminum Material", "Aluminum Material", GH_ParamAccess.item, RequireOptionEnum.Required);

        }
    }
}
