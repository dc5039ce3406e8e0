/*
 * Puts one flat-panel display of a graphics adapter into the dashboard as a set of settings pages.
 * The static Check method scans an adapter's available displays and makes one instance for each
 * DFP display whose aspect is visible. Under the null driver it makes a single instance at index 4
 * instead. Each instance goes into the adapter's aspect list and a shared static list.
 * Initialize_Client creates and initializes the seven page controls, subscribes to value updates
 * and hooks the pixel-format revert prompt. BuildTreeForAdvancedView then hangs those controls as
 * leaf pages under a display node and records each node and page per tree root, so that later
 * value updates can rebuild the trees or only switch leaf visibility. Destroy_Client undoes
 * Initialize_Client, and the static Cleanup methods reset state shared by all instances.
 */
using System;
using System.Collections.Generic;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.LOG.Foundation.Private;
    using DisplayType = VELVIVEX.CLI.Caste.Graphics.Shared.DisplayType;

    /// <summary>
    /// Each instance stands for one display index on one adapter. Check is the only code here that
    /// constructs instances, and it also stores each one in Db_DeviceDFPs_ so that
    /// PixelFormat_RevertInitialize can reach every display.
    /// </summary>
    public sealed class DB_DeviceDFP : DB_GraphicAspects
    {
        #region "Fields"
        /// <summary>
        /// Held as a field so that the delegate added to ValueUpdated in Initialize_Client is the
        /// same one Destroy_Client removes.
        /// </summary>
        private readonly NotifyCCAA dfpNotifyAspectValueUpdated;

        /// <summary>
        /// Root of the registry prefix. The constructor appends the caste name and
        /// "&lt;AspectName&gt;.&lt;index&gt;" to it.
        /// </summary>
        private static readonly string RegistryPrefixes_Dashboard = "Dashboard";

        /// <summary>
        /// Help identifiers for a plain DFP connector. BuildTreeForAdvancedView passes them to
        /// node.Add when the connector is not DisplayPort and base audio is not supported.
        /// </summary>
        private static readonly string DFP_ATTRIBUTES_HELP = "cot1281989978994";
        private static readonly string DFP_TROUBLESHOOT_HELP = "cot1281989999322";
        private static readonly string DFP_COLOURCLARITY_HELP = "cot1281989986541";
        private static readonly string DFP_DISPLAYSCALING_HELP = "cot1281989990650";
        private static readonly string DFP_LCDOVERDRIVE_HELP = "cot1281989995166";

        /// <summary>
        /// The DFP, DTV and DP pixel-format help fields hold the same string, so that page gets the
        /// same help for every connector. Split display help is used for every connector type.
        /// </summary>
        private static readonly string DFP_PIXELFORMAT_HELP = "cot1281991017562";
        private static readonly string DFP_SPLITDISPLAY_HELP = "cot1281982843661";

        /// <summary>
        /// Help set chosen when base audio is supported and the connector is not DisplayPort.
        /// </summary>
        private static readonly string DTV_ATTRIBUTES_HELP = "cot1281991000640";
        private static readonly string DTV_TROUBLESHOOT_HELP = "cot1281991022671";
        private static readonly string DTV_COLOURCLARITY_HELP = "cot1281991005046";
        private static readonly string DTV_DISPLAYSCALING_HELP = "cot1281991008968";
        private static readonly string DTV_LCDOVERDRIVE_HELP = "cot1281991013218";

        private static readonly string DTV_PIXELFORMAT_HELP = "cot1281991017562";

        /// <summary>
        /// Help set chosen whenever the connector is DisplayPort, whatever the audio flag says.
        /// </summary>
        private static readonly string DP_ATTRIBUTES_HELP = "cot1281990521215";
        private static readonly string DP_TROUBLESHOOT_HELP = "cot1281990536918";
        private static readonly string DP_COLOURCLARITY_HELP = "cot1281990525965";
        private static readonly string DP_DISPLAYSCALING_HELP = "cot1281990541730";
        private static readonly string DP_LCDOVERDRIVE_HELP = "cot1281990531652";

        private static readonly string DP_PIXELFORMAT_HELP = "cot1281991017562";

        /// <summary>
        /// Names passed to the page-control constructors in Initialize_Client.
        /// </summary>
        private static readonly string ATTRIBUTES_CONTROL = "AttributesControl";
        private static readonly string TROUBLESHOOT_CONTROL = "TroubleShootControl";
        private static readonly string COLOURCLARITY_CONTROL = "ColourClarity";
        private static readonly string DISPLAYSCALING_CONTROL = "DisplayScaling";
        private static readonly string LCDOVERDRIVE_CONTROL = "LcdOverdriveControl";

        private static readonly string PIXELFORMAT_CONTROL = "PixelFormatControl";

        private static readonly string SPLITDISPLAY_CONTROL = "SplitDisplayControl";

        /// <summary>
        /// Stays -1 until the constructor stores the index. The index appears in the tree label
        /// ("&lt;text&gt; &lt;index&gt;") and in each page's info text.
        /// </summary>
        private int nDisplayIndex = -1;
        private string DisplayName;

        /// <summary>
        /// Check sets this after construction, but only for displays found in the non-null-driver
        /// path. The null-driver instance keeps false. Initialize_Client copies it into the control
        /// args.
        /// </summary>
        private bool isOSTypeVistaOrAbove = false;

        private SCaste sCaste;
        private SGraphicsCaste sGraphicsCaste;
        private SGraphicsAdapter sGraphicsAdapter;
        /// <summary>
        /// Holds a single entry that is built in the constructor and handed to every page control
        /// through DB_DeviceDFPControlArgs.
        /// </summary>
        private string[] registryPrefixes;

        // Required members for tree handling
        private Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub> NavigationTreeNodes;
        /// <summary>
        /// Both maps are keyed by tree root. A root whose node value is null was seen by
        /// BuildTreeForAdvancedView but got no node, and the value-update handler rebuilds such
        /// roots. The pages map holds the seven leaf ids, each mapped to a page or null.
        /// </summary>
        private Dictionary<IDBTreeNodeRoot, Dictionary<string, IDBTreePage>> NavigationTreePages;
        /// <summary>
        /// Each leaf id is the page name given to node.Add, the key in NavigationTreePages and the
        /// selector in CheckPageUsability, so all three must stay in step.
        /// </summary>
        private static readonly string LEAF_DFP_ATTRIBUTES = "Leaf_DFP_Attributes";
        private static readonly string LEAF_DFP_HDTV = "Leaf_DFP_HDTVSupport";
        private static readonly string LEAF_DFP_PIXELFORMAT = "Leaf_DFP_PixelFormat";

        private static readonly string LEAF_DFP_COLORCORRECTION = "Leaf_DFP_ColorCorrection";
        private static readonly string LEAF_DFP_DISPLAYSCALING = "Leaf_DFP_DisplayScaling";
        private static readonly string LEAF_DFP_LCDOVERDRIVE = "Leaf_DFP_LCDOverdrive";
        private static readonly string LEAF_DFP_SPLITDISPLAY = "Leaf_DFP_SplitDisplay";
        /// <summary>
        /// Settings location read by ShowHDTVSupport for the HideHDTVSupportForDFP flag.
        /// </summary>
        private string[] DeviceDFPLocation = { "Dashboard" };
        private string[] DORegLocation = { "Dashboard", SGraphicsCaste.CasteName, "DisplaysOptions" };

        /// <summary>
        /// Keeps ValueUpdated from being subscribed twice if Initialize_Client runs again before
        /// Destroy_Client.
        /// </summary>
        private bool hasRegisteredAspectValueUpdated;

        /// <summary>
        /// Cached from the current DFPInfo. RefreshBanner compares new values against these to
        /// detect a change, and they choose the tree label and the help set.
        /// </summary>
        private bool isBaseAudioSupported;
        private Connector connectorType;

        /// <summary>
        /// Static and shared by every adapter. Check adds each created instance, and
        /// PixelFormat_RevertInitialize walks the whole list.
        /// </summary>
        private static ArrayList Db_DeviceDFPs_ = ArrayList.Synchronized(new ArrayList());
        /// <summary>
        /// Non-null exactly while this instance is subscribed to the form's
        /// RevertAfterComponentUpdated. PixelFormat_RevertInitialize sets it and Destroy_Client
        /// clears it.
        /// </summary>
        private RequestRevertDialog RequestRevertDialog_;

        /// <summary>
        /// Page controls. Initialize_Client creates each one only when it is null, and
        /// Destroy_Client destroys each one and sets it back to null.
        /// </summary>
        private DB_DeviceDFPControl attributesControl;
        private DB_DeviceDFPControl troubleShootControl;
        private DB_DeviceDFPControl colourCorrectionControl;
        private DB_DeviceDFPControl displayScalingControl;
        private DB_DeviceDFPControl lcdOverdriveControl;
        private DB_DeviceDFPControl pixelFormatControl;
        private DB_DeviceDFPControl splitDisplayControl;
        private string subNodeText;

        /// <summary>
        /// Built as subNodeText plus the display index. For example, label "Label" on display 2
        /// gives "Label 2" and a sub text of "Sub.Label 2".
        /// </summary>
        private string advTreeTextRootLeaf;
        private string advTreeTextRootSub;
        /// <summary>
        /// Static, so the first constructor creates it from its own caste and aspect names. Every
        /// instance's AddLocalisation call then writes to this one key.
        /// </summary>
        private static ILocalisationKey advTreeTextRootSubKey;

        private static StringHolder _stringHolder = null;

        /// <summary>
        /// Lazily creates the holder on read, so a read never returns null unless the constructor
        /// does.
        /// </summary>
        internal static StringHolder stringHolder
        {
            get
            {
                if (_stringHolder == null)
                    _stringHolder = new StringHolder();
                if (_stringHolder == null)
                    LogMessages.ReportNullObjectAndThrowException("_stringHolder");
                return _stringHolder;
            }
            set
            {
                // Only a null assignment disposes the existing holder. Assigning a new holder just
                // replaces the reference.
                if (value == null && _stringHolder != null)
                    _stringHolder.Dispose();
                _stringHolder = value;
            }
        }

        /// <summary>
        /// Static hotkey keys, created once by the first constructor and shared by all instances.
        /// The text for each key is set per instance in AddHotkesy.
        /// </summary>
        private static ILocalisationKey HotkeyToggleSplitDisplayKey_;
        private static ILocalisationKey HotkeyEnableSplitDisplayKey_;
        private static ILocalisationKey HotkeyDisableSplitDisplayKey_;

        /// <summary>
        /// Filled by GetHotkeysNames. AddHotkesy must run after it, or it registers these empty
        /// strings.
        /// </summary>
        private string HotkeyToggleSplitDisplay_ = string.Empty;
        private string HotkeyEnableSplitDisplay_ = string.Empty;
        private string HotkeyDisableSplitDisplay_ = string.Empty;

        #endregion "Fields"

        #region "Constructor"

        /// <summary>
        /// Throws ArgumentNullException when name, adapter or sDeviceDFP is null. displayName is
        /// not checked and is only forwarded to the LCD overdrive control.
        /// </summary>
        public DB_DeviceDFP(string name, HAdapter adapter, SDeviceDFP sDeviceDFP, int nIndex, string displayName)
          : base(name, adapter, SGraphicsCaste.CasteName)
        {
            if (name == null || adapter == null || sDeviceDFP == null)
            {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }

            string casteName = SGraphicsCaste.CasteName;
            string aspectName = name;

            // Starting aspect data. DB_DeviceDFP_AspectValueUpdated replaces it on every update
            // that carries an SAspect.
            this.SAspect = sDeviceDFP;

            dfpNotifyAspectValueUpdated = DB_DeviceDFP_AspectValueUpdated;

            hasRegisteredAspectValueUpdated = false;

            isBaseAudioSupported = false;

            connectorType = Connector.NONE;

            NavigationTreeNodes
                = new Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub>();
            NavigationTreePages
                = new Dictionary<IDBTreeNodeRoot, Dictionary<string, IDBTreePage>>();

            // The static keys are created only while null. Cleanup sets them back to null, so the
            // next constructor creates them again.
            if (advTreeTextRootSubKey == null)
            {
                advTreeTextRootSubKey
                  = Localisations.NewILocalisationKey(casteName, aspectName);
            }


            if (HotkeyDisableSplitDisplayKey_ == null)
            {
                HotkeyDisableSplitDisplayKey_ = Localisations.NewILocalisationKey(casteName, aspectName, "Disable SplitView");
            }


            if (HotkeyEnableSplitDisplayKey_ == null)
            {
                HotkeyEnableSplitDisplayKey_ = Localisations.NewILocalisationKey(casteName, aspectName, "Enable SplitView");
            }

            if (HotkeyToggleSplitDisplayKey_ == null)
            {
                HotkeyToggleSplitDisplayKey_ = Localisations.NewILocalisationKey(casteName, aspectName, "Toggle SplitView");
            }

            // The as casts leave sGraphicsCaste or sGraphicsAdapter null when the types differ.
            // The constructor does not check this.
            this.sCaste = adapter.Caste.SCaste;
            this.sGraphicsCaste = this.sCaste as SGraphicsCaste;
            this.sGraphicsAdapter = adapter.SAdapter as SGraphicsAdapter;

            this.nDisplayIndex = nIndex;
            this.DisplayName = displayName;

            // For index 3 this gives "Dashboard\<CasteName>\<AspectName>.3", one prefix per
            // display.
            this.registryPrefixes = new string[1];
            registryPrefixes[0] = RegistryPrefixes_Dashboard + "\\" +
                                  SGraphicsCaste.CasteName + "\\" + SDeviceDFP.AspectName + "." +
                                  nIndex.ToString();
        }


        /// <summary>
        /// The order matters: connector and audio are read first because GetSubNodeText depends on
        /// them, and the labels need subNodeText. Any exception is logged and swallowed, so a
        /// failure part way leaves the later steps undone.
        /// </summary>
        public override void Initialize_Client()
        {
            try
            {
                IDBForm form = DBUI.IDBForm;
                SDeviceDFP source = this.SAspect as SDeviceDFP;

                // If SAspect is not an SDeviceDFP, the defaults stay false and NONE, and the label
                // falls back to the DVI text.
                if (source != null)
                {
                    isBaseAudioSupported = source.DFPInfoText.Control.Current.IsBaseAudioSupported;
                    connectorType = source.DFPInfoText.Control.Current.ConnectorType;
                }

                GetSubNodeText();

                GetHotkeysNames();
                AddHotkesy();

                this.advTreeTextRootLeaf = subNodeText + " " + this.nDisplayIndex;
                this.advTreeTextRootSub = "Sub." + this.advTreeTextRootLeaf;
                form.AddLocalisation(advTreeTextRootSubKey, this.advTreeTextRootLeaf);

                // One args object is shared by all seven controls and carries the registry prefix,
                // this aspect, the device type and the OS flag.
                DB_DeviceDFPControlArgs args = new DB_DeviceDFPControlArgs(registryPrefixes);
                args.iDBAspect = this;
                args.CurrentDeviceType = VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared.DeviceTypes.Device_DFP;
                args.isOSTypeVistaOrAbove = isOSTypeVistaOrAbove;

                if (attributesControl == null)
                    attributesControl = new DB_DeviceDFPAttributesControl(ATTRIBUTES_CONTROL);
                if (troubleShootControl == null)
                    troubleShootControl = new DB_DeviceDFPTroubleShootControl(TROUBLESHOOT_CONTROL);

                // Initialize_Client runs on every call, even when the control already existed from
                // an earlier run.
                attributesControl.Initialize_Client(args);
                troubleShootControl.Initialize_Client(args);

                if (colourCorrectionControl == null)
                    colourCorrectionControl = new DB_DeviceDFPColourCorrectionControl(COLOURCLARITY_CONTROL);
                colourCorrectionControl.Initialize_Client(args);
                if (displayScalingControl == null)
                    displayScalingControl = new DB_DeviceDFPDisplayScalingControl(DISPLAYSCALING_CONTROL);
                displayScalingControl.Initialize_Client(args);
                if (lcdOverdriveControl == null)
                    lcdOverdriveControl = new DB_DeviceDFPLcdOverdriveControl(LCDOVERDRIVE_CONTROL, this.DisplayName);
                lcdOverdriveControl.Initialize_Client(args);


                if (pixelFormatControl == null)
                    pixelFormatControl = new DB_DeviceDFPPixelFormatControl(PIXELFORMAT_CONTROL);
                pixelFormatControl.Initialize_Client(args);

                if (splitDisplayControl == null)
                    splitDisplayControl = new DB_DeviceDFPSplitDisplayControl(SPLITDISPLAY_CONTROL);
                splitDisplayControl.Initialize_Client(args);

                // For display index 2 every page shows "Display Index = 2".
                string InfoText = "Display Index = " + this.nDisplayIndex;
                attributesControl.DBPageWinformHostViewModel_.AspectInfo_Text = InfoText;
                troubleShootControl.DBPageWinformHostViewModel_.AspectInfo_Text = InfoText;
                colourCorrectionControl.DBPageWinformHostViewModel_.AspectInfo_Text = InfoText;
                displayScalingControl.DBPageWinformHostViewModel_.AspectInfo_Text = InfoText;
                lcdOverdriveControl.DBPageWinformHostViewModel_.AspectInfo_Text = InfoText;
                pixelFormatControl.DBPageWinformHostViewModel_.AspectInfo_Text = InfoText;
                splitDisplayControl.DBPageWinformHostViewModel_.AspectInfo_Text = InfoText;

                // Subscribed only once, paired with the guarded removal in Destroy_Client.
                if (!hasRegisteredAspectValueUpdated)
                {
                    this.ValueUpdated += dfpNotifyAspectValueUpdated;
                    hasRegisteredAspectValueUpdated = true;
                }

                IGraphicsAspect iAspect = this.SAspect.IAspect as IGraphicsAspect;
                // Paired with UnregisterPreviewMode in Destroy_Client.
                iAspect.RegisterPreviewMode(this);
                // This static call walks every instance in Db_DeviceDFPs_, so it also hooks
                // displays that are not initialized yet. The null check inside keeps each display
                // from being hooked twice.
                PixelFormat_RevertInitialize();
            }


            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }


        /// <summary>
        /// True with the null driver, else when the display is in the adapter's current display mapping.
        /// </summary>
        private bool DisplayMapped(SDeviceDFP sDeviceDFP)
        {
            // With the null driver, mapping is skipped and the display always counts as mapped.
            if (sDeviceDFP.NullDriver)
            {
                return true;
            }
            SGraphicsAdapter sGraphicsAdapter = (SGraphicsAdapter)base.Adapter.SAdapter;
            VELVIVEX.CLI.Caste.Graphics.Shared.MapInfo mapinfo = sGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Current;
            // Compares DisplayIndex values one by one. An empty DisplayIDList gives false.
            foreach (DisplayIDInfo di in mapinfo.DisplayIDList)
            {
                if (di.DisplayIndex.Equals(sDeviceDFP.DeviceInfo.DisplayIndex))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This is the method which actually builds the tree. 
        /// </summary>
        public sealed override void BuildTreeForAdvancedView(IDBTreeNodeRoot treeRoot)
        {
            // This call sits outside the try block, so whatever it throws reaches the caller
            // instead of being logged.
            if (treeRoot == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("aspectRoot");
            }

            IDBTreeNodeSub node = null;
            IDBTreePage leafAttributes = null;
            IDBTreePage leafColorCorrection = null;
            IDBTreePage leafHDTV = null;
            IDBTreePage leafScaling = null;
            IDBTreePage leafLCDOverdrive = null;
            IDBTreePage leafPixelFormat = null;
            IDBTreePage leafSplitDisplay = null;

            try
            {
                SDeviceDFP sDeviceDFP = this.SAspect as SDeviceDFP;

                if (sDeviceDFP == null)
                    return;

                // The root is registered before any early return. A root that ends with a null
                // node makes DB_DeviceDFP_AspectValueUpdated call this method again later.
                if (!NavigationTreeNodes.ContainsKey(treeRoot))
                    NavigationTreeNodes.Add(treeRoot, null);

                if (!NavigationTreePages.ContainsKey(treeRoot))
                    NavigationTreePages.Add(treeRoot, new Dictionary<string, IDBTreePage>());

                // A display that is not Enabled leaves the root registered with a null node and
                // its page map empty.
                if (VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared.DevicePropertyState.Enabled != sDeviceDFP.DeviceInfo.DisplayState)
                    return; // If this display device is not Current, no editing is allowed

                string pixelFormat_Help = string.Empty;
                // May rebuild every registered tree through RefreshBannerRootMenuText, including
                // this root. It runs before help selection so that connectorType and
                // isBaseAudioSupported are current.
                RefreshBanner(sDeviceDFP);

                string attributes_Help = DFP_ATTRIBUTES_HELP;
                string trouleShoot_Help = DFP_TROUBLESHOOT_HELP;
                string colorCorrection_Help = DFP_COLOURCLARITY_HELP;
                string displayScaling_Help = DFP_DISPLAYSCALING_HELP;
                string lcdOverdrive_Help = DFP_LCDOVERDRIVE_HELP;

                // DisplayPort wins over audio. For example, HDMI with base audio takes the DTV
                // set, DisplayPort takes the DP set, and a plain DVI keeps the DFP defaults plus
                // the DFP pixel-format help.
                if (Connector.DisplayPort == connectorType)
                {
                    attributes_Help = DP_ATTRIBUTES_HELP;
                    trouleShoot_Help = DP_TROUBLESHOOT_HELP;
                    colorCorrection_Help = DP_COLOURCLARITY_HELP;
                    displayScaling_Help = DP_DISPLAYSCALING_HELP;
                    lcdOverdrive_Help = DP_LCDOVERDRIVE_HELP;
                    pixelFormat_Help = DP_PIXELFORMAT_HELP;
                }
                else if (isBaseAudioSupported)
                {
                    attributes_Help = DTV_ATTRIBUTES_HELP;
                    trouleShoot_Help = DTV_TROUBLESHOOT_HELP;
                    colorCorrection_Help = DTV_COLOURCLARITY_HELP;
                    displayScaling_Help = DTV_DISPLAYSCALING_HELP;
                    lcdOverdrive_Help = DTV_LCDOVERDRIVE_HELP;
                    pixelFormat_Help = DTV_PIXELFORMAT_HELP;
                }
                else
                {
                    pixelFormat_Help = DFP_PIXELFORMAT_HELP;
                }


                //verify if this connector display exists
                bool displayExists = DisplayMapped(sDeviceDFP);

                // An unmapped display also returns with a null node, so a later update retries the
                // build.
                if (!displayExists)
                    return;

                // Advanced users get an extra Display level, with the DFP node beneath it.
                // Otherwise the DFP node hangs directly on the root. A null subNode leaves node
                // null.
                if (treeRoot.UserType == UserType.Advanced)
                {
                    IDBTreeNodeSub subNode = treeRoot.Add(DBTreeNodes.SUB_DISPLAY);

                    if (subNode != null)
                    {
                        subNode.Visible = true;
                        node = subNode.Add(DBTreeNodes.SUB_DISPLAY_DFP);
                    }

                }
                else
                {
                    node = treeRoot.Add(DBTreeNodes.SUB_DISPLAY_DFP);

                }

                // After this line node.Visible is true whenever node is non-null, so the next
                // condition is only a null check.
                if (node != null)
                    node.Visible = true;
                if (node != null && node.Visible)
                {

                    // Each leaf is added only when CheckPageUsability allows it. Both the page and
                    // its leaf node are made visible, and a keyword is added for search.
                    if (CheckPageUsability(DB_DeviceDFP.LEAF_DFP_ATTRIBUTES) == true)
                    {
                        leafAttributes = node.Add(DB_DeviceDFP.LEAF_DFP_ATTRIBUTES, this, attributesControl, attributes_Help);
                        if (leafAttributes != null)
                        {
                            leafAttributes.Visible = true;
                            leafAttributes.LeafNode.Visible = true;
                            leafAttributes.AddKeyWord(VELVIVEX.Localization.Foundation.Private.DeviceDFP.DeviceDFPAttributesKeyWord);
                        }
                    }
                    if (CheckPageUsability(DB_DeviceDFP.LEAF_DFP_COLORCORRECTION) == true)
                    {
                        leafColorCorrection = node.Add(DB_DeviceDFP.LEAF_DFP_COLORCORRECTION, this, colourCorrectionControl, colorCorrection_Help);
                        if (leafColorCorrection != null)
                        {
                            leafColorCorrection.Visible = true;
                            leafColorCorrection.LeafNode.Visible = true;
                            leafColorCorrection.AddKeyWord(VELVIVEX.Localization.Foundation.Private.DeviceProperty.DeviceColorCorrectionKeyWord);
                        }
                    }
                    if (CheckPageUsability(DB_DeviceDFP.LEAF_DFP_DISPLAYSCALING) == true)
                    {
                        leafScaling = node.Add(DB_DeviceDFP.LEAF_DFP_DISPLAYSCALING, this, displayScalingControl, displayScaling_Help);
                        if (leafScaling != null)
                        {
                            leafScaling.Visible = true;
                            leafScaling.LeafNode.Visible = true;
                            leafScaling.AddKeyWord(VELVIVEX.Localization.Foundation.Private.DeviceProperty.DeviceDisplayScalingKeyWord);
                        }
                    }
                    if (CheckPageUsability(DB_DeviceDFP.LEAF_DFP_HDTV) == true)
                    {
                        leafHDTV = node.Add(DB_DeviceDFP.LEAF_DFP_HDTV, this, troubleShootControl, trouleShoot_Help);
                        if (leafHDTV != null)
                        {
                            leafHDTV.Visible = true;
                            leafHDTV.LeafNode.Visible = true;
                            leafHDTV.AddKeyWord(VELVIVEX.Localization.Foundation.Private.DeviceDFP.DeviceDFPHDTVKeyWord);
                        }
                    }
                    if (CheckPageUsability(DB_DeviceDFP.LEAF_DFP_LCDOVERDRIVE) == true)
                    {
                        leafLCDOverdrive = node.Add(DB_DeviceDFP.LEAF_DFP_LCDOVERDRIVE, this, lcdOverdriveControl, lcdOverdrive_Help);
                        if (leafLCDOverdrive != null)
                        {
                            leafLCDOverdrive.Visible = true;
                            leafLCDOverdrive.LeafNode.Visible = true;
                            leafLCDOverdrive.AddKeyWord(VELVIVEX.Localization.Foundation.Private.DeviceProperty.DeviceOverdriveKeyWord);
                        }
                    }
                    if (CheckPageUsability(DB_DeviceDFP.LEAF_DFP_PIXELFORMAT) == true)
                    {
                        leafPixelFormat = node.Add(DB_DeviceDFP.LEAF_DFP_PIXELFORMAT, this, pixelFormatControl, pixelFormat_Help);
                        if (leafPixelFormat != null)
                        {
                            leafPixelFormat.Visible = true;
                            leafPixelFormat.LeafNode.Visible = true;
                            leafPixelFormat.AddKeyWord(VELVIVEX.Localization.Foundation.Private.DeviceDFP.DeviceDFPPixelFormatKeyWord);
                        }
                    }
                    if (CheckPageUsability(DB_DeviceDFP.LEAF_DFP_SPLITDISPLAY) == true)
                    {
                        leafSplitDisplay = node.Add(DB_DeviceDFP.LEAF_DFP_SPLITDISPLAY, this, splitDisplayControl, DFP_SPLITDISPLAY_HELP);
                        if (leafSplitDisplay != null)
                        {
                            leafSplitDisplay.Visible = true;
                            leafSplitDisplay.LeafNode.Visible = true;
                            leafSplitDisplay.AddKeyWord(VELVIVEX.Localization.Foundation.Private.DeviceProperty.DeviceSplitDisplayKeyWord);
                        }
                    }
                }

                // All seven keys are written, using null for leaves that were not added. The
                // value-update handler reads every key with the indexer, which would throw on a
                // missing key.
                NavigationTreeNodes[treeRoot]
                  = node;
                NavigationTreePages[treeRoot][DB_DeviceDFP.LEAF_DFP_ATTRIBUTES]
                  = leafAttributes;
                NavigationTreePages[treeRoot][DB_DeviceDFP.LEAF_DFP_HDTV]
                  = leafHDTV;
                NavigationTreePages[treeRoot][DB_DeviceDFP.LEAF_DFP_PIXELFORMAT]
                  = leafPixelFormat;
                NavigationTreePages[treeRoot][DB_DeviceDFP.LEAF_DFP_COLORCORRECTION]
                  = leafColorCorrection;
                NavigationTreePages[treeRoot][DB_DeviceDFP.LEAF_DFP_DISPLAYSCALING]
                  = leafScaling;
                NavigationTreePages[treeRoot][DB_DeviceDFP.LEAF_DFP_LCDOVERDRIVE]
                  = leafLCDOverdrive;
                NavigationTreePages[treeRoot][DB_DeviceDFP.LEAF_DFP_SPLITDISPLAY]
                  = leafSplitDisplay;
            }
            catch (Exception ex)
            {
                // Exceptions are logged, not rethrown. A failure before the stores above leaves
                // the dictionaries without this build's node and pages.
                LogMessages.Exception(ex, "Building Tree failed!!");
            }
        }

        /// <summary>
        /// Undoes Initialize_Client: unregisters preview mode, destroys and clears each control,
        /// drops the value-update handler and removes the revert hook. The instance itself stays in
        /// Db_DeviceDFPs_.
        /// </summary>
        public override void Destroy_Client()
        {
            try
            {
                IGraphicsAspect iAspect = this.SAspect.IAspect as IGraphicsAspect;
                iAspect.UnregisterPreviewMode(this);

                if (colourCorrectionControl != null)
                    colourCorrectionControl.Destroy_Client();
                colourCorrectionControl = null;
                if (displayScalingControl != null)
                    displayScalingControl.Destroy_Client();
                displayScalingControl = null;
                if (lcdOverdriveControl != null)
                    lcdOverdriveControl.Destroy_Client();
                lcdOverdriveControl = null;
                if (pixelFormatControl != null)
                    pixelFormatControl.Destroy_Client();
                pixelFormatControl = null;
                if (attributesControl != null)
                    attributesControl.Destroy_Client();
                attributesControl = null;
                if (troubleShootControl != null)
                    troubleShootControl.Destroy_Client();
                troubleShootControl = null;
                if (splitDisplayControl != null)
                    splitDisplayControl.Destroy_Client();
                splitDisplayControl = null;
                subNodeText = null;
                advTreeTextRootSub = null;
                if (hasRegisteredAspectValueUpdated)
                {
                    this.ValueUpdated -= dfpNotifyAspectValueUpdated;
                    hasRegisteredAspectValueUpdated = false;
                }
                if (RequestRevertDialog_ != null)
                {
                    DBUI.IDBForm.RevertAfterComponentUpdated -= RequestRevertDialog_;
                    RequestRevertDialog_ = null;
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Hides the base Check. It is a static scan that registers the DP tree and one instance
        /// per qualifying display on the given adapter. Every exception is logged, so aspects
        /// already added before a failure stay registered.
        /// </summary>
        public new static void Check(HAdapter adapter)
        {
            try
            {
                IGraphicsAdapter sGraphicsAdapterInterface = adapter.SAdapter.IAdapter as IGraphicsAdapter;

                if (sGraphicsAdapterInterface != null)
                {
                    // This direct cast throws if SAdapter is not an SGraphicsAdapter, and the
                    // catch below logs that.
                    SGraphicsAdapter sGraphicsAdapter = (SGraphicsAdapter)adapter.SAdapter;

                    if (sGraphicsAdapter != null)
                    {
                        bool nullDriverInstalled = false;

                        SAspect[] sAspects = adapter.SAdapter.IAdapter.FindSAspects(DeviceDFP.Graphics.Shared.SDeviceDFP.AspectName);

                        // Only the first aspect found by that name decides whether the null driver
                        // is installed.
                        if (sAspects != null && sAspects.Length >= 1 && sAspects[0].NullDriver)
                        {
                            nullDriverInstalled = true;
                        }


                        if (!nullDriverInstalled)
                        {
                            /* Add DPTree first */
                            DB_DPTree dpTree = new DB_DPTree(SDeviceDFP.AspectName + "." + sGraphicsAdapter.Index, adapter);

                            // Normal driver path: the DP tree is added to the aspect list before
                            // any display aspect.
                            if (dpTree != null)
                            {
                                adapter.AspectList.Add(dpTree);
                            }

                            // The instance name and index come from displayInfo.DisplayIndex, not
                            // from the loop counter. For example, the third entry with display
                            // index 5 becomes "<AspectName>.5".
                            ReadOnlyCollection<VELVIVEX.CLI.Caste.Graphics.Shared.DisplayInfo> displays =
                                sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();
                            /* Add DFPs */
                            for (int nIndex = 0; nIndex < displays.Count; nIndex++)
                            {
                                VELVIVEX.CLI.Caste.Graphics.Shared.DisplayInfo displayInfo = displays[nIndex];
                                int nDisplayIndex = displayInfo.DisplayIndex;

                                // Needs both a DFP display type and an existing aspect named
                                // "<AspectName>.<displayIndex>".
                                if (DisplayType.DFP == displayInfo.DisplayType &&
                                    adapter.SAdapter.IAdapter.GetSAspect(DeviceDFP.Graphics.Shared.SDeviceDFP.AspectName + "." + nDisplayIndex) != null)
                                {
                                    VELVIVEX.CLI.Component.Dashboard.Shared.DBAspect dfp = null;
                                    DeviceDFP.Graphics.Shared.SDeviceDFP sDeviceDFP =
                                        adapter.SAdapter.IAdapter.GetSAspect(DeviceDFP.Graphics.Shared.SDeviceDFP.AspectName + "." +
                                                                             nDisplayIndex) as DeviceDFP.Graphics.Shared.SDeviceDFP;
                                    if (sDeviceDFP != null && sDeviceDFP.VisibleToPRIRETIA)
                                    {
                                        SGraphicsAdapter displayAdapter = sGraphicsAdapter;

                                        // The display name comes from the adapter that owns the
                                        // display. For example, scanning adapter 0 when
                                        // AdapterIndex is 1 uses adapter 1's name. AdapterIndex
                                        // -1, the same index, or a failed lookup keeps the scanned
                                        // adapter.
                                        if (0 <= displayInfo.AdapterIndex && displayAdapter.Index != displayInfo.AdapterIndex)
                                        {
                                            displayAdapter =
                                                adapter.Caste.SCaste.ICaste.GetSAdapter(displayInfo.AdapterIndex) as SGraphicsAdapter;

                                            if (displayAdapter == null)
                                            {
                                                displayAdapter = sGraphicsAdapter;
                                            }
                                        }

                                        dfp = new DB_DeviceDFP(SDeviceDFP.AspectName + "." + nDisplayIndex, adapter,
                                                                sDeviceDFP, nDisplayIndex, displayAdapter.DispDeviceName);

                                        if (dfp != null)
                                        {
                                            adapter.AspectList.Add(dfp);
                                            // The instance goes into both the adapter's aspect
                                            // list and the static list used for revert hooks.
                                            Db_DeviceDFPs_.Add(dfp);
                                            ((DB_DeviceDFP)dfp).isOSTypeVistaOrAbove = ((adapter.Caste.SCaste.ICaste as VELVIVEX.CLI.Caste.Graphics.Shared.IGraphicsCaste).IsOSTypeVistaOrAbove());
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            //NUll Driver Installed
                            //Option to let these Pages seen only to the current adapter is Index "4"
                            int nIndex = 4;
                            // Null driver path: a single instance at fixed index 4 is built from
                            // the first found aspect, and no DP tree is added.
                            SDeviceDFP sDeviceDFP =
                                sAspects[0] as DeviceDFP.Graphics.Shared.SDeviceDFP;

                            if (sDeviceDFP != null && sDeviceDFP.VisibleToPRIRETIA)
                            {
                                SGraphicsAdapter displayAdapter = sGraphicsAdapter;
                                // Takes the display name from adapter 0 and falls back to the
                                // scanned adapter when that lookup fails.
                                displayAdapter = adapter.Caste.SCaste.ICaste.GetSAdapter(0) as SGraphicsAdapter;
                                if (displayAdapter == null)
                                {
                                    displayAdapter = sGraphicsAdapter;
                                }

                                VELVIVEX.CLI.Component.Dashboard.Shared.DBAspect dfp = null;

                                dfp = new DB_DeviceDFP(SDeviceDFP.AspectName + "." + nIndex, adapter,
                                                       sDeviceDFP, nIndex, displayAdapter.DispDeviceName);

                                if (dfp != null)
                                {
                                    adapter.AspectList.Add(dfp);
                                    Db_DeviceDFPs_.Add(dfp);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Per-instance teardown is done in Destroy_Client, so nothing is released here.
        /// </summary>
        public override void Destroy()
        {
            // Nothing is to be done here
      }

        /// <summary>
        /// Clears the static keys so that the next constructor creates them again from its own
        /// caste and aspect names.
        /// </summary>
        public static void Cleanup()
        {
            advTreeTextRootSubKey = null;

            HotkeyDisableSplitDisplayKey_ = null;
            HotkeyEnableSplitDisplayKey_ = null;
            HotkeyToggleSplitDisplayKey_ = null;
        }

        /// <summary>
        /// Reading stringHolder creates a holder when none exists, so the condition is always true.
        /// The assignment then disposes that holder and clears it.
        /// </summary>
        public static void Cleanup_DB()
        {
            if (stringHolder != null)
                stringHolder = null;

            // Runs each page-control type's static cleanup in turn.
            DB_DeviceDFPAttributesControl.Cleanup_Client();
            DB_DeviceDFPTroubleShootControl.Cleanup_Client();
            DB_DeviceDFPColourCorrectionControl.Cleanup_Client();
            DB_DeviceDFPDisplayScalingControl.Cleanup_Client();
            DB_DeviceDFPLcdOverdriveControl.Cleanup_Client();
            DB_DeviceDFPPixelFormatControl.Cleanup_Client();
            DB_DeviceDFPSplitDisplayControl.Cleanup_Client();
        }
        #endregion "Constructor"

        #region "Internal Methods"
        /// <summary>
        /// Decides from the aspect's visibility flags whether a leaf page may appear. The null
        /// driver makes every listed page usable. An unknown page id, or an SAspect that is not an
        /// SDeviceDFP, gives false.
        /// </summary>
        bool CheckPageUsability(string pageID)
        {
            bool pageUsable = false;

            DeviceDFP.Graphics.Shared.SDeviceDFP SDATA = this.SAspect as DeviceDFP.Graphics.Shared.SDeviceDFP;
            if (SDATA != null)
            {
                // Attributes is usable when any one of its info or DVI setting controls is
                // visible.
                if (pageID.Equals(LEAF_DFP_ATTRIBUTES))
                    pageUsable = SDATA.NullDriver || SDATA.DFPInfoText.VisibleToPRIRETIA || SDATA.AlternateDVISettingControls.VisibleToPRIRETIA ||
                               SDATA.ReduceDVISettingControls.VisibleToPRIRETIA || SDATA.DFPInfoText.VisibleToPRIRETIA;
                else if (pageID.Equals(LEAF_DFP_HDTV))
                    pageUsable = SDATA.NullDriver || (ShowHDTVSupport(this.SAspect as SDeviceDFP) && SDATA.TroubleShootControls.VisibleToPRIRETIA);
                else if (pageID.Equals(LEAF_DFP_PIXELFORMAT))
                    pageUsable = SDATA.NullDriver || SDATA.PixelFormat.VisibleToPRIRETIA;
                else if (pageID.Equals(LEAF_DFP_COLORCORRECTION))
                    pageUsable = SDATA.NullDriver || SDATA.ColourCorrection.VisibleToPRIRETIA;
                else if (pageID.Equals(LEAF_DFP_DISPLAYSCALING))
                    pageUsable = SDATA.NullDriver || SDATA.UnderscanScaling.VisibleToPRIRETIA;
                else if (pageID.Equals(LEAF_DFP_LCDOVERDRIVE))
                    pageUsable = SDATA.NullDriver || SDATA.LcdOverdrive.VisibleToPRIRETIA;
                else if (pageID.Equals(LEAF_DFP_SPLITDISPLAY))
                    pageUsable = SDATA.NullDriver || SDATA.SplitDisplay.VisibleToPRIRETIA;
            }

            return pageUsable;
        }


        /// <summary>
        /// Picks the tree label from the audio flag and connector type. Without audio: DisplayPort
        /// gets the DP label, and anything else, HDMI included, gets the DVI label. With audio:
        /// DisplayPort, HDMI and other connectors each get their own DTV label.
        /// </summary>
        private void GetSubNodeText()
        {
            if (!isBaseAudioSupported)
            {
                if (Connector.DisplayPort == connectorType)
                {
                    subNodeText = VELVIVEX.Localization.Foundation.Private.DeviceDFP.lblMenu_DP_DPText;
                }
                else
                {
                    subNodeText = VELVIVEX.Localization.Foundation.Private.DeviceDFP.lblMenu_DP_DVIText;
                }
            }
            else
            {
                if (Connector.DisplayPort == connectorType)
                {
                    subNodeText = VELVIVEX.Localization.Foundation.Private.DeviceDFP.lblMenu_DTV_DPText;
                }
                else
                {
                    if (Connector.HDMI == connectorType)
                    {
                        subNodeText = VELVIVEX.Localization.Foundation.Private.DeviceDFP.lblMenu_DTV_HDMIText;
                    }
                    else
                    {
                        subNodeText = VELVIVEX.Localization.Foundation.Private.DeviceDFP.lblMenu_DTV_DVIText;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the label and every tree already built. BuildTreeForAdvancedView calls
        /// RefreshBanner, but that finds no change on the second pass, so this does not recurse
        /// again.
        /// </summary>
        private void RefreshBannerRootMenuText()
        {
            // Exceptions are logged, so a failed rebuild leaves the rest of the trees as they
            // were.
            try
            {
                // Uses connectorType and isBaseAudioSupported, which RefreshBanner has already
                // updated.
                GetSubNodeText();
                this.advTreeTextRootLeaf = subNodeText + " " + this.nDisplayIndex;
                this.advTreeTextRootSub = "Sub." + this.advTreeTextRootLeaf;
                DBUI.IDBForm.AddLocalisation(advTreeTextRootSubKey, this.advTreeTextRootLeaf);

                // A copy is enumerated, as BuildTreeForAdvancedView sets values of NavigationTreeNodes.
                foreach (KeyValuePair<IDBTreeNodeRoot, IDBTreeNodeSub> kvp in new Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub>(NavigationTreeNodes))
                {
                    this.BuildTreeForAdvancedView(kvp.Key);
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Returns true when the audio flag or the connector type changed since the cached values.
        /// For example, HDMI changing to DisplayPort returns true and rebuilds every registered
        /// tree.
        /// </summary>
        private bool RefreshBanner(Shared.SDeviceDFP sDeviceDFP)
        {
            bool isBannerRefreshed = false;

            try
            {

                DFPInfo dfpInfo = sDeviceDFP.DFPInfoText.Control.Current;

                bool isBaseAudioTest = dfpInfo.IsBaseAudioSupported;
                if (isBaseAudioSupported != isBaseAudioTest)
                {
                    // The cached fields are updated before the rebuild, so the nested
                    // RefreshBanner inside BuildTreeForAdvancedView sees no difference.
                    isBaseAudioSupported = isBaseAudioTest;
                    isBannerRefreshed = true;
                }

                DFPInfo dfpInfotest = sDeviceDFP.DFPInfoText.Control.Current;
                Connector tempConnectorType = dfpInfotest.ConnectorType;
                if (connectorType != tempConnectorType)
                {
                    connectorType = tempConnectorType;
                    isBannerRefreshed = true;
                }

                if (isBannerRefreshed)
                {
                    RefreshBannerRootMenuText();
                }
            }
            catch (Exception e)
            {
                // On an exception only the message is logged. Changes detected before the failure
                // stay stored, and the method can still return true.
                LogMessages.LogError(e.Message);
            }

            return isBannerRefreshed;
        }

        /// <summary>
        /// Returns true only when at least one forced HDTV mode is enabled in the requested
        /// troubleshoot settings and the HideHDTVSupportForDFP setting is not true. A null argument
        /// or an exception gives false.
        /// </summary>
        private bool ShowHDTVSupport(Shared.SDeviceDFP s)
        {
            bool showHDTVSupport = false;

            try
            {
                if (s != null)
                {
                    // Reads Requested, not Current, so pending troubleshoot choices already decide
                    // whether the page is shown.
                    VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared.TroubleShoot troubleShoot =
                        s.TroubleShootControls.Control.Requested;

                    showHDTVSupport = troubleShoot.Force1080i30TroubleShootEnabled ||
                                      troubleShoot.Force1080p60TroubleShootEnabled ||
                                      troubleShoot.Force720p60TroubleShootEnabled ||
                                      troubleShoot.Force720p50TroubleShootEnabled ||
                                      troubleShoot.Force1080i25TroubleShootEnabled;

                    if (showHDTVSupport)
                    {
                        showHDTVSupport = !VELVIVEX.LOG.Foundation.Services.TRUE(VELVIVEX.LOG.Foundation.Private.Settings.ReadSetting(DeviceDFPLocation, "HideHDTVSupportForDFP"));
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }

            return showHDTVSupport;
        }

        /// <summary>
        /// Static. It subscribes every listed display that has no revert hook yet, so repeated
        /// calls add no duplicate handlers.
        /// </summary>
        public static void PixelFormat_RevertInitialize()
        {
            try
            {
                foreach (DB_DeviceDFP disp in Db_DeviceDFPs_)
                {
                    if (disp.RequestRevertDialog_ == null)
                    {
                        disp.RequestRevertDialog_ = disp.PixelFormat_RevertAfterComponentUpdated;
                        DBUI.IDBForm.RevertAfterComponentUpdated += disp.RequestRevertDialog_;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Called by the form after a component update. Without an available restore it returns
        /// false and shows no dialog. If the dialog is confirmed it calls Restore and returns true;
        /// otherwise it calls Keep and returns false.
        /// </summary>
        private bool PixelFormat_RevertAfterComponentUpdated()
        {
            bool revert = false;
            if (((IDeviceDFP)this.SAspect.IAspect).IsRestoreAvailable())
            {
                if (
                    Revert_DFPSettingsForm.Revert_DFPSettings(
                        DBUI.IDBForm.Form))
                {
                    ((IDeviceDFP)this.SAspect.IAspect).Restore();
                    revert = true;
                }
                else
                {
                    ((IDeviceDFP)this.SAspect.IAspect).Keep();
                }
            }

            return revert;
        }
        #endregion "Internal Methods"

        #region "Event Handlers"

        /// <summary>
        /// Handles value updates for this aspect. Data that is not an SAspect is ignored. If the
        /// banner changed, RefreshBanner has already rebuilt the trees. Otherwise each recorded
        /// tree is either built (when it has no node yet) or has its existing leaves shown or
        /// hidden.
        /// </summary>
        private void DB_DeviceDFP_AspectValueUpdated(INamed sender, SCCAA newSCCAA)
        {

            SAspect newSAspect = newSCCAA as SAspect;
            try
            {
                if (newSAspect != null)
                {
                    SDeviceDFP sDeviceDFP;

                    // SAspect is replaced before RefreshBanner and CheckPageUsability run, so both
                    // of them read the new data.
                    this.SAspect = newSAspect;
                    sDeviceDFP = this.SAspect as SDeviceDFP;

                    /* the next line determines whether or not the banner is new/changed */
                    if (sDeviceDFP != null && !RefreshBanner(sDeviceDFP))
                    {
                        /* Case where banner is not refreshed */
                        /* make sure this DFP is the visible DFP -- if it is not, only update the tree */
                        /* (as in BuildTreeForAdvancedView, a null driver skips the mapping check) */
                        bool leafVisible = DisplayMapped(sDeviceDFP);

                        {
                            // The tree dictionary is copied before the loop because
                            // UpdateTransaction may call BuildTreeForAdvancedView, which can add keys
                            // to NavigationTreeNodes; enumerating the live dictionary while it
                            // changes would throw.
                            Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub> NavigationTreeNodesCopy = new Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub>();
                            foreach (KeyValuePair<IDBTreeNodeRoot, IDBTreeNodeSub> kvp in NavigationTreeNodes)
                            {
                                NavigationTreeNodesCopy.Add(kvp.Key, kvp.Value);
                            }

                            foreach (var kvp in NavigationTreeNodesCopy)
                            {
                                if (kvp.Key != null)
                                {
                                    // Work for each root runs inside that root's
                                    // UpdateTransaction. The foreach variable gives each delegate
                                    // its own kvp.
                                    kvp.Key.UpdateTransaction(this, delegate
                                    {
                                        // A null node means an earlier build stopped early
                                        // (display disabled or unmapped), so the full build is
                                        // tried again.
                                        if (kvp.Value == null)
                                        {
                                            this.BuildTreeForAdvancedView(kvp.Key);
                                        }
                                        else
                                        {
                                            // BuildTreeForAdvancedView stores all seven keys
                                            // whenever it stores a non-null node, so these lookups
                                            // find their keys.
                                            IDBTreePage leafAttributes = this.NavigationTreePages[kvp.Key][DB_DeviceDFP.LEAF_DFP_ATTRIBUTES];
                                            IDBTreePage leafColorCorrection = this.NavigationTreePages[kvp.Key][DB_DeviceDFP.LEAF_DFP_COLORCORRECTION];
                                            IDBTreePage leafHDTV = this.NavigationTreePages[kvp.Key][DB_DeviceDFP.LEAF_DFP_HDTV];
                                            IDBTreePage leafScaling = this.NavigationTreePages[kvp.Key][DB_DeviceDFP.LEAF_DFP_DISPLAYSCALING];
                                            IDBTreePage leafLCDOverdrive = this.NavigationTreePages[kvp.Key][DB_DeviceDFP.LEAF_DFP_LCDOVERDRIVE];
                                            IDBTreePage leafPixelFormat = this.NavigationTreePages[kvp.Key][DB_DeviceDFP.LEAF_DFP_PIXELFORMAT];
                                            IDBTreePage leafSplitDisplay =
                                              this.NavigationTreePages[kvp.Key][DB_DeviceDFP.LEAF_DFP_SPLITDISPLAY];

                                            // Unlike BuildTreeForAdvancedView, the null driver
                                            // counts as current here.
                                            bool isCurrentDevice =
                sDeviceDFP.NullDriver
                || VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared.DevicePropertyState.Enabled
                     == sDeviceDFP.DeviceInfo.DisplayState;

                                            // Only leaves created during the build can change
                                            // visibility here. A page that was unusable then needs
                                            // a rebuild before it can appear.
                                            if (leafAttributes != null)
                                            {
                                                leafAttributes.Visible =
                                                  leafVisible && isCurrentDevice
                                                   && this.CheckPageUsability(DB_DeviceDFP.LEAF_DFP_ATTRIBUTES);
                                            }
                                            if (leafColorCorrection != null)
                                            {
                                                leafColorCorrection.Visible =
                                                  leafVisible && isCurrentDevice
                                                   && this.CheckPageUsability(DB_DeviceDFP.LEAF_DFP_COLORCORRECTION);
                                            }
                                            if (leafHDTV != null)
                                            {
                                                leafHDTV.Visible =
                                                  leafVisible && isCurrentDevice
                                                   && this.CheckPageUsability(DB_DeviceDFP.LEAF_DFP_HDTV);
                                            }
                                            if (leafScaling != null)
                                            {
                                                leafScaling.Visible =
                                                  leafVisible && isCurrentDevice
                                                   && this.CheckPageUsability(DB_DeviceDFP.LEAF_DFP_DISPLAYSCALING);
                                            }
                                            if (leafLCDOverdrive != null)
                                            {
                                                leafLCDOverdrive.Visible =
                                                  leafVisible && isCurrentDevice
                                                   && this.CheckPageUsability(DB_DeviceDFP.LEAF_DFP_LCDOVERDRIVE);
                                            }
                                            if (leafPixelFormat != null)
                                            {
                                                leafPixelFormat.Visible =
                                                  leafVisible && isCurrentDevice
                                                   && this.CheckPageUsability(DB_DeviceDFP.LEAF_DFP_PIXELFORMAT);
                                            }
                                            if (leafSplitDisplay != null)
                                            {
                                                leafSplitDisplay.Visible =
                                                  leafVisible && isCurrentDevice
                                                   && this.CheckPageUsability(DB_DeviceDFP.LEAF_DFP_SPLITDISPLAY);
                                            }

                                            // Uses ActualAdapterIndex unless it is -1. For
                                            // example, aspect adapter 0 with ActualAdapterIndex 2
                                            // looks up adapter 2's display name.
                                            int adapterIndex = this.Adapter.SAdapter.Index;

                                            if (-1 != sDeviceDFP.DeviceInfo.ActualAdapterIndex)
                                                adapterIndex = sDeviceDFP.DeviceInfo.ActualAdapterIndex;

                                            // The direct cast throws if the adapter is of another
                                            // type. A null lookup leaves the display name
                                            // unchanged.
                                            SGraphicsAdapter gfxAdapt = (SGraphicsAdapter)this.Adapter.Caste.SCaste.ICaste.GetSAdapter(adapterIndex);

                                            if (gfxAdapt != null)
                                            {
                                                this.DisplayName = gfxAdapt.DispDeviceName;
                                                DB_DeviceDFPLcdOverdriveControl control = this.lcdOverdriveControl as DB_DeviceDFPLcdOverdriveControl;
                                                control.SetDisplayName(this.DisplayName);
                                            }
                                        }
                                    }
                                      , null);
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the transactions above, is logged and ends the
                // update.
                LogMessages.Exception(ex, "aspect value update failed!");
            }
        }

        #endregion "Event Handlers"

        /// <summary>
        /// Loads the three split-display hotkey texts into instance fields for AddHotkesy.
        /// </summary>
        private void GetHotkeysNames()
        {

            HotkeyDisableSplitDisplay_ = VELVIVEX.Localization.Foundation.Private.DeviceProperty.lblDisableSplitViewHotkey;

            HotkeyEnableSplitDisplay_ = VELVIVEX.Localization.Foundation.Private.DeviceProperty.lblEnableSplitViewHotkey;

            HotkeyToggleSplitDisplay_ = VELVIVEX.Localization.Foundation.Private.DeviceProperty.lblToggleSplitDisplayHotkey;
        }

        /// <summary>
        /// Registers each hotkey text under its shared static key. The keys must already exist,
        /// which the constructor ensures.
        /// </summary>
        private void AddHotkesy()
        {
            IDBForm form = DBUI.IDBForm;

            form.AddLocalisation(HotkeyDisableSplitDisplayKey_, HotkeyDisableSplitDisplay_);

            form.AddLocalisation(HotkeyEnableSplitDisplayKey_, HotkeyEnableSplitDisplay_);

            form.AddLocalisation(HotkeyToggleSplitDisplayKey_, HotkeyToggleSplitDisplay_);
        }
    }

}
