/*
 * Declares a hidden Grasshopper component that gathers the inputs for one user-defined AASHTO LRFD
 * vehicular load and returns them as a single Data output. The class adds no solve logic of its
 * own. It only supplies identity and icon to MComponentBase3, plus the parameter table built in
 * InitializeData. USER_LOAD_TYPE drives that table: most later parameters carry a condition naming
 * one or more load types (Truck/Lane, Legal/PermitLoad, TrainLoad, PermitTruck), so the chosen
 * type decides which group applies. Each parameter's path string decides where its value sits in
 * the assembled data.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateVehiclesUserDefinedAASHTOLRFDComponent : MComponentBase3
    {
        #region Exposure

            /// <summary>
            /// Both exposure overrides return hidden, so the component is kept off the Grasshopper
            /// toolbar under either exposure setting.
            /// </summary>
            public override GH_Exposure ExposureCivil => GH_Exposure.hidden;

            public override GH_Exposure ExposureGen => GH_Exposure.hidden;

        #endregion

        #region GH Related

        /// <summary>
        /// Grasshopper stores this GUID in saved definitions to find the component again. It must
        /// stay unchanged and distinct from the sibling vehicle components.
        /// </summary>
        public override Guid ComponentGuid => new Guid("E91668F8-846E-4F05-AD2A-DE5A8F9D427E");
        /// <summary>
        /// Name, nickname and description share one string, and the last two arguments group the
        /// component under Norbevia and Moving Load beside the Standard and Canada variants.
        /// </summary>
        public CreateVehiclesUserDefinedAASHTOLRFDComponent() : base("Vehicles User Defined - AASHTO LRFD", "Vehicles User Defined - AASHTO LRFD", "Vehicles User Defined - AASHTO LRFD", "Norbevia", "Moving Load") { }
        protected override System.Drawing.Bitmap Icon => Resources.ico24_properties_section_sectionproperties;

        /// <summary>
        /// Registers the parameters in order on the supplied MData. From the values passed, the
        /// arguments after the key read as display name, nickname, path, access, requirement,
        /// default, option source and a condition. Conditions use | for alternatives and a comma to
        /// require several at once.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "Vehicles User Defined - AASHTO LRFD";
            // The same MVHL key is used by all three user-defined vehicle components, which differ
            // in their fixed MVLD_CODE.
            data.APIKEY = "MVHL";

            // Fixed at 2 here, against 1 for AASHTO Standard and 8 for Canada.
            data.AddParameter(MParameterInputType.Int, "MVLD_CODE", "mvld", "mvld", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 2);
            // Options come from the MVHL\\Load_Type_LRFD list, and every USER_LOAD_TYPE condition
            // below is tested against the value picked here.
            data.AddParameter(MParameterInputType.Text, "USER_LOAD_TYPE", "Load Type", "Load Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "MVHL\\Load_Type_LRFD");
            // This and the next two count parameters have conditions that never hold together, and
            // the latter two give VEHICLE_LOAD_NUM as their path. So exactly one fixed count fills
            // that name: Truck/Lane or TrainLoad gives 2, Legal/PermitLoad gives 5, and
            // PermitTruck gives 3.
            data.AddParameter(MParameterInputType.Int, "VEHICLE_LOAD_NUM", "vehicle_load_num", "vehicle_load_num", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 2, "", "USER_LOAD_TYPE=Truck/Lane|TrainLoad");
            data.AddParameter(MParameterInputType.Int, "VEHICLE_LOAD_NUM2", "vehicle_load_num2", "vehicle_load_num2", "VEHICLE_LOAD_NUM", GH_ParamAccess.item, RequireOptionEnum.Fixed, 5, "", "USER_LOAD_TYPE=Legal/PermitLoad");
            data.AddParameter(MParameterInputType.Int, "VEHICLE_LOAD_NUM3", "vehicle_load_num3", "vehicle_load_num3", "VEHICLE_LOAD_NUM", GH_ParamAccess.item, RequireOptionEnum.Fixed, 3, "", "USER_LOAD_TYPE=PermitTruck");
                    
            data.AddParameter(MParameterInputType.Text, "VEHICLE_LOAD_NAME", "Vehicular Load Name", "Vehicular Load Name", "", GH_ParamAccess.item, RequireOptionEnum.Required);

            //Truck/Lane
            data.AddParameter(MParameterInputType.Number, "UNIFORM_LOAD", "Lane Load - w", "Lane Load - w", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane");
            data.AddParameter(MParameterInputType.Number, "PL", "Lane Load - PL", "Lane Load - PL", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane");
            data.AddParameter(MParameterInputType.Number, "PLM", "Lane Load - PLM", "Lane Load - PLM", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane");
            data.AddParameter(MParameterInputType.Number, "PLV", "Lane Load - PLV", "Lane Load - PLV", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane");
            // Shared by Truck/Lane and Legal/PermitLoad, and false when not given.
            data.AddParameter(MParameterInputType.Bool, "CENT_F", "Add Centrifugal Force", "Add Centrifugal Force", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "USER_LOAD_TYPE=Truck/Lane|Legal/PermitLoad");
            // Truck axle load and spacing are required for both Truck/Lane and Legal/PermitLoad,
            // and sit under index 0 of LOAD_ITEMS rather than VEH_DEFAULT.
            data.AddParameter(MParameterInputType.Number, "POINT_LOAD", "Truck Load - P#", "Truck Load - P#", "LOAD_ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE=Truck/Lane|Legal/PermitLoad");
            data.AddParameter(MParameterInputType.Number, "POINT_DIST", "Truck Load - D#", "Truck Load - D#", "LOAD_ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE=Truck/Lane|Legal/PermitLoad");

            //Legal/PermitLoad
            data.AddParameter(MParameterInputType.Text, "LEGAL_PERMIT_TYPE", "Type", "Type", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "MVHL\\LRFD_Legal_Type", "USER_LOAD_TYPE=Legal/PermitLoad");
            // Dist and Reduction Factor need both conditions together: Legal/PermitLoad as the
            // load type and LEGAL_PERMIT_TYPE equal to 0.
            data.AddParameter(MParameterInputType.Number, "COMBINED_TRUCK_SPACE", "Dist", "Dist", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Legal/PermitLoad , LEGAL_PERMIT_TYPE=0");
            data.AddParameter(MParameterInputType.Number, "LEGAL_R", "Reduction Factor", "Reduction Factor", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Legal/PermitLoad,  LEGAL_PERMIT_TYPE=0");
            data.AddParameter(MParameterInputType.Number, "DYN_LOAD_ALLOWANCE", "Impact Factor", "Impact Factor", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Legal/PermitLoad");
            data.AddParameter(MParameterInputType.Number, "COMBINED_UNIFORM_LOAD", "Lane Load - w", "Lane Load - w", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Legal/PermitLoad");

            //TrainLoad
            data.AddParameter(MParameterInputType.Number, "W1", "Train Load - dW1", "Train Load - dW1", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=TrainLoad");
            data.AddParameter(MParameterInputType.Number, "D1", "Train Load - dD1", "Train Load - dD1", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=TrainLoad");
            data.AddParameter(MParameterInputType.Number, "W2", "Train Load - dW2", "Train Load - dW2", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=TrainLoad");
            data.AddParameter(MParameterInputType.Number, "D2", "Train Load - dD2", "Train Load - dD2", "VEH_DEFAULT\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=TrainLoad");
            // POINT_LOAD2 and POINT_DIST2 take the names POINT_LOAD and POINT_DIST through their
            // paths, so a TrainLoad fills the same LOAD_ITEMS\\0 slots as truck loads. The
            // suffixes only keep the parameter keys distinct, and the conditions never allow both
            // pairs at once.
            data.AddParameter(MParameterInputType.Number, "POINT_LOAD2", "Load", "Load", "LOAD_ITEMS\\0\\POINT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE=TrainLoad");
            data.AddParameter(MParameterInputType.Number, "POINT_DIST2", "Distance", "Distance", "LOAD_ITEMS\\0\\POINT_DIST", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE=TrainLoad");

            //PermitTruck
            data.AddParameter(MParameterInputType.Number, "IMPACT_FACTOR", "Impact Factor", "Impact Factor", "VEH_DEFAULT\\PERMIT_LOAD\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=PermitTruck");
            // PermitTruck values nest under VEH_DEFAULT\\PERMIT_LOAD\\. The axle name is the only
            // required one, and SYMMETRIC_VEHICLE is the only flag defaulting to true.
            data.AddParameter(MParameterInputType.Text, "AXLE_TYPE", "Axle Name", "Axle Name", "VEH_DEFAULT\\PERMIT_LOAD\\AXLE_TYPES\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE=PermitTruck");
            data.AddParameter(MParameterInputType.Bool, "EVENLY_DIST_LOAD", "Evenly Distributed Wheel Load", "Evenly Distributed Wheel Load", "VEH_DEFAULT\\PERMIT_LOAD\\AXLE_TYPES\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "USER_LOAD_TYPE=PermitTruck");
            data.AddParameter(MParameterInputType.Bool, "SYMMETRIC_VEHICLE", "Symmetric Vehicle", "Symmetric Vehicle", "VEH_DEFAULT\\PERMIT_LOAD\\AXLE_TYPES\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, true, "", "USER_LOAD_TYPE=PermitTruck");
            // Point load and distance sit one level deeper, at point 0 of axle type 0.
            data.AddParameter(MParameterInputType.Number, "POINT_LOAD3", "Point Load", "Point Load", "VEH_DEFAULT\\PERMIT_LOAD\\AXLE_TYPES\\0\\POINT_ITEMS\\0\\POINT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=PermitTruck");
            data.AddParameter(MParameterInputType.Number, "POINT_DIST3", "Point Distance", "Point Distance", "VEH_DEFAULT\\PERMIT_LOAD\\AXLE_TYPES\\0\\POINT_ITEMS\\0\\POINT_DIST", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=PermitTruck");
            // AXLE_TYPE1 is written as AXLE_TYPE inside PERMIT_LOADS\\0\\, apart from the axle
            // name kept in AXLE_TYPES\\0\\.
            data.AddParameter(MParameterInputType.Text, "AXLE_TYPE1", "Type of Axle", "Type of Axle", "VEH_DEFAULT\\PERMIT_LOAD\\PERMIT_LOADS\\0\\AXLE_TYPE", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=PermitTruck");
            data.AddParameter(MParameterInputType.Number, "SPACING", "Spacing", "Spacing", "VEH_DEFAULT\\PERMIT_LOAD\\PERMIT_LOADS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=PermitTruck");
            data.AddParameter(MParameterInputType.Bool, "EQUAL_J_NVSIDX", "VS", "VS", "VEH_DEFAULT\\PERMIT_LOAD\\PERMIT_LOADS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "USER_LOAD_TYPE=PermitTruck");

            // The single output carries the assembled data under the VehiclesUserDefinedAASHTOLRFD
            // name.
            data.Output = new MParameter(MParameterInputType.Data, "VehiclesUserDefinedAASHTOLRFD", "Vehicles User Defined - AASHTO LRFD", "Vehicles User Defined - AASHTO LRFD", "Vehicles User Defined - AASHTO LRFD");
        }
        #endregion
    }
}
