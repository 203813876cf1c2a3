/*
 * Declares the inputs of a tapered section group under API key TSGR: an optional ID, a name, the
 * element IDs it covers, and the section shape variation along the z and y axes. Each axis has the
 * same four parameters. The exponent, symmetric plane origin and distance of an axis carry the
 * condition that its variation is POLY, so they matter only for that choice. The class overrides
 * only InitializeData.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Rhino.Geometry;

using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateTaperedGroupComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.septenary;
        public override GH_Exposure ExposureGen => GH_Exposure.septenary;
        public override Guid ComponentGuid => new Guid("54617065-7265-6447-726F-757000000000");
	    public CreateTaperedGroupComponent() : base("Tapered Group", "Tapered Group", "Tapered Group", "Norbevia", "Properties"){}
        protected override Bitmap Icon => Resources.ico24_properties_section_taperedgroup;
        protected override void InitializeData(MData data)
        {
            data.Name = "Tapered Group";
            data.APIKEY = "TSGR";
            // KEY is optional, unlike NAME and ELEMLIST, which are required.
            data.AddParameter(MParameterInputType.Int,    "KEY",          "Tapered Group ID",                "Tapered Group ID",                "",              GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Text,   "NAME",         "Tapered Group Name",              "Tapered Group Name",              "",              GH_ParamAccess.item, RequireOptionEnum.Required);
            // ELEMLIST uses list access, so one group takes any number of element IDs.
            data.AddParameter(MParameterInputType.Int,    "ELEMLIST",     "Element ID",                      "Element ID",                      "",              GH_ParamAccess.list, RequireOptionEnum.Required);
            // Both variation inputs share the SECTION\TSGR\VAR key, and both plane-origin inputs
            // share SECTION\TSGR\FROM, so the z and y axes offer the same options.
            data.AddParameter(MParameterInputType.Text,   "ZVAR",         "z-Axis Section Shape Variation",  "z-Axis Section Shape Variation",  "",              GH_ParamAccess.item, RequireOptionEnum.Required, null, "SECTION\\TSGR\\VAR");
            data.AddParameter(MParameterInputType.Number, "ZEXP",         "z-Axis Exponent",                 "z-Axis Exponent",                 "",              GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "ZVAR=POLY");
            data.AddParameter(MParameterInputType.Text,   "ZFROM",        "z-Axis Symmetric Plane from",     "z-Axis Symmetric Plane from",     "",              GH_ParamAccess.item, RequireOptionEnum.Optional, null, "SECTION\\TSGR\\FROM", "ZVAR=POLY");
            // The symmetric plane distance is labelled in metres, and the same holds for the
            // y-axis distance below.
            data.AddParameter(MParameterInputType.Number, "ZDIST",        "z-Axis Symmetric Plane Distance(m)", "z-Axis Symmetric Plane Distance(m)", "",             GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "ZVAR=POLY");
            data.AddParameter(MParameterInputType.Text,   "YVAR",         "y-Axis Section Shape Variation",  "y-Axis Section Shape Variation",  "",              GH_ParamAccess.item, RequireOptionEnum.Required, null, "SECTION\\TSGR\\VAR");
            data.AddParameter(MParameterInputType.Number, "YEXP",         "y-Axis Exponent",                 "y-Axis Exponent",                 "",              GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "YVAR=POLY");
            data.AddParameter(MParameterInputType.Text,   "YFROM",        "y-Axis Symmetric Plane from",     "y-Axis Symmetric Plane from",     "",              GH_ParamAccess.item, RequireOptionEnum.Optional, null, "SECTION\\TSGR\\FROM", "YVAR=POLY");
            data.AddParameter(MParameterInputType.Number, "YDIST",        "y-Axis Symmetric Plane Distance(m)", "y-Axis Symmetric Plane Distance(m)", "",             GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "YVAR=POLY");

            data.Output = new MParameter(MParameterInputType.Data, "TaperedGroup", "Tapered Group", "Tapered Group", "Tapered Group", GH_ParamAccess.item, RequireOptionEnum.Required);
        }
    }
}
