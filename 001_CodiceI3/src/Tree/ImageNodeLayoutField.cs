/*
 * Draws one image inside a tree node's row rectangle at a fixed offset. The image is the fixed
 * Image if one is set; otherwise it comes from the layout image list, indexed by a property of the
 * node's Tag read through the view's binding manager, or else by the fixed ImageIndex.
 */
using System.Drawing;

namespace Codice.I3.Tree
{
    public class ImageNodeLayoutField : TreeNodeLayoutField
    {
        public Point Location;
        public Size Size;
        public Image Image;
        public int ImageIndex;
        public string ImageIndexBindingPropertyName;

        public ImageNodeLayoutField(int x, int y, Image image, int imageIndex,
            string imageIndexProperty, int width, int height)
        {
            Location.X = x;
            Location.Y = y;
            Image = image;
            ImageIndex = imageIndex;
            ImageIndexBindingPropertyName = imageIndexProperty;
            Size.Width = width;
            Size.Height = height;
        }

        public override void Render(Graphics g, TreeListNode node,
            Rectangle rect, TreeListView parent, I3ImageList layoutImageList)
        {
            Image img = null;

            if (Image != null)
                img = Image;
            else if (layoutImageList != null)
            {
                int imgind = -1;
                if (ImageIndexBindingPropertyName != null && ImageIndexBindingPropertyName != "")
                {
                    object data = parent.bindingManager.GetMemberValue(node.Tag, ImageIndexBindingPropertyName);
                    // The bound value must unbox as an int; a null value gives -1, which draws
                    // nothing.
                    imgind = data != null ? (int)data : -1;
                }
                else
                    imgind = ImageIndex;

                // A negative index, such as the -1 from a null bound value, leaves img null, so
                // nothing is drawn.
                if (imgind > -1)
                    img = layoutImageList[imgind];
            }

            if (img == null) return;

            // A zero or negative width or height draws the image at its own size; a Size of 16x16
            // instead scales it to 16 pixels square at the rect origin plus Location.
            if (Size.Height > 0 && Size.Width > 0)
                g.DrawImage(img, rect.X + Location.X, rect.Y + Location.Y, Size.Width, Size.Height);
            else
                g.DrawImage(img, rect.X + Location.X, rect.Y + Location.Y);
        }
    }
}
