namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
  /// <summary>
  /// What identifies a tree node across runs (IDBTreeNode.PersistentData): its node name.
  /// </summary>
  public sealed class NodePersistentData
  {

    public static readonly NodePersistentData Empty = new NodePersistentData(null);

    private readonly string _nodeName;

    public string NodeName
    {
      get { return _nodeName; }
    }

    public NodePersistentData(string nodeName)
    {
      _nodeName = nodeName;
    }

  }
}
