/*
 * Declares a hidden "Moving Load" component defined entirely by the parameter table in
 * InitializeData. Two fixed integer keys, a name and a load type are followed by a Truck/Lane
 * group and a TrainLoad group, each selected by a condition on USER_LOAD_TYPE. There is no Lane
 * group with uniform-load inputs here.
 */
using System;
using System.Linq.Expressions;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using Rhino.Display;
using Rhino.Geometry;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateVehiclesUserDefinedPENNDOTComponent : MComponentBase3
    {
        /// <summary>
        /// Both exposure overrides return GH_Exposure.hidden, keeping the component off the
        /// Grasshopper toolbar.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.hidden;
        public override GH_Exposure ExposureGen => GH_Exposure.hidden;
        /// <summary>
        /// Saved Grasshopper definitions find this component by this literal, so it must stay
        /// unchanged.
        /// </summary>
        public override Guid ComponentGuid => new Guid("CF162FE0-0D27-44FF-993A-28105165A806");
        public CreateVehiclesUserDefinedPENNDOTComponent() : base("Vehicles User Defined - PENNDOT", "Vehicles User Defined - PENNDOT",
                                                                "Vehicles User Defined - PENNDOT", "Norbevia", "Moving Load") { }
        protected override System.Drawing.Bitmap Icon => Resources.ico24_properties_section_sectionproperties;



        /// <summary>
        /// The parameter list matches the Korea component's first two groups, differing in
        /// MVLD_CODE and the load-type list.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "Vehicles User Defined - PENNDOT";
            data.APIKEY = "MVHL";
            
            // MVLD_CODE is fixed at 9, compared with 13 and 6 in the other two components.
            data.AddParameter(MParameterInputType.Int, "MVLD_CODE", "mvld", "mvld", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 9, "", "", null);
            data.AddParameter(MParameterInputType.Text, "VEHICLE_LOAD_NAME", "Vehicular Load Name", "Vehicular Load Name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // Options come from MVHL\Load_Type_PENNDOT, and the conditions below test Truck/Lane
            // and TrainLoad.
            data.AddParameter(MParameterInputType.Text, "USER_LOAD_TYPE", "Load Type", "Load Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "MVHL\\Load_Type_PENNDOT", "", null);
            data.AddParameter(MParameterInputType.Int, "VEHICLE_LOAD_NUM", "vehicle_load_num", "vehicle_load_num", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 2, "", "", null);

            // All four lane-load numbers are optional, with no default, and are stored under
            // VEH_DEFAULT\.
            data.AddParameter(MParameterInputType.Number, "UNIFORM_LOAD", "Lane Load - w", "Lane Load - w", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane", null);
            data.AddParameter(MParameterInputType.Number, "PL", "Lane Load - PL", "Lane Load - PL", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane", null);
            data.AddParameter(MParameterInputType.Number, "PLM", "Lane Load - PLM", "Lane Load - PLM", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane", null);
            data.AddParameter(MParameterInputType.Number, "PLV", "Lane Load - PLV", "Lane Load - PLV", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane", null);
            // The truck point and distance are Required only under USER_LOAD_TYPE=Truck/Lane and
            // share the slot LOAD_ITEMS\0\.
            data.AddParameter(MParameterInputType.Number, "POINT_LOAD", "Truck Load - P#", "Truck Load - P#", "LOAD_ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE=Truck/Lane", null);
            data.AddParameter(MParameterInputType.Number, "POINT_DIST", "Truck Load - D#", "Truck Load - D#", "LOAD_ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE=Truck/Lane", null);

            // The train entries are optional, sit under VEH_DEFAULT\ and test
            // USER_LOAD_TYPE=TrainLoad.
            data.AddParameter(MParameterInputType.Number, "W1", "Train Load - dW1", "Train Load - dW1", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=TrainLoad", null);
            data.AddParameter(MParameterInputType.Number, "D1", "Train Load - dD1", "Train Load - dD1", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=TrainLoad", null);
            data.AddParameter(MParameterInputType.Number, "W2", "Train Load - dW2", "Train Load - dW2", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=TrainLoad", null);
            data.AddParameter(MParameterInputType.Number, "D2", "Train Load - dD2", "Train Load - dD2", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=TrainLoad", null);
            // These train items use keys distinct from the truck ones, but their paths end in
            // POINT_LOAD and POINT_DIST under LOAD_ITEMS\0\. The condition on USER_LOAD_TYPE keeps
            // the two sets apart.
            data.AddParameter(MParameterInputType.Number, "POINT_LOAD2", "Load", "Load", "LOAD_ITEMS\\0\\POINT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE=TrainLoad", null);
            data.AddParameter(MParameterInputType.Number, "POINT_DIST2", "Distance", "Distance", "LOAD_ITEMS\\0\\POINT_DIST", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE=TrainLoad", null);

            // The output is a single Required Data item with no default.
            data.Output = new MParameter(MParameterInputType.Data, "VehiclesUserDefinedPENNDOT", "Vehicles User Defined - PENNDOT", "Vehicles User Defined - PENNDOT", "Vehicles User Defined - PENNDOT", GH_ParamAccess.item, RequireOptionEnum.Required, null);
        }
    }
}
