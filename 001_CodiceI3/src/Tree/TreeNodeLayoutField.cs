/*
 * Abstract base for the pieces of a custom node layout; each subclass draws itself into a node's
 * row rectangle in Render.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Codice.I3.Tree
{
    public abstract class TreeNodeLayoutField
    {
        public abstract void Render(Graphics g, TreeListNode node, Rectangle rect, TreeListView parent, I3ImageList layoutImageList);
    }
}
