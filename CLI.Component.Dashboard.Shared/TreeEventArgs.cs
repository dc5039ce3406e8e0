using System;
using System.Collections.Generic;

namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
  /// <summary>
  /// The node changes of one tree transaction, raised by IDBTreeNodeRoot.TreeNodeEvent.
  /// </summary>
  public class TreeNodeEventArgs : EventArgs
  {

    private readonly List<TreeNodeChange> _changedNodesData;

    public IList<TreeNodeChange> ChangedNodesData
    {
      get { return _changedNodesData; }
    }

    public TreeNodeEventArgs(IEnumerable<TreeNodeChange> changedNodesData)
    {
      _changedNodesData = new List<TreeNodeChange>(changedNodesData);
    }

  }

  /// <summary>
  /// The page changes of one tree transaction, raised by IDBTreeNodeRoot.TreePageEvent.
  /// </summary>
  public class TreePageEventArgs : EventArgs
  {

    private readonly List<TreePageChange> _changedPagesData;

    public IList<TreePageChange> ChangedPagesData
    {
      get { return _changedPagesData; }
    }

    public TreePageEventArgs(IEnumerable<TreePageChange> changedPagesData)
    {
      _changedPagesData = new List<TreePageChange>(changedPagesData);
    }

  }
}
