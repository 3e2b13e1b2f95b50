/*
 * An overlay that covers a target control with a darkened snapshot of it, an image centred in a
 * PictureBox, and a caption below the image. Each time the overlay becomes visible, or the target
 * is resized, UpdateContent runs in three steps. It copies the target's bounds, paints the target
 * into a bitmap under a half-transparent black fill, and cuts the slice behind the PictureBox into
 * that box's background so the image appears to sit on the snapshot. OnPaint draws the requested
 * part of the snapshot and the caption. The PictureBox stays hidden until the first paint outside
 * the designer.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;

namespace Codice.I3
{
	public class I3OverlayAnimation : System.Windows.Forms.Control
	{
		protected Control mBackControl;
		protected Bitmap mBackImage;
		protected Brush mBackBrush;

		protected System.Windows.Forms.PictureBox mAnimationPictureBox;

        protected StringFormat mCenteredStringFormat;

		[LocalizableAttribute(true),DefaultValue("")]
		public string Caption
		{
			set	
			{
				mCaption = value;
				// Only the band below the image is repainted, since the caption is drawn nowhere
				// else.
				this.Invalidate( GetCaptionRectangle() );
			}

			get	{ return mCaption; }
		}

		#region DllImports
		[DllImport("gdi32.dll")]
		static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);
		[DllImport("User32.dll")]
		static extern public IntPtr GetDC(IntPtr hWnd);
		[DllImport("User32.dll")]
		static extern public int ReleaseDC(IntPtr hWnd, IntPtr hDC);
		public const int WM_PRINT = 0x0317;
		public const long PRF_NONCLIENT = 2;
		public const long PRF_CLIENT = 4;

		[System.Runtime.InteropServices.DllImport("user32.dll")]
		public static extern IntPtr SendMessage(
			IntPtr hWnd,      // handle to destination window 
			uint Msg,         // message 
			IntPtr wParam,  // first message parameter 
			IntPtr lParam   // second message parameter
			);
		#endregion

		#region interface methods
		/// <summary>
		/// The Resize handler is removed from the old target before it is added to the new one.
		/// This way, assigning the same control twice does not stack handlers and an old target no
		/// longer drives this overlay. Assignment alone does not capture anything; that happens on
		/// the next visibility change or resize.
		/// </summary>
		public System.Windows.Forms.Control TargetControl
		{
			set	
			{	
				if(mBackControl != null)
				{
					mBackControl.Resize	-= new EventHandler(this.BackControl_Resize);
				}
				mBackControl = value;
				if(mBackControl != null)
				{
					mBackControl.Resize	+= new System.EventHandler(this.BackControl_Resize);
				}
			}
			get	{	return mBackControl;}
		}

        public System.Drawing.Image Image
        {
            set
            {
                mAnimationPictureBox.Image = value;

                this.InitializeAnimation();
            }
            get
            {
                return mAnimationPictureBox.Image;
            }
        }


		#endregion
		protected int mPadding = 0;

        protected string mCaption = "";

		public I3OverlayAnimation()
		{
			// With Opaque set, no background is erased, so everything on screen comes from
			// mBackImage. If no snapshot exists yet, FillBackground leaves the area unpainted.
			this.SetStyle( 	ControlStyles.Opaque	|
				ControlStyles.UserPaint	|
				ControlStyles.AllPaintingInWmPaint	,
				true);

			// Alpha 127 out of 255 gives the roughly half-dark tint laid over each capture.
			mBackBrush = new SolidBrush(Color.FromArgb(127, Color.Black));

			mAnimationPictureBox = new System.Windows.Forms.PictureBox();
			mAnimationPictureBox.SetBounds(0,0,200,200);
			this.Controls.Add( mAnimationPictureBox );
			mAnimationPictureBox.Visible = false;

            mCenteredStringFormat = new StringFormat();
            mCenteredStringFormat.Alignment = StringAlignment.Center;
		}

        private bool IsDesignerHosted
        {
            get
            {
                // Walks up the parent chain, because a control sited inside a designed form may
                // have no Site of its own.
                for(Control ctl = this; ctl != null; ctl = ctl.Parent)
                {
                    if(ctl.Site != null && ctl.Site.DesignMode)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

		#region initialization
		protected void InitializeAnimation()
		{
			Rectangle r = GetCenteredImage(this.Bounds);
			mAnimationPictureBox.SetBounds(r.X,r.Y,r.Width,r.Height);
		}

		protected void SetupBounds()
		{
			if(mBackControl != null)
			{
				Rectangle r = mBackControl.Bounds;
				this.SetBounds(r.X,r.Y,r.Width,r.Height);
				this.InitializeAnimation();
			}
		}
		#endregion

		#region centering + drawing methods
		/// <summary>
		/// Centres the image within the target's size, then shifts it by mPadding. A 400 by 300
		/// target and a 64 by 64 image give (168,118,64,64). Only Width and Height of the target
		/// are used, so the result is in this control's own coordinates.
		/// </summary>
		protected virtual Rectangle GetCenteredImage(Rectangle target)
		{
			if(this.Image != null)
			{
				int top = (target.Height/2) - (Image.Height/2);
				int left = (target.Width/2) - (Image.Width/2);
				return new Rectangle(
					left + mPadding,
					top + mPadding,
					Image.Width,
					Image.Height);
			}
			// With no Image the box collapses to zero size, and SetPictureBoxBackground then skips
			// it.
			return new Rectangle(0,0,0,0);
		}
		
		protected void FillBackground(PaintEventArgs e)
		{
			if(mBackImage != null)
			{
                Rectangle target = e.ClipRectangle;
                // Source and destination are the same rectangle, giving a 1:1 pixel copy. This
                // holds because SetupBounds gives the overlay the target's size, matching the
                // bitmap's size.
                e.Graphics.DrawImage(mBackImage,target,target.X,target.Y,target.Width,target.Height,GraphicsUnit.Pixel);
			}
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
            if(!mAnimationPictureBox.Visible && !this.IsDesignerHosted)
            {
                mAnimationPictureBox.Visible = true;
            }
			this.FillBackground(e);
			this.DrawCaption(e);
		}

		protected Rectangle GetCaptionRectangle()
		{
			// Full width, 30 pixels tall, starting 10 pixels below the image.
			Rectangle r = new Rectangle(
				0, 
				mAnimationPictureBox.Bottom + 10, 
				this.Width, 
				30);
			return r;
		}

        protected virtual void DrawCaption(PaintEventArgs e)
        {
            if (mCaption != "")
            {
                e.Graphics.DrawString(mCaption, this.Font, Brushes.LightGray, GetCaptionRectangle(), mCenteredStringFormat);
            }
        }
		#endregion
        #region background drawing methods

		/// <summary>
		/// Fills the snapshot with plain light gray at the target's size, without the dark tint.
		/// </summary>
		protected void CaptureBackgroundDefault()
		{
			// A zero-size target is skipped, because a Bitmap cannot have a zero dimension.
			if(mBackControl == null)	return;
			if(mBackControl.Width < 1 ||
				mBackControl.Height < 1)
				return;

			if(mBackImage != null)
				mBackImage.Dispose();

			mBackImage = new Bitmap(mBackControl.Width,mBackControl.Height);
			Graphics g = Graphics.FromImage(mBackImage);
			g.FillRectangle(Brushes.LightGray,0,0,mBackImage.Width,mBackImage.Height);
			g.Dispose();
		}
		
		protected void CaptureBackgroundByPainting()
		{
			if(mBackControl == null)	return;
			if(mBackControl.Width < 1 ||
				mBackControl.Height < 1)
				return;

			if(mBackImage != null)
				mBackImage.Dispose();

			mBackImage = new Bitmap(mBackControl.Width,mBackControl.Height);
			Graphics g = Graphics.FromImage(mBackImage);

			Rectangle clipRect = new Rectangle(0,0,mBackControl.Width, mBackControl.Height);
			PaintEventArgs e = new PaintEventArgs(g, clipRect);

			try
			{
				// Runs the target's background painting and then its Paint on the bitmap's
				// Graphics, so the target draws itself without being on screen.
				this.InvokePaintBackground(mBackControl,e);
				this.InvokePaint(mBackControl,e);
				// Resets any transform left by the target's painting, so the tint covers the whole
				// bitmap from its origin.
				g.ResetTransform();
				g.FillRectangle(mBackBrush, clipRect);
			}
			finally
			{
				g.Dispose();
			}
		}

		protected void CaptureBackgroundByPrintMessage()
		{
			if(mBackControl == null)	return;
			if(mBackControl.Width < 1 ||
				mBackControl.Height < 1)
				return;

			if(mBackImage != null)
				mBackImage.Dispose();
			mBackImage = new Bitmap(mBackControl.Width,mBackControl.Height);

            Graphics g = Graphics.FromImage(mBackImage);
			// WM_PRINT with both flags asks the window to draw its client and non-client areas
			// into the supplied device context.
			int flags = (int)(PRF_NONCLIENT | PRF_CLIENT);
			IntPtr hdcDest = g.GetHdc();
			IntPtr lParam = new IntPtr(flags);
			SendMessage(mBackControl.Handle, WM_PRINT, hdcDest, lParam);
			// The HDC is released before the Graphics draws again, since GDI+ drawing calls on a
			// Graphics cannot be mixed with an HDC that is still checked out.
			g.ReleaseHdc(hdcDest);
            
			g.FillRectangle(mBackBrush, 0, 0, this.Width, this.Height);

			g.Dispose();
		}

		protected void CaptureBackgroundFromScreen()
		{
			if(mBackControl != null)
			{
				if(mBackImage != null)
					mBackImage.Dispose();
				mBackImage = new Bitmap(mBackControl.Width,mBackControl.Height);

                Graphics g = Graphics.FromImage(mBackImage);
                IntPtr hDest = g.GetHdc();
                // GetDC returns the window's on-screen pixels, so anything covering the target at
                // that moment is copied too. Each GetDC is paired with the ReleaseDC below.
                IntPtr hSource = GetDC( mBackControl.Handle);

				const int SRCCOPY = 0x00CC0020 ;
				BitBlt(hDest,0,0,mBackImage.Width, mBackImage.Height, hSource, 0,0, SRCCOPY );
                ReleaseDC(mBackControl.Handle, hSource);

                g.ReleaseHdc(hDest);

                g.FillRectangle(mBackBrush, 0, 0, this.Width, this.Height);
                g.Dispose();
			}
		}

		/// <summary>
		/// Cuts the part of the snapshot that lies under the PictureBox. The box's bounds are in
		/// overlay coordinates, and those match the snapshot pixel for pixel.
		/// </summary>
		protected void SetPictureBoxBackground()
		{
			// With no Image the picture box is empty and has no slice to cut.
			if(mBackImage != null && mAnimationPictureBox.Width > 0 && mAnimationPictureBox.Height > 0)
			{
				Bitmap b = new Bitmap(mAnimationPictureBox.Width, mAnimationPictureBox.Height);
                Graphics g = Graphics.FromImage(b);
                Rectangle r1 = new Rectangle(0,0,b.Width, b.Height);
				Rectangle r2 = mAnimationPictureBox.Bounds;
                g.DrawImage(mBackImage, r1, r2.X, r2.Y, r2.Width, r2.Height, GraphicsUnit.Pixel);
                g.Dispose();
				// The new image is assigned before the old one is disposed, so the box never holds
				// a disposed image.
				Image old = mAnimationPictureBox.BackgroundImage;
				mAnimationPictureBox.BackgroundImage = b;
				if(old != null)
					old.Dispose();
			}
		}
		#endregion
		/// <summary>
		/// Order matters. Bounds and image position come first because the bitmap's size and the
		/// slice both depend on them. The slice needs the fresh capture.
		/// </summary>
		protected void UpdateContent()
		{
			SetupBounds();
			CaptureBackgroundByPainting();
			SetPictureBoxBackground();
		}


		protected override void OnVisibleChanged(EventArgs e)
		{
			// Only becoming visible refreshes the content; hiding the overlay keeps the old
			// snapshot.
			if(this.Visible)
			{
				UpdateContent();
			}
			base.OnVisibleChanged(e);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				mBackBrush.Dispose();
				if(mBackImage != null)
					mBackImage.Dispose();
				if(mAnimationPictureBox.BackgroundImage != null)
					mAnimationPictureBox.BackgroundImage.Dispose();
				mCenteredStringFormat.Dispose();
			}
			base.Dispose(disposing);
		}

		#region event handlers
		/// <summary>
		/// A new target size needs a new snapshot and new bounds, and a full repaint to show them.
		/// </summary>
		private void BackControl_Resize(object sender, EventArgs e)
		{
			UpdateContent();
			this.Invalidate();
		}

		#endregion
	}
}
