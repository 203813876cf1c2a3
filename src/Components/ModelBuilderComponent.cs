/*
 * Collects Norbevia data from an input list that grows as it is filled, and pushes that data to
 * the model manager when the component's button is clicked. Each solve reads every tree input and
 * stores its MDataGoo values in _dataList, one list per non-empty input. It also renames each
 * input after the API key found in it. When the last input receives data, it schedules one more
 * empty input. The button handler reuses _dataList from the latest solve.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.UI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrasshopperNorbeviaLink.Components
{
  public class ModelBuilderComponent
    : MComponentBase, IGH_VariableParameterComponent
  {
    public ModelBuilderComponent()
      : base("Norbevia Model Builder", "ModelBuilder", "",
          "Norbevia", "Tools")
    { }

    public override GH_Exposure ExposureCivil => GH_Exposure.quarternary;
    public override GH_Exposure ExposureGen => GH_Exposure.quarternary;
    public override Guid ComponentGuid
      => new Guid("{57FE88F0-71B4-465D-83CC-252C8D70E35A}");
    protected override System.Drawing.Bitmap Icon
      => Properties.Resources.ico24_grasshopper_builder;

    protected override void RegisterInputParams(
      GH_InputParamManager pManager)
    {
      const GH_ParamAccess access = GH_ParamAccess.tree;
      pManager.AddGenericParameter(
        "DATA1", "DATA1", "Norbevia Data 1", access);
      pManager.Param(pManager.ParamCount - 1).Optional = true;
    }
    protected override void RegisterOutputParams(
      GH_OutputParamManager pManager)
    { }

    /// <summary>
    /// Rebuilt on every solve; an input with no MDataGoo items adds no entry, so indices here need
    /// not match input indices.
    /// </summary>
    private List<List<MData>> _dataList;

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      var structures = new List<GH_Structure<IGH_Goo>>();
      _dataList = new List<List<MData>>();
      // Ends as one more than the 1-based position of the last filled input, e.g. inputs 0 and 1
      // filled gives 3, asking for a spare third input.
      int count = 1;

      for (int i = 0; i < Params.Input.Count; i++)
      {
        if (DA.GetDataTree(i, out GH_Structure<IGH_Goo> goos)
          && goos.Count() != 0)
        {
          var datas = new List<MData>();
          structures.Add(goos);
          count = i + 2;

          var apiKey = "";
          foreach (var item in goos)
          {
            if (item is MDataGoo goo)
            {
              // Overwritten per item, so the nickname comes from the last MDataGoo in the tree.
              apiKey = goo.Value?.APIKEY;
              datas.Add(goo.Value);
            }
          }
          if (datas.Count > 0) _dataList.Add(datas);

          // 닉네임 설정
          if (!string.IsNullOrEmpty(apiKey))
          {
            Params.Input[i].NickName = apiKey;
          }
        }
        else
        {
          // Empty inputs fall back to their default DATA name.
          Params.Input[i].NickName = $"DATA{i + 1}";
        }
      }

      if (Params.Input.Count < count)
      {
        // Inputs are changed in a scheduled callback after this solve rather than inline, then the
        // component is expired to solve again with the new input.
        OnPingDocument().ScheduleSolution(10, _ =>
        {
          UpdateInputParams(count);
          ExpireSolution(true);
        });
      }
    }

    private void UpdateInputParams(int count)
    {
      // Only grows the list; callers reach here only when count exceeds the current input count.
      if (Params.Input.Count == count) return;
      for (int i = Params.Input.Count + 1; i <= count; i++)
      {
        var param = new Param_GenericObject
        {
          Name = $"DATA{count}",
          NickName = $"DATA{count}",
          MutableNickName = true,
          Access = GH_ParamAccess.tree,
          Optional = true,
        };
        Params.RegisterInputParam(param);
      }
      Params.OnParametersChanged();
    }

    public override void CreateAttributes()
    {
      // The custom attributes supply the button that triggers OnButtonClick.
      m_attributes = new CustomUIAttributes(this, null, OnButtonClick);
    }

    private void OnButtonClick()
    {
      foreach (var item in _dataList)
      {
        NorbeviaModelManger.Instance.Update(item);
      }
      LogSender.SendLog(Name, InstanceGuid);
    }

    /// <summary>
    /// Returning false here and below blocks manual adding or removing of inputs, so only
    /// UpdateInputParams changes them.
    /// </summary>
    public bool CanInsertParameter(GH_ParameterSide side, int index) => false;

    public bool CanRemoveParameter(GH_ParameterSide side, int index) => false;

    public IGH_Param CreateParameter(GH_ParameterSide side, int index) => null;

    public bool DestroyParameter(GH_ParameterSide side, int index) => false;

    public void VariableParameterMaintenance()
    { }
  }
}
