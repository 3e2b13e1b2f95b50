/*
 * A standard RadioButton given the theme's background and text colours when it is constructed.
 */
using System.Windows.Forms;

namespace Codice.I3
{
    public class I3RadioButton : RadioButton
    {
        public I3RadioButton()
        {
            this.BackColor = ThemeManager.Get().GetThemeColor(ThemeColor.Back0);
            this.ForeColor = ThemeManager.Get().GetThemeColor(ThemeColor.TextForeground);
        }
    }
}
