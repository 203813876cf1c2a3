/*
 * Declares a Grasshopper component that collects creep iteration and time-step settings for
 * construction stage analysis and emits them as one Data item. It sets no API key, and it
 * registers every input unconditionally with no condition strings, so the input list is the same
 * in every mode.
 */
using System;
using System.Drawing;
using Grasshopper;
using Grasshopper.Kernel;

using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateCreepofConstructionStageAnalysisControlDataComponent : MComponentBase3
    {
        /// <summary>
        /// Uses the seventh panel section in both exposure properties, the same as the other
        /// construction stage components.
        /// </summary>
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
            get { return new Guid("43726565-706F-6643-6F6E-737472756374"); }
        }

        public CreateCreepofConstructionStageAnalysisControlDataComponent()
          : base("Creep of Construction Stage Analysis Control Data", "Creep of Construction Stage Analysis Control Data", "Creep of Construction Stage Analysis Control Data", "Norbevia", "Analysis")
        {}

        protected override Bitmap Icon
        {
            get { return Resources.ico24_analysis_analysiscontrol_constructionstage; }            
        }

        protected override void InitializeData(MData data)
        {
            // No APIKEY is assigned here, whereas the STCT, EIGV and ACTL components each assign
            // one.
            data.Name = "Creep of Construction Stage Analysis Control Data";

            // Both inputs are Optional and registered with defaults of 5 iterations and a
            // tolerance of 0.01.
            data.AddParameter(MParameterInputType.Int, "iITER_CR", "Number of Creep Iteration", "Number of Creep Iteration", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 5);
            data.AddParameter(MParameterInputType.Number, "TOL_CR", "Tolerance", "Tolerance", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0.01);
            data.AddParameter(MParameterInputType.Bool, "bOUCC", "Only User’s creep coefficient", "Only User’s creep coefficient", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);

            // By name, bITS and iITS are a checkbox and its value. iITS has a null default and no
            // condition tying it to bITS.
            data.AddParameter(MParameterInputType.Bool, "bITS", "Internal time step for creep check box", "Internal time step for creep check box", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            data.AddParameter(MParameterInputType.Int, "iITS", "Internal time step for creep - Value", "Internal time step for creep - Value", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null);

            // bATS defaults to true. The five time-gap integers after it have null defaults and no
            // conditions, and their names step through the thresholds 10, 100, 1000, 5000 and
            // 10000.
            data.AddParameter(MParameterInputType.Bool, "bATS", "Auto time step generation for large time gap", "Auto time step generation for large time gap", "", GH_ParamAccess.item, RequireOptionEnum.Optional, true);
            data.AddParameter(MParameterInputType.Int, "iT10", "Time Gap : T >10", "Time Gap : T >10", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null);
            data.AddParameter(MParameterInputType.Int, "iT100", "Time Gap : T >100", "Time Gap : T >100", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null);
            data.AddParameter(MParameterInputType.Int, "iT1K", "Time Gap : T >1000", "Time Gap : T >1000", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null);
            data.AddParameter(MParameterInputType.Int, "iT5K", "Time Gap : T >5000", "Time Gap : T >5000", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null);
            data.AddParameter(MParameterInputType.Int, "iT10K", "Time Gap : T >10000", "Time Gap : T >10000", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null);

            // The output is a single Required Data item.
            data.Output = new MParameter(MParameterInputType.Data, "CreepofConstructionStageAnalysisControlData", "Creep of Construction Stage Analysis Control Data", "Creep of Construction Stage Analysis Control Data", "Creep of Construction Stage Analysis Control Data", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
