/*
 * Defines the abstract drawing contract a theme implements: colours and brushes keyed by
 * ThemeColor, glyph images, integer metrics, layout bounds for window parts, and the painting of
 * borders and backgrounds onto a Graphics. Controls call these members on the current theme
 * instead of hard-coding their appearance.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Codice.I3
{
  public abstract class BaseTheme
  {
    public abstract Color GetThemeColor(ThemeColor color);
    public abstract Brush GetThemeBrush(ThemeColor color);
    public abstract Image GetGlyph(I3Glyph glyph);
    public abstract void DrawMarkerBorder(Graphics g, Rectangle r);
    public abstract Rectangle GetComponentBounds(
      I3Component component, Rectangle controlBounds);
    public abstract int GetThemeMetric(I3Metric target);
    public abstract void DrawControlBorder(Graphics g, Rectangle target);
    public abstract void DrawButtonBorder(Graphics g, Rectangle target,
      bool enabled, bool isDefaultButton);
    public abstract void FillControlBackground(Graphics g, Rectangle r);
    public abstract void FillButtonBackground(Graphics g, Rectangle r, 
      Color color);
    public abstract void SetupGraphics(Graphics g);
    public abstract Region GetControlRegion(Rectangle controlRectangle);    
  }
}
