using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// Aspect Public API declaration.
    /// </summary>
    public interface IMMVideo : IGraphicsAspect
    {
        /// <summary>
        /// Tells the driver to launch the multimedia application.  Should not be used if your test is for the InternetVideo, as you will be running the IE browser test application instead.
        /// </summary>
        void RequestLoadMMDrvApp(bool loadVideoDriver_);

        /// <summary>
        /// Forces the system to kill the existing multimedia app and then reloads the MMApp that is specified.  Note that this should be used as a last resort, and typically in recovery mode only after trying the RequestLoadMMDrvApp, which lets the current app close gracefully.
        /// </summary>
        void ForceLoadMMDrvApp(bool forceLaunch);

        /// <summary>
        /// Before starting test run allows to disable any publishing of the 'after reset' references event because it is not neccessary and will negatively impact test run execution time because it requires graphic driver settings modification which internally will lead to display driver restart.
        /// </summary>
        void RegisterBlockGDQueryVideoValuesEvent(IMBRO imbro);

        /// <summary>
        /// Allow to enable that functionality later for specific ATC in the middle of a test run if necessary.
        /// </summary>
        void UnregisterBlockGDQueryVideoValuesEvent(IMBRO imbro);
    }
}
