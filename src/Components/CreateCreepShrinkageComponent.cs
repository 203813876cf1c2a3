/*
 * Declares a Grasshopper component that builds a single creep and shrinkage record. InitializeData
 * fills the supplied MData with a name, the API key TDMT, a long run of inputs and one Data
 * output. The required CODE text input picks a design code family. Most later inputs carry a
 * condition string that names the CODE values, and sometimes a second key, that they belong to.
 * Families reuse the same short field names (STR, HU, AGE, MSIZE, CTYPE) under separate parameter
 * keys, so each family keeps its own input while sharing the field name.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using System;

namespace GrasshopperNorbeviaLink.Components {
    public class CreateCreepShrinkageComponent : MComponentBase3 {
        /// <summary>
        /// Both overrides return secondary, so the Civil and Gen variants put this component at the
        /// same exposure level.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.secondary;
        public override GH_Exposure ExposureGen => GH_Exposure.secondary;
        /// <summary>
        /// The Guid must stay fixed, because Grasshopper uses it to find components when a saved
        /// definition is reopened; changing it would leave existing files unable to load this
        /// component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("43726565-7053-6872-696E-6B6167650000");
        protected override System.Drawing.Bitmap Icon => GrasshopperNorbeviaLink.Properties.Resources.ico24_properties_tdm_creepshrinkage;
        public CreateCreepShrinkageComponent() : base("Creep/Shrinkage", "Creep/Shrinkage", "Creep/Shrinkage", "Norbevia", "Properties") { }
        /// <summary>
        /// Parameters are appended in the order written here, and Output is set last, after every
        /// input has been added.
        /// </summary>
        protected override void InitializeData(MData data) {
            data.Name = "Creep/Shrinkage";
            data.APIKEY = "TDMT";
            // KEY is optional with a null default and no condition. NAME and CODE are required and
            // also have empty conditions, so these three apply whatever code is chosen.
            data.AddParameter(MParameterInputType.Int, "KEY", "Creep&Shrinkage ID", "Creep&Shrinkage ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);
            data.AddParameter(MParameterInputType.Text, "NAME", "Material Name", "Material Name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // CODE gives a list path instead of a condition; later condition strings test its
            // value. For example, with CODE set to ACI, the entries whose condition lists ACI are
            // STR_US, HU_US, VOL_US, AGE_US, CFACTA, CFACTB, CMETHOD, TYPE_ACI and the six
            // TYPE_ACI-dependent inputs.
            data.AddParameter(MParameterInputType.Text, "CODE", "Code Name", "Code Name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "TimeDependent\\CreepShrinkage\\CODE", "", null);
            // The same condition string, with KDS_2016, KSI_USD12, KSCE_2010 and KS separated by
            // |, is repeated on each input of this family, so adding a code to the family means
            // editing every copy.
            data.AddParameter(MParameterInputType.Number, "STR_KOREA", "Compression Strength", "Compression Strength", "STR", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "CODE=KDS_2016|KSI_USD12|KSCE_2010|KS", null);
            data.AddParameter(MParameterInputType.Number, "HU_KOREA", "Relative Humidity", "Relative Humidity", "HU", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "CODE=KDS_2016|KSI_USD12|KSCE_2010|KS", null);
            data.AddParameter(MParameterInputType.Number, "AGE_KOREA", "Concrete Age", "Concrete Age", "AGE", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "CODE=KDS_2016|KSI_USD12|KSCE_2010|KS", null);
            data.AddParameter(MParameterInputType.Number, "MSIZE_KOREA", "Member Size", "Member Size", "MSIZE", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "CODE=KDS_2016|KSI_USD12|KSCE_2010|KS", null);
            // Unlike the required Number inputs around it, the cement type is optional, defaults
            // to RS and draws its choices from a list path.
            data.AddParameter(MParameterInputType.Text, "CTYPE_KOREA", "Cement Type", "Cement Type", "CTYPE", GH_ParamAccess.item, RequireOptionEnum.Optional, "RS", "TimeDependent\\CreepShrinkage\\CTYPE_KOREA", "CODE=KDS_2016|KSI_USD12|KSCE_2010|KS", null);
            // DENSITY_KOREA has a narrower condition than the rest of its family: it names only
            // KDS_2016.
            data.AddParameter(MParameterInputType.Number, "DENSITY_KOREA", "Weight Density", "Weight Density", "DENSITY", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "CODE=KDS_2016", null);
            data.AddParameter(MParameterInputType.Number, "STR_CEB", "Compression Strength", "Compression Strength", "STR", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "CODE=CEB_FIP_2010|CEB|CEB_FIP_1978|EUROPEAN", null);
            data.AddParameter(MParameterInputType.Number, "HU_CEB", "Relative Humidity", "Relative Humidity", "HU", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "CODE=CEB_FIP_2010|CEB|CEB_FIP_1978|EUROPEAN", null);
            data.AddParameter(MParameterInputType.Number, "AGE_CEB", "Concrete Age", "Concrete Age", "AGE", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "CODE=CEB_FIP_2010|CEB|CEB_FIP_1978|EUROPEAN", null);
            data.AddParameter(MParameterInputType.Number, "MSIZE_CEB", "Member Size", "Member Size", "MSIZE", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "CODE=CEB_FIP_2010|CEB|CEB_FIP_1978|EUROPEAN", null);
            // Cement type is split into four parameters, one for each code in this family, each
            // with its own list path. All four share the CTYPE field name, but the European one
            // defaults to Class S where the others default to RS.
            data.AddParameter(MParameterInputType.Text, "CTYPE_CEB_2010", "Cement Type", "Cement Type", "CTYPE", GH_ParamAccess.item, RequireOptionEnum.Optional, "RS", "TimeDependent\\CreepShrinkage\\CTYPE_CEB_FIP_2010", "CODE=CEB_FIP_2010", null);
            data.AddParameter(MParameterInputType.Text, "CTYPE_CEB", "Cement Type", "Cement Type", "CTYPE", GH_ParamAccess.item, RequireOptionEnum.Optional, "RS", "TimeDependent\\CreepShrinkage\\CTYPE_CEB", "CODE=CEB", null);
            data.AddParameter(MParameterInputType.Text, "CTYPE_CEB_1978", "Cement Type", "Cement Type", "CTYPE", GH_ParamAccess.item, RequireOptionEnum.Optional, "RS", "TimeDependent\\CreepShrinkage\\CTYPE_CEB_FIP_1978", "CODE=CEB_FIP_1978", null);
            data.AddParameter(MParameterInputType.Text, "CTYPE_EURO", "Cement Type", "Cement Type", "CTYPE", GH_ParamAccess.item, RequireOptionEnum.Optional, "Class S", "TimeDependent\\CreepShrinkage\\CTYPE_EUROPEAN", "CODE=EUROPEAN", null);
            // TYPEOFAFFR_CEB and TCODE_EURO are Int inputs that default to 0, and each is tied to
            // a single code.
            data.AddParameter(MParameterInputType.Int, "TYPEOFAFFR_CEB", "Type of Aggregate", "Type of Aggregate", "TYPEOFAFFR", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "TimeDependent\\CreepShrinkage\\TypeOfAggr", "CODE=CEB_FIP_2010", null);
            data.AddParameter(MParameterInputType.Int, "TCODE_EURO", "Type of Code", "Type of Code", "TCODE", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "TimeDependent\\CreepShrinkage\\TCODE_EURO", "CODE=EUROPEAN", null);
            // This condition names two keys joined by a comma, CODE=EUROPEAN and TCODE_EURO=1.
            // With TCODE_EURO left at its default of 0, the second term is not met.
            data.AddParameter(MParameterInputType.Bool, "bSILICA_EURO", "SilicaFume", "SilicaFume", "bSILICA", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "CODE=EUROPEAN,TCODE_EURO=1", null);
            // STR_US, HU_US and VOL_US list four codes, but AGE_US lists only AASHTO and ACI, so
            // PCA and COMBINED get no age input.
            data.AddParameter(MParameterInputType.Number, "STR_US", "Compression Strength", "Compression Strength", "STR", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "CODE=AASHTO|ACI|PCA|COMBINED", null);
            data.AddParameter(MParameterInputType.Number, "HU_US", "Relative Humidity", "Relative Humidity", "HU", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "CODE=AASHTO|ACI|PCA|COMBINED", null);
            data.AddParameter(MParameterInputType.Number, "VOL_US", "Volume Surface Ratio", "Volume Surface Ratio", "VOL", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "CODE=AASHTO|ACI|PCA|COMBINED", null);
            data.AddParameter(MParameterInputType.Number, "AGE_US", "Concrete Age", "Concrete Age", "AGE", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "CODE=AASHTO|ACI", null);
            // bEXPOSE_US is limited to AASHTO and defaults to false.
            data.AddParameter(MParameterInputType.Bool, "bEXPOSE_US", "Expose to drying before 5 days of curing", "Expose to drying before 5 days of curing", "bEXPOSE", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "CODE=AASHTO", null);
            data.AddParameter(MParameterInputType.Number, "CFACTA", "Concrete Factor A", "Concrete Factor A", "CFACTA", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "CODE=ACI", null);
            data.AddParameter(MParameterInputType.Number, "CFACTB", "Concrete Factor B", "Concrete Factor B", "CFACTB", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "CODE=ACI", null);
            data.AddParameter(MParameterInputType.Text, "CMETHOD", "Curing Method", "Curing Method", "CMETHOD", GH_ParamAccess.item, RequireOptionEnum.Optional, "MOIST", "TimeDependent\\CreepShrinkage\\CMETHOD", "CODE=ACI", null);
            // TYPE_ACI defaults to CODE, and the next six inputs test its value. SLUMP, FAPERCENT,
            // AIRCONTENT and CEMCONTENT list TYPE_ACI=CODE, while CREEPCOEFF and SHRINKSTRAIN list
            // TYPE_ACI=USER. All six are optional with null defaults.
            data.AddParameter(MParameterInputType.Text, "TYPE_ACI", "Code or User", "Code or User", "TYPE_ACI", GH_ParamAccess.item, RequireOptionEnum.Optional, "CODE", "TimeDependent\\CreepShrinkage\\TYPE_ACI", "CODE=ACI", null);
            data.AddParameter(MParameterInputType.Number, "SLUMP", "Slump", "Slump", "SLUMP", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "CODE=ACI,TYPE_ACI=CODE", null);
            data.AddParameter(MParameterInputType.Number, "FAPERCENT", "FineAgg Percent", "FineAgg Percent", "FAPERCENT", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "CODE=ACI,TYPE_ACI=CODE", null);
            data.AddParameter(MParameterInputType.Number, "AIRCONTENT", "Air Content", "Air Content", "AIRCONTENT", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "CODE=ACI,TYPE_ACI=CODE", null);
            data.AddParameter(MParameterInputType.Number, "CEMCONTENT", "Cement Content", "Cement Content", "CEMCONTENT", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "CODE=ACI,TYPE_ACI=CODE", null);
            data.AddParameter(MParameterInputType.Number, "CREEPCOEFF", "Creep Coeff", "Creep Coeff", "CREEPCOEFF", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "CODE=ACI,TYPE_ACI=USER", null);
            data.AddParameter(MParameterInputType.Number, "SHRINKSTRAIN", "Shrink Strain", "Shrink Strain", "SHRINKSTRAIN", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "CODE=ACI,TYPE_ACI=USER", null);
            // UCS, RR and MOD are required for both PCA and COMBINED. USS is required only for
            // PCA, while COMBINED instead takes US together with the text selectors VSR1, LAF, VSR
            // and PST.
            data.AddParameter(MParameterInputType.Number, "UCS", "Ultimate Creep Strain", "Ultimate Creep Strain", "UCS", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "CODE=PCA|COMBINED", null);
            data.AddParameter(MParameterInputType.Number, "RR", "Reinforcement Ratio", "Reinforcement Ratio", "RR", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "CODE=PCA|COMBINED", null);
            data.AddParameter(MParameterInputType.Number, "MOD", "Modulus of Elasticity", "Modulus of Elasticity", "MOD", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "CODE=PCA|COMBINED", null);
            data.AddParameter(MParameterInputType.Number, "USS", "Ultimate Shrinkage Strain", "Ultimate Shrinkage Strain", "USS", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "CODE=PCA", null);
            // VSR1 and VSR default to ACI, and LAF and PST default to MOIST; each reads its
            // choices from its own list path.
            data.AddParameter(MParameterInputType.Text, "VSR1", "Creep Volume Surface Ratio", "Creep Volume Surface Ratio", "VSR1", GH_ParamAccess.item, RequireOptionEnum.Optional, "ACI", "TimeDependent\\CreepShrinkage\\VSR1", "CODE=COMBINED", null);
            data.AddParameter(MParameterInputType.Text, "LAF", "Loading Aged Factor", "Loading Aged Factor", "LAF", GH_ParamAccess.item, RequireOptionEnum.Optional, "MOIST", "TimeDependent\\CreepShrinkage\\LAF", "CODE=COMBINED", null);
            data.AddParameter(MParameterInputType.Number, "US", "Shrinkage", "Shrinkage", "US", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "CODE=COMBINED", null);
            data.AddParameter(MParameterInputType.Text, "VSR", "Shrink Volume Surface Ratio", "Shrink Volume Surface Ratio", "VSR", GH_ParamAccess.item, RequireOptionEnum.Optional, "ACI", "TimeDependent\\CreepShrinkage\\VSR", "CODE=COMBINED", null);
            data.AddParameter(MParameterInputType.Text, "PST", "Shrink Progress of Shrinkage", "Shrink Progress of Shrinkage", "PST", GH_ParamAccess.item, RequireOptionEnum.Optional, "MOIST", "TimeDependent\\CreepShrinkage\\PST", "CODE=COMBINED", null);
            // bRCE applies only to COMBINED and defaults to false.
            data.AddParameter(MParameterInputType.Bool, "bRCE", "Reinforced Concrete Effect", "Reinforced Concrete Effect", "bRCE", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "CODE=COMBINED", null);
            // The single output is a required Data parameter labelled Creep/Shrinkage; every
            // argument after the require option is null.
            data.Output = new MParameter(MParameterInputType.Data, "CreepShrinkage", "Creep/Shrinkage", "Creep/Shrinkage", "Creep/Shrinkage", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null);
        }
    }
}
