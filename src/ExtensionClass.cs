/*
 * Two extension helpers: a list read that clamps an over-large index to the last element, and a
 * JObject helper that lists its top-level property names in order.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace GrasshopperNorbeviaLink
{
    public static class ExtensionClass
    {
        static public T ElementAtOrLast<T>(this IList<T> source, int index)
        {
            // Example: with Count 3, index 7 reads element 2; an empty list or a negative index
            // still throws.
            return source[Math.Min(index, source.Count - 1)];
        }

        static public List<string> GetKeyList(this JObject jObj)
        {
            List<string> list = new List<string>();
            foreach (var item in jObj)
            {
                list.Add(item.Key);
            }
            return list; 
        }
    }
}
