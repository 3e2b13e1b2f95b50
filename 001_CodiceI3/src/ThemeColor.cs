/*
 * Enumerates the theme colour slots passed to the theme manager for colours and brushes; the tree
 * layout fields here draw with ControlTextForeground.
 */
using System.Drawing.Design;
using System.Windows.Forms;

namespace Codice.I3
{
    public enum ThemeColor
    {
        TextForeground,
        InvertedTextForeground,
        TextForegroundDisabled,
        TextInputForeground,
        TextInputBackground,
        Back0,
        Back1,
        Back2,
        Back3,
        BackSoft,
        MainBack1,
        MainBack2,
        ControlBorder,
        CaptionActiveText,
        CaptionInactiveText,
        CaptionActiveBackground,
        CaptionInactiveBackground,
        MenuForeColor,
        MenuClickedColor,
        MarkerBorder,
        ButtonBorder,
        ButtonDisabledBorder,
        ButtonBackground,
        ButtonActiveBackground,
        ButtonClickedBackground,
        ButtonPushedBackground,
        BlackBoardBackground,
        TabSelected,
        TabHovered,
        TabPressed,
        ControlTextForeground,
        TreeBackground,
        TreeSelected,
        TreeSelectedUnfocused,
        TreeFocused,
        TreeSelectedColumn,
        TreeHeaderBackground,
        TreeSingleBorder,
        FormBody,
        Transparent,
        /// <summary>
        /// TOTAL is a count rather than a colour: as the last member its value is forty, the number
        /// of slots before it.
        /// </summary>
        TOTAL
    }
}
