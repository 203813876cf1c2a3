/*
 * Draws a stack of drop-down selectors below a Grasshopper component's body and handles the
 * clicks, hovering and drags that open a list, pick an item and scroll a long list. AddParameter
 * creates each DropDownInput. It builds the item lists either from a slash-separated string or
 * from a text file under the database path, and keys each list by a condition string. The current
 * choice for each input is kept in _displayTextDic under the input's Key. FindItems returns the
 * first list whose condition matches those choices, so picking in one selector can change what the
 * others offer. Layout turns the open/closed state and scroll offset into per-input rectangles and
 * grows Bounds, and Render and the mouse handlers both read those rectangles. Every state change
 * calls Invalidate so that Layout runs again before the next paint. Write and Read persist the
 * selections and DlgValue in the document.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Components;
using System.IO;
using System.Windows.Forms;
using Grasshopper.Kernel.Attributes;
using System.Drawing.Drawing2D;
using GH_IO.Serialization;

namespace GrasshopperNorbeviaLink.UI
{
    public class DropDownUIAttributes : GH_ComponentAttributes
    {
        /// <summary>
        /// Caption row for each input, holding the nickname centred between two horizontal lines.
        /// Like every per-input list here, it is indexed in step with _inputs.
        /// </summary>
        private List<RectangleF> SpacerBounds;
        /// <summary>
        /// Closed combo-box rectangle for each input. RespondToMouseUp also uses it as the hit area
        /// that toggles that input's list.
        /// </summary>
        private List<RectangleF> BorderBound;
        /// <summary>
        /// Left part of BorderBound for each input, where the selected item's text is drawn. It is
        /// the box width minus the 15-unit button square.
        /// </summary>
        private List<RectangleF> TextBound;
        /// <summary>
        /// Right-hand 15-unit square of BorderBound for each input. It holds the chevron and drives
        /// the hand cursor on hover.
        /// </summary>
        private List<RectangleF> ButtonBound;
        /// <summary>
        /// For each input, one rectangle per item while its list is open, already shifted by the
        /// scroll offset. Render clips these to the viewport and writes the clipped rectangles
        /// back, so click hit-testing sees only the visible part of each row.
        /// </summary>
        private List<List<RectangleF>> dropdownBounds;
        /// <summary>
        /// Visible viewport of each open list, at most maxNoRows rows tall. It is an empty
        /// rectangle while the list is folded.
        /// </summary>
        private List<RectangleF> dropdownBound;
        /// <summary>
        /// Order of the inputs sets the top-to-bottom drawing order and the index i passed to the
        /// click callback.
        /// </summary>
        private readonly List<DropDownInput> _inputs = new List<DropDownInput>();
        /// <summary>
        /// Values returned by the sheet input dialog. This stays null until a dialog is accepted or
        /// a DlgValue chunk is read.
        /// </summary>
        public Dictionary<string, string> DlgValue { get; private set; }
        /// <summary>
        /// Callback invoked with (input index, item index) after a new pick. It is invoked with (0,
        /// 0) after UpdateCurrentValue and after each chunk Read restores.
        /// </summary>
        private readonly Action<int, int> action;
        /// <summary>
        /// Open flag per input. Opening one via its box folds every other input.
        /// </summary>
        private List<bool> unfolded;
        /// <summary>
        /// Single scroll thumb shared by all inputs, used only by whichever list is open. Layout
        /// resets it to empty when no list is open.
        /// </summary>
        private RectangleF scrollBar;
        /// <summary>
        /// Committed thumb offset from the viewport top. During a drag the thumb sits at
        /// scrollStartY + deltaY, and mouse-up folds deltaY into this value.
        /// </summary>
        private float scrollStartY;
        /// <summary>
        /// Canvas Y where the current thumb drag began.
        /// </summary>
        private float dragMouseStartY;
        /// <summary>
        /// Distance moved since the drag began. Layout clamps the sum with scrollStartY to the
        /// thumb's travel range.
        /// </summary>
        private float deltaY;
        /// <summary>
        /// Number of rows shown before a list needs the scroll thumb.
        /// </summary>
        private int maxNoRows = 10;
        private bool drag;
        private bool mouseOver;
        /// <summary>
        /// Current selection per input Key. It stays null until UpdateCurrentValue or Read creates
        /// it.
        /// </summary>
        private Dictionary<string, DropDownInput.Item> _displayTextDic;
        private PointF _mousePos;
        /// <summary>
        /// The layout lists are not created here; Layout creates them lazily the first time it
        /// runs.
        /// </summary>
        public DropDownUIAttributes(GH_Component owner, Action<int, int> clickHandle)
          : base(owner)
        {
            this.action = clickHandle;
        }

        /// <summary>
        /// Gives every input that lacks a selection a default one and keeps entries already
        /// present, for example those restored by Read. Then it notifies the callback with (0, 0).
        /// </summary>
        public void UpdateCurrentValue()
        {
            if (this._displayTextDic == null)
            {
                this._displayTextDic = new Dictionary<string, DropDownInput.Item>();
            }
            // This first pass adds an entry only when a list matches. Because inputs are visited
            // in order, an input whose condition refers to an earlier input's key already sees
            // that earlier choice.
            foreach (DropDownInput _input in this._inputs)
            {
                var key = _input.Key;
                if (!_displayTextDic.ContainsKey(key))
                {
                    {
                        var itemsA = FindItems(_input);
                        if (itemsA.Count > 0)
                        {
                            var item = GetDefaultItem(_input,itemsA);
                            _displayTextDic.Add(key, item);
                        }
                    }

                }
            }

            // This second pass covers inputs that matched nothing in the first pass, which can
            // happen when their condition refers to a later input. With every other choice now
            // filled in, FindItems is tried again. If it still finds nothing, GetDefaultItem
            // stores an empty Item.
            foreach (DropDownInput input in this._inputs)
            {
                string key = input.Key;
                if (!this._displayTextDic.ContainsKey(key))
                {
                    var items = FindItems(input);
                    DropDownInput.Item @default = GetDefaultItem(input,items);
                    this._displayTextDic[key] = @default;
                }
            }
            this.action(0, 0);
        }

        /// <summary>
        /// Picks the item whose Value equals DefaultValue.ToString(), ignoring case; for example,
        /// default "steel" selects an item with Value "STEEL". If there is no default or no match,
        /// it falls back to the first item. An empty list yields a new empty Item.
        /// </summary>
        private DropDownInput.Item GetDefaultItem(DropDownInput input, List<DropDownInput.Item> items)
        {
            if (items.Count == 0)
            {
                return new DropDownInput.Item();
            }

            if (input.DefaultValue != null)
            {
                string v = input.DefaultValue.ToString().ToUpper();
                foreach (var item in items)
                {
                    if(item.Value.ToUpper()==v)
                    {
                        return item;
                    }
                }
            }
            return items[0];
        }

        /// <summary>
        /// Returns the list under the first condition key, in the dictionary's enumeration order,
        /// that MatchCond accepts against the current selections. A key of "" has no clauses and so
        /// always matches. If nothing matches, it returns a new empty list.
        /// </summary>
        private List<DropDownInput.Item> FindItems(DropDownInput input)
        {
            var items = input.Items;
            foreach (string cond in items.Keys)
            {
                if (MatchCond(cond))
                {
                    return items[cond];
                }
            }
            return new List<DropDownInput.Item>();
        }

        /// <summary>
        /// A condition is a comma-separated set of clauses of the form key=a|b. Every clause must
        /// hold, and a clause holds when that key's current Value equals any alternative, ignoring
        /// case. For example, "Type=A|B,Size=10" matches when Type is "b" and Size is "10". Text
        /// that does not split into exactly two parts on '=' is ignored. A clause whose key has no
        /// selection, or has a null one, fails the whole condition.
        /// </summary>
        private bool MatchCond(string cond)
        {
            var cs = cond.Split(",".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
            bool ret = true;
            foreach (var c in cs)
            {
                var tmp = c.Split("=".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
                if (tmp.Length == 2)
                {

                    string refkey;
                    List<string> refth;
                    refkey = tmp[0].Trim();
                    refth = tmp[1].Split("|".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim().ToUpper()).ToList();
                    bool match = false;
                    foreach (var t in refth)
                    {
                        if (!_displayTextDic.ContainsKey(refkey))
                        {
                            continue;
                        }
                        if (_displayTextDic[refkey] == null)
                        {
                            continue;
                        }
                        if (_displayTextDic[refkey].Value.ToUpper() == t)
                        {
                            match = true;
                            break;
                        }
                    }
                    if (!match)
                    {
                        ret = false;
                        break;
                    }
                }

            }

            return ret;
        }

        /// <summary>
        /// Widest text the selectors must fit, with a floor of 90. It covers every nickname in the
        /// small font and every item text of every conditional list in the 7pt standard font, each
        /// including MaxTextWidth's 8-unit padding.
        /// </summary>
        private float MinWidth
        {
            get
            {
                float w1 = MaxTextWidth(_inputs.Select(x => x.NickName).ToList(), GH_FontServer.Small);
                float w2 = 0;
                float w = MaxTextWidth(_inputs.SelectMany(x => x.Items.SelectMany(y => y.Value.Select(z => z.Text))).ToList(), new Font(GH_FontServer.FamilyStandard, 7f));
                if (w > w2)
                {
                    w2 = w;
                }
                float width = Math.Max(Math.Max(w1, w2), 90);
                return width;
            }
            set
            {
                MinWidth = value;
            }
        }

        /// <summary>
        /// Runs the base component layout, widens it through FixLayout, then stacks each input's
        /// caption, box and optional open list below the current Bounds.Bottom. Each step grows
        /// Bounds, so the next input starts under the previous one. Per-input rectangles are
        /// appended when the list is exactly i long and overwritten otherwise, which keeps each
        /// list's indices aligned with _inputs across repeated layouts.
        /// </summary>
        protected override void Layout()
        {
            base.Layout();
            FixLayout();
            if (this.SpacerBounds == null)
            {
                this.SpacerBounds = new List<RectangleF>();
            }
            if (this.BorderBound == null)
            {
                this.BorderBound = new List<RectangleF>();
            }
            if (this.TextBound == null)
            {
                this.TextBound = new List<RectangleF>();
            }
            if (this.ButtonBound == null)
            {
                this.ButtonBound = new List<RectangleF>();
            }
            if (this.dropdownBound == null)
            {
                this.dropdownBound = new List<RectangleF>();
            }
            if (this.dropdownBounds == null)
            {
                this.dropdownBounds = new List<List<RectangleF>>();
            }
            if (this.unfolded == null)
            {
                this.unfolded = new List<bool>();
            }
            int spacer = 2;
            int spacerTextHeight = 0;
            bool nof = true;
            for (int i = 0; i < this._inputs.Count; i++)
            {
                DropDownInput input = this._inputs[i];
                spacerTextHeight = 10;
                // spacer / 2 is integer division, so the caption starts 1 unit below the current
                // bottom.
                RectangleF inputSpacerBounds = new RectangleF(Bounds.X, Bounds.Bottom + spacer / 2, Bounds.Width, spacerTextHeight);
                if (this.SpacerBounds.Count == i)
                {
                    this.SpacerBounds.Add(inputSpacerBounds);
                }
                else
                {
                    this.SpacerBounds[i] = inputSpacerBounds;
                }

                int height = 15;
                int num = height;
                // The box is inset 4 units on the left and is 15 tall. Its top is 10 (caption) + 4
                // units below the current bottom.
                RectangleF border = new RectangleF(Bounds.X + 2 * spacer, Bounds.Bottom + spacerTextHeight + 2 * spacer, Bounds.Width - 2 - 4 * spacer, height);
                if (this.BorderBound.Count == i)
                {
                    this.BorderBound.Add(border);
                }
                else
                {
                    this.BorderBound[i] = border;
                }

                RectangleF text = new RectangleF(this.BorderBound[i].X, this.BorderBound[i].Y, this.BorderBound[i].Width - num, this.BorderBound[i].Height);
                if (this.TextBound.Count == i)
                {
                    this.TextBound.Add(text);
                }
                else
                {
                    this.TextBound[i] = text;
                }

                RectangleF button = new RectangleF(this.BorderBound[i].X + this.BorderBound[i].Width - num, this.BorderBound[i].Y, num, this.BorderBound[i].Height);
                if (this.ButtonBound.Count == i)
                {
                    this.ButtonBound.Add(button);
                }
                else
                {
                    this.ButtonBound[i] = button;
                }

                // Each input adds 10 + 15 + 8 = 33 units to the component height before any open
                // list.
                Bounds = new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height + spacerTextHeight + height + 4 * spacer);
                // New inputs start folded.
                if (unfolded.Count == i)
                {
                    unfolded.Add(false);
                }
                if (unfolded[i])
                {
                    var items = FindItems(input);
                    nof = false;
                    // A list can only be unfolded by clicking its box, and that box exists only
                    // after an earlier folded pass has already created dropdownBounds[i] and
                    // dropdownBound[i]. That is why they can be indexed here.
                    if (dropdownBounds[i] == null)
                    {
                        dropdownBounds[i] = new List<RectangleF>();
                    }
                    else
                    {
                        dropdownBounds[i].Clear();
                    }

                    for (int j = 0; j < items.Count; j++)
                    {
                        dropdownBounds[i].Add(new RectangleF(BorderBound[i].X, BorderBound[i].Y + (j + 1) * height + spacer, BorderBound[i].Width, BorderBound[i].Height));
                    }
                    // The viewport starts directly under the box, at box top + 15 + 2. Its height
                    // is min(count, 10) rows of 15, so 4 items give 60 and 25 items give 150.
                    dropdownBound[i] = new RectangleF(BorderBound[i].X, BorderBound[i].Y + height + spacer, BorderBound[i].Width,
                       Math.Min(items.Count, maxNoRows) * this.BorderBound[i].Height);
                    Bounds = new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height + this.dropdownBound[i].Height + spacer);

                    float sy = 0;
                    // The thumb is needed only when there are more items than maxNoRows.
                    if (items.Count > maxNoRows)
                    {
                        scrollBar.X = dropdownBound[i].X + dropdownBound[i].Width - 8;
                        // Thumb height is proportional to the share of rows visible, with a
                        // minimum of 30. With 25 items, 150 * 10 / 25 = 60.
                        scrollBar.Height = (float)Math.Max((double)(2 * height), dropdownBound[i].Height * ((double)maxNoRows / (double)items.Count));
                        scrollBar.Width = 8;

                        // Dragging above the top clamps the thumb to offset 0 and drops the
                        // pending drag distance.
                        if (deltaY + scrollStartY < 0)
                        {
                            scrollStartY = 0;
                            deltaY = 0;
                        }
                        else
                        {
                            // The thumb may travel only the viewport height minus its own height,
                            // which is 90 in the 25-item example.
                            if (dropdownBound[i].Height - scrollBar.Height >= deltaY + scrollStartY)
                            {
                                scrollBar.Y = dropdownBound[i].Y + deltaY + scrollStartY;
                            }
                            else
                            {
                                scrollStartY =dropdownBound[i].Height - scrollBar.Height;
                                deltaY = 0;
                            }

                        }
                        
                        // step runs from 0 at the top to -1 at the bottom of the thumb's travel,
                        // and dy is the hidden content height. With 25 items, dy = 375 - 150 =
                        // 225; the thumb halfway down gives step -0.5, so every row shifts up by
                        // 112.5.
                        float step = (dropdownBound[i].Y - scrollBar.Y) / (dropdownBound[i].Height - scrollBar.Height);
                        float dy = items.Count * height - dropdownBound[i].Height;
                        sy = step * dy;
                    }
                    // Rows are rebuilt with the scroll shift applied, and many now lie outside the
                    // viewport. Render trims them to it.
                    dropdownBounds[i] = new List<RectangleF>();
                    for (int j = 0; j < items.Count; j++)
                    {
                        dropdownBounds[i].Add(new RectangleF(BorderBound[i].X, BorderBound[i].Y + (j + 1) * height + spacer+sy, BorderBound[i].Width, height));
                    }
                }
                else if (this.dropdownBounds != null)
                {
                    if (this.dropdownBounds.Count == i)
                    {
                        this.dropdownBounds.Add(new List<RectangleF>());
                    }
                    if (this.dropdownBounds[i] != null)
                    {
                        this.dropdownBounds[i].Clear();
                    }
                    if (this.dropdownBound.Count == i)
                    {
                        this.dropdownBound.Add(new RectangleF());
                    }
                    else
                    {
                        this.dropdownBound[i] = new RectangleF();
                    }
                }
            }
            // When no list is open, the thumb and its offset are reset, so the next list opened
            // starts scrolled to the top.
            if (nof)
            {
                scrollBar = new RectangleF();
                scrollStartY = 0;
            }

        }
        /// <summary>
        /// Draws on the Objects channel only, after the base component. Fonts are divided by the
        /// canvas UI scale so that text keeps its size when the canvas is scaled.
        /// </summary>
        protected override void Render(GH_Canvas canvas, Graphics graphics, GH_CanvasChannel channel)
        {
            base.Render(canvas, graphics, channel);
            if (channel == GH_CanvasChannel.Objects)
            {
                Pen SpacerPen = new Pen(DropDownColours.SpacerColour);
                Pen borderPen = new Pen(DropDownColours.BorderColour) { Width = 0.5F };
                Font dft = GH_FontServer.Small;
                dft = new Font(dft.FontFamily, dft.Size / GH_GraphicsUtil.UiScale, FontStyle.Regular);

                for (int i = 0; i < this._inputs.Count; i++)
                {
                    DropDownInput input = this._inputs[i];
                    var items = FindItems(input);

                    // An empty nickname draws no caption. Otherwise the nickname is centred, and
                    // two lines run from the row edges to within 4 units of the text.
                    if (!(input.NickName == ""))
                    {
                        graphics.DrawString(input.NickName, dft, DropDownColours.AnnotationTextDark, this.SpacerBounds[i], GH_TextRenderingConstants.CenterCenter);
                        graphics.DrawLine(SpacerPen, this.SpacerBounds[i].X, this.SpacerBounds[i].Y + this.SpacerBounds[i].Height / 2f, this.SpacerBounds[i].X + (this.SpacerBounds[i].Width - GH_FontServer.StringWidth(input.NickName, dft)) / 2f - 4, this.SpacerBounds[i].Y + this.SpacerBounds[i].Height / 2f);
                        graphics.DrawLine(SpacerPen, this.SpacerBounds[i].X + (this.SpacerBounds[i].Width - GH_FontServer.StringWidth(input.NickName, dft)) / 2f + GH_FontServer.StringWidth(input.NickName, dft) + 4, this.SpacerBounds[i].Y + this.SpacerBounds[i].Height / 2f, this.SpacerBounds[i].X + this.SpacerBounds[i].Width, this.SpacerBounds[i].Y + this.SpacerBounds[i].Height / 2f);
                    }
                    // The box and list are drawn only for inputs that already have a selection
                    // entry.
                    if (this._displayTextDic.ContainsKey(input.Key))
                    {
                        Font ddft = new Font(GH_FontServer.FamilyStandard, 7f);
                        ddft = new Font(ddft.FontFamily, ddft.Size / GH_GraphicsUtil.UiScale, FontStyle.Regular);
                        Brush textBrush = DropDownColours.AnnotationTextDark;
                        SolidBrush GrayBrush = new SolidBrush(Color.LightGray);
                        graphics.FillRectangle(GrayBrush, this.BorderBound[i]);
                        graphics.DrawRectangle(borderPen, this.BorderBound[i].X, this.BorderBound[i].Y, this.BorderBound[i].Width, this.BorderBound[i].Height);
                        DropDownInput.Item item = _displayTextDic[input.Key];

                        graphics.DrawString(item.Text, ddft, textBrush, TextBound[i], GH_TextRenderingConstants.NearCenter);
                        // The chevron is centred in the button square and sized for a 15-unit box.
                        DrawDropDownButton(graphics, new PointF(this.ButtonBound[i].X + this.ButtonBound[i].Width / 2f, this.ButtonBound[i].Y + this.ButtonBound[i].Height / 2f), Color.DarkGray, 15);
                        ddft = new Font(GH_FontServer.FamilyStandard, 7f);
                        ddft = new Font(ddft.FontFamily, ddft.Size / GH_GraphicsUtil.UiScale, FontStyle.Regular);
                        textBrush = DropDownColours.AnnotationTextDark;
                        if (this.unfolded[i])
                        {
                            Pen DarkGrayPen = new Pen(Brushes.Gray);
                            Brush LightGrayBrush = new SolidBrush(Color.LightGray);
                            DarkGrayPen.Width = 0.3f;
                            // Rows are clipped to the viewport. A row wholly above or below it
                            // becomes an empty rectangle and is skipped. A row crossing the top is
                            // trimmed from above, and a row crossing the bottom is shortened. The
                            // result is stored back, so RespondToMouseUp cannot hit hidden rows,
                            // and the next Layout rebuilds the rows in full.
                            for (int j = 0; j < this.dropdownBounds[i].Count; j++)
                            {
                                var db = this.dropdownBounds[i][j];
                                if (db.Y < dropdownBound[i].Y)
                                {
                                    if (db.Y + db.Height < dropdownBound[i].Y)
                                    {
                                        this.dropdownBounds[i][j] = new RectangleF();
                                        continue;
                                    }
                                    else
                                    {
                                        db.Height = db.Height - (dropdownBound[i].Y - db.Y);
                                        db.Y = dropdownBound[i].Y;
                                        this.dropdownBounds[i][j] = db;
                                    }
                                }
                                else
                                {
                                    if (db.Y + db.Height > dropdownBound[i].Y + dropdownBound[i].Height)
                                    {
                                        if (db.Y > dropdownBound[i].Y + dropdownBound[i].Height)
                                        {
                                            this.dropdownBounds[i][j] = new RectangleF();
                                            continue;
                                        }
                                        else
                                        {
                                            db.Height = dropdownBound[i].Y + dropdownBound[i].Height - db.Y;
                                            this.dropdownBounds[i][j] = db;
                                        }
                                    }
                                }

                                graphics.FillRectangle(LightGrayBrush, this.dropdownBounds[i][j]);
                                graphics.DrawRectangle(DarkGrayPen, this.dropdownBounds[i][j].X, this.dropdownBounds[i][j].Y, this.dropdownBounds[i][j].Width, this.dropdownBounds[i][j].Height);
                                // Text is skipped for rows clipped to 2 units or less.
                                if (this.dropdownBounds[i][j].Height > 2)
                                {
                                    graphics.DrawString(items[j].Text, ddft, textBrush, this.dropdownBounds[i][j], GH_TextRenderingConstants.NearCenter);
                                }

                            }
                            graphics.DrawRectangle(borderPen, dropdownBound[i].X, dropdownBound[i].Y, dropdownBound[i].Width, dropdownBound[i].Height);
                            // The thumb is drawn as a 6-unit round-capped line inset 4 units at
                            // each end. It is slightly darker (alpha 160 rather than 120) while
                            // being dragged.
                            Pen scrollPen = new Pen(new SolidBrush(Color.FromArgb(drag ? 160 : 120, Color.Black)));
                            scrollPen.Width = scrollBar.Width - 2;
                            scrollPen.StartCap = LineCap.Round; 
                            scrollPen.EndCap = LineCap.Round;
                            graphics.DrawLine(scrollPen, scrollBar.X+4, scrollBar.Y + 4, scrollBar.X+4, scrollBar.Y+scrollBar.Height-4);

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles left-button releases in this order: finish a thumb drag, then for each input
        /// test its box and then its open list. The first hit returns Handled.
        /// </summary>
        public override GH_ObjectResponse RespondToMouseUp(GH_Canvas sender, GH_CanvasMouseEvent e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Ending a drag commits the moved distance into scrollStartY, so the next drag
                // continues from where this one stopped.
                if (drag)
                {
                    scrollStartY += deltaY;
                    deltaY = 0;
                    drag = false;
                    Invalidate(sender);
                    return GH_ObjectResponse.Release;
                }
                for (int i = 0; i < this._inputs.Count; i++)
                {
                    RectangleF sel = this.BorderBound[i];
                    // Clicking a box toggles its list and folds every other list, so at most one
                    // is open after this branch.
                    if (sel.Contains(e.CanvasLocation))
                    {
                        this.unfolded[i] = !this.unfolded[i];
                        for (int j = 0; j < this.unfolded.Count; j++)
                        {
                            if (j != i)
                            {
                                this.unfolded[j] = false;
                            }
                        }

                        Invalidate(sender);

                        return GH_ObjectResponse.Handled;
                    }
                    // While a list is open, any click outside its viewport, and not already caught
                    // by an earlier box, simply folds it and consumes the click.
                    if (this.unfolded[i])
                    {
                        var input = this._inputs[i];
                        var items = FindItems(input);
                        RectangleF b = this.dropdownBound[i];
                        if (b.Contains(e.CanvasLocation))
                        {
                            for (int j = 0; j < this.dropdownBounds[i].Count; j++)
                            {
                                if (this.dropdownBounds[i][j].Contains(e.CanvasLocation))
                                {
                                    // Choosing an item other than the current one records an undo
                                    // step, stores the choice, folds the list, notifies the
                                    // callback and re-solves the owner. Choosing the current item
                                    // only folds the list.
                                    if (this._displayTextDic[input.Key] != items[j])
                                    {
                                        var owner = Owner as MComponentBase3;
                                        owner.RecordUndoEvent("Selected " + items[j]);

                                        this._displayTextDic[input.Key] = items[j];
                                        this.unfolded[i] = !this.unfolded[i];
                                        // The new choice can change which conditional list the
                                        // other inputs match. Any other input whose current
                                        // selection is no longer in its list is reset to that
                                        // list's first item, or to an empty Item if the list is
                                        // empty. This is done in a single pass in input order.
                                        foreach (var io in this._inputs)
                                        {
                                            if (input != io)
                                            {
                                                var list = FindItems(io);
                                                var v = this._displayTextDic[io.Key];
                                                if (!list.Contains(v))
                                                {
                                                    var newItem = new DropDownInput.Item();
                                                    if (list.Count > 0)
                                                    {
                                                        newItem = list[0];
                                                    }
                                                    this._displayTextDic[io.Key] = newItem;
                                                }

                                            }
                                        }

                                        action(i, j);
                                        owner.ExpireSolution(true);
                                        Invalidate(sender);
                                    }
                                    else
                                    {
                                        this.unfolded[i] = !this.unfolded[i];
                                        Invalidate(sender);
                                    }

                                    return GH_ObjectResponse.Handled;
                                }
                            }


                        }
                        else
                        {
                            this.unfolded[i] = !this.unfolded[i];
                            Invalidate(sender);

                            return GH_ObjectResponse.Handled;
                        }
                    }
                }
            }
            return base.RespondToMouseUp(sender, e);
        }

        /// <summary>
        /// Expiring the layout makes Layout recompute every rectangle (open state, scroll offset)
        /// before the canvas repaints.
        /// </summary>
        private void Invalidate(GH_Canvas sender)
        {
            this.ExpireLayout();
            sender.Invalidate();
        }

        /// <summary>
        /// A left press on the thumb while some list is open starts a drag. Returning Capture keeps
        /// the following move and release events coming to these attributes.
        /// </summary>
        public override GH_ObjectResponse RespondToMouseDown(GH_Canvas sender, GH_CanvasMouseEvent e)
        {
            for (int i = 0; i < this._inputs.Count; i++)
            {
                if (this.unfolded[i] && e.Button == MouseButtons.Left)
                {
                    if (scrollBar.Contains(e.CanvasLocation))
                    {
                        dragMouseStartY = e.CanvasLocation.Y;
                        drag = true;
                        return GH_ObjectResponse.Capture;
                    }
                }
            }
            return base.RespondToMouseDown(sender, e);
        }
        /// <summary>
        /// During a drag, deltaY is the distance from the press point, and Layout clamps it on the
        /// next pass. Otherwise, hovering a chevron button shows a hand cursor and captures the
        /// mouse, and leaving it restores the cursor and releases.
        /// </summary>
        public override GH_ObjectResponse RespondToMouseMove(GH_Canvas sender, GH_CanvasMouseEvent e)
        {
            if (drag)
            {

                deltaY = e.CanvasLocation.Y - dragMouseStartY ;
                Invalidate(sender);

                return GH_ObjectResponse.Ignore;
            }
            else
            {
                for (int i = 0; i < ButtonBound.Count; i++)
                {
                    if (ButtonBound[i].Contains(e.CanvasLocation))
                    {

                        mouseOver = true;
                        sender.Cursor = Cursors.Hand;
                        return GH_ObjectResponse.Capture;
                    }
                }

                if (mouseOver)
                {
                    mouseOver = false;
                    Instances.CursorServer.ResetCursor(sender);
                    return GH_ObjectResponse.Release;
                }
            }

            _mousePos = e.CanvasLocation;
            return base.RespondToMouseMove(sender, e);
        }
        /// <summary>
        /// Widens the body to MinWidth, spreading the growth equally on both sides. For example,
        /// width 60 and MinWidth 90 give dW = 30: the body moves 15 units left and the output
        /// parameters move 15 units right to stay on its edge. The input parameters' bounds move 15
        /// units left. Their pivots move by the same amount plus the widest input's width.
        /// </summary>
        protected void FixLayout()
        {

            float oldWidth = Bounds.Width;
            float newWidth = Math.Max(oldWidth, MinWidth);
            float dW = 0;
            if (newWidth > oldWidth)
            {
                dW = newWidth - oldWidth;
                Bounds = new RectangleF(this.Bounds.X - dW / 2, this.Bounds.Y, newWidth, Bounds.Height);
            }

            foreach (var p in Owner.Params.Output)
            {
                var pivot = p.Attributes.Pivot;
                var b = p.Attributes.Bounds;
                p.Attributes.Pivot = new PointF(pivot.X + dW / 2, pivot.Y);
                p.Attributes.Bounds = new RectangleF(new PointF(b.Location.X + dW / 2, b.Location.Y), new SizeF(b.Width, b.Height));
            }
            float maxw = 0;
            foreach (var p in Owner.Params.Input)
            {
                if (maxw < p.Attributes.Bounds.Width)
                {
                    maxw = p.Attributes.Bounds.Width;
                }

            }
            foreach (var p in Owner.Params.Input)
            {
                var pivot = p.Attributes.Pivot;
                var b = p.Attributes.Bounds;
                p.Attributes.Pivot = new PointF(pivot.X - dW / 2 + maxw, pivot.Y);
                p.Attributes.Bounds = new RectangleF(new PointF(b.Location.X - dW / 2, b.Location.Y), new SizeF(b.Width, b.Height));
            }
        }

        /// <summary>
        /// Returns the widest string plus 8 units of padding, measured with the font scaled down by
        /// the canvas UI scale. An empty list gives 0.
        /// </summary>
        public static float MaxTextWidth(List<string> spacerTxts, Font font)
        {
            float val = 0.0f;
            Font dft = new Font(font.FontFamily, font.Size / GH_GraphicsUtil.UiScale, FontStyle.Regular);
            for (int index = 0; index < spacerTxts.Count; ++index)
            {
                if (GH_FontServer.StringWidth(spacerTxts[index], dft) + 8 > (double)val)
                {
                    val = GH_FontServer.StringWidth(spacerTxts[index], dft) + 8;
                }
            }

            return val;
        }

        /// <summary>
        /// Draws a V-shaped chevron. The offsets use integer division, so size 15 gives a
        /// half-width of 3, a top at -1, a tip at +2 and a pen width of 1.
        /// </summary>
        public static void DrawDropDownButton(Graphics graphics, PointF center, Color colour, int rectanglesize)
        {
            Pen pen = new Pen(new SolidBrush(colour))
            {
                Width = (float)(rectanglesize / 8)
            };
            graphics.DrawLines(pen, new PointF[3]
            {
          new PointF(center.X - rectanglesize / 4, center.Y - rectanglesize/ 8),
          new PointF(center.X , center.Y + rectanglesize / 6),
          new PointF(center.X + rectanglesize / 4, center.Y - rectanglesize / 8)
            });
        }

        /// <summary>
        /// Returns the selected item's Value, not its display text. It returns false when the key
        /// has no selection or the Value is null or empty.
        /// </summary>
        internal bool GetValue(string key, out string value)
        {
            value = null;
            if (!this._displayTextDic.ContainsKey(key))
            {
                return false;
            }

            value = this._displayTextDic[key].Value;
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Saves each dictionary into its own chunk, holding a count followed by Key and
        /// ItemText/ItemValue strings indexed 0..count-1. A dictionary that is null is skipped.
        /// Read expects this same layout.
        /// </summary>
        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            string ItemText = "ItemText";
            string ItemValue = "ItemValue";
            string Key = "Key";
            if (this._displayTextDic != null)
            {
                GH_IO.Serialization.GH_IWriter chunk = writer.CreateChunk("DisplayText");
                chunk.SetInt32("count", this._displayTextDic.Count);
                var keys = this._displayTextDic.Keys.ToList();

                for (int i = 0; i < keys.Count; i++)
                {
                    string key = keys[i];
                    DropDownInput.Item value = this._displayTextDic[key];
                    chunk.SetString(Key, i, key);
                    chunk.SetString(ItemText, i, value.Text);
                    chunk.SetString(ItemValue, i, value.Value);
                }
            }

            if (DlgValue != null)
            {
                GH_IO.Serialization.GH_IWriter chunk = writer.CreateChunk("DlgValue");
                chunk.SetInt32("count", DlgValue.Count);
                var keys = DlgValue.Keys.ToList();

                for (int i = 0; i < keys.Count; i++)
                {
                    string key = keys[i];
                    string value = DlgValue[key];
                    chunk.SetString(Key, i, key);
                    chunk.SetString(ItemValue, i, value);
                }
            }
            return base.Write(writer);
        }

        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            string ItemText = "ItemText";
            string ItemValue = "ItemValue";
            string Key = "Key";
            // Selections are replaced wholesale from the file. Inputs missing from the file are
            // filled in later by UpdateCurrentValue, and a repeated key keeps the last value read.
            this._displayTextDic = new Dictionary<string, DropDownInput.Item>();
            if (reader.ChunkExists("DisplayText"))
            {
                GH_IO.Serialization.GH_IReader chunk = reader.FindChunk("DisplayText");
                int num = 0;
                if (chunk.TryGetInt32("count", ref num))
                {
                    for (int i = 0; i < num; i++)
                    {

                        string key = chunk.GetString(Key, i);
                        string spacerValue = chunk.GetString(ItemText, i);
                        string listValue = chunk.GetString(ItemValue, i);
                        if (this._displayTextDic.ContainsKey(key))
                        {
                            var item = new DropDownInput.Item(spacerValue, listValue);
                            this._displayTextDic[key] = item;
                        }
                        else
                        {
                            var item = new DropDownInput.Item(spacerValue, listValue);
                            this._displayTextDic.Add(key, item);
                        }
                    }

                    this.action(0, 0);
                }
            }


            if (reader.ChunkExists("DlgValue"))
            {
                // Unlike the selections, dialog values are merged into any existing DlgValue, with
                // file values overwriting keys already present.
                if (DlgValue == null)
                {
                    DlgValue = new Dictionary<string, string>();

                }
                GH_IO.Serialization.GH_IReader chunk = reader.FindChunk("DlgValue");
                int num = 0;
                if (chunk.TryGetInt32("count", ref num))
                {
                    for (int i = 0; i < num; i++)
                    {

                        string key = chunk.GetString(Key, i);
                        string listValue = chunk.GetString(ItemValue, i);
                        if (DlgValue.ContainsKey(key))
                        {

                            DlgValue[key] = listValue;
                        }
                        else
                        {

                            DlgValue.Add(key, listValue);
                        }
                    }

                    this.action(0, 0);
                }
            }
            return base.Read(reader);
        }

        /// <summary>
        /// True when an input with this key has already been added.
        /// </summary>
        internal bool Exist(string key)
        {
            return _inputs.FirstOrDefault(x => x.Key == key) != null;
        }

        /// <summary>
        /// Adds a selector for a parameter. A DropDownListPath containing '/' is an inline list,
        /// such as "Red/Green/Blue", whose trimmed parts all go under the always-matching condition
        /// "". Any other path names a file under the database folder; ".txt" is appended when it
        /// has no extension, and a missing file throws.
        /// </summary>
        internal void AddParameter(MParameter item)
        {
            string dbPath = AppUtil.GetDBPath();
            var input = new DropDownInput
            {
                Key = item.Key,
                NickName = item.FullName,
                DefaultValue = item.DefaultValue
            };

            //load drop down list
            var itemDic = new Dictionary<string, List<DropDownInput.Item>>();
            if (item.DropDownListPath.Contains("/"))
            {
                var items = item.DropDownListPath.Split("/".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).Select(x => new DropDownInput.Item(x.Trim()))
                    .ToList();
                itemDic.Add("", items);
            }
            else
            {
                string templatefile = Path.Combine(dbPath, item.DropDownListPath);
                if (string.IsNullOrEmpty(Path.GetExtension(templatefile)))
                {
                    templatefile += ".txt";
                }
                if (!File.Exists(templatefile))
                {
                    throw new Exception("No File : " + templatefile);
                }
                StreamReader sr = new StreamReader(templatefile);
                string txt = sr.ReadToEnd();
                sr.Close();
                // Splits on each CR and LF character with empty pieces removed, so both Windows
                // and Unix line endings work.
                var lines = txt.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).ToList();
                string mark = "";
                for (int i = 0; i < lines.Count; i++)
                {
                    // Text from ';' to the end of the line is dropped.
                    string line = lines[i].Trim();
                    int comment_i = line.IndexOf(';');
                    if (comment_i >= 0)
                    {
                        line = line.Substring(0, comment_i);
                    }
                    if(line.Length == 0)
                    {
                        continue;
                    }
                    // A line starting with '*' sets the condition key for the lines that follow.
                    // Lines before any such header go under "".
                    if (line.StartsWith("*"))
                    {
                        mark = line.TrimStart("*".ToCharArray()).Trim();
                        continue;
                    }
                    if (!itemDic.ContainsKey(mark))
                    {
                        itemDic.Add(mark, new List<DropDownInput.Item>());
                    }
                    // An item line is split at its last ',' or ':', whichever comes later. For
                    // example, "Dark red, DR" gives text "Dark red" and value "DR". Surrounding
                    // quotes are removed from the value, and an empty value falls back to the
                    // text.
                    int mid = line.LastIndexOf(",");
                    int m2 = line.LastIndexOf(":");
                    if(m2>mid)
                    {
                        mid = m2;

                    }
                    if (mid > 0 && mid < line.Length)
                    {
                        string k = line.Substring(0, mid).Trim();
                        string v = line.Substring(mid + 1).Trim();
                        v = v.Trim("\"".ToCharArray());
                        if (string.IsNullOrEmpty(v))
                        {
                            v = k;
                        }
                        itemDic[mark].Add(new DropDownInput.Item(k, v));
                    }
                    else
                    {
                        itemDic[mark].Add(new DropDownInput.Item(line));
                    }
                }
            }


            // The input is added only if at least one condition list was created. A file with no
            // item lines therefore adds nothing.
            if (itemDic.Count > 0)
            {
                input.Items = itemDic;
                this._inputs.Add(input);
            }
        }

        /// <summary>
        /// Removes the input and its stored selection. An unknown key is ignored.
        /// </summary>
        internal void RemoveInput(MParameter p)
        {
            DropDownInput inp = _inputs.FirstOrDefault(x => x.Key == p.Key);
            if (inp != null)
            {
                _inputs.Remove(inp);
                _displayTextDic.Remove(p.Key);
            }
        }


        /// <summary>
        /// A double-click inside ContentBox opens the sheet input dialog when the owner is an
        /// MComponentBase3. An owner of any other type gets the base mouse-down response.
        /// </summary>
        public override GH_ObjectResponse RespondToMouseDoubleClick(GH_Canvas sender, GH_CanvasMouseEvent e)
        {
            if (!(this.Owner is MComponentBase3 o))
            {
                return base.RespondToMouseDown(sender, e);
            }

            if (ContentBox.Contains(e.CanvasLocation))
            {
                PickFromDialog(o);
                return GH_ObjectResponse.Handled;
            }
            return GH_ObjectResponse.Ignore;
        }

        /// <summary>
        /// Passes the owner's parameter list, the owner itself and the current DlgValue to the
        /// form. On OK it takes the form's values and asks the owner to update; on any other result
        /// nothing changes. Exceptions are caught and discarded, so none reach the canvas event.
        /// </summary>
        public void PickFromDialog(MComponentBase3 owner)
        {
            try
            {
                MData data = owner.Data;
                SheetInputForm f = new SheetInputForm();
                f.Parameters = data.GetParameterList();
                f.Component = owner;
                f.ValueDic = this.DlgValue;
                if (f.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                this.DlgValue = f.ValueDic;
                owner.UpdateByDialog();
            }
            catch (Exception)
            {
            }
        }


    }
}
