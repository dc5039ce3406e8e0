/*
 * Shows the attributes page for the DFP dashboard through a single DeviceDFPAttributes form that
 * every instance of this control shares. The first Show creates the form with that instance's
 * arguments and adds it to the draw area, and later Show, Hide and SetDefaults calls go to the
 * same form. Cleanup_DB disposes the form so that the next Show builds a new one.
 */
namespace VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Dashboard
{
    using System;
    using System.Windows.Forms;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.LOG.Foundation;

    internal sealed class DB_DeviceDFP2AttributesControl : DB_DeviceDFP2Control
    {
        #region Members

        #region Private
        /// <summary>
        /// Static, so one form serves every display instance. It keeps the arguments of whichever
        /// control created it.
        /// </summary>
        private static DeviceDFPAttributes mainForm;
        #endregion Private

        #endregion Members

        #region Methods

        #region Public
        #endregion Public

        #region Private
        #endregion Private

        #region Protected
        #endregion Protected

        #region Internal

        internal DB_DeviceDFP2AttributesControl(String name)
            : base(name)
        {
        }

        public override sealed void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if ((Object)nodeToShow == null)
                Services.ReportNullArgumentAndThrowException("nodeToShow");

            // Hide and SetDefaults use this form without checking it, so they expect Show to have
            // created it first.
            if (mainForm == null)
            {
                mainForm = new DeviceDFPAttributes(this.deviceDFPControlArgs);
                this.deviceDFPControlArgs.drawArea.Controls.Add(mainForm);
            }


            mainForm.Show(nodeToShow);
        }

        public override sealed void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if ((Object)nodeToHide == null)
                Services.ReportNullArgumentAndThrowException("nodeToHide");

            mainForm.Hide(nodeToHide);
        }

        public override sealed void SetDefaults(IDBTreeNodeLeaf node)
        {
            mainForm.SetToDefault();
        }


        /// <summary>
        /// Disposes the shared form and clears it, so the next Show creates a new form.
        /// </summary>
        internal static void Cleanup_DB()
        {
            if (mainForm != null)
            {
                mainForm.Dispose();
                mainForm = null;
            }
        }

        /// <summary>
        /// Has no body, so the shared form stays alive after Destroy_DB.
        /// </summary>
        protected internal override sealed void Control_Destroy()
        {

        }

        #endregion Internal

        #endregion Methods
    }
}
