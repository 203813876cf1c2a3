/*
 * Defines a Grasshopper component for a vehicle moving-load definition under the MVHL API key.
 * InitializeData declares the input parameters. Each parameter has a key, labels, a fifth
 * path-like argument, a requirement option and a default, and many also carry a condition string
 * on Add_USER_Def and, for some, USER_LOAD_TYPE or VEHICLE_TYPE_NAME. After the base step,
 * AddUserParameter reads the POINT_LOAD and POINT_DIST list inputs as doubles. It then swaps them
 * for one item parameter per value, numbered by index under LOAD_ITEMS.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Properties;
using Newtonsoft.Json.Linq;
using System.Linq;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateVehiclesAASHTOStandardComponent : MComponentBaseMVHL
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.secondary;
        public override GH_Exposure ExposureGen => GH_Exposure.secondary;
        /// <summary>
        /// This GUID is fixed; Grasshopper uses ComponentGuid to match placed components in saved
        /// definitions, so changing it breaks that link.
        /// </summary>
        public override Guid ComponentGuid => new Guid("56656869-636C-6573-4141-5348544F5374");

        public CreateVehiclesAASHTOStandardComponent()
          : base("Vehicles - AASHTO Standard", "Vehicles - AASHTO Standard", "Vehicles - AASHTO Standard", "Norbevia", "Moving Load")
        {
        }

        protected override System.Drawing.Bitmap Icon => Resources.ico24_load_movingloadanalysisdata_vehicles;

        /// <summary>
        /// The order of AddParameter calls sets the parameter order, and the last argument ties
        /// each parameter to one setting of the user-defined flag and, for some, of the load type.
        /// </summary>
        protected override void InitializeData(MData data)
        {

            data.Name = "Vehicles - AASHTO Standard";
            data.APIKEY = "MVHL";
            // KEY and MVLD_CODE are Fixed with defaults 0 and 1.
            data.AddParameter(MParameterInputType.Int, "KEY", "Vehicle No.", "Vehicle No.", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 0);
            data.AddParameter(MParameterInputType.Int, "MVLD_CODE", "MV_CODE", "MV_CODE", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1);
            data.AddParameter(MParameterInputType.Bool, "Add_USER_Def", "Add User Defined", "Add User Defined", "", GH_ParamAccess.item, RequireOptionEnum.Required, false);
            data.AddParameter(MParameterInputType.Text, "VEHICLE_LOAD_NAME", "Vehicular Load Name", "Vehicular Load Name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);
            // Shown for the standard branch, where Add_USER_Def is FALSE.
            data.AddParameter(MParameterInputType.Int, "VEHICLE_LOAD_NUM", "Vehicular Load Number", "Vehicular Load Number", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1, "#", "Add_USER_Def=FALSE");
            data.AddParameter(MParameterInputType.Text, "STANDARD_CODE", "Standard Code", "Standard Code", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "#_AASHTO-STD", "Add_USER_Def=FALSE");
            data.AddParameter(MParameterInputType.Text, "VEHICLE_TYPE_NAME", "Vehicular Type Name", "Vehicular Type Name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "#_AASHTO-STD", "Add_USER_Def=FALSE");
            // Unlike the others, this condition has a second clause, so it also depends on
            // VEHICLE_TYPE_NAME being KGM-45.
            data.AddParameter(MParameterInputType.Number, "DYN_LOAD_ALLOWANCE", "Dynamic User Allowance", "Dynamic User Allowance", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "Add_USER_Def=FALSE, VEHICLE_TYPE_NAME=KGM-45");
            data.AddParameter(MParameterInputType.Bool, "CENT_F", "Add Centrifugal Force", "Add Centrifugal Force", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Fixed, false, "", "Add_USER_Def=FALSE");
            // The user-defined branch has its own key but passes VEHICLE_LOAD_NUM as its fifth
            // argument, which matches the standard branch's key; its default is 2 rather than 1.
            data.AddParameter(MParameterInputType.Int, "VEHICLE_LOAD_NUM_USER", "Vehicular Load Number", "Vehicular Load Number", "VEHICLE_LOAD_NUM", GH_ParamAccess.item, RequireOptionEnum.Fixed, 2, "#", "Add_USER_Def=TRUE");
            data.AddParameter(MParameterInputType.Text, "USER_LOAD_TYPE", "Load Type", "Load Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "MVHL\\User_Defined_Load_Type", "Add_USER_Def=TRUE");
            data.AddParameter(MParameterInputType.Number, "UNIFORM_LOAD", "Lane Load - w", "Lane Load - w", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane, Add_USER_Def=TRUE");
            data.AddParameter(MParameterInputType.Number, "PL", "Lane Load - PL", "Lane Load - PL", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane");
            data.AddParameter(MParameterInputType.Number, "PLM", "Lane Load - PLM", "Lane Load - PLM", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane");
            data.AddParameter(MParameterInputType.Number, "PLV", "Lane Load - PLV", "Lane Load - PLV", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane");
            // POINT_LOAD and POINT_DIST are the only list inputs and have no path;
            // AddUserParameter later expands them into indexed LOAD_ITEMS entries.
            data.AddParameter(MParameterInputType.Number, "POINT_LOAD", "Truck Load - P#", "Truck Load - P#", "", GH_ParamAccess.list, RequireOptionEnum.Required, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane");
            data.AddParameter(MParameterInputType.Number, "POINT_DIST", "Truck Load - D#", "Truck Load - D#", "", GH_ParamAccess.list, RequireOptionEnum.Required, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=Truck/Lane");
            data.AddParameter(MParameterInputType.Number, "W1", "Train Load - dW1", "Train Load - dW1", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=TrainLoad");
            data.AddParameter(MParameterInputType.Number, "D1", "Train Load - dD1", "Train Load - dD1", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=TrainLoad");
            data.AddParameter(MParameterInputType.Number, "W2", "Train Load - dW2", "Train Load - dW2", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=TrainLoad");
            data.AddParameter(MParameterInputType.Number, "D2", "Train Load - dD2", "Train Load - dD2", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=TrainLoad");
            // This train-load value uses the path LOAD_ITEMS\0\POINT_LOAD, the same form that
            // AddUserParameter builds for index 0 of a truck load.
            data.AddParameter(MParameterInputType.Number, "POINT_LOAD2", "Train Load", "Train Load", "LOAD_ITEMS\\0\\POINT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=TrainLoad");
            data.AddParameter(MParameterInputType.Number, "POINT_DIST2", "Distance", "Distance", "LOAD_ITEMS\\0\\POINT_DIST", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "Add_USER_Def=TRUE, USER_LOAD_TYPE=TrainLoad");
            data.Output = new MParameter(MParameterInputType.Data, "VehiclesAASHTOStandard", "Vehicles - AASHTO Standard", "Vehicles - AASHTO Standard", "Vehicles - AASHTO Standard", GH_ParamAccess.item, RequireOptionEnum.Required);
        }

        /// <summary>
        /// The base step runs first, then the point-load lists are rebuilt as numbered parameters.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            base.AddUserParameter(data);
            // Extract values from POINT_LOAD and POINT_DIST
            List<double> pointLoadValues = new List<double>();
            var pointLoadObj = data.GetValue("POINT_LOAD");
            // In the list case, a non-double element is kept only if its text parses. Null or
            // unparseable entries are dropped, which shifts later values down: [10, "x", 20] gives
            // [10, 20], so 20 lands at index 1.
            if (pointLoadObj is System.Collections.IList pointLoadList)
            {
                foreach (var item in pointLoadList)
                {
                    if (item is double doubleVal)
                    {
                        pointLoadValues.Add(doubleVal);
                    }
                    else if (double.TryParse(item?.ToString(), out double parsedVal))
                    {
                        pointLoadValues.Add(parsedVal);
                    }
                }
            }
            else if (pointLoadObj is double doubleVal)
            {
                pointLoadValues.Add(doubleVal);
            }
            else if (pointLoadObj != null && double.TryParse(pointLoadObj.ToString(), out double parsedVal))
            {
                pointLoadValues.Add(parsedVal);
            }

            List<double> pointDistValues = new List<double>();
            // Distances go through the same steps as loads, so the same dropping and index shift
            // apply to them.
            var pointDistObj = data.GetValue("POINT_DIST");
            if (pointDistObj is System.Collections.IList pointDistList)
            {
                foreach (var item in pointDistList)
                {
                    if (item is double doubleVal)
                    {
                        pointDistValues.Add(doubleVal);
                    }
                    else if (double.TryParse(item?.ToString(), out double parsedVal))
                    {
                        pointDistValues.Add(parsedVal);
                    }
                }
            }
            else if (pointDistObj is double doubleVal)
            {
                pointDistValues.Add(doubleVal);
            }
            else if (pointDistObj != null && double.TryParse(pointDistObj.ToString(), out double parsedVal))
            {
                pointDistValues.Add(parsedVal);
            }
            // When neither list yields a value, the method returns before anything is removed, so
            // POINT_LOAD, POINT_DIST and Add_USER_Def stay in data.
            if (pointLoadValues.Count == 0 && pointDistValues.Count == 0)
            {
                return;
            }
            // Once at least one value exists, both list parameters and the Add_USER_Def flag are
            // removed before the numbered parameters are added.
            data.RemoveParameter("POINT_LOAD");
            data.RemoveParameter("POINT_DIST");
            data.RemoveParameter("Add_USER_Def");

            // Add new numbered JSON keys
            int maxCount = Math.Max(pointLoadValues.Count, pointDistValues.Count);
            for (int i = 0; i < maxCount; i++)
            {
                if (i < pointLoadValues.Count)
                {
                    // The key LOAD_ITEMS_POINT_LOAD_i and the path LOAD_ITEMS\i\POINT_LOAD both
                    // carry the index, so entry i is a separate Required item with its parsed
                    // value already set.
                    data.AddParameter(new MParameter(MParameterInputType.Number, $"LOAD_ITEMS_POINT_LOAD_{i}", "", "", $"LOAD_ITEMS\\{i}\\POINT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Required, null) { Value = pointLoadValues[i] });
                }
                if (i < pointDistValues.Count)
                {
                    // The distance entry for the same index goes under the same LOAD_ITEMS\i path
                    // beside its load.
                    data.AddParameter(new MParameter(MParameterInputType.Number, $"LOAD_ITEMS_POINT_DIST_{i}", "", "", $"LOAD_ITEMS\\{i}\\POINT_DIST", GH_ParamAccess.item, RequireOptionEnum.Required, null) { Value = pointDistValues[i] });
                }
            }
        }

    }
}
