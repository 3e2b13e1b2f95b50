using System.Drawing;

namespace Codice.I3
{
  public partial class I3Theme
  {
    /// <summary>
    /// Pens and brushes come from the (possibly overridden) colours and metrics, so a derived
    /// theme gets its own set; the glyphs come from the resources named after the concrete type.
    /// </summary>
    public I3Theme()
    {
      mBrushes = new Brush[(int)ThemeColor.TOTAL];
      mGlyphs = new Image[(int)I3Glyph.TOTAL];

      CaptionButtonSize = new Size(CaptionBarHeight, CaptionBarHeight);

      int borderWidth = GetThemeMetric(I3Metric.ControlBorderWidth);

      mBorderPen = new Pen(GetThemeColor(ThemeColor.ControlBorder), borderWidth);

      mMarkerBorderBrush = GetThemeBrush(ThemeColor.MarkerBorder);
      mMarkerBorderPen = new Pen(mMarkerBorderBrush, borderWidth);

      mButtonBorderPen = new Pen(GetThemeColor(ThemeColor.ButtonBorder), 1);
      mButtonDefaultedBorderPen = new Pen(
        GetThemeColor(ThemeColor.ButtonBorder), borderWidth);
      mButtonDisabledBorderPen = new Pen(
        GetThemeColor(ThemeColor.ButtonDisabledBorder), 1);

      InitGlyphs();
    }
  }
}
