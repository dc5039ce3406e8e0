using System;
using System.Windows.Forms;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard.Shared
{

  /// <summary>
  /// The root is both a parent and a node, and raises node and page change events for the whole
  /// tree.
  /// </summary>
  public interface IDBTreeNodeRoot : IDBTreeNodeParent, IDBTreeNode
  {

    UserType UserType   { get; }

    event EventHandler<TreeNodeEventArgs> TreeNodeEvent;

    event EventHandler<TreePageEventArgs> TreePageEvent;

    /// <summary>
    /// Runs the updater with the given arguments on behalf of the named client.
    /// </summary>
    void UpdateTransaction(INamed client, TransactionUpdater updater, object[] updaterArgs);

    void RemoveAdapter(HAdapter hAdapter);

    /// <summary>
    /// The aspect whose tree this root is, where each aspect builds its own (the single aspect page).
    /// </summary>
    IDBAspect IDBAspect { get; }

    /// <summary>
    /// Adds a leaf whose page the controller shows (BuildTreeForAdvancedView).
    /// </summary>
    IDBTreeNodeLeaf Add(string name, bool hideableInCustom, HideFromUI hideFromUI, string treeText, System.Drawing.Icon treeIcon,
      string selection, bool showDefaultsButton, IDBControl iDBControl, string bannerText, System.Drawing.Image bannerBitmap,
      System.Drawing.Image bannerIcon, string helpRelativeURL, bool hideAdapterList);
    
  } // end of interface

}
