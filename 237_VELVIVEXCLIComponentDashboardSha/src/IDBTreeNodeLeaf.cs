namespace VELVIVEX.CLI.Component.Dashboard.Shared
{

  /// <summary>
  /// A leaf holds the pages shown for it and can be marked as a favourite.
  /// </summary>
  public interface IDBTreeNodeLeaf : IDBTreeNodeChild, IDBTreeNode
  {

    IDBTreePage[]    IDBTreePages      { get; }
    bool             Favourite         { get; set; }

  } // end of interface
}
