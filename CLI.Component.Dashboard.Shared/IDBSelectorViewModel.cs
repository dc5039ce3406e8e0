using VELVIVEX.CLI.Component.Client.Shared;

namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
  /// <summary>
  /// A view model of a page's selector (the display or adapter chooser shown beside the page).
  /// </summary>
  public interface IDBSelectorViewModel : IViewModel
  {
  } // end of interface
}
