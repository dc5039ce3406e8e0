/*
 * Adds a MultiDesk settings page to the dashboard's navigation trees and keeps that page's
 * visibility in step with the MDProp aspect's EnableMDFeature value. Check creates and registers
 * an instance. Initialize_Client then registers the localized labels, subscribes to MDProp updates
 * and creates the page controller. BuildTreeForAdvancedView then places leaves in each tree and
 * records them in two dictionaries, which MDPropValueUpdated later walks to show or hide the
 * pages. The localization keys, the Localised flag and StringHolder are static and shared by all
 * instances; Cleanup, Cleanup_Client and Destroy_Client undo this setup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.CLI.Aspect.MDProp.HydraVision.Shared;
using VELVIVEX.CLI.Aspect.MultiDesk.HydraVision.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Caste.HydraVision.Shared;

namespace VELVIVEX.CLI.Aspect.MultiDesk.HydraVision.Dashboard
{
    using Hydravision = VELVIVEX.Localization.Foundation.Private.Hydravision;
    /// <summary>
    /// Teardown is split between instance members (Destroy_Client) and static members (Cleanup,
    /// Cleanup_Client), because part of the state outlives any single instance.
    /// </summary>
    public sealed class DB_MultiDesk : DBAspect
    {
        #region Constants
        /// <summary>
        /// Passed as the help argument to every leaf that BuildTreeForAdvancedView adds.
        /// </summary>
        const string MultiDesk_HELP = "cot1281972230355";
        private const string MAIN_FORM = "MainForm";
        /// <summary>
        /// Serves both as the leaf name given to sub.Add and as the key of the inner
        /// NavigationTreePages dictionaries that MDPropValueUpdated looks up.
        /// </summary>
        private const string LEAF_HYDRAVISION_MULTIDESK = "Leaf_HydraVision_MultiDesk";
        #endregion Constants

        #region Localized texts
        /// <summary>
        /// These four keys are static and shared by all instances. The first constructor call that
        /// finds a key null creates it, and Cleanup sets them back to null so a later constructor
        /// creates them again.
        /// </summary>
        static ILocalisationKey HK_NextDesktopKey;

        static ILocalisationKey HK_PreviousDesktopKey;

        static ILocalisationKey HK_SwitchToDesktop1Key;

        static ILocalisationKey HK_MoveAllToDesktop1Key;
        #endregion Localized texts

        #region Check
        #region Public Methods
        public static void Check(HAdapter adapter)
        {
            // The null check sits outside the try, so a null adapter is reported directly rather
            // than being wrapped in the ApplicationException below.
            if (adapter == null)
                LogMessages.ReportNullArgumentAndThrowException("adapter");

            try
            {
                // An instance is added to the adapter only when the adapter exposes a MultiDesk
                // aspect marked VisibleToPRIRETIA. Otherwise nothing is added and nothing is
                // thrown.
                SMultiDesk sMultiDesk = (adapter.SAdapter.IAdapter.GetSAspect(SMultiDesk.AspectName)) as SMultiDesk;
                if ((sMultiDesk != null) && sMultiDesk.VisibleToPRIRETIA)
                {
                    DB_MultiDesk db_MultiDesk = new DB_MultiDesk(adapter, sMultiDesk);
                    adapter.AspectList.Add(db_MultiDesk);
                }
            }
            catch (Exception ex)
            {
                // Any failure while looking up the aspect or constructing the instance is logged
                // and rethrown as an ApplicationException that wraps the original exception.
                string errMessage = "Constructor failed";
                LogMessages.Exception(ex, errMessage);
                throw new ApplicationException(errMessage, ex);
            }
        }
        #endregion Public Methods
        #endregion Check

        /// <summary>
        /// Empty override; the instance's resources are released in Destroy_Client.
        /// </summary>
        public override void Destroy()
        {
        }

        public static void Cleanup()
        {
            HK_NextDesktopKey = null;
            HK_PreviousDesktopKey = null;
            HK_SwitchToDesktop1Key = null;
            HK_MoveAllToDesktop1Key = null;
        }

        #region Construction
        internal DB_MultiDesk(HAdapter adapter, SMultiDesk sSample) : base(SMultiDesk.AspectName, adapter, SHVCaste.CasteName)
        {
            // SAspect cannot be left null, so construction fails with ArgumentNullException after
            // logging.
            if (sSample == null)
            {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }

            SAspect = sSample;
            string caste_Name = SHVCaste.CasteName;
            string aspect_Name = SMultiDesk.AspectName;

            // Tree location node of the Operation All tree
            NavigationTreeNodes = new Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub>();
            NavigationTreePages = new Dictionary<IDBTreeNodeSub, Dictionary<string, IDBTreePage>>();

            #region Localized texts
            // Each key is built from the caste name, the aspect name and a fixed English phrase,
            // but only when the static field is still null, so later instances reuse the existing
            // key.
            if (HK_NextDesktopKey == null)
            {
                HK_NextDesktopKey = Localisations.NewILocalisationKey(new String[] { caste_Name, aspect_Name, "Activate Next Desktop" });
            }


            if (HK_PreviousDesktopKey == null)
            {
                HK_PreviousDesktopKey = Localisations.NewILocalisationKey(new String[] { caste_Name, aspect_Name, "Activate Previous Desktop" });
            }


            if (HK_SwitchToDesktop1Key == null)
            {
                HK_SwitchToDesktop1Key = Localisations.NewILocalisationKey(new String[] { caste_Name, aspect_Name, "Activate the first desktop" });
            }

            if (HK_MoveAllToDesktop1Key == null)
            {
                HK_MoveAllToDesktop1Key = Localisations.NewILocalisationKey(new String[] { caste_Name, aspect_Name, "Move All applications to the first desktop" });
            }
            #endregion Localized texts

            // The same delegate is added to MDProp's ValueUpdated in Initialize_Client, removed in
            // Destroy_Client, and wrapped for Dispatcher.Invoke in MDPropValueUpdated.
            NotifyMDPropValueUpdated = MDPropValueUpdated;
        }
        #endregion Construction

        #region Initialize DB Aspect
        /// <summary>
        /// Static, so it is shared by all instances; only Cleanup_Client resets it.
        /// </summary>
        static bool Localised = false;

        /// <summary>
        /// Called after all interface aspects are initialized.
        /// </summary>
        public override void Initialize_Client()
        {
            try
            {
                // Localised is static, so labels are registered only by the first instance to
                // initialize. This holds until Cleanup_Client clears the flag.
                if (!Localised)
                {
                    IDBForm MyIDBForm = DBUI.IDBForm;
                    MyIDBForm.AddLocalisation(HK_NextDesktopKey, Hydravision.MultiDesk.lblstrHKNextDesktop);
                    MyIDBForm.AddLocalisation(HK_PreviousDesktopKey, Hydravision.MultiDesk.lblstrHKPreviousDesktop);
                    MyIDBForm.AddLocalisation(HK_SwitchToDesktop1Key, Hydravision.MultiDesk.lblstrHKSwitchToDesktop1);
                    MyIDBForm.AddLocalisation(HK_MoveAllToDesktop1Key, Hydravision.MultiDesk.lblstrHKMoveAllToDesktop1);

                    Localised = true;
                }

                // The subscription is made at most once per instance; Destroy_Client removes it
                // and sets MDPropAspect back to null, so a later Initialize_Client subscribes
                // again.
                if (MDPropAspect == null)
                {
                    MDPropAspect = Adapter.SAdapter.IAdapter.GetSAspect(SMDProp.AspectName).IAspect;
                    MDPropAspect.ValueUpdated += NotifyMDPropValueUpdated;
                }

                // Finally assemble all the data in the model
                PrepareForBuild();
            }
            catch (Exception e)
            {
                // Exceptions are logged and not rethrown, so a failure here leaves the steps that
                // had already run in place.
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Shows or hides every recorded MultiDesk page from
        /// sMDProp.EnableMDFeature.Control.Current. For example, a current value of false hides
        /// each page and its leaf node under Display, FirePro or the plain HydraVision sub.
        /// </summary>
        public void MDPropValueUpdated(INamed sender, SCCAA newSCCAA)
        {
            // When the window or its dispatcher is null, no marshalling is possible, and the
            // method runs on the calling thread.
            if ((DBUI.WPFWindow != null) &&
                (DBUI.WPFWindow.Dispatcher != null) &&
                (!DBUI.WPFWindow.Dispatcher.CheckAccess()))
            {
                // If we're not the Main Thread, we will need to
                // call ourselves with the appropriate mechanism to
                // get onto the Main UI thread
                DBUI.WPFWindow.Dispatcher.Invoke(new ObArrayParamDelegate(NotifyMDPropValueUpdated), new object[] { sender, newSCCAA });

                return;
            }

            SMDProp sMDProp = newSCCAA as SMDProp;
            try
            {
                // An argument that is not an SMDProp is ignored.
                if (sMDProp != null)
                {
                    // Per widget values from SMDProp need to be copied to DBM_WidgetPanel/DBM_WidgetTreeView
                    // Here - it's about the visibility of the branch of the tree in the Dashboard corresponding to MultiDesk
                    foreach(var nodeKv in NavigationTreeNodes)
                    {
                        if (nodeKv.Value == null)
                        {
                            // Initial population of the tree nodes, hasn't happened yet
                            BuildTreeForAdvancedView(nodeKv.Key);
                        }
                        else
                        {
                            // The inner loop goes over all recorded pages, not just those
                            // belonging to the current root, so every tree's pages are updated on
                            // each pass.
                            foreach(var pageKv in NavigationTreePages)
                            {
                                var sub = pageKv.Key;
                                var page = NavigationTreePages[sub][LEAF_HYDRAVISION_MULTIDESK];
                                if (page != null)
                                {
                                    // Tree Nodes are not necessary to set visible but it's cheap
                                    page.Visible = sMDProp.EnableMDFeature.Control.Current;
                                    page.LeafNode.Visible = sMDProp.EnableMDFeature.Control.Current;
                                }
                            }
                        }
                    }
                }                
            }
            catch (Exception e)
            {
                LogMessages.Exception(e, "MDPropValueUpdated failed!");
            }
        }
        #endregion Initialize DB Aspect

        #region Destroy DB Aspect
        /// <summary>
        /// Each step checks for null before releasing, so a second call only repeats the static
        /// DB_MultiDeskControl.Cleanup_Client.
        /// </summary>
        public override void Destroy_Client()
        {
            if (MyDBControlMainController != null)
            {
                MyDBControlMainController.Destroy_Client();
                MyDBControlMainController = null;
            }
            if (MDPropAspect != null)
            {
                MDPropAspect.ValueUpdated -= NotifyMDPropValueUpdated;
                MDPropAspect = null;
            }
            DB_MultiDeskControl.Cleanup_Client();
        }

        public static void Cleanup_Client()
        {
            // Clearing the flag makes the next Initialize_Client register the labels again.
            if (Localised)
            {
                Localised = false;
            }

            // Assigning null through the property setter disposes the current holder.
            StringHolder = null;
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Called to add the navigation tree nodes (after all interface aspects are initialized)
        ///
        /// Nodes are Collapsible in the Navigation Tree view, Leaves are the Selectable Locations in the Navigation Tree view.
        /// <PRE>
        /// Aspect Name
        ///  +-Node1
        ///     +-Node1.1
        ///         +-Leaf1.1.1
        ///         +-Leaf1.1.2
        ///  +-Node2
        ///     +-Node2.1
        ///         +-Node2.1.1
        ///            +-Leaf2.1.1.1
        ///  +-Node3 (can be Mixed with Leafs)
        ///     +-Node3.1
        ///     +-Node3.1
        ///     +-Leaf3.3
        ///     +-Leaf3.4
        /// </PRE>
        ///    key  is caste name "caste_..."
        /// </summary>
        public override void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot)
        {
            // A null root adds nothing and records nothing.
            if(aspectRoot == null)
            {
                return;
            }
            
            try
            {
                // The leaves start visible only when a window of class SMultiDesk.MDClassName is
                // found, meaning a non-zero handle is returned.
                bool propsVisible = (0 != User32API.FindWindow(SMultiDesk.MDClassName, null));

                IDBTreeNodeSub sub = null;
                IDBTreePage leaf = null;

                // Advanced trees get the leaf under Display > HydraVision, and also under FirePro
                // > HydraVision when a FirePro node already exists. Other trees get it directly
                // under root > HydraVision.
                if (aspectRoot.UserType == UserType.Advanced)
                {
                    IDBTreeNodeSub display = null;
                    display = aspectRoot.Add(DBTreeNodes.SUB_DISPLAY);
                    if (display != null)
                    {
                        display.Visible = true;

                        sub = display.Add(DBTreeNodes.SUB_HYDRAVISION);

                        if (sub != null)
                        {
                            sub.Visible = true;
                            leaf = sub.Add(LEAF_HYDRAVISION_MULTIDESK, this, MyDBControlMainController, MultiDesk_HELP);

                            if (leaf != null)
                            {
                                leaf.Visible = propsVisible;
                                leaf.LeafNode.Visible = propsVisible;

                                leaf.AddKeyWord(Hydravision.MultiDesk.HydraVersionMultiDeskKeyWord);

                                // There can be more than one navigation tree
                                if (!NavigationTreeNodes.ContainsKey(aspectRoot))
                                {
                                    NavigationTreeNodes.Add(aspectRoot, null);
                                }
                                if (!NavigationTreePages.ContainsKey(display))
                                {
                                    NavigationTreePages.Add(display, new Dictionary<string, IDBTreePage>());
                                }
                                // NavigationTreeNodes keeps only the last HydraVision sub added
                                // for this root. With a FirePro node present, the FirePro branch
                                // below replaces this value.
                                NavigationTreeNodes[aspectRoot] = sub;
                                // In advanced trees, pages are keyed by the Display or FirePro
                                // parent node rather than by the HydraVision sub. With FirePro
                                // present, the map holds two parents, each mapping the leaf name
                                // to its own page.
                                NavigationTreePages[display][LEAF_HYDRAVISION_MULTIDESK] = leaf;
                            }
                        }
                    }

                    // For FirePro, HydraVision is also added under the FirePro node
                    IDBTreeNodeSub firepro = null;
                    firepro = aspectRoot.FindSub(DBTreeNodes.SUB_FIREPRO, false);
                    if (firepro != null)
                    {
                        firepro.Visible = true;

                        sub = firepro.Add(DBTreeNodes.SUB_HYDRAVISION);

                        if (sub != null)
                        {
                            sub.Visible = true;
                            leaf = sub.Add(LEAF_HYDRAVISION_MULTIDESK, this, MyDBControlMainController, MultiDesk_HELP);

                            if (leaf != null)
                            {
                                leaf.Visible = propsVisible;
                                leaf.LeafNode.Visible = propsVisible;

                                leaf.AddKeyWord(Hydravision.MultiDesk.HydraVersionMultiDeskKeyWord);

                                // There can be more than one navigation tree
                                if (!NavigationTreeNodes.ContainsKey(aspectRoot))
                                {
                                    NavigationTreeNodes.Add(aspectRoot, null);
                                }
                                if (!NavigationTreePages.ContainsKey(firepro))
                                {
                                    NavigationTreePages.Add(firepro, new Dictionary<string, IDBTreePage>());
                                }
                                NavigationTreeNodes[aspectRoot] = sub;
                                NavigationTreePages[firepro][LEAF_HYDRAVISION_MULTIDESK] = leaf;
                            }
                        }
                    }
                }
                else
                {
                    // Unlike the advanced branch, this path never sets the visibility of the sub
                    // node itself.
                    sub = aspectRoot.Add(DBTreeNodes.SUB_HYDRAVISION);
                    if (sub != null)
                    {
                        leaf = sub.Add(LEAF_HYDRAVISION_MULTIDESK, this, MyDBControlMainController, MultiDesk_HELP);

                        if (leaf != null)
                        {
                            leaf.Visible = propsVisible;
                            leaf.LeafNode.Visible = propsVisible;

                            leaf.AddKeyWord(Hydravision.MultiDesk.HydraVersionMultiDeskKeyWord);

                            // There can be more than one navigation tree
                            if (!NavigationTreeNodes.ContainsKey(aspectRoot))
                            {
                                NavigationTreeNodes.Add(aspectRoot, null);
                            }
                            if (!NavigationTreePages.ContainsKey(sub))
                            {
                                NavigationTreePages.Add(sub, new Dictionary<string, IDBTreePage>());
                            }
                            NavigationTreeNodes[aspectRoot] = sub;
                            // Here the page is keyed by the HydraVision sub itself.
                            NavigationTreePages[sub][LEAF_HYDRAVISION_MULTIDESK] = leaf;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessages.ReportExceptionAndThrowException(ex, "Reading Desktop Names failed!");
            }
        }

        void PrepareForBuild()
        {
            // Runs once per instance; later calls keep the existing controller, which
            // Destroy_Client clears.
            if (MyDBControlMainController == null) 
            {
                MyDBControlMainController = new DB_MultiDeskControl(MAIN_FORM);
            }
        }
        #endregion

        #region Attributes
        private DB_MultiDeskControl MyDBControlMainController;

        /// <summary>
        /// Maps each navigation tree root to the HydraVision sub that was added last under it.
        /// </summary>
        Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub> NavigationTreeNodes;

        /// <summary>
        /// Maps a parent node to a dictionary from leaf name to page. MDPropValueUpdated reads
        /// every entry under LEAF_HYDRAVISION_MULTIDESK.
        /// </summary>
        Dictionary<IDBTreeNodeSub, Dictionary<string, IDBTreePage>> NavigationTreePages;

        #region StringHolder
        internal static StringHolder StringHolder_;

        /// <summary>
        /// The getter creates a holder on first use. Assigning null disposes the current holder,
        /// while assigning a non-null value replaces it without disposing the previous one.
        /// </summary>
        internal static StringHolder StringHolder
        {
            get
            {
                if (StringHolder_ == null)
                {
                    StringHolder_ = new StringHolder();
                }
                return StringHolder_;
            }
            set
            {
                if (value == null)
                {
                    if (StringHolder_ != null)
                    {
                        StringHolder_.Dispose();
                    }
                }
                StringHolder_ = value;
            }
        }
        #endregion

        #region Related Aspects

        /// <summary>
        /// The MDProp aspect whose ValueUpdated event this instance is subscribed to; it is null
        /// whenever no subscription is active.
        /// </summary>
        IAspect MDPropAspect;
        #endregion

        #region Notifications
        /// <summary>
        /// Set once in the constructor to MDPropValueUpdated, so adding and removing the handler
        /// use the same delegate instance.
        /// </summary>
        readonly NotifyCCAA NotifyMDPropValueUpdated;
        #endregion
        #endregion

        /// <summary>
        /// Has the same signature as MDPropValueUpdated, so the handler can be passed to
        /// Dispatcher.Invoke with its two arguments packed in an object array.
        /// </summary>
        private delegate void ObArrayParamDelegate(INamed sender, SCCAA newSCCAA);
    }
}
