/*
 * Declares a Grasshopper component that gathers an erection load entry for construction stage
 * analysis and returns it as a single Data item. It registers three Optional text inputs with no
 * defaults or conditions and, like the creep component, sets no APIKEY.
 */
using System;
using System.Drawing;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;


namespace GrasshopperNorbeviaLink.Components
{
    public class CreateErectionLoadofConstructionStageAnalysisControlDataComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil
        {
            get { return GH_Exposure.septenary; }
        }
        public override GH_Exposure ExposureGen
        {
            get { return GH_Exposure.septenary; }
        }
        public override Guid ComponentGuid
        {
            // Grasshopper matches saved components by this Guid, so changing it breaks loading of
            // existing definitions.
            get { return new Guid("45726563-7469-6F6E-4C6F-61646F66436F"); }
        }

        public CreateErectionLoadofConstructionStageAnalysisControlDataComponent()
          : base("Erection Load of Construction Stage Analysis Control Data", "Erection Load of Construction Stage Analysis Control Data", "Erection Load of Construction Stage Analysis Control Data", "Norbevia", "Analysis")
        {}

        protected override Bitmap Icon
        {
            get { return Resources.ico24_analysis_analysiscontrol_constructionstage; }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "Erection Load of Construction Stage Analysis Control Data";

            data.AddParameter(MParameterInputType.Text, "LTYPECC", "Erection load case name", "Erection load case name", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null);
            // EREC's extra string begins with STCT, the APIKEY of the construction stage control
            // component.
            data.AddParameter(MParameterInputType.Text, "EREC", "Load type for C.S", "Load type for C.S", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, @"STCT\EREC");
            // vLCNAME uses list access and takes several load case names, while LTYPECC and EREC
            // take one item each.
            data.AddParameter(MParameterInputType.Text, "vLCNAME", "Load Case Name List", "Load Case Name List", "", GH_ParamAccess.list, RequireOptionEnum.Optional, null);

            // The output is a single Required Data item.
            data.Output = new MParameter(MParameterInputType.Data, "ErectionLoadofConstructionStageAnalysisControlData", "Erection Load of Construction Stage Analysis Control Data", "Erection Load of Construction Stage Analysis Control Data", "Erection Load of Construction Stage Analysis Control Data", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
