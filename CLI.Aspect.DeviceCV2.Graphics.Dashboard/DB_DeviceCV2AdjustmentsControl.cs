/*
 * Connects the colour-correction form to the adjustments leaf. A single
 * DeviceProperty2ColourCorrectionForm, held in a static field, is created and added to the shared
 * draw area on the first Show, then reused by every instance for Show, Hide and SetDefaults.
 * Destroy_Client leaves the form in place; only Cleanup_DB disposes it and clears the field, so
 * the next Show builds a new one.
 */
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Dashboard
{
    internal sealed class DB_DeviceCV2AdjustmentsControl : DB_DeviceCV2Control
    {
        #region local static vars
        /// <summary>
        /// Static, so one form serves every instance and display.
        /// </summary>
        private static DeviceProperty2ColourCorrectionForm mainForm;

        /// <summary>
        /// Empty because the form is shared; disposing it here would break other instances that
        /// still show it.
        /// </summary>
        protected internal sealed override void  Control_Destroy()
        {
            // nothing to do here, Cleanup_DB releases the form for this control.
        }
        #endregion

        public DB_DeviceCV2AdjustmentsControl(string name) : base(name)
        {
           
        }
       
        #region DBControls Public Overrides
        public override sealed void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if (nodeToShow == null) { Services.ReportNullArgumentAndThrowException("nodeToShow"); }
            if (deviceCVControlArgs == null) { Services.ReportNullObjectAndThrowException("deviceCVControlArgs"); }
            // When the args carry no aspect, the aspect of the node's root is used.
            if (deviceCVControlArgs.iDBAspect == null)
            {
                //Transisioning to form level IDBAspects
                deviceCVControlArgs.iDBAspect = nodeToShow.Root.IDBAspect;
            }

            // The form is created and parented to the draw area once; later Show calls for any
            // node reuse it.
            if (mainForm == null)
            {
                mainForm = new DeviceProperty2ColourCorrectionForm();
                
                deviceCVControlArgs.drawArea.Controls.Add(mainForm);
               
            }
            mainForm.Show(nodeToShow);
        }

        public override sealed void Hide(IDBTreeNodeLeaf nodeToHide)
        {
          if (nodeToHide == null) { Services.ReportNullArgumentAndThrowException("nodeToHide"); }
          // Hide and SetDefaults rely on Show having already created the form.
          mainForm.Hide(nodeToHide);
        }

        public override sealed void SetDefaults(IDBTreeNodeLeaf node)
        {
          mainForm.SetDefaults();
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
