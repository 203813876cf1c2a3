/*
 * Declares the inputs of a component that emits a seismic-load parameter set tagged POSL, and on
 * evaluation appends numeric values read from two built-in tables. InitializeData lists the inputs
 * and the single Data output. AddUserParameter later reads METHOD, SZ and EPA from the same MData,
 * and SC for one method, and joins them into a text key. RES_DISP adds FA, FV, SDS and SD1 and
 * falls back to fixed numbers when the key is not found. EQV_STATIC adds EPGA_EFF and KAE only
 * when its key is found, and any other METHOD adds nothing.
 */
using GrasshopperNorbeviaLink.Base;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateParametersofSeismicLoadsComponent : MComponentBase3
    {
        public override Grasshopper.Kernel.GH_Exposure ExposureCivil => Grasshopper.Kernel.GH_Exposure.hidden;
        public override Grasshopper.Kernel.GH_Exposure ExposureGen => Grasshopper.Kernel.GH_Exposure.senary;

        public override Guid ComponentGuid => new Guid("E75F8E83-FF74-4B16-AF04-607B164FF79B");

        public CreateParametersofSeismicLoadsComponent()
            : base("Parameters of Seismic Loads", "Parameters of Seismic Loads",
                "Parameters of Seismic Loads", "Norbevia", "Static Loads")
        {
        }

        protected override Bitmap Icon => Resources.ico24_load_pressureload_ParameterofSeismicLoads;

        protected override void InitializeData(MData data)
        {
            data.Name = "Parameters of Seismic Loads";
            // The same POSL text heads the path strings given to the text inputs below, such as
            // "POSL\\SZ".
            data.APIKEY = "POSL";

            data.AddParameter(MParameterInputType.Text, "NAME", "Parameter of Seismic Earth Name", "Parameter of Seismic Earth Name", "");
            data.AddParameter(MParameterInputType.Text, "CODE", "Seismic Load Code", "Seismic Load Code", "", default, RequireOptionEnum.Optional, null, "POSL\\SEISMIC_LOAD_CODE");
            data.AddParameter(MParameterInputType.Text, "METHOD", "Seismic Calculation Method", "Seismic Calculation Method", "", default, RequireOptionEnum.Optional, null, "POSL\\SEISMIC_CALCULATION_METHOD");
            data.AddParameter(MParameterInputType.Text, "SZ", "Seismic Zone", "Seismic Zone", "", default, RequireOptionEnum.Required, null, "POSL\\SZ");
            data.AddParameter(MParameterInputType.Number, "EPA", "Zone Factor (S)", "Zone Factor (S)", "");
            // SC and FA carry "METHOD=EQV_STATIC" as their last argument, and SC is read back only
            // in the EQV_STATIC branch of AddUserParameter.
            data.AddParameter(MParameterInputType.Text, "SC", "Site Class", "Site Class", "", default, RequireOptionEnum.Required, null, "POSL\\SC", "METHOD=EQV_STATIC");
            data.AddParameter(MParameterInputType.Number, "FA", "Short-period site coefficient (Fa)", "Short-period site coefficient (Fa)", "", default, RequireOptionEnum.Required, null, "", "METHOD=EQV_STATIC");
            data.AddParameter(MParameterInputType.Text, "USER_GROUP", "Seismic User Group", "Seismic User Group", "", default, RequireOptionEnum.Optional, null, "POSL\\USER_GROUP");
            data.AddParameter(MParameterInputType.Number, "IF", "Importance Factor", "Importance Factor", "");
            data.AddParameter(MParameterInputType.Number, "RMF", "Response Modification Factor", "Response Modification Factor", "");

            // Output parameter
            data.Output = new MParameter(MParameterInputType.Data, "ParametersofSeismicLoads",
                "Parameters of Seismic Loads", "Parameters of Seismic Loads", "Parameters of Seismic Loads");
        }
        
        /// <summary>
        /// Rows are keyed "{zone}_{factor}" as built in the RES_DISP branch, e.g. "2_0.14". Zone 1
        /// and zone 2 hold the same numbers for each factor, and only the factors 0.22 and 0.14 are
        /// present.
        /// </summary>
        private static readonly Dictionary<string, (double FA, double FV, double SDS, double SD1)> ResDispLookup
            = new Dictionary<string, (double, double, double, double)>
        {
            { "1_0.22",  (1.12, 0.84, 0.41067,  0.1232) },
            { "1_0.14",  (1.12, 0.84, 0.26133,  0.0784) },
            { "2_0.22",  (1.12, 0.84, 0.41067,  0.1232) },
            { "2_0.14",  (1.12, 0.84, 0.26133,  0.0784) },
        };

        /// <summary>
        /// Uses the same key with the site class appended, e.g. "1_0.22_S3", covering S1 to S6 for
        /// each zone and factor pair. The S6 rows hold zeros, so an S6 key still adds two
        /// zero-valued parameters.
        /// </summary>
        private static readonly Dictionary<string, (double EPGA, double KAE)> EqvStaticLookup
            = new Dictionary<string, (double, double)>
        {
            { "1_0.22_S1", (0.164266,   0.1232) },
            { "1_0.22_S2", (0.2024,     0.1518) },
            { "1_0.22_S3", (0.214133,   0.1606) },
            { "1_0.22_S4", (0.199466,   0.1496) },
            { "1_0.22_S5", (0.190666,   0.143)  },
            { "1_0.22_S6", (0.0,        0.0)    },
            { "1_0.14_S1", (0.104533,   0.0784) },
            { "1_0.14_S2", (0.130666,   0.098)  },
            { "1_0.14_S3", (0.1512,     0.1134) },
            { "1_0.14_S4", (0.1418666,  0.1064) },
            { "1_0.14_S5", (0.149333,   0.112)  },
            { "1_0.14_S6", (0.0,        0.0)    },
            { "2_0.22_S1", (0.164266,   0.1232) },
            { "2_0.22_S2", (0.2024,     0.1518) },
            { "2_0.22_S3", (0.214133,   0.1606) },
            { "2_0.22_S4", (0.199466,   0.1496) },
            { "2_0.22_S5", (0.190666,   0.143)  },
            { "2_0.22_S6", (0.0,        0.0)    },
            { "2_0.14_S1", (0.104533,   0.0784) },
            { "2_0.14_S2", (0.130666,   0.098)  },
            { "2_0.14_S3", (0.1512,     0.1134) },
            { "2_0.14_S4", (0.1418666,  0.1064) },
            { "2_0.14_S5", (0.149333,   0.112)  },
            { "2_0.14_S6", (0.0,        0.0)    },
        };

        protected override void AddUserParameter(MData data)
        {
            // A METHOD that is missing or not a string becomes null and matches neither branch, so
            // no parameters are added.
            var method = data.GetValue("METHOD") as string;
            // Missing or non-text SZ and a missing EPA default to zone "1" and factor "0.22",
            // which are keys present in both tables.
            var sz = (data.GetValue("SZ") as string) ?? "1";
            // EPA is turned back into text with the invariant culture so the key always uses a
            // dot: 0.14 gives "0.14" in any locale. Keys match only on that exact text, so 0.2
            // gives "0.2" and misses both tables. A value not boxed as a double also yields null
            // here and falls back to "0.22".
            var epa = (data.GetValue("EPA") as double?)?.ToString(System.Globalization.CultureInfo.InvariantCulture) ?? "0.22";

            if (method == "RES_DISP")
            {
                // Inject FA, FV, SDS, SD1 from the embedded lookup table
                var fixedSc = data.GetParameterList().FirstOrDefault(x => x.Key == "SC");
                // The existing SC parameter object is overwritten with "S1" in place; if the list
                // has no SC parameter, nothing changes.
                if (fixedSc != null) fixedSc.Value = "S1";

                string key = $"{sz}_{epa}";
                // These fallback values stay when the key is absent, e.g. SZ "3" builds "3_0.22",
                // which the table does not hold.
                double fa = 1.12, fv = 0.84, sds = 0.4167, sd1 = 0.1232;
                if (ResDispLookup.TryGetValue(key, out var vals))
                {
                    fa = vals.FA; fv = vals.FV; sds = vals.SDS; sd1 = vals.SD1;
                }

                // The four values are added as new unlabelled Number parameters with a null last
                // argument, after the declared inputs.
                data.AddParameter(new MParameter(MParameterInputType.Number, "FA", "", "", null) { Value = fa });
                data.AddParameter(new MParameter(MParameterInputType.Number, "FV", "", "", null) { Value = fv });
                data.AddParameter(new MParameter(MParameterInputType.Number, "SDS", "", "", null) { Value = sds });
                data.AddParameter(new MParameter(MParameterInputType.Number, "SD1", "", "", null) { Value = sd1 });
            }
            else if (method == "EQV_STATIC")
            {
                // Inject EPGA_EFF and KAE from the embedded lookup table
                string sc = (data.GetValue("SC") as string) ?? "S1";
                // SC falls back to "S1" when missing, so SZ "1", EPA 0.22 and no SC build
                // "1_0.22_S1".
                string key = $"{sz}_{epa}_{sc}";
                // On a miss, such as SC "S7" or EPA 0.3, this branch adds nothing, unlike the
                // RES_DISP branch, which has fallbacks.
                if (EqvStaticLookup.TryGetValue(key, out var vals))
                {
                    data.AddParameter(new MParameter(MParameterInputType.Number, "EPGA_EFF", "", "", null) { Value = vals.EPGA });
                    data.AddParameter(new MParameter(MParameterInputType.Number, "KAE", "", "", null) { Value = vals.KAE });
                }
            }
        }
    }
}
