/*
 * Registers a component that builds one small-displacement initial element force record under API
 * key INMF. Its inputs are an optional ID, an element type defaulting to BEAM, a required element
 * ID and twelve end forces. Path strings map the twelve numeric inputs to ELEMENT_FORCES indices 0
 * to 11: six components at end i, then the same six at end j. InitializeData only declares this
 * schema and a single Data output, which the base class consumes.
 */
using System;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateSmallDispInitialElementForceComponent : MComponentBase3
    {
        public override GH_Exposure ExposureCivil => GH_Exposure.primary;
        public override GH_Exposure ExposureGen => GH_Exposure.primary;
        /// <summary>
        /// This GUID shares all but its last character with the control-data component's GUID, so
        /// the two must stay distinct and unchanged for saved definitions to resolve.
        /// </summary>
        public override Guid ComponentGuid => new Guid("536D616C-6C44-6973-7049-6E697469616D");

        public CreateSmallDispInitialElementForceComponent()
          : base("Small Disp. Initial Element Force", "Small Disp. Initial Element Force",
              "Small Disp. Initial Element Force",
              "Norbevia", "Misc.")
        {
        }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ico24_load_initialforcesetc_initialelementforces;

        protected override void InitializeData(MData data)
        {
            data.Name = "Small Disp. Initial Element Force";
            data.APIKEY = "INMF";
            {
                var p = data.AddParameter(MParameterInputType.Int, "KEY", "ID",
                    "ID", "", GH_ParamAccess.item);
                // KEY is optional with a null default here, unlike the Fixed KEY defaulting to 0
                // in the control-data and negative-moment components.
                p.RequireOption = RequireOptionEnum.Optional;
                p.DefaultValue = null;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            {
                var p = data.AddParameter(MParameterInputType.Text, "ELEM_TYPE", "Element Type",
                    "Element Type", "", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Required;
                // ELEM_TYPE is required yet defaults to "BEAM", so it is satisfied without a wire.
                // Its value list source is the path built from the API key and the parameter's own
                // name.
                p.DefaultValue = "BEAM";
                p.ValueListSource = "INMF\\ELEM_TYPE";
                p.VisibleCondition = "";
            }
            {
                var p = data.AddParameter(MParameterInputType.Int, "ELEM_KEY", "Element ID",
                    "Element ID", "", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Required;
                // ELEM_KEY has no default, so an element ID must always be supplied.
                p.DefaultValue = null;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            {
                // The fifth argument is a path into the record: "ELEMENT_FORCES\\0" places this
                // value at index 0 of ELEMENT_FORCES rather than under the parameter's own name.
                // Each path index must match the numeric suffix of the parameter name and the
                // i-then-j order. The control-data component builds the same path form at run time
                // for its combination entries.
                var p = data.AddParameter(MParameterInputType.Number, "ELEMENT_FORCES0", "Axial-i",
                    "Axial-i", "ELEMENT_FORCES\\0", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Optional;
                // Every force defaults to 0, so a record carrying only an axial force at end i
                // needs just ELEMENT_FORCES0 beside the required type and ID.
                p.DefaultValue = 0;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            {
                var p = data.AddParameter(MParameterInputType.Number, "ELEMENT_FORCES1", "Shear(y)-i",
                    "Shear(y)-i", "ELEMENT_FORCES\\1", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Optional;
                p.DefaultValue = 0;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            {
                var p = data.AddParameter(MParameterInputType.Number, "ELEMENT_FORCES2", "Shear(z)-i",
                    "Shear(z)-i", "ELEMENT_FORCES\\2", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Optional;
                p.DefaultValue = 0;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            {
                var p = data.AddParameter(MParameterInputType.Number, "ELEMENT_FORCES3", "Torsion-i",
                    "Torsion-i", "ELEMENT_FORCES\\3", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Optional;
                p.DefaultValue = 0;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            {
                var p = data.AddParameter(MParameterInputType.Number, "ELEMENT_FORCES4", "Moment(y)-i",
                    "Moment(y)-i", "ELEMENT_FORCES\\4", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Optional;
                p.DefaultValue = 0;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            {
                var p = data.AddParameter(MParameterInputType.Number, "ELEMENT_FORCES5", "Moment(z)-i",
                    "Moment(z)-i", "ELEMENT_FORCES\\5", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Optional;
                p.DefaultValue = 0;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            {
                // Indices 6 to 11 repeat the order of 0 to 5 for end j: axial, shear y, shear z,
                // torsion, moment y, moment z. For example, Moment(z)-j sits at 11, six places
                // after Moment(z)-i at 5.
                var p = data.AddParameter(MParameterInputType.Number, "ELEMENT_FORCES6", "Axial-j",
                    "Axial-j", "ELEMENT_FORCES\\6", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Optional;
                p.DefaultValue = 0;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            {
                var p = data.AddParameter(MParameterInputType.Number, "ELEMENT_FORCES7", "Shear(y)-j",
                    "Shear(y)-j", "ELEMENT_FORCES\\7", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Optional;
                p.DefaultValue = 0;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            {
                var p = data.AddParameter(MParameterInputType.Number, "ELEMENT_FORCES8", "Shear(z)-j",
                    "Shear(z)-j", "ELEMENT_FORCES\\8", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Optional;
                p.DefaultValue = 0;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            {
                var p = data.AddParameter(MParameterInputType.Number, "ELEMENT_FORCES9", "Torsion-j",
                    "Torsion-j", "ELEMENT_FORCES\\9", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Optional;
                p.DefaultValue = 0;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            {
                var p = data.AddParameter(MParameterInputType.Number, "ELEMENT_FORCES10", "Moment(y)-j",
                    "Moment(y)-j", "ELEMENT_FORCES\\10", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Optional;
                p.DefaultValue = 0;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            {
                var p = data.AddParameter(MParameterInputType.Number, "ELEMENT_FORCES11", "Moment(z)-j",
                    "Moment(z)-j", "ELEMENT_FORCES\\11", GH_ParamAccess.item);
                p.RequireOption = RequireOptionEnum.Optional;
                p.DefaultValue = 0;
                p.ValueListSource = "";
                p.VisibleCondition = "";
            }
            // The output is one Data item holding the whole record, with all twelve forces
            // gathered under ELEMENT_FORCES.
            data.Output = new MParameter(MParameterInputType.Data, "SmallDispInitialElementForce",
                "Small Disp. Initial Element Force", "Small Disp. Initial Element Force",
                "Small Disp. Initial Element Force", GH_ParamAccess.item);
        }
    }
}
