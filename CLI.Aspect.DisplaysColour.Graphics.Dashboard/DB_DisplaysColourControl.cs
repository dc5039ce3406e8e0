/*
 * Connects the dashboard tree leaf to the colour form. The first Show creates one
 * DB_DisplaysColourForm, adds it to the panel given to this controller, and then hands each show,
 * hide and set-defaults request for a node to it. The form is static, so every controller instance
 * uses the same one until Cleanup_DB disposes it.
 */
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Dashboard
{
    using LOG = VELVIVEX.LOG.Foundation;

    internal sealed class DB_DisplaysColourControl : DBControls
    {
        readonly StringHolder stringHolder;
        readonly Panel drawArea;

        /// <summary>
        /// Shared across instances; only the first Show creates it and places it in that
        /// controller's panel.
        /// </summary>
        static DB_DisplaysColourForm mainForm;

        #region Constructor
        internal DB_DisplaysColourControl(string name, StringHolder stringHolder, Panel drawArea)
            : base(name)
        {
            if (stringHolder == null)
                LOG.Services.ReportNullArgumentAndThrowException("stringHolder");
            if (drawArea == null)
                LOG.Services.ReportNullArgumentAndThrowException("drawArea");

            this.stringHolder = stringHolder;
            this.drawArea = drawArea;
        }
        #endregion

        #region Public functions
        internal void Destroy_DB()
        {

        }
        #endregion

        #region Static functions
        internal static void Cleanup_DB()
        {
            if (mainForm != null)
            {
                mainForm.Dispose();
                mainForm = null;
            }
        }
        #endregion

        #region IDBControl
        public override void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if (nodeToShow == null)
            {
                LOG.Services.ReportNullArgumentAndThrowException("nodeToShow");
            }

            // Later calls, from any instance, reuse the form already placed in the first panel
            // rather than adding it again.
            if (mainForm == null)
            {
                mainForm = new DB_DisplaysColourForm(stringHolder);
                this.drawArea.Controls.Add(mainForm);
            }

            mainForm.Show(nodeToShow);
        }

        public override void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (nodeToHide == null)
            {
                LOG.Services.ReportNullArgumentAndThrowException("nodeToHide");
            }

            // Hide and SetDefaults use the form created by Show, so they expect Show to have run
            // since the last Cleanup_DB.
            mainForm.Hide(nodeToHide);
        }

        public override void SetDefaults(IDBTreeNodeLeaf node)
        {
            if (node == null)
            {
                LOG.Services.ReportNullArgumentAndThrowException("node");
            }

            mainForm.SetDefaults();
        }
        #endregion
    }
}
