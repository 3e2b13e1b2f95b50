using System.Windows.Forms;

namespace Codice.I3
{
  /// <summary>
  /// Base of the self-painted I3 controls; the whole control is repainted on resize because
  /// their drawings depend on the size.
  /// </summary>
  public class I3Control : Control
  {
    public I3Control()
    {
      SetStyle(ControlStyles.ResizeRedraw | ControlStyles.DoubleBuffer |
        ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
    }

    /// <summary>
    /// Searches the controls and all their descendants, depth first, and returns the one that
    /// has the focus, or null when none of them has it.
    /// </summary>
    public static Control GetFocusedControl(Control.ControlCollection controls)
    {
      foreach (Control control in controls)
      {
        if (control.Focused)
          return control;

        Control focused = GetFocusedControl(control.Controls);
        if (focused != null)
          return focused;
      }

      return null;
    }
  }
}
