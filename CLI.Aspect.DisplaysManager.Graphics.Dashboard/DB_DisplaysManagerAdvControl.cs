/*
 * Hosts the DisplaysManager dashboard page by lazily creating one DMGui control and forwarding the
 * dashboard's show, hide and defaults calls to it. The DMGui sits in a static field, so every
 * instance of this class shares it. Show creates it on first use and adds it to DrawArea, which
 * means Initialize_DB must have set DrawArea before the first Show. Hide and SetDefaults do
 * nothing until a DMGui exists. Cleanup_DB disposes it so that the next Show builds a new one.
 */
using System.Resources;
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared;
namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    /// -
    /// This class is the DisplaysManager dashboard controlling behavior.
    /// -
    internal sealed class DB_DisplaysManagerAdvControl : DB_DisplaysManagerControl
    {
        /// <summary>
        /// Static, so one DMGui is shared by all instances of this class and lives until Cleanup_DB
        /// releases it.
        /// </summary>
        private static DMGui MainForm;

        public DB_DisplaysManagerAdvControl(string name) : base(name)
        {
        }

        internal static void Cleanup_DB()
        {
            if (MainForm != null)
            {
                MainForm.Dispose();
                // Cleared after disposal so that the next Show builds a fresh DMGui instead of
                // reusing a disposed control.
                MainForm = null;
            }
        }

        public override void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if (MainForm == null)
            {
                // Built with the StringHolder passed to Initialize_DB. If DrawArea is still null
                // here, the Add call on the next line throws a NullReferenceException.
                MainForm = new DMGui(StringHolder);
                DrawArea.Controls.Add(MainForm);
            }

            MainForm.Show(nodeToShow);
        }
        public override void Show(IDBTreeNodeLeaf nodeToShow, IDBTreeNodeLeaf nodeToHide)
        {
            if (MainForm == null)
            {
                MainForm = new DMGui(StringHolder);
                DrawArea.Controls.Add(MainForm);
            }

            MainForm.Show(nodeToShow, nodeToHide);
        }

        public override void Hide(IDBTreeNodeLeaf nodeToHide)
        {
          if (MainForm != null)
            {                
                MainForm.Hide(nodeToHide);
            }
        }

        public override void Hide(IDBTreeNodeLeaf nodeToHide, IDBTreeNodeLeaf nodeToShow)
        {
            if (MainForm != null)
            {                
                MainForm.Hide(nodeToHide, nodeToShow);
            }
        }

        public override void SetDefaults(IDBTreeNodeLeaf n)
        {
            if (MainForm != null)
            {
                MainForm.SetDefaults();
            }
        }
    }
}
