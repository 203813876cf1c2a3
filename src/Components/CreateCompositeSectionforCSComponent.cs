/*
 * Builds the composite-section record used in construction stages, under API key "CSCS".
 * InitializeData declares a fixed ID, the section, the active stage, the composite type, a tapered
 * flag and a list of part records at vPARTINFO. AddUserParameter then reads that list back and
 * adds one numbered PART input per element, so the part numbering follows list order.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateCompositeSectionforCSComponent : Base.MComponentBase3
    {
        /// <summary>
        /// Each part record gets a PART value equal to its one-based position. For example, three
        /// parts produce PART1, PART2 and PART3 with values 1, 2 and 3, at paths vPARTINFO\0\PART
        /// through vPARTINFO\2\PART.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            // The `as` cast yields null when vPARTINFO is missing or is not a List<MData>. In that
            // case no PART inputs are added.
            List<MData> li = data.GetValue("vPARTINFO") as List<MData>;
            if (li != null)
            {
                for (int i = 0; i < li.Count; i++)
                {
                    int num = i + 1;
                    data.AddParameter(new MParameter(MParameterInputType.Int, "PART" + num, "", "", $"vPARTINFO\\{i}\\PART")
                    {
                        Value = num
                    });
                }
            }
        }

        public override GH_Exposure ExposureCivil { get { return GH_Exposure.tertiary; } }
        public override GH_Exposure ExposureGen { get { return GH_Exposure.tertiary; } }
        public override Guid ComponentGuid { get { return new Guid("436F6D70-6F73-6974-6553-656374696F6E"); } }
        public CreateCompositeSectionforCSComponent() : base("Composite Section for C.S", "Composite Section for C.S", "Composite Section for C.S", "Norbevia", "Construction Stage")
        {
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Resources.ico24_load_constructionstagedata_compositesectionforcs; }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "Composite Section for C.S";
            data.APIKEY = "CSCS";
            // KEY is Fixed at 0, so users cannot set the record ID through this component.
            data.AddParameter(MParameterInputType.Int, "KEY", "ID", "ID", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0);
            data.AddParameter(MParameterInputType.Int, "SEC", "Section ID", "Section ID", "");
            data.AddParameter(MParameterInputType.Text, "ASTAGE", "Active Stage", "Active Stage", "");
            // TYPE is required; "O" is passed in the extra string slot, not as the default.
            data.AddParameter(MParameterInputType.Text, "TYPE", "Composite Type", "Composite Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "O");
            data.AddParameter(MParameterInputType.Bool, "bTAP", "Tapered Type", "Tapered Type", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            // vPARTINFO uses list access, so several part records can feed one section;
            // AddUserParameter counts them.
            data.AddParameter(MParameterInputType.Data, "vPARTINFO", "Part Informations", "Part Informations", "", GH_ParamAccess.list);

            data.Output = new MParameter(MParameterInputType.Data, "CompositeSectionforCS", "Composite Section for C.S", "Composite Section for C.S", "Composite Section for C.S");
        }
    }

}
