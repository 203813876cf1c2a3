/*
 * Builds a point-type plane load type: a name, optional copy offsets and a list of point loads
 * taken from Rhino points. InitializeData declares the inputs. AddUserParameter then turns each
 * point in POINTS into X, Y and force entries under POINTLOAD, using the point's Z as the force.
 */
using Grasshopper;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreatePointPlaneLoadTypeComponent : MComponentBase3
    {

        /// <summary>
        /// Both exposures use the fifth panel section.
        /// </summary>
        public override GH_Exposure ExposureCivil
        {
            get { return GH_Exposure.quinary; }
        }

        public override GH_Exposure ExposureGen
        {
            get { return GH_Exposure.quinary; }
        }

        public override Guid ComponentGuid
        {
            // Fixed identifier for saved definitions. It must stay unique among the components.
            get { return new Guid("506F696E-7450-6C61-6E65-4C6F61645479"); }
        }

        public CreatePointPlaneLoadTypeComponent()
            : base("Point Plane Load Type", "Point Plane Load Type", "Point Plane Load Type", "Norbevia", "Static Loads")
        {
        }

        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resources.ico24_load_pressureload_defineplaneloadtype;
            }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "Point Plane Load Type";
            data.APIKEY = "PNLD";
            data.AddParameter(MParameterInputType.Int, "KEY", "Plane Load Type ID", "Plane Load Type ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);
            data.AddParameter(MParameterInputType.Text, "NAME", "Load Type Name", "Load Type Name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            data.AddParameter(MParameterInputType.Text, "DESC", "Description", "Description", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);
            // Fixed to POINT, so this component only ever produces point load types.
            data.AddParameter(MParameterInputType.Text, "LTYPE", "Load Type (POINT or LINE or AREA)", "Load Type (POINT or LINE or AREA)", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "POINT", "", "", null);

            // The points carry data rather than geometry: X and Y give the position and Z gives
            // the force. DisplayOnly, with no JSON key, so the points are only sent through the
            // entries AddUserParameter builds.
            data.AddParameter(MParameterInputType.Point, "POINTS", "X,Y,Force", "X,Y,Force", "", GH_ParamAccess.list, RequireOptionEnum.DisplayOnly, null, "", "", null);

            // COPY_X and COPY_Y are optional lists with no default.
            data.AddParameter(MParameterInputType.Number, "COPY_X", "Copy x-Direction", "Copy x-Direction", "", GH_ParamAccess.list, RequireOptionEnum.Optional, null, "", "", null);
            data.AddParameter(MParameterInputType.Number, "COPY_Y", "Copy y-Direction", "Copy y-Direction", "", GH_ParamAccess.list, RequireOptionEnum.Optional, null, "", "", null);


            data.Output = new MParameter(MParameterInputType.Data, "PointPlaneLoadType", "Point Plane Load Type", "Point Plane Load Type", "Point Plane Load Type");

        }

        /// <summary>
        /// The as-cast yields null both when POINTS is missing and when it is not a
        /// List&lt;Point3d&gt;, and either case throws.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            var points = data.GetValue("POINTS") as List<Point3d>;
            if (points == null)
                throw new Exception("Invalid Points");

            int i = 0;
            // Point i becomes POINTLOAD\i. For example, (1, 2, -5) at index 0 gives X = 1, Y = 2
            // and F = -5. An empty list adds no point loads.
            foreach (var p in points)
            {
                data.AddParameter(
                    new MParameter(MParameterInputType.Number, $"X{i.ToString()}", "", "", $"POINTLOAD\\{i}\\X", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null)
                    {
                        Value = p.X
                    });
                data.AddParameter(
                    new MParameter(MParameterInputType.Number, $"X{i.ToString()}", "", "", $"POINTLOAD\\{i}\\Y", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null)
                    {
                        Value = p.Y
                    });
                data.AddParameter(
                    new MParameter(MParameterInputType.Number, $"X{i.ToString()}", "", "", $"POINTLOAD\\{i}\\F", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null)
                    {
                        Value = p.Z
                    });
                ++i;
            }

        }
    }
}
