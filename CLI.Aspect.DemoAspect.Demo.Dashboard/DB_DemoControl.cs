/*
 * Shows a dashboard leaf node by creating one shared DB_DemoAspectForm on demand inside the given
 * draw area, then passing show, hide and default requests to it. Initialize_DB must run before the
 * first Show, because the form is built from the stored string holder and added to the stored
 * panel. The form is static, so every instance of this control shares it. Cleanup_DB disposes it,
 * while Destroy_DB only drops this instance's references.
 */
namespace VELVIVEX.CLI.Aspect.DemoAspect.Demo.Dashboard
{
    using System;
    using System.Windows.Forms;

    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.CLI.Component.Dashboard.Shared;

    // This is the default DB Control for the DB Demo Aspect.
    internal sealed class DB_DemoControl : DBControls
    {
        private StringHolder stringHolder;
        private Panel drawArea;

        /// <summary>
        /// Shared by all instances; created by the first Show and released by Cleanup_DB.
        /// </summary>
        private static DB_DemoAspectForm mainForm;                

        /// <summary>
        /// Constructor.
        /// </summary>
        internal DB_DemoControl(String name)  : base(name)
        {
        }

        /// <summary>
        /// Initialize_DB.
        /// </summary>
        internal void Initialize_DB(StringHolder stringHolder, Panel drawArea)
        {
            if (stringHolder == null)
            {
                Services.ReportNullArgumentAndThrowException("stringHolder");
            }
            if (drawArea == null)
            {
                Services.ReportNullArgumentAndThrowException("drawArea");
            }
            // Both references are kept for the form creation that happens later in Show.
            this.stringHolder = stringHolder;
            this.drawArea = drawArea;
        }

        /// <summary>
        /// Destroy_DB.
        /// </summary>
        internal void Destroy_DB()
        {
            // Only this instance's references are cleared; the shared form stays alive and
            // attached until Cleanup_DB runs.
            stringHolder = null;
            drawArea = null;
        }

        /// <summary>
        /// Cleanup_DB.
        /// </summary>
        internal static void Cleanup_DB()
        {
            if (mainForm != null)
            {
                mainForm.Dispose();
            }
            // Resetting to null makes the next Show build a fresh form and add it to the draw
            // area.
            mainForm = null;
        }

        /// <summary>
        /// Destroy.
        /// </summary>
        internal void Destroy()
        {
        }

        /// <summary>
        /// Cleanup.
        /// </summary>
        internal static void Cleanup()
        {
        }

        /// <summary>
        /// Show.
        /// </summary>
        public sealed override void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if (nodeToShow == null)
            {
                Services.ReportNullArgumentAndThrowException("nodeToShow");
            }

            // The first Show from any instance creates the form, and later calls reuse it.
            if (mainForm == null)
            {
                mainForm = new DB_DemoAspectForm(stringHolder);
                drawArea.Controls.Add(mainForm);
            }
            mainForm.Show(nodeToShow);
        }

        /// <summary>
        /// Hide.
        /// </summary>
        public sealed override void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (nodeToHide == null)
            {
                Services.ReportNullArgumentAndThrowException("nodeToHide");
            }
            // Hide and SetDefaults use the shared form directly, so they rely on Show having
            // created it first.
            mainForm.Hide(nodeToHide);
        }

        /// <summary>
        /// SetDefaults.
        /// </summary>
        public sealed override void SetDefaults(IDBTreeNodeLeaf node)
        {
            if (node == null)
            {
                Services.ReportNullArgumentAndThrowException("node");
            }
            mainForm.SetDefaults();
        }
    }
}
