/*
 * Paints the menu background as a horizontal theme gradient from Back1 to Back2 across the first
 * two thirds of the width, then back to Back1 over the last third.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Codice.I3
{
	public class I3MainMenu : I3Control
	{
		public I3MainMenu()
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			int secondRectangleLeft = (Width / 3) * 2;
			// The two parts overlap by one pixel so that no seam shows. For example, width 300
			// gives a second part at 200 that is 101 wide.
			int secondRectangleWidth = Width - secondRectangleLeft + 1;

			LinearGradientBrush part1Brush = new LinearGradientBrush(new Rectangle(0, 0, secondRectangleLeft, 1), ThemeManager.Get().GetThemeColor(ThemeColor.Back1), ThemeManager.Get().GetThemeColor(ThemeColor.Back2), 0f);
			LinearGradientBrush part2Brush = new LinearGradientBrush(new Rectangle(secondRectangleLeft - 1, 0, secondRectangleWidth, 1), ThemeManager.Get().GetThemeColor(ThemeColor.Back2), ThemeManager.Get().GetThemeColor(ThemeColor.Back1), 0f);

			e.Graphics.FillRectangle(part1Brush, 0, 0, secondRectangleLeft + 1, Height);
			e.Graphics.FillRectangle(part2Brush, secondRectangleLeft, 0, secondRectangleWidth, Height);

			part1Brush.Dispose();
			part2Brush.Dispose();
		}
	}
}
