/*
 * Registers the inputs of a concrete material record under the API key "MATL". The inputs are an
 * optional integer KEY, a TYPE fixed to "CONC", a required NAME, four entries under the path
 * "PARAM\\0\\" and an optional OPTION Data input. P_TYPE, STANDARD, CODE and DB share that one
 * prefix ending in 0. STANDARD and DB also carry lookup strings under Material.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Newtonsoft.Json;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateConcreateMaterialComponent : MComponentBase3
    {
        /// <summary>
        /// Both exposure overrides return primary, the first tier in Grasshopper's GH_Exposure
        /// ordering.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.primary;
        public override GH_Exposure ExposureGen => GH_Exposure.primary;

        public override Guid ComponentGuid => new Guid("436F6E63-7265-6174-654D-617465726961");

        public CreateConcreateMaterialComponent()
            : base("Concrete Material", "Concrete Material", "Concrete Material", "Norbevia", "Properties")
        {
        }

        protected override Bitmap Icon => Resources.ico24_properties_material_materialproperties;

        protected override void InitializeData(MData data)
        {
            data.Name = "Concrete Material";

            // The compressive-strength component uses "TDME" here instead.
            data.APIKEY = "MATL";
            
            data.AddParameter(
                MParameterInputType.Int,
                "KEY",
                "Material ID",
                "Material ID",
                "",
                GH_ParamAccess.item,
                RequireOptionEnum.Optional,
                null,
                "",
                "",
                null
            );

            // TYPE is Fixed at "CONC", just as the compressive-strength component fixes its TYPE
            // at "CODE".
            data.AddParameter(
                MParameterInputType.Text,
                "TYPE",
                "Type of Design",
                "Type of Design",
                "",
                GH_ParamAccess.item,
                RequireOptionEnum.Fixed,
                "CONC",
                "",
                "",
                null
            );

            data.AddParameter(MParameterInputType.Text, "NAME", "Name", "Name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            
            
            // P_TYPE is Fixed at the integer 1 and is the only non-text entry under "PARAM\\0\\".
            data.AddParameter(
                MParameterInputType.Int,
                "P_TYPE",
                "Type of Material",
                "Type of Material",
                "PARAM\\0\\",
                GH_ParamAccess.item,
                RequireOptionEnum.Fixed,
                1,
                "",
                "",
                null
            );

            // STANDARD is the only required entry in the PARAM group and carries the lookup string
            // "Material\\CONC_DB". DB uses a different one, "Material\\ConcreteMaterialDB", and
            // CODE has none.
            data.AddParameter(
                MParameterInputType.Text,
                "STANDARD",
                "Standard name",
                "Standard name",
                "PARAM\\0\\",
                GH_ParamAccess.item,
                RequireOptionEnum.Required,
                null,
                "Material\\CONC_DB",
                "",
                null
            );
            
            data.AddParameter(
                MParameterInputType.Text,
                "CODE",
                "Code name",
                "Code name",
                "PARAM\\0\\",
                GH_ParamAccess.item,
                RequireOptionEnum.Optional,
                null,
                "",
                "",
                null
            );
            
            data.AddParameter(
                MParameterInputType.Text,
                "DB",
                "DB name",
                "DB name",
                "PARAM\\0\\",
                GH_ParamAccess.item,
                RequireOptionEnum.Optional,
                null,
                "Material\\ConcreteMaterialDB",
                "",
                null
            );
            
            // OPTION has an empty path, so unlike the four entries above it is not placed under
            // PARAM.
            data.AddParameter(
                MParameterInputType.Data,
                "OPTION",
                "Additional Option",
                "Additional Option",
                "",
                GH_ParamAccess.item,
                RequireOptionEnum.Optional,
                null,
                "",
                "",
                null
            );

            // The output is a single Data item named ConcreteMaterial, with item access and a
            // Required option like every output in this set.
            data.Output = new MParameter(
                        MParameterInputType.Data,
                        "ConcreteMaterial",
                        "Concrete Material",
                        "Concrete Material",
                        "Concreate Material",
                        GH_ParamAccess.item,
                        RequireOptionEnum.Required,
                        null,
                        null,
                        null,
                        null
                    );
        }
    }
}
