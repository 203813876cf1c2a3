/*
 * Declares a Grasshopper component that computes nothing and only describes an effective-width
 * scale-factor entry. It takes an element number, an optional serial number and group name, and
 * three required scale factors. A Bool ties three optional J-end factors to its TRUE value. Every
 * input after KEY shares the path "ITEMS\\0\\", and the single output is a Data item.
 */
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using Grasshopper.Kernel;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateEffectiveWidthScaleFactorComponent : MComponentBase3
    {
        public override Grasshopper.Kernel.GH_Exposure ExposureCivil => Grasshopper.Kernel.GH_Exposure.quinary;
        /// <summary>
        /// hidden is Grasshopper's value for keeping a component off the toolbar. Here it is paired
        /// with quinary, the fifth group, in ExposureCivil, so this is the only one of the three
        /// components shown whose two exposure properties disagree.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure ExposureGen => Grasshopper.Kernel.GH_Exposure.hidden;
        /// <summary>
        /// Fixed literal; Grasshopper stores it with saved definitions, so it must stay unchanged.
        /// </summary>
        public override Guid ComponentGuid => new Guid("45666665-6374-6976-6557-696474685363");

        /// <summary>
        /// Initializes a new instance of the CreateEffectiveWidthScaleFactorComponent class.
        /// </summary>
        public CreateEffectiveWidthScaleFactorComponent()
          : base("Effective Width Scale Factor", "Effective Width Scale Factor", "Effective Width Scale Factor", "Norbevia", "Properties")
        {
        }

        protected override Bitmap Icon => Resources.ico24_boundary_etc_effectivewidth;

        protected override void InitializeData(MData data)
        {
            data.Name = "Effective Width Scale Factor";
            data.APIKEY = "EWSF";
            data.AddParameter(MParameterInputType.Int, "KEY", "Element No.", "Element No.", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // The shared path "ITEMS\\0\\" ends with a separator rather than a field name, unlike
            // the per-code paths in the tendon-loss component. ID passes 0 in the slot after the
            // requirement option, and GROUP_NAME passes null.
            data.AddParameter(MParameterInputType.Int, "ID", "Serial Number", "Serial Number", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "", null);
            data.AddParameter(MParameterInputType.Text, "GROUP_NAME", "Boundary Group Name", "Boundary Group Name", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);
            // Each scale factor passes 1 in the slot after the requirement option, where most
            // entries in the other components pass null; a factor of 1 leaves the scaled quantity
            // as it is.
            data.AddParameter(MParameterInputType.Number, "LYSCALE", "ly Scale Factor for Sbz", "ly Scale Factor for Sbz", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, 1, "", "", null);
            data.AddParameter(MParameterInputType.Number, "ZTSCALE", "z_top Scale Factor", "z_top Scale Factor", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, 1, "", "", null);
            data.AddParameter(MParameterInputType.Number, "ZBSCALE", "z_bot Scale Factor", "z_bot Scale Factor", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, 1, "", "", null);
            // bJ passes false in that slot. The three _J factors below are optional and
            // conditioned on bJ=TRUE, so they are tied to this flag rather than required outright.
            data.AddParameter(MParameterInputType.Bool, "bJ", "J-End Option", "J-End Option", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Required, false, "", "", null);
            data.AddParameter(MParameterInputType.Number, "LYSCALE_J", "ly Scale Factor for Sbz", "ly Scale Factor for Sbz", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 1, "", "bJ=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "ZTSCALE_J", "z_top Scale Factor", "z_top Scale Factor", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 1, "", "bJ=TRUE", null);
            data.AddParameter(MParameterInputType.Number, "ZBSCALE_J", "z_bot Scale Factor", "z_bot Scale Factor", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 1, "", "bJ=TRUE", null);
            data.Output = new MParameter(MParameterInputType.Data, "EffectiveWidthScaleFactor", "Effective Width Scale Factor", "Effective Width Scale Factor", "Effective Width Scale Factor", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null);
        }
    }
}
