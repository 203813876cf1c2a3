/*
 * Groups inputs into one row and classifies it as a checkbox row when every input offers only
 * true/false choices.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrasshopperNorbeviaLink.UI
{
    public class InputRow
    {
        public List<DropDownInput> Inputs { get; set; } = new List<DropDownInput>();

        /// <summary>
        /// All returns true on an empty list, so a row with no inputs, or inputs with empty Items,
        /// counts as a checkbox row.
        /// </summary>
        public bool IsCheckboxRow => Inputs.All((DropDownInput input) => IsBoolean(input));

        public int ColumnCount => this.Inputs.Count;

        private static bool IsBoolean(DropDownInput input)
        {
            return input.Items.All((KeyValuePair<string, List<DropDownInput.Item>> item) => item.Value.Count == 2 && item.Value.All((DropDownInput.Item v) => Boolean.TryParse(v.Text, out bool _) && Boolean.TryParse(v.Value, out bool _)));
        }
    }
}
