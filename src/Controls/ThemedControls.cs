using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ValviLix
{
    // The themed controls of the forms. Each takes the current theme colours when it is built;
    // MainForm.applySelectedTheme colours them again whenever a theme is applied.

    public enum TabStyle
    {
        Default
    }

    public class myTabControl : TabControl
    {
        public TabStyle DisplayStyle { get; set; }

        /// <summary>
        /// Mono keeps showing the page that was selected when pages are inserted before it and
        /// SelectedIndex is then set to the index it already has; the page at the index shows, as on .NET.
        /// </summary>
        public new int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set
            {
                base.SelectedIndex = value;
                foreach (TabPage page in TabPages)
                    ((Control)page).Visible = page == SelectedTab;
            }
        }

        /// <summary>An owner-drawn tab control draws its tab captions in the theme's colours, inside the tabs' frames.</summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Rectangle inside = Rectangle.Inflate(e.Bounds, -2, -2);
            using (var brush = new SolidBrush(ThemedColors.BackColor))
                e.Graphics.FillRectangle(brush, inside);
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, e.Font, inside, ThemedColors.ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            base.OnDrawItem(e);
        }

        /// <summary>
        /// A page that already has a window, added while the tab control has none yet, keeps its
        /// window under Mono's parking window and never shows; its window is put under the tab
        /// control's once that is made, as .NET does; Mono's own call for it is internal, so it is
        /// made only under Mono.
        /// </summary>
        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            foreach (TabPage page in TabPages)
                if (page.IsHandleCreated && System.Type.GetType("Mono.Runtime") != null)
                    typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("SetParent", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, new object[] { page.Handle, Handle });
        }

        /// <summary>
        /// Removing the page that holds the focus gives the focus to the tab control while Mono's
        /// TabPages.Clear still has the old selected index, past the pages left; Mono's OnEnter
        /// reads that page and throws.
        /// </summary>
        protected override void OnEnter(System.EventArgs e)
        {
            if (SelectedIndex < TabCount)
                base.OnEnter(e);
        }
    }

    public class myButton : Button
    {
        private bool mouseIsOver, mouseIsDown;

        public myButton()
        {
            BackColor = ThemedColors.BackColor;
            ForeColor = ThemedColors.ForeColor;
        }

        /// <summary>When set, the button draws itself with the colours of CustomAppearance.</summary>
        public bool EnableCustomAppearance { get; set; }

        public CustomButtonUIAppearance CustomAppearance { get; set; }

        protected override void OnMouseEnter(System.EventArgs e) { mouseIsOver = true; base.OnMouseEnter(e); Invalidate(); }
        protected override void OnMouseLeave(System.EventArgs e) { mouseIsOver = false; base.OnMouseLeave(e); Invalidate(); }
        protected override void OnMouseDown(MouseEventArgs e) { mouseIsDown = true; base.OnMouseDown(e); Invalidate(); }
        protected override void OnMouseUp(MouseEventArgs e) { mouseIsDown = false; base.OnMouseUp(e); Invalidate(); }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            CustomButtonUIAppearance look = CustomAppearance;
            if (!EnableCustomAppearance || look == null)
            {
                base.OnPaint(pevent);
                return;
            }
            Color back = look.BackColor, border = look.BorderColor, fore = ForeColor;
            if (mouseIsDown)
            {
                back = look.MouseDownBackColor; border = look.MouseDownBorderColor; fore = look.MouseDownForeColor;
            }
            else if (mouseIsOver)
            {
                back = look.MouseHoverBackColor; border = look.MouseHoverBorderColor; fore = look.MouseHoverForeColor;
            }
            else if (Focused)
            {
                back = look.CheckedBackColor; border = look.CheckedBorderColor; fore = look.CheckedForeColor;
            }
            Graphics g = pevent.Graphics;
            g.SmoothingMode = look.EnableAntiAlias ? SmoothingMode.AntiAlias : SmoothingMode.Default;
            using (var brush = new SolidBrush(back))
                g.FillRectangle(brush, ClientRectangle);
            using (var pen = new Pen(border, look.BorderThicness))
                g.DrawRectangle(pen, look.BorderThicness / 2, look.BorderThicness / 2, Width - look.BorderThicness, Height - look.BorderThicness);
            TextRenderer.DrawText(g, Text, Font, ClientRectangle, Enabled ? fore : SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }

    /// <summary>The colours of a myButton in each of its states.</summary>
    public class CustomButtonUIAppearance
    {
        private readonly myButton owner;

        public CustomButtonUIAppearance(myButton owner)
        {
            this.owner = owner;
            BorderThicness = 1;
        }

        public bool EnableAntiAlias { get; set; }
        public int BorderThicness { get; set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public Color CheckedBackColor { get; set; }
        public Color CheckedBorderColor { get; set; }
        public Color CheckedForeColor { get; set; }
        public Color MouseDownBackColor { get; set; }
        public Color MouseDownBorderColor { get; set; }
        public Color MouseDownForeColor { get; set; }
        public Color MouseHoverBackColor { get; set; }
        public Color MouseHoverBorderColor { get; set; }
        public Color MouseHoverForeColor { get; set; }
    }

    public class myNumericUpDown : NumericUpDown
    {
        public myNumericUpDown() { BackColor = ThemedColors.WindowColor; ForeColor = ThemedColors.WindowTextColor; }
    }

    public class myComboBox : ComboBox
    {
        public myComboBox() { BackColor = ThemedColors.WindowColor; ForeColor = ThemedColors.WindowTextColor; }
    }

    public class myCheckBox : CheckBox
    {
        public myCheckBox() { ForeColor = ThemedColors.LabelColor; }
    }

    public class myPanel : Panel
    {
        public myPanel() { BackColor = ThemedColors.BackColor; ForeColor = ThemedColors.ForeColor; }
    }

    public class textBox : TextBox
    {
        public textBox() { BackColor = ThemedColors.WindowColor; ForeColor = ThemedColors.WindowTextColor; }
    }

    public class richTextBox : RichTextBox
    {
        public richTextBox() { BackColor = ThemedColors.WindowColor; ForeColor = ThemedColors.WindowTextColor; }
    }

    public class listView : ListView
    {
        public listView() { BackColor = ThemedColors.WindowColor; ForeColor = ThemedColors.WindowTextColor; }

        /// <summary>
        /// An index comparer keeps the items in their order on .NET. Mono sorts again at each insert
        /// while a sorter is set, by the indexes its last sort gave, which an item removed and
        /// inserted keeps; so Mono is given no sorter for it, and keeps the items' order.
        /// </summary>
        public new System.Collections.IComparer ListViewItemSorter
        {
            get { return base.ListViewItemSorter; }
            set { base.ListViewItemSorter = value is ListViewIndexComparer ? null : value; }
        }
    }

    public class listBox : ListBox
    {
        public listBox() { BackColor = ThemedColors.WindowColor; ForeColor = ThemedColors.WindowTextColor; }
    }

    public class dataGridView : DataGridView
    {
        public dataGridView()
        {
            BackgroundColor = ThemedColors.WindowColor;
            GridColor = ThemedColors.GridColor;
            DefaultCellStyle.BackColor = ThemedColors.WindowColor;
            DefaultCellStyle.ForeColor = ThemedColors.WindowTextColor;
            DefaultCellStyle.SelectionBackColor = ThemedColors.SelectionColor;
            DefaultCellStyle.SelectionForeColor = ThemedColors.SelectionForeColor;
        }

        /// <summary>
        /// The cells take a new font of the grid, as on .NET; Mono's cell styles keep the font the
        /// grid had when it was built.
        /// </summary>
        protected override void OnFontChanged(System.EventArgs e)
        {
            DefaultCellStyle.Font = Font;
            base.OnFontChanged(e);
        }

        /// <summary>
        /// A grid on a page not yet shown gets its first cell as the current one when rows come
        /// in, as on .NET; Mono leaves it without a current row, which the program's code reads
        /// (the start-up reads the group grid's CurrentRow before the list is loaded).
        /// </summary>
        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            base.OnRowsAdded(e);
            DataGridViewColumn first = System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.Cast<DataGridViewColumn>(Columns), c => c.Visible);
            if (CurrentCell == null && first != null && !IsHandleCreated)
                CurrentCell = Rows[0].Cells[first.Index];
        }

        /// <summary>
        /// The cell of the first visible column in the first visible row, as on .NET, also while the
        /// icon list covers the grid; Mono gives only a cell that was set, so null.
        /// </summary>
        public new DataGridViewCell FirstDisplayedCell
        {
            get
            {
                DataGridViewColumn first = System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OrderBy(System.Linq.Enumerable.Cast<DataGridViewColumn>(Columns), c => c.DisplayIndex), c => c.Visible);
                int row = Rows.GetFirstRow(DataGridViewElementStates.Visible);
                return first == null || row < 0 ? null : Rows[row].Cells[first.Index];
            }
        }

        /// <summary>
        /// As on .NET, the current cell leaves while the rows are sorted and comes back on its row
        /// at the row's new place (CurrentCellChanged tells both); Mono keeps the old row number
        /// as the current cell's address and tells nothing. A current cell whose column has been
        /// hidden comes back in the row's first shown column, where .NET puts it on hiding.
        /// </summary>
        public override void Sort(DataGridViewColumn dataGridViewColumn, System.ComponentModel.ListSortDirection direction)
        {
            DataGridViewCell current = CurrentCell;
            CurrentCell = null;
            base.Sort(dataGridViewColumn, direction);
            if (current != null)
                CurrentCell = current.OwningColumn.Visible ? current : current.OwningRow.Cells[System.Linq.Enumerable.First(System.Linq.Enumerable.Cast<DataGridViewColumn>(Columns), c => c.Visible).Index];
        }

        /// <summary>
        /// A cell made current that is wholly shown leaves the grid where it is, as on .NET; Mono
        /// counts the hidden columns' widths in the shown ones and scrolls to a cell it takes for
        /// lying past the right edge. A cell partly or not shown is still scrolled into view.
        /// Elsewhere than under Mono the grid's own CurrentCell runs.
        /// </summary>
        private static readonly System.Reflection.FieldInfo firstColumn = System.Type.GetType("Mono.Runtime") == null ? null : typeof(DataGridView).GetField("first_col_index", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

        public new DataGridViewCell CurrentCell
        {
            get { return base.CurrentCell; }
            set
            {
                if (firstColumn == null)
                {
                    base.CurrentCell = value;
                    return;
                }
                System.Drawing.Rectangle column = value == null ? System.Drawing.Rectangle.Empty : GetColumnDisplayRectangle(value.ColumnIndex, false);
                bool shown = column.Width > 0 && column.Right <= ClientSize.Width - (VerticalScrollBar.Visible ? VerticalScrollBar.Width : 0);
                object first = firstColumn.GetValue(this);
                int offset = HorizontalScrollingOffset;
                base.CurrentCell = value;
                if (shown && offset != HorizontalScrollingOffset)
                {
                    firstColumn.SetValue(this, first);
                    HorizontalScrollingOffset = HorizontalScrollBar.Value = offset;
                    Invalidate();
                }
            }
        }

        private System.Drawing.Point entered = new System.Drawing.Point(-2, -2);

        /// <summary>
        /// Told also when the mouse enters a header cell (row or column -1), and a cell again from a
        /// header, as on .NET; Mono tells it only for a cell other than the one it hovered last.
        /// </summary>
        public new event DataGridViewCellEventHandler CellMouseEnter;

        protected override void OnCellMouseEnter(DataGridViewCellEventArgs e)
        {
            entered = new System.Drawing.Point(e.ColumnIndex, e.RowIndex);
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                base.OnCellMouseEnter(e);
            if (CellMouseEnter != null)
                CellMouseEnter(this, e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            HitTestInfo hit = HitTest(e.X, e.Y);
            if (hit.Type != DataGridViewHitTestType.None && entered != new System.Drawing.Point(hit.ColumnIndex, hit.RowIndex))
                OnCellMouseEnter(new DataGridViewCellEventArgs(hit.ColumnIndex, hit.RowIndex));
        }

        /// <summary>
        /// Mono's DataGridView computes a row header width below its own minimum of 4 while the
        /// grid has no rows, and throws; the width then stays as it is.
        /// </summary>
        public new void AutoResizeRowHeadersWidth(DataGridViewRowHeadersWidthSizeMode rowHeadersWidthSizeMode)
        {
            try
            {
                base.AutoResizeRowHeadersWidth(rowHeadersWidthSizeMode);
            }
            catch (System.ArgumentOutOfRangeException)
            {
            }
        }

        /// <summary>
        /// A CurrentCellChanged handler that makes a row current while Mono's Rows.Clear runs
        /// leaves a current cell whose row is gone (column -1); Mono throws when that cell is left.
        /// </summary>
        protected override void OnCellLeave(DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex >= 0)
                base.OnCellLeave(e);
        }

        private bool inCurrentCellChanged;

        /// <summary>
        /// As on .NET, a CurrentCellChanged handler cannot make another cell current (the program's
        /// handlers catch the exception); Mono allows it, and during Rows.Clear that leaves a
        /// current cell whose row is gone.
        /// </summary>
        protected override void OnCurrentCellChanged(System.EventArgs e)
        {
            inCurrentCellChanged = true;
            try
            {
                base.OnCurrentCellChanged(e);
            }
            finally
            {
                inCurrentCellChanged = false;
            }
        }

        /// <summary>
        /// A row that is hidden gives up the current cell, as on .NET; Mono keeps the current cell
        /// on the hidden row.
        /// </summary>
        protected override void OnRowStateChanged(int rowIndex, DataGridViewRowStateChangedEventArgs e)
        {
            base.OnRowStateChanged(rowIndex, e);
            if (!e.Row.Visible && CurrentCell != null && CurrentCell.RowIndex == rowIndex)
                CurrentCell = null;
        }

        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            if (inCurrentCellChanged)
                throw new System.InvalidOperationException("Operation is not valid because it results in a reentrant call to the SetCurrentCellAddressCore function.");
            return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
        }
    }

    /// <summary>
    /// Mono's menus take Escape and a click outside them only through the one drop-down that holds
    /// its menu capture, and a drop-down left open without it stays: one whose closing the program
    /// cancels after a choice (the Panels menu), and the chevron's when a list opened from it closes.
    /// Before Mono's menus see a mouse button or a key, a click closes every open drop-down it falls
    /// outside of, the innermost first, and the innermost one left open takes the capture, as on .NET.
    /// A click on the bar's item that opened the drop-down only closes it (Mono would open it again,
    /// or close it as a choice, which the program may cancel). It reads Mono's own members, so the
    /// main form adds it only under Mono.
    /// </summary>
    public class DropDownCloser : IMessageFilter
    {
        public static readonly DropDownCloser Instance = new DropDownCloser();

        private const System.Reflection.BindingFlags Internal = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic;
        private static readonly System.Reflection.FieldInfo toolStrips = typeof(ToolStripManager).GetField("toolstrips", Internal);
        private static readonly System.Reflection.PropertyInfo keyboardCapture = typeof(Application).GetProperty("KeyboardCapture", Internal);
        private static readonly System.Reflection.MethodInfo setActiveToolStrip = typeof(ToolStripManager).GetMethod("SetActiveToolStrip", Internal);
        private static readonly System.Reflection.MethodInfo dismiss = typeof(ToolStrip).GetMethod("Dismiss", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new[] { typeof(ToolStripDropDownCloseReason) }, null);
        private System.Collections.Generic.List<ToolStripDropDown> released = new System.Collections.Generic.List<ToolStripDropDown>();

        public bool PreFilterMessage(ref Message m)
        {
            // WM_LBUTTONDOWN, WM_RBUTTONDOWN, WM_MBUTTONDOWN; WM_KEYDOWN
            // WM_LBUTTONUP, WM_RBUTTONUP, WM_MBUTTONUP
            bool click = m.Msg == 0x201 || m.Msg == 0x204 || m.Msg == 0x207, release = m.Msg == 0x202 || m.Msg == 0x205 || m.Msg == 0x208, onOwner = false;
            // WM_MOUSEMOVE: Mono closes a bar's open chevron drop-down when the pointer comes onto the chevron, and the click then opens it again
            if (m.Msg == 0x200)
            {
                ToolStrip strip = Control.FromHandle(m.HWnd) as ToolStrip;
                return strip != null && strip.OverflowButton != null && strip.OverflowButton.DropDown.Visible && strip.OverflowButton.Bounds.Contains((short)(int)m.LParam, (short)((int)m.LParam >> 16));
            }
            if (!click && !release && m.Msg != 0x100)
                return false;
            var all = (System.Collections.Generic.List<System.WeakReference>)toolStrips.GetValue(null);
            var open = System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderByDescending(System.Linq.Enumerable.Where(System.Linq.Enumerable.Select(all, r => r.Target as ToolStripDropDown), d => d != null && d.Visible), Depth));
            if (release)
            {
                released = open;
                return false;
            }
            Control target = Control.FromHandle(m.HWnd);
            if (click && target != null)
            {
                Point point = target.PointToScreen(new Point((short)(int)m.LParam, (short)((int)m.LParam >> 16)));
                for (; open.Count > 0 && !open[0].Bounds.Contains(point); open.RemoveAt(0))
                {
                    ToolStripItem owner = open[0].OwnerItem;
                    ToolStrip bar = owner == null ? null : owner.GetCurrentParent();
                    bool onBar = bar != null && !(bar is ToolStripDropDown);
                    onOwner = onBar && bar.RectangleToScreen(owner.Bounds).Contains(point);
                    // a drop-down that the pointer opened on its way to the bar item stays open for the click
                    if (onOwner && !released.Contains(open[0]))
                        break;
                    open[0].Close(ToolStripDropDownCloseReason.AppClicked);
                    // the bar leaves the menu mode in which the pointer opens its items
                    if (onBar)
                        dismiss.Invoke(bar, new object[] { ToolStripDropDownCloseReason.AppClicked });
                }
            }
            if (open.Count > 0 && keyboardCapture.GetValue(null) != open[0])
                setActiveToolStrip.Invoke(null, new object[] { open[0], false });
            return onOwner;
        }

        private static int Depth(ToolStripDropDown dropDown)
        {
            int depth = 0;
            for (ToolStripItem owner = dropDown.OwnerItem; owner != null && owner.GetCurrentParent() is ToolStripDropDown; owner = ((ToolStripDropDown)owner.GetCurrentParent()).OwnerItem)
                depth++;
            return depth;
        }
    }
}
