/*
 * Shows the LCD overdrive page inside the dashboard host view model from the base class. One
 * static overdrive form is created on first show and shared by every instance, while each instance
 * keeps its own display name and copies it into that form each time it is shown. Cleanup_Client
 * disposes the shared form; Control_Destroy only tears down its content.
 */
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Dashboard
{
    /// <summary>
    /// A specialized DB_DeviceLCD class intended to allow for the extension of all other DB_DeviceLCD classes
    /// This provides the ability to easily incorporate this aspect into as many pages or windows as required.
    /// </summary>
    internal sealed class DB_DeviceLCDLcdOverdriveControl : DB_DeviceLCDControl
    {
        #region Constructors and Finalizer

        public DB_DeviceLCDLcdOverdriveControl(string name_, string displayName_) : base(name_)
        {
            _DisplayName = displayName_;
        }

        #endregion

        #region Instance Methods

        /// <summary>
        /// The new name reaches the form only on the next DoShow, because that is the only place it
        /// is copied.
        /// </summary>
        public void SetDisplayName(string displayName_)
        {
            _DisplayName = displayName_;
        }

        protected sealed override void DoShow(IDBTreePage nodeToShow_)
        {
            if (nodeToShow_ == null) { LogMessages.ReportNullArgumentAndThrowException("nodeToShow_"); }

            // The form is built with the host view model of whichever instance shows first, and
            // later instances reuse it.
            if (null == _mainForm) { _mainForm = new DevicePropertyLcdOverdriveForm(DBPageWinformHostViewModel_); }
            // This runs on every show, so when several instances share the form, the last one
            // shown sets its name.
            _mainForm.DisplayName = _DisplayName;

            // After Destroy_Client has cleared the host view model, the form still exists but
            // nothing is shown or hosted.
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.IDBPageForm = _mainForm;
                DBPageWinformHostViewModel_.Show(nodeToShow_);
            }
        }

        protected sealed override void DoHide(IDBTreePage nodeToHide_)
        {
            if (nodeToHide_ == null) { LogMessages.ReportNullArgumentAndThrowException("nodeToHide_"); }

            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(nodeToHide_);
            }
        }

        internal static void Cleanup_Client()
        {
            if (_mainForm != null)
            {
                _mainForm.Dispose();
                _mainForm = null;
            }
        }

        /// <summary>
        /// Destroy_Client in the base class calls this before it destroys the host view model. The
        /// static reference is kept, so Cleanup_Client can still dispose the form afterwards.
        /// </summary>
        protected internal sealed override void Control_Destroy()
        {
            if (_mainForm != null)
            {
                _mainForm.Control_Destroy();
            }
        }

        #endregion

        #region Static Fields

        /// <summary>
        /// Static, so a single form is shared by all instances. _DisplayName below is per instance.
        /// </summary>
        private static DevicePropertyLcdOverdriveForm _mainForm;
        private string _DisplayName;

        #endregion
    }
}
