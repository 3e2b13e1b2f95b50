/*
 * Adapts the vertical scrollbar base class to a horizontal layout by overriding its hooks. Images
 * are loaded from resources into labels, then copied into the image fields. Lengths are measured
 * from image widths and the control's Width, breadth from Height. The mouse X coordinate and
 * transposed rectangles let the inherited logic work along the horizontal axis.
 */
namespace Codice.I3
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Resources;

	[Designer(typeof(I3ScrollbarControlDesigner))]
	public class I3HScrollBar : I3VScrollBar
	{
		private System.Windows.Forms.Label TopArrow;
		private System.Windows.Forms.Label BottomArrow;
		private System.Windows.Forms.Label Background;
		#region	Designer-generated code
		private System.Windows.Forms.Label ThumbTopper;
		private System.Windows.Forms.Label ThumbBottomer;
		private System.Windows.Forms.Label ThumbMiddle;
		
		#endregion

		public I3HScrollBar()
		{
			// mUpArrowImage must already be assigned when this runs, or reading its Height throws.
			Height = mUpArrowImage.Height;
		}

		/// <summary>
		/// Reads the images from the labels, so it must run after InitializeComponent has created
		/// them, or every label access throws.
		/// </summary>
		protected override void InitializeImages()
		{
			this.mUpArrowImage = TopArrow.Image;
			this.mDownArrowImage = this.BottomArrow.Image;
			this.mChannelImage = this.Background.Image;
			this.mThumbBottomImage = this.ThumbBottomer.Image;
			this.mThumbTopImage = this.ThumbTopper.Image;
			this.mThumbMiddleImage = this.ThumbMiddle.Image;
		}
		
		protected override void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(I3HScrollBar));
			this.TopArrow = new System.Windows.Forms.Label();
			this.BottomArrow = new System.Windows.Forms.Label();
			this.Background = new System.Windows.Forms.Label();
			this.ThumbTopper = new System.Windows.Forms.Label();
			this.ThumbMiddle = new System.Windows.Forms.Label();
			this.ThumbBottomer = new System.Windows.Forms.Label();

			// 
			// TopArrow
			// 
			this.TopArrow.Image = (Image) resources.GetObject("TopArrow.Image");
			this.TopArrow.Location = new Point(134, 17);
			this.TopArrow.Name = "TopArrow";
			this.TopArrow.TabIndex = 0;
			this.TopArrow.Text = "label1";
			// 
			// BottomArrow
			// 
			this.BottomArrow.Image = (Image) resources.GetObject("BottomArrow.Image");
			this.BottomArrow.Location = new Point(17, 17);
			this.BottomArrow.Name = "BottomArrow";
			this.BottomArrow.TabIndex = 0;
			this.BottomArrow.Text = "label2";
			// 
			// Background
			// 
			this.Background.Image = (Image) resources.GetObject("Background.Image");
			this.Background.Location = new Point(234, 17);
			this.Background.Name = "Background";
			this.Background.TabIndex = 0;
			this.Background.Text = "label3";
			// 
			// ThumbTopper
			// 
			this.ThumbTopper.Image = (Image) resources.GetObject("ThumbTopper.Image");
			this.ThumbTopper.Location = new Point(341, 99);
			this.ThumbTopper.Name = "ThumbTopper";
			this.ThumbTopper.TabIndex = 0;
			this.ThumbTopper.Text = "label1";
			// 
			// ThumbMiddle
			// 
			this.ThumbMiddle.Image = (Image) resources.GetObject("ThumbMiddle.Image");
			this.ThumbMiddle.Location = new Point(466, 17);
			this.ThumbMiddle.Name = "ThumbMiddle";
			this.ThumbMiddle.TabIndex = 0;
			this.ThumbMiddle.Text = "label3";
			// 
			// ThumbBottomer
			// 
			this.ThumbBottomer.Image = (Image) resources.GetObject("ThumbBottomer.Image");
			this.ThumbBottomer.Location = new Point(344, 17);
			this.ThumbBottomer.Name = "ThumbBottomer";
			this.ThumbBottomer.TabIndex = 0;
			this.ThumbBottomer.Text = "label2";
		}

		/// <summary>
		/// Stretches the image vertically to the full breadth and keeps its width, so a 16x10 image
		/// with breadth 20 becomes 16x20. A null image, a zero breadth or a zero width returns the
		/// source unchanged.
		/// </summary>
		protected override Image ScaleImage(Image sourceImage)
		{
			if (sourceImage != null && mTotalBreadth > 0 && sourceImage.Width > 0)
			{
				Image scaledImage = new Bitmap(sourceImage.Width, mTotalBreadth);
				Graphics g = Graphics.FromImage(scaledImage);
				g.DrawImage(sourceImage, 0, 0, scaledImage.Width, scaledImage.Height);
				g.Dispose();
				return scaledImage;
			}
			else 
				return sourceImage;
		}
		
		protected override void UpdateImageMetrics() 
		{
			mThumbTopLength = (mThumbTopImage != null)?mThumbTopImage.Width:0;
			mThumbTopBreadth = (mThumbTopImage != null)?mThumbTopImage.Height:0;
			mThumbBottomLength = (mThumbBottomImage != null)?mThumbBottomImage.Width:0;
			mUpArrowLength = (mUpArrowImage != null)?mUpArrowImage.Width:0;
			mDownArrowLength = (mDownArrowImage != null)?mDownArrowImage.Width:0;
			mTotalLength = Width;
			mTotalBreadth = Height;
		}

		protected override int GetMousePosition(MouseEventArgs e) 
		{
			return e.X;
		}

		/// <summary>
		/// Swaps x with y and width with height, so a vertical rectangle (0, 5, 17, 30) becomes (5,
		/// 0, 30, 17) on the horizontal bar.
		/// </summary>
		protected override Rectangle GetTransformedRectangle(int x, int y, int width, int height)
		{
			return new Rectangle(y, x, height, width);
		}
	}
}
