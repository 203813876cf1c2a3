/*
 * Collects soil-property inputs for the POSP API key and flattens the attached soil characteristic
 * records into indexed parameters. InitializeData declares the levels, the option flag and a
 * SOIL_CHAR list input. AddUserParameter then replaces that list with one numeric parameter per
 * present field of each record, keyed ITEMS_<FIELD>_<i> with the path ITEMS\<i>\<FIELD>. The field
 * keys read here are the six keys declared by the Soil Characteristic component, so renaming a key
 * there requires the same change here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateParameterofSoilPropertiesComponent : MComponentBase3
    {
        public override Grasshopper.Kernel.GH_Exposure ExposureCivil => Grasshopper.Kernel.GH_Exposure.hidden;

        public override Grasshopper.Kernel.GH_Exposure ExposureGen => Grasshopper.Kernel.GH_Exposure.senary;

        public override Guid ComponentGuid => new Guid("42A73B3C-46CD-47BE-AB2D-DFCFDC03E5D4");

        public CreateParameterofSoilPropertiesComponent()
            : base("Parameter of Soil Properties", "Parameter of Soil Properties", "Parameter of Soil Properties", "Norbevia", "Static Loads")
        {
        }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_load_pressureload_ParameterofSoilProperties;

        protected override void InitializeData(MData data)
        {
            data.Name = "Parameter of Soil Properties";
            data.APIKEY = "POSP";

            // Specific parameters
            data.AddParameter(MParameterInputType.Text, "NAME", "Name", "Name", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Text, "DESC", "Description", "Description", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional);
            // The trailing false is passed as this flag's default value.
            data.AddParameter(MParameterInputType.Bool, "OPT_USE_N", "Use N Value", "Use N Value", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            data.AddParameter(MParameterInputType.Number, "GROUND_LEVEL", "Level of Ground Surface", "Level of Ground Surface", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number, "BEDROCK_LEVEL", "Level of Bedrock", "Level of Bedrock", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number, "FOOTING_LEVEL", "Level of Footing Bottom", "Level of Footing Bottom", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required);
            // Declared with list access so several soil characteristic records can be wired in;
            // AddUserParameter consumes and removes it.
            data.AddParameter(MParameterInputType.Data, "SOIL_CHAR", "Soil Characteristic", "Soil Characteristic from Soil Characteristic component", "", Grasshopper.Kernel.GH_ParamAccess.list, RequireOptionEnum.Required);

            // Output
            data.Output = new MParameter(MParameterInputType.Data, "ParameterofSoilProperties", "Parameter of Soil Properties", "Parameter of Soil Properties", "Parameter of Soil Properties", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required);
        }

        /// <summary>
        /// 기본 파라미터 외의 사용자 파라미터 추가하는 경우 오버라이드
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            var rawSoilCharacteristic = data.GetValue("SOIL_CHAR");
            // With no SOIL_CHAR value the method returns before making any change, so the
            // SOIL_CHAR parameter itself stays in the data.
            if (rawSoilCharacteristic == null)
            {
                return;
            }

            // Removed before unpacking, so the raw list never stays in the data. If no record
            // survives the filter below, nothing replaces it.
            data.RemoveParameter("SOIL_CHAR");

            // 리스트 형태로 입력되는 SOIL_CHAR 처리
            var soilCharList = new List<MData>();

            // Accepts either a list or a single value. Each element is unwrapped from MDataGoo
            // when its Value is set, taken directly when it is already MData, and otherwise
            // skipped.
            if (rawSoilCharacteristic is IList list) {
                foreach (var item in list) {
                    if (item is MDataGoo goo && goo.Value != null) soilCharList.Add(goo.Value);
                    else if (item is MData md) soilCharList.Add(md);
                }
            } else {
                if (rawSoilCharacteristic is MDataGoo goo && goo.Value != null) soilCharList.Add(goo.Value);
                else if (rawSoilCharacteristic is MData md) soilCharList.Add(md);
            }

            // Reached when every input was unrecognised or empty, so nothing is added; SOIL_CHAR
            // has already been removed at this point.
            if (soilCharList.Count == 0)
            {
                return;
            }

            // 리스트 형태로 입력되는 SOIL_CHAR 처리
            for (int i = 0; i < soilCharList.Count; i++)
            {
                // The index i counts only records that passed the filter, so skipped inputs leave
                // no gaps. With inputs [record, goo with null Value, record], the two records
                // become items 0 and 1.
                var soilChar = soilCharList[i];

                // SOIL_CHAR -> ITEMS
                var height = soilChar.GetValue("HEIGHT");
                // Each field is added only when the record holds a value for it, so a record
                // missing DENSITY yields no ITEMS_DENSITY_i parameter rather than an empty one.
                if (height != null)
                {
                    // For the first record, a height produces the key ITEMS_HEIGHT_0 and the path
                    // ITEMS\0\HEIGHT; the name and nickname are left blank.
                    data.AddParameter(new MParameter(MParameterInputType.Number, $"ITEMS_HEIGHT_{i}", "", "", $"ITEMS\\{i}\\HEIGHT", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required) { Value = height });
                }
                var angleOrN = soilChar.GetValue("ANGLE_OR_N");
                if (angleOrN != null)
                {
                    data.AddParameter(new MParameter(MParameterInputType.Number, $"ITEMS_ANGLE_OR_N_{i}", "", "", $"ITEMS\\{i}\\ANGLE_OR_N", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required) { Value = angleOrN });
                }
                var density = soilChar.GetValue("DENSITY");
                if (density != null)
                {
                    data.AddParameter(new MParameter(MParameterInputType.Number, $"ITEMS_DENSITY_{i}", "", "", $"ITEMS\\{i}\\DENSITY", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required) { Value = density });
                }
                var vs = soilChar.GetValue("VS");
                if (vs != null)
                {
                    data.AddParameter(new MParameter(MParameterInputType.Number, $"ITEMS_VS_{i}", "", "", $"ITEMS\\{i}\\VS", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required) { Value = vs });
                }
                var kh = soilChar.GetValue("KH");
                if (kh != null)
                {
                    data.AddParameter(new MParameter(MParameterInputType.Number, $"ITEMS_KH_{i}", "", "", $"ITEMS\\{i}\\KH", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required) { Value = kh });
                }
                var disp = soilChar.GetValue("DISP");
                if (disp != null)
                {
                    data.AddParameter(new MParameter(MParameterInputType.Number, $"ITEMS_DISP_{i}", "", "", $"ITEMS\\{i}\\DISP", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required) { Value = disp });
                }
            }
        }
    }
}
