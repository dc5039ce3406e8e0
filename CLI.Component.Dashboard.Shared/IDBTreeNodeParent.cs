namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
  /// <summary>
  /// A tree node that holds sub nodes (the root and the sections): its sections, its leaves, and the
  /// pages that aspects add to it.
  /// </summary>
  public interface IDBTreeNodeParent : IDBTreeNode
  {

    IDBTreeNodeSub[]   SubNodes        { get; }
    IDBTreeNodeLeaf[]  LeafNodes       { get; }
    IDBTreeNode[]      ChildNodes      { get; }
    IDBTreeNodeLeaf[]  AllFavourites   { get; }

    /// <summary>
    /// The section of that instance name (DBTreeNodes), made when it is not there yet.
    /// </summary>
    IDBTreeNodeSub     Add(string instanceName);

    /// <summary>
    /// Adds the aspect's page to the leaf of that instance name, made when it is not there yet.
    /// </summary>
    IDBTreePage        Add(string instanceName, IDBAspect iDBAspect, IDBAspectViewModelController IDBAspectViewModelController, string helpRelativeURL);

    /// <summary>
    /// As Add, with a new leaf placed after the leaf afterLeafInstanceName.
    /// </summary>
    IDBTreePage        Add(string instanceName, IDBAspect iDBAspect, IDBAspectViewModelController IDBAspectViewModelController, string helpRelativeURL, string afterLeafInstanceName);

    /// <summary>
    /// goDeep also searches the sections below; null when there is none.
    /// </summary>
    IDBTreeNodeSub     FindSub(string instanceName, bool goDeep);
    IDBTreeNodeLeaf    FindLeaf(string instanceName, bool goDeep);

  } // end of interface
}
