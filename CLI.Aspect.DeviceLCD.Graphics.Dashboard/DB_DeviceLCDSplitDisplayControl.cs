using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Dashboard
{
    /// <summary>
    /// A specialized DB_DeviceLCD class intended to allow for the extension of all other DB_DeviceLCD classes
    /// This provides the ability to easily incorporate this aspect into as many pages or windows as required.
    /// </summary>
    internal sealed class DB_DeviceLCDSplitDisplayControl : DB_DeviceLCDControl
    {
        #region Constructors and Finalizer

        public DB_DeviceLCDSplitDisplayControl(string name_) : base(name_)
        {
        }

        #endregion

        #region Instance Methods

        protected sealed override void DoShow(IDBTreePage nodeToShow_)
        {
            if (nodeToShow_ == null) { LogMessages.ReportNullArgumentAndThrowException("nodeToShow_"); }

            // The form is static, so it is built once and shared by every instance; no control
            // arguments are needed.
            if (MainForm_ == null) { MainForm_ = new DevicePropertySplitDisplayForm(DBPageWinformHostViewModel_); }

            if (DBPageWinformHostViewModel_ != null)
            {
                // The host is pointed at the form again on each show, because another page may
                // have set its own form in between.
                DBPageWinformHostViewModel_.IDBPageForm = MainForm_;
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

        /// <summary>
        /// Will be called when client work here must be cleaned up.
        /// </summary>
        internal static void Cleanup_Client()
        {
            // Static cleanup disposes the form shared by all instances; a later show builds a new
            // one.
            if (MainForm_ != null)
            {
                MainForm_.Dispose();
                MainForm_ = null;
            }
        }

        /// <summary>
        /// Nothing here holds instance state; the static form is released only by Cleanup_Client.
        /// </summary>
        protected internal sealed override void Control_Destroy()
        {
        }

        #endregion

        #region Static Fields

        private static DevicePropertySplitDisplayForm MainForm_;

        #endregion
    }
}
