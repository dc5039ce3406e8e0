using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
  /// <summary>
  /// A caste as the dashboard holds it (DBCaste, DBCastes). Its events pass on the notices of the
  /// runtime caste behind SCaste.
  /// </summary>
  public interface IDBCaste : HCaste
  {

    event NotifyCCAA ValueChanges;
    event NotifyCCAA ValueUpdated;

  } // end of interface
}
