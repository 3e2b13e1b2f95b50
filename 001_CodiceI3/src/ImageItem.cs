/*
 * ImageItem is a design-time component that holds an image and a name; the name falls back to its
 * site's name. Disposing it disposes the image and raises Disposed. ImageItemCollection stores the
 * items and tells its owning I3ImageList about each addition and removal. A removal or replacement
 * is cancelled when the owner's ItemRemoved returns false.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;

namespace Codice.I3
{
	[TypeConverter(typeof(ImageItemConverter))]
	[DesignTimeVisible(false)]
	public class ImageItem : IComponent
	{
		// members
		protected Image mImage;
		protected String mName;

		/// <summary>
		/// the image name
		/// </summary>
		[Browsable(false)]
		public String Name
		{
			get
			{
				// A null or empty name is filled from Site once. With no site it becomes empty and
				// is looked up again on the next read.
				if ((mName == null) || (mName == ""))
				{
					if (Site != null)
						mName = Site.Name;
					else
						mName = "";
				}

				return (mName);
			}

			set
			{
				mName = value;

				if (Site != null)
					Site.Name = mName;
			}
		}

		/// <summary>
		/// the image for this item
		/// </summary>
		public Image Image
		{
			get
			{
				return (mImage);
			}

			set
			{
				mImage = value;
			}
		}

		public event EventHandler Disposed;
		[Browsable(false)]
		public ISite Site
		{
			get
			{
				return (mSite);
			}
			set
			{
				mSite = value;				
			}
		}
		protected ISite mSite = null;

		public void Dispose()
		{
			if (mImage != null)
				mImage.Dispose();

			if (Disposed != null)
				Disposed(this, EventArgs.Empty);
		}
	}

	public class ImageItemCollection : CollectionBase
	{
		protected I3ImageList mParent;

		public ImageItemCollection(I3ImageList parent)
		{
			mParent = parent;
		}

		public ImageItem this[int index]
		{
			get { return List[index] as ImageItem; }
			// If the owner refuses to remove the old item, the setter returns without storing
			// value.
			set
			{
				if (mParent != null)
					if (!mParent.ItemRemoved(List[index] as ImageItem))
						return;

				List[index] = value;

				if (mParent != null)
					mParent.ItemAdded(value);
			}
		}

		public void Add(ImageItem item)
		{
			List.Add(item);

			if (mParent != null)
				mParent.ItemAdded(item);
		}

		public void Remove(ImageItem item)
		{
			if (mParent != null)
				if (!mParent.ItemRemoved(item))
					return;

			List.Remove(item);
		}

		public void RemoveAt(int index)
		{
			ImageItem item = List[index] as ImageItem;

			if (mParent != null)
				if (!mParent.ItemRemoved(item))
					return;

			List.RemoveAt(index);
		}

		/// <summary>
		/// The owner's answer is ignored here, so the list is always emptied.
		/// </summary>
		public void Clear()
		{
			if (mParent != null)
				foreach (ImageItem item in (IEnumerable)List)
					mParent.ItemRemoved(item);

			List.Clear();
		}

		public void AddRange(ImageItem[] items)
		{
			foreach (ImageItem item in items)
				Add(item);
		}
	}	
}
