/*
 * Paints mImage scaled into DestinationRectangle instead of a path, so Bounds and Shape play no
 * part in how it is drawn.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace Codice.I3.CircularProgress
{
	public partial class OverlayLayer : BaseDrawingLayer
	{
		private Image mImage;

		public Rectangle DestinationRectangle;

		public override void Paint(PaintEventArgs e)
		{
			e.Graphics.DrawImage(mImage, DestinationRectangle);
		}

		protected override void BuildPath()
		{
		}
	}
}
