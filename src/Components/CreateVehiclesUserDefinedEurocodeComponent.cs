/*
 * Declares a Grasshopper component that does no computing of its own. Its one method fills an
 * MData object with a name, the API key MVHL, a long ordered list of typed input parameters and
 * one data output. The inputs form blocks. Most blocks carry a condition string that names an
 * earlier key (STD, USER_LOAD_TYPE, USER_LOAD_TYPE_2, LOADCASES, USE_POINT_LOAD5 or
 * USE_POINT_LOAD6) with a value, so the selector inputs are registered before the inputs that
 * refer to them. Several blocks reuse the same backslash-separated path and differ only in their
 * key and condition.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using GrasshopperNorbeviaLink.Base;
using Grasshopper.Kernel.Types;
using GH_IO.Serialization;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Holds no fields or mutable state. Everything it contributes is constant metadata plus the
    /// parameter list built in InitializeData, so every instance describes exactly the same inputs
    /// and output.
    /// </summary>
    public class CreateVehiclesUserDefinedEurocodeComponent : MComponentBase3
    {
        /// <summary>
        /// Both exposure overrides return GH_Exposure.hidden. In Grasshopper that keeps the
        /// component off the ribbon panels, though it can still be placed by other means, such as
        /// search.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.hidden;
        public override GH_Exposure ExposureGen => GH_Exposure.hidden;

        /// <summary>
        /// Grasshopper identifies a component type by this Guid when it saves and reopens
        /// definitions. Changing the literal would leave existing documents pointing at a type that
        /// no longer exists. A new Guid object is built on each read, but it always parses the same
        /// string, so the value is stable.
        /// </summary>
        public override Guid ComponentGuid => new Guid("2000B0F4-8658-4904-A644-BCF9874489F6");

        /// <summary>
        /// Passes the same title string three times, then Norbevia and Moving Load. The body is
        /// empty because all setup of inputs and output happens later, in InitializeData.
        /// </summary>
        public CreateVehiclesUserDefinedEurocodeComponent()
            : base("Vehicles User Defined - Eurocode", "Vehicles User Defined - Eurocode", "Vehicles User Defined - Eurocode","Norbevia", "Moving Load")
        {
        }

        /// <summary>
        /// Returns a bitmap from the project resources. The resource name refers to section
        /// properties, so other components may share this icon.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_properties_section_sectionproperties;

        /// <summary>
        /// Overrides a base-class method and receives the MData to fill. The order is identity
        /// first, then inputs, then Output. Each AddParameter call takes, in this order, the value
        /// type, a key, two display strings, a path string (often empty), the access, a requirement
        /// option, a default, a lookup string and a condition string. Every input here uses
        /// GH_ParamAccess.item, so each takes a single value rather than a list.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "Vehicles User Defined - Eurocode";
            // MVHL also starts the lookup strings of STD, USER_LOAD_TYPE, USER_LOAD_TYPE_2 and
            // LOADCASES further down, which all read MVHL followed by a backslash and a list name.
            data.APIKEY = "MVHL";

            // One of only two Fixed entries, the other being VEHICLE_LOAD_NUM. In both, the
            // default slot supplies the value: 11 here and 2 there. No lookup or condition follows
            // either of them.
            data.AddParameter(MParameterInputType.Int, "MVLD_CODE", "mvld", "mvld", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 11);
            // Required text with no default. It is the only input in the opening group that has
            // neither a lookup string nor a condition.
            data.AddParameter(MParameterInputType.Text, "VEHICLE_LOAD_NAME", "Vehicular Load Name", "Vehicular Load Name", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            // The lookup string MVHL\StandardName_Eurocode is passed in the slot after the null
            // default. The next two load-type inputs carry the conditions STD=0 and STD=1, and
            // both test this key.
            data.AddParameter(MParameterInputType.Text, "STD", "Standard Name", "Standard Name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "MVHL\\StandardName_Eurocode");
            data.AddParameter(MParameterInputType.Int, "VEHICLE_LOAD_NUM", "vehicle_load_num", "vehicle_load_num", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 2);
            // Road-side selector. Its lookup is MVHL\Load_Type_Eurocode and its condition is
            // STD=0. Every block from LoadModel1 through PermitTruck below tests USER_LOAD_TYPE.
            data.AddParameter(MParameterInputType.Text, "USER_LOAD_TYPE", "Load Type", "Load Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "MVHL\\Load_Type_Eurocode", "STD=0");
            // Rail-side selector. Its lookup is MVHL\Rail_Type_Eurocode and its condition is
            // STD=1. Unlike USER_LOAD_TYPE, its path slot holds the text USER_LOAD_TYPE instead of
            // an empty string. The blocks from LoadModel71 to the end of the method test
            // USER_LOAD_TYPE_2.
            data.AddParameter(MParameterInputType.Text, "USER_LOAD_TYPE_2", "Load Type", "Load Type", "USER_LOAD_TYPE", GH_ParamAccess.item, RequireOptionEnum.Required, null, "MVHL\\Rail_Type_Eurocode", "STD=1");

            // Start of the LoadModel1 block, which runs through AMP. It has 18 Number inputs, all
            // Optional with no default, and all carry the condition USER_LOAD_TYPE = LoadModel1.
            // The first two fill AMP_VALUES at indexes 0 and 1.
            data.AddParameter(MParameterInputType.Number, "AMP_V", "factor for Tandem System", "factor for Tandem System", "VEH_EUROCODE\\AMP_VALUES\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE = LoadModel1");
            data.AddParameter(MParameterInputType.Number, "AMP_V2", "factor for UDL System", "factor for UDL System", "VEH_EUROCODE\\AMP_VALUES\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE = LoadModel1");
            // The tandem adjustment factors and the tandem axle loads below each fill indexes 0, 1
            // and 2 of their own array, giving three slots per array. Adding a fourth tandem entry
            // means a new key with index 3 in both paths.
            data.AddParameter(MParameterInputType.Number, "TAV1", "Tandem Adjustment Factor 1", "Tandem Adjustment Factor 1", "VEH_EUROCODE\\TANDEM_ADJUST_VALUES\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE = LoadModel1");
            data.AddParameter(MParameterInputType.Number, "TAV2", "Tandem Adjustment Factor 2", "Tandem Adjustment Factor 2", "VEH_EUROCODE\\TANDEM_ADJUST_VALUES\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE = LoadModel1");
            data.AddParameter(MParameterInputType.Number, "TAV3", "Tandem Adjustment Factor 3", "Tandem Adjustment Factor 3", "VEH_EUROCODE\\TANDEM_ADJUST_VALUES\\2", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE = LoadModel1");
            data.AddParameter(MParameterInputType.Number, "TAL1", "Tandem Axle Load 1", "Tandem Axle Load 1", "VEH_EUROCODE\\TANDEM_LOADS\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE = LoadModel1");
            data.AddParameter(MParameterInputType.Number, "TAL2", "Tandem Axle Load 2", "Tandem Axle Load 2", "VEH_EUROCODE\\TANDEM_LOADS\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE = LoadModel1");
            data.AddParameter(MParameterInputType.Number, "TAL3", "Tandem Axle Load 3", "Tandem Axle Load 3", "VEH_EUROCODE\\TANDEM_LOADS\\2", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE = LoadModel1");
            // The UDL adjustment factors and the UDL loads each use four slots, indexes 0 to 3.
            // For example, UAF4, labelled Other, writes UDL_ADJUST_VALUES index 3, and UUDL4
            // writes UDL_LOADS index 3.
            data.AddParameter(MParameterInputType.Number, "UAF1", "UDL Adjustment Factor 1", "UDL Adjustment Factor 1", "VEH_EUROCODE\\UDL_ADJUST_VALUES\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE = LoadModel1");
            data.AddParameter(MParameterInputType.Number, "UAF2", "UDL Adjustment Factor 2", "UDL Adjustment Factor 2", "VEH_EUROCODE\\UDL_ADJUST_VALUES\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE = LoadModel1");
            data.AddParameter(MParameterInputType.Number, "UAF3", "UDL Adjustment Factor 3", "UDL Adjustment Factor 3", "VEH_EUROCODE\\UDL_ADJUST_VALUES\\2", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE = LoadModel1");
            data.AddParameter(MParameterInputType.Number, "UAF4", "UDL Adjustment Factor Other", "UDL Adjustment Factor Other", "VEH_EUROCODE\\UDL_ADJUST_VALUES\\3", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE = LoadModel1");
            data.AddParameter(MParameterInputType.Number, "UUDL1", "UDL Uniformly Dist Loads 1", "UDL Uniformly Dist Loads 1", "VEH_EUROCODE\\UDL_LOADS\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE = LoadModel1");
            data.AddParameter(MParameterInputType.Number, "UUDL2", "UDL Uniformly Dist Loads 2", "UDL Uniformly Dist Loads 2", "VEH_EUROCODE\\UDL_LOADS\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE = LoadModel1");
            data.AddParameter(MParameterInputType.Number, "UUDL3", "UDL Uniformly Dist Loads 3", "UDL Uniformly Dist Loads 3", "VEH_EUROCODE\\UDL_LOADS\\2", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE = LoadModel1");
            data.AddParameter(MParameterInputType.Number, "UUDL4", "UDL Uniformly Dist Loads 4", "UDL Uniformly Dist Loads 4", "VEH_EUROCODE\\UDL_LOADS\\3", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE = LoadModel1");
            // Unlike the indexed entries above, DSPACE and AMP have a path that stops at the
            // VEH_EUROCODE prefix with no further segment. Many later inputs are written the same
            // way.
            data.AddParameter(MParameterInputType.Number, "DSPACE", "D", "D", "VEH_EUROCODE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE = LoadModel1");
            data.AddParameter(MParameterInputType.Number, "AMP", "ψ factor", "ψ factor", "VEH_EUROCODE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE = LoadModel1");

            // Start of the seven-input block whose condition reads USER_LOAD_TYPE = LoadModel2,4,
            // exactly as written, trailing comma included. The load and spacing paths here begin
            // at LOAD_ITEMS without the VEH_EUROCODE prefix that POINT_LOAD8 uses further down.
            data.AddParameter(MParameterInputType.Number, "POINT_LOAD_2", "Load", "Load", "LOAD_ITEMS\\0\\POINT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE = LoadModel2,4,");
            data.AddParameter(MParameterInputType.Number, "POINT_DIST_2", "Spacing", "Spacing", "LOAD_ITEMS\\0\\POINT_DIST", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE = LoadModel2,4,");
            // The alpha and beta factors and the uniform load are Optional and stop at the bare
            // prefix, while the load, spacing and both ψ factors in this block are Required.
            data.AddParameter(MParameterInputType.Number, "ADJUSTMENT", "Adjustment Factor alpa", "Adjustment Factor alpa", "VEH_EUROCODE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE = LoadModel2,4,");
            data.AddParameter(MParameterInputType.Number, "ADJUSTMENT2", "Adjustment Factor beta", "Adjustment Factor beta", "VEH_EUROCODE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE = LoadModel2,4,");
            data.AddParameter(MParameterInputType.Number, "PRESSURE_LOAD", "Uniform Distribution Load", "Uniform Distribution Load", "VEH_EUROCODE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE = LoadModel2,4,");
            // Writes the same AMP_VALUES paths, indexes 0 and 1, as AMP_V and AMP_V2 in the
            // LoadModel1 block. Here they are Required rather than Optional and sit under the
            // LoadModel2,4, condition, so the conditions are what tell the two pairs apart.
            data.AddParameter(MParameterInputType.Number, "AMP_V3", "ψ factor - Truck", "ψ factor - Truck", "VEH_EUROCODE\\AMP_VALUES\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE = LoadModel2,4,");
            data.AddParameter(MParameterInputType.Number, "AMP_V4", "ψ factor - Lane", "ψ factor - Lane", "VEH_EUROCODE\\AMP_VALUES\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE = LoadModel2,4,");

            // Integer count of load cases, chosen through the lookup MVHL\LoadModel3_EU. Its value
            // drives the three numbered blocks below, whose conditions test LOADCASES>=1, >=2 and
            // >=3 together with USER_LOAD_TYPE = LoadModel3. For example, a value of 2 meets the
            // first two thresholds but not the third, so the blocks that write LOADCASES indexes 0
            // and 1 qualify.
            data.AddParameter(MParameterInputType.Int, "LOADCASES", "Load Cases", "Load Cases", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "MVHL\\LoadModel3_EU", "USER_LOAD_TYPE = LoadModel3");
            // First load case: seven inputs under LOADCASES index 0. The option flag and the axle
            // count are Required. The dynamic flag and factor type default to false, and the
            // factor value defaults to 0.
            data.AddParameter(MParameterInputType.Bool, "USE_POINT_LOAD1", "Load Case Option 1", "Load Case Option 1", "VEH_EUROCODE\\LOADCASES\\0\\USE_POINT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "LOADCASES>=1, USER_LOAD_TYPE = LoadModel3");
            data.AddParameter(MParameterInputType.Int, "NUM_LOAD1", "Number of Axle Loads 1", "Number of Axle Loads 1", "VEH_EUROCODE\\LOADCASES\\0\\NUM_LOAD", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "LOADCASES>=1, USER_LOAD_TYPE = LoadModel3");
            data.AddParameter(MParameterInputType.Bool, "DYNAMIC_FACTOR1", "Dynamic of Axle Load 1", "Dynamic of Axle Load 1", "VEH_EUROCODE\\LOADCASES\\0\\DYNAMIC_FACTOR", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "LOADCASES>=1, USER_LOAD_TYPE = LoadModel3");
            data.AddParameter(MParameterInputType.Bool, "USER_INPUT1", "Factor Type 1", "Factor Type 1", "VEH_EUROCODE\\LOADCASES\\0\\USER_INPUT", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "LOADCASES>=1, USER_LOAD_TYPE = LoadModel3");
            data.AddParameter(MParameterInputType.Number, "AMP1", "Factor Value 1", "Factor Value 1", "VEH_EUROCODE\\LOADCASES\\0\\AMP", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "LOADCASES>=1, USER_LOAD_TYPE = LoadModel3");
            // Each load case takes one load and one spacing under POINT_SET as single items.
            // NUM_LOAD is a separate integer entry and is not tied to how many loads are supplied.
            data.AddParameter(MParameterInputType.Number, "Point_load3_1", "Load 1", "Load 1", "VEH_EUROCODE\\LOADCASES\\0\\POINT_SET\\POINT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "LOADCASES>=1, USER_LOAD_TYPE = LoadModel3");
            data.AddParameter(MParameterInputType.Number, "Point_spacing3_1", "Spacing 1", "Spacing 1", "VEH_EUROCODE\\LOADCASES\\0\\POINT_SET\\POINT_DIST", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "LOADCASES>=1, USER_LOAD_TYPE = LoadModel3");
            // Second load case, identical in shape to the first but writing LOADCASES index 1 and
            // needing LOADCASES>=2. Here the dynamic flag and factor value default to null, and
            // the load defaults to 0, so its defaults are not copied from case one.
            data.AddParameter(MParameterInputType.Bool, "USE_POINT_LOAD2", "Load Case Option 2", "Load Case Option 2", "VEH_EUROCODE\\LOADCASES\\1\\USE_POINT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "LOADCASES>=2, USER_LOAD_TYPE = LoadModel3");
            data.AddParameter(MParameterInputType.Int, "NUM_LOAD2", "Nuber of Axle Loads 2", "Nuber of Axle Loads 2", "VEH_EUROCODE\\LOADCASES\\1\\NUM_LOAD", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "LOADCASES>=2, USER_LOAD_TYPE = LoadModel3");
            data.AddParameter(MParameterInputType.Bool, "DYNAMIC_FACTOR2", "Dynamic of Axle Load 2", "Dynamic of Axle Load 2", "VEH_EUROCODE\\LOADCASES\\1\\DYNAMIC_FACTOR", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "LOADCASES>=2, USER_LOAD_TYPE = LoadModel3");
            data.AddParameter(MParameterInputType.Bool, "USER_INPUT2", "Factor Type 2", "Factor Type 2", "VEH_EUROCODE\\LOADCASES\\1\\USER_INPUT", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "LOADCASES>=2, USER_LOAD_TYPE = LoadModel3");
            data.AddParameter(MParameterInputType.Number, "AMP2", "Factor Value 2", "Factor Value 2", "VEH_EUROCODE\\LOADCASES\\1\\AMP", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "LOADCASES>=2, USER_LOAD_TYPE = LoadModel3");
            data.AddParameter(MParameterInputType.Number, "Point_load3_2", "Load 2", "Load 2", "VEH_EUROCODE\\LOADCASES\\1\\POINT_SET\\POINT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Required, 0, "", "LOADCASES>=2, USER_LOAD_TYPE = LoadModel3");
            data.AddParameter(MParameterInputType.Number, "Point_spacing3_2", "Spacing 2", "Spacing 2", "VEH_EUROCODE\\LOADCASES\\1\\POINT_SET\\POINT_DIST", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "LOADCASES>=2, USER_LOAD_TYPE = LoadModel3");
            // Third load case, writing LOADCASES index 2 and needing LOADCASES>=3. Its defaults
            // follow the second case, not the first.
            data.AddParameter(MParameterInputType.Bool, "USE_POINT_LOAD3", "Load Case Option 3", "Load Case Option 3", "VEH_EUROCODE\\LOADCASES\\2\\USE_POINT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "LOADCASES>=3, USER_LOAD_TYPE = LoadModel3");
            data.AddParameter(MParameterInputType.Int, "NUM_LOAD3", "Nuber of Axle Loads 3", "Nuber of Axle Loads 3", "VEH_EUROCODE\\LOADCASES\\2\\NUM_LOAD", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "LOADCASES>=3, USER_LOAD_TYPE = LoadModel3");
            data.AddParameter(MParameterInputType.Bool, "DYNAMIC_FACTOR3", "Dynamic of Axle Load 3", "Dynamic of Axle Load 3", "VEH_EUROCODE\\LOADCASES\\2\\DYNAMIC_FACTOR", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "LOADCASES>=3, USER_LOAD_TYPE = LoadModel3");
            data.AddParameter(MParameterInputType.Bool, "USER_INPUT3", "Factor Type 3", "Factor Type 3", "VEH_EUROCODE\\LOADCASES\\2\\USER_INPUT", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "LOADCASES>=3, USER_LOAD_TYPE = LoadModel3");
            data.AddParameter(MParameterInputType.Number, "AMP3", "Factor Value 3", "Factor Value 3", "VEH_EUROCODE\\LOADCASES\\2\\AMP", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "LOADCASES>=3, USER_LOAD_TYPE = LoadModel3");
            data.AddParameter(MParameterInputType.Number, "Point_load3_3", "Load 3", "Load 3", "VEH_EUROCODE\\LOADCASES\\2\\POINT_SET\\POINT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Required, 0, "", "LOADCASES>=3, USER_LOAD_TYPE = LoadModel3");
            data.AddParameter(MParameterInputType.Number, "Point_spacing3_3", "Spacing 3", "Spacing 3", "VEH_EUROCODE\\LOADCASES\\2\\POINT_SET\\POINT_DIST", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "LOADCASES>=3, USER_LOAD_TYPE = LoadModel3");

            // Start of the ten-input block whose condition value is LoadModel3(Straddling),
            // parentheses included. This string differs from the plain LoadModel3 tested by the
            // load-case blocks above. The spacing, variable-spacing, axle-count and min/max inputs
            // stop at the bare prefix.
            data.AddParameter(MParameterInputType.Number, "WHEEL_SPACING", "Wheel Spacing for Static Load", "Wheel Spacing for Static Load", "VEH_EUROCODE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE = LoadModel3(Straddling)");
            data.AddParameter(MParameterInputType.Bool, "VAR_SPACING", "Variable Axle Spacing Option", "Variable Axle Spacing Option", "VEH_EUROCODE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "USER_LOAD_TYPE = LoadModel3(Straddling)");
            data.AddParameter(MParameterInputType.Int, "AXLE_NUM", "Number of Axle", "Number of Axle", "VEH_EUROCODE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE = LoadModel3(Straddling)");
            data.AddParameter(MParameterInputType.Number, "MIN_SPACING", "Minimum Spacing", "Minimum Spacing", "VEH_EUROCODE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE = LoadModel3(Straddling)");
            data.AddParameter(MParameterInputType.Number, "MAX_SPACING", "Maximum Spacing", "Maximum Spacing", "VEH_EUROCODE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE = LoadModel3(Straddling)");
            // The dynamic flag, factor type and factor value here write directly under
            // VEH_EUROCODE (DYNAMIC_FACTOR, USER_INPUT, AMP) rather than under a LOADCASES index
            // as in the LoadModel3 blocks.
            data.AddParameter(MParameterInputType.Bool, "DYNAMIC_FACTOR4", "Dynamic Amplification Factor", "Dynamic Amplification Factor", "VEH_EUROCODE\\DYNAMIC_FACTOR", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "USER_LOAD_TYPE = LoadModel3(Straddling)");
            data.AddParameter(MParameterInputType.Bool, "USER_INPUT4", "Factor Type", "Factor Type", "VEH_EUROCODE\\USER_INPUT", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "USER_LOAD_TYPE = LoadModel3(Straddling)");
            data.AddParameter(MParameterInputType.Number, "AMP4", "Factor Value", "Factor Value", "VEH_EUROCODE\\AMP", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE = LoadModel3(Straddling)");
            // The load and spacing go under LOADCASES index 0 but through LOAD_ITEMS, whereas the
            // LoadModel3 load cases use POINT_SET at the same index.
            data.AddParameter(MParameterInputType.Number, "Point_load4", "Load", "Load", "VEH_EUROCODE\\LOADCASES\\0\\LOAD_ITEMS\\POINT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Required, 0, "", "USER_LOAD_TYPE = LoadModel3(Straddling)");
            data.AddParameter(MParameterInputType.Number, "Point_spacing4", "Spacing", "Spacing", "VEH_EUROCODE\\LOADCASES\\0\\LOAD_ITEMS\\POINT_DIST", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE = LoadModel3(Straddling)");


            // Start of the FatigueLoadModel3 block, running through Point_spacing6_1. The two
            // dynamic flags default to false. Their paired factors default to 0 and write
            // VEH_EUROCODE\AMP and VEH_EUROCODE\AMP2.
            data.AddParameter(MParameterInputType.Bool, "USE_DYNAMIC_FACTOR2_0", "Dynamic Amplification Factor for one Vehicle", "Dynamic Amplification Factor for one Vehicle", "VEH_EUROCODE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "USER_LOAD_TYPE =FatigueLoadModel3");
            // Writes the same VEH_EUROCODE\AMP path as AMP4 in the straddling block, under a
            // different USER_LOAD_TYPE condition.
            data.AddParameter(MParameterInputType.Number, "AMP5", "Factor Type for one Vehicle", "Factor Type for one Vehicle", "VEH_EUROCODE\\AMP", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE =FatigueLoadModel3");
            data.AddParameter(MParameterInputType.Bool, "USE_DYNAMIC_FACTOR2_1", "Dynamic Amplification Factor for Two Vehicle", "Dynamic Amplification Factor for Two Vehicle", "VEH_EUROCODE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "USER_LOAD_TYPE =FatigueLoadModel3");
            data.AddParameter(MParameterInputType.Number, "AMP6", "Factor Type for Two Vehicle", "Factor Type for Two Vehicle", "VEH_EUROCODE\\AMP2", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE =FatigueLoadModel3");
            // Optional distance between the two vehicles, defaulting to 0 and stopping at the bare
            // prefix.
            data.AddParameter(MParameterInputType.Number, "INTERVAL", "Distance between Two Vehicles", "Distance between Two Vehicles", "VEH_EUROCODE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE =FatigueLoadModel3");

            // Vehicle 1 switch, Required and defaulting to true. The three inputs after it append
            // USE_POINT_LOAD5=TRUE to the load-type condition, so they depend on both this switch
            // and USER_LOAD_TYPE.
            data.AddParameter(MParameterInputType.Bool, "USE_POINT_LOAD5", "Vehicle 1", "Vehicle 1", "VEH_EUROCODE\\VEHICLES\\0\\USE_POINT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Required, true, "", "USER_LOAD_TYPE =FatigueLoadModel3");
            // Axle count, load and spacing for vehicle 1 all write under VEHICLES index 0. The
            // load and spacing sit under POINT_SET, as in the LoadModel3 load cases.
            data.AddParameter(MParameterInputType.Int, "NUM_LOAD5", "Number of Axle Loads", "Number of Axle Loads", "VEH_EUROCODE\\VEHICLES\\0\\NUM_LOAD", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE =FatigueLoadModel3, USE_POINT_LOAD5=TRUE");
            data.AddParameter(MParameterInputType.Number, "Point_load5_1", "Load 1", "Load 1", "VEH_EUROCODE\\VEHICLES\\0\\POINT_SET\\POINT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE =FatigueLoadModel3, USE_POINT_LOAD5=TRUE");
            data.AddParameter(MParameterInputType.Number, "Point_spacing5_1", "Spacing 1", "Spacing 1", "VEH_EUROCODE\\VEHICLES\\0\\POINT_SET\\POINT_DIST", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE =FatigueLoadModel3, USE_POINT_LOAD5=TRUE");

            // Vehicle 2 switch, Required but defaulting to false. This is the opposite of vehicle
            // 1, so by default only vehicle 1's dependent inputs match their TRUE clause. Its
            // three dependents write VEHICLES index 1 and test USE_POINT_LOAD6=TRUE.
            data.AddParameter(MParameterInputType.Bool, "USE_POINT_LOAD6", "Vehicle 2", "Vehicle 2", "VEH_EUROCODE\\VEHICLES\\1\\USE_POINT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Required, false, "", "USER_LOAD_TYPE =FatigueLoadModel3");
            data.AddParameter(MParameterInputType.Int, "NUM_LOAD6", "Number of Axle Loads", "Number of Axle Loads", "VEH_EUROCODE\\VEHICLES\\1\\NUM_LOAD", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE =FatigueLoadModel3, USE_POINT_LOAD6=TRUE");
            data.AddParameter(MParameterInputType.Number, "Point_load6_1", "Load 2", "Load 2", "VEH_EUROCODE\\VEHICLES\\1\\POINT_SET\\POINT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE =FatigueLoadModel3, USE_POINT_LOAD6=TRUE");
            data.AddParameter(MParameterInputType.Number, "Point_spacing6_1", "Spacing 2", "Spacing 2", "VEH_EUROCODE\\VEHICLES\\1\\POINT_SET\\POINT_DIST", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE =FatigueLoadModel3, USE_POINT_LOAD6=TRUE");

            // Start of the nine-input PermitTruck block. The impact factor, defaulting to 0, stops
            // at the PERMIT_LOAD prefix. The other inputs nest under PERMIT_LOAD\AXLE_TYPES.
            data.AddParameter(MParameterInputType.Number, "IMPACT_FACTOR", "Impact Factor", "Impact Factor", "VEH_EUROCODE\\PERMIT_LOAD\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE =PermitTruck");
            // The axle name and both flags stop at the AXLE_TYPES prefix. The axle load and
            // spacing below go one level deeper, under POINT_ITEMS.
            data.AddParameter(MParameterInputType.Text, "AXLE_TYPE", "Axle Name", "Axle Name", "VEH_EUROCODE\\PERMIT_LOAD\\AXLE_TYPES\\", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE =PermitTruck");
            data.AddParameter(MParameterInputType.Bool, "EVENLY_DIST_LOAD", "Evenly Distributed Wheel Load", "Evenly Distributed Wheel Load", "VEH_EUROCODE\\PERMIT_LOAD\\AXLE_TYPES\\", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "USER_LOAD_TYPE =PermitTruck");
            data.AddParameter(MParameterInputType.Bool, "SYMMETRIC_VEHICLE", "Symmetric Vehicle", "Symmetric Vehicle", "VEH_EUROCODE\\PERMIT_LOAD\\AXLE_TYPES\\", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "USER_LOAD_TYPE =PermitTruck");
            data.AddParameter(MParameterInputType.Number, "POINT_LOAD7", "Axle Load", "Axle Load", "VEH_EUROCODE\\PERMIT_LOAD\\AXLE_TYPES\\POINT_ITEMS\\POINT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE =PermitTruck");
            data.AddParameter(MParameterInputType.Number, "POINT_DIST7", "Spacing", "Spacing", "VEH_EUROCODE\\PERMIT_LOAD\\AXLE_TYPES\\POINT_ITEMS\\POINT_DIST", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE =PermitTruck");
            // These last three inputs write under AXLE_TYPES\PERMIT_LOADS. AXLE_TYPE_D's path ends
            // in AXLE_TYPE, the same word as the key of the axle-name input above. The
            // longitudinal spacing flag defaults to false.
            data.AddParameter(MParameterInputType.Text, "AXLE_TYPE_D", "Defined Axle Name", "Defined Axle Name", "VEH_EUROCODE\\PERMIT_LOAD\\AXLE_TYPES\\PERMIT_LOADS\\AXLE_TYPE", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE =PermitTruck");
            data.AddParameter(MParameterInputType.Number, "SPACING_D", "Distance between axle", "Distance between axle", "VEH_EUROCODE\\PERMIT_LOAD\\AXLE_TYPES\\PERMIT_LOADS\\SPACING", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE =PermitTruck");
            data.AddParameter(MParameterInputType.Bool, "EQUAL_J_NVSIDX_D", "Variable Spacing of Axle in Longitudinal Direction", "Variable Spacing of Axle in Longitudinal Direction", "VEH_EUROCODE\\PERMIT_LOAD\\AXLE_TYPES\\PERMIT_LOADS\\EQUAL_J_NVSIDX", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "USER_LOAD_TYPE =PermitTruck");

            // Start of the eleven-input LoadModel71 block, the first one keyed on
            // USER_LOAD_TYPE_2. W1, D1, W2, D2 and V_LOAD_FACTOR default to 0 and stop at the bare
            // prefix. The SW inputs below write the same quantities to explicit W1, D1 and
            // V_LOAD_FACTOR leaves.
            data.AddParameter(MParameterInputType.Number, "W1", "Uniform Distribution Load", "Uniform Distribution Load", "VEH_EUROCODE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE_2 =LoadModel71");
            data.AddParameter(MParameterInputType.Number, "D1", "Distance between dW1 and P1", "Distance between dW1 and P1", "VEH_EUROCODE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE_2 =LoadModel71");
            data.AddParameter(MParameterInputType.Number, "W2", "Uniform Distribution Load", "Uniform Distribution Load", "VEH_EUROCODE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE_2 =LoadModel71");
            data.AddParameter(MParameterInputType.Number, "D2", "Distance between dW1 and P4", "Distance between dW1 and P4", "VEH_EUROCODE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE_2 =LoadModel71");
            data.AddParameter(MParameterInputType.Number, "V_LOAD_FACTOR", "Adjustment Factor", "Adjustment Factor", "VEH_EUROCODE\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE_2 =LoadModel71");
            // The longitudinal-distribution option and the rail-support distance reappear in the
            // HSLMA block with the _hs suffix. The eccentricity pair reappears with the suffixes
            // _sw, _tr, _hs and _hb. Every copy writes the same path, so the suffix is what keeps
            // the keys apart.
            data.AddParameter(MParameterInputType.Bool, "LONGI_DIST_71", "Consider Longitudinal Distribution of Point Loads Option", "Consider Longitudinal Distribution of Point Loads Option", "VEH_EUROCODE\\LONGI_DIST", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "USER_LOAD_TYPE_2 =LoadModel71");
            data.AddParameter(MParameterInputType.Number, "DIST_RAIL_SUPPORT_71", "Distance between Rail Support Points", "Distance between Rail Support Points", "VEH_EUROCODE\\DIST_RAIL_SUPPORT", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE_2 =LoadModel71");
            data.AddParameter(MParameterInputType.Bool, "ECCEN_VERT_LOAD_71", "Eccentricity of Lateral Displacement of Vertical Loads Option", "Eccentricity of Lateral Displacement of Vertical Loads Option", "VEH_EUROCODE\\ECCEN_VERT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "USER_LOAD_TYPE_2 =LoadModel71");
            data.AddParameter(MParameterInputType.Number, "ECCEN_VERT_LOAD_VALUE_71", "Eccentricity Value", "Eccentricity Value", "VEH_EUROCODE\\ECCEN_VERT_LOAD_VALUE", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE_2 =LoadModel71");
            // The Required load and spacing write VEH_EUROCODE\LOAD_ITEMS index 0. The
            // LoadModel2,4, block uses LOAD_ITEMS index 0 without the prefix.
            data.AddParameter(MParameterInputType.Number, "POINT_LOAD8", "Load", "Load", "VEH_EUROCODE\\LOAD_ITEMS\\0\\POINT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE_2 =LoadModel71");
            data.AddParameter(MParameterInputType.Number, "POINT_DIST8", "Spacing", "Spacing", "VEH_EUROCODE\\LOAD_ITEMS\\0\\POINT_DIST", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "USER_LOAD_TYPE_2 =LoadModel71");
            // Start of the eight-input block whose condition value is LoadModelSW/0|LoadModelSW/2,
            // with a vertical bar between the two names. All its numbers default to 0 and its
            // option defaults to false.
            data.AddParameter(MParameterInputType.Number, "W1_sw", "Uniform Distribution Load", "Uniform Distribution Load", "VEH_EUROCODE\\W1", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE_2 =LoadModelSW/0|LoadModelSW/2");
            data.AddParameter(MParameterInputType.Number, "DD1_sw", "Loaded Length (W1)", "Loaded Length (W1)", "VEH_EUROCODE\\DD1", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE_2 =LoadModelSW/0|LoadModelSW/2");
            data.AddParameter(MParameterInputType.Number, "D1_sw", "Distance between dW1 and P1", "Distance between dW1 and P1", "VEH_EUROCODE\\D1", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE_2 =LoadModelSW/0|LoadModelSW/2");
            data.AddParameter(MParameterInputType.Number, "W2_sw", "Uniform Distribution Load", "Uniform Distribution Load", "VEH_EUROCODE\\W2", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE_2 =LoadModelSW/0|LoadModelSW/2");
            data.AddParameter(MParameterInputType.Number, "DD2_sw", "Loaded Length (W2)", "Loaded Length (W2)", "VEH_EUROCODE\\DD2", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE_2 =LoadModelSW/0|LoadModelSW/2");
            // Writes the explicit VEH_EUROCODE\V_LOAD_FACTOR leaf. The V_LOAD_FACTOR input of
            // LoadModel71 stops at the bare prefix instead.
            data.AddParameter(MParameterInputType.Number, "V_LOAD_FACTOR_sw", "Adjustment Factor (Only for SW/0)", "Adjustment Factor (Only for SW/0)", "VEH_EUROCODE\\V_LOAD_FACTOR", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE_2 =LoadModelSW/0|LoadModelSW/2");
            data.AddParameter(MParameterInputType.Bool, "ECCEN_VERT_LOAD_sw", "Eccentricity of Lateral Displacement of Vertical Loads Option", "Eccentricity of Lateral Displacement of Vertical Loads Option", "VEH_EUROCODE\\ECCEN_VERT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "USER_LOAD_TYPE_2 =LoadModelSW/0|LoadModelSW/2");
            data.AddParameter(MParameterInputType.Number, "ECCEN_VERT_LOAD_VALUE_sw", "Eccentricity Value", "Eccentricity Value", "VEH_EUROCODE\\ECCEN_VERT_LOAD_VALUE", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE_2 =LoadModelSW/0|LoadModelSW/2");
            // Three-input UnloadedTrain block: a uniform load that writes W1, shared with W1_sw,
            // plus the usual eccentricity pair.
            data.AddParameter(MParameterInputType.Number, "W1_tr", "Uniform Distribution Load", "Uniform Distribution Load", "VEH_EUROCODE\\W1", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE_2 =UnloadedTrain");
            data.AddParameter(MParameterInputType.Bool, "ECCEN_VERT_LOAD_tr", "Eccentricity of Lateral Displacement of Vertical Loads Option", "Eccentricity of Lateral Displacement of Vertical Loads Option", "VEH_EUROCODE\\ECCEN_VERT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "USER_LOAD_TYPE_2 =UnloadedTrain");
            data.AddParameter(MParameterInputType.Number, "ECCEN_VERT_LOAD_VALUE_tr", "Eccentricity Value", "Eccentricity Value", "VEH_EUROCODE\\ECCEN_VERT_LOAD_VALUE", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE_2 =UnloadedTrain");
            // Start of the ten-input HSLMA block. The coach count, coach length, bogie spacing and
            // point force are Number inputs defaulting to 0, each with its own HSLMA leaf.
            data.AddParameter(MParameterInputType.Number, "HSLMA_NUM_hs", "Number of Intermediate Coaches (N)", "Number of Intermediate Coaches (N)", "VEH_EUROCODE\\HSLMA_NUM", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE_2 = HSLMA");
            data.AddParameter(MParameterInputType.Number, "HSLMA_LENGTH_hs", "Coach Length (D)", "Coach Length (D)", "VEH_EUROCODE\\HSLMA_LENGTH", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE_2 = HSLMA");
            data.AddParameter(MParameterInputType.Number, "HSLMA_SPACING_hs", "Bogle Axle Spacing (d)", "Bogle Axle Spacing (d)", "VEH_EUROCODE\\HSLMA_SPACING", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE_2 = HSLMA");
            data.AddParameter(MParameterInputType.Number, "HSLMA_FORCE_hs", "Point Force (P)", "Point Force (P)", "VEH_EUROCODE\\HSLMA_FORCE", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE_2 = HSLMA");
            // Both dynamic-effect paths, PHI_DYN_EFF1 and PHI_DYN_EFF2, are also written by the
            // HSLMB block below, under its own condition.
            data.AddParameter(MParameterInputType.Number, "PHI_DYN_EFF1_hs", "Dynamic Effect (φ(dyn))", "Dynamic Effect (φ(dyn))", "VEH_EUROCODE\\PHI_DYN_EFF1", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE_2 = HSLMA");
            data.AddParameter(MParameterInputType.Number, "PHI_DYN_EFF2_hs", "Dynamic Effect (φ)", "Dynamic Effect (φ)", "VEH_EUROCODE\\PHI_DYN_EFF2", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE_2 = HSLMA");
            data.AddParameter(MParameterInputType.Bool, "LONGI_DIST_hs", "Consider Longitudinal Distribution of Point Loads Option", "Consider Longitudinal Distribution of Point Loads Option", "VEH_EUROCODE\\LONGI_DIST", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "USER_LOAD_TYPE_2 = HSLMA");
            data.AddParameter(MParameterInputType.Number, "DIST_RAIL_SUPPORT_hs", "Distance between Rail Support Points", "Distance between Rail Support Points", "VEH_EUROCODE\\DIST_RAIL_SUPPORT", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE_2 = HSLMA");
            data.AddParameter(MParameterInputType.Bool, "ECCEN_VERT_LOAD_hs", "Eccentricity of Lateral Displacement of Vertical Loads Option", "Eccentricity of Lateral Displacement of Vertical Loads Option", "VEH_EUROCODE\\ECCEN_VERT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "USER_LOAD_TYPE_2 = HSLMA");
            data.AddParameter(MParameterInputType.Number, "ECCEN_VERT_LOAD_VALUE_hs", "Eccentricity Value", "Eccentricity Value", "VEH_EUROCODE\\ECCEN_VERT_LOAD_VALUE", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE_2 = HSLMA");
            // Start of the seven-input HSLMB block, keyed on USER_LOAD_TYPE_2 = HSLMB. Its inputs
            // default to 0 except the point force, whose default is null.
            data.AddParameter(MParameterInputType.Number, "HSLMB_NUM_hb", "Number of Point Forces (N)", "Number of Point Forces (N)", "VEH_EUROCODE\\HSLMB_NUM", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE_2 = HSLMB");
            data.AddParameter(MParameterInputType.Number, "HSLMB_DIST_hb", "Distance between the Loads (D)", "Distance between the Loads (D)", "VEH_EUROCODE\\HSLMB_DIST", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE_2 = HSLMB");
            data.AddParameter(MParameterInputType.Number, "HSLMB_FORCE_hb", "Point Force (P)", "Point Force (P)", "VEH_EUROCODE\\HSLMB_FORCE", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "USER_LOAD_TYPE_2 = HSLMB");
            data.AddParameter(MParameterInputType.Number, "PHI_DYN_EFF1_hb", "Dynamic Effect (φ'(dyn))", "Dynamic Effect (φ'(dyn))", "VEH_EUROCODE\\PHI_DYN_EFF1", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE_2 = HSLMB");
            // The \" inside the label string is a C# escape, so the displayed text ends with φ
            // followed by a literal double quote.
            data.AddParameter(MParameterInputType.Number, "PHI_DYN_EFF2_hb", "Dynamic Effect (φ\")", "Dynamic Effect (φ\")", "VEH_EUROCODE\\PHI_DYN_EFF2", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE_2 = HSLMB");
            data.AddParameter(MParameterInputType.Bool, "ECCEN_VERT_LOAD_hb", "Eccentricity of Lateral Displacement of Vertical Loads Option", "Eccentricity of Lateral Displacement of Vertical Loads Option", "VEH_EUROCODE\\ECCEN_VERT_LOAD", GH_ParamAccess.item, RequireOptionEnum.Optional, false, "", "USER_LOAD_TYPE_2 = HSLMB");
            data.AddParameter(MParameterInputType.Number, "ECCEN_VERT_LOAD_VALUE_hb", "Eccentricity Value", "Eccentricity Value", "VEH_EUROCODE\\ECCEN_VERT_LOAD_VALUE", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "USER_LOAD_TYPE_2 = HSLMB");

            // Output is assigned rather than added, so the component has a single Data output,
            // taken as one item and marked Required. Its last four arguments are null, while each
            // input above fills some of those slots.
            data.Output = new MParameter(MParameterInputType.Data, "VehiclesUserDefinedEurocode", "Vehicles User Defined - Eurocode", "Vehicles User Defined - Eurocode", "Vehicles User Defined - Eurocode", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null);

        }
    }

}
