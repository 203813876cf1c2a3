/*
 * Declares a Grasshopper component that builds one Ritz vector entry as a Data item.
 * InitializeData registers KIND, CASE and iNOG. AddUserParameter then reads KIND's value and adds
 * a KIND_ entry, plus a GROUND entry whenever the value is anything other than CASE.
 */
using System;
using System.Drawing;
using Grasshopper;
using Grasshopper.Kernel;

using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateEigenvalueRitzVectorsComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil
        {
            get { return GH_Exposure.quarternary; }
        }
        public override GH_Exposure ExposureGen
        {
            get { return GH_Exposure.quarternary; }
        }
        public override Guid ComponentGuid
        {
            get { return new Guid("45696765-6E76-616C-7565-5269747A5665"); }
        }

        public CreateEigenvalueRitzVectorsComponent()
          : base("Eigenvalue Ritz Vectors", "Eigenvalue Ritz Vectors", "Eigenvalue Ritz Vectors", "Norbevia", "Analysis")
        {}

        protected override Bitmap Icon
        {
            get { return Resources.ico24_analysis_analysiscontrol_eigenvalue; }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "Eigenvalue Ritz Vectors";

            // KIND is DisplayOnly and defaults to CASE. Its extra string starts with EIGV, the
            // eigenvalue control component's APIKEY.
            data.AddParameter(MParameterInputType.Text, "KIND", "Load Case Type", "Load Case Type", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, "CASE", @"EIGV\KIND");
            data.AddParameter(MParameterInputType.Text, "CASE", "Load Case Name", "Load Case Name", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "KIND=CASE");
            // iNOG defaults to 1 and has no condition.
            data.AddParameter(MParameterInputType.Int, "iNOG", "Number of Generation", "Number of Generation", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 1);

            data.Output = new MParameter(MParameterInputType.Data, "EigenvalueRitzVectors", "Eigenvalue Ritz Vectors", "Eigenvalue Ritz Vectors", "Eigenvalue Ritz Vectors", GH_ParamAccess.item, RequireOptionEnum.Required);
        }

        /// <summary>
        /// The value is cast with "as", so a value that is not a string becomes null and takes the
        /// else branch. Example: KIND "CASE" yields KIND_="CASE", while KIND "X" yields
        /// KIND_="GROUND" and GROUND="X".
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            var kind = (data.GetValue("KIND") as string);
            // The comparison is exact and case-sensitive, so "case" in lower case takes the other
            // branch.
            if (kind == "CASE")
            {
                data.AddParameter(new MParameter(MParameterInputType.Text, "KIND_", "", "", "KIND", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = kind });
            }
            else
            {
                // Any other value, null included, is stored under GROUND, and KIND_ is set to the
                // literal "GROUND". Both added parameters are Required.
                data.AddParameter(new MParameter(MParameterInputType.Text, "KIND_", "", "", "KIND", GH_ParamAccess.item, RequireOptionEnum.Required) { Value = "GROUND" });
                data.AddParameter(new MParameter(MParameterInputType.Text, "GROUND", "", "", null, GH_ParamAccess.item, RequireOptionEnum.Required) { Value = kind });
            }
        }
    }
}
