/*
 * Builds the story mass summary table request with the same flow as the other result tables.
 * InitializeData declares the table name, type path, columns and option inputs, and
 * RegisterOutputParams adds seven text list outputs. AddUserParameter supplies the default
 * columns, sets the COMPONENTS JKey to _SHOWONLY and drops STAGE_STEP after the base step. The
 * output list and the default COMPONENTS list hold the same seven names in the same order, so they
 * must be edited together.
 */
using System;
using System.Drawing;
using System.Linq;
using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// STORY_MASS_SUMMARY 결과표 컴포넌트
    /// </summary>
    public class CreateStoryMassSummaryComponent : MComponentBaseResultTable
    {
        // 공통 속성 구현
        public override Grasshopper.Kernel.GH_Exposure ExposureCivil => Grasshopper.Kernel.GH_Exposure.hidden;
        public override Grasshopper.Kernel.GH_Exposure ExposureGen => Grasshopper.Kernel.GH_Exposure.senary;
        public override Guid ComponentGuid => new Guid("A5B7C3D9-E8F1-4A2B-9C6D-1E5F7A8B9C0D");

        public CreateStoryMassSummaryComponent()
            : base("Story Mass Summary", "Story Mass Summary", "Story Mass Summary", "Norbevia", "Results")
        {
        }

        /// <summary>
        /// 컴포넌트 아이콘
        /// </summary>
        protected override Bitmap Icon => Properties.Resources.ico24_results_tables_story;

        protected override void InitializeData(MData data)
        {
            data.Name = "Story Mass Summary";
            data.APIKEY = "POST/TABLE";

            // Specific Parameters
            data.AddParameter(MParameterInputType.Text, "TABLE_NAME", "Table Name", "Table Name", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional);
            // The table type is Required with an empty default and the
            // TABLE\TABLE_STORY_MASS_SUMMARY path argument, matching the story load summary
            // declaration.
            data.AddParameter(MParameterInputType.Text, "TABLE_TYPE", "Result Table Type", "Result Table Type", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required, "", "TABLE\\TABLE_STORY_MASS_SUMMARY");
            data.AddParameter(MParameterInputType.Text, "COMPONENTS", "Components of Result Table", "Components of Result Table", "", Grasshopper.Kernel.GH_ParamAccess.list, RequireOptionEnum.Fixed);

            data.AddParameter(MParameterInputType.Data, "OPTION", "Option", "Option", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional);

            // Output
            data.Output = new MParameter(MParameterInputType.Data, "Story Mass Summary", "Story Mass Summary", "Story Mass Summary", "Story Mass Summary", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required);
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
                "X-DIR",
                "Y-DIR",
                "Rotational Mass",
                "X-Coord",
                "Y-Coord"
            };

            foreach (var outputParam in outputParams)
            {
                // Upper-casing changes names containing lower-case letters: Rotational Mass
                // becomes ROTATIONAL MASS and X-Coord becomes X-COORD. Names already upper-case,
                // such as X-DIR, stay the same.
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
                // Fills COMPONENTS only when it has no value, so a list already set is left
                // untouched.
                var componentsList = new System.Collections.Generic.List<string>()
                {
                    "Story",
                    "Level",
                    "X-DIR",
                    "Y-DIR",
                    "Rotational Mass",
                    "X-Coord",
                    "Y-Coord"
                };

                componentParam.Value = componentsList;
            }

            // Title 형태로 표시 후 호출할 때 필요없는 파라미터 설정
            if (componentParam != null)
                componentParam.JKey = "_SHOWONLY";

            // Removal follows the base call, so a STAGE_STEP entry present after that call is
            // still taken out.
            base.AddUserParameter(data);
            data.RemoveParameter("STAGE_STEP");
        }
    }
}
