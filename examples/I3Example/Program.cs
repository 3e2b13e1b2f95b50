// The Codice.I3 library's example: one window showing its controls at work. What the mouse does
// to them is written in the status line at the bottom.
using System;
using System.Drawing;
using System.Windows.Forms;

using Codice.I3;
using Codice.I3.CircularProgress;
using Codice.I3.Tree;

namespace I3Example
{
    // A row of the tree: a plain object whose members the layout fields read by name.
    public class Change
    {
        public string Time { get; set; }
        public string Owner { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// MakeTree sets this to i % 2, that is 0 or 1, matching the two images in the tree's
        /// SmallImageList.
        /// </summary>
        public int Kind { get; set; }
    }

    // I3MessageBox with its caption text filled in.
    class MessageDialog : I3MessageBox
    {
        public MessageDialog(string text)
        {
            // Text is the dialog's window title; the message goes into CaptionLabel.
            Text = "I3MessageBox";
            CaptionLabel.Text = text;
        }
    }

    static class Program
    {
        /// <summary>
        /// Static so that Say can reach it from every handler; it is assigned in Main before
        /// Application.Run starts handling input.
        /// </summary>
        static Label status;

        [STAThread]
        static void Main()
        {
            Form form = new Form();
            form.Text = "Codice.I3 example";
            form.ClientSize = new Size(900, 600);

            I3WindowPanel window = new I3WindowPanel();
            window.Dock = DockStyle.Fill;
            window.BackColor = ThemeManager.Get().GetThemeColor(ThemeColor.Back0);
            window.ForeColor = ThemeManager.Get().GetThemeColor(ThemeColor.TextForeground);
            // The Maximize handler toggles the form between Normal and Maximized. Closing the
            // panel closes the form, which ends Application.Run.
            window.CanMove = false;
            window.Caption = "I3WindowPanel";
            window.CaptionVisible = true;
            window.AttachButtonVisible = true;
            window.MaximizeButtonVisible = true;
            window.CloseButtonVisible = true;
            window.Maximize += delegate
            {
                Say("Maximize");
                form.WindowState = form.WindowState == FormWindowState.Maximized ?
                    FormWindowState.Normal : FormWindowState.Maximized;
            };
            window.Closed += delegate { form.Close(); };
            form.Controls.Add(window);

            status = new I3Label();
            // Placed at the bottom of the 600-pixel-high client area, 22 pixels above its edge.
            status.SetBounds(12, 568, 876, 22);
            status.Text = "Ready";
            window.Controls.Add(status);

            // Menu bar with its buttons.
            I3MainMenu menu = new I3MainMenu();
            menu.SetBounds(8, 28, 884, 26);
            window.Controls.Add(menu);
            string[] entries = { "File", "View", "Help" };
            for (int i = 0; i < entries.Length; i++)
            {
                I3MenuButton entry = new I3MenuButton();
                entry.Text = entries[i];
                entry.BackColor = Color.Transparent;
                // Entries sit 70 pixels apart with width 64, at x 8, 78 and 148.
                entry.SetBounds(8 + i * 70, 2, 64, 22);
                // One handler for all entries; the sender's Text tells them apart.
                entry.Click += delegate(object sender, EventArgs e) { Say("Menu: " + ((Control)sender).Text); };
                menu.Controls.Add(entry);
            }

            // Buttons.
            I3Button message = new I3Button();
            message.Text = "Message box";
            message.SetBounds(16, 68, 120, 26);
            message.Click += delegate
            {
                I3MessageBox box = new MessageDialog("Hello from I3MessageBox");
                // The DialogResult returned by ShowDialog is appended to the status text.
                Say("I3MessageBox closed with " + box.ShowDialog(form));
            };
            window.Controls.Add(message);

            I3PushButton push = new I3PushButton();
            push.Text = "Overlay";
            push.SetBounds(146, 68, 120, 26);
            window.Controls.Add(push);

            // Radio buttons.
            string[] options = { "Option one", "Option two", "Option three" };
            for (int i = 0; i < options.Length; i++)
            {
                I3RadioButton radio = new I3RadioButton();
                radio.Text = options[i];
                // Only the first option starts checked.
                radio.Checked = i == 0;
                radio.SetBounds(16, 104 + i * 24, 120, 22);
                radio.CheckedChanged += delegate(object sender, EventArgs e)
                {
                    // CheckedChanged fires on the option being unchecked as well, so only the
                    // newly checked one is reported.
                    if (((RadioButton)sender).Checked)
                        Say("Radio: " + ((Control)sender).Text);
                };
                window.Controls.Add(radio);
            }

            // Image combo box over an image list.
            I3ImageList images = new I3ImageList();
            Color[] colors = { Color.Orange, Color.SteelBlue, Color.SeaGreen, Color.IndianRed };
            foreach (Color color in colors)
            {
                ImageItem item = new ImageItem();
                item.Name = color.Name;
                item.Image = MakeImage(color, 16);
                images.ImageItems.Add(item);
            }
            I3ImageComboBox combo = new I3ImageComboBox();
            combo.ImageList = images;
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.SetBounds(146, 106, 120, 22);
            for (int i = 0; i < colors.Length; i++)
                combo.Items.Add(new I3ComboBoxItem(colors[i].Name, i));
            combo.SelectedIndex = 0;
            combo.SelectedIndexChanged += delegate { Say("Combo: " + combo.SelectedItem); };
            window.Controls.Add(combo);

            // Scroll bars.
            I3HScrollBar hbar = new I3HScrollBar();
            hbar.SetBounds(16, 190, 250, hbar.Height);
            // Three segments of 1000 steps each make up 3000. SmallChange moves a tenth of a
            // segment and LargeChange half of one.
            hbar.Maximum = 3000;
            hbar.SmallChange = 100;
            hbar.LargeChange = 500;
            window.Controls.Add(hbar);

            I3VScrollBar vbar = new I3VScrollBar();
            vbar.SetBounds(80, 220, vbar.Width, 200);
            window.Controls.Add(vbar);
            vbar.ValueChanged += delegate { Say("I3VScrollBar value " + vbar.Value); };

            // Item scroll bar.
            TabItem[] tabs = new TabItem[4];
            I3ItemScrollBar itemBar = new I3ItemScrollBar();
            itemBar.BackColor = ThemeManager.Get().GetThemeColor(ThemeColor.Back1);
            // Sits left of vbar: x 16 to 64, with vbar at x 80.
            itemBar.SetBounds(16, 220, 48, 200);
            for (int i = 0; i < tabs.Length; i++)
            {
                tabs[i] = new TabItem();
                tabs[i].Image = MakeImage(colors[i], 24);
                itemBar.Items.Add(tabs[i]);
            }
            // Array.IndexOf gives the clicked item's position in tabs, or -1 for an item that is
            // not one of them.
            itemBar.ItemClicked += delegate(TabItem item) { Say("ItemClicked: item " + Array.IndexOf(tabs, item)); };
            window.Controls.Add(itemBar);

            // Segmented progress; the horizontal bar runs over its segments, 1000 steps each.
            I3SegmentedProgress progress = new I3SegmentedProgress();
            progress.BackColor = Color.Black;
            progress.SetBounds(290, 68, 201, 201);
            progress.Segments = new ProgressSegment[] {
                new ProgressSegment("Download", 2), new ProgressSegment("Merge", 1),
                new ProgressSegment("Check in", 1) };
            progress.Finish(Color.FromArgb(245, 189, 115), Color.FromArgb(137, 81, 7));
            progress.OuterSegmentProgress = 0;
            window.Controls.Add(progress);
            // Each segment i takes hbar.Value - i * 1000, clamped to 0..1000. Example: value 2350
            // gives 1000, 1000 and 350. The current index is 2350 / 1000 = 2, and the outer
            // progress is 350. At 3000, 3000 / 1000 = 3 is capped at index 2.
            hbar.ValueChanged += delegate
            {
                ProgressSegment[] segments = progress.Segments;
                for (int i = 0; i < segments.Length; i++)
                    segments[i].Progress = Math.Max(0, Math.Min(1000, hbar.Value - i * 1000));
                progress.CurrentSegmentIndex = Math.Min(hbar.Value / 1000, segments.Length - 1);
                progress.OuterSegmentProgress = segments[progress.CurrentSegmentIndex].Progress;
                Say("I3HScrollBar value " + hbar.Value + ", segment " + progress.CurrentSegmentCaption);
            };

            // A panel with an overlay animation over it, shown while the push button is pushed.
            I3Panel busy = new I3Panel();
            busy.BackColor = ThemeManager.Get().GetThemeColor(ThemeColor.Back2);
            busy.SetBounds(290, 290, 201, 130);
            Label busyText = new Label();
            busyText.Text = "Panel under the overlay";
            busyText.ForeColor = Color.Black;
            busyText.SetBounds(10, 10, 180, 20);
            busy.Controls.Add(busyText);
            window.Controls.Add(busy);

            I3OverlayAnimation overlay = new I3OverlayAnimation();
            overlay.Visible = false;
            // The overlay is tied to busy as its target and is added to the window; BringToFront
            // keeps it above the panel in z-order.
            overlay.TargetControl = busy;
            overlay.Image = MakeImage(Color.Orange, 32);
            overlay.Caption = "Working...";
            window.Controls.Add(overlay);
            overlay.BringToFront();
            push.MouseUp += delegate
            {
                // Shows the overlay while Pushed is true at mouse release and hides it otherwise.
                overlay.Visible = push.Pushed;
                Say("I3PushButton pushed: " + push.Pushed);
            };

            // Tree list with custom layouts: short rows, and a taller one for the focused node.
            window.Controls.Add(MakeTree());

            // Shows the form and runs the message loop until the form closes.
            Application.Run(form);
        }

        /// <summary>
        /// Eight rows: seven at 22 pixels plus one focused at 76 make 230 pixels. That fits in the
        /// 350 pixels inside the border of a 352-pixel-high tree, so no scroll bar appears.
        /// </summary>
        static TreeListView MakeTree()
        {
            TreeListView tree = new TreeListView();
            tree.SetBounds(510, 68, 370, 352);
            tree.BackColor = ThemeManager.Get().GetThemeColor(ThemeColor.TreeBackground);
            tree.SelectionColor = ThemeManager.Get().GetThemeColor(ThemeColor.TreeSelected);
            tree.BorderStyle = BorderStyle.FixedSingle;
            // The selection stays painted when the tree loses focus, and Ctrl+click adds or
            // removes nodes.
            tree.HideSelection = false;
            tree.MultiSelect = true;
            tree.RenderMode = TreeRenderMode.Custom;

            I3ImageList kinds = new I3ImageList();
            foreach (Color color in new Color[] { Color.SeaGreen, Color.IndianRed })
            {
                ImageItem item = new ImageItem();
                item.Image = MakeImage(color, 12);
                kinds.ImageItems.Add(item);
            }
            tree.SmallImageList = kinds;

            // One bold font shared by both layouts.
            Font bold = new Font(tree.Font, FontStyle.Bold);
            CustomNodeLayout row = new CustomNodeLayout();
            row.Height = 22;
            row.Fields = new TreeNodeLayoutField[] {
                new ImageNodeLayoutField(4, 5, null, -1, "Kind", 12, 12),
                new TextNodeLayoutField(20, 4, null, null, null, "Time", bold),
                new TextNodeLayoutField(120, 4, null, null, null, "Owner", null) };
            tree.NodeLayout = row;

            CustomNodeLayout focused = new CustomNodeLayout();
            focused.Height = 76;
            focused.Fields = new TreeNodeLayoutField[] {
                new ImageNodeLayoutField(4, 5, null, -1, "Kind", 12, 12),
                new TextNodeLayoutField(20, 4, null, null, null, "Time", bold),
                new TextNodeLayoutField(120, 4, "by", bold, null, "Owner", null),
                new LineNodeLayoutField(20, 22, -8, 22, 1),
                new MultiLineTextLayoutField(20, 26, -1, 46, null, null, null, "Comment", null) };
            tree.FocusedNodeLayout = focused;

            string[] owners = { "ana", "bob", "carla", "dan", "eve", "fred", "gina", "hugo" };
            for (int i = 0; i < owners.Length; i++)
            {
                Change change = new Change();
                // Times step by seven minutes: 10:00, 10:07 and so on up to 10:49.
                change.Time = string.Format("10:{0:00}", i * 7);
                change.Owner = owners[i];
                change.Comment = "Change " + (i + 1) + " by " + owners[i] +
                    ": a longer comment that wraps onto a second line in the focused row.";
                change.Kind = i % 2;
                TreeListNode node = new TreeListNode();
                // The layout fields and the SelectedIndexChanged handler read the Change through
                // Tag.
                node.Tag = change;
                tree.Nodes.Add(node);
            }

            tree.SelectedIndexChanged += delegate
            {
                string text = "Selected:";
                // Lists the owners in the order the nodes sit in SelectedNodes.
                for (int i = 0; i < tree.SelectedNodes.Count; i++)
                    text += " " + ((Change)tree.SelectedNodes[i].Tag).Owner;
                Say(text);
            };
            return tree;
        }

        static void Say(string text)
        {
            status.Text = text;
        }

        static Bitmap MakeImage(Color color, int size)
        {
            // Fills a circle of diameter size - 1 inside a size-by-size bitmap, so the edge stays
            // within the image.
            Bitmap image = new Bitmap(size, size);
            using (Graphics g = Graphics.FromImage(image))
            using (Brush brush = new SolidBrush(color))
                g.FillEllipse(brush, 0, 0, size - 1, size - 1);
            return image;
        }
    }
}
