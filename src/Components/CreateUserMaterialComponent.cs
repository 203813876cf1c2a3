/*
 * Declares one Grasshopper component that describes a user material under the key MATL, ending in
 * a single Data output. Its inputs are an ID, design type, name and material type, then elastic,
 * shear, Poisson and thermal values, two densities and an extra option. Most numeric inputs share
 * the path prefix PARAM\\0\\, and the X, Y and Z variants are generated in loops of three. The
 * single-value inputs carry the condition P_TYPE=2 and the per-direction ones carry P_TYPE=3,
 * while P_TYPE itself defaults to 1.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateUserMaterialComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.primary;

        /// <summary>
        /// Unlike the span components, this one is primary under both exposure properties.
        /// </summary>
        public override GH_Exposure ExposureGen => GH_Exposure.primary;

        public override Guid ComponentGuid => new Guid("55736572-4D61-7465-7269-616C00000000");

        public CreateUserMaterialComponent() : base("User Material", "User Material", "User Material", "Norbevia", "Properties") { }

        protected override Bitmap Icon => Resources.ico24_properties_material_materialproperties;

        protected override void InitializeData(MData data)
        {
            data.Name = "User Material";
            data.APIKEY = "MATL";

            data.AddParameter(MParameterInputType.Int, "KEY", "Material ID", "Material ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);
            // TYPE and P_TYPE are marked Required yet carry defaults: the text USER and the
            // integer 1.
            data.AddParameter(MParameterInputType.Text, "TYPE", "Type of Design", "Type of Design", "", GH_ParamAccess.item, RequireOptionEnum.Required, "USER", "MATL\\TYPE", "", null);
            data.AddParameter(MParameterInputType.Text, "NAME", "Name", "Name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            data.AddParameter(MParameterInputType.Int, "P_TYPE", "Type of Material", "Type of Material", "PARAM\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, 1, "MATL\\P_TYPE_USER", "", null);
            data.AddParameter(MParameterInputType.Number, "ELAST", "Modulus of Elasticity", "Modulus of Elasticity", "PARAM\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "P_TYPE=2", null);
            // Each pass builds a key, labels and path from index i, so the two arrays must stay
            // aligned by position. For i = 1 the key is ELAST_MY, both labels end in Y, and the
            // path is PARAM\\0\\ELAST_M\\1. The three passes give MX, MY and MZ.
            for (int i = 0; i < 3; i++)
            {
                data.AddParameter(MParameterInputType.Number, "ELAST_" + new string[] { "MX", "MY", "MZ" }[i], "Modulus of Elasticity " + new string[] { "X", "Y", "Z" }[i], "Modulus of Elasticity " + new string[] { "X", "Y", "Z" }[i], "PARAM\\0\\ELAST_M\\" + i, GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "P_TYPE=3", null);
            }
            for (int i = 0; i < 3; i++)
            {
                data.AddParameter(MParameterInputType.Number, "SHEAR_" + new string[] { "MX", "MY", "MZ" }[i], "Shear Modulus " + new string[] { "X", "Y", "Z" }[i], "Shear Modulus " + new string[] { "X", "Y", "Z" }[i], "PARAM\\0\\SHEAR_M\\" + i, GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "P_TYPE=3", null);
            }
            // The Poisson, thermal and density inputs are Optional with default 0. The elasticity
            // and shear moduli, by contrast, are Required with no default.
            data.AddParameter(MParameterInputType.Number, "POISN", "Poisson’s Ratio", "Poisson’s Ratio", "PARAM\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "P_TYPE=2", null);
            for (int i = 0; i < 3; i++)
            {
                data.AddParameter(MParameterInputType.Number, "POISN_" + new string[] { "MX", "MY", "MZ" }[i], "Poisson’s Ratio " + new string[] { "X", "Y", "Z" }[i], "Poisson’s Ratio " + new string[] { "X", "Y", "Z" }[i], "PARAM\\0\\POISN_M\\" + i, GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "P_TYPE=3", null);
            }
            data.AddParameter(MParameterInputType.Number, "THERMAL", "Thermal Coefficient", "Thermal Coefficient", "PARAM\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "P_TYPE=2", null);
            for (int i = 0; i < 3; i++)
            {
                data.AddParameter(MParameterInputType.Number, "THERMAL_" + new string[] { "MX", "MY", "MZ" }[i], "Thermal Coefficient " + new string[] { "X", "Y", "Z" }[i], "Thermal Coefficient " + new string[] { "X", "Y", "Z" }[i], "PARAM\\0\\THERMAL_M\\" + i, GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "P_TYPE=3", null);
            }
            // DEN and MASS have an empty condition string, unlike the single-value and
            // per-direction groups above.
            data.AddParameter(MParameterInputType.Number, "DEN", "Weight of Density", "Weight of Density", "PARAM\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);
            data.AddParameter(MParameterInputType.Number, "MASS", "Mass Density", "Mass Density", "PARAM\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);
            // OPTION is a Data input with no path prefix and no default.
            data.AddParameter(MParameterInputType.Data, "OPTION", "Additional Option", "Additional Option", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);

            data.Output = new MParameter(MParameterInputType.Data, "UserMaterial", "User Material", "User Material", "User Material", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null);
        }
    }
}
