/*
 * Defines a Grasshopper component for a PSC shape that declares no inputs at all. InitializeData
 * only names the MData object and sets a single required data output, leaving everything else to
 * MComponentBase3.
 */
using System;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using Rhino.Geometry;

namespace GrasshopperNorbeviaLink.Components;

public class CreateShapePSCComponent : MComponentBase3
{
    public override GH_Exposure Exposure => GH_Exposure.primary;

    public override Guid ComponentGuid => new Guid("53686170-6550-5343-0000-000000000000");

    public CreateShapePSCComponent()
        : base("Shape PSC", "Shape PSC", "Shape PSC", "Norbevia", "Section")
    {
    }
    protected override void InitializeData(MData data)
    {
        data.Name = "Shape PSC";

        // 출력 파라미터
        data.Output = new MParameter(MParameterInputType.Data, "ShapePSC",
            "Shape PSC",
            "Shape PSC",
            "Shape PSC", GH_ParamAccess.item, RequireOptionEnum.Required);
    }
}
