/*
 * Holds the string resources and the panel that the DisplaysManager dashboard pages draw into.
 * Initialize_DB fills both in once, after each argument has been checked for null through
 * LogMessages.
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
    /// Base of the DisplaysManager dashboard controls. It holds the
    /// strings and the panel the page is drawn into.
    /// -
    internal abstract class DB_DisplaysManagerControl : DBControls
    {
        protected internal Panel DrawArea;
        protected internal Graphics.StringHolder StringHolder;

        public DB_DisplaysManagerControl(string name) : base(name) { }


        /// <summary>
        /// Must run before a derived control shows a page, because the derived Show adds its
        /// control to DrawArea and builds it from StringHolder.
        /// </summary>
        internal void Initialize_DB(Graphics.StringHolder stringHolder, Panel drawArea)
        {
            if (stringHolder == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("stringHolder");
            }
            if (drawArea == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("drawArea");
            }
            // Both null checks run before either field is written.
            StringHolder = stringHolder;
            DrawArea = drawArea;
        }

        internal void Destroy_DB()
        {
        }
    }
}
