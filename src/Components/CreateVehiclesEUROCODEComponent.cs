/*
 * Defines a Grasshopper component that describes one moving-load vehicle under EUROCODE options
 * and returns it as a single Data output. InitializeData declares every input on the shared MData
 * object. One group has condition strings that require Add_USER_Def=FALSE: the user picks a sub
 * type and a vehicle type name, and per-type factors follow. The other group requires
 * Add_USER_Def=TRUE: load types, factors and truck point loads are entered directly.
 * AddUserParameter runs after the base class version and turns the two list inputs POINT_LOAD_2
 * and POINT_DIST_2 into one numbered item parameter per list entry.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Component whose inputs are all declared through MData rather than through Grasshopper's own
    /// input registration. Its behaviour depends on the MComponentBaseMVHL base class calling
    /// InitializeData and AddUserParameter.
    /// </summary>
    public class CreateVehiclesEUROCODEComponent : MComponentBaseMVHL
    {
        /// <summary>
        /// Both exposure overrides return secondary, so this component sits in the same exposure
        /// tier whichever of the two properties the base class reads.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.secondary;
        public override GH_Exposure ExposureGen => GH_Exposure.secondary;
        /// <summary>
        /// Grasshopper uses this fixed GUID to identify the component in saved definitions, so
        /// changing it stops existing files from finding this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("56656869-636C-6573-4555-524F434F4445");
        
        /// <summary>
        /// The same label is passed for the first three strings. The last two strings are passed to
        /// the base constructor unchanged.
        /// </summary>
        public CreateVehiclesEUROCODEComponent() : base("Vehicles - EUROCODE", "Vehicles - EUROCODE", "Vehicles - EUROCODE", "Norbevia", "Moving Load")
        {
        }
        /// <summary>
        /// The icon comes from the project's generated Resources class.
        /// </summary>
        protected override Bitmap Icon => Resources.ico24_load_movingloadanalysisdata_vehicles;

        /// <summary>
        /// Declares every input and the single output. The order of the AddParameter calls is the
        /// order in which they are added to data. Most entries are conditional: the last argument
        /// lists clauses such as Add_USER_Def=FALSE or VEHICLE_TYPE_NAME=..., where commas separate
        /// clauses and a bar separates accepted values.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            #region Input
            data.Name = "Vehicles - EUROCODE";
            // The API key equals the MVHL suffix of the base class name and the MVHL prefix used
            // by the option strings on STD and the load-type inputs further down.
            data.APIKEY = "MVHL";

            ////기본값 설정
            double tandem1                  = 1;
            double tandem2                  = 1;
            double tandem3                  = 1;
            double udl1                     = 1;
            double udl2                     = 1;
            double udl3                     = 1;
            double udl4                     = 1;
            double amp1_ratio               = 0.75;
            double amp2_ratio               = 0.4;
            double vehicle_load_ratio       = 1;
            double vehicle_load_ratio2      = 0.75;

            // Argument order for every call: input type, key, name, description, path, access,
            // requirement, default value, an option string, and the condition string. KEY and
            // MVLD_CODE are Fixed with defaults 0 and 11 and have no condition.
            data.AddParameter(MParameterInputType.Int   , "KEY"                     , "Vehicle No."                                 , "Vehicle No."                                 , ""                                   , GH_ParamAccess.item , RequireOptionEnum.Fixed     , 0                                 , "", "");
            data.AddParameter(MParameterInputType.Int   , "MVLD_CODE"               , "MV_CODE"                                     , "MV_CODE"                                     , ""                                   , GH_ParamAccess.item , RequireOptionEnum.Fixed     , 11                                , "", "");
            // Add_USER_Def is the main switch. Almost every later parameter names it in its
            // condition, which splits the inputs into the FALSE group and the TRUE group.
            data.AddParameter(MParameterInputType.Bool  , "Add_USER_Def"            , "Add User Defined"                            , "Add User Defined"                            , ""                                   , GH_ParamAccess.item , RequireOptionEnum.Required  , false                             , "", "");
            data.AddParameter(MParameterInputType.Text  , "VEHICLE_LOAD_NAME"       , "Vehicular Load Name"                         , "Vehicular Load Name"                         , ""                                   , GH_ParamAccess.item , RequireOptionEnum.Required  , null                              , "", "");
            // VEHICLE_LOAD_NUM is Fixed at 1 for the FALSE branch. The TRUE branch declares
            // VEHICLE_LOAD_NUM_Add with path VEHICLE_LOAD_NUM and value 2, so the two branches
            // carry different fixed numbers under the same path.
            data.AddParameter(MParameterInputType.Int   , "VEHICLE_LOAD_NUM"        , "Vehicular Load Number"                       , "Vehicular Load Number"                       , ""                                   , GH_ParamAccess.item , RequireOptionEnum.Fixed     , 1                                 , "#", "Add_USER_Def=FALSE");

            // SUB_TYPE, VEHICLE_TYPE_NAME and SEL_VEHICLE are the entries whose option string is
            // #_EUROCODE. Both SUB_TYPE and VEHICLE_TYPE_NAME are Required with no default.
            data.AddParameter(MParameterInputType.Int   , "SUB_TYPE"                , "Standard Code"                               , "Standard Code"                               , "VEH_EUROCODE\\"                     , GH_ParamAccess.item , RequireOptionEnum.Required  , null                              , "#_EUROCODE", "Add_USER_Def=FALSE");
            data.AddParameter(MParameterInputType.Text  , "VEHICLE_TYPE_NAME"       , "Vehicular Type Name"                         , "Vehicular Type Name"                         , $""                                  , GH_ParamAccess.item , RequireOptionEnum.Required  , null                              , "#_EUROCODE", "Add_USER_Def=FALSE");

            // The tandem factors map lanes 1 to 3 onto path indexes 0 to 2. They apply only when
            // VEHICLE_TYPE_NAME is Load Model 1 or Fatigue Load Model 1. TAV1 to TAV3 in the TRUE
            // branch write to the same three paths.
            data.AddParameter(MParameterInputType.Number, "TANDEM0"                 , "Tandem System Lane 1 Factor"                 , "Tandem System Lane 1 Factor"                 , "VEH_EUROCODE\\TANDEM_ADJUST_VALUES\\0" , GH_ParamAccess.item , RequireOptionEnum.Optional  , tandem1                          , "", @"Add_USER_Def=FALSE, VEHICLE_TYPE_NAME=Load Model 1|Fatigue Load Model 1");
            data.AddParameter(MParameterInputType.Number, "TANDEM1"                 , "Tandem System Lane 2 Factor"                 , "Tandem System Lane 2 Factor"                 , "VEH_EUROCODE\\TANDEM_ADJUST_VALUES\\1" , GH_ParamAccess.item , RequireOptionEnum.Optional  , tandem2                          , "", @"Add_USER_Def=FALSE, VEHICLE_TYPE_NAME=Load Model 1|Fatigue Load Model 1");
            data.AddParameter(MParameterInputType.Number, "TANDEM2"                 , "Tandem System Lane 3 Factor"                 , "Tandem System Lane 3 Factor"                 , "VEH_EUROCODE\\TANDEM_ADJUST_VALUES\\2" , GH_ParamAccess.item , RequireOptionEnum.Optional  , tandem3                          , "", @"Add_USER_Def=FALSE, VEHICLE_TYPE_NAME=Load Model 1|Fatigue Load Model 1");

            // The UDL factors use four path indexes: 0 to 2 for lanes 1 to 3 and 3 for the
            // remaining area. They share their conditions with the tandem factors, and UAF1 to
            // UAF4 reuse the same four paths in the TRUE branch.
            data.AddParameter(MParameterInputType.Number, "UDL0"                    , "UDL System Lane 1 Factor"                    , "UDL System Lane 1 Factor"                    , "VEH_EUROCODE\\UDL_ADJUST_VALUES\\0"   , GH_ParamAccess.item , RequireOptionEnum.Optional  , udl1                             , "", @"Add_USER_Def=FALSE, VEHICLE_TYPE_NAME=Load Model 1|Fatigue Load Model 1");
            data.AddParameter(MParameterInputType.Number, "UDL1"                    , "UDL System Lane 2 Factor"                    , "UDL System Lane 2 Factor"                    , "VEH_EUROCODE\\UDL_ADJUST_VALUES\\1"   , GH_ParamAccess.item , RequireOptionEnum.Optional  , udl2                             , "", @"Add_USER_Def=FALSE, VEHICLE_TYPE_NAME=Load Model 1|Fatigue Load Model 1");
            data.AddParameter(MParameterInputType.Number, "UDL2"                    , "UDL System Lane 3 Factor"                    , "UDL System Lane 3 Factor"                    , "VEH_EUROCODE\\UDL_ADJUST_VALUES\\2"   , GH_ParamAccess.item , RequireOptionEnum.Optional  , udl3                             , "", @"Add_USER_Def=FALSE, VEHICLE_TYPE_NAME=Load Model 1|Fatigue Load Model 1");
            data.AddParameter(MParameterInputType.Number, "UDL3"                    , "UDL System Others Factor"                    , "UDL System Others Factor"                    , "VEH_EUROCODE\\UDL_ADJUST_VALUES\\3"   , GH_ParamAccess.item , RequireOptionEnum.Optional  , udl4                             , "", @"Add_USER_Def=FALSE, VEHICLE_TYPE_NAME=Load Model 1|Fatigue Load Model 1");

            // The two ψ factors default to 0.75 and 0.4. They apply to Load Model 1 only, not to
            // the fatigue model, and share paths AMP_VALUES\0 and AMP_VALUES\1 with AMP_V and
            // AMP_V2.
            data.AddParameter(MParameterInputType.Number, "AMP0"                    , "ψ factor for Tandem System"                  , "ψ factor for Tandem System"                  , "VEH_EUROCODE\\AMP_VALUES\\0"           , GH_ParamAccess.item , RequireOptionEnum.Optional  , amp1_ratio                        , "", @"Add_USER_Def=FALSE, VEHICLE_TYPE_NAME=Load Model 1");
            data.AddParameter(MParameterInputType.Number, "AMP1"                    , "ψ factor for UDL System"                     , "ψ factor for UDL System"                     , "VEH_EUROCODE\\AMP_VALUES\\1"           , GH_ParamAccess.item , RequireOptionEnum.Optional  , amp2_ratio                        , "", @"Add_USER_Def=FALSE, VEHICLE_TYPE_NAME=Load Model 1");
            // ADJUSTMENT applies to Load Model 2 or 4, while ADJUSTMENT2 applies to Load Model 2
            // alone. Both use the bare VEH_EUROCODE prefix as their path.
            data.AddParameter(MParameterInputType.Number, "ADJUSTMENT"              , "Adjustment Factor"                           , "Adjustment Factor"                           , "VEH_EUROCODE\\"          , GH_ParamAccess.item , RequireOptionEnum.Optional  , vehicle_load_ratio                , "", @"Add_USER_Def=FALSE, VEHICLE_TYPE_NAME=Load Model 2|Load Model 4");
            data.AddParameter(MParameterInputType.Number, "ADJUSTMENT2"             , "ψ factor"                                    , "ψ factor"                                    , "VEH_EUROCODE\\"          , GH_ParamAccess.item , RequireOptionEnum.Optional  , vehicle_load_ratio2               , "", @"Add_USER_Def=FALSE, VEHICLE_TYPE_NAME=Load Model 2");

            // SEL_VEHICLE is Required for Load Model 3, its UK NA variant and the HSLM A1 to A10
            // type.
            data.AddParameter(MParameterInputType.Text  , "SEL_VEHICLE"             , "Select Vehicle"                              , "Select Vehicle"                              , "VEH_EUROCODE\\"             , GH_ParamAccess.item , RequireOptionEnum.Required  , null                              , "#_EUROCODE", @"Add_USER_Def=FALSE, VEHICLE_TYPE_NAME=Load Model 3|Load Model 3 (UK NA)|HSLM A1 ~ HSLM A10");
            // AMP's condition also names USER_INPUT=TRUE, and USER_INPUT's own condition names
            // DYNAMIC_FACTOR=TRUE. For Load Model 3, AMP is therefore reached only when
            // DYNAMIC_FACTOR and USER_INPUT are both true.
            data.AddParameter(MParameterInputType.Number, "AMP"                     , "Amplification"                               , "Amplification"                               , "VEH_EUROCODE\\"             , GH_ParamAccess.item , RequireOptionEnum.Optional  , 1                                 , "", @"Add_USER_Def=FALSE, VEHICLE_TYPE_NAME=Load Model 3|Load Model 3 (UK NA),USER_INPUT=TRUE");
            data.AddParameter(MParameterInputType.Bool  , "DYNAMIC_FACTOR"          , "Dynamic Amplification Factor"                , "Dynamic Amplification Factor"                , "VEH_EUROCODE\\"             , GH_ParamAccess.item , RequireOptionEnum.Optional  , true                              , "", @"Add_USER_Def=FALSE, VEHICLE_TYPE_NAME=Load Model 3|Load Model 3 (UK NA)");
            data.AddParameter(MParameterInputType.Bool  , "USER_INPUT"              , "User Input"                                  , "User Input"                                  , "VEH_EUROCODE\\"             , GH_ParamAccess.item , RequireOptionEnum.Optional  , false                             , "", @"Add_USER_Def=FALSE, VEHICLE_TYPE_NAME=Load Model 3|Load Model 3 (UK NA),DYNAMIC_FACTOR=TRUE");
            // The two LM3 load case flags are Fixed, with defaults true and false. They list only
            // Load Model 3, not the UK NA variant.
            data.AddParameter(MParameterInputType.Bool  , "LM3_LOADCASE1"           , "LM3 Load Case1"                              , "LM3 Load Case1"                              , "VEH_EUROCODE\\"             , GH_ParamAccess.item , RequireOptionEnum.Fixed     , true                              , "", @"Add_USER_Def=FALSE, VEHICLE_TYPE_NAME=Load Model 3");
            data.AddParameter(MParameterInputType.Bool  , "LM3_LOADCASE2"           , "LM3 Load Case2"                              , "LM3 Load Case2"                              , "VEH_EUROCODE\\"             , GH_ParamAccess.item , RequireOptionEnum.Fixed     , false                             , "", @"Add_USER_Def=FALSE, VEHICLE_TYPE_NAME=Load Model 3");

            // ADJUSTMENT3 covers the three uniform footway and footbridge types and defaults to
            // amp2_ratio, which is 0.4.
            data.AddParameter(MParameterInputType.Number, "ADJUSTMENT3"             , "Adjustment Factor"                           , "Adjustment Factor"                           , "VEH_EUROCODE\\ADJUSTMENT" , GH_ParamAccess.item , RequireOptionEnum.Optional , amp2_ratio                        , "", @"Add_USER_Def=FALSE, VEHICLE_TYPE_NAME=Uniform load (Road bridge footway)|Uniform load (Footbridge)|Uniform load (Road bridge footway) UK NA");
            // FOOTWAY is Required with no default, but only for the plain road bridge footway
            // type. The footbridge and UK NA footway variants do not list it.
            data.AddParameter(MParameterInputType.Number, "FOOTWAY"                 , "Footway (W)"                                 , "Footway (W)"                                 , "VEH_EUROCODE\\"           , GH_ParamAccess.item , RequireOptionEnum.Required  , null                              , "", @"Add_USER_Def=FALSE, VEHICLE_TYPE_NAME=Uniform load (Road bridge footway)");
            
            // AMP2 is the only parameter in the FALSE branch that keys on a SUB_TYPE value (21)
            // rather than a vehicle type name. It shares the path VEH_EUROCODE\AMP with AMP_Add in
            // the TRUE branch.
            data.AddParameter(MParameterInputType.Number, "AMP2"                    , "Amplification"                               , "Amplification"                               , "VEH_EUROCODE\\AMP"        , GH_ParamAccess.item , RequireOptionEnum.Optional  , 1                                 , ""  , @"Add_USER_Def=FALSE, SUB_TYPE=21");

            // INTERVAL is Required with no default and applies to the two-vehicle fatigue model
            // only.
            data.AddParameter(MParameterInputType.Number, "INTERVAL"                , "Two Vehicle Interval"                        , "Two Vehicle Interval"                        , "VEH_EUROCODE\\"           , GH_ParamAccess.item , RequireOptionEnum.Required  , null                              , "" , @"Add_USER_Def=FALSE, VEHICLE_TYPE_NAME=Fatigue Load Model 3 (Two Vehicle)");

            //SUB_TYPE= 23
            data.AddParameter(MParameterInputType.Number, "V_LOAD_FACTOR"           , "Eccentricity of Lateral Displacement of Vertival Loads Factor" , "Eccentricity of Lateral Displacement of Vertival Loads Factor" , "VEH_EUROCODE\\" , GH_ParamAccess.item , RequireOptionEnum.Optional , vehicle_load_ratio , "" , @"Add_USER_Def=FALSE, SUB_TYPE=23");
            // LONGI_DIST, DIST_RAIL_SUPPORT, ECCEN_VERT_LOAD and ECCEN_VERT_LOAD_VALUE, together
            // with V_LOAD_FACTOR above, form the group for SUB_TYPE=23.
            data.AddParameter(MParameterInputType.Bool  , "LONGI_DIST"              , "Consider Longitudinal Distrtibution of Point Loads"            , "Consider Longitudinal Distrtibution of Point Loads"            , "VEH_EUROCODE\\" , GH_ParamAccess.item , RequireOptionEnum.Optional , false             , "" , @"Add_USER_Def=FALSE, SUB_TYPE=23");
            // The label of DIST_RAIL_SUPPORT contains a non-breaking space (U+00A0), not an
            // ordinary space, between its last two words.
            data.AddParameter(MParameterInputType.Number, "DIST_RAIL_SUPPORT"       , "Distance between Rail Support\u00A0 Points"                  , "Distance between Rail Support\u00A0 Points"                  , "VEH_EUROCODE\\" , GH_ParamAccess.item , RequireOptionEnum.Optional , 0.75              , "" , @"Add_USER_Def=FALSE, SUB_TYPE=23");
            data.AddParameter(MParameterInputType.Bool  , "ECCEN_VERT_LOAD"         , "Eccentricity of Lateral Displacement of Vertical Loads", "Eccentricity of Lateral Displacement of Vertical Loads", "VEH_EUROCODE\\" , GH_ParamAccess.item , RequireOptionEnum.Optional , false             , "" , @"Add_USER_Def=FALSE, SUB_TYPE=23");
            data.AddParameter(MParameterInputType.Number, "ECCEN_VERT_LOAD_VALUE"   , "Eccentricity of Lateral Displacement of Vertical Loads Value", "Eccentricity of Lateral Displacement of Vertical Loads Value", "VEH_EUROCODE\\" , GH_ParamAccess.item , RequireOptionEnum.Optional , 0                 , "" , @"Add_USER_Def=FALSE, SUB_TYPE=23");
            // Both PhiDynEff values default to 0 and apply to the HSLM A1 to A10 and HSLM B types.
            data.AddParameter(MParameterInputType.Number, "PHI_DYN_EFF1"            , "PhiDynEff 1"                                                   , "PhiDynEff 1"                                                   , "VEH_EUROCODE\\" , GH_ParamAccess.item , RequireOptionEnum.Optional , 0                 , "" , @"Add_USER_Def=FALSE, VEHICLE_TYPE_NAME=HSLM A1 ~ HSLM A10|HSLM B");
            data.AddParameter(MParameterInputType.Number, "PHI_DYN_EFF2"            , "PhiDynEff 2"                                                   , "PhiDynEff 2"                                                   , "VEH_EUROCODE\\" , GH_ParamAccess.item , RequireOptionEnum.Optional , 0                 , "" , @"Add_USER_Def=FALSE, VEHICLE_TYPE_NAME=HSLM A1 ~ HSLM A10|HSLM B");
            // HSLMB_NUM and HSLMB_DIST are Required with no default, and only when the vehicle
            // type is HSLM B.
            data.AddParameter(MParameterInputType.Int   , "HSLMB_NUM"               , "HSLMB Number"                                                  , "HSLMB Number"                                                  , "VEH_EUROCODE\\" , GH_ParamAccess.item , RequireOptionEnum.Required , null            , "" , @"Add_USER_Def=FALSE, VEHICLE_TYPE_NAME=HSLM B");
            data.AddParameter(MParameterInputType.Number, "HSLMB_DIST"              , "HSLMB Distance"                                                , "HSLMB Distance"                                                , "VEH_EUROCODE\\" , GH_ParamAccess.item , RequireOptionEnum.Required , null            , "" , @"Add_USER_Def=FALSE, VEHICLE_TYPE_NAME=HSLM B");




            // The TRUE branch starts here. STD takes its options from MVHL\StandardName_Eurocode,
            // and its value picks which load-type input applies below.
            data.AddParameter(MParameterInputType.Text  , "STD"                      , "Standard Name"         , "Standard Name"      , ""                  , GH_ParamAccess.item   , RequireOptionEnum.Required      , null                    , "MVHL\\StandardName_Eurocode"   , "Add_USER_Def=TRUE" );
            // Fixed at 2 and written to the VEHICLE_LOAD_NUM path, so it is the TRUE-branch
            // counterpart of the Fixed 1 declared earlier.
            data.AddParameter(MParameterInputType.Int   , "VEHICLE_LOAD_NUM_Add"     , "vehicle_load_num"      , "vehicle_load_num"   , "VEHICLE_LOAD_NUM"  , GH_ParamAccess.item   , RequireOptionEnum.Fixed     , 2                       , ""                                        , "Add_USER_Def=TRUE");


            /////LoadModel1
            data.AddParameter(MParameterInputType.Text  , "USER_LOAD_TYPE_Add"      , "Load Type"              , "Load Type"          , "USER_LOAD_TYPE"  , GH_ParamAccess.item   , RequireOptionEnum.Required      , null                    , "MVHL\\Load_Type_Eurocode"                               , "Add_USER_Def=TRUE, STD=0");
            // This variant draws its options from the rail list MVHL\Rail_Type_Eurocode and
            // requires STD=1.
            data.AddParameter(MParameterInputType.Text  , "USER_LOAD_TYPE_Add_2"    , "Load Type"              , "Load Type"          , "USER_LOAD_TYPE"  , GH_ParamAccess.item   , RequireOptionEnum.Required      , null                    , "MVHL\\Rail_Type_Eurocode"                               , "Add_USER_Def=TRUE, STD=1");
            // The LoadModel1 inputs in the TRUE branch are all Optional with a null default. Each
            // one reuses a path from the FALSE branch, so both branches write to the same path
            // layout.
            data.AddParameter(MParameterInputType.Number, "AMP_V"                  , "factor for Tandem System" , "factor for Tandem System"   , "VEH_EUROCODE\\AMP_VALUES\\0"   , GH_ParamAccess.item , RequireOptionEnum.Optional , null , "" , @"Add_USER_Def=TRUE, USER_LOAD_TYPE_Add = LoadModel1" );
            data.AddParameter(MParameterInputType.Number, "AMP_V2"                 , "factor for UDL System"    , "factor for UDL System"      , "VEH_EUROCODE\\AMP_VALUES\\1"   , GH_ParamAccess.item , RequireOptionEnum.Optional , null , "" , @"Add_USER_Def=TRUE, USER_LOAD_TYPE_Add = LoadModel1" );

            data.AddParameter(MParameterInputType.Number, "TAV1"                   , "Tandem Adjustment Factor 1" , "Tandem Adjustment Factor 1"   , "VEH_EUROCODE\\TANDEM_ADJUST_VALUES\\0"   , GH_ParamAccess.item , RequireOptionEnum.Optional , null , "" , @"Add_USER_Def=TRUE, USER_LOAD_TYPE_Add = LoadModel1" );
            data.AddParameter(MParameterInputType.Number, "TAV2"                   , "Tandem Adjustment Factor 2" , "Tandem Adjustment Factor 2"   , "VEH_EUROCODE\\TANDEM_ADJUST_VALUES\\1"   , GH_ParamAccess.item , RequireOptionEnum.Optional , null , "" , @"Add_USER_Def=TRUE, USER_LOAD_TYPE_Add = LoadModel1" );
            data.AddParameter(MParameterInputType.Number, "TAV3"                   , "Tandem Adjustment Factor 3" , "Tandem Adjustment Factor 3"   , "VEH_EUROCODE\\TANDEM_ADJUST_VALUES\\2"   , GH_ParamAccess.item , RequireOptionEnum.Optional , null , "" , @"Add_USER_Def=TRUE, USER_LOAD_TYPE_Add = LoadModel1" );

            // The tandem axle loads use TANDEM_LOADS indexes 0 to 2. No parameter in the FALSE
            // branch has a matching path.
            data.AddParameter(MParameterInputType.Number, "TAL1"                   , "Tandem Axle Load 1" , "Tandem Axle Load 1"   , "VEH_EUROCODE\\TANDEM_LOADS\\0"   , GH_ParamAccess.item  , RequireOptionEnum.Optional , null , "" , @"Add_USER_Def=TRUE, USER_LOAD_TYPE_Add = LoadModel1" );
            data.AddParameter(MParameterInputType.Number, "TAL2"                   , "Tandem Axle Load 2" , "Tandem Axle Load 2"   , "VEH_EUROCODE\\TANDEM_LOADS\\1"   , GH_ParamAccess.item  , RequireOptionEnum.Optional , null , "" , @"Add_USER_Def=TRUE, USER_LOAD_TYPE_Add = LoadModel1" );
            data.AddParameter(MParameterInputType.Number, "TAL3"                   , "Tandem Axle Load 3" , "Tandem Axle Load 3"   , "VEH_EUROCODE\\TANDEM_LOADS\\2"   , GH_ParamAccess.item  , RequireOptionEnum.Optional , null , "" , @"Add_USER_Def=TRUE, USER_LOAD_TYPE_Add = LoadModel1" );

            // UDL adjustment factors 1 to 4 map onto UDL_ADJUST_VALUES indexes 0 to 3, the same
            // paths used by UDL0 to UDL3.
            data.AddParameter(MParameterInputType.Number, "UAF1"                   , "UDL Adjustment Factor 1" , "UDL Adjustment Factor 1"   , "VEH_EUROCODE\\UDL_ADJUST_VALUES\\0"    , GH_ParamAccess.item   , RequireOptionEnum.Optional , null , "" , @"Add_USER_Def=TRUE, USER_LOAD_TYPE_Add = LoadModel1" );
            data.AddParameter(MParameterInputType.Number, "UAF2"                   , "UDL Adjustment Factor 2" , "UDL Adjustment Factor 2"   , "VEH_EUROCODE\\UDL_ADJUST_VALUES\\1"    , GH_ParamAccess.item   , RequireOptionEnum.Optional , null , "" , @"Add_USER_Def=TRUE, USER_LOAD_TYPE_Add = LoadModel1" );
            data.AddParameter(MParameterInputType.Number, "UAF3"                   , "UDL Adjustment Factor 3" , "UDL Adjustment Factor 3"   , "VEH_EUROCODE\\UDL_ADJUST_VALUES\\2"    , GH_ParamAccess.item   , RequireOptionEnum.Optional , null , "" , @"Add_USER_Def=TRUE, USER_LOAD_TYPE_Add = LoadModel1" );
            data.AddParameter(MParameterInputType.Number, "UAF4"                   , "UDL Adjustment Factor Other"    , "UDL Adjustment Factor Other"   , "VEH_EUROCODE\\UDL_ADJUST_VALUES\\3"    , GH_ParamAccess.item   , RequireOptionEnum.Optional , null , "" , @"Add_USER_Def=TRUE, USER_LOAD_TYPE_Add = LoadModel1" );

            // The four uniformly distributed loads use UDL_LOADS indexes 0 to 3, matching the four
            // indexes of the adjustment factors above.
            data.AddParameter(MParameterInputType.Number, "UUDL1"                  , "UDL Uniformly Dist Loads 1" , "UDL Uniformly Dist Loads 1"   , "VEH_EUROCODE\\UDL_LOADS\\0"    , GH_ParamAccess.item   , RequireOptionEnum.Optional , null , "" , @"Add_USER_Def=TRUE, USER_LOAD_TYPE_Add = LoadModel1" );
            data.AddParameter(MParameterInputType.Number, "UUDL2"                  , "UDL Uniformly Dist Loads 2" , "UDL Uniformly Dist Loads 2"   , "VEH_EUROCODE\\UDL_LOADS\\1"    , GH_ParamAccess.item   , RequireOptionEnum.Optional , null , "" , @"Add_USER_Def=TRUE, USER_LOAD_TYPE_Add = LoadModel1" );
            data.AddParameter(MParameterInputType.Number, "UUDL3"                  , "UDL Uniformly Dist Loads 3" , "UDL Uniformly Dist Loads 3"   , "VEH_EUROCODE\\UDL_LOADS\\2"    , GH_ParamAccess.item   , RequireOptionEnum.Optional , null , "" , @"Add_USER_Def=TRUE, USER_LOAD_TYPE_Add = LoadModel1" );
            data.AddParameter(MParameterInputType.Number, "UUDL4"                  , "UDL Uniformly Dist Loads 4" , "UDL Uniformly Dist Loads 4"   , "VEH_EUROCODE\\UDL_LOADS\\3"    , GH_ParamAccess.item   , RequireOptionEnum.Optional , null , "" , @"Add_USER_Def=TRUE, USER_LOAD_TYPE_Add = LoadModel1" );

            // DSPACE and AMP_Add complete the LoadModel1 set. AMP_Add shares its VEH_EUROCODE\AMP
            // path with AMP2 from the FALSE branch.
            data.AddParameter(MParameterInputType.Number, "DSPACE"                  , "D"                                         , "D"       , "VEH_EUROCODE\\"    , GH_ParamAccess.item   , RequireOptionEnum.Optional , null , "" , @"Add_USER_Def=TRUE, USER_LOAD_TYPE_Add = LoadModel1" );
            data.AddParameter(MParameterInputType.Number, "AMP_Add"                , "Phi factor"                                , "Phi factor"     , "VEH_EUROCODE\\AMP"   , GH_ParamAccess.item , RequireOptionEnum.Optional , null , "" , @"Add_USER_Def=TRUE, USER_LOAD_TYPE_Add = LoadModel1" );

            //LoadModel2, 4 
            data.AddParameter(MParameterInputType.Number, "POINT_LOAD_2"           , "Truck Load - P#"       , "Truck Load - P#"       , ""                                    , GH_ParamAccess.list , RequireOptionEnum.Required     , null    , "" , @"Add_USER_Def=TRUE, USER_LOAD_TYPE_Add = LoadModel2,4" );
            data.AddParameter(MParameterInputType.Number, "POINT_DIST_2"           , "Truck Load - D#"       , "Truck Load - D#"       , ""                                    , GH_ParamAccess.list , RequireOptionEnum.Required     , null    , "" , "Add_USER_Def=TRUE, USER_LOAD_TYPE_Add = LoadModel2,4");


            #endregion

            #region Output
            // One Data item is the only output. It uses the same label as the component name.
            data.Output = new MParameter(MParameterInputType.Data, "VehiclesEUROCODE", "Vehicles - EUROCODE", "Vehicles - EUROCODE", "Vehicles - EUROCODE", GH_ParamAccess.item, RequireOptionEnum.Required, null);
            #endregion
        }
        /// <summary>
        /// Turns the list inputs into per-entry parameters. Example: loads [10, 20, 30] and
        /// distances [1.5, 2.0] produce LOAD_ITEMS_POINT_LOAD_0 to _2 and LOAD_ITEMS_POINT_DIST_0
        /// to _1. If both lists come back empty, data is left as the base class produced it.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            // The base class runs first, so the values read below come from whatever state it has
            // left in data.
            base.AddUserParameter(data);
            // --- START: 리스트 입력(0..m) 수동 파라미터 생성 ---
            // "POINT_LOAD_2"와 "POINT_DIST_2"는 리스트이므로 IList로 수신합니다.

            // POINT_LOAD_2 리스트 참조
            List<double> pointloadList = new List<double>();
            // GetValue returns an untyped object. It is tested as an IList first, then as a single
            // double, then as text, so every accepted shape becomes a List<double>.
            var rawLoad = data.GetValue("POINT_LOAD_2");
            if (rawLoad is IList loadList)
            {
                // GH 리스트(값 목록) 로직
                foreach (object o in loadList)
                {
                    // A list entry that is not a boxed double is converted through ToString and
                    // double.TryParse, which uses the current culture. Entries that fail to parse
                    // are dropped, so later entries move down: [10, "x", 20] gives [10, 20], and
                    // 20 ends up at index 1.
                    if (o is double d) pointloadList.Add(d);
                    else if (double.TryParse(o?.ToString(), out double dv)) pointloadList.Add(dv);
                }
            }
            else if (rawLoad is double dd)
            {
                // A single number is treated as a one-element list.
                pointloadList.Add(dd);
            }
            else if (double.TryParse(rawLoad?.ToString(), out double dd2))
            {
                // A null value gives a null string here, so TryParse fails and nothing is added.
                // An unparseable string is skipped the same way.
                pointloadList.Add(dd2);
            }

            // POINT_DIST_2 리스트 참조
            List<double> pointdistList = new List<double>();
            // Same conversion as for the loads, applied to POINT_DIST_2. The two lists are parsed
            // independently, so their lengths can differ.
            var rawDist = data.GetValue("POINT_DIST_2");
            if (rawDist is IList distList)
            {
                foreach (object o in distList)
                {
                    // As with the loads, entries that fail to parse are dropped, which shifts the
                    // remaining distances to lower indexes.
                    if (o is double d) pointdistList.Add(d);
                    else if (double.TryParse(o?.ToString(), out double dv)) pointdistList.Add(dv);
                }
            }
            else if (rawDist is double dd)
            {
                // A single distance value becomes a one-element list.
                pointdistList.Add(dd);
            }
            else if (double.TryParse(rawDist?.ToString(), out double dd2))
            {
                // A null or unparseable distance value leaves the list empty.
                pointdistList.Add(dd2);
            }

            // 값이 없으면 no-op
            if (pointloadList.Count == 0 && pointdistList.Count == 0)
            {
                // Returning here keeps POINT_LOAD_2, POINT_DIST_2 and Add_USER_Def in data. The
                // removals below happen only when at least one value was found.
                return;
            }

            // --- END: 리스트 입력 수동 파라미터 생성 ---

            // 초기화 시 만들었던 동적 파라미터 명시적으로 삭제
            data.RemoveParameter("POINT_LOAD_2");
            // The list parameters are removed before the per-index ones are added, so data never
            // holds a list input and its expanded items at the same time.
            data.RemoveParameter("POINT_DIST_2");
            // Add_USER_Def is also removed, but only on this path where point values exist.
            data.RemoveParameter("Add_USER_Def");  

            // --- 동적 수동 파라미터 생성 ---
            {
                // The loop runs to the longer list's length, and each list is guarded by its own
                // bound. With 3 loads and 2 distances, step i=2 adds a load but no distance.
                int maxCount = Math.Max(pointloadList.Count, pointdistList.Count);
                for (int i = 0; i < maxCount; i++)
                {
                    // Each load gets a key with suffix _{i} and the path
                    // LOAD_ITEMS\{i}\POINT_LOAD. Index i is shared by the load and distance of the
                    // same item.
                    if (i < pointloadList.Count)
                    {
                        // 각 아이템마다 MParameter를 생성하고 즉시 초기화합니다.
                        var itemParam = new MParameter(
                            MParameterInputType.Number,
                            $"LOAD_ITEMS_POINT_LOAD_{i}",
                            "",
                            "",
                            $"LOAD_ITEMS\\{i}\\POINT_LOAD",
                            GH_ParamAccess.item,
                            RequireOptionEnum.Required,
                            null)
                        {
                            Value = pointloadList[i]
                        };

                        // The value is assigned in the object initializer before AddParameter, so
                        // the parameter enters data already holding its number.
                        data.AddParameter(itemParam);
                    }

                    // Distances follow the same pattern under LOAD_ITEMS\{i}\POINT_DIST, so the
                    // load and distance of item i sit under the same index node.
                    if (i < pointdistList.Count)
                    {
                        var itemParam = new MParameter(
                            MParameterInputType.Number,
                            $"LOAD_ITEMS_POINT_DIST_{i}",
                            "",
                            "",
                            $"LOAD_ITEMS\\{i}\\POINT_DIST",
                            GH_ParamAccess.item,
                            RequireOptionEnum.Required,
                            null)
                        {
                            Value = pointdistList[i]
                        };

                        // Adds the distance parameter with its value already set. Keys differ by
                        // index, so one call never adds two parameters with the same key.
                        data.AddParameter(itemParam);
                    }
                }
            }
        }
    }
}
