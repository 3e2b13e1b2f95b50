/*
 * Owner-draws a combo box whose items are I3ComboBoxItem entries. When an item has an image index
 * and an image list is set, it draws that image from I3ImageList, then the text; otherwise it
 * draws the text alone.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace Codice.I3
{
	public class I3ImageComboBox : I3ComboBox
	{
		private I3ImageList mImageList = null;
		public I3ImageList ImageList 
		{
			get 
			{
				return this.mImageList;
			}

			set 
			{
				this.mImageList = value;
			}
		}		
		
		public I3ImageComboBox() : base()
		{
			// OwnerDrawFixed makes the control call OnDrawItem for each item it paints.
			DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
		}

		protected override void OnDrawItem(DrawItemEventArgs ea)
		{
			ea.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			ea.DrawBackground();
			ea.DrawFocusRectangle();

			I3ComboBoxItem item;
			Rectangle r = ea.Bounds;
			SolidBrush foreBrush = new SolidBrush(this.ForeColor);
			SolidBrush itemBrush = new SolidBrush(ea.ForeColor);
			try 
			{
				item = (I3ComboBoxItem)this.Items[ea.Index];
				// Empty lists and index -1 fall back to text only. Any exception, such as an item
				// that is not an I3ComboBoxItem or an image index out of range, goes to the catch
				// block.
				if (item == null || item.ImageIndex == -1 || mImageList == null || mImageList.ImageItems.Count == 0)
				{
					ea.Graphics.DrawString(item.Text, ea.Font, foreBrush, r.Left, r.Top);
				}
				else
				{
					Image img = mImageList.ImageItems[item.ImageIndex].Image;
					ea.Graphics.DrawImage(img, r.Left, r.Top);
					// The text starts 2 pixels past the image, so a 16-pixel-wide image at left 0
					// puts the text at x 18.
					ea.Graphics.DrawString(item.Text, ea.Font, foreBrush, r.Left + img.Width + 2, r.Top);
				}
			}
			catch 
			{
				// Index -1 has no item to read, so the control's own Text is drawn instead.
				if (ea.Index != -1)
				{
					ea.Graphics.DrawString(Items[ea.Index].ToString(), ea.Font, itemBrush, r.Left, r.Top);
				}
				else
				{
					ea.Graphics.DrawString(this.Text, ea.Font, itemBrush, r.Left, r.Top);
				}
			}
			foreBrush.Dispose();
			itemBrush.Dispose();
			base.OnDrawItem(ea);
		}
	}
}
