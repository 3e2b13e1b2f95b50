/*
 * Checks painting and layout details of the main menu, the segmented progress layers and the
 * window panel's status bar. It also checks that a segment keeps a caption set on it and that a
 * caption double click reaches the host form. Each test builds its control or layer directly and
 * reads shape bounds, properties or bitmap pixels.
 */
using System.Drawing;
using System.Windows.Forms;
using Codice.I3;
using Codice.I3.CircularProgress;
using Xunit;

namespace Tests.I3
{
  [Collection("WinForms")]
  public class SlipTests
  {
    [Fact]
    public void MainMenuGradientReachesTheRightEdge()
    {
      I3MainMenu menu = new I3MainMenu();
      menu.BackColor = Color.Red;
      menu.Size = new Size(300, 10);
      Bitmap b = new Bitmap(300, 10);
      menu.DrawToBitmap(b, new Rectangle(0, 0, 300, 10));

      Color back1 = ThemeManager.Get().GetThemeColor(ThemeColor.Back1);
      Color edge = b.GetPixel(299, 5);
      // The right-most column must be a grey close to Back1, within 8 on the red channel. R equal
      // to G rules out the red BackColor showing through at the edge.
      Assert.True(edge.R == edge.G && System.Math.Abs(edge.R - back1.R) < 8, edge.ToString());
    }

    [Fact]
    public void SegmentShorterThanTheGapIsNotDrawnBackwards()
    {
      // The layer works on its own, with no control, so Shape can be read without painting.
      SegmentedProgressLayer layer = new SegmentedProgressLayer(new Rectangle(0, 0, 200, 200));
      layer.OuterRadius = 100;
      layer.InnerRadius = 90;
      layer.SegmentOffsetAngle = 5;
      ProgressSegment tiny = new ProgressSegment("tiny", 1);
      tiny.Progress = 1000;
      // A 3.6 degree share less the 5 degree gap: nothing may reach left of the top centre.
      layer.Segments = new ProgressSegment[] { tiny, new ProgressSpacingSegment(99) };

      // The top centre of the 200-pixel ring is x 100, so the left bound of the shape must stay
      // right of it.
      Assert.True(layer.Shape.GetBounds().Left > 99.5f);
    }

    [Fact]
    public void TextureLayerTilesItsTextureOverBoundsLargerThanIt()
    {
      Bitmap texture = new Bitmap(8, 8);
      using (Graphics g = Graphics.FromImage(texture))
        g.Clear(Color.Red);
      ProgressDrawingTextureLayer layer = new ProgressDrawingTextureLayer(new Rectangle(10, 10, 100, 100), texture);
      // Progress 1000 is the value the test uses to have the whole texture area drawn.
      layer.Progress = 1000;

      Bitmap b = new Bitmap(120, 120);
      using (Graphics g = Graphics.FromImage(b))
        layer.Paint(new PaintEventArgs(g, new Rectangle(0, 0, 120, 120)));
      // (60, 90) is more than 8 pixels into the 100-pixel bounds, so it is only red if the 8-pixel
      // texture repeats across them.
      Assert.Equal(Color.Red.ToArgb(), b.GetPixel(60, 90).ToArgb());
    }

    [Fact]
    public void SegmentCaptionSetStaysWithTheSegment()
    {
      I3SegmentedProgress progress = new I3SegmentedProgress();
      progress.Segments = new ProgressSegment[] {
        new ProgressSegment("first", 1), new ProgressSegment("second", 1) };
      progress.CurrentSegmentCaption = "renamed";
      // Selecting the segment again would reload its caption, so the rename must have been stored
      // on the segment itself.
      progress.CurrentSegmentIndex = 0;

      Assert.Equal("renamed", progress.CurrentSegmentCaption);
    }

    [Fact]
    public void StatusBarSpansTheWidthOfTheCaptionBar()
    {
      I3ControlsTests.TestPanel panel = new I3ControlsTests.TestPanel();
      panel.CaptionVisible = true;
      panel.StatusBarVisible = true;
      panel.Size = new Size(120, 100);
      Bitmap b = new Bitmap(120, 100);
      panel.DrawToBitmap(b, new Rectangle(0, 0, 120, 100));

      Color back1 = ThemeManager.Get().GetThemeColor(ThemeColor.Back1);
      // The caption bar ends 4 pixels from the right; the status bar below must too.
      Assert.Equal(back1.ToArgb(), b.GetPixel(115, 80).ToArgb());
    }

    [Fact]
    public void CaptionDoubleClickMaximizesTheFormThePanelMoves()
    {
      Form form = new Form();
      I3ControlsTests.TestPanel panel = new I3ControlsTests.TestPanel();
      // With AffectParent set, a caption double click maximizes the form the panel moves, not the
      // panel itself.
      panel.AffectParent = true;
      panel.CaptionVisible = true;
      panel.Size = new Size(200, 120);
      form.Controls.Add(panel);

      panel.Down(100, 10, 2);
      Assert.Equal(FormWindowState.Maximized, form.WindowState);
      // The form is never shown, so it is disposed here.
      form.Dispose();
    }
  }
}
