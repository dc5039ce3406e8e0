namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
  /// <summary>
  /// What changed in the dashboard tree; carried by TreeNodeChange and TreePageChange.
  /// </summary>
  public enum TreeChangeType
  {

    New,
    Added,
    Deleted,
    NodeCreate,
    NodeRemove,
    AddSubNode,
    RemoveSubNode,
    ChangeIdentity,
    ChangeShowability,
    ChangeVisibility,
    VisibilityChanged,
    ChangeRoot,
    GroupReorder,
    GroupEntryJoin,
    GroupEntryWithdrawal,
    AnchorsChanged,
    RelatedNodesChanged,
    SharedDataChanged,
    RefreshData,
    SetVisited,
    AddToBreadCrumb,
    PrepareForSwitch

  } // end of enum
}
