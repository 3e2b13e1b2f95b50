using System.Drawing;

namespace Codice.I3
{
  public partial class I3WindowPanel
  {
    /// <summary>
    /// Lays the caption buttons, caption bar and resize strip out from the theme for the current
    /// size; the caption image takes a square at the left end of the caption bar.
    /// </summary>
    protected virtual void PlaceWindowButtons()
    {
      BaseTheme theme = ThemeManager.Get();
      Rectangle bounds = GetControlRectangle();

      mAttachButton.Bounds = 
        theme.GetComponentBounds(I3Component.AttachButton, bounds);
      mMaxButton.Bounds = 
        theme.GetComponentBounds(I3Component.MaximizeButton, bounds);
      mCloseButton.Bounds = 
        theme.GetComponentBounds(I3Component.CloseButton, bounds);

      mCaptionBarRectangle = 
        theme.GetComponentBounds(I3Component.WindowCaption, bounds);
      mCaptionImageRectangle = new Rectangle(mCaptionBarRectangle.Location,
        new Size(mCaptionBarRectangle.Height, mCaptionBarRectangle.Height));

      mResizeArea = theme.GetComponentBounds(I3Component.ResizeButton, bounds);
    }

    /// <summary>
    /// Draws the text on one line, centred vertically in r and starting after the caption image
    /// when there is one; a null font means the control's Font.
    /// </summary>
    protected void DrawVerticallyCenteredString(string text, Font font,
      Graphics g, Rectangle r, Brush brush)
    {
      if (text == null)
        return;

      if (font == null)
        font = Font;

      int left = mCaptionImage != null ? mCaptionImageRectangle.Width : 0;
      SizeF size = g.MeasureString(text, font);

      g.DrawString(text, font, brush, 
        r.X + left + 2, r.Y + (r.Height - size.Height) / 2);
    }
  }
}
