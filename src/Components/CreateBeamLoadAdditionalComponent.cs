/*
 * Defines a Grasshopper component for additional beam-load settings whose whole setup is
 * declarative. InitializeData names the MData object, adds four item inputs and sets one data
 * output. The class has no solving code, so its behaviour comes from the MComponentBase3 base
 * acting on that description.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components;

/// <summary>
///     Beam Load Additional 인스턴스 초기화
/// </summary>
public class CreateBeamLoadAdditionalComponent : MComponentBase3
{
    public override GH_Exposure Exposure => GH_Exposure.secondary;

    /// <summary>
    /// Grasshopper matches saved components to their class through this GUID, so it must stay
    /// unchanged and unique among components.
    /// </summary>
    public override Guid ComponentGuid => new Guid("4265616D-4C6F-6164-4164-646974696F6E"); // BeamLoadAdditional

    public CreateBeamLoadAdditionalComponent()
        : base("Beam Load Additional", "Beam Load Additional", "Beam Load Additional", "Norbevia", "Static Loads")
    {
    }

    protected override Bitmap Icon => Resources.ico24_load_beamload_element;

    protected override void InitializeData(MData data)
    {
        data.Name = "Beam Load Additional";

        // 입력 파라미터 
        data.AddParameter(MParameterInputType.Bool, "USE_ADDITIONAL", "Additional H from Top Option",
            "Additional H from Top Option",
            "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, true);

        data.AddParameter(MParameterInputType.Number, "ADDITIONAL_I_END", "Distance I-End", "Distance I-End",
            "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);

        data.AddParameter(MParameterInputType.Bool, "USE_ADDITIONAL_J_END", "J-End Option", "J-End Option",
            "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, false);

        data.AddParameter(MParameterInputType.Number, "ADDITIONAL_J_END", "Distance J-End", "Distance J-End",
            "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);

        // 출력 파라미터
        data.Output = new MParameter(MParameterInputType.Data, "BeamLoadAdditional", "Beam Load Additional",
            "Beam Load Additional",
            "Beam Load Additional", GH_ParamAccess.item, RequireOptionEnum.Required);
    }
}
