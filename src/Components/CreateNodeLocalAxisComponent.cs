/*
 * Builds a node local-axis record for the node given by KEY. InitializeData declares an
 * input-method selector, iMETHOD, which defaults to 3, along with inputs for each method that are
 * gated by conditions. Angles apply to method 1, three points to methods 2 and 4, and two vectors
 * to method 3. Nine scalar components plus a reference type apply to method 4, and the global or
 * local direction inputs are chained off REFTYPE. AddUserParameter runs on the populated MData
 * object and flattens geometry into scalar parameters only for methods 2 and 3.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateNodeLocalAxisComponent : MComponentBase3
    {
        protected override void AddUserParameter(MData data)
        {
            // Convert.ToInt32 accepts a boxed int, double or numeric string and returns 0 for
            // null. A missing iMETHOD value therefore matches neither branch, and nothing is
            // added.
            int iMETHOD = Convert.ToInt32(data.GetValue("iMETHOD"));
            if (iMETHOD == 2)
            {
                // Unboxing a null value to Point3d throws, so method 2 needs all three points to
                // be set.
                var p0 = (Rhino.Geometry.Point3d)data.GetValue("P0");
                var p1 = (Rhino.Geometry.Point3d)data.GetValue("P1");
                var p2 = (Rhino.Geometry.Point3d)data.GetValue("P2");
                // The nine parameters follow P0, P1, P2 order, each with X, Y and Z. For example,
                // P1=(2, 0, 5) gives P1X=2, P1Y=0 and P1Z=5.
                data.AddParameter(new MParameter(MParameterInputType.Number, "P0X", "P0X", "", null, GH_ParamAccess.item, RequireOptionEnum.Required) { Value = p0.X });
                data.AddParameter(new MParameter(MParameterInputType.Number, "P0Y", "P0Y", "", null, GH_ParamAccess.item, RequireOptionEnum.Required) { Value = p0.Y });
                data.AddParameter(new MParameter(MParameterInputType.Number, "P0Z", "P0Z", "", null, GH_ParamAccess.item, RequireOptionEnum.Required) { Value = p0.Z });
                data.AddParameter(new MParameter(MParameterInputType.Number, "P1X", "P1X", "", null, GH_ParamAccess.item, RequireOptionEnum.Required) { Value = p1.X });
                data.AddParameter(new MParameter(MParameterInputType.Number, "P1Y", "P1Y", "", null, GH_ParamAccess.item, RequireOptionEnum.Required) { Value = p1.Y });
                data.AddParameter(new MParameter(MParameterInputType.Number, "P1Z", "P1Z", "", null, GH_ParamAccess.item, RequireOptionEnum.Required) { Value = p1.Z });
                data.AddParameter(new MParameter(MParameterInputType.Number, "P2X", "P2X", "", null, GH_ParamAccess.item, RequireOptionEnum.Required) { Value = p2.X });
                data.AddParameter(new MParameter(MParameterInputType.Number, "P2Y", "P2Y", "", null, GH_ParamAccess.item, RequireOptionEnum.Required) { Value = p2.Y });
                data.AddParameter(new MParameter(MParameterInputType.Number, "P2Z", "P2Z", "", null, GH_ParamAccess.item, RequireOptionEnum.Required) { Value = p2.Z });
                // Returning here leaves the vector inputs untouched for method 2.
                return;
            }

            if (iMETHOD == 3)
            {
                // As with the points, a null V1 or V2 throws when unboxed to Vector3d.
                var v1 = (Rhino.Geometry.Vector3d)data.GetValue("V1");
                var v2 = (Rhino.Geometry.Vector3d)data.GetValue("V2");
                // Each vector is split into three numbers, so V1=(0, 0, 1) gives V1X=0, V1Y=0 and
                // V1Z=1.
                data.AddParameter(new MParameter(MParameterInputType.Number, "V1X", "V1X", "", null, GH_ParamAccess.item, RequireOptionEnum.Required) { Value = v1.X });
                data.AddParameter(new MParameter(MParameterInputType.Number, "V1Y", "V1Y", "", null, GH_ParamAccess.item, RequireOptionEnum.Required) { Value = v1.Y });
                data.AddParameter(new MParameter(MParameterInputType.Number, "V1Z", "V1Z", "", null, GH_ParamAccess.item, RequireOptionEnum.Required) { Value = v1.Z });
                data.AddParameter(new MParameter(MParameterInputType.Number, "V2X", "V2X", "", null, GH_ParamAccess.item, RequireOptionEnum.Required) { Value = v2.X });
                data.AddParameter(new MParameter(MParameterInputType.Number, "V2Y", "V2Y", "", null, GH_ParamAccess.item, RequireOptionEnum.Required) { Value = v2.Y });
                data.AddParameter(new MParameter(MParameterInputType.Number, "V2Z", "V2Z", "", null, GH_ParamAccess.item, RequireOptionEnum.Required) { Value = v2.Z });
                // Any other iMETHOD value, such as 1 or 4, adds nothing here. Those methods rely
                // only on the scalar parameters declared in InitializeData.
                return;
            }
        }

        public override GH_Exposure ExposureCivil => GH_Exposure.primary;
        public override GH_Exposure ExposureGen => GH_Exposure.primary;

        /// <summary>
        /// The GUID must stay fixed so that saved definitions still resolve this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("4E6F6465-4C6F-6361-6C41-787A69730000");

        public CreateNodeLocalAxisComponent() : base("Node Local Axis", "Node Local Axis", "Node Local Axis", "Norbevia", "Node/Element") {}

        protected override Bitmap Icon => Properties.Resources.ico24_boundary_etc_nodelocalaxis;

        protected override void InitializeData(MData data)
        {
            data.Name = "Node Local Axis";
            // Unlike the Node and Beam components, AUTOID is not set here, and the node number
            // comes from the required KEY input.
            data.APIKEY = "SKEW";
            data.AddParameter(MParameterInputType.Int, "KEY", "Node No.", "Node No.", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "");
            // The default of 3 selects the vector method, so only V1 and V2 are shown until
            // another method is chosen.
            data.AddParameter(MParameterInputType.Int, "iMETHOD", "Input method", "Input method", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 3, "O", "");
            data.AddParameter(MParameterInputType.Number, "ANGLE_X", "about x", "about x", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "iMETHOD=1");
            data.AddParameter(MParameterInputType.Number, "ANGLE_Y", "about y", "about y", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "iMETHOD=1");
            data.AddParameter(MParameterInputType.Number, "ANGLE_Z", "about z", "about z", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "iMETHOD=1");
            // The three points are DisplayOnly inputs shared by methods 2 and 4 through the
            // alternative condition 2|4.
            data.AddParameter(MParameterInputType.Point, "P0", "P0 Coordinate", "P0 Coordinate", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, null, "", "iMETHOD=2|4");
            data.AddParameter(MParameterInputType.Point, "P1", "P1 Coordinate", "P1 Coordinate", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, null, "", "iMETHOD=2|4");
            data.AddParameter(MParameterInputType.Point, "P2", "P2 Coordinate", "P2 Coordinate", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, null, "", "iMETHOD=2|4");
            data.AddParameter(MParameterInputType.Vector, "V1", "Direction Vector V1", "Direction Vector V1", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, null, "", "iMETHOD=3");
            data.AddParameter(MParameterInputType.Vector, "V2", "Direction Vector V2", "Direction Vector V2", "", GH_ParamAccess.item, RequireOptionEnum.DisplayOnly, null, "", "iMETHOD=3");
            // LV0X through LV2Z hold nine direction components, three for each of V0, V1 and V2.
            // All default to 0 and apply only to method 4.
            data.AddParameter(MParameterInputType.Number, "LV0X", "Direction Vector V0-x", "Direction Vector V0-x", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "iMETHOD=4");
            data.AddParameter(MParameterInputType.Number, "LV0Y", "Direction Vector V0-y", "Direction Vector V0-y", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "iMETHOD=4");
            data.AddParameter(MParameterInputType.Number, "LV0Z", "Direction Vector V0-z", "Direction Vector V0-z", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "iMETHOD=4");
            data.AddParameter(MParameterInputType.Number, "LV1X", "Direction Vector V1-x", "Direction Vector V1-x", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "iMETHOD=4");
            data.AddParameter(MParameterInputType.Number, "LV1Y", "Direction Vector V1-y", "Direction Vector V1-y", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "iMETHOD=4");
            data.AddParameter(MParameterInputType.Number, "LV1Z", "Direction Vector V1-z", "Direction Vector V1-z", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "iMETHOD=4");
            data.AddParameter(MParameterInputType.Number, "LV2X", "Direction Vector V2-x", "Direction Vector V2-x", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "iMETHOD=4");
            data.AddParameter(MParameterInputType.Number, "LV2Y", "Direction Vector V2-y", "Direction Vector V2-y", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "iMETHOD=4");
            data.AddParameter(MParameterInputType.Number, "LV2Z", "Direction Vector V2-z", "Direction Vector V2-z", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "iMETHOD=4");
            // REFTYPE is required only under method 4. G_DIR applies when it is 2 and L_DIR when
            // it is 1, so the conditions form a chain from iMETHOD down to the direction input.
            data.AddParameter(MParameterInputType.Int, "REFTYPE", "Reference Type", "Reference Type", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "O", "iMETHOD=4");
            data.AddParameter(MParameterInputType.Int, "G_DIR", "Global Direction", "Global Direction", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "O", "REFTYPE=2");
            data.AddParameter(MParameterInputType.Int, "L_DIR", "Local Direction", "Local Direction", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "O", "REFTYPE=1");
            // The component outputs a single local-axis record per solve.
            data.Output = new MParameter(MParameterInputType.Data, "NodeLocalAxis", "Node Local Axis", "Node Local Axis","Node Local Axis", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
