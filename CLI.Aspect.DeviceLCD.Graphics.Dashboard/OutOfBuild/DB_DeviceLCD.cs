/*
 * Discovers the LCD displays of a graphics adapter and creates one dashboard aspect object for
 * each visible LCD aspect. Each object then builds an LCD sub-node with up to five leaf pages
 * (attributes, colour correction, overdrive, split display, custom resolutions) in every
 * navigation tree it is given. The calls run in this order: Check creates the objects, the
 * constructor captures the shared aspect and adapter state, and Initialize_Client creates the page
 * controls that BuildNavigationTree attaches. Afterwards, aspect value updates and factory
 * restores reuse the per-root node and page records to show, hide or rebuild pages, and
 * Destroy_Client and the static cleanup methods release what initialisation set up. The
 * localisation keys and the string holder are static, so all instances share them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Dashboard
{
    /// <summary>
    /// Defines navigation tree things and provides the user interface panel for DeviceLCD aspect
    /// </summary>
    public sealed class DB_DeviceLCD : DB_GraphicAspects
    {
        //Form IDs
        private const string DEVICELCD_ATTRIBUTES_HELP = "cot1281989042222";
        /// <summary>
        /// Help identifiers passed with each page to subNode.Add in BuildNavigationTree.
        /// </summary>
        private const string DEVICELCD_COLOURCORRECTION_HELP = "cot1281989101017";
        private const string DEVICELCD_LCDOVERDRIVE_HELP = "cot1281989179031";
        private const string DEVICELCD_SPLITDISPLAY_HELP = "cot1281982843661";

        /// <summary>
        /// Form names handed to the control constructors in Initialize_Client.
        /// </summary>
        private const string ATTRIBUTES_FORM = "DeviceLCDAttributesForm";
        private const string COLOURCORRECTION_FORM = "DeviceLCDAttributesForm";
        private const string LCDOVERDRIVE_FORM = "DeviceLCDLcdOverdriveForm";
        private const string SPLITDISPLAY_FORM = "DeviceLCDSplitDisplayForm";

        /// <summary>
        /// Page IDs used three ways: as the leaf ID in subNode.Add, as keys of the per-root page
        /// dictionary, and as the selector in CheckPageUsability.
        /// </summary>
        private const string LEAF_LCD_ATTRIBUTES = "Leaf_LCD_Attributes";
        private const string LEAF_LCD_COLORCORRECTION = "Leaf_LCD_ColorCorrection";
        private const string LEAF_LCD_LCDOVERDRIVE = "Leaf_LCD_LCDOverdrive";
        private const string LEAF_LCD_SPLITDISPLAY = "Leaf_LCD_SplitDisplay";

        /// <summary>
        /// Created lazily on first read and shared by every instance, because the backing field is
        /// static.
        /// </summary>
        internal static StringHolder stringHolder
        {
            get
            {
                if (_stringHolder == null)
                {
                    _stringHolder = new StringHolder();
                }

                // After the lazy creation above, this branch runs only if the constructor itself
                // returned null.
                if (_stringHolder == null)
                {
                    LogMessages.ReportNullObjectAndThrowException("_stringHolder");
                }
                return _stringHolder;
            }
            set
            {
                // Only assigning null disposes the current holder, as Cleanup_Client does.
                // Assigning another holder replaces the old one without disposing it.
                if ((value == null) && (_stringHolder != null))
                {
                    _stringHolder.Dispose();
                }
                _stringHolder = value;
            }
        }

        private static StringHolder _stringHolder = null;
        private const string Dashboard_Name = "Dashboard";

        /// <summary>
        /// backup HotKeys Localisation Keys
        /// </summary>
        private static ILocalisationKey HotkeyToggleSplitDisplayKey_;
        /// <summary>
        /// Static keys built by the first constructor that finds them null, from that instance's
        /// aspect name. Later instances reuse those keys until Cleanup resets them to null.
        /// </summary>
        private static ILocalisationKey HotkeyEnableSplitDisplayKey_;
        private static ILocalisationKey HotkeyDisableSplitDisplayKey_;

        /// <summary>
        /// Per-instance localised hotkey labels. GetHotkeysNames fills them, and AddHotkesy then
        /// registers them against the static keys.
        /// </summary>
        private string HotkeyToggleSplitDisplay_ = string.Empty;
        private string HotkeyEnableSplitDisplay_ = string.Empty;
        private string HotkeyDisableSplitDisplay_ = string.Empty;

        /// <summary>
        /// The Device Lcd Display Name.
        /// </summary>
        private string _DisplayName;

        /// <summary>
        /// The Device LCD Aspect Display bus number (required to determine format)
        /// </summary>
        private int NDisplayIndex = -1;
        
        /// <summary>
        /// Dashboard Registry base path. String to identify location where to register Dashboard Display Options
        /// </summary>
        private string[] DORegLocation = new string[]{
            Dashboard_Name,
            SGraphicsCaste.CasteName,
            "DisplaysOptions"
        };

        /// <summary>
        /// The shared SCaste object
        /// </summary>
        private SCaste sCaste;

        /// <summary>
        /// The shared Graphics SGraphicsCaste object
        /// </summary>
        private SGraphicsCaste sGraphicsCaste;

        /// <summary>
        /// The agent Graphics SGraphicsAdapter object
        /// </summary>
        private SGraphicsAdapter sGraphicsAdapter;

        /// <summary>
        /// The agent Graphics IGraphicsCaste object
        /// </summary>
        private IGraphicsCaste iGraphicsCaste;

        /// <summary>
        /// Supported Navigation Tree Nodes for the Root
        /// </summary>
        private Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub> NavigationTreeNodes;

        /// <summary>
        /// Supported Navigation Tree Pages for the Root
        /// </summary>
        private Dictionary<IDBTreeNodeRoot, Dictionary<string, IDBTreePage>> NavigationTreePages;

        /// <summary>
        /// Delegate implementation
        /// </summary>
        private readonly NotifyCCAA LCDNotifyAspectValueUpdated;

        /// <summary>
        /// Indicate if registered to Accept
        /// </summary>
        private bool HasRegisteredAspectValueUpdated;

        /// <summary>
        /// Created lazily in Initialize_Client and passed to subNode.Add in BuildNavigationTree.
        /// Destroy_Client sets them back to null, so a tree built before initialisation or after
        /// teardown receives null controls.
        /// </summary>
        private DB_DeviceLCDControl attributesControl;
        private DB_DeviceLCDControl colourCorrectionControl;
        private DB_DeviceLCDControl lcdOverdriveControl;
        private DB_DeviceLCDControl splitDisplayControl;

        /// <summary>
        /// Custom resolutions controller. It is built with the aspect's NullDriver flag as it
        /// stands when Initialize_Client runs.
        /// </summary>
        private DB_LCDCustomResViewModelController CustomResControl;
        /// <summary>
        /// Help ID, control name and page ID for the custom resolutions page, which is handled like
        /// the other leaf pages.
        /// </summary>
        private static readonly string LCD_CUSTOMRESOLUTIONS_HELP = "jla1335973151203";
        private static readonly string CUSTOMRESOLUTIONS_CONTROL = "DB_LCDCustomResViewModelController";
        private static readonly string LEAF_LCD_CUSTOMRESOLUTIONS = "Leaf_LCD_CustomResolutions";

        /// <summary>
        /// is WorkStation aspect value
        /// </summary>
        private bool IsWorkStation_;

        /// <summary>
        /// is Integrated display
        /// </summary>
        private bool IntegratedLCD;

        /// <summary>
        /// Entry point to grab control to create object if need.
        /// On partner this function is required to call more than once when new display is detected or removed.
        ///
        /// if exception throws, the page will not show in UI tree and App will continue to work
        /// </summary>
        /// <param name="adapter_">adapter will manage this.</param>
        public static void Check(HAdapter adapter_)
        {
            // Any exception is logged and swallowed, so a failing adapter adds no LCD aspects and
            // the caller carries on.
            try
            {
                // Adapters whose IAdapter is not a graphics adapter are skipped and get no LCD
                // aspects.
                IGraphicsAdapter iadapter = adapter_.SAdapter.IAdapter as IGraphicsAdapter;
                if (iadapter != null)
                {
                    SGraphicsAdapter sadapter = (SGraphicsAdapter)adapter_.SAdapter;

                    if (sadapter != null)
                    {
                        // Set only when the first aspect found under the LCD aspect name is a null
                        // driver. That case skips per-display enumeration and uses the
                        // single-aspect branch below.
                        bool nullLocalDriver = false;
                        SAspect[] aspects = adapter_.SAdapter.IAdapter.FindSAspects(SDeviceLCD.AspectName);
                        if ((null != aspects) && (aspects.Length >= 1) && (aspects[0].NullDriver))
                        {
                            nullLocalDriver = true;
                        }

                        if (!nullLocalDriver)
                        {
                            // Each available display of type LCD is checked. An aspect object is
                            // created only when an aspect named "<AspectName>.<displayIndex>"
                            // exists and is an SDeviceLCD visible to PRIRETIA. For example,
                            // display index 2 looks up "<AspectName>.2".
                            var displays = sadapter.DisplaysManagerInfo.GetAvailableDisplays();
                            for (var i = 0; i < displays.Count; i++)
                            {
                                var display = displays[i];

                                if (display.DisplayType == DisplayType.LCD)
                                {
                                    int displayIndex = display.DisplayIndex;

                                    if ((adapter_.SAdapter.IAdapter.GetSAspect(SDeviceLCD.AspectName + "." + displayIndex)) != null)
                                    {
                                        DB_DeviceLCD DB_DeviceLCD_Object;
                                        SDeviceLCD sDeviceLCD = adapter_.SAdapter.IAdapter.GetSAspect(SDeviceLCD.AspectName + "." + displayIndex) as SDeviceLCD;

                                        if ((sDeviceLCD != null) && (sDeviceLCD.VisibleToPRIRETIA))
                                        {
                                            var SGraphicsAdapter = sadapter;
                                            // A display can report a different owning adapter. Its
                                            // device name is then taken from that adapter. The
                                            // current adapter is kept when AdapterIndex is
                                            // negative or the lookup does not return a graphics
                                            // adapter. Example: current adapter 0 and display
                                            // AdapterIndex 1 gives GetSAdapter(1).
                                            if (display.AdapterIndex >= 0 && SGraphicsAdapter.Index != display.AdapterIndex)
                                            {
                                                SGraphicsAdapter = adapter_.Caste.SCaste.ICaste.GetSAdapter(display.AdapterIndex) as SGraphicsAdapter;
                                                if (null == SGraphicsAdapter)
                                                {
                                                    SGraphicsAdapter = sadapter;
                                                }
                                            }

                                            DB_DeviceLCD_Object = new DB_DeviceLCD(SDeviceLCD.AspectName + "." + displayIndex, adapter_, sDeviceLCD, displayIndex, SGraphicsAdapter.DispDeviceName);
                                            if (DB_DeviceLCD_Object != null)
                                            {
                                                // The new aspect joins the adapter's list. Each call
                                                // to Check adds objects for the displays it finds.
                                                adapter_.AspectList.Add(DB_DeviceLCD_Object);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else 
                        {
                            // In the null-driver branch, one aspect is created from aspects[0]
                            // under the fixed index 6. aspects is non-empty here, because
                            // nullLocalDriver is set only when it is.
                            int displayIndex = 6;
                            SDeviceLCD sDeviceLCD = aspects[0] as SDeviceLCD;
                            if ((sDeviceLCD != null) && (sDeviceLCD.VisibleToPRIRETIA))
                            {
                                var SGraphicsAdapter = sadapter;

                                // get adapter zero.
                                SGraphicsAdapter = adapter_.Caste.SCaste.ICaste.GetSAdapter(0) as SGraphicsAdapter;
                                if (null == SGraphicsAdapter)
                                {
                                    SGraphicsAdapter = sadapter;
                                }

                                DB_DeviceLCD DB_DeviceLCD_Object = new DB_DeviceLCD(SDeviceLCD.AspectName + "." + displayIndex, adapter_, sDeviceLCD, displayIndex, SGraphicsAdapter.DispDeviceName);
                                if (DB_DeviceLCD_Object != null)
                                {
                                    adapter_.AspectList.Add(DB_DeviceLCD_Object);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Client-side teardown happens in Destroy_Client, so nothing is released here.
        /// </summary>
        public override void Destroy()
        {

        }

        /// <summary>
        /// Clearing the static keys makes the next constructed instance build them again from its
        /// own aspect name.
        /// </summary>
        public static void Cleanup()
        {
            HotkeyDisableSplitDisplayKey_ = null;
            HotkeyEnableSplitDisplayKey_ = null;
            HotkeyToggleSplitDisplayKey_ = null;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name_">the name of the property</param>
        /// <param name="adapter_">the adapter that will associated with this instance</param>
        /// <param name="sDeviceLCD_">the shared display prop which hold everything        </param>
        /// <param name="nIndex_">the Display Index</param>
        /// <param name="displayName_">the Display Name</param>
        public DB_DeviceLCD(string name_, HAdapter adapter_, SDeviceLCD sDeviceLCD_, int nIndex_, string displayName_)
            : base(name_, adapter_, SGraphicsCaste.CasteName)
        {
            // Exceptions, including the ArgumentNullException below, are logged and not rethrown.
            // The object is still constructed, with only the fields assigned before the failing
            // step set.
            try
            {
                // displayName_ is not checked and may be stored as null.
                if ((null == name_) || (null == adapter_) || (null == sDeviceLCD_))
                {
                    VELVIVEX.LOG.Foundation.LogMessages.LogError("Null Parameters: ");
                    throw new ArgumentNullException("Null Parameters: ");
                }
                string casteName = SGraphicsCaste.CasteName;
                string aspectName = name_;
                SAspect = sDeviceLCD_;
                sCaste = adapter_.Caste.SCaste;
                sGraphicsCaste = sCaste as SGraphicsCaste;
                sGraphicsAdapter = adapter_.SAdapter as SGraphicsAdapter;
                iGraphicsCaste = adapter_.Caste.SCaste.ICaste as IGraphicsCaste;

                // Node and page records are kept per tree root, because the same aspect can be
                // built into more than one navigation tree.
                NavigationTreeNodes = new Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub>();
                NavigationTreePages = new Dictionary<IDBTreeNodeRoot, Dictionary<string, IDBTreePage>>();

                // The delegate is kept in a field so that Destroy_Client can unsubscribe the same
                // instance it subscribed.
                LCDNotifyAspectValueUpdated = new NotifyCCAA(DB_DeviceLCD_AspectValueUpdated);
                HasRegisteredAspectValueUpdated = false;

                // Each key is created only when still null, so it is shared by all instances until
                // Cleanup runs.
                if (HotkeyDisableSplitDisplayKey_ == null) HotkeyDisableSplitDisplayKey_ = Localisations.NewILocalisationKey(new string[] { casteName, aspectName, "Disable SplitView" });
                if (HotkeyEnableSplitDisplayKey_  == null) HotkeyEnableSplitDisplayKey_  = Localisations.NewILocalisationKey(new string[] { casteName, aspectName, "Enable SplitView" });
                if (HotkeyToggleSplitDisplayKey_  == null) HotkeyToggleSplitDisplayKey_  = Localisations.NewILocalisationKey(new string[] { casteName, aspectName, "Toggle SplitView" });

                // If the adapter is not a graphics adapter, IsWorkStation_ stays false and the
                // attributes page is never added.
                if (sGraphicsAdapter != null)
                {
                    IsWorkStation_ = sGraphicsAdapter.IsWorkstation;
                }

                NDisplayIndex = nIndex_;

                _DisplayName = displayName_;

                // The integrated setting is read once here. A later change to the setting is seen
                // only by newly constructed instances.
                CheckIntegratedLCD();
            }
            catch(Exception ex)
            {
                string message = "Constructor failed!";
                LogMessages.Exception(ex, message);
            }
        }

        public override void Initialize_Client()
        {
            // A failure is logged, and every later step is skipped, including the event
            // subscriptions and preview-mode registration.
            try
            {
                // The labels must be loaded before AddHotkesy registers them against the keys.
                GetHotkeysNames();
                AddHotkesy();

                //Just creates one control for both Desktop and navigation panel to share.
                DB_DeviceLCDControlArgs dc = new DB_DeviceLCDControlArgs();
                // One argument object is shared by all four controls. Each control gets this
                // aspect as its iDBAspect.
                dc.iDBAspect = this;

                //This is to implement DRY principal
                if (attributesControl == null)
                    attributesControl = new DB_DeviceLCDAttributesControl(ATTRIBUTES_FORM);
                // An existing control is reused and initialised again. A new control is created
                // only on first use or after Destroy_Client has set it to null.
                attributesControl.Initialize_Client(dc);

                //This is to implement DRY principal
                if (colourCorrectionControl == null)
                    colourCorrectionControl = new DB_DeviceLCDColourCorrectionControl(COLOURCORRECTION_FORM);
                colourCorrectionControl.Initialize_Client(dc);

                if (lcdOverdriveControl == null)
                    lcdOverdriveControl = new DB_DeviceLCDLcdOverdriveControl(LCDOVERDRIVE_FORM, _DisplayName);
                lcdOverdriveControl.Initialize_Client(dc);

                if (splitDisplayControl == null)
                    splitDisplayControl = new DB_DeviceLCDSplitDisplayControl(SPLITDISPLAY_FORM);
                splitDisplayControl.Initialize_Client(dc);

                // Example: NDisplayIndex 3 gives "Display Index = 3" on every page. The default of
                // -1 shows when no index was set.
                var AspectDisplayNumberWithInfo = "Display Index = " + NDisplayIndex;
                attributesControl.DBPageWinformHostViewModel_.AspectInfo_Text = AspectDisplayNumberWithInfo;
                colourCorrectionControl.DBPageWinformHostViewModel_.AspectInfo_Text = AspectDisplayNumberWithInfo;
                lcdOverdriveControl.DBPageWinformHostViewModel_.AspectInfo_Text = AspectDisplayNumberWithInfo;
                splitDisplayControl.DBPageWinformHostViewModel_.AspectInfo_Text = AspectDisplayNumberWithInfo;

                if (null == this.CustomResControl)
                {
                    this.CustomResControl = new DB_LCDCustomResViewModelController(CUSTOMRESOLUTIONS_CONTROL, this, this.SAspect.NullDriver);
                }
                this.CustomResControl.Initialize();

                // Paired with the removal in Destroy_Client. A factory restore then resets custom
                // resolutions and rebuilds that page.
                ServiceLocator.Instance.GetService<IPreferencesMenuEvents>().FactoryRestored += preferencesMenuEvents_FactoryRestored;

                // The flag keeps ValueUpdated from being subscribed twice when Initialize_Client
                // runs again.
                if (!HasRegisteredAspectValueUpdated)
                {
                    this.ValueUpdated += LCDNotifyAspectValueUpdated;
                    HasRegisteredAspectValueUpdated = true;
                }

                (SAspect.IAspect as IGraphicsAspect).RegisterPreviewMode(this);
            }

            catch(Exception ex)
            {
                string message = "Initializes failed!";
                LogMessages.Exception(ex, message);
            }

            // End of initialize client side
        }

        public override void BuildNavigationTree(IDBTreeNodeRoot treeRoot_)
        {
            // The null check is outside the try, so this exception reaches the caller instead of
            // being logged.
            if (null == treeRoot_)
                LogMessages.ReportNullArgumentAndThrowException("aspectRoot_");

            IDBTreeNodeSub subNode = null;
            IDBTreePage Leaf_LCD_Attributes_ = null;
            IDBTreePage Leaf_LCD_LCDOverdrive_ = null;
            IDBTreePage Leaf_LCD_ColorCorrection_ = null;
            IDBTreePage Leaf_LCD_SplitDisplay_ = null;
            IDBTreePage Leaf_LCD_CustomResControls_ = null;

            try
            {
                SDeviceLCD sDeviceLCD = this.SAspect as SDeviceLCD;

                if (sDeviceLCD == null)
                {
                    return;
                }

                // The root is recorded with a null sub-node before any early return. The
                // value-updated handler treats a null sub-node as "not built yet" and calls this
                // method again for that root.
                if (!NavigationTreeNodes.ContainsKey(treeRoot_))
                    NavigationTreeNodes.Add(treeRoot_, null);

                if (!NavigationTreePages.ContainsKey(treeRoot_))
                    NavigationTreePages.Add(treeRoot_, new Dictionary<string, IDBTreePage>());

                // All page below should be visible when display active, disable when the display is inactive.
                if (DevicePropertyState.Active != sDeviceLCD.DeviceInfo.DisplayState)
                {
                    // Inactive displays leave the root recorded with no sub-node and no pages.
                    return;
                }

                bool isDisplayAvailable = false;

                // With a real driver, the display counts as available only when its DisplayIndex
                // appears in the current mapping's DisplayIDList. A null driver always counts as
                // available.
                if (!sDeviceLCD.NullDriver)
                {
                    foreach (var item in ((SGraphicsAdapter)Adapter.SAdapter).DisplaysManagerInfo.Mapping.Control.Current.DisplayIDList)
                    {
                        if (item.DisplayIndex.Equals(sDeviceLCD.DeviceInfo.DisplayIndex))
                            isDisplayAvailable = true;
                    }
                }
                else
                {
                    isDisplayAvailable = true;
                }

                if (!isDisplayAvailable)
                {
                    return;
                }

                // An integrated panel is placed under the CRT sub-node ID but given the integrated
                // LCD title and description below.
                if (IntegratedLCD)
                {
                    subNode = treeRoot_.Add(DBTreeNodes.SUB_DISPLAY_CRT);
                }
                else
                {
                    subNode = treeRoot_.Add(DBTreeNodes.SUB_DISPLAY_LCD);
                }

                if (subNode != null)
                {
                    string subNodeTitleString = Navigation.Sub_LCD_Title;
                    string subNodeDescString = Navigation.Sub_LCD_Desc;

                    if (IntegratedLCD)
                    {
                        subNodeTitleString = Navigation.Sub_LCD_Integrated_Title;
                        subNodeDescString = Navigation.Sub_LCD_Integrated_Desc;
                    }

                    // The sub-node's title is replaced and it is shown before any leaf pages are
                    // added.
                    subNode.ChangeIdentity(subNodeTitleString, subNodeDescString);
                    subNode.Visible = true;
                }

                if (subNode != null && subNode.Visible)
                {
                    // The attributes page is offered only on workstation adapters, and then only
                    // if CheckPageUsability allows it.
                    if (IsWorkStation_)
                    {
                        if (CheckPageUsability(LEAF_LCD_ATTRIBUTES))
                        {

                            Leaf_LCD_Attributes_ = subNode.Add(LEAF_LCD_ATTRIBUTES, this, attributesControl, DEVICELCD_ATTRIBUTES_HELP);
                            if (Leaf_LCD_Attributes_ != null)
                            {
                                Leaf_LCD_Attributes_.Visible = true;
                                Leaf_LCD_Attributes_.LeafNode.Visible = true; // Leaf responsible for navigation link
                                Leaf_LCD_Attributes_.AddKeyWord(VELVIVEX.Localization.Foundation.Private.DeviceLCD.DeviceLCDAttributesKeyWord);
                            }
                        }
                    }

                    // Each remaining page is added only when CheckPageUsability allows it. A page
                    // that is not added stays null and is recorded as null below.
                    if (CheckPageUsability(LEAF_LCD_COLORCORRECTION))
                    {
                        //This is to implement DRY principal
                        Leaf_LCD_ColorCorrection_ = subNode.Add(LEAF_LCD_COLORCORRECTION, this, colourCorrectionControl, DEVICELCD_COLOURCORRECTION_HELP);
                        if (Leaf_LCD_ColorCorrection_ != null)
                        {
                            Leaf_LCD_ColorCorrection_.Visible = true;
                            Leaf_LCD_ColorCorrection_.LeafNode.Visible = true; // Leaf responsible for navigation link
                            Leaf_LCD_ColorCorrection_.AddKeyWord(VELVIVEX.Localization.Foundation.Private.DeviceProperty.DeviceColorCorrectionKeyWord);
                        }
                    }

                    if (CheckPageUsability(LEAF_LCD_LCDOVERDRIVE))
                    {
                        //This is to implement DRY principal
                        Leaf_LCD_LCDOverdrive_ = subNode.Add(LEAF_LCD_LCDOVERDRIVE, this, lcdOverdriveControl, DEVICELCD_LCDOVERDRIVE_HELP);
                        if (Leaf_LCD_LCDOverdrive_ != null)
                        {
                            Leaf_LCD_LCDOverdrive_.Visible = true;
                            Leaf_LCD_LCDOverdrive_.LeafNode.Visible = true; // Leaf responsible for navigation link
                            Leaf_LCD_LCDOverdrive_.AddKeyWord(VELVIVEX.Localization.Foundation.Private.DeviceProperty.DeviceOverdriveKeyWord);
                        }
                    }

                    if (CheckPageUsability(LEAF_LCD_SPLITDISPLAY))
                    {
                        //This is to implement DRY principal
                        Leaf_LCD_SplitDisplay_ = subNode.Add(LEAF_LCD_SPLITDISPLAY, this, splitDisplayControl, DEVICELCD_SPLITDISPLAY_HELP);
                        if (Leaf_LCD_SplitDisplay_ != null)
                        {
                            Leaf_LCD_SplitDisplay_.Visible = true;
                            Leaf_LCD_SplitDisplay_.LeafNode.Visible = true; // Leaf responsible for navigation link
                            Leaf_LCD_SplitDisplay_.AddKeyWord(VELVIVEX.Localization.Foundation.Private.DeviceProperty.DeviceSplitDisplayKeyWord);
                        }
                    }

                    // The custom resolutions page uses the controller rather than a
                    // DB_DeviceLCDControl.
                    if (CheckPageUsability(LEAF_LCD_CUSTOMRESOLUTIONS))
                    {
                        Leaf_LCD_CustomResControls_ = subNode.Add(LEAF_LCD_CUSTOMRESOLUTIONS, this, this.CustomResControl, LCD_CUSTOMRESOLUTIONS_HELP);
                        if (Leaf_LCD_CustomResControls_ != null)
                        {
                            Leaf_LCD_CustomResControls_.Visible = true;
                            Leaf_LCD_CustomResControls_.LeafNode.Visible = true; // Leaf responsible for navigation link
                            Leaf_LCD_CustomResControls_.AddKeyWord(VELVIVEX.Localization.Foundation.Private.DeviceProperty.DeviceCustomResolutionsKeyWord);
                        }
                    }
                }

                // All five page keys are written whenever this point is reached. A root with a
                // non-null sub-node therefore always has every page key, which the value-updated
                // and factory-restore handlers rely on when they index by key.
                NavigationTreeNodes[treeRoot_] = subNode;
                NavigationTreePages[treeRoot_][LEAF_LCD_ATTRIBUTES] = Leaf_LCD_Attributes_;
                NavigationTreePages[treeRoot_][LEAF_LCD_LCDOVERDRIVE] = Leaf_LCD_LCDOverdrive_;
                NavigationTreePages[treeRoot_][LEAF_LCD_COLORCORRECTION] = Leaf_LCD_ColorCorrection_;
                NavigationTreePages[treeRoot_][LEAF_LCD_SPLITDISPLAY] = Leaf_LCD_SplitDisplay_;
                NavigationTreePages[treeRoot_][LEAF_LCD_CUSTOMRESOLUTIONS] = Leaf_LCD_CustomResControls_;
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex, "Building Tree failed!!");
            }
        }

        private void preferencesMenuEvents_FactoryRestored(object sender, MenuEventArgs e)
        {
            // Errors are logged and swallowed, so a failed restore leaves the tree as it was at
            // the failing step.
            try
            {
                if (this.CustomResControl != null)
                {
                    this.CustomResControl.RestoreFactorySettings();
                    IDBTreePage leaf = null;

                    // A copy is enumerated, because BuildNavigationTree assigns
                    // NavigationTreeNodes entries and would break enumeration of the original
                    // dictionary.
                    var tempNavigationTreeNodes = new Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub>();
                    foreach (var kvp in this.NavigationTreeNodes)
                    {
                        tempNavigationTreeNodes.Add(kvp.Key, kvp.Value);
                    }

                    foreach (var kvp in tempNavigationTreeNodes)
                    {
                        if (null != kvp.Key)
                        {
                            if (null != kvp.Value)
                            {
                                // Indexing is valid here because a non-null sub-node means
                                // BuildNavigationTree wrote all five page keys for this root.
                                leaf = this.NavigationTreePages[kvp.Key][LEAF_LCD_CUSTOMRESOLUTIONS];
                                if (null != leaf)
                                {
                                    // Only roots that currently show the custom resolutions page
                                    // are rebuilt. The page is deleted first so the rebuild can
                                    // add it again from the restored settings.
                                    leaf.Delete();
                                    this.BuildNavigationTree(kvp.Key);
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

        public override void Destroy_Client()
        {
            // Teardown runs in the reverse order of Initialize_Client. An exception at any step is
            // logged and the remaining steps are skipped.
            try
            {
                (SAspect.IAspect as IGraphicsAspect).UnregisterPreviewMode(this);

                if (attributesControl != null)
                {
                    attributesControl.Destroy_Client();
                }

                // Each control is set to null after being destroyed, so the next Initialize_Client
                // creates a fresh one.
                attributesControl = null;

                if (colourCorrectionControl != null)
                {
                    colourCorrectionControl.Destroy_Client();
                }
                colourCorrectionControl = null;

                if (lcdOverdriveControl != null)
                {
                    lcdOverdriveControl.Destroy_Client();
                }
                lcdOverdriveControl = null;

                if (splitDisplayControl != null)
                {
                    splitDisplayControl.Destroy_Client();
                }
                splitDisplayControl = null;

                if (this.CustomResControl != null)
                {
                    this.CustomResControl.Destroy();
                }
                this.CustomResControl = null;

                // Removes the handler added in Initialize_Client.
                ServiceLocator.Instance.GetService<IPreferencesMenuEvents>().FactoryRestored -= preferencesMenuEvents_FactoryRestored;

                // ValueUpdated is unsubscribed only when the flag shows it was subscribed, and the
                // flag is cleared so a later Initialize_Client subscribes again.
                if (HasRegisteredAspectValueUpdated)
                {
                    this.ValueUpdated -= LCDNotifyAspectValueUpdated;
                    HasRegisteredAspectValueUpdated = false;
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        public static void Cleanup_Client()
        {
            // Assigning null through the setter disposes the shared string holder. The next read
            // creates a new one.
            stringHolder = null;

            // Static per-class cleanup for every control type this class creates.
            DB_DeviceLCDAttributesControl.Cleanup_Client();
            DB_DeviceLCDColourCorrectionControl.Cleanup_Client();
            DB_DeviceLCDLcdOverdriveControl.Cleanup_Client();
            DB_DeviceLCDSplitDisplayControl.Cleanup_Client();

            DB_LCDCustomResViewModelController.Cleanup();
        }
        /// <summary>
        /// checks the visibility attribute of the pages.
        /// </summary>
        /// <param name="pageID">the ID corresponding to the page</param>
        /// <returns>returns true,if the page is visible else false</returns>
        private bool CheckPageUsability(string pageID)
        {
            // Returns false when the aspect is not an SDeviceLCD or the page ID is not one of the
            // five leaf IDs.
            bool state = false;
            SDeviceLCD sDeviceLCD = this.SAspect as SDeviceLCD;
            if (sDeviceLCD != null)
            {
                if (pageID.Equals(LEAF_LCD_ATTRIBUTES))
                {
                    state = true; // can't unset visibility to PRIRETIA, as this defines the display type
                }
                else if (pageID.Equals(LEAF_LCD_LCDOVERDRIVE))
                {
                    // Returns false for every aspect, so BuildNavigationTree never adds the
                    // overdrive page and the visibility update never shows it.
                    state = false;
                }
                else if (pageID.Equals(LEAF_LCD_COLORCORRECTION))
                {
                    // A null driver shows the page whatever the sub-aspect's flag is. Otherwise
                    // the ColourCorrection sub-aspect's visibility decides. For example,
                    // NullDriver false with VisibleToPRIRETIA true gives true.
                    state = sDeviceLCD.NullDriver || sDeviceLCD.ColourCorrection.VisibleToPRIRETIA;
                }
                else if (pageID.Equals(LEAF_LCD_SPLITDISPLAY))
                {
                    // Same rule as colour correction, using the SplitDisplay sub-aspect.
                    state = sDeviceLCD.NullDriver || sDeviceLCD.SplitDisplay.VisibleToPRIRETIA;
                }
                else if (pageID.Equals(LEAF_LCD_CUSTOMRESOLUTIONS))
                {
                    // Same rule, using the CustomResolutionsControls sub-aspect.
                    state = sDeviceLCD.NullDriver || sDeviceLCD.CustomResolutionsControls.VisibleToPRIRETIA;
                }
            }

            return state;

        }
        /// <summary>
        /// Subscription to Aspect Value Updated
        /// </summary>
        /// <param name="sender">Aspect Name</param>
        /// <param name="newSCCAA_">Shared Aspect</param>
        private void DB_DeviceLCD_AspectValueUpdated(INamed sender, SCCAA newSCCAA_)
        {
            try
            {
                // Values that are not an SAspect are ignored. Otherwise the new value replaces
                // this aspect's SAspect before visibility is recalculated.
                var sAspect_ = newSCCAA_ as SAspect;
                if (null != sAspect_)
                {
                    this.SAspect = sAspect_;

                    SDeviceLCD sDeviceLCD = this.SAspect as SDeviceLCD;

                    // As in BuildNavigationTree, a null driver skips this check.
                    bool isDisplayAvailable = sDeviceLCD.NullDriver;

                    if (!sDeviceLCD.NullDriver)
                    {
                        foreach (var item in ((SGraphicsAdapter)Adapter.SAdapter).DisplaysManagerInfo.Mapping.Control.Current.DisplayIDList)
                        {
                            if (item.DisplayIndex.Equals(sDeviceLCD.DeviceInfo.DisplayIndex))
                                isDisplayAvailable = true;
                        }
                    }

                    // A copy is enumerated, as BuildNavigationTree sets values of NavigationTreeNodes.
                    foreach (KeyValuePair<IDBTreeNodeRoot, IDBTreeNodeSub> kvp in new Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub>(this.NavigationTreeNodes))
                    {
                        if (null != kvp.Key)
                        {
                            // Inside the root's update transaction, a root with no sub-node yet
                            // gets a full BuildNavigationTree. A built root only has the Visible
                            // flag of its recorded pages changed, so a page that was null at build
                            // time is not added here.
                            kvp.Key.UpdateTransaction(this, ((unused) =>
                            {
                                if (null == kvp.Value)
                                {
                                    this.BuildNavigationTree(kvp.Key);
                                    return;
                                }

                                IDBTreePage Leaf_LCD_Attributes_Control = NavigationTreePages[kvp.Key][LEAF_LCD_ATTRIBUTES];
                                IDBTreePage Leaf_LCD_LCDOverdrive_Control = NavigationTreePages[kvp.Key][LEAF_LCD_LCDOVERDRIVE];
                                IDBTreePage Leaf_LCD_ColorCorrection_Control = NavigationTreePages[kvp.Key][LEAF_LCD_COLORCORRECTION];
                                IDBTreePage Leaf_LCD_SplitDisplay_Control = NavigationTreePages[kvp.Key][LEAF_LCD_SPLITDISPLAY];
                                IDBTreePage Leaf_LCD_CustomResControl = NavigationTreePages[kvp.Key][LEAF_LCD_CUSTOMRESOLUTIONS];
                                // A null driver counts as active even when the display state is
                                // not Active.
                                bool state_ = sDeviceLCD.NullDriver || DevicePropertyState.Active == sDeviceLCD.DeviceInfo.DisplayState;

                                // A page is shown only when the display is available, the state is
                                // active and the page is usable. For example, a display dropped
                                // from the mapping hides every recorded page.
                                if (Leaf_LCD_Attributes_Control != null)
                                    Leaf_LCD_Attributes_Control.Visible = (isDisplayAvailable && state_ && CheckPageUsability(LEAF_LCD_ATTRIBUTES));
                                if (Leaf_LCD_LCDOverdrive_Control != null)
                                    Leaf_LCD_LCDOverdrive_Control.Visible = (isDisplayAvailable && state_ && CheckPageUsability(LEAF_LCD_LCDOVERDRIVE));
                                if (Leaf_LCD_ColorCorrection_Control != null)
                                    Leaf_LCD_ColorCorrection_Control.Visible = (isDisplayAvailable && state_ && CheckPageUsability(LEAF_LCD_COLORCORRECTION));
                                if (Leaf_LCD_SplitDisplay_Control != null)
                                    Leaf_LCD_SplitDisplay_Control.Visible = (isDisplayAvailable && state_ && CheckPageUsability(LEAF_LCD_SPLITDISPLAY));
                                if (Leaf_LCD_CustomResControl != null)
                                    Leaf_LCD_CustomResControl.Visible = (isDisplayAvailable && state_ && CheckPageUsability(LEAF_LCD_CUSTOMRESOLUTIONS));
                            }), null);
                        }
                    }

                    // The aspect's own adapter index is used unless ActualAdapterIndex is
                    // something other than -1. For example, own index 0 with ActualAdapterIndex 1
                    // takes the name from adapter 1.
                    var lcdDisplayId = this.Adapter.SAdapter.Index;
                    if(-1 != sDeviceLCD.DeviceInfo.ActualAdapterIndex)
                    {
                        lcdDisplayId = sDeviceLCD.DeviceInfo.ActualAdapterIndex;
                    }
                    
                    var graphicAdapter = (SGraphicsAdapter)this.Adapter.Caste.SCaste.ICaste.GetSAdapter(lcdDisplayId);
                    if (null != graphicAdapter)
                    {
                        // The refreshed device name is stored and passed to the overdrive control,
                        // which received the old name when it was created.
                        this._DisplayName = graphicAdapter.DispDeviceName;
                        (lcdOverdriveControl as DB_DeviceLCDLcdOverdriveControl).SetDisplayName(this._DisplayName);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex, "Uh oh! Aspect value udapted failed!");
            }
        }
        /// <summary>
        /// check the LCD state is Integrated or external
        /// </summary>
        private void CheckIntegratedLCD()
        {
            // Defaults to an external LCD. It stays false if reading the setting throws or the
            // value is not judged true by Services.TRUE.
            IntegratedLCD = false;
            try
            {
                string integratedState = Settings.ReadSetting(new string[] { Dashboard_Name }, SGraphicsCaste.integratedLCD_Name);
                if (Services.TRUE(integratedState))
                {
                    IntegratedLCD = true;
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Gets hotkeysnames
        /// </summary>
        private void GetHotkeysNames()
        {
            // Localised label texts. They are read on each Initialize_Client.
            HotkeyDisableSplitDisplay_ = VELVIVEX.Localization.Foundation.Private.DeviceProperty.lblDisableSplitViewHotkey;
            HotkeyEnableSplitDisplay_ = VELVIVEX.Localization.Foundation.Private.DeviceProperty.lblEnableSplitViewHotkey;
            HotkeyToggleSplitDisplay_ = VELVIVEX.Localization.Foundation.Private.DeviceProperty.lblToggleSplitDisplayHotkey;
        }

        /// <summary>
        /// Add Hotkeys
        /// </summary>
        private void AddHotkesy()
        {
            // Registers each label against its static key on the shared form. The keys come from
            // the constructor and the texts from GetHotkeysNames, so both must have run first.
            IDBForm iDBForm = DBUI.IDBForm;
            iDBForm.AddLocalisation(HotkeyDisableSplitDisplayKey_, HotkeyDisableSplitDisplay_);
            iDBForm.AddLocalisation(HotkeyEnableSplitDisplayKey_, HotkeyEnableSplitDisplay_);
            iDBForm.AddLocalisation(HotkeyToggleSplitDisplayKey_, HotkeyToggleSplitDisplay_);
        }
    }
}
