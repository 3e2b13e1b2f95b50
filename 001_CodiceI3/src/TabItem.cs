using System.Windows.Forms;

namespace Codice.I3
{
    public delegate void TabDelegate(TabItem item);

    /// <summary>
    /// Implemented by the owner of a tab item collection so it can react to changes in that
    /// collection.
    /// </summary>
    public interface ITabItemCollectionContainer
    {
        /// <summary>
        /// Notifies that an item was added to the collection
        /// </summary>
        /// <param name="item">The item added.</param>
        void ItemAdded(TabItem item);

        /// <summary>
        /// Notifies that an item was removed from the collection
        /// </summary>
        /// <param name="item">The item to remove.</param>
        bool ItemRemoved(TabItem item);
    }
}
