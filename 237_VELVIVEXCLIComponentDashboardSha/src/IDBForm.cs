using VELVIVEX.CLI.Component.Client.Shared;

namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
  /// <summary>
  /// The dashboard's main window, kept by DBUI as the client's form.
  /// </summary>
  public interface IDBForm : IForm
  {
  } // end of interface
}
