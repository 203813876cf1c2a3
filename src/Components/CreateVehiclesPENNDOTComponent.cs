/*
 * Declares a Grasshopper component that gathers the inputs for one moving-load vehicle entry under
 * the PENNDOT preset and returns them as one Data output. InitializeData registers a preset group
 * tied to Add_USER_Def=FALSE and a user-defined group tied to Add_USER_Def=TRUE. USER_LOAD_TYPE
 * splits the user-defined group into Truck/Lane and TrainLoad inputs. AddUserParameter then reads
 * the truck P# and D# lists from the same MData. If either list holds a number, it swaps both for
 * one item parameter per element under LOAD_ITEMS.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateVehiclesPENNDOTComponent : MComponentBaseMVHL
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.secondary;

        /// <summary>
        /// ExposureGen is secondary here, whereas the KSCE-LSD15 component sets it to hidden.
        /// </summary>
        public override GH_Exposure ExposureGen => GH_Exposure.secondary;

        /// <summary>
        /// Grasshopper matches saved definitions to this component type by this id, so the string
        /// must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("56656869-636C-6573-5045-4E4E444F5400");

        public CreateVehiclesPENNDOTComponent()
          : base("Vehicles - PENNDOT", "Vehicles - PENNDOT", "Vehicles - PENNDOT", "Norbevia", "Moving Load")
        {
        }

        protected override Bitmap Icon => Resources.ico24_load_movingloadanalysisdata_vehicles;
        
        protected override void InitializeData(MData data)
        {
            data.Name = "Vehicles - PENNDOT";
            data.APIKEY = "MVHL";

            data.AddParameter(MParameterInputType.Int, "KEY", "Vehicle No.", "Vehicle No.", "", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Fixed, value: 0, userData: "");
            // MVLD_CODE is Fixed at 9 here; KEY and MVLD_CODE carry no filter, so no condition
            // ties them to either group.
            data.AddParameter(MParameterInputType.Int, "MVLD_CODE", "MV_CODE", "MV_CODE", "", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Fixed, value: 9, userData: "");

            #region Basic
            data.AddParameter(MParameterInputType.Bool, "Add_USER_Def", "Add User Defined", "Add User Defined", "", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Required, value: false, userData: "");

            data.AddParameter(MParameterInputType.Text, "VEHICLE_LOAD_NAME", "Vehicular Load Name", "Vehicular Load Name", "", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Int, "VEHICLE_LOAD_NUM", "Vehicular Load Number", "Vehicular Load Number", "", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Fixed, value: 1, userData: "#", userFilter: "Add_USER_Def=FALSE");
            // STANDARD_CODE is Required and has no default, unlike the fixed value in the KSCE
            // component. DYN_LOAD_ALLOWANCE below adds STANDARD_CODE=PENDOT to its filter.
            data.AddParameter(MParameterInputType.Text, "STANDARD_CODE", "Standard Code", "Standard Code", "", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Required, value: null, userData: "#_AASHTO LRFD(PENDOT)", userFilter: "Add_USER_Def=FALSE");
            data.AddParameter(MParameterInputType.Text, "VEHICLE_TYPE_NAME", "Vehicular Type Name", "Vehicular Type Name", "", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Required, userData: "#_AASHTO LRFD(PENDOT)", userFilter: "Add_USER_Def=FALSE");

            data.AddParameter(MParameterInputType.Number, "DYN_LOAD_ALLOWANCE", "Dynamic User Allowance", "Dynamic User Allowance", "VEH_DEFAULT\\", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Optional, value: 0, userData: "", userFilter: "Add_USER_Def=FALSE, STANDARD_CODE=PENDOT");
            // CENT_F is filtered on Add_USER_Def=FALSE alone, since this component has no
            // distributed-load switch.
            data.AddParameter(MParameterInputType.Bool, "CENT_F", "Add Centrifugal Force", "Add Centrifugal Force", "VEH_DEFAULT\\", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Fixed, value: false, userData: "", userFilter: "Add_USER_Def=FALSE");
            #endregion

            #region User Defined
            // The filters that follow test USER_LOAD_TYPE against Truck/Lane and TrainLoad.
            data.AddParameter(MParameterInputType.Text, "USER_LOAD_TYPE", "Load Type", "Load Type", "", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Required, value: null, userData: "MVHL\\Load_Type_PENNDOT", userFilter: "Add_USER_Def=TRUE");
            data.AddParameter(MParameterInputType.Int, "VEHICLE_LOAD_NUM_User", "vehicle_load_num", "vehicle_load_num", "VEHICLE_LOAD_NUM", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Fixed, value: 2, userData: "", userFilter: "Add_USER_Def=TRUE");

            #region Truck
            // The lane-load values and the truck lists below share the Truck/Lane condition. The
            // preset and lane paths in this component use VEH_DEFAULT as their root.
            data.AddParameter(MParameterInputType.Number, "UNIFORM_LOAD", "Lane Load - w", "Lane Load - w", "VEH_DEFAULT\\", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Optional, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane");
            data.AddParameter(MParameterInputType.Number, "PL", "Lane Load - PL", "Lane Load - PL", "VEH_DEFAULT\\", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Optional, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane");
            data.AddParameter(MParameterInputType.Number, "PLM", "Lane Load - PLM", "Lane Load - PLM", "VEH_DEFAULT\\", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Optional, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane");
            data.AddParameter(MParameterInputType.Number, "PLV", "Lane Load - PLV", "Lane Load - PLV", "VEH_DEFAULT\\", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Optional, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane");
            
            // P# and D# are the list inputs that AddUserParameter expands, and unlike their KSCE
            // counterparts they are Required.
            data.AddParameter(MParameterInputType.Number, "POINT_LOAD", "Truck Load - P#", "Truck Load - P#", "", access: GH_ParamAccess.list, requireOption: RequireOptionEnum.Required, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane");
            data.AddParameter(MParameterInputType.Number, "POINT_DIST", "Truck Load - D#", "Truck Load - D#", "", access: GH_ParamAccess.list, requireOption: RequireOptionEnum.Required, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane");
            #endregion

            #region TrainLoad
            data.AddParameter(MParameterInputType.Number, "W1", "Train Load - dW1", "Train Load - dW1", "VEH_DEFAULT\\", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Optional, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=TrainLoad");
            data.AddParameter(MParameterInputType.Number, "D1", "Train Load - dD1", "Train Load - dD1", "VEH_DEFAULT\\", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Optional, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=TrainLoad");
            data.AddParameter(MParameterInputType.Number, "W2", "Train Load - dW2", "Train Load - dW2", "VEH_DEFAULT\\", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Optional, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=TrainLoad");
            data.AddParameter(MParameterInputType.Number, "D2", "Train Load - dD2", "Train Load - dD2", "VEH_DEFAULT\\", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Optional, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=TrainLoad");
            // POINT_LOAD2 and POINT_DIST2 point at LOAD_ITEMS index 0. These are the same paths
            // that AddUserParameter gives the first P# and D# items, but here they sit under the
            // TrainLoad condition.
            data.AddParameter(MParameterInputType.Number, "POINT_LOAD2", "Load", "Load", "LOAD_ITEMS\\0\\POINT_LOAD", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Required, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=TrainLoad");
            data.AddParameter(MParameterInputType.Number, "POINT_DIST2", "Distance", "Distance", "LOAD_ITEMS\\0\\POINT_DIST", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Required, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=TrainLoad");
            #endregion
            #endregion

            // OUTPUT
            data.Output = new MParameter(MParameterInputType.Data, "VehiclesPENNDOT", "Vehicles - PENNDOT", "Vehicles - PENNDOT", "Vehicles - PENNDOT", GH_ParamAccess.item, RequireOptionEnum.Required);
        }

        /// <summary>
        /// Reads the P# and D# lists. When either is non-empty, it removes both list keys and
        /// Add_USER_Def. It then adds item parameters keyed LOAD_ITEMS_&lt;field&gt;_&lt;i&gt;,
        /// with path LOAD_ITEMS\&lt;i&gt;\&lt;field&gt;. There is no L# list and no VEH_ prefix
        /// here, unlike the KSCE component.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            base.AddUserParameter(data);
            #region Load User Added Point
            // IList items are kept when they are doubles or parse via ToString. Null and
            // unparsable items are dropped, and later items move down an index. A lone double or
            // parsable value gives a one-element list.
            List<double> POINT_LOAD = new List<double>();
            object POINT_LOADValue = data.GetValue("POINT_LOAD");
            if (POINT_LOADValue is System.Collections.IList dList)
            {
                foreach (var value in dList)
                {
                    if (value is double doubleValue)
                    {
                        POINT_LOAD.Add(doubleValue);
                    }
                    else if (double.TryParse(value?.ToString(), out double parsedValue))
                    {
                        POINT_LOAD.Add(parsedValue);
                    }
                }
            }
            else if (POINT_LOADValue is double dValue)
            {
                POINT_LOAD.Add(dValue);
            }
            else if(POINT_LOADValue != null && double.TryParse(POINT_LOADValue.ToString(),out double param))
            {
                POINT_LOAD.Add(param);
            }

            // D# uses the same coercion rules as P#.
            List<double> POINT_DIST = new List<double>();
            object POINT_DISTValue = data.GetValue("POINT_DIST");
            if (POINT_DISTValue is System.Collections.IList dList1)
            {
                foreach (var value in dList1)
                {
                    if (value is double doubleValue)
                    {
                        POINT_DIST.Add(doubleValue);
                    }
                    else if (double.TryParse(value?.ToString(), out double parsedValue))
                    {
                        POINT_DIST.Add(parsedValue);
                    }
                }
            }
            else if (POINT_DISTValue is double dValue)
            {
                POINT_DIST.Add(dValue);
            }
            else if (POINT_DISTValue != null && double.TryParse(POINT_DISTValue.ToString(), out double param))
            {
                POINT_DIST.Add(param);
            }

            // When both lists are empty, POINT_LOAD, POINT_DIST and Add_USER_Def stay as
            // InitializeData declared them.
            if (POINT_LOAD.Count == 0 && POINT_DIST.Count == 0) { return; }
            data.RemoveParameter("POINT_LOAD");
            data.RemoveParameter("POINT_DIST");
            data.RemoveParameter("Add_USER_Def");

            #region AddDynamicParameter
            // count is the longer length. For example, P# [145, 145, 36] with D# [0, 4.3] gives
            // count 3, so index 2 gets LOAD_ITEMS_POINT_LOAD_2 = 36 and no distance item.
            int count = Math.Max(POINT_LOAD.Count, POINT_DIST.Count);
            for (var i = 0; i < count; i++)
            {
                if (i < POINT_LOAD.Count)
                {
                    // The constructor receives value null, and the initializer then sets Value to
                    // the parsed number for index i.
                    data.AddParameter(new MParameter(
                        MParameterInputType.Number,
                        $"LOAD_ITEMS_POINT_LOAD_{i}",
                        "", "",
                        $"LOAD_ITEMS\\{i}\\POINT_LOAD",
                        access: GH_ParamAccess.item,
                        requireOption: RequireOptionEnum.Required,
                        value: null,
                        userData: null,
                        userFilter: null)
                    {
                        Value = POINT_LOAD[i],
                    });
                }
                
                // A distance item is added only while D# still has an element at index i.
                if (i < POINT_DIST.Count)
                {
                    data.AddParameter(new MParameter(
                        MParameterInputType.Number,
                        $"LOAD_ITEMS_POINT_DIST_{i}",
                        "", "",
                        $"LOAD_ITEMS\\{i}\\POINT_DIST",
                        access: GH_ParamAccess.item,
                        requireOption: RequireOptionEnum.Required,
                        value: null,
                        userData: null,
                        userFilter: null)
                    {
                        Value = POINT_DIST[i],
                    });
                }
            }
            #endregion
            #endregion
        }
    }
}
