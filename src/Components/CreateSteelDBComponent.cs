/*
 * Defines a Grasshopper component describing a steel design database choice. InitializeData names
 * the MData object, adds three text inputs and sets one data output, with the same layout as the
 * Concreate DB component apart from the GUID, labels and text values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using Newtonsoft.Json;
using Rhino.Geometry;
using Point = Rhino.Geometry.Point;

namespace GrasshopperNorbeviaLink.Components;

/// <summary>
///     General: Steel DB 을 생성하는 컴포넌트
/// </summary>
public class CreateSteelDBComponent : MComponentBase3
{
    public override GH_Exposure Exposure => GH_Exposure.secondary;

    /// <summary>
    /// Saved documents locate this component by its GUID, so the value must stay constant and
    /// unique.
    /// </summary>
    public override Guid ComponentGuid => new Guid("53746565-6C44-4200-0000-000000000000"); //SteelDB

    /// <summary>
    ///     Steel DB 인스턴스 초기화
    /// </summary>
    public CreateSteelDBComponent()
        : base("Steel DB", "Steel DB", "Steel DB", "Norbevia", "Properties")
    {
    }

    protected override Bitmap Icon => Resources.ico24_properties_section_sectionproperties;

    protected override void InitializeData(MData data)
    {
        data.Name = "Steel DB";

        // 입력 파라미터 
        data.AddParameter(MParameterInputType.Text, "TYPE", "Type of Design", "Type of Design",
            "", GH_ParamAccess.item, RequireOptionEnum.Fixed, defaultValue: "STEEL");

        data.AddParameter(MParameterInputType.Text, "CODE", "Code", "Code",
            "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "Material\\STEEL_DB");

        data.AddParameter(MParameterInputType.Text, "NAME", "Name", "Name",
            "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "Material\\STEEL_NAME");


        // 출력 파라미터
        data.Output = new MParameter(MParameterInputType.Data, "SteelDB", "Steel DB", "Steel DB",
            "Steel DB", GH_ParamAccess.item, RequireOptionEnum.Required);
    }
}
