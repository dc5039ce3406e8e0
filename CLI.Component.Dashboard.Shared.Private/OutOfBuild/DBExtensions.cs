/*
 * Abstract base that passes its name to Foundation.NamedO and implements IDBExtension.
 */
namespace VELVIVEX.CLI.Component.Dashboard.Shared.Private {
  public abstract class DBExtensions : Foundation.NamedO, IDBExtension {
    // konstruktor
    public DBExtensions(string name) : base(name) { }
  }
}
