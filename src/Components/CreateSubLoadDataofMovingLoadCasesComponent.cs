/*
 * Declares two components that gather one vehicle's sub-load settings into a Data output. The
 * first identifies the vehicle by type text and name, and adds loaded-lane limits and a list of
 * lane names. The second is the EUROCODE form, which uses a numeric load type and its own key
 * names. Neither sets an APIKEY, and both Data outputs have the type taken by the list input
 * SUB_LOAD_DATAS on the PENNDOT moving load cases component.
 */
using System;
using System.Drawing;

using Grasshopper.Kernel;

using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateSubLoadDataofMovingLoadCasesComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil { get { return GH_Exposure.quarternary ; } }
        public override GH_Exposure ExposureGen { get { return GH_Exposure.quarternary ; } }

        public override Guid ComponentGuid => new Guid("5375624C-6F61-6444-6174-616F664D6F76") ;
        public CreateSubLoadDataofMovingLoadCasesComponent() : base("Sub Load Data of Moving Load Cases", "Sub Load Data of Moving Load Cases", "Sub Load Data of Moving Load Cases", "Norbevia", "Moving Load") { }
        protected override Bitmap Icon => Resources.ico24_load_movingloadanalysisdata_movingloadcases ;
        protected override void InitializeData(MData data)
        {
            data.Name = "Sub Load Data of Moving Load Cases" ;

            // VEHICLE_TYPE is the only input here with a default, "VL".
            data.AddParameter(MParameterInputType.Text, "VEHICLE_TYPE", "Vehicle Type", "Vehicle Type", "", GH_ParamAccess.item, RequireOptionEnum.Optional, "VL") ;
            data.AddParameter(MParameterInputType.Text, "VEHICLE_NAME", "Vehicle Name", "Vehicle Name") ;
            // Unlike the optimize-item component, SCALE_FACTOR here takes no default value and is
            // registered in the short form, like VEHICLE_NAME.
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTOR", "Vehicle Scale Factor", "Vehicle Scale Factor") ;
            // MIN_LOADED_LANE and MAX_LOADED_LANE are separate Int inputs, and neither has a
            // default.
            data.AddParameter(MParameterInputType.Int, "MIN_LOADED_LANE", "Min Loaded Lanes", "Min Loaded Lanes") ;
            data.AddParameter(MParameterInputType.Int, "MAX_LOADED_LANE", "Max Loaded Lanes", "Max Loaded Lanes") ;
            // LANE_NAMES passes GH_ParamAccess.list explicitly, so Grasshopper supplies all the
            // lane names together.
            data.AddParameter(MParameterInputType.Text, "LANE_NAMES", "Lane Names", "Lane Names", "", GH_ParamAccess.list) ;

            data.Output = new MParameter(MParameterInputType.Data, "SubLoadDataofMovingLoadCases", "Sub Load Data of Moving Load Cases", "Sub Load Data of Moving Load Cases", "Sub Load Data of Moving Load Cases") ;
        }
    }
    /// <summary>
    /// Has the same shape as the class above, but uses a TYPE Int defaulting to 2 in place of
    /// VEHICLE_TYPE text, and the keys MIN_LOAD_LANE_TYPE, MAX_LOAD_LANE_TYPE and SLN_LIST.
    /// </summary>
    public class CreateSubLoadDataofMovingLoadCasesEUROCODEComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil { get { return GH_Exposure.quarternary ; } }
        public override GH_Exposure ExposureGen { get { return GH_Exposure.quarternary ; } }

        /// <summary>
        /// This GUID differs from the one in the class above only in its final digit, and the two
        /// must stay distinct.
        /// </summary>
        public override Guid ComponentGuid => new Guid("5375624C-6F61-6444-6174-616F664D6F77") ;
        public CreateSubLoadDataofMovingLoadCasesEUROCODEComponent() : base("Sub Load Data of Moving Load Cases EUROCODE", "Sub Load Data of Moving Load Cases EUROCODE", "Sub Load Data of Moving Load Cases EUROCODE", "Norbevia", "Moving Load") { }
        protected override Bitmap Icon => Resources.ico24_load_movingloadanalysisdata_movingloadcases ;
        protected override void InitializeData(MData data)
        {
            data.Name = "Sub Load Data of Moving Load Cases EUROCODE" ;

            data.AddParameter(MParameterInputType.Int, "TYPE", "Vehicle Load Type", "Vehicle Load Type", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 2) ;
            data.AddParameter(MParameterInputType.Text, "NAME", "Vehicle Load Name", "Vehicle Load Name");
            data.AddParameter(MParameterInputType.Number, "SCALE_FACTOR", "Scale Factor", "Scale Factor") ;
            data.AddParameter(MParameterInputType.Int, "MIN_LOAD_LANE_TYPE", "Minimum Loaded Lanes", "Minimum Loaded Lanes") ;
            data.AddParameter(MParameterInputType.Int, "MAX_LOAD_LANE_TYPE", "Maximum Loaded Lanes", "Maximum Loaded Lanes") ;
            // SLN_LIST is the list counterpart of LANE_NAMES and also takes list access.
            data.AddParameter(MParameterInputType.Text, "SLN_LIST", "Selected Lane Name List", "Selected Lane Name List", "", GH_ParamAccess.list) ;

            data.Output = new MParameter(MParameterInputType.Data, "SubLoadDataofMovingLoadCasesEUROCODE", "Sub Load Data of Moving Load Cases EUROCODE", "Sub Load Data of Moving Load Cases EUROCODE", "Sub Load Data of Moving Load Cases EUROCODE") ;
        }
    }
}
