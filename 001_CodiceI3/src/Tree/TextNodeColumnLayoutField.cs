using System.Drawing;

namespace Codice.I3.Tree
{
    /// <summary>
    /// Draws the bound value of one TreeListView column, placed horizontally where that column
    /// lies.
    /// </summary>
    public class TextNodeColumnLayoutField : TextNodeLayoutField
    {
        /// <summary>
        /// The index of the <see cref="TreeListView"/> column
        /// that this field renders.
        /// </summary>
        public int ColumnIndex = -1;

        public TextNodeColumnLayoutField(int columnIndex, int y,
            string caption, Font captionFont, Font textFont) :
            base(0, y, caption, captionFont, null, null, textFont)
        {
            ColumnIndex = columnIndex;
        }

        public override void Render(Graphics g, TreeListNode node,
            Rectangle rect, TreeListView parent, I3ImageList layoutImageList)
        {
            // Adjust the location by taking the widths of any previous columns into account.
            int colOffSet = 0;
            // Sums the widths of the earlier columns. For example, widths 100 and 80 put column 2
            // at offset 180.
            for (int i = 0; i < ColumnIndex; i++)
                colOffSet += parent.Columns[i].Width;

            // For columns beyond the first, subtract the offset from the left
            // because the rectangle has already been adjusted to show this.
            if (ColumnIndex > 0)
                colOffSet -= rect.X;

            // Location, and later TextBindingPropertyName, are overwritten on every render, so
            // values set earlier do not last.
            Location.X = colOffSet;

            TextBindingPropertyName = parent.Columns[ColumnIndex].DataPropertyName;

            base.Render(g, node, rect, parent, layoutImageList);
        }
    }
}
