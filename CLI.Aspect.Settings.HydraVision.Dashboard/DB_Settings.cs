/*
 * Registers a dashboard settings aspect on an adapter when the shared settings aspect exists and
 * is marked visible, then places a settings leaf in the dashboard tree and shows that page through
 * a WinForms-hosting view model. Check is the static entry point: it looks up the shared aspect,
 * builds a DB_Settings and appends it to the adapter's aspect list. Initialize_Client should run
 * before BuildTreeForAdvancedView, because PrepareForBuild creates the controller lazily and each
 * tree page receives whatever the controller field holds at build time. DB_SettingsControl creates
 * GUI_Settings on first show and reuses it until Destroy_Client disposes it. Static state (the
 * localisation flag, the localisation key and the string holder) is shared by all instances and
 * reset only by the static cleanup methods.
 */
using System;
using System.Collections.Generic;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.HydraVision.Shared;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

using VELVIVEX.CLI.Aspect.Settings.HydraVision.Shared;

namespace VELVIVEX.CLI.Aspect.Settings.HydraVision.Dashboard
{
    using Hydravision = VELVIVEX.Localization.Foundation.Private.Hydravision;
    /// <summary>
    /// Dashboard-side aspect for the settings; instances are created through Check, which only
    /// registers one when the shared aspect allows it.
    /// </summary>
    public sealed class DB_Settings : DBAspect
    {
        /// <summary>
        /// A null adapter is handed to LogMessages before any lookup. A missing or hidden settings
        /// aspect is not an error; nothing is added to the list.
        /// </summary>
        public static void Check(HAdapter adapter)
        {
            if (null == adapter)
            {
                LogMessages.ReportNullArgumentAndThrowException("adapter");
            }
            try
            {
                // The as cast yields null when the aspect is absent or of another type, which the
                // following test turns into "skip registration".
                SSettings settings = adapter.SAdapter.IAdapter.GetSAspect(CLI.Aspect.Settings.HydraVision.Shared.SSettings.AspectName)
                    as CLI.Aspect.Settings.HydraVision.Shared.SSettings;

                    if ((null != settings) && (settings.VisibleToPRIRETIA))
                    {
                        DB_Settings db_Settings = new DB_Settings(adapter, settings);
                        adapter.AspectList.Add(db_Settings);
                    }
                
            }
            catch (Exception e)
            {
                // Any failure in the lookup or the constructor is logged, then rethrown wrapped,
                // so callers see one exception type for initialisation problems.
                const string EXCEPTION_SETTINGS_INITIALISATION = "Constructor failed";
                LogMessages.Exception(e, EXCEPTION_SETTINGS_INITIALISATION);
                throw new ApplicationException(EXCEPTION_SETTINGS_INITIALISATION, e);
            }
        }


        /// <summary>
        /// Client-side resources are released in Destroy_Client, not here.
        /// </summary>
        public override void Destroy()
        {
            // Nothing to do...
        }

        /// <summary>
        /// Clearing the static key makes the next constructor create a fresh one.
        /// </summary>
        public static void Cleanup()
        {
            HK_EnablePreserveAPSKey = null;
        }

        #region private Stuff
        /// <summary>
        /// Shared by every instance: set by the first Initialize_Client, cleared by Cleanup_Client.
        /// </summary>
        private static bool Localised = false;
        /// <summary>
        /// Help identifier passed to every settings leaf added to the tree.
        /// </summary>
        private const string Settings_HELP = "cot1281972105483";
        /// <summary>
        /// Stays null until PrepareForBuild runs; the tree pages are given this value, so a tree
        /// built earlier gets a null controller.
        /// </summary>
        private DB_SettingsControl MyDBControlMainController = null;
        private const string MAIN_FORM = "MainForm";
        private const string LEAF_HYDRAVISION_SETTINGS = "Leaf_HydraVision_Settings";
        /// <summary>
        /// Created once by the first constructor and shared by later instances until Cleanup.
        /// </summary>
        private static ILocalisationKey HK_EnablePreserveAPSKey = null;

        /// <summary>
        /// Backing field for the lazily created holder below.
        /// </summary>
        internal static StringHolder StringHolder_ = null;
        internal static StringHolder StringHolder
        {
            get
            {
                if (StringHolder_ == null)
                    StringHolder_ = new StringHolder();
                return StringHolder_;
            }
            // Assigning null disposes the current holder; assigning a new holder replaces the old
            // one without disposing it.
            set
            {
                if (value == null && StringHolder_ != null)
                    StringHolder_.Dispose();
                StringHolder_ = value;
            }
        }

        /// <summary>
        /// The base is registered under the shared aspect name and the caste name. A null sSettings
        /// is logged and raises ArgumentNullException.
        /// </summary>
        internal DB_Settings(HAdapter adapter, CLI.Aspect.Settings.HydraVision.Shared.SSettings sSettings) : base (CLI.Aspect.Settings.HydraVision.Shared.SSettings.AspectName, adapter, SHVCaste.CasteName) 
        {
            if (sSettings == null)
            {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }
            this.SAspect = sSettings;
            
            string asicName = SHVCaste.CasteName;
            string aspectName = CLI.Aspect.Settings.HydraVision.Shared.SSettings.AspectName;
            // Guarded so several instances reuse one key instead of creating one each.
            if (null == HK_EnablePreserveAPSKey)
            {
                HK_EnablePreserveAPSKey = Localisations.NewILocalisationKey(asicName, aspectName, "Enable/Disable Preserve APS");
            }
        }


        #endregion
        #region DBAspect
        /// <summary>
        /// Exceptions are only logged, so a failure here can leave the controller null for the
        /// later tree build.
        /// </summary>
        public override void Initialize_Client()
        {
            try
            {
                // The flag is static, so only the first instance in the process reads the form;
                // later calls skip straight to PrepareForBuild.
                if (!Localised)
                {
                    IDBForm localisationForm = DBUI.IDBForm;
                    Localised = true;
                }
                PrepareForBuild();
            }
            catch (Exception e)
            {                
                LogMessages.Exception(e);                
            }
        }

        /// <summary>
        /// Destroys and drops the controller so a later Initialize_Client builds a new one, then
        /// runs the controller's static cleanup.
        /// </summary>
        public override void Destroy_Client()
        {
            if (null != MyDBControlMainController)
            {
                MyDBControlMainController.Destroy_Client();
                MyDBControlMainController = null;
            }
            DB_SettingsControl.Cleanup_Client();
        }

        /// <summary>
        /// Resets the static flag and, through the property setter, disposes the shared string
        /// holder.
        /// </summary>
        public static void Cleanup_Client()
        {
            if (Localised)
            {
                Localised = false;
            }
            StringHolder = null;
        }

        /// <summary>
        /// A null root is ignored. Advanced users get the leaf under Display &gt; HydraVision and
        /// also under FirePro &gt; HydraVision when a FirePro node already exists, so up to two
        /// leaves. Other users get HydraVision directly under the root. Every leaf shares the same
        /// name, controller, help id and search keyword.
        /// </summary>
        public override void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot)
        {
            if (aspectRoot == null) return;
            try
            {
                IDBTreeNodeSub dbHydravisionTreeNode = null;
                if (aspectRoot.UserType == UserType.Advanced)
                {
                    IDBTreeNodeSub displayNode = null;
                    displayNode = aspectRoot.Add(DBTreeNodes.SUB_DISPLAY);
                    if (displayNode != null)
                    {
                        displayNode.Visible = true;

                        //HydraVision Settings
                        dbHydravisionTreeNode = displayNode.Add(DBTreeNodes.SUB_HYDRAVISION);
                        if (dbHydravisionTreeNode != null)
                        {
                            dbHydravisionTreeNode.Visible = true;
                            IDBTreePage dbHydravisionLeaf = dbHydravisionTreeNode.Add(LEAF_HYDRAVISION_SETTINGS, this, this.MyDBControlMainController, Settings_HELP); //add leaf to Display>HydraVision node
                            if (dbHydravisionLeaf != null)
                            {
                                dbHydravisionLeaf.Visible = true;
                                dbHydravisionLeaf.LeafNode.Visible = true;
                                dbHydravisionLeaf.AddKeyWord(Hydravision.Settings.HydraVersionSettingsKeyWord);
                            }
                        }
                    }
                    // FindSub with false only looks the node up, so this branch adds a second leaf
                    // only when another aspect already created FirePro.
                    IDBTreeNodeSub fireproNode = aspectRoot.FindSub(DBTreeNodes.SUB_FIREPRO, false);
                    if (fireproNode != null)
                    {
                        fireproNode.Visible = true;

                        //HydraVision Settings
                        dbHydravisionTreeNode = fireproNode.Add(DBTreeNodes.SUB_HYDRAVISION);
                        if (dbHydravisionTreeNode != null)
                        {
                            dbHydravisionTreeNode.Visible = true;
                            IDBTreePage dbHydravisionLeaf = dbHydravisionTreeNode.Add(LEAF_HYDRAVISION_SETTINGS, this, this.MyDBControlMainController, Settings_HELP);
                            if (dbHydravisionLeaf != null)
                            {
                                dbHydravisionLeaf.Visible = true;
                                dbHydravisionLeaf.LeafNode.Visible = true;
                                dbHydravisionLeaf.AddKeyWord(Hydravision.Settings.HydraVersionSettingsKeyWord);
                            }
                        }
                    }
                }
                else
                {
                    // In the non-advanced branch the HydraVision node's own visibility is left as
                    // the tree sets it; only the leaf is made visible.
                    dbHydravisionTreeNode = aspectRoot.Add(DBTreeNodes.SUB_HYDRAVISION);
                    if (dbHydravisionTreeNode != null)
                    {
                        IDBTreePage dbHydravisionLeaf = dbHydravisionTreeNode.Add(LEAF_HYDRAVISION_SETTINGS, this, this.MyDBControlMainController, Settings_HELP);
                        if (dbHydravisionLeaf != null)
                        {
                            dbHydravisionLeaf.Visible = true;
                            dbHydravisionLeaf.LeafNode.Visible = true;
                            dbHydravisionLeaf.AddKeyWord(Hydravision.Settings.HydraVersionSettingsKeyWord);
                        }
                    }
                }
                
            }
            catch (Exception e)
            {                
                // On failure the whole aspect subtree is hidden before the error is logged and
                // rethrown wrapped.
                aspectRoot.Visible = false;
                const string EXCEPTION_BUILD_TREE = "Building the tree failed";
                LogMessages.Exception(e, EXCEPTION_BUILD_TREE);
                throw new ApplicationException(EXCEPTION_BUILD_TREE, e);
            }
        }

        #endregion

        #region private Methods
        /// <summary>
        /// Idempotent: repeated calls keep the existing controller.
        /// </summary>
        private void PrepareForBuild()
        {
            if (null == MyDBControlMainController)
            {
                MyDBControlMainController = new DB_SettingsControl(MAIN_FORM);
            }
        }
        #endregion
    }



    /// <summary>
    /// Controller that hosts the WinForms settings page inside the dashboard's view-model page.
    /// </summary>
    internal class DB_SettingsControl : DBAspectViewModelController
    {
        private GUI_Settings MainForm;
        private DBPageWinformHostViewModel DBPageWinformHostViewModel_;

        /// <summary>
        /// Resource dictionary passed to the base as a single-entry list, addressed with a WPF pack
        /// URI.
        /// </summary>
        private static readonly string DB_Controller_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        #region Constructor/Destructor
        /// <summary>
        /// The view model is created inline for the base constructor, then read back via ViewModel
        /// so this class can reach its WinForms-hosting members.
        /// </summary>
        public DB_SettingsControl(string name)
            : base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"), new List<string>() { DB_Controller_Selector_Dictionary }, name, null)
        {
            DBPageWinformHostViewModel_ = ViewModel as DBPageWinformHostViewModel;
        }
        #endregion
        internal void Initialize_Client(StringHolder stringHolder, System.Windows.Forms.Panel drawArea)
        {
            return;
        }

        /// <summary>
        /// Destroys the view model first, then disposes the form, nulling both so the checks here
        /// and in DoHide skip them afterwards.
        /// </summary>
        public void Destroy_Client()
        {
            if (null != DBPageWinformHostViewModel_)
            {
                DBPageWinformHostViewModel_.Destroy();
                DBPageWinformHostViewModel_ = null;
            }

            if (MainForm != null)
            {
                MainForm.Dispose();
                MainForm = null;
            }

        }

        internal static void Cleanup_Client()
        {
        }

        /// <summary>
        /// Main entry for showing .
        /// </summary>
        protected override void DoShow(IDBTreePage nodeToShow)
        {
            if (null == nodeToShow)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }
            // The form is built on first show and reused; it is reassigned to the view model on
            // every show before the page is displayed.
            if (MainForm == null)
            {
                MainForm = new GUI_Settings(DBPageWinformHostViewModel_);
            }
            DBPageWinformHostViewModel_.IDBPageForm = MainForm;
            DBPageWinformHostViewModel_.Show(nodeToShow);
        }

        /// <summary>
        /// Two-page variant: both pages must be non-null, and the same form is reused for the swap.
        /// </summary>
        protected override void DoShow(IDBTreePage nodeToShow, IDBTreePage nodeToHide)
        {
            if (null == nodeToShow)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }
            if (null == nodeToHide)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }
            if (MainForm == null)
            {
                MainForm = new GUI_Settings(DBPageWinformHostViewModel_);
            }
            DBPageWinformHostViewModel_.IDBPageForm = MainForm;
            DBPageWinformHostViewModel_.Show(nodeToShow, nodeToHide);
        }

        /// <summary>
        /// Does nothing after Destroy_Client has cleared the view model; nodeToHide is passed on
        /// unchecked.
        /// </summary>
        protected override void DoHide(IDBTreePage nodeToHide)
        {           
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(nodeToHide);
            }
        }
    }
}
