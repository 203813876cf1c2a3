/*
 * Lets a Grasshopper definition control the real-time update mode. SolveInstance reads two
 * optional Boolean inputs and stores a changed real-time flag in the shared NorbeviaSettingOption
 * instance. It can also request an immediate update, and it always outputs the stored flag.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using Newtonsoft.Json;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components;

/// <summary>
///     Real-Time Update 를 관리하는 클래스
/// </summary>
public class UpdateComponent : MComponentBase
{
    /// <summary>
    ///     Update 인스턴스 초기화
    /// </summary>
    public UpdateComponent()
        : base("Norbevia Update", "MUpdate", "", "Norbevia", "Tools")
    {
    }

    public override GH_Exposure Exposure => GH_Exposure.primary;

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
        pManager.AddBooleanParameter("RealTimeUpdate", "Real-Time Update", "", GH_ParamAccess.item);
        // ParamCount - 1 addresses the parameter just added; marking it Optional lets the
        // component solve with nothing connected.
        pManager[pManager.ParamCount - 1].Optional = true;

        pManager.AddBooleanParameter("UpdateNow", "Update Now", "", GH_ParamAccess.item);
        pManager[pManager.ParamCount - 1].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
        pManager.AddBooleanParameter("RealTimeUpdateL", "Real-Time Update", "", GH_ParamAccess.item);
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
        // Starting both as null keeps an unconnected input apart from an explicit false.
        bool? realTimeUpdate;
        bool? updateNow;
        realTimeUpdate = null;
        updateNow = null;


        DA.GetData(0, ref realTimeUpdate);
        DA.GetData(1, ref updateNow);


        var option = NorbeviaSettingOption.INSTANCE;
        // Writing only on a change avoids rewriting the setting on every solve. For example,
        // stored false and input true sets the flag and calls Write once, and later solves with
        // true change nothing.
        if (realTimeUpdate.HasValue && realTimeUpdate.Value != option.RealTimeUpdate)
        {
            option.RealTimeUpdate = realTimeUpdate.Value;
            option.Write();
        }

        if (updateNow.HasValue && updateNow.Value == true)
        {
            GenWrapper.NorbeviaLink.UpdateNow();
        }

        DA.SetData(0, option.RealTimeUpdate);
    }
}
