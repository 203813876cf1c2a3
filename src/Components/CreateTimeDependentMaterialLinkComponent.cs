/*
 * Declares a link from a material number, under API key TMAT, to a creep/shrinkage name and a
 * compressive strength name, producing one data output.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Rhino.Geometry;

using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateTimeDependentMaterialLinkComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.secondary;
        public override GH_Exposure ExposureGen => GH_Exposure.secondary;
        public override Guid ComponentGuid => new Guid("54696D65-4465-7065-6E64-656E744D6174");
	    public CreateTimeDependentMaterialLinkComponent() : base("Time Dependent Material Link", "Time Dependent Material Link", "Time Dependent Material Link", "Norbevia", "Properties"){}
        protected override Bitmap Icon => Resources.ico24_properties_tdm_materiallink;
        protected override void InitializeData(MData data)
        {
            data.Name = "Time Dependent Material Link";
            data.APIKEY = "TMAT";
            // The material number is the required key. Both names are optional and default to
            // empty strings, so either link can be left unset.
            data.AddParameter(MParameterInputType.Int, "KEY", "Material No.", "Material No.", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Text, "TDMT_NAME", "Creep/Shrinkage Name", "Creep/Shrinkage Name", "", GH_ParamAccess.item, RequireOptionEnum.Optional, "");
            data.AddParameter(MParameterInputType.Text, "TDME_NAME", "Comp. Strength Name", "Comp. Strength Name", "", GH_ParamAccess.item, RequireOptionEnum.Optional, "");

            data.Output = new MParameter(MParameterInputType.Data, "TimeDependentMaterialLink", "Time Dependent Material Link", "Time Dependent Material Link", "Time Dependent Material Link", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
