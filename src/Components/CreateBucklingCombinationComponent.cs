/*
 * Defines a Grasshopper component that builds one buckling combination entry: a required load case
 * name, a scale factor and a required load type. The buckling analysis control reads entries with
 * these same keys.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Properties;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateBucklingCombinationComponent : Base.MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.tertiary;

        public override GH_Exposure ExposureGen => GH_Exposure.tertiary;

        public override Guid ComponentGuid => new Guid("4275636B-6C69-6E67-436F-6D62696E6174");

        public CreateBucklingCombinationComponent()
          : base("Buckling Combination", "Buckling Combination", "Buckling Combination", "Norbevia", "Analysis")
        { }

        protected override Bitmap Icon => Resources.ico24_analysis_analysiscontrol_buckling;

        protected override void InitializeData(MData data)
        {
            data.Name = "Buckling Combination";

            data.AddParameter(MParameterInputType.Text, "LCNAME", "Load Case Name", "Load Case Name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);
            // Optional, so an unconnected input falls back to a factor of 1.
            data.AddParameter(MParameterInputType.Number, "FACTOR", "Scale Factor", "Scale Factor", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 1);
            data.AddParameter(MParameterInputType.Int, "LOAD_TYPE", "Load Type", "Load Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "BUCK\\LOAD_TYPE");

            data.Output = new MParameter(MParameterInputType.Data, "BucklingCombination", "Buckling Combination", "Buckling Combination", "Buckling Combination");
        }
    }
}
