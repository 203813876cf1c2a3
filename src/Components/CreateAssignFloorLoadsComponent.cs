/*
 * Declares a Grasshopper component that assigns a floor load to an area bounded by nodes,
 * producing one Data output under the FBLA API key. InitializeData registers the inputs in order.
 * They are a case ID and the required floor load type name, then distribution and angle settings,
 * self weight, load direction, three option flags, a description, a group name, and the required
 * list of nodes. Several inputs carry defaults, and two (distribution type and direction) point to
 * choice lists under the FBLA path.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateAssignFloorLoadsComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.senary;
        public override GH_Exposure ExposureGen => GH_Exposure.senary;
        public override Guid ComponentGuid => new Guid("41737369-676E-466C-6F6F-724C6F616473");
        public CreateAssignFloorLoadsComponent() : base("Assign Floor Loads", "Assign Floor Loads", "Assign Floor Loads", "Norbevia", "Static Loads") { }
        protected override Bitmap Icon => Properties.Resources.ico24_load_loadtables_floorloads;
        protected override void InitializeData(MData data)
        {
            data.Name = "Assign Floor Loads";
            data.APIKEY = "FBLA";

            data.AddParameter(MParameterInputType.Int, "KEY", "Floor Load Case ID", "Floor Load Case ID");
            // This name selects a floor load type by name rather than by ID, matching the NAME
            // input of the Define Floor Load Type component.
            data.AddParameter(MParameterInputType.Text, "FLOOR_LOAD_TYPE_NAME", "Floor Load Type Name", "Floor Load Type Name", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            // Distribution type is required but defaults to 2; its allowed values come from the
            // FBLA\FLOOR_DIST_TYPE list path.
            data.AddParameter(MParameterInputType.Int, "FLOOR_DIST_TYPE", "Distribution Type", "Distribution Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, 2, @"FBLA\FLOOR_DIST_TYPE");
            data.AddParameter(MParameterInputType.Number, "LOAD_ANGLE", "Load Angle(A1)", "Load Angle(A1)", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            // The sub-beam count defaults to 0 and the load angle to 0, while the sub-beam angle
            // below defaults to 90.
            data.AddParameter(MParameterInputType.Int, "SUB_BEAM_NUM", "No. of Sub Beams", "No. of Sub Beams", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "SUB_BEAM_ANGLE", "Sub-Beam Angle (A2)", "Sub-Beam Angle (A2)", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 90);
            data.AddParameter(MParameterInputType.Number, "UNIT_SELF_WIEGHT", "Unit Self Weight", "Unit Self Weight", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            // Direction is required but defaults to GZ, the code that the beam eccentricity
            // component labels as Global Z; choices come from FBLA\DIR.
            data.AddParameter(MParameterInputType.Text, "DIR", "Load Direction", "Load Direction", "", GH_ParamAccess.item, RequireOptionEnum.Required, "GZ", @"FBLA\DIR");

            // OPT_PROJECTION and the two later OPT_ flags are Required, each with a default of
            // false.
            data.AddParameter(MParameterInputType.Bool, "OPT_PROJECTION", "Projection Boolean", "Projection Boolean", "", GH_ParamAccess.item, RequireOptionEnum.Required, false);
            data.AddParameter(MParameterInputType.Text, "DESC", "Description", "Description");
            data.AddParameter(MParameterInputType.Bool, "OPT_EXCLUDE_INNER_ELEM_AREA", "Execlude Inner Elem. of Area", "Execlude Inner Elem. of Area", "", GH_ParamAccess.item, RequireOptionEnum.Required, false);
            data.AddParameter(MParameterInputType.Bool, "OPT_ALLOW_POLYGON_TYPE_UNIT_AREA", "Allow Polygon Type Unit Angle", "Allow Polygon Type Unit Angle", "", GH_ParamAccess.item, RequireOptionEnum.Required, false);
            data.AddParameter(MParameterInputType.Text, "GROUP_NAME", "Load Group Name", "Load Group Name");
            // NODES is the only list input here and is required; its node IDs define the loading
            // area.
            data.AddParameter(MParameterInputType.Int, "NODES", "Nodes defining Loading Area", "Nodes defining Loading Area", "", GH_ParamAccess.list, RequireOptionEnum.Required);

            data.Output = new MParameter(MParameterInputType.Data, "AssignFloorLoads", "Assign Floor Loads", "Assign Floor Loads", description: "Assign Floor Loads");
        }
    }
}
