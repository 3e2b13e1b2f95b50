/*
 * Light variant of I3Theme that replaces only the colour table; layout, metrics, borders, glyph
 * loading and brush caching are inherited. I3Theme.GetThemeBrush calls GetThemeColor virtually, so
 * its cached brushes use these colours.
 */
using System.Drawing;
using System.Resources;

namespace Codice.I3
{
  public class I3ThemeWhite : I3Theme
  {
    public I3ThemeWhite()
    {
    }

    #region implementation
    /// <summary>
    /// This switch does not fall back to I3Theme. Values it omits, such as Back3,
    /// InvertedTextForeground, ButtonPushedBackground, the tree and tab colours, FormBody and
    /// Transparent, return Color.Red. The two caption backgrounds are the same colour, so the
    /// panel's caption gradient shows as a flat colour.
    /// </summary>
    public override Color GetThemeColor(ThemeColor color)
    {
      switch (color)
      {
        case ThemeColor.TextForeground:
          return Color.Black;
        case ThemeColor.TextForegroundDisabled:
          return Color.LightGray;
        case ThemeColor.Back0:
          return Color.White;
        case ThemeColor.Back1:
          return Color.Gray;
        case ThemeColor.Back2:
          return Color.LightGray;
        case ThemeColor.ControlBorder:
          return Color.Blue;
        case ThemeColor.CaptionActiveBackground:
          return Color.LightGray;  
        case ThemeColor.CaptionInactiveBackground:
          return Color.LightGray;  
        case ThemeColor.MenuForeColor:
          return Color.Black;
        case ThemeColor.MenuClickedColor:
          return Color.LightGray;
        case ThemeColor.ButtonBorder:
          return Color.Orange;
        case ThemeColor.ButtonBackground:
          return Color.White;
        case ThemeColor.CaptionActiveText:
          return Color.White;
        case ThemeColor.CaptionInactiveText:
          return Color.Black;
        case ThemeColor.ButtonActiveBackground:
          return Color.FromArgb(100, 100, 100);
        case ThemeColor.ButtonClickedBackground:
          return Color.FromArgb(130, 130, 130); 
        case ThemeColor.MarkerBorder:
          return Color.Orange;
        case ThemeColor.TextInputBackground:
          return Color.White;
        case ThemeColor.TextInputForeground:
          return Color.Black;
        case ThemeColor.BlackBoardBackground:
          return Color.LightGray;
        case ThemeColor.ButtonDisabledBorder:
          return Color.LightGray;
        default:
          return Color.Red;
      }
    }
    #endregion
  }
}
