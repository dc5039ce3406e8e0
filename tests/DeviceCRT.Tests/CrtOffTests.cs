using System.IO;
using SimulatedDevice;
using VELVIVEX.UserJobs.Tests;
using Xunit;

namespace VELVIVEX.DeviceCRT.Tests
{
    /// <summary>
    /// The monitor aspect (RT_DeviceCRT2) at the Runtime's start while the CRT shows no desktop.
    /// </summary>
    public sealed class CrtOffTests
    {
        private static string Log
        {
            get { string f = Path.Combine(Host.DataHome, "PRIRETIA", "ACE", "ACE.log"); return File.Exists(f) ? File.ReadAllText(f) : ""; }
        }

        [Fact]
        public void The_Runtime_starts_without_monitor_errors_while_the_TV_shows_the_desktop_in_place_of_the_CRT()
        {
            // as with SIMULATED_TV=on: the logon profile, applied at the start, puts the CRT's values too
            Display crt = Device.Displays.Find(d => d.Kind == DisplayKind.Crt);
            Display tv = Device.Displays.Find(d => d.Kind == DisplayKind.Tv);
            int tvTarget = tv.Target;
            tv.Mapped = true;
            tv.Target = crt.Target;
            crt.Mapped = false;
            int logged = Log.Length;
            try
            {
                using (new InProcessRuntime("RT_DeviceCRT2", "CLI.Aspect.DeviceCRT2.Graphics.Runtime"))
                {
                    string start = Log.Substring(logged);
                    Assert.DoesNotContain("RT_DeviceCRT2", start);
                    Assert.DoesNotContain("SetDeviceHDTVForceModeInfo", start);
                }
            }
            finally
            {
                crt.Mapped = true;
                tv.Mapped = false;
                tv.Target = tvTarget;
            }
        }
    }
}
