/*
 * Four answers valued 0 to 3; a zero-initialized value reads as Yes.
 */
namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
  public enum CanNavigateResult
  {

    Yes                 = 0,
    No                  = 1,
    AskUser             = 2,
    AskUserOnlyWhenDirty = 3,

  }

}
