/*
 * Describes one dropdown input as a nickname, a key, a default and items grouped under string
 * keys. Each Item pairs display text with a value.
 */
using System.Collections.Generic;

namespace GrasshopperNorbeviaLink.UI
{
    public class DropDownInput
    {
        public string NickName;
        public string Key;
        public object DefaultValue { get; set; }
        public Dictionary<string, List<Item>> Items;

        public bool GroupCheckBox { get; set; }

        public string SeparatorText { get; set; }

        public class Item
        {
            public string Text;
            public string Value;

            public Item(string text, string value)
            {
                this.Text = text;
                this.Value = value;
            }

            /// <summary>
            /// Text doubles as the value, so Item("A") equals Item("A","A").
            /// </summary>
            public Item(string text)
            {
                this.Text = text;
                this.Value = text;
            }

            public Item()
            {
                this.Text = "";
                this.Value = "";
            }

            /// <summary>
            /// Items match when both strings are equal by ordinal comparison, so two null Texts
            /// count as equal, and a subclass instance passes the type check.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (!(obj is Item))
                {
                    return false;
                }

                var other = obj as Item;
                return other.Text == Text && other.Value == Value;
            }
        }
    }
}
