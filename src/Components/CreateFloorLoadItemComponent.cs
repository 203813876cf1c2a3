/*
 * Declares a Grasshopper component that takes three required single-item inputs and returns them
 * as one data output: a load case name, a floor load number and a sub beam weight flag.
 * InitializeData only fills in the MData it is given. Unlike the other components here, it sets no
 * APIKEY.
 */
using System;
using Grasshopper.Kernel;

namespace GrasshopperNorbeviaLink.Components
{
    /// <summary>
    /// Represents a component for creating a floor load item.
    /// </summary>
    /// <seealso cref="GrasshopperNorbeviaLink.Base.MComponentBase3" />
    public class CreateFloorLoadItemComponent : GrasshopperNorbeviaLink.Base.MComponentBase3
    {
        /// <summary>
        /// Grasshopper uses GH_Exposure to choose the ribbon panel section. Both overrides return
        /// senary, so the component sits in the same section under either property.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure ExposureCivil
        {
            get { return Grasshopper.Kernel.GH_Exposure.senary; }
        }
        public override Grasshopper.Kernel.GH_Exposure ExposureGen
        {
            get { return Grasshopper.Kernel.GH_Exposure.senary; }
        }

        /// <summary>
        /// Grasshopper identifies component types by this GUID. Changing it stops saved definitions
        /// from finding this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("466C6F6F-724C-6F61-6449-74656D000000");

        public CreateFloorLoadItemComponent() : base("Floor Load Item", "Floor Load Item", "Floor Load Item", "Norbevia", "Static Loads") { }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_load_loadtables_floorloadtype;

        protected override void InitializeData(MData data)
        {
            data.Name = "Floor Load Item";

            // All three parameters have an empty path string and are Required with no default, so
            // each must be wired.
            data.AddParameter(MParameterInputType.Text, "LCNAME", "Load Case Name", "Load Case Name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);
            data.AddParameter(MParameterInputType.Number, "FLOOR_LOAD", "Floor Load", "Floor Load", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);
            data.AddParameter(MParameterInputType.Bool, "OPT_SUB_BEAM_WEIGHT", "Sub Beam Weight", "Sub Beam Weight", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);

            // The single output is of type Data with item access, so one solve gives one floor
            // load item.
            data.Output = new MParameter(MParameterInputType.Data, "FloorLoadItem", "Floor Load Item", "Floor Load Item", "Floor Load Item", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
