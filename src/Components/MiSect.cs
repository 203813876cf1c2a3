/*
 * Section object built on MObject with the type name "SECT". Callers set the public fields and
 * then call Build, which fills JSon by handing each field to SetJValue with a backslash-separated
 * path. Most paths lie under SECT_BEFORE, and the size list lies under SECT_BEFORE\SECT_I.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GrasshopperNorbeviaLink.Components
{
    internal class MiSect : MObject
    {
        public int? KEY;
        public string SECT_NAME;
        public string SECTTYPE;
        public string DB_NAME;
        public int? DATATYPE;
        public string SHAPE;
        /// <summary>
        /// Starts as an empty list rather than null, so Build always passes a list for vSIZE.
        /// </summary>
        public List<double> vSIZE = new List<double>();
        public string OFFSET_PT;
        public int? OFFSET_CENTER;
        public int? HORZ_OFFSET_OPT;
        public double? USERDEF_OFFSET_YI;
        public int? VERT_OFFSET_OPT;
        public double? USERDEF_OFFSET_ZI;
        public int? USER_OFFSET_REF;
        public bool? USE_SHEAR_DEFORM;
        public bool? USE_WARPING_EFFECT;

        public MiSect(int id = 0, JObject jObj = null) : base("SECT", id, jObj)
        {
            SetValue();
        }

        void SetValue()
        {
        }
        /// <summary>
        /// KEY must be set before the call, since KEY.Value throws while it is null.
        /// </summary>
        public override void Build()
        {
            base.MObjectId = KEY.Value;
            // JSon is replaced with a new object first, so keys from earlier builds or from the
            // constructor's jObj do not carry into the result.
            JSon = new JObject();
            SetJValue("SECT_NAME", SECT_NAME);
            SetJValue("SECTTYPE", SECTTYPE);
            // The backslash separates nesting levels, so this value is placed as DB_NAME inside
            // SECT_BEFORE.
            SetJValue("SECT_BEFORE\\DB_NAME", DB_NAME);
            SetJValue("SECT_BEFORE\\DATATYPE", DATATYPE);
            SetJValue("SECT_BEFORE\\SHAPE", SHAPE);
            // The size list lies one level below the other SECT_BEFORE keys, at
            // SECT_BEFORE\SECT_I\vSIZE.
            SetJValue("SECT_BEFORE\\SECT_I\\vSIZE", this.vSIZE);
            SetJValue("SECT_BEFORE\\OFFSET_PT", OFFSET_PT);
            SetJValue("SECT_BEFORE\\OFFSET_CENTER", OFFSET_CENTER);
            SetJValue("SECT_BEFORE\\HORZ_OFFSET_OPT", HORZ_OFFSET_OPT);
            SetJValue("SECT_BEFORE\\USERDEF_OFFSET_YI", USERDEF_OFFSET_YI);
            SetJValue("SECT_BEFORE\\VERT_OFFSET_OPT", VERT_OFFSET_OPT);
            SetJValue("SECT_BEFORE\\USERDEF_OFFSET_ZI", USERDEF_OFFSET_ZI);
            SetJValue("SECT_BEFORE\\USER_OFFSET_REF", USER_OFFSET_REF);
            SetJValue("SECT_BEFORE\\USE_SHEAR_DEFORM", USE_SHEAR_DEFORM);
            SetJValue("SECT_BEFORE\\USE_WARPING_EFFECT", USE_WARPING_EFFECT);
        }
    }
}
