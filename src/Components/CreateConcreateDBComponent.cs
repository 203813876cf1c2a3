/*
 * Defines a Grasshopper component describing a concrete design database choice. InitializeData
 * names the MData object, adds three text inputs and sets one data output, with the same layout as
 * the Steel DB component apart from the GUID, labels and text values.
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
///     General:  Concreate DB 을 생성하는 컴포넌트
/// </summary>
public class CreateConcreateDBComponent : MComponentBase3
{
    public override GH_Exposure Exposure => GH_Exposure.secondary;

    /// <summary>
    /// Grasshopper links saved documents to this class by this GUID, so it has to stay fixed and
    /// unique.
    /// </summary>
    public override Guid ComponentGuid => new Guid("436F6E63-7265-6174-6544-420000000000"); //ConcreateDB

    /// <summary>
    ///     Concreate DB 인스턴스 초기화
    /// </summary>
    public CreateConcreateDBComponent()
        : base("Concreate DB", "Concreate DB", "Concreate DB", "Norbevia", "Properties")
    {
    }

    protected override Bitmap Icon => Resources.ico24_properties_section_sectionproperties;

    protected override void InitializeData(MData data)
    {
        data.Name = "Concreate DB";

        // 입력 파라미터 
        data.AddParameter(MParameterInputType.Text, "TYPE", "Type of Design", "Type of Design",
            "", GH_ParamAccess.item, RequireOptionEnum.Fixed, defaultValue: "CONC");

        data.AddParameter(MParameterInputType.Text, "CODE", "Code", "Code",
            "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "Material\\CONC_DB");

        data.AddParameter(MParameterInputType.Text, "NAME", "Name", "Name",
            "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "Material\\CONC_NAME");


        // 출력 파라미터
        data.Output = new MParameter(MParameterInputType.Data, "ConcreateDB", "Concreate DB", "Concreate DB",
            "Concreate DB", GH_ParamAccess.item, RequireOptionEnum.Required);
    }
}
