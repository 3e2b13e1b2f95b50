using System.Windows.Forms;
using Codice.I3.CircularProgress;

namespace Codice.I3
{
  /// <summary>
  /// Paints its drawing layers one over the other, first to last.
  /// </summary>
  public class I3LayeredControl : Control
  {
    public I3LayeredControl()
    {
      SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint |
        ControlStyles.UserPaint, true);
    }

    /// <summary>
    /// Null entries are skipped.
    /// </summary>
    protected BaseDrawingLayer[] Layers
    {
      get { return mLayers; }
      set
      {
        mLayers = value;
        Invalidate();
      }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      foreach (BaseDrawingLayer layer in mLayers)
      {
        if (layer != null)
          layer.Paint(e);
      }

      base.OnPaint(e);
    }

    private BaseDrawingLayer[] mLayers = new BaseDrawingLayer[0];
  }
}
