/*
 * Three answers valued 0 to 2; Yes is zero, the default value.
 */
namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
  public enum AllowRenavigateResult
  {

    Yes               = 0,
    No                = 1,
    TryAnotherAdapter = 2

  }

}
