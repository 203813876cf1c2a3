/*
 * Declares a hidden Grasshopper component for the "Moving Load" group whose behavior is the
 * parameter table built in InitializeData; everything else comes from MComponentBase3. The table
 * fixes two integer keys and takes a name and a load type. It then lists three groups of optional
 * inputs, each tagged with a condition string on USER_LOAD_TYPE (Truck/Lane, Train, Lane). Some of
 * those inputs are narrowed further by LENGTH_LANE, CONVERT_DIST_LOAD or UNIFORM_LOAD_NUM. Inputs
 * in a group share a path prefix such as VEH_KSCE_LSD15\ or VEH_DEFAULT\, and one Data output is
 * declared under the MVHL key.
 */
using System;
using System.Linq.Expressions;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using Rhino.Display;
using Rhino.Geometry;
using GH_IO.Serialization;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// The class only overrides metadata and InitializeData and keeps no fields or state of its
    /// own.
    /// </summary>
    public class CreateVehiclesUserDefinedKSCELSD15Component : MComponentBase3
    {
        /// <summary>
        /// Both exposure overrides return GH_Exposure.hidden, the Grasshopper value for keeping a
        /// component off the toolbar.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.hidden;
        public override GH_Exposure ExposureGen => GH_Exposure.hidden;
        /// <summary>
        /// Grasshopper matches saved components to their class by this GUID, so the literal must
        /// not change or existing definitions would no longer find this component. A new Guid
        /// object is built on each read, but always from the same literal.
        /// </summary>
        public override Guid ComponentGuid => new Guid("7B035326-A37A-4FA7-8CF1-1ED478DBF68A");
        /// <summary>
        /// The same label is passed three times, followed by "Norbevia" and "Moving Load", the
        /// strings shared by every component in this document.
        /// </summary>
        public CreateVehiclesUserDefinedKSCELSD15Component() : base("Vehicles User Defined - KSCE - LSD15", "Vehicles User Defined - KSCE - LSD15",
                                                                "Vehicles User Defined - KSCE - LSD15", "Norbevia", "Moving Load") { }
        protected override System.Drawing.Bitmap Icon => Resources.ico24_properties_section_sectionproperties;



        /// <summary>
        /// Parameters are added in a fixed sequence: the four top-level entries first, then the
        /// Truck/Lane, Train and Lane groups, each kept together.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "Vehicles User Defined - KSCE - LSD15";
            // APIKEY is MVHL in all three components here, and MVHL also prefixes the lookup
            // strings such as MVHL\Load_Type_KSCE.
            data.APIKEY = "MVHL";
    

            // MVLD_CODE and VEHICLE_LOAD_NUM are marked Fixed with values 13 and 2 and have empty
            // path strings. The code value is what sets this component apart from the Korea (6)
            // and PENNDOT (9) components.
            data.AddParameter(MParameterInputType.Int, "MVLD_CODE", "mvld", "mvld", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 13, "", "", null);
            data.AddParameter(MParameterInputType.Text, "VEHICLE_LOAD_NAME", "Vehicular Load Name", "Vehicular Load Name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // USER_LOAD_TYPE takes its options from MVHL\Load_Type_KSCE, and the condition strings
            // below compare it against Truck/Lane, Train and Lane.
            data.AddParameter(MParameterInputType.Text, "USER_LOAD_TYPE", "Load Type", "Load Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "MVHL\\Load_Type_KSCE", "", null);
            data.AddParameter(MParameterInputType.Int, "VEHICLE_LOAD_NUM", "vehicle_load_num", "vehicle_load_num", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 2, "", "", null);

            // Every Truck/Lane entry sits under VEH_KSCE_LSD15\ and carries
            // USER_LOAD_TYPE=Truck/Lane.
            data.AddParameter(MParameterInputType.Number, "DYN_LOAD_ALLOWANCE", "Dynamic Load Allowance", "Dynamic Load Allowance", "VEH_KSCE_LSD15\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane", null);
            // LENGTH_LANE is the only Required input in this group, and its value splits the
            // sub-inputs. LENGTH_LANE=0 is attached to LENGTH_LANE_USER, while LENGTH_LANE=1 is
            // attached to LOADED_LENGTH, W1, W2 and EXP.
            data.AddParameter(MParameterInputType.Int, "LENGTH_LANE", "Lane Load Model", "Lane Load Model", "VEH_KSCE_LSD15\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "MVHL\\Load_KSCE_Model", "USER_LOAD_TYPE=Truck/Lane", null);
            data.AddParameter(MParameterInputType.Number, "LENGTH_LANE_USER", "User Define(L)", "User Define(L)", "VEH_KSCE_LSD15\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane, LENGTH_LANE=0", null);
            // CONVERT_DIST_LOAD has the only non-null default among the optional inputs (false),
            // and POINT_DIST2 below is conditioned on it being TRUE.
            data.AddParameter(MParameterInputType.Bool, "CONVERT_DIST_LOAD", "Convert Point Load to Distributed Load", "Convert Point Load to Distributed Load", "VEH_KSCE_LSD15\\", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "USER_LOAD_TYPE=Truck/Lane", null);
            data.AddParameter(MParameterInputType.Number, "LOADED_LENGTH", "L", "L", "VEH_KSCE_LSD15\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane, LENGTH_LANE=1", null);
            data.AddParameter(MParameterInputType.Number, "W1", "w1", "w1", "VEH_KSCE_LSD15\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane, LENGTH_LANE=1", null);
            data.AddParameter(MParameterInputType.Number, "W2", "w2", "w2", "VEH_KSCE_LSD15\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane, LENGTH_LANE=1", null);
            data.AddParameter(MParameterInputType.Number, "EXP", "exp", "exp", "VEH_KSCE_LSD15\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane, LENGTH_LANE=1", null);

            // The three point inputs share the path POINT_ITEMS\0\ inside VEH_KSCE_LSD15, so they
            // fill one item slot together.
            data.AddParameter(MParameterInputType.Number, "POINT_LOAD", "P#", "P#", "VEH_KSCE_LSD15\\POINT_ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane", null);
            data.AddParameter(MParameterInputType.Number, "POINT_DIST", "D#", "D#", "VEH_KSCE_LSD15\\POINT_ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane", null);
            data.AddParameter(MParameterInputType.Number, "POINT_DIST2", "L#", "L#", "VEH_KSCE_LSD15\\POINT_ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane, CONVERT_DIST_LOAD=TRUE", null);

            // The keys W1_t and W2_t stay distinct from W1 and W2 of the Truck/Lane group, though
            // their path strings end in W1 and W2 under VEH_DEFAULT\.
            data.AddParameter(MParameterInputType.Number, "W1_t", "Train Load - dW1", "Train Load - dW1", "VEH_DEFAULT\\W1", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Train", null);
            data.AddParameter(MParameterInputType.Number, "D1", "Train Load - dD1", "Train Load - dD1", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Train", null);
            data.AddParameter(MParameterInputType.Number, "W2_t", "Train Load - dW2", "Train Load - dW2", "VEH_DEFAULT\\W2", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Train", null);
            data.AddParameter(MParameterInputType.Number, "D2", "Train Load - dD2", "Train Load - dD2", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Train", null);
            // These paths end in POINT_LOAD and POINT_DIST under LOAD_ITEMS\0\, so the keys differ
            // from the Truck/Lane ones while the path leaves share their names.
            data.AddParameter(MParameterInputType.Number, "POINT_LOAD_D", "Load", "Load", "LOAD_ITEMS\\0\\POINT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Train", null);
            data.AddParameter(MParameterInputType.Number, "POINT_DIST_D", "Distance", "Distance", "LOAD_ITEMS\\0\\POINT_DIST", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Train", null);

            // The count list is MVHL\Load_Num_Korea, the same one the Korea component uses.
            data.AddParameter(MParameterInputType.Int, "UNIFORM_LOAD_NUM", "No. of Uniform Load", "No. of Uniform Load", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "MVHL\\Load_Num_Korea", "USER_LOAD_TYPE=Lane", null);
            data.AddParameter(MParameterInputType.Number, "UNIFORM_LOAD_W", "Uniform Load w", "Uniform Load w", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Lane", null);
            // The distance is conditioned on UNIFORM_LOAD_NUM >=2; with a count of 1 the condition
            // fails, so no distance input applies.
            data.AddParameter(MParameterInputType.Number, "UNIFORM_LOAD_DIST", "Distance", "Distance", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Lane, UNIFORM_LOAD_NUM >=2", null);
            data.AddParameter(MParameterInputType.Number, "UNIFORM_LOAD_LOAD_LENGTH_L", "Uniform Load Length L", "Uniform Load Length L", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Lane", null);

            // The output is a single Data item, Required, with no default.
            data.Output = new MParameter(MParameterInputType.Data, "VehiclesUserDefinedKSCELSD15", "Vehicles User Defined - KSCE - LSD15", "Vehicles User Defined - KSCE - LSD15", "Vehicles User Defined - KSCE - LSD15", GH_ParamAccess.item, RequireOptionEnum.Required, null);
        }
    }
}
