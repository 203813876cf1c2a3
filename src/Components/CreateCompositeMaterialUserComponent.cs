/*
 * Registers the inputs of a user-defined composite material as two sets of ratios, one for
 * concrete to concrete and one for steel to concrete. The Bool input CtoC selects between the
 * sets, since their conditions read CtoC=TRUE or CtoC=FALSE. In the CtoC=TRUE set, each key
 * carries a _v1 suffix and its path ends in the unsuffixed key under SECT_BEFORE. Their
 * steel-to-concrete counterparts use the bare key with the path "SECT_BEFORE\\", so both sets name
 * the same fields. The creep and shrinkage ratios add a second condition, USE_MULTI_ELAST=TRUE.
 * Every ratio input is an optional Number with a null default.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Newtonsoft.Json;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateCompositeMaterialUserComponent : MComponentBase3
    {
        /// <summary>
        /// Both exposure overrides return tertiary, so the tier does not depend on which one the
        /// base class reads.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.tertiary;
        public override GH_Exposure ExposureGen => GH_Exposure.tertiary;


        /// <summary>
        /// Grasshopper resolves saved components by ComponentGuid, so this value must stay fixed
        /// and distinct from every other component's GUID.
        /// </summary>
        public override Guid ComponentGuid => new Guid("436F6D70-6F73-6974-654D-617465726962");

        public CreateCompositeMaterialUserComponent()
            : base("Composite Material User", "Composite Material User", "Composite Material User", "Norbevia", "Properties")
        {
        }

        protected override Bitmap Icon => Resources.ico24_properties_compositematerialuser;

        protected override void InitializeData(MData data)
        {
            data.Name = "Composite Material User";

            // Each CtoC=TRUE input pairs with a CtoC=FALSE input further down: MATL_ELAST_v1 with
            // MATL_ELAST, MATL_DENS_v1 with MATL_DENS, and so on through the creep and shrinkage
            // ratios. Because the two condition values are opposite, at most one member of each
            // pair matches a given CtoC value.
            data.AddParameter(
                    MParameterInputType.Number,
                    "MATL_ELAST_v1",
                    "Modulus Ratio, concrete to concrete",
                    "Modulus Ratio, concrete to concrete",
                    "SECT_BEFORE\\MATL_ELAST",
                    GH_ParamAccess.item,
                    RequireOptionEnum.Optional,
                    null,
                    "",
                    "CtoC=TRUE",
                    null
                );
            
            data.AddParameter(
                    MParameterInputType.Number,
                    "MATL_DENS_v1",
                    "Density ratio, concrete to concrete",
                    "Density ratio, concrete to concrete",
                    "SECT_BEFORE\\MATL_DENS",
                    GH_ParamAccess.item,
                    RequireOptionEnum.Optional,
                    null,
                    "",
                    "CtoC=TRUE",
                    null
                );
            
            // Under CtoC=TRUE the two Poisson inputs are labelled girder and slab; under
            // CtoC=FALSE the same fields, MATL_POIS_S and MATL_POIS_C, are labelled steel and
            // concrete.
            data.AddParameter(
                    MParameterInputType.Number,
                    "MATL_POIS_S_v1",
                    "Poisson's Ratio of Girder",
                    "Poisson's Ratio of Girder",
                    "SECT_BEFORE\\MATL_POIS_S",
                    GH_ParamAccess.item,
                    RequireOptionEnum.Optional,
                    null,
                    "",
                    "CtoC=TRUE",
                    null
                );

            
            data.AddParameter(
                    MParameterInputType.Number,
                    "MATL_POIS_C_v1",
                    "Poisson's Ratio of Slab",
                    "Poisson's Ratio of Slab",
                    "SECT_BEFORE\\MATL_POIS_C",
                    GH_ParamAccess.item,
                    RequireOptionEnum.Optional,
                    null,
                    "",
                    "CtoC=TRUE",
                    null
                );

            
            data.AddParameter(
                    MParameterInputType.Number,
                    "MATL_THERMAL_v1",
                    "Ratio of Thermal expansion coefficient of Girder and Slab",
                    "Ration of Thermal expansion coefficient of Girder and Slab",
                    "SECT_BEFORE\\MATL_THERMAL",
                    GH_ParamAccess.item,
                    RequireOptionEnum.Optional,
                    null,
                    "",
                    "CtoC=TRUE",
                    null
                );

            // This condition holds two comma-separated clauses, CtoC=TRUE and
            // USE_MULTI_ELAST=TRUE, so the input is tied to both Bool inputs rather than to CtoC
            // alone.
            data.AddParameter(
                    MParameterInputType.Number,
                    "LONGTERM_ESEC_v1",
                    "Egd/Esb(Creep)",
                    "Egd/Esb(Creep)",
                    "SECT_BEFORE\\LONGTERM_ESEC",
                    GH_ParamAccess.item,
                    RequireOptionEnum.Optional,
                    null,
                    "",
                    "CtoC=TRUE, USE_MULTI_ELAST=TRUE",
                    null
                );

            data.AddParameter(
                    MParameterInputType.Number,
                    "SHRINK_ESEC_v1",
                    "Egd/Esb(Shrinkage)",
                    "Egd/Esb(Shrinkage)",
                    "SECT_BEFORE\\SHRINK_ESEC",
                    GH_ParamAccess.item,
                    RequireOptionEnum.Optional,
                    null,
                    "",
                    "CtoC=TRUE, USE_MULTI_ELAST=TRUE",
                    null
                );

            // From here on the keys drop the _v1 suffix, and the path stops at "SECT_BEFORE\\"
            // instead of ending in a field name.
            data.AddParameter(
                    MParameterInputType.Number,
                    "MATL_ELAST",
                    "Modulus Ratio, steel to concrete",
                    "Modulus Ratio, steel to concrete",
                    "SECT_BEFORE\\",
                    GH_ParamAccess.item,
                    RequireOptionEnum.Optional,
                    null,
                    "",
                    "CtoC=FALSE",
                    null
                );
            
            data.AddParameter(
                    MParameterInputType.Number,
                    "MATL_DENS",
                    "Density ratio, steel to concrete",
                    "Density ratio, steel to concrete",
                    "SECT_BEFORE\\",
                    GH_ParamAccess.item,
                    RequireOptionEnum.Optional,
                    null,
                    "",
                    "CtoC=FALSE",
                    null
                );
            
            data.AddParameter(
                    MParameterInputType.Number,
                    "MATL_POIS_S",
                    "Poisson's ratio of steel",
                    "Poisson's ratio of steel",
                    "SECT_BEFORE\\",
                    GH_ParamAccess.item,
                    RequireOptionEnum.Optional,
                    null,
                    "",
                    "CtoC=FALSE",
                    null
                );

            
            data.AddParameter(
                    MParameterInputType.Number,
                    "MATL_POIS_C",
                    "Poisson's ratio of concrete",
                    "Poisson's ratio of concrete",
                    "SECT_BEFORE\\",
                    GH_ParamAccess.item,
                    RequireOptionEnum.Optional,
                    null,
                    "",
                    "CtoC=FALSE",
                    null
                );

            
            // MATL_STIF_FACTOR has no _v1 twin and an empty condition string, so it is the only
            // ratio not tied to CtoC.
            data.AddParameter(
                    MParameterInputType.Number,
                    "MATL_STIF_FACTOR",
                    "Stiffness Reduction Factor of concrete",
                    "Stiffness Reduction Factor of concrete",
                    "SECT_BEFORE\\",
                    GH_ParamAccess.item,
                    RequireOptionEnum.Optional,
                    null,
                    "",
                    "",
                    null
                );

            data.AddParameter(
                    MParameterInputType.Number,
                    "MATL_THERMAL",
                    " Ratio of thermal expansion coefficient of steel and concrete",
                    " Ratio of thermal expansion coefficient of steel and concrete",
                    "SECT_BEFORE\\",
                    GH_ParamAccess.item,
                    RequireOptionEnum.Optional,
                    null,
                    "",
                    "CtoC=FALSE",
                    null
                );

            // CtoC is the input named by every CtoC= condition above and below. Unlike every other
            // input here it is DisplayOnly, has an empty path and defaults to false, which matches
            // the CtoC=FALSE set.
            data.AddParameter(MParameterInputType.Bool, "CtoC", "Concrete to Concrete", "Concrete to Concrete", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, false, "", "", null);

            // USE_MULTI_ELAST is Required with a default of false, and it is the second flag read
            // by the four creep and shrinkage conditions.
            data.AddParameter(
                    MParameterInputType.Bool,
                    "USE_MULTI_ELAST",
                    "Multiple modulus of Elasticity",
                    "Multiple modulus of Elasticity",
                    "SECT_BEFORE\\",
                    GH_ParamAccess.item,
                    RequireOptionEnum.Required,
                    false,
                    "",
                    "",
                    null
                );

            // LONGTERM_ESEC and SHRINK_ESEC are the steel-to-concrete twins of the _v1 creep and
            // shrinkage ratios. Their conditions are CtoC=FALSE together with
            // USE_MULTI_ELAST=TRUE.
            data.AddParameter(
                    MParameterInputType.Number,
                    "LONGTERM_ESEC",
                    "Es/Ec(Creep)",
                    "Es/Ec(Creep)",
                    "SECT_BEFORE\\",
                    GH_ParamAccess.item,
                    RequireOptionEnum.Optional,
                    null,
                    "",
                    "CtoC=FALSE, USE_MULTI_ELAST=TRUE",
                    null
                );

            data.AddParameter(
                    MParameterInputType.Number,
                    "SHRINK_ESEC",
                    "Es/Ec(Shrinkage)",
                    "Es/Ec(Shrinkage)",
                    "SECT_BEFORE\\",
                    GH_ParamAccess.item,
                    RequireOptionEnum.Optional,
                    null,
                    "",
                    "CtoC=FALSE,USE_MULTI_ELAST=TRUE",
                    null
                );



            // The output is a single Data item named CompositeMaterialUser, with the same null
            // tail as the outputs of the other components in this set.
            data.Output = new MParameter(
                        MParameterInputType.Data,
                        "CompositeMaterialUser",
                        "Composite Material User",
                        "Composite Material User",
                        "Composite Material User",
                        GH_ParamAccess.item,
                        RequireOptionEnum.Required,
                        null,
                        null,
                        null,
                        null
                    );
        }
    }
}
