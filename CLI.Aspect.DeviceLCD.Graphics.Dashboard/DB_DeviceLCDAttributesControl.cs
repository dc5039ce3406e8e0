using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Dashboard
{
    /// <summary>
    /// A specialized DB_DeviceLCD class intended to allow for the extension of all other DB_DeviceLCD classes
    /// This provides the ability to easily incorporate this aspect into as many pages or windows as required.
    /// </summary>
    internal sealed class DB_DeviceLCDAttributesControl : DB_DeviceLCDControl
    {
        #region Constructors and Finalizer

        internal DB_DeviceLCDAttributesControl(string name_) : base(name_)
        {
        }

        #endregion

        #region Instance Methods

        protected sealed override void DoShow(IDBTreePage nodeToShow_)
        {
            if (nodeToShow_ == null) { LogMessages.ReportNullArgumentAndThrowException("nodeToShow_"); }

            if (deviceLCDControlArgs == null) { LogMessages.ReportNullObjectAndThrowException("deviceLCDControlArgs"); }
            // A missing aspect is taken from the node being shown, so the form is built with a
            // filled argument set.
            if (deviceLCDControlArgs.iDBAspect == null) { deviceLCDControlArgs.iDBAspect = nodeToShow_.IDBAspect; }

            // The form is static, so it is built once and shared by every instance of this class;
            // later instances keep the first instance's arguments and host.
            if (MainForm == null) { MainForm = new DeviceLCDAttributes(deviceLCDControlArgs, DBPageWinformHostViewModel_); }

            if (DBPageWinformHostViewModel_ != null)
            {
                // The host is pointed at the form again on each show, because another page may
                // have set its own form in between.
                DBPageWinformHostViewModel_.IDBPageForm = MainForm;
                DBPageWinformHostViewModel_.Show(nodeToShow_);
            }
        }

        protected sealed override void DoHide(IDBTreePage nodeToHide_)
        {
            if (nodeToHide_ == null) { LogMessages.ReportNullArgumentAndThrowException("nodeToHide_"); }

            if (DBPageWinformHostViewModel_ != null)
            {
                // A hidden page keeps its form, so showing it again reuses that form.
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
            if (MainForm != null)
            {
                MainForm.Dispose();
                MainForm = null;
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

        private static DeviceLCDAttributes MainForm;

        #endregion
    }
}
