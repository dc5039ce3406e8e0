namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
  /// <summary>
  /// A tree node that holds sub nodes (the root and the groups).
  /// </summary>
  public interface IDBTreeNodeParent : IDBTreeNode
  {
  } // end of interface
}
