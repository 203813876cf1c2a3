/*
 * Declares two Grasshopper components that only describe their inputs and output; solving is left
 * to the inherited MComponentBase3. The first builds span information under the key SPAN from a
 * name, options, a list of numbers and a list of span items. The second builds one item from an
 * element number and a support value, and it sets no APIKEY. Both outputs are Data values, which
 * is the same input type as SPAN_BASE_ITEMS.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Properties;
using System;
using System.Drawing;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateSpanInformationComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.primary;

        public override GH_Exposure ExposureGen => GH_Exposure.hidden;

        /// <summary>
        /// Grasshopper finds a component in saved definitions by this Guid, so the literal must
        /// stay fixed. It must also stay distinct from the item component's Guid, which differs
        /// from it only in the last two hex digits.
        /// </summary>
        public override Guid ComponentGuid => new Guid("5370616E-496E-666F-726D-6174696F6E00");

        public CreateSpanInformationComponent() : base("Span Information", "Span Information", "Span Information", "Norbevia", "Structure") { }

        protected override Bitmap Icon => Resources.ico24_structure_wizard_spaninformation;

        /// <summary>
        /// Fills the MData handed in by the base class: the name, the API key, seven inputs in the
        /// order they are added, and then the single output.
        /// </summary>
        protected override void InitializeData(MData data)
        {
            data.Name = "Span Information";
            data.APIKEY = "SPAN";

            // KEY is the only optional input of this component; every other input is marked
            // Required.
            data.AddParameter(MParameterInputType.Int, "KEY", "ID", "ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "", null);
            data.AddParameter(MParameterInputType.Text, "NAME", "Span Name", "Span Name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // bEXACTSPAN is the one input here given a non-null default, false, and its key
            // reappears in the condition string of SPAN_LIST.
            data.AddParameter(MParameterInputType.Bool, "bEXACTSPAN", "Exact Span Option", "Exact Span Option", "", GH_ParamAccess.item, RequireOptionEnum.Required, false, "", "", null);
            data.AddParameter(MParameterInputType.Int, "DIRECTION", "Inner Direction of Multiple Girders", "Inner Direction of Multiple Girders", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "O", "", null);
            data.AddParameter(MParameterInputType.Int, "SECTTYPE", "Assign Elements", "Assign Elements", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "O", "", null);
            // List access delivers every number wired to SPAN_LIST at once. Its condition string,
            // bEXACTSPAN=TRUE, names the boolean input above.
            data.AddParameter(MParameterInputType.Number, "SPAN_LIST", "Span by Element Length", "Span by Element Length", "", GH_ParamAccess.list, RequireOptionEnum.Required, null, "", "bEXACTSPAN=TRUE", null);
            data.AddParameter(MParameterInputType.Data, "SPAN_BASE_ITEMS", "Span Items", "Span Items", "", GH_ParamAccess.list, RequireOptionEnum.Required, null, "", "", null);

            data.Output = new MParameter(MParameterInputType.Data, "SpanInformation", "Span Information", "Span Information", "Span Information", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null);
        }
    }

    public class CreateSpanInformationItemComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.primary;

        public override GH_Exposure ExposureGen => GH_Exposure.hidden;

        public override Guid ComponentGuid => new Guid("5370616E-496E-666F-726D-6174696F6E49");

        public CreateSpanInformationItemComponent() : base("Span Information Item", "Span Information Item", "Span Information Item", "Norbevia", "Structure") { }

        protected override Bitmap Icon => Resources.ico24_structure_wizard_spaninformation;

        protected override void InitializeData(MData data)
        {
            data.Name = "Span Information Item";

            data.AddParameter(MParameterInputType.Int, "ELEM_KEY", "Element Number", "Element Number", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "", null);
            // SUPPORT passes SPAN\\SUPPORT in the slot where DIRECTION and SECTTYPE pass O.
            data.AddParameter(MParameterInputType.Int, "SUPPORT", "Support Location", "Support Location", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "SPAN\\SUPPORT", "", null);

            data.Output = new MParameter(MParameterInputType.Data, "SpanInformationItem", "Span Information Item", "Span Information Item", "Span Information Item", GH_ParamAccess.item, RequireOptionEnum.Required, null, null, null, null);
        }
    }
}
