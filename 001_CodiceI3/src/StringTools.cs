using System.Drawing;

namespace Codice.I3
{
  public class StringTools
  {
    /// <summary>
    /// Width in pixels of the text as DrawString paints it, measured over the drawn characters
    /// rather than the padded box MeasureString returns.
    /// </summary>
    public static int MeasureDisplayStringWidth(Graphics g, string text, Font font)
    {
      StringFormat format = new StringFormat();
      RectangleF rect = new RectangleF(0, 0, 1000, 1000);
      format.SetMeasurableCharacterRanges(
        new CharacterRange[] { new CharacterRange(0, text.Length) });

      Region[] regions = g.MeasureCharacterRanges(text, font, rect, format);
      rect = regions[0].GetBounds(g);

      return (int)(rect.Right + 1.0f);
    }
  }
}
