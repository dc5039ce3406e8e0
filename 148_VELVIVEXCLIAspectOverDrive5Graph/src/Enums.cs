#pragma warning disable 1591

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared
{
    /// <summary>
    /// Tells whether a fan speed is given in RPM or in percent.
    /// </summary>
    public enum Protocol
    {
        RPM = 0,
        Percent = 1
    };

    public enum Algorithm
    {
        Automatic = 0,
        Manual = 1
    };
    /// <summary>
    /// UnKnown is 0, so a Result that is never set reads as UnKnown.
    /// </summary>
    public enum Result
    {
        UnKnown = 0,
        Passed = 1,
        Failed = 2,
        FailedOnPowerUnplug = 3
    };
}
