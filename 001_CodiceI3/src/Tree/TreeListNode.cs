using System;
using System.Collections;

namespace Codice.I3.Tree
{
    public class TreeListNode
    {
        /// <summary>
        /// The object the node shows; the layout fields and columns read its members by name.
        /// </summary>
        public object Tag;
    }

    public class ItemsChangedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The nodes of a TreeListView; every add, remove or clear raises ItemsChanged.
    /// </summary>
    public class TreeListNodeCollection : CollectionBase
    {
        public event ItemsChangedEventHandler ItemsChanged;

        public TreeListNode this[int index]
        {
            get { return List[index] as TreeListNode; }
        }

        public void Add(TreeListNode node)
        {
            List.Add(node);
        }

        public bool Contains(TreeListNode node)
        {
            return List.Contains(node);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            OnItemsChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            OnItemsChanged();
        }

        protected override void OnClearComplete()
        {
            OnItemsChanged();
        }

        private void OnItemsChanged()
        {
            if (ItemsChanged != null)
                ItemsChanged(this, new ItemsChangedEventArgs());
        }
    }

    /// <summary>
    /// The selected nodes, in the order they were selected.
    /// </summary>
    public class SelectedTreeListNodeCollection : CollectionBase
    {
        public TreeListNode this[int index]
        {
            get { return List[index] as TreeListNode; }
        }

        public void Add(TreeListNode node)
        {
            List.Add(node);
        }

        public void Remove(TreeListNode node)
        {
            List.Remove(node);
        }

        public bool Contains(TreeListNode node)
        {
            return List.Contains(node);
        }
    }
}
