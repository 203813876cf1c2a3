/*
 * Holds material properties as nullable fields and posts them as one MATL entry. Update builds an
 * MObject through MakeMObj, keeps it in _obj and posts it to "/DB/MATL" under its id. MakeMObj
 * writes only the fields that are set, so unset ones are left out of the JSON. GetObject returns
 * the object built by the last Update, or null before the first one.
 */
using GrasshopperNorbeviaLink.Base;
using static GenWrapper.NorbeviaLink;
using Newtonsoft.Json.Linq;

namespace GrasshopperNorbeviaLink.Components
{
    class MMMatl
    {
        /// <summary>
        /// Serves both as the path suffix of the post and as the type passed to MObject.
        /// </summary>
        public string APIKEY = "MATL";

        /// <summary>
        /// Must be set before Update, since MakeMObj reads KEY.Value, which throws when it is null.
        /// </summary>
        public int? KEY;
        public string TYPE;
        public string NAME;
        public int? P_TYPE;
        public string STANDARD;
        public string CODE;
        public string DB;
        public bool? bELAST;
        public double? ELAST;
        public double? ELAST_M;
        public double? SHEAR_M;
        public double? POISN;
        public double? POISN_M;
        public double? THERMAL;
        public double? THERMAL_M;
        public double? DEN;
        public double? MASS;
        public double? HE_SPEC;
        public double? HE_COND;
        public string THMAL_UNIT;
        public bool? bMASS_DENS;
        public double? DAMP_RAT;
        public int? PLMT;
        public string PAMT;


        /// <summary>
        /// Holds the object from the last Update call.
        /// </summary>
        MObject _obj;

        internal void Update()
        {
            _obj = MakeMObj();
            JObject post = new JObject();
            // The body is keyed by the id as text, so KEY 3 gives {"3": {...}}.
            post[_obj.MObjectId.ToString()] = _obj.JSon;
            new NorbeviaCommand().Post("/DB/" + APIKEY, post, true);
        }
        private MObject MakeMObj()
        {
            JObject jObject = new JObject();
            if (TYPE != null)
            {
                jObject["TYPE"] = TYPE;
            }
            if (NAME != null)
            {
                jObject["NAME"] = NAME;
            }
            // Collects the fields nested under PARAM, while the rest go on the top-level object.
            JObject jObject2 = new JObject();
            if (P_TYPE.HasValue)
            {
                jObject2["P_TYPE"] = P_TYPE.Value;
            }
            if (STANDARD != null)
            {
                jObject2["STANDARD"] = STANDARD;
            }
            if (CODE != null)
            {
                jObject2["CODE"] = CODE;
            }
            if (DB != null)
            {
                jObject2["DB"] = DB;
            }          
            if (bELAST.HasValue)
            {
                jObject2["bELAST"] = bELAST.Value;
            }
            if (ELAST.HasValue)
            {
                jObject2["ELAST"] = ELAST.Value;
            }
            if (ELAST_M.HasValue)
            {
                jObject2["ELAST_M"] = ELAST_M.Value;
            }
            if (SHEAR_M.HasValue)
            {
                jObject2["SHEAR_M"] = SHEAR_M.Value;
            }
            if (POISN.HasValue)
            {
                jObject2["POISN"] = POISN.Value;
            }
            if (POISN_M.HasValue)
            {
                jObject2["POISN_M"] = POISN_M.Value;
            }
            if (THERMAL.HasValue)
            {
                jObject2["THERMAL"] = THERMAL.Value;
            }
            if (THERMAL_M.HasValue)
            {
                jObject2["THERMAL_M"] = THERMAL_M.Value;
            }
            if (DEN.HasValue)
            {
                jObject2["DEN"] = DEN.Value;
            }
            if (MASS.HasValue)
            {
                jObject2["MASS"] = MASS.Value;
            }
            // PARAM is written on every call as a one-element array, so with every inner field
            // unset it becomes [{}].
            jObject["PARAM"] = new JArray(jObject2);
            // Fields from here on go back on the top-level object beside TYPE and NAME.
            if (HE_SPEC.HasValue)
            {
                jObject["HE_SPEC"] = HE_SPEC.Value;
            }
            if (HE_COND.HasValue)
            {
                jObject["HE_COND"] = HE_COND.Value;
            }
            if (THMAL_UNIT != null)
            {
                jObject["THMAL_UNIT"] = THMAL_UNIT;
            }
            if (bMASS_DENS.HasValue)
            {
                jObject["bMASS_DENS"] = bMASS_DENS.Value;
            }
            if (DAMP_RAT.HasValue)
            {
                jObject["DAMP_RAT"] = DAMP_RAT.Value;
            }
            if (PLMT.HasValue)
            {
                jObject["PLMT"] = PLMT.Value;
            }
            if (PAMT != null)
            {
                jObject["PAMT"] = PAMT;
            }
            // KEY becomes the MObject id, which Update then uses as the post key.
            return new MObject(APIKEY, KEY.Value, jObject);
        }

        internal object GetObject()
        {
            return _obj;
        }
    }
}
