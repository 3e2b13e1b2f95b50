using System;
using System.Windows.Forms;

namespace Codice.I3.Tree
{
    public enum MultiSelectMode
    {
        Single,
        Range,
        Selective
    }

    /// <summary>
    /// The bool return lets a handler give a yes or no answer for the given node.
    /// </summary>
    public delegate bool NodeDelegate(object sender, TreeListNode node);

    public delegate void ContextMenuEventHandler(object sender, MouseEventArgs e);

    public delegate void HeaderMenuEventHandler(object sender, MouseEventArgs e);

    public delegate void ItemsChangedEventHandler(object sender, ItemsChangedEventArgs e);

    public enum ColumnScaleStyle
    {
        Slide,
        Spring
    }

    /// <summary>
    /// In Custom mode the rows are drawn by the node layout fields instead of the standard column
    /// drawing.
    /// </summary>
    public enum TreeRenderMode
    {
        Standard,
        Custom
    }
}
