/*
 * A control built on I3Control whose only addition is taking its background and text colours from
 * ThemeManager when it is constructed.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Codice.I3
{
    public class I3ProgressBar : Codice.I3.I3Control
    {
        public I3ProgressBar()
		{
            this.BackColor = ThemeManager.Get().GetThemeColor( ThemeColor.Back0 );
            this.ForeColor = ThemeManager.Get().GetThemeColor( ThemeColor.TextForeground );
        }
    }//class
}//namespace
