using System.Collections;
using System.Drawing;

namespace Codice.I3
{
  /// <summary>
  /// One item of an I3ItemScrollBar: its image and, optionally, a fixed position in scroll
  /// units; -1 stacks it below the previous item.
  /// </summary>
  public class TabItem
  {
    protected Image mImage;
    protected int mPosition = -1;

    public Image Image
    {
      get { return mImage; }
      set { mImage = value; }
    }

    public int Position
    {
      get { return mPosition; }
      set { mPosition = value; }
    }
  }

  public class TabItemCollection : CollectionBase
  {
    protected ITabItemCollectionContainer mContainer;

    public TabItemCollection(ITabItemCollectionContainer container)
    {
      mContainer = container;
    }

    public TabItem this[int index]
    {
      get { return List[index] as TabItem; }
    }

    public void Add(TabItem item)
    {
      List.Add(item);

      if (mContainer != null)
        mContainer.ItemAdded(item);
    }

    /// <summary>
    /// The container may veto a removal by returning false, in which case the list is left
    /// unchanged.
    /// </summary>
    public void Remove(TabItem item)
    {
      if (mContainer != null)
        if (!mContainer.ItemRemoved(item))
          return;

      List.Remove(item);
    }
  }
}
