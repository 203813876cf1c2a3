/*
 * Tapered PSC1Cell section, built on MObject with the type name "SECT". Callers fill the public
 * fields and then call Build. Build sets MObjectId from ID and writes each field through
 * SetJValue, with the ID, name and SECTTYPE at the root. The I-end size lists go under
 * SECT_BEFORE\SECT_I, the J-end lists under SECT_BEFORE\SECT_J, and the remaining options directly
 * under SECT_BEFORE.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GrasshopperNorbeviaLink.Components
{
    internal class MiSectPSC1CellTapered : MObject
    {
        /// <summary>
        /// Used both as MObjectId and as the "ID" key in the JSON, so it must be set before Build.
        /// </summary>
        public int? ID;
        public string SECT_NAME;
        public string SECTTYPE;
        public string SHAPE;
        /// <summary>
        /// Unlike in MiSectPSC1Cell, the list fields here are not initialized and stay null until
        /// assigned.
        /// </summary>
        public List<bool> JOINT;
        public List<double> vSIZE_PSC_A;
        public List<double> vSIZE_PSC_B;
        public List<double> vSIZE_PSC_C;
        public List<double> vSIZE_PSC_D;
        /// <summary>
        /// Each entry is itself a list of flags, so it is passed to SetJValue as a list of lists.
        /// </summary>
        public List<List<bool>> USE_AUTO_SHEAR_CHK_POS;
        public double? AUTO_SHEAR_CHK_POS;
        public List<bool> USE_WEB_THICK;
        public double? WEB_THICK;
        public List<List<bool>> USE_WEB_THICK_SHEAR;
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
        /// <summary>
        /// These four lists hold the J-end sizes and pair with the I-end lists vSIZE_PSC_A to
        /// vSIZE_PSC_D.
        /// </summary>
        public List<double> vSIZE_PSC_A_J;
        public List<double> vSIZE_PSC_B_J;
        public List<double> vSIZE_PSC_C_J;
        public List<double> vSIZE_PSC_D_J;
        public int? TYPE;
        public int? Y_VAR;
        public int? Z_VAR;

        public MiSectPSC1CellTapered(int id = 0, JObject jObj = null) : base("SECT", id, jObj)
        {
        }

        /// <summary>
        /// As in MiSectPSC1Cell, JSon is not replaced first, so the keys are written into the
        /// existing object.
        /// </summary>
        public override void Build()
        {
            // ID.Value throws InvalidOperationException while ID is null, so Build stops before
            // any key is written.
            MObjectId = this.ID.Value;
            SetJValue("ID", ID);
            SetJValue("SECT_NAME", SECT_NAME);
            // SECTTYPE is written at the root next to the name. MiSectPSC1Cell.Build does not
            // write this key.
            SetJValue("SECTTYPE", SECTTYPE);
            SetJValue("SECT_BEFORE\\SHAPE", SHAPE);
            SetJValue("SECT_BEFORE\\JOINT", JOINT);
            SetJValue("SECT_BEFORE\\SECT_I\\vSIZE_PSC_A", vSIZE_PSC_A);
            SetJValue("SECT_BEFORE\\SECT_I\\vSIZE_PSC_B", vSIZE_PSC_B);
            SetJValue("SECT_BEFORE\\SECT_I\\vSIZE_PSC_C", vSIZE_PSC_C);
            SetJValue("SECT_BEFORE\\SECT_I\\vSIZE_PSC_D", vSIZE_PSC_D);
            SetJValue("SECT_BEFORE\\USE_AUTO_SHEAR_CHK_POS", USE_AUTO_SHEAR_CHK_POS);
            SetJValue("SECT_BEFORE\\AUTO_SHEAR_CHK_POS", AUTO_SHEAR_CHK_POS);
            SetJValue("SECT_BEFORE\\USE_WEB_THICK", USE_WEB_THICK);
            SetJValue("SECT_BEFORE\\WEB_THICK", WEB_THICK);
            SetJValue("SECT_BEFORE\\USE_WEB_THICK_SHEAR", USE_WEB_THICK_SHEAR);
            SetJValue("SECT_BEFORE\\WEB_THICK_SHEAR", WEB_THICK_SHEAR);
            SetJValue("SECT_BEFORE\\OFFSET_PT", OFFSET_PT);
            SetJValue("SECT_BEFORE\\OFFSET_CENTER", OFFSET_CENTER);
            SetJValue("SECT_BEFORE\\HORZ_OFFSET_OPT", HORZ_OFFSET_OPT);
            SetJValue("SECT_BEFORE\\USERDEF_OFFSET_YI", USERDEF_OFFSET_YI);
            SetJValue("SECT_BEFORE\\VERT_OFFSET_OPT", VERT_OFFSET_OPT);
            SetJValue("SECT_BEFORE\\USERDEF_OFFSET_ZI", USERDEF_OFFSET_ZI);
            SetJValue("SECT_BEFORE\\USER_OFFSET_REF", USER_OFFSET_REF);
            SetJValue("SECT_BEFORE\\USE_SHEAR_DEFORM", USE_SHEAR_DEFORM);
            SetJValue("SECT_BEFORE\\USE_WARPING_EFFECT", USE_WARPING_EFFECT);
            SetJValue("SECT_BEFORE\\WARPING_CHK", WARPING_CHK);
            SetJValue("SECT_BEFORE\\WARPING_CHK_POS_I", WARPING_CHK_POS_I);
            // The J-end lists use the same key names as the I-end ones and differ only by the
            // SECT_J group, so vSIZE_PSC_A_J is written to SECT_BEFORE\SECT_J\vSIZE_PSC_A.
            SetJValue("SECT_BEFORE\\SECT_J\\vSIZE_PSC_A", vSIZE_PSC_A_J);
            SetJValue("SECT_BEFORE\\SECT_J\\vSIZE_PSC_B", vSIZE_PSC_B_J);
            SetJValue("SECT_BEFORE\\SECT_J\\vSIZE_PSC_C", vSIZE_PSC_C_J);
            SetJValue("SECT_BEFORE\\SECT_J\\vSIZE_PSC_D", vSIZE_PSC_D_J);
            // TYPE, Y_VAR and Z_VAR are placed directly under SECT_BEFORE, after the J-end group.
            SetJValue("SECT_BEFORE\\TYPE", TYPE);
            SetJValue("SECT_BEFORE\\Y_VAR", Y_VAR);
            SetJValue("SECT_BEFORE\\Z_VAR", Z_VAR);
        }
    }
}
