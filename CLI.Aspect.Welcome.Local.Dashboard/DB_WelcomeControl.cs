/*
 * Adapts one shared WelcomeDisplay to the dashboard's control interface: the first Show builds it
 * and adds it to this instance's draw area, later Show, Hide and SetDefaults calls forward to it,
 * and Cleanup_DB disposes it so the next Show builds a fresh one.
 */
using System;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.Welcome.Local.Dashboard
{
    /// <summary>
    /// Dashboard control so dashboard can create instance for it.
    /// </summary>
    internal class DB_WelcomeControl : VELVIVEX.CLI.Component.Dashboard.Shared.DBControls
    {
        private readonly StringHolder _StringHolder;
        private readonly Panel DrawArea;
        private readonly IDBAspect _IDBAspect;
        /// <summary>
        /// Static, so all instances share one display, placed in the draw area of whichever
        /// instance showed it first.
        /// </summary>
        private static WelcomeDisplay MainForm = null;
        private readonly bool IsFireMV = false;

        public DB_WelcomeControl(string name_, StringHolder stringHolder_, Panel drawArea_, bool isFireMV_, IDBAspect iDBAspect_) : base(name_)
        {
            // Logs, then throws, if any of these three references is null; name_ goes to the base
            // unchecked.
            if (stringHolder_ == null || drawArea_ == null || iDBAspect_ == null)
            {
                Services.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }
            _StringHolder = stringHolder_;
            DrawArea = drawArea_;
            _IDBAspect = iDBAspect_;
            IsFireMV = isFireMV_;
        }

        /// <summary>
        /// Destroy_DB.
        /// </summary>
        public void Destroy_DB()
        {
        }
        internal static void Cleanup_DB()
        {
            if (MainForm != null)
            {
                MainForm.Dispose();
                MainForm = null;
            }
        }
        public override void Show(IDBTreeNodeLeaf nodeToShow_)
        {
            if (MainForm == null)
            {
                MainForm = new WelcomeDisplay(_StringHolder, _IDBAspect, IsFireMV);
                DrawArea.Controls.Add(MainForm);
            }
            MainForm.Show(nodeToShow_);
        }
        /// <summary>
        /// Like SetDefaults, needs an earlier Show, since MainForm is null before that and after
        /// Cleanup_DB.
        /// </summary>
        public override void Hide(IDBTreeNodeLeaf nodeToHide_)
        {
            MainForm.Hide(nodeToHide_);
        }

        public override void SetDefaults(IDBTreeNodeLeaf n_)
        {
            MainForm.SetDefaults();
        }
    }
}
