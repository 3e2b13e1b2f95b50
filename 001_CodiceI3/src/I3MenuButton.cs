using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Codice.I3
{
	public class I3MenuButton : I3Label
	{
		/// <summary>
		/// Font used when the mouse is not hovering over the control.
		/// </summary>
		protected Font mNormalFont;

		/// <summary>
		/// Font used when the mouse is hovering over the control.
		/// </summary>
		protected Font mSelectedFont;

		public I3MenuButton()
		{
			TextAlign = ContentAlignment.MiddleLeft;

			ForeColor = ThemeManager.Get().GetThemeColor(ThemeColor.MenuForeColor);

			UpdateFonts();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged (e);

			UpdateFonts();
		}

		protected override void OnForeColorChanged(EventArgs e)
		{
			base.OnForeColorChanged (e);
		}

		/// <summary>
		/// Both fonts derive from the current Font, so any font change rebuilds them, disposing the
		/// old pair; setting Font to one of the pair on hover changes nothing.
		/// </summary>
		protected virtual void UpdateFonts()
		{
			if (Font == mNormalFont || Font == mSelectedFont)
				return;
			if (mNormalFont != null)
			{
				mNormalFont.Dispose();
				mSelectedFont.Dispose();
			}
			mNormalFont = new Font(Font, FontStyle.Regular);
			mSelectedFont = new Font(Font, FontStyle.Bold);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			// Setting Font triggers OnFontChanged, which keeps the two fonts, since this bold font
			// is one of them.
			Font = mSelectedFont;

			base.OnMouseEnter (e);

			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			Font = mNormalFont;

			base.OnMouseLeave (e);

			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);

			// The clicked colour lasts only until mouse up restores the menu colour.
			ForeColor = ThemeManager.Get().GetThemeColor(ThemeColor.MenuClickedColor);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);

			ForeColor = ThemeManager.Get().GetThemeColor(ThemeColor.MenuForeColor);
		}
	}
}
