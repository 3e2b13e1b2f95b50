/*
 * Declares enumerations for tab strip scroll positioning, orientation, selection mode and
 * separator style.
 */
namespace Codice.I3
{
    public enum ScrollPositionMode
    {
        Traditional,
        GoToClick
    }

    public enum TabStripOrientation
    {
        Horizontal,
        Vertical
    }

    public enum TabStripSelectionMode
    {
        SingleExclusive,
        Toolbar
    }

    public enum TabStripSeparator
    {
        Single,
        Double
    }
}
