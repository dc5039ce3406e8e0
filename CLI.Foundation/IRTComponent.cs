namespace VELVIVEX.CLI.Foundation
{
  /// <summary>
  /// Each RT-Component will expose this interface
  /// to the recipe engine. These methods will allow
  /// the recipe engine to control the process flow of
  /// RT-component instantiation and execution.
  /// </summary>
  public interface IRTComponent : IComponent
  {
    /// <summary>
    /// Recipe engine signals a configuration change.
    /// </summary>
    void ChangeNotice();
    void UpdateNotice();
    /// <summary>
    /// Recipe engine tells the component to shut down.
    /// </summary>
    void OnExit();
  }
}
