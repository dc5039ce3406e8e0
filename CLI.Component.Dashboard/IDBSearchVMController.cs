/*
 * Declares a contract that exposes a search string which can be read and set.
 */
namespace VELVIVEX.CLI.Component.Dashboard
{
  public interface IDBSearchVMController
  {
    string SearchString { get; set; }
  }
}
