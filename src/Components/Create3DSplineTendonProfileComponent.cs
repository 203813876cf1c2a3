/*
 * Declares a Grasshopper component that describes one tendon profile given as xyz points under the
 * TDNA key. InitializeData registers the inputs in a fixed order. Many inputs carry a default, a
 * lookup string and a condition on another input's value. It also sets one Data output.
 * AddUserParameter then works on the values already held in MData. When the transfer length option
 * is AUTO, it folds the tendon type and tensioning type into one AUTO1 or AUTO2 code, writes that
 * code back to LENG_OPT, and clears TYPE and LT.
 */
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Rhino.Geometry;

namespace GrasshopperNorbeviaLink.Components
{
    public class Create3DSplineTendonProfileComponent : MComponentBase3
    {
        /// <summary>
        /// Both the Civil and Gen exposures place this component in the secondary tier, while the
        /// two tendon property components use primary.
        /// </summary>
        public override GH_Exposure ExposureCivil
        {
            get { return GH_Exposure.secondary; }
        }
        public override GH_Exposure ExposureGen
        {
            get { return GH_Exposure.secondary; }
        }

        /// <summary>
        /// Grasshopper identifies a component by ComponentGuid in saved definitions, so this value
        /// must stay fixed and unique among components.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("{33445370-6C69-6E65-5465-6E646F6E5072}"); }
        }
        public Create3DSplineTendonProfileComponent()
            : base("3D Spline Tendon Profile", "3D Spline Tendon Profile", "3D Spline Tendon Profile", "Norbevia", "Prestress") { }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.ico24_load_prestressloads_tendonprofile; }
        }

        protected override void InitializeData(MData data)
        {
            data.Name = "3D Spline Tendon Profile";
            // TDNA also prefixes the lookup strings given to LENG_OPT, SHAPE, AXIS, GR_AXIS, DIR,
            // INS_PT and AXIS_IJ below.
            data.APIKEY = "TDNA";

            data.AddParameter(MParameterInputType.Int, "KEY", "Tendon Profile ID", "Tendon Profile ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null);
            data.AddParameter(MParameterInputType.Text, "NAME", "Tendon Name", "Tendon Name", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);
            data.AddParameter(MParameterInputType.Int, "TDN_PROP", "Tendon Property ID", "Tendon Property ID", "", GH_ParamAccess.item, RequireOptionEnum.Required, null);
            data.AddParameter(MParameterInputType.Int, "TDN_GRUP", "Tendon Group ID", "Tendon Group ID", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null);
            data.AddParameter(MParameterInputType.Int, "ELEM", "Assigned Elements ID", "Assigned Elements ID", "", GH_ParamAccess.list, RequireOptionEnum.Required, null);
            data.AddParameter(MParameterInputType.Bool, "bTP", "Typical Tendon", "Typical Tendon", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);
            // CNT carries the condition bTP=TRUE, so the tendon count is tied to the Typical
            // Tendon flag, which defaults to false.
            data.AddParameter(MParameterInputType.Number, "CNT", "No. of Tendons", "No. of Tendons", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "bTP=TRUE");

            // INPUT and CURVE are Fixed to 3D and SPLINE; these two values make this the 3D spline
            // form of the profile.
            data.AddParameter(MParameterInputType.Text, "INPUT", "Input Type", "Input Type", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "3D");
            data.AddParameter(MParameterInputType.Text, "CURVE", "Curve Type", "Curve Type", "", GH_ParamAccess.item, RequireOptionEnum.Fixed, "SPLINE");
            data.AddParameter(MParameterInputType.Number, "BELENG", "Straight Length of Tendon - Begin", "Straight Length of Tendon - Begin", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "ELENG", "Straight Length of Tendon - End", "Straight Length of Tendon - End", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);

            // LENG_OPT splits the next inputs into two groups: TYPE and LT carry LENG_OPT=AUTO,
            // and BLEN and ELEN carry LENG_OPT=USER. AddUserParameter later replaces an AUTO
            // value.
            data.AddParameter(MParameterInputType.Text, "LENG_OPT", "Transfer Length Option", "Transfer Length Option", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "TDNA\\LENG_OPT");
            data.AddParameter(MParameterInputType.Text, "TYPE", "Tendon Type", "Tendon Type (EXTERNAL / INTERNAL)", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "LENG_OPT=AUTO");
            data.AddParameter(MParameterInputType.Text, "LT", "Tensioning Type", "Tensioning Type (PRE / POST)", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "LENG_OPT=AUTO");
            data.AddParameter(MParameterInputType.Number, "BLEN", "Transfer Length - Begin", "Transfer Length - Begin", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "LENG_OPT=USER");
            data.AddParameter(MParameterInputType.Number, "ELEN", "Transfer Length - End", "Transfer Length - End", "", GH_ParamAccess.item, RequireOptionEnum.Optional, null, "", "LENG_OPT=USER");

            data.AddParameter(MParameterInputType.Number, "DeBondBLEN", "Debonded Length - Begin", "Debonded Length - Begin", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Number, "DeBondELEN", "Debonded Length - End", "Debonded Length - End", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);

            // SHAPE is Required and divides the following inputs by their conditions into STRAIGHT
            // (IP to GR_ANGLE), CURVE (RC0 to DIR) and ELEMENT (INS_PT to OFF_YZ1).
            data.AddParameter(MParameterInputType.Text, "SHAPE", "Reference Axis", "Reference Axis", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "TDNA\\SHAPE");
            data.AddParameter(MParameterInputType.Number, "XAR_ANGLE", "x Axis Rot. Angle", "x Axis Rot. Angle", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0);
            data.AddParameter(MParameterInputType.Bool, "bPJ", "Projection", "Projection", "", GH_ParamAccess.item, RequireOptionEnum.Optional, false);

            data.AddParameter(MParameterInputType.Point, "IP", "Profile Insertion Point", "Profile Insertion Point", "", GH_ParamAccess.item, RequireOptionEnum.Optional, new Point3d(0, 0, 0), "", "SHAPE=STRAIGHT");
            data.AddParameter(MParameterInputType.Text, "AXIS", "x Axis Direction Type", "x Axis Direction Type", "", GH_ParamAccess.item, RequireOptionEnum.Optional, "X", "TDNA\\AXIS", "SHAPE=STRAIGHT");
            // VEC has two conditions, SHAPE=STRAIGHT and AXIS=VECTOR, so the direction point is
            // paired only with the VECTOR axis type.
            data.AddParameter(MParameterInputType.Point, "VEC", "x Axis Direction", "x Axis Direction", "", GH_ParamAccess.item, RequireOptionEnum.Optional, new Point3d(0, 0, 0), "", "SHAPE=STRAIGHT,AXIS=VECTOR");
            data.AddParameter(MParameterInputType.Text, "GR_AXIS", "Grad. Rot. Angle Type", "Grad. Rot. Angle Type", "", GH_ParamAccess.item, RequireOptionEnum.Optional, "Y", "TDNA\\GR_AXIS", "SHAPE=STRAIGHT");
            data.AddParameter(MParameterInputType.Number, "GR_ANGLE", "Grad. Rot. Angle", "Grad. Rot. Angle", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "SHAPE=STRAIGHT");

            // RC0 and RC1 pass RC\0 and RC\1 in the slot where most inputs pass an empty string;
            // OFF_YZ0 and OFF_YZ1 do the same with OFF_YZ.
            data.AddParameter(MParameterInputType.Number, "RC0", "Radius Center X", "Radius Center X", "RC\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "SHAPE=CURVE");
            data.AddParameter(MParameterInputType.Number, "RC1", "Radius Center Y", "Radius Center Y", "RC\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "SHAPE=CURVE");
            data.AddParameter(MParameterInputType.Number, "OFFSET", "Offset", "Offset", "", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "SHAPE=CURVE");
            data.AddParameter(MParameterInputType.Text, "DIR", "Direction", "Direction", "", GH_ParamAccess.item, RequireOptionEnum.Optional, "CW", "TDNA\\DIR", "SHAPE=CURVE");

            data.AddParameter(MParameterInputType.Text, "INS_PT", "Profile Insertion Point Type", "Profile Insertion Point Type", "", GH_ParamAccess.item, RequireOptionEnum.Optional, "END-I", "TDNA\\INS_PT", "SHAPE=ELEMENT");
            // INS_ELEM is the only Required input in the ELEMENT group and has no default, unlike
            // its optional neighbours.
            data.AddParameter(MParameterInputType.Int, "INS_ELEM", "Profile Insertion Point Element ID", "Profile Insertion Point Element ID", "", GH_ParamAccess.item, RequireOptionEnum.Required, null, "", "SHAPE=ELEMENT");
            data.AddParameter(MParameterInputType.Text, "AXIS_IJ", "x Axis Direction Type", "x Axis Direction Type", "", GH_ParamAccess.item, RequireOptionEnum.Optional, "I-J", "TDNA\\AXIS_IJ", "SHAPE=ELEMENT");
            data.AddParameter(MParameterInputType.Number, "OFF_YZ0", "Offset Y", "Offset Y", "OFF_YZ\\0", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "SHAPE=ELEMENT");
            data.AddParameter(MParameterInputType.Number, "OFF_YZ1", "Offset Z", "Offset Z", "OFF_YZ\\1", GH_ParamAccess.item, RequireOptionEnum.Optional, 0, "", "SHAPE=ELEMENT");

            // PROF is a list of Data items holding the xyz profile; it is Required and has no
            // default.
            data.AddParameter(MParameterInputType.Data, "PROF", "Tendon Profile - xyz (Input Type : 3D)", "Tendon Profile - xyz (Input Type : 3D)", "", GH_ParamAccess.list, RequireOptionEnum.Required, null);

            // The single output is one Data item named 3DSplineTendonProfile.
            data.Output = new MParameter(MParameterInputType.Data, "3DSplineTendonProfile", "3D Spline Tendon Profile", "3D Spline Tendon Profile", "3D Spline Tendon Profile", GH_ParamAccess.item, RequireOptionEnum.Required, null);
        }

        /// <summary>
        /// Acts only when LENG_OPT equals AUTO, ignoring case; otherwise it leaves every parameter
        /// untouched. After a rewrite LENG_OPT holds AUTO1 or AUTO2, so running it again on the
        /// same data changes nothing.
        /// </summary>
        protected override void AddUserParameter(MData data)
        {
            // 1. 선행 옵션 값 확인
            string leng_opt = data.GetValue("LENG_OPT") as string;
            // TYPE is read before the AUTO check, but it is used only inside it.
            string tdnType = data.GetValue("TYPE") as string;

            // 2. 조건 확인: '전이장 옵션'이 'AUTO' 인지 확인
            if (!string.IsNullOrEmpty(leng_opt) && leng_opt.Equals("AUTO", StringComparison.OrdinalIgnoreCase))
            {
                string tdnLt = data.GetValue("LT") as string;
                // Both TYPE and LT must be non-empty to derive a code. If either is null or empty,
                // the method returns with LENG_OPT still AUTO and TYPE and LT kept.
                if (string.IsNullOrEmpty(tdnType) || string.IsNullOrEmpty(tdnLt))
                {
                    return;
                }

                // The mapping compares case-insensitively. EXTERNAL gives AUTO1 whatever LT holds;
                // for example, EXTERNAL with PRE gives AUTO1.
                if(tdnType.Equals("EXTERNAL", StringComparison.OrdinalIgnoreCase))
                {
                    tdnType = "AUTO1";
                }
                else if(tdnType.Equals("INTERNAL", StringComparison.OrdinalIgnoreCase))
                {
                    // For INTERNAL, only LT equal to POST gives AUTO1; INTERNAL with PRE, or with
                    // any other LT text, gives AUTO2.
                    tdnType = tdnLt.Equals("POST", StringComparison.OrdinalIgnoreCase) ? "AUTO1" : "AUTO2";
                }
                else
                {
                    // Any TYPE other than EXTERNAL or INTERNAL, such as a misspelled value, falls
                    // through to AUTO2 without an error.
                    tdnType = "AUTO2";
                }

                List<MParameter> parameters = data.GetParameterList();
                // Parameters are matched by JKey with ordinal, case-sensitive equality. If no
                // parameter has that key, the code is not written and no error is raised.
                var modifyParam = parameters.FirstOrDefault(p => p.JKey == "LENG_OPT");
                if (modifyParam != null)
                {
                    modifyParam.Value = tdnType; // 새 값으로 덮어쓰기
                }

                // TYPE and LT are cleared after the code is stored. From then on their content
                // survives only as the AUTO1 or AUTO2 value in LENG_OPT.
                var tdnTypeParam = parameters.FirstOrDefault(p => p.JKey == "TYPE");
                var tdnLtParam = parameters.FirstOrDefault(p => p.JKey == "LT");

                if (tdnTypeParam != null)
                {
                    tdnTypeParam.Value = null;
                }
                if (tdnLtParam != null)
                {
                    tdnLtParam.Value = null;
                }
            }
        }
    }
}
