using System;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateRSFunctionsComponent : MComponentBase3
    {
        // Override the AddUserParameter method to dynamically add parameters based on input
        protected override void AddUserParameter(MData data)
        {
            // Get the SPEC_CODE value
            var specCode = data.GetValue("SPEC_CODE");

            // Check if SPEC_CODE is OTHERCODE
            if (specCode is string specCodeStr && specCodeStr.Equals("OTHERCODE", StringComparison.OrdinalIgnoreCase))
            {
                // For OTHERCODE, each valid period/value line becomes a numbered pair of
                // parameters at aFUNC\n\PERIOD and aFUNC\n\VALUE.
                AddOtherCodeParameters(data);
            }
            // Check if SPEC_CODE is EURO2004
            else if (specCode is string euroCode && euroCode.Equals("EURO2004", StringComparison.OrdinalIgnoreCase))
            {
                // Get the NATIONALANNEX value
                var nationalAnnex = data.GetValue("NATIONALANNEX") as string;

                // A missing or empty annex adds nothing. Annex values other than the three matched
                // below also add nothing, which leaves soil factor and corner periods to user
                // input.
                if (string.IsNullOrEmpty(nationalAnnex)) return;

                // Annex names are compared case-insensitively, so "singapore" and "Singapore"
                // select the same table.
                if (nationalAnnex.Equals("Recommended", StringComparison.OrdinalIgnoreCase))
                {
                    AddEuroCodeRecommendedParameters(data);
                }
                else if (nationalAnnex.Equals("Singapore", StringComparison.OrdinalIgnoreCase))
                {
                    AddEuroCodeSingaporeParameters(data);
                }
                else if (nationalAnnex.Equals("Malaysia", StringComparison.OrdinalIgnoreCase))
                {
                    AddEuroCodeMalaysiaParameters(data);
                }
            }

            // TAIWAN(2022): fill the items at index 0 and 1 of an array with default values
            // when only the items at index 2 and 3 are set.
            if (specCode is string taiSpecForArray && taiSpecForArray.Equals("TAIWAN(2022)", StringComparison.OrdinalIgnoreCase))
            {
                // This check is separate from the if/else chain above and runs only for
                // TAIWAN(2022). The matching is case-insensitive.
                CompactTaiwanArrayIndices(data);
            }
        }

        // Method to add parameters for OTHERCODE SPEC_CODE
        private void AddOtherCodeParameters(MData data)
        {
            // aFUNC must be a list of strings. A null value, or a value of any other type, ends up
            // as null here.
            var aFUNC = data.GetValue("aFUNC") as List<string>;
            // This branch throws on missing data, while the Eurocode branches just return. An
            // empty list passes this check and adds no parameters.
            if (aFUNC == null) throw new Exception("Invalid Fuction Data");

            // index keeps counting across all list items. Keys therefore stay sequential even when
            // the lines are spread over several items. For example, the items "0.1,0.5\n0.2 0.8"
            // and "1.0\t0.3" produce aFUNC\0, aFUNC\1 and aFUNC\2.
            int index = 0;

            // A single item may hold many lines. Blank lines are dropped because of
            // RemoveEmptyEntries.
            foreach (var value in aFUNC)
            {
                // Split by multiple delimiters including newline, carriage return
                var pairs = value.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)
                    .Select(x => x.Trim()).ToList();

                // A line is accepted only when it splits into exactly two numbers. Header text, a
                // single number, or three values such as "0.1, 0.5, 0.7" are skipped silently.
                // Repeated delimiters such as ", " count as one separator. double.TryParse uses
                // the invariant culture, so the decimal separator is a period on every machine.
                foreach (var pair in pairs)
                {
                    // Split by comma, tab, or space
                    var pairValues = pair.Split(",\t ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)
                        .Select(x => x.Trim()).ToList();

                    // Process valid value pairs (period and spectral acceleration)
                    if (pairValues.Count == 2 &&
                        double.TryParse(pairValues[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var periodValue) &&
                        double.TryParse(pairValues[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var funcValue))
                    {
                        // Add period parameter
                        data.AddParameter(new MParameter(MParameterInputType.Number, "PERIOD" + index.ToString(), "", "",
                            $@"aFUNC\{index}\PERIOD", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null)
                        { Value = periodValue });

                        // Add value parameter
                        data.AddParameter(new MParameter(MParameterInputType.Number, "PERIOD" + index.ToString(), "", "",
                            $@"aFUNC\{index}\VALUE", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null)
                        { Value = funcValue });

                        // index advances only for accepted lines, so skipped lines leave no gaps
                        // in the numbering.
                        index++;
                    }
                }
            }
        }

        // Method to add parameters for EURO2004 SPEC_CODE with NATIONALANNEX=Recommended
        private void AddEuroCodeRecommendedParameters(MData data)
        {
            // Get PARATYPE
            var paraType = data.GetValue("PARATYPE") as string;
            // Ground type and spectrum type are read before the checks, but each is only used
            // after its own null/empty test.
            var grouType = data.GetValue("GROUTYPE") as string;
            var specTypeEu = data.GetValue("SPECTYPE_EU") as string;

            // If no parameter type was chosen, nothing is filled in.
            if (string.IsNullOrEmpty(paraType)) return;

            // If PARATYPE is USER, don't add values - let user input manually
            if (paraType.Equals("USER", StringComparison.OrdinalIgnoreCase)) return;

            // If PARATYPE is TYPE_1 or TYPE_2, check if GROUTYPE is defined
            if (!paraType.Equals("TYPE_1", StringComparison.OrdinalIgnoreCase) &&
                !paraType.Equals("TYPE_2", StringComparison.OrdinalIgnoreCase)) return;

            // Ground type and spectrum type must both be present before any table lookup. The
            // spectrum type decides between the vertical constants and the type tables.
            if (string.IsNullOrEmpty(grouType) || string.IsNullOrEmpty(specTypeEu)) return;

            // For ground types S1 and S2, let user input manually
            if (grouType.Equals("S1", StringComparison.OrdinalIgnoreCase) ||
                grouType.Equals("S2", StringComparison.OrdinalIgnoreCase)) return;

            // Get soil parameters based on SPECTYPE_EU, PARATYPE, and GROUTYPE
            var (soilFactor, tb, tc, td) = GetEuroCodeRecommendedValues(specTypeEu, paraType, grouType);

            // The values are written to VAL\SOILFACTOR, VAL\TB, VAL\TC and VAL\TD. These are the
            // same keys that the user-entered SOILFACTOR, TB, TC and TD inputs use when PARATYPE
            // is USER.
            SetSoilParameters(data, soilFactor, tb, tc, td);
        }

        // Method to get EURO2004 Recommended soil parameters
        private (double soilFactor, double tb, double tc, double td) GetEuroCodeRecommendedValues(
            string specTypeEu, string paraType, string grouType)
        {
            // Special case: VER_ELA or VER_DGN always return the same value regardless of GROUTYPE
            if (specTypeEu.Equals("VER_ELA", StringComparison.OrdinalIgnoreCase) ||
                specTypeEu.Equals("VER_DGN", StringComparison.OrdinalIgnoreCase))
            {
                // Both vertical spectrum types use one fixed set, whatever the ground type or
                // parameter type. The tuple order is always (soil factor, Tb, Tc, Td), here S =
                // 1.0, Tb = 0.05, Tc = 0.15, Td = 1.0.
                return (1.0, 0.05, 0.15, 1.0);
            }

            // For other SPECTYPE_EU values with TYPE_1
            if (paraType.Equals("TYPE_1", StringComparison.OrdinalIgnoreCase))
            {
                // Ground types are upper-cased, so "c" matches row C. An unrecognised ground type
                // falls back to the row for A.
                return grouType.ToUpperInvariant() switch
                {
                    "A" => (1.0, 0.15, 0.4, 2.0),
                    "B" => (1.2, 0.15, 0.5, 2.0),
                    "C" => (1.15, 0.2, 0.6, 2.0),
                    "D" => (1.35, 0.2, 0.8, 2.0),
                    "E" => (1.4, 0.15, 0.5, 2.0),
                    _ => (1.0, 0.15, 0.4, 2.0)
                };
            }

            // For other SPECTYPE_EU values with TYPE_2
            if (paraType.Equals("TYPE_2", StringComparison.OrdinalIgnoreCase))
            {
                // Same lookup rule as for TYPE_1. An unknown ground type gives the A row (1.0,
                // 0.05, 0.25, 1.2).
                return grouType.ToUpperInvariant() switch
                {
                    "A" => (1.0, 0.05, 0.25, 1.2),
                    "B" => (1.35, 0.05, 0.25, 1.2),
                    "C" => (1.5, 0.1, 0.25, 1.2),
                    "D" => (1.8, 0.1, 0.3, 1.2),
                    "E" => (1.6, 0.05, 0.25, 1.2),
                    _ => (1.0, 0.05, 0.25, 1.2)
                };
            }

            // Default values
            return (1.0, 0.15, 0.4, 2.0);
        }

        // Method to add parameters for EURO2004 SPEC_CODE with NATIONALANNEX=Singapore
        private void AddEuroCodeSingaporeParameters(MData data)
        {
            // Get PARATYPE_SIN
            var paraType = data.GetValue("PARATYPE_SIN") as string;
            // The Singapore annex reads its own _SIN inputs, not the Recommended ones.
            var grouType = data.GetValue("GROUTYPE_SIN") as string;
            var specTypeEu = data.GetValue("SPECTYPE_EU_SIN") as string;

            if (string.IsNullOrEmpty(paraType)) return;

            // If PARATYPE is USER, don't add values - let user input manually
            if (paraType.Equals("USER", StringComparison.OrdinalIgnoreCase)) return;

            // If PARATYPE is Automatic, check if GROUTYPE and SPECTYPE_EU are defined
            if (!paraType.Equals("Automatic", StringComparison.OrdinalIgnoreCase)) return;

            // The spectrum type is required here even though the lookup below depends only on the
            // ground type.
            if (string.IsNullOrEmpty(grouType) || string.IsNullOrEmpty(specTypeEu)) return;

            // Get soil parameters based on GROUTYPE for Singapore
            var (soilFactor, tb, tc, td) = GetEuroCodeSingaporeValues(grouType);

            SetSoilParameters(data, soilFactor, tb, tc, td);
        }

        // Method to get EURO2004 Singapore soil parameters
        private (double soilFactor, double tb, double tc, double td) GetEuroCodeSingaporeValues(string grouType)
        {
            // Only C, D and S1 have rows, compared case-insensitively. Any other ground type gets
            // the C row (1.6, 0.4, 1.1, 10.4).
            return grouType.ToUpperInvariant() switch
            {
                "C" => (1.6, 0.4, 1.1, 10.4),
                "D" => (2.5, 0.9, 1.6, 4.6),
                "S1" => (3.2, 1.6, 2.4, 2.4),
                _ => (1.6, 0.4, 1.1, 10.4)
            };
        }

        // Method to add parameters for EURO2004 SPEC_CODE with NATIONALANNEX=Malaysia
        private void AddEuroCodeMalaysiaParameters(MData data)
        {
            // Get PARATYPE_MAL, GROUTYPE_MAL, SPECTYPE_EU_MAL, and RESIONTYPE
            var paraType = data.GetValue("PARATYPE_MAL") as string;
            // The Malaysia annex reads its own _MAL inputs and also needs a region.
            var grouType = data.GetValue("GROUTYPE_MAL") as string;
            var specTypeEu = data.GetValue("SPECTYPE_EU_MAL") as string;
            // The key is spelled RESIONTYPE. It must match the parameter name registered in
            // InitializeData.
            var region = data.GetValue("RESIONTYPE") as string;

            // If no parameter type was chosen, nothing is filled in.
            if (string.IsNullOrEmpty(paraType)) return;

            // If PARATYPE is USER, don't add values - let user input manually
            if (paraType.Equals("USER", StringComparison.OrdinalIgnoreCase)) return;

            // If PARATYPE is Shallow_Soil or Deep_Soil, check if all parameters are defined
            if (!paraType.Equals("SHALLOW_SOIL", StringComparison.OrdinalIgnoreCase) &&
                !paraType.Equals("DEEP_SOIL", StringComparison.OrdinalIgnoreCase)) return;

            // All three of ground type, spectrum type and region must be non-empty. If any one is
            // missing, nothing is filled in and the values are left to the user.
            if (string.IsNullOrEmpty(grouType) || string.IsNullOrEmpty(specTypeEu) || string.IsNullOrEmpty(region)) return;

            // Get soil parameters based on SPECTYPE_EU, PARATYPE, REGION, and GROUTYPE for Malaysia
            var (soilFactor, tb, tc, td) = GetEuroCodeMalaysiaValues(specTypeEu, paraType, region, grouType);

            SetSoilParameters(data, soilFactor, tb, tc, td);
        }

        // Method to get EURO2004 Malaysia soil parameters
        private (double soilFactor, double tb, double tc, double td) GetEuroCodeMalaysiaValues(
            string specTypeEu, string paraType, string region, string grouType)
        {
            // Special case: VER_ELA or VER_DGN always return the same value regardless of other parameters
            if (specTypeEu.Equals("VER_ELA", StringComparison.OrdinalIgnoreCase) ||
                specTypeEu.Equals("VER_DGN", StringComparison.OrdinalIgnoreCase))
            {
                // The vertical constants take priority over both the soil depth and the region
                // tables.
                return (1.0, 0.05, 0.15, 1.0);
            }

            // Check PARATYPE first for HOR_DGN and HOR_ELA
            if (paraType.Equals("SHALLOW_SOIL", StringComparison.OrdinalIgnoreCase))
            {
                // Use shallow soil tables based on region
                return GetMalaysiaShallowSoilValues(region, grouType);
            }
            else if (paraType.Equals("DEEP_SOIL", StringComparison.OrdinalIgnoreCase))
            {
                // Use deep soil tables based on region
                return GetMalaysiaDeepSoilValues(region, grouType);
            }

            // Default values
            return (1.0, 0.05, 0.2, 2.2);
        }

        // Method to get Malaysia shallow soil values based on region and ground type
        private (double soilFactor, double tb, double tc, double td) GetMalaysiaShallowSoilValues(
            string region, string grouType)
        {
            // Region 1 (RG1) tables
            if (region.Equals("RG1", StringComparison.OrdinalIgnoreCase))
            {
                // Region and ground type are both compared case-insensitively. An unknown ground
                // type in RG1 gets the A row. A region other than RG1, RG2 or RG3 skips all three
                // tables and gets the default below.
                return grouType.ToUpperInvariant() switch
                {
                    "A" => (1.0, 0.05, 0.2, 2.2),
                    "B" => (1.4, 0.05, 0.3, 2.2),
                    "C" => (1.15, 0.05, 0.5, 2.2),
                    "D" => (1.35, 0.3, 0.8, 2.2),
                    "E" => (1.4, 0.15, 0.5, 2.2),
                    _ => (1.0, 0.05, 0.2, 2.2)
                };
            }
            // Region 2 (RG2) tables
            else if (region.Equals("RG2", StringComparison.OrdinalIgnoreCase))
            {
                // RG2 shallow soil uses Td = 2.0 for every ground type.
                return grouType.ToUpperInvariant() switch
                {
                    "A" => (1.0, 0.1, 0.4, 2.0),
                    "B" => (1.4, 0.15, 0.4, 2.0),
                    "C" => (1.35, 0.15, 0.6, 2.0),
                    "D" => (1.35, 0.2, 0.8, 2.0),
                    "E" => (1.4, 0.15, 0.5, 2.0),
                    _ => (1.0, 0.1, 0.4, 2.0)
                };
            }
            // Region 3 (RG3) tables
            else if (region.Equals("RG3", StringComparison.OrdinalIgnoreCase))
            {
                // RG3 shallow soil uses Tc = 0.5 and Td = 1.2 for every ground type.
                return grouType.ToUpperInvariant() switch
                {
                    "A" => (1.0, 0.05, 0.5, 1.2),
                    "B" => (1.2, 0.15, 0.5, 1.2),
                    "C" => (1.3, 0.2, 0.5, 1.2),
                    "D" => (1.35, 0.2, 0.5, 1.2),
                    "E" => (1.4, 0.15, 0.5, 1.2),
                    _ => (1.0, 0.05, 0.5, 1.2)
                };
            }

            // Default values
            return (1.0, 0.05, 0.2, 2.2);
        }

        // Method to get Malaysia deep soil values based on region and ground type
        private (double soilFactor, double tb, double tc, double td) GetMalaysiaDeepSoilValues(
            string region, string grouType)
        {
            // Region 1 (RG1) tables
            if (region.Equals("RG1", StringComparison.OrdinalIgnoreCase))
            {
                // In the deep soil tables, rows C, D and E are identical across RG1, RG2 and RG3.
                // Only rows A and B and the fallback change with the region.
                return grouType.ToUpperInvariant() switch
                {
                    "A" => (1.0, 0.1, 0.3, 2.0),
                    "B" => (1.5, 0.1, 0.3, 1.5),
                    "C" => (1.8, 0.1, 0.6, 1.0),
                    "D" => (1.35, 0.1, 0.8, 1.5),
                    "E" => (1.8, 0.1, 0.6, 2.0),
                    _ => (1.0, 0.1, 0.3, 2.0)
                };
            }
            // Region 2 (RG2) tables
            else if (region.Equals("RG2", StringComparison.OrdinalIgnoreCase))
            {
                // RG2 deep soil gives Td = 4.0 for A, B and any unknown ground type.
                return grouType.ToUpperInvariant() switch
                {
                    "A" => (1.0, 0.1, 0.3, 4.0),
                    "B" => (1.5, 0.1, 0.3, 4.0),
                    "C" => (1.8, 0.1, 0.6, 1.0),
                    "D" => (1.35, 0.1, 0.8, 1.5),
                    "E" => (1.8, 0.1, 0.6, 2.0),
                    _ => (1.0, 0.1, 0.3, 4.0)
                };
            }
            // Region 3 (RG3) tables
            else if (region.Equals("RG3", StringComparison.OrdinalIgnoreCase))
            {
                // RG3 deep soil gives Td = 1.25 for A, B and any unknown ground type.
                return grouType.ToUpperInvariant() switch
                {
                    "A" => (1.0, 0.1, 0.3, 1.25),
                    "B" => (1.5, 0.1, 0.3, 1.25),
                    "C" => (1.8, 0.1, 0.6, 1.0),
                    "D" => (1.35, 0.1, 0.8, 1.5),
                    "E" => (1.8, 0.1, 0.6, 2.0),
                    _ => (1.0, 0.1, 0.3, 1.25)
                };
            }

            // Default values
            return (1.0, 0.1, 0.3, 2.0);
        }

        // For each array, when no item at index 0 or 1 has a value but an item at index 2 or 3 has,
        // set the items at index 0 and 1 to the default values (adding them if missing).
        private void CompactTaiwanArrayIndices(MData data)
        {
            // All lookups below filter on the current family's prefix. Parameters added for one
            // family therefore cannot change the checks made for another family.
            var paramList = data.GetParameterList();

            // Array key prefix and the default values for index 0 and index 1
            var arrayFamilies = new Dictionary<string, Tuple<double, double>>
            {
                { "VAL\\aSRA",   Tuple.Create(0.5, 0.3) },
                { "VAL\\aSMF",   Tuple.Create(1.0, 1.0) },
                { "VAL\\aNSF",   Tuple.Create(0.8, 0.45) },
                { "VAL\\aSRA_T", Tuple.Create(0.6, 1.6) },
            };

            // Each family is checked and filled on its own, so one family getting defaults has no
            // effect on the others.
            foreach (var family in arrayFamilies)
            {
                string prefix = family.Key;
                var defaults = family.Value;

                // Index 0 or index 1 holding any value counts as the low pair being present. In
                // that case the family is skipped, so a value the user entered at \0 or \1 is
                // never overwritten by a default.
                bool hasLowPair = paramList.Any(p => (p.JKey == $"{prefix}\\0" || p.JKey == $"{prefix}\\1") && p.Value != null);
                // Tells whether anything was entered at index 2 or 3. Without such a value the
                // family is left as it is.
                bool hasHighPair = paramList.Any(p => (p.JKey == $"{prefix}\\2" || p.JKey == $"{prefix}\\3") && p.Value != null);
                // Defaults are written only when both low slots are empty and at least one of \2
                // or \3 has a value. For example, if only Sms_TAI (VAL\aSRA\2) and Sm1_TAI
                // (VAL\aSRA\3) are set, VAL\aSRA\0 becomes 0.5 and VAL\aSRA\1 becomes 0.3. A
                // family with nothing set at \0 to \3 gets no defaults at all.
                if (hasLowPair || !hasHighPair) continue;

                // Set existing items at index 0 and 1, or add them with the default values
                var p0 = paramList.FirstOrDefault(p => p.JKey == $"{prefix}\\0");
                // Existing items at \0 and \1 are updated in place rather than added again, so
                // each key appears only once. Only missing items are created, under the names
                // prefix_D0 and prefix_D1.
                var p1 = paramList.FirstOrDefault(p => p.JKey == $"{prefix}\\1");
                // Index 0 and index 1 are handled separately because either one may already exist
                // without the other.
                if (p0 != null) p0.Value = defaults.Item1;
                else data.AddParameter(new MParameter(
                    MParameterInputType.Number, $"{prefix}_D0", "", "",
                    $"{prefix}\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null)
                { Value = defaults.Item1 });
                // Item2 of the tuple always goes to index 1, and Item1 always goes to index 0.
                if (p1 != null) p1.Value = defaults.Item2;
                else data.AddParameter(new MParameter(
                    MParameterInputType.Number, $"{prefix}_D1", "", "",
                    $"{prefix}\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null)
                { Value = defaults.Item2 });
            }
        }

        // Helper method to set soil parameters data
        private void SetSoilParameters(MData data, double soilFactor, double tb, double tc, double td)
        {
            // Each value is added as its own parameter. The names end in _FIXED so they stay
            // distinct from the user-input names, but they share the same key path.
            data.AddParameter(new MParameter(MParameterInputType.Number, "SOILFACTOR_FIXED", "", "",
                @"VAL\SOILFACTOR", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null)
            { Value = soilFactor });

            data.AddParameter(new MParameter(MParameterInputType.Number, "TB_FIXED", "", "",
                @"VAL\TB", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null)
            { Value = tb });

            data.AddParameter(new MParameter(MParameterInputType.Number, "TC_FIXED", "", "",
                @"VAL\TC", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null)
            { Value = tc });

            data.AddParameter(new MParameter(MParameterInputType.Number, "TD_FIXED", "", "",
                @"VAL\TD", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null)
            { Value = td });
        }

        public override GH_Exposure ExposureCivil => GH_Exposure.senary;
        public override GH_Exposure ExposureGen => GH_Exposure.senary;
        /// <summary>
        /// Grasshopper identifies a component in saved definitions by this GUID. Changing it stops
        /// existing files from finding this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("52534675-6E63-7469-6F6E-730000000000");

        public CreateRSFunctionsComponent() :
            base("RS Functions",
                "RS Functions",
                "RS Functions",
                "Norbevia", "Dynamic Loads")
        {
        }

        protected override Bitmap Icon
        {
            get { return Resources.ico24_load_responsespectrumdata_rsfunctions; }
        }

        /// <summary>
        /// Several parameters share one key but have conditions that exclude each other. For
        /// example, Sds, Sds_AS and Sds_TAI all write VAL\aSRA\0, for the KDS, US and Taiwan codes
        /// respectively.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "RS Functions";
            // SPFC is the API key for this data object. The SPFC\ prefixes on the option lists
            // below follow it.
            data.APIKEY = "SPFC";

            // Parameter NAME from APIPrmNo 0
            data.AddParameter(MParameterInputType.Text, "NAME", "RS Function Name", "RS Function Name", "",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);

            // Parameter DESC from APIPrmNo 1
            data.AddParameter(MParameterInputType.Text, "DESC", "Description", "Description", "",
                GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);

            // Parameter iTYPE from APIPrmNo 2
            data.AddParameter(MParameterInputType.Int, "iTYPE", "Spectral Data Type", "Spectral Data Type", "",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "SPFC\\iTYPE", "", null);

            // Parameter iMETHOD from APIPrmNo 3
            data.AddParameter(MParameterInputType.Int, "iMETHOD", "Scaling Method", "Scaling Method", "",
                GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "SPFC\\iMETHOD", "", null);

            // Parameter SCALE from APIPrmNo 4
            data.AddParameter(MParameterInputType.Number, "SCALE", "Scaling Value", "Scaling Value", "",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);

            // Parameter GRAV from APIPrmNo 5
            data.AddParameter(MParameterInputType.Number, "GRAV", "Gravity", "Gravity", "",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "iTYPE=1", null);

            // Parameter DRATIO from APIPrmNo 6
            data.AddParameter(MParameterInputType.Number, "DRATIO", "Damping Ratio", "Damping Ratio", "",
                GH_ParamAccess.item, RequireOptionEnum.Optional, 0.05, "", "SPEC_CODE!=TAIWAN(2022)", null);

            // Parameter SPEC_CODE from APIPrmNo 7
            data.AddParameter(MParameterInputType.Text, "SPEC_CODE", "Design Spectrum Code Name", "Design Spectrum Code Name", "STR\\",
                GH_ParamAccess.item, RequireOptionEnum.Optional, null, "SPFC\\DESIGN_TYPE", "", null);

            // Parameter aFUNC for OTHERCODE
            data.AddParameter(MParameterInputType.Text, "aFUNC", "Func.Data(Period(sec),Spectral Data(g))", "Func.Data(Period(sec),Spectral Data(g))", "",
                GH_ParamAccess.list, RequireOptionEnum.DisplayOnly, null, "", "SPEC_CODE=OTHERCODE", null);

            // Parameter SC_ from APIPrmNo 8 for KDS-2019
            data.AddParameter(MParameterInputType.Int, "SC_", "Site Class", "Site Class", "OPT\\",
                GH_ParamAccess.item, RequireOptionEnum.Optional, null, "SPFC\\SITE_CLASS", "SPEC_CODE=KDS(41-17-00:2019)", null);

            // Parameter iSEISZONE from APIPrmNo 9 for KDS-2019
            data.AddParameter(MParameterInputType.Int, "iSEISZONE", "Seismic Zone", "Seismic Zone", "OPT\\",
                GH_ParamAccess.item, RequireOptionEnum.Optional, null, "SPFC\\SEISMICZONE", "SPEC_CODE=KDS(41-17-00:2019)", null);

            // Parameter Sds from APIPrmNo 10 for KDS-2019
            data.AddParameter(MParameterInputType.Number, "Sds", "Sds", "Sds", @"VAL\aSRA\0",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=KDS(41-17-00:2019)", null);

            // Parameter Sd1 from APIPrmNo 11 for KDS-2019
            data.AddParameter(MParameterInputType.Number, "Sd1", "Sd1", "Sd1", @"VAL\aSRA\1",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=KDS(41-17-00:2019)", null);

            // Parameter Fa from APIPrmNo 12 for KDS-2019
            data.AddParameter(MParameterInputType.Number, "Fa", "Fa", "Fa", @"VAL\aSCP\0",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=KDS(41-17-00:2019)", null);

            // Parameter Fv from APIPrmNo 13 for KDS-2019
            data.AddParameter(MParameterInputType.Number, "Fv", "Fv", "Fv", @"VAL\aSCP\1",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=KDS(41-17-00:2019)", null);

            // Parameter PERIOD from APIPrmNo 14 for KDS-2019
            data.AddParameter(MParameterInputType.Number, "PERIOD", "Max Period", "Max Period", @"VAL\",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=KDS(41-17-00:2019)", null);

            // Parameter IE from APIPrmNo 15 for KDS-2019
            data.AddParameter(MParameterInputType.Number, "IE", "Importance Factor", "Importance Factor", @"VAL\",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=KDS(41-17-00:2019)", null);

            // Parameter R_ from APIPrmNo 16 for KDS-2019
            data.AddParameter(MParameterInputType.Number, "R_", "Response Modification Coefficient", "Response Modification Coefficient", @"VAL\",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=KDS(41-17-00:2019)", null);

            // Parameter CALC_OPT from APIPrmNo 17
            data.AddParameter(MParameterInputType.Bool, "CALC_OPT", "Calculation Options", "Calculation Options", "",
                GH_ParamAccess.item, RequireOptionEnum.Required, true, "", "SPEC_CODE!=OTHERCODE", null);

            // Parameter ZONEFACTOR from APIPrmNo 18 for KDS-2019
            data.AddParameter(MParameterInputType.Number, "ZONEFACTOR", "EPA(Zone Factor) ", "EPA(Zone Factor) ", @"VAL\",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=KDS(41-17-00:2019)", null);

            // Parameter SC_ from APIPrmNo 19 for AASHTO-LRFD12 and IBC2012
            data.AddParameter(MParameterInputType.Int, "SC_AS", "Site Class", "Site Class", "OPT\\SC_",
                GH_ParamAccess.item, RequireOptionEnum.Optional, null, "SPFC\\SITE_CLASS_AS", "SPEC_CODE=AASHTO-LRFD12|IBC2012", null);

            // Parameter Sds from APIPrmNo 20 for AASHTO-LRFD12 and IBC2012
            data.AddParameter(MParameterInputType.Number, "Sds_AS", "Sds", "Sds", @"VAL\aSRA\0",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=AASHTO-LRFD12|IBC2012", null);

            // Parameter Sd1 from APIPrmNo 21 for AASHTO-LRFD12 and IBC2012
            data.AddParameter(MParameterInputType.Number, "Sd1_AS", "Sd1", "Sd1", @"VAL\aSRA\1",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=AASHTO-LRFD12|IBC2012", null);

            // Parameter aSRA2 from APIPrmNo 22 for AASHTO-LRFD12
            data.AddParameter(MParameterInputType.Number, "aSRA2_AS", "aSRA2", "aSRA2", @"VAL\aSRA\2",
                GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "SPEC_CODE=AASHTO-LRFD12", null);

            // Parameter aSRA3 from APIPrmNo 23 for AASHTO-LRFD12
            data.AddParameter(MParameterInputType.Number, "aSRA3_AS", "aSRA3", "aSRA3", @"VAL\aSRA\3",
                GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "", "SPEC_CODE=AASHTO-LRFD12", null);

            // Parameter PERIOD from APIPrmNo 24 for AASHTO-LRFD12, IBC2012, TAIWAN(2022) and EURO2004
            data.AddParameter(MParameterInputType.Number, "PERIOD_AS", "Max Period", "Max Period", @"VAL\PERIOD",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=AASHTO-LRFD12|IBC2012|TAIWAN(2022)|EURO2004", null);
            
            // Parameter R_ from APIPrmNo 25 for AASHTO-LRFD12
            data.AddParameter(MParameterInputType.Number, "R_AS", "Response Modification Coefficient", "Response Modification Coefficient", @"VAL\R_",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=AASHTO-LRFD12", null);
            
            // Parameter PGA from APIPrmNo 26 for AASHTO-LRFD12
            data.AddParameter(MParameterInputType.Number, "PGA_AS", "Peak Ground Acceleration Coefficient", "Peak Ground Acceleration Coefficient", @"VAL\PGA",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=AASHTO-LRFD12", null);
            
            // Parameter Ss from APIPrmNo 27 for IBC2012
            data.AddParameter(MParameterInputType.Number, "Ss_IB", "Ss", "Ss", @"VAL\aMSRACC\0",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=IBC2012", null);
            
            // Parameter S1 from APIPrmNo 28 for IBC2012
            data.AddParameter(MParameterInputType.Number, "S1_IB", "S1", "S1", @"VAL\aMSRACC\1",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=IBC2012", null);
            
            // Parameter Fa from APIPrmNo 29 for IBC2012
            data.AddParameter(MParameterInputType.Number, "Fa_IB", "Fa", "Fa", @"VAL\aSCP\0",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=IBC2012", null);
            
            // Parameter Fv from APIPrmNo 30 for IBC2012
            data.AddParameter(MParameterInputType.Number, "Fv_IB", "Fv", "Fv", @"VAL\aSCP\1",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=IBC2012", null);
            
            // Parameter IE from APIPrmNo 31 for IBC2012
            data.AddParameter(MParameterInputType.Number, "IE_IB", "Importance Factor", "Importance Factor", @"VAL\IE",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=IBC2012", null);
            
            // Parameter R_ from APIPrmNo 32 for IBC2012
            data.AddParameter(MParameterInputType.Number, "R_IB", "Response Modification Coefficient", "Response Modification Coefficient", @"VAL\R_",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=IBC2012", null);
            
            // Parameter TL from APIPrmNo 33 for IBC2012
            data.AddParameter(MParameterInputType.Number, "TL_IB", "Long Transition Period", "Long Transition Period", @"VAL\TL",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=IBC2012", null);

            // Parameter NATIONALANNEX from APIPrmNo 34 for EURO2004
            data.AddParameter(MParameterInputType.Text, "NATIONALANNEX", "National Annex", "National Annex", "STR\\",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "SPFC\\NATIONALANNEX", "SPEC_CODE=EURO2004", null);

            // Parameter SPECTYPE_EU from APIPrmNo 35 for EURO2004 & NATIONALANNEX=Recommended
            data.AddParameter(MParameterInputType.Text, "SPECTYPE_EU", "Spectrum Type", "Spectrum Type", "STR\\SPECTYPE",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "SPFC\\SPECTYPE_EU", "SPEC_CODE=EURO2004, NATIONALANNEX=Recommended", null);

            // Parameter SPECTYPE_EU_SIN from APIPrmNo 35 for EURO2004 & NATIONALANNEX=Singapore
            data.AddParameter(MParameterInputType.Text, "SPECTYPE_EU_SIN", "Spectrum Type", "Spectrum Type", "STR\\SPECTYPE",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "SPFC\\SPECTYPE_EU_SIN", "SPEC_CODE=EURO2004, NATIONALANNEX=Singapore", null);

            // Parameter SPECTYPE_EU_MAL from APIPrmNo 35 for EURO2004 & NATIONALANNEX=Malaysia
            data.AddParameter(MParameterInputType.Text, "SPECTYPE_EU_MAL", "Spectrum Type", "Spectrum Type", "STR\\SPECTYPE",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "SPFC\\SPECTYPE_EU", "SPEC_CODE=EURO2004, NATIONALANNEX=Malaysia", null);

            // Parameter GROUTYPE from APIPrmNo 36 for EURO2004 & NATIONALANNEX=Recommended
            data.AddParameter(MParameterInputType.Text, "GROUTYPE", "Ground Type", "Ground Type", "STR\\",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "SPFC\\GROUTYPE_EU", "SPEC_CODE=EURO2004, NATIONALANNEX=Recommended", null);

            // Parameter GROUTYPE_MAL from APIPrmNo 36 for EURO2004 & NATIONALANNEX=Malaysia
            data.AddParameter(MParameterInputType.Text, "GROUTYPE_MAL", "Ground Type", "Ground Type", "STR\\GROUTYPE",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "SPFC\\GROUTYPE_EU_MAL", "SPEC_CODE=EURO2004, NATIONALANNEX=Malaysia", null);

            // Parameter GROUTYPE_SIN from APIPrmNo 36 for EURO2004 & NATIONALANNEX=Singapore
            data.AddParameter(MParameterInputType.Text, "GROUTYPE_SIN", "Ground Type", "Ground Type", "STR\\GROUTYPE",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "SPFC\\GROUTYPE_EU_SIN", "SPEC_CODE=EURO2004, NATIONALANNEX=Singapore", null);

            // Parameter PARATYPE from APIPrmNo 37 for EURO2004 & NATIONALANNEX=Recommended
            data.AddParameter(MParameterInputType.Text, "PARATYPE", "Spectrum Parameters", "Spectrum Parameters", "STR\\",
                GH_ParamAccess.item, RequireOptionEnum.Optional, null, "SPFC\\SPECTRUMPARA_EU", "SPEC_CODE=EURO2004, NATIONALANNEX=Recommended, GROUTYPE=A|B|C|D|E", null);

            // Parameter PARATYPE_S from APIPrmNo 37 for EURO2004 & NATIONALANNEX=Recommended
            data.AddParameter(MParameterInputType.Text, "PARATYPE_S", "Spectrum Parameters", "Spectrum Parameters", "STR\\PARATYPE",
                GH_ParamAccess.item, RequireOptionEnum.Fixed, "USER", "", "SPEC_CODE=EURO2004, NATIONALANNEX=Recommended, GROUTYPE=S1|S2", null);

            // Parameter PARATYPE_SIN from APIPrmNo 37 for EURO2004 & NATIONALANNEX=SINGAPORE
            data.AddParameter(MParameterInputType.Text, "PARATYPE_SIN", "Spectrum Parameters", "Spectrum Parameters", "STR\\PARATYPE",
                GH_ParamAccess.item, RequireOptionEnum.Optional, null, "SPFC\\SPECTRUMPARA_EU_SIN", "SPEC_CODE=EURO2004, NATIONALANNEX=Singapore", null);

            // Parameter PARATYPE_MAL from APIPrmNo 37 for EURO2004 & NATIONALANNEX=MALAYSIA
            data.AddParameter(MParameterInputType.Text, "PARATYPE_MAL", "Spectrum Parameters", "Spectrum Parameters", "STR\\PARATYPE",
                GH_ParamAccess.item, RequireOptionEnum.Optional, null, "SPFC\\SPECTRUMPARA_EU_MAL", "SPEC_CODE=EURO2004, NATIONALANNEX=Malaysia", null);

            // Parameter RESIONTYPE for EURO2004 & NATIONALANNEX=Malaysia
            data.AddParameter(MParameterInputType.Text, "RESIONTYPE", "Region", "Region", "STR\\",
                GH_ParamAccess.item, RequireOptionEnum.Optional, null, "SPFC\\REGION_EU", "SPEC_CODE=EURO2004, NATIONALANNEX=Malaysia", null);

            // Parameter SOILFACTOR from APIPrmNo 38 for EURO2004
            data.AddParameter(MParameterInputType.Number, "SOILFACTOR", "Soil Factor", "Soil Factor", "VAL\\",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPECTYPE_EU=HOR_ELA|HOR_DGN, PARATYPE=USER ; NATIONALANNEX=Recommended, GROUTYPE=S1|S2, SPECTYPE_EU=HOR_ELA|HOR_DGN ; PARATYPE_SIN=USER ; PARATYPE_MAL=USER, SPECTYPE_EU_MAL=HOR_ELA|HOR_DGN", null);

            // Parameter SOILFACTOR_DE from APIPrmNo 38 for EURO2004 SPECTYPE_EU_VER
            data.AddParameter(MParameterInputType.Number, "SOILFACTOR_DE", "Soil Factor", "Soil Factor", "VAL\\SOILFACTOR",
                GH_ParamAccess.item, RequireOptionEnum.Fixed, 1, "", "SPECTYPE_EU=VER_ELA|VER_DGN, PARATYPE=USER ; NATIONALANNEX=Recommended, GROUTYPE=S1|S2, SPECTYPE_EU=VER_ELA|VER_DGN ; PARATYPE_MAL=USER, SPECTYPE_EU_MAL=VER_ELA|VER_DGN", null);

            // Parameter TB from APIPrmNo  38 for EURO2004 
            data.AddParameter(MParameterInputType.Number, "TB", "Tb", "Tb", "VAL\\",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=EURO2004, PARATYPE=USER; NATIONALANNEX=Recommended, GROUTYPE=S1|S2 ; PARATYPE_SIN=USER ; PARATYPE_MAL=USER", null);

            // Parameter TC from APIPrmNo 38 for EURO2004 
            data.AddParameter(MParameterInputType.Number, "TC", "Tc", "Tc", "VAL\\",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=EURO2004, PARATYPE=USER; NATIONALANNEX=Recommended, GROUTYPE=S1|S2 ; PARATYPE_SIN=USER ; PARATYPE_MAL=USER", null);

            // Parameter TD from APIPrmNo 38 for EURO2004 
            data.AddParameter(MParameterInputType.Number, "TD", "Td", "Td", "VAL\\",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=EURO2004, PARATYPE=USER; NATIONALANNEX=Recommended, GROUTYPE=S1|S2 ; PARATYPE_SIN=USER ; PARATYPE_MAL=USER", null);

            // Parameter AGR from APIPrmNo 39 for EURO2004
            data.AddParameter(MParameterInputType.Number, "AGR", "Peak Ground Acc(AgR)", "Peak Ground Acc(AgR)", "VAL\\",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=EURO2004", null);

            // Parameter I from APIPrmNo 40 for EURO2004
            data.AddParameter(MParameterInputType.Number, "I_EU", "Importance Factor", "Importance Factor", "VAL\\I_",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=EURO2004", null);

            // Parameter XI from APIPrmNo 41 for EURO2004
            data.AddParameter(MParameterInputType.Number, "XI", "Viscous Damping Ratio", "Viscous Damping Ratio", "VAL\\",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=EURO2004, SPECTYPE_EU=HOR_ELA|VER_ELA", null);

            // Parameter Q from APIPrmNo 42 for EURO2004
            data.AddParameter(MParameterInputType.Number, "Q", "Behavior Factor", "Behavior Factor", "VAL\\",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=EURO2004, SPECTYPE_EU=HOR_DGN|VER_DGN; SPECTYPE_EU_MAL=HOR_DGN|VER_DGN ; SPECTYPE_EU_SIN=HOR_DGN|VER_DGN", null);

            // Parameter B from APIPrmNo 43 for EURO2004
            data.AddParameter(MParameterInputType.Number, "B", "Lower Bound Factor", "Lower Bound Factor", "VAL\\",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=EURO2004, SPECTYPE_EU=HOR_DGN|VER_DGN; SPECTYPE_EU_MAL=HOR_DGN|VER_DGN ; SPECTYPE_EU_SIN=HOR_DGN|VER_DGN", null);

            // Parameter SPECTYPE from APIPrmNo 44 for TAIWAN(2022)
            data.AddParameter(MParameterInputType.Int, "iSPECTYPE_TAI", "Spectrum Type", "Spectrum Type", "OPT\\iSPECTYPE",
                GH_ParamAccess.item, RequireOptionEnum.Optional, null, "SPFC\\ISPECTYPE_TAI", "SPEC_CODE=TAIWAN(2022)", null);

            // Parameter iSEISZONE from APIPrmNo 45 for TAIWAN(2022)
            data.AddParameter(MParameterInputType.Int, "iSEISZONE_TAI", "Seismic Zone", "Seismic Zone", "OPT\\iSEISZONE",
                GH_ParamAccess.item, RequireOptionEnum.Optional, null, "SPFC\\SEISMICZONE_TAI", "SPEC_CODE=TAIWAN(2022)", null);

            // Parameter iSPECUSE from APIPrmNo 46 for TAIWAN(2022)
            data.AddParameter(MParameterInputType.Int, "iSPECUSE_TAI", "Spectrum Used", "Spectrum Used", "OPT\\iSPECUSE",
                GH_ParamAccess.item, RequireOptionEnum.Optional, null, "SPFC\\ISPECUSE_TAI", "SPEC_CODE=TAIWAN(2022)", null);

            // Parameter iSUBZONE from APIPrmNo 47 for TAIWAN(2022)
            data.AddParameter(MParameterInputType.Int, "iSUBZONE", "Sub Zone", "Sub Zone", "OPT\\iSUBZONE",
                GH_ParamAccess.item, RequireOptionEnum.Optional, null, "SPFC\\ISUBZONE_TAI", "SPEC_CODE=TAIWAN(2022), iSEISZONE_TAI=2", null);

            // Parameter SOILCLASS from APIPrmNo 48 for TAIWAN(2022)
            data.AddParameter(MParameterInputType.Int, "SOILCLASS_TAI", "Soil Type", "Soil Type", "OPT\\SOILCLASS",
                GH_ParamAccess.item, RequireOptionEnum.Optional, null, "SPFC\\SOIL_TYPE", "iSEISZONE_TAI=0|1", null);

            // Parameter Sds from APIPrmNo 49 for TAIWAN(2022)
            data.AddParameter(MParameterInputType.Number, "Sds_TAI", "Sds", "Sds", @"VAL\aSRA\0",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "iSEISZONE_TAI=0, iSPECUSE_TAI=0|1; iSEISZONE_TAI=1, iSPECUSE_TAI=1", null);

            // Parameter Sd1 from APIPrmNo 50 for TAIWAN(2022)
            data.AddParameter(MParameterInputType.Number, "Sd1_TAI", "Sd1", "Sd1", @"VAL\aSRA\1",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "iSEISZONE_TAI=0, iSPECUSE_TAI=0|1; iSEISZONE_TAI=1, iSPECUSE_TAI=1", null);

            // Parameter Sms from APIPrmNo 51 for TAIWAN(2022)
            data.AddParameter(MParameterInputType.Number, "Sms_TAI", "Sms", "Sms", @"VAL\aSRA\2",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "iSEISZONE_TAI=0, iSPECUSE_TAI=2", null);

            // Parameter Sm1 from APIPrmNo 52 for TAIWAN(2022)
            data.AddParameter(MParameterInputType.Number, "Sm1_TAI", "Sm1", "Sm1", @"VAL\aSRA\3",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "iSEISZONE_TAI=0, iSPECUSE_TAI=2", null);

            // Parameter Sds_t from APIPrmNo 53 for TAIWAN(2022)
            data.AddParameter(MParameterInputType.Number, "Sds_t_TAI", "Sds_t", "Sds_t", @"VAL\aSRA_T\0",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "iSEISZONE_TAI=2, iSPECUSE_TAI=0|1, iSUBZONE=4", null);

            // Parameter Sd1_t from APIPrmNo 54 for TAIWAN(2022)
            data.AddParameter(MParameterInputType.Number, "Sd1_t_TAI", "Sd1_t", "Sd1_t", @"VAL\aSRA_T\1",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "iSEISZONE_TAI=2, iSPECUSE_TAI=0|1, iSUBZONE=4", null);

            // Parameter Sms_t from APIPrmNo 55 for TAIWAN(2022)
            data.AddParameter(MParameterInputType.Number, "Sms_t_TAI", "Sms_t", "Sms_t", @"VAL\aSRA_T\2",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "iSEISZONE_TAI=2, iSPECUSE_TAI=2, iSUBZONE=4", null);

            // Parameter Sm1_t from APIPrmNo 56 for TAIWAN(2022)
            data.AddParameter(MParameterInputType.Number, "Sm1_t_TAI", "Sm1_t", "Sm1_t", @"VAL\aSRA_T\3",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "iSEISZONE_TAI=2, iSPECUSE_TAI=2, iSUBZONE=4", null);

            // Parameter Nda from APIPrmNo 63 for TAIWAN(2022)
            data.AddParameter(MParameterInputType.Number, "Nda_TAI", "Nda", "Nda", @"VAL\aNSF\0",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "iSEISZONE_TAI=1, iSPECUSE_TAI=0", null);

            // Parameter Ndv from APIPrmNo 63 for TAIWAN(2022)
            data.AddParameter(MParameterInputType.Number, "Ndv_TAI", "Ndv", "Ndv", @"VAL\aNSF\1",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "iSEISZONE_TAI=1, iSPECUSE_TAI=0", null);

            // Parameter Nma from APIPrmNo 63 for TAIWAN(2022)
            data.AddParameter(MParameterInputType.Number, "Nma_TAI", "Nma", "Nma", @"VAL\aNSF\2",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "iSEISZONE_TAI=1, iSPECUSE_TAI=2", null);

            // Parameter Nmv from APIPrmNo 63 for TAIWAN(2022)
            data.AddParameter(MParameterInputType.Number, "Nmv_TAI", "Nmv", "Nmv", @"VAL\aNSF\3",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "iSEISZONE_TAI=1, iSPECUSE_TAI=2", null);

            // Parameter Fda from APIPrmNo 71 for TAIWAN(2022)
            data.AddParameter(MParameterInputType.Number, "Fda_TAI", "Fda", "Fda", @"VAL\aSMF\0",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "iSEISZONE_TAI=0, iSPECUSE_TAI=0|1, SOILCLASS_TAI=3 ; iSEISZONE_TAI=1, iSPECUSE_TAI=0|1, SOILCLASS_TAI=3", null);

            // Parameter Fdv from APIPrmNo 71 for TAIWAN(2022)
            data.AddParameter(MParameterInputType.Number, "Fdv_TAI", "Fdv", "Fdv", @"VAL\aSMF\1",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "iSEISZONE_TAI=0, iSPECUSE_TAI=0|1, SOILCLASS_TAI=3 ; iSEISZONE_TAI=1, iSPECUSE_TAI=0|1, SOILCLASS_TAI=3", null);

            // Parameter Fma from APIPrmNo 71 for TAIWAN(2022)
            data.AddParameter(MParameterInputType.Number, "Fma_TAI", "Fma", "Fma", @"VAL\aSMF\2",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "iSPECUSE_TAI=2, iSEISZONE_TAI=0, SOILCLASS_TAI=3 ; iSEISZONE_TAI=1, SOILCLASS_TAI=3", null);

            // Parameter Fmv from APIPrmNo 71 for TAIWAN(2022)
            data.AddParameter(MParameterInputType.Number, "Fmv_TAI", "Fmv", "Fmv", @"VAL\aSMF\3",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "iSPECUSE_TAI=2, iSEISZONE_TAI=0, SOILCLASS_TAI=3 ; iSEISZONE_TAI=1, SOILCLASS_TAI=3", null);

            // Parameter DP from APIPrmNo 74 for TAIWAN(2022)
            data.AddParameter(MParameterInputType.Number, "DP", "Damping Ratio", "Damping Ratio", @"VAL\",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=TAIWAN(2022)", null);

            // Parameter R_ from APIPrmNo 75 for TAIWAN(2022)
            data.AddParameter(MParameterInputType.Number, "R_TAI", "Response Modification Coefficient", "Response Modification Coefficient", @"VAL\RMFACTOR",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=TAIWAN(2022)", null);

            // Parameter IF from APIPrmNo 76 for TAIWAN(2022)
            data.AddParameter(MParameterInputType.Number, "IF_TAI", "Importance Factor", "Importance Factor", @"VAL\IF",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=TAIWAN(2022)", null);

            // Parameter SMFACTOR from APIPrmNo 77 for TAIWAN(2022)
            data.AddParameter(MParameterInputType.Number, "SMFACTOR", "Seismic Magnify Factor", "Seismic Magnify Factor", @"VAL\",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=TAIWAN(2022)", null);

            // Parameter FUNDAMENTAL_PERIOD from APIPrmNo 78 for TAIWAN(2022)
            data.AddParameter(MParameterInputType.Number, "FUNDAMENTAL_PERIOD", "Fundamental Period(T1)", "Fundamental Period(T1)", @"VAL\",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SPEC_CODE=TAIWAN(2022)", null);

            // Output parameter
            data.Output = new MParameter(MParameterInputType.Data, "RSFunctions", "RS Functions", "RS Functions",
                "RS Functions", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null);
        }
    }
}
