/*
 * Declares two Grasshopper components in the Static Loads category, both secondary under both
 * exposure properties and sharing one icon. The first sets no APIKEY and turns a load combination
 * type and name into a Data value. The second, keyed OPE/USLC, takes an optional prefix, a
 * required position, a list of Data values through LCOM_LIST and seventeen boolean switches, and
 * emits one Data value. The list input has the same Data type as the first component's output.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateCombinationsofUsingLoadCombinationsComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.secondary;

        public override GH_Exposure ExposureGen => GH_Exposure.secondary;

        /// <summary>
        /// Grasshopper uses ComponentGuid to locate the component in saved definitions, so both
        /// fixed Guids in this file must not change or collide with any other.
        /// </summary>
        public override Guid ComponentGuid => new Guid("436F6D62-696E-6174-696F-6E736F665573");

        public CreateCombinationsofUsingLoadCombinationsComponent() : base("Combinations of Using Load Combinations", "Combinations of Using Load Combinations", "Combinations of Using Load Combinations", "Norbevia", "Static Loads") { }

        protected override Bitmap Icon => Resources.ico24_load_createloadcases_usingloadcombinations;

        /// <summary>
        /// Adds only two inputs, both Required text with no default.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "Combinations of Using Load Combinations";

            // USLC\\TYPE fills the same argument slot that the component below fills with
            // USLC\\POSITION and the material component fills with MATL\\TYPE.
            data.AddParameter(MParameterInputType.Text, "TYPE", "Load Combination Type", "Load Combination Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "USLC\\TYPE", "", null);
            data.AddParameter(MParameterInputType.Text, "NAME", "Load Combination Name", "Load Combination Name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);

            data.Output = new MParameter(MParameterInputType.Data, "CombinationsofUsingLoadCombinations", "Combinations of Using Load Combinations", "Combinations of Using Load Combinations", "Combinations of Using Load Combinations", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null);
        }
    }
    public class CreateUsingLoadCombinationsComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.secondary;

        public override GH_Exposure ExposureGen => GH_Exposure.secondary;

        public override Guid ComponentGuid => new Guid("5573696E-674C-6F61-6443-6F6D62696E61");

        public CreateUsingLoadCombinationsComponent() : base("Using Load Combinations", "Using Load Combinations", "Using Load Combinations", "Norbevia", "Static Loads") { }

        protected override Bitmap Icon => Resources.ico24_load_createloadcases_usingloadcombinations;

        /// <summary>
        /// Adds three leading inputs, then the boolean switches, then the output, in that sequence.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "Using Load Combinations";
            // The key OPE/USLC contains a slash, unlike the single-word keys SPAN and MATL.
            data.APIKEY = "OPE/USLC";

            // PREFIX is the only optional one of the three leading inputs; POSITION and LCOM_LIST
            // are Required.
            data.AddParameter(MParameterInputType.Text, "PREFIX", "Load Case & Design Combination Name", "Load Case & Design Combination Name", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);
            data.AddParameter(MParameterInputType.Text, "POSITION", "Desing Combination Generate Position", "Desing Combination Generate Position", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "USLC\\POSITION", "", null);
            // With list access, all Data values wired to LCOM_LIST arrive together as one list.
            // Its Data type matches the output of the component above.
            data.AddParameter(MParameterInputType.Data, "LCOM_LIST", "Combinations", "Combinations", "", GH_ParamAccess.list, RequireOptionEnum.Required, null, "", "", null);

            // Each of the seventeen switches below is Optional with default true and has an empty
            // condition string. Each also uses the path prefix LOADS\\, where the three leading
            // inputs use an empty string.
            data.AddParameter(MParameterInputType.Bool, "SELF_WEIGHT", "Self Weight", "Self Weight", "LOADS\\", GH_ParamAccess.item, RequireOptionEnum.Optional, true, "", "", null);
            data.AddParameter(MParameterInputType.Bool, "NODAL_BODY_FROCE", "Nodal Body Force", "Nodal Body Force", "LOADS\\", GH_ParamAccess.item, RequireOptionEnum.Optional, true, "", "", null);
            data.AddParameter(MParameterInputType.Bool, "NODAL_LOAD", "Nodal Load", "Nodal Load", "LOADS\\", GH_ParamAccess.item, RequireOptionEnum.Optional, true, "", "", null);
            data.AddParameter(MParameterInputType.Bool, "SPECIFIED_DISPLACEMENT", "Specified Displacement", "Specified Displacement", "LOADS\\", GH_ParamAccess.item, RequireOptionEnum.Optional, true, "", "", null);
            data.AddParameter(MParameterInputType.Bool, "BEAM_LOAD", "Beam Load", "Beam Load", "LOADS\\", GH_ParamAccess.item, RequireOptionEnum.Optional, true, "", "", null);
            data.AddParameter(MParameterInputType.Bool, "FLOOR_LOAD", "Floor Load", "Floor Load", "LOADS\\", GH_ParamAccess.item, RequireOptionEnum.Optional, true, "", "", null);
            data.AddParameter(MParameterInputType.Bool, "FINISHING_MATERIAL_LOAD", "Finishing Material Load", "Finishing Material Load", "LOADS\\", GH_ParamAccess.item, RequireOptionEnum.Optional, true, "", "", null);
            data.AddParameter(MParameterInputType.Bool, "PRESSURE_LOAD", "Pressure Load", "Pressure Load", "LOADS\\", GH_ParamAccess.item, RequireOptionEnum.Optional, true, "", "", null);
            data.AddParameter(MParameterInputType.Bool, "PLANE_LOAD", "Plane Load", "Plane Load", "LOADS\\", GH_ParamAccess.item, RequireOptionEnum.Optional, true, "", "", null);
            // The temperature switches start here and run through BEAM_SECTION_TEMPERATURE, five
            // in all, before the three prestress and pretension switches.
            data.AddParameter(MParameterInputType.Bool, "SYSTEM_TEMPERATURE", "System Temperature", "System Temperature", "LOADS\\", GH_ParamAccess.item, RequireOptionEnum.Optional, true, "", "", null);
            data.AddParameter(MParameterInputType.Bool, "NODAL_TEMPERATURE", "Nodal Temperature", "Nodal Temperature", "LOADS\\", GH_ParamAccess.item, RequireOptionEnum.Optional, true, "", "", null);
            data.AddParameter(MParameterInputType.Bool, "ELEMENT_TEMPERATURE", "Element Temperature", "Element Temperature", "LOADS\\", GH_ParamAccess.item, RequireOptionEnum.Optional, true, "", "", null);
            data.AddParameter(MParameterInputType.Bool, "TEMPERATURE_GRADIENT", "Temperature Gradient", "Temperature Gradient", "LOADS\\", GH_ParamAccess.item, RequireOptionEnum.Optional, true, "", "", null);
            data.AddParameter(MParameterInputType.Bool, "BEAM_SECTION_TEMPERATURE", "Beam Section Temperature", "Beam Section Temperature", "LOADS\\", GH_ParamAccess.item, RequireOptionEnum.Optional, true, "", "", null);
            data.AddParameter(MParameterInputType.Bool, "PRESTRESS_LOAD", "Prestress Load", "Prestress Load", "LOADS\\", GH_ParamAccess.item, RequireOptionEnum.Optional, true, "", "", null);
            data.AddParameter(MParameterInputType.Bool, "PRETENSION_LOAD", "Pretension Load", "Pretension Load", "LOADS\\", GH_ParamAccess.item, RequireOptionEnum.Optional, true, "", "", null);
            data.AddParameter(MParameterInputType.Bool, "TENDON_PRESTRESS_LOAD", "Tendon Prestress Load", "Tendon Prestress Load", "LOADS\\", GH_ParamAccess.item, RequireOptionEnum.Optional, true, "", "", null);

            // The output uses item access and yields one Data value, even though LCOM_LIST takes a
            // whole list.
            data.Output = new MParameter(MParameterInputType.Data, "UsingLoadCombinations", "Using Load Combinations", "Using Load Combinations", "Using Load Combinations", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null);
        }
    }
}
