/*
 * Registers the Displays Manager dashboard aspect on a graphics adapter and builds its page in the
 * advanced view. Check adds one aspect per adapter whose displays manager is visible.
 * Initialize_Client must run before BuildTreeForAdvancedView, because it supplies the draw panel
 * and the page strings that the page control is initialised with. The strings, the tree
 * localisation key, the graphics caste and the revert handler are static and shared by all
 * adapters; each is created on first use and released only by Cleanup_DB, while Destroy_Client
 * releases the per-instance page control and panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    /// <summary>
    /// The Displays Manager's dashboard aspect on a graphics adapter: its page (DMGui, through
    /// DB_DisplaysManagerAdvControl) and the keep-or-revert prompt after the page's changes are applied.
    /// </summary>
    public class DB_DisplaysManager : DBAspect
    {
        /// <summary>
        /// Name handed to the page control when it is created.
        /// </summary>
        private const string MAIN_FORM = "Main Form";
        /// <summary>
        /// Leaf name used both as the tree key and as the localisation text id.
        /// </summary>
        private const string NAME_ROOT_LEAF = "ADV: Displays Manager (root)";

        private static StringHolder aspectStrings;
        private static Graphics.StringHolder pageStrings;
        private static ILocalisationKey treeTextRootLeafKey;
        private static RequestRevertDialog requestRevertDialog;
        /// <summary>
        /// Every constructor overwrites this, so it holds the caste of the adapter built last; the
        /// revert check reads it.
        /// </summary>
        private static IGraphicsCaste iGraphicsCaste;

        private Panel drawArea;
        private DB_DisplaysManagerAdvControl myDBControlMainController;

        /// <summary>
        /// Throws through the log helpers on a null adapter or on one whose state is not graphics;
        /// otherwise it adds the aspect only when the displays manager is visible to anyone and the
        /// adapter has an aspect list.
        /// </summary>
        public static void Check(HAdapter adapter)
        {
            if (adapter == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("adapter");
            }
            SGraphicsAdapter sGraphicsAdapter = adapter.SAdapter as SGraphicsAdapter;
            if (sGraphicsAdapter == null)
            {
                LogMessages.ReportNullObjectAndThrowException("sGraphicsAdapter");
            }
            if (sGraphicsAdapter.UsabilityDisplaysManager.VisibleToAnyone && adapter.AspectList != null)
            {
                adapter.AspectList.Add(new DB_DisplaysManager(adapter));
            }
        }

        internal DB_DisplaysManager(HAdapter adapter)
            : base(SGraphicsCaste.DisplaysManager_Name, adapter, SGraphicsCaste.CasteName)
        {
            // The key is static, so it is built once for all instances.
            if (treeTextRootLeafKey == null)
            {
                treeTextRootLeafKey = Localisations.NewILocalisationKey(SGraphicsCaste.CasteName, SGraphicsCaste.DisplaysManager_Name, NAME_ROOT_LEAF);
            }
            iGraphicsCaste = adapter.Caste.SCaste.ICaste as IGraphicsCaste;
        }

        public sealed override void Destroy()
        {
        }

        public sealed override void Initialize_Client(Panel plugInPanel)
        {
            if (plugInPanel == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("plugInPanel");
            }
            drawArea = plugInPanel;
            // The first client creates both string holders and registers the tree text; later
            // clients reuse them until Cleanup_DB clears them.
            if (aspectStrings == null)
            {
                aspectStrings = new StringHolder();
                pageStrings = new Graphics.StringHolder();
                DBUI.IDBForm.AddLocalisation(treeTextRootLeafKey, aspectStrings.lblstrMenuName.Text);
            }
            // The page owns the keep-or-revert prompt of the Graphics caste (DB_SurfacesManager leaves it
            // to an aspect of this name); one prompt for every adapter.
            if (requestRevertDialog == null)
            {
                // The delegate is kept in a static so that Cleanup_DB can unsubscribe this same
                // instance.
                requestRevertDialog = RevertAfterComponentUpdated;
                DBUI.IDBForm.RevertAfterComponentUpdated += requestRevertDialog;
            }
        }

        public sealed override void Destroy_Client()
        {
            // The page control is torn down and dropped, so the next tree build creates a new one.
            if (myDBControlMainController != null)
            {
                myDBControlMainController.Destroy_DB();
                myDBControlMainController = null;
            }
            drawArea = null;
        }

        public sealed override void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot)
        {
            if (aspectRoot == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("aspectRoot");
            }
            // Created once per instance but initialised again on every build with the current
            // panel and strings, which Initialize_Client must already have set.
            if (myDBControlMainController == null)
            {
                myDBControlMainController = new DB_DisplaysManagerAdvControl(MAIN_FORM);
            }
            myDBControlMainController.Initialize_DB(pageStrings, drawArea);
            try
            {
                aspectRoot.Add(NAME_ROOT_LEAF, true, HideFromUI.NO, aspectStrings.lblstrMenuName.Text, null, NAME_ROOT_LEAF, true,
                    myDBControlMainController, aspectStrings.lblstrBannerText.Text, null, null, null, false).Visible = true;
            }
            catch (Exception exception)
            {
                // On failure the aspect root is hidden before the exception is reported and thrown
                // again.
                aspectRoot.Visible = false;
                LogMessages.ReportExceptionAndThrowException(exception);
            }
        }

        public static void Cleanup_DB()
        {
            if (requestRevertDialog != null)
            {
                // the Dashboard may have let its form go first
                if (DBUI.IDBForm != null)
                {
                    DBUI.IDBForm.RevertAfterComponentUpdated -= requestRevertDialog;
                }
                requestRevertDialog = null;
            }
            // Releases the page control's own statics first, then disposes both string holders
            // together; setting them to null lets the next Initialize_Client create them again.
            DB_DisplaysManagerAdvControl.Cleanup_DB();
            if (aspectStrings != null)
            {
                aspectStrings.Dispose();
                pageStrings.Dispose();
                aspectStrings = null;
                pageStrings = null;
            }
            // Cleared so that the next constructor builds a fresh key and sets the caste reference
            // again.
            treeTextRootLeafKey = null;
            iGraphicsCaste = null;
        }

        /// <summary>
        /// After an apply that can be restored, starts the Reverting component's keep-or-revert dialog
        /// (it restores the earlier displays through the Runtime unless they are kept).
        /// </summary>
        private static bool RevertAfterComponentUpdated()
        {
            // Returns false without any prompt when no caste is known or nothing can be restored;
            // otherwise it returns what CallMOM returns.
            if (iGraphicsCaste != null && iGraphicsCaste.IsRestoreAvailable())
            {
                return Communications.CallMOM(new string[] { "Start", "Reverting", "-displaysmanager" });
            }
            return false;
        }
    }
}
