/*
 * Dashboard control whose static GUI_Basic sub-form is shared by all instances and created lazily
 * on the first Show, then added to that instance's draw area. Show, Hide and SetDefaults forward
 * to the sub-form, and Hide and SetDefaults do nothing before it exists. Initialize_DB must run
 * before Show. Destroy_DB only drops references, while the static Cleanup_DB disposes the shared
 * sub-form.
 */
using System.Windows.Forms;
using VELVIVEX.CLI;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using L=VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.AIB.VividVideoPlayback.Dashboard
{
    sealed class DB_TutorialVideoAdvControl : DBControls
    {
        private StringHolder stringHolder;
        private Panel drawArea;
        /// <summary>
        /// Static, so it outlives any single instance and is released only through Cleanup_DB.
        /// </summary>
        static GUI_Basic subForm;

        internal DB_TutorialVideoAdvControl(string name) : base (name) { }

        internal void Initialize_DB(StringHolder stringHolder, Panel drawArea)
        {
            if (stringHolder == null)
            {
                L.LogMessages.ReportNullArgumentAndThrowException("stringHolder");
            }
            if (drawArea == null)
            {
                L.LogMessages.ReportNullArgumentAndThrowException("drawArea");
            }
            this.stringHolder = stringHolder;
            this.drawArea = drawArea;
        }

        public void Destroy_DB()
        {
            stringHolder = null;
            drawArea = null;
        }

        internal static void Cleanup_DB()
        {
            if (subForm != null)
            {
                subForm.Dispose();
                subForm = null;
            }
        }

        override public void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if (subForm == null)
            {
                // Built from the string holder of whichever instance shows first; later instances
                // reuse it, along with the draw area it was added to.
                subForm = new GUI_Basic(stringHolder);
                drawArea.Controls.Add(subForm);
            }
            subForm.Show(nodeToShow);
        }

        override public void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (subForm != null)
            {
                subForm.Hide(nodeToHide);
            }
        }

        override public void SetDefaults(IDBTreeNodeLeaf  n)
        {
            if (subForm != null)
            {
                subForm.SetDefaults();
            }
        }
    }
}
