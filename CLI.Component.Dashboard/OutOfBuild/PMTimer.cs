/*
 * Waits on a background thread for up to about ten seconds for pm_Updated to become true, then
 * finishes the dashboard form's shutdown if it never did.
 */
using System.Threading;

namespace VELVIVEX.CLI.Component.Dashboard
{
    internal class PMTimer
    {
        static ThreadStart pm_ThreadStart = new ThreadStart(pm_Timer);
        /// <summary>
        /// Polling every 100 ms, 100 loops allow roughly 10 seconds.
        /// </summary>
        static int pm_NumLoops = 100;

        /// <summary>
        /// Must be set before the thread runs, because the timeout path calls it.
        /// </summary>
        internal static DashboardForm pm_DBForm = null;
        internal static Thread pm_Thread = new Thread(pm_ThreadStart);
        internal static bool pm_Updated = false;

        private static void pm_Timer()
        {
            pm_Thread.Name = "Dashboard Form PMTimer Thread";
            while (!pm_Updated && pm_NumLoops > 0)
            {
                Thread.Sleep(100);
                pm_NumLoops--;
            }
            if (!pm_Updated)
                pm_DBForm.FinishUpShutdown();
        }
    }
}
