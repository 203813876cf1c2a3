/*
 * Holds an integer key with an optional list of sub-IDs that stays null when none is passed.
 */
using System.Collections.Generic;

namespace GrasshopperNorbeviaLink
{
    public class PrevData
    {
        public PrevData(int key, List<int> subIdList = null)
        {
            SubIDList = subIdList;
            Key = key;
        }
        public List<int> SubIDList { get; set; }
        public int Key { get; set; }
    }
}
