/*
 * Adds a dashboard entry for the HydraGrid overlay, but only when the shared aspect says it is
 * visible, and places a settings page for it in the dashboard tree. The static Check method looks
 * up the shared SHydraGrid aspect and builds an instance. It then registers that instance in the
 * adapter's AspectList. The constructor creates three localisation keys once and stores them in
 * static fields that every instance shares. Initialize_Client registers those keys with the form
 * once and creates the page control, and BuildTreeForAdvancedView then adds that control to the
 * tree, so it must run later. Destroy_Client, Cleanup_Client and Cleanup release the control, the
 * static flag, the string holder and the keys.
 */
using System;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.HydraVision.Shared;
using VELVIVEX.CLI.Aspect.Grid.HydraVision.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.Localization.Foundation.Private.Hydravision;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.Grid.HydraVision.Dashboard
{
    /// <summary>
    /// The Dashboard Control for HydraGrid, an overlay developed for HydraVision.
    /// </summary>
    public sealed class DB_HydraGrid : DBAspect
    {
        /// <summary>
        /// Help identifier passed with each of the three tree pages this class can add; it is used
        /// exactly as written.
        /// </summary>
        private const string HydraGrid_HELP = "cot1281972343602";
        private const string MAIN_FORM = "MainForm";
        /// <summary>
        /// Leaf name used for the page under every HydraVision sub-node, in both the advanced and
        /// the simple layout.
        /// </summary>
        private const string LEAF_HYDRAVISION_GRID = "Leaf_HydraVision_HydraGrid";

        /// <summary>
        /// Static keys shared by all instances. They are created by the first constructor that
        /// finds them null, added to the form in Initialize_Client, and nulled again by Cleanup.
        /// </summary>
        private static ILocalisationKey HK_ShowGrid;
        private static ILocalisationKey HK_ShowIcon;
        private static ILocalisationKey HK_EditHydraGrid;
        /// <summary>
        /// Page control given to each tree page. PrepareForBuild creates it lazily, and
        /// Destroy_Client destroys and clears it.
        /// </summary>
        private DB_HydraGridControl MyDBControlMainController;

        /// <summary>
        /// Check if the aspect is visible.
        /// </summary>
        public static void Check(HAdapter adapter)
        {
            if (adapter == null) { LogMessages.ReportNullArgumentAndThrowException("adapter"); }

            try
            {
                // The cast uses as, so an aspect that is missing or of another type yields null,
                // and nothing gets registered.
                SHydraGrid sAspect = adapter.SAdapter.IAdapter.GetSAspect(SHydraGrid.AspectName) as SHydraGrid;
                if ((sAspect != null) && (sAspect.VisibleToPRIRETIA))
                {
                    DB_HydraGrid dbAspect = new DB_HydraGrid(adapter, sAspect);
                    // Adding the instance to the adapter's AspectList registers it; constructing
                    // it alone does not.
                    adapter.AspectList.Add(dbAspect);
                }
            }
            catch (Exception e)
            {
                // A failure in the lookup, the construction or the Add is logged, then rethrown as
                // an ApplicationException that keeps the original as its inner exception.
                const string message = "Constructor failed";
                LogMessages.Exception(e, message);
                throw new ApplicationException(message, e);
            }
        }

        public override void Destroy()
        {
        }

        /// <summary>
        /// The new modifier hides the base member, so this runs only when called through this type.
        /// Nulling the keys makes the next constructor create fresh ones.
        /// </summary>
        public static new void Cleanup()
        {
            HK_ShowGrid = null;
            HK_ShowIcon = null;
            HK_EditHydraGrid = null;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        internal DB_HydraGrid(HAdapter adapter, SHydraGrid sHydraGrid)
            : base(SHydraGrid.AspectName, adapter, SHVCaste.CasteName)
        {
            if (sHydraGrid == null) { LogMessages.LogError("Null Parameters: "); throw new ArgumentNullException("Null Parameters: "); }

            SAspect = sHydraGrid;

            string casteName = SHVCaste.CasteName;
            string aspectName = SHydraGrid.AspectName;
            // Each key is built only while it is null, so the first construction creates it and
            // later instances reuse the same key.
            if (HK_ShowGrid == null)
            {
                HK_ShowGrid = Localisations.NewILocalisationKey(casteName, aspectName, "Show HydraGrid");
            }

            if (HK_ShowIcon == null)
            {
                HK_ShowIcon = Localisations.NewILocalisationKey(casteName, aspectName, "Show/Hide HydraGrid Icon");
            }

            if (HK_EditHydraGrid == null)
            {
                HK_EditHydraGrid = Localisations.NewILocalisationKey(casteName, aspectName, "Edit HydraGrid");
            }

        }

        /// <summary>
        /// Minimal initialization.
        /// </summary>
        public override void Initialize_Client()
        {
            try
            {
                // Localised is static, so the labels are added once across all instances until
                // Cleanup_Client clears the flag. The flag is set only after all three adds, so a
                // throw partway through leaves it false and the next call tries all three again.
                if (Localised == false)
                {
                    IDBForm uiForm = DBUI.IDBForm;
                    uiForm.AddLocalisation(HK_ShowGrid, Hydragrid.lblstrHKShowGrid);
                    uiForm.AddLocalisation(HK_ShowIcon, Hydragrid.lblstrHKShowIcon);
                    uiForm.AddLocalisation(HK_EditHydraGrid, Hydragrid.lblstrHKEditHydraGrid);
                    Localised = true;
                }

                // Runs on every call, but PrepareForBuild creates a control only when none exists,
                // so repeated calls keep the same one.
                PrepareForBuild();
            }
            catch (Exception e)
            {
                // Unlike Check and BuildTreeForAdvancedView, this method logs the exception and
                // does not rethrow it, so the controller can still be null when the tree is built.
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Clean up.
        /// </summary>
        public override void Destroy_Client()
        {

            if (MyDBControlMainController != null)
            {
                MyDBControlMainController.Destroy_Client();
                MyDBControlMainController = null;
            }
            // The control type's static cleanup runs even when no controller was ever created.
            DB_HydraGridControl.Cleanup_Client();
        }

        public static new void Cleanup_Client()
        {
            if (Localised == true)
            {
                Localised = false;
            }
            // Assigning null goes through the setter, which disposes the current holder, so the
            // next read builds a new one.
            StringHolder = null;
        }

        /// <summary>
        /// Build the part needed in the tree.
        /// </summary>
        public override void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot)
        {
            // With no root, nothing is built and no error is raised.
            if (aspectRoot == null) { return; }

            try
            {
                IDBTreeNodeSub display;
                IDBTreeNodeSub newSub = null;
                // Advanced users get the page under Display and, when a FirePro node is found, a
                // second copy under it. Every other user type gets one page directly under the
                // root.
                if (aspectRoot.UserType == UserType.Advanced)
                {
                    display = aspectRoot.Add(DBTreeNodes.SUB_DISPLAY);
                    if (display != null)
                    {
                        display.Visible = true;

                        newSub = display.Add( DBTreeNodes.SUB_HYDRAVISION );
                        if (newSub != null)
                        {
                            newSub.Visible = true;
                            // The page, its leaf node and its keyword are set the same way in all
                            // three places. It passes whatever MyDBControlMainController holds,
                            // which is null until Initialize_Client has run.
                            IDBTreePage newPage = newSub.Add( LEAF_HYDRAVISION_GRID, this, MyDBControlMainController, HydraGrid_HELP);
                            if (newPage != null)
                            {
                                newPage.Visible = true;
                                newPage.LeafNode.Visible = true;
                                newPage.AddKeyWord(Hydragrid.HydraVersionGridKeyWord);
                            }
                        }
                    }
                    // The Display node is added, but this node is only searched for, and the page
                    // goes here only when the search returns a node.
                    IDBTreeNodeSub FirePro = aspectRoot.FindSub(DBTreeNodes.SUB_FIREPRO, false);
                    if (FirePro != null)
                    {
                        FirePro.Visible = true;

                        newSub = FirePro.Add( DBTreeNodes.SUB_HYDRAVISION );
                        if (newSub != null)
                        {
                            newSub.Visible = true;
                            IDBTreePage newPage = newSub.Add( LEAF_HYDRAVISION_GRID, this, MyDBControlMainController, HydraGrid_HELP);
                            if (newPage != null)
                            {
                                newPage.Visible = true;
                                newPage.LeafNode.Visible = true;
                                newPage.AddKeyWord(Hydragrid.HydraVersionGridKeyWord);
                            }
                        }
                    }
                }
                else
                {
                    newSub = aspectRoot.Add( DBTreeNodes.SUB_HYDRAVISION );
                    if (newSub != null)
                    {
                        newSub.Visible = true;
                        IDBTreePage newPage = newSub.Add( LEAF_HYDRAVISION_GRID, this, MyDBControlMainController, HydraGrid_HELP);
                        if (newPage != null)
                        {
                            newPage.Visible = true;
                            newPage.LeafNode.Visible = true;
                            newPage.AddKeyWord(Hydragrid.HydraVersionGridKeyWord);
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // Tree-building failures are logged and rethrown wrapped, the same way Check
                // handles its failures.
                const string message = "Building the tree failed";
                LogMessages.Exception(e, message);
                throw new ApplicationException(message, e);
            }
        }

        private void PrepareForBuild()
        {
            if (MyDBControlMainController == null) { MyDBControlMainController = new DB_HydraGridControl(MAIN_FORM); }

        }

        private static StringHolder StringHolder_;
        /// <summary>
        /// Reading the property after it has been cleared creates a new StringHolder.
        /// </summary>
        internal static StringHolder StringHolder
        {
            get {
                return StringHolder_ ?? (StringHolder_ = new StringHolder());
            }
            // Assigning null disposes the current holder first; assigning any other value just
            // replaces the reference.
            set {
                if (value == null && StringHolder_ != null)
                    StringHolder_.Dispose();
                StringHolder_ = value;
            }
        }

        /// <summary>
        /// Static, so one registration of the labels serves every instance in the process.
        /// </summary>
        private static bool Localised = false;
    }
}
