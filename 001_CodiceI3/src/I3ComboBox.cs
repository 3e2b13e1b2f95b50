/*
 * Combo box whose background and text colours are read from the theme once, at construction.
 */
using System.Windows.Forms;

namespace Codice.I3
{
  public class I3ComboBox : ComboBox
  {
    public I3ComboBox()
    {
      this.BackColor = ThemeManager.Get().GetThemeColor(ThemeColor.TextInputBackground);
      this.ForeColor = ThemeManager.Get().GetThemeColor(ThemeColor.TextInputForeground);
    }
  }
}
