/*
 * Builds a Grasshopper component that turns a steel shape, an optional second steel shape, an
 * optional concrete shape and a type number into one combined shape code. InitializeData declares
 * the inputs and output on an MData, and AddUserParameter later reads those same inputs back from
 * it. It joins each input's nested SHAPE code with an open/closed letter into a key, maps that key
 * to a fixed code, and adds the code as a SHAPE parameter. When any input comes from a "Shape
 * User" component, it also sets SRC_TYPE to 2.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using System;
using System.Linq;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateShapeSRCComponent : MComponentBase3
    {
        /// <summary>
        /// Worked example: steel "B", no second steel, concrete "SR" and SRCTYPE 1 give "B" + "_" +
        /// "SR" + "O" = "B_SRO", which maps to "CBO".
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            var list = data.GetParameterList();
            // "_" stands in for an absent input or a missing SHAPE entry, so "B__C" means a lone
            // steel shape with neither a second steel nor a concrete shape.
            string steel = "_";
            string steel2 = "_";
            string conc = "_";
            // Stays -1 when SRCTYPE is not supplied, and that value later yields the "C" letter.
            int srcType = -1;
            bool isUser = false;

            foreach (var p in list)
            {
                // Unconnected inputs are skipped, so their "_" defaults remain in the key.
                if (p.Value == null) continue;

                // This check runs for every parameter, whatever its key, so a user shape on any
                // input sets the flag.
                if ((p.Value as MData)?.CompName == "Shape User")
                {
                    isUser = true;
                }

                if (p.Key == "SECT_STEEL")
                {
                    // Only the nested SHAPE entry matters here; if that entry is absent, the "_"
                    // default remains.
                    var shp = (p.Value as MData).GetParameterList().FirstOrDefault(x => x.Key == "SHAPE");
                    if (shp != null) steel = shp.Value as string;
                }
                else if (p.Key == "SECT_STEEL2")
                {
                    var shp = (p.Value as MData).GetParameterList().FirstOrDefault(x => x.Key == "SHAPE");
                    if (shp != null) steel2 = shp.Value as string;
                }
                else if (p.Key == "SECT_CONC")
                {
                    var shp = (p.Value as MData).GetParameterList().FirstOrDefault(x => x.Key == "SHAPE");
                    if (shp != null) conc = shp.Value as string;
                }
                else if (p.Key == "SRCTYPE")
                {
                    // Convert.ToInt32 also parses numeric text, which matters because SRCTYPE is
                    // declared as a Text input.
                    srcType = Convert.ToInt32(p.Value);
                }
            }

            string type1, type2, type3;
            // Only 1 gives "O"; every other value, including -1, 2, 4 and 5, gives "C".
            type1 = srcType == 1 ? "O" : "C";

            type2 = steel + steel2 + conc + type1;
            type3 = "";
            switch (type2)
            {
                // With srcType 4 the letter is always "C", so "RH2T" can only come from "HTSBC".
                case "HTSBO":
                case "HTSBC":
                    if (srcType == 4)
                        type3 = "RH2T";
                    else
                        type3 = "RHT";
                    break;
                case "B_SBO":
                    type3 = "RBO";
                    break;
                case "B_SBC":
                    type3 = "RBC";
                    break;
                case "P_SBO":
                    type3 = "RPO";
                    break;
                case "P_SBC":
                    type3 = "RPC";
                    break;
                case "B_SRO":
                    type3 = "CBO";
                    break;
                case "B_SRC":
                    type3 = "CBC";
                    break;
                case "P_SRO":
                    type3 = "CPO";
                    break;
                case "P_SRC":
                    type3 = "CPC";
                    break;
                // Open and closed variants of these lone-steel keys map to the same code.
                case "B__C":
                case "B__O":
                    type3 = "EBC";
                    break;
                case "P__C":
                case "P__O":
                    type3 = "EPC";
                    break;
                case "H_SBC":
                case "H_SBO":
                    type3 = "RHB";
                    break;
                case "H_SRC":
                case "H_SRO":
                    type3 = "CHB";
                    break;
                // Any combination not listed aborts the component with "Shape Error" instead of
                // producing a partial code.
                default:
                    throw new Exception("Shape Error");
            }

            if (type3 != "")
            {
                // The new parameter is routed to SECT_BEFORE\SHAPE, the same path the steel inputs
                // list among their entries.
                var param = new MParameter(MParameterInputType.Text, "SHAPE", "SRC Shape", "SRC Shape",
                    "SECT_BEFORE\\SHAPE",
                    GH_ParamAccess.item);
                param.Value = type3;
                data.AddParameter(param);
            }

            if (isUser)
            {
                // Replaces the fixed default of 1 that InitializeData gives SRC_TYPE.
                data.GetParameter("SRC_TYPE").Value = 2;
            }
        }

        /// <summary>
        /// Puts the component in the same exposure group in both modes.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.quarternary;

        public override GH_Exposure ExposureGen => GH_Exposure.quarternary;
        /// <summary>
        /// A constant GUID lets Grasshopper match saved definitions to this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("53686170-6553-5243-0000-000000000000");

        public CreateShapeSRCComponent() : base("Shape SRC", "Shape SRC", "Shape SRC",
            "Norbevia", "Properties")
        {
        }

        protected override System.Drawing.Bitmap Icon => Resources.ico24_properties_shapesrc;

        protected override void InitializeData(MData data)
        {
            data.Name = "Shape SRC";
            // Each string after the default value is kept unchanged in the parameter. SECT_STEEL2
            // and SECT_CONC carry "SRCTYPE=" lists of type numbers.
            data.AddParameter(MParameterInputType.Data, "SECT_STEEL", "Steel Shape", "Steel Shape", "",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", "SECTTYPE,SECT_BEFORE\\DATATYPE,SECT_BEFORE\\SHAPE");
            data.AddParameter(MParameterInputType.Data, "SECT_STEEL2", "Steel Shape2", "Steel Shape2", "",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SRCTYPE=4|5",
                "SECTTYPE,SECT_BEFORE\\DATATYPE,SECT_BEFORE\\DB_NAME,SECT_BEFORE\\SHAPE,SECT_BEFORE\\SECT_I\\SECT_NAME>SECT_BEFORE\\SECT_I\\SECT_NAME2");
            data.AddParameter(MParameterInputType.Data, "SECT_CONC", "Conc Shape", "Conc Shape", "",
                GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SRCTYPE=1|2|4|5",
                "SECT_BEFORE\\SECT_I\\>SECT_BEFORE\\SECT_J\\,SECTTYPE,SECT_BEFORE\\DATATYPE,SECT_BEFORE\\DB_NAME,SECT_BEFORE\\SHAPE");
            data.AddParameter(MParameterInputType.Text, "SRCTYPE", "Type", "Type", "",
                GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, null, "SECT\\SRCTYPE", "", null);
            // SECTTYPE is fixed to "SRC". SRC_TYPE is fixed to 1 unless a user shape is detected.
            data.AddParameter(MParameterInputType.Text, "SECTTYPE", "Section Type", "Section Type", "",
                GH_ParamAccess.item, RequireOptionEnum.Fixed, "SRC", "", "", null);
            data.AddParameter(MParameterInputType.Int, "SRC_TYPE", "SRC Type", "SRC Type", "SECT_BEFORE\\",
                GH_ParamAccess.item, RequireOptionEnum.Fixed, 1, "", "", null);

            // The output is one Data item named "ShapeSRC".
            data.Output = new MParameter(MParameterInputType.Data, "ShapeSRC", "Shape SRC", "Shape SRC", "Shape SRC",
                GH_ParamAccess.item);
        }


    }
}
