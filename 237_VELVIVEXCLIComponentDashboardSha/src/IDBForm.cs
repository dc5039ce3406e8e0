using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;

namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
  /// <summary>
  /// The dashboard's main window, kept by DBUI as the client's form: what it shows now (user type,
  /// caste, adapter, aspect, leaf), how a page moves it elsewhere, and the services it gives the pages
  /// (tool tips, localised texts, skinned pictures, help, the hotkey manager, the reboot and revert
  /// questions after a component update).
  /// </summary>
  public interface IDBForm : IForm
  {

    event RequestRebootDialog RebootAfterComponentUpdated;
    event RequestRevertDialog RevertAfterComponentUpdated;

    UserType   UserType            { get; }
    string     CasteName           { get; }
    string     AdapterName         { get; }
    string     AspectName          { get; }
    string     LeafName            { get; }

    /// <summary>
    /// True while a page holds the window in a modal state; the window then takes no navigation.
    /// </summary>
    bool       ModalState          { get; set; }

    /// <summary>
    /// How an aspect's Windows Forms page is docked in the window.
    /// </summary>
    DockStyle  AspectUIDockStyle   { get; }

    void       SelectCurrentView(UserType user, string newCasteName, string newAdapterName, string newAspectName, string newLeafName);

    void       AddLocalisation(ILocalisationKey key, string entry);
    void       AddToolTip(Control control, string tip);
    void       ReSkinPictureBox(PictureBox pictureBox);

    void       ShowHelp(IDBTreeNodeLeaf leafNode);
    void       LaunchHotkeyManager(string groupName, string subGroupName);

  } // end of interface
}
