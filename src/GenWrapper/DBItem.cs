/*
 * Holds one record keyed by an API key, an id and a sub id, with its JSON payload, status and
 * source component; a missing component key falls back to the main key.
 */
using Grasshopper.Kernel;
using Newtonsoft.Json.Linq;
using Rhino;
using System;
using System.Collections.Generic;

namespace GenWrapper
{
    public class DBItem
    {
        public string APIKey;
        public string CompApiKey;
        public int Id;
        public int SubID;
        public JObject Data;
        public DBStatus Status;
        public Guid CompID;
        public int CompIter;
        public bool Fixed;
        public bool DeleteTableFirst;
        /// <summary>
        /// Starts as an empty list, so callers can add ids without a null check.
        /// </summary>
        public List<int> DeleteIds = new List<int>();

        public DBItem(string apiKey, Guid compId, int id, JObject data, int compIter = -1, int subId = 0, string compApiKey = null)
        {
            APIKey = apiKey;
            CompApiKey = compApiKey;
            if (CompApiKey == null) 
                CompApiKey = APIKey;
            CompID = compId;
            CompIter = compIter;
            Id = id;
            SubID = subId;
            Data = data;
        }

        public override string ToString()
        {
            // For example, key "abc", Id 5 and SubID 0 give "abc/5/0"; the payload and status are
            // left out.
            return $"{APIKey}/{Id}/{SubID}";
        }
    }
}
