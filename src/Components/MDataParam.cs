/*
 * Grasshopper parameter type that holds MData values, creating an MDataGoo for each value it
 * instantiates.
 */
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;

namespace GrasshopperNorbeviaLink.Components
{
  public class MDataParam : GH_Param<GH_Goo<MData>>
  {
    public MDataParam(IGH_InstanceDescription tag, GH_ParamAccess access)
      : base(tag, access)
    {
    }

    public MDataParam(
      string name,
      string nickname,
      string description,
      string category,
      string subCategory,
      GH_ParamAccess access)
      : base(name, nickname, description, category, subCategory, access)
    {
    }

    /// <summary>
    /// The Guid comes from GuidManager, keyed on the MObjectParam type rather than this class.
    /// </summary>
    public override Guid ComponentGuid => GuidManager.GetGuid(typeof (MObjectParam));

    /// <summary>
    /// Empty slots are filled with MDataGoo, so its casting rules apply to incoming data.
    /// </summary>
    protected override GH_Goo<MData> InstantiateT() => new MDataGoo();
  }
}
