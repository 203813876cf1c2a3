using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Components;

namespace GrasshopperNorbeviaLink.UI
{
    /// <summary>
    /// The value dialog: a box per parameter a user may type (not a dropdown, which is picked on the canvas, and
    /// not a fixed or hidden one), filled from ValueDic.
    /// OK returns the typed values by key; a box left empty drops its key.
    /// </summary>
    public class SheetInputForm : Form
    {
        public List<MParameter> Parameters { get; set; }
        public MComponentBase3 Component { get; set; }
        public Dictionary<string, string> ValueDic { get; set; }

        private readonly Dictionary<string, TextBox> _boxes = new Dictionary<string, TextBox>();

        protected override void OnLoad(EventArgs e)
        {
            Text = Component?.Name;
            AutoSize = true;
            var table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill };
            foreach (var p in Parameters.Where(x => !x.IsDropDownList && !x.IsHide && (!x.IsConditional || x.Visible)))
            {
                var box = new TextBox { Width = 160 };
                if (ValueDic != null && ValueDic.TryGetValue(p.Key, out var v))
                    box.Text = v;
                _boxes[p.Key] = box;
                table.Controls.Add(new Label { Text = p.FullName, AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.Add(box);
            }
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            table.Controls.Add(ok);
            table.Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(table);
            base.OnLoad(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
                ValueDic = _boxes.Where(x => x.Value.Text != "").ToDictionary(x => x.Key, x => x.Value.Text);
            base.OnFormClosing(e);
        }
    }
}
