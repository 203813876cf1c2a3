/*
 * Abstract base for model objects that report a type name and ID and build their own JSON, with a
 * helper that turns double lists into JSON arrays.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace GrasshopperNorbeviaLink.Components
{
    public abstract class MObjectBase
    {
        public abstract string TypeName();
        public abstract int ID();
        protected abstract JObject MakeJson();

        /// <summary>
        /// Copies the values into a new JArray in list order; an empty list gives an empty array.
        /// </summary>
        internal JArray Convert(List<double> list)
        {
            var jarray = new JArray();
            foreach (var item in list)
            {
                jarray.Add(item);
            }
            return jarray;
        }

        private object _lock = new object();
    }
}
