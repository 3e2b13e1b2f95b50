using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Codice.I3
{
  public class RoundedRectangle
  {
    [Flags]
    public enum RectangleCorners
    {
      None = 0,
      TopLeft = 1,
      TopRight = 2,
      BottomLeft = 4,
      BottomRight = 8,
      All = TopLeft | TopRight | BottomLeft | BottomRight
    }

    /// <summary>
    /// Closed path along the rectangle edges, clockwise from the top left; each corner named in
    /// corners is cut by a quarter circle of the given radius, the others stay square.
    /// </summary>
    public static GraphicsPath Create(Rectangle r, int radius,
      RectangleCorners corners)
    {
      int d = radius * 2;
      GraphicsPath path = new GraphicsPath();

      if ((corners & RectangleCorners.TopLeft) != 0)
        path.AddArc(r.X, r.Y, d, d, 180, 90);
      else
        path.AddLine(r.X, r.Y, r.X, r.Y);

      if ((corners & RectangleCorners.TopRight) != 0)
        path.AddArc(r.Right - d, r.Y, d, d, 270, 90);
      else
        path.AddLine(r.Right, r.Y, r.Right, r.Y);

      if ((corners & RectangleCorners.BottomRight) != 0)
        path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
      else
        path.AddLine(r.Right, r.Bottom, r.Right, r.Bottom);

      if ((corners & RectangleCorners.BottomLeft) != 0)
        path.AddArc(r.X, r.Bottom - d, d, d, 90, 90);
      else
        path.AddLine(r.X, r.Bottom, r.X, r.Bottom);

      path.CloseFigure();
      return path;
    }
  }
}
