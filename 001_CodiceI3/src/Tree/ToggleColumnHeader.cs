using System.Collections;
using System.Drawing;

namespace Codice.I3.Tree
{
    /// <summary>
    /// A column of a TreeListView. Its value on each row is the member DataPropertyName of the
    /// node's Tag. With ColumnScaleStyle.Spring the view sets Width to fill the space the other
    /// columns leave.
    /// </summary>
    public class ToggleColumnHeader
    {
        public string DataPropertyName { get; set; }
        public bool Hovered { get; set; }
        public Image Image { get; set; }
        public int Index { get; set; }
        public bool Pressed { get; set; }
        public ColumnScaleStyle ScaleStyle { get; set; }
        public bool Selected { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
        public int Width { get; set; } = 60;
    }

    public class ToggleColumnHeaderCollection : CollectionBase
    {
        public ToggleColumnHeader this[int index]
        {
            get { return List[index] as ToggleColumnHeader; }
        }

        public void Add(ToggleColumnHeader column)
        {
            column.Index = List.Count;
            List.Add(column);
        }

        public void AddRange(ToggleColumnHeader[] columns)
        {
            foreach (ToggleColumnHeader column in columns)
                Add(column);
        }
    }
}
