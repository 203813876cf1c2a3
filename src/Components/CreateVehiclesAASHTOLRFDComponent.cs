/*
 * Defines the Grasshopper component for AASHTO LRFD vehicles, API key MVHL, and, unlike the lane
 * components, adds a step that reads entered values and reshapes the parameter set. InitializeData
 * declares two families of inputs tied by condition strings to Add_USER_Def: with FALSE a standard
 * vehicle chosen by code and type name, with TRUE a user-defined load whose inputs are further
 * split by USER_LOAD_TYPE. Many inputs also carry a path string such as VEH_DEFAULT\ or
 * LOAD_ITEMS\0\POINT_LOAD beside their key. AddUserParameter then reads the POINT_LOAD and
 * POINT_DIST values and, when either yields numbers, replaces both lists and Add_USER_Def with one
 * indexed LOAD_ITEMS parameter per entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Inherits from MComponentBaseMVHL rather than MComponentBase3, and overrides AddUserParameter
    /// in addition to InitializeData.
    /// </summary>
    public class CreateVehiclesAASHTOLRFDComponent : MComponentBaseMVHL
    {
        public override GH_Exposure ExposureCivil
        {
            get => GH_Exposure.secondary;
        }

        public override GH_Exposure ExposureGen
        {
            get => GH_Exposure.secondary;
        }
        public override Guid ComponentGuid
        {
            // Constant identity for saved definitions; it is rebuilt from the same arguments on
            // every get and must stay unchanged.
            get => new Guid(0x56656869, 0x636C, 0x6573, 0x41, 0x41, 0x53, 0x48, 0x54, 0x4F, 0x4C, 0x52);
        }

        public CreateVehiclesAASHTOLRFDComponent()
          : base("Vehicles - AASHTO LRFD", "Vehicles - AASHTO LRFD", "Vehicles - AASHTO LRFD", "Norbevia", "Moving Load")
        {
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resources.ico24_load_movingloadanalysisdata_vehicles;
            }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "Vehicles - AASHTO LRFD";
            data.APIKEY = "MVHL";
            // KEY and MVLD_CODE are both declared Fixed, with the values 0 and 2.
            data.AddParameter(MParameterInputType.Int, "KEY", "Vehicle No.", "Vehicle No.", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0);
            data.AddParameter(MParameterInputType.Int, "MVLD_CODE", "MV_CODE", "MV_CODE", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 2);
            // Add_USER_Def is required and defaults to false; the condition strings of later
            // inputs test it against FALSE or TRUE, splitting the schema into a standard-vehicle
            // group and a user-defined group.
            data.AddParameter(MParameterInputType.Bool, "Add_USER_Def", "Add User Defined", "Add User Defined", "", GH_ParamAccess.item, RequireOptionEnum.Required, false);
            data.AddParameter(MParameterInputType.Text, "VEHICLE_LOAD_NAME", "Vehicular Load Name", "Vehicular Load Name");
            // In the FALSE group VEHICLE_LOAD_NUM is Fixed at 1, while STANDARD_CODE and
            // VEHICLE_TYPE_NAME are required with no default and pass #_AASHTO LRFD as their
            // option argument.
            data.AddParameter(MParameterInputType.Int, "VEHICLE_LOAD_NUM", "Vehicular Load Number", "Vehicular Load Number", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1, "#", "Add_USER_Def=FALSE");
            data.AddParameter(MParameterInputType.Text, "STANDARD_CODE", "Standard Code", "Standard Code", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "#_AASHTO LRFD", "Add_USER_Def=FALSE");
            data.AddParameter(MParameterInputType.Text, "VEHICLE_TYPE_NAME", "Vehicular Type Name", "Vehicular Type Name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "#_AASHTO LRFD", "Add_USER_Def=FALSE");
            // DYN_LOAD_ALLOWANCE and CENT_F use the bare prefix VEH_DEFAULT\ as their path; in the
            // user group DYN_LOAD_ALLOWANCE_LRFD and CENT_F_LRFD spell out
            // VEH_DEFAULT\DYN_LOAD_ALLOWANCE and VEH_DEFAULT\CENT_F, so keys with different names
            // end in the same path.
            data.AddParameter(MParameterInputType.Number, "DYN_LOAD_ALLOWANCE", "Dynamic User Allowance", "Dynamic User Allowance","VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Add_USER_Def=FALSE");
            data.AddParameter(MParameterInputType.Bool, "CENT_F", "Add Centrifugal Force", "Add Centrifugal Force", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, false, "", "Add_USER_Def=FALSE");

            // USER_LOAD_TYPE is required in the TRUE group, and the condition strings of the
            // inputs below name its values Truck/Lane, Legal/PermitLoad, TrainLoad and
            // PermitTruck.
            data.AddParameter(MParameterInputType.Text, "USER_LOAD_TYPE", "Load Type", "Load Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, @"MVHL\Load_Type_LRFD", "Add_USER_Def=TRUE");

            // These three Fixed inputs share the path VEHICLE_LOAD_NUM, each under a different
            // USER_LOAD_TYPE condition: 2 with Truck/Lane|TrainLoad, 5 with Legal/PermitLoad and 3
            // with PermitTruck. Choosing TrainLoad, for example, goes with the value 2.
            data.AddParameter(MParameterInputType.Int, "VEHICLE_LOAD_NUM_LRFD", "vehicle_load_num", "vehicle_load_num", "VEHICLE_LOAD_NUM", GH_ParamAccess.item, RequireOptionEnum.Fixed, 2, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane|TrainLoad");
            data.AddParameter(MParameterInputType.Int, "VEHICLE_LOAD_NUM2", "vehicle_load_num2", "vehicle_load_num2", "VEHICLE_LOAD_NUM", GH_ParamAccess.item, RequireOptionEnum.Fixed, 5, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=Legal/PermitLoad");
            data.AddParameter(MParameterInputType.Int, "VEHICLE_LOAD_NUM3", "vehicle_load_num3", "vehicle_load_num3", "VEHICLE_LOAD_NUM", GH_ParamAccess.item, RequireOptionEnum.Fixed, 3, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=PermitTruck");

            // The four lane-load values w, PL, PLM and PLV belong only to Truck/Lane;
            // Legal/PermitLoad has its own lane load, COMBINED_UNIFORM_LOAD, further down.
            data.AddParameter(MParameterInputType.Number, "UNIFORM_LOAD", "Lane Load - w", "Lane Load - w", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane");
            data.AddParameter(MParameterInputType.Number, "PL", "Lane Load - PL", "Lane Load - PL", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane");
            data.AddParameter(MParameterInputType.Number, "PLM", "Lane Load - PLM", "Lane Load - PLM", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane");
            data.AddParameter(MParameterInputType.Number, "PLV", "Lane Load - PLV", "Lane Load - PLV", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane");
            data.AddParameter(MParameterInputType.Bool, "CENT_F_LRFD", "Add Centrifugal Force", "Add Centrifugal Force", "VEH_DEFAULT\\CENT_F", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane|Legal/PermitLoad");
            // POINT_LOAD and POINT_DIST are the only list inputs in the user group and have an
            // empty path; AddUserParameter later swaps them for one LOAD_ITEMS\i parameter per
            // entry and accepts lists of unequal length.
            data.AddParameter(MParameterInputType.Number, "POINT_LOAD", "Truck Load - P#", "Truck Load - P#", "", GH_ParamAccess.list, RequireOptionEnum.Required, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane|Legal/PermitLoad");
            data.AddParameter(MParameterInputType.Number, "POINT_DIST", "Truck Load - D#", "Truck Load - D#", "", GH_ParamAccess.list, RequireOptionEnum.Required, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane|Legal/PermitLoad");

            // LEGAL_PERMIT_TYPE is required; COMBINED_TRUCK_SPACE and LEGAL_R add
            // LEGAL_PERMIT_TYPE=0 to their condition, so they go only with that type value.
            data.AddParameter(MParameterInputType.Text, "LEGAL_PERMIT_TYPE", "Type", "Type", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, @"MVHL\LRFD_Legal_Type", "Add_USER_Def=TRUE, USER_LOAD_TYPE=Legal/PermitLoad");
            data.AddParameter(MParameterInputType.Number, "COMBINED_TRUCK_SPACE", "Dist", "Dist", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=Legal/PermitLoad , LEGAL_PERMIT_TYPE=0");
            data.AddParameter(MParameterInputType.Number, "LEGAL_R", "Reduction Factor", "Reduction Factor", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=Legal/PermitLoad,  LEGAL_PERMIT_TYPE=0");
            data.AddParameter(MParameterInputType.Number, "DYN_LOAD_ALLOWANCE_LRFD", "Impact Factor", "Impact Factor", @"VEH_DEFAULT\DYN_LOAD_ALLOWANCE", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=Legal/PermitLoad");
            data.AddParameter(MParameterInputType.Number, "COMBINED_UNIFORM_LOAD", "Lane Load - w", "Lane Load - w", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=Legal/PermitLoad");

            data.AddParameter(MParameterInputType.Number, "W1", "Train Load - dW1", "Train Load - dW1", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=TrainLoad");
            data.AddParameter(MParameterInputType.Number, "D1", "Train Load - dD1", "Train Load - dD1", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=TrainLoad");
            data.AddParameter(MParameterInputType.Number, "W2", "Train Load - dW2", "Train Load - dW2", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=TrainLoad");
            data.AddParameter(MParameterInputType.Number, "D2", "Train Load - dD2", "Train Load - dD2", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=TrainLoad");
            // TrainLoad takes a single load and distance as items, with the paths
            // LOAD_ITEMS\0\POINT_LOAD and LOAD_ITEMS\0\POINT_DIST; these are the same paths
            // AddUserParameter gives to index 0 of the POINT_LOAD and POINT_DIST lists.
            data.AddParameter(MParameterInputType.Number, "POINT_LOAD2", "Load", "Load", @"LOAD_ITEMS\0\POINT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=TrainLoad");
            data.AddParameter(MParameterInputType.Number, "POINT_DIST2", "Distance", "Distance", @"LOAD_ITEMS\0\POINT_DIST", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=TrainLoad");

            // PermitTruck inputs nest deeper: the axle inputs point under
            // VEH_DEFAULT\PERMIT_LOAD\AXLE_TYPES\0\ and the point inputs under its POINT_ITEMS\0\,
            // so each describes only the entry at index 0.
            data.AddParameter(MParameterInputType.Number, "IMPACT_FACTOR", "Impact Factor", "Impact Factor", @"VEH_DEFAULT\PERMIT_LOAD\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=PermitTruck");
            data.AddParameter(MParameterInputType.Text, "AXLE_TYPE", "Axle Name", "Axle Name", @"VEH_DEFAULT\PERMIT_LOAD\AXLE_TYPES\0\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=PermitTruck");
            data.AddParameter(MParameterInputType.Bool, "EVENLY_DIST_LOAD", "Evenly Distributed Wheel Load", "Evenly Distributed Wheel Load", @"VEH_DEFAULT\PERMIT_LOAD\AXLE_TYPES\0\", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=PermitTruck");
            // SYMMETRIC_VEHICLE is the only boolean input that defaults to true; every other
            // boolean here defaults to false.
            data.AddParameter(MParameterInputType.Bool, "SYMMETRIC_VEHICLE", "Symmetric Vehicle", "Symmetric Vehicle", @"VEH_DEFAULT\PERMIT_LOAD\AXLE_TYPES\0\", GH_ParamAccess.item, RequireOptionEnum.Optional, true, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=PermitTruck");
            data.AddParameter(MParameterInputType.Number, "POINT_LOAD3", "Point Load", "Point Load", @"VEH_DEFAULT\PERMIT_LOAD\AXLE_TYPES\0\POINT_ITEMS\0\POINT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=PermitTruck");
            data.AddParameter(MParameterInputType.Number, "POINT_DIST3", "Point Distance", "Point Distance", @"VEH_DEFAULT\PERMIT_LOAD\AXLE_TYPES\0\POINT_ITEMS\0\POINT_DIST", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=PermitTruck");

            // AXLE_TYPE1, SPACING and EQUAL_J_NVSIDX fill index 0 of PERMIT_LOADS; AXLE_TYPE1's
            // path ends in AXLE_TYPE, the same final name as the AXLE_TYPE input under AXLE_TYPES.
            data.AddParameter(MParameterInputType.Text, "AXLE_TYPE1", "Type of Axle", "Type of Axle", @"VEH_DEFAULT\PERMIT_LOAD\PERMIT_LOADS\0\AXLE_TYPE", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=PermitTruck");
            data.AddParameter(MParameterInputType.Number, "SPACING", "Spacing", "Spacing", @"VEH_DEFAULT\PERMIT_LOAD\PERMIT_LOADS\0\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=PermitTruck");
            data.AddParameter(MParameterInputType.Bool, "EQUAL_J_NVSIDX", "VS", "VS", @"VEH_DEFAULT\PERMIT_LOAD\PERMIT_LOADS\0\", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=PermitTruck");

            // One Data output keyed VehiclesAASHTOLRFD, whichever load type is chosen.
            data.Output = new MParameter(MParameterInputType.Data, "VehiclesAASHTOLRFD", "Vehicles - AASHTO LRFD", "Vehicles - AASHTO LRFD", "Vehicles - AASHTO LRFD");
        }


        /// <summary>
        /// Calls the base implementation before anything else, then touches only POINT_LOAD,
        /// POINT_DIST and Add_USER_Def, leaving every other parameter as it is.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            base.AddUserParameter(data);
            // === 기존 변수값 가져오기 (UserInput 또는 Grasshopper 연결 모두 처리) ===

            List<double> pointLoadList = new List<double>();
            // GetValue may return a list, a lone double, some other object or null, and each shape
            // is turned into pointLoadList. In a list, double elements are taken directly and
            // others are parsed from their text using the current culture, so a boxed int 5 or the
            // string "5" becomes 5.0, while null elements, booleans and non-numeric text are
            // skipped without error.
            object pointLoadObj = data.GetValue("POINT_LOAD");
            if (pointLoadObj is System.Collections.IList ipl)
            {
                foreach (var o in ipl)
                {
                    if (o is double d) { pointLoadList.Add(d); continue; }
                    if (double.TryParse(o?.ToString(), out double parsed)) { pointLoadList.Add(parsed); }
                }
            }
            else if (pointLoadObj is double src)
            {
                pointLoadList.Add(src);
            }
            else if (pointLoadObj != null && double.TryParse(pointLoadObj.ToString(), out double single))
            {
                // A lone non-double value such as the text "145" becomes a one-item list; text
                // that does not parse, or a null value, leaves the list empty.
                pointLoadList.Add(single);
            }

            // POINT_DIST: 동일한 처리
            List<double> pointDistList = new List<double>();
            // POINT_DIST follows the same rules but fills its own list, so the two lists can end
            // up with different lengths.
            object pointDistObj = data.GetValue("POINT_DIST");
            if (pointDistObj is System.Collections.IList idl2)
            {
                foreach (var o in idl2)
                {
                    if (o is double d) { pointDistList.Add(d); continue; }
                    if (double.TryParse(o?.ToString(), out double parsed)) { pointDistList.Add(parsed); }
                }
            }
            else if (pointDistObj is double dsrc)
            {
                pointDistList.Add(dsrc);
            }
            else if (pointDistObj != null && double.TryParse(pointDistObj.ToString(), out double singled))
            {
                pointDistList.Add(singled);
            }

            // When neither input yields a number, the method returns before any removal, so
            // POINT_LOAD, POINT_DIST and Add_USER_Def all stay in data; this covers null values
            // and lists whose entries all fail to parse.
            if (pointLoadList.Count == 0 && pointDistList.Count == 0)
                return;

            // Past the early return at least one list has entries, yet both list parameters are
            // removed, so an empty POINT_DIST is dropped along with a filled POINT_LOAD;
            // Add_USER_Def is removed only in this same branch.
            data.RemoveParameter("POINT_LOAD");
            data.RemoveParameter("POINT_DIST");
            // Add_USER_Def remove!
            data.RemoveParameter("Add_USER_Def");

            // 리스트 중 더 큰 길이에 맞춰 반복
            int maxCount = System.Math.Max(pointLoadList.Count, pointDistList.Count);
            // Loops to the longer length and adds each kind only while its own list still has
            // entries, with no padding. Example: loads [145, 145, 35] and distances [4.3, 4.3]
            // give maxCount 3; i = 0 and 1 add both LOAD_ITEMS_POINT_LOAD_i and
            // LOAD_ITEMS_POINT_DIST_i, and i = 2 adds only LOAD_ITEMS_POINT_LOAD_2.
            for (int i = 0; i < maxCount; i++)
            {
                // POINT_LOAD 항목
                if (i < pointLoadList.Count)
                {
                    // Each load becomes a required Number item with two empty text arguments, key
                    // LOAD_ITEMS_POINT_LOAD_i and path LOAD_ITEMS\i\POINT_LOAD; i is the position
                    // in pointLoadList, so keys are unique within one call, and Value is set by
                    // the object initializer after construction.
                    data.AddParameter(new MParameter(
                        MParameterInputType.Number,
                        $"LOAD_ITEMS_POINT_LOAD_{i}",
                        "",
                        "",
                        $"LOAD_ITEMS\\{i}\\POINT_LOAD",
                        GH_ParamAccess.item,
                        RequireOptionEnum.Required,
                        null,
                        null,
                        null
                    )
                    { Value = pointLoadList[i] });
                }

                // POINT_DIST 항목
                if (i < pointDistList.Count)
                {
                    // Distances mirror the loads with key LOAD_ITEMS_POINT_DIST_i and path
                    // LOAD_ITEMS\i\POINT_DIST, so entry i of both lists shares the LOAD_ITEMS\i
                    // prefix; two distances beside three loads leave LOAD_ITEMS\2 with only a
                    // load.
                    data.AddParameter(new MParameter(
                        MParameterInputType.Number,
                        $"LOAD_ITEMS_POINT_DIST_{i}",
                        "",
                        "",
                        $"LOAD_ITEMS\\{i}\\POINT_DIST",
                        GH_ParamAccess.item,
                        RequireOptionEnum.Required,
                        null,
                        null,
                        null
                    )
                    { Value = pointDistList[i] });
                }
            }

        }

    }
}
