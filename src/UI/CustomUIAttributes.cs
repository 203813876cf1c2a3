/*
 * Adds a panel of dropdown lists, round checkbox toggles and an optional push button below a
 * Grasshopper component's body, and keeps the chosen values. AddParameter loads each input's item
 * lists, either inline or from a text file whose `*condition` headers gate which list applies.
 * UpdateCurrentValue fills default selections into `_displayTextDic`, which is the one store that
 * conditions, drawing, GetValue and serialization all read. Layout groups inputs into rows, grows
 * `Bounds` downward row by row and records each control's rectangles; Render and the mouse
 * handlers then work from those rectangles, so layout must run before either. A click changes
 * `_displayTextDic`, re-resolves the inputs that depend on it, calls the `action` callback and
 * expires the solution.
 */
using Grasshopper;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Attributes;
using GrasshopperNorbeviaLink.Base;
using GrasshopperNorbeviaLink.Components;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
using Rectangle = System.Drawing.Rectangle;

namespace GrasshopperNorbeviaLink.UI
{
    /// <summary>
    /// Attributes that lay out, draw and hit-test the extra controls below the standard component
    /// body. Every control rectangle is rebuilt on each Layout pass from `_inputs`,
    /// `_displayTextDic` and the fold and scroll state.
    /// </summary>
    public class CustomUIAttributes : GH_ComponentAttributes
    {
        /// <summary>
        /// Set by LayoutButton below all input rows. Mouse down, mouse up and hover all test
        /// against it.
        /// </summary>
        private RectangleF ButtonBounds;
        /// <summary>
        /// When null, no button is laid out, drawn or clickable, and the button mouse handlers
        /// return Ignore at once.
        /// </summary>
        private readonly Action actionButton;
        private readonly string buttonText = "Run";
        private RectangleF SpacerBoundsButton;
        /// <summary>
        /// When non-empty, a 10-unit strip with a horizontal line is placed above the button. The
        /// text itself is never drawn; only the line is.
        /// </summary>
        private readonly string SpacerTxtButton;
        /// <summary>
        /// Set on mouse down over the button. HandleButtonMouseUp fires the button only when this
        /// is still set, so the press must start on the button.
        /// </summary>
        private bool mouseDownButton;
        private bool mouseOverButton;

        // 2D grid structure: rows contain columns of related inputs
        private List<List<ControlBounds>> controlBoundsGrid; // grid[row][col]
        /// <summary>
        /// Row-major flat copy of controlBoundsGrid, rebuilt after each layout. HandleDropdownHover
        /// reads it for hover tests, and RemoveInput trims it.
        /// </summary>
        private List<ControlBounds> controlBounds; // keep for backward compatibility

        /// <summary>
        /// Values returned by the sheet dialog. The property stays null until the dialog closes
        /// with OK or Read finds a "DlgValue" chunk.
        /// </summary>
        public Dictionary<string, string> DlgValue { get; private set; }
        /// <summary>
        /// Order matters: GroupInputsIntoRows walks this list, so it decides the row grouping, the
        /// linear indices and the order in which defaults are chosen.
        /// </summary>
        private readonly List<DropDownInput> _inputs = new List<DropDownInput>();
        /// <summary>
        /// Column count of the last checkbox row laid out. A following checkbox row with fewer
        /// inputs is stretched to the same three columns so the columns line up.
        /// </summary>
        private int _lastCheckboxCols = 0; // Track completed checkbox row column count


        /// <summary>
        /// Recomputed on every read: the inputs are regrouped and every nickname and item text is
        /// measured again.
        /// </summary>
        private float MinWidth { get { return CalculateMinWidthForRows(); } }

        /// <summary>
        /// For each linear index, the visible window of the unfolded item list. It is an empty
        /// rectangle while the list is folded.
        /// </summary>
        private List<RectangleF> dropdownBound;
        /// <summary>
        /// For each linear index, one rectangle per item, already shifted by the scroll offset.
        /// Some of these may lie outside the window in dropdownBound.
        /// </summary>
        private List<List<RectangleF>> dropdownBounds;

        /// <summary>
        /// Called as (linear index, selected item index) after a user change. It is also called as
        /// (0, 0) after UpdateCurrentValue and after each chunk Read restores.
        /// </summary>
        private readonly Action<int, int> action;

        /// <summary>
        /// Fold state for each linear index. ToggleDropdown keeps at most one entry true, so the
        /// single shared scroll bar is enough.
        /// </summary>
        private List<bool> unfolded;

        private List<InputRow> inputRows; // Group inputs into rows
        private List<RectangleF> rowBounds; // Store layout bounds for each row

        /// <summary>
        /// Lists longer than this get a scroll bar, and their visible window is capped at this many
        /// rows.
        /// </summary>
        private readonly int maxNoRows = 10;

        /// <summary>
        /// One scroll thumb shared by all dropdowns, because only one list can be open at a time.
        /// </summary>
        private RectangleF scrollBar;
        /// <summary>
        /// Committed thumb offset from the top of the window. A finished drag adds deltaY into it.
        /// </summary>
        private float scrollStartY;
        /// <summary>
        /// Canvas Y of the mouse when the thumb was pressed; deltaY is measured from it.
        /// </summary>
        private float dragMouseStartY;
        /// <summary>
        /// Offset of the drag in progress. It is kept apart from scrollStartY until mouse up, so a
        /// drag past either end can be clamped.
        /// </summary>
        private float deltaY;
        private bool drag;

        /// <summary>
        /// Whether the cursor is over any control's ButtonBounds. Capture and Release are returned
        /// only when this changes.
        /// </summary>
        private bool mouseOver;

        /// <summary>
        /// Selected item for each input key. Condition matching, rendering, GetValue and Write all
        /// read this dictionary.
        /// </summary>
        private Dictionary<string, DropDownInput.Item> _displayTextDic;

        private PointF _mousePos;

        /// <summary>
        /// The text parameter sets the button caption, which defaults to "Run". A null or empty
        /// spacerText gives no spacer above the button.
        /// </summary>
        public CustomUIAttributes(GH_Component owner, Action<int, int> clickHandle, Action clickButton, string text = "Run", string spacerText = null) : 
            base(owner)
        {
            action = clickHandle;
            actionButton = clickButton;
            buttonText = text;
            SpacerTxtButton = spacerText;
            // These collections must exist before AddParameter, Layout or Read touch them.
            InitializeCollections();
        }

        private void InitializeCollections()
        {
            controlBoundsGrid = new List<List<ControlBounds>>();
            controlBounds = new List<ControlBounds>();
            dropdownBound = new List<RectangleF>();
            dropdownBounds = new List<List<RectangleF>>();
            unfolded = new List<bool>();
            _displayTextDic = new Dictionary<string, DropDownInput.Item>();
            inputRows = new List<InputRow>();
            rowBounds = new List<RectangleF>();
        }

        // Grid access helpers
        private ControlBounds GetSafeControlBoundsGrid(int row, int col)
        {
            if (row < 0 || row >= controlBoundsGrid.Count)
            {
                return new ControlBounds();
            }
            
            if (col < 0 || col >= controlBoundsGrid[row].Count)
            {
                return new ControlBounds();
            }
            
            return controlBoundsGrid[row][col];
        }

        // Ensure grid has enough space
        private void EnsureGridSize(int row, int col)
        {
            // Ensure enough rows
            while (controlBoundsGrid.Count <= row)
            {
                controlBoundsGrid.Add(new List<ControlBounds>());
            }
            
            // Ensure enough columns in the specific row
            while (controlBoundsGrid[row].Count <= col)
            {
                controlBoundsGrid[row].Add(new ControlBounds());
            }
        }

        // Convert linear index to grid position
        private (int row, int col) LinearIndexToGrid(int linearIndex)
        {
            var rows = GroupInputsIntoRows();
            int currentIndex = 0;
            
            for (int rowIndex = 0; rowIndex < rows.Count; rowIndex++)
            {
                var colCount = rows[rowIndex].ColumnCount;
                if (currentIndex + colCount > linearIndex)
                {
                    int colIndex = linearIndex - currentIndex;
                    return (rowIndex, colIndex);
                }
                currentIndex += colCount;
            }
            
            // Fallback
            return (0, 0);
        }

        // Update controlBounds list to match grid structure for backward compatibility
        private void SyncGridToLinear()
        {
            controlBounds.Clear();
            
            for (int row = 0; row < controlBoundsGrid.Count; row++)
            {
                for (int col = 0; col < controlBoundsGrid[row].Count; col++)
                {
                    controlBounds.Add(controlBoundsGrid[row][col]);
                }
            }
        }


        /// <summary>
        /// Booleans are packed into rows of up to three, and every other input gets a row of its
        /// own. A boolean joins the open row only when the row's last input and this one both have
        /// GroupCheckBox set and this one has no SeparatorText. Otherwise it starts a new row, so
        /// ungrouped booleans end up one per row. For example, grouped booleans G1 to G4 followed
        /// by dropdown D give the rows [G1, G2, G3], [G4] and [D]. The first row closes when it
        /// reaches three inputs; the second closes because the next input is not a boolean.
        /// </summary>
        private List<InputRow> GroupInputsIntoRows()
        {
            var rows = new List<InputRow>();
            var currentRow = new InputRow();

            for (int i = 0; i < _inputs.Count; i++)
            {
                var input = _inputs[i];

                if (IsBoolean(input))
                {
                    // Check if we can add to current checkbox row
                    if (currentRow.Inputs.Count > 0)
                    {
                        // currentRow is non-empty here only when the previous input was a boolean
                        // that did not close its row.
                        bool hasGroupedCheckboxes = currentRow.Inputs.Last().GroupCheckBox;
                        bool canStartNewRow = !hasGroupedCheckboxes || 
                                              !input.GroupCheckBox || 
                                              !string.IsNullOrEmpty(input.SeparatorText);
                        
                        if (canStartNewRow)
                        {
                            rows.Add(currentRow);
                            currentRow = new InputRow();
                        }
                    }

                    currentRow.Inputs.Add(input);

                    // Complete row if: last input, next isn't boolean, or max 3 per row
                    bool isLastInput = i == _inputs.Count - 1;
                    bool nextIsNotBoolean = !isLastInput && !IsBoolean(_inputs[i + 1]);
                    bool hasMaxColumns = currentRow.Inputs.Count >= 3;

                    if ((isLastInput || nextIsNotBoolean || hasMaxColumns) && currentRow.Inputs.Count > 0)
                    {
                        rows.Add(currentRow);
                        currentRow = new InputRow();
                    }
                }
                else
                {
                    // Complete any pending checkbox row
                    if (currentRow.Inputs.Count > 0)
                    {
                        rows.Add(currentRow);
                        currentRow = new InputRow();
                    }

                    // Dropdown gets its own row
                    var dropdownRow = new InputRow();
                    dropdownRow.Inputs.Add(input);
                    rows.Add(dropdownRow);
                }
            }

            return rows;
        }

        /// <summary>
        /// Never returns less than 90, even when there are no inputs.
        /// </summary>
        private float CalculateMinWidthForRows()
        {
            var rows = GroupInputsIntoRows();
            float minWidth = 90f;

            foreach (var row in rows)
            {
                if (row.IsCheckboxRow) // Checkbox row
                {
                    float checkboxRowWidth = CalculateCheckboxRowWidth(row);
                    minWidth = Math.Max(minWidth, checkboxRowWidth);
                }
                else // Dropdown row
                {
                    float dropdownRowWidth = CalculateDropdownRowWidth(row);
                    minWidth = Math.Max(minWidth, dropdownRowWidth);
                }
            }

            return minWidth;
        }

        /// <summary>
        /// Adds a 20-unit left margin, then 20 for the circle plus the text width for each input,
        /// 20 between inputs and a 20-unit right margin. For two nicknames 30 and 40 wide this
        /// gives 20 + 50 + 20 + 60 + 20 = 170.
        /// </summary>
        private float CalculateCheckboxRowWidth(InputRow row)
        {
            float totalWidth = 20f; // Base margin
            
            for (int i = 0; i < row.Inputs.Count; i++)
            {
                var input = row.Inputs[i];
                float textWidth = UIHelper.MaxTextWidth(
                    new List<string> { input.NickName }, 
                    GH_FontServer.Standard);
                
                float inputWidth = 20f + textWidth;
                totalWidth += inputWidth;
                
                if (i < row.Inputs.Count - 1)
                    totalWidth += 20f; // Spacing between inputs
            }
            
            return totalWidth + 20f; // Right margin
        }

        /// <summary>
        /// Dropdown rows hold a single input, so only Inputs[0] is measured. The width is the wider
        /// of the nickname (small font) and the longest item text (7 pt), plus 40 for the arrow and
        /// margins.
        /// </summary>
        private float CalculateDropdownRowWidth(InputRow row)
        {
            var input = row.Inputs[0];
            
            // Calculate width for nickname
            float nickNameWidth = UIHelper.MaxTextWidth(
                new List<string> { input.NickName }, 
                GH_FontServer.Small);
                
            // Calculate width for dropdown items
            float itemsWidth = UIHelper.MaxTextWidth(
                GetDropdownTextsForInput(input), 
                new Font(GH_FontServer.FamilyStandard, 7f));
                
            return Math.Max(nickNameWidth, itemsWidth) + 40f;
        }


        /// <summary>
        /// Takes items from every condition list, not only the list that matches now. This keeps
        /// the width from changing when a selection switches lists.
        /// </summary>
        private List<string> GetDropdownTextsForInput(DropDownInput input)
        {
            return input.Items
                .SelectMany(x => x.Value.Select(y => y.Text))
                .ToList();
        }

        /// <summary>
        /// Call after the inputs are added. Inputs that already have a selection keep it, including
        /// any restored by Read. Inputs are filled in _inputs order, so an input's conditions can
        /// only see selections of inputs earlier in the list or already set.
        /// </summary>
        public void UpdateCurrentValue()
        {
            InitializeDisplayTextDictionary();
            UpdateDisplayTextForAllInputs();
            inputRows = GroupInputsIntoRows();
            action(0, 0); // Always called with same values
        }

        private void InitializeDisplayTextDictionary()
        {
            if (_displayTextDic == null)
            {
                _displayTextDic = new Dictionary<string, DropDownInput.Item>();
            }
        }

        private void UpdateDisplayTextForAllInputs()
        {
            foreach (var input in _inputs)
            {
                UpdateDisplayTextForInput(input);
            }
        }

        /// <summary>
        /// When no condition list matches, no entry is added. The input then shows no checkbox or
        /// dropdown box until UpdateDependentInputs gives it one.
        /// </summary>
        private void UpdateDisplayTextForInput(DropDownInput input)
        {
            if (_displayTextDic.ContainsKey(input.Key))
                return;

            var relevantItems = FindItems(input);
            
            if (relevantItems.Count > 0)
            {
                var defaultItem = GetDefaultItem(input, relevantItems);
                _displayTextDic.Add(input.Key, defaultItem);
            }
        }

        /// <summary>
        /// Compares DefaultValue.ToString() with each item's Value, ignoring case, and falls back
        /// to the first item. A bool default of true becomes "TRUE" and matches an item whose value
        /// is "true".
        /// </summary>
        private DropDownInput.Item GetDefaultItem(DropDownInput input, List<DropDownInput.Item> items)
        {
            if (items.Count == 0)
                return new DropDownInput.Item();

            // Check for default value match
            if (input.DefaultValue != null)
            {
                string defaultValue = input.DefaultValue.ToString().ToUpper();
                var defaultItem = items.FirstOrDefault(item => item.Value.ToUpper() == defaultValue);
                if (defaultItem != null)
                    return defaultItem;
            }

            // Return first item as fallback
            return items[0];
        }

        /// <summary>
        /// Returns the first list, in the dictionary's enumeration order, whose condition key fully
        /// matches. The empty key "" splits into no conditions, and All over an empty sequence is
        /// true, so an unconditional list always matches.
        /// </summary>
        private List<DropDownInput.Item> FindItems(DropDownInput input)
        {
            var items = input.Items;
            
            foreach (var cond in items.Keys)
            {
                if (MatchCond(cond))
                    return items[cond];
            }
            
            return new List<DropDownInput.Item>();
        }

        private bool MatchCond(string cond)
        {
            var conditions = SplitConditions(cond);
            return conditions.All(EvaluateCondition);
        }

        /// <summary>
        /// Splits on commas, but a segment without '=' is glued back onto the key=value before it.
        /// This lets a value contain commas: "TYPE=A|B, SIZE=10,20" yields "TYPE=A|B" and
        /// "SIZE=10,20". Segments that come before any '=' are yielded alone.
        /// </summary>
        private IEnumerable<string> SplitConditions(string cond)
        {
            if (string.IsNullOrWhiteSpace(cond))
                yield break;

            var parts = cond.Split(new[] { "," }, StringSplitOptions.None);
            var current = default(StringBuilder);

            foreach (var part in parts)
            {
                var segment = part.Trim();
                if (segment.Length == 0)
                    continue;

                if (segment.Contains("="))
                {
                    if (current != null)
                        yield return current.ToString();
                    current = new StringBuilder(segment);
                }
                else if (current != null)
                {
                    current.Append(",");
                    current.Append(segment);
                }
                else
                {
                    yield return segment;
                }
            }

            if (current != null)
                yield return current.ToString();
        }

        /// <summary>
        /// Anything that does not split into exactly two non-empty parts counts as satisfied, for
        /// example "A=" or "A=B=C". With "TYPE=a|b" and a current TYPE value of "b", the
        /// upper-cased values ["A", "B"] contain "B", so the condition holds. A key with no
        /// selection fails the condition.
        /// </summary>
        private bool EvaluateCondition(string condition)
        {
            var parts = condition.Split("=".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 2)
                return true;

            string key = parts[0].Trim();
            var values = parts[1].Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)
                .Select(x => x.Trim().ToUpper())
                .ToList();

            if (!_displayTextDic.ContainsKey(key) || _displayTextDic[key] == null)
                return false;

            string currentValue = _displayTextDic[key].Value.ToUpper();
            return values.Contains(currentValue);
        }

        /// <summary>
        /// Every condition list must hold exactly two items, each with a Text and a Value that
        /// bool.TryParse accepts. AddParameter drops inputs that have no lists, so the empty-list
        /// case, where All is true, does not reach layout.
        /// </summary>
        private bool IsBoolean(DropDownInput input)
        {
            return input.Items.All(item => 
                item.Value.Count == 2 && 
                item.Value.All(v => bool.TryParse(v.Text, out _) && bool.TryParse(v.Value, out _)));
        }

        /// <summary>
        /// Sets value whenever the key exists, but returns false when that value is null or empty.
        /// </summary>
        internal bool GetValue(string key, out string value)
        {
            value = null;
            if (!_displayTextDic.ContainsKey(key))
                return false;

            value = _displayTextDic[key].Value;
            return !string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// Checks the registered inputs, not whether a selection exists.
        /// </summary>
        internal bool Exist(string key)
        {
            return _inputs.Any(x => x.Key == key);
        }

        // Helper method for safe access
        private ControlBounds GetSafeControlBounds(int index)
        {
            var gridPos = LinearIndexToGrid(index);
            int row = gridPos.row;
            int col = gridPos.col;
            return GetSafeControlBoundsGrid(row, col);
        }

        /// <summary>
        /// Each step below extends Bounds downward from the previous Bounds.Bottom. The widening
        /// must come first so rows use the final width, and the button comes last so it sits under
        /// every row.
        /// </summary>
        protected override void Layout()
        {
            base.Layout();
            FixLayout();
            LayoutDropDown();
            if (actionButton != null)
                LayoutButton();
        }

        /// <summary>
        /// With the body bottom at 100 and spacer text set, the spacer spans 101 to 111 and the
        /// button spans 114 to 134. Bounds grows by 10 + 20 + 8 = 38, so its bottom moves to 138.
        /// </summary>
        private void LayoutButton()
        {
            int num = 0;
            if (!string.IsNullOrEmpty(SpacerTxtButton))
            {
                num = 10;
                SpacerBoundsButton = new RectangleF
                (
                    Bounds.X, 
                    Bounds.Bottom + 1f, 
                    Bounds.Width, 
                    10f
                );
            }
            ButtonBounds = new RectangleF
            (
                Bounds.X + 4f, 
                Bounds.Bottom + num + 4f, 
                Bounds.Width - 8f, 
                20f
            );
            Bounds = new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height + num + 20f + 8f);
        }

        /// <summary>
        /// Rebuilds rows, rowBounds and the grid from scratch on every pass. Each row is laid out
        /// directly below the previous one because each row method grows Bounds.
        /// </summary>
        private void LayoutDropDown()
        {
            inputRows = GroupInputsIntoRows();
            rowBounds.Clear();
            _lastCheckboxCols = 0; // Reset at start of layout
            
            // Initialize grid structure
            controlBoundsGrid.Clear();
            
            for (int rowIndex = 0; rowIndex < inputRows.Count; rowIndex++)
            {
                var row = inputRows[rowIndex];
                if (row.IsCheckboxRow) // Checkbox row
                {
                    LayoutCheckboxRow(rowIndex, row, 2);
                }
                else
                {
                    LayoutDropdownRow(rowIndex, row, 2);
                }
            }
            
            // Sync grid structure back to linear list for backward compatibility
            SyncGridToLinear();
            CleanupScrollIfNeeded();
        }

        /// <summary>
        /// With a body 160 wide, three columns give (160 - 10) / 3 = 50 units per column. A row
        /// without a separator adds 10 + 10 + 8 = 28 to the height, and a separator adds 10 more
        /// above the row.
        /// </summary>
        private void LayoutCheckboxRow(int rowIndex, InputRow row, int spacing)
        {
            // Check if first input has a separator
            bool hasRowSeparator = row.Inputs.Count > 0 && !string.IsNullOrEmpty(row.Inputs[0].SeparatorText);
            // A separator pushes the row down 10 units and takes that gap as the strip its label
            // is drawn in.
            int separatorHeight = hasRowSeparator ? 10 : 0;
            
            // Reset row width tracking for new separator sections
            if (hasRowSeparator)
                _lastCheckboxCols = 0;
            
            // Multi-column layout for checkboxes
            int effectiveColumns = Math.Min(row.Inputs.Count, 3); // Max 3 columns
            
            // If the previous checkbox row used 3 columns, use 3 columns to match
            if (effectiveColumns < 3 && _lastCheckboxCols == 3)
                effectiveColumns = 3;
                
            _lastCheckboxCols = effectiveColumns; // Remember for next time
            
            float columnWidth = (Bounds.Width - 10f) / effectiveColumns; // 5px margins on each side
            // GroupInputsIntoRows never puts more than three inputs in a row, and effectiveColumns
            // is at least the input count, so this is always 1.
            var actualRows = (int)Math.Ceiling((double)row.Inputs.Count / effectiveColumns);
            float rowHeight = 10 + (actualRows - 1) * 14; // Base height + extra rows
            
            var rowBound = new RectangleF
            (
                Bounds.X,
                Bounds.Bottom + 10f + separatorHeight + spacing,
                Bounds.Width,
                rowHeight
            );
            
            if (rowBounds.Count <= rowIndex)
                rowBounds.Add(rowBound);
            else
                rowBounds[rowIndex] = rowBound;
            
            // Initialize grid row
            controlBoundsGrid.Add(new List<ControlBounds>());
            
            for (int colIndex = 0; colIndex < row.Inputs.Count; colIndex++)
            {
                var input = row.Inputs[colIndex];
                
                // Calculate position in multi-column layout
                int logicalRow = colIndex / effectiveColumns;
                // The integer division is applied to an int spacing, so spacing / 2 further down
                // is 1 when spacing is 2.
                int column = colIndex % effectiveColumns;
                
                float x = Bounds.X + 5f + (columnWidth * column);
                float y = rowBound.Y + (logicalRow * 14); // 14px spacing between logical rows
                
                // Width available for this column
                float availableWidth = columnWidth;
                
                // Separator bounds
                var spacerBounds = hasRowSeparator ?
                    new RectangleF(Bounds.X, Bounds.Bottom + spacing / 2 + 10f, Bounds.Width, separatorHeight) :
                    new RectangleF(Bounds.X, Bounds.Bottom + spacing / 2, Bounds.Width, 10f);
                
                // Checkbox and text within this logical row
                var buttonBounds = new RectangleF(x, y - 2f, 15f, 15f);
                // The 15-unit circle sits at the left of the column. The label starts 5 units
                // after it and takes the rest of the column width.
                var textBounds = new RectangleF(x + 15f + 5f, y, availableWidth - 15f - 5f, 10f);
                var cb = new RectangleF(x, y, availableWidth, 10f); // Clickable area for this logical row
                
                var bounds = new ControlBounds();
                bounds.SetBounds(spacerBounds, cb, textBounds, buttonBounds);
                // Add to grid
                controlBoundsGrid[rowIndex].Add(bounds);
                
                // Initialize other arrays properly for clicking support
                int linearIndex = GetLinearIndex(rowIndex, colIndex);
                // Keeps the fold and dropdown arrays as long as the linear index, so later
                // dropdown rows can index them. Checkbox entries keep empty dropdown bounds.
                EnsureUnfoldedSize(linearIndex);
                InitializeDropdownBounds(linearIndex);
            }

            Bounds = new RectangleF(
                Bounds.X,
                Bounds.Y,
                Bounds.Width,
                Bounds.Height + 10f + separatorHeight + (float)rowHeight + (4 * spacing)
            );
        }

        /// <summary>
        /// Lays out a 10-unit label strip, then a 15-unit box starting 14 units below the previous
        /// bottom. The box is inset 4 units on the left and 6 on the right, and its last 15 units
        /// hold the arrow button. The row adds 33 to the height, plus the list window when
        /// unfolded.
        /// </summary>
        private void LayoutDropdownRow(int rowIndex, InputRow row, int spacing)
        {
            var input = row.Inputs[0];
            int linearIndex = GetLinearIndex(rowIndex, 0);
            
            // Initialize grid row
            controlBoundsGrid.Add(new List<ControlBounds>());
            
            // Regular dropdown layout
            var spacerBounds = new RectangleF(Bounds.X, Bounds.Bottom + spacing / 2, Bounds.Width, 10f);

            var borderBounds = new RectangleF(Bounds.X + 2 * spacing, Bounds.Bottom + 10f + 2 * spacing, Bounds.Width - 2f - 4 * spacing, 15f);

            var textBounds = new RectangleF(borderBounds.X, borderBounds.Y, borderBounds.Width - 15f, borderBounds.Height);

            var buttonBounds = new RectangleF(borderBounds.X + borderBounds.Width - 15f, borderBounds.Y, 15f, 15f);
            
            var bounds = new ControlBounds();
            bounds.SetBounds(spacerBounds, borderBounds, textBounds, buttonBounds);
            controlBoundsGrid[rowIndex].Add(bounds);

            Bounds = new RectangleF(
                Bounds.X,
                Bounds.Y,
                Bounds.Width,
                Bounds.Height + 10f + 15f + 4 * spacing
            );

            EnsureUnfoldedSize(linearIndex);
            
            // A folded list has its item rectangles cleared, so click tests cannot hit stale
            // items.
            if (unfolded[linearIndex])
            {
                LayoutUnfoldedDropdown(linearIndex, input, 15, spacing);
            }
            else
            {
                InitializeDropdownBounds(linearIndex);
            }
        }

        // Convert row/column to linear index for compatibility with existing arrays
        private int GetLinearIndex(int row, int col)
        {
            int linearIndex = 0;
            for (int r = 0; r < row; r++)
            {
                linearIndex += inputRows[r].ColumnCount;
            }
            return linearIndex + col;
        }

        private void EnsureUnfoldedSize(int index)
        {
            while (unfolded.Count <= index)
                unfolded.Add(false);
        }

        private void InitializeDropdownBounds(int index)
        {
            while (dropdownBounds.Count <= index)
                dropdownBounds.Add(new List<RectangleF>());
            
            dropdownBounds[index].Clear();
            
            while (dropdownBound.Count <= index)
                dropdownBound.Add(new RectangleF());
            
            dropdownBound[index] = new RectangleF();
        }

        /// <summary>
        /// Item i starts (i + 1) × 15 + 2 below the box top, shifted by the scroll offset. The
        /// window starts 17 below the box top and is min(count, 10) × 15 tall. Four items give a
        /// 60-unit window, and Bounds grows by 62.
        /// </summary>
        private void LayoutUnfoldedDropdown(int index, DropDownInput input, int borderHeight, int spacing)
        {
            var items = FindItems(input);
            var bounds = GetSafeControlBounds(index);
            
            dropdownBounds[index] = new List<RectangleF>();
            
            // The scroll offset is computed from the window and thumb left by the previous layout
            // pass, because dropdownBound[index] is only replaced below.
            float contentScroll = CalculateContentScroll(index, items.Count, borderHeight);
            
            for (int i = 0; i < items.Count; i++)
            {
                var itemBounds = new RectangleF(
                    bounds.BorderBounds.X,
                    bounds.BorderBounds.Y + (i + 1) * borderHeight + spacing + contentScroll,
                    bounds.BorderBounds.Width,
                    borderHeight
                );
                
                dropdownBounds[index].Add(itemBounds);
            }
            
            dropdownBound[index] = new RectangleF(
                bounds.BorderBounds.X,
                bounds.BorderBounds.Y + borderHeight + spacing,
                bounds.BorderBounds.Width,
                Math.Min(items.Count, maxNoRows) * bounds.BorderBounds.Height
            );

            Bounds = new RectangleF(
                Bounds.X,
                Bounds.Y,
                Bounds.Width,
                Bounds.Height + dropdownBound[index].Height + spacing
            );

            SetupScrollBar(index, items.Count, borderHeight);
        }

        /// <summary>
        /// Maps the thumb's position within its track onto the content. The ratio is window.Y minus
        /// thumb.Y, so it is zero or negative and moves the items up. With 20 items, a 150-unit
        /// window, a 75-unit thumb and the thumb 30 below the top, the ratio is -0.4. The content
        /// is 300 tall, so the maximum scroll is 150 and the items shift up by 60, which is four
        /// rows.
        /// </summary>
        private float CalculateContentScroll(int index, int itemCount, int borderHeight)
        {
            if (itemCount <= maxNoRows)
                return 0f;
            
            // Add bounds checking for dropdownBound array
            if (index >= dropdownBound.Count || index < 0)
                return 0f;
                
            float scrollRange = dropdownBound[index].Height - scrollBar.Height;
            // A zero track length would otherwise divide by zero.
            if (scrollRange == 0)
                return 0f;
                
            float scrollRatio = (dropdownBound[index].Y - scrollBar.Y) / scrollRange;
            
            float totalContentHeight = itemCount * borderHeight;
            float visibleHeight = dropdownBound[index].Height;
            float maxContentScroll = totalContentHeight - visibleHeight;
            
            return scrollRatio * maxContentScroll;
        }

        /// <summary>
        /// Places an 8-unit thumb at the window's right edge. Its height is the visible fraction of
        /// the list but at least two rows. For 20 items in a 150-unit window that is max(30, 75) =
        /// 75.
        /// </summary>
        private void SetupScrollBar(int index, int itemCount, int borderHeight)
        {
            if (itemCount <= maxNoRows)
                return;

            scrollBar.X = dropdownBound[index].X + dropdownBound[index].Width - 8f;
            scrollBar.Height = Math.Max(
                2f * borderHeight, 
                dropdownBound[index].Height * ((float)maxNoRows / itemCount)
            );
            scrollBar.Width = 8f;
            
            UpdateScrollBarPosition(index);
        }

        /// <summary>
        /// Keeps the committed offset plus the drag offset within 0 to window height minus thumb
        /// height. When the sum falls outside that range, the offsets are clamped or reset and the
        /// thumb keeps its earlier Y until the next pass.
        /// </summary>
        private void UpdateScrollBarPosition(int index)
        {
            if (deltaY + scrollStartY >= 0)
            {
                if (dropdownBound[index].Height - scrollBar.Height >= deltaY + scrollStartY)
                {
                    scrollBar.Y = dropdownBound[index].Y + deltaY + scrollStartY;
                }
                else
                {
                    scrollStartY = dropdownBound[index].Height - scrollBar.Height;
                    deltaY = 0f;
                }
            }
            else
            {
                scrollStartY = 0f;
                deltaY = 0f;
            }
        }

        /// <summary>
        /// Once every list is folded, the thumb and its committed offset are cleared, so the next
        /// list opened starts at the top.
        /// </summary>
        private void CleanupScrollIfNeeded()
        {
            bool anyUnfolded = unfolded.Any(x => x);
            if (!anyUnfolded)
            {
                scrollBar = new RectangleF();
                scrollStartY = 0f;
            }
        }

        /// <summary>
        /// Only widens, never narrows. The body grows evenly on both sides: a width of 60 with a
        /// MinWidth of 170 gives an increase of 110, so X moves left by 55.
        /// </summary>
        protected void FixLayout()
        {
            float currentWidth = Bounds.Width;
            float minRequiredWidth = Math.Max(currentWidth, MinWidth);
            float widthIncrease = minRequiredWidth - currentWidth;
            
            if (widthIncrease > 0)
            {
                UpdateComponentBounds(minRequiredWidth, widthIncrease);
                UpdateOutputParameters(widthIncrease);
                UpdateInputParameters(widthIncrease);
            }
        }

        private void UpdateComponentBounds(float newWidth, float widthIncrease)
        {
            Bounds = new RectangleF(
                Bounds.X - widthIncrease / 2f,
                Bounds.Y,
                newWidth,
                Bounds.Height
            );
        }

        /// <summary>
        /// Outputs move right by half the increase so they stay on the body's right edge.
        /// </summary>
        private void UpdateOutputParameters(float widthIncrease)
        {
            foreach (var output in Owner.Params.Output)
            {
                var originalPivot = output.Attributes.Pivot;
                var originalBounds = output.Attributes.Bounds;
                output.Attributes.Pivot = new PointF(originalPivot.X + widthIncrease / 2f, originalPivot.Y);
                output.Attributes.Bounds = new RectangleF(
                    originalBounds.Location.X + widthIncrease / 2f, 
                    originalBounds.Location.Y, 
                    originalBounds.Width, 
                    originalBounds.Height
                );
            }
        }

        /// <summary>
        /// Inputs move left by half the increase, and their pivot is also offset by the widest
        /// input's width. The early return is needed because Max throws on an empty sequence.
        /// </summary>
        private void UpdateInputParameters(float widthIncrease)
        {
            if (Owner.Params.Input.Count() == 0)
                return;

            float maxWidth = Owner.Params.Input.Max(x => x.Attributes.Bounds.Width);
            
            foreach (var input in Owner.Params.Input)
            {
                var originalPivot = input.Attributes.Pivot;
                var originalBounds = input.Attributes.Bounds;
                input.Attributes.Pivot = new PointF(originalPivot.X - widthIncrease / 2f + maxWidth, originalPivot.Y);
                input.Attributes.Bounds = new RectangleF(
                    originalBounds.Location.X - widthIncrease / 2f, 
                    originalBounds.Location.Y, 
                    originalBounds.Width, 
                    originalBounds.Height
                );
            }
        }

        /// <summary>
        /// The base draws the standard body first, then the controls are painted over the extended
        /// area.
        /// </summary>
        protected override void Render(GH_Canvas canvas, Graphics graphics, GH_CanvasChannel channel)
        {
            base.Render(canvas, graphics, channel);
            RenderDropDown(canvas, graphics, channel);
            
            if (actionButton != null)
                RenderButton(canvas, graphics, channel);
        }

        private void RenderButton(GH_Canvas canvas, Graphics graphics, GH_CanvasChannel channel)
        {
            // Drawing happens only on the Objects channel, over the component body, once per frame.
            if (channel != GH_CanvasChannel.Objects)
                return;

            var font = UIHelper.GetScaledFont(GH_FontServer.Standard);
            
            DrawButtonSpacer(graphics);
            DrawButtonBackground(graphics);
            DrawButtonText(graphics, font);
        }

        /// <summary>
        /// Draws only a line across the middle of the spacer strip; the spacer text itself is not
        /// drawn.
        /// </summary>
        private void DrawButtonSpacer(Graphics graphics)
        {
            if (string.IsNullOrEmpty(SpacerTxtButton))
                return;

            using (var pen = new Pen(ButtonColours.SpacerColour))
            {
                graphics.DrawLine(
                    pen, 
                    SpacerBoundsButton.X, 
                    SpacerBoundsButton.Y + (SpacerBoundsButton.Height / 2f), 
                    SpacerBoundsButton.X + SpacerBoundsButton.Width, 
                    SpacerBoundsButton.Y + (SpacerBoundsButton.Height / 2f)
                );
            }
        }

        /// <summary>
        /// Fills the rounded body, outlines it with a thicker pen while pressed, then adds a white
        /// highlight. The highlight's alpha is 60 when idle, 40 on hover and 0 while pressed.
        /// </summary>
        private void DrawButtonBackground(Graphics graphics)
        {
            using (var path = UIHelper.RoundedRect(ButtonBounds, 2, false))
            {
                var brush = GetButtonColor();
                graphics.FillPath(brush, path);

                var pen = new Pen(GetButtonEdgeColor())
                {
                    Width = mouseDownButton ? 0.8f : 0.5f
                };
                using (pen)
                {
                    graphics.DrawPath(pen, path);
                }

                // Highlight
                using (var pathHighlight = UIHelper.RoundedRect(ButtonBounds, 2, true))
                using (var brush1 = new SolidBrush(Color.FromArgb(
                    mouseDownButton ? 0 : (mouseOverButton ? 40 : 60), 
                    255, 255, 255)))
                {
                    graphics.FillPath(brush1, pathHighlight);
                }
            }
        }

        /// <summary>
        /// Pressed takes precedence over hover, and hover over the normal colour. The edge colour
        /// below uses the same order.
        /// </summary>
        private Brush GetButtonColor()
        {
            if (mouseDownButton)
                return ButtonColours.ClickedButtonColour;
            if (mouseOverButton)
                return ButtonColours.HoverButtonColour;
            return ButtonColours.ButtonColor;
        }

        private Color GetButtonEdgeColor()
        {
            if (mouseDownButton)
                return ButtonColours.ClickedBorderColour;
            if (mouseOverButton)
                return ButtonColours.HoverBorderColour;
            return ButtonColours.BorderColour;
        }

        private void DrawButtonText(Graphics graphics, Font font)
        {
            graphics.DrawString(buttonText, font, ButtonColours.AnnotationTextBright, ButtonBounds, GH_TextRenderingConstants.CenterCenter);
        }

        /// <summary>
        /// Draws from the rows and grid built by the last layout, so state changes appear only
        /// after Invalidate has run layout again.
        /// </summary>
        private void RenderDropDown(GH_Canvas canvas, Graphics graphics, GH_CanvasChannel channel)
        {
            if (channel != GH_CanvasChannel.Objects)
                return;
                
            Font smallFont = UIHelper.GetScaledFont(GH_FontServer.Small);
            Font standardFont = UIHelper.GetScaledFont(GH_FontServer.Standard);
            
            // Use row-based rendering
            for (int rowIndex = 0; rowIndex < inputRows.Count; rowIndex++)
            {
                var row = inputRows[rowIndex];
                
                if (row.IsCheckboxRow) // Checkbox row
                {
                    RenderCheckboxRow(graphics, rowIndex, row, standardFont);
                }
                else // Regular dropdown row
                {
                    RenderDropdownRow(graphics, rowIndex, row, smallFont);
                }
            }
        }

        /// <summary>
        /// Labels are drawn with the standard font, while separator titles use the small font.
        /// </summary>
        private void RenderCheckboxRow(Graphics graphics, int rowIndex, InputRow row, Font font)
        {
            for (int colIndex = 0; colIndex < row.Inputs.Count; colIndex++)
            {
                var input = row.Inputs[colIndex];
                var bounds = GetSafeControlBoundsGrid(rowIndex, colIndex);
                
                // Only show separator for FIRST checkbox in row
                if (colIndex == 0 && !string.IsNullOrEmpty(input.SeparatorText))
                {
                    var smallFont = UIHelper.GetScaledFont(GH_FontServer.Small);
                    // Show separator for input that starts a logical group
                    DrawInputLabelWithLines(graphics, input.SeparatorText, bounds.SpacerBounds, smallFont);
                }
                
                // Always show checkbox and text
                DrawInputLabel(graphics, input.NickName, bounds.TextBounds, font);
                
                // An input whose conditions offer no items holds an empty item and gets no box.
                if (_displayTextDic.ContainsKey(input.Key) && bool.TryParse(_displayTextDic[input.Key].Value, out bool value))
                {
                    DrawCheckbox(graphics, bounds.ButtonBounds, value);
                }
            }
        }

        /// <summary>
        /// The nickname is drawn in the spacer strip, centred between lines. An input without a
        /// selection shows only that label, with no box.
        /// </summary>
        private void RenderDropdownRow(Graphics graphics, int rowIndex, InputRow row, Font smallFont)
        {
            var input = row.Inputs[0];
            int linearIndex = GetLinearIndex(rowIndex, 0);
            
            // Use safe grid access
            var bounds = GetSafeControlBoundsGrid(rowIndex, 0);
            
            // Draw spacer
            DrawInputSpacer(graphics, bounds);
            
            // Draw nickname
            DrawInputLabelWithLines(graphics, input.NickName, bounds.SpacerBounds, smallFont);
            
            if (!_displayTextDic.ContainsKey(input.Key))
                return;

            var displayItem = _displayTextDic[input.Key];
            
            // Draw dropdown box
            DrawDropdownBox(graphics, linearIndex, displayItem);
            
            // Draw unfolded list
            if (linearIndex < unfolded.Count && unfolded[linearIndex])
            {
                DrawDropdownList(graphics, linearIndex, input);
            }
        }

        /// <summary>
        /// A zero-height strip draws nothing.
        /// </summary>
        private void DrawInputSpacer(Graphics graphics, ControlBounds bounds)
        {
            if (bounds.SpacerBounds.Height <= 0)
                return;

            using (var pen = new Pen(DropDownColours.SpacerColour))
            {
                float centerY = bounds.SpacerBounds.Y + bounds.SpacerBounds.Height / 2f;
                graphics.DrawLine(
                    pen,
                    bounds.SpacerBounds.X,
                    centerY,
                    bounds.SpacerBounds.X + bounds.SpacerBounds.Width,
                    centerY
                );
            }
        }

        private void DrawInputLabel(Graphics graphics, string text, RectangleF bounds, Font font)
        {
            if (!string.IsNullOrEmpty(text))
            {
                graphics.DrawString(
                    text, 
                    font, 
                    DropDownColours.AnnotationTextDark, 
                    bounds, 
                    GH_TextRenderingConstants.NearCenter
                );
            }
        }

        /// <summary>
        /// Draws the text centred and then a line on each side, stopping 4 units short of the text.
        /// In bounds starting at X 0 and 100 wide, with text 40 wide, the lines span 0 to 26 and 74
        /// to 100.
        /// </summary>
        private void DrawInputLabelWithLines(Graphics graphics, string text, RectangleF bounds, Font font)
        {
            if (string.IsNullOrEmpty(text))
                return;
                
            // Draw text
            graphics.DrawString(
                text, 
                font, 
                DropDownColours.AnnotationTextDark, 
                bounds, 
                GH_TextRenderingConstants.CenterCenter
            );
                
            using (var pen = new Pen(DropDownColours.SpacerColour))
            {
                int textWidth = GH_FontServer.StringWidth(text, font);
                float centerY = bounds.Y + bounds.Height / 2f;
                
                // Left line
                float leftEndX = bounds.X + (bounds.Width - textWidth) / 2f - 4f;
                graphics.DrawLine(pen, bounds.X, centerY, leftEndX, centerY);
                
                // Right line
                float rightStartX = bounds.X + (bounds.Width - textWidth) / 2f + textWidth + 4f;
                graphics.DrawLine(pen, rightStartX, centerY, bounds.X + bounds.Width, centerY);
            }
        }

        /// <summary>
        /// Draws the toggle as a circle. The checked state adds a black dot half the size in the
        /// centre: for a 15-unit circle, a 7.5-unit dot inset by 3.75.
        /// </summary>
        private void DrawCheckbox(Graphics graphics, RectangleF bounds, bool isChecked)
        {
            using (var brush = new SolidBrush(Color.LightGray))
            using (var pen = new Pen(DropDownColours.BorderColour) { Width = 2f })
            {
                graphics.FillEllipse(brush, bounds);
                graphics.DrawEllipse(pen, bounds.X, bounds.Y, bounds.Width, bounds.Height);

                if (isChecked)
                {
                    using (var dot = new SolidBrush(Color.Black))
                    {
                        var centerBounds = new RectangleF(
                            bounds.X + bounds.Width / 4f,
                            bounds.Y + bounds.Height / 4f,
                            bounds.Width / 2f,
                            bounds.Height / 2f
                        );
                        graphics.FillEllipse(dot, centerBounds);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the selected item's Text. The bounds are looked up by linear index through
        /// GetSafeControlBounds.
        /// </summary>
        private void DrawDropdownBox(Graphics graphics, int index, DropDownInput.Item displayItem)
        {
            var font = UIHelper.GetScaledFont(new Font(GH_FontServer.FamilyStandard, 7f));
            var bounds = GetSafeControlBounds(index);
            
            using (var brush = new SolidBrush(Color.LightGray))
            using (var pen = new Pen(DropDownColours.BorderColour) { Width = 0.5f })
            {
                // Main border
                graphics.FillRectangle(brush, bounds.BorderBounds);
                graphics.DrawRectangle(pen, bounds.BorderBounds.X, bounds.BorderBounds.Y, bounds.BorderBounds.Width, bounds.BorderBounds.Height);
                
                // Text
                graphics.DrawString(
                    displayItem.Text, 
                    font, 
                    DropDownColours.AnnotationTextDark, 
                    bounds.TextBounds, 
                    GH_TextRenderingConstants.NearCenter
                );
                
                // Dropdown button
                var buttonCenter = new PointF(
                    bounds.ButtonBounds.X + bounds.ButtonBounds.Width / 2f,
                    bounds.ButtonBounds.Y + bounds.ButtonBounds.Height / 2f
                );
                UIHelper.DrawDropDownButton(graphics, buttonCenter, Color.DarkGray, 15);
            }
        }

        /// <summary>
        /// Loops up to the smaller of the laid-out item count and the current item count. Items are
        /// clipped to the window, and slivers 2 units or shorter are skipped so partly scrolled
        /// rows don't show as thin strips.
        /// </summary>
        private void DrawDropdownList(Graphics graphics, int index, DropDownInput input)
        {
            var items = FindItems(input);
            var font = UIHelper.GetScaledFont(new Font(GH_FontServer.FamilyStandard, 7f));
            
            using (var brush = new SolidBrush(Color.LightGray))
            using (var itemPen = new Pen(Brushes.Gray, 0.3f))
            using (var borderPen = new Pen(DropDownColours.BorderColour, 0.5f))
            {
                // Draw items
                for (int i = 0; i < dropdownBounds[index].Count && i < items.Count; i++)
                {
                    var itemBounds = dropdownBounds[index][i];
                    var clippedBounds = ClipItemBounds(itemBounds, dropdownBound[index]);
                    
                    if (clippedBounds.Height <= 2f)
                        continue;
                    
                    graphics.FillRectangle(brush, clippedBounds);
                    
                    graphics.DrawRectangle(itemPen, clippedBounds.X, clippedBounds.Y,
                        clippedBounds.Width, clippedBounds.Height);
                        
                    graphics.DrawString(items[i].Text, font, DropDownColours.AnnotationTextDark, clippedBounds, GH_TextRenderingConstants.NearCenter);
                }
                
                // Draw container border
                graphics.DrawRectangle(borderPen, 
                    dropdownBound[index].X, 
                    dropdownBound[index].Y, 
                    dropdownBound[index].Width, 
                    dropdownBound[index].Height);
                
                // Draw scroll bar
                DrawScrollBar(graphics, items.Count);
            }
        }

        /// <summary>
        /// Trims any part of the item above or below the window. An item at Y 95, 15 tall, in a
        /// window starting at 100 becomes Y 100, 10 tall.
        /// </summary>
        private RectangleF ClipItemBounds(RectangleF itemBounds, RectangleF containerBounds)
        {
            var clippedBounds = itemBounds;
            
            if (clippedBounds.Y < containerBounds.Y)
            {
                float clipAmount = containerBounds.Y - clippedBounds.Y;
                clippedBounds.Y = containerBounds.Y;
                clippedBounds.Height = Math.Max(0, clippedBounds.Height - clipAmount);
            }
            
            if (clippedBounds.Bottom > containerBounds.Bottom)
            {
                float clipAmount = clippedBounds.Bottom - containerBounds.Bottom;
                clippedBounds.Height = Math.Max(0, clippedBounds.Height - clipAmount);
            }
            
            return clippedBounds;
        }

        private void DrawScrollBar(Graphics graphics, int itemCount) 
        {
            if (itemCount <= maxNoRows || scrollBar.Width <= 0) 
                return;

            using (var brush = new SolidBrush(Color.FromArgb(drag ? 160 : 120, Color.Black))) 
            using (var pen = new Pen(brush, scrollBar.Width - 2)) { 
                pen.StartCap = LineCap.Round; 
                pen.EndCap = LineCap.Round; 
                graphics.DrawLine
                (
                    pen, 
                    new PointF(scrollBar.X + 4, scrollBar.Y + 4), 
                    new PointF(scrollBar.X + 4, scrollBar.Y + scrollBar.Height - 4)
                ); 
            } 
        }


        /// <summary>
        /// Checked in this order: the end of a scroll drag, then the row controls, then the button.
        /// Any button other than the left goes straight to the base.
        /// </summary>
        public override GH_ObjectResponse RespondToMouseUp(GH_Canvas sender, GH_CanvasMouseEvent e)
        {
            if (e.Button != MouseButtons.Left)
                return base.RespondToMouseUp(sender, e);

            // Handle scroll bar release
            if (drag)
            {
                ReleaseDrag(sender);
                return GH_ObjectResponse.Release;
            }

            // Handle dropdown interactions
            var dropdownResponse = HandleDropdownMouseUp(sender, e);
            if (dropdownResponse != GH_ObjectResponse.Ignore)
                return dropdownResponse;

            // Handle button clicks
            var buttonResponse = HandleButtonMouseUp(sender, e);
            if (buttonResponse != GH_ObjectResponse.Ignore)
                return buttonResponse;

            return base.RespondToMouseUp(sender, e);
        }

        /// <summary>
        /// Adds the drag offset into the committed offset. The layout triggered by Invalidate then
        /// clamps it within the track.
        /// </summary>
        private void ReleaseDrag(GH_Canvas sender)
        {
            scrollStartY += deltaY;
            deltaY = 0f;
            drag = false;
            Invalidate(sender);
        }

        /// <summary>
        /// The first row that does not return Ignore wins, in top-to-bottom order.
        /// </summary>
        private GH_ObjectResponse HandleDropdownMouseUp(GH_Canvas sender, GH_CanvasMouseEvent e)
        {
            // Use row-based dropdown detection
            for (int rowIndex = 0; rowIndex < inputRows.Count; rowIndex++)
            {
                var row = inputRows[rowIndex];
                
                if (row.IsCheckboxRow) // Checkbox row
                {
                    var response = HandleCheckboxRowClick(sender, e, rowIndex, row);
                    if (response != GH_ObjectResponse.Ignore)
                        return response;
                }
                else // Regular dropdown row
                {
                    var response = HandleDropdownRowClick(sender, e, rowIndex, row);
                    if (response != GH_ObjectResponse.Ignore)
                        return response;
                }
            }

            return GH_ObjectResponse.Ignore;
        }

        /// <summary>
        /// Only the circle, not the label, toggles the value. An input with no boolean selection
        /// ignores the click.
        /// </summary>
        private GH_ObjectResponse HandleCheckboxRowClick(GH_Canvas sender, GH_CanvasMouseEvent e, int rowIndex, InputRow row)
        {
            for (int colIndex = 0; colIndex < row.Inputs.Count; colIndex++)
            {
                var input = row.Inputs[colIndex];
                var bounds = GetSafeControlBoundsGrid(rowIndex, colIndex);
                
                if (bounds.ButtonBounds.Contains(e.CanvasLocation))
                {
                    if (_displayTextDic.ContainsKey(input.Key))
                    {
                        var currentItem = _displayTextDic[input.Key];
                        if (bool.TryParse(currentItem.Value, out bool currentValue))
                        {
                            ToggleBooleanValue(input, currentItem, currentValue);
                            int linearIndex = GetLinearIndex(rowIndex, colIndex);
                            UpdateComponentAndInvalidate(sender, linearIndex, 1);
                            return GH_ObjectResponse.Handled;
                        }
                    }
                }
            }
            
            return GH_ObjectResponse.Ignore;
        }

        /// <summary>
        /// A box opens only while no list is open. With list A open, a click on box B is ignored by
        /// B's row, and A's row then closes A, so opening B takes a second click.
        /// </summary>
        private GH_ObjectResponse HandleDropdownRowClick(GH_Canvas sender, GH_CanvasMouseEvent e, int rowIndex, InputRow row)
        {
            var input = row.Inputs[0];
            int linearIndex = GetLinearIndex(rowIndex, 0);
            
            // Use safe grid access for consistency
            var bounds = GetSafeControlBoundsGrid(rowIndex, 0);
            
            // Toggle dropdown on button click
            if (!unfolded.Any(x => x) && bounds.ContainsInClickableArea(e.CanvasLocation))
            {
                ToggleDropdown(linearIndex);
                Invalidate(sender);
                return GH_ObjectResponse.Handled;
            }
            
            // Handle item selection in unfolded dropdown
            if (linearIndex < unfolded.Count && unfolded[linearIndex] && 
                linearIndex < dropdownBound.Count && dropdownBound[linearIndex].Contains(e.CanvasLocation))
            {
                // The caller has already checked that the point is inside the window, so scrolled
                // items outside it cannot be picked.
                int selectedIndex = GetSelectedDropdownItem(linearIndex, e.CanvasLocation);
                if (selectedIndex < 0)
                    return GH_ObjectResponse.Ignore;

                return HandleDropdownItemSelection(sender, linearIndex, input, selectedIndex);
            }
            
            // Close unfolded dropdown
            if (linearIndex < unfolded.Count && unfolded[linearIndex])
            {
                unfolded[linearIndex] = false;
                Invalidate(sender);
                return GH_ObjectResponse.Handled;
            }
            
            return GH_ObjectResponse.Ignore;
        }

        /// <summary>
        /// Finds the condition list that holds the current item and selects that list's item whose
        /// Value is exactly the lowercase "true" or "false". If no item matches, the selection
        /// stays unchanged.
        /// </summary>
        private void ToggleBooleanValue(DropDownInput input, DropDownInput.Item currentItem, bool currentValue)
        {
            string newValue = (!currentValue).ToString().ToLower();
            
            foreach (var kvp in input.Items)
            {
                if (kvp.Value.Contains(currentItem))
                {
                    var matchingItem = kvp.Value.FirstOrDefault(x => x.Value == newValue);
                    if (matchingItem != null)
                    {
                        _displayTextDic[input.Key] = matchingItem;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Opening or closing one list closes every other list.
        /// </summary>
        private void ToggleDropdown(int index)
        {
            EnsureUnfoldedSize(index);
            unfolded[index] = !unfolded[index];
            
            // Close other dropdowns
            for (int i = 0; i < unfolded.Count; i++)
            {
                if (i != index)
                    unfolded[i] = false;
            }
        }

        private int GetSelectedDropdownItem(int index, PointF location)
        {
            if (index >= dropdownBounds.Count)
                return -1;
                
            for (int i = 0; i < dropdownBounds[index].Count; i++)
            {
                if (dropdownBounds[index][i].Contains(location))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Re-resolves the item list from the current conditions, so the clicked index maps onto
        /// the items as drawn. Picking the item already selected only closes the list, with no
        /// callback and no recompute.
        /// </summary>
        private GH_ObjectResponse HandleDropdownItemSelection(GH_Canvas sender, int index, 
            DropDownInput input, int selectedIndex)
        {
            var items = FindItems(input);
            
            if (selectedIndex >= items.Count)
                return GH_ObjectResponse.Ignore;
            
            var selectedItem = items[selectedIndex];
            
            // Check if selection changed
            if (_displayTextDic.TryGetValue(input.Key, out var currentItem) && currentItem.Equals(selectedItem))
            {
                unfolded[index] = false;
                Invalidate(sender);
                return GH_ObjectResponse.Handled;
            }

            UpdateSelectedItem(input, selectedItem);
            // Must run after the new selection is stored, because each other input's FindItems
            // reads it.
            UpdateDependentInputs(input);
            
            unfolded[index] = false;
            UpdateComponentAndInvalidate(sender, index, selectedIndex);
            return GH_ObjectResponse.Handled;
        }

        private void UpdateSelectedItem(DropDownInput input, DropDownInput.Item selectedItem)
        {
            _displayTextDic[input.Key] = selectedItem;
        }

        /// <summary>
        /// Makes one pass over _inputs in order. An input reset late in the pass does not cause
        /// earlier inputs to be checked again. A selection no longer offered by the matching list
        /// is replaced with that list's first item, or with an empty Item when no list matches.
        /// </summary>
        private void UpdateDependentInputs(DropDownInput changedInput)
        {
            foreach (var otherInput in _inputs)
            {
                if (otherInput == changedInput)
                    continue;
                    
                var availableItems = FindItems(otherInput);
                // An input whose list had no items when it was added has no entry yet.
                _displayTextDic.TryGetValue(otherInput.Key, out var currentSelection);
                
                if (!availableItems.Contains(currentSelection))
                {
                    var newSelection = availableItems.Count > 0 ? availableItems[0] : new DropDownInput.Item();
                    _displayTextDic[otherInput.Key] = newSelection;
                }
            }
        }

        /// <summary>
        /// Fires only when the release is inside the button and the press started on it. The states
        /// are cleared first so the button redraws as idle.
        /// </summary>
        private GH_ObjectResponse HandleButtonMouseUp(GH_Canvas sender, GH_CanvasMouseEvent e)
        {
            if (actionButton == null || !ButtonBounds.Contains(e.CanvasLocation) || !mouseDownButton)
                return GH_ObjectResponse.Ignore;
                
            mouseDownButton = false;
            mouseOverButton = false;
            Owner.OnDisplayExpired(false);
            actionButton();
            return GH_ObjectResponse.Release;
        }

        /// <summary>
        /// The undo record is taken before the callback changes the component, and the solution is
        /// expired afterwards so it recomputes with the new value. An owner that is not an
        /// MComponentBase3 gets only the callback and a redraw.
        /// </summary>
        private void UpdateComponentAndInvalidate(GH_Canvas sender, int index, int selectedIndex)
        {
            var comp = Owner as MComponentBase3;
            comp?.RecordUndoEvent($"Selected item {selectedIndex}");
            action(index, selectedIndex);
            comp?.ExpireSolution(true);
            Invalidate(sender);
        }

        /// <summary>
        /// The scroll thumb is tested before the button. Capture makes later move and up events
        /// come to these attributes.
        /// </summary>
        public override GH_ObjectResponse RespondToMouseDown(GH_Canvas sender, GH_CanvasMouseEvent e)
        {
            if (e.Button != MouseButtons.Left)
                return base.RespondToMouseDown(sender, e);

            // Check for scroll bar interaction
            var scrollResponse = HandleScrollBarMouseDown(e);
            if (scrollResponse != GH_ObjectResponse.Ignore)
                return scrollResponse;

            // Check for button interactions
            var buttonResponse = HandleButtonMouseDown(e);
            if (buttonResponse != GH_ObjectResponse.Ignore)
                return buttonResponse;

            return base.RespondToMouseDown(sender, e);
        }

        /// <summary>
        /// The thumb is shared, so a press on it counts whenever any list is open.
        /// </summary>
        private GH_ObjectResponse HandleScrollBarMouseDown(GH_CanvasMouseEvent e)
        {
            for (int i = 0; i < _inputs.Count; i++)
            {
                if (i < unfolded.Count && unfolded[i] && scrollBar.Contains(e.CanvasLocation))
                {
                    dragMouseStartY = e.CanvasLocation.Y;
                    drag = true;
                    return GH_ObjectResponse.Capture;
                }
            }
            return GH_ObjectResponse.Ignore;
        }

        private GH_ObjectResponse HandleButtonMouseDown(GH_CanvasMouseEvent e)
        {
            if (actionButton == null || !ButtonBounds.Contains(e.CanvasLocation))
                return GH_ObjectResponse.Ignore;
                
            mouseDownButton = true;
            Owner.OnDisplayExpired(false);
            return GH_ObjectResponse.Capture;
        }

        /// <summary>
        /// While dragging, deltaY is the distance from the press. The layout run by Invalidate
        /// moves the thumb and the items.
        /// </summary>
        public override GH_ObjectResponse RespondToMouseMove(GH_Canvas sender, GH_CanvasMouseEvent e)
        {
            // Handle scroll bar dragging
            if (drag)
            {
                deltaY = e.CanvasLocation.Y - dragMouseStartY;
                Invalidate(sender);
                return GH_ObjectResponse.Ignore;
            }

            // Handle hover states
            var dropdownResponse = HandleDropdownHover(sender, e);
            if (dropdownResponse != GH_ObjectResponse.Ignore)
                return dropdownResponse;

            var buttonResponse = HandleButtonHover(sender, e);
            if (buttonResponse != GH_ObjectResponse.Ignore)
                return buttonResponse;

            _mousePos = e.CanvasLocation;
            return base.RespondToMouseMove(sender, e);
        }

        /// <summary>
        /// Tests the flattened ButtonBounds, which are the arrow squares and checkbox circles. The
        /// cursor becomes a hand on entry and is reset on exit.
        /// </summary>
        private GH_ObjectResponse HandleDropdownHover(GH_Canvas sender, GH_CanvasMouseEvent e)
        {
            bool overDropdown = controlBounds.Any(cb => cb.ButtonBounds.Contains(e.CanvasLocation));
            
            if (overDropdown && !mouseOver)
            {
                mouseOver = true;
                sender.Cursor = Cursors.Hand;
                return GH_ObjectResponse.Capture;
            }
            else if (!overDropdown && mouseOver)
            {
                mouseOver = false;
                Instances.CursorServer.ResetCursor(sender);
                return GH_ObjectResponse.Release;
            }
            
            return GH_ObjectResponse.Ignore;
        }

        /// <summary>
        /// Entering or leaving the button redraws it in its hover state. Leaving also cancels a
        /// press, so releasing off the button fires nothing.
        /// </summary>
        private GH_ObjectResponse HandleButtonHover(GH_Canvas sender, GH_CanvasMouseEvent e)
        {
            if (actionButton == null)
                return GH_ObjectResponse.Ignore;
                
            bool overButton = ButtonBounds.Contains(e.CanvasLocation);
            
            if (overButton && !mouseOverButton)
            {
                mouseOverButton = true;
                Owner.OnDisplayExpired(false);
                sender.Cursor = Cursors.Hand;
                return GH_ObjectResponse.Capture;
            }
            else if (!overButton && mouseOverButton)
            {
                mouseOverButton = false;
                mouseDownButton = false;
                Owner.OnDisplayExpired(false);
                Instances.CursorServer.ResetCursor(sender);
                return GH_ObjectResponse.Release;
            }
            
            return GH_ObjectResponse.Ignore;
        }

        /// <summary>
        /// A double-click inside the body's content box opens the sheet dialog, but only for
        /// MComponentBase3 owners.
        /// </summary>
        public override GH_ObjectResponse RespondToMouseDoubleClick(GH_Canvas sender, GH_CanvasMouseEvent e)
        {
            var comp = Owner as MComponentBase3;
            if (comp == null || !ContentBox.Contains(e.CanvasLocation))
            {
                return base.RespondToMouseDoubleClick(sender, e);
            }

            PickFromDialog(comp);
            return GH_ObjectResponse.Handled;
        }

        /// <summary>
        /// Expiring the layout is needed because every rectangle, and the scroll position, is
        /// recomputed only in Layout.
        /// </summary>
        private void Invalidate(GH_Canvas sender)
        {
            ExpireLayout();
            sender.Invalidate();
        }

        /// <summary>
        /// Inputs whose lists load empty are dropped. A missing list file throws from here to the
        /// caller. Rows and selections are not updated until UpdateCurrentValue runs.
        /// </summary>
        internal void AddParameter(MParameter item)
        {
            var dropDownInput = CreateDropDownInput(item);
            
            if (dropDownInput.Items.Count > 0)
            {
                _inputs.Add(dropDownInput);
            }
        }

        private DropDownInput CreateDropDownInput(MParameter item)
        {
            var dropDownInput = new DropDownInput
            {
                Key = item.Key,
                NickName = item.FullName,
                DefaultValue = item.DefaultValue,
                // Preserve metadata
                GroupCheckBox = item.GroupCheckBox,
                SeparatorText = item.SeparatorText
            };

            dropDownInput.Items = LoadParameterItems(item);
            return dropDownInput;
        }

        /// <summary>
        /// A path containing '/' is read as an inline list; anything else is a file name.
        /// </summary>
        private Dictionary<string, List<DropDownInput.Item>> LoadParameterItems(MParameter item)
        {
            var items = new Dictionary<string, List<DropDownInput.Item>>();
            
            if (item.DropDownListPath.Contains("/"))
            {
                LoadInlineItems(item.DropDownListPath, items);
            }
            else
            {
                LoadItemsFromFile(item.DropDownListPath, items);
            }
            
            return items;
        }

        /// <summary>
        /// "A/B/C" gives three items under the empty condition, which always matches.
        /// </summary>
        private void LoadInlineItems(string path, Dictionary<string, List<DropDownInput.Item>> items)
        {
            var inlineItems = path.Split("/".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)
                                 .Select(x => new DropDownInput.Item(x.Trim()))
                                 .ToList();
            items.Add("", inlineItems);
        }

        /// <summary>
        /// The name is resolved under AppUtil.GetDBPath(), and ".txt" is appended when it has no
        /// extension.
        /// </summary>
        private void LoadItemsFromFile(string fileName, Dictionary<string, List<DropDownInput.Item>> items)
        {
            var filePath = Path.Combine(AppUtil.GetDBPath(), fileName);
            if (string.IsNullOrEmpty(Path.GetExtension(filePath)))
                filePath += ".txt";

            if (!File.Exists(filePath))
                throw new Exception("No File : " + filePath);

            string content = File.ReadAllText(filePath);
            ParseFileContent(content, items);
        }

        /// <summary>
        /// A "*cond" line starts a section, and later item lines go under that condition. Items
        /// before any header go under "". A repeated header adds to its existing list.
        /// </summary>
        private void ParseFileContent(string content, Dictionary<string, List<DropDownInput.Item>> items)
        {
            var lines = content.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            string currentCondition = "";
            
            foreach (var line in lines)
            {
                string processedLine = ProcessLine(line);
                if (string.IsNullOrEmpty(processedLine))
                    continue;

                if (processedLine.StartsWith("*"))
                {
                    currentCondition = processedLine.TrimStart('*').Trim();
                }
                else
                {
                    EnsureConditionExists(items, currentCondition);
                    AddItemFromLine(items[currentCondition], processedLine);
                }
            }
        }

        /// <summary>
        /// ';' starts a comment anywhere on the line, even inside quotes.
        /// </summary>
        private string ProcessLine(string line)
        {
            string processedLine = line.Trim();
            int commentIndex = processedLine.IndexOf(';');
            if (commentIndex >= 0)
                processedLine = processedLine.Substring(0, commentIndex);
            return processedLine;
        }

        private void EnsureConditionExists(Dictionary<string, List<DropDownInput.Item>> items, string condition)
        {
            if (!items.ContainsKey(condition))
                items.Add(condition, new List<DropDownInput.Item>());
        }

        /// <summary>
        /// Splits at the last ':' or ',' outside quotes. The value loses its surrounding quotes and
        /// falls back to the text when empty, while the text keeps its quotes. "Steel, S" gives the
        /// text "Steel" and the value "S". A separator at the first or last character, as in "A:",
        /// keeps the whole line as a single item.
        /// </summary>
        private void AddItemFromLine(List<DropDownInput.Item> itemList, string line)
        {
            int separatorIndex = GetSeparatorIndex(line);
            
            if (separatorIndex > 0 && separatorIndex < line.Length - 1)
            {
                string text = line.Substring(0, separatorIndex).Trim();
                string value = line.Substring(separatorIndex + 1).Trim().Trim('"');
                
                if (string.IsNullOrEmpty(value))
                    value = text;
                    
                itemList.Add(new DropDownInput.Item(text, value));
            }
            else
            {
                itemList.Add(new DropDownInput.Item(line.Trim('"')));
            }
        }

        /// <summary>
        /// Returns -1 when there is no unquoted separator.
        /// </summary>
        private int GetSeparatorIndex(string line)
        {
            int separatorIndex = -1;
            bool inQuotes = false;
            
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (c == '"')
                {
                    inQuotes = !inQuotes;
                }
                else if (!inQuotes)
                {
                    if (c == ':' || c == ',')
                        separatorIndex = i;
                }
            }
            
            return separatorIndex;
        }

        /// <summary>
        /// Removes the input, its selection and the per-index state at its position in _inputs. The
        /// rows are rebuilt at the next Layout.
        /// </summary>
        internal void RemoveInput(MParameter parameter)
        {
            var inputToRemove = _inputs.FirstOrDefault(x => x.Key == parameter.Key);
            if (inputToRemove == null)
                return;

            var index = _inputs.IndexOf(inputToRemove);
            
            // Remove from collections
            _inputs.Remove(inputToRemove);
            _displayTextDic.Remove(parameter.Key);
            
            // Clean up UI state
            if (index >= 0 && index < controlBounds.Count)
                controlBounds.RemoveAt(index);
            if (index >= 0 && index < dropdownBound.Count)
                dropdownBound.RemoveAt(index);
            if (index >= 0 && index < dropdownBounds.Count)
                dropdownBounds.RemoveAt(index);
            if (index >= 0 && index < unfolded.Count)
                unfolded.RemoveAt(index);
        }

        /// <summary>
        /// Hands the current DlgValue, possibly null, to the form. On OK, the form's dictionary
        /// replaces it before UpdateByDialog runs. Errors are shown in a message box and not
        /// rethrown.
        /// </summary>
        public void PickFromDialog(MComponentBase3 owner)
        {
            try
            {
                var data = owner.Data;
                using (var form = new SheetInputForm())
                {
                    form.Parameters = data.GetParameterList();
                    form.Component = owner;
                    form.ValueDic = DlgValue;
                    
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        DlgValue = form.ValueDic;
                        owner.UpdateByDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error opening dialog: {ex.Message}", "Error", 
                              MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The two chunks are written before the base attributes.
        /// </summary>
        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            WriteDisplayTextData(writer);
            WriteDialogValueData(writer);
            
            return base.Write(writer);
        }

        /// <summary>
        /// Stores the selections as entries indexed 0 to count - 1 under "Key", "ItemText" and
        /// "ItemValue". Read walks them with the same count.
        /// </summary>
        private void WriteDisplayTextData(GH_IO.Serialization.GH_IWriter writer)
        {
            if (_displayTextDic == null)
                return;
            
            var displayTextWriter = writer.CreateChunk("DisplayText");
            displayTextWriter.SetInt32("count", _displayTextDic.Count);
            
            var keys = _displayTextDic.Keys.ToList();
            for (int i = 0; i < keys.Count; i++)
            {
                var key = keys[i];
                var item = _displayTextDic[key];
                
                displayTextWriter.SetString("Key", i, key);
                displayTextWriter.SetString("ItemText", i, item.Text);
                displayTextWriter.SetString("ItemValue", i, item.Value);
            }
        }

        private void WriteDialogValueData(GH_IO.Serialization.GH_IWriter writer)
        {
            if (DlgValue == null)
                return;
            
            var dlgValueWriter = writer.CreateChunk("DlgValue");
            dlgValueWriter.SetInt32("count", DlgValue.Count);
            
            var keys = DlgValue.Keys.ToList();
            for (int i = 0; i < keys.Count; i++)
            {
                var key = keys[i];
                var value = DlgValue[key];
                
                dlgValueWriter.SetString("Key", i, key);
                dlgValueWriter.SetString("ItemValue", i, value);
            }
        }

        /// <summary>
        /// Merges the stored selections into the dictionary: stored keys overwrite, others stay.
        /// Because UpdateDisplayTextForInput skips keys that exist, the restored choices survive a
        /// later UpdateCurrentValue.
        /// </summary>
        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            InitializeDisplayTextDictionary();
            ReadDisplayTextData(reader);
            ReadDialogValueData(reader);
            
            return base.Read(reader);
        }

        private void ReadDisplayTextData(GH_IO.Serialization.GH_IReader reader)
        {
            if (!reader.ChunkExists("DisplayText"))
                return;
                
            var displayTextReader = reader.FindChunk("DisplayText");
            if (displayTextReader == null)
                return;
            
            int count = 0;
            // Without a count nothing is restored and the callback is not run.
            if (!displayTextReader.TryGetInt32("count", ref count))
                return;

            for (int i = 0; i < count; i++)
            {
                string key = displayTextReader.GetString("Key", i);
                string itemText = displayTextReader.GetString("ItemText", i);
                string itemValue = displayTextReader.GetString("ItemValue", i);
                
                var item = new DropDownInput.Item(itemText, itemValue);
                _displayTextDic[key] = item;
            }

            action?.Invoke(0, 0);
        }

        private void ReadDialogValueData(GH_IO.Serialization.GH_IReader reader)
        {
            if (!reader.ChunkExists("DlgValue"))
                return;
                
            // DlgValue is replaced with an empty dictionary as soon as the chunk exists, even if
            // its count cannot be read.
            DlgValue = new Dictionary<string, string>();
            
            var dlgValueReader = reader.FindChunk("DlgValue");
            if (dlgValueReader == null)
                return;
            
            int count = 0;
            if (!dlgValueReader.TryGetInt32("count", ref count))
                return;

            for (int i = 0; i < count; i++)
            {
                string key = dlgValueReader.GetString("Key", i);
                string itemValue = dlgValueReader.GetString("ItemValue", i);
                
                DlgValue[key] = itemValue;
            }

            // The callback runs after each chunk that restores, so a file with both chunks
            // triggers it twice.
            action?.Invoke(0, 0);
        }
    }
}
