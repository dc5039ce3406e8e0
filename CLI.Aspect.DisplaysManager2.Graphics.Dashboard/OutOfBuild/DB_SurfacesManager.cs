/*
 * Adds a display-management entry to the dashboard navigation tree for each graphics adapter and
 * keeps that entry's visibility current. Check validates the adapter, fills static caches, scans
 * the adapters once for the MGPUSLS and LANLETRA display flags, and registers an instance.
 * BuildNavigationTree records, for each root, the sub node and pages it created. The caste and
 * adapter update handlers read those records, recompute the LANLETRA flag and switch the pages'
 * visibility inside UpdateTransaction. The client methods register the revert prompt once per
 * session, subscribe to adapter updates and undo all of this on teardown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.CCCMessageBox;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.PCKGHLP.Foundation.Private;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    public sealed class DB_SurfacesManager : DB_GraphicAspects
    {
        #region Variables

        /// <summary>
        /// Built by CreateDMController and torn down by DestroyDMController; stays null when the
        /// ShowDisplayPropsPage setting is off.
        /// </summary>
        private DB_SurfacesManagerAdvControl DBSurfaceManagerAdvController;
        /// <summary>
        /// Passed to the Mode leaf in BuildNavigationTree, so that leaf gets null unless
        /// CreateDMController has already run.
        /// </summary>
        private DB_ModeControl DBModeController;
        /// <summary>
        /// Holds the caste update handler as a delegate; it is assigned once, in the constructor.
        /// </summary>
        private readonly NotifyGraphicsCaste dmNotifyGraphicsCasteValueUpdated;
        /// <summary>
        /// Static, so the revert hook is set up by the first Initialize_Client of any instance and
        /// by no later one until Cleanup_Client clears the flag.
        /// </summary>
        private static bool localised;
        /// <summary>
        /// Created on first read; setting null disposes the current holder, and the next read then
        /// creates a fresh one.
        /// </summary>
        internal static StringHolder1 stringHolder1 { get { return _stringHolder1 ?? (_stringHolder1 = new StringHolder1()); } set { if (value == null && _stringHolder1 != null) _stringHolder1.Dispose(); _stringHolder1 = value; } }
        private static StringHolder1 _stringHolder1;

        private static IGraphicsCaste IGraphicsCaste;
        /// <summary>
        /// Kept in a field so Destroy_Client can remove the same delegate instance that
        /// Initialize_Client added.
        /// </summary>
        private NotifyCCAA AdapterValueUpdatedHandler_;
        private SGraphicsAdapter LatestSGA_; // to controll the eventActions flooding while update mode process
        /// <summary>
        /// Cached by Check; the adapter update handler and IsSLS30 cast it back to HCaste to reach
        /// every adapter of the caste.
        /// </summary>
        private static IDBGraphicsCaste IDBGraphicsCaste_;
        /// <summary>
        /// Newest caste snapshot; HandleGraphicsCasteValueUpdated uses it to ignore updates that
        /// are not newer and then replaces it.
        /// </summary>
        private static SGraphicsCaste SGraphicsCaste_;

        /// <summary>
        /// Non-null while the revert handler is subscribed; DM_RevertInitialize checks it so the
        /// handler is never added twice.
        /// </summary>
        private static RequestRevertDialog RequestRevertDialog;

        private const string MAIN_FORM = "Main Form";
        private const string LEAF_DANDD = "Leaf_Displays_DnD";
        private const string LEAF_DANDD_MGPUSLS = "Leaf_Displays_DnDMGPUSLS";
        private const string LEAF_DANDD_MMSLS = "Leaf_Displays_DnD_MMSLS";
        private const string LEAF_MODE = "Leaf_Mode";
        private const string ADV_HELP_FILE_NAME = "cot1281982516045";
        private const string ADV_MODE_HELP_FILE_NAME = "cot1281982179897";

        /// <summary>
        /// Seconds the revert prompt waits before closing itself with its default answer.
        /// </summary>
        private const int REVERT_TIMER_SECONDS = 15;

        /// <summary>
        /// Maps each root seen by BuildNavigationTree to the sub node it created; the value is null
        /// when no sub node was added, and the update handlers then rebuild that root from scratch.
        /// </summary>
        private Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub> NavigationTreeNodes = new Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub>();
        /// <summary>
        /// For each root, the pages keyed by leaf name; exactly one of the two drag-and-drop keys
        /// is written, chosen by MGPUSLSSupported, and the update handlers read back with the same
        /// choice.
        /// </summary>
        private Dictionary<IDBTreeNodeRoot, Dictionary<String, IDBTreePage>> NavigationTreePages = new Dictionary<IDBTreeNodeRoot, Dictionary<string, IDBTreePage>>();
        /// <summary>
        /// Static and OR-ed across adapters, so one adapter reporting MGPU display support sets it
        /// for the whole caste.
        /// </summary>
        private static bool MGPUSLSSupported;
        /// <summary>
        /// Stops Check from scanning the adapters again until Cleanup resets it.
        /// </summary>
        private static bool MGPUSLSSupport_Initialized = false;
        private static bool isLANLETRADisplayAvailable;
        /// <summary>
        /// Null until IsSLS30 first computes it; after that the cached value is returned.
        /// </summary>
        private static bool? sls30;
        #endregion

        #region Constructors

        /// <summary>
        /// Only stores the caste update handler; registration with the adapter's aspect list is
        /// done by Check.
        /// </summary>
        internal DB_SurfacesManager(HAdapter adapter)
            : base(SGraphicsCaste.SurfacesManager_Name, adapter, SGraphicsCaste.CasteName)
        {
            string casteName = SGraphicsCaste.CasteName;
            string aspectName = SGraphicsCaste.DisplaysManager_Name;
            dmNotifyGraphicsCasteValueUpdated = HandleGraphicsCasteValueUpdated;
        }

        /// <summary>
        /// Does nothing unless the incoming caste is newer than the cached one. For each recorded
        /// root it either rebuilds the tree or hides both pages, recomputes the LANLETRA flag and
        /// shows them again according to it. Errors, including the null-argument ones, are logged
        /// and not passed on.
        /// </summary>
        private void HandleGraphicsCasteValueUpdated(SCaste newSCaste, SAdapter[] newSAdapters)
        {
            try
            {
                if (newSCaste == null)
                {
                    LogMessages.ReportNullArgumentAndThrowException("newSCaste");
                }

                if (newSAdapters == null)
                {
                    LogMessages.ReportNullArgumentAndThrowException("newSAdapters");
                }

                if (newSCaste.IsNewerThan(SGraphicsCaste_))
                {

                    // The as-cast leaves the cache null when the caste is not an SGraphicsCaste.
                    SGraphicsCaste_ = newSCaste as SGraphicsCaste;

                    foreach (KeyValuePair<IDBTreeNodeRoot, IDBTreeNodeSub> kvp in NavigationTreeNodes)
                    {
                        if (kvp.Key != null)
                        {
                            // The captured kvp belongs to this iteration, so each transaction
                            // works on its own root.
                            kvp.Key.UpdateTransaction(this, delegate
                            {
                                if (kvp.Value == null)
                                {
                                    // No sub node was recorded for this root, so the base class
                                    // builds the root again instead of the pages being toggled.
                                    base.BuildNavigationTree(kvp.Key);
                                    return;
                                }

                                IDBTreePage LEAF_DANDD_Panel;
                                if (MGPUSLSSupported)
                                {
                                    // The dictionary indexer throws if the key is absent;
                                    // BuildNavigationTree writes the key that matches the current
                                    // MGPUSLSSupported.
                                    LEAF_DANDD_Panel = NavigationTreePages[kvp.Key][LEAF_DANDD_MGPUSLS];
                                }
                                else
                                {
                                    LEAF_DANDD_Panel = NavigationTreePages[kvp.Key][LEAF_DANDD];
                                }

                                IDBTreePage LEAF_MODE_Panel = NavigationTreePages[kvp.Key][LEAF_MODE];

                                // Both pages are hidden first, so they stay hidden when no adapter
                                // qualifies below.
                                if (LEAF_DANDD_Panel != null)
                                {
                                    LEAF_DANDD_Panel.Visible = false;
                                    LEAF_DANDD_Panel.LeafNode.Visible = false;
                                }

                                if (LEAF_MODE_Panel != null)
                                {
                                    LEAF_MODE_Panel.Visible = false;
                                    LEAF_MODE_Panel.LeafNode.Visible = false;
                                }

                                // Must run before the loop because the visibility set below copies
                                // the freshly computed flag.
                                UpdateLANLETRADisplaysAvailability(newSAdapters);
                               

                                // Only the first active adapter whose displays usability item is
                                // visible decides; for example, with adapters [inactive, active
                                // and visible, active and visible], the second one sets the pages
                                // and the loop stops.
                                for (int i = 0; i < newSAdapters.Length; i++)
                                {
                                    SGraphicsAdapter sGA = newSAdapters[i] as SGraphicsAdapter;
                                    if (sGA != null &&
                                        sGA.Active)
                                    {
                                        if (sGA.UsabilityDisplaysManager.VisibleToPRIRETIA)
                                        {
                                            if (LEAF_DANDD_Panel != null)
                                            {
                                                LEAF_DANDD_Panel.LeafNode.Visible = isLANLETRADisplayAvailable;
                                                LEAF_DANDD_Panel.Visible = isLANLETRADisplayAvailable;
                                                LEAF_DANDD_Panel.AddKeyWord(DisplaysManager.DisplaysManagerDandDKeyWord);
                                            }

                                            // Without a Mode page there is nothing left to set, so
                                            // the loop ends after the drag-and-drop page.
                                            if (LEAF_MODE_Panel == null)
                                            {
                                                break;
                                            }

                                            LEAF_MODE_Panel.LeafNode.Visible = isLANLETRADisplayAvailable;
                                            LEAF_MODE_Panel.Visible = isLANLETRADisplayAvailable;

                                            LEAF_MODE_Panel.AddKeyWord(DisplaysManager.DisplaysManagerDesktopPropertiesModeKeyWord);

                                            break;
                                        }
                                    }
                                }
                            }, null);
                        }
                    }
                    
                }
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }
        
        /// <summary>
        /// Sets the static LANLETRA flag true when some active adapter has an available LANLETRA
        /// display whose DisplayStatus is true. The flag is cleared first so an old true does not
        /// survive. For example, adapter A inactive with such a display and adapter B active with
        /// DisplayStatus false gives false. A null array or an adapter that is not an
        /// SGraphicsAdapter throws after the flag has been cleared.
        /// </summary>
        private void UpdateLANLETRADisplaysAvailability(SAdapter[] sAdapters)
        {
            isLANLETRADisplayAvailable = false;
            
            if (sAdapters == null)
            {
                LogMessages.ReportNullObjectAndThrowException("sAdapters");
            }

            foreach (SAdapter adapter in sAdapters)
            {
                SGraphicsAdapter sGA = adapter as SGraphicsAdapter;
                
                if (sGA == null)
                {
                    LogMessages.ReportErrorAndThrowException("sGA");
                }

                foreach (DisplayInfo info in sGA.DisplaysManagerInfo.GetAvailableDisplays())
                {
                    if (info.IsLANLETRADisplay && info.DisplayStatus && sGA.Active)
                    {
                        isLANLETRADisplayAvailable = true;
                        break;
                    }
                }

                // The first match already settles the result, so the remaining adapters are
                // skipped.
                if (isLANLETRADisplayAvailable)
                {
                    break;
                }
            }

        }


        /// <summary>
        /// Validates the adapter and its caste, caches the caste objects in static fields and adds
        /// a new instance to the adapter's aspect list. Any failure, including the null checks
        /// below, is rethrown as a new exception whose message starts with "Constructor failed: ".
        /// </summary>
        public static void Check(HAdapter adapter)
        {
            try
            {
                SGraphicsCaste_ = adapter.Caste.SCaste as SGraphicsCaste;
                if (SGraphicsCaste_ == null)
                {
                    LogMessages.ReportNullObjectAndThrowException("sGraphicsCaste");
                }

                IComponent iComponent = SGraphicsCaste_.IComponent;
                if (iComponent == null)
                {
                    LogMessages.ReportNullObjectAndThrowException("iComponent");
                }

                IGraphicsAdapter iGraphicsAdapter = adapter.SAdapter.IAdapter as IGraphicsAdapter;
                if (iGraphicsAdapter == null)
                {
                    LogMessages.ReportNullObjectAndThrowException("iGraphicsAdapter");
                }

                SGraphicsAdapter sga = adapter.SAdapter as SGraphicsAdapter;
                if (sga == null)
                {
                    LogMessages.ReportNullObjectAndThrowException("sga");
                }

                IDBGraphicsCaste_ = adapter.Caste as IDBGraphicsCaste;

                ICaste iCaste = adapter.Caste.SCaste.ICaste;
                // Assigned before the null check on iCaste, and left null when the caste does not
                // implement IGraphicsCaste; the revert prompt then never shows.
                IGraphicsCaste = iCaste as IGraphicsCaste;
                if (iCaste == null)
                {
                    LogMessages.ReportNullObjectAndThrowException("iCaste");
                }

                int number_of_adapters = iCaste.GetNumberOfAdapters();
                if (number_of_adapters == 0)
                {
                    LogMessages.ReportErrorAndThrowException("Number of adapters is 0");
                }

                SAdapter[] sAdapters = iCaste.GetSAdapters();
                if (sAdapters == null)
                {
                    LogMessages.ReportNullObjectAndThrowException("sAdapters");
                }

                // Runs once until Cleanup; the first pass sets both static flags for every later
                // instance.
                if (!MGPUSLSSupport_Initialized)
                {
                    foreach (SAdapter adapter_header in sAdapters)
                    {
                        SGraphicsAdapter sGraphicsAdapter = adapter_header as SGraphicsAdapter;
                        if (sGraphicsAdapter == null)
                        {
                            LogMessages.ReportErrorAndThrowException("sGA");
                        }
                        MGPUSLSSupported |= sGraphicsAdapter.IsMGPUDisplaySupported;
                        // Set inside the loop, so the scan counts as done only once at least one
                        // adapter has been examined.
                        MGPUSLSSupport_Initialized = true;

                        foreach (DisplayInfo info in sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays())
                        {
                            if (info.IsLANLETRADisplay && info.DisplayStatus && sGraphicsAdapter.Active)
                            {
                                isLANLETRADisplayAvailable = true;
                                break;
                            }

                        }

                        // Both flags can only go from false to true here, so once both are true
                        // the remaining adapters cannot change anything.
                        if (MGPUSLSSupported && isLANLETRADisplayAvailable)
                        {
                            break;
                        }
                    }
                }

                if (adapter.AspectList != null)
                {
                    DB_SurfacesManager dbSurfacesManager = new DB_SurfacesManager(adapter);

                    // The new aspect starts without an SAspect value.
                    dbSurfacesManager.SAspect = null;
                    adapter.AspectList.Add(dbSurfacesManager);
                }

                IDBGraphicsCaste_ = adapter.Caste as IDBGraphicsCaste;
                
            }
            catch (Exception e)
            {
                LogMessages.ReportErrorAndThrowException("Constructor failed: " + e.Message);
            }
        }

        public override void Destroy()
        {
            
        }

        /// <summary>
        /// Clearing the initialized flag makes the next Check scan the adapters again;
        /// isLANLETRADisplayAvailable is not touched here.
        /// </summary>
        public static void Cleanup()
        {
            MGPUSLSSupported = false;
            MGPUSLSSupport_Initialized = false;
        }

        #endregion
        #region Client Functions

        /// <summary>
        /// The revert setup runs only for the first client of the session. Event subscription and
        /// controller creation happen for every instance.
        /// </summary>
        public override void Initialize_Client()
        {

            if (!localised)
            {
                IDBForm iDBForm = DBUI.IDBForm;
                localised = true;

                bool DM_RevertExists = false;
                foreach (HAspect q in Adapter.AspectList)
                {
                    // When the DB_DisplaysManager aspect is in the same adapter's list, the revert
                    // prompt is left to it and not registered here.
                    if (q.InstanceName.Equals("DB_DisplaysManager"))
                    {
                        DM_RevertExists = true;
                        break;
                    }
                }
                //if DM_Revert is already existing let it to handle the control Panel in CCC
                if (!DM_RevertExists)
                {
                    DM_RevertInitialize();
                }
            }

            AdapterValueUpdatedHandler_ = AdapterValueUpdatedHandlerWorker;
            (Adapter as IDBAdapter).ValueUpdated += AdapterValueUpdatedHandler_;

            // The controllers are created only when this setting reads as true.
            if (Services.TRUE(Settings.ReadSetting(new[] { string.Empty }, "ShowDisplayPropsPage")))
            {
                CreateDMController();
            }
        }

        /// <summary>
        /// Destroys the controllers and unsubscribes from adapter updates. It then makes the
        /// Windows taskbar visible again if it exists but is hidden; 5 is the Win32 SW_SHOW
        /// command.
        /// </summary>
        public override void Destroy_Client()
        {
            DestroyDMController();
            (Adapter as IDBAdapter).ValueUpdated -= AdapterValueUpdatedHandler_;

            IntPtr taskbar = User32APIs.FindWindow("Shell_TrayWnd", "");
            if (User32APIs.IsWindow(taskbar) != 0 && User32APIs.IsWindowVisible(taskbar) == 0)
            {
                User32APIs.ShowWindow(taskbar, 5);
            }
        }



        /// <summary>
        /// Static teardown: removes the revert handler (failures are logged), clears localised so
        /// the next Initialize_Client can register again, disposes the string holder and passes
        /// cleanup on to both controller types.
        /// </summary>
        public static void Cleanup_Client()
        {

            if (RequestRevertDialog != null)
            {
                try
                {
                    DBUI.IDBForm.RevertAfterComponentUpdated -= RequestRevertDialog;
                }
                catch (Exception exception)
                {
                    LogMessages.Exception(exception);
                }

                RequestRevertDialog = null;
            }

            if (localised)
            {
                localised = false;
            }
            // Goes through the property setter, which disposes the existing holder.
            stringHolder1 = null;
            DB_SurfacesManagerAdvControl.Cleanup_Client();
            DB_ModeControl.Cleanup_Client();
        }

		
		/// <summary>
		/// Records the root in both dictionaries and adds the desktop sub node with the Mode leaf
		/// when any of the four displays items is visible. A null root throws before the try block,
		/// so that error is not wrapped; any later failure is logged and rethrown as an
		/// ApplicationException.
		/// </summary>
		public override void BuildNavigationTree(IDBTreeNodeRoot aspectRoot)
        {
            if (aspectRoot == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("aspectRoot");
            }

            IDBTreePage LEAF_DANDD_Panel = null;
            IDBTreePage LEAF_MODE_Panel = null;
            try
            {
                SGraphicsAdapter sGA = ((HAdapter)this.Adapter).SAdapter as SGraphicsAdapter;

                DisplaysManagerInfo dmInfo = sGA.DisplaysManagerInfo;

                // The ContainsKey checks let the same root be built again without Add throwing;
                // values are then overwritten.
                if (!NavigationTreeNodes.ContainsKey(aspectRoot))
                {
                    NavigationTreeNodes.Add(aspectRoot, null);
                }


                if (!NavigationTreePages.ContainsKey(aspectRoot))
                {
                    NavigationTreePages.Add(aspectRoot, new Dictionary<String, IDBTreePage>());
                }

                IDBTreeNodeSub subLeaf = null;

                if (dmInfo != null)
                {

                    // When none of the four items is visible, subLeaf stays null and the root is
                    // recorded with a null sub node, which makes the update handlers rebuild it
                    // later.
                    if (dmInfo.Mapping.VisibleToPRIRETIA || dmInfo.Mode.VisibleToPRIRETIA || dmInfo.Primary.VisibleToPRIRETIA || dmInfo.Active.VisibleToPRIRETIA)
                    {
                        subLeaf = aspectRoot.Add(DBTreeNodes.SUB_DISPLAY_DESKTOP);

                        if (subLeaf != null)
                        {
                            subLeaf.Visible = true;

                            LEAF_MODE_Panel = subLeaf.Add(LEAF_MODE, this, DBModeController, ADV_MODE_HELP_FILE_NAME);
                            if (LEAF_MODE_Panel != null)
                            {
                                // The page is shown only when displays usability is visible and an
                                // active LANLETRA display was found.
                                LEAF_MODE_Panel.Visible = sGA.UsabilityDisplaysManager.VisibleToPRIRETIA && isLANLETRADisplayAvailable;
                                LEAF_MODE_Panel.LeafNode.Visible = sGA.UsabilityDisplaysManager.VisibleToPRIRETIA && isLANLETRADisplayAvailable;
                                LEAF_MODE_Panel.AddKeyWord(DisplaysManager.DisplaysManagerDesktopPropertiesModeKeyWord);
                            }
                 
                        }
                    }

                    NavigationTreeNodes[aspectRoot] = subLeaf;
                    if (MGPUSLSSupported)
                    {
                        // The drag-and-drop slot is written from LEAF_DANDD_Panel, which this
                        // method never assigns, so that slot holds null and the handlers' null
                        // checks skip it.
                        NavigationTreePages[aspectRoot][LEAF_DANDD_MGPUSLS] = LEAF_DANDD_Panel;
                    }
                    else
                    {
                        NavigationTreePages[aspectRoot][LEAF_DANDD] = LEAF_DANDD_Panel;
                    }
                    NavigationTreePages[aspectRoot][LEAF_MODE] = LEAF_MODE_Panel;
                }
                else
                {
                    // With no displays info the root keeps a null sub node and an empty page
                    // dictionary.
                    LogMessages.LogError("DisplaysManagerInfo object is null!");
                }

            }
            catch (Exception exception)
            {
                string error = "Building the tree failed";
                LogMessages.Exception(exception, error);
                throw new ApplicationException(error, exception);
            }
        }

        /// <summary>
        /// Ignores updates that are not graphics adapters or not newer than the last one seen. A
        /// newer one is remembered even when it is inactive or hidden, and the method then stops.
        /// Otherwise it recomputes the LANLETRA flag over all adapters of the caste and sets both
        /// pages of each root to that flag. Errors are logged only.
        /// </summary>
        private void AdapterValueUpdatedHandlerWorker(INamed sender, SCCAA newSCCAA)
        {
            try
            {
                SGraphicsAdapter sga = newSCCAA as SGraphicsAdapter;
                if (sga == null || !sga.IsNewerThan(LatestSGA_))
                {
                    return;
                }

                // Stored before the checks below, so a later update is compared with this one even
                // if this one is not acted on.
                LatestSGA_ = sga;

                if (!LatestSGA_.Active || !LatestSGA_.UsabilityDisplaysManager.VisibleToPRIRETIA)
                {
                    return;
                }

                UpdateLANLETRADisplaysAvailability(((HCaste)IDBGraphicsCaste_).SCaste.ICaste.GetSAdapters());
                foreach (KeyValuePair<IDBTreeNodeRoot, IDBTreeNodeSub> kvp in NavigationTreeNodes)
                {
                    if (kvp.Key != null)
                    {
                        kvp.Key.UpdateTransaction(this, delegate
                        {
                            if (kvp.Value == null)
                            {
                                base.BuildNavigationTree(kvp.Key);
                                return;
                            }


                            IDBTreePage LEAF_DANDD_Panel;
                            if (MGPUSLSSupported)
                            {
                                LEAF_DANDD_Panel = NavigationTreePages[kvp.Key][LEAF_DANDD_MGPUSLS];
                            }
                            else
                            {
                                LEAF_DANDD_Panel = NavigationTreePages[kvp.Key][LEAF_DANDD];
                            }

                            IDBTreePage LEAF_MODE_Panel = NavigationTreePages[kvp.Key][LEAF_MODE];

                            if (LEAF_DANDD_Panel != null)
                            {
                                LEAF_DANDD_Panel.Visible = false;
                                LEAF_DANDD_Panel.LeafNode.Visible = false;
                            }
                            if (LEAF_MODE_Panel != null)
                            {
                                LEAF_MODE_Panel.Visible = false;
                                LEAF_MODE_Panel.LeafNode.Visible = false;
                            }

                            // Unlike the caste handler there is no per-adapter check here; the
                            // pages follow the flag alone.
                            if (LEAF_DANDD_Panel != null)
                            {
                                LEAF_DANDD_Panel.LeafNode.Visible = isLANLETRADisplayAvailable;
                                LEAF_DANDD_Panel.Visible = isLANLETRADisplayAvailable;
                                LEAF_DANDD_Panel.AddKeyWord(DisplaysManager.DisplaysManagerDandDKeyWord);
                            }

                            if (LEAF_MODE_Panel != null)
                            {
                                LEAF_MODE_Panel.LeafNode.Visible = isLANLETRADisplayAvailable;
                                LEAF_MODE_Panel.Visible = isLANLETRADisplayAvailable;

                                LEAF_MODE_Panel.AddKeyWord(DisplaysManager.DisplaysManagerDesktopPropertiesModeKeyWord);
                            }


                        }, null);
                    }
                }

            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

        /// <summary>
        /// Works out on the first call whether mixed-mode SLS is supported and caches the answer in
        /// the static sls30, so every later call returns the same value.
        /// </summary>
        private bool IsSLS30()
        {

            if (!sls30.HasValue)
            {
                IRuntimeConnector runtimeConnector;
                IDisplayManagerCCAAContext dmContext = new DisplayManagerCCAANContext(out runtimeConnector);

                IGraphicsCaste iGraphicsCaste = ((HCaste)IDBGraphicsCaste_).SCaste.ICaste as IGraphicsCaste;

                List<SGraphicsAdapter> sGAs = new List<SGraphicsAdapter>();

                // An adapter whose SAdapter is not an SGraphicsAdapter is added as null.
                foreach (HAdapter a in (iGraphicsCaste as HCaste).AdapterList)
                {
                    sGAs.Add(a.SAdapter as SGraphicsAdapter);
                }

                // The connector is given the caste, its adapters and the graphics caste before the
                // context is queried, so the answer reflects the current snapshot.
                runtimeConnector.Update(((HCaste)IDBGraphicsCaste_).SCaste, sGAs, iGraphicsCaste);

                sls30 = dmContext.MixedModeSlsSupported();
            }
            return sls30.Value;
        }

        #region - MODEL DATA -

        /// <summary>
        /// Subscribes the revert prompt to the form's after-update event; the non-null field marks
        /// it as done, and subscription errors are only logged.
        /// </summary>
        private static void DM_RevertInitialize()
        {
            if (RequestRevertDialog != null)
            {
                return;
            }

            try
            {
                RequestRevertDialog = DmContext__OnAfterComponentUpdated;
                DBUI.IDBForm.RevertAfterComponentUpdated += RequestRevertDialog;

            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

        /// <summary>
        /// Asks the user to keep or revert changes when the caste reports a restore point. YES
        /// calls Keep; any other result, including the timed default NO, calls Restore and returns
        /// true. Returns false when nothing can be restored or no graphics caste is cached.
        /// </summary>
        private static bool DmContext__OnAfterComponentUpdated()
        {
            bool revertOccured = false;

            if (IGraphicsCaste != null && IGraphicsCaste.IsRestoreAvailable())
            {
                CCCMessageBox caccMessageBox = new CCCMessageBox(DisplaysManager.RevertMessage, VELVIVEX.Localization.Foundation.Private.Dashboard.CCCTitle, CCCMessageBox.IMAGEID.Question, new[] { CCCMessageBox.CLICKED_DIALOG_RESULT.YES, CCCMessageBox.CLICKED_DIALOG_RESULT.NO }, REVERT_TIMER_SECONDS) { AutoCloseTextTemplate = Common.Reverting_Timered };
                // close the dialog with an action equivalent to default action if the dialog is idle for a long time
                caccMessageBox.SetDefaultButton(CCCMessageBox.CLICKED_DIALOG_RESULT.NO);

                if (caccMessageBox.ShowDialog(DBUI.WPFWindow) == CCCMessageBox.CLICKED_DIALOG_RESULT.YES)
                {
                    IGraphicsCaste.Keep();
                }
                else
                {
                    IGraphicsCaste.Restore();
                    revertOccured = true;
                }
            }
            return revertOccured;
        }

        #endregion

        #region - WORKERS -

        /// <summary>
        /// Creates each controller only if it is missing, so repeated calls keep the existing
        /// instances.
        /// </summary>
        private void CreateDMController()
        {
            if (DBSurfaceManagerAdvController == null)
            {
                DBSurfaceManagerAdvController = new DB_SurfacesManagerAdvControl(MAIN_FORM);
            }

            if (DBModeController == null)
            {
                DBModeController = new DB_ModeControl(MAIN_FORM);
            }
        }

        /// <summary>
        /// Nulling each controller after destroying it makes a second call do nothing and lets
        /// CreateDMController build new ones.
        /// </summary>
        private void DestroyDMController()
        {
            if (DBSurfaceManagerAdvController != null)
            {
                DBSurfaceManagerAdvController.Destroy_Client();
                DBSurfaceManagerAdvController = null;
            }

            if (DBModeController != null)
            {
                DBModeController.Destroy_Client();
                DBModeController = null;
            }
        }
        #endregion
        #endregion
    }

}
