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
    }
}
