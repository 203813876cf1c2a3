/*
 * Declares a Grasshopper component that computes nothing: it fixes identity, toolbar placement and
 * icon, then describes three required inputs (an element number, a method text and a numeric
 * value) and one Data output. None of the inputs has a condition string, so all three are tied to
 * nothing else and apply together.
 */
using GrasshopperNorbeviaLink.Base;
using System;
using GrasshopperNorbeviaLink.Properties;
using System.Drawing;
using Grasshopper.Kernel;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateChangePropertyComponent : MComponentBase3
    {
        public override Grasshopper.Kernel.GH_Exposure ExposureCivil => Grasshopper.Kernel.GH_Exposure.secondary;
        public override Grasshopper.Kernel.GH_Exposure ExposureGen => Grasshopper.Kernel.GH_Exposure.secondary;
        /// <summary>
        /// Grasshopper stores this Guid with saved definitions, so the literal must stay unchanged;
        /// it differs from the other components' literals.
        /// </summary>
        public override Guid ComponentGuid => new Guid("4368616E-6765-5072-6F70-657274790000");

        /// <summary>
        /// Initializes a new instance of the CreateChangePropertyComponent class.
        /// </summary>
        public CreateChangePropertyComponent()
          : base("Change Property", "Change Property", "Change Property", "Norbevia", "Properties")
        {
        }

        protected override Bitmap Icon => Resources.ico24_properties_tdm_changeproperty;

        protected override void InitializeData(MData data)
        {
            data.Name = "Change Property";
            data.APIKEY = "EDMP";
            // KEY is required here, unlike the optional KEY of the tendon-loss component.
            data.AddParameter(MParameterInputType.Int, "KEY", "Element No.", "Element No.", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // TYPE is text carrying the "O" flag, and H_VS on the next line supplies one number to
            // go with it.
            data.AddParameter(MParameterInputType.Text, "TYPE", "Change Property Method", "Change Property Method", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "O", "", null);
            data.AddParameter(MParameterInputType.Number, "H_VS", "Change Property Value", "Change Property Value", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            data.Output = new MParameter(MParameterInputType.Data, "ChangeProperty", "Change Property", "Change Property", "Change Property", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null);
        }
    }
}
