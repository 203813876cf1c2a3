using GH_IO.Serialization;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using Newtonsoft.Json;
using System;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateTaperedShapeComponent : MComponentBase3
    {
        /// <summary>
        /// Adds a TYPE parameter copying DATATYPE only when it is 1 or 2, and always adds SECTTYPE
        /// "TAPERED"; for example, DATATYPE 3 adds SECTTYPE alone.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            int datatype = (int)(data.GetValue("SECTION_I") as MData).GetValue("DATATYPE");
            if (datatype == 1)
            {
                // TYPE is given "SECT_BEFORE\\" as its fifth argument, the same value the Y_VAR
                // and Z_VAR inputs pass in their declarations.
                data.AddParameter(new MParameter(MParameterInputType.Int, "TYPE", "", "", "SECT_BEFORE\\") { Value = 1 });
            }
            else if (datatype == 2)
            {
                data.AddParameter(new MParameter(MParameterInputType.Int, "TYPE", "", "", "SECT_BEFORE\\") { Value = 2 });
            }
            data.AddParameter(new MParameter(MParameterInputType.Text, "SECTTYPE", "", "", null) { Value = "TAPERED" });
        }
        public override GH_Exposure Exposure => GH_Exposure.septenary;
        public override Guid ComponentGuid => new Guid("54617065-7265-6453-6861-706500000000");

        public CreateTaperedShapeComponent()
: base("Tapered Shape", "Tapered Shape", "Tapered Shape", "Norbevia", "Properties")
{
        }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_properties_section_sectionproperties;

        protected override void InitializeData(MData data)
        {
            data.Name = "Tapered Shape";
            // RequireOptionEnum.Fixed with the value "TAPERED" pins the section type, which
            // AddUserParameter writes again as text.
            data.AddParameter(MParameterInputType.Text, "SECTTYPE", "SectType", "SectType", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "TAPERED", "", "", null);
            data.AddParameter(MParameterInputType.Data, "SECTION_I", "Section I", "Section I", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
			data.AddParameter(MParameterInputType.Data, "SECTION_J", "Section J", "Section J", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", "SECT_I>SECT_J");
			data.AddParameter(MParameterInputType.Int, "Y_VAR", "y axis variations", "y axis variations", "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "SECT\\Y_VAR", "", null);
			data.AddParameter(MParameterInputType.Int, "Z_VAR", "z axis variations", "z axis variations", "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "SECT\\Y_VAR", "", null);
            data.Output = new MParameter(MParameterInputType.Data, "TaperedShape", "Tapered Shape", "Tapered Shape", "Tapered Shape");
		}
	}
}
