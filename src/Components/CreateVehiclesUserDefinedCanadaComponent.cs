/*
 * Declares a hidden Grasshopper component that collects a user-defined Canadian vehicular load and
 * returns it as one Data output, with no logic beyond its MComponentBase3 parameter table.
 * USER_LOAD_TYPE picks between a Truck/Lane group and a PermitTruck group. Their values sit under
 * VEH_CA\\ rather than the VEH_DEFAULT\\ prefix the LRFD variant uses. Within Truck/Lane, a second
 * selector, DLA, decides whether the per-axle dynamic factors apply.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateVehiclesUserDefinedCanadaComponent : MComponentBase3
    {
        #region Exposure

            /// <summary>
            /// Hidden under both exposure settings, so it stays off the toolbar.
            /// </summary>
            public override GH_Exposure ExposureCivil => GH_Exposure.hidden;

            public override GH_Exposure ExposureGen => GH_Exposure.hidden;

        #endregion

        #region GH Related

        /// <summary>
        /// Saved definitions refer to the component by this GUID, so it must stay fixed and
        /// distinct from the AASHTO variants.
        /// </summary>
        public override Guid ComponentGuid => new Guid("25E48868-FDB3-4632-B97E-577D9829A2E9");
        public CreateVehiclesUserDefinedCanadaComponent() : base("Vehicles User Defined - Canada", "Vehicles User Defined - Canada", "Vehicles User Defined - Canada", "Norbevia", "Moving Load") { }
        protected override System.Drawing.Bitmap Icon => Resources.ico24_properties_section_sectionproperties;

        /// <summary>
        /// Uses the same argument layout as the AASHTO components, but here the load name is
        /// registered before the load type.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "Vehicles User Defined - Canada";
            data.APIKEY = "MVHL";

            // Fixed at 8, against 1 and 2 in the AASHTO Standard and LRFD components.
            data.AddParameter(MParameterInputType.Int, "MVLD_CODE", "mvld", "mvld", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 8);
            data.AddParameter(MParameterInputType.Text, "VEHICLE_LOAD_NAME", "Vehicular Load Name", "Vehicular Load Name", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Text, "USER_LOAD_TYPE", "Load Type", "Load Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "MVHL\\Load_Type_Canada");

            // Carries no condition, so the count is 2 whichever load type is picked.
            data.AddParameter(MParameterInputType.Int, "VEHICLE_LOAD_NUM", "vehicle_load_num", "vehicle_load_num", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 2);
            // Axle loads and spacings are required only for Truck/Lane and sit under
            // LOAD_ITEMS\\0, outside VEH_CA.
            data.AddParameter(MParameterInputType.Number, "POINT_LOAD", "Truck Load - P#", "Truck Load - P#", "LOAD_ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE=Truck/Lane");
            data.AddParameter(MParameterInputType.Number, "POINT_DIST", "Truck Load - D#", "Truck Load - D#", "LOAD_ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE=Truck/Lane");

            data.AddParameter(MParameterInputType.Number, "UNIFORM_LOAD", "Lane Load - w", "Lane Load - w", "VEH_CA\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane");
            // DLA draws its choices from MVHL\\Load_Canada_allow and is written as DYNA_FACTOR
            // under VEH_CA\\DYNA\\. The three axle factors below need both Truck/Lane and DLA
            // equal to 1, so with DLA at any other value they do not apply.
            data.AddParameter(MParameterInputType.Int, "DLA", "Dynamic Load Allowance Auto", "Dynamic Load Allowance Auto", "VEH_CA\\DYNA\\DYNA_FACTOR", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "MVHL\\Load_Canada_allow", "USER_LOAD_TYPE=Truck/Lane");
            data.AddParameter(MParameterInputType.Number, "DYNA_FACT_1_AXLE", "One Axle", "One Axle", "VEH_CA\\DYNA\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane, DLA=1");
            data.AddParameter(MParameterInputType.Number, "DYNA_FACT_2_AXLE", "Two Axle", "Two Axle", "VEH_CA\\DYNA\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane, DLA=1");
            data.AddParameter(MParameterInputType.Number, "DYNA_FACT_3_AXLE", "Three Axle", "Three Axle", "VEH_CA\\DYNA\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=Truck/Lane, DLA=1");

            // PermitTruck mirrors the LRFD permit block but under VEH_CA\\PERMIT_LOAD\\. Only the
            // axle name is required, and SYMMETRIC_VEHICLE is the one flag defaulting to true.
            data.AddParameter(MParameterInputType.Number, "IMPACT_FACTOR", "Impact Factor", "Impact Factor", "VEH_CA\\PERMIT_LOAD\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=PermitTruck");
            data.AddParameter(MParameterInputType.Text, "AXLE_TYPE", "Axle Name", "Axle Name", "VEH_CA\\PERMIT_LOAD\\AXLE_TYPES\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE=PermitTruck");
            data.AddParameter(MParameterInputType.Bool, "EVENLY_DIST_LOAD", "Evenly Distributed Wheel Load", "Evenly Distributed Wheel Load", "VEH_CA\\PERMIT_LOAD\\AXLE_TYPES\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "USER_LOAD_TYPE=PermitTruck");
            data.AddParameter(MParameterInputType.Bool, "SYMMETRIC_VEHICLE", "Symmetric Vehicle", "Symmetric Vehicle", "VEH_CA\\PERMIT_LOAD\\AXLE_TYPES\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, true, "", "USER_LOAD_TYPE=PermitTruck");
            // Point load and distance sit two indexed levels deep, at point 0 of axle type 0.
            data.AddParameter(MParameterInputType.Number, "POINT_LOAD3", "Point Load", "Point Load", "VEH_CA\\PERMIT_LOAD\\AXLE_TYPES\\0\\POINT_ITEMS\\0\\POINT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=PermitTruck");
            data.AddParameter(MParameterInputType.Number, "POINT_DIST3", "Point Distance", "Point Distance", "VEH_CA\\PERMIT_LOAD\\AXLE_TYPES\\0\\POINT_ITEMS\\0\\POINT_DIST", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=PermitTruck");
            // AXLE_TYPE1 is written as AXLE_TYPE inside PERMIT_LOADS\\0\\, apart from the axle
            // name kept in AXLE_TYPES\\0\\.
            data.AddParameter(MParameterInputType.Text, "AXLE_TYPE1", "Type of Axle", "Type of Axle", "VEH_CA\\PERMIT_LOAD\\PERMIT_LOADS\\0\\AXLE_TYPE", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=PermitTruck");
            data.AddParameter(MParameterInputType.Number, "SPACING", "Spacing", "Spacing", "VEH_CA\\PERMIT_LOAD\\PERMIT_LOADS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE=PermitTruck");
            data.AddParameter(MParameterInputType.Bool, "EQUAL_J_NVSIDX", "VS", "VS", "VEH_CA\\PERMIT_LOAD\\PERMIT_LOADS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "USER_LOAD_TYPE=PermitTruck");

            // The single output carries the assembled data under the VehiclesUserDefinedCanada
            // name.
            data.Output = new MParameter(MParameterInputType.Data, "VehiclesUserDefinedCanada", "Vehicles User Defined - Canada", "Vehicles User Defined - Canada", "Vehicles User Defined - Canada");
        }
        #endregion
    }
}
