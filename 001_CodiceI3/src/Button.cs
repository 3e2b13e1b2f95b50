/*
 * Declares the button style and push-button state enumerations; no behaviour is defined here.
 */
using System.Drawing.Design;
using System.Windows.Forms;

namespace Codice.I3
{
    public enum I3ButtonStyle
    {
        Regular,
        Plain,
        ContextMenu
    }

    public enum I3PushButtonState
    {
        Pressed,
        Normal
    }
}
