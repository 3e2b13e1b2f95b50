/*
 * Draws progress as a pie wedge that starts at twelve o'clock. Progress and ProgressOffset count
 * thousandths of a full turn, and setting either one rebuilds the path. The texture variant fills
 * the wedge with a tiled image and draws no outline.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace Codice.I3.CircularProgress
{
	public class ProgressDrawingLayer : BaseDrawingLayer
	{
		public int Progress
		{
			get
			{
				return (mProgress);
			}
			set
			{
				mProgress = value;
				BuildPath();
			}
		}

		public int ProgressOffset
		{
			get
			{
				return (mProgressOffset);
			}
			set
			{
				mProgressOffset = value;
				BuildPath();
			}
		}

		protected int mProgress = 0;
		protected int mProgressOffset = 0;

		public ProgressDrawingLayer(Rectangle bounds)
			: base(bounds)
		{
			BuildPath();
		}

		protected override void BuildPath()
		{
			// With empty bounds the previous Shape is kept unchanged.
			if (Bounds == Rectangle.Empty)
				return;

			if (Shape != null)
				Shape.Dispose();
			Shape = new GraphicsPath();

			float convert = 360.0f / 1000.0f;

			float start = -90;
			float sweep = mProgress * convert;
			float offset = mProgressOffset * convert;

			// The offset widens the wedge on both sides. For example, Progress 250 sweeps 90
			// degrees, and offset 10 (3.6 degrees) makes it start at -93.6 and sweep 97.2 degrees.
			Shape.AddPie(Bounds, start - offset, sweep + (offset * 2));
		}
	}

	public class ProgressDrawingTextureLayer : ProgressDrawingLayer
	{
		protected System.Drawing.Image mTexture;

		public ProgressDrawingTextureLayer(Rectangle bounds, Image texture)
			: base(bounds)
		{
			mTexture = texture;
			// The whole texture is tiled from the construction bounds' corner; changing Bounds later
			// does not move it.
			TextureBrush brush = new TextureBrush(texture, WrapMode.Tile);
			brush.TranslateTransform(bounds.X, bounds.Y);
			Brush = brush;
			Pen = null;
		}
	}
}
