/*
 * Public enum naming five auto-tune states, including a failure on power unplug.
 */
using System;
using VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Dashboard;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Dashboard
{
    public enum AutoTuneStates
    {
        Request,
        Progress,
        Resume,
        Completed,
        FailedOnPowerUnplug
    }
}
