/*
 * Base for one drawing layer: each layer keeps a bounding rectangle and rebuilds its GraphicsPath
 * Shape whenever Bounds is set. Paint fills Shape with Brush and outlines it with Pen, and skips
 * whichever of the two is null.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace Codice.I3.CircularProgress
{
	public abstract class BaseDrawingLayer
	{
		protected Rectangle mBounds;

		protected abstract void BuildPath();

		public Rectangle Bounds
		{
			get
			{
				return (mBounds);
			}

			set
			{
				mBounds = value;
				BuildPath();
			}
		}

		public Color ForeColor = Color.Blue;

		public BaseDrawingLayer(Rectangle bounds)
		{
			// Setting Bounds runs the subclass BuildPath before any subclass constructor body. The
			// brush and pen are built from ForeColor only here, so changing ForeColor later does
			// not recolor them.
			Bounds = bounds;
			Brush = new SolidBrush(Color.FromArgb(127, ForeColor));
			Pen = new Pen(ForeColor);
		}

		public virtual void Paint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
			e.Graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

			if (Shape == null)
				return;

			if (Brush != null)
				e.Graphics.FillPath(Brush, Shape);

			if (Pen != null)
				e.Graphics.DrawPath(Pen, Shape);
		}

		public GraphicsPath Shape;

		public Brush Brush;

		public Pen Pen;
	}
}
