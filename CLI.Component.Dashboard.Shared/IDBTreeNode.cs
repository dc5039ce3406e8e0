/*
 * Named tree location carrying title, description and persistent data; ChangeIdentity replaces
 * both texts, and Depends grades a TreeNodeChange as None, Localized or Broad impact.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard.Shared
{

  public interface IDBTreeNode : INamed, IDBTreeLocation
  {

    String              Title            { get; }
    String              Description      { get; }
    NodePersistentData  PersistentData   { get; }

    void                ChangeIdentity(string title, string description);

    TreeImpact          Depends(TreeNodeChange changedNodeData);

  } // end of interface

}
