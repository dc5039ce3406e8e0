namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
  /// <summary>
  /// A dashboard extension (DBExtensions).
  /// </summary>
  public interface IDBExtension
  {
  } // end of interface
}
