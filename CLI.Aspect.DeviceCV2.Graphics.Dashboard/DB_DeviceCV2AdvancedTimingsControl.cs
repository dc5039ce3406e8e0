/*
 * Connects the advanced timings form to the advanced leaf. A single AdvancedTimingsForm, held in a
 * static field, is built on the first Show from that control's args, added to the draw area and
 * reused by every instance for Show and Hide. SetDefaults does nothing here, and Destroy_Client
 * leaves the form in place; only Cleanup_DB disposes it and clears the field.
 */
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Dashboard
{
    internal sealed class DB_DeviceCV2AdvancedTimingsControl : DB_DeviceCV2Control
    {
        #region Local Static Vars
        /// <summary>
        /// Static, so one form serves every instance and display until Cleanup_DB.
        /// </summary>
        private static AdvancedTimingsForm mainForm;

        protected internal sealed override void Control_Destroy()
        {
        }
        #endregion

        #region Constructors
        internal DB_DeviceCV2AdvancedTimingsControl(string name ): base(name)
        {
        }
        #endregion

        #region DBControls Overrides

        public override sealed void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if (nodeToShow == null) { Services.ReportNullArgumentAndThrowException("nodeToShow"); }
            if (deviceCVControlArgs == null) { Services.ReportNullObjectAndThrowException("deviceCVControlArgs"); }
            if (deviceCVControlArgs.iDBAspect == null)
            {
                // When the args carry no aspect, the aspect of the node's root is used.
                deviceCVControlArgs.iDBAspect = nodeToShow.Root.IDBAspect;
            }
            if (mainForm == null)
            {
                // The form is built with the args of the control whose Show runs first; later
                // instances' args are not passed to it.
                mainForm = new AdvancedTimingsForm(this.deviceCVControlArgs);
                deviceCVControlArgs.drawArea.Controls.Add(mainForm);

            }
            mainForm.Show(nodeToShow);
           
 
        }

        public override sealed void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (nodeToHide == null) { Services.ReportNullArgumentAndThrowException("nodeToHide"); }
            // Relies on Show having already created the form.
            mainForm.Hide(nodeToHide); 
        }

        /// <summary>
        /// Has no defaults to restore for this control.
        /// </summary>
        public override sealed void SetDefaults(IDBTreeNodeLeaf node)
        {
        }
        #endregion

        #region Cleanup
        /// <summary>
        /// Hides the throwing Cleanup_DB of DB_DeviceCV2Control; DB_DeviceCV2.Cleanup_DB calls this
        /// version.
        /// </summary>
        internal static void Cleanup_DB()
        {
            if (mainForm != null)
            {
                mainForm.Dispose();
                mainForm = null;
            }
        }
        #endregion

   }
}
