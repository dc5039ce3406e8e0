/*
 * Feeds the running applications page from the adapter's dynamic-scheme state and never writes
 * anything back. The controller is registered for aspect changes (DBAspect_Changes).
 * DoAspectValueChanges rebuilds the name list from the running application list, copies the high
 * performance GPU flag into the view model, and the view model's setters notify the view.
 */
using System.Collections.Generic;
using VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Dashboard
{
    /// <summary>
    /// Links the running applications page with SPowerXpress_Dynamic while the page shows; it changes nothing.
    /// </summary>
    internal sealed class DB_PXRunningAppPageViewModelController : DBPageViewModelController
    {
        internal readonly DB_PXRunningAppPageViewModel DB_PXRunningAppPageViewModel_;

        internal DB_PXRunningAppPageViewModelController(string name)
            : base(new DB_PXRunningAppPageViewModel("DB_PXRunningAppPageViewModel"), name, null, DBPageViewModelController_Notification_Type.DBAspect_Changes)
        {
            // The typed reference is the one every update below writes to.
            DB_PXRunningAppPageViewModel_ = ViewModel as DB_PXRunningAppPageViewModel;
        }

        protected sealed override void DoDestroy()
        {
            DB_PXRunningAppPageViewModel_.Destroy();
            base.DoDestroy();
        }

        /// <summary>
        /// Nothing on the page can be changed, so it is always at its default and offers no reset.
        /// </summary>
        protected sealed override bool AtDefault()
        {
            return true;
        }

        protected sealed override bool ShowDefault()
        {
            return false;
        }

        protected sealed override void DoAspectValueChanges(SCCAA newSCCAA)
        {
            SPowerXpress_Dynamic sDynamic = SAspect as SPowerXpress_Dynamic;
            // A new list is built on every change, so the setter hands the view a different
            // instance. When the aspect holds no dynamic-scheme state, the list stays empty and
            // the GPU flag is false.
            List<string> names = new List<string>();
            if (sDynamic != null)
            {
                foreach (PXApplication application in sDynamic.RunningPXApplicationListFeature.PXRunningAppList.Current.PXApplicationsList)
                {
                    names.Add(application.ApplicationName);
                }
            }
            DB_PXRunningAppPageViewModel_.RunningApplications = names;
            DB_PXRunningAppPageViewModel_.HighPerformanceGPU_IsActive = sDynamic != null && sDynamic.RunningPXApplicationListFeature.IsHighPerformanceGPUActive.Current;
        }
    }
}
