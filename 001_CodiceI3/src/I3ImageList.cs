/*
 * Holds a designer-editable collection of named images that can be looked up by position or by
 * name. The collection is created with this list as its owner.
 */
namespace Codice.I3
{
	using System.Drawing;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Windows.Forms;
	using System.Drawing.Design;

	public class I3ImageList : Component 
	{
		protected ImageItemCollection mImages;

		[Category("Behavior")]
		[EditorAttribute(typeof(System.ComponentModel.Design.CollectionEditor), 
			typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ImageItemCollection ImageItems
		{
			get
			{
				return mImages;
			}
			set
			{
				mImages = value;
			}
		}

		public Image this[int index] 
		{ 
			get
			{
				return mImages[index].Image;	
			} 
		}

		/// <summary>
		/// Searches linearly; with duplicate names the first match wins, and an unknown name
		/// returns null.
		/// </summary>
		public Image this[string key] 
		{ 
			get 
			{
				foreach (ImageItem item in mImages)
				{
					if (item.Name != null && item.Name == key)
						return item.Image;
				}
				return null;
			}
		}

		public I3ImageList() : base()
		{
			mImages = new ImageItemCollection(this);
		}

		/// <summary>
		/// Both hooks return true for every item.
		/// </summary>
		internal bool ItemRemoved(ImageItem item) 
		{
			return true;
		}

		internal bool ItemAdded(ImageItem item) 
		{
			return true;
		}
	}
}
