using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
    /// <summary>
    /// Unlike the other page controls, this one holds no form and shows nothing; it only keeps a
    /// display name and passes hide requests to the host.
    /// </summary>
    internal sealed class DB_DeviceDFPLcdOverdriveControl : DB_DeviceDFPControl
    {
        private string _DisplayName;

        /// <summary>
        /// The display name is stored only; nothing in this class reads it.
        /// </summary>
        public DB_DeviceDFPLcdOverdriveControl(string name_, string displayName_)
            : base(name_)
        {
            _DisplayName = displayName_;
        }

        public void SetDisplayName(string displayName_)
        {
            _DisplayName = displayName_;
        }

        /// <summary>
        /// Called when Dashboard Tree is building the selected node form view model
        /// The specific implementation is expected to initialize the view model
        /// that corresponds to the form specific to the aspect's view model
        /// with the required properties that the page requires.
        /// </summary>
        /// <param name="pageToShow_">The Tree Node that is being toggled</param>
        protected sealed override void DoShow(IDBTreePage pageToShow_)
        {
            // The null check still throws on a null page even though nothing is shown afterwards.
            if (pageToShow_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow_");
            }
			// LCD OverDrive has no implementation
        }

        /// <summary>
        /// Called when the Dashboard is about to change the currently displayed tree node to a different node.
        /// The specific implementation can use XURef.Validate calls to check whether or not to proceed with
        /// the transition. The specific implementation can also make use of this call to cleanup / gather before 
        /// transition. If it is known that the validation will succeed it might also be possible to start the
        /// transition code process kicking from this moment univoked.
        /// </summary>
        /// <param name="pageToHide_">The node that the tree will be changing from</param>
        protected sealed override void DoHide(IDBTreePage pageToHide_)
        {
            if (pageToHide_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide_");
            }

            // Hide is still passed to the host so that leaving this node behaves like leaving the
            // other DFP pages.
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(pageToHide_);
            }
        }

        /// <summary>
        /// Called when last process is unregistered from the ACE, right before the Dashboard is about to close
        /// The specific implementation is free to do everything necessary to clean up after itself for the specific
        /// control. This is the right moment to dispose off controls, control strings, view models (after you have
        /// destroyed them in Destroy_Client, set to null, objects in other namespaces. Although this implementation
        /// seems to mock the behaviours of destructors please be aware that this call will be invoked multiple times -
        /// so always use null checkes before disposing off objects. You could also invoke this method on Destroy_App -
        /// Dashboard will be able to be shut down after this call.
        /// </summary>
        internal static void Cleanup_Client()
        {
        }

        /// <summary>
        /// Called when the Dashboard is being destroyed - you can use it as a destructor. If you have some code that's necessary to tidy up for
        /// the specific control you can do it at this point. It is probably a good idea to remove even null objects (so that the garbage collector
        /// prevents a memory leak). The code is always invoked from Destroy_Client so that the calling convention is ensured to be present everywhere.
        /// You could also do the tidy up in Cleanup_Client which resemble most on behaviours from the destructor.
        /// </summary>
        protected internal sealed override void Control_Destroy()
        {
        }
    }
}
