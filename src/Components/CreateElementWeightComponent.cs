/*
 * Builds the element weight result table request. InitializeData declares the table inputs, the
 * node/element selection and the POST/TABLE key. RegisterOutputParams adds one text list output
 * per table column, and AddUserParameter fills in the default column list and trims parameters.
 * The column output names and the default COMPONENTS list run in parallel: twelve entries each, in
 * the same order. A column added to one list therefore needs a matching entry in the other.
 */
using System;
using System.Drawing;
using System.Linq;
using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// ELEMENTWEIGHT 결과표 컴포넌트
    /// </summary>
    public class CreateElementWeightComponent : MComponentBaseResultTable
    {
        // 공통 속성 구현
        public override Grasshopper.Kernel.GH_Exposure ExposureCivil => Grasshopper.Kernel.GH_Exposure.hidden;
        public override Grasshopper.Kernel.GH_Exposure ExposureGen => Grasshopper.Kernel.GH_Exposure.senary;
        /// <summary>
        /// Grasshopper identifies a placed component by this GUID, so changing it makes existing
        /// definitions lose the component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("C7D9E5F1-0A3B-4C5D-1E8F-3A7B9C0D1E2F");

        public CreateElementWeightComponent()
            : base("Element Weight", "Element Weight", "Element Weight", "Norbevia", "Results")
        {
        }

        /// <summary>
        /// 컴포넌트 아이콘
        /// </summary>
        protected override Bitmap Icon => Properties.Resources.ico24_results_tables_story;

        protected override void InitializeData(MData data)
        {
            data.Name = "Element Weight";
            data.APIKEY = "POST/TABLE";

            // Specific Parameters
            data.AddParameter(MParameterInputType.Text, "TABLE_NAME", "Table Name", "Table Name", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Optional);
            // Declared Fixed with the value ELEMENTWEIGHT, so every instance of this component
            // uses the same table type.
            data.AddParameter(MParameterInputType.Text, "TABLE_TYPE", "Result Table Type", "Result Table Type", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Fixed, "ELEMENTWEIGHT");
            data.AddParameter(MParameterInputType.Text, "COMPONENTS", "Components of Result Table", "Components of Result Table", "", Grasshopper.Kernel.GH_ParamAccess.list, RequireOptionEnum.Fixed);

            // Specific parameters
            data.AddParameter(MParameterInputType.Data, "NODE_ELEMS", "Node No. Input", "Node No. Input", "", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required);

            // Output
            data.Output = new MParameter(MParameterInputType.Data, "Element Weight", "Element Weight", "Element Weight", "Element Weight", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required);
        }

        /// <summary>
        /// 결과 테이블 출력 파라미터 등록
        /// </summary>
        protected override void RegisterOutputParams(Grasshopper.Kernel.GH_Component.GH_OutputParamManager pManager)
        {
            base.RegisterOutputParams(pManager);

            // The table repeats the NO, NAME and TYPE columns, and the _2, _3 and _4 suffixes keep
            // each output name distinct. The default COMPONENTS list keeps the repeated names
            // instead.
            var outputParams = new System.Collections.Generic.List<string>()
            {
                "NO",
                "TYPE",
                "NO_2",
                "NAME",
                "NO_3",
                "NAME_2",
                "NO_4",
                "NAME_3",
                "TYPE_2",
                "VALUE",
                "UNITWEIGHT",
                "TOTALWEIGHT"
            };

            foreach (var outputParam in outputParams)
            {
                pManager.AddTextParameter(outputParam, outputParam, outputParam, Grasshopper.Kernel.GH_ParamAccess.list);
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
                // Applied only when COMPONENTS has no value yet, so a value already set is kept.
                // Entry i here corresponds to output i; for example, the third entry NO pairs with
                // the NO_2 output.
                var componentsList = new System.Collections.Generic.List<string>()
                {
                    "NO",
                    "TYPE",
                    "NO",
                    "NAME",
                    "NO",
                    "NAME",
                    "NO",
                    "NAME",
                    "TYPE",
                    "VALUE",
                    "UNITWEIGHT",
                    "TOTALWEIGHT"
                };

                componentParam.Value = componentsList;
            }

            // Title 형태로 표시 후 호출할 때 필요없는 파라미터 설정
            if (componentParam != null)
                componentParam.JKey = "_SHOWONLY";

            // STAGE_STEP is removed after the base step runs, so a STAGE_STEP entry present at
            // that point is still taken out of this table's data.
            base.AddUserParameter(data);
            data.RemoveParameter("STAGE_STEP");
        }
    }
}
