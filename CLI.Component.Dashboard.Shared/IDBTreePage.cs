using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
  /// <summary>
  /// A page of the dashboard tree, shown by a leaf node (IDBTreeNodeLeaf.IDBTreePages): one aspect
  /// with the controller of its view model, the key words it is found by, the leaves it links to and
  /// the anchors that point into it.
  /// </summary>
  public interface IDBTreePage : INamed, IDBTreeLocation
  {

    IDBTreeNodeLeaf               LeafNode                      { get; }
    IDBAspect                     IDBAspect                     { get; }
    IDBAspectViewModelController  IDBAspectViewModelController  { get; }
    string[]                      KeyWords                      { get; }
    PagePersistentData            PersistentData                { get; }

    void                          AddKeyWord(string keyWord);
    void                          AddRelatedLeafNode(IDBTreeNodeLeaf relatedLeaf);
    void                          ClearRelatedLeafNodes();

    /// <summary>
    /// Adds the anchor, or returns the one with that instance name (title and description then
    /// replace its own); the lower the priority, the higher it stands.
    /// </summary>
    IDBTreePageAnchor             AddAnchor(string instanceName, string title, string description, int priority);
    bool                          RemoveAnchor(string instanceName);
    void                          ClearAnchors();

    /// <summary>
    /// Takes the page out of its leaf.
    /// </summary>
    void                          Delete();

  } // end of interface
}
