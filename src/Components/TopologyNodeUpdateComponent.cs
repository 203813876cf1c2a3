/*
 * Defines two Grasshopper components for construction-stage nonlinear analysis control, each made
 * only of a parameter list that InitializeData writes into the MData object. The first takes
 * load-step and iteration counts plus three convergence norms, each given as an on/off flag
 * followed by its numeric value. The second takes a data input, a convergence-failure flag and two
 * step limits. Neither class has solving code, so whatever they produce comes from the
 * MComponentBase3 base acting on these declarations.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using Newtonsoft.Json;
using Rhino.Geometry;

namespace GrasshopperNorbeviaLink.Components;

/// <summary>
///     Nonlinear Analysis Control of Construction Stage Analysis Control Data 컴포넌트
/// </summary>
public class CreateNonlinearAnalysisControlofConstructionStageAnalysisControlDataComponent : MComponentBase3
{
    /// <summary>
    /// Primary exposure puts this component in the first group of its Grasshopper panel.
    /// </summary>
    public override GH_Exposure Exposure => GH_Exposure.primary;

    /// <summary>
    /// Each component in this file carries its own GUID, which Grasshopper uses to reload it from
    /// saved documents, so neither value may change or be shared.
    /// </summary>
    public override Guid ComponentGuid => new Guid("4E6F6E6C-696E-6561-7241-6E616C797369");

    /// <summary>
    ///     Nonlinear Analaysis Control  of  Construction Stage Analaysis Control Data 인스턴스 초기화
    /// </summary>
    public CreateNonlinearAnalysisControlofConstructionStageAnalysisControlDataComponent()
        : base("Nonlinear Analysis Control of Construction Stage Analysis Control Data",
            "Nonlinear Analysis Control of Construction Stage Analysis Control Data",
            "Nonlinear Analysis Control of Construction Stage Analysis Control Data", "Norbevia", "Analysis")
    {
    }

    /// <summary>
    /// The icon resource is the same one the second class in this file uses.
    /// </summary>
    protected override Bitmap Icon => Resources.ico24_analysis_analysiscontrol_constructionstage;

    protected override void InitializeData(MData data)
    {
        data.Name = "Nonlinear Analysis Control of Construction Stage Analysis Control Data";

        // 입력 파라미터 
        data.AddParameter(MParameterInputType.Int, "iLSTEP", "Number of load stpes", "Number of load stpes",
            "", GH_ParamAccess.item, RequireOptionEnum.Required);

        data.AddParameter(MParameterInputType.Int, "iMAXITER", "Maximum number of iterations", "Maximum number of iterations",
            "", GH_ParamAccess.item, RequireOptionEnum.Required);

        // Each norm is described by two inputs, a Bool flag defaulting to false followed by a
        // Number defaulting to 0, for energy, displacement and force in turn. All three norms
        // therefore start switched off.
        data.AddParameter(MParameterInputType.Bool, "bENEG", "Energy norm", "Energy norm",
            "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);

        data.AddParameter(MParameterInputType.Number, "EV", "Energy norm - Value", "Energy norm - Value",
            "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);

        data.AddParameter(MParameterInputType.Bool, "bDISP", "Displacement norm", "Displacement norm",
           "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);

        data.AddParameter(MParameterInputType.Number, "DV", "Displacement norm - Value", "Displacement norm - Value",
            "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);

        data.AddParameter(MParameterInputType.Bool, "bFORC", "Force norm", "Force norm",
            "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);

        data.AddParameter(MParameterInputType.Number, "FV", "Force norm - Value", "Force norm - Value",
            "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);

        // 출력 파라미터
        data.Output = new MParameter(MParameterInputType.Data, "NonlinearAnalysisControlofConstructionStageAnalysisControlData",
            "Nonlinear Analysis Control of Construction Stage Analysis Control Data",
            "Nonlinear Analysis Control of Construction Stage Analysis Control Data",
            "Nonlinear Analysis Control of Construction Stage Analysis Control Data", GH_ParamAccess.item, RequireOptionEnum.Required);
    }
}

/// <summary>
///     Nonlinear Analysis Control of Construction Stage Analysis Control Data 컴포넌트
/// </summary>
public class CreateNonlinearofConstructionStageAnalysisControlDataComponent : MComponentBase3
{
    public override GH_Exposure Exposure => GH_Exposure.primary;

    public override Guid ComponentGuid => new Guid("4E6F6E6C-696E-6561-726F-66436F6E7374");

    /// <summary>
    ///     Nonlinear of  Construction Stage Analaysis Control Data 인스턴스 초기화
    /// </summary>
    public CreateNonlinearofConstructionStageAnalysisControlDataComponent()
        : base("Nonlinear of Construction Stage Analysis Control Data",
            "Nonlinear of Construction Stage Analysis Control Data",
            "Nonlinear of Construction Stage Analysis Control Data", "Norbevia", "Analysis")
    {
    }

    protected override Bitmap Icon => Resources.ico24_analysis_analysiscontrol_constructionstage;

    protected override void InitializeData(MData data)
    {
        data.Name = "Nonlinear of Construction Stage Analysis Control Data";

        // 입력 파라미터 
        data.AddParameter(MParameterInputType.Data, "MNL_DATA", "Matl. Nonlinear Analysis Control", "Matl. Nonlinear Analysis Control",
            "", GH_ParamAccess.item, RequireOptionEnum.Optional);

        data.AddParameter(MParameterInputType.Bool, "CF", "Convergence failure", "Convergence failure",
            "", GH_ParamAccess.item, RequireOptionEnum.Optional, true);

        data.AddParameter(MParameterInputType.Int, "BSSTEP", "Maximum Bi-Section level for an load step", "Maximum Bi-Section level for an load step",
            "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);

        data.AddParameter(MParameterInputType.Int, "ADSTEP", "Maximum allowable diverged steps", "Maximum allowable diverged steps",
            "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);

       
        // 출력 파라미터
        data.Output = new MParameter(MParameterInputType.Data, "NonlinearofConstructionStageAnalysisControlData",
            "Nonlinear of Construction Stage Analysis Control Data",
            "Nonlinear of Construction Stage Analysis Control Data",
            "Nonlinear of Construction Stage Analysis Control Data", GH_ParamAccess.item, RequireOptionEnum.Required);
    }
}
