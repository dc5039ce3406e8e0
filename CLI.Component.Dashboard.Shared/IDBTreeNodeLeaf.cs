namespace VELVIVEX.CLI.Component.Dashboard.Shared
{

  /// <summary>
  /// A leaf holds the pages shown for it and can be marked as a favourite.
  /// </summary>
  public interface IDBTreeNodeLeaf : IDBTreeNodeChild, IDBTreeNode
  {

    IDBTreePage[]    IDBTreePages      { get; }
    bool             Favourite         { get; set; }
    /// <summary>The Windows Forms control that shows the leaf; null for a leaf of view-model pages.</summary>
    IDBControl       IDBControl        { get; }

  } // end of interface
}
