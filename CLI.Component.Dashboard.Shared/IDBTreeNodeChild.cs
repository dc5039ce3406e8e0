/*
 * Tree node that also exposes the parent node holding it.
 */
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard.Shared
{

  public interface IDBTreeNodeChild : IDBTreeNode
  {

    IDBTreeNodeParent Parent { get; }

  } // end of interface

}
