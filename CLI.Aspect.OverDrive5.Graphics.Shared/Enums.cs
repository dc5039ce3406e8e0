#pragma warning disable 1591

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared
{
    /// <summary>
    /// Tells whether a fan speed is given in RPM or in percent.
    /// </summary>
    public enum Protocol
    {
        RPM = 0,
        Percent = 1,
        // The runtime's names: a fan read in percent is set in percent (Manual), else in RPM.
        PERCENT = Percent, PROTOCOL_PERCENTAGE = Percent, Manual = Percent, Automatic = RPM
    };

    public enum Algorithm
    {
        Automatic = 0,
        Manual = 1,
        // The runtime's names: the driver's own control (Default, and Custom, its fan table) and a speed
        // that is set (Auto, read when the driver reports a speed of the user's).
        Default = Automatic, Custom = Automatic, Auto = Manual,
        // The page's names: the fan at the speed the user sets, or the card's own behaviour.
        CustomBehavior = Manual, DefaultBehavior = Automatic
    };
    /// <summary>
    /// UnKnown is 0, so a Result that is never set reads as UnKnown.
    /// </summary>
    public enum Result
    {
        UnKnown = 0,
        Passed = 1,
        Failed = 2,
        FailedOnPowerUnplug = 3,
        // The runtime's names for a test's result.
        noerror = Passed, fail_result_out_of_graphics_memory = Failed, Inconclusive = UnKnown,
        // The pages' names (a test that stopped when the power was unplugged is shown as failed).
        Unknown = UnKnown, None = UnKnown, Undefined = UnKnown, Successed = Passed, Running = FailedOnPowerUnplug, FailedOnUnplug = FailedOnPowerUnplug
    };
}
