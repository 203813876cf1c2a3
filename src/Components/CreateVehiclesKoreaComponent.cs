/*
 * Declares the inputs and the single data output of a Korean vehicle moving-load definition, and
 * splits list-valued truck loads into per-index parameters. InitializeData registers the
 * standard-vehicle inputs, which carry the condition string Add_USER_Def=FALSE. It also registers
 * user-defined inputs, which carry Add_USER_Def=TRUE plus a USER_LOAD_TYPE clause of Truck/Lane,
 * TrainLoad or Lane. AddUserParameter first runs the base version, then reads the POINT_LOAD and
 * POINT_DIST values declared here. It converts them to number lists and replaces the two list
 * parameters with one item parameter per index under the LOAD_ITEMS path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Newtonsoft.Json;
using Rhino.Geometry;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Grasshopper component for Korean vehicle moving loads, built on the MComponentBaseMVHL base
    /// with the MVHL API key.
    /// </summary>
    public class CreateVehiclesKoreaComponent : MComponentBaseMVHL
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.secondary;
        public override GH_Exposure ExposureGen => GH_Exposure.secondary;

        /// <summary>
        /// Fixed component id; Grasshopper uses ComponentGuid to match saved definitions to this
        /// component, so changing it breaks existing files that use it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("56656869-636C-6573-4B6F-726561000000");

        public CreateVehiclesKoreaComponent()
          : base("Vehicles - Korea", "Vehicles - Korea", "Vehicles - Korea", "Norbevia", "Moving Load")
        {
        }

        protected override Bitmap Icon => Resources.ico24_load_movingloadanalysisdata_vehicles;

        /// <summary>
        /// 나중에 데이터 교체를 쉽게, Data 영역
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "Vehicles - Korea";
            // API key that the data object carries alongside its display name.
            data.APIKEY = "MVHL";

            // KEY and MVLD_CODE are Fixed with preset values 0 and 6, unlike the Required and
            // Optional inputs that follow.
            data.AddParameter(MParameterInputType.Int, "KEY", "Vehicle No.", "Vehicle No.", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0, "");
            data.AddParameter(MParameterInputType.Int, "MVLD_CODE", "MV_CODE", "MV_CODE", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 6, "");
            // Boolean switch, defaulting to false, that the condition strings on later parameters
            // test with Add_USER_Def=TRUE or Add_USER_Def=FALSE.
            data.AddParameter(MParameterInputType.Bool, "Add_USER_Def", "Add User Defined", "Add User Defined", "", GH_ParamAccess.item, RequireOptionEnum.Required, false, "");
            data.AddParameter(MParameterInputType.Text, "VEHICLE_LOAD_NAME", "Vehicular Load Name", "Vehicular Load Name", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Int, "VEHICLE_LOAD_NUM", "Vehicular Load Number", "Vehicular Load Number", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1, "#", "Add_USER_Def=FALSE");
            data.AddParameter(MParameterInputType.Text, "STANDARD_CODE", "Standard Code", "Standard Code", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "#_KOREA", "Add_USER_Def=FALSE");
            data.AddParameter(MParameterInputType.Text, "VEHICLE_TYPE_NAME", "Vehicular Type Name", "Vehicular Type Name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "#_KOREA", "Add_USER_Def=FALSE");
            // Its condition string has two clauses, so it is tied both to the standard branch and
            // to STANDARD_CODE=AASHTO-LRFD.
            data.AddParameter(MParameterInputType.Number, "DYN_LOAD_ALLOWANCE", "Dynamic User Allowance", "Dynamic User Allowance", @"VEH_DEFAULT\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Add_USER_Def=FALSE, STANDARD_CODE=AASHTO-LRFD");
            data.AddParameter(MParameterInputType.Bool, "CENT_F", "Add Centrifugal Force", "Add Centrifugal Force", @"VEH_DEFAULT\", GH_ParamAccess.item, RequireOptionEnum.Fixed, false, "", "Add_USER_Def=FALSE");

            // The chosen value is what the USER_LOAD_TYPE clauses below compare against:
            // Truck/Lane, TrainLoad or Lane.
            data.AddParameter(MParameterInputType.Text, "USER_LOAD_TYPE", "Load Type", "Load Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, @"MVHL\Load_Type_Korea", "Add_USER_Def=TRUE");

            // Carries the path VEHICLE_LOAD_NUM, the name of the standard-branch parameter above,
            // with fixed value 2 where that one has 1.
            data.AddParameter(MParameterInputType.Int, "VEHICLE_LOAD_NUM_User", "vehicle_load_num", "vehicle_load_num", @"VEHICLE_LOAD_NUM", GH_ParamAccess.item, RequireOptionEnum.Fixed, 2, "", "Add_USER_Def=TRUE");

            data.AddParameter(MParameterInputType.Number, "UNIFORM_LOAD", "Lane Load - w", "Lane Load - w", @"VEH_DEFAULT\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane");
            data.AddParameter(MParameterInputType.Number, "PL", "Lane Load - PL", "Lane Load - PL", @"VEH_DEFAULT\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane");
            data.AddParameter(MParameterInputType.Number, "PLM", "Lane Load - PLM", "Lane Load - PLM", @"VEH_DEFAULT\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane");
            data.AddParameter(MParameterInputType.Number, "PLV", "Lane Load - PLV", "Lane Load - PLV", @"VEH_DEFAULT\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane");

            // POINT_LOAD and POINT_DIST are the only list-access inputs here; AddUserParameter
            // expands them into indexed items.
            data.AddParameter(MParameterInputType.Number, "POINT_LOAD", "Truck Load - P#", "Truck Load - P#", "", GH_ParamAccess.list, RequireOptionEnum.Required, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane");
            data.AddParameter(MParameterInputType.Number, "POINT_DIST", "Truck Load - D#", "Truck Load - D#", "", GH_ParamAccess.list, RequireOptionEnum.Required, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane");

            data.AddParameter(MParameterInputType.Number, "W1", "Train Load - dW1", "Train Load - dW1", @"VEH_DEFAULT\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=TrainLoad");
            data.AddParameter(MParameterInputType.Number, "D1", "Train Load - dD1", "Train Load - dD1", @"VEH_DEFAULT\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=TrainLoad");
            data.AddParameter(MParameterInputType.Number, "W2", "Train Load - dW2", "Train Load - dW2", @"VEH_DEFAULT\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=TrainLoad");
            data.AddParameter(MParameterInputType.Number, "D2", "Train Load - dD2", "Train Load - dD2", @"VEH_DEFAULT\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=TrainLoad");
            // The TrainLoad load and distance are single items whose paths are pinned to index 0
            // of LOAD_ITEMS.
            data.AddParameter(MParameterInputType.Number, "POINT_LOAD2", "Load", "Load", @"LOAD_ITEMS\0\POINT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=TrainLoad");
            data.AddParameter(MParameterInputType.Number, "POINT_DIST2", "Distance", "Distance", @"LOAD_ITEMS\0\POINT_DIST", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=TrainLoad");

            data.AddParameter(MParameterInputType.Int, "UNIFORM_LOAD_NUM", "No. of Uniform Load", "No. of Uniform Load", @"VEH_DEFAULT\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, @"MVHL\Load_Num_Korea", "Add_USER_Def=TRUE, USER_LOAD_TYPE=Lane");
            data.AddParameter(MParameterInputType.Number, "UNIFORM_LOAD_W", "Uniform Load w", "Uniform Load w", @"VEH_DEFAULT\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=Lane");
            // Its condition adds UNIFORM_LOAD_NUM >=2 to the Lane clauses, so the distance applies
            // only with two or more uniform loads.
            data.AddParameter(MParameterInputType.Number, "UNIFORM_LOAD_DIST", "Distance", "Distance", @"VEH_DEFAULT\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=Lane, UNIFORM_LOAD_NUM >=2");
            data.AddParameter(MParameterInputType.Number, "UNIFORM_LOAD_LENGTH_L", "Uniform Load Length L", "Uniform Load Length L", @"VEH_DEFAULT\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=Lane");

            // Single item output of type Data holding the assembled vehicle definition.
            data.Output = new MParameter(MParameterInputType.Data, "VehiclesKorea", "Vehicles - Korea", "Vehicles - Korea", "Vehicles - Korea", GH_ParamAccess.item, RequireOptionEnum.Required);
        }

        protected override void AddUserParameter(MData data)
        {
            // The base version runs first, before any parameter here is removed or added.
            base.AddUserParameter(data);
            // POINT_LOAD와 POINT_DIST 파라미터가 리스트로 입력되었는지 확인
            List<double> pointLoads = new List<double>();
            // The raw value may be a list, a single double, or another object whose text parses as
            // a number; each shape is handled below.
            object rawPointLoad = data.GetValue("POINT_LOAD");
            if (rawPointLoad is IList loadList)
            {
                foreach (var item in loadList)
                {
                    // Items that are neither double nor parseable, including null items, are
                    // dropped, which shifts later indexes: [5, "x", 7] becomes [5, 7], so 7 ends
                    // up at index 1.
                    if (item is double d1)
                        pointLoads.Add(d1);
                    else if (double.TryParse(item?.ToString(), out double pd1))
                        pointLoads.Add(pd1);
                }
            }
            else if (rawPointLoad is double singlePL)
            {
                // A lone double becomes a one-element list.
                pointLoads.Add(singlePL);
            }
            else if (rawPointLoad != null && double.TryParse(rawPointLoad.ToString(), out double parsedPL))
            {
                // Fallback for a non-list, non-double value such as the string "12.5";
                // double.TryParse uses the current culture's number format.
                pointLoads.Add(parsedPL);
            }

            List<double> pointDists = new List<double>();
            // Distances go through the same three-way conversion, so they can lose items
            // independently of the loads.
            object rawPointDist = data.GetValue("POINT_DIST");
            if (rawPointDist is IList distList)
            {
                foreach (var item in distList)
                {
                    if (item is double d2)
                        pointDists.Add(d2);
                    else if (double.TryParse(item?.ToString(), out double pd2))
                        pointDists.Add(pd2);
                }
            }
            else if (rawPointDist is double singlePD)
            {
                pointDists.Add(singlePD);
            }
            else if (rawPointDist != null && double.TryParse(rawPointDist.ToString(), out double parsedPD))
            {
                pointDists.Add(parsedPD);
            }

            // 만약 두 리스트가 모두 비어있으면 함수 종료
            if (pointLoads.Count == 0 && pointDists.Count == 0)
                return;

            // 기존 고정 파라미터 제거
            data.RemoveParameter("POINT_LOAD");
            // Reached only when at least one list has a value; the list-form POINT_LOAD and
            // POINT_DIST and the Add_USER_Def switch are then removed from the data.
            data.RemoveParameter("POINT_DIST");
            // Removal happens before the per-index parameters are added below.
            data.RemoveParameter("Add_USER_Def");

            // 최대 인덱스 계산 (두 리스트 중 큰 개수)
            int count = Math.Max(pointLoads.Count, pointDists.Count);

            // 인덱스별로 "LOAD_ITEMS_POINT_LOAD_{i}" 및 "LOAD_ITEMS_POINT_DIST_{i}" 파라미터 추가
            for (int i = 0; i < count; i++)
            {
                // POINT_LOAD 파라미터 부분
                if (i < pointLoads.Count)
                {
                    // The loop runs to the longer list's count, so unequal lists give unpaired
                    // items: loads [10, 20, 30] with distances [4, 5] give count 3, and i=2 adds
                    // only LOAD_ITEMS_POINT_LOAD_2 with path LOAD_ITEMS\2\POINT_LOAD.
                    var paramLoad = new MParameter(
                        MParameterInputType.Number,
                        $"LOAD_ITEMS_POINT_LOAD_{i}",
                        "",
                        "",
                        $@"LOAD_ITEMS\{i}\POINT_LOAD",
                        GH_ParamAccess.item,
                        RequireOptionEnum.Required
                    )
                    {
                        Value = pointLoads[i]
                    };
                    // The value is set on the parameter before it is added, so the converted
                    // number goes in with it.
                    data.AddParameter(paramLoad);
                }

                // POINT_DIST 파라미터 부분
                if (i < pointDists.Count)
                {
                    // Mirrors the load branch, writing to POINT_DIST under the same LOAD_ITEMS
                    // index.
                    var paramDist = new MParameter(
                        MParameterInputType.Number,
                        $"LOAD_ITEMS_POINT_DIST_{i}",
                        "",
                        "",
                        $@"LOAD_ITEMS\{i}\POINT_DIST",
                        GH_ParamAccess.item,
                        RequireOptionEnum.Required
                    )
                    {
                        Value = pointDists[i]
                    };
                    // Added only while i is within the distance list, so a shorter distance list
                    // leaves higher indexes with a load alone.
                    data.AddParameter(paramDist);
                }
            }
        }
    }
}
