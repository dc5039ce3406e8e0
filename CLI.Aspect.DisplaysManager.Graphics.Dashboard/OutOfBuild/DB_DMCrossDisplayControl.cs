/*
 * Dashboard control for the cross-display page that forwards show, hide and default calls to one
 * CrossDisplayForm held in a static field, so all instances share it. The first Show creates the
 * form and adds it to that instance's DrawArea. Hide and SetDefaults do nothing until a form
 * exists, and Cleanup_DB disposes it so the next Show builds a new one.
 */
using System;

using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    internal sealed class DB_DMCrossDisplayControl : DB_DisplaysManagerControl
    {
        #region Locals (1)

        private static CrossDisplayForm MainForm_;
        #endregion Locals

        #region Constructor (1)

        public DB_DMCrossDisplayControl(String name)
            : base(name)
        {
        }
        #endregion Constructor

        #region Functions (5)

        internal static void Cleanup_DB()
        {
            if (MainForm_ != null)
            {
                MainForm_.Dispose();
                MainForm_ = null;
            }
        }
        public override void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if (MainForm_ == null)
            {
                MainForm_ = new CrossDisplayForm(this.StringHolder);
                this.DrawArea.Controls.Add(MainForm_);
            }
            IDBForm idbForm = DBUI.IDBForm;
            if (idbForm != null)
            {
                // Runs on every Show, not only when the form is created, so the picture box is
                // re-skinned each time the page is shown.
                idbForm.ReSkinPictureBox(MainForm_.pbCrossDisplayMode);
            }
            MainForm_.Show(nodeToShow);
        }
        public override void Show(IDBTreeNodeLeaf nodeToShow, IDBTreeNodeLeaf nodeToHide)
        {
            if (MainForm_ == null)
            {
                MainForm_ = new CrossDisplayForm(this.StringHolder);
                this.DrawArea.Controls.Add(MainForm_);
            }
            IDBForm idbForm = DBUI.IDBForm;
            if (idbForm != null)
            {
                idbForm.ReSkinPictureBox(MainForm_.pbCrossDisplayMode);
            }
            MainForm_.Show(nodeToShow, nodeToHide);
        }
        public override void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (MainForm_ != null)
            {
                MainForm_.Hide(nodeToHide);
            }
        }
        public override void Hide(IDBTreeNodeLeaf nodeToHide, IDBTreeNodeLeaf nodeToShow)
        {
            if (MainForm_ != null)
            {
                MainForm_.Hide(nodeToHide, nodeToShow);
            }
        }
        public override void SetDefaults(IDBTreeNodeLeaf leafNode)
        {
            if (MainForm_ != null)
            {
                MainForm_.SetDefaults();
            }
        }
        #endregion Functions
    }
}
