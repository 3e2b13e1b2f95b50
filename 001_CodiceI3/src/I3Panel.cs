/*
 * A Panel that takes its background and text colours from ThemeManager's current theme when it is
 * constructed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Codice.I3
{
	public class I3Panel : System.Windows.Forms.Panel
	{
		public I3Panel()
		{
            this.BackColor = ThemeManager.Get().GetThemeColor( ThemeColor.Back0 );
            this.ForeColor = ThemeManager.Get().GetThemeColor( ThemeColor.TextForeground );
		}

        /// <summary>
        /// These overrides only forward to Panel, which keeps the storage and the change events.
        /// </summary>
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }

        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
            }
        }

    }
}
