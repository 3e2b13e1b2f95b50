/*
 * Draws Nodes as stacked rows whose heights come per index from GetNodeHeight, so in Custom mode
 * the focused row can be taller than the rest, and every position used by hit tests, painting and
 * scrolling is found by summing heights from row 0. RefreshView is the common refresh. It first
 * sizes the scroll bar, which sets the shared mScrolling flag that GetRowsArea reads, then
 * recomputes Spring column widths from that narrowed area, then repaints. Each layout-affecting
 * setter and a resize go through it. OnMouseDown updates mSelectedNodes and CurrentNodeIndex, and
 * changes to the node list prune selected nodes that are no longer in Nodes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Codice.I3.Tree
{
    /// <summary>
    /// A list of nodes drawn as rows from the top. In TreeRenderMode.Custom each row is drawn by
    /// the fields of NodeLayout, and the node at CurrentNodeIndex by those of FocusedNodeLayout
    /// (each layout giving its own row height); in Standard each visible column shows its bound
    /// value on a row ItemHeight high. A vertical scroll bar appears when the rows outgrow the
    /// control.
    /// </summary>
    public class TreeListView : Control
    {
        /// <summary>
        /// Standard rows use this to read the member of each node's Tag named by a column's
        /// DataPropertyName.
        /// </summary>
        public TreeBindingManager bindingManager = new TreeBindingManager();

        private TreeListNodeCollection mNodes = new TreeListNodeCollection();
        private SelectedTreeListNodeCollection mSelectedNodes = new SelectedTreeListNodeCollection();
        private ToggleColumnHeaderCollection mColumns = new ToggleColumnHeaderCollection();
        private VScrollBar mScrollBar = new VScrollBar();
        private BorderStyle mBorderStyle = BorderStyle.None;
        /// <summary>
        /// Starts at 0, so the first node is focused until a click moves the focus; GetLayout
        /// compares row indexes against this value to pick FocusedNodeLayout.
        /// </summary>
        private int mCurrentNodeIndex;
        private int mItemHeight = 18;
        private CustomNodeLayout mNodeLayout;
        private CustomNodeLayout mFocusedNodeLayout;
        private TreeRenderMode mRenderMode = TreeRenderMode.Standard;
        /// <summary>
        /// Holds the node under the last mouse down, or null when that click fell below the rows;
        /// OnDoubleClick only passes a double click on while it is set.
        /// </summary>
        private TreeListNode mMouseDownNode;
        /// <summary>
        /// True only while the scroll bar is shown; while it is set, GetRowsArea subtracts the
        /// bar's width.
        /// </summary>
        private bool mScrolling;

        public event EventHandler SelectedIndexChanged;

        public TreeListView()
        {
            // With user painting and double buffering, OnPaint draws the whole control.
            // ResizeRedraw repaints on resize, and Selectable lets the Focus call in OnMouseDown
            // take the focus.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
                ControlStyles.Selectable, true);

            mScrollBar.Visible = false;
            // Moving the bar only shifts where rows are drawn, so a repaint is enough.
            mScrollBar.ValueChanged += new EventHandler(ScrollBar_ValueChanged);
            Controls.Add(mScrollBar);

            // Adding or removing nodes changes the total height and may leave removed nodes in the
            // selection.
            mNodes.ItemsChanged += new ItemsChangedEventHandler(Nodes_ItemsChanged);
        }

        public TreeListNodeCollection Nodes
        {
            get { return mNodes; }
        }

        public SelectedTreeListNodeCollection SelectedNodes
        {
            get { return mSelectedNodes; }
        }

        public ToggleColumnHeaderCollection Columns
        {
            get { return mColumns; }
        }

        public BorderStyle BorderStyle
        {
            get { return mBorderStyle; }
            set { mBorderStyle = value; RefreshView(); }
        }

        /// <summary>
        /// The index of the focused node; an index outside Nodes focuses none.
        /// </summary>
        public int CurrentNodeIndex
        {
            get { return mCurrentNodeIndex; }
            // Row heights depend on which index is focused, so changing it resizes the scroll
            // range as well as repainting.
            set { mCurrentNodeIndex = value; RefreshView(); }
        }

        public int ItemHeight
        {
            get { return mItemHeight; }
            set { mItemHeight = value; RefreshView(); }
        }

        public CustomNodeLayout NodeLayout
        {
            get { return mNodeLayout; }
            set { mNodeLayout = value; RefreshView(); }
        }

        public CustomNodeLayout FocusedNodeLayout
        {
            get { return mFocusedNodeLayout; }
            set { mFocusedNodeLayout = value; RefreshView(); }
        }

        public TreeRenderMode RenderMode
        {
            get { return mRenderMode; }
            set { mRenderMode = value; RefreshView(); }
        }

        /// <summary>
        /// With MultiSelect, Ctrl+click adds a node to the selection or takes it out.
        /// </summary>
        public bool MultiSelect { get; set; }

        /// <summary>
        /// When false, a click below the last row clears the selection.
        /// </summary>
        public bool ForceNodeSelected { get; set; }

        /// <summary>
        /// When true, the selection is drawn only while the control has the focus.
        /// </summary>
        public bool HideSelection { get; set; } = true;

        public Color SelectionColor { get; set; } = SystemColors.Highlight;

        /// <summary>
        /// The image list handed to the layout fields.
        /// </summary>
        public I3ImageList SmallImageList { get; set; }

        public Color ColumnSortColor { get; set; }
        public Color ColumnTrackColor { get; set; }
        public bool DataBinded { get; set; }
        public int EdgeBuffer { get; set; }
        public Color GridLineColor { get; set; }
        public ContextMenu HeaderMenu { get; set; }
        public ColumnHeaderStyle HeaderStyle { get; set; }
        public string ImageIndexBindedPropertyName { get; set; }
        public bool LabelEdit { get; set; }
        public string NodeImageBindedPropertyName { get; set; }
        public IComparer NodeSorter { get; set; }
        public Color RowSelectColor { get; set; }
        public Color RowTrackColor { get; set; }
        public bool ShowPlusMinus { get; set; }
        public SortOrder SortOrder { get; set; }
        public I3ImageList StateImageList { get; set; }

        /// <summary>
        /// The modifier keys a click is taken with.
        /// </summary>
        protected virtual Keys ClickModifierKeys
        {
            // Read when a click is handled; overriding it changes which modifiers OnMouseDown
            // sees.
            get { return ModifierKeys; }
        }

        protected virtual void OnSelectedIndexChanged(EventArgs e)
        {
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, e);
        }

        /// <summary>
        /// The layout of the node at index, or null in Standard mode.
        /// </summary>
        private CustomNodeLayout GetLayout(int index)
        {
            if (mRenderMode != TreeRenderMode.Custom)
                return null;
            // Without a FocusedNodeLayout the focused row uses NodeLayout. If NodeLayout is also
            // null, GetNodeHeight falls back to ItemHeight and DrawLayout draws nothing.
            if (index == mCurrentNodeIndex && mFocusedNodeLayout != null)
                return mFocusedNodeLayout;
            return mNodeLayout;
        }

        private int GetNodeHeight(int index)
        {
            CustomNodeLayout layout = GetLayout(index);
            return layout != null ? layout.Height : mItemHeight;
        }

        /// <summary>
        /// The area inside the border, without the scroll bar.
        /// </summary>
        private Rectangle GetRowsArea()
        {
            Rectangle area = ClientRectangle;
            if (mBorderStyle != BorderStyle.None)
                area.Inflate(-1, -1);
            // mScrolling must already reflect the bar's state; UpdateScrollBar clears it before
            // measuring, so the area is taken at full width.
            if (mScrolling)
                area.Width -= mScrollBar.Width;
            return area;
        }

        /// <summary>
        /// The top of the row at index in client coordinates.
        /// </summary>
        private int GetNodeTop(int index)
        {
            // Example: with a border (Y 1), scroll value 30 and two 22-pixel rows before it, row 2
            // starts at 1 - 30 + 44 = 15.
            return GetRowsArea().Y - mScrollBar.Value + GetRowsHeight(index);
        }

        /// <summary>
        /// The height of the first count rows.
        /// </summary>
        private int GetRowsHeight(int count)
        {
            int height = 0;
            for (int i = 0; i < count; i++)
                height += GetNodeHeight(i);
            return height;
        }

        private int GetNodeIndexAt(int y)
        {
            // Walks the rows adding heights until y falls before a row's bottom. Example: border
            // at 1, no scroll, rows 22 and 76 high. Row 0 ends at 23 and row 1 at 99, so y 50
            // gives 1. Any y above row 0's bottom gives 0, and a y past the last row gives -1.
            int top = GetNodeTop(0);
            for (int i = 0; i < mNodes.Count; i++)
            {
                top += GetNodeHeight(i);
                if (y < top)
                    return i;
            }
            return -1;
        }

        private void RefreshView()
        {
            // The order matters: the scroll bar sets mScrolling first, so the column widths are
            // computed from the area without the bar.
            UpdateScrollBar();
            UpdateColumns();
            Invalidate();
        }

        private void UpdateScrollBar()
        {
            // The rows are measured against the full width first; if they fit, the bar stays
            // hidden and that width is used.
            mScrolling = false;
            Rectangle area = GetRowsArea();

            int total = GetRowsHeight(mNodes.Count);

            // A zero or negative area height, as with a collapsed control, also hides the bar.
            if (total <= area.Height || area.Height <= 0)
            {
                // Resetting Value raises ValueChanged and so repaints from the top.
                mScrollBar.Value = 0;
                mScrollBar.Visible = false;
                return;
            }

            mScrollBar.Bounds = new Rectangle(area.Right - mScrollBar.Width, area.Y,
                mScrollBar.Width, area.Height);
            // With Maximum at total - 1 and LargeChange at the visible height, the largest value a
            // scroll bar can reach is total - area.Height. For example, 500 pixels of rows in a
            // 200 pixel area gives Maximum 499 and values 0 to 300.
            mScrollBar.Maximum = total - 1;
            mScrollBar.LargeChange = area.Height;
            mScrollBar.SmallChange = mItemHeight;
            // The old position is kept only as far as the new largest value allows, so after
            // shrinking no blank space appears below the last row.
            mScrollBar.Value = Math.Min(mScrollBar.Value, total - area.Height);
            mScrolling = true;
            mScrollBar.Visible = true;
        }

        /// <summary>
        /// Spring columns share the width the visible Slide columns leave.
        /// </summary>
        private void UpdateColumns()
        {
            // Uses the area left after UpdateScrollBar, so spring columns shrink when the bar
            // appears.
            int free = GetRowsArea().Width;
            int springs = 0;
            foreach (ToggleColumnHeader column in mColumns)
            {
                if (!column.Visible)
                    continue;
                if (column.ScaleStyle == ColumnScaleStyle.Spring)
                    springs++;
                else
                    free -= column.Width;
            }

            foreach (ToggleColumnHeader column in mColumns)
            {
                // springs is at least 1 whenever this branch runs, since that column was counted
                // in the first loop. Example: width 300 with visible Slide columns of 100 and 80
                // leaves 120, which gives 60 to each of two springs. A negative remainder gives
                // width 0.
                if (column.Visible && column.ScaleStyle == ColumnScaleStyle.Spring)
                    column.Width = Math.Max(free / springs, 0);
            }
        }

        /// <summary>
        /// Scrolls the least needed to show the whole row at index.
        /// </summary>
        private void ScrollToNode(int index)
        {
            // Nothing to do when all rows fit or the index is not a row.
            if (!mScrolling || index < 0 || index >= mNodes.Count)
                return;

            int top = GetRowsHeight(index);
            // Raises the value just enough to bring the row's bottom into view, then caps it at
            // the row's top, so a row above the view, or one taller than the area, is shown from
            // its top. Example: area 200, row top 250, height 22, value 0 gives max(0, 72) = 72,
            // then min(72, 250) = 72.
            int value = Math.Max(mScrollBar.Value, top + GetNodeHeight(index) - GetRowsArea().Height);
            mScrollBar.Value = Math.Min(value, top);
        }

        private void Nodes_ItemsChanged(object sender, ItemsChangedEventArgs e)
        {
            bool changed = false;
            // Walks backwards so RemoveAt does not shift entries that are still to be checked.
            for (int i = mSelectedNodes.Count - 1; i >= 0; i--)
            {
                if (mNodes.Contains(mSelectedNodes[i]))
                    continue;
                mSelectedNodes.RemoveAt(i);
                changed = true;
            }

            // The view is refreshed before the event, so handlers see the updated view.
            RefreshView();

            if (changed)
                OnSelectedIndexChanged(EventArgs.Empty);
        }

        private void ScrollBar_ValueChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            RefreshView();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        /// <summary>
        /// A click selects the node under the mouse and focuses it; with MultiSelect, Ctrl+click
        /// adds it to the selection or takes it out.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Taking the focus first makes ContainsFocus true, so the new selection is painted
            // even with HideSelection.
            Focus();

            int index = GetNodeIndexAt(e.Y);
            mMouseDownNode = index == -1 ? null : mNodes[index];
            if (mMouseDownNode == null)
            {
                // A click below the rows keeps the selection, and raises no event, when
                // ForceNodeSelected is set or nothing is selected.
                if (ForceNodeSelected || mSelectedNodes.Count == 0)
                    return;
                mSelectedNodes.Clear();
                Invalidate();
                OnSelectedIndexChanged(EventArgs.Empty);
                return;
            }

            // A Ctrl+click toggles membership and always reports a change. Clicking the node that
            // is already the only selection raises no event, but the node is still focused and
            // scrolled to.
            bool changed = true;
            if (MultiSelect && (ClickModifierKeys & Keys.Control) == Keys.Control)
            {
                if (mSelectedNodes.Contains(mMouseDownNode))
                    mSelectedNodes.Remove(mMouseDownNode);
                else
                    mSelectedNodes.Add(mMouseDownNode);
            }
            else if (mSelectedNodes.Count == 1 && mSelectedNodes[0] == mMouseDownNode)
                changed = false;
            else
            {
                mSelectedNodes.Clear();
                mSelectedNodes.Add(mMouseDownNode);
            }

            // Setting CurrentNodeIndex resizes the rows through RefreshView before ScrollToNode
            // runs, so the scroll uses the focused row's new height.
            CurrentNodeIndex = index;
            ScrollToNode(index);

            if (changed)
                OnSelectedIndexChanged(EventArgs.Empty);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            // A double click that began below the rows is not reported.
            if (mMouseDownNode != null)
                base.OnDoubleClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            using (Brush back = new SolidBrush(BackColor))
                g.FillRectangle(back, ClientRectangle);

            if (mBorderStyle != BorderStyle.None)
            {
                // Drawn along the outermost pixels, matching the Inflate(-1, -1) in GetRowsArea.
                using (Pen pen = new Pen(ThemeManager.Get().GetThemeColor(ThemeColor.TreeSingleBorder)))
                    g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }

            Rectangle area = GetRowsArea();
            // Clipping keeps partly visible rows off the border and the scroll bar.
            g.SetClip(area);

            bool showSelection = !HideSelection || ContainsFocus;
            int y = GetNodeTop(0);
            // Stops at the first row starting below the area. Rows ending above it are skipped but
            // still advance y.
            for (int i = 0; i < mNodes.Count && y < area.Bottom; i++)
            {
                Rectangle row = new Rectangle(area.X, y, area.Width, GetNodeHeight(i));
                y += row.Height;
                if (row.Bottom <= area.Y)
                    continue;

                TreeListNode node = mNodes[i];
                // The selection fill goes under the row's content.
                if (showSelection && mSelectedNodes.Contains(node))
                {
                    using (Brush selection = new SolidBrush(SelectionColor))
                        g.FillRectangle(selection, row);
                }

                if (mRenderMode == TreeRenderMode.Custom)
                    DrawLayout(g, node, row, GetLayout(i));
                else
                    DrawColumns(g, node, row);
            }

            g.ResetClip();
            base.OnPaint(e);
        }

        private void DrawLayout(Graphics g, TreeListNode node, Rectangle row, CustomNodeLayout layout)
        {
            if (layout == null || layout.Fields == null)
                return;

            foreach (TreeNodeLayoutField field in layout.Fields)
                field.Render(g, node, row, this, SmallImageList);
        }

        private void DrawColumns(Graphics g, TreeListNode node, Rectangle row)
        {
            Brush brush = ThemeManager.Get().GetThemeBrush(ThemeColor.ControlTextForeground);
            int x = row.X;
            foreach (ToggleColumnHeader column in mColumns)
            {
                if (!column.Visible)
                    continue;

                // A null value leaves the cell blank, but x still advances by the column width, so
                // later columns stay aligned.
                object data = bindingManager.GetMemberValue(node.Tag, column.DataPropertyName);
                if (data != null)
                {
                    RectangleF cell = new RectangleF(x, row.Y, column.Width, row.Height);
                    StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
                    format.LineAlignment = StringAlignment.Center;
                    // NoWrap with centered line alignment keeps each value on one line, vertically
                    // centered in the row.
                    g.DrawString(data.ToString(), Font, brush, cell, format);
                }
                x += column.Width;
            }
        }
    }
}
