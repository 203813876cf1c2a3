/*
 * Declares a Grasshopper component that describes a beam result table request, sent with APIKEY
 * POST/TABLE, and supplies a default column list when none is given. InitializeData registers the
 * inputs, including TABLE_TYPE and COMPONENTS. AddUserParameter later reads the chosen TABLE_TYPE,
 * and if COMPONENTS is still null it stores the column names for that type before handing the data
 * to the base class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateResultTableBeamComponent : MComponentBaseResultTable
    {
        // Override methods
        protected override void AddUserParameter(MData data)
        {
            // `as string` yields null for a missing or non-string value, and null matches no case
            // below, so the default list ends up empty.
            var type = data.GetValue("TABLE_TYPE") as string;
            var param = data.GetParameterList().FirstOrDefault(x => x.Key == "COMPONENTS");
            // Only a null value is replaced, so a list the user wired into COMPONENTS is kept as
            // given.
            if (param.Value == null)
            {
                var lstComponents = new List<string>();
                // Matching is exact and case-sensitive. Any other string leaves lstComponents
                // empty, and that empty list, not null, is still stored below.
                switch (type)
                {
                    // Fourteen columns: the identifiers Elem, Load, Stage, Step and Part, followed
                    // by nine results from Axial to W-Moment.
                    case "BEAMFORCE":
                        lstComponents.Add("Elem");
                        lstComponents.Add("Load");
                        lstComponents.Add("Stage");
                        lstComponents.Add("Step");
                        lstComponents.Add("Part");
                        lstComponents.Add("Axial");
                        lstComponents.Add("Shear-y");
                        lstComponents.Add("Shear-z");
                        lstComponents.Add("Torsion");
                        lstComponents.Add("Moment-y");
                        lstComponents.Add("Moment-z");
                        lstComponents.Add("Bi-Moment");
                        lstComponents.Add("T-Moment");
                        lstComponents.Add("W-Moment");
                        break;
                    // Seven columns with no Stage or Step but an added Type column; the only
                    // results are Axial, Shear-z and Moment-y.
                    case "BEAMFORCESTP":
                        lstComponents.Add("Elem");
                        lstComponents.Add("Load");
                        lstComponents.Add("Part");
                        lstComponents.Add("Type");
                        lstComponents.Add("Axial");
                        lstComponents.Add("Shear-z");
                        lstComponents.Add("Moment-y");
                        break;
                    // Seventeen columns: the same five identifiers as BEAMFORCE, then Axial and
                    // two shears, four Bend entries and five Cb entries.
                    case "BEAMSTRESS":
                        lstComponents.Add("Elem");
                        lstComponents.Add("Load");
                        lstComponents.Add("Stage");
                        lstComponents.Add("Step");
                        lstComponents.Add("Part");
                        lstComponents.Add("Axial");
                        lstComponents.Add("Shear-y");
                        lstComponents.Add("Shear-z");
                        lstComponents.Add("Bend(+y)");
                        lstComponents.Add("Bend(-y)");
                        lstComponents.Add("Bend(+z)");
                        lstComponents.Add("Bend(-z)");
                        lstComponents.Add("Cb(min/max)");
                        lstComponents.Add("Cb1(-y+z)");
                        lstComponents.Add("Cb2(+y+z)");
                        lstComponents.Add("Cb3(+y-z)");
                        lstComponents.Add("Cb4(-y-z)");
                        break;
                }

                param.Value = lstComponents;
            }
            // Runs after the default is stored, so the base call receives the filled COMPONENTS
            // value.
            base.AddUserParameter(data);
        }

        public override GH_Exposure ExposureCivil => GH_Exposure.secondary;

        public override GH_Exposure ExposureGen => GH_Exposure.secondary;
        /// <summary>
        /// Grasshopper matches saved definitions by ComponentGuid, so this literal must stay fixed.
        /// </summary>
        public override Guid ComponentGuid => new Guid("52657375-6C74-5461-626C-654265616D00");

        public CreateResultTableBeamComponent() : base("Result Table Beam", "Result Table Beam", "Result Table Beam", "Norbevia", "Results")
        {
        }

        protected override Bitmap Icon => Resources.ico24_results_tables_beam;

        protected override void InitializeData(MData data)
        {
            data.Name = "Result Table Beam";
            data.APIKEY = "POST/TABLE";
            // TABLE_NAME is the only Fixed input here and passes the string NAME in the slot where
            // COMPONENTS passes null.
            data.AddParameter(MParameterInputType.Text, "TABLE_NAME", "Table Name", "Table Name",
                @"", GH_ParamAccess.item, RequireOptionEnum.Fixed, @"NAME");
            // The trailing TABLE\TABLE_TYPE_BEAM argument is specific to this component. The
            // switch above recognises BEAMFORCE, BEAMFORCESTP and BEAMSTRESS.
            data.AddParameter(MParameterInputType.Text, "TABLE_TYPE", "Result Table Type", "Result Table Type",
                @"", GH_ParamAccess.item, RequireOptionEnum.Required, null, @"TABLE\TABLE_TYPE_BEAM");
            data.AddParameter(MParameterInputType.Text, "COMPONENTS", "Components of Result Table",
                "Components of Result Table",
                @"", GH_ParamAccess.list, RequireOptionEnum.Optional, null);
            data.AddParameter(MParameterInputType.Data, "NODE_ELEMS", "Element No. Input", "Element No. Input",
                @"", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Text, "LOAD_CASE_NAMES", "Static Load / Load Combination Name & Type",
                "Static Load / Load Combination Name & Type",
                @"", GH_ParamAccess.list, RequireOptionEnum.Required);
            // PARTS is a list input, yet its value slot holds one comma-joined string, Part I,Part
            // J, where other optional inputs pass null or nothing.
            data.AddParameter(MParameterInputType.Text, "PARTS", "Element Part Number", "Element Part Number",
                @"", GH_ParamAccess.list, RequireOptionEnum.Optional, @"Part I,Part J");
            data.AddParameter(MParameterInputType.Text, "STAGE_STEP", "Stage Step Name", "Stage Step Name",
                @"", GH_ParamAccess.list, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Data, "OPTION", "Option", "Option",
                @"", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.Output = new MParameter(MParameterInputType.Data, "ResultTableBeam", "Result Table Beam",
                "Result Table Beam", "Result Table Beam");
        }
    }
}
