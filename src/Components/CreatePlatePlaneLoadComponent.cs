/*
 * Declares the "PNLA" component that assigns a plane load type to plate elements in one load case.
 * It takes a plane load type key, a plane given by an origin point and two axis points with a
 * tolerance, and selection, direction and projection options. It can also take an optional list of
 * boundary nodes. Element type is Fixed at "PLATE" and the solid face number is Fixed at 1, so
 * those two inputs cannot be changed.
 */
using System;
using Grasshopper.Kernel;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreatePlatePlaneLoadComponent : GrasshopperNorbeviaLink.Base.MComponentBase3
    {
        public override Grasshopper.Kernel.GH_Exposure ExposureCivil
        {
            get { return Grasshopper.Kernel.GH_Exposure.quinary; }
        }
        public override Grasshopper.Kernel.GH_Exposure ExposureGen
        {
            get { return Grasshopper.Kernel.GH_Exposure.quinary; }
        }

        public override Guid ComponentGuid => new Guid("506C6174-6550-6C61-6E65-4C6F61640000");

        public CreatePlatePlaneLoadComponent() : base("Plate Plane Load", "Plate Plane Load", "Plate Plane Load", "Norbevia", "Static Loads") { }

        /// <summary>
        /// The icon resource is the pressure load "assign plane loads" icon. The line plane load
        /// type component uses the matching "define" icon.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_load_pressureload_assignplaneloads;

        protected override void InitializeData(MData data)
        {
            data.Name = "Plate Plane Load";
            data.APIKEY = "PNLA";

            // KEY is optional with no default, so the plane load can be created without a set ID.
            data.AddParameter(MParameterInputType.Int, "KEY", "Plane Load ID", "Plane Load ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null);

            data.AddParameter(MParameterInputType.Text, "LCNAME", "Load Case Name", "Load Case Name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);

            data.AddParameter(MParameterInputType.Text, "LOAD_GROUP", "Load Group Name", "Load Group Name", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null);

            // PNLD_KEY is the key of a plane load type. Its name matches the "PNLD" APIKEY of the
            // line plane load type component. It is Required with no default.
            data.AddParameter(MParameterInputType.Int, "PNLD_KEY", "Plane Load Type Key", "Plane Load Type Key", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);

            data.AddParameter(MParameterInputType.Text, "ELEM_TYPE", "Element Type", "Element Type", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "PLATE");

            // The origin and the two axis points are all Point inputs and all required. Together
            // they locate the plane that selects elements.
            data.AddParameter(MParameterInputType.Point, "POINT_ORIGIN", "Origin Point", "Origin Point", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);

            data.AddParameter(MParameterInputType.Point, "AXIS_X", "Plane X Axis", "Plane X Axis", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);

            data.AddParameter(MParameterInputType.Point, "AXIS_Y", "Plane Y Axis", "Plane Y Axis", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);

            // TOL has no default, so a tolerance must always be wired.
            data.AddParameter(MParameterInputType.Number, "TOL", "Tolerance", "Tolerance", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);

            // SELECT_TYPE defaults to "ON_PLATE". Its ninth argument "PNLA\\SELECT_TYPE" follows
            // the same APIKEY\\KEY form as DIR in the loads to masses component. LOAD_DIR and
            // PROJECT_TYPE below use this form too.
            data.AddParameter(MParameterInputType.Text, "SELECT_TYPE", "Element Selection Type", "Element Selection Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, "ON_PLATE", "PNLA\\SELECT_TYPE");

            data.AddParameter(MParameterInputType.Text, "ELEM_GROUP", "Element Group Name", "Element Group Name", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null);

            // The label allows faces 1 to 6, but Fixed with default 1 keeps the value at 1.
            data.AddParameter(MParameterInputType.Int, "FACE_NO", "Solid Face ID (1~6)", "Solid Face ID (1~6)", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, 1);

            data.AddParameter(MParameterInputType.Text, "LOAD_DIR", "Load Direction", "Load Direction", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "PNLA\\LOAD_DIR");

            data.AddParameter(MParameterInputType.Text, "PROJECT_TYPE", "Projection Type", "Projection Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "PNLA\\PROJECT_TYPE");

            // bDEFINE_NODE is Required and still has a default of false. It sits next to
            // CONNECT_NODE, the boundary node list.
            data.AddParameter(MParameterInputType.Bool, "bDEFINE_NODE", "Node Defining Loading Area", "Node Defining Loading Area", "", GH_ParamAccess.item, RequireOptionEnum.Required, false);

            // CONNECT_NODE uses list access and is optional with no default. The loading boundary
            // can be given as many node IDs or left out.
            data.AddParameter(MParameterInputType.Int, "CONNECT_NODE", "Loading Boundary Connecting Node", "Loading Boundary Connecting Node", "", GH_ParamAccess.list, RequireOptionEnum.Optional, null);

            data.AddParameter(MParameterInputType.Text, "DESC", "Description", "Description", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null);

            data.Output = new MParameter(MParameterInputType.Data, "PlatePlaneLoad", "Plate Plane Load", "Plate Plane Load", "Plate Plane Load", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
