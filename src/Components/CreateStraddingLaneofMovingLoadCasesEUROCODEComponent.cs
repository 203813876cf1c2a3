/*
 * Declares a component that takes two straddling lane names as text and wraps them into one Data
 * output. It has no defaults, no APIKEY and no AddUserParameter check.
 */
using System;
using System.Drawing;

using Grasshopper.Kernel;

using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateStraddingLaneofMovingLoadCasesEUROCODEComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil { get { return GH_Exposure.quarternary; } }
        public override GH_Exposure ExposureGen { get { return GH_Exposure.quarternary; } }

        /// <summary>
        /// This GUID ties saved Grasshopper definitions to the component, so it has to stay fixed.
        /// </summary>
        public override Guid ComponentGuid => new Guid("53747261-6464-696E-674C-616E656F664D");
        public CreateStraddingLaneofMovingLoadCasesEUROCODEComponent() : base("Stradding Lane of Moving Load Cases EUROCODE", "Stradding Lane of Moving Load Cases EUROCODE", "Stradding Lane of Moving Load Cases EUROCODE", "Norbevia", "Moving Load") { }
        protected override Bitmap Icon => Resources.ico24_load_movingloadanalysisdata_movingloadcases;
        protected override void InitializeData(MData data)
        {
            data.Name = "Stradding Lane of Moving Load Cases EUROCODE";

            // NAME1 and NAME2 use the shortest AddParameter form, passing only the type and three
            // strings, like the other inputs that have no default.
            data.AddParameter(MParameterInputType.Text, "NAME1", "Straddling Lane Name1", "Straddling Lane Name1");
            data.AddParameter(MParameterInputType.Text, "NAME2", "Straddling Lane Name2", "Straddling Lane Name2");

            data.Output = new MParameter(MParameterInputType.Data, "StraddingLaneofMovingLoadCasesEUROCODE", "Stradding Lane of Moving Load Cases EUROCODE", "Stradding Lane of Moving Load Cases EUROCODE", "Stradding Lane of Moving Load Cases EUROCODE");
        }
    }
}
