/*
 * Shows one adjustments form inside the dashboard page host, building it on the first show and
 * reusing it afterwards. DoShow checks its inputs, fills in the aspect on the arguments if it is
 * unset, builds the form if needed, hands it to the host view model and shows the page. DoHide
 * only asks the host to hide the page. The form sits in a static field shared by every instance,
 * so Cleanup_Client releases it and Control_Destroy leaves it in place.
 */
namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Dashboard
{
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.LOG.Foundation;

    sealed class DB_DeviceCVAdjustmentsControl : DB_DeviceCVControl
    {
        #region Constructor

        public DB_DeviceCVAdjustmentsControl(string name)
            : base(name)
        {
            // Stub
        }

        #endregion

        protected override void DoShow(IDBTreePage nodeToShow)
        {
            if (nodeToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            if (this.deviceCVControlArgs == null)
            {
                LogMessages.ReportNullObjectAndThrowException("deviceCVControlArgs");
            }

            // Only an unset aspect is taken from the page, so the first page's aspect is kept for
            // every later show.
            if (this.deviceCVControlArgs.iDBAspect == null)
            {
                this.deviceCVControlArgs.iDBAspect = nodeToShow.IDBAspect;
            }

            // The form is built with the arguments and host of whichever instance shows first;
            // later instances reuse that form unchanged.
            if (adjustementsForm == null)
            {
                adjustementsForm = new AdjustmentsForm(this.deviceCVControlArgs, this.DBPageWinformHostViewModel_);
            }

            // With no host view model the form is still built, but nothing is shown.
            if (this.DBPageWinformHostViewModel_ != null)
            {
                this.DBPageWinformHostViewModel_.IDBPageForm = adjustementsForm;
                this.DBPageWinformHostViewModel_.Show(nodeToShow);
            }
        }

        protected override void DoHide(IDBTreePage nodeToHide)
        {
            if (nodeToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            if (this.DBPageWinformHostViewModel_ != null)
            {
                this.DBPageWinformHostViewModel_.Hide(nodeToHide);
            }
        }

        /// <summary>
        /// After disposal the field is cleared, so the next DoShow builds a new form.
        /// </summary>
        internal static void Cleanup_Client()
        {
            if (adjustementsForm != null)
            {
                adjustementsForm.Dispose();
                adjustementsForm = null;
            }
        }

        protected internal sealed override void Control_Destroy()
        {
            // Don't destroy DB_Control_Base data upon destroying any child
            return;
        }

        private static AdjustmentsForm adjustementsForm;
    }
}
