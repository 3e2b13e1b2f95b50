/*
 * Exercises the I3 WinForms controls by driving their protected mouse and focus handlers through
 * small subclasses, then checking state, raised events and pixels rendered with DrawToBitmap
 * against colours read from the current theme. The nested TestPanel is public to other tests, so
 * SlipTests reuses it for the caption and status bar checks. Most tests never show a form, so
 * painting and hit testing run on unshown controls. The focus test and the message box test do
 * show a form, because real focus and a modal loop need one.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Codice.I3;
using Codice.I3.CircularProgress;
using Xunit;

namespace Tests.I3
{
  [Collection("WinForms")]
  public class I3ControlsTests
  {
    /// <summary>
    /// Exposes I3WindowPanel's protected mouse handlers so tests can press, move and release at
    /// panel coordinates, with a click count that tells single from double clicks.
    /// </summary>
    internal class TestPanel : I3WindowPanel
    {
      public void Down(int x, int y, int clicks)
      {
        OnMouseDown(new MouseEventArgs(MouseButtons.Left, clicks, x, y, 0));
      }

      public void Move(int x, int y) { OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, x, y, 0)); }
      public void Up(int x, int y) { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
      public void LeaveMouse() { OnMouseLeave(EventArgs.Empty); }

      /// <summary>
      /// Read from the protected close button, so layout can be checked without painting.
      /// </summary>
      public Rectangle CloseBounds { get { return mCloseButton.Bounds; } }
    }

    /// <summary>
    /// Status returns the protected background colour the button keeps for its current mouse state,
    /// so state changes can be checked without rendering.
    /// </summary>
    class TestButton : I3Button
    {
      public Color Status { get { return mStatusColor; } }
      public void Hover() { OnMouseEnter(EventArgs.Empty); }
      public void Down() { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)); }
      public void Up(int x) { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, 5, 0)); }
    }

    /// <summary>
    /// Click sends a press and a release at the same point inside the button, which is a full click
    /// over the control.
    /// </summary>
    class TestPushButton : I3PushButton
    {
      public void Click()
      {
        OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
      }
    }

    /// <summary>
    /// Records each add and remove notification, and answers every removal with Allow so a test can
    /// veto or permit it.
    /// </summary>
    class Container : ITabItemCollectionContainer
    {
      public int Added, Removed;
      public bool Allow;
      public void ItemAdded(TabItem item) { Added++; }
      public bool ItemRemoved(TabItem item) { Removed++; return Allow; }
    }

    /// <summary>
    /// Renders the whole control into a new bitmap of its own size, so pixel coordinates match
    /// control coordinates.
    /// </summary>
    static Bitmap Draw(Control c)
    {
      Bitmap b = new Bitmap(c.Width, c.Height);
      c.DrawToBitmap(b, new Rectangle(0, 0, c.Width, c.Height));
      return b;
    }

    /// <summary>
    /// Reads the colour from the same ThemeManager the controls paint with, so the assertions
    /// follow whichever theme is current.
    /// </summary>
    static Color Theme(ThemeColor color)
    {
      return ThemeManager.Get().GetThemeColor(color);
    }

    [Fact]
    public void WindowPanelPaintsThemedCaptionAndLaysOutItsParts()
    {
      TestPanel panel = new TestPanel();
      panel.CaptionVisible = true;
      panel.Caption = "caption";
      panel.CloseButtonVisible = true;
      panel.Size = new Size(200, 120);

      Bitmap b = Draw(panel);
      // Caption bar right end (inactive: solid colour), and the body below it.
      Assert.Equal(Theme(ThemeColor.CaptionInactiveBackground).ToArgb(),
        b.GetPixel(150, 10).ToArgb());
      Assert.Equal(Theme(ThemeColor.Back0).ToArgb(), b.GetPixel(100, 80).ToArgb());
      // The close button's right edge sits 4 pixels in from the right edge of the 200-pixel panel,
      // at x 196.
      Assert.Equal(200 - 4, panel.CloseBounds.Right);

      // The panel needs a parent so that closing it can be seen as its removal from that parent.
      Control parent = new Control();
      parent.Controls.Add(panel);
      int maximized = 0, closed = 0;
      panel.Maximize += delegate { maximized++; };
      panel.Closed += delegate { closed++; };
      // A double click at y 10 lands on the caption, while the one at y 60 below is on the body
      // and must not raise Maximize again.
      panel.Down(100, 10, 2);
      Assert.Equal(1, maximized);
      panel.Down(100, 60, 2);
      Assert.Equal(1, maximized);
      // Double click on the caption image square closes the panel.
      panel.Down(8, 10, 2);
      Assert.Equal(1, closed);
      // Closing raises Closed once and also detaches the panel from its parent.
      Assert.Null(panel.Parent);
    }

    [Fact]
    public void WhiteThemeLoadsItsOwnGlyphs()
    {
      Assert.NotNull(new I3ThemeWhite().GetGlyph(I3Glyph.ButtonClose));
    }

    [Fact]
    public void MessageBoxButtonClosesItsDialogWithItsResult()
    {
      I3MessageBox box = new I3MessageBox();
      // The box holds exactly one I3Button, and Single fails the test if that changes.
      I3Button ok = box.Controls.OfType<I3Button>().Single();
      box.Shown += delegate
      {
        ok.PerformClick();
        // Without a result the dialog would stay open; close it so the test fails instead.
        if (box.DialogResult == DialogResult.None)
          box.Close();
      };
      // ShowDialog returns only after the Shown handler's click has set a result and closed the
      // modal loop.
      Assert.Equal(DialogResult.OK, box.ShowDialog());
    }

    [Fact]
    public void ButtonBackgroundFollowsTheMouse()
    {
      TestButton button = new TestButton();
      button.Size = new Size(80, 24);
      Assert.Equal(Theme(ThemeColor.ButtonBackground), button.Status);
      button.Hover();
      Assert.Equal(Theme(ThemeColor.ButtonActiveBackground), button.Status);
      button.Down();
      Assert.Equal(Theme(ThemeColor.ButtonClickedBackground), button.Status);
      Assert.Equal(Theme(ThemeColor.ButtonClickedBackground).ToArgb(),
        Draw(button).GetPixel(10, 12).ToArgb());
      // Releasing at x 5, inside the 80-pixel button, leaves the pointer over it, so the hover
      // colour comes back.
      button.Up(5);
      Assert.Equal(Theme(ThemeColor.ButtonActiveBackground), button.Status);
      button.Down();
      // Releasing at x 200 is outside the button, so the state falls back to the plain background.
      button.Up(200);
      Assert.Equal(Theme(ThemeColor.ButtonBackground), button.Status);
    }

    [Fact]
    public void PushButtonTogglesAndPaintsPushedColour()
    {
      TestPushButton button = new TestPushButton();
      button.Size = new Size(80, 24);
      button.Click();
      Assert.True(button.Pushed);
      Assert.Equal(Theme(ThemeColor.ButtonPushedBackground).ToArgb(),
        Draw(button).GetPixel(10, 12).ToArgb());
      // A second full click clears Pushed, so each click flips the state.
      button.Click();
      Assert.False(button.Pushed);
    }

    /// <summary>Presses at (x, y), moves the screen cursor by (dx, dy) and releases.</summary>
    static void Drag(TestPanel panel, int x, int y, int dx, int dy)
    {
      // The panel is expected to take the drag distance from the screen cursor, not from the event
      // points, because Move and Up receive the same x and y as Down. Only Cursor.Position changes
      // between them, and the test moves the real mouse pointer to do it.
      Cursor.Position = new Point(100, 100);
      panel.Down(x, y, 1);
      Cursor.Position = new Point(100 + dx, 100 + dy);
      panel.Move(x, y);
      panel.Up(x, y);
    }

    [Fact]
    public void WindowPanelDragsByItsCaptionAndResizesByGridSteps()
    {
      Control parent = new Control();
      parent.Location = new Point(10, 10);
      TestPanel panel = new TestPanel();
      panel.Size = new Size(200, 120);
      parent.Controls.Add(panel);

      // The press at y 10 is on the caption, so the panel moves from the origin by the cursor
      // delta to (30, 20).
      Drag(panel, 50, 10, 30, 20);
      Assert.Equal(new Point(30, 20), panel.Location);
      // Pressed below the caption, nothing moves.
      Drag(panel, 50, 60, 30, 20);
      Assert.Equal(new Point(30, 20), panel.Location);

      panel.AffectParent = true;
      Drag(panel, 50, 10, -5, 7);
      // With AffectParent set, the parent moves from (10, 10) by (-5, 7) to (5, 17) and the panel
      // keeps its place inside it.
      Assert.Equal(new Point(5, 17), parent.Location);
      Assert.Equal(new Point(30, 20), panel.Location);

      panel.AffectParent = false;
      panel.Resizable = true;
      // 13 pixels down the bottom edge grow the height by one 8 pixel step.
      Drag(panel, 100, 118, 0, 13);
      Assert.Equal(new Size(200, 128), panel.Size);

      int left = 0;
      panel.MouseLeave += delegate { left++; };
      // LeaveMouse checks that the panel still raises MouseLeave to subscribers.
      panel.LeaveMouse();
      Assert.Equal(1, left);
    }

    [Fact]
    public void OverlayCoversItsTargetWithACentredImage()
    {
      Control parent = new Control();
      Panel target = new Panel();
      target.SetBounds(10, 20, 200, 100);
      I3OverlayAnimation overlay = new I3OverlayAnimation();
      overlay.Visible = false;
      parent.Controls.Add(target);
      parent.Controls.Add(overlay);
      // The target is set while the overlay is hidden, so the bounds must be synced again when it
      // becomes visible.
      overlay.TargetControl = target;

      // Shown before any Image is set.
      overlay.Visible = true;
      Assert.Equal(target.Bounds, overlay.Bounds);

      overlay.Image = new Bitmap(32, 32);
      // Widening the target after the overlay is shown must resize the overlay again.
      target.Width = 300;
      Assert.Equal(target.Bounds, overlay.Bounds);
      PictureBox box = overlay.Controls.OfType<PictureBox>().Single();
      // The picture box is centred in overlay coordinates: (300 - 32) / 2 = 134 across and (100 -
      // 32) / 2 = 34 down.
      Assert.Equal(new Rectangle(134, 34, 32, 32), box.Bounds);
      Assert.Equal(box.Size, box.BackgroundImage.Size);
    }

    [Fact]
    public void WindowPanelIsActiveWhileANestedControlHasFocus()
    {
      Form form = new Form();
      I3WindowPanel panel = new I3WindowPanel();
      Panel inner = new Panel();
      TextBox text = new TextBox();
      Button other = new Button();
      inner.Controls.Add(text);
      panel.Controls.Add(inner);
      form.Controls.Add(panel);
      form.Controls.Add(other);
      // Showing the form creates window handles, and without them Focus has no effect. DoEvents
      // then lets the focus messages reach the controls before the checks.
      form.Show();
      try
      {
        other.Focus();
        Application.DoEvents();
        Assert.Null(I3Control.GetFocusedControl(panel.Controls));
        Assert.False(panel.IsActive);

        text.Focus();
        Application.DoEvents();
        // The text box sits inside a nested Panel, so GetFocusedControl searches nested
        // collections, not just the panel's direct children.
        Assert.Same(text, I3Control.GetFocusedControl(panel.Controls));
        Assert.True(panel.IsActive);
      }
      finally
      {
        form.Close();
      }
    }

    [Fact]
    public void RoundedRectangleCutsOnlyTheNamedCorners()
    {
      Rectangle r = new Rectangle(0, 0, 100, 50);
      Region region = ThemeManager.Get().GetControlRegion(r);
      // The theme's control region cuts the outer corner pixels (0, 0) and (99, 49), yet keeps the
      // centre and points just inside the top edge.
      Assert.False(region.IsVisible(0, 0));
      Assert.False(region.IsVisible(99, 49));
      Assert.True(region.IsVisible(50, 25));
      Assert.True(region.IsVisible(50, 1));

      // Only TopLeft is rounded, so (1, 1) falls outside while the points near the top-right and
      // bottom-left corners stay inside.
      GraphicsPath path = RoundedRectangle.Create(r, 10,
        RoundedRectangle.RectangleCorners.TopLeft);
      Assert.False(path.IsVisible(1, 1));
      Assert.True(path.IsVisible(98, 1));
      Assert.True(path.IsVisible(1, 48));
    }

    [Fact]
    public void DisplayStringWidthGrowsWithText()
    {
      using (Bitmap b = new Bitmap(10, 10))
      using (Graphics g = Graphics.FromImage(b))
      {
        Font font = new Font(FontFamily.GenericSansSerif, 10);
        int shortWidth = StringTools.MeasureDisplayStringWidth(g, "abc", font);
        int longWidth = StringTools.MeasureDisplayStringWidth(g, "abcabcabc", font);
        Assert.True(shortWidth > 5);
        // Tripling the text should more than double the measured width, which shows the measure
        // grows with the string rather than returning a fixed size.
        Assert.True(longWidth > shortWidth * 2);
      }
    }

    [Fact]
    public void TabItemCollectionReportsAddsAndHonoursRemovalVeto()
    {
      Container container = new Container();
      TabItemCollection items = new TabItemCollection(container);
      TabItem a = new TabItem(), b = new TabItem();
      items.Add(a);
      items.Add(b);
      Assert.Equal(2, container.Added);
      // Adding an item leaves its Position at -1, so the collection does not number its items.
      Assert.Equal(-1, a.Position);

      items.Remove(a);
      // Allow is false here, so the container vetoes the removal and both items stay.
      Assert.Equal(2, items.Count);
      container.Allow = true;
      items.Remove(a);
      Assert.Same(b, items[0]);
      // Removed counts the vetoed call as well as the permitted one, so the container is asked on
      // every Remove.
      Assert.Equal(2, container.Removed);
    }

    [Fact]
    public void SegmentedProgressPaintsBackgroundRingProgressAndCaption()
    {
      I3SegmentedProgress progress = new I3SegmentedProgress();
      progress.BackColor = Color.Black;
      progress.Size = new Size(210, 210);
      progress.Segments = new ProgressSegment[] {
        new ProgressSegment("first", 1), new ProgressSegment("second", 1) };
      // Progress 500 draws only the right-hand part of the rings, as the pixel checks on the left
      // and right sides show.
      progress.OuterSegmentProgress = 500;
      progress.Finish(Color.Orange, Color.Orange);

      Bitmap b = Draw(progress);
      // Outer ring: progress on the right, full background ring on the left.
      Assert.Equal(Color.Orange.ToArgb(), b.GetPixel(167, 33).ToArgb());
      Assert.Equal(Theme(ThemeColor.Back1).ToArgb(), b.GetPixel(5, 100).ToArgb());
      // Inner ring follows the same progress: drawn on the right, not on the left.
      Assert.Equal(Color.Orange.ToArgb(), b.GetPixel(175, 100).ToArgb());
      Assert.Equal(Color.Black.ToArgb(), b.GetPixel(25, 100).ToArgb());
      // The caption comes from the first of the two segments.
      Assert.Equal("first", progress.CurrentSegmentCaption);
      // Caption text, white, centred below the middle.
      Assert.Contains(Enumerable.Range(60, 80), x => b.GetPixel(x, 118).GetBrightness() > 0.8f);
    }
  }
}
