/*
 * Declares enumerations that name themed window components, a border-width metric and glyphs.
 */
namespace Codice.I3
{
    public enum I3Component
    {
        AttachButton, 
        MaximizeButton,
        WindowCaption,
        WindowStatusBar,
        ResizeButton,
        CloseButton
    }

    public enum I3Metric
    {
        ControlBorderWidth,
    }

    public enum I3Glyph
    {
        ButtonAttach,
        ButtonUnattach,
        ButtonMaximize,
        ButtonRestore,
        TreeListViewPlus,
        TreeListViewMinus,
        ButtonClose,
        /// <summary>
        /// TOTAL is a count rather than a glyph: as the last member it equals seven, the number of
        /// glyphs before it.
        /// </summary>
        TOTAL
    }
}
