/*
 * Registers the surface-lane counterpart of the line-lane component, keyed by a node instead of an
 * element. It takes a node key with an optional offset, impact factor, span-start flag, cant
 * eccentricity and centrifugal force factor. As in the other components, InitializeData only
 * declares these inputs and one Data output on the MData passed in, and the base class does the
 * rest.
 */
using System;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateLaneItemsofTrafficSurfaceLanesComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.secondary;
        public override GH_Exposure ExposureGen => GH_Exposure.secondary;
        /// <summary>
        /// This GUID must stay unchanged so that saved definitions keep resolving this component.
        /// It differs from the line-lane component's GUID only in its last character, so the two
        /// must never be swapped.
        /// </summary>
        public override Guid ComponentGuid => new Guid("4C616E65-4974-656D-736F-665472616667");

        public CreateLaneItemsofTrafficSurfaceLanesComponent()
          : base("Lane Items of Traffic Surface Lanes", "Lane Items of Traffic Surface Lanes",
              "Lane Items of Traffic Surface Lanes",
              "Norbevia", "Moving Load")
        {
        }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_load_movingloadanalysisdata_trafficsurfacelanes;

        protected override void InitializeData(MData data)
        {
            data.Name = "Lane Items of Traffic Surface Lanes";
            {
                // NODE is the only required input and has no default; every other input is
                // optional.
                var p = data.AddParameter(MParameterInputType.Int, "NODE", "Node Key",
                    "Node Key", "", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Required;
                p.DefaultValue = null;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            {
                var p = data.AddParameter(MParameterInputType.Number, "OFFSET", "Offset Distance to Lane Center",
                    "Offset Distance to Lane Center", "", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Optional;
                p.DefaultValue = 0;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            {
                var p = data.AddParameter(MParameterInputType.Number, "IMPACT_FACTOR", "Impact Factor",
                    "Impact Factor", "", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Optional;
                p.DefaultValue = 0;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            {
                // Unlike the line-lane component, the span-start flag here is named bSPAN_START
                // and defaults to null rather than false.
                var p = data.AddParameter(MParameterInputType.Bool, "bSPAN_START", "Span Start(Common except for Korea, AASHTO Standard, AASHO LRFD, PENNDOT, China, Taiwan)",
                                           "Span Start(Common except for Korea, AASHTO Standard, AASHO LRFD, PENNDOT, China, Taiwan)", "", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Optional;
                p.DefaultValue = null;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            {
                var p = data.AddParameter(MParameterInputType.Number, "ECCEN_VERT_LOAD", "Eccentricity of Vertical Loads to Consider Cant(Eurocode)",
                    "Eccentricity of Vertical Loads to Consider Cant(Eurocode)", "", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Optional;
                p.DefaultValue = 0;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            {
                // CENT_F likewise defaults to null here, where the line-lane component uses 0.5;
                // OFFSET, IMPACT_FACTOR and ECCEN_VERT_LOAD all default to 0.
                var p = data.AddParameter(MParameterInputType.Number, "CENT_F", "Centrifugal force factor (AASHTO LRFD)",
                    "Centrifugal force factor (AASHTO LRFD)", "", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Optional;
                p.DefaultValue = null;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            // As in the line-lane component, no APIKEY is assigned, and the single Data output
            // carries the assembled lane item.
            data.Output = new MParameter(MParameterInputType.Data, "LaneItemsofTrafficSurfaceLanes", 
                "Lane Items of Traffic Surface Lanes", "Lane Items of Traffic Surface Lanes",
                "Lane Items of Traffic Surface Lanes", GH_ParamAccess.item);
        }
    }
}
