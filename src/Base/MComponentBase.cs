using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Components;
using GrasshopperNorbeviaLink.LocalDB;
using GrasshopperNorbeviaLink.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Base
{
    /// <summary>
    /// Base for components whose panel placement depends on the product setting and whose
    /// per-iteration results are remembered by iteration index.
    /// </summary>
    public abstract class MComponentBase : GH_Component
    {
        public MComponentBase(string name
            , string nickname
            , string description
            , string category
            , string subCategory)
            : base(name, nickname, description, category, ComponentTool.GetTabName(subCategory))
        {
        }

        public virtual GH_Exposure ExposureCivil { get; }
        public virtual GH_Exposure ExposureGen { get; }

        /// <summary>
        /// 컴포넌트의 패널 위치를 정한다.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get
            {
                // ForGen false selects the Civil exposure, otherwise the Gen exposure; both
                // default to an unset exposure unless a subclass overrides them.
                if (OptionBase<NorbeviaSettingOption>.INSTANCE.ForGen == false)
                    return ExposureCivil;
                else
                    return ExposureGen;
            }
        }

        /// <summary>
        /// 컴포넌트의 아이콘
        /// </summary>
        protected override Bitmap Icon { get { return Resources.DEV; } }

        /// <summary>
        /// 컴포넌트의 고유코드
        /// </summary>
        public override Guid ComponentGuid { get { return GuidManager.GetGuid(GetType()); } }

        protected void RegisterOutputParamsMObject(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new MObjectParam(InstDescDefs.MObjectDesc, GH_ParamAccess.item)); // 결과
        }

        private Dictionary<int, MObject> _prevObjDic = new Dictionary<int, MObject>();

        /// <summary>
        /// Stores the latest object for an iteration; a repeated iteration replaces the earlier
        /// value, so only the last write per iteration is kept.
        /// </summary>
        internal void Set(int iteration, MObject data)
        {
            /// Iteration이 Loop 로 받은 횟수이다.
            /// 일반적인 경우 data가 갱신된 Iteration 보다 1이 크다.
            /// Data가 수정되더라도 DataHint는 껒다 켜지지 않는다. 
            /// 동일하게 몇 초 안 쪼개진 TextPanel 의 Text Changed Event도 Iteration이 동일하다
            if (_prevObjDic.ContainsKey(iteration))
            {
                _prevObjDic[iteration] = data; // 덮어씌운다.
            }
            else
            {
                _prevObjDic.Add(iteration, data);
            }
        }

        /// <summary>
        /// Returns null when nothing was stored for this iteration, so callers must handle a
        /// missing previous result.
        /// </summary>
        internal MObject GetPrev(int iteration)
        {
            if (_prevObjDic.ContainsKey(iteration))
                return _prevObjDic[iteration];
            else
                return null;
        }
    }
}
