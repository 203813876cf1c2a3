/*
 * Declares a Grasshopper component that selects a section from a shape database. SECTTYPE is fixed
 * to DBUSER and DATATYPE is fixed to 1. SHAPE, DB_NAME and SECT_NAME are text inputs whose choices
 * come from list paths under SECTION\. InitializeData only describes these inputs and one Data
 * output.
 */
using System;

using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;



namespace GrasshopperNorbeviaLink.Components
{
    public class CreateShapeDBComponent : Base.MComponentBase3
    {
        /// <summary>
        /// Shown in quarternary position in both the Civil and Gen exposures.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.quarternary;
        public override GH_Exposure ExposureGen => GH_Exposure.quarternary;
        /// <summary>
        /// The GUID must stay constant so that saved definitions keep resolving to this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("53686170-6544-4200-0000-000000000000");
        public CreateShapeDBComponent()
            : base("Shape DB", "Shape DB", "Shape DB", "Norbevia", "Properties")
        {
        }
        protected override Bitmap Icon => Properties.Resources.ico24_properties_shapedb;

        protected override void InitializeData(MData data)
        {
            // set Component Name
            data.Name = "Shape DB";


            /////////////////////////////// Set Up 0 : Section //////////////////////////////
            data.AddParameter(
                 MParameterInputType.Text,
                 "SECTTYPE",
                 "SectType",
                 "SectType",
                 "",
                 requireOption: RequireOptionEnum.Fixed,
                 value: "DBUSER"
                 );

            // DATATYPE is an Int fixed at 1 and written at the SECT_BEFORE root.
            data.AddParameter(
                 MParameterInputType.Int,
                 "DATATYPE",
                 "DataType",
                 "DataType",
                 "SECT_BEFORE\\",
                 requireOption: RequireOptionEnum.Fixed,
                 value: 1
                 );

            // Shape
            data.AddParameter(
                 MParameterInputType.Text,
                 "SHAPE",
                 "Shape",
                 "Shape",
                 "SECT_BEFORE\\",
                 listPath: "SECTION\\SHAPE_DB");

            // DB Name
            data.AddParameter(
                 MParameterInputType.Text,
                 "DB_NAME",
                 "DB Name",
                 "DB Name",
                 "SECT_BEFORE\\SECT_I\\",
                 listPath: "SECTION\\DB_NAME");

            // Section Name
            data.AddParameter(
                 MParameterInputType.Text,
                 "SECT_NAME",
                 "Section Name",
                 "Section Name",
                 "SECT_BEFORE\\SECT_I\\",
                 listPath: "SECTION\\SECT_NAME");


            // A single Data output carries the chosen database section.
            data.Output = new MParameter(MParameterInputType.Data, "ShapeDB", "Shape DB", "Shape DB", "Shape DB");
        }

    }
}
