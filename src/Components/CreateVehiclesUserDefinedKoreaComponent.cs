/*
 * Declares a hidden "Moving Load" component whose work is the parameter table in InitializeData.
 * Two fixed integer keys, a name and a load type come first. These are followed by Truck/Lane,
 * TrainLoad and Lane groups, each selected by a condition on USER_LOAD_TYPE, and one Data output
 * under the MVHL key.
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
    public class CreateVehiclesUserDefinedKoreaComponent : MComponentBase3
    {
        /// <summary>
        /// Both exposure overrides return GH_Exposure.hidden, keeping the component off the
        /// Grasshopper toolbar.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.hidden;
        public override GH_Exposure ExposureGen => GH_Exposure.hidden;
        /// <summary>
        /// This literal identifies the component in saved Grasshopper definitions, so it must stay
        /// unchanged.
        /// </summary>
        public override Guid ComponentGuid => new Guid("C3A43024-CC86-4C40-BEDC-E21B28FE4759");
        public CreateVehiclesUserDefinedKoreaComponent() : base("Vehicles User Defined - Korea", "Vehicles User Defined - Korea",
                                                                "Vehicles User Defined - Korea", "Norbevia", "Moving Load") { }
        protected override System.Drawing.Bitmap Icon => Resources.ico24_properties_section_sectionproperties;



        /// <summary>
        /// Parameters are added in a fixed sequence: top-level entries, then the Truck/Lane,
        /// TrainLoad and Lane groups.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "Vehicles User Defined - Korea";
            data.APIKEY = "MVHL";
            // MVLD_CODE is fixed at 6, the value that sets this component apart from the KSCE (13)
            // and PENNDOT (9) components. VEHICLE_LOAD_NUM below is fixed at 2 in all three.
            data.AddParameter(MParameterInputType.Int, "MVLD_CODE", "mvld", "mvld", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 6, "", "", null);
            data.AddParameter(MParameterInputType.Text, "VEHICLE_LOAD_NAME", "Vehicular Load Name", "Vehicular Load Name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // Options come from MVHL\Load_Type_Korea, and the conditions below test Truck/Lane,
            // TrainLoad and Lane.
            data.AddParameter(MParameterInputType.Text, "USER_LOAD_TYPE", "Load Type", "Load Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "MVHL\\Load_Type_Korea", "", null);
            data.AddParameter(MParameterInputType.Int, "VEHICLE_LOAD_NUM", "vehicle_load_num", "vehicle_load_num", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 2, "", "", null);

            // The four lane-load numbers are optional and sit under VEH_DEFAULT\, unlike the KSCE
            // component's VEH_KSCE_LSD15\ prefix.
            data.AddParameter(MParameterInputType.Number, "UNIFORM_LOAD", "Lane Load - w", "Lane Load - w", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane", null);
            data.AddParameter(MParameterInputType.Number, "PL", "Lane Load - PL", "Lane Load - PL", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane", null);
            data.AddParameter(MParameterInputType.Number, "PLM", "Lane Load - PLM", "Lane Load - PLM", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane", null);
            data.AddParameter(MParameterInputType.Number, "PLV", "Lane Load - PLV", "Lane Load - PLV", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane", null);
            // The truck point load and distance are Required, but only under
            // USER_LOAD_TYPE=Truck/Lane, and both share the slot LOAD_ITEMS\0\.
            data.AddParameter(MParameterInputType.Number, "POINT_LOAD", "Truck Load - P#", "Truck Load - P#", "LOAD_ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE=Truck/Lane", null);
            data.AddParameter(MParameterInputType.Number, "POINT_DIST", "Truck Load - D#", "Truck Load - D#", "LOAD_ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE=Truck/Lane", null);

            // The train group tests USER_LOAD_TYPE=TrainLoad, not the Train value used by the KSCE
            // component.
            data.AddParameter(MParameterInputType.Number, "W1", "Train Load - dW1", "Train Load - dW1", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=TrainLoad", null);
            data.AddParameter(MParameterInputType.Number, "D1", "Train Load - dD1", "Train Load - dD1", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=TrainLoad", null);
            data.AddParameter(MParameterInputType.Number, "W2", "Train Load - dW2", "Train Load - dW2", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=TrainLoad", null);
            data.AddParameter(MParameterInputType.Number, "D2", "Train Load - dD2", "Train Load - dD2", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=TrainLoad", null);
            // POINT_LOAD2 and POINT_DIST2 keep keys distinct from the truck inputs, yet their
            // paths end in POINT_LOAD and POINT_DIST under the same LOAD_ITEMS\0\ slot. The two
            // sets carry different conditions.
            data.AddParameter(MParameterInputType.Number, "POINT_LOAD2", "Load", "Load", "LOAD_ITEMS\\0\\POINT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE=TrainLoad", null);
            data.AddParameter(MParameterInputType.Number, "POINT_DIST2", "Distance", "Distance", "LOAD_ITEMS\\0\\POINT_DIST", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE=TrainLoad", null);

            // The count takes its options from MVHL\Load_Num_Korea.
            data.AddParameter(MParameterInputType.Int, "UNIFORM_LOAD_NUM", "No. of Uniform Load", "No. of Uniform Load", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "MVHL\\Load_Num_Korea", "USER_LOAD_TYPE=Lane", null);
            data.AddParameter(MParameterInputType.Number, "UNIFORM_LOAD_W", "Uniform Load w", "Uniform Load w", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Lane", null);
            // The distance applies only when UNIFORM_LOAD_NUM >=2. A single uniform load has no
            // spacing, so the distance input is absent.
            data.AddParameter(MParameterInputType.Number, "UNIFORM_LOAD_DIST", "Distance", "Distance", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Lane, UNIFORM_LOAD_NUM >=2", null);
            data.AddParameter(MParameterInputType.Number, "UNIFORM_LOAD_LENGTH_L", "Uniform Load Length L", "Uniform Load Length L", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Lane", null);

            // The output is a single Required Data item with no default.
            data.Output = new MParameter(MParameterInputType.Data, "VehiclesUserDefinedKorea", "Vehicles User Defined - Korea", "Vehicles User Defined - Korea", "Vehicles User Defined - Korea", GH_ParamAccess.item, RequireOptionEnum.Required, null);
        }
    }
}
