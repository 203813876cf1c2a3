/*
 * Declares a Grasshopper component that records forced support displacements at one node as an
 * MData record keyed SDSP. Under ITEMS\0 it holds a serial number, load group and load case, then
 * six entries VALUES\0 to VALUES\5, each pairing an on/off flag with a displacement value. The
 * index order runs Dx, Dy, Dz, Rx, Ry, Rz. Only the parameter layout is defined here.
 */
using System;
using Grasshopper.Kernel;
using System.Drawing;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateSpecifiedDisplacementsofSupportComponent : MComponentBase3
    {
        /// <summary>
        /// Quarternary exposure puts the icon in the fourth section of its panel, and both exposure
        /// properties use it.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.quarternary;

        public override GH_Exposure ExposureGen => GH_Exposure.quarternary;

        /// <summary>
        /// Saved definitions refer to the component by this Guid, so it has to stay unchanged.
        /// </summary>
        public override Guid ComponentGuid => new Guid("53706563-6966-6965-6444-6973706C6163");

        public CreateSpecifiedDisplacementsofSupportComponent()
          : base("Specified Displacements of Support", "Specified Displacements of Support", "Specified Displacements of Support", "Norbevia", "Static Loads")
        {
        }

        protected override Bitmap Icon => Resources.ico24_load_structureloadsmasses_specifieddispl_;

        protected override void InitializeData(MData data)
        {
            data.Name = "Specified Displacements of Support";
            data.APIKEY = "SDSP";
            // KEY, the node number, has an empty path and so sits beside ITEMS rather than inside
            // the item.
            data.AddParameter(MParameterInputType.Int, "KEY", "Node ID", "Node ID", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            // ID defaults to 0 when no serial number is supplied.
            data.AddParameter(MParameterInputType.Int, "ID", "Serial Number", "Serial Number", "ITEMS\\0\\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Text, "GROUP_NAME", "Load Group Name", "Load Group Name", "ITEMS\\0\\",
              GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Text, "LCNAME", "Load Case Name", "Load Case Name", "ITEMS\\0\\",
              GH_ParamAccess.item, RequireOptionEnum.Required);
            // Every flag defaults to false, so an axis is switched off unless its Use input is
            // set. Each flag shares its VALUES index with the displacement of the same axis.
            data.AddParameter(MParameterInputType.Bool, "OPT_FLAG0", "Use Dx", "Use Dx", "ITEMS\\0\\VALUES\\0\\OPT_FLAG", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            data.AddParameter(MParameterInputType.Bool, "OPT_FLAG1", "Use Dy", "Use Dy", "ITEMS\\0\\VALUES\\1\\OPT_FLAG", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            data.AddParameter(MParameterInputType.Bool, "OPT_FLAG2", "Use Dz", "Use Dz", "ITEMS\\0\\VALUES\\2\\OPT_FLAG", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            data.AddParameter(MParameterInputType.Bool, "OPT_FLAG3", "Use Rx", "Use Rx", "ITEMS\\0\\VALUES\\3\\OPT_FLAG", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            data.AddParameter(MParameterInputType.Bool, "OPT_FLAG4", "Use Ry", "Use Ry", "ITEMS\\0\\VALUES\\4\\OPT_FLAG", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            data.AddParameter(MParameterInputType.Bool, "OPT_FLAG5", "Use Rz", "Use Rz", "ITEMS\\0\\VALUES\\5\\OPT_FLAG", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            // Displacements default to 0, and the index in each key matches its flag; e.g. Use Rx
            // true with Displacement Rx 0.01 fills VALUES\3 with both.
            data.AddParameter(MParameterInputType.Number, "DISPLACEMENT0", "Displacement Dx", "Displacement Dx", "ITEMS\\0\\VALUES\\0\\DISPLACEMENT", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "DISPLACEMENT1", "Displacement Dy", "Displacement Dy", "ITEMS\\0\\VALUES\\1\\DISPLACEMENT", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "DISPLACEMENT2", "Displacement Dz", "Displacement Dz", "ITEMS\\0\\VALUES\\2\\DISPLACEMENT", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "DISPLACEMENT3", "Displacement Rx", "Displacement Rx", "ITEMS\\0\\VALUES\\3\\DISPLACEMENT", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "DISPLACEMENT4", "Displacement Ry", "Displacement Ry", "ITEMS\\0\\VALUES\\4\\DISPLACEMENT", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "DISPLACEMENT5", "Displacement Rz", "Displacement Rz", "ITEMS\\0\\VALUES\\5\\DISPLACEMENT", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            // The record is produced as a single Data output with item access.
            data.Output = new MParameter(MParameterInputType.Data, "SpecifiedDisplacementsofSupport", "Specified Displacements of Support", "Specified Displacements of Support", "Specified Displacements of Support", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
