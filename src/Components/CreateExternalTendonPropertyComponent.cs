/*
 * Declares the inputs of an external tendon property component sent under the TDNT key, with TYPE
 * fixed to EXTERNAL and LT fixed to PRE. Besides identity and icon, only InitializeData is
 * overridden. The component is therefore an ordered parameter list and one Data output. The list
 * holds common tendon data first, then relaxation inputs whose conditions refer to bRELAX and the
 * RM code.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using System;
using System.Windows.Forms;

namespace GrasshopperNorbeviaLink.Components
{
    public class CreateExternalTendonPropertyComponent : MComponentBase3
    {
        /// <summary>
        /// Uses primary exposure in both Civil and Gen, the same tier as the post-tension property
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
            get { return new Guid("{45787465-726E-616C-5465-6E646F6E5072}"); }
        }
        public CreateExternalTendonPropertyComponent()
            : base("External Tendon Property", "External Tendon Property", "External Tendon Property", "Norbevia", "Prestress") { }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.ico24_load_prestressloads_tendonproperty; }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "External Tendon Property";
            // Shares the TDNT key with the post-tension property component; the fixed TYPE and LT
            // values and a few inputs tell the two apart.
            data.APIKEY = "TDNT";

            data.AddParameter(MParameterInputType.Int, "KEY", "Tendon property ID", "Tendon property ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null);
            data.AddParameter(MParameterInputType.Text, "NAME", "Tendon name", "Tendon name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);
            // TYPE is Fixed to EXTERNAL and LT to PRE. In the 3D spline profile's AUTO mapping,
            // EXTERNAL yields AUTO1 whatever LT is.
            data.AddParameter(MParameterInputType.Text, "TYPE", "Internal or External", "Internal or External", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "EXTERNAL");
            data.AddParameter(MParameterInputType.Text, "LT", "Pre-tension or Post-tension", "Pre-tension or Post-tension", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "PRE");
            data.AddParameter(MParameterInputType.Int, "MATL", "Tendon material ID", "Tendon material ID", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);
            data.AddParameter(MParameterInputType.Number, "AREA", "Total tendon area", "Total tendon area", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);

            // bRELAX is Required with no default, and most relaxation inputs below carry
            // bRELAX=TRUE together with an RM condition.
            data.AddParameter(MParameterInputType.Bool, "bRELAX", "Relaxation Coefficient", "Relaxation Coefficient", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);
            // RM is a Required integer code looked up through TDNT\RM; the RM lists in the
            // conditions below refer to these codes.
            data.AddParameter(MParameterInputType.Int, "RM", "Relaxation Coefficient - Code", "Relaxation Coefficient - Code", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "TDNT\\RM");
            // RV and RV_R cover RM codes with no overlap, 0|7|4|5|6 against 9|8|1. RV_R passes RV
            // in the slot where most inputs pass an empty string.
            data.AddParameter(MParameterInputType.Number, "RV", "Relaxation Coefficient - Factor", "Relaxation Coefficient - Factor", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "TDNT\\RV", "bRELAX=TRUE,RM=0|7|4|5|6");
            data.AddParameter(MParameterInputType.Number, "RV_R", "Relaxation Coefficient - Factor", "Relaxation Coefficient - Factor", "RV", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "bRELAX=TRUE,RM=9|8|1");
            // US and YS pass no default value, unlike the optional numbers around them, which
            // default to 0.
            data.AddParameter(MParameterInputType.Number, "US", "Ultimate strength", "Ultimate strength", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Number, "YS", "Yield strength", "Yield strength", "", GH_ParamAccess.item, RequireOptionEnum.Optional);
            data.AddParameter(MParameterInputType.Number, "FF", "Curvature", "Curvature", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "ASB", "Anchorage slip - Begin", "Anchorage slip - Begin", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "ASE", "Anchorage slip - End", "Anchorage slip - End", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            // bOSRF, FPK and LR share the condition RM=2|10|3|12 and, unlike the neighbouring
            // relaxation inputs, do not include bRELAX=TRUE.
            data.AddParameter(MParameterInputType.Bool, "bOSRF", "Application of overstress reduction", "Application of overstress reduction", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "RM=2|10|3|12");
            // FT and FT_JTG also cover separate RM codes, 10|3|12|11 against 2. FT_JTG names FT in
            // the same slot where RV_R names RV.
            data.AddParameter(MParameterInputType.Number, "FT", "Relaxation coefficient - Xi", "Relaxation coefficient - Xi", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "bRELAX=TRUE,RM=10|3|12|11");
            data.AddParameter(MParameterInputType.Number, "FT_JTG", "Relaxation coefficient - Xi", "Relaxation coefficient - Xi", "FT", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "TDNT\\FT_JTG", "bRELAX=TRUE,RM=2");
            data.AddParameter(MParameterInputType.Number, "FPK", "Characteristic value of strength", "Characteristic value of strength", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "RM=2|10|3|12");
            data.AddParameter(MParameterInputType.Bool, "LR", "Low Relaxation", "Low Relaxation", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "RM=2|10|3|12");
            // TDMFK applies only to RM 9 and TDMFNAME only to RM 100, each together with
            // bRELAX=TRUE.
            data.AddParameter(MParameterInputType.Int, "TDMFK", "Relaxation coefficient class", "Relaxation coefficient class", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "TDNT\\TDMFK", "bRELAX=TRUE,RM=9");
            data.AddParameter(MParameterInputType.Text, "TDMFNAME", "Relaxation Function Name", "Relaxation Function Name", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "bRELAX=TRUE,RM=100");
            // ALPHA appears only in this external property; the post-tension component has no
            // matching input.
            data.AddParameter(MParameterInputType.Number, "ALPHA", "External cable moment magnifier", "External cable moment magnifier", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);

            // Produces one Data item named ExternalTendonProperty.
            data.Output = new MParameter(MParameterInputType.Data, "ExternalTendonProperty", "External Tendon Property", "External Tendon Property", "External Tendon Property", GH_ParamAccess.item, RequireOptionEnum.Required, null);
        }
    }
}
