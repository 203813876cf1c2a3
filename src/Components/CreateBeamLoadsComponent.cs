/*
 * Declares a Grasshopper component that builds one beam load record for an element under the BMLD
 * API key. InitializeData uses the element ID as the record key and places every other input under
 * ITEMS\0\, so one output carries a single load item at index 0. The item holds the load case,
 * group, classification, type and direction, with the last three drawn from lists under Load\. It
 * also has a projection flag, four distance/load pairs, and two optional nested Data inputs, ECC
 * and ADDITIONAL. Those two share the ITEMS\0\ prefix used by the Beam Load Eccentricity and Beam
 * Pressure Additional H components.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateBeamLoadsComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.quarternary;
        public override GH_Exposure ExposureGen => GH_Exposure.quarternary;
        public override Guid ComponentGuid => new Guid("4265616D-4C6F-6164-7300-000000000000");
        public CreateBeamLoadsComponent() :
                    base("Beam Loads", "Beam Loads", "Beam Loads", "Norbevia", "Static Loads") { }
        protected override Bitmap Icon => Properties.Resources.ico24_load_beamload_element;
        protected override void InitializeData(MData data)
        {
            data.Name = "Beam Loads";
            data.APIKEY = "BMLD";

            // Unlike the ID keys of the type-definition components, KEY is Required here because
            // it names the loaded element.
            data.AddParameter(MParameterInputType.Int, "KEY", "Element ID", "Element ID", "", GH_ParamAccess.item, RequireOptionEnum.Required);
            // The serial number sits inside the item and defaults to 0.
            data.AddParameter(MParameterInputType.Int, "ID", "Serial Number", "Serial Number", @"ITEMS\0\", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Text, "GROUP_NAME", "Load Group Name", "Load Group Name", @"ITEMS\0\", GH_ParamAccess.item, RequireOptionEnum.Optional);
            // The load case name and the three list-driven fields below are Required and have no
            // defaults, so they must be supplied.
            data.AddParameter(MParameterInputType.Text, "LCNAME", "Load Case Name", "Load Case Name", @"ITEMS\0\", GH_ParamAccess.item, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Text, "CMD", "Load classification", "Load classification", @"ITEMS\0\", GH_ParamAccess.item, RequireOptionEnum.Required, listPath: @"Load\BeamLoadCmd");
            data.AddParameter(MParameterInputType.Text, "TYPE", "Load Type", "Load Type", @"ITEMS\0\", GH_ParamAccess.item, RequireOptionEnum.Required, listPath: @"Load\BeamLoadType");
            data.AddParameter(MParameterInputType.Text, "DIRECTION", "Direction", "Direction", @"ITEMS\0\", GH_ParamAccess.item, RequireOptionEnum.Required, listPath: @"Load\BeamLoadDirection");
            data.AddParameter(MParameterInputType.Bool, "USE_PROJECTION", "Projection", "Projection", @"ITEMS\0\", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            // Distances D1–D4 map to D\0 through D\3 inside item 0. D2 defaults to 1 and the
            // others to 0, so the default pair is x1 = 0 and x2 = 1.
            data.AddParameter(MParameterInputType.Number, "D1", "Distance - x1", "Distance - x1", @"ITEMS\0\D\0", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "D2", "Distance - x2", "Distance - x2", @"ITEMS\0\D\1", GH_ParamAccess.item, RequireOptionEnum.Optional, 1);
            data.AddParameter(MParameterInputType.Number, "D3", "Distance - x3", "Distance - x3", @"ITEMS\0\D\2", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "D4", "Distance - x4", "Distance - x4", @"ITEMS\0\D\3", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            // P1–P4 map to P\0 through P\3 and all default to 0, so a component with no connected
            // loads gives zero values.
            data.AddParameter(MParameterInputType.Number, "P1", "Load - v1", "Load - v1", @"ITEMS\0\P\0", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "P2", "Load - v2", "Load - v2", @"ITEMS\0\P\1", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "P3", "Load - v3", "Load - v3", @"ITEMS\0\P\2", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "P4", "Load - v4", "Load - v4", @"ITEMS\0\P\3", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            // ECC and ADDITIONAL are Optional Data inputs with no default; their paths end at
            // ITEMS\0\ with no key of their own.
            data.AddParameter(MParameterInputType.Data, "ECC", "Eccentricity", "Eccentricity", @"ITEMS\0\", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Data, "ADDITIONAL", "Additional", "Additional", @"ITEMS\0\", GH_ParamAccess.item, RequireOptionEnum.Optional);

            data.Output = new MParameter(MParameterInputType.Data, "BeamLoads", "Beam Loads", "Beam Loads", description: "Beam Loads");
        }
    }
}
