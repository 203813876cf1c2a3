/*
 * Declares a Grasshopper component that builds an area plane load type record. InitializeData sets
 * the record name and the PNLD API key, registers the inputs in order and sets one Data output.
 * The inputs form a header (ID, required name, description, and a load type fixed to AREA), two
 * mode switches, four corner coordinates and four load values grouped under the AREALOAD path, and
 * two copy-offset lists. X4/Y4 and LOAD2–LOAD4 carry expressions that name the b3PNT and bUNIFORM
 * switches, so those switches govern which of the later inputs apply.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateAreaPlaneLoadTypeComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.quinary;
        public override GH_Exposure ExposureGen => GH_Exposure.quinary;
        /// <summary>
        /// The fixed GUID is how Grasshopper recognises this component in saved definitions, so
        /// changing it breaks the match with existing files.
        /// </summary>
        public override Guid ComponentGuid => new Guid("41726561-506C-616E-654C-6F6164547970");
        public CreateAreaPlaneLoadTypeComponent() :
                    base("Area Plane Load Type", "Area Plane Load Type", "Area Plane Load Type", "Norbevia", "Static Loads") { }
        protected override Bitmap Icon => Properties.Resources.ico24_load_pressureload_defineplaneloadtype;
        protected override void InitializeData(MData data)
        {
            data.Name = "Area Plane Load Type";
            data.APIKEY = "PNLD";

            data.AddParameter(MParameterInputType.Int, "KEY", "Plane Load Type ID", "Plane Load Type ID");
            data.AddParameter(MParameterInputType.Text, "NAME", "Load Type Name", "Load Type Name", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Text, "DESC", "Description", "Description");
            // LTYPE is Fixed with the value AREA, so although its description lists POINT and
            // LINE, this component is set up for AREA only.
            data.AddParameter(MParameterInputType.Text, "LTYPE", "Load Type (POINT or LINE or AREA)", "Load Type (POINT or LINE or AREA)", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "AREA");

            // The two switches share the AREALOAD prefix with the coordinates and loads below, but
            // their paths have no index part.
            data.AddParameter(MParameterInputType.Bool, "bUNIFORM", "Is Uniform Data (if True, Force[1~3] same as Force[0]", "Is Uniform Data (if True, Force[1~3] same as Force[0]", @"AREALOAD\");
            data.AddParameter(MParameterInputType.Bool, "b3PNT", "if True, assign load with 3 point", "if True, assign load with 3 point", @"AREALOAD\");

            // Corner n maps to index n-1 in the path: X1/Y1 go to X\0 and Y\0, and so on up to
            // X4/Y4 at X\3 and Y\3.
            data.AddParameter(MParameterInputType.Number, "X1", "X1", "X1", @"AREALOAD\X\0");
            data.AddParameter(MParameterInputType.Number, "Y1", "Y1", "Y1", @"AREALOAD\Y\0");
            data.AddParameter(MParameterInputType.Number, "X2", "X2", "X2", @"AREALOAD\X\1");
            data.AddParameter(MParameterInputType.Number, "Y2", "Y2", "Y2", @"AREALOAD\Y\1");
            data.AddParameter(MParameterInputType.Number, "X3", "X3", "X3", @"AREALOAD\X\2");
            data.AddParameter(MParameterInputType.Number, "Y3", "Y3", "Y3", @"AREALOAD\Y\2");
            // The fourth corner is tied to b3PNT being FALSE, so in three-point mode only X1
            // through Y3 apply.
            data.AddParameter(MParameterInputType.Number, "X4", "X4", "X4", @"AREALOAD\X\3", expression: "b3PNT=FALSE");
            data.AddParameter(MParameterInputType.Number, "Y4", "Y4", "Y4", @"AREALOAD\Y\3", expression: "b3PNT=FALSE");

            // LOAD1 defaults to 0 and has no expression, so it stays present in both modes; with
            // bUNIFORM true it is the value that, per the description, the other loads take.
            data.AddParameter(MParameterInputType.Number, "LOAD1", "Load1", "Load1", @"AREALOAD\LOAD\0", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "LOAD2", "Load2", "Load2", @"AREALOAD\LOAD\1", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, expression: "bUNIFORM=FALSE");
            data.AddParameter(MParameterInputType.Number, "LOAD3", "Load3", "Load3", @"AREALOAD\LOAD\2", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, expression: "bUNIFORM=FALSE");
            // LOAD4 names both conditions, separated by a comma, because it belongs to the fourth
            // corner and also to non-uniform loading.
            data.AddParameter(MParameterInputType.Number, "LOAD4", "Load4", "Load4", @"AREALOAD\LOAD\3", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, expression: "b3PNT=FALSE,bUNIFORM=FALSE");

            // The copy offsets use list access, so several distances can be given in each
            // direction.
            data.AddParameter(MParameterInputType.Number, "COPY_X", "Copy x-Direction", "Copy x-Direction", "", GH_ParamAccess.list);
            data.AddParameter(MParameterInputType.Number, "COPY_Y", "Copy y-Direction", "Copy y-Direction", "", GH_ParamAccess.list);

            data.Output = new MParameter(MParameterInputType.Data, "AreaPlaneLoadType", "Area Plane Load Type", "Area Plane Load Type", description: "Area Plane Load Type");
        }
    }
}
