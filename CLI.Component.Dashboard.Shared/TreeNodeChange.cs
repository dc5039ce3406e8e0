/*
 * Pairs a tree node with a TreeChangeType, the value IDBTreeNode.Depends receives; both are set
 * only in the constructor and read back through getter-only properties.
 */
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
  public class TreeNodeChange
  {

    private IDBTreeNode               _treeNode;
    private TreeChangeType            _nodeChangeType;
    
    public IDBTreeNode TreeNode
    {
      get { return _treeNode; }
    }

    public TreeChangeType ChangeType
    {
      get { return _nodeChangeType; }
    }

    public TreeNodeChange
    (
      IDBTreeNode    treeNode,
      TreeChangeType nodeChangeType
    )
    {

      // Checked before any assignment; the helper receives the parameter name to report.
      if (treeNode == null)
      {
        LogMessages.ReportNullArgumentAndThrowException("treeNode");
      }

      _treeNode       = treeNode;
      _nodeChangeType = nodeChangeType;

    }

  }

}
