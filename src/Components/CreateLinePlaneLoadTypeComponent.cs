/*
 * Declares a component for a line-type plane load type keyed "PNLD". It fixes the load type to
 * "LINE" and takes two end points as X/Y pairs, two forces, and optional copy offsets in x and y.
 * The path strings place X, Y and F under LINELOAD, and the trailing index 0 or 1 marks the first
 * or second end. The plate plane load component refers to a type like this through its PNLD_KEY
 * input.
 */
using System;
using Grasshopper.Kernel;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateLinePlaneLoadTypeComponent : GrasshopperNorbeviaLink.Base.MComponentBase3
    {
        public override Grasshopper.Kernel.GH_Exposure ExposureCivil
        {
            get { return Grasshopper.Kernel.GH_Exposure.quinary; }
        }
        public override Grasshopper.Kernel.GH_Exposure ExposureGen
        {
            get { return Grasshopper.Kernel.GH_Exposure.quinary; }
        }

        public override Guid ComponentGuid => new Guid("4C696E65-506C-616E-654C-6F6164547970");

        public CreateLinePlaneLoadTypeComponent() : base("Line Plane Load Type", "Line Plane Load Type", "Line Plane Load Type", "Norbevia", "Static Loads") { }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_load_pressureload_defineplaneloadtype;

        protected override void InitializeData(MData data)
        {
            data.Name = "Line Plane Load Type";
            // The plate plane load component's reference input is named PNLD_KEY, which matches
            // this APIKEY.
            data.APIKEY = "PNLD";

            // KEY is optional with no default, so the type can be built without an explicit ID.
            data.AddParameter(MParameterInputType.Int, "KEY", "Plane Load Type ID", "Plane Load Type ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null);

            data.AddParameter(MParameterInputType.Text, "NAME", "Load Type Name", "Load Type Name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);

            data.AddParameter(MParameterInputType.Text, "DESC", "Description", "Description", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null);

            // RequireOptionEnum.Fixed with the default "LINE" means this component only produces
            // line load types, even though the label lists POINT and AREA.
            data.AddParameter(MParameterInputType.Text, "LTYPE", "Load Type (POINT or LINE or AREA)", "Load Type (POINT or LINE or AREA)", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "LINE");

            // The path "LINELOAD\\" has no field after it, so bUNIFORM sits directly under
            // LINELOAD instead of under an X, Y or F entry.
            data.AddParameter(MParameterInputType.Bool, "bUNIFORM", "Is Uniform Data (if True, Force[1] same as Force[0]", "Is Uniform Data (if True, Force[1] same as Force[0]", "LINELOAD\\", GH_ParamAccess.item, RequireOptionEnum.Optional, null);

            // The four coordinates form two ends. X1 and Y1 map to index 0 of LINELOAD X and Y,
            // and X2 and Y2 map to index 1.
            data.AddParameter(MParameterInputType.Number, "X1", "X1", "X1", "LINELOAD\\X\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null);

            data.AddParameter(MParameterInputType.Number, "Y1", "Y1", "Y1", "LINELOAD\\Y\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null);

            data.AddParameter(MParameterInputType.Number, "X2", "X2", "X2", "LINELOAD\\X\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null);

            data.AddParameter(MParameterInputType.Number, "Y2", "Y2", "Y2", "LINELOAD\\Y\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null);

            data.AddParameter(MParameterInputType.Number, "F1", "Force 1", "Force 1", "LINELOAD\\F\\0", GH_ParamAccess.item, RequireOptionEnum.Required, null);

            // F2 is the only input here with a trailing condition string, "bUniform=FALSE". It
            // ties F2 to the uniform flag, matching the bUNIFORM label that says Force[1] copies
            // Force[0].
            data.AddParameter(MParameterInputType.Number, "F2", "Force 2", "Force 2", "LINELOAD\\F\\1", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "bUniform=FALSE");

            // COPY_X and COPY_Y use list access, so each can take several numbers. Both are
            // optional with no default.
            data.AddParameter(MParameterInputType.Number, "COPY_X", "Copy x-Direction", "Copy x-Direction", "", GH_ParamAccess.list, RequireOptionEnum.Optional, null);

            data.AddParameter(MParameterInputType.Number, "COPY_Y", "Copy y-Direction", "Copy y-Direction", "", GH_ParamAccess.list, RequireOptionEnum.Optional, null);

            data.Output = new MParameter(MParameterInputType.Data, "LinePlaneLoadType", "Line Plane Load Type", "Line Plane Load Type", "Line Plane Load Type", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
