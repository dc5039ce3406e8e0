using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
  /// <summary>
  /// An aspect as the dashboard holds it (DBAspect, DBAspects). Its events pass on the notices of the
  /// runtime aspect behind SAspect, on the thread of the dashboard's window.
  /// </summary>
  public interface IDBAspect : HAspect
  {

    event NotifyCCAA ValueChanges;
    event NotifyCCAA ValueUpdated;

    void Initialize_Client(System.Windows.Forms.Panel plugInPanel_);
    void Destroy_Client();
    void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot_);
    SinglePageAdapterSwitchOptions SinglePageAdapterSwitchPolicy { get; }

  } // end of interface
}
