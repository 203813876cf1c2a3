/*
 * Section object for the PSC1Cell layout, built on MObject with the type name "SECT". Callers fill
 * the public fields and then call Build, which sets MObjectId from ID and writes each field into
 * JSon through SetJValue. The ID and name go at the root, and the four PSC size lists go under
 * SECT_BEFORE\SECT_I. The joint flags, shear and web-thickness options, offsets, warping settings
 * and TYPE/Y_VAR/Z_VAR go directly under SECT_BEFORE.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GrasshopperNorbeviaLink.Components
{
    internal class MiSectPSC1Cell : MObject
    {
        /// <summary>
        /// Used both as MObjectId and as the "ID" key in the JSON, so it must be set before Build.
        /// </summary>
        public int? ID;
        public string SECT_NAME;
        public string SHAPE;
        /// <summary>
        /// The list fields start empty rather than null, so Build always passes a list for them.
        /// </summary>
        public List<bool> JOINT = new List<bool>();
        public List<double> vSIZE_PSC_A = new List<double>();
        public List<double> vSIZE_PSC_B = new List<double>();
        public List<double> vSIZE_PSC_C = new List<double>();
        public List<double> vSIZE_PSC_D = new List<double>();
        /// <summary>
        /// Each entry is itself a list of flags, so it is passed to SetJValue as a list of lists.
        /// </summary>
        public List<List<bool>> USE_AUTO_SHEAR_CHK_POS = new List<List<bool>>();
        public double? AUTO_SHEAR_CHK_POS;
        public List<bool> USE_WEB_THICK = new List<bool>();
        public double? WEB_THICK;
        public List<List<bool>> USE_WEB_THICK_SHEAR = new List<List<bool>>();
        public double? WEB_THICK_SHEAR;
        public string OFFSET_PT;
        public int? OFFSET_CENTER;
        public int? HORZ_OFFSET_OPT;
        public double? USERDEF_OFFSET_YI;
        public int? VERT_OFFSET_OPT;
        public double? USERDEF_OFFSET_ZI;
        public int? USER_OFFSET_REF;
        public bool? USE_SHEAR_DEFORM;
        public bool? USE_WARPING_EFFECT;
        public bool? WARPING_CHK;
        public double? WARPING_CHK_POS_I;
        public int? TYPE;
        public int? Y_VAR;
        public int? Z_VAR;

        /// <summary>
        /// The id and jObj arguments are passed straight to MObject along with the type name
        /// "SECT".
        /// </summary>
        public MiSectPSC1Cell(int id = 0, JObject jObj = null) : base("SECT", id, jObj)
        {
        }

        /// <summary>
        /// Unlike MiSect.Build, this does not first replace JSon with a new object, so the keys are
        /// written into whatever object JSon already holds.
        /// </summary>
        public override void Build()
        {
            // ID.Value throws InvalidOperationException while ID is null, so Build stops before
            // any key is written.
            MObjectId = this.ID.Value;
            SetJValue("ID", this.ID);
            SetJValue("SECT_NAME", this.SECT_NAME);
            SetJValue("SECT_BEFORE\\SHAPE", this.SHAPE);
            SetJValue("SECT_BEFORE\\JOINT", this.JOINT);
            // Only the I-end group SECT_I is filled here, and there are no SECT_J paths.
            SetJValue("SECT_BEFORE\\SECT_I\\vSIZE_PSC_A", this.vSIZE_PSC_A);
            SetJValue("SECT_BEFORE\\SECT_I\\vSIZE_PSC_B", this.vSIZE_PSC_B);
            SetJValue("SECT_BEFORE\\SECT_I\\vSIZE_PSC_C", this.vSIZE_PSC_C);
            SetJValue("SECT_BEFORE\\SECT_I\\vSIZE_PSC_D", this.vSIZE_PSC_D);
            // From here on the keys sit directly under SECT_BEFORE.
            SetJValue("SECT_BEFORE\\USE_AUTO_SHEAR_CHK_POS", this.USE_AUTO_SHEAR_CHK_POS);
            SetJValue("SECT_BEFORE\\AUTO_SHEAR_CHK_POS", this.AUTO_SHEAR_CHK_POS);
            SetJValue("SECT_BEFORE\\USE_WEB_THICK", this.USE_WEB_THICK);
            SetJValue("SECT_BEFORE\\WEB_THICK", this.WEB_THICK);
            SetJValue("SECT_BEFORE\\USE_WEB_THICK_SHEAR", this.USE_WEB_THICK_SHEAR);
            SetJValue("SECT_BEFORE\\WEB_THICK_SHEAR", this.WEB_THICK_SHEAR);
            SetJValue("SECT_BEFORE\\OFFSET_PT", this.OFFSET_PT);
            SetJValue("SECT_BEFORE\\OFFSET_CENTER", this.OFFSET_CENTER);
            SetJValue("SECT_BEFORE\\HORZ_OFFSET_OPT", this.HORZ_OFFSET_OPT);
            SetJValue("SECT_BEFORE\\USERDEF_OFFSET_YI", this.USERDEF_OFFSET_YI);
            SetJValue("SECT_BEFORE\\VERT_OFFSET_OPT", this.VERT_OFFSET_OPT);
            SetJValue("SECT_BEFORE\\USERDEF_OFFSET_ZI", this.USERDEF_OFFSET_ZI);
            SetJValue("SECT_BEFORE\\USER_OFFSET_REF", this.USER_OFFSET_REF);
            SetJValue("SECT_BEFORE\\USE_SHEAR_DEFORM", this.USE_SHEAR_DEFORM);
            SetJValue("SECT_BEFORE\\USE_WARPING_EFFECT", this.USE_WARPING_EFFECT);
            SetJValue("SECT_BEFORE\\WARPING_CHK", this.WARPING_CHK);
            SetJValue("SECT_BEFORE\\WARPING_CHK_POS_I", this.WARPING_CHK_POS_I);
            // TYPE, Y_VAR and Z_VAR are also written under SECT_BEFORE, not at the root.
            SetJValue("SECT_BEFORE\\TYPE", this.TYPE);
            SetJValue("SECT_BEFORE\\Y_VAR", this.Y_VAR);
            SetJValue("SECT_BEFORE\\Z_VAR", this.Z_VAR);
        }
    }
}
