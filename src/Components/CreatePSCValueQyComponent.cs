/*
 * Declares a Grasshopper component for the civil Properties tab that gathers three Qy reference
 * values, Z1 to Z3, and three matching auto flags into one data output. Everything beyond these
 * parameter declarations is inherited from MComponentBase3.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components;

public class CreatePSCValueQyComponent: MComponentBase3
{
    /// <summary>
    /// The component is listed in the quinary civil group and hidden from the Gen layout.
    /// </summary>
    public override GH_Exposure ExposureCivil => GH_Exposure.quinary;
    public override GH_Exposure ExposureGen => GH_Exposure.hidden;
    public override Guid ComponentGuid => new Guid("C59B339E-E183-488B-BFB2-87373CFC1E2B");
    
    public CreatePSCValueQyComponent(): 
        base("PSC-Value-Qy", "PSC-Value-Qy", "PSC-Value-Qy", "Norbevia", "Properties")
    {
    }
    
    protected override Bitmap Icon => Properties.Resources.ico24_properties_psc_valueqy;

    protected override void InitializeData(MData data)
    {
        data.Name = "PSC-Value-Qy";
        // The numeric keys run AUTO_QY1 to AUTO_QY3 while their path slots run 0 to 2, so Z1 lands
        // in slot 0. Only Z2 is marked Fixed; the other two are Optional, and all three default to
        // 0.
        data.AddParameter(
            MParameterInputType.Number, "AUTO_QY1", "Z1", "Z1", 
            "SECT_BEFORE\\AUTO_QY\\0\\0", GH_ParamAccess.item, 
            RequireOptionEnum.Optional, 0);
        data.AddParameter(
            MParameterInputType.Number, "AUTO_QY2", "Z2", "Z2", 
            "SECT_BEFORE\\AUTO_QY\\0\\1", GH_ParamAccess.item, 
            RequireOptionEnum.Fixed, 0);
        data.AddParameter(
            MParameterInputType.Number, "AUTO_QY3", "Z3", "Z3", 
            "SECT_BEFORE\\AUTO_QY\\0\\2", GH_ParamAccess.item, 
            RequireOptionEnum.Optional, 0);
        // The flag keys count from 0, not 1, but use the same slots 0 to 2 under USE_AUTO_QY, so
        // Qy-Z1 Auto pairs with Z1. Their default is null rather than false.
        data.AddParameter(
            MParameterInputType.Bool, "USE_AUTO_QY0", "Qy-Z1 Auto", "Qy-Z1 Auto", 
            "SECT_BEFORE\\USE_AUTO_QY\\0\\0", GH_ParamAccess.item, 
            RequireOptionEnum.Optional, null);
        data.AddParameter(
            MParameterInputType.Bool, "USE_AUTO_QY1", "Qy-Z2 Auto", "Qy-Z2 Auto", 
            "SECT_BEFORE\\USE_AUTO_QY\\0\\1", GH_ParamAccess.item, 
            RequireOptionEnum.Optional, null);
        data.AddParameter(
            MParameterInputType.Bool, "USE_AUTO_QY2", "Qy-Z3 Auto", "Qy-Z3 Auto", 
            "SECT_BEFORE\\USE_AUTO_QY\\0\\2", GH_ParamAccess.item, 
            RequireOptionEnum.Optional, null);
        
        data.Output = new MParameter(
            MParameterInputType.Data, "PSCValueQy", "PSC-Value-Qy", "PSC-Value-Qy", 
            "PSC-Value-Qy", GH_ParamAccess.item, RequireOptionEnum.Required);
    }
}
