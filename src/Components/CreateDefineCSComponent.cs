/*
 * Declares the Grasshopper component that collects the settings of one construction stage and
 * emits them as a single Data item named DefineCS. All of the request handling comes from
 * MComponentBase3. This class supplies only its identity, its icon and the parameter table built
 * in InitializeData, where the order of the AddParameter calls sets the order of the inputs.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using System;
using GrasshopperNorbeviaLink.LocalDB;
using Newtonsoft.Json.Linq;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// The class does not override AddUserParameter, so every value it sends comes from the inputs
    /// declared in InitializeData.
    /// </summary>
    public class CreateDefineCSComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.primary;

        public override GH_Exposure ExposureGen => GH_Exposure.primary;

        /// <summary>
        /// The GUID identifies the component inside saved Grasshopper definitions, so changing it
        /// makes existing files lose this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("44656669-6E65-4353-0000-000000000000");

        public CreateDefineCSComponent() : base("Define C.S", "Define C.S", "Define C.S", "Norbevia", "Construction Stage") { }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.ico24_load_loadtables_csload; }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "Define C.S";
            data.APIKEY = "STAG";
            // KEY is optional while NAME and DURATION are required, so a stage can be described
            // without an explicit ID.
            data.AddParameter(MParameterInputType.Int, "KEY", "CS Stage ID", "CS Stage ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Text, "NAME", "CS Stage name", "CS Stage name", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number, "DURATION", "CS Stage duration", "CS Stage duration", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            // The two save-result flags default to false, whereas bLOAD_STEP and INCRE_STEP are
            // optional and have no default value.
            data.AddParameter(MParameterInputType.Bool, "bSV_RSLT", "Save Result - Stage", "Save Result - Stage", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            data.AddParameter(MParameterInputType.Bool, "bSV_STEP", "Save Result - Additional Steps", "Save Result - Additional Steps", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            data.AddParameter(MParameterInputType.Bool, "bLOAD_STEP", "Load incremental steps for material nonlinear analysis", "Load incremental steps for material nonlinear analysis", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Int, "INCRE_STEP", "Load incremental steps", "Load incremental steps", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Number, "ADD_STEP", "Additional Step", "Additional Step", "", GH_ParamAccess.list, RequireOptionEnum.Optional);
            // The activation and deactivation groups are list inputs, so one stage can switch
            // several structure, boundary and load groups at once.
            data.AddParameter(MParameterInputType.Data, "ACT_ELEM", "Activation Structure Group", "Activation Structure Group", "", GH_ParamAccess.list, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Data, "DACT_ELEM", "Deactivation Structure Group", "Deactivation Structure Group", "", GH_ParamAccess.list, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Data, "ACT_BNGR", "Activation Boundary Group", "Activation Boundary Group", "", GH_ParamAccess.list, RequireOptionEnum.Optional);
            // Unlike its neighbours, DACT_BNGR is typed as Text rather than Data, so it takes
            // boundary group names as plain strings.
            data.AddParameter(MParameterInputType.Text, "DACT_BNGR", "Deactivated Boundary Group Name", "Deactivated Boundary Group Name", "", GH_ParamAccess.list, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Data, "ACT_LOAD", "Activation Load Group", "Activation Load Group", "", GH_ParamAccess.list, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Data, "DACT_LOAD", "Deactivation Load Group", "Deactivation Load Group", "", GH_ParamAccess.list, RequireOptionEnum.Optional);
            // The single item output carries the assembled stage definition to downstream
            // components.
            data.Output = new MParameter(MParameterInputType.Data, "DefineCS", "Define C.S", "Define C.S", "Define C.S", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
