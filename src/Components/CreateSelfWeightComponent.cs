/*
 * Declares a self-weight load under the BODF key. It holds an ID, a load case, an optional group
 * and three factors X, Y, Z written as FV\0 to FV\2. Each factor defaults to 0, so any direction
 * the user leaves out contributes nothing.
 */
using Grasshopper;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateSelfWeightComponent : MComponentBase3
    {
        /// <summary>
        /// Both exposures use the third panel section.
        /// </summary>
        public override GH_Exposure ExposureCivil
        {
            get { return GH_Exposure.tertiary; }
        }

        public override GH_Exposure ExposureGen
        {
            get { return GH_Exposure.tertiary; }
        }

        public override Guid ComponentGuid
        {
            // Fixed component identifier that saved definitions depend on. It must stay unique.
            get { return new Guid("53656C66-5765-6967-6874-000000000000"); }
        }

        public CreateSelfWeightComponent()
            : base("Self Weight", "Self Weight", "Self Weight", "Norbevia", "Static Loads")
        {
        }

        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resources.ico24_load_structureloadsmasses_selfweight;
            }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "Self Weight";
            data.APIKEY = "BODF";
            // Unlike the load type component, the ID here is required, so every self-weight entry
            // must be given a key.
            data.AddParameter(MParameterInputType.Int, "KEY", "Self Weight ID", "Self Weight ID", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            data.AddParameter(MParameterInputType.Text, "LCNAME", "Load Case Name", "Load Case Name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            data.AddParameter(MParameterInputType.Text, "GROUP_NAME", "Load Group Name", "Load Group Name", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);

            // The factors are stored as one three-slot FV array in X, Y, Z order, not as separate
            // fields.
            data.AddParameter(MParameterInputType.Number, "FV1", "X", "X", "FV\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);
            data.AddParameter(MParameterInputType.Number, "FV2", "Y", "Y", "FV\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);
            data.AddParameter(MParameterInputType.Number, "FV3", "Z", "Z", "FV\\2", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);



            // The output holds the assembled self-weight data under the "SelfWeight" name.
            data.Output = new MParameter(MParameterInputType.Data, "SelfWeight", "Self Weight", "Self Weight", "Self Weight");
        }
    }
}
