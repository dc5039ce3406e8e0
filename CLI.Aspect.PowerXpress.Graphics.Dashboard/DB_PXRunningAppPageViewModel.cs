/*
 * Holds the two values the running applications page binds to: the names of the listed
 * applications now running and whether the high performance GPU is active. Each setter replaces
 * the whole value and raises a property change even when the value is equal, so a new list must be
 * assigned rather than the current one changed in place.
 */
using System.Collections.Generic;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Dashboard
{
    /// <summary>
    /// The running applications page: the listed applications that run now on the high performance GPU.
    /// </summary>
    public class DB_PXRunningAppPageViewModel : DBPageViewModel
    {
        private List<string> RunningApplications_ = new List<string>();
        private bool HighPerformanceGPU_IsActive_;

        internal DB_PXRunningAppPageViewModel(string name) : base(name) { }

        public List<string> RunningApplications
        {
            get { return RunningApplications_; }
            set
            {
                RunningApplications_ = value;
                OnPropertyChanged("RunningApplications");
            }
        }

        public bool HighPerformanceGPU_IsActive
        {
            get { return HighPerformanceGPU_IsActive_; }
            set
            {
                HighPerformanceGPU_IsActive_ = value;
                OnPropertyChanged("HighPerformanceGPU_IsActive");
            }
        }

        public sealed override void Destroy()
        {
        }
    }
}
