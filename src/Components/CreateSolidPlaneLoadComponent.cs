/*
 * Declares a Grasshopper component that collects the settings of a plane load on solid elements
 * into an MData record keyed PNLA. The record holds the load case and group, a plane given by an
 * origin and X and Y axis points, a tolerance, how elements are selected, the solid face, the load
 * direction and projection, and optional boundary nodes. Only the parameter layout is defined
 * here. Every path argument is empty, so each field lies at the top level of the record rather
 * than under an ITEMS entry.
 */
using Grasshopper.Kernel;
using System;
using System.Drawing;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateSolidPlaneLoadComponent : MComponentBase3
    {
        /// <summary>
        /// Quinary exposure places the icon in the fifth section of its toolbar panel, and both
        /// exposure properties use it.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.quinary;

        public override GH_Exposure ExposureGen => GH_Exposure.quinary;

        /// <summary>
        /// The Guid must stay constant, since saved Grasshopper definitions find the component by
        /// it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("536F6C69-6450-6C61-6E65-4C6F61640000");

        public CreateSolidPlaneLoadComponent()
          : base("Solid Plane Load", "Solid Plane Load", "Solid Plane Load", "Norbevia", "Static Loads")
        {
        }

        protected override Bitmap Icon => Resources.ico24_load_pressureload_assignplaneloads;

        protected override void InitializeData(MData data)
        {
            data.Name = "Solid Plane Load";
            data.APIKEY = "PNLA";
            data.AddParameter(MParameterInputType.Int, "KEY", "Plane Load ID", "Plane Load ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Text, "LCNAME", "Load Case Name", "Load Case Name", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Text, "LOAD_GROUP", "Load Group Name", "Load Group Name", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Int, "PNLD_KEY", "Plane Load Type Key", "Plane Load Type Key", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            // ELEM_TYPE is fixed to SOLID, which ties the load to solid elements whatever the
            // inputs are.
            data.AddParameter(MParameterInputType.Text, "ELEM_TYPE", "Element Type", "Element Type", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "SOLID", "", "", null);
            data.AddParameter(MParameterInputType.Point, "POINT_ORIGIN", "Origin Point", "Origin Point", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Point, "AXIS_X", "Plane X Axis", "Plane X Axis", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Point, "AXIS_Y", "Plane Y Axis", "Plane Y Axis", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Number, "TOL", "Tolerance", "Tolerance", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            // SELECT_TYPE defaults to ON_PLATE, and its choices come from the PNLA\SELECT_TYPE
            // list path, just as FACE_NO, LOAD_DIR and PROJECT_TYPE take theirs from their own
            // PNLA paths.
            data.AddParameter(MParameterInputType.Text, "SELECT_TYPE", "Element Selection Type", "Element Selection Type", "", GH_ParamAccess.item,
              RequireOptionEnum.Required, "ON_PLATE", "PNLA\\SELECT_TYPE", "", null);
            data.AddParameter(MParameterInputType.Text, "ELEM_GROUP", "Element Group Name", "Element Group Name", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            // FACE_NO defaults to 1; its label gives the accepted face IDs as 1 to 6.
            data.AddParameter(MParameterInputType.Int, "FACE_NO", "Solid Face ID (1~6)", "Solid Face ID (1~6)", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 1, "PNLA\\FACE_NO", "", null);
            // LOAD_DIR and PROJECT_TYPE are required yet pass no default, so a value has to be
            // supplied for each.
            data.AddParameter(MParameterInputType.Text, "LOAD_DIR", "Load Direction", "Load Direction", "", GH_ParamAccess.item,
              RequireOptionEnum.Required, defObj: null, listPath: "PNLA\\LOAD_DIR", cond: "");
            data.AddParameter(MParameterInputType.Text, "PROJECT_TYPE", "Projection Type", "Projection Type", "", GH_ParamAccess.item,
              RequireOptionEnum.Required, defObj: null, listPath: "PNLA\\PROJECT_TYPE", cond: "");
            data.AddParameter(MParameterInputType.Bool, "bDEFINE_NODE", "Node Defining Loading Area", "Node Defining Loading Area", "", GH_ParamAccess.item, RequireOptionEnum.Required, false);
            // CONNECT_NODE uses list access, so it takes all node numbers wired in at once rather
            // than one per run.
            data.AddParameter(MParameterInputType.Int, "CONNECT_NODE", "Loading Boundary Connecting Node", "Loading Boundary Connecting Node", "", GH_ParamAccess.list, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Text, "DESC", "Description", "Description", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.Output = new MParameter(MParameterInputType.Data, "SolidPlaneLoad", "Solid Plane Load", "Solid Plane Load", "Solid Plane Load", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
