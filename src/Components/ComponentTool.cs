/*
 * Builds Grasshopper tab names by putting a category's two-digit position in a fixed order in
 * front of it, so that the tabs sort in that order. For example, "STRUCTURE" is third in the list
 * and becomes "03.STRUCTURE".
 */
using System;
using System.Collections.Generic;

namespace GrasshopperNorbeviaLink.Components
{
    internal class ComponentTool
    {
        internal static string GetTabName(string category)
        {
            return GetCategoryNumber(category) + "." + category;
        }

        private static string GetCategoryNumber(string category)
        {
            var orderList = new List<string>
            {
                "TOOLS",
                "PROJECT",
                "STRUCTURE",
                "NODE/ELEMENT",
                "PROPERTIES",
                "BOUNDARY",
                "STATIC LOADS",
                "TEMPERATURE",
                "PRESTRESS",
                "MOVING LOAD",
                "DYNAMIC LOADS",
                "CONSTRUCTION STAGE",
                "SETTLEMENT",
                "MISC.",
                "ANALYSIS",
                "RESULTS",
            };
            // Only the lookup is upper-cased, so "Structure" still matches, but GetTabName keeps
            // the caller's casing. A category not in the list gives index -1, which becomes the
            // prefix "00".
            var idx = orderList.IndexOf(category.ToUpper());
            return (idx + 1).ToString("00");
        }
    }
}
