using System;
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

  /// <summary>
  /// The questions after an apply, asked alike by both windows (the Dashboard and SingleAspectPage).
  /// </summary>
  public static class DBFormQuestions
  {

    /// <summary>
    /// Raises each page's RevertAfterComponentUpdated (reverts) in turn: a page that answers true asked its keep
    /// question and keeps or restores the change itself; once one asked, asked runs (before any restart question).
    /// Then each page whose change takes effect only at the next start asks whether to restart now (reboots); a
    /// restart asked for is logged under the window's name, and no machine is restarted here.
    /// </summary>
    public static void AskAfterApply(RequestRevertDialog reverts, RequestRebootDialog reboots, string window, Action asked)
    {
      bool pageAsked = false;
      foreach (RequestRevertDialog page in null == reverts ? new Delegate[0] : reverts.GetInvocationList())
      {
        pageAsked |= page();
      }
      if (pageAsked)
      {
        asked();
      }
      foreach (RequestRebootDialog page in null == reboots ? new Delegate[0] : reboots.GetInvocationList())
      {
        RebootAction action = page();
        if (RebootAction.No != action)
        {
          LogMessages.LogDebug(window + ": " + page.Target + " asks to restart the computer (" + action + ")");
        }
      }
    }

  } // end of class
}
