/*
 * Defines a Grasshopper component that describes a composite material. InitializeData names the
 * MData object, declares two material data inputs and six numeric inputs, and sets one data
 * output. No solving code lives in this class, so the declared list is all that sets it apart from
 * other MComponentBase3 components.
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
///     Create Composit Material 을 생성하는 컴포넌트
/// </summary>
public class CreateCompositeMaterialComponent : MComponentBase3
{
    public override GH_Exposure Exposure => GH_Exposure.primary;

    /// <summary>
    /// This GUID ties saved Grasshopper documents to this class, so it must not change and must not
    /// collide with another component's.
    /// </summary>
    public override Guid ComponentGuid => new Guid("436F6D70-6F73-6974-654D-617465726961"); // CompositeMateria

    /// <summary>
    ///     Create Composit Material 인스턴스 초기화
    /// </summary>
    public CreateCompositeMaterialComponent()
        : base("Composite Material", "Composite Material", "Composite Material", "Norbevia", "Section")
    {
    }

    protected override void InitializeData(MData data)
    {
        data.Name = "Composite Material";


        // 입력 파라미터 
        data.AddParameter(MParameterInputType.Data, "MATL1", "Material1", "Material1",
            "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly);

        data.AddParameter(MParameterInputType.Data, "MATL2", "Material2", "Material2",
            "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly);

        // All six numbers are Fixed and share the SECT_BEFORE\\ path argument. Each gets a literal
        // default through the named defaultValue argument, for example 7.6322 here and 1 for the
        // stiffness-factor and thermal entries.
        data.AddParameter(MParameterInputType.Number, "MATL_ELAST", "MATL_ELAST", "MATL_ELAST",
            "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, defaultValue: 7.6322);

        data.AddParameter(MParameterInputType.Number, "MATL_DENS", "MATL_DENS", "MATL_DENS",
            "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, defaultValue: 3.2707);

        data.AddParameter(MParameterInputType.Number, "MATL_POIS_S", "MATL_POIS_S", "MATL_POIS_S",
            "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, defaultValue: 0.03);

        data.AddParameter(MParameterInputType.Number, "MATL_POIS_C", "MATL_POIS_C", "MATL_POIS_C",
            "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, defaultValue: 0.167);

        data.AddParameter(MParameterInputType.Number, "MATL_STIF_FACTOR", "MATL_STIF_FACTOR", "MATL_STIF_FACTOR",
            "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, defaultValue: 1);

        data.AddParameter(MParameterInputType.Number, "MATL_THERMAL", "MATL_THERMAL", "MATL_THERMAL",
            "SECT_BEFORE\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, defaultValue: 1);


        // 출력 파라미터
        data.Output = new MParameter(MParameterInputType.Data, "CompositeMaterial", "Composite Material",
            "Composite Material", "Composite Material", GH_ParamAccess.item, RequireOptionEnum.Required);
    }
}
