using System.Windows.Forms;

namespace Codice.I3
{
  /// <summary>
  /// Label base of the I3 menu and caption buttons.
  /// </summary>
  public class I3Label : Label
  {
  }
}
