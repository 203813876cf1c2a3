/*
 * Declares a Grasshopper component that gathers the inputs for one moving-load vehicle entry under
 * the KSCE-LSD15 code and returns them as a single Data output. InitializeData registers the
 * parameters on the MData it receives. The inputs form two groups: a code-preset group tied to
 * Add_USER_Def=FALSE and a user-defined group tied to Add_USER_Def=TRUE. Each parameter carries a
 * path string and filter conditions on other keys. AddUserParameter then reads the P#, D# and L#
 * list inputs that InitializeData declared, from the same MData. It replaces those lists with one
 * numbered item parameter per element.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateVehiclesKSCELSD15Component : MComponentBaseMVHL
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.secondary;

        public override GH_Exposure ExposureGen => GH_Exposure.hidden;

        /// <summary>
        /// Grasshopper matches saved definitions to a component type by this id, so the string must
        /// stay fixed; a new Guid object is built on each read, but always from the same text.
        /// </summary>
        public override Guid ComponentGuid => new Guid("56656869-636C-6573-4B53-43454C534431");

        public CreateVehiclesKSCELSD15Component()
          : base("Vehicles - KSCE-LSD15", "Vehicles - KSCE-LSD15", "Vehicles - KSCE-LSD15", "Norbevia", "Moving Load")
        {
        }

        protected override Bitmap Icon => Resources.ico24_load_movingloadanalysisdata_vehicles;
        
        /// <summary>
        /// Each AddParameter call passes type, key, display name, nickname and a
        /// backslash-separated path, then access, requirement, default value, userData and
        /// userFilter. Every userFilter in this method opens with an Add_USER_Def condition, which
        /// splits the inputs into the preset group (FALSE) and the user-defined group (TRUE).
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "Vehicles - KSCE-LSD15";
            data.APIKEY = "MVHL";

            // KEY and MVLD_CODE have no filter, so no condition ties them to either group;
            // MVLD_CODE is Fixed at 13 here.
            data.AddParameter(MParameterInputType.Int, "KEY", "Vehicle No.", "Vehicle No.", "", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Fixed, value: 0, userData: "");
            data.AddParameter(MParameterInputType.Int, "MVLD_CODE", "MV_CODE", "MV_CODE", "", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Fixed, value: 13, userData: "");

            #region Basic
            // Add_USER_Def is the switch named first in every filter below, and AddUserParameter
            // removes it once any point list has been expanded.
            data.AddParameter(MParameterInputType.Bool, "Add_USER_Def", "Add User Defined", "Add User Defined", "", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Required, value: false, userData: "");

            data.AddParameter(MParameterInputType.Text, "VEHICLE_LOAD_NAME", "Vehicular Load Name", "Vehicular Load Name", "", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Required);
            // The preset group fixes VEHICLE_LOAD_NUM at 1, while the user-defined
            // VEHICLE_LOAD_NUM_User points at the same VEHICLE_LOAD_NUM path with a fixed 2.
            data.AddParameter(MParameterInputType.Int, "VEHICLE_LOAD_NUM", "Vehicular Load Number", "Vehicular Load Number", "", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Fixed, value: 1, userData: "#", userFilter: "Add_USER_Def=FALSE");
            data.AddParameter(MParameterInputType.Text, "VEHICLE_TYPE_NAME", "Vehicular Type Name", "Vehicular Type Name", "", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Required, userData: "#_KSCE-LSD15", userFilter: "Add_USER_Def=FALSE");
             
            data.AddParameter(MParameterInputType.Text, "STANDARD_CODE", "Standard Code", "Standard Code", "", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Fixed, value: "KSCE-LSD15", userData: "", userFilter: "Add_USER_Def=FALSE");
            data.AddParameter(MParameterInputType.Number, "DYN_LOAD_ALLOWANCE", "Dynamic User Allowance", "Dynamic User Allowance", "VEH_KSCE_LSD15\\", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Optional, value: 0, userData: "", userFilter: "Add_USER_Def=FALSE");
            data.AddParameter(MParameterInputType.Bool, "CONVERT_DIST_LOAD", "Convert Point Load to Distributed Load", "Convert Point Load to Distributed Load", "VEH_KSCE_LSD15\\", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Optional, value: false, userData: "", userFilter: "Add_USER_Def=FALSE");
            // LENGTH1 to LENGTH4 address POINT_ITEMS entries 0 to 3 directly. These are the same
            // POINT_DIST2 paths that AddUserParameter generates for the first four L# values. They
            // apply under Add_USER_Def=FALSE with CONVERT_DIST_LOAD=TRUE, whereas L# belongs to
            // the user-defined group.
            data.AddParameter(MParameterInputType.Number, "LENGTH1", "Distributed Load Length1", "Distributed Load Length1", "VEH_KSCE_LSD15\\POINT_ITEMS\\0\\POINT_DIST2", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Required, value: null, userData: "", userFilter: "Add_USER_Def=FALSE, CONVERT_DIST_LOAD=TRUE");
            data.AddParameter(MParameterInputType.Number, "LENGTH2", "Distributed Load Length2", "Distributed Load Length2", "VEH_KSCE_LSD15\\POINT_ITEMS\\1\\POINT_DIST2", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Required, value: null, userData: "", userFilter: "Add_USER_Def=FALSE, CONVERT_DIST_LOAD=TRUE");
            data.AddParameter(MParameterInputType.Number, "LENGTH3", "Distributed Load Length3", "Distributed Load Length3", "VEH_KSCE_LSD15\\POINT_ITEMS\\2\\POINT_DIST2", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Required, value: null, userData: "", userFilter: "Add_USER_Def=FALSE, CONVERT_DIST_LOAD=TRUE");
            data.AddParameter(MParameterInputType.Number, "LENGTH4", "Distributed Load Length4", "Distributed Load Length4", "VEH_KSCE_LSD15\\POINT_ITEMS\\3\\POINT_DIST2", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Required, value: null, userData: "", userFilter: "Add_USER_Def=FALSE, CONVERT_DIST_LOAD=TRUE");
            // CENT_F is conditioned on CONVERT_DIST_LOAD=FALSE, the opposite of LENGTH1 to
            // LENGTH4, so the two never share a condition set.
            data.AddParameter(MParameterInputType.Bool, "CENT_F", "Add Centrifugal Force", "Add Centrifugal Force", "VEH_KSCE_LSD15\\", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Fixed, value: false, userData: "", userFilter: "Add_USER_Def=FALSE, CONVERT_DIST_LOAD=FALSE");

            // LOAD_TYPE, LENGTH_LANE and LENGTH_LANE_USER add a condition that VEHICLE_TYPE_NAME
            // is KL-510LNE. LENGTH_LANE_USER also requires LENGTH_LANE=0, so these inputs form a
            // chain below the type choice.
            data.AddParameter(MParameterInputType.Int, "LOAD_TYPE", "Load Type", "Load Type", "VEH_KSCE_LSD15\\", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Required, value: null, userData: "#_KSCE-LSD15", userFilter: "Add_USER_Def=FALSE, VEHICLE_TYPE_NAME=KL-510LNE");
            data.AddParameter(MParameterInputType.Number, "LENGTH_LANE", "Length Type of Lane Load", "Length Type of Lane Load", "VEH_KSCE_LSD15\\", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Required, value: null, userData: "#_KSCE-LSD15", userFilter: "Add_USER_Def=FALSE, VEHICLE_TYPE_NAME=KL-510LNE");
            data.AddParameter(MParameterInputType.Number, "LENGTH_LANE_USER", "Length of Lane Load", "Length of Lane Load", "VEH_KSCE_LSD15\\", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Required, value: null, userData: "", userFilter: "Add_USER_Def=FALSE, VEHICLE_TYPE_NAME=KL-510LNE,LENGTH_LANE=0");
            #endregion

            #region User Defined
            // USER_LOAD_TYPE selects among the user-defined subgroups; the filters below test it
            // against Truck/Lane, Train and Lane.
            data.AddParameter(MParameterInputType.Text, "USER_LOAD_TYPE", "Load Type", "Load Type", "", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Required, value: null, userData: "MVHL\\Load_Type_KSCE", userFilter: "Add_USER_Def=TRUE");
            data.AddParameter(MParameterInputType.Int, "VEHICLE_LOAD_NUM_User", "vehicle_load_num", "vehicle_load_num", "VEHICLE_LOAD_NUM", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Fixed, value: 2, userData: "", userFilter: "Add_USER_Def=TRUE");

            #region Truck
            // The path ends in DYN_LOAD_ALLOWANCE, the preset-group key, so this _User key names
            // the same field under the opposite Add_USER_Def state.
            data.AddParameter(MParameterInputType.Number, "DYN_LOAD_ALLOWANCE_User", "Dynamic Load Allowance", "Dynamic Load Allowance", "VEH_KSCE_LSD15\\DYN_LOAD_ALLOWANCE", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Optional, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane");
            #endregion

            #region Lane
            // LENGTH_LANE_Add_User splits the lane inputs: 0 brings in the single length
            // LENGTH_LANE_AddL_USER, and 1 brings in LOADED_LENGTH, W1, W2 and EXP.
            data.AddParameter(MParameterInputType.Int, "LENGTH_LANE_Add_User", "Lane Load Model", "Lane Load Model", "VEH_KSCE_LSD15\\LENGTH_LANE", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Required, value: null, userData: "MVHL\\Load_KSCE_Model", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane");
            data.AddParameter(MParameterInputType.Number, "LENGTH_LANE_AddL_USER", "User Define(L)", "User Define(L)", "VEH_KSCE_LSD15\\LENGTH_LANE_USER", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Optional, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane, LENGTH_LANE_Add_User=0");
            data.AddParameter(MParameterInputType.Bool, "CONVERT_DIST_LOAD_User", "Convert Point Load to Distributed Load", "Convert Point Load to Distributed Load", "VEH_KSCE_LSD15\\CONVERT_DIST_LOAD", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Optional, value: false, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane");
            data.AddParameter(MParameterInputType.Number, "LOADED_LENGTH", "L", "L", "VEH_KSCE_LSD15\\", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Optional, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane, LENGTH_LANE_Add_User=1");
            data.AddParameter(MParameterInputType.Number, "W1", "w1", "w1", "VEH_KSCE_LSD15\\", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Optional, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane, LENGTH_LANE_Add_User=1");
            data.AddParameter(MParameterInputType.Number, "W2", "w2", "w2", "VEH_KSCE_LSD15\\", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Optional, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane, LENGTH_LANE_Add_User=1");
            data.AddParameter(MParameterInputType.Number, "EXP", "exp", "exp", "VEH_KSCE_LSD15\\", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Optional, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane, LENGTH_LANE_Add_User=1");
            #endregion

            #region Truck Load
            // P#, D# and L# are the only list inputs in this component, and their paths are empty.
            // AddUserParameter replaces them with numbered item parameters that carry full
            // POINT_ITEMS paths. L# also needs CONVERT_DIST_LOAD_User=TRUE.
            data.AddParameter(MParameterInputType.Number, "POINT_LOAD", "P#", "P#", "", access: GH_ParamAccess.list, requireOption: RequireOptionEnum.Optional, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane");
            data.AddParameter(MParameterInputType.Number, "POINT_DIST", "D#", "D#", "", access: GH_ParamAccess.list, requireOption: RequireOptionEnum.Optional, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane");
            data.AddParameter(MParameterInputType.Number, "POINT_DIST2", "L#", "L#", "", access: GH_ParamAccess.list, requireOption: RequireOptionEnum.Optional, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane, CONVERT_DIST_LOAD_User=TRUE");
            #endregion

            #region TrainLoad
            // W1_t and W2_t keep their keys apart from the lane-model W1 and W2 above. Their paths
            // name W1 and W2 under VEH_DEFAULT rather than VEH_KSCE_LSD15.
            data.AddParameter(MParameterInputType.Number, "W1_t", "Train Load - dW1", "Train Load - dW1", "VEH_DEFAULT\\W1", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Optional, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=Train");
            data.AddParameter(MParameterInputType.Number, "D1", "Train Load - dD1", "Train Load - dD1", "VEH_DEFAULT\\", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Optional, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=Train");
            data.AddParameter(MParameterInputType.Number, "W2_t", "Train Load - dW2", "Train Load - dW2", "VEH_DEFAULT\\W2", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Optional, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=Train");
            data.AddParameter(MParameterInputType.Number, "D2", "Train Load - dD2", "Train Load - dD2", "VEH_DEFAULT\\", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Optional, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=Train");
            // The train's point load and its distance sit at LOAD_ITEMS index 0 with no VEH_
            // prefix, unlike the truck items.
            data.AddParameter(MParameterInputType.Number, "POINT_LOAD_D", "Load", "Load", "LOAD_ITEMS\\0\\POINT_LOAD", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Optional, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=Train");
            data.AddParameter(MParameterInputType.Number, "POINT_DIST_D", "Distance", "Distance", "LOAD_ITEMS\\0\\POINT_DIST", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Optional, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=Train");
            #endregion

            #region Uniformn Load

            // UNIFORM_LOAD_DIST below is filtered on UNIFORM_LOAD_NUM >=2, the one condition in
            // this file that is not an equality.
            data.AddParameter(MParameterInputType.Int, "UNIFORM_LOAD_NUM", "No. of Uniform Load", "No. of Uniform Load", "VEH_DEFAULT\\", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Optional, value: null, userData: "MVHL\\Load_Num_Korea", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=Lane");
            data.AddParameter(MParameterInputType.Number, "UNIFORM_LOAD_W", "Uniform Load w", "Uniform Load w", "VEH_DEFAULT\\", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Optional, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=Lane");
            data.AddParameter(MParameterInputType.Number, "UNIFORM_LOAD_DIST", "Distance", "Distance", "VEH_DEFAULT\\", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Optional, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=Lane, UNIFORM_LOAD_NUM >=2");
            data.AddParameter(MParameterInputType.Number, "UNIFORM_LOAD_LOAD_LENGTH_L", "Uniform Load Length L", "Uniform Load Length L", "VEH_DEFAULT\\", access: GH_ParamAccess.item, requireOption: RequireOptionEnum.Optional, value: null, userData: "", userFilter: "Add_USER_Def=TRUE, USER_LOAD_TYPE=Lane");
            #endregion
            #endregion

            // OUTPUT
            data.Output = new MParameter(MParameterInputType.Data, "VehiclesKSCELSD15", "Vehicles - KSCE-LSD15", "Vehicles - KSCE-LSD15", "Vehicles - KSCE-LSD15", GH_ParamAccess.item, RequireOptionEnum.Required);
        }

        /// <summary>
        /// Turns the P#, D# and L# list inputs into per-index item parameters. Each list is read
        /// from data and coerced to doubles. If all three come out empty, the method stops and
        /// leaves the list parameters untouched. Otherwise it removes the three list keys and
        /// Add_USER_Def. It then adds one Number parameter per element, keyed
        /// POINT_ITEMS_&lt;field&gt;_&lt;i&gt;, with path
        /// VEH_KSCE_LSD15\POINT_ITEMS\&lt;i&gt;\&lt;field&gt;.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            // The base implementation runs before any parameter here is removed or added.
            base.AddUserParameter(data);
            #region Load User Added Point
            // A list input may arrive as an IList, a bare double or another object; each shape is
            // handled below, and a null value yields an empty list.
            List<double> POINT_LOAD = new List<double>();
            object POINT_LOADValue = data.GetValue("POINT_LOAD");
            if (POINT_LOADValue is System.Collections.IList dList)
            {
                foreach (var value in dList)
                {
                    // Boxed doubles are taken as they are. Anything else goes through ToString and
                    // double.TryParse, so numeric strings count and null or unparsable items are
                    // skipped. Skipping closes gaps: items {10, "x", 30} give [10, 30], so 30
                    // lands at index 1.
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

            // D# follows the same coercion rules as P#.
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

            // L# follows the same rules. Its filter adds CONVERT_DIST_LOAD_User=TRUE, yet its
            // value is read here without checking that condition.
            List<double> POINT_DIST2 = new List<double>();
            object POINT_DIST2Value = data.GetValue("POINT_DIST2");
            if (POINT_DIST2Value is System.Collections.IList dList2)
            {
                foreach (var value in dList2)
                {
                    if (value is double doubleValue)
                    {
                        POINT_DIST2.Add(doubleValue);
                    }
                    else if (double.TryParse(value?.ToString(), out double parsedValue))
                    {
                        POINT_DIST2.Add(parsedValue);
                    }
                }
            }
            else if (POINT_DIST2Value is double dValue)
            {
                POINT_DIST2.Add(dValue);
            }
            else if (POINT_DIST2Value != null && double.TryParse(POINT_DIST2Value.ToString(), out double param))
            {
                POINT_DIST2.Add(param);
            }

            // With nothing to expand, POINT_LOAD, POINT_DIST, POINT_DIST2 and Add_USER_Def stay
            // registered as InitializeData declared them.
            if (POINT_LOAD.Count == 0 && POINT_DIST.Count == 0 && POINT_DIST2.Count == 0) { return; }
            // One non-empty list is enough to remove all three list keys and Add_USER_Def,
            // including lists that were empty.
            data.RemoveParameter("POINT_LOAD");
            data.RemoveParameter("POINT_DIST");
            data.RemoveParameter("POINT_DIST2");
            data.RemoveParameter("Add_USER_Def");

            #region AddDynamicParameter
            // count is the longest list length. For example, P# [120, 120, 60] and D# [0, 4.2]
            // with L# empty give count 3. Indices 0 and 1 get a load and a distance, index 2 gets
            // only POINT_ITEMS_POINT_LOAD_2 = 60, and no POINT_DIST2 items are made.
            int count = Math.Max(POINT_LOAD.Count, Math.Max(POINT_DIST.Count, POINT_DIST2.Count));
            for (var i = 0; i < count; i++)
            {
                // Each list contributes only the indices it has, so unequal lengths leave gaps
                // rather than failing.
                if (i < POINT_LOAD.Count)
                {
                    // The constructor receives value null, and the initializer then sets Value to
                    // the parsed number for index i.
                    data.AddParameter(new MParameter(
                        MParameterInputType.Number,
                        $"POINT_ITEMS_POINT_LOAD_{i}",
                        "", "",
                        $"VEH_KSCE_LSD15\\POINT_ITEMS\\{i}\\POINT_LOAD",
                        access: GH_ParamAccess.item,
                        requireOption: RequireOptionEnum.Required,
                        value: null,
                        userData: null,
                        userFilter: null)
                    {
                        Value = POINT_LOAD[i],
                    });
                }
                
                if (i < POINT_DIST.Count)
                {
                    data.AddParameter(new MParameter(
                        MParameterInputType.Number,
                        $"POINT_ITEMS_POINT_DIST_{i}",
                        "", "",
                        $"VEH_KSCE_LSD15\\POINT_ITEMS\\{i}\\POINT_DIST", 
                        access: GH_ParamAccess.item,
                        requireOption: RequireOptionEnum.Required,
                        value: null,
                        userData: null,
                        userFilter: null)
                    {
                        Value = POINT_DIST[i],
                    });
                }
                
                // For indices 0 to 3, these paths match those of LENGTH1 to LENGTH4 in
                // InitializeData.
                if (i < POINT_DIST2.Count)
                { 
                    data.AddParameter(new MParameter(
                        MParameterInputType.Number,
                        $"POINT_ITEMS_POINT_DIST2_{i}",
                        "", "",
                        $"VEH_KSCE_LSD15\\POINT_ITEMS\\{i}\\POINT_DIST2",
                        access: GH_ParamAccess.item,
                        requireOption: RequireOptionEnum.Required,
                        value: null,
                        userData: null,
                        userFilter: null)
                    {
                        Value = POINT_DIST2[i],
                    });
                }
            }

            #endregion
            #endregion
        }
    }
}
