/*
 * Builds the dashboard view for CV displays of a graphics adapter. The static Check factory
 * creates one DB_DeviceCV per visible CV display, or a single one for a null driver, and adds it
 * to the adapter's aspect list. Each instance then runs Initialize_Client, which creates the four
 * page controls; BuildNavigationTree, which hangs those controls as leaf pages under a CV node of
 * a tree root; and Destroy_Client, which tears them down. Every tree root seen is remembered in
 * NavigationTreeNodes and NavigationTreePages. When the aspect value changes, roots that never got
 * a node are rebuilt and the others have their page visibility re-evaluated.
 */
using System;
using System.Linq;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Dashboard
{
    public sealed class DB_DeviceCV : DB_GraphicAspects
    {
        /// <summary>
        /// Root segment of the registry prefix built in the constructor.
        /// </summary>
        private const string RegistryPrefixes_Dashboard = "Dashboard";
        /// <summary>
        /// Help identifiers passed with each leaf page in BuildNavigationTree, one per page.
        /// </summary>
        private const string FORMATS_HELP = "cot1281989696658";
        private const string COLORADJUSTEMENTS_HELP = "cot1281989627332";
        private const string DISPLAYSCALING_HELP = "cot1281989774797";
        private const string ADVANCED_HELP = "cot1281989820202";

        //Defines the CV RegHostForm_Control names
        private const string MAIN_FORM = "MainComponentVideoForm";
        /// <summary>
        /// Names given to the page controls created in Initialize_Client.
        /// </summary>
        private const string FORMATS_CONTROL = "FormatsControl";
        private const string COLORADJUSTEMENTS_CONTROL = "CVColourClarityControl";
        private const string DISPLAYSCALING_CONTROL = "CVDisplayScalingControl";
        private const string ADJUSTEMENTS_CONTROL = "AdjustmentsControl";
        private const string ADVANCED_CONTROL = "AdvancedControl";

        /// <summary>
        /// Leaf page IDs serve three roles: the page key when adding to the tree, the selector in
        /// CheckPageUsability, and the key into each root's page dictionary.
        /// </summary>
        private const string LEAF_CV_FMT = "Leaf_CV_Formats";
        private const string LEAF_CV_ADJUSTMENTS = "Leaf_CV_Adjustments";
        private const string LEAF_CV_COLORADJ = "Leaf_CV_ColorAdjustments";
        private const string LEAF_CV_DISPSCALING = "Leaf_CV_DisplayScaling";
        private const string LEAF_CV_ADVANCEDTIMINGS = "Leaf_CV_AdvancedTimings";

        /// <summary>
        /// Shared by all instances and created lazily by the property getter.
        /// </summary>
        static StringHolder _stringHolder = null;

        internal static StringHolder stringHolder
        {
            get
            {
                // The first read creates the holder; the second check logs and throws if it is
                // still null.
                if (_stringHolder == null) _stringHolder = new StringHolder();
                if (_stringHolder == null) LogMessages.ReportNullObjectAndThrowException("_stringHolder");
                return _stringHolder;
            }
            set
            {
                // Only a null assignment disposes the current holder, and Cleanup_Client relies on
                // this; the next read then creates a fresh one.
                if (value == null && _stringHolder != null) _stringHolder.Dispose();
                _stringHolder = value;
            }
        }

        /// <summary>
        /// Created once in the constructor, so the same delegate instance is both added to and
        /// removed from ValueUpdated.
        /// </summary>
        readonly NotifyCCAA cvNotifyAspectValueUpdated;

        /// <summary>
        /// Display index this view stands for; it goes into the registry prefix and the info text.
        /// </summary>
        int sDisplayIndex = 0;
        SCaste sCaste;
        SGraphicsAdapter sGraphicsAdapter;
        SGraphicsCaste sGraphicsCaste;
        string[] registryPrefixes = null;

        /// <summary>
        /// Keyed by each tree root passed to BuildNavigationTree. The value is the CV node, or null
        /// when the root was seen but no node was built, for example for an inactive or unmapped
        /// display. The update handler treats null as "build again".
        /// </summary>
        System.Collections.Generic.Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub> NavigationTreeNodes;
        /// <summary>
        /// For each root, the four leaf pages keyed by the LEAF_CV_* IDs; a slot holds null when
        /// CheckPageUsability rejected that page.
        /// </summary>
        System.Collections.Generic.Dictionary<IDBTreeNodeRoot, System.Collections.Generic.Dictionary<string, IDBTreePage>> NavigationTreePages;

        /// <summary>
        /// Keeps the handler from being subscribed twice when Initialize_Client runs more than
        /// once.
        /// </summary>
        bool hasRegisteredAspectValueUpdated = false;

        /// <summary>
        /// Created lazily by Initialize_Client and kept after Destroy_Client, so a later
        /// Initialize_Client reuses the same objects.
        /// </summary>
        DB_DeviceCVControl formatsControl;
        DB_DeviceCVControl colorAdjustementsControl;
        DB_DeviceCVControl displayScalingControl;
        DB_DeviceCVControl advancedTimingsControl;

        /// <summary>
        /// Factory for creating the View
        /// </summary>
        /// <param name="adapter"></param>
        public static new void Check(HAdapter adapter)
        {
            try
            {

                // Only graphics adapters get CV views; for any other adapter nothing is added.
                IGraphicsAdapter iGraphicsAdapter = adapter.SAdapter.IAdapter as IGraphicsAdapter;
                if (iGraphicsAdapter != null)
                {
                    SGraphicsAdapter sGraphicsAdapter = adapter.SAdapter as SGraphicsAdapter;

                    ///
                    /// In case of Null Driver, Ideally we should get the DeviceCV Aspect status as NULL aspect.
                    /// Normally we don't expect a qISpecific aspect page to be created. But since our adapter.SAdapter aspect was created
                    /// with Display indexes appended as per the Display Manager Mapping, our adapter.SAdapter values are not coherent with "DeviceCVNULL00" name that
                    /// Driver component would be looking into.
                    /// 
                    bool IsNullDriver = false;
                    // The null-driver decision looks only at the first aspect found by name; if
                    // none is found, the per-display path is taken.
                    SAspect[] foundAspect = adapter.SAdapter.IAdapter.FindSAspects(SDeviceCV.AspectName);
                    if (foundAspect != null && foundAspect.Length >= 1)
                    {
                        if (foundAspect[0].NullDriver)
                            IsNullDriver = true;
                    }

                    if (!IsNullDriver)
                    {
                        if (sGraphicsAdapter != null)
                        {
                            ///                           
                            /// Get the Info from the Display Manager
                            /// 
                            int selectedDisplayIndex = -1;
                            // Every CV-type display whose per-index aspect "<AspectName>.<index>"
                            // exists and is visible adds one view. For example, CV displays at
                            // indexes 1 and 3 with both aspects visible give two views, named with
                            // ".1" and ".3".
                            System.Collections.ObjectModel.ReadOnlyCollection<DisplayInfo> availableDisplays = sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();
                            for (int loop = 0; loop < availableDisplays.Count; loop++)
                            {
                                DisplayInfo currentDisplayInfo = availableDisplays[loop];
                                if (DeviceTypes.CV == currentDisplayInfo.DisplayType)
                                {
                                    selectedDisplayIndex = currentDisplayInfo.DisplayIndex;
                                    if (adapter.SAdapter.IAdapter.GetSAspect(SDeviceCV.AspectName + "." + selectedDisplayIndex) != null)
                                    {
                                        SDeviceCV devcv = adapter.SAdapter.IAdapter.GetSAspect(SDeviceCV.AspectName + "." + selectedDisplayIndex) as SDeviceCV;
                                        if (devcv != null && devcv.VisibleToPRIRETIA)
                                        {
                                            DB_DeviceCV sdevcv = new DB_DeviceCV(SDeviceCV.AspectName + "." + selectedDisplayIndex, adapter, devcv, selectedDisplayIndex);
                                            if (sdevcv != null)
                                            {
                                                adapter.AspectList.Add(sdevcv);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Null-driver path: one view built from the aspect found by name and
                        // indexed with the NullDevice value, in place of per-display aspects.
                        int DefaultDisplayIndex = (int)SD_CValue.NullDevice;
                        SDeviceCV devcv = foundAspect[0] as SDeviceCV;
                        if (devcv != null && devcv.VisibleToPRIRETIA)
                        {
                            DB_DeviceCV sdevcv = new DB_DeviceCV(SDeviceCV.AspectName + "." + DefaultDisplayIndex, adapter, devcv, DefaultDisplayIndex);
                            if (sdevcv != null)
                            {
                                adapter.AspectList.Add(sdevcv);
                            }
                        }
                    }        
                }
            }
            catch (Exception exception)
            {
                // Failures are logged and swallowed; views added before the failure stay in
                // AspectList.
                LogMessages.Exception(exception);
            }
        }

        public override void Destroy()
        {
        }

        /// <summary>
        /// Once the node clicks are complete, the control is given the chance to clear up its data
        /// </summary>
        public static void Cleanup()
        {
        }

        System.Drawing.Bitmap myBitmap = new System.Drawing.Bitmap(10, 10);

        string[] DORegLocation = new string[] { RegistryPrefixes_Dashboard, SGraphicsCaste.CasteName, "DisplaysOptions" };

        // Graphics DB Client Aspect
        /// <summary>
        /// Constructor     
        /// </summary>
        /// <param name="name">Unique Name</param>
        /// <param name="adapter">Adapter Reference</param>
        /// <param name="sDeviceCV">Client Side Communication Aspect</param>
        /// <param name="displayIndex">Display Index</param>
        public DB_DeviceCV(string name, HAdapter adapter, SDeviceCV sDeviceCV, int displayIndex) : base(name, adapter, SGraphicsCaste.CasteName)
        {
            // Only name, adapter and sDeviceCV are checked; displayIndex is taken as given.
            if (name == null || adapter == null || sDeviceCV == null)
            {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }
            string DBForm = SGraphicsCaste.CasteName; // used for Registry build
            SAspect = sDeviceCV;

            // Null when the adapter is not a graphics adapter; that is not checked here.
            sGraphicsAdapter = adapter.SAdapter as SGraphicsAdapter;

            cvNotifyAspectValueUpdated = new NotifyCCAA(DB_DeviceCV_AspectValueUpdated);
            hasRegisteredAspectValueUpdated = false;

            NavigationTreeNodes = new System.Collections.Generic.Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub>();
            NavigationTreePages = new System.Collections.Generic.Dictionary<IDBTreeNodeRoot, System.Collections.Generic.Dictionary<string, IDBTreePage>>();

            sCaste = adapter.Caste.SCaste;
            sGraphicsCaste = sCaste as SGraphicsCaste;
            sDisplayIndex = displayIndex;

            ///
            /// Build the RegistrationPrefix 
            /// 
            registryPrefixes = new string[1];
            // With display index 2 this gives "Dashboard\" + CasteName + "\" + AspectName + ".2".
            // The prefix reaches every control through DB_DeviceCVControlArgs.
            registryPrefixes[0] = RegistryPrefixes_Dashboard + "\\" + SGraphicsCaste.CasteName + "\\" + SDeviceCV.AspectName + "." + sDisplayIndex;
        }

        /// <summary>
        /// Once the UI has been initialized - the control is given the chance to listen to the slider events
        /// </summary>       
        public override void Initialize_Client()
        {
            try
            {
                var form = DBUI.IDBForm;

                // A single args object is shared by all four controls and carries the registry
                // prefixes, this aspect as owner and the CV device type.
                DB_DeviceCVControlArgs deviceCVControlArgs = new DB_DeviceCVControlArgs(registryPrefixes);
                deviceCVControlArgs.iDBAspect = this;
                deviceCVControlArgs.CurrentDeviceType = DeviceTypes.CV;

                // The controls must exist before BuildNavigationTree, which hands them to the tree
                // as page content; a tree built earlier would receive null controls.
                if (formatsControl == null) formatsControl = new DB_DeviceCVFormatsControl(FORMATS_CONTROL);
                if (colorAdjustementsControl == null) colorAdjustementsControl = new DB_DeviceCVColorAdjustmentsControl(COLORADJUSTEMENTS_CONTROL);
                if (displayScalingControl == null) displayScalingControl = new DB_DeviceCVDisplayScalingControl(DISPLAYSCALING_CONTROL);
                if (advancedTimingsControl == null) advancedTimingsControl = new DB_DeviceCVAdvancedTimingsControl(ADVANCED_CONTROL);

                formatsControl.Initialize_Client(deviceCVControlArgs);
                colorAdjustementsControl.Initialize_Client(deviceCVControlArgs);
                displayScalingControl.Initialize_Client(deviceCVControlArgs);
                advancedTimingsControl.Initialize_Client(deviceCVControlArgs);

                // For example "Display Index = 2", shown on all four pages.
                string infoText = "Display Index = " + sDisplayIndex;

                formatsControl.DBPageWinformHostViewModel_.AspectInfo_Text = infoText;
                colorAdjustementsControl.DBPageWinformHostViewModel_.AspectInfo_Text = infoText;
                displayScalingControl.DBPageWinformHostViewModel_.AspectInfo_Text = infoText;
                advancedTimingsControl.DBPageWinformHostViewModel_.AspectInfo_Text = infoText;

                if (!hasRegisteredAspectValueUpdated)
                {
                    ValueUpdated += cvNotifyAspectValueUpdated;
                    hasRegisteredAspectValueUpdated = true;
                }

                IGraphicsAspect iGraphicsAspect = SAspect.IAspect as IGraphicsAspect;
                // Registers this object as the IMBRO preview-mode listener on the aspect;
                // Destroy_Client undoes this.
                iGraphicsAspect.RegisterPreviewMode(this as IMBRO);
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

        /// <summary>
        /// This is the primary method, when creating a new tree node.
        /// </summary>
        public override void BuildNavigationTree(VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeNodeRoot treeRoot_)
        {
            // This check sits outside the try, so a null root throws to the caller instead of
            // being logged.
            if (treeRoot_ == null) LogMessages.ReportNullArgumentAndThrowException("treeRoot_");
            IDBTreeNodeSub TransactionUpdaterNode = null;
            IDBTreePage pgFMT = null;
            IDBTreePage pgColorAdj = null;
            IDBTreePage pgDispScal = null;
            IDBTreePage pgAdj = null;
            try
            {
                SDeviceCV sCV = SAspect as SDeviceCV;
                if (sCV == null)
                {
                    return;
                }
                // The root is recorded with a null node before any early return, so the update
                // handler later retries the build for it.
                if (!NavigationTreeNodes.ContainsKey(treeRoot_))
                {
                    NavigationTreeNodes.Add(treeRoot_, null);
                }

                if (!NavigationTreePages.ContainsKey(treeRoot_))
                {
                    NavigationTreePages.Add(treeRoot_, new System.Collections.Generic.Dictionary<string, IDBTreePage>());
                }
                // An inactive display stops here with no node. This check comes before the
                // null-driver test, so it applies to a null driver too.
                if (DevicePropertyState.ACTIVE != sCV.DeviceInfo.DisplayState)
                {
                    return;
                }
            
                
                bool isDeviceConnected = false;
                // The device counts as connected when its display index appears in the current
                // mapping's DisplayIDList; a null driver skips the mapping check.
                if (!sCV.NullDriver)
                {
                    SGraphicsAdapter sg = (SGraphicsAdapter)Adapter.SAdapter;
                    MapInfo mappingInfo = sg.DisplaysManagerInfo.Mapping.Control.Current;
                    foreach (DisplayIDInfo currentDisplay in mappingInfo.DisplayIDList)
                    {
                        if (currentDisplay.DisplayIndex.Equals(sCV.DeviceInfo.DisplayIndex))
                        {
                            isDeviceConnected = true;
                        }
                    }
                }
                else
                {
                    isDeviceConnected = true;
                }
                if (!isDeviceConnected)
                {
                    return;
                }
                
                // For IHVAdmin users the CV node goes under a display sub-node that is made
                // visible; for other users it goes directly under the root.
                if (UserType.IHVAdmin == treeRoot_.UserType)
                {
                    IDBTreeNodeSub displayNode = treeRoot_.Add(DBTreeNodes.SUB_DISPLAY);
                    if (displayNode != null)
                    {
                        displayNode.Visible = true;
                        TransactionUpdaterNode = displayNode.Add(DBTreeNodes.SUB_DISPLAY_CV);
                    }
                }
                else
                {
                    TransactionUpdaterNode = treeRoot_.Add(DBTreeNodes.SUB_DISPLAY_CV);
                }
                if (TransactionUpdaterNode != null)
                {
                    // The node is forced visible, so the following check in effect only filters
                    // out a null node.
                    TransactionUpdaterNode.Visible = true;
                }
                if (TransactionUpdaterNode != null && TransactionUpdaterNode.Visible)
                {
                    // Each leaf is added only when CheckPageUsability allows it. The page and its
                    // leaf node are then made visible and tagged with a search keyword.
                    if (CheckPageUsability(LEAF_CV_FMT))
                    {
                        pgFMT = TransactionUpdaterNode.Add(LEAF_CV_FMT, this, formatsControl, FORMATS_HELP);
                        if (pgFMT != null)
                        {
                            pgFMT.Visible = true;
                            pgFMT.LeafNode.Visible = true;
                            pgFMT.AddKeyWord(DeviceCV.DeviceCVFormatsKeyWord);
                        }
                    }
                    if (CheckPageUsability(LEAF_CV_COLORADJ))
                    {
                        pgColorAdj = TransactionUpdaterNode.Add(LEAF_CV_COLORADJ, this, colorAdjustementsControl, COLORADJUSTEMENTS_HELP);
                        if (pgColorAdj != null)
                        {
                            pgColorAdj.Visible = true;
                            pgColorAdj.LeafNode.Visible = true;
                            pgColorAdj.AddKeyWord(DeviceProperty.DeviceColorCorrectionKeyWord);
                        }
                    }
                    if (CheckPageUsability(LEAF_CV_DISPSCALING))
                    {
                        pgDispScal = TransactionUpdaterNode.Add(LEAF_CV_DISPSCALING, this, displayScalingControl, DISPLAYSCALING_HELP);
                        if (pgDispScal != null)
                        {
                            pgDispScal.Visible = true;
                            pgDispScal.LeafNode.Visible = true;
                            pgDispScal.AddKeyWord(DeviceProperty.DeviceDisplayScalingKeyWord);
                        }
                    }
                    if (CheckPageUsability(LEAF_CV_ADVANCEDTIMINGS))
                    {
                        pgAdj = TransactionUpdaterNode.Add(LEAF_CV_ADVANCEDTIMINGS, this, advancedTimingsControl, ADVANCED_HELP);
                        if (pgAdj != null)
                        {
                            pgAdj.Visible = true;
                            pgAdj.LeafNode.Visible = true;
                            pgAdj.AddKeyWord(DeviceCV.DeviceCVAdvancedKeyWord);
                        }
                    }
                }

                // The node and all four page slots, nulls included, are stored. The update handler
                // can then read all four keys for any root that has a non-null node.
                NavigationTreeNodes[treeRoot_] = TransactionUpdaterNode;
                NavigationTreePages[treeRoot_][LEAF_CV_FMT] = pgFMT;
                NavigationTreePages[treeRoot_][LEAF_CV_COLORADJ] = pgColorAdj;
                NavigationTreePages[treeRoot_][LEAF_CV_DISPSCALING] = pgDispScal;
                NavigationTreePages[treeRoot_][LEAF_CV_ADVANCEDTIMINGS] = pgAdj;
            }
            catch (Exception exception)
            {
                // If the failure came before the stores above, the root stays mapped to a null
                // node and the next value update tries the build again.
                LogMessages.Exception(exception, "Building Tree failed!!");
            }
        }

        /// <summary>
        /// Client is being destroyed - terminate its events
        /// </summary>
        public override void Destroy_Client()
        {
            try
            {
                IGraphicsAspect iGraphicsAspect = SAspect.IAspect as IGraphicsAspect;
                // Reverses the preview-mode registration made in Initialize_Client.
                iGraphicsAspect.UnregisterPreviewMode(this as IMBRO);

                // The controls are destroyed but the fields keep them, so Initialize_Client can
                // reuse them.
                if (colorAdjustementsControl != null)
                {
                    colorAdjustementsControl.Destroy_Client();
                }
                if (displayScalingControl != null)
                {
                    displayScalingControl.Destroy_Client();
                }
                if (formatsControl != null)
                {
                    formatsControl.Destroy_Client();
                }
                if (advancedTimingsControl != null)
                {
                    advancedTimingsControl.Destroy_Client();
                }
                
                // Unsubscribes only when subscribed, so a second Destroy_Client does nothing here.
                if (hasRegisteredAspectValueUpdated)
                {
                    ValueUpdated -= cvNotifyAspectValueUpdated;
                    hasRegisteredAspectValueUpdated = false;
                }                
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

        /// <summary>
        /// Client is being cleaned - do so
        /// </summary>
        public static void Cleanup_Client()
        {
            // Goes through the property setter, which disposes the shared holder.
            stringHolder = null;
            DB_DeviceCVColorAdjustmentsControl.Cleanup_Client();
            DB_DeviceCVDisplayScalingControl.Cleanup_Client();
            DB_DeviceCVAdvancedTimingsControl.Cleanup_Client();
            DB_DeviceCVFormatsControl.Cleanup_Client();
        }

        /// <summary>
        /// The Formats page is always usable when the aspect is an SDeviceCV. The other three pages
        /// are usable under a null driver or when their matching sub-property is visible. An
        /// unknown ID or a non-CV aspect gives false.
        /// </summary>
        private bool CheckPageUsability(string pageID)
        {
            bool pagevisible = false;
            SDeviceCV sDeviceCv = SAspect as SDeviceCV;
            if (sDeviceCv != null)
            {
                if (pageID.Equals(LEAF_CV_FMT))
                {
                    pagevisible = true;
                }
                else if (pageID.Equals(LEAF_CV_COLORADJ))
                {
                    pagevisible = sDeviceCv.NullDriver || sDeviceCv.ColourCorrection.VisibleToPRIRETIA;
                }
                else if (pageID.Equals(LEAF_CV_DISPSCALING))
                {
                    pagevisible = sDeviceCv.NullDriver || sDeviceCv.UnderscanScaling.VisibleToPRIRETIA;
                }
                else if (pageID.Equals(LEAF_CV_ADVANCEDTIMINGS))
                {
                    pagevisible = sDeviceCv.NullDriver || sDeviceCv.CustomFormats.VisibleToPRIRETIA;
                }
            }
            return pagevisible;
        }
        /// <summary>
        /// Subscribed to ValueUpdated by Initialize_Client; it receives the new aspect value.
        /// </summary>
        private void DB_DeviceCV_AspectValueUpdated(SCCAA newSCCAA)
        {
            SAspect sAspect = newSCCAA as SAspect;
            try
            {
                if (sAspect != null)
                {
                    // The stored aspect is replaced first, so CheckPageUsability below reads the
                    // new values.
                    SAspect = sAspect;
                    SDeviceCV sDeviceCV = SAspect as SDeviceCV;
                    bool leafVisible = false;
                    // leafVisible means the display index is in the current mapping. Unlike
                    // BuildNavigationTree, a null driver gets no exemption from this check.
                    SGraphicsAdapter sg = (SGraphicsAdapter)Adapter.SAdapter;
                    MapInfo mappingInfo = sg.DisplaysManagerInfo.Mapping.Control.Current;
                    foreach (DisplayIDInfo currentDisplay in mappingInfo.DisplayIDList)
                    {
                        if (currentDisplay.DisplayIndex.Equals(sDeviceCV.DeviceInfo.DisplayIndex))
                        {
                            leafVisible = true;
                        }
                    }

                    // Iterates a ToList snapshot because BuildNavigationTree, called in the
                    // delegate, writes NavigationTreeNodes[key]; changing a Dictionary while
                    // enumerating it throws InvalidOperationException.
                    foreach (var kvp in NavigationTreeNodes.ToList())
                    {
                        if (kvp.Key != null)
                        {
                            // Each root's work runs inside that root's UpdateTransaction, with
                            // this view as owner.
                            kvp.Key.UpdateTransaction(this, delegate
                            {
                                if (kvp.Value == null)
                                {
                                    // This root never got a node, so a full build is tried again.
                                    BuildNavigationTree(kvp.Key);
                                }
                                else
                                {
                                    // With an existing node only visibility changes. Pages that
                                    // were never created stay absent, and pages are never removed.
                                    IDBTreeNodeSub TransactionUpdaterNode = kvp.Value;
                                    IDBTreePage pgFMT = NavigationTreePages[kvp.Key][LEAF_CV_FMT];
                                    IDBTreePage pgColorAdj = NavigationTreePages[kvp.Key][LEAF_CV_COLORADJ];
                                    IDBTreePage pgDispScaling = NavigationTreePages[kvp.Key][LEAF_CV_DISPSCALING];
                                    IDBTreePage pgAdj = NavigationTreePages[kvp.Key][LEAF_CV_ADVANCEDTIMINGS];
                                    if (TransactionUpdaterNode != null)
                                    {
                                        // Example: a non-null driver, ACTIVE state, a mapped index
                                        // and ColourCorrection not visible show the Formats page
                                        // and hide Color Adjustments.
                                        bool isDeviceConnected = sDeviceCV.NullDriver || DevicePropertyState.ACTIVE == sDeviceCV.DeviceInfo.DisplayState;
                                        if (pgFMT != null) pgFMT.Visible = leafVisible && isDeviceConnected && CheckPageUsability(LEAF_CV_FMT);
                                        if (pgColorAdj != null) pgColorAdj.Visible = leafVisible && isDeviceConnected && CheckPageUsability(LEAF_CV_COLORADJ);
                                        if (pgDispScaling != null) pgDispScaling.Visible = leafVisible && isDeviceConnected && CheckPageUsability(LEAF_CV_DISPSCALING);
                                        if (pgAdj != null) pgAdj.Visible = leafVisible && isDeviceConnected && CheckPageUsability(LEAF_CV_ADVANCEDTIMINGS);
                                    }
                                }
                            }, null);
                        }
                    }                   
                }
            }
            catch (Exception exception)
            {
                // Logged and swallowed; roots processed before the failure keep their updates.
                LogMessages.Exception(exception, "aspect value update failed!");
            }
        }
    }
}
