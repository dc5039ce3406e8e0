using System.Windows.Forms;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.VPURecover.Graphics.Dashboard
{
    /// <summary>
    /// The winforms control which the client will interact with.
    /// </summary>
    internal class DB_VPURecoverControl : DBControls
    {
        #region Variables

        /// <summary>
        /// Holds the display strings.
        /// </summary>
        private StringHolder stringHolder;
        /// <summary>
        /// The top level drawing area.
        /// </summary>
        private Panel drawArea;
        /// <summary>
        /// Main form for graphics.
        /// </summary>
        private static GUI_VPURecover mainForm;

        #endregion

        #region Constructors

        public DB_VPURecoverControl(string name) : base(name)
        {
        }

        #endregion

        #region Client Methods

        /// <summary>
        /// Initializes the client.
        /// </summary>
        internal void Initialize_Client(StringHolder stringHolder, Panel drawArea)
        {
            if (stringHolder == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("stringHolder");
            }
            if (drawArea == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("drawArea");
            }

            this.stringHolder = stringHolder;
            this.drawArea = drawArea;
        }

        /// <summary>
        /// Destroys the client.
        /// </summary>
        public void Destroy_Client()
        {
            // Only the references are dropped; the shared form stays alive until Cleanup_DB.
            stringHolder = null;
            drawArea = null;
        }

        #endregion

        #region Other Methods

        /// <summary>
        /// Disposes the shared main form.
        /// </summary>
        internal static void Cleanup_DB()
        {
            if (mainForm != null)
            {
                mainForm.Dispose();
                // Cleared so a later Show builds and attaches a new form instead of reusing a
                // disposed one.
                mainForm = null;
            }
        }

        /// <summary>
        /// Shows the control to the user.
        /// </summary>
        /// <param name="nodeToShow">The node to show.</param>
        public override void Show(IDBTreeNodeLeaf nodeToShow)
        {
            // The form is static, so one instance is shared by every control of this type; it is
            // built and added to the draw area only on the first Show, using that instance's
            // string holder and draw area.
            if (mainForm == null)
            {
                // Show assumes Initialize_Client has run; otherwise stringHolder and drawArea are
                // null here.
                mainForm = new GUI_VPURecover(stringHolder);
                drawArea.Controls.Add(mainForm);
            }

            mainForm.Show(nodeToShow);
        }

        /// <summary>
        /// Hides the control from the user.
        /// </summary>
        /// <param name="nodeToHide">The node to hide.</param>
        public override void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            // Hide and SetDefaults do nothing before the first Show, since no form exists yet.
            if (mainForm != null)
            {
                mainForm.Hide(nodeToHide);
            }
        }

        /// <summary>
        /// Sets the default values.
        /// </summary>
        public override void SetDefaults(IDBTreeNodeLeaf n)
        {
            if (mainForm != null)
            {
                // The node argument is ignored; defaults are applied to the whole shared form.
                mainForm.SetDefaults();
            }
        }

        #endregion
    }
}
