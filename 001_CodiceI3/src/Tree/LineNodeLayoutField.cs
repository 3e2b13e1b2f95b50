/*
 * Draws one straight line in a node's row, with both endpoints given relative to the row
 * rectangle.
 */
using System.Drawing;

namespace Codice.I3.Tree
{
    public class LineNodeLayoutField : TreeNodeLayoutField
    {
        public Point Start;
        public Point End;
        public float LineWidth;
        private Pen pen;

        public LineNodeLayoutField(int sx, int sy, int ex, int ey, float lineWidth)
        {
            Start.X = sx;
            Start.Y = sy;
            End.X = ex;
            End.Y = ey;
            LineWidth = lineWidth;
        }

        public override void Render(Graphics g, TreeListNode node,
            Rectangle rect, TreeListView parent, I3ImageList layoutImageList)
        {
            // The pen is built on the first render with the theme colour of that moment and reused
            // for every later row.
            if (pen == null)
                pen = new Pen(ThemeManager.Get().GetThemeColor(ThemeColor.ControlTextForeground), LineWidth);
            

            Point s = new Point(Start.X + rect.X, Start.Y + rect.Y);
            int nx = End.X + rect.X;
            int rightX = rect.X + rect.Width + End.X;
            // An End.X of zero or less measures the end from the right edge: with rect X 10, width
            // 200 and End.X -5, the line ends at x 205.
            Point e = new Point(
                End.X > 0 ? nx : rightX,
                End.Y + rect.Y);

            g.DrawLine(pen, s, e);
        }
    }
}
