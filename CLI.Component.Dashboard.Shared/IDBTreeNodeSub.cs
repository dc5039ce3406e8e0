namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
  /// <summary>
  /// A section of the tree: it holds sections and leaves, and sits under the root or a section.
  /// </summary>
  public interface IDBTreeNodeSub : IDBTreeNodeParent, IDBTreeNodeChild
  {
  } // end of interface
}
