/*
 * Tests TreeListView's custom rendering, hit testing and selection by painting it into bitmaps and
 * feeding it clicks with chosen modifier keys. NewTree builds a tree where the focused node takes
 * the tall layout and every other node the 20-pixel one, so row positions change with focus. Many
 * expected click targets depend on which node the previous click focused. The binding manager
 * reads the displayed values by member name from the Hist object in each node's Tag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Codice.I3.Tree;
using Xunit;

namespace Tests.I3
{
    public class TreeListViewTests
    {
        /// <summary>
        /// Bound object for the layouts: the text fields name these members, and Comment is a field
        /// rather than a property, to test field lookup.
        /// </summary>
        public class Hist
        {
            public string ShortLocalTimeStamp { get { return "10:00"; } }
            public string LocalTimeStamp { get { return "2024-01-01 10:00"; } }
            public string Owner { get { return "anna"; } }
            public string Markers { get { return "BL001"; } }
            public string Comment = "a long comment that wraps over several lines of the focused row";
        }

        class TestTree : TreeListView
        {
            public Keys Modifiers;
            public int Changes;

            /// <summary>
            /// Replaces the live keyboard state, so a test can pretend Ctrl is held during a click.
            /// </summary>
            protected override Keys ClickModifierKeys
            {
                get { return Modifiers; }
            }

            /// <summary>
            /// Clicks at x 30, inside the single spring column, so only y picks the row.
            /// </summary>
            public void ClickAt(int y, Keys modifiers)
            {
                Modifiers = modifiers;
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 30, y, 0));
            }

            /// <summary>
            /// Calls OnPaint directly on an off-screen bitmap, so the unshown tree can be rendered.
            /// </summary>
            public Bitmap Render()
            {
                Bitmap bitmap = new Bitmap(Width, Height);
                using (Graphics g = Graphics.FromImage(bitmap))
                    OnPaint(new PaintEventArgs(g, ClientRectangle));
                return bitmap;
            }
        }

        // The layouts of the Office add-in's history pane: rows 20 high, the focused one 95.
        static TestTree NewTree(int nodes)
        {
            TestTree tree = new TestTree();
            tree.Size = new Size(200, 200);
            tree.BackColor = Color.White;
            tree.RenderMode = TreeRenderMode.Custom;
            tree.MultiSelect = true;
            tree.Columns.AddRange(new ToggleColumnHeader[] { new ToggleColumnHeader() });
            // A Spring column takes the free width, 200 here, until a scroll bar takes room.
            tree.Columns[0].ScaleStyle = ColumnScaleStyle.Spring;
            Font font = tree.Font;

            CustomNodeLayout nodeLayout = new CustomNodeLayout();
            nodeLayout.Fields = new TreeNodeLayoutField[] {
                new TextNodeLayoutField(20, 5, string.Empty, font, string.Empty, "ShortLocalTimeStamp", font),
                new TextNodeLayoutField(90, 5, string.Empty, font, string.Empty, "Owner", font) };
            nodeLayout.Height = 20;
            tree.NodeLayout = nodeLayout;

            CustomNodeLayout focusedLayout = new CustomNodeLayout();
            focusedLayout.Fields = new TreeNodeLayoutField[] {
                new TextNodeLayoutField(20, 4, string.Empty, font, string.Empty, "LocalTimeStamp", font),
                new TextNodeLayoutField(20, 19, string.Empty, font, string.Empty, "Owner", font),
                new TextNodeLayoutField(20, 34, string.Empty, font, string.Empty, "Markers", font),
                new MultiLineTextLayoutField(20, 49, -1, 46, string.Empty, font, string.Empty, "Comment", font) };
            focusedLayout.Height = 95;
            tree.FocusedNodeLayout = focusedLayout;

            for (int i = 0; i < nodes; i++)
            {
                TreeListNode node = new TreeListNode();
                node.Tag = new Hist();
                tree.Nodes.Add(node);
            }
            tree.SelectedIndexChanged += delegate { tree.Changes++; };
            return tree;
        }

        /// <summary>
        /// Looks for any dark pixel on the white background between x 20 and 179 in rows top to
        /// bottom - 1.
        /// </summary>
        static bool HasInk(Bitmap bitmap, int top, int bottom)
        {
            for (int y = top; y < bottom; y++)
                for (int x = 20; x < 180; x++)
                    if (bitmap.GetPixel(x, y).GetBrightness() < 0.5f)
                        return true;
            return false;
        }

        [Fact]
        public void CustomLayoutDrawsTheFocusedNodeTallWithItsCommentAndTheOthersOnOneLine()
        {
            TestTree tree = NewTree(3);

            using (Bitmap bitmap = tree.Render())
            {
                // Node 0 is focused and 95 high, and its comment field starts at y 49, so wrapped
                // text falls between 55 and 90.
                Assert.True(HasInk(bitmap, 55, 90));    // wrapped comment of the focused node 0
                Assert.True(HasInk(bitmap, 96, 114));   // node 1 below it
                Assert.True(HasInk(bitmap, 116, 134));  // node 2
                // Nodes 1 and 2 fill 95..115 and 115..135, and nothing is drawn below.
                Assert.False(HasInk(bitmap, 136, 200));
            }

            tree.CurrentNodeIndex = -1;                 // no focused node: all 20 high
            using (Bitmap bitmap = tree.Render())
            {
                Assert.True(HasInk(bitmap, 40, 60));
                // With no focused node, three 20-pixel rows end at y 60.
                Assert.False(HasInk(bitmap, 61, 200));
            }
        }

        [Fact]
        public void ClickSelectsAndFocusesTheNodeUnderTheMouse()
        {
            TestTree tree = NewTree(5);

            tree.ClickAt(100, Keys.None);           // node 0 is 95 high, so this is node 1
            Assert.Single(tree.SelectedNodes);
            Assert.Same(tree.Nodes[1], tree.SelectedNodes[0]);
            Assert.Equal(1, tree.CurrentNodeIndex);
            Assert.Equal(1, tree.Changes);

            // Node 1 is focused and 95 high, so node 0 shrinks to 0..20 and y 25 is still node 1.
            // Clicking the selected node raises no change.
            tree.ClickAt(25, Keys.None);            // node 1 now starts at 20
            Assert.Same(tree.Nodes[1], tree.SelectedNodes[0]);
            Assert.Equal(1, tree.Changes);

            // Rows end at 20 + 95 + 3 * 20 = 175, so y 190 hits no node and clears the selection.
            tree.ClickAt(190, Keys.None);           // below the last row
            Assert.Empty(tree.SelectedNodes);
            Assert.Equal(2, tree.Changes);

            tree.ClickAt(5, Keys.None);
            tree.ForceNodeSelected = true;
            // With ForceNodeSelected set, a click on empty space keeps node 0 selected and raises
            // no change.
            tree.ClickAt(190, Keys.None);
            Assert.Single(tree.SelectedNodes);

            tree.Nodes.Clear();
            Assert.Empty(tree.SelectedNodes);
            // Clearing the nodes empties the selection and raises a change, the fourth in all.
            Assert.Equal(4, tree.Changes);
        }

        [Fact]
        public void CtrlClickAddsAndRemovesOnlyWithMultiSelect()
        {
            TestTree tree = NewTree(5);

            tree.ClickAt(5, Keys.None);             // node 0, focused: 95 high
            // Node 0 is focused and 95 high, so y 100 is node 1, which Ctrl appends after node 0
            // in click order.
            tree.ClickAt(100, Keys.Control);        // node 1, now focused
            Assert.Equal(2, tree.SelectedNodes.Count);
            Assert.Same(tree.Nodes[0], tree.SelectedNodes[0]);
            Assert.Same(tree.Nodes[1], tree.SelectedNodes[1]);
            Assert.Equal(2, tree.Changes);

            // Node 1 is focused, so node 0 is 0..20 and y 5 hits it. Ctrl removes node 0 from the
            // selection, yet it becomes the focused node.
            tree.ClickAt(5, Keys.Control);
            Assert.Single(tree.SelectedNodes);
            Assert.Same(tree.Nodes[1], tree.SelectedNodes[0]);
            Assert.Equal(3, tree.Changes);

            tree.MultiSelect = false;
            // Node 0 is focused again and 95 high, so y 25 is node 0. Without MultiSelect, Ctrl no
            // longer adds to the selection.
            tree.ClickAt(25, Keys.Control);         // node 0, replacing the selection
            Assert.Single(tree.SelectedNodes);
            Assert.Same(tree.Nodes[0], tree.SelectedNodes[0]);
        }

        [Fact]
        public void GetMemberValueReadsPropertiesAndFieldsAndGivesNullForMissingOnes()
        {
            // The binding manager is reached through the tree's field, so any instance of the tree
            // will do.
            TreeBindingManager binding = new TreeListView().bindingManager;
            Hist hist = new Hist();

            Assert.Equal("anna", binding.GetMemberValue(hist, "Owner"));
            Assert.Equal(hist.Comment, binding.GetMemberValue(hist, "Comment"));
            // The missing member and the null object give null rather than throw.
            Assert.Null(binding.GetMemberValue(hist, "Branch"));
            Assert.Null(binding.GetMemberValue(null, "Owner"));
        }

        [Fact]
        public void ScrollBarAppearsWhenTheRowsOutgrowTheControlAndSpringColumnsMakeRoom()
        {
            // 175 pixels of rows fit in 200, so the scroll bar in Controls[0] stays hidden and the
            // column keeps the full width.
            TestTree tree = NewTree(5);                 // 95 + 4 * 20 = 175 of 200
            Control bar = tree.Controls[0];
            Assert.False(bar.Visible);
            Assert.Equal(200, tree.Columns[0].Width);

            tree.Nodes.Add(new TreeListNode());
            tree.Nodes.Add(new TreeListNode());         // 215
            Assert.True(bar.Visible);
            // The spring column gives up exactly the scroll bar's width.
            Assert.Equal(200 - bar.Width, tree.Columns[0].Width);

            // Unfocusing brings the rows down to 7 * 20 = 140, which fits, so the bar hides again.
            tree.CurrentNodeIndex = -1;                 // 7 * 20
            Assert.False(bar.Visible);
        }
    }
}
