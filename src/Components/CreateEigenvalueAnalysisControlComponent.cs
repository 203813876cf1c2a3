/*
 * Declares a Grasshopper component that registers, under the API key EIGV, the inputs of an
 * eigenvalue analysis control record and one Data output. The Required TYPE text input drives the
 * rest: each later input has a condition naming one of the TYPE values EIGEN, LANCZOS or RITZ. The
 * Lanczos search limits add a second, comma-joined condition on bMINMAX.
 */
using System;
using System.Drawing;
using Grasshopper;
using Grasshopper.Kernel;

using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateEigenvalueAnalysisControlComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil
        {
            // The fourth panel section is used in both exposure properties, the same as the Ritz
            // vector component.
            get { return GH_Exposure.quarternary; }
        }
        public override GH_Exposure ExposureGen
        {
            get { return GH_Exposure.quarternary; }
        }
        public override Guid ComponentGuid
        {
            get { return new Guid("45696765-6E76-616C-7565-416E616C7973"); }
        }

        public CreateEigenvalueAnalysisControlComponent()
          : base("Eigenvalue Analysis Control", "Eigenvalue Analysis Control", "Eigenvalue Analysis Control", "Norbevia", "Analysis")
        {}

        protected override Bitmap Icon
        {
            get { return Resources.ico24_analysis_analysiscontrol_eigenvalue; }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "Eigenvalue Analysis Control";
            data.APIKEY = "EIGV";

            data.AddParameter(MParameterInputType.Int, "KEY", "ID", "ID", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1);

            // TYPE is Required and has no default. Its extra string @"EIGV\TYPE" is this
            // component's APIKEY followed by the key.
            data.AddParameter(MParameterInputType.Text, "TYPE", "Type of analysis", "Type of analysis", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, @"EIGV\TYPE");
            // iFREQ is the only input tied to more than one TYPE value, EIGEN and LANCZOS, with
            // the bar separating them.
            data.AddParameter(MParameterInputType.Int, "iFREQ", "Eigen Vectors Number of frequencies", "Eigen Vectors Number of frequencies", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=EIGEN|LANCZOS");

            // Under EIGEN, iITER is Required, while iDIM and TOL are Optional with null defaults.
            data.AddParameter(MParameterInputType.Int, "iITER", "Eigen Vectors Number of iterations", "Eigen Vectors Number of iterations", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=EIGEN");
            data.AddParameter(MParameterInputType.Int, "iDIM", "Eigen Vectors Subspace dimension", "Eigen Vectors Subspace dimension", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "TYPE=EIGEN");
            data.AddParameter(MParameterInputType.Number, "TOL", "Eigen Vectors Convergence Tolerance", "Eigen Vectors Convergence Tolerance", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "TYPE=EIGEN");

            data.AddParameter(MParameterInputType.Bool, "bMINMAX", "Eigen Vectors Frequency range of interest", "Eigen Vectors Frequency range of interest", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "TYPE=LANCZOS");
            // FRMIN and FRMAX share the condition TYPE=LANCZOS,bMINMAX=TRUE. FRMIN defaults to 0,
            // while FRMAX is Required with no default. bMINMAX itself defaults to false.
            data.AddParameter(MParameterInputType.Number, "FRMIN", "Eigen Vectors Search from", "Eigen Vectors Search from", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "TYPE=LANCZOS,bMINMAX=TRUE");
            data.AddParameter(MParameterInputType.Number, "FRMAX", "Eigen Vectors Search to", "Eigen Vectors Search to", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "TYPE=LANCZOS,bMINMAX=TRUE");
            data.AddParameter(MParameterInputType.Bool, "bSTRUM", "Eigen Vectors Strum Sequence check", "Eigen Vectors Strum Sequence check", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "TYPE=LANCZOS");

            // Under RITZ, bINCNL defaults to false, iGNUM has a null default, and vRITZ is the
            // only Required input, taking a list of Data items.
            data.AddParameter(MParameterInputType.Bool, "bINCNL", "Ritz Vectors Include GL - link force vector", "Ritz Vectors Include GL - link force vector", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "TYPE=RITZ");
            data.AddParameter(MParameterInputType.Int, "iGNUM", "Ritz Vectors Number of GL - link force vector", "Ritz Vectors Number of GL - link force vector", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "TYPE=RITZ");
            data.AddParameter(MParameterInputType.Data, "vRITZ", "Ritz Vectors List", "Ritz Vectors List", "", GH_ParamAccess.list, RequireOptionEnum.Required, null, "", "TYPE=RITZ");

            // The output is a single Required Data item.
            data.Output = new MParameter(MParameterInputType.Data, "EigenvalueAnalysisControl", "Eigenvalue Analysis Control", "Eigenvalue Analysis Control", "Eigenvalue Analysis Control", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
