/*
 * Declares a component that describes one part of a composite section for construction-stage
 * analysis. It covers the part's material, the stage at which it becomes composite, its age and
 * notional-size data, and a set of section-property values. Unlike the other components here,
 * InitializeData sets no APIKEY. Only MTYPE is required and every other input has a default, so a
 * part can be built from a material type alone.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using System;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreatePartInformationofCompositeSectionforCSComponent : MComponentBase3
    {
        /// <summary>
        /// Tertiary exposure places the component in a later section of its toolbar panel than the
        /// primary-exposure components.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.tertiary;

        public override GH_Exposure ExposureGen => GH_Exposure.tertiary;

        public override Guid ComponentGuid => new Guid("50617274-496E-666F-726D-6174696F6E6F");

        public CreatePartInformationofCompositeSectionforCSComponent() : base("Part Information of Composite Section for C.S", "Part Information of Composite Section for C.S", "Part Information of Composite Section for C.S", "Norbevia", "Construction Stage") { }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.ico24_load_constructionstagedata_compositesectionforcs; }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "Part Information of Composite Section for C.S";
            // MTYPE takes its choices from the list at CSCS\\MTYPE, and its null default leaves
            // the user to supply a value.
            data.AddParameter(MParameterInputType.Text, "MTYPE", "Material Type", "Material Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "CSCS\\MTYPE");
            // The condition "MTYPE=MATL" ties the material ID input to the case where MTYPE is
            // MATL.
            data.AddParameter(MParameterInputType.Text, "MAT", "Material ID", "Material ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "MTYPE=MATL");
            // CSTAGE defaults to the text "Active Stage" rather than to a named stage.
            data.AddParameter(MParameterInputType.Text, "CSTAGE", "Composite Stage", "Composite Stage", "", GH_ParamAccess.item, RequireOptionEnum.Optional, "Active Stage");
            data.AddParameter(MParameterInputType.Number, "AGE", "Material Age", "Material Age", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            // The three notional-size inputs, PARTINFO_H, PARTINFO_VS and PARTINFO_M, all default
            // to 0.
            data.AddParameter(MParameterInputType.Number, "PARTINFO_H", "Notional Size of Member", "Notional Size of Member", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "PARTINFO_VS", "Volumn-surface ratio, v/s", "Volumn-surface ratio, v/s", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "PARTINFO_M", "Module of an exposed surface, M", "Module of an exposed surface, M", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            // Each section-property input from AREA through WAREA defaults to 1, so an unset
            // property enters the output as 1 rather than 0.
            data.AddParameter(MParameterInputType.Number, "AREA", "Area", "Area", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 1);
            data.AddParameter(MParameterInputType.Number, "ASY", "Effective Shear Area, y-axis", "Effective Shear Area, y-axis", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 1);
            data.AddParameter(MParameterInputType.Number, "ASZ", "Effective Shear Area, z-axis", "Effective Shear Area, z-axis", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 1);
            data.AddParameter(MParameterInputType.Number, "IXX", "Torsional Resistance", "Torsional Resistance", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 1);
            data.AddParameter(MParameterInputType.Number, "IYY", "Moment of Inertia, y-axis", "Moment of Inertia, y-axis", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 1);
            data.AddParameter(MParameterInputType.Number, "IZZ", "Moment of Inertia, z-axis", "Moment of Inertia, z-axis", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 1);
            data.AddParameter(MParameterInputType.Number, "IW", "Warping Constant", "Warping Constant", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 1);
            data.AddParameter(MParameterInputType.Number, "WAREA", "Weight", "Weight", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 1);
            data.Output = new MParameter(MParameterInputType.Data, "PartInformationofCompositeSectionforCS", "Part Information of Composite Section for C.S", "Part Information of Composite Section for C.S", "Part Information of Composite Section for C.S", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
