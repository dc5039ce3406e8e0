/*
 * Hosts one advanced tutorial view inside a dashboard panel, creating it on demand. Initialize_DB
 * records the string source and the target panel. Show builds a single GUI_Adv view on its first
 * call and sends later Show, Hide and SetDefaults calls to it. The view is held in a static field,
 * so all instances share it. Destroy_DB drops only this instance's references, while Cleanup_DB
 * disposes the shared view.
 */
using System.Windows.Forms;

using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.AIB.VividDesktop.Dashboard
{
    /// <summary>
    /// Class abstracts the advanced tutorial user interface.
    /// </summary>
    internal sealed class DB_TutorialVideoAdvControl
        : DBControls
    {
        #region public methods

        internal DB_TutorialVideoAdvControl( string name )
            : base(name)
        {
            return;
        }

        /// <summary>
        /// Must run before the first Show, because Show reads both fields when it builds the shared
        /// view. Null arguments are reported through LogMessages before any field is assigned.
        /// </summary>
        internal void Initialize_DB( StringHolder stringHolder,
                                     Panel drawArea )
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
            return;
        }

        /// <summary>
        /// The shared view stays alive and stays in its panel until Cleanup_DB runs.
        /// </summary>
        public void Destroy_DB()
        {
            this.stringHolder = null;
            this.drawArea = null;
            return;
        }

        internal static void Cleanup_DB()
        {
            if (mainForm != null)
            {
                mainForm.Dispose();
                mainForm = null;
            }
            return;
        }

        /// <summary>
        /// Only the first call, from any instance, creates the view and adds it to that instance's
        /// drawArea. Every later call reuses it.
        /// </summary>
        public override void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if (mainForm == null)
            {
                mainForm = new GUI_Adv(stringHolder);
                drawArea.Controls.Add(mainForm);
            }
            mainForm.Show(nodeToShow);
            return;
        }

        /// <summary>
        /// Before the first Show there is no view, so Hide and SetDefaults do nothing.
        /// </summary>
        public override void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (mainForm != null)
            {
                mainForm.Hide(nodeToHide);
            }
            return;
        }

        public override void SetDefaults(IDBTreeNodeLeaf n)
        {
            if (mainForm != null)
            {
                mainForm.SetDefaults();
            }
            return;
        }

        #endregion

        #region member data

        private StringHolder stringHolder;
        private Panel drawArea;
        /// <summary>
        /// Static, so it outlives any single instance and is shared by all of them.
        /// </summary>
        static private GUI_Adv mainForm;
        #endregion
    }
}
