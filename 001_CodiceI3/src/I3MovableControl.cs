/*
 * A control the user drags with the left mouse button, moving either itself or, when AffectParent
 * is set, its parent. A press inside the active area records the cursor's screen position and the
 * starting location, then turns dragging on. Each mouse move sets the location to that start plus
 * the cursor's movement, and any mouse release turns dragging off. While a parent Form is being
 * dragged, its opacity drops to one half. CanMove blocks movement without clearing the drag state.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Codice.I3
{
	public class I3MovableControl : System.Windows.Forms.ScrollableControl
	{
		#region properties
        [DefaultValue(true)]
        public virtual bool CanMove
		{
			set{	mIsMovable = value;	}
            get { return mIsMovable; }
		}

		public bool AffectParent
		{
			set{	mAffectParent = value;	}
            get { return mAffectParent; }
		}
		#endregion

        #region constructor
        public I3MovableControl()
        {}
        #endregion

		protected bool mIsDragging = false;
		/// <summary>
		/// This stays an empty rectangle until SetActiveMovingArea is called. An empty rectangle
		/// contains no point, so no drag can start before then.
		/// </summary>
		private Rectangle mActiveArea;

		protected int mGridSize = 8;

        protected Point mDragOrigin;
        protected Point mOrigin;
		protected bool mAffectParent = false;
		protected bool mIsMovable = true;

		protected void ActivateDragging()
		{
			mIsDragging = true;

			//set opacity
			if(mAffectParent &&
				(this.Parent is Form) )
			{
				(this.Parent as Form).Opacity = 0.5;
			}
		}

		protected void DeactivateDragging()
		{
			mIsDragging = false;

			//set opacity
			if(mAffectParent &&
				(this.Parent is Form) )
			{
				(this.Parent as Form).Opacity = 1.0;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				// Screen coordinates are used because e.X and e.Y are relative to the control,
				// which moves under the cursor while it is being dragged.
				mDragOrigin = Cursor.Position;
				// With AffectParent set, a Parent is required here.
				mOrigin = (mAffectParent) ? this.Parent.Location : this.Location;

				if(mActiveArea.Contains(e.X,e.Y))
					ActivateDragging();
			}

			base.OnMouseDown(e);
            this.Focus();
		}

        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.DeactivateDragging();
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Integer division truncates toward zero: with a grid of 8, 21 becomes 16 and -5 becomes
        /// 0.
        /// </summary>
        protected int FitCoordinateToGrid(int val)
        {
            return (val / mGridSize) * mGridSize;
        }

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if(mIsMovable && mIsDragging)
			{
				int deltax = Cursor.Position.X - mDragOrigin.X;
				int deltay = Cursor.Position.Y - mDragOrigin.Y;

				if(mAffectParent)
				{
					Point newOrigin = new Point(mOrigin.X + deltax, mOrigin.Y + deltay);
					this.Parent.Location = newOrigin;
				}
				else
				{
                    Point newOrigin = new Point(mOrigin.X + deltax, mOrigin.Y + deltay);
					this.Location = newOrigin;
				}
			}

			base.OnMouseMove(e);
		}


		protected virtual void SetActiveMovingArea(Rectangle r)
		{
			mActiveArea = r;
		}
	}
}
