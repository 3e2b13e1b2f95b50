using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;

namespace Codice.I3
{
	[DesignerAttribute(typeof(I3ScrollbarControlDesigner))]
	public class I3ItemScrollBar : I3VScrollBar, ITabItemCollectionContainer
	{
		/// <summary>
		/// DefaultImage used if no image specified by TabPage.
		/// </summary>
		protected Image mDefaultImage;

		/// <summary>
		/// List containing name and image location for each tabpage.
		/// </summary>
		protected TabItemCollection mItems;

		/// <summary>
		/// Hit rectangles are rebuilt only on the next paint after this flag is set, so clicks use
		/// the layout from the last rebuild.
		/// </summary>
		protected bool mUpdateItemRectangles = true;
		protected ArrayList mItemRectangles = new ArrayList();

		protected int mItemLength = 40;
		/// <summary>
		/// Length of each blank item in scrollbar as represented in scroll units.
		/// </summary>
		[DefaultValue(40)]
		public int ItemLength
		{
			get
			{
				return (mItemLength);
			}

			set
			{
				mItemLength = value;
			}
		}



		/// <summary>
		/// Padding between the top tab and the top of the scrollbar channel.
		/// </summary>
		protected int mItemPadding = 0;
		[DefaultValue(0)]
		public int ItemPadding
		{
			get
			{
				return (mItemPadding);
			}

			set
			{
				mItemPadding = value;

				Invalidate();
			}
		}
		private ReverseRectangleComparer mRectangleComparer = new ReverseRectangleComparer();

		public event TabDelegate ItemClicked;

		/// <summary>
		/// Contains the names and image urls of all the panels in the scrollbar
		/// in top to bottom order.
		/// </summary>
		[Editor(typeof(System.ComponentModel.Design.CollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TabItemCollection Items
		{
			get
			{
				return (mItems);
			}
		}

		/// <summary>
		/// Default image used if a tab doesn't have one specified.
		/// </summary>
		[Description("Default image used for items if no image is provided")]
		[DefaultValue(null)]
		[Localizable(true)]
		public Image DefaultItemImage
		{
			get
			{
				return (mDefaultImage);
			}
			set
			{
				mDefaultImage = value;

				Invalidate();
			}
		}

		[DefaultValue(null)]
		[Localizable(true)]
		public Image ThumbTopImage
		{
			get
			{
				return (mThumbTopImage);
			}
			set
			{
				mThumbTopImage = value;

				UpdateImageMetrics();

				Invalidate();
			}
		}

		[DefaultValue(null)]
		[Localizable(true)]
		public Image ThumbBottomImage
		{
			get
			{
				return (mThumbBottomImage);
			}
			set
			{
				mThumbBottomImage = value;

				UpdateImageMetrics();

				Invalidate();
			}
		}

		[DefaultValue(null)]
		[Localizable(true)]
		public Image ThumbMiddleImage
		{
			get
			{
				return (mThumbMiddleImage);
			}
			set
			{
				mThumbMiddleImage = value;

				UpdateBrushes();

				Invalidate();
			}
		}

		[DefaultValue(null)]
		[Localizable(true)]
		public Image ChannelImage
		{
			get
			{
				return (mChannelImage);
			}
			set
			{
				mChannelImage = value;

				UpdateBrushes();

				Invalidate();
			}
		}


		
		/// <summary>
		/// Constructor.
		/// </summary>
		public I3ItemScrollBar()
		{
			Width = 48;
			mUpArrowImage = null;
			mDownArrowImage = null;
			mChannelImage = null;
			mThumbTopImage = null;
			mThumbMiddleImage = null;
			mThumbBottomImage = null;

			UpdateBrushes();

			SetStyle(ControlStyles.FixedWidth, true);

			mItems = new TabItemCollection(this);
		}
		protected override void DrawChannel(Graphics g)
		{
			if (mChannelBrush != null)
				g.FillRectangle(mChannelBrush, GetRectangle(ScZone.Channel));
		}
		protected virtual void DrawItems(Graphics g)
		{
			// Items are stacked from the top padding, each placed ItemLength below the previous
			// item's position unless it has a fixed Position.
			int position = mItemPadding;
			int trackLength = mTrackLength;
			int shift = Maximum - Minimum;

			if (mUpdateItemRectangles)
				mItemRectangles.Clear();

			// With Maximum equal to Minimum no items are drawn and the hit list stays empty, since
			// Position scaling would divide by zero.
			if (shift == 0)
				return;

			foreach (TabItem item in mItems)
			{
				// Items with neither their own image nor a default image are not drawn and get an
				// empty hit rectangle, but still advance the stacking position.
				Image img = (item.Image != null) ? item.Image : mDefaultImage;
				int itemPosition = position;

				if (img != null)
				{
					itemPosition += img.Height / 2;

					// A fixed Position is scaled from scroll units to track pixels, e.g. Position
					// 50 on a 0-100 range with a 200 px track gives 100 + padding.
					if (item.Position != -1)
						itemPosition = (int)((float)(trackLength * item.Position) / shift) + mItemPadding;

					Rectangle imageRect = new Rectangle((Width / 2) - (img.Width / 2), itemPosition, img.Width, img.Height);

					g.DrawImage(img, imageRect);

					if (mUpdateItemRectangles)
					{
						// The clickable area is wider and taller than the image: 8 px each side
						// horizontally, 10 px vertically.
						imageRect.Inflate(8, 10);
						mItemRectangles.Add(imageRect);
					}
				}
				else if (mUpdateItemRectangles)
					mItemRectangles.Add(Rectangle.Empty);

				position = itemPosition + mItemLength;
			}

			if (mUpdateItemRectangles)
				mUpdateItemRectangles = false;
		}
		private Rectangle GetTestingItemRectagle(int index)
		{
			ArrayList clonedList = new ArrayList(mItemRectangles);

			// Sorts a copy so the list used for hit testing keeps its drawing order.
			clonedList.Sort(mRectangleComparer);
			return ((Rectangle)clonedList[index]);
		}
		protected override Image ScaleImage(Image sourceImage)
		{
			return (sourceImage);
		}
		protected override void UpdateImageMetrics()
		{
			mThumbTopLength = (mThumbTopImage != null) ? mThumbTopImage.Height : 0;
			mThumbTopBreadth = (mThumbTopImage != null) ? mThumbTopImage.Width : 0;
			mThumbBottomLength = (mThumbBottomImage != null) ? mThumbBottomImage.Height : 0;
			mUpArrowLength = (mUpArrowImage != null) ? mUpArrowImage.Height : 0;
			mDownArrowLength = (mDownArrowImage != null) ? mDownArrowImage.Height : 0;
			mTotalLength = Height;
			mTotalBreadth = Width;
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			// Items are drawn last so their icons sit above the channel and thumb.
			e.Graphics.FillRectangle(mBackBrush, e.ClipRectangle);
			DrawChannel(e.Graphics);
			DrawThumb(e.Graphics);
			DrawItems(e.Graphics);
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);

			foreach (Rectangle rect in mItemRectangles)
			{
				if (rect.Contains(e.X, e.Y))
				{
					Cursor = Cursors.Hand;
					return;
				}
			}

			if (Cursor == Cursors.Hand)
				Cursor = Cursors.Default;
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			for(int i = 0; i < mItemRectangles.Count; i++)
			{
				Rectangle itemRect = (Rectangle)mItemRectangles[i];

				if (itemRect.Contains(e.X, e.Y))
				{
					// Rectangle i belongs to item i; a click on a hit rectangle does not reach the
					// base scrollbar.
					OnItemClicked( mItems[i] );
					return;
				}
			}

			base.OnMouseDown (e);
		}
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);

			mUpdateItemRectangles = true;
			//trigger a redraw
			this.Invalidate();
		}





		public void ItemAdded(TabItem item)
		{
			mUpdateItemRectangles = true;
			//trigger a redraw
			this.Invalidate();
		}

		public bool ItemRemoved(TabItem item)
		{
			mUpdateItemRectangles = true;
			//trigger a redraw
			this.Invalidate();

			return (true);
		}

		protected void OnItemClicked(TabItem item)
		{
			if (ItemClicked != null)
				ItemClicked(item);
		}
	}

	class ReverseRectangleComparer : IComparer
	{
		/// <summary>
		/// Orders by Top descending; non-rectangles and equal tops compare as equal.
		/// </summary>
		public int Compare( object x, object y )
		{
			if ((x is Rectangle) && (y is Rectangle))
			{
				Rectangle rx = (Rectangle)x;
				Rectangle ry = (Rectangle)y;

				if (rx.Top > ry.Top)
					return -1;

				if (rx.Top == ry.Top)
					return 0;

				return 1;
			}

			return 0;
		}
	}
}
