namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Dashboard
{
    /// <summary>
    /// States of an automatic tuning run, including failure on power unplug.
    /// </summary>
    public enum AutoTuneStates
    {
        Request,
        Progress,
        Resume,
        Completed,
        FailedOnPowerUnplug,
        // The dialogs' names: a run not started yet, or one to resume after an error.
        Initial = Request, NotStarted = Request, IdleWithoutFailures = Request, IdleWithAutoTuneErrors = Resume,
    }
}
