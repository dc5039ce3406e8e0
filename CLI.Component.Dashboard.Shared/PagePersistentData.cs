namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
  /// <summary>
  /// What identifies a tree page across runs (IDBTreePage.PersistentData): its leaf, its aspect, the
  /// index of its adapter and its caste.
  /// </summary>
  public sealed class PagePersistentData
  {

    public static readonly PagePersistentData Empty = new PagePersistentData(null, null, null, null);

    private readonly string _leafName;
    private readonly string _aspectName;
    private readonly string _adapterName;
    private readonly string _casteName;

    public string LeafName    { get { return _leafName; } }
    public string AspectName  { get { return _aspectName; } }
    public string AdapterName { get { return _adapterName; } }
    public string CasteName   { get { return _casteName; } }

    public PagePersistentData(string leafName, string aspectName, string adapterName, string casteName)
    {
      _leafName = leafName;
      _aspectName = aspectName;
      _adapterName = adapterName;
      _casteName = casteName;
    }

  }
}
