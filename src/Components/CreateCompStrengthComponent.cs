/*
 * Registers the inputs of a compressive-strength record under the API key "TDME". The record has
 * an optional integer KEY, a required NAME, a TYPE fixed to "CODE", the code name and strength,
 * and then code-specific values. Several inputs carry a condition string of the form CODENAME=...,
 * which names the CODENAME input and lists code names separated by |. Which of these inputs apply
 * therefore depends on the chosen code. Three inputs also carry a backslash path under
 * TimeDependent\Comp.Strength that ends in their own key.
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
    public class CreateCompStrengthComponent : MComponentBase3
    {
        /// <summary>
        /// Both exposure overrides return secondary, so the tier is the same whichever one the base
        /// class reads.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.secondary;
        public override GH_Exposure ExposureGen => GH_Exposure.secondary;

        public override Guid ComponentGuid => new Guid("436F6D70-5374-7265-6E67-746800000000");

        public CreateCompStrengthComponent()
            : base("Comp.Strength", "Comp.Strength", "Comp.Strength", "Norbevia", "Properties")
        {
        }

        protected override Bitmap Icon => Resources.ico24_properties_tdm_compstrength;

        protected override void InitializeData(MData data)
        {
            data.Name = "Comp.Strength";
            
            // An APIKEY is set here and in the concrete material component ("MATL"), but not in
            // the offset or composite components of this set.
            data.APIKEY = "TDME";
            
            // KEY is optional with a null default, unlike NAME just below, which is required.
            data.AddParameter(
                MParameterInputType.Int,
                "KEY",
                "Comp. Strength ID",
                "Comp. Strength ID",
                "",
                GH_ParamAccess.item,
                RequireOptionEnum.Optional,
                null,
                "",
                "",
                null
            );

            data.AddParameter(
                MParameterInputType.Text,
                "NAME",
                "Material Name",
                "Material Name",
                "",
                GH_ParamAccess.item,
                RequireOptionEnum.Required,
                null,
                "",
                "",
                null
            );

            
            // TYPE is Fixed with the default "CODE", and its label embeds that same value in
            // escaped quotes.
            data.AddParameter(
                MParameterInputType.Text,
                "TYPE",
                "Code : \"CODE\"",
                "Code : \"CODE\"",
                "",
                GH_ParamAccess.item,
                RequireOptionEnum.Fixed,
                "CODE",
                "",
                "",
                null
            );
            
            
            // The ninth argument ends in this input's own key, CODENAME; iCTYPE and nAGGRE follow
            // the same TimeDependent\Comp.Strength\<key> pattern.
            data.AddParameter(
                MParameterInputType.Text,
                "CODENAME",
                "Code Name",
                "Code Name",
                "",
                GH_ParamAccess.item,
                RequireOptionEnum.Required,
                null,
                "TimeDependent\\Comp.Strength\\CODENAME",
                "",
                null
            );

            
            data.AddParameter(
                MParameterInputType.Number,
                "STRENGTH",
                "Compression Strength",
                "Compression Strength",
                "",
                GH_ParamAccess.item,
                RequireOptionEnum.Required,
                null,
                "",
                "",
                null
            );

            
            // iCTYPE's condition lists five CODENAME values; DENSITY below lists only KDS-2016,
            // which is one of those five.
            data.AddParameter(
                MParameterInputType.Int,
                "iCTYPE",
                "Cement Type",
                "Cement Type",
                "",
                GH_ParamAccess.item,
                RequireOptionEnum.Required,
                null,
                "TimeDependent\\Comp.Strength\\iCTYPE",
                "CODENAME=KDS-2016|KCI-USD12|CEB-FIP(2010)|CEB-FIP(1990)|EUROPEAN",
                null
            );

            data.AddParameter(MParameterInputType.Number, "DENSITY", "Density", "Density", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "CODENAME=KDS-2016", null);
            // A and B list "Korean Standard" and "ACI", values that appear in no other condition
            // here, so they share no listed code with DENSITY, iCTYPE or nAGGRE.
            data.AddParameter(MParameterInputType.Number, "A", "Factor A", "Factor A", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "CODENAME=Korean Standard|ACI", null);
            data.AddParameter(MParameterInputType.Number, "B", "Factor B", "Factor B", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "CODENAME=Korean Standard|ACI", null);
            // nAGGRE is the only conditional input here with a non-null default (0), and its
            // condition names CEB-FIP(2010), which is also listed for iCTYPE.
            data.AddParameter(MParameterInputType.Int, "nAGGRE", "AggreType", "AggreType", "", GH_ParamAccess.item, RequireOptionEnum.Required, 0, "TimeDependent\\Comp.Strength\\nAGGRE", "CODENAME=CEB-FIP(2010)", null);


            data.Output = new MParameter(
                MParameterInputType.Data,
                "CompStrength",
                "Comp.Strength",
                "Comp.Strength",
                "Comp.Strength",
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
