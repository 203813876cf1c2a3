/*
 * Declares the component that outputs a record for a load group deactivated in a construction
 * stage. Its inputs mirror the activation component: group name, DAY defaulting to "FIRST" with
 * "STAG\\DAY", and DAY_ADD conditioned on "DAY=Additional Steps". Only the labels, the record
 * name, the output name and the GUID differ.
 */
using System;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateCSDeactLoadGroupComponent : Base.MComponentBase3
    {
        public override GH_Exposure ExposureCivil { get { return GH_Exposure.secondary; } }
        public override GH_Exposure ExposureGen { get { return GH_Exposure.secondary; } }
        /// <summary>
        /// This identity must differ from CreateCSActLoadGroupComponent's GUID, or Grasshopper
        /// could not tell the two look-alike components apart.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("43534465-6163-744C-6F61-6447726F7570"); } }
        public CreateCSDeactLoadGroupComponent() : base("C.S Deact. Load Group", "C.S Deact. Load Group", "C.S Deact. Load Group", "Norbevia", "Construction Stage")
        {
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Resources.ico24_load_loadtables_csload; }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "C.S Deact. Load Group";
            data.AddParameter(MParameterInputType.Text, "LOAD_NAME", "Deactivated Load Group Name", "Deactivated Load Group Name", "");
            data.AddParameter(MParameterInputType.Text, "DAY", "Inactive day", "Inactive day", "", GH_ParamAccess.item, RequireOptionEnum.Optional, "FIRST", "STAG\\DAY");
            // DAY_ADD keeps the same "DAY" prefix and condition text as the activation side. Both
            // components therefore emit the same field layout for the same inputs.
            data.AddParameter(MParameterInputType.Text, "DAY_ADD", "Additional Steps", "Additional Steps", "DAY", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "DAY=Additional Steps");

            data.Output = new MParameter(MParameterInputType.Data, "CSDeactLoadGroup", "C.S Deact. Load Group", "C.S Deact. Load Group", "C.S Deact. Load Group");
        }
    }

}
