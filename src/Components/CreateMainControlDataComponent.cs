/*
 * Declares a Grasshopper component that registers, under the API key ACTL, the main analysis
 * control options and emits them as one Data item. Most inputs are Optional booleans with fixed
 * defaults. CLATS is registered only when the shared ForGen setting is false, and two numeric
 * inputs close the list.
 */
using System;
using System.Drawing;
using Grasshopper;
using Grasshopper.Kernel;

using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateMainControlDataComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil
        {
            // The primary section places this component ahead of the quarternary eigenvalue
            // components and the septenary construction stage components.
            get { return GH_Exposure.primary; }
        }
        public override GH_Exposure ExposureGen
        {
            get { return GH_Exposure.primary; }
        }
        public override Guid ComponentGuid
        {
            get { return new Guid("4D61696E-436F-6E74-726F-6C4461746100"); }
        }

        public CreateMainControlDataComponent()
          : base("Main Control Data", "Main Control Data", "Main Control Data", "Norbevia", "Analysis")
        {}

        protected override Bitmap Icon
        {
            get { return Resources.ico24_analysis_maincontrol_maincontroldata; }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "Main Control Data";
            data.APIKEY = "ACTL";

            // KEY is Fixed at 1 as in the other keyed components, but its display name is the
            // component name rather than "ID".
            data.AddParameter(MParameterInputType.Int, "KEY", "Main Control Data", "Main Control Data", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1);

            // ARDC, ANRC and TRS default to true, while CSECF, BMSTRESS and CRBAR default to
            // false.
            data.AddParameter(MParameterInputType.Bool, "ARDC", "Auto Rotational DOF Constraint for Truss / Plane Stress / Solid Elements", "Auto Rotational DOF Constraint for Truss / Plane Stress / Solid Elements", "", GH_ParamAccess.item, RequireOptionEnum.Optional, true);
            data.AddParameter(MParameterInputType.Bool, "ANRC", "Auto Normal Rotation Constraint for Plate Elements", "Auto Normal Rotation Constraint for Plate Elements", "", GH_ParamAccess.item, RequireOptionEnum.Optional, true);
            data.AddParameter(MParameterInputType.Bool, "CSECF", "Consider Section Stiffness Scale Factor for Stress Calculation", "Consider Section Stiffness Scale Factor for Stress Calculation", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            data.AddParameter(MParameterInputType.Bool, "TRS", "Transfer Reactions of Slave Node to the Master Node", "Transfer Reactions of Slave Node to the Master Node", "", GH_ParamAccess.item, RequireOptionEnum.Optional, true);
            data.AddParameter(MParameterInputType.Bool, "BMSTRESS", "Calculate Equivalent Beam Stresses (Von-Mises and Max-Shear)", "Calculate Equivalent Beam Stresses (Von-Mises and Max-Shear)", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            data.AddParameter(MParameterInputType.Bool, "CRBAR", "Consider Reinforcement for Section Stiffness Calculation", "Consider Reinforcement for Section Stiffness Calculation", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);

            // ForGen is read when InitializeData runs. When it is true, the list runs CRBAR, ITER,
            // TOL; otherwise CLATS sits between CRBAR and ITER.
            if (OptionBase<NorbeviaSettingOption>.INSTANCE.ForGen == false)
            {
                data.AddParameter(MParameterInputType.Bool, "CLATS", "Change Local Axis of Tapered Section for Force / Stress Calculation", "Change Local Axis of Tapered Section for Force / Stress Calculation", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);

            }
            // ITER defaults to 20 and TOL to 0.001, and neither has a condition.
            data.AddParameter(MParameterInputType.Number, "ITER", "Number of Iterations / Load Case", "Number of Iterations / Load Case", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 20);
            data.AddParameter(MParameterInputType.Number, "TOL", "Convergence Tolerance", "Convergence Tolerance", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0.001);

            // The output is a single Required Data item.
            data.Output = new MParameter(MParameterInputType.Data, "MainControlData", "Main Control Data", "Main Control Data", "Main Control Data", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
