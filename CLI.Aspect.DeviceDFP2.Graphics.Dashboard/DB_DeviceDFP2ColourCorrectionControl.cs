/*
 * Shows one shared colour correction form inside the dashboard draw area for the selected tree
 * node. The form is held in a static field, so every instance of this control uses the same form.
 * Show creates it on first use, adds it to deviceDFPControlArgs.drawArea and then passes the node
 * on. Hide and SetDefaults pass their calls to that same form and expect Show to have created it.
 * Cleanup_DB disposes the form and clears the field.
 */
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Dashboard
{

    internal sealed class DB_DeviceDFP2ColourCorrectionControl : DB_DeviceDFP2Control
    {
        /// <summary>
        /// Shared by all instances; null until the first Show and null again after Cleanup_DB.
        /// </summary>
        private static DeviceProperty2ColourCorrectionForm mainForm;

        /// <summary>
        /// Constructor for DB_DeviceDFP2ColourCorrectionControl
        /// </summary>
        /// <param name="name">Name of the node</param>
        public DB_DeviceDFP2ColourCorrectionControl(string name) : base(name)
        {
            
        }

        /// <summary>
        /// Handles Show events from the NodeClickHandler
        /// </summary>
        /// <param name="nodeToShow">Node</param>
        public sealed override void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if (nodeToShow == null)
            {
                Services.ReportNullArgumentAndThrowException("nodeToShow");
            }
            // The form is built only once, so it is added to the draw area a single time and later
            // calls reuse it.
            if (mainForm == null)
            {
                mainForm = new DeviceProperty2ColourCorrectionForm();
                deviceDFPControlArgs.drawArea.Controls.Add(mainForm);
            }
            mainForm.Show(nodeToShow);
        }

        /// <summary>
        /// Handles Hide events from the NodeClickHandler
        /// </summary>
        /// <param name="nodeToHide">Node</param>
        public sealed override void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (nodeToHide == null)
            {
                Services.ReportNullArgumentAndThrowException("nodeToHide");
            }

            // Notify form that deviceDFP has been hidden
            mainForm.Hide(nodeToHide);
        }

        public sealed override void SetDefaults(IDBTreeNodeLeaf node)
        {
            mainForm.SetDefaults();
        }

        internal static void Cleanup_DB()
        {
            if (mainForm != null)
            {
                mainForm.Dispose();
                // Cleared so that the next Show builds and adds a new form instead of reusing the
                // disposed one.
                mainForm = null;
            }
        }

        protected internal sealed override void Control_Destroy()
        {
            
        }


    }
}
