/*
 * Declares a Moving Load component whose behaviour comes from MComponentBase3. It only supplies
 * its exposure level, identity and icon, and in InitializeData it describes its data name, two
 * required integer list inputs and one data output.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using System.Drawing;
using GrasshopperNorbeviaLink.Properties;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateSpeialLaneItemsofTrafficLineLanesComponent : MComponentBase3
    {
        /// <summary>
        /// Secondary exposure places the component in the second section of its panel on the
        /// Grasshopper ribbon.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.secondary;
            }
        }
        /// <summary>
        /// Fixed identity that Grasshopper stores in saved definitions, so changing it stops
        /// existing files from finding this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("53706569-616C-4C61-6E65-4974656D736F");

        public CreateSpeialLaneItemsofTrafficLineLanesComponent() : base("Speial Lane Items of Traffic Line Lanes", "Speial Lane Items of Traffic Line Lanes", "Speial Lane Items of Traffic Line Lanes", "Norbevia", "Moving Load") { }

        protected override Bitmap Icon => Resources.ico24_load_movingloadanalysisdata_trafficlinelanes;

        /// <summary>
        /// ELEMS and SPAN_START_NO_LIST are both list inputs marked Required, and the single Output
        /// has type Data named SpeialLaneItemsofTrafficLineLanes.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "Speial Lane Items of Traffic Line Lanes";
            data.AddParameter(MParameterInputType.Int, "ELEMS", "Element No. List", "Element No. List", "", GH_ParamAccess.list, RequireOptionEnum.Required);
            data.AddParameter(MParameterInputType.Int, "SPAN_START_NO_LIST", "Span Start Element No. List", "Span Start Element No. List", "", GH_ParamAccess.list, RequireOptionEnum.Required);
            data.Output = new MParameter(MParameterInputType.Data, "SpeialLaneItemsofTrafficLineLanes",
                "Speial Lane Items of Traffic Line Lanes", "Speial Lane Items of Traffic Line Lanes", "Speial Lane Items of Traffic Line Lanes");
        }
    }
}
