/*
 * Hosts one shared DB_OverDrive2Form in a panel and forwards each tree leaf's show, hide and
 * set-defaults requests to it. Show creates the form and adds it to the panel on first use. Hide
 * and SetDefaults do nothing until then. Cleanup_DB disposes the form so a later Show builds a new
 * one.
 */
using System.Windows.Forms;

using VELVIVEX.CLI.Component.Dashboard.Shared;

using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive2.Graphics.Dashboard
{
    internal sealed class DB_OverDrive2Control:DBControls
    {
        private readonly StringHolder stringHolder;
        private readonly Panel drawArea;

        internal DB_OverDrive2Control(string name_, StringHolder stringHolder_, Panel drawArea_)
            :base(name_) 
        {
            if (stringHolder_ == null)
                LogMessages.ReportNullArgumentAndThrowException("stringHolder");
            if(drawArea_ == null)
                LogMessages.ReportNullArgumentAndThrowException("drawArea");

            stringHolder = stringHolder_;
            drawArea = drawArea_;
        }

        internal void Destroy_DB()
        {
        }

        /// <summary>
        /// Static, so every instance shares one form, placed in the panel of whichever instance
        /// called Show first.
        /// </summary>
        static DB_OverDrive2Form mainForm = null;

        internal static void Cleanup_DB()
        {
            if (mainForm != null)
            {
                mainForm.Dispose();
                // Clearing the field keeps Show from reusing the disposed form.
                mainForm = null;
            }
        }

        public override void Show(IDBTreeNodeLeaf nodeToShow_)
        {
            if (nodeToShow_ == null)
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");

            if(mainForm == null)
            {
                mainForm = new DB_OverDrive2Form(stringHolder);
                drawArea.Controls.Add(mainForm);
            }

            mainForm.Show(nodeToShow_);
        }

        public override void Hide(IDBTreeNodeLeaf nodeToHide_)
        {
            if (nodeToHide_ == null)
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");

            // Before the first Show there is no form, so this call does nothing.
            if (mainForm != null)
            {
                mainForm.Hide(nodeToHide_);
            }
        }

        public override void SetDefaults(IDBTreeNodeLeaf node_)
        {
            if (node_ == null)
                LogMessages.ReportNullArgumentAndThrowException("node");

            // The node is only null-checked, since the form resets its own defaults.
            if (mainForm != null)
            {
                mainForm.SetDefaults();
            }
        }
    }
}
