/*
 * Declares one row of a pressure load: a load case name, a load type and up to four pressures P1
 * to P4. These field names match the keys that the plate pressure component reads from each
 * PRESSURE_LOAD_ITEMS entry. No APIKEY is set, so the output is data for other components rather
 * than a direct command.
 */
using Grasshopper;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreatePressureLoadItemComponent : MComponentBase3
    {
        /// <summary>
        /// Placed in the same eighth panel section as the pressure load assignment component.
        /// </summary>
        public override GH_Exposure ExposureCivil
        {
            get { return GH_Exposure.octonary; }
        }

        public override GH_Exposure ExposureGen
        {
            get { return GH_Exposure.octonary; }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("50726573-7375-7265-4C6F-61644974656D"); }
        }

        public CreatePressureLoadItemComponent()
            : base("Pressure Load Item", "Pressure Load Item", "Pressure Load Item", "Norbevia", "Static Loads")
        {
        }

        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resources.ico24_load_pressureload_pressureloads;
            }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "Pressure Load Item";
            data.AddParameter(MParameterInputType.Text, "LOADCASENAME", "Load Case Name", "Load Case Name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // Options come from the PSLT\LOADTYPE source. When a row has the value "Uniform", the
            // assignment component uses only P1, as the uniform pressure.
            data.AddParameter(MParameterInputType.Text, "LOADTYPE", "Load Type", "Load Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "PSLT\\LOADTYPE", "", null);
            data.AddParameter(MParameterInputType.Number, "LOAD_P1", "Load : P1", "Load : P1", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // P2 to P4 default to 0, so a row needs only a load case, a type and P1.
            data.AddParameter(MParameterInputType.Number, "LOAD_P2", "Load : P2", "Load : P2", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);
            data.AddParameter(MParameterInputType.Number, "LOAD_P3", "Load : P3", "Load : P3", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);
            data.AddParameter(MParameterInputType.Number, "LOAD_P4", "Load : P4", "Load : P4", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);

            data.Output = new MParameter(MParameterInputType.Data, "PressureLoadItem", "Pressure Load Item", "Pressure Load Item", "Pressure Load Item");
        }
    }
}
