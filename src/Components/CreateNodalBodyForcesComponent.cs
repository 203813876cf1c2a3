/*
 * Defines a component that describes a result-table request for nodal body forces under APIKEY
 * TABLE. Its inputs are an optional table name, a fixed table type and an optional save path, and
 * its output is one Data item.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateNodalBodyForcesComponent : MComponentBase3
    {
        /// <summary>
        /// Both exposures are hidden, so the component does not show on either toolbar.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.hidden;

        public override GH_Exposure ExposureGen => GH_Exposure.hidden;

        /// <summary>
        /// Saved documents find the component by this GUID, so it must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("1C65F825-EC17-4A71-94EB-8DE15544E237");

        public CreateNodalBodyForcesComponent() : base("Nodal Body Forces",
                                                 "Nodal Body Forces",
                                                 "Nodal Body Forces",
                                                 "Norbevia", "RESULTS")
        {

        }

        protected override Bitmap Icon
        {
            get { return Resources.ico24_properties_section_sectionproperties; }
        }

        protected override void InitializeData(MData data)
        {

            data.Name = "Nodal Body Forces";


            data.APIKEY = "TABLE";

            // The table name and the export path are optional and have no default.
            data.AddParameter(MParameterInputType.Text, "TABLE_NAME", "Table Name", "Table Name", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);
            // This input is marked Fixed with the default NODALBODYFORCE. It is the one input that
            // names the table kind.
            data.AddParameter(MParameterInputType.Text, "TABLE_TYPE", "Result Table Type", "Result Table Type", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "NODALBODYFORCE", "", "", null);
            data.AddParameter(MParameterInputType.Text, "EXPORT_PATH", "Result Table Save Path", "Result Table Save Path", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);

            data.Output = new MParameter(MParameterInputType.Data, "NodalBodyForces",
                                                                   "Nodal Body Forces",
                                                                   "Nodal Body Forces",
                                                                   "Nodal Body Forces",
                                                                   GH_ParamAccess.item,
                                                                   RequireOptionEnum.Required);
        }




    }
}
