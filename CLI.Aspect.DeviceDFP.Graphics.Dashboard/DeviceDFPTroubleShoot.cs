/*
 * Dashboard page for a display device that shows its HDTV trouble-shoot modes as a checked list
 * and its predefined and custom formats as a list box. From it the user can force those modes, add
 * or remove custom formats, and apply a listed format as the adapter's display mode. Show binds
 * the page to an aspect, builds the localized list items, fills the controls through PopulateUI
 * and subscribes to aspect and adapter change events; Hide and Dispose undo that through Reset.
 * The showing flag records the subscription, so Show must not be called again before Hide. User
 * actions edit the device state's Requested values and push them through the aspect, adapter or
 * caste interfaces, while incoming change events repaint the page.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.CLI.Foundation.Controls;
using PanningMode = VELVIVEX.CLI.Caste.Graphics.Shared.PanningMode;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
    sealed internal class DeviceDFPTroubleShoot : UserControl, ICustomFormatValidator, IDBPageForm
    {
        #region Fields
        #region Private
        /// <summary>
        /// VISTA_INTERLACED and VISTA_PROGRESSIVE are the interlacing values of ModeInfo.ModeFlag
        /// for the current display mode, tested as a bit mask; the code translates them to and from
        /// the custom-format flags below whenever a mode moves between the two encodings.
        /// </summary>
        private const int VISTA_INTERLACED = 2; 
        private const int VISTA_PROGRESSIVE = 0;                    
        /// <summary>
        /// Bit values of DisplayCustomizedMode.ModeFlag: 8 marks an interlaced format, 16 a
        /// standard HDTV entry and 4 an optimized one, while 0 means progressive with no other bit.
        /// For example a flag of 24 is both interlaced and HDTV, so it is listed as a standard
        /// format whose name contains an i.
        /// </summary>
        private const int NON_INTERLACED_MODE_FLAG = 0;
        private const int OPTIMIZED_MODE_FLAG = 4;
        private const int INTERLACED_MODE_FLAG = 8;
        private const int HDTV_MODE_FLAG = 16;
        /// <summary>
        /// Key under which the choice to hide the HDTV force warning is stored per aspect instance;
        /// the checked-list handler reads it before it shows the dialog.
        /// </summary>
        private const string DISMISSABLE_KEY = "DeviceDFPHDTVFormatsWarning";
        /// <summary>
        /// Mode tokens placed as the second word of each checked-list item; the switches in
        /// PopulateUI and in the ItemCheck handler compare against literal strings that must stay
        /// equal to these values.
        /// </summary>
        private static readonly string S_720P60 = "720p60";
        private static readonly string S_720P50 = "720p50";
        private static readonly string S_1080I30 = "1080i30";
        private static readonly string S_1080I25 = "1080i25";
        private static readonly string S_1080P60 = "1080p60";
        private static readonly string S_1080P24 = "1080p24";
        private static readonly string S_1080P30 = "1080p30";
        private static readonly string S_1080P25 = "1080p25";
        private static readonly string S_1080P50 = "1080p50";
        /// <summary>
        /// Separator between the words of a checked-list item; GetHDTVModeString splits on single
        /// spaces, so it must stay one space.
        /// </summary>
        private static readonly string OneSpace_ = " ";
        
        /// <summary>
        /// Key for hiding the warning shown before a custom format is added, kept apart from the
        /// HDTV force warning key.
        /// </summary>
        private const string FORMAT_DISMISSABLE = "HDTVCustomFormatesWarning";
        private const string FORM_NAME = nameof(DeviceDFPTroubleShoot);
        /// <summary>
        /// Created once in the constructor and reused, so each connect adds and each disconnect
        /// removes the same handler instances.
        /// </summary>
        private readonly NotifyCCAA dfpNotifyAspectValueChanges;
        private readonly NotifyCCAA dfpNotifyAdapterValueUpdated;
        /// <summary>
        /// Control arguments: iDBAspect is replaced on every Show, and isOSTypeVistaOrAbove and
        /// RegistryPrefixes steer the Add button test and the format dialog.
        /// </summary>
        private DB_DeviceDFPControlArgs args;
        /// <summary>
        /// Scratch mode reused by IsCustomFormatValid for every validation request; it is
        /// overwritten field by field on each call.
        /// </summary>
        private DisplayCustomizedMode dcms;
        /// <summary>
        /// Scratch request built from the current mode in PopulateUI to decide whether Add can be
        /// enabled.
        /// </summary>
        private CustomModeInfo customModeInfo;
        /// <summary>
        /// Current display mode of the adapter, refreshed by PopulateUI only when custom formats
        /// are visible and active; Add, Apply, the selection handler and validation all read this
        /// cached value.
        /// </summary>
        private ModeInfo currDFPMode;
        /// <summary>
        /// Device state the page shows; null until an aspect supplies it, and cleared by Reset so
        /// that the next Show fetches it again.
        /// </summary>
        private SDeviceDFP sDeviceDFP;
        /// <summary>
        /// True while the change events are subscribed; AspectValueChanges ignores events while it
        /// is false.
        /// </summary>
        private bool showing;
        /// <summary>
        /// Set once by Dispose; the public entry points throw ObjectDisposedException after that.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// When true the page treats the device as connected whatever its display state, and the
        /// disconnected box stays hidden.
        /// </summary>
        private bool nullDriver;
        /// <summary>
        /// View model whose Default button AtDefault enables or disables; replaced on Show and
        /// cleared on Reset.
        /// </summary>
        private DBPageWinformHostViewModel myViewModel_;
		/// <summary>
		/// Localized label texts; list strings, tooltips and message boxes read from it, so it must
		/// be set before PopulateUI formats any entry.
		/// </summary>
		private StringHolder StringHolder_;

        private System.Windows.Forms.Label lblForceWarning;
        private System.Windows.Forms.GroupBox groupBoxTroubleshooting;
        private System.Windows.Forms.Label lblTitleWarning;
        private System.ComponentModel.Container components;
        private System.Windows.Forms.GroupBox groupBoxPreCustomFormats;
        private System.Windows.Forms.Label lblPreCustDes1;
        private System.Windows.Forms.Label lblPreCustDes2;
        /// <summary>
        /// Lists the requested custom formats in the same order as the Requested mode list, so a
        /// selected index is used directly as an index into that list.
        /// </summary>
        private System.Windows.Forms.ListBox lbPreCustFormats;
        private System.Windows.Forms.Button btnAddFormat;
        private System.Windows.Forms.Button btnRemoveFormat;
        private System.Windows.Forms.Button btnApplyFormat;
        private System.Windows.Forms.GroupBox gpBoxDisconnected;
        private System.Windows.Forms.Label labelDisconnected;
        /// <summary>
        /// Checked list of HDTV force modes; CreateStringHolder rebuilds its items, and the second
        /// word of each item identifies the mode.
        /// </summary>
        private CustomCheckedListBox checkedListBox_HDTVModes;
        #endregion
        #endregion
                    
        #region Methods
        #region Internal
            #region Constructors
        /// <summary>
        /// Validates the arguments, builds the designer controls and applies localized resources,
        /// then caches the device state if an aspect is already attached. The page starts hidden
        /// and unsubscribed; Show must be called to fill and connect it.
        /// </summary>
        internal DeviceDFPTroubleShoot(DB_DeviceDFPControlArgs _args, DBPageWinformHostViewModel _viewModel)
        {
            // Null Check
            if (_args.AreFieldsNull())
            {
                LogMessages.LogError("Null Parameters: ");
                throw (new ArgumentNullException("Null Parameters: "));
            }

            InitializeComponent();

            // this must be called after a call to InitializeComponent()
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
            
            args = _args;
            myViewModel_ = _viewModel;
            StringHolder_ = null;

            // DFPInfo could be null, as DeviceDFPProvider.Initialize() could have failed to find adapter index
            if (args.iDBAspect != null)
            {
                // The as cast yields null when the aspect state is another type, which leaves Show
                // to fetch it again.
                sDeviceDFP = args.iDBAspect.SAspect as SDeviceDFP;
            }

            dcms = new DisplayCustomizedMode();
            customModeInfo = new CustomModeInfo();

            dfpNotifyAspectValueChanges = AspectValueChanges;
            dfpNotifyAdapterValueUpdated = AdapterValueUpdated;

            showing = false;
            disposed = false;

            currDFPMode = new ModeInfo();
            
            // Starts hidden; only Show(IDBTreePage) makes it visible.
            Hide();
        }
            #endregion

            #region IDBForm
        /// <summary>
        /// Binds the page to pageToShow and makes it live. Order matters: the aspect and view model
        /// are taken first, the control is shown, the device state is resolved, the string holder
        /// and checked-list items are built before PopulateUI reads them, and the event
        /// subscription comes last. A second call without Hide reaches DBAspectConnect with showing
        /// already true, which reports an error.
        /// </summary>
        public void Show(IDBTreePage pageToShow)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            // The aspect of the shown page replaces the one given at construction; DBAspectConnect
            // and every later lookup through args use it.
            args.iDBAspect = pageToShow.IDBAspect;

            // A new view model is created from the page's graphics aspect controller on every
            // Show.
            myViewModel_ = (DBPageWinformHostViewModel)(pageToShow.IDBAspectViewModelController as DB_GraphicsAspectVMController).Create();

			// Taken early so the holder is set even when no device state is found;
			// CreateStringHolder reads it again.
			StringHolder_ = DB_DeviceDFP.stringHolder;

            Show();

            // DFPInfo could be null, as DeviceDFPProvider.Initialize() could have failed to find adapter index
            if (sDeviceDFP == null)
            {
                // Reset clears sDeviceDFP, so after a Hide this fetches the state of the newly
                // shown aspect.
                sDeviceDFP = args.iDBAspect.SAspect as SDeviceDFP;
            }
            
            // A missing device state counts as no null driver.
            nullDriver = sDeviceDFP != null && sDeviceDFP.NullDriver;
            if (sDeviceDFP != null)
            {
                // Both steps run only with device state; without it the page keeps the designer
                // defaults but still subscribes to events.
                CreateStringHolder();
                PopulateUI(sDeviceDFP);
            }

            DBAspectConnect(args.iDBAspect);
        }

        /// <summary>
        /// The page to hide is not used; the call is forwarded.
        /// </summary>
        public void Show(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            Show(pageToShow);
        }

        /// <summary>
        /// Tears the page down through Reset after the same disposed and null checks that Show
        /// makes.
        /// </summary>
        public void Hide(IDBTreePage pageToHide)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            Reset();
        }

        /// <summary>
        /// The page to show is not used; the call is forwarded.
        /// </summary>
        public void Hide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            Hide(pageToHide);
        }

        /// <summary>
        /// Restores the trouble-shoot control to its default Requested value when it is accessible
        /// to anyone, then pushes the whole device state through its aspect interface. Failures,
        /// including a missing device state, are logged and not rethrown.
        /// </summary>
        public void SetDefaults()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                // Privilege.Nobody means the control is not accessible, so its Requested value is
                // left unchanged; the Put below still runs.
                if (Privilege.Nobody != sDeviceDFP.TroubleShootControls.Usability.Accessible)
                    sDeviceDFP.TroubleShootControls.Control.Requested = sDeviceDFP.TroubleShootControls.Control.Default;

                SAspect DFPInfo = sDeviceDFP;

                // Put receives the whole device state, so the default value travels together with
                // every other Requested value it holds.
                DFPInfo.IAspect.Put(sDeviceDFP);
            }
            catch (Exception e)
            {
                const string MSG = "no defaults for you!";

                LogMessages.Exception(e, MSG);
            }
        }

        /// <summary>
        /// The page always offers a Default action.
        /// </summary>
        public bool ShowDefault()
        {
            return true;
        }
            #endregion

            #region ICustomFormatValidator
        /// <summary>
        /// Answers whether a custom format is allowed on the device. The request's sizes and
        /// refresh rate are copied into the shared scratch mode, the interlacing flag is taken from
        /// the cached current display mode rather than from the request, and the device interface
        /// decides. Any exception gives false. PopulateUI calls it, and so does the selection
        /// dialog through the validator it is handed.
        /// </summary>
        public bool IsCustomFormatValid(CustomModeInfo mode)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            bool isValid = false;

            try
            {
                dcms.baseModeWidth = mode.BaseModeWidth;
                dcms.baseModeHeight = mode.BaseModeHeight;
                dcms.modeWidth = mode.ModeWidth;
                dcms.modeHeight = mode.ModeHeight;
                dcms.RefreshRate = mode.RefreshRate;

                // Translates the current mode's interlace bit to the custom-format encoding: a
                // ModeFlag of 2 or 3 gives 8, a ModeFlag of 0 gives 0. The long casts let the mask
                // apply whatever integer type ModeFlag has.
                if ((((long)VISTA_INTERLACED) == (((long)VISTA_INTERLACED) & currDFPMode.ModeFlag))) //E1
                { // interlaced
                    dcms.ModeFlag = INTERLACED_MODE_FLAG;
                }
                else
                { // non-interlaced
                    dcms.ModeFlag = NON_INTERLACED_MODE_FLAG;
                }

                // A device interface of another type makes the cast throw, which lands in the
                // catch and yields false.
                isValid = ((IDeviceDFP)(args.iDBAspect.SAspect.IAspect)).IsDFPCustomizedModeValid(dcms);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return isValid;
        }
            #endregion

            #region Private to PlugIn
        /// <summary>
        /// Handles value changes of the bound aspect. Events that arrive while not showing are
        /// ignored. Otherwise the new state replaces the cached one only when IsNewerThan reports
        /// it newer, so stale or repeated notifications do not repaint the page.
        /// </summary>
        public void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            // The as casts turn a payload of another type into null, which is logged and dropped
            // below.
            SAspect newSAspect = newSCCAA as SAspect;

            if (showing)
            {
                if (disposed)
                {
                    throw new ObjectDisposedException(FORM_NAME);
                }

                try
                {
                    var tempDFPInfo = newSAspect as SDeviceDFP;

                    if (null == tempDFPInfo)
                    {
                        LogMessages.LogError("Invalid SDeviceDFP");
                        return;
                    }

                    if (tempDFPInfo.IsNewerThan(sDeviceDFP))
                    {
                        sDeviceDFP = tempDFPInfo;

                        // Keeps args in step, so IsCustomFormatValid and the edit handlers, which
                        // go through args.iDBAspect.SAspect, use the same state the page shows.
                        args.iDBAspect.SAspect = sDeviceDFP;

                        PopulateUI(tempDFPInfo);
                    }
                }
                catch (Exception e)
                {
                    const string MSG = "Failed to update device DFP attributes page with the new aspect value changes";

                    LogMessages.Exception(e, MSG);
                }
            }
        }

        /// <summary>
        /// Repaints from the cached device state whenever the adapter reports an update, so the
        /// current mode and the Add button state are recomputed. It does not test showing, but the
        /// event only reaches it while DBAspectConnect's subscription is in place.
        /// </summary>
        public void AdapterValueUpdated(INamed sender, SCCAA newSCCAA)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                if (sDeviceDFP != null)
                {
                    PopulateUI(sDeviceDFP);
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }
            #endregion
        #endregion

        #region Private
        /// <summary>
        /// Fills every control from a device state. When the device is connected, or the driver is
        /// null, each check box takes its mode's Requested force flag. If custom formats are
        /// visible and active, the format list is rebuilt from the Requested mode list and the Add
        /// button is gated by the current display mode. When disconnected, the overlay box covers
        /// the page and the inputs are disabled. Apply and Remove start disabled; only a selection
        /// change enables them. Exceptions are logged.
        /// </summary>
        private void PopulateUI(SDeviceDFP s)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            
            try
            {
                // Read once; every check box and the Add test use this Requested trouble-shoot
                // set.
                var tmpTroubleShoot = s.TroubleShootControls.Control.Requested;

                btnApplyFormat.Enabled = false;
                btnRemoveFormat.Enabled = false;
                // Equivalent to nullDriver or an enabled display: with a null driver the display
                // state is not consulted.
                if ((!nullDriver && (s.DeviceInfo.DisplayState == DevicePropertyState.Enabled)) || nullDriver)
                {
                    //1st part of the D13155 hack. Do not allow any changes if dev is not connected.
                    checkedListBox_HDTVModes.Enabled = true;
                    ShowDisconnectedGroupBox(false);
                    ModeType modeIndex = ModeType.mNotSupported;
                    // The handler is detached while the boxes are set, because SetItemCheckState
                    // raises ItemCheck and the handler would show the warning dialog and write the
                    // state back. It is re-attached after the loop, and removing it first keeps
                    // exactly one subscription.
                    checkedListBox_HDTVModes.ItemCheck -= checkedListBoxHDTVModes_ItemCheck;
                    for (int i = 0; i < checkedListBox_HDTVModes.Items.Count; i++)
                    {
                        string name = checkedListBox_HDTVModes.Items[i].ToString();

                        // The second word of the item selects the flag; an item whose word matches
                        // no case keeps its check state.
                        string modeAsString = this.GetHDTVModeString(name);                     

                        switch (modeAsString)
                        {
                            case "720p60":
                                checkedListBox_HDTVModes.SetItemCheckState(i, tmpTroubleShoot.Force720p60TroubleShoot ? CheckState.Checked : CheckState.Unchecked);
                                break;
                            case "1080i30":
                                checkedListBox_HDTVModes.SetItemCheckState(i, tmpTroubleShoot.Force1080i30TroubleShoot ? CheckState.Checked : CheckState.Unchecked);
                                break;
                            case "1080p60":
                                checkedListBox_HDTVModes.SetItemCheckState(i, tmpTroubleShoot.Force1080p60TroubleShoot ? CheckState.Checked : CheckState.Unchecked);
                                break;
                            case "1080p24":
                                checkedListBox_HDTVModes.SetItemCheckState(i, tmpTroubleShoot.Force1080p24TroubleShoot ? CheckState.Checked : CheckState.Unchecked);
                                break;
                            case "1080p30":
                                checkedListBox_HDTVModes.SetItemCheckState(i, tmpTroubleShoot.Force1080p30TroubleShoot ? CheckState.Checked : CheckState.Unchecked);
                                break;
                            case "1080p25":
                                checkedListBox_HDTVModes.SetItemCheckState(i, tmpTroubleShoot.Force1080p25TroubleShoot ? CheckState.Checked : CheckState.Unchecked);
                                break;
                            case "1080p50":
                                checkedListBox_HDTVModes.SetItemCheckState(i, tmpTroubleShoot.Force1080p50TroubleShoot ? CheckState.Checked : CheckState.Unchecked);
                                break;
                            case "1080i25":
                                checkedListBox_HDTVModes.SetItemCheckState(i, tmpTroubleShoot.Force1080i25TroubleShoot ? CheckState.Checked : CheckState.Unchecked);
                                break;
                            case "720p50":
                                checkedListBox_HDTVModes.SetItemCheckState(i, tmpTroubleShoot.Force720p50TroubleShoot ? CheckState.Checked : CheckState.Unchecked);
                                break;
                            default:
                                continue;
                        }
                    }
                    checkedListBox_HDTVModes.ItemCheck += new ItemCheckEventHandler(this.checkedListBoxHDTVModes_ItemCheck);

                    // VisibleToPRIRETIA decides whether the group is shown at all and Active
                    // whether it can be used; the three branches give visible and active, hidden,
                    // and visible but emptied and disabled.
                    if (s.CustomFormatsControls.VisibleToPRIRETIA && s.CustomFormatsControls.Active)
                    {
                        lbPreCustFormats.Enabled = true;
                        groupBoxPreCustomFormats.Enabled = true;

                        if (!groupBoxPreCustomFormats.Visible)
                        {
                            groupBoxPreCustomFormats.Visible = true;
                        }

                        // The cached current mode is refreshed only on this branch, so Add, Apply
                        // and the selection handler see the mode of the last repaint that had
                        // formats active.
                        currDFPMode = GetCurrentDFPMode(s);

                        // BeginUpdate suspends redraw while the list is rebuilt; the catch block
                        // calls EndUpdate so that an exception in between does not leave drawing
                        // suspended.
                        this.lbPreCustFormats.BeginUpdate();
                        lbPreCustFormats.Items.Clear();
                        VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared.CustomFormats tmpCustformats = s.CustomFormatsControls.Control.Requested;
                        List<DisplayCustomizedMode> dcmsList = tmpCustformats.GetModeList();
                        for (int index = 0; index < dcmsList.Count; index++)
                        {
                            DisplayCustomizedMode tempdcms = dcmsList[index];
                            // Entries are added in list order, which the selection, Remove and
                            // Apply handlers rely on when they index the Requested mode list by
                            // list box position.
                            lbPreCustFormats.Items.Add(this.DisplayCustModeToListString(tempdcms));
                        }
                        this.lbPreCustFormats.EndUpdate();

                        // The current mode counts as listed only when an entry with its base size
                        // and refresh rate carries both flag bits 1 and 16.
                        bool isModeOnList = IsCurrentModeSupported(dcmsList, currDFPMode);

                        btnAddFormat.Enabled = isModeOnList;

                        // On Vista or later this test replaces the list result: Add is disabled
                        // only for a progressive 1080p current mode at the 1080p30 or 1080p25
                        // refresh rate, and enabled for every other mode.
                        if (args.isOSTypeVistaOrAbove)
                        {
                            if (currDFPMode.XRes == s.CustomFormatsControls.VALID_BASE_MODE_WIDTH_1080p
                            && currDFPMode.YRes == s.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_1080p
                            && (currDFPMode.RefreshRate == s.CustomFormatsControls.VALID_REFRESH_RATE_1080p30
                            || currDFPMode.RefreshRate == s.CustomFormatsControls.VALID_REFRESH_RATE_1080p25)
                            && 0 == currDFPMode.ModeFlag)
                            {
                                btnAddFormat.Enabled = false;
                            }
                            else
                            { // D14189
                                btnAddFormat.Enabled = true;
                            }
                        }

                        // An enabled Add is confirmed with the device: the current size is sent as
                        // both base and mode size, so the check asks whether the current mode
                        // itself may carry custom formats.
                        if (btnAddFormat.Enabled)
                        {
                            customModeInfo.BaseModeWidth = customModeInfo.ModeWidth = currDFPMode.XRes;
                            customModeInfo.BaseModeHeight = customModeInfo.ModeHeight = currDFPMode.YRes;
                            customModeInfo.RefreshRate = currDFPMode.RefreshRate;
                            btnAddFormat.Enabled = IsCustomFormatValid(customModeInfo);
                        }
                        if (btnAddFormat.Enabled)
                        { //if troubleshoot for this mode is enabled then Add button should be disabled
                            bool force720p60 = ModeType.m720p60 == modeIndex && tmpTroubleShoot.Force720p60TroubleShootEnabled && !tmpTroubleShoot.Force720p60TroubleShoot && s.TroubleShootControls.Control.Current.Force720p60TroubleShoot; // bug 15405
                            bool force720p50 = ModeType.m720p50 == modeIndex && tmpTroubleShoot.Force720p50TroubleShootEnabled && !tmpTroubleShoot.Force720p50TroubleShoot && s.TroubleShootControls.Control.Current.Force720p50TroubleShoot;
                            bool force1080i30 = ModeType.m1080i30 == modeIndex && tmpTroubleShoot.Force1080i30TroubleShootEnabled && !tmpTroubleShoot.Force1080i30TroubleShoot && s.TroubleShootControls.Control.Current.Force1080i30TroubleShoot;
                            bool force1080i25 = ModeType.m1080i25 == modeIndex && tmpTroubleShoot.Force1080i25TroubleShootEnabled && !tmpTroubleShoot.Force1080i25TroubleShoot && s.TroubleShootControls.Control.Current.Force1080i25TroubleShoot;
                            bool force1080p60 = ModeType.m1080p60 == modeIndex && tmpTroubleShoot.Force1080p60TroubleShootEnabled && !tmpTroubleShoot.Force1080p60TroubleShoot && s.TroubleShootControls.Control.Current.Force1080p60TroubleShoot;
                            bool force1080p24 = ModeType.m1080p24 == modeIndex && tmpTroubleShoot.Force1080p24TroubleShootEnabled && !tmpTroubleShoot.Force1080p24TroubleShoot && s.TroubleShootControls.Control.Current.Force1080p24TroubleShoot;
                            bool force1080p30 = ModeType.m1080p30 == modeIndex && tmpTroubleShoot.Force1080p30TroubleShootEnabled && !tmpTroubleShoot.Force1080p30TroubleShoot && s.TroubleShootControls.Control.Current.Force1080p30TroubleShoot;
                            bool force1080p25 = ModeType.m1080p25 == modeIndex && tmpTroubleShoot.Force1080p25TroubleShootEnabled && !tmpTroubleShoot.Force1080p25TroubleShoot && s.TroubleShootControls.Control.Current.Force1080p25TroubleShoot;
                            bool force1080p50 = ModeType.m1080p50 == modeIndex && tmpTroubleShoot.Force1080p50TroubleShootEnabled && !tmpTroubleShoot.Force1080p50TroubleShoot && s.TroubleShootControls.Control.Current.Force1080p50TroubleShoot;

                            if (force720p60 || force720p50 || force1080i30 || force1080i25 || force1080p60 || force1080p24 || force1080p30 || force1080p25 || force1080p50)
                            {
                                btnAddFormat.Enabled = false;
                            }
                        }
                    }
                    else if (!s.CustomFormatsControls.VisibleToPRIRETIA)
                    {
                        // Not visible to PRIRETIA
                        groupBoxPreCustomFormats.Enabled = false;
                        // Hidden and disabled, with the list left as it was.
                        groupBoxPreCustomFormats.Visible = false;
                    }
                    else if (!s.CustomFormatsControls.Active)
                    {
                        // not applicable
                        lbPreCustFormats.Items.Clear();
                        // Inactive but visible: the list is emptied so no stale format can be
                        // selected, and the group is greyed out.
                        groupBoxPreCustomFormats.Enabled = false;
                        groupBoxPreCustomFormats.Visible = true;
                    }
                }
                else
                {
                    // Disconnected: the overlay box is shown unless the driver is null, and the
                    // checked list, Add, Remove and the format list are disabled.
                    ShowDisconnectedGroupBox(true);
                    checkedListBox_HDTVModes.Enabled = false; // fails only protection 
                    btnAddFormat.Enabled = false;
                    btnRemoveFormat.Enabled = false;
                    lbPreCustFormats.Enabled = false;
                }

                // Runs after every successful repaint, so the Default button follows the Requested
                // trouble-shoot values.
                AtDefault();
            }
            catch (Exception e)
            {
                lbPreCustFormats.EndUpdate();

                const string MSG = "PopulateUI failed to well .. populate";

                LogMessages.Exception(e, MSG);
            }
        }

        /// <summary>
        /// Subscribes to the aspect's ValueChanges event and its adapter's ValueUpdated event, and
        /// sets showing. A second call while showing reports an error instead of subscribing twice,
        /// which would make each event repaint the page twice.
        /// </summary>
        private void DBAspectConnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            //Confirm ( not already connected )

            if (!showing)
            {
                showing = true;

                //Connect myIDBAspect events to local delegates
                myIDBAspect.ValueChanges += dfpNotifyAspectValueChanges;

                //Connect myIDBAdapter events to local delegates
                ((IDBAdapter)myIDBAspect.Adapter).ValueUpdated += dfpNotifyAdapterValueUpdated;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }//else confirm
        }

        /// <summary>
        /// Reverses DBAspectConnect with the same delegate instances; a call while not showing
        /// reports an error.
        /// </summary>
        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            //Confirm( myIDBAspect exists ) 
            if (myIDBAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            //Confirm ( myIDBAspect is already connected )
            if (showing)
            {
                showing = false;

                //Disconnect myIDBAspect events from local delegates
                myIDBAspect.ValueChanges -= dfpNotifyAspectValueChanges;

                //Disconnect myIDBAdapter events from local delegates
                ((IDBAdapter)myIDBAspect.Adapter).ValueUpdated -= dfpNotifyAdapterValueUpdated;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }//else confirm
        }

        /// <summary>
        /// Returns the page to its unbound state: hidden, with no view model or device state, and
        /// unsubscribed if it was showing. The showing test keeps a Reset that follows a Hide, as
        /// in Dispose, from reporting a second disconnect.
        /// </summary>
        private void Reset()
        {
            Hide();

            myViewModel_ = null;
            sDeviceDFP = null;

            // args.iDBAspect is replaced only in Show, before connecting, so this is the aspect
            // the handlers were added to.
            IDBAspect myIDBAspect = args.iDBAspect;

            if (showing)
            {
                DBAspectDisconnect(myIDBAspect);
            }
        }

        /// <summary>
        /// Shows the disconnected overlay at the top-left corner in front of the other controls, or
        /// hides it. With a null driver it is always hidden, whatever bShow says.
        /// </summary>
        private void ShowDisconnectedGroupBox(bool bShow)
        {
            try
            {
                if (!nullDriver)
                {
                    if (!bShow)
                    {

                        gpBoxDisconnected.Visible = false;
                    }
                    else
                    {
                        // Moved to the origin and brought to the front so it covers the other
                        // group boxes.
                        gpBoxDisconnected.Location = new System.Drawing.Point(0, 0);
                        gpBoxDisconnected.BringToFront();

                        gpBoxDisconnected.Visible = true;
                    }
                }
                else
                {
                    gpBoxDisconnected.Visible = false;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Looks up the graphics adapter state for the device's actual adapter index through the
        /// caste of the aspect's adapter. Returns null when any step fails, and logs the exception.
        /// </summary>
        private SGraphicsAdapter GetSGraphicsAdapter(SDeviceDFP s)
        {
            SGraphicsAdapter sGraphicsAdapter = null;

            try
            {
                var iGraphicsCaste = this.args.iDBAspect.Adapter.Caste.SCaste.ICaste as IGraphicsCaste;

                sGraphicsAdapter = iGraphicsCaste.GetSAdapter(s.DeviceInfo.ActualAdapterIndex) as SGraphicsAdapter;
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return sGraphicsAdapter;
        }

        /// <summary>
        /// Current display mode of the device's adapter, or a fresh ModeInfo when the lookup
        /// throws, for example because GetSGraphicsAdapter returned null.
        /// </summary>
        private ModeInfo GetCurrentDFPMode(SDeviceDFP s)
        {
            ModeInfo ret = new ModeInfo();

            try
            {
                SGraphicsAdapter sGraphicsAdapter = this.GetSGraphicsAdapter(s);

                // Uses the Current value of the mode control, not the Requested one.
                ret = sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Current;
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return ret;
        }

        /// <summary>
        /// True when some listed mode has the current width, height and refresh rate as its base
        /// values and both bit 1 and bit 16 in its ModeFlag. For example a current 1280x720 at 60
        /// matches an entry with base 1280x720, refresh 60 and flag 17, but not one with flag 16.
        /// An empty list gives false.
        /// </summary>
        private bool IsCurrentModeSupported(List<DisplayCustomizedMode> modeList, ModeInfo CurrMode)
        {
            bool ret = false;

            for (int i = 0; i < modeList.Count; i++)
            {
                if (CurrMode.XRes == modeList[i].baseModeWidth)
                {
                    if (CurrMode.YRes == modeList[i].baseModeHeight)
                    {
                        if (CurrMode.RefreshRate == modeList[i].RefreshRate)
                        {
                            if (1 == (modeList[i].ModeFlag & 1))
                            {
                                if (16 == (modeList[i].ModeFlag & 16))
                                {
                                    ret = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Writes a check-box change into the device state. Checking a mode first shows the HDTV
        /// warning unless it was dismissed for this aspect instance: Yes proceeds and may store the
        /// dismissal, No cancels the check. ItemCheck fires before the state changes, so
        /// GetItemCheckState still returns the old state, and the flag is set to the opposite of
        /// it. The whole Requested trouble-shoot set is then put through the aspect and copied to
        /// Client.
        /// </summary>
        private void checkedListBoxHDTVModes_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                bool bSet = true;
                bool isTargetMode = false;
                if (CheckState.Checked == e.NewValue)
                {
                    string[] pieceNames = new string[1];
                    pieceNames[0] = args.iDBAspect.InstanceName;
                    // The dismissal is keyed by the aspect's instance name, so each device keeps
                    // its own choice.
                    if (false == Settings.ReadDismissable(pieceNames, DISMISSABLE_KEY))
                    { //if msged not hidden show it, re-initialize the property
                        DeviceDFPHDTVWarningDialog m = new DeviceDFPHDTVWarningDialog();
                        DialogResult dr = m.ShowDialog();
                        if (DialogResult.Yes == dr)
                        {
                            bSet = true;
                            isTargetMode = true;
                            if (m.HideMessage == true)
                            {
                                Settings.WriteDismissable(pieceNames, DISMISSABLE_KEY, m.HideMessage);
                            }
                        }
                        else if (DialogResult.No == dr)
                        {
                            bSet = false;
                            // Setting NewValue keeps the box unchecked, and bSet false skips the
                            // write below.
                            e.NewValue = CheckState.Unchecked;
                        }
                    }
                    else
                    {
                        bSet = true; //if hide==true m doesn't shpw up
                    }
                }

                // Unchecking needs no confirmation and arrives here with bSet still true.
                if (bSet && sDeviceDFP != null)
                {
                    ModeInfo modeBeforeApplying = GetCurrentDFPMode(sDeviceDFP);

                    ModeInfo modeAfterApplying = GetCurrentDFPMode(sDeviceDFP);

                    VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared.TroubleShoot tmpTroubleShoot = sDeviceDFP.TroubleShootControls.Control.Requested;
                    string name = checkedListBox_HDTVModes.Items[e.Index].ToString();
                 
                    string modeAsString = this.GetHDTVModeString(name);
                
                    switch (modeAsString)
                    {
                        case "720p60":
                            // GetItemCheckState returns the state before this change: an unchecked
                            // box being checked gives true, and a checked box being unchecked
                            // gives false.
                            tmpTroubleShoot.Force720p60TroubleShoot = (checkedListBox_HDTVModes.GetItemCheckState(e.Index) != CheckState.Checked) ? true : false;
                            modeAfterApplying.XRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_WIDTH_720p;
                            modeAfterApplying.YRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_720p;
                            modeAfterApplying.RefreshRate = sDeviceDFP.CustomFormatsControls.VALID_REFRESH_RATE_720p60;
                            break;

                        case "1080i30":
                            tmpTroubleShoot.Force1080i30TroubleShoot = (checkedListBox_HDTVModes.GetItemCheckState(e.Index) != CheckState.Checked) ? true : false;
                            modeAfterApplying.XRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_WIDTH_1080i;
                            modeAfterApplying.YRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_1080i;
                            modeAfterApplying.RefreshRate = sDeviceDFP.CustomFormatsControls.VALID_REFRESH_RATE_1080i30;
                            break;

                        case "1080p60":
                            tmpTroubleShoot.Force1080p60TroubleShoot = (checkedListBox_HDTVModes.GetItemCheckState(e.Index) != CheckState.Checked) ? true : false;
                            modeAfterApplying.XRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_WIDTH_1080p;
                            modeAfterApplying.YRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_1080p;
                            modeAfterApplying.RefreshRate = sDeviceDFP.CustomFormatsControls.VALID_REFRESH_RATE_1080p60;
                            break;

                        case "1080p24":
                            tmpTroubleShoot.Force1080p24TroubleShoot = (checkedListBox_HDTVModes.GetItemCheckState(e.Index) != CheckState.Checked) ? true : false;
                            modeAfterApplying.XRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_WIDTH_1080p;
                            modeAfterApplying.YRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_1080p;
                            modeAfterApplying.RefreshRate = sDeviceDFP.CustomFormatsControls.VALID_REFRESH_RATE_1080p24;
                            break;

                        case "1080p30":
                            tmpTroubleShoot.Force1080p30TroubleShoot = (checkedListBox_HDTVModes.GetItemCheckState(e.Index) != CheckState.Checked) ? true : false;
                            modeAfterApplying.XRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_WIDTH_1080p;
                            modeAfterApplying.YRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_1080p;
                            modeAfterApplying.RefreshRate = sDeviceDFP.CustomFormatsControls.VALID_REFRESH_RATE_1080p30;
                            break;

                        case "1080p25":
                            tmpTroubleShoot.Force1080p25TroubleShoot = (checkedListBox_HDTVModes.GetItemCheckState(e.Index) != CheckState.Checked) ? true : false;
                            modeAfterApplying.XRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_WIDTH_1080p;
                            modeAfterApplying.YRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_1080p;
                            modeAfterApplying.RefreshRate = sDeviceDFP.CustomFormatsControls.VALID_REFRESH_RATE_1080p25;
                            break;

                        case "1080p50":
                            tmpTroubleShoot.Force1080p50TroubleShoot = (checkedListBox_HDTVModes.GetItemCheckState(e.Index) != CheckState.Checked) ? true : false;
                            modeAfterApplying.XRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_WIDTH_1080p;
                            modeAfterApplying.YRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_1080p;
                            modeAfterApplying.RefreshRate = sDeviceDFP.CustomFormatsControls.VALID_REFRESH_RATE_1080p50;
                            break;

                        case "1080i25":
                            tmpTroubleShoot.Force1080i25TroubleShoot = (checkedListBox_HDTVModes.GetItemCheckState(e.Index) != CheckState.Checked) ? true : false;
                            modeAfterApplying.XRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_WIDTH_1080i;
                            modeAfterApplying.YRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_1080i;
                            modeAfterApplying.RefreshRate = sDeviceDFP.CustomFormatsControls.VALID_REFRESH_RATE_1080i25;
                            break;

                        case "720p50":
                            tmpTroubleShoot.Force720p50TroubleShoot = (checkedListBox_HDTVModes.GetItemCheckState(e.Index) != CheckState.Checked) ? true : false;
                            modeAfterApplying.XRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_WIDTH_720p;
                            modeAfterApplying.YRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_720p;
                            modeAfterApplying.RefreshRate = sDeviceDFP.CustomFormatsControls.VALID_REFRESH_RATE_720p50;
                            break;

                    }

                    // The edited set is assigned back to Requested before Put, so the pushed state
                    // carries the change, and Client is aligned with Requested after the push.
                    sDeviceDFP.TroubleShootControls.Control.Requested = tmpTroubleShoot;

                    sDeviceDFP.IAspect.Put(sDeviceDFP);

                    sDeviceDFP.TroubleShootControls.Control.Client = sDeviceDFP.TroubleShootControls.Control.Requested;

                    if (isTargetMode)
                    { 
                        if (modeBeforeApplying.Orientation.Equals(Angle.RotateLeft) || modeBeforeApplying.Orientation.Equals(Angle.RotateRight))
                        {
                            int tmp = modeAfterApplying.XRes;
                            modeAfterApplying.XRes = modeAfterApplying.YRes;
                            modeAfterApplying.YRes = tmp;
                        }

                        if (modeAfterApplying.XRes == modeBeforeApplying.XRes && modeAfterApplying.YRes == modeBeforeApplying.YRes)
                        {
                            if (modeAfterApplying.RefreshRate == modeBeforeApplying.RefreshRate)
                            {
                                return;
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
        /// Adds a custom format based on the current display mode. It checks the remaining quota,
        /// then finds the current resolution among the supported base formats to choose the minimum
        /// size the selection dialog offers. Underscan is disabled while the dialog is open and
        /// restored in both outcomes. The accepted format is added unless the list box already
        /// shows an identical entry.
        /// </summary>
        private void btnAddFormat_Click(object sender, EventArgs e)
        {
            bool underscanStatus = false;
            try
            {
                SDeviceDFP sDFP = sDeviceDFP;
                VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared.CustomFormats tmpCustformats = sDeviceDFP.CustomFormatsControls.Control.Requested;
                // The lengths of the Requested and Current mode lists feed the quota test below.
                int maxModeCount = tmpCustformats.GetModeList().Count;
                VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared.CustomFormats tmpCustformats1 = sDeviceDFP.CustomFormatsControls.Control.Current;
                int currModeCount = tmpCustformats1.GetModeList().Count;
                
                // A warning is shown when the Requested list is longer than the Current list by
                // exactly the allowed count, or when both are equal and no more are allowed. For
                // example Requested 5, Current 3 and 2 allowed shows the warning, while Requested
                // 4 with the same values proceeds.
                if ((maxModeCount > currModeCount && maxModeCount - currModeCount == (sDFP.CustomFormatsControls.NumOfAllowedCustomizedModes.Current))
                    || (maxModeCount == currModeCount && 0 == sDFP.CustomFormatsControls.NumOfAllowedCustomizedModes.Current))
                {
                    MessageBox.Show(null, StringHolder_.lblAddModeWarning.Text, StringHolder_.lblTroubleShoot.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    int supportedBaseModeFlag = 0;

                    // Base formats are matched by height and width only; the first match provides
                    // the flag, and no match leaves it 0, which falls into the error branch below.
                    for (int i = 0; i < sDeviceDFP.CustomFormatsControls.SupportedBaseFormats.Count; i++)
                    {
                        if (this.currDFPMode.YRes == sDeviceDFP.CustomFormatsControls.SupportedBaseFormats[i].baseModeHeight)
                        {
                            if (this.currDFPMode.XRes == sDeviceDFP.CustomFormatsControls.SupportedBaseFormats[i].baseModeWidth)
                            {
                                supportedBaseModeFlag = sDeviceDFP.CustomFormatsControls.SupportedBaseFormats[i].ModeFlag;
                                break;
                            }
                        }
                    }
                    // Only the first registry prefix is passed to the dialog.
                    CustomFormatSelectionDialogArgs cfsdArg = new CustomFormatSelectionDialogArgs(args.RegistryPrefixes[0]);

                    // HDTV mode are always added
                    if ((INTERLACED_MODE_FLAG == (supportedBaseModeFlag & INTERLACED_MODE_FLAG))
                        && (HDTV_MODE_FLAG == (supportedBaseModeFlag & HDTV_MODE_FLAG))) //E3 - Preload items
                    {
                        // Interlaced HDTV base: the dialog gets the 1080i minimum size.
                        cfsdArg.MinWidth = sDeviceDFP.CustomFormatsControls.MIN_WIDTH_1080i;
                        cfsdArg.MinHeight = sDeviceDFP.CustomFormatsControls.MIN_HEIGHT_1080i;
                    }
                    else if ((INTERLACED_MODE_FLAG != (supportedBaseModeFlag & INTERLACED_MODE_FLAG))
                        && (HDTV_MODE_FLAG == (supportedBaseModeFlag & HDTV_MODE_FLAG))) //E3
                    {
                        // Progressive HDTV base: the minimum depends on whether the current
                        // resolution is the 720p or the 1080p size; any other resolution leaves
                        // the dialog's minimum unset.
                        if (sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_WIDTH_720p == currDFPMode.XRes
                            && sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_720p == currDFPMode.YRes)
                        {
                            cfsdArg.MinWidth = sDeviceDFP.CustomFormatsControls.MIN_WIDTH_720p;
                            cfsdArg.MinHeight = sDeviceDFP.CustomFormatsControls.MIN_HEIGHT_720p;
                        }
                        else if (sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_WIDTH_1080p == currDFPMode.XRes
                            && sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_1080p == currDFPMode.YRes)
                        {
                            cfsdArg.MinWidth = sDeviceDFP.CustomFormatsControls.MIN_WIDTH_1080p;
                            cfsdArg.MinHeight = sDeviceDFP.CustomFormatsControls.MIN_HEIGHT_1080p;
                        }
                    }
                    else
                    {
                        // A base that is neither interlaced HDTV nor progressive HDTV offers
                        // nothing, and the dialog is not opened.
                        LogMessages.LogError("Attempting to add a custom mode in a non-supported base mode");
                        return;
                    }
                    cfsdArg.CurrentMode = currDFPMode;
                    // The dialog validates candidate formats through IsCustomFormatValid on this
                    // page.
                    cfsdArg.iCustomFormatValidator = this;
                    ICustomFormatSelectionDialog cfsd = CustomFormatSelectionDialogFactory.NewICustomFormatSelectionDialog(cfsdArg);

                    // disable underscan first D12578
                    ((IDeviceDFP)(args.iDBAspect.SAspect.IAspect)).DisableUnderscanIfNeeded(ref underscanStatus);

                    // underscanStatus records whether DisableUnderscanIfNeeded changed underscan;
                    // both outcomes of the dialog restore it only in that case.
                    if (DialogResult.OK == cfsd.ShowFormatSelectionDialog())
                    {
                        CustomModeInfo cmi = cfsd.GetAcceptedCustomFormat();
                        // This local mode hides the dcms field, so the scratch mode used by
                        // IsCustomFormatValid is not touched. Base size and refresh rate come from
                        // the current mode, and only the displayed size comes from the dialog.
                        DisplayCustomizedMode dcms = new DisplayCustomizedMode();

                        dcms.baseModeHeight = currDFPMode.YRes;
                        dcms.baseModeWidth = currDFPMode.XRes;
                        dcms.modeHeight = cmi.ModeHeight;
                        dcms.modeWidth = cmi.ModeWidth;
                        dcms.RefreshRate = currDFPMode.RefreshRate;
                        // Same interlace translation as in IsCustomFormatValid: ModeInfo value 2
                        // becomes custom flag 8.
                        if ((((long)VISTA_INTERLACED) == (((long)VISTA_INTERLACED) & currDFPMode.ModeFlag)))
                        { // interlaced
                            dcms.ModeFlag = INTERLACED_MODE_FLAG;
                        }
                        else
                        { // non-interlaced
                            dcms.ModeFlag = NON_INTERLACED_MODE_FLAG;
                        }

                        // restore underscan after FormatSelectionDialog to avoid duplicated redundant mode issue D12578
                        if (true == underscanStatus)
                        {
                            ((IDeviceDFP)(args.iDBAspect.SAspect.IAspect)).RestoreUnderscan();
                        }

                        // Duplicates are found by comparing formatted list strings, so two modes
                        // with the same display text count as the same mode.
                        if (false == this.lbPreCustomFormatsContainsMode(dcms))
                        {
                            this.EventProcessAddCustomFormat(dcms);
                        }

                    }
                    else
                    { // restore underscan if not hit OK on FormatSelectionDialog
                        if (true == underscanStatus)
                        {
                            ((IDeviceDFP)(args.iDBAspect.SAspect.IAspect)).RestoreUnderscan();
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
        /// Removes the selected format; the list box index is passed on and checked again against
        /// the Requested mode list.
        /// </summary>
        private void btnRemoveFormat_Click(object sender, EventArgs e)
        {
            try
            {
                int index = lbPreCustFormats.SelectedIndex;
                if (0 <= index && index < lbPreCustFormats.Items.Count)
                {
                    this.EventProcessRemoveCustomFormat(index);
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Applies the selected format as the adapter's display mode. The list box index selects an
        /// entry of the Requested mode list, and that entry is applied only if the Current mode
        /// list also contains it. The format's mode size becomes the resolution, and its interlace
        /// flag is translated back to the ModeInfo encoding.
        /// </summary>
        private void btnApplyFormat_Click(object sender, EventArgs e)
        {
            try
            {
                int index = lbPreCustFormats.SelectedIndex;

                if (0 <= index && index < lbPreCustFormats.Items.Count)
                {
                    SDeviceDFP sDFP = sDeviceDFP;
                    // Starts from the cached current mode, so fields not set below keep their
                    // present values.
                    ModeInfo modeToApply = currDFPMode;
                    bool found = false;

                    int rollOver = index;

                    VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared.CustomFormats tmpCustformats = sDeviceDFP.CustomFormatsControls.Control.Requested;
                    List<DisplayCustomizedMode> myDcmsList = tmpCustformats.GetModeList();
                    VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared.CustomFormats tmpCustformats1 = sDeviceDFP.CustomFormatsControls.Control.Current;
                    List<DisplayCustomizedMode> list = tmpCustformats1.GetModeList();

                    if (0 <= rollOver && rollOver < myDcmsList.Count)
                    {
                        int in_list_index = 0; // index of the index item in the list.
                        // Lookup uses List.Contains and IndexOf, which compare with the mode
                        // type's own equality.
                        if (list.Contains(myDcmsList[rollOver]))
                        {
                            in_list_index = list.IndexOf(myDcmsList[rollOver]);
                            DisplayCustomizedMode dcm = list[in_list_index];
                            modeToApply.XRes = dcm.modeWidth;
                            modeToApply.YRes = dcm.modeHeight;
                            modeToApply.RefreshRate = dcm.RefreshRate;
                            // Custom flag 8 becomes the ModeInfo value 2 (interlaced); anything
                            // else becomes 0 (progressive).
                            if (INTERLACED_MODE_FLAG == (dcm.ModeFlag & INTERLACED_MODE_FLAG))
                            { // interlaced
                                modeToApply.ModeFlag = VISTA_INTERLACED;
                            }
                            else
                            { // non-interlaced
                                modeToApply.ModeFlag = VISTA_PROGRESSIVE;
                            }
                            found = true;
                        }
                    }

                    if (found)
                    {
                        this.EventProcessApplyFormat(modeToApply);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Enables Apply and Remove from the label text of the selected entry. Standard entries can
        /// only be applied. Custom entries can be applied once the Current list holds them,
        /// optimized entries always. For custom and optimized entries whose flag lacks the value 2,
        /// Remove is enabled when at least two non-standard entries share the mode name and the
        /// entry is not the current display mode.
        /// </summary>
        private void lbPreCustFormats_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnApplyFormat.Enabled = false;
            btnRemoveFormat.Enabled = false;

            int index = lbPreCustFormats.SelectedIndex;

            String oldModestring = null;

            VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared.CustomFormats tmpCustf = sDeviceDFP.CustomFormatsControls.Control.Requested;
            List<DisplayCustomizedMode> myDcmsList = tmpCustf.GetModeList();
            VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared.CustomFormats tmpCustformats1 = sDeviceDFP.CustomFormatsControls.Control.Current;
            List<DisplayCustomizedMode> list = tmpCustformats1.GetModeList();

            // A cleared selection (index -1) leaves both buttons disabled. The list box index is
            // used directly on the Requested list, which relies on PopulateUI having built both in
            // the same order.
            if (0 <= index)
            {
                DisplayCustomizedMode cmi = myDcmsList[index];
                String targetMode = (String)lbPreCustFormats.Items[index]; //E5

                if (0 <= targetMode.IndexOf(StringHolder_.lblStandard.Text))
                {
                    // standard formats, activate Apply button only
                    btnApplyFormat.Enabled = true;
                    btnRemoveFormat.Enabled = false;
                }
                else if (0 <= targetMode.IndexOf(StringHolder_.lblCustom.Text))
                {
                    if (list.Contains(cmi))
                    {
                        btnApplyFormat.Enabled = true;
                    }
                    // The text before the Custom label is the mode name plus its trailing space,
                    // for example "1080p60 " for "1080p60 <Custom> ( ... )".
                    oldModestring = targetMode.Substring(0, targetMode.IndexOf(StringHolder_.lblCustom.Text));
                }
                else if (0 <= targetMode.IndexOf(StringHolder_.lblOptimized.Text))
                {
                    btnApplyFormat.Enabled = true;
                    oldModestring = targetMode.Substring(0, targetMode.IndexOf(StringHolder_.lblOptimized.Text));
                }

                if (oldModestring != null)
                {
                    // Counts entries that contain that mode name and are not standard; a custom
                    // and an optimized 1080p60 entry give a count of 2.
                    int sameModeCount = 0;
                    foreach (object o in lbPreCustFormats.Items)
                    {
                        string s = (String)o; //E5

                        if (0 <= s.IndexOf(oldModestring) && 0 > s.IndexOf(StringHolder_.lblStandard.Text))
                        {
                            sameModeCount++;
                        }
                    }

                    // Only entries whose flag lacks the value 2 reach this test; for them, the
                    // entry that matches the current size and refresh rate is never removable.
                    if (VISTA_INTERLACED != (cmi.ModeFlag & VISTA_INTERLACED)) //E2
                    {
                        if (currDFPMode.XRes == cmi.modeWidth
                            && currDFPMode.YRes == cmi.modeHeight
                            && currDFPMode.RefreshRate == cmi.RefreshRate)
                        {
                            this.btnRemoveFormat.Enabled = false;
                            // current mode should not removed
                            return;
                        }
                        else
                        {
                            // A lone non-standard entry for a mode name keeps Remove disabled.
                            this.btnRemoveFormat.Enabled = (sameModeCount >= 2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the add-format warning unless it was dismissed, then adds the mode through the
        /// device interface and copies Requested into Client. The dismissal is stored only when the
        /// warning is closed with OK. With no allowed modes left nothing is added. When the allowed
        /// count read after the add is 1, the quota message is shown.
        /// </summary>
        private void EventProcessAddCustomFormat(DisplayCustomizedMode modeToAdd)
        {
            if (sDeviceDFP != null)
            {
                string[] pieceNames = new string[] { args.iDBAspect.InstanceName };
                if (false == Settings.ReadDismissable(pieceNames, FORMAT_DISMISSABLE))
                {
                    ICustomFormatSelectionWarningDialog cfswd = CustomFormatSelectionDialogFactory.NewICustomFormatSelectionWarningDialog();
                    if (DialogResult.OK == cfswd.ShowFormatSelectionWarningDialog())
                    {
                        Settings.WriteDismissable(pieceNames, FORMAT_DISMISSABLE, cfswd.HideMessage);
                    }
                }
                if (sDeviceDFP.CustomFormatsControls.NumOfAllowedCustomizedModes.Current > 0)
                {
                    ((IDeviceDFP)(args.iDBAspect.SAspect.IAspect)).AddCustomFormatMode(modeToAdd);
                    // Client is overwritten with a copy of Requested after the add.
                    sDeviceDFP.CustomFormatsControls.Control.Client.CloneInfo(sDeviceDFP.CustomFormatsControls.Control.Requested);
                    if (sDeviceDFP.CustomFormatsControls.NumOfAllowedCustomizedModes.Current - 1 == 0) //E4 - Need to inform that we have finished all custom modes
                        MessageBox.Show(null, StringHolder_.lblAddModeWarning.Text, StringHolder_.lblTroubleShoot.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Removes the Requested entry at the list box position and copies Requested into Client;
        /// an out-of-range index does nothing.
        /// </summary>
        private void EventProcessRemoveCustomFormat(int index)
        {
            if (sDeviceDFP != null)
            {
                VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared.CustomFormats tmpCustf = sDeviceDFP.CustomFormatsControls.Control.Requested;
                List<DisplayCustomizedMode> myDcmsList = tmpCustf.GetModeList();
                if (0 <= index && index < myDcmsList.Count)
                {
                    ((IDeviceDFP)(args.iDBAspect.SAspect.IAspect)).RemoveCustomFormatMode(myDcmsList[index]);
                    sDeviceDFP.CustomFormatsControls.Control.Client.CloneInfo(sDeviceDFP.CustomFormatsControls.Control.Requested);
                }
            }
        }

        /// <summary>
        /// Sets the mode as the adapter's Client and Requested display mode and pushes the adapter
        /// state. It then switches panning from No_Panning to Allow_Panning, asks every adapter of
        /// the caste to refresh its mode later, and finally applies the caste as a restorable
        /// change. Exceptions are logged.
        /// </summary>
        private void EventProcessApplyFormat(ModeInfo modeToApply)
        {
            try
            {
                SGraphicsAdapter sGFX = GetSGraphicsAdapter(sDeviceDFP);
                SGraphicsCaste sGraphicsCaste = this.args.iDBAspect.Adapter.Caste.SCaste as SGraphicsCaste;
                IGraphicsCaste iGraphicsCaste = this.args.iDBAspect.Adapter.Caste.SCaste.ICaste as IGraphicsCaste;

                sGFX.DisplaysManagerInfo.Mode.Control.Client = modeToApply;
                sGFX.DisplaysManagerInfo.Mode.Control.Requested = sGFX.DisplaysManagerInfo.Mode.Control.Client;
                sGFX.IAdapter.Put(sGFX);

                // Update panning mode
                if (sGraphicsCaste.DisplaysOptionsInfo.PanningMode.Control.Requested == PanningMode.No_Panning)
                {
                    sGraphicsCaste.DisplaysOptionsInfo.PanningMode.Control.Requested = PanningMode.Allow_Panning;
                    sGraphicsCaste.ICaste.Put(sGraphicsCaste);
                }

                // Refresh is requested for every adapter in the caste, not only this device's
                // adapter, before the single Apply call.
                foreach (HAdapter hAdapter in this.args.iDBAspect.Adapter.Caste.AdapterList)
                {
                    iGraphicsCaste.RequestRefreshAdapterModeLater(hAdapter.SAdapter.Index);
                }
                sGraphicsCaste.IComponent.Apply(ApplyType.Restorable);
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// True when some list box entry has exactly the same text as the formatted mode.
        /// </summary>
        private bool lbPreCustomFormatsContainsMode(DisplayCustomizedMode modeInfo)
        {
            string stringOfModeToSeek = DisplayCustModeToListString(modeInfo);

            bool order = false;
            for (int indx = 0; (indx < lbPreCustFormats.Items.Count); indx++)
            {
                if ((((string)(lbPreCustFormats.Items[indx]))).Equals(stringOfModeToSeek))
                {
                    order = true;
                    break;
                }
            }

            return order;
        }

        /// <summary>
        /// Formats a mode for the list box as mode name, label and size. The name comes from
        /// GetModeString; the label is Standard when bit 16 is set, else Optimized when bit 4 is
        /// set, else Custom unless bit 2 is set, which leaves no label. For example base height
        /// 1080, refresh 60, flag 16 and size 1920x1080 give "1080p60 &lt;Standard&gt; ( 1920 x
        /// 1080 @ 60Hz )", with the localized label in place of &lt;Standard&gt;.
        /// </summary>
        private String DisplayCustModeToListString(DisplayCustomizedMode modeInfo)
        {
            string standardMode = "";
            string prefixString = "";

            standardMode = this.GetModeString(modeInfo);

            if (HDTV_MODE_FLAG == (modeInfo.ModeFlag & HDTV_MODE_FLAG))
            {
                prefixString = StringHolder_.lblStandard.Text;
            }
            else if (OPTIMIZED_MODE_FLAG == (modeInfo.ModeFlag & OPTIMIZED_MODE_FLAG))
            {
                prefixString = StringHolder_.lblOptimized.Text;
            }
            else if (OPTIMIZED_MODE_FLAG != (modeInfo.ModeFlag & OPTIMIZED_MODE_FLAG) && (VISTA_INTERLACED != (modeInfo.ModeFlag & VISTA_INTERLACED)))
            {
                prefixString = StringHolder_.lblCustom.Text;
            }

            String cusmode = standardMode + " " + prefixString;
            String customString = cusmode + " ( " + modeInfo.modeWidth.ToString() + " x " + modeInfo.modeHeight.ToString() + " @ " + modeInfo.RefreshRate.ToString() + "Hz )";
  
            return customString;
        }

        /// <summary>
        /// Builds the mode name from base height, i or p, and refresh rate. A zero flag is replaced
        /// by the flag of the supported base format with the same base size and refresh rate, so a
        /// plain entry on an interlaced base is still named with i. For example base height 1080,
        /// refresh 30 and flag 8 give "1080i30", and flag 0 with no matching base format gives
        /// "1080p30".
        /// </summary>
        private string GetModeString(DisplayCustomizedMode modeInfo)
        {
            string ret = string.Empty;

            int flag = modeInfo.ModeFlag;
            if(flag == 0)
            {
                for (int i = 0; i < sDeviceDFP.CustomFormatsControls.SupportedBaseFormats.Count; i++)
                {
                    if (modeInfo.baseModeHeight == sDeviceDFP.CustomFormatsControls.SupportedBaseFormats[i].baseModeHeight)
                    {
                        if (modeInfo.baseModeWidth == sDeviceDFP.CustomFormatsControls.SupportedBaseFormats[i].baseModeWidth)
                        {
                            if(modeInfo.RefreshRate == sDeviceDFP.CustomFormatsControls.SupportedBaseFormats[i].RefreshRate)
                            {
                                flag = sDeviceDFP.CustomFormatsControls.SupportedBaseFormats[i].ModeFlag;
                                break;
                            }
                        }
                    }
                }
            }
            if (INTERLACED_MODE_FLAG == (INTERLACED_MODE_FLAG & flag)) //E2
            {
                ret = modeInfo.baseModeHeight.ToString() + "i" + modeInfo.RefreshRate.ToString();
            }
            else
            {
                ret = modeInfo.baseModeHeight.ToString() + "p" + modeInfo.RefreshRate.ToString();
            }
            if (ret == string.Empty)
            {
                throw new Exception("Not supported base mode!!!. mode flag = " + flag);
            }
            return ret;
        }

        /// <summary>
        /// Marks the control disposed first so repeated calls do nothing. When called from Dispose
        /// it unbinds through Reset and releases the designer container. base.Dispose runs in
        /// finally, so the control is released even if Reset throws.
        /// </summary>
        protected sealed override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
                try
                {
                    if (disposing)
                    {
                        //Change from Connected to Disconnected
                        Reset();

                        if (components != null)
                        {
                            components.Dispose();
                            components = null;
                        }
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        /// <summary>
        /// Returns the text between the first and the second space. For an item whose first word
        /// has three characters, such as "Add 720p60 ...", idx1 is 3, idx2 is 10 and Substring(4,
        /// 6) gives "720p60". The add label must therefore be a single word after trimming, or the
        /// token shifts.
        /// </summary>
        private string GetHDTVModeString(string name)
        {
            int idx1 = name.IndexOf(" ", 0);
            int idx2 = name.IndexOf(" ", idx1 + 1);
            return name.Substring(idx1 + 1, (idx2 - idx1 - 1));
        }

        /// <summary>
        /// Returns true when the Requested trouble-shoot values equal their defaults, and sets the
        /// view model's Default button to the opposite; without a view model only the result is
        /// returned.
        /// </summary>
        private bool AtDefault()
        {
            bool ret = true;

            // The default state is checked only when the trouble-shoot controls are accessible to
            // something other than PRIRETIAAvailable. Otherwise the page counts as being at
            // default, and the Default button is disabled.
            if (Privilege.Nobody != sDeviceDFP.TroubleShootControls.Usability.Accessible)
                ret = sDeviceDFP.TroubleShootControls.Control.AtDefault();

            if ((myViewModel_ != null))
            {
                myViewModel_.Default_Button_IsEnabled = (!ret);
            }

            return ret;
        }

        /// <summary>
        /// Rebuilds the checked list from the localized labels: one item for each HDTV mode whose
        /// Enabled flag is set in Requested, in a fixed order. Each item is the add label, the mode
        /// token, the display manager label and a region label joined by single spaces. Items are
        /// rebuilt only when device state exists, but tooltips are added whenever the string holder
        /// is available. It must run before PopulateUI, which looks items up by their mode token.
        /// </summary>
        private void CreateStringHolder()
        {
            StringHolder_ = DB_DeviceDFP.stringHolder;

            if (StringHolder_ != null)
            {
                if (sDeviceDFP != null)
                {
                    // update new HDTV pre-defined strings
                    checkedListBox_HDTVModes.CheckOnClick = true;

                    // Clicks check a box straight away, and the list is cleared first so that
                    // repeated Shows do not duplicate items.
                    checkedListBox_HDTVModes.Items.Clear(); //E1 - It was Preload HDTV troubleshoot

                    VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared.TroubleShoot tmpTroubleShoot = sDeviceDFP.TroubleShootControls.Control.Requested;
                    if (tmpTroubleShoot.Force720p60TroubleShootEnabled)
                    {
                        checkedListBox_HDTVModes.Items.Add(StringHolder_.lblAdd.Text.Trim() + OneSpace_ + S_720P60.Trim() + OneSpace_ + StringHolder_.lblDispManager.Text.Trim() + OneSpace_ + StringHolder_.lblNTSC.Text.Trim());
                    }
                    VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared.TroubleShoot tmpTroubleShoot50 = sDeviceDFP.TroubleShootControls.Control.Requested;
                    if (tmpTroubleShoot50.Force720p50TroubleShootEnabled)
                    {
                        checkedListBox_HDTVModes.Items.Add(StringHolder_.lblAdd.Text.Trim() + OneSpace_ + S_720P50.Trim() + OneSpace_ + StringHolder_.lblDispManager.Text.Trim() + OneSpace_ + StringHolder_.lblPAL.Text.Trim());
                    }
                    VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared.TroubleShoot tmpTroubleShoot1030 = sDeviceDFP.TroubleShootControls.Control.Requested;
                    if (tmpTroubleShoot1030.Force1080i30TroubleShootEnabled)
                    {
                        checkedListBox_HDTVModes.Items.Add(StringHolder_.lblAdd.Text.Trim() + OneSpace_ + S_1080I30.Trim() + OneSpace_ + StringHolder_.lblDispManager.Text.Trim() + OneSpace_ + StringHolder_.lblNTSC.Text.Trim());
                    }
                    VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared.TroubleShoot tmpTroubleShoot1025 = sDeviceDFP.TroubleShootControls.Control.Requested;
                    if (tmpTroubleShoot1025.Force1080i25TroubleShootEnabled)
                    {
                        checkedListBox_HDTVModes.Items.Add(StringHolder_.lblAdd.Text.Trim() + OneSpace_ + S_1080I25.Trim() + OneSpace_ + StringHolder_.lblDispManager.Text.Trim() + OneSpace_ + StringHolder_.lblPAL.Text.Trim());
                    }
                    VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared.TroubleShoot tmpTroubleShoot1060 = sDeviceDFP.TroubleShootControls.Control.Requested;
                    if (tmpTroubleShoot1060.Force1080p60TroubleShootEnabled)
                    {
                        checkedListBox_HDTVModes.Items.Add(StringHolder_.lblAdd.Text.Trim() + OneSpace_ + S_1080P60.Trim() + OneSpace_ + StringHolder_.lblDispManager.Text.Trim() + OneSpace_ + StringHolder_.lblNTSC.Text.Trim());
                    }
                    VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared.TroubleShoot tmpTroubleShoot1024 = sDeviceDFP.TroubleShootControls.Control.Requested;
                    if (tmpTroubleShoot1024.Force1080p24TroubleShootEnabled)
                    {
                        checkedListBox_HDTVModes.Items.Add(StringHolder_.lblAdd.Text.Trim() + OneSpace_ + S_1080P24.Trim() + OneSpace_ + StringHolder_.lblDispManager.Text.Trim() + OneSpace_ + StringHolder_.lblHD.Text.Trim());
                    }
                    VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared.TroubleShoot tmpTroubleShoot1030_2nd = sDeviceDFP.TroubleShootControls.Control.Requested;
                    if (tmpTroubleShoot1030_2nd.Force1080p30TroubleShootEnabled)
                    {
                        checkedListBox_HDTVModes.Items.Add(StringHolder_.lblAdd.Text.Trim() + OneSpace_ + S_1080P30.Trim() + OneSpace_ + StringHolder_.lblDispManager.Text.Trim() + OneSpace_ + StringHolder_.lblHD.Text.Trim());
                    }
                    VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared.TroubleShoot tmpTroubleShoot1025_2nd = sDeviceDFP.TroubleShootControls.Control.Requested;
                    if (tmpTroubleShoot1025_2nd.Force1080p25TroubleShootEnabled)
                    {
                        checkedListBox_HDTVModes.Items.Add(StringHolder_.lblAdd.Text.Trim() + OneSpace_ + S_1080P25.Trim() + OneSpace_ + StringHolder_.lblDispManager.Text.Trim() + OneSpace_ + StringHolder_.lblHD.Text.Trim());
                    }
                    if (sDeviceDFP.TroubleShootControls.Control.Requested.Force1080p50TroubleShootEnabled)
                    {
                        checkedListBox_HDTVModes.Items.Add(StringHolder_.lblAdd.Text.Trim() + OneSpace_ + S_1080P50.Trim() + OneSpace_ + StringHolder_.lblDispManager.Text.Trim() + OneSpace_ + StringHolder_.lblPAL.Text.Trim());
                    }

                }
                DBUI.IDBForm.AddToolTip(btnAddFormat, StringHolder_.lblAddButtonTooltip.Text);
                DBUI.IDBForm.AddToolTip(btnApplyFormat, StringHolder_.lblApplyFormatTooltip.Text);
                DBUI.IDBForm.AddToolTip(btnRemoveFormat, StringHolder_.lblRemoveButtonTooltip.Text);
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Designer layout. It wires ItemCheck once, and PopulateUI's detach and re-attach assume
        /// exactly this one subscription.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceDFPTroubleShoot));
            this.lblForceWarning = new System.Windows.Forms.Label();
            this.groupBoxTroubleshooting = new System.Windows.Forms.GroupBox();
            this.checkedListBox_HDTVModes = new CustomCheckedListBox();
            this.lblTitleWarning = new System.Windows.Forms.Label();
            this.groupBoxPreCustomFormats = new System.Windows.Forms.GroupBox();
            this.btnApplyFormat = new System.Windows.Forms.Button();
            this.btnRemoveFormat = new System.Windows.Forms.Button();
            this.btnAddFormat = new System.Windows.Forms.Button();
            this.lbPreCustFormats = new System.Windows.Forms.ListBox();
            this.lblPreCustDes2 = new System.Windows.Forms.Label();
            this.lblPreCustDes1 = new System.Windows.Forms.Label();
            this.gpBoxDisconnected = new System.Windows.Forms.GroupBox();
            this.labelDisconnected = new System.Windows.Forms.Label();
            this.groupBoxTroubleshooting.SuspendLayout();
            this.groupBoxPreCustomFormats.SuspendLayout();
            this.gpBoxDisconnected.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblForceWarning
            // 
            resources.ApplyResources(this.lblForceWarning, "lblForceWarning");
            this.lblForceWarning.Name = "lblForceWarning";
            // 
            // groupBoxTroubleshooting
            // 
            this.groupBoxTroubleshooting.Controls.Add(this.checkedListBox_HDTVModes);
            this.groupBoxTroubleshooting.Controls.Add(this.lblTitleWarning);
            resources.ApplyResources(this.groupBoxTroubleshooting, "groupBoxTroubleshooting");
            this.groupBoxTroubleshooting.Name = "groupBoxTroubleshooting";
            this.groupBoxTroubleshooting.TabStop = false;
            // 
            // checkedListBox_HDTVModes
            // 
            resources.ApplyResources(this.checkedListBox_HDTVModes, "checkedListBox_HDTVModes");
            this.checkedListBox_HDTVModes.FormattingEnabled = true;
            this.checkedListBox_HDTVModes.Name = "checkedListBox_HDTVModes";
            this.checkedListBox_HDTVModes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxHDTVModes_ItemCheck);
            // 
            // lblTitleWarning
            // 
            resources.ApplyResources(this.lblTitleWarning, "lblTitleWarning");
            this.lblTitleWarning.Name = "lblTitleWarning";
            // 
            // groupBoxPreCustomFormats
            // 
            this.groupBoxPreCustomFormats.Controls.Add(this.btnApplyFormat);
            this.groupBoxPreCustomFormats.Controls.Add(this.btnRemoveFormat);
            this.groupBoxPreCustomFormats.Controls.Add(this.btnAddFormat);
            this.groupBoxPreCustomFormats.Controls.Add(this.lbPreCustFormats);
            this.groupBoxPreCustomFormats.Controls.Add(this.lblPreCustDes2);
            this.groupBoxPreCustomFormats.Controls.Add(this.lblPreCustDes1);
            resources.ApplyResources(this.groupBoxPreCustomFormats, "groupBoxPreCustomFormats");
            this.groupBoxPreCustomFormats.Name = "groupBoxPreCustomFormats";
            this.groupBoxPreCustomFormats.TabStop = false;
            // 
            // btnApplyFormat
            // 
            resources.ApplyResources(this.btnApplyFormat, "btnApplyFormat");
            this.btnApplyFormat.Name = "btnApplyFormat";
            this.btnApplyFormat.Click += new System.EventHandler(this.btnApplyFormat_Click);
            // 
            // btnRemoveFormat
            // 
            resources.ApplyResources(this.btnRemoveFormat, "btnRemoveFormat");
            this.btnRemoveFormat.Name = "btnRemoveFormat";
            this.btnRemoveFormat.Click += new System.EventHandler(this.btnRemoveFormat_Click);
            // 
            // btnAddFormat
            // 
            resources.ApplyResources(this.btnAddFormat, "btnAddFormat");
            this.btnAddFormat.Name = "btnAddFormat";
            this.btnAddFormat.Click += new System.EventHandler(this.btnAddFormat_Click);
            // 
            // lbPreCustFormats
            // 
            resources.ApplyResources(this.lbPreCustFormats, "lbPreCustFormats");
            this.lbPreCustFormats.Name = "lbPreCustFormats";
            this.lbPreCustFormats.SelectedIndexChanged += new System.EventHandler(this.lbPreCustFormats_SelectedIndexChanged);
            // 
            // lblPreCustDes2
            // 
            resources.ApplyResources(this.lblPreCustDes2, "lblPreCustDes2");
            this.lblPreCustDes2.Name = "lblPreCustDes2";
            // 
            // lblPreCustDes1
            // 
            resources.ApplyResources(this.lblPreCustDes1, "lblPreCustDes1");
            this.lblPreCustDes1.Name = "lblPreCustDes1";
            // 
            // gpBoxDisconnected
            // 
            this.gpBoxDisconnected.Controls.Add(this.labelDisconnected);
            resources.ApplyResources(this.gpBoxDisconnected, "gpBoxDisconnected");
            this.gpBoxDisconnected.Name = "gpBoxDisconnected";
            this.gpBoxDisconnected.TabStop = false;
            // 
            // labelDisconnected
            // 
            resources.ApplyResources(this.labelDisconnected, "labelDisconnected");
            this.labelDisconnected.Name = "labelDisconnected";
            // 
            // DeviceDFPTroubleShoot
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gpBoxDisconnected);
            this.Controls.Add(this.groupBoxPreCustomFormats);
            this.Controls.Add(this.lblForceWarning);
            this.Controls.Add(this.groupBoxTroubleshooting);
            this.Name = "DeviceDFPTroubleShoot";
            this.groupBoxTroubleshooting.ResumeLayout(false);
            this.groupBoxPreCustomFormats.ResumeLayout(false);
            this.gpBoxDisconnected.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
        #endregion
    }
}
