using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
  /// <summary>
  /// An adapter as the dashboard holds it (DBAdapter, DBAdapters). Its events pass on the notices of
  /// the runtime adapter behind SAdapter.
  /// </summary>
  public interface IDBAdapter : HAdapter
  {

    event NotifyCCAA ValueChanges;
    event NotifyCCAA ValueUpdated;

    void Initialize_Client();

  } // end of interface
}
