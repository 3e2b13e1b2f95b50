/*
 * Draws a string centered both ways in Bounds with the inherited half-transparent ForeColor brush.
 * TextLayer shows its Text field, and ProgressDrawingTextLayer shows the progress, held in
 * thousandths, as a whole percentage.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace Codice.I3.CircularProgress
{
	public class TextLayer : BaseDrawingLayer
	{
		public Font Font = new Font(FontFamily.GenericSansSerif, 12);

		public string Text = "";

		private StringFormat mStringFormat = new StringFormat();

		public TextLayer(Rectangle bounds) : base(bounds)
		{
			mStringFormat.Alignment = StringAlignment.Center;
			mStringFormat.LineAlignment = StringAlignment.Center;
		}

		public override void Paint(PaintEventArgs e)
		{
			e.Graphics.DrawString(Text, Font, Brush, Bounds, mStringFormat);
		}

		/// <summary>
		/// No path is built, so Shape stays null; Paint is fully overridden and does not use it.
		/// </summary>
		protected override void BuildPath()
		{
		}
	}

	public class ProgressDrawingTextLayer : ProgressDrawingLayer
	{
		public Font Font = new Font(FontFamily.GenericSansSerif, 40);

		private StringFormat mStringFormat = new StringFormat();

		public ProgressDrawingTextLayer(Rectangle bounds) : base(bounds)
		{
			mStringFormat.Alignment = StringAlignment.Center;
			mStringFormat.LineAlignment = StringAlignment.Center;
		}

		public override void Paint(PaintEventArgs e)
		{
			float realProg = mProgress;

			// Dividing by 10 turns thousandths into percent, and the int cast truncates, so 999
			// shows as 99.
			realProg = realProg / 10;

			string txt = String.Format("{0}", (int)realProg);
			e.Graphics.DrawString(txt, Font, Brush, Bounds, mStringFormat);
		}
	}
}
