/*
 * Declares a Grasshopper component in the "Norbevia" > "Moving Load" category that takes two
 * required integer lists, element numbers and span start element numbers, and produces a single
 * data output; InitializeData fills the passed MData with the component name, both inputs and the
 * output parameter.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using GrasshopperNorbeviaLink.Base;
using GH_IO.Serialization;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateSpecialLaneItemsofTrafficLineLanesComponent : MComponentBase3
    {
        public override GH_Exposure Exposure => GH_Exposure.secondary;
        /// <summary>
        /// The GUID is a fixed literal, so Grasshopper identifies this component by it in saved
        /// documents; changing it makes existing instances resolve to a different component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("53706569-616C-4C61-6E65-4974656D736F");

        public CreateSpecialLaneItemsofTrafficLineLanesComponent()
    : base("Special Lane Items of Traffic Line Lanes", "Special Lane Items of Traffic Line Lanes", "Special Lane Items of Traffic Line Lanes", "Norbevia", "Moving Load")
{
        }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_load_movingloadanalysisdata_trafficlinelanes;

        protected override void InitializeData(MData data)
        {
            data.Name = "Special Lane Items of Traffic Line Lanes";
            // Both inputs use list access and are marked Required, so each wire carries a whole
            // list of integers rather than one value.
            data.AddParameter(MParameterInputType.Int, "ELEMS", "Element No. List", "Element No. List", "", GH_ParamAccess.list, RequireOptionEnum.Required, null, "", "", null);
            data.AddParameter(MParameterInputType.Int, "SPAN_START_NO_LIST", "Span Start Element No. List", "Span Start Element No. List", "", GH_ParamAccess.list, RequireOptionEnum.Required, null, "", "", null);
            data.Output = new MParameter(MParameterInputType.Data, "SpecialLaneItemsofTrafficLineLanes", "Special Lane Items of Traffic Line Lanes", "Special Lane Items of Traffic Line Lanes", "Special Lane Items of Traffic Line Lanes");
        }
    }
}
