namespace Codice.I3
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Resources;
	using System.Windows.Forms;

	/// <summary>
	/// Vertical scroll bar drawn from images. Layout is computed in vertical terms (length along
	/// the bar, breadth across it) and mapped through GetTransformedRectangle, so subclasses can
	/// lay it out along another axis.
	/// </summary>
	[Designer(typeof(I3ScrollbarControlDesigner))]
	public class I3VScrollBar : Control
	{
		protected Image mUpArrowImage;
		protected Image mDownArrowImage;
		protected Image mChannelImage;
		protected Image mThumbTopImage;
		protected Image mThumbMiddleImage;
		protected Image mThumbBottomImage;

		protected int mTotalLength;
		protected int mTotalBreadth;
		protected int mThumbTopLength;
		protected int mThumbTopBreadth;
		protected int mThumbBottomLength;
		protected int mUpArrowLength;
		protected int mDownArrowLength;

		/// <summary>
		/// Pixels the thumb can travel along the channel.
		/// </summary>
		protected int mTrackLength;

		protected Brush mChannelBrush;
		protected Brush mBackBrush;
		protected TextureBrush mThumbMiddleBrush;

		private ResourceManager mResources;

		private int mMinimum = 0;
		private int mMaximum = 100;
		private int mValue = 0;
		private int mSmallChange = 1;
		private int mLargeChange = 10;

		private bool mDragging = false;
		private int mDragOffset;

		public event EventHandler ValueChanged;

		public I3VScrollBar()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
				ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);

			InitializeComponent();
			InitializeImages();

			// The bar is as broad as its arrow image.
			Size = GetTransformedRectangle(0, 0, mUpArrowImage.Width, 100).Size;

			UpdateImageMetrics();
			UpdateBrushes();
		}

		protected virtual void InitializeComponent()
		{
			mResources = new ResourceManager(typeof(I3VScrollBar));
		}

		protected virtual void InitializeImages()
		{
			mUpArrowImage = (Image) mResources.GetObject("UpArrow.Image");
			mDownArrowImage = (Image) mResources.GetObject("DownArrow.Image");
			mChannelImage = (Image) mResources.GetObject("Channel.Image");
			mThumbTopImage = (Image) mResources.GetObject("ThumbTop.Image");
			mThumbMiddleImage = (Image) mResources.GetObject("ThumbMiddle.Image");
			mThumbBottomImage = (Image) mResources.GetObject("ThumbBottom.Image");
		}

		[DefaultValue(0)]
		public int Minimum
		{
			get
			{
				return mMinimum;
			}
			set
			{
				mMinimum = value;
				if (mMaximum < mMinimum)
					mMaximum = mMinimum;
				Value = mValue;
				Invalidate();
			}
		}

		[DefaultValue(100)]
		public int Maximum
		{
			get
			{
				return mMaximum;
			}
			set
			{
				mMaximum = value;
				if (mMinimum > mMaximum)
					mMinimum = mMaximum;
				Value = mValue;
				Invalidate();
			}
		}

		/// <summary>
		/// Kept between Minimum and Maximum; ValueChanged is raised only when it changes.
		/// </summary>
		[DefaultValue(0)]
		public int Value
		{
			get
			{
				return mValue;
			}
			set
			{
				int newValue = Math.Max(mMinimum, Math.Min(mMaximum, value));

				if (newValue == mValue)
					return;

				mValue = newValue;
				Invalidate();

				if (ValueChanged != null)
					ValueChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Step of an arrow click.
		/// </summary>
		[DefaultValue(1)]
		public int SmallChange
		{
			get
			{
				return mSmallChange;
			}
			set
			{
				mSmallChange = value;
			}
		}

		/// <summary>
		/// Step of a channel click; also the share of the channel the thumb covers.
		/// </summary>
		[DefaultValue(10)]
		public int LargeChange
		{
			get
			{
				return mLargeChange;
			}
			set
			{
				mLargeChange = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Stretches the image across the bar's breadth and keeps its length.
		/// </summary>
		protected virtual Image ScaleImage(Image sourceImage)
		{
			if (sourceImage != null && mTotalBreadth > 0 && sourceImage.Height > 0)
			{
				Image scaledImage = new Bitmap(mTotalBreadth, sourceImage.Height);
				Graphics g = Graphics.FromImage(scaledImage);
				g.DrawImage(sourceImage, 0, 0, scaledImage.Width, scaledImage.Height);
				g.Dispose();
				return scaledImage;
			}
			else
				return sourceImage;
		}

		protected virtual void UpdateImageMetrics()
		{
			mThumbTopLength = (mThumbTopImage != null) ? mThumbTopImage.Height : 0;
			mThumbTopBreadth = (mThumbTopImage != null) ? mThumbTopImage.Width : 0;
			mThumbBottomLength = (mThumbBottomImage != null) ? mThumbBottomImage.Height : 0;
			mUpArrowLength = (mUpArrowImage != null) ? mUpArrowImage.Height : 0;
			mDownArrowLength = (mDownArrowImage != null) ? mDownArrowImage.Height : 0;
			mTotalLength = Height;
			mTotalBreadth = Width;
		}

		/// <summary>
		/// Mouse coordinate along the bar.
		/// </summary>
		protected virtual int GetMousePosition(MouseEventArgs e)
		{
			return e.Y;
		}

		/// <summary>
		/// Maps a rectangle given in vertical terms (x across, y along) to control coordinates.
		/// </summary>
		protected virtual Rectangle GetTransformedRectangle(int x, int y, int width, int height)
		{
			return new Rectangle(x, y, width, height);
		}

		/// <summary>
		/// Tiled brushes of the channel and thumb middle; a null image gives a null brush.
		/// </summary>
		protected virtual void UpdateBrushes()
		{
			mBackBrush = new SolidBrush(BackColor);
			mChannelBrush = (mChannelImage != null) ? new TextureBrush(ScaleImage(mChannelImage)) : null;
			mThumbMiddleBrush = (mThumbMiddleImage != null) ? new TextureBrush(ScaleImage(mThumbMiddleImage)) : null;
		}

		public Rectangle GetRectangle(ScZone zone)
		{
			int thumbStart = GetThumbStart();
			int channelLength = mTotalLength - mUpArrowLength - mDownArrowLength;

			switch (zone)
			{
				case ScZone.UpArrow:
					return GetTransformedRectangle(0, 0, mTotalBreadth, mUpArrowLength);
				case ScZone.DownArrow:
					return GetTransformedRectangle(0, mTotalLength - mDownArrowLength, mTotalBreadth, mDownArrowLength);
				case ScZone.Channel:
					return GetTransformedRectangle(0, mUpArrowLength, mTotalBreadth, channelLength);
				default:
					return GetTransformedRectangle((mTotalBreadth - mThumbTopBreadth) / 2, thumbStart,
						mThumbTopBreadth, channelLength - mTrackLength);
			}
		}

		/// <summary>
		/// Start of the thumb along the bar. The thumb covers LargeChange out of the range plus
		/// LargeChange, but never less than its top and bottom images; mTrackLength is updated.
		/// </summary>
		private int GetThumbStart()
		{
			int channelLength = Math.Max(0, mTotalLength - mUpArrowLength - mDownArrowLength);
			int range = mMaximum - mMinimum;
			int thumbLength = (range > 0) ? channelLength * mLargeChange / (range + mLargeChange) : channelLength;

			thumbLength = Math.Min(channelLength, Math.Max(thumbLength, mThumbTopLength + mThumbBottomLength));
			mTrackLength = channelLength - thumbLength;

			if (range == 0)
				return mUpArrowLength;

			return mUpArrowLength + (int)((long)mTrackLength * (mValue - mMinimum) / range);
		}

		/// <summary>
		/// Value whose thumb starts at the given offset from the channel start.
		/// </summary>
		private int GetValueAt(int trackPosition)
		{
			if (mTrackLength <= 0)
				return mValue;

			return mMinimum + (int)Math.Round((double)trackPosition * (mMaximum - mMinimum) / mTrackLength);
		}

		protected virtual void DrawChannel(Graphics g)
		{
			g.FillRectangle(mChannelBrush, GetRectangle(ScZone.Channel));
			g.DrawImage(mUpArrowImage, GetRectangle(ScZone.UpArrow));
			g.DrawImage(mDownArrowImage, GetRectangle(ScZone.DownArrow));
		}

		/// <summary>
		/// Draws the thumb's middle tiled and its top and bottom images over it; missing images
		/// are skipped.
		/// </summary>
		protected virtual void DrawThumb(Graphics g)
		{
			int thumbStart = GetThumbStart();
			int thumbLength = mTotalLength - mUpArrowLength - mDownArrowLength - mTrackLength;
			int across = (mTotalBreadth - mThumbTopBreadth) / 2;
			Rectangle thumb = GetRectangle(ScZone.Thumb);

			if (mThumbMiddleBrush != null)
			{
				mThumbMiddleBrush.ResetTransform();
				mThumbMiddleBrush.TranslateTransform(thumb.X, thumb.Y);
				g.FillRectangle(mThumbMiddleBrush, thumb);
			}

			if (mThumbTopImage != null)
				g.DrawImage(mThumbTopImage, GetTransformedRectangle(across, thumbStart, mThumbTopBreadth, mThumbTopLength));

			if (mThumbBottomImage != null)
				g.DrawImage(mThumbBottomImage, GetTransformedRectangle(across,
					thumbStart + thumbLength - mThumbBottomLength, mThumbTopBreadth, mThumbBottomLength));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.FillRectangle(mBackBrush, e.ClipRectangle);
			DrawChannel(e.Graphics);
			DrawThumb(e.Graphics);
		}

		/// <summary>
		/// Arrows step by SmallChange, the thumb starts a drag, the rest of the channel pages by
		/// LargeChange.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			if (e.Button != MouseButtons.Left)
				return;

			int position = GetMousePosition(e);
			int thumbStart = GetThumbStart();
			int thumbLength = mTotalLength - mUpArrowLength - mDownArrowLength - mTrackLength;

			if (position < mUpArrowLength)
				Value -= mSmallChange;
			else if (position >= mTotalLength - mDownArrowLength)
				Value += mSmallChange;
			else if (position >= thumbStart && position < thumbStart + thumbLength)
			{
				mDragging = true;
				mDragOffset = position - thumbStart;
			}
			else if (position < thumbStart)
				Value -= mLargeChange;
			else
				Value += mLargeChange;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			if (mDragging)
				Value = GetValueAt(GetMousePosition(e) - mDragOffset - mUpArrowLength);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			mDragging = false;
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			UpdateImageMetrics();
			UpdateBrushes();
			Invalidate();
		}

		protected override void OnBackColorChanged(EventArgs e)
		{
			base.OnBackColorChanged(e);

			UpdateBrushes();
		}
	}

	/// <summary>
	/// Zones of the bar, as given by GetRectangle.
	/// </summary>
	public enum ScZone
	{
		UpArrow,
		DownArrow,
		Channel,
		Thumb
	}
}
