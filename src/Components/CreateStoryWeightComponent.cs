/*
 * Builds the story weight table request. InitializeData declares a Fixed STORYWEIGHT type, the
 * columns and the options. RegisterOutputParams adds nine text list outputs for the story, the
 * level, the element-type columns and their sum. AddUserParameter fills the default columns, sets
 * the COMPONENTS JKey and removes STAGE_STEP after the base step. Unlike the other summary tables,
 * this one declares no TABLE_NAME input.
 */
using System;
using System.Drawing;
using System.Linq;
using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// STORYWEIGHT 결과표 컴포넌트
    /// </summary>
    public class CreateStoryWeightComponent : MComponentBaseResultTable
    {
        // 공통 속성 구현
        public override Grasshopper.Kernel.GH_Exposure ExposureCivil => Grasshopper.Kernel.GH_Exposure.hidden;
        public override Grasshopper.Kernel.GH_Exposure ExposureGen => Grasshopper.Kernel.GH_Exposure.senary;
        public override Guid ComponentGuid => new Guid("8369F0CF-B956-4C96-B0D0-9B81E78E95FB");

        public CreateStoryWeightComponent()
            : base("Story Weight", "Story Weight", "Story Weight", "Norbevia", "Results")
        {
        }

        /// <summary>
        /// 컴포넌트 아이콘
        /// </summary>
        protected override Bitmap Icon => Properties.Resources.ico24_results_tables_story;

        protected override void InitializeData(MData data)
        {
            data.Name = "Story Weight";
            data.APIKEY = "POST/TABLE";

            // Specific Parameters
            data.AddParameter(MParameterInputType.Text, "TABLE_TYPE", "Result Table Type", "Result Table Type", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Fixed, "STORYWEIGHT");
            // An explicit null default leaves COMPONENTS without a value until AddUserParameter
            // fills it.
            data.AddParameter(MParameterInputType.Text, "COMPONENTS", "Components of Result Table", "Components of Result Table", "", Grasshopper.Kernel.GH_ParamAccess.list, RequireOptionEnum.Fixed, null);

            data.AddParameter(MParameterInputType.Data, "OPTION", "Option", "Option", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional);

            // Output
            data.Output = new MParameter(MParameterInputType.Data, "Story Weight", "Story Weight", "Story Weight", "Story Weight", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required);
        }

        /// <summary>
        /// 결과 테이블 출력 파라미터 등록
        /// </summary>
        protected override void RegisterOutputParams(Grasshopper.Kernel.GH_Component.GH_OutputParamManager pManager)
        {
            base.RegisterOutputParams(pManager);

            var outputParams = new System.Collections.Generic.List<string>()
            {
                "Story",
                "Level",
                "Truss",
                "Beam",
                "Membrane",
                "Plate",
                "Wall",
                "Solid",
                "Sum"
            };

            foreach (var outputParam in outputParams)
            {
                // Each of the nine outputs is named by the upper-cased column, so Membrane becomes
                // MEMBRANE, while the nickname and description stay as written.
                pManager.AddTextParameter(outputParam.ToUpper(), outputParam, outputParam, Grasshopper.Kernel.GH_ParamAccess.list);
            }
        }

        /// <summary>
        /// 기본 파라미터 외의 사용자 파라미터 추가하는 경우 오버라이드
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            var tableType = data.GetValue("TABLE_TYPE");
            var componentParam = data.GetParameterList()?.FirstOrDefault(x => x.Key == "COMPONENTS");

            // Components 기본값 설정
            if (componentParam != null && componentParam.Value == null)
            {
                // Used only when COMPONENTS has no value. The nine names mirror the outputs above
                // in order, so adding a column means adding it to both lists.
                var componentsList = new System.Collections.Generic.List<string>()
                {
                    "Story",
                    "Level",
                    "Truss",
                    "Beam",
                    "Membrane",
                    "Plate",
                    "Wall",
                    "Solid",
                    "Sum"
                };

                componentParam.Value = componentsList;
            }

            // Title 형태로 표시 후 호출할 때 필요없는 파라미터 설정
            if (componentParam != null)
                componentParam.JKey = "_SHOWONLY";

            // STAGE_STEP is removed after the base call so that it does not remain in the data for
            // this table.
            base.AddUserParameter(data);
            data.RemoveParameter("STAGE_STEP");
        }
    }
}
