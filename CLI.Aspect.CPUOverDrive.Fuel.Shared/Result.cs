/*
 * Auto-tune outcome states: tsNotAvailable is -1, then tsFail 0 through tsFinish 3.
 */
namespace VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared
{
    using VELVIVEX.CLI.Foundation;

    public enum Result
    {
        tsNotAvailable = -1,
        tsFail,
        tsAbort,
        tsRunning,
        tsFinish
    }
}
