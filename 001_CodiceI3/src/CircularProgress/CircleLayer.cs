/*
 * Draws the outline of an ellipse that fits the bounds with the inherited pen; the fill brush is
 * cleared so the circle stays hollow.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace Codice.I3.CircularProgress
{
	public class CircleLayer : BaseDrawingLayer
	{
		public CircleLayer(Rectangle bounds) : base(bounds)
		{
			Brush = null;
		}
		protected override void BuildPath()
		{
			Shape = new GraphicsPath();
			Shape.AddEllipse(Bounds);
		}
	}
}
