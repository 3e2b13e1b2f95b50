namespace Codice.I3.Tree
{
    /// <summary>
    /// The fields drawn for one row in TreeRenderMode.Custom, and the row's height.
    /// </summary>
    public class CustomNodeLayout
    {
        public TreeNodeLayoutField[] Fields;
        public int Height;
    }
}
