/*
 * Declares the inputs for one pressure-profile item whose variant is picked by PROFILE_TYPE:
 * STATIC requires soil pressure, and SEISMIC requires KH, REL_DISP and seismic pressure. Before
 * output, AddUserParameter drops PROFILE_TYPE and rewrites every remaining parameter's JKey under
 * a PRES_PROFILE_ITEMS prefix. The static earth pressure component looks for that prefix when it
 * splices several such items into numbered slots.
 */
using GrasshopperNorbeviaLink.Base;
using System;
using System.Drawing;
using GrasshopperNorbeviaLink.Properties;
using Grasshopper.Kernel;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreatePressureProfileItemsComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.hidden;
        public override GH_Exposure ExposureGen => GH_Exposure.senary;

        public override Guid ComponentGuid => new Guid("50524553-5052-4F46-494C-454954454D53");

        public CreatePressureProfileItemsComponent()
            : base("Pressure Profile Items", "Pressure Profile Items",
                "Pressure Profile Items", "Norbevia", "Static Loads")
        {
        }

        protected override Bitmap Icon => Resources.PressureProfileItems;

        protected override void InitializeData(MData data)
        {
            data.Name = "Pressure Profile Items";

            data.AddParameter(MParameterInputType.Text, "PROFILE_TYPE", "Pressure Profile Items Type", "Pressure Profile Items Type", "", default, RequireOptionEnum.Required, null, "PPITEMS\\PROFILE_TYPE");
            data.AddParameter(MParameterInputType.Number, "LEVEL", "Level of each pressure profile point", "Level of each pressure profile point", "");
            // The "PROFILE_TYPE=STATIC" and "PROFILE_TYPE=SEISMIC" last arguments tie these inputs
            // to the PROFILE_TYPE values, while LEVEL and ADD_PRES carry none and appear for every
            // type.
            data.AddParameter(MParameterInputType.Number, "SOIL_PRES", "Soil pressure at each level", "Soil pressure at each level", "", default, RequireOptionEnum.Required, null, "", "PROFILE_TYPE=STATIC");
            data.AddParameter(MParameterInputType.Number, "KH", "Horizontal seismic coefficient", "Horizontal seismic coefficient", "", default, RequireOptionEnum.Required, null, "", "PROFILE_TYPE=SEISMIC");
            data.AddParameter(MParameterInputType.Number, "REL_DISP", "Relative displacement", "Relative displacement", "", default, RequireOptionEnum.Required, null, "", "PROFILE_TYPE=SEISMIC");
            data.AddParameter(MParameterInputType.Number, "SEIS_PRES", "Seismic pressure at each level", "Seismic pressure at each level", "", default, RequireOptionEnum.Required, null, "", "PROFILE_TYPE=SEISMIC");
            data.AddParameter(MParameterInputType.Number, "ADD_PRES", "Additional pressure at each level", "Additional pressure at each level", "");

            // Output parameter
            data.Output = new MParameter(MParameterInputType.Data, "PressureProfileItems",
                "Pressure Profile Items", "Pressure Profile Items", "Pressure Profile Items");
        }

        protected override void AddUserParameter(MData data)
        {
            // Remove the profile type and prefix all keys with PRES_PROFILE_ITEMS\ to nest them under PRES_PROFILE_ITEMS
            data.RemoveParameter("PROFILE_TYPE");

            // PROFILE_TYPE is removed first so it is neither rekeyed nor emitted. Each JKey
            // becomes the prefix plus the Key, e.g. LEVEL gets "PRES_PROFILE_ITEMS\\LEVEL", which
            // replaces any JKey set earlier.
            foreach (var param in data.GetParameterList())
                param.JKey = "PRES_PROFILE_ITEMS\\" + param.Key;

            // Base handling runs only after the JKeys are rewritten, so it sees the prefixed keys.
            base.AddUserParameter(data);
        }
    }
}
