/*
 * Defines a Grasshopper component in the Boundary group that builds data named "Diaphragm
 * Disconnect" under API key DRLS, with one required integer KEY input labeled ID and one data
 * output.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using System;

namespace GrasshopperNorbeviaLink.Components.APIComponents.Structure
{
    public class CreateDiaphragmDisconnectComponent : MComponentBase3
    {
        #region Override Property
        /// <summary>
        /// Hidden exposure keeps the component off the toolbar in the civil setting, while the
        /// general setting lists it under quinary.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.hidden;

        public override GH_Exposure ExposureGen => GH_Exposure.quinary;
        public override Guid ComponentGuid => new Guid("506C6174-6512-0000-0000-000000000000");
        #endregion
        public CreateDiaphragmDisconnectComponent()
          : base("Diaphragm Disconnect", "Diaphragm Disconnect",
              "Diaphragm Disconnect",
              "Norbevia", "Boundary")
        {
        }
        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_boundary_misc_diaphragmdisconnect;

        protected override void InitializeData(MData data)
        {
            data.Name = "Diaphragm Disconnect";
            data.APIKEY = "DRLS";
            data.AddParameter(MParameterInputType.Int, "KEY", "ID", "ID", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.Output = new MParameter(MParameterInputType.Data, "Diaphragm Disconnect", "Diaphragm Disconnect", "Diaphragm Disconnect", "Diaphragm Disconnect");
        }
    }
}
