/*
 * Section object that serializes its set fields into a JSON object reported under the type name
 * "SECT". Top-level name and type keys sit at the root, the rest go under a SECT_BEFORE object,
 * and the size list goes one level deeper under SECT_BEFORE.SECT_I. Fields left null are omitted
 * from the JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GrasshopperNorbeviaLink.Components
{
    internal class MObjectSect : MObjectBase
    {
        /// <summary>
        /// Read by ID(), which calls KEY.Value and so throws InvalidOperationException while KEY is
        /// null.
        /// </summary>
        public int? KEY;
        public string SECT_NAME;
        public string SECTTYPE;
        public string DB_NAME;
        public int? DATATYPE;
        public string SHAPE;
        /// <summary>
        /// Starts as null, so no vSIZE key is written unless a list is assigned.
        /// </summary>
        public List<double> vSIZE = null;
        public string OFFSET_PT;
        public int? OFFSET_CENTER;
        public int? HORZ_OFFSET_OPT;
        public double? USERDEF_OFFSET_YI;
        public int? VERT_OFFSET_OPT;
        public double? USERDEF_OFFSET_ZI;
        public int? USER_OFFSET_REF;
        public bool? USE_SHEAR_DEFORM;
        public bool? USE_WARPING_EFFECT;

        public override string TypeName() => "SECT";
        public override int ID() => this.KEY.Value;

        /// <summary>
        /// The two nested objects are created even if every field is null. So with only SECT_NAME
        /// "A" and vSIZE [1, 2] set, the result is
        /// {"SECT_NAME":"A","SECT_BEFORE":{"SECT_I":{"vSIZE":[1.0,2.0]}}}.
        /// </summary>
        protected override JObject MakeJson()
        {
            var json = new JObject();
            if (this.SECT_NAME != null) json["SECT_NAME"] = this.SECT_NAME;
            if (this.SECTTYPE != null) json["SECTTYPE"] = this.SECTTYPE;
            // SECT_BEFORE is attached to the root before it is filled, so later keys added to it
            // appear in the result.
            var jobj_SECT_BEFORE = new JObject(); json["SECT_BEFORE"] = jobj_SECT_BEFORE;                
            if (this.DB_NAME != null) jobj_SECT_BEFORE["DB_NAME"] = this.DB_NAME;
            if (this.DATATYPE.HasValue) jobj_SECT_BEFORE["DATATYPE"] = this.DATATYPE.Value;
            if (this.SHAPE != null) jobj_SECT_BEFORE["SHAPE"] = this.SHAPE;
            var jobj_SECT_BEFORE_SECT_I = new JObject(); jobj_SECT_BEFORE["SECT_I"] = jobj_SECT_BEFORE_SECT_I; 
            // Convert copies the list values into a new JArray in order.
            if (this.vSIZE != null) jobj_SECT_BEFORE_SECT_I["vSIZE"] = Convert(this.vSIZE);
            if (this.OFFSET_PT != null) jobj_SECT_BEFORE["OFFSET_PT"] = this.OFFSET_PT;
            if (this.OFFSET_CENTER.HasValue) jobj_SECT_BEFORE["OFFSET_CENTER"] = this.OFFSET_CENTER.Value;
            if (this.HORZ_OFFSET_OPT.HasValue) jobj_SECT_BEFORE["HORZ_OFFSET_OPT"] = this.HORZ_OFFSET_OPT.Value;
            if (this.USERDEF_OFFSET_YI.HasValue) jobj_SECT_BEFORE["USERDEF_OFFSET_YI"] = this.USERDEF_OFFSET_YI.Value;
            if (this.VERT_OFFSET_OPT.HasValue) jobj_SECT_BEFORE["VERT_OFFSET_OPT"] = this.VERT_OFFSET_OPT.Value;
            if (this.USERDEF_OFFSET_ZI.HasValue) jobj_SECT_BEFORE["USERDEF_OFFSET_ZI"] = this.USERDEF_OFFSET_ZI.Value;
            if (this.USER_OFFSET_REF.HasValue) jobj_SECT_BEFORE["USER_OFFSET_REF"] = this.USER_OFFSET_REF.Value;
            if (this.USE_SHEAR_DEFORM.HasValue) jobj_SECT_BEFORE["USE_SHEAR_DEFORM"] = this.USE_SHEAR_DEFORM.Value;
            if (this.USE_WARPING_EFFECT.HasValue) jobj_SECT_BEFORE["USE_WARPING_EFFECT"] = this.USE_WARPING_EFFECT.Value;

            return json;
        }
    }
}
