/*
 * Tests the I3 scroll bars by sending mouse presses, moves and releases through protected
 * handlers, then checking Value, raised events and zone rectangles. The vertical tests share a
 * 200-pixel bar whose geometry gives the expected values. The item bar test paints before it
 * clicks, and then checks which TabItem each click reports.
 */
using System.Drawing;
using System.Windows.Forms;
using Codice.I3;
using Xunit;

namespace Tests.I3
{
  [Collection("WinForms")]
  public class ScrollBarTests
  {
    /// <summary>
    /// Builds a single left-button press at the given point, shared by all three test bars.
    /// </summary>
    static MouseEventArgs At(int x, int y)
    {
      return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
    }

    class TestV : I3VScrollBar
    {
      public void Down(int x, int y) { OnMouseDown(At(x, y)); }
      public void Move(int x, int y) { OnMouseMove(At(x, y)); }
      public void Up(int x, int y) { OnMouseUp(At(x, y)); }
    }

    class TestH : I3HScrollBar
    {
      public void Down(int x, int y) { OnMouseDown(At(x, y)); }
      public void Move(int x, int y) { OnMouseMove(At(x, y)); }
      public void Up(int x, int y) { OnMouseUp(At(x, y)); }
    }

    class TestItems : I3ItemScrollBar
    {
      public void Down(int x, int y) { OnMouseDown(At(x, y)); }

      /// <summary>
      /// Runs OnPaint against an off-screen bitmap, so the bar paints and places its items without
      /// being shown.
      /// </summary>
      public void PaintNow()
      {
        using (Bitmap b = new Bitmap(Width, Height))
        using (Graphics g = Graphics.FromImage(b))
          OnPaint(new PaintEventArgs(g, ClientRectangle));
      }
    }

    // 16 px arrows at both ends of a 200 px bar: channel 168 px, thumb 32 px
    // (its 16 px top and bottom images), so the thumb travels 136 px over 0..100.
    static TestV NewV()
    {
      TestV bar = new TestV();
      bar.Size = new Size(16, 200);
      return bar;
    }

    [Fact]
    public void ArrowsStepBySmallChange()
    {
      TestV bar = NewV();
      int changes = 0;
      bar.ValueChanged += delegate { changes++; };
      // Setting Value raises ValueChanged: 1 here, 2 for the up arrow, 4 after both down arrow
      // presses.
      bar.Value = 50;

      bar.Down(8, 5);
      Assert.Equal(49, bar.Value);
      bar.Down(8, 195);
      bar.Down(8, 195);
      Assert.Equal(51, bar.Value);
      Assert.Equal(4, changes);

      bar.Value = 100;
      // At the maximum the down arrow leaves Value at 100, and only the assignment above adds an
      // event, making 5.
      bar.Down(8, 195);
      Assert.Equal(100, bar.Value);
      Assert.Equal(5, changes);
    }

    [Fact]
    public void ChannelPagesByLargeChange()
    {
      TestV bar = NewV();
      bar.Value = 50;
      // thumb now spans 84..116
      bar.Down(8, 150);
      Assert.Equal(60, bar.Value);
      bar.Down(8, 30);
      Assert.Equal(50, bar.Value);
      Assert.Equal(new Rectangle(0, 84, 16, 32), bar.GetRectangle(ScZone.Thumb));
    }

    [Fact]
    public void ThumbDragsValueUntilReleased()
    {
      TestV bar = NewV();
      // The press at y 20 is on the thumb, which runs from 16 to 48 at Value 0. Moving 68 pixels
      // down is half of the 136-pixel travel, which gives 50.
      bar.Down(8, 20);
      bar.Move(8, 88);
      Assert.Equal(50, bar.Value);
      // Moves far past the bar clamp Value at the maximum.
      bar.Move(8, 400);
      Assert.Equal(100, bar.Value);
      bar.Up(8, 400);
      // After the release, moves no longer drag the thumb.
      bar.Move(8, 20);
      Assert.Equal(100, bar.Value);
    }

    [Fact]
    public void HorizontalBarLaysOutAndReactsAlongX()
    {
      TestH bar = new TestH();
      bar.Width = 200;
      // The horizontal bar keeps a fixed 16-pixel height, and its channel lies between the two
      // 16-pixel arrows.
      Assert.Equal(16, bar.Height);
      Assert.Equal(new Rectangle(16, 0, 168, 16), bar.GetRectangle(ScZone.Channel));

      bar.Value = 50;
      bar.Down(195, 8);
      Assert.Equal(51, bar.Value);
      bar.Down(5, 8);
      Assert.Equal(50, bar.Value);
      bar.Down(150, 8);
      Assert.Equal(60, bar.Value);

      bar.Value = 0;
      // The press at x 20 hits the thumb at Value 0, and 68 pixels along is again half the travel,
      // giving 50.
      bar.Down(20, 8);
      bar.Move(88, 8);
      Assert.Equal(50, bar.Value);
    }

    [Fact]
    public void ClickOnItemRaisesItemClickedWithThatItem()
    {
      TestItems bar = new TestItems();
      bar.Height = 200;
      TabItem first = new TabItem();
      first.Image = new Bitmap(20, 20);
      TabItem second = new TabItem();
      second.Image = new Bitmap(20, 20);
      bar.Items.Add(first);
      bar.Items.Add(second);
      TabItem clicked = null;
      bar.ItemClicked += delegate(TabItem item) { clicked = item; };

      bar.PaintNow();
      // second item stacked at 10 + 40 + 10 = 60, image 60..80
      bar.Down(24, 70);
      Assert.Same(second, clicked);
      Assert.Equal(0, bar.Value);

      bar.Down(24, 15);
      Assert.Same(first, clicked);

      clicked = null;
      // A press at y 190 is past both items, so no item is reported and Value rises to 10 instead.
      bar.Down(24, 190);
      Assert.Null(clicked);
      Assert.Equal(10, bar.Value);

      // An item with no image is not drawn, yet the next one still reports itself.
      TestItems withBlank = new TestItems();
      withBlank.Height = 200;
      // The blank item still takes its slot, so the second item is again at 60..80.
      withBlank.Items.Add(new TabItem());
      withBlank.Items.Add(second);
      withBlank.ItemClicked += delegate(TabItem item) { clicked = item; };
      withBlank.PaintNow();
      withBlank.Down(24, 70);
      Assert.Same(second, clicked);
    }
  }
}
