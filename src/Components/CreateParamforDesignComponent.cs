/*
 * Declares a Grasshopper component with four required numbers, HT, BT, T1 and T2. Their paths
 * place them at indices 0 to 3 of the SECT_BEFORE\SECT_I\vSIZE array, and a single data output
 * carries the result.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.LocalDB;
using GrasshopperNorbeviaLink.Properties;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateParamforDesignComponent : Base.MComponentBase3
    {
        /// <summary>
        /// Exposed in the quinary group under ExposureCivil and hidden under ExposureGen.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.quinary;

        public override GH_Exposure ExposureGen => GH_Exposure.hidden;

        public override Guid ComponentGuid => new Guid("F11F6B98-6A2C-47E8-86C1-A87A99F5F235"); //{F11F6B98-6A2C-47E8-86C1-A87A99F5F235}


        public CreateParamforDesignComponent() : base("Param for Design", "Param for Design", "Param for Design", "Norbevia", "Properties")
        {
        }

        protected override Bitmap Icon => Resources.ico24_properties_paramfordesign;

        protected override void InitializeData(MData data)
        {
            data.Name = "Param for Design";
            // The trailing index of each path sets the array position. HT goes to vSIZE[0] and T2
            // to vSIZE[3], so editing these indices reorders the array.
            data.AddParameter(MParameterInputType.Number, "HT", "HT", "HT",
                "SECT_BEFORE\\SECT_I\\vSIZE\\0",
                GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number, "BT", "BT", "BT",
                "SECT_BEFORE\\SECT_I\\vSIZE\\1",
                GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number, "T1", "T1", "T1",
                "SECT_BEFORE\\SECT_I\\vSIZE\\2",
                GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number, "T2", "T2", "T2",
                "SECT_BEFORE\\SECT_I\\vSIZE\\3",
                GH_ParamAccess.item, RequireOptionEnum.Required);
            // The output is keyed "ParamforDesign" and carries the four values.
            data.Output = new MParameter(MParameterInputType.Data, "ParamforDesign", "Param for Design", "Param for Design", "Param for Design", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
