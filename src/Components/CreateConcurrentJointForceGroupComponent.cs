/*
 * Declares the Concurrent Joint Force Group component. Its InitializeData fills an MData record
 * under API key CJFG from one required list input of node-group names and assigns a single Data
 * output.
 */
using System;
using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateConcurrentJointForceGroupComponent : MComponentBase3
    {
        public override Grasshopper.Kernel.GH_Exposure ExposureCivil => Grasshopper.Kernel.GH_Exposure.quinary;
        /// <summary>
        /// Hidden under ExposureGen and listed in the quinary section only through ExposureCivil.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure ExposureGen => Grasshopper.Kernel.GH_Exposure.hidden;

        public override Guid ComponentGuid => new Guid("A13E43E1-78C6-4238-A91F-79D05FCAF9A1");

        public CreateConcurrentJointForceGroupComponent()
            : base("Concurrent Joint Force Group", "Concurrent Joint Force Group", "Concurrent Joint Force Group", "Norbevia", "Moving Load")
        { }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_load_settlementanalysisdata_concurrentjointforcegroup_2;

        protected override void InitializeData(MData data)
        {
            data.Name = "Concurrent Joint Force Group";
            data.APIKEY = "CJFG";
            // List access lets the one GROUPS input carry several node-group names, and its empty
            // path keeps it at the top level of the record.
            data.AddParameter(MParameterInputType.Text, "GROUPS", "Select Node Group", "Select Node Group", "", Grasshopper.Kernel.GH_ParamAccess.list, RequireOptionEnum.Required);
            data.Output = new MParameter(MParameterInputType.Data, "ConcurrentJointForceGroup", "Concurrent Joint Force Group", "Concurrent Joint Force Group", "Concurrent Joint Force Group", Grasshopper.Kernel.GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
