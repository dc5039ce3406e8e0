/*
 * Builds the dashboard pages for TV-type displays on a graphics adapter. The static Check creates
 * one DB_DeviceTV for each TV display whose aspect is visible, or a single one for a NullDriver
 * aspect, and adds it to the adapter's aspect list. On the client side, Initialize_Client creates
 * the four page controls and subscribes to value updates. BuildTreeForAdvancedView then places
 * those controls as leaf pages under a TV node of each navigation root it is given.
 * DB_DeviceTV_AspectValueUpdated later re-evaluates the visibility of those pages, or builds roots
 * that were left empty, using the two dictionaries keyed by navigation root. Destroy_Client and
 * the static Cleanup_Client undo the client setup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Dashboard
{
    /// <summary>
    /// Dashboard aspect for a TV display device
    /// </summary>
    public sealed class DB_DeviceTV : DB_GraphicAspects
    {
        /// <summary>
        /// Check for DeviceTV aspects
        /// </summary>
        /// <param name="adapter"></param>
        public static void Check(HAdapter adapter)
        {
            // Any exception during the search is logged and swallowed, so the caller is not
            // stopped and no further aspects are added for this adapter.
            try
            {
                DB_DeviceTV c_DB_DeviceTV = null;
                var dummy = adapter.SAdapter.IAdapter;
                var sGraphicsAdapterSCaste = adapter.Caste.SCaste;
                if (sGraphicsAdapterSCaste.ICaste != null)
                {
                    var sGraphicsAdapter = adapter.SAdapter as SGraphicsAdapter;
                    if (sGraphicsAdapter != null)
                    {
                        // -1 is only the starting value; it is overwritten by the index of each
                        // matching display, or by 3 in the NullDriver branch.
                        var displayIndex = -1;//for a NullDriver, create a fake one so it can be included for testing, debugging

                        var isNullDriver = false;
                        // Only the first aspect returned by FindSAspects decides NullDriver mode;
                        // a null or empty result means the real displays are searched.
                        var snCCAACollection = adapter.SAdapter.IAdapter.FindSAspects(SDeviceTV.AspectName);
                        if (snCCAACollection != null && 1 <= snCCAACollection.Length)
                        {
                            if (snCCAACollection[0].NullDriver)
                            {
                                isNullDriver = true;
                            }
                        }

                        if (!isNullDriver)
                        {
                            var displayInfoList = sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();

                            // Each available display of the TV device type can get its own
                            // dashboard aspect, so an adapter with two TV displays whose aspects
                            // exist and are visible adds two entries to AspectList.
                            for (var i = 0; i < displayInfoList.Count; i++)
                            {
                                var displayInfo = displayInfoList[i];
                                if (SDeviceTV.DeviceType == displayInfo.DisplayType)
                                {
                                    displayIndex = displayInfo.DisplayIndex;
                                    // The aspect name is AspectName, a dot and the display index,
                                    // so display index 2 looks up AspectName + ".2". A display
                                    // with no such aspect is skipped without logging.
                                    if (adapter.SAdapter.IAdapter.GetSAspect(SDeviceTV.AspectName + "." + displayIndex) != null)
                                    {
                                        var aspectClass = adapter.SAdapter.IAdapter.GetSAspect(SDeviceTV.AspectName + "." + displayIndex) as SDeviceTV;
                                        // An aspect that is not an SDeviceTV, or whose
                                        // VisibleToPRIRETIA is false, is not added and the error
                                        // below is logged.
                                        if (aspectClass != null && aspectClass.VisibleToPRIRETIA)
                                        {
                                            c_DB_DeviceTV = new DB_DeviceTV(SDeviceTV.AspectName + "." + displayIndex, adapter, aspectClass, displayIndex);
                                            if (c_DB_DeviceTV != null)
                                            {
                                                adapter.AspectList.Add(c_DB_DeviceTV);
                                            }
                                            else
                                            {
                                                LogMessages.LogError("Object of the DB_DeviceTV class has not been created!!!");
                                            }
                                        }
                                        else
                                        {
                                            LogMessages.LogError("SAspect for DeviceTV is not of type SDeviceTV!");
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // In NullDriver mode no displays are enumerated; a single aspect is
                            // built with the fixed index 3, which becomes both its name suffix
                            // ".3" and the index shown on its pages.
                            displayIndex = 3;
                            // Indexing element 0 is reached only when isNullDriver is true, which
                            // requires the collection to have at least one element.
                            SDeviceTV aspectClass = snCCAACollection[0] as SDeviceTV;
                            if (aspectClass != null && aspectClass.VisibleToPRIRETIA)
                            {
                                c_DB_DeviceTV = new DB_DeviceTV(SDeviceTV.AspectName + "." + displayIndex, adapter, aspectClass, displayIndex);
                                if (c_DB_DeviceTV != null)
                                {
                                    adapter.AspectList.Add(c_DB_DeviceTV);
                                }
                                else
                                {
                                    LogMessages.LogError("Object of the DB_DeviceTV class has not been created!!!");
                                }
                            }
                            else
                            {
                                LogMessages.LogError("SAspect for DeviceTV is not of type SDeviceTV!");
                            }
                        }
                    }
                }
                else
                {
                    LogMessages.LogError("There is no SCaste.ICaste!");
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }
        /// <summary>
        /// Destroy non client side
        /// </summary>
        public override void Destroy()
        {
        }
        /// <summary>
        /// Cleanup non client side resources
        /// </summary>
        public static void Cleanup()
        {

        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name"></param>
        /// <param name="adapter"></param>
        /// <param name="sDeviceTV"></param>
        /// <param name="displayIndex"></param>
        public DB_DeviceTV(string name, HAdapter adapter, SDeviceTV sDeviceTV, int displayIndex)
            : base(name, adapter, SGraphicsCaste.CasteName)
        {
            // The base constructor has already run with these arguments by the time this check
            // logs and throws.
            if (name == null || adapter == null || sDeviceTV == null)
            {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }
            var caste = SGraphicsCaste.CasteName;

            // Both maps are keyed by the navigation root passed to BuildTreeForAdvancedView, so
            // one aspect can appear under several roots, each with its own TV node and pages.
            NavigationTreeNodes = new Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub>();
            NavigationTreePages = new Dictionary<IDBTreeNodeRoot, Dictionary<string, IDBTreePage>>();

            SAspect = sDeviceTV;
            sGraphicsAdapter = adapter.SAdapter as SGraphicsAdapter;
            // The handler is stored once in a readonly field, so the same delegate is added in
            // Initialize_Client and removed in Destroy_Client.
            tvNotifyAspectValueUpdated = DB_DeviceTV_AspectValueUpdated;
            hasRegisteredAspectValueUpdated = false;
            sDisplayIndex = displayIndex;
        }
        /// <summary>
        /// Three path segments: the dashboard prefix constant, the graphics caste name and
        /// "DisplaysOptions".
        /// </summary>
        private string[] DORegLocation = new string[3] { RegistryPrefixes_Dashboard, SGraphicsCaste.CasteName, "DisplaysOptions" };
        private const string RegistryPrefixes_Dashboard = "Dashboard";

        /// <summary>
        /// Help identifiers handed to the tree with each page's control when the page is added.
        /// </summary>
        private const string FORMATS_HELP = "cot1281989493397";
        private const string SCREENADJUSTMENT_HELP = "cot1281989432712";
        private const string IMAGEQUALITY_HELP = "cot1281989276762";
        private const string COLOURCORRECTION_HELP = "cot1281989357042";

        private const string MAIN_FORM = "MainTVForm";
        /// <summary>
        /// Names given to each page control's constructor in Initialize_Client.
        /// </summary>
        private const string FORMATS_CONTROL = "FormatsControl";
        private const string SCREENADJUSTMENT_CONTROL = "ScreenAdjustmentControl";
        private const string IMAGEQUALITY_CONTROL = "ImageQualityControl";

        private const string COLOURCORRECTION_CONTROL = "TVColorClarityControl";

        /// <summary>
        /// Page IDs: each is the key a page is added under, the ID tested by CheckPageUsability,
        /// and the key of the inner NavigationTreePages dictionary.
        /// </summary>
        private const string LEAF_TV_IQUAL = "Leaf_TV_IQUAL";
        private const string LEAF_TV_FMT = "Leaf_TV_FMT";
        private const string LEAF_TV_SCRADJ = "Leaf_TV_SCRADJ";
        private const string LEAF_TV_CC = "Leaf_TV_CC";

        private int sDisplayIndex;
        private SGraphicsAdapter sGraphicsAdapter;
        private readonly NotifyCCAA tvNotifyAspectValueUpdated;
        /// <summary>
        /// Guards against subscribing the update handler twice when Initialize_Client runs more
        /// than once; Destroy_Client clears it after unsubscribing.
        /// </summary>
        private bool hasRegisteredAspectValueUpdated;

        /// <summary>
        /// Per root, the TV sub node; null means building stopped early for that root, which the
        /// update handler treats as a request to build it again.
        /// </summary>
        private Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub> NavigationTreeNodes;
        /// <summary>
        /// Per root, the four pages keyed by page ID; a page that failed CheckPageUsability is
        /// stored as null.
        /// </summary>
        private Dictionary<IDBTreeNodeRoot, Dictionary<string, IDBTreePage>> NavigationTreePages;

        /// <summary>
        /// Created in Initialize_Client and set to null in Destroy_Client; BuildTreeForAdvancedView
        /// hands whatever these fields hold to the tree when it adds pages.
        /// </summary>
        private DB_DeviceTVControl formatsControl;
        private DB_DeviceTVControl screenAdjustmentControl;
        private DB_DeviceTVControl imageQualityControl;
        private DB_DeviceTVControl colourCorrectionControl;

        /// <summary>
        /// holds the string resources.
        /// </summary>
        internal static StringHolder stringHolder
        {
            get
            {
                // Created lazily on first read and shared by every instance of this class.
                if (_stringHolder == null)
                {
                    _stringHolder = new StringHolder();
                }
                return _stringHolder;
            }

            set
            {
                // Assigning null disposes the current holder, so the next read creates a new one;
                // Cleanup_Client relies on this.
                if (value == null && _stringHolder != null)
                {
                    _stringHolder.Dispose();
                }
                _stringHolder = value;
            }
        }
        private static StringHolder _stringHolder;

        public override void Initialize_Client()
        {
            try
            {
                // One argument object pointing to this aspect is shared by all four controls.
                var dBDeviceTVControlArgs = new DB_DeviceTVControlArgs();
                dBDeviceTVControlArgs.iDBAspect = this;

                // Controls are created only when missing, so a second Initialize_Client call
                // reuses them and just initializes them again.
                if (imageQualityControl == null)
                {
                    imageQualityControl = new DB_DeviceTVImageQualityControl(IMAGEQUALITY_CONTROL);
                }

                if (formatsControl == null)
                {
                    formatsControl = new DB_DeviceTVFormatsControl(FORMATS_CONTROL);
                }

                if (screenAdjustmentControl == null)
                {
                    screenAdjustmentControl = new DB_DeviceTVScreenAdjustmentControl(SCREENADJUSTMENT_CONTROL);
                }

                if (colourCorrectionControl == null)
                {
                    colourCorrectionControl = new DB_DeviceTVColourCorrectionControl(COLOURCORRECTION_CONTROL);
                }

                imageQualityControl.Initialize_Client(dBDeviceTVControlArgs);
                formatsControl.Initialize_Client(dBDeviceTVControlArgs);
                screenAdjustmentControl.Initialize_Client(dBDeviceTVControlArgs);
                colourCorrectionControl.Initialize_Client(dBDeviceTVControlArgs);

                // For the NullDriver aspect from Check this reads "Display Index = 3".
                var idText = "Display Index = " + sDisplayIndex;

                imageQualityControl.DBPageWinformHostViewModel_.AspectInfo_Text = idText;
                formatsControl.DBPageWinformHostViewModel_.AspectInfo_Text = idText;
                screenAdjustmentControl.DBPageWinformHostViewModel_.AspectInfo_Text = idText;
                colourCorrectionControl.DBPageWinformHostViewModel_.AspectInfo_Text = idText;

                if (!hasRegisteredAspectValueUpdated)
                {
                    ValueUpdated += tvNotifyAspectValueUpdated;
                    hasRegisteredAspectValueUpdated = true;
                }

                // Preview mode is registered last, after the controls and the handler are in
                // place; Destroy_Client unregisters it first.
                var iGA = SAspect.IAspect as IGraphicsAspect;
                iGA.RegisterPreviewMode(this);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }
        /// <summary>
        /// Builds the TV pages under the given navigation root
        /// </summary>
        /// <param name="aspectRoot"></param>
        public override void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot)
        {
            if (aspectRoot == null)
            {
                // A null root is reported through the logging helper for null arguments before any
                // state is touched.
                LogMessages.ReportNullArgumentAndThrowException("aspectRoot");
            }

            IDBTreeNodeSub subDisplayTVNode = null;
            IDBTreePage leafTVImageQualityNode = null;
            IDBTreePage leafTVColourCorrectionNode = null;
            IDBTreePage leafTVScreenAdjustmentNode = null;
            IDBTreePage leafTVFormatsNode = null;

            try
            {
                var sDeviceTV = SAspect as SDeviceTV;
                if (sDeviceTV == null)
                {
                    return;
                }
                // Keys are recorded before any early return, so a root where building stops still
                // appears in NavigationTreeNodes with a null sub node and is built again by the
                // update handler.
                if (!NavigationTreeNodes.ContainsKey(aspectRoot))
                {
                    NavigationTreeNodes.Add(aspectRoot, null);
                }
                if (!NavigationTreePages.ContainsKey(aspectRoot))
                {
                    NavigationTreePages.Add(aspectRoot, new Dictionary<string, IDBTreePage>());
                }

                // A display whose state is not Enabled gets no pages on this pass.
                if (DevicePropertyState.Enabled != sDeviceTV.DeviceInfo.DisplayState)
                {
                    return;
                }

                bool leafVisible = false;

                // A real display gets pages only if its index is in the adapter's current display
                // mapping; a NullDriver aspect skips that test.
                if (!sDeviceTV.NullDriver)
                {
                    var sGraphicsAdapter = (SGraphicsAdapter)Adapter.SAdapter;
                    var currentMapInfo = sGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Current;

                    foreach (var displayIDInfoItem in currentMapInfo.DisplayIDList)
                    {
                        if (displayIDInfoItem.DisplayIndex.Equals(sDeviceTV.DeviceInfo.DisplayIndex))
                        {
                            leafVisible = true;
                        }
                    }
                }
                else
                {
                    leafVisible = true;
                }

                if (!leafVisible)
                {
                    return;
                }

                // Initialization of leafs
                var aspectRootLocation_ = aspectRoot.UserType;
                // Advanced roots nest the TV node under a display node; other roots get the TV
                // node directly.
                if (UserType.Advanced == aspectRootLocation_)
                {
                    var gpuNode = aspectRoot.Add(DBTreeNodes.SUB_DISPLAY);

                    if (gpuNode != null)
                    {
                        gpuNode.Visible = true;
                        subDisplayTVNode = gpuNode.Add(DBTreeNodes.SUB_DISPLAY_TV);
                    }
                }
                else
                {
                    subDisplayTVNode = aspectRoot.Add(DBTreeNodes.SUB_DISPLAY_TV);
                }

                if (subDisplayTVNode != null)
                {
                    subDisplayTVNode.Visible = true;
                }
                if (subDisplayTVNode != null && subDisplayTVNode.Visible)
                {
                    // Each page is added only when CheckPageUsability allows it, and is tagged
                    // with a search keyword from the localization strings.
                    if (CheckPageUsability(LEAF_TV_IQUAL))
                    {
                        leafTVImageQualityNode = subDisplayTVNode.Add(LEAF_TV_IQUAL, this, imageQualityControl, IMAGEQUALITY_HELP);
                        if (leafTVImageQualityNode != null)
                        {
                            leafTVImageQualityNode.Visible = true;
                            leafTVImageQualityNode.LeafNode.Visible = true;
                            leafTVImageQualityNode.AddKeyWord(Localization.Foundation.Private.DeviceTV.DeviceTVImageQualityKeyWord);
                        }
                    }

                    if (CheckPageUsability(LEAF_TV_CC))
                    {
                        leafTVColourCorrectionNode = subDisplayTVNode.Add(LEAF_TV_CC, this, colourCorrectionControl, COLOURCORRECTION_HELP);
                        if (leafTVColourCorrectionNode != null)
                        {
                            leafTVColourCorrectionNode.Visible = true;
                            leafTVColourCorrectionNode.LeafNode.Visible = true;
                            leafTVColourCorrectionNode.AddKeyWord(Localization.Foundation.Private.DeviceProperty.DeviceColorCorrectionKeyWord);
                        }
                    }


                    if (CheckPageUsability(LEAF_TV_SCRADJ))
                    {
                        leafTVScreenAdjustmentNode = subDisplayTVNode.Add(LEAF_TV_SCRADJ, this, screenAdjustmentControl, SCREENADJUSTMENT_HELP);
                        if (leafTVScreenAdjustmentNode != null)
                        {
                            leafTVScreenAdjustmentNode.Visible = true;
                            leafTVScreenAdjustmentNode.LeafNode.Visible = true;
                            leafTVScreenAdjustmentNode.AddKeyWord(Localization.Foundation.Private.DeviceTV.DeviceTVAdjustmentKeyWord);
                        }
                    }

                    if (CheckPageUsability(LEAF_TV_FMT))
                    {
                        leafTVFormatsNode = subDisplayTVNode.Add(LEAF_TV_FMT, this, formatsControl, FORMATS_HELP);
                        if (leafTVFormatsNode != null)
                        {
                            leafTVFormatsNode.Visible = true;
                            leafTVFormatsNode.LeafNode.Visible = true;
                            leafTVFormatsNode.AddKeyWord(Localization.Foundation.Private.DeviceTV.DeviceTVFormatsKeyWord);
                        }
                    }
                }

                // These assignments run only if nothing above threw, so a root first seen in a
                // failed call keeps its null sub node and is rebuilt on the next value update. If
                // only image quality is usable, the inner dictionary holds that page and null for
                // the other three IDs.
                NavigationTreeNodes[aspectRoot] = subDisplayTVNode;
                NavigationTreePages[aspectRoot][LEAF_TV_IQUAL] = leafTVImageQualityNode;
                NavigationTreePages[aspectRoot][LEAF_TV_CC] = leafTVColourCorrectionNode;
                NavigationTreePages[aspectRoot][LEAF_TV_SCRADJ] = leafTVScreenAdjustmentNode;
                NavigationTreePages[aspectRoot][LEAF_TV_FMT] = leafTVFormatsNode;
            }

            catch (Exception e)
            {
                LogMessages.Exception(e, "Building Tree failed!!");
            }
        }

        /// <summary>
        /// NullDriver aspects allow every page; otherwise each page follows the VisibleToPRIRETIA
        /// flag of its own sub-setting. An unknown page ID or a non-SDeviceTV aspect gives false.
        /// </summary>
        private bool CheckPageUsability(string pageID)
        {
            bool visibility = false;
            var sDeviceTV = SAspect as SDeviceTV;

            if (sDeviceTV != null)
            {
                if (pageID.Equals(LEAF_TV_IQUAL))
                {
                    visibility = sDeviceTV.NullDriver || sDeviceTV.ImageQuality.VisibleToPRIRETIA;
                }
                else if (pageID.Equals(LEAF_TV_CC))
                {
                    visibility = sDeviceTV.NullDriver || sDeviceTV.ColourCorrection.VisibleToPRIRETIA;
                }
                else if (pageID.Equals(LEAF_TV_SCRADJ))
                {
                    visibility = sDeviceTV.NullDriver || sDeviceTV.ScreenAdjustment.VisibleToPRIRETIA;
                }
                else if (pageID.Equals(LEAF_TV_FMT))
                {
                    visibility = sDeviceTV.NullDriver || sDeviceTV.Format.VisibleToPRIRETIA;
                }
            }
            return visibility;
        }

        public override void Destroy_Client()
        {
            try
            {
                var iGA = SAspect.IAspect as IGraphicsAspect;
                // Preview mode is unregistered before the controls are torn down, reversing the
                // order of Initialize_Client.
                iGA.UnregisterPreviewMode(this);

                // Each control is destroyed and its field cleared, so a later Initialize_Client
                // creates new controls.
                if (imageQualityControl != null)
                {
                    imageQualityControl.Destroy_Client();
                    imageQualityControl = null;
                }

                if (formatsControl != null)
                {
                    formatsControl.Destroy_Client();
                    formatsControl = null;
                }

                if (screenAdjustmentControl != null)
                {
                    screenAdjustmentControl.Destroy_Client();
                    screenAdjustmentControl = null;
                }

                if (colourCorrectionControl != null)
                {
                    colourCorrectionControl.Destroy_Client();
                    colourCorrectionControl = null;
                }

                // Unsubscribes only if Initialize_Client subscribed, and resets the flag so a
                // later Initialize_Client subscribes again.
                if (hasRegisteredAspectValueUpdated)
                {
                    ValueUpdated -= tvNotifyAspectValueUpdated;
                    hasRegisteredAspectValueUpdated = false;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        public static void Cleanup_Client()
        {
            try
            {
                // Setting null disposes the shared string holder through the property setter.
                stringHolder = null;

                // Static cleanup for each of the four control classes whose instances
                // Initialize_Client creates.
                DB_DeviceTVImageQualityControl.Cleanup_Client();
                DB_DeviceTVFormatsControl.Cleanup_Client();
                DB_DeviceTVScreenAdjustmentControl.Cleanup_Client();
                DB_DeviceTVColourCorrectionControl.Cleanup_Client();
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }
        /// <summary>
        /// Refreshes the navigation tree when the aspect value changes
        /// </summary>
        /// <param name="newSCCAA"></param>
        private void DB_DeviceTV_AspectValueUpdated(INamed sender, SCCAA newSCCAA)
        {
            try
            {
                // Updates that are not an SAspect are ignored.
                var newSAspect = newSCCAA as SAspect;

                if (newSAspect != null)
                {
                    // The new aspect replaces the stored one, so CheckPageUsability and any
                    // rebuild below read the updated settings.
                    SAspect = newSAspect;
                    var sDeviceTV = SAspect as SDeviceTV;

                    // leafVisible starts true for NullDriver and otherwise becomes true only if
                    // the display index is found in the current mapping.
                    bool leafVisible = sDeviceTV != null && sDeviceTV.NullDriver;
                    var sGraphicsAdapter = (SGraphicsAdapter)Adapter.SAdapter;
                    var currentMapInfo = sGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Current;

                    // Same mapping test as in BuildNavigationTree, including its NullDriver bypass,
                    // so a NullDriver display counts as mapped whatever the adapter's current
                    // mapping holds.
                    foreach (var displayIDInfoItem in currentMapInfo.DisplayIDList)
                    {
                        if (displayIDInfoItem.DisplayIndex.Equals(sDeviceTV.DeviceInfo.DisplayIndex))
                        {
                            leafVisible = true;
                        }
                    }

                    // Every root that BuildNavigationTree has seen is a key here, including roots
                    // where building stopped early. Those keys hold a null sub node, so the
                    // transaction below rebuilds them; a rebuild sets values of NavigationTreeNodes,
                    // so a copy is enumerated.
                    foreach (var kvp in new Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub>(NavigationTreeNodes))
                    {
                        // Copied into a local so the closure below works with this root's sub
                        // node.
                        IDBTreeNodeSub leafTV_ = kvp.Value;

                        kvp.Key.UpdateTransaction(this, _ =>
                        {
                            // Roots that already have a sub node only get visibility changes; no
                            // page is added or removed here, so a page stored as null during
                            // building stays absent even if it later becomes usable.
                            if (leafTV_ != null)
                            {
                                // A page is shown only if the display is mapped, usable and the
                                // page passes CheckPageUsability. A mapped, Enabled display whose
                                // ColourCorrection is not VisibleToPRIRETIA shows three pages; if
                                // the display leaves the mapping, all four are hidden.
                                var displayUsability = sDeviceTV.NullDriver || DevicePropertyState.Enabled == sDeviceTV.DeviceInfo.DisplayState;

                                var leafTVImageQualityNode = NavigationTreePages[kvp.Key][LEAF_TV_IQUAL];
                                var leafTVColourCorrectionNode = NavigationTreePages[kvp.Key][LEAF_TV_CC];
                                var leafTVScreenAdjustmentNode = NavigationTreePages[kvp.Key][LEAF_TV_SCRADJ];
                                var leafTVFormatsNode = NavigationTreePages[kvp.Key][LEAF_TV_FMT];

                                if (leafTV_ != null)
                                {
                                    if (leafTVImageQualityNode != null)
                                        leafTVImageQualityNode.Visible = leafVisible && displayUsability && CheckPageUsability(LEAF_TV_IQUAL);
                                    if (leafTVColourCorrectionNode != null)
                                        leafTVColourCorrectionNode.Visible = leafVisible && displayUsability && CheckPageUsability(LEAF_TV_CC);
                                    if (leafTVScreenAdjustmentNode != null)
                                        leafTVScreenAdjustmentNode.Visible = leafVisible && displayUsability && CheckPageUsability(LEAF_TV_SCRADJ);
                                    if (leafTVFormatsNode != null)
                                        leafTVFormatsNode.Visible = leafVisible && displayUsability && CheckPageUsability(LEAF_TV_FMT);
                                }
                            }
                            else
                            {
                                // A root whose building stopped early is built in full from the
                                // new aspect.
                                BuildTreeForAdvancedView(kvp.Key);
                            }
                        }, null);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception ends this update and is only logged.
                LogMessages.Exception(e, "aspect value update failed!");
            }
        }
    }
}
