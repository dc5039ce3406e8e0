/*
 * Routes the dashboard's show, hide and defaults requests for a page to a single form. The form is
 * created on the first Show, added to the draw area, and shared by every instance of this control
 * through a static field. Cleanup_DB disposes that form so the next Show builds a new one.
 */
using System.Windows.Forms;

using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Dashboard
{
    /// <summary>
    /// The OverDrive3 page's control: shows the one DB_OverDrive3Form in the draw area the dashboard gave,
    /// as DB_OverDrive2Control does for its page.
    /// </summary>
    internal sealed class DB_OverDrive3Control : DBControls
    {
        private readonly StringHolder stringHolder;
        private readonly Panel drawArea;
        /// <summary>
        /// This field is static, so all instances of this control share one form. It stays null
        /// until the first Show and returns to null after Cleanup_DB.
        /// </summary>
        private static DB_OverDrive3Form mainForm = null;

        /// <summary>
        /// A null string holder or draw area is reported through LogMessages before either field is
        /// assigned.
        /// </summary>
        internal DB_OverDrive3Control(string name_, StringHolder stringHolder_, Panel drawArea_)
            : base(name_)
        {
            if (stringHolder_ == null)
                LogMessages.ReportNullArgumentAndThrowException("stringHolder");
            if (drawArea_ == null)
                LogMessages.ReportNullArgumentAndThrowException("drawArea");

            stringHolder = stringHolder_;
            drawArea = drawArea_;
        }

        internal void Destroy_DB()
        {
        }

        /// <summary>
        /// This disposes the shared form and clears the field, so the next Show creates and adds a
        /// fresh form.
        /// </summary>
        internal static void Cleanup_DB()
        {
            if (mainForm != null)
            {
                mainForm.Dispose();
                mainForm = null;
            }
        }

        public override void Show(IDBTreeNodeLeaf nodeToShow_)
        {
            if (nodeToShow_ == null)
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");

            // The form is built and added only once. Later Show calls reuse it, even from another
            // instance of this control, so it stays in the draw area of whichever instance showed
            // first.
            if (mainForm == null)
            {
                mainForm = new DB_OverDrive3Form(stringHolder);
                drawArea.Controls.Add(mainForm);
            }
            mainForm.Show(nodeToShow_);
        }

        public override void Hide(IDBTreeNodeLeaf nodeToHide_)
        {
            if (nodeToHide_ == null)
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");

            // Hide and SetDefaults do nothing before the first Show, because no form exists yet.
            if (mainForm != null)
            {
                mainForm.Hide(nodeToHide_);
            }
        }

        public override void SetDefaults(IDBTreeNodeLeaf node_)
        {
            if (node_ == null)
                LogMessages.ReportNullArgumentAndThrowException("node");

            if (mainForm != null)
            {
                mainForm.SetDefaults();
            }
        }
    }
}
