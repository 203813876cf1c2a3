/*
 * Declares the inputs of a post-tension tendon property component under the TDNT key, with TYPE
 * fixed to INTERNAL and LT to POST. Besides identity and icon, only InitializeData is overridden,
 * so the component is its ordered parameter list and one Data output. The relaxation inputs repeat
 * those of the external property component, with the same RM and bRELAX conditions. This component
 * adds duct diameter, wobble friction, bond type and wobble inputs, and it has no ALPHA input.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using System;
using System.Windows.Forms;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreatePosttensionTendonPropertyComponent : MComponentBase3
    {
        /// <summary>
        /// Uses primary exposure in both Civil and Gen, matching the external tendon property
        /// component.
        /// </summary>
        public override GH_Exposure ExposureCivil
        {
            get { return GH_Exposure.primary; }
        }
        public override GH_Exposure ExposureGen
        {
            get { return GH_Exposure.primary; }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("{506F7374-7465-6E73-696F-6E54656E646F}"); }
        }
        public CreatePosttensionTendonPropertyComponent()
            : base("Post-tension Tendon Property", "Post-tension Tendon Property", "Post-tension Tendon Property", "Norbevia", "Prestress") { }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.ico24_load_prestressloads_tendonproperty; }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "Post-tension Tendon Property";
            // Uses the same TDNT key as the external property component; only the fixed TYPE and
            // LT values and the added inputs differ.
            data.APIKEY = "TDNT";

            data.AddParameter(MParameterInputType.Int, "KEY", "Tendon property ID", "Tendon property ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null);
            data.AddParameter(MParameterInputType.Text, "NAME", "Tendon name", "Tendon name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);
            // INTERNAL with POST is the one INTERNAL pairing that the 3D spline profile's AUTO
            // mapping turns into AUTO1; INTERNAL with PRE would give AUTO2.
            data.AddParameter(MParameterInputType.Text, "TYPE", "Internal or External", "Internal or External", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "INTERNAL");
            data.AddParameter(MParameterInputType.Text, "LT", "Pre-tension or Post-tension", "Pre-tension or Post-tension", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "POST");
            data.AddParameter(MParameterInputType.Int, "MATL", "Tendon material ID", "Tendon material ID", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);
            data.AddParameter(MParameterInputType.Number, "AREA", "Total tendon area", "Total tendon area", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);
            // D_AREA is Required with no default, and it has no matching input in the external
            // property component.
            data.AddParameter(MParameterInputType.Number, "D_AREA", "Post-Tension : Duct diameter", "Post-Tension : Duct diameter", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);

            // bRELAX and RM are both Required with no default. The RM code lists in the later
            // conditions refer to the codes looked up through TDNT\RM.
            data.AddParameter(MParameterInputType.Bool, "bRELAX", "Relaxation Coefficient", "Relaxation Coefficient", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);
            data.AddParameter(MParameterInputType.Int, "RM", "Relaxation Coefficient - Code", "Relaxation Coefficient - Code", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "TDNT\\RM");
            // RV covers RM 0|7|4|5|6 and RV_R covers 9|8|1. RV_R passes RV in the slot that most
            // inputs leave empty.
            data.AddParameter(MParameterInputType.Number, "RV", "Relaxation Coefficient - Factor", "Relaxation Coefficient - Factor", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "TDNT\\RV", "bRELAX=TRUE,RM=0|7|4|5|6");
            data.AddParameter(MParameterInputType.Number, "RV_R", "Relaxation Coefficient - Factor", "Relaxation Coefficient - Factor", "RV", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "bRELAX=TRUE,RM=9|8|1");
            // US and YS pass no default, while the friction and slip numbers that follow default
            // to 0.
            data.AddParameter(MParameterInputType.Number, "US", "Ultimate strength", "Ultimate strength", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Number, "YS", "Yield strength", "Yield strength", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Number, "FF", "Curvature", "Curvature", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "WF", "Wobble friction factor", "Wobble friction factor", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "ASB", "Anchorage slip - Begin", "Anchorage slip - Begin", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "ASE", "Anchorage slip - End", "Anchorage slip - End", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            // bBONDED is the only boolean in this list with a non-null default, true.
            data.AddParameter(MParameterInputType.Bool, "bBONDED", "Bond type", "Bond type", "", GH_ParamAccess.item, RequireOptionEnum.Optional, true);
            // bOSRF, FPK and LR depend on RM=2|10|3|12 alone, without bRELAX=TRUE.
            data.AddParameter(MParameterInputType.Bool, "bOSRF", "Application of overstress reduction", "Application of overstress reduction", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "RM=2|10|3|12");
            data.AddParameter(MParameterInputType.Number, "FT", "Relaxation coefficient - Xi", "Relaxation coefficient - Xi", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "bRELAX=TRUE,RM=10|3|12|11");
            // FT_JTG applies only for RM 2 and FT for RM 10|3|12|11, both with bRELAX=TRUE. FT_JTG
            // names FT in the slot where RV_R names RV.
            data.AddParameter(MParameterInputType.Number, "FT_JTG", "Relaxation coefficient - Xi", "Relaxation coefficient - Xi", "FT", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "TDNT\\FT_JTG", "bRELAX=TRUE,RM=2");
            data.AddParameter(MParameterInputType.Number, "FPK", "Characteristic value of strength", "Characteristic value of strength", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "RM=2|10|3|12");
            data.AddParameter(MParameterInputType.Bool, "LR", "Low Relaxation", "Low Relaxation", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "RM=2|10|3|12");
            data.AddParameter(MParameterInputType.Int, "TDMFK", "Relaxation coefficient class", "Relaxation coefficient class", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "TDNT\\TDMFK", "bRELAX=TRUE,RM=9");
            // W_TYPE and W_ANGLE carry no condition and default to 0; W_TYPE is an integer code
            // looked up through TDNT\W_TYPE.
            data.AddParameter(MParameterInputType.Int, "W_TYPE", "Wobble type", "Wobble type", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "TDNT\\W_TYPE");
            data.AddParameter(MParameterInputType.Number, "W_ANGLE", "Unintendional angular displacement (k)", "Unintendional angular displacement (k)", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            // TDMFNAME applies only for RM 100 with bRELAX=TRUE.
            data.AddParameter(MParameterInputType.Text, "TDMFNAME", "Relaxation Function Name", "Relaxation Function Name", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "bRELAX=TRUE,RM=100");

            // Produces one Data item named PosttensionTendonProperty.
            data.Output = new MParameter(MParameterInputType.Data, "PosttensionTendonProperty", "Post-tension Tendon Property", "Post-tension Tendon Property", "Post-tension Tendon Property", GH_ParamAccess.item, RequireOptionEnum.Required, null);
        }
    }
}
