/*
 * Registers a Grasshopper component under the Moving Load tab that builds one lane item for a
 * traffic line lane. Its inputs are an element number plus an optional eccentricity, cant
 * eccentricity, factor, span-start flag and centrifugal force factor. The class only supplies
 * identity, icon, exposure and the parameter schema that InitializeData writes into the MData it
 * receives, ending with a single Data output; the base class uses that schema.
 */
using System;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateLaneItemsofTrafficLineLanesComponent : MComponentBase3
    {
        /// <summary>
        /// Both exposure overrides return secondary, so the component lands in the same panel group
        /// whichever of the two properties the base class reads.
        /// </summary>
        public override GH_Exposure ExposureCivil => GH_Exposure.secondary;
        public override GH_Exposure ExposureGen => GH_Exposure.secondary;
        /// <summary>
        /// Grasshopper finds a component in saved definitions by this GUID, so it must stay
        /// unchanged and distinct from the surface-lane component's GUID, which differs only in its
        /// last character.
        /// </summary>
        public override Guid ComponentGuid => new Guid("4C616E65-4974-656D-736F-665472616666");

        public CreateLaneItemsofTrafficLineLanesComponent()
          : base("Lane Items of Traffic Line Lanes", "Lane Items of Traffic Line Lanes",
              "Lane Items of Traffic Line Lanes",
              "Norbevia", "Moving Load")
        {
        }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_load_movingloadanalysisdata_trafficlinelanes;

        /// <summary>
        /// Parameters are declared in display order. ELEM is the only required input and every
        /// optional input has a default, so the item can be built from an element number alone.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "Lane Items of Traffic Line Lanes";
            {
                var p = data.AddParameter(MParameterInputType.Int, "ELEM", "Element No.",
                    "Element No.", "", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Required;
                p.DefaultValue = null;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            {
                var p = data.AddParameter(MParameterInputType.Number, "ECC", "Eccentricity",
                    "Eccentricity", "", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Optional;
                p.DefaultValue = 0;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            {
                var p = data.AddParameter(MParameterInputType.Number, "ECCEN_VERT_LOAD", "Eccentricity of Vertical Loads to Consider Cant(Eurocode only)",
                    "Eccentricity of Vertical Loads to Consider Cant(Eurocode only)", "", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Optional;
                p.DefaultValue = 0;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            {
                var p = data.AddParameter(MParameterInputType.Number, "FACT", "Factor(Korea, AASHTO Standard, Taiwan code)",
                    "Factor(Korea, AASHTO Standard, Taiwan code)", "", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Optional;
                p.DefaultValue = 0;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            {
                var p = data.AddParameter(MParameterInputType.Bool, "SPAN_START", "Span Start(Korea, AASHTO Standard, AASHO LRFD, PENNDOT, China, Taiwan, Australia, Poland)",
                    "Span Start(Korea, AASHTO Standard, AASHO LRFD, PENNDOT, China, Taiwan, Australia, Poland)", "", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Optional;
                p.DefaultValue = false;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            {
                // CENT_F is the only input here with a nonzero default, 0.5; the other numeric
                // inputs default to 0 and SPAN_START defaults to false.
                var p = data.AddParameter(MParameterInputType.Number, "CENT_F", "Centrifugal force factor (AASHTO LRFD)",
                    "Centrifugal force factor (AASHTO LRFD)", "", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Optional;
                p.DefaultValue = 0.5;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            // No APIKEY is set on this data, unlike the interior-pier and initial-force
            // components. The output is a single Data item that carries the assembled lane item.
            data.Output = new MParameter(MParameterInputType.Data, "LaneItemsofTrafficLineLanes",
                "Lane Items of Traffic Line Lanes", "Lane Items of Traffic Line Lanes",
                "Lane Items of Traffic Line Lanes", GH_ParamAccess.item);
        }
    }
}
