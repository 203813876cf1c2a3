/*
 * Grasshopper component that gathers Norbevia data items from a growing set of tree inputs, groups
 * them by APIKEY and sends each group to its own output named after that key. SolveInstance reads
 * the inputs, renames the filled ones after their APIKEY and sorts the groups. When the input
 * count or output names no longer fit, it schedules a later rebuild of the inputs and outputs
 * instead of writing data. The interface methods refuse manual adding and removing, so only this
 * code changes parameters.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using GrasshopperNorbeviaLink.Base;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Initializes a new instance of the <see cref="MergeDataComponent"/> class.
    /// </summary>
    public class MergeDataComponent : MComponentBase, IGH_VariableParameterComponent // Do not change baseclass
    {
        /// <summary>
        /// Holds the items grouped by APIKEY in output order. Each SolveInstance writes it, and the
        /// scheduled UpdateOutputParams reads it.
        /// </summary>
        private List<List<MData>> _dataList;

        public MergeDataComponent()
          : base("Norbevia Merge Data", "MergeData", "", "Norbevia", "Tools")
        {
        }

        public override GH_Exposure ExposureCivil => GH_Exposure.quarternary;

        /// <summary>
        /// General 노출레벨 정보를 반환하거나 설정합니다.
        /// </summary>
        public override GH_Exposure ExposureGen => GH_Exposure.quarternary;

        /// <summary>
        /// 컴포넌트의 GUID를 반환하거나 설정합니다.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{DFDF566D-25BC-4703-8B15-7718CB7F8430}");

        /// <summary>
        /// 컴포넌트의 Icon Bitmap을 반환하거나 설정합니다
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_grasshopper_mergedata;

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter("DATA1", "DATA1", "Norbevia Data 1", GH_ParamAccess.tree);
            // Marked optional so the component still solves when DATA1 is empty.
            pManager[pManager.ParamCount-1].Optional = true;
        }

        /// <summary>
        /// The component starts with no outputs; UpdateOutputParams creates one output per APIKEY
        /// group.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            var input = new List<GH_Structure<IGH_Goo>>();

            List<MData> dataList = new List<MData>();

            // count ends one past the 1-based number of the last filled input, so an empty slot
            // follows it. For example, with DATA1 and DATA2 filled, count becomes 3.
            int count = 1;
            for (int i = 0; i < Params.Input.Count; i++)
            {
                GH_Structure<IGH_Goo> data;

                if (DA.GetDataTree(i, out data) && data.Count() > 0)
                {
                    input.Add(data);
                    count = i + 2;

                    var apikey = "";
                    foreach (var item in data)
                    {
                        MDataGoo mData = item as MDataGoo;
                        if (mData != null)
                        {
                            // apikey keeps the key of the last MDataGoo in the tree, and items of
                            // other types are skipped.
                            apikey = mData.Value?.APIKEY;
                            dataList.Add(mData.Value);
                        }
                    }

                    if (!string.IsNullOrEmpty(apikey))
                    {
                        Params.Input[i].NickName = apikey;
                    }
                }
                else
                {
                    // An empty input gets its default name back, which undoes any earlier rename
                    // to an APIKEY.
                    Params.Input[i].NickName = $"DATA{i+1}";
                }
            }

            _dataList = dataList.GroupBy(x => x.APIKEY).Select(x => x.ToList()).ToList();
            var order = new List<string>();
            order.Add("STLD");
            order.Add("ELEM");
            order.Add("NODE");

            // IndexOf gives NODE 2, ELEM 1, STLD 0 and any other key -1, so descending order puts
            // unlisted keys last. For example, groups ELEM, ABC, NODE come out as NODE, ELEM, ABC.
            _dataList = _dataList.OrderByDescending(x => order.IndexOf(x[0].APIKEY)).ToList();

            // When an input slot is missing or the output names differ from the sorted keys,
            // parameter changes run in a callback scheduled 10 ms later. This solve then returns
            // without writing outputs, and the callback's ExpireSolution starts the next solve.
            if(Params.Input.Count<count || !Params.Output.Select(x => x.Name).SequenceEqual(_dataList.Select(x => x[0].APIKEY)))
            {
                OnPingDocument().ScheduleSolution(10, a =>
                {
                    UpdateInputParams(count);
                    UpdateOutputParams();

                    ExpireSolution(true);
                });

                return;
            }

            // Each group becomes one tree written to the output at the same index, which the check
            // above matched to that group's key.
            for (int i = 0; i < _dataList.Count; i++)
            {
                var goos = _dataList[i].Select(x => new MDataGoo(x)).ToList();

                GH_Structure<MDataGoo> ghGoos = new GH_Structure<MDataGoo>();
                foreach (var goo in goos)
                {
                    ghGoos.Append(goo);
                }

                DA.SetDataTree(i, ghGoos);
            }
        }

        private void UpdateOutputParams()
        {
            var apikeys = _dataList.Select(x => x.First().APIKEY).ToList();

            var updateFlag = true;
            var i = Params.Output.Select(x => x.Name).ToList();
            // Outputs are kept only when their count equals the group count and each output name
            // sits at the same index in the key list.
            if(apikeys.Count == Params.Output.Count)
            {
                updateFlag = false;
                foreach (var outputKey in i)
                {
                    if (apikeys.IndexOf(outputKey) != i.IndexOf(outputKey))
                    {
                        updateFlag = true;
                        break;
                    }
                }

            }

            if (!updateFlag) return;

            // Outputs are removed from last to first, so each removal leaves the indices still to
            // visit unchanged.
            for (int j = Params.Output.Count-1; j >= 0; j--)
            {
                var param = Params.Output[j];
                Params.UnregisterOutputParameter(param, true);
            }

            foreach (var apikey in apikeys)
            {
                Param_GenericObject param = new Param_GenericObject()
                {
                    Name = apikey,
                    NickName = apikey,
                    MutableNickName = true,
                    Access = GH_ParamAccess.tree
                };

                Params.RegisterOutputParam(param);
            }

            Params.OnParametersChanged();
        }

        private void UpdateInputParams(int count)
        {
            // This method only adds inputs; when count is below the current input count, the loop
            // does not run.
            if (Params.Input.Count == count) return;

            for (int i = Params.Input.Count + 1; i <= count; i++)
            {
                Param_GenericObject param = new Param_GenericObject()
                {
                    Name = $"DATA{count}",
                    NickName = $"DATA{count}",
                    MutableNickName = true,
                    Optional = true,
                    Access = GH_ParamAccess.tree
                };


                Params.RegisterInputParam(param);
            }

            Params.OnParametersChanged();
        }

        /// <summary>
        /// Returning false blocks user insertion and removal, which leaves the two Update methods
        /// as the only place parameters change.
        /// </summary>
        public bool CanInsertParameter(GH_ParameterSide side, int index)
        {
            return false;
        }

        public bool CanRemoveParameter(GH_ParameterSide side, int index)
        {
            return false;
        }

        public IGH_Param CreateParameter(GH_ParameterSide side, int index)
        {
            return null;
        }

        public bool DestroyParameter(GH_ParameterSide side, int index)
        {
            return false;
        }

        public void VariableParameterMaintenance()
        {
        }
    }
}
