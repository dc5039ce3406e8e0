/*
 * Runs a dashboard page for a DFP display device that does two jobs: it forces HDTV
 * troubleshooting modes through a checked list, and it manages a list of custom formats built on
 * the current display mode. Show takes the aspect and view model from the tree page, builds the
 * checkbox items, fills the UI from the SDeviceDFP snapshot and then subscribes to aspect and
 * adapter notifications; Hide and Dispose both go through Reset to unsubscribe. Each user action
 * writes a Requested value and pushes it with Put or an IDeviceDFP call, and later notifications
 * repaint the page through PopulateUI. The showing flag and the sDeviceDFP snapshot are the state
 * that the handlers share.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;
using VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.Private;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
    internal sealed partial class DeviceDFPTroubleShoot : UserControl, IDBPageForm, ICustomFormatValidator
    {
        /// <summary>
        /// Mode tokens placed inside the checkbox item text. They must equal the case labels in
        /// PopulateUI and in the ItemCheck handler, because GetHDTVModeString pulls this token back
        /// out of an item to decide which force flag the item belongs to.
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
        /// Separator between the parts of each checkbox item; GetHDTVModeString relies on a single
        /// space on each side of the mode token.
        /// </summary>
        private static readonly string OneSpace_ = " ";

        private const int VISTA_INTERLACED = 2;
        private const int VISTA_PROGRESSIVE = 0;
        /// <summary>
        /// Key of the stored dismiss flag for the HDTV troubleshooting warning, read and written
        /// with the aspect instance name as prefix.
        /// </summary>
        private const string DISMISSABLE_KEY = "DeviceDFPHDTVFormatsWarning";
        /// <summary>
        /// Key of the stored dismiss flag for the warning shown before a custom format is added.
        /// </summary>
        private const string FORMAT_DISMISSABLE = "HDTVCustomFormatesWarning";

        /// <summary>
        /// Both handlers are built once in the constructor and kept, so DBAspectConnect and
        /// DBAspectDisconnect add and remove the same delegate instances.
        /// </summary>
        private readonly NotifyCCAA dfpNotifyAspectValueChanges;
        private readonly NotifyCCAA dfpNotifyAdapterValueUpdated;
        /// <summary>
        /// Arguments from the constructor. Each Show overwrites iDBAspect with the page's aspect,
        /// and Reset reads it back to unsubscribe.
        /// </summary>
        private DB_DeviceDFPControlArgs args;
        /// <summary>
        /// Scratch object that IsCustomFormatValid reuses to pass a candidate mode to the
        /// driver-side check.
        /// </summary>
        private DisplayCustomizedMode dcms;
        /// <summary>
        /// Scratch input for the IsCustomFormatValid call that PopulateUI makes, with the current
        /// size used as both base and target.
        /// </summary>
        private CustomModeInfo customModeInfo;
        /// <summary>
        /// Current adapter display mode. PopulateUI refreshes it only while custom formats are
        /// visible and active, and the Add, Apply and validation paths all read it.
        /// </summary>
        private ModeInfo currDFPMode;
        /// <summary>
        /// Latest device snapshot. AspectValueChanges replaces it only with a newer one, Reset
        /// clears it, and Show reloads it from args.
        /// </summary>
        private SDeviceDFP sDeviceDFP;

        private const string FORM_NAME = "DeviceDFPTroubleShoot";

        /// <summary>
        /// True only between DBAspectConnect and DBAspectDisconnect. It gates AspectValueChanges
        /// and stops subscriptions from being added or removed twice.
        /// </summary>
        private bool showing = false;
        /// <summary>
        /// Set at the start of Dispose; once it is true, the public entry points throw
        /// ObjectDisposedException.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Copied from the snapshot in Show. When true, the page counts as connected and the
        /// disconnected panel stays hidden.
        /// </summary>
        private bool nullDriver = false;
        private DBPageWinformHostViewModel myViewModel_ = null;
        private StringHolder StringHolder_ = null;


        /// <summary>
        /// Fails fast when the argument fields are null, then builds the controls and applies
        /// resources before storing any state. The page starts hidden and unsubscribed, and Show
        /// does the real loading.
        /// </summary>
        internal DeviceDFPTroubleShoot(DB_DeviceDFPControlArgs _args, DBPageWinformHostViewModel _viewModel)
        {
            if (_args.AreFieldsNull())
            {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }

            InitializeComponent();
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
            args = _args;
            myViewModel_ = _viewModel;
            StringHolder_ = null;

            // The snapshot is taken here only when an aspect is supplied; if it is still null,
            // Show tries again from args.
            if (null != _args.iDBAspect)
            {
                sDeviceDFP = args.iDBAspect.SAspect as SDeviceDFP;
            }
            dcms = new DisplayCustomizedMode();
            customModeInfo = new CustomModeInfo();
            dfpNotifyAspectValueChanges = new NotifyCCAA(AspectValueChanges);
            dfpNotifyAdapterValueUpdated = new NotifyCCAA(AdapterValueUpdated);
            showing = false;
            disposed = false;
            currDFPMode = new ModeInfo();
            // Hidden until a tree page calls Show. showing stays false, so no notification is
            // acted on yet.
            Hide();

        }


        #region Global Functions

        /// <summary>
        /// Loads the page for the given tree page, and the order of steps matters. The aspect and
        /// view model are taken from the page first. CreateStringHolder must build the checkbox
        /// items before PopulateUI sets their states. Subscription comes last, so notifications
        /// only arrive once the UI is filled.
        /// </summary>
        public void Show(IDBTreePage pageToShow)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (null == pageToShow)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            args.iDBAspect = pageToShow.IDBAspect;
            // The page's controller is cast, and Create on it yields the view model whose Default
            // button AtDefault later toggles.
            myViewModel_ = (DBPageWinformHostViewModel)((BaseViewModelController<DBPageViewModel>)(pageToShow.IDBAspectViewModelController as DB_GraphicsAspectVMController)).Create();
            StringHolder_ = DB_DeviceDFP.stringHolder;

            Show();

            // A snapshot left over from the constructor is kept. Otherwise it is read from the
            // page's aspect, which still gives null when that aspect is not an SDeviceDFP.
            if (sDeviceDFP == null)
            {
                sDeviceDFP = args.iDBAspect.SAspect as SDeviceDFP;
            }
            // Example: no snapshot gives false, while a snapshot that reports NullDriver gives
            // true, which PopulateUI then treats as connected.
            nullDriver = (sDeviceDFP != null) && sDeviceDFP.NullDriver;

            // Without a snapshot the lists are neither built nor filled, but the page still
            // subscribes below.
            if (null != sDeviceDFP)
            {
                CreateStringHolder();
                PopulateUI(sDeviceDFP);
            }

            // A second Show without a Hide in between reaches the connect-more-than-once error in
            // DBAspectConnect, so each Show must be paired with a Hide.
            DBAspectConnect(args.iDBAspect);
        }

        /// <summary>
        /// The page to hide is ignored; only the new page is shown.
        /// </summary>
        public void Show(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            Show(pageToShow);
            return;
        }

        /// <summary>
        /// Checks state and argument, then Reset hides the control, drops the snapshot and view
        /// model, and unsubscribes.
        /// </summary>
        public void Hide(IDBTreePage pageToHide)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (null == pageToHide)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            Reset();
        }

        /// <summary>
        /// The page to show is ignored here.
        /// </summary>
        public void Hide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            Hide(pageToHide);
            return;
        }

        /// <summary>
        /// Resets the troubleshooting flags to their defaults when the control is accessible at
        /// all, then pushes the snapshot with Put in every case. Any failure, including a missing
        /// snapshot, is logged and swallowed.
        /// </summary>
        public void SetDefaults()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                if (sDeviceDFP.TroubleShootControls.Usability.Accessible != Privilege.None)
                {
                    sDeviceDFP.TroubleShootControls.Control.Requested =  sDeviceDFP.TroubleShootControls.Control.Default;
                }
                sDeviceDFP.IAspect.Put(sDeviceDFP);
            }
            catch (Exception exc)
            {
                string strErr = "no defaults for you!";
                LogMessages.Exception(exc, strErr);
            }
            return;
        }

        /// <summary>
        /// Always reports that the page offers a default action.
        /// </summary>
        public bool ShowDefault()
        {
            return true;
        }

        /// <summary>
        /// Validator handed to the custom format dialog and also called by PopulateUI. It copies
        /// base size, target size and refresh rate into the reused dcms, takes the interlace choice
        /// from currDFPMode rather than from the mode argument, and asks IDeviceDFP. Any exception,
        /// including an aspect that is not IDeviceDFP, makes it return false.
        /// </summary>
        public bool IsCustomFormatValid(CustomModeInfo mode)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            bool retVal = false;
            try
            {
                // Populate the ModeWidth and ModeHeight
                dcms.baseModeWidth = mode.BaseModeWidth;
                dcms.baseModeHeight = mode.BaseModeHeight;
                dcms.modeWidth = mode.ModeWidth;
                dcms.modeHeight = mode.ModeHeight;
                dcms.RefreshRate = mode.RefreshRate;
                // Example: when currDFPMode.ModeFlag has the Interlace bit, the candidate is sent
                // as INTERLACED; in every other case it is sent as PROGRESSIVE.
                if ((int)EnumeratedMode.Interlace == ((int)EnumeratedMode.Interlace & currDFPMode.ModeFlag))
                {
                    dcms.ModeFlag = (int)MODEFLAGS.INTERLACED;
                }
                else
                {
                    dcms.ModeFlag = (int)MODEFLAGS.PROGRESSIVE;
                }
                // Send info to the DFP validation function
                retVal = (args.iDBAspect.SAspect.IAspect as IDeviceDFP).IsDFPCustomizedModeValid(dcms);
            }
            catch (Exception exc)
            {
                LogMessages.Exception(exc);
            }

            return retVal;
        }

        /// <summary>
        /// Handles aspect value notifications and does nothing while the page is not showing. A
        /// value that is not an SDeviceDFP is logged. A value for which IsNewerThan holds against
        /// the held snapshot replaces it here and in args, and then the UI is refilled; all other
        /// values are dropped, so a stale notification cannot roll the page back.
        /// </summary>
        public void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            SAspect newDFPAspect = newSCCAA as SAspect;
            if (false == showing)
            {
                return;
            }

            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                SDeviceDFP dfpAspect = newDFPAspect as SDeviceDFP;
                if (null == dfpAspect)
                {
                    LogMessages.LogError("Invalid SDeviceDFP");
                }
                else if (dfpAspect.IsNewerThan(sDeviceDFP))
                {
                    sDeviceDFP = dfpAspect;
                    args.iDBAspect.SAspect = sDeviceDFP;
                    PopulateUI(dfpAspect);
                }
            }
            catch (Exception exc)
            {
                string strErr = "Failed to update device DFP attributes page with the new aspect value changes";
                LogMessages.Exception(exc, strErr);
            }
            return;
        }

        /// <summary>
        /// PopulateUI reads the current mode from the adapter, so an adapter update repaints the
        /// held snapshot as it is, without fetching a newer aspect. Unlike AspectValueChanges, this
        /// handler does not check showing.
        /// </summary>
        public void AdapterValueUpdated(INamed sender, SCCAA newSCCAA)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                if (null != sDeviceDFP)
                {
                    PopulateUI(sDeviceDFP);
                }
            }
            catch (Exception exc)
            {
                LogMessages.Exception(exc);
            }

            return;
        }

        /// <summary>
        /// Fills both groups from snapshot s. The buttons that depend on a list selection start
        /// disabled, and lbPreCustFormats_SelectedIndexChanged turns them back on. The page counts
        /// as connected when the display reports Connected or the driver is a null driver;
        /// otherwise every input is disabled under the disconnected panel.
        /// </summary>
        private void PopulateUI(SDeviceDFP s)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try 
	        {	        
                //Requested Values._Requested
                TroubleShoot troubleShootRequestedVal = s.TroubleShootControls.Control.Requested;
                CheckState CurrentState;
                btnApplyFormat.Enabled = false;
                btnRemoveFormat.Enabled = false;

                // Example: with nullDriver true the test passes whatever DisplayState holds; with
                // nullDriver false and a display that is not Connected, the else branch runs.
                if ((false == nullDriver && DevicePropertyState.Connected == s.DeviceInfo.DisplayState) || nullDriver)
                {                 

                    checkedListBox_HDTVModes.Enabled = true;
                    ShowDisconnectedGroupBox(false);
                    ModeType modeType = ModeType.MAX_SUPPORTED;
                    // SetItemCheckState raises ItemCheck, so the handler is detached while states
                    // are synced. Otherwise each sync would show the warning dialog and Put the
                    // aspect again.
                    checkedListBox_HDTVModes.ItemCheck -= new ItemCheckEventHandler(checkedListBoxHDTVModes_ItemCheck);


                    // Items are matched by the mode token inside their text, not by index, because
                    // CreateStringHolder adds only the modes whose Enabled flag is set.
                    for (int i = 0; i < checkedListBox_HDTVModes.Items.Count; i++)
                    {
                        string resolution = checkedListBox_HDTVModes.Items[i].ToString();
                        string resType = GetHDTVModeString(resolution);

                        // An item whose token matches no case keeps its current check state.
                        switch (resType)
                        {
                            case "720p60":
                                CurrentState = troubleShootRequestedVal.Force720p60TroubleShoot == true ? CheckState.Checked : CheckState.Unchecked;
                                checkedListBox_HDTVModes.SetItemCheckState(i, CurrentState);
                                break;
                            case "1080i30":
                                CurrentState = troubleShootRequestedVal.Force1080i30TroubleShoot == true ? CheckState.Checked : CheckState.Unchecked;
                                checkedListBox_HDTVModes.SetItemCheckState(i, CurrentState);
                                break;
                            case "1080p60":
                                CurrentState = troubleShootRequestedVal.Force1080p60TroubleShoot == true ? CheckState.Checked : CheckState.Unchecked;
                                checkedListBox_HDTVModes.SetItemCheckState(i, CurrentState);
                                break;
                            case "1080p24":
                                CurrentState = troubleShootRequestedVal.Force1080p24TroubleShoot == true ? CheckState.Checked : CheckState.Unchecked;
                                checkedListBox_HDTVModes.SetItemCheckState(i, CurrentState);
                                break;
                            case "1080p30":
                                CurrentState = troubleShootRequestedVal.Force1080p30TroubleShoot == true ? CheckState.Checked : CheckState.Unchecked;
                                checkedListBox_HDTVModes.SetItemCheckState(i, CurrentState);
                                break;
                            case "1080p25":
                                CurrentState = troubleShootRequestedVal.Force1080p25TroubleShoot == true ? CheckState.Checked : CheckState.Unchecked;
                                checkedListBox_HDTVModes.SetItemCheckState(i, CurrentState);
                                break;
                            case "1080p50":
                                CurrentState = troubleShootRequestedVal.Force1080p50TroubleShoot == true ? CheckState.Checked : CheckState.Unchecked;
                                checkedListBox_HDTVModes.SetItemCheckState(i, CurrentState);
                                break;
                            case "720p50":
                                CurrentState = troubleShootRequestedVal.Force720p50TroubleShoot == true ? CheckState.Checked : CheckState.Unchecked;
                                checkedListBox_HDTVModes.SetItemCheckState(i, CurrentState);
                                break;
                            case "1080i25":
                                CurrentState = troubleShootRequestedVal.Force1080i25TroubleShoot == true ? CheckState.Checked : CheckState.Unchecked;
                                checkedListBox_HDTVModes.SetItemCheckState(i, CurrentState);
                                break;
                        }
                    }

                    // Reattached so that later user clicks reach the handler again.
                    checkedListBox_HDTVModes.ItemCheck += new ItemCheckEventHandler(checkedListBoxHDTVModes_ItemCheck);


                    // Three outcomes: visible and active fills the list, not visible hides the
                    // group, and visible but inactive shows an emptied, disabled group.
                    if (s.CustomFormatsControls.VisibleToPRIRETIA && s.CustomFormatsControls.Active)
                    {
                        lbPreCustFormats.Enabled = true;
                        groupBoxPreCustomFormats.Enabled = true;
                        if (false == groupBoxPreCustomFormats.Visible)
                        {
                            groupBoxPreCustomFormats.Visible = true;
                        }
                        // currDFPMode is refreshed only here, so Add, Apply and the validator all
                        // use the mode seen at the last visible and active repaint.
                        currDFPMode = GetCurrentDFPMode(s);
                        lbPreCustFormats.BeginUpdate();
                        lbPreCustFormats.Items.Clear();
                        // List items are added in the same order as the Requested mode list. The
                        // selection and Apply handlers rely on item i of the list box matching
                        // entry i of that list.
                        List<DisplayCustomizedMode> lstCustMode = s.CustomFormatsControls.Control.Requested.GetModeList();
                        for (int i = 0; i < lstCustMode.Count; ++i)
                        {
                            DisplayCustomizedMode custMode = lstCustMode[i];
                            lbPreCustFormats.Items.Add(DisplayCustModeToListString(custMode));
                        }
                        lbPreCustFormats.EndUpdate();

                        // Add starts enabled only when the current mode matches a listed mode
                        // whose flag has both bit 1 and bit 16 set. The Vista branch below can
                        // override this.
                        btnAddFormat.Enabled = IsCurrentModeSupported(lstCustMode, currDFPMode);

                        // On Vista or later the earlier result is replaced. For the 1080p base
                        // size at the 1080p30 or 1080p25 refresh rate, Add depends on whether the
                        // current mode flag is nonzero; every other mode enables Add.
                        if (args.isOSTypeVistaOrAbove)
                        {
                            if (currDFPMode.XRes == s.CustomFormatsControls.VALID_BASE_MODE_WIDTH_1080p && currDFPMode.YRes == s.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_1080p)
                            {
                                if (currDFPMode.RefreshRate == s.CustomFormatsControls.VALID_REFRESH_RATE_1080p30 || currDFPMode.RefreshRate == s.CustomFormatsControls.VALID_REFRESH_RATE_1080p25)
                                {
                                    if (0 == currDFPMode.ModeFlag)
                                    {
                                        btnAddFormat.Enabled = false;
                                    }
                                    else
                                    {
                                        btnAddFormat.Enabled = true;
                                    }
                                }
                                else
                                {
                                    btnAddFormat.Enabled = true;
                                }
                            }
                            else
                            {
                                btnAddFormat.Enabled = true;
                            }
                        }

                        // A mode that has passed so far is checked once more through
                        // IsCustomFormatValid, with the current size used as both base and target.
                        if (btnAddFormat.Enabled)
                        {
                            this.customModeInfo.ModeWidth = this.customModeInfo.BaseModeWidth = currDFPMode.XRes;
                            this.customModeInfo.ModeHeight = this.customModeInfo.BaseModeHeight = currDFPMode.YRes;
                            this.customModeInfo.RefreshRate = currDFPMode.RefreshRate;
                            btnAddFormat.Enabled = IsCustomFormatValid(this.customModeInfo);
                        }

                        if (btnAddFormat.Enabled)
                        {
                            bool troubleShootEnable720p60 = (modeType == ModeType.MODE_720P60 && troubleShootRequestedVal.Force720p60TroubleShootEnabled && false == troubleShootRequestedVal.Force720p60TroubleShoot && s.TroubleShootControls.Control.Current.Force720p60TroubleShoot);
                            bool troubleShootEnable720p50 = (modeType == ModeType.MODE_720P50 && troubleShootRequestedVal.Force720p50TroubleShootEnabled && false == troubleShootRequestedVal.Force720p50TroubleShoot && s.TroubleShootControls.Control.Current.Force720p50TroubleShoot);
                            bool troubleShootEnable1080i30 = (modeType == ModeType.MODE_1080I30 && troubleShootRequestedVal.Force1080i30TroubleShootEnabled && false == troubleShootRequestedVal.Force1080i30TroubleShoot && s.TroubleShootControls.Control.Current.Force1080i30TroubleShoot);
                            bool troubleShootEnable1080i25 = (modeType == ModeType.MODE_1080I25 && troubleShootRequestedVal.Force1080i25TroubleShootEnabled && false == troubleShootRequestedVal.Force1080i25TroubleShoot && s.TroubleShootControls.Control.Current.Force1080i25TroubleShoot);
                            bool troubleShootEnable1080p60 = (modeType == ModeType.MODE_1080P60 && troubleShootRequestedVal.Force1080p60TroubleShootEnabled && false == troubleShootRequestedVal.Force1080p60TroubleShoot && s.TroubleShootControls.Control.Current.Force1080p60TroubleShoot);
                            bool troubleShootEnable1080p24 = (modeType == ModeType.MODE_1080P24 && troubleShootRequestedVal.Force1080p24TroubleShootEnabled && false == troubleShootRequestedVal.Force1080p24TroubleShoot && s.TroubleShootControls.Control.Current.Force1080p24TroubleShoot);
                            bool troubleShootEnable1080p30 = (modeType == ModeType.MODE_1080P30 && troubleShootRequestedVal.Force1080p30TroubleShootEnabled && false == troubleShootRequestedVal.Force1080p30TroubleShoot && s.TroubleShootControls.Control.Current.Force1080p30TroubleShoot);
                            bool troubleShootEnable1080p25 = (modeType == ModeType.MODE_1080P25 && troubleShootRequestedVal.Force1080p25TroubleShootEnabled && false == troubleShootRequestedVal.Force1080p25TroubleShoot && s.TroubleShootControls.Control.Current.Force1080p25TroubleShoot);
                            bool troubleShootEnable1080p50 = (modeType == ModeType.MODE_1080P50 && troubleShootRequestedVal.Force1080p50TroubleShootEnabled && false == troubleShootRequestedVal.Force1080p50TroubleShoot && s.TroubleShootControls.Control.Current.Force1080p50TroubleShoot);
                            if (troubleShootEnable720p60 || troubleShootEnable720p50 || troubleShootEnable1080i30 || troubleShootEnable1080i25 || troubleShootEnable1080p60
                                || troubleShootEnable1080p24 || troubleShootEnable1080p30 || troubleShootEnable1080p25 || troubleShootEnable1080p50)
                            {
                                btnAddFormat.Enabled = false;
                            }
                        }

                    }
                    else if (false == s.CustomFormatsControls.VisibleToPRIRETIA)
                    {
                        // Not visible: the group is hidden and disabled, and the list keeps its
                        // entries.
                        groupBoxPreCustomFormats.Enabled = false;
                        groupBoxPreCustomFormats.Visible = false;
                    }
                    else if (false == s.CustomFormatsControls.Active)
                    {
                        // Visible but inactive: stale entries are cleared and the group is shown
                        // disabled.
                        lbPreCustFormats.Items.Clear();
                        groupBoxPreCustomFormats.Enabled = false;
                        groupBoxPreCustomFormats.Visible = true;
                    }
                }
                else
                {
                    // Disconnected: the overlay panel covers the page unless the driver is a null
                    // driver, and every input is disabled.
                    ShowDisconnectedGroupBox(true);
                    checkedListBox_HDTVModes.Enabled = false;
                    btnAddFormat.Enabled = false;
                    btnRemoveFormat.Enabled = false;
                    lbPreCustFormats.Enabled = false;
                }
                // Runs on every branch, so the view model's Default button follows the new
                // snapshot.
                AtDefault();
	        }
	        catch (Exception exc)
	        {
                // Ends a BeginUpdate that may still be pending when the failure happened partway
                // through filling the list, so the list box paints again.
                lbPreCustFormats.EndUpdate();
                string strErr = "PopulateUI failed to well .. populate";
		        LogMessages.Exception(exc, strErr);
	        }

        }

        #endregion

        #region Connection and disconnection functions
        /// <summary>
        /// Sets showing and then subscribes to the aspect's value changes and to its adapter's
        /// value updates; the adapter must be an IDBAdapter. Connecting while already showing is
        /// reported as an error instead of subscribing a second time.
        /// </summary>
        private void DBAspectConnect(IDBAspect myIDBAspect)
        {
            if (null == myIDBAspect)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            if (false == showing)
            {
                showing = true;

                myIDBAspect.ValueChanges += dfpNotifyAspectValueChanges;
                (myIDBAspect.Adapter as IDBAdapter).ValueUpdated += dfpNotifyAdapterValueUpdated;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
            return;
        }

        /// <summary>
        /// Mirrors DBAspectConnect. It clears showing and removes both handlers, and a disconnect
        /// while not showing is reported as an error.
        /// </summary>
        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            if (null == myIDBAspect)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            if (true == showing)
            {
                showing = false;

                myIDBAspect.ValueChanges -= dfpNotifyAspectValueChanges;
                (myIDBAspect.Adapter as IDBAdapter).ValueUpdated -= dfpNotifyAdapterValueUpdated;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }
            return;
        }
        #endregion

        #region Local Functions

        /// <summary>
        /// Shared by Hide and Dispose. It hides the control and drops the snapshot and view model,
        /// then unsubscribes only when connected, so a second call does not reach the disconnect
        /// error.
        /// </summary>
        private void Reset()
        {
            Hide();
            myViewModel_ = null;
            sDeviceDFP = null;

            IDBAspect myIDBAsp = args.iDBAspect;
            if (true == showing)
            {
                DBAspectDisconnect(myIDBAsp);
            }
        }

        /// <summary>
        /// Shows or hides the overlay that marks the display as disconnected. With a null driver
        /// the overlay is always hidden, whatever bShow says. When shown, it moves to the top-left
        /// corner and comes in front of the other groups.
        /// </summary>
        private void ShowDisconnectedGroupBox(bool bShow)
        {
            try
            {
                if (false == nullDriver)
                {
                    if (false == bShow)
                    {
                        gpBoxDisconnected.Visible = false;
                    }
                    else
                    {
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
            catch (Exception exc)
            {
                LogMessages.Exception(exc);
            }
        }

        /// <summary>
        /// Finds the adapter that drives this display through the caste, using the device's
        /// ActualAdapterIndex. It returns null when the lookup throws or the result is not an
        /// SGraphicsAdapter.
        /// </summary>
        private SGraphicsAdapter GetSGraphicsAdapter(SDeviceDFP s)
        {
            SGraphicsAdapter retVal = null;

            try
            {
                retVal = (args.iDBAspect.Adapter.Caste.SCaste.ICaste as IGraphicsCaste).GetSAdapter(s.DeviceInfo.ActualAdapterIndex) as SGraphicsAdapter;
            }
            catch (Exception exc)
            {
                LogMessages.Exception(exc);
            }

            return retVal;
        }

        /// <summary>
        /// Returns the adapter's current display mode. When the adapter cannot be found it returns
        /// an empty ModeInfo instead, because a null adapter throws inside the try and the
        /// exception is logged.
        /// </summary>
        private ModeInfo GetCurrentDFPMode(SDeviceDFP s)
        {
            ModeInfo retVal = new ModeInfo();

            try
            {
                retVal = GetSGraphicsAdapter(s).DisplaysManagerInfo.Mode.Control.Current;
            }
            catch (Exception exc)
            {
                LogMessages.Exception(exc);
            }

            return retVal;
        }
        #region HDTV events functions
        /// <summary>
        /// True when a listed mode has the same base width, base height and refresh rate as the
        /// current mode and its flag has both bit 1 and bit 16 set. The first such entry ends the
        /// search, and an empty list gives false. Example: flag 17 passes, while flag 16 or flag 1
        /// alone does not.
        /// </summary>
        private bool IsCurrentModeSupported(List<DisplayCustomizedMode> modeList, ModeInfo CurrMode)
        {
            bool retVal = false;
            for (int i = 0; i < modeList.Count; i++)
            {
                if (CurrMode.XRes == modeList[i].baseModeWidth &&
                    CurrMode.YRes == modeList[i].baseModeHeight && 
                    CurrMode.RefreshRate == modeList[i].RefreshRate)
                {
                    if (1 == (modeList[i].ModeFlag & 1))
                    {
                        if (16 == (modeList[i].ModeFlag & 16))
                        {
                            retVal = true;
                            break;
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Writes a forced HDTV mode flag when the user ticks or unticks an item. Ticking shows the
        /// HDTV warning dialog unless it was dismissed: No reverts the tick and stops, and Yes goes
        /// on and can store the dismiss choice. Unticking never asks. The flag is then set in
        /// Requested, pushed with Put, and copied into Client.
        /// </summary>
        private void checkedListBoxHDTVModes_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                bool allowToProceed = true;
                bool isTurningOnPrireTiaResolution = false;
                if (CheckState.Checked == e.NewValue)
                {
                // The dismiss flag is kept per aspect instance name, so dismissing the warning for
                // one display leaves it active for the others.
                string[] registryPrefixes = { args.iDBAspect.InstanceName };
                if (false == Settings.ReadDismissable(registryPrefixes, DISMISSABLE_KEY))
                {
                    DeviceDFPHDTVWarningDialog dlgHDTVChk = new DeviceDFPHDTVWarningDialog();
                    DialogResult dlgResultHDTVChk = dlgHDTVChk.ShowDialog();
	                    if (DialogResult.Yes == dlgResultHDTVChk)
	                    {
                            // Marks a confirmed turn-on; only this path runs the rotation step
                            // further down.
                            allowToProceed = isTurningOnPrireTiaResolution = true;
                        // The dismiss flag is written only when the user ticked the hide option,
                        // and it is never cleared here.
                        if (dlgHDTVChk.HideMessage)
                        {
                            Settings.WriteDismissable(registryPrefixes, DISMISSABLE_KEY, dlgHDTVChk.HideMessage);
	                        }
	                    }
                    else if (DialogResult.No == dlgResultHDTVChk)
	                    {
                        allowToProceed = false;
                        // Changing e.NewValue cancels the tick, because ItemCheck fires before the
                        // check state changes.
                        e.NewValue = CheckState.Unchecked;
                    }
                }
                else
                {
                        allowToProceed = true;
                }
                    }

                // With no snapshot, for example after Reset, nothing is written.
                if (allowToProceed && null != sDeviceDFP)
                {
                    // Both values are read from the adapter's current mode. The switch then gives
                    // nextMode the base size and refresh rate of the chosen HDTV mode.
                    ModeInfo currentMode = GetCurrentDFPMode(sDeviceDFP);
                    ModeInfo nextMode = GetCurrentDFPMode(sDeviceDFP);
                    TroubleShoot TSValue = sDeviceDFP.TroubleShootControls.Control.Requested;
                    string resolution = checkedListBox_HDTVModes.Items[e.Index].ToString();
                    string resType = GetHDTVModeString(resolution);

                // ItemCheck fires before the state changes, so GetItemCheckState still returns the
                // old state and its negation is the new one. Example: an unchecked 1080p24 item
                // being ticked reads Unchecked, so Force1080p24TroubleShoot becomes true.
                switch (resType)
                {
                    case "720p60":
                        TSValue.Force720p60TroubleShoot = !(checkedListBox_HDTVModes.GetItemCheckState(e.Index) == CheckState.Checked);
                        nextMode.XRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_WIDTH_720p;
                        nextMode.YRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_720p;
                        nextMode.RefreshRate = sDeviceDFP.CustomFormatsControls.VALID_REFRESH_RATE_720p60;
                        break;
                    case "1080i30":
                        TSValue.Force1080i30TroubleShoot = !(checkedListBox_HDTVModes.GetItemCheckState(e.Index) == CheckState.Checked);
                        nextMode.XRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_WIDTH_1080i;
                        nextMode.YRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_1080i;
                        nextMode.RefreshRate = sDeviceDFP.CustomFormatsControls.VALID_REFRESH_RATE_1080i30;
                        break;
                    case "1080p60":
                        TSValue.Force1080p60TroubleShoot = !(checkedListBox_HDTVModes.GetItemCheckState(e.Index) == CheckState.Checked);
                        nextMode.XRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_WIDTH_1080p;
                        nextMode.YRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_1080p;
                        nextMode.RefreshRate = sDeviceDFP.CustomFormatsControls.VALID_REFRESH_RATE_1080p60;
                        break;
                    case "1080p24":
                        TSValue.Force1080p24TroubleShoot = !(checkedListBox_HDTVModes.GetItemCheckState(e.Index) == CheckState.Checked);
                        nextMode.XRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_WIDTH_1080p;
                        nextMode.YRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_1080p;
                        nextMode.RefreshRate = sDeviceDFP.CustomFormatsControls.VALID_REFRESH_RATE_1080p24;
                        break;
                    case "1080p30":
                        TSValue.Force1080p30TroubleShoot = !(checkedListBox_HDTVModes.GetItemCheckState(e.Index) == CheckState.Checked);
                        nextMode.XRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_WIDTH_1080p;
                        nextMode.YRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_1080p;
                        nextMode.RefreshRate = sDeviceDFP.CustomFormatsControls.VALID_REFRESH_RATE_1080p30;
                        break;
                    case "1080p25":
                        TSValue.Force1080p25TroubleShoot = !(checkedListBox_HDTVModes.GetItemCheckState(e.Index) == CheckState.Checked);
                        nextMode.XRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_WIDTH_1080p;
                        nextMode.YRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_1080p;
                        nextMode.RefreshRate = sDeviceDFP.CustomFormatsControls.VALID_REFRESH_RATE_1080p25;
                        break;
                    case "1080p50":
                        TSValue.Force1080p50TroubleShoot = !(checkedListBox_HDTVModes.GetItemCheckState(e.Index) == CheckState.Checked);
                        nextMode.XRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_WIDTH_1080p;
                        nextMode.YRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_1080p;
                        nextMode.RefreshRate = sDeviceDFP.CustomFormatsControls.VALID_REFRESH_RATE_1080p50;
                        break;
                    case "720p50":
                        TSValue.Force720p50TroubleShoot = !(checkedListBox_HDTVModes.GetItemCheckState(e.Index) == CheckState.Checked);
                        nextMode.XRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_WIDTH_720p;
                        nextMode.YRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_720p;
                        nextMode.RefreshRate = sDeviceDFP.CustomFormatsControls.VALID_REFRESH_RATE_720p50;
                        break;
                        case "1080i25":
                            TSValue.Force1080i25TroubleShoot = !(checkedListBox_HDTVModes.GetItemCheckState(e.Index) == CheckState.Checked);
                            nextMode.XRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_WIDTH_1080i;
                            nextMode.YRes = sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_1080i;
                            nextMode.RefreshRate = sDeviceDFP.CustomFormatsControls.VALID_REFRESH_RATE_1080i25;
                            break;
                    }
                    // Requested is assigned back and Put sends the snapshot; Client is copied from
                    // Requested only after the Put.
                    sDeviceDFP.TroubleShootControls.Control.Requested = TSValue;
                    sDeviceDFP.IAspect.Put(sDeviceDFP);
                    sDeviceDFP.TroubleShootControls.Control.Client = sDeviceDFP.TroubleShootControls.Control.Requested;
                    if (isTurningOnPrireTiaResolution)
                    {
                        // For a display rotated by 90 degrees in either direction, nextMode's
                        // width and height are swapped. Example: 1280 x 720 becomes 720 x 1280.
                        if (currentMode.Orientation.Equals(Angle.ROTATE_CCW90) || currentMode.Orientation.Equals(Angle.ROTATE_CW90))
                        {
                            int temp = nextMode.XRes;
                            nextMode.XRes = nextMode.YRes;
                            nextMode.YRes = temp;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessages.Exception(exc);
            }
        }

        #endregion
        #region CCC events functions

        /// <summary>
        /// Adds a custom format based on the current mode. It checks the quota of allowed modes,
        /// finds the base format flag for the current size, picks the dialog's minimum size from
        /// that flag, and shows the dialog with this page as validator. The chosen size is added
        /// only when no entry with the same text is listed. Underscan is turned off around the
        /// dialog when needed and restored after either result.
        /// </summary>
        private void btnAddFormat_Click(object sender, EventArgs e)
        {
            bool set_underscan = false;
            try
            {
                SDeviceDFP tempDFPAspect = sDeviceDFP;
                int requestCount = sDeviceDFP.CustomFormatsControls.Control.Requested.GetModeList().Count;
                int currentCount = sDeviceDFP.CustomFormatsControls.Control.Current.GetModeList().Count;

                // Quota check. Example: 5 requested, 3 current and 2 allowed gives 2 == 5 - 3, so
                // the warning shows and nothing is added; 3 requested, 3 current and 0 allowed
                // also stops here.
                if (((requestCount > currentCount) && (tempDFPAspect.CustomFormatsControls.NumOfAllowedCustomizedModes.Current == (requestCount - currentCount))) ||
                    ((requestCount == currentCount) && (tempDFPAspect.CustomFormatsControls.NumOfAllowedCustomizedModes.Current == 0)))
                {
                    MessageBox.Show(StringHolder_.lblAddModeWarning.Text, StringHolder_.lblTroubleShoot.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Takes the flag of the first supported base format with the current width and
                // height; refresh rate is not compared. With no match the flag stays 0, which
                // leads to the error branch below.
                int currModeFlag = 0;
                for (int i = 0; i < sDeviceDFP.CustomFormatsControls.SupportedBaseFormats.Count; i++)
                {
                    if (this.currDFPMode.YRes == sDeviceDFP.CustomFormatsControls.SupportedBaseFormats[i].baseModeHeight &&
                        this.currDFPMode.XRes == sDeviceDFP.CustomFormatsControls.SupportedBaseFormats[i].baseModeWidth)
                    {
                        currModeFlag = sDeviceDFP.CustomFormatsControls.SupportedBaseFormats[i].ModeFlag;
                        break;
                    }
                }

                // The dialog arguments use the first registry prefix in args.
                CustomFormatSelectionDialogArgs dialogArgs = new CustomFormatSelectionDialogArgs(args.RegistryPrefixes[0]);

                // A flag with both the INTERLACED and Progresive bits set selects the 1080i
                // minimums.
                if ((((int)MODEFLAGS.INTERLACED == (currModeFlag & (int)MODEFLAGS.INTERLACED)) && ((int)EnumeratedMode.Progresive == (currModeFlag & (int)EnumeratedMode.Progresive)))) //(8 && 16)
                {
                    dialogArgs.MinWidth = this.sDeviceDFP.CustomFormatsControls.MIN_WIDTH_1080i;
                    dialogArgs.MinHeight = this.sDeviceDFP.CustomFormatsControls.MIN_HEIGHT_1080i;
                }
                else if (((int)MODEFLAGS.INTERLACED != (currModeFlag & (int)MODEFLAGS.INTERLACED)) &&
                    ((int)EnumeratedMode.Progresive == (currModeFlag & (int)EnumeratedMode.Progresive)))
                {
                    // Reached when only the Progresive bit is set. The 720p or 1080p minimums are
                    // chosen by the current size, and any other size leaves the dialog minimums as
                    // constructed.
                    if (sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_WIDTH_720p == this.currDFPMode.XRes &&
                       sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_720p == this.currDFPMode.YRes)
                    {
                        dialogArgs.MinWidth = this.sDeviceDFP.CustomFormatsControls.MIN_WIDTH_720p;
                        dialogArgs.MinHeight = this.sDeviceDFP.CustomFormatsControls.MIN_HEIGHT_720p;
                    }
                    else if (sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_WIDTH_1080p == this.currDFPMode.XRes &&
                        sDeviceDFP.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_1080p == this.currDFPMode.YRes)
                    {
                        dialogArgs.MinWidth = this.sDeviceDFP.CustomFormatsControls.MIN_WIDTH_1080p;
                        dialogArgs.MinHeight = this.sDeviceDFP.CustomFormatsControls.MIN_HEIGHT_1080p;
                    }
                }
                else
                {
                    // A flag matching neither pattern, including 0 from a missing base format,
                    // ends the add before any dialog is shown.
                    LogMessages.LogError("Attempting to add a custom mode in a non-supported base mode");
                    return;
                }

                dialogArgs.CurrentMode = this.currDFPMode;
                dialogArgs.iCustomFormatValidator = this;

                // DisableUnderscanIfNeeded runs after the dialog is created and before it is
                // shown. It sets set_underscan when it changed something, so RestoreUnderscan runs
                // only in that case.
                ICustomFormatSelectionDialog iCustomFormatSelectionDialog = CustomFormatSelectionDialogFactory.NewICustomFormatSelectionDialog(dialogArgs);
                (args.iDBAspect.SAspect.IAspect as IDeviceDFP).DisableUnderscanIfNeeded(ref set_underscan);
                if (DialogResult.OK == iCustomFormatSelectionDialog.ShowFormatSelectionDialog())
                {
                    CustomModeInfo acceptedMode = iCustomFormatSelectionDialog.GetAcceptedCustomFormat();
                    // The new entry keeps the current mode's size as its base and the current
                    // refresh rate, and takes only width and height from the dialog. Example:
                    // current 1920 x 1080 at 30 Hz with accepted 1776 x 1000 gives base 1920 x
                    // 1080, size 1776 x 1000, 30 Hz.
                    DisplayCustomizedMode mode = new DisplayCustomizedMode();
                    mode.baseModeHeight = this.currDFPMode.YRes;
                    mode.baseModeWidth = this.currDFPMode.XRes;
                    mode.modeHeight = acceptedMode.ModeHeight;
                    mode.modeWidth = acceptedMode.ModeWidth;
                    mode.RefreshRate = this.currDFPMode.RefreshRate;

                    // The stored flag is INTERLACED or PROGRESSIVE, taken from the current mode's
                    // Interlace bit. This matches the flag IsCustomFormatValid sent while the
                    // dialog checked the size.
                    if ((int)EnumeratedMode.Interlace == (this.currDFPMode.ModeFlag & (int)EnumeratedMode.Interlace))
                    {
                        mode.ModeFlag = (int)MODEFLAGS.INTERLACED;
                    }
                    else
                    {
                        mode.ModeFlag = (int)MODEFLAGS.PROGRESSIVE;
                    }
                    if (set_underscan)
                        (args.iDBAspect.SAspect.IAspect as IDeviceDFP).RestoreUnderscan();

                    // Duplicates are found by comparing list text built with
                    // DisplayCustModeToListString, so two modes with equal text count as the same
                    // mode.
                    if (false == lbPreCustomFormatsContainsMode(mode))
                    {
                        EventProcessAddCustomFormat(mode);
                    }
                }
                else if (set_underscan)
                    (args.iDBAspect.SAspect.IAspect as IDeviceDFP).RestoreUnderscan();
            }
            catch (Exception exc)
            {
                LogMessages.Exception(exc);
            }
        }

        /// <summary>
        /// Removes the selected entry. The index is checked against the list box here, and again
        /// against the Requested list in EventProcessRemoveCustomFormat.
        /// </summary>
        private void btnRemoveFormat_Click(object sender, EventArgs e)
        {
            try
            {
                int selectedIndex = lbPreCustFormats.SelectedIndex;
                if (selectedIndex >= 0 && selectedIndex < lbPreCustFormats.Items.Count)
                {
                    EventProcessRemoveCustomFormat(selectedIndex);
                }
            }
            catch (Exception exc)
            {
                LogMessages.Exception(exc);
            }
        }

        /// <summary>
        /// Applies the selected entry as the adapter's display mode. The entry is taken from the
        /// Requested list by the list box index and then searched for in the Current list by
        /// equality. Only an entry already in Current is applied, using its target size and refresh
        /// rate and an interlace flag translated from MODEFLAGS to EnumeratedMode.
        /// </summary>
        private void btnApplyFormat_Click(object sender, EventArgs e)
        {
            try
            {
                int selectedIndex = lbPreCustFormats.SelectedIndex;
                if (selectedIndex >= 0 && selectedIndex < lbPreCustFormats.Items.Count)
                {
                    SDeviceDFP tempDFPAspect = sDeviceDFP;
                    // acceptedMode starts from currDFPMode, so fields not overwritten below, such
                    // as Orientation, come from the current mode.
                    ModeInfo acceptedMode = this.currDFPMode;
                    bool foundIt = false;
                    int index = selectedIndex;
                    List<DisplayCustomizedMode> requestedModeList = tempDFPAspect.CustomFormatsControls.Control.Requested.GetModeList();
                    List<DisplayCustomizedMode> currModeList = tempDFPAspect.CustomFormatsControls.Control.Current.GetModeList();
                    if (index >= 0 && index < requestedModeList.Count)
                    {
                        int foundIndex = 0;
                        if (currModeList.Contains(requestedModeList[index]))
                        {
                            foundIndex = currModeList.IndexOf(requestedModeList[index]);
                            DisplayCustomizedMode accepted = currModeList[foundIndex];
                            acceptedMode.XRes = accepted.modeWidth;
                            acceptedMode.YRes = accepted.modeHeight;
                            acceptedMode.RefreshRate = accepted.RefreshRate;
                            // Example: an entry flagged INTERLACED is applied with ModeFlag set to
                            // EnumeratedMode.Interlace; any other entry gets 0.
                            if ((int)MODEFLAGS.INTERLACED == (accepted.ModeFlag & (int)MODEFLAGS.INTERLACED))
                            {
                                acceptedMode.ModeFlag = (int)EnumeratedMode.Interlace;
                            }
                            else
                            {
                                acceptedMode.ModeFlag = 0;
                            }

                            foundIt = true;
                        }
                    }

                    if (foundIt)
                    {
                        EventProcessApplyFormat(acceptedMode);
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessages.Exception(exc);
            }
        }

        /// <summary>
        /// Sets Apply and Remove from the selected entry's suffix. Standard entries can be applied
        /// but not removed, Custom entries can be applied only when already in the Current list,
        /// and Optimized entries can be applied. Remove is then allowed for a non-interlaced Custom
        /// or Optimized entry that is not the current mode and shares its prefix with at least one
        /// other non-standard entry.
        /// </summary>
        private void lbPreCustFormats_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnApplyFormat.Enabled = false;
            btnRemoveFormat.Enabled = false;
            int index = lbPreCustFormats.SelectedIndex;
            string resolution = null;
            List<DisplayCustomizedMode> requestedModeList = sDeviceDFP.CustomFormatsControls.Control.Requested.GetModeList();
            List<DisplayCustomizedMode> currModeList = sDeviceDFP.CustomFormatsControls.Control.Current.GetModeList();
            if (index >= 0)
            {
                // Relies on the list box order matching the Requested list, as PopulateUI fills
                // it.
                DisplayCustomizedMode selMode = requestedModeList[index];
                string selString = (string)lbPreCustFormats.Items[index];
                if (selString.IndexOf(StringHolder_.lblStandard.Text) >= 0)
                {
                    btnApplyFormat.Enabled = true;
                    btnRemoveFormat.Enabled = false;
                }
                else if (selString.IndexOf(StringHolder_.lblCustom.Text) >= 0)
                {
                    if (true == currModeList.Contains(selMode))
                    {
                        btnApplyFormat.Enabled = true;
                    }
                    // The prefix is the text before the suffix label, which is the mode token
                    // followed by its space, for example 1080p30 and a space.
                    resolution = selString.Substring(0, selString.IndexOf(StringHolder_.lblCustom.Text));
                }
                else if (selString.IndexOf(StringHolder_.lblOptimized.Text) >= 0)
                {
                    btnApplyFormat.Enabled = true;
                    resolution = selString.Substring(0, selString.IndexOf(StringHolder_.lblOptimized.Text));
                }

                if (null != resolution)
                {
                    // Counts the non-standard entries whose text contains the prefix, the selected
                    // one included. Example: two Custom 1080p30 entries give 2, so Remove can be
                    // enabled; a single one gives 1 and Remove stays disabled.
                    int count = 0;
                    foreach (string myItem in lbPreCustFormats.Items)
                    {
                        if (myItem.IndexOf(resolution) >= 0 && myItem.IndexOf(StringHolder_.lblStandard.Text) < 0)
                        {
                            ++count;
                        }
                    }
                    // Interlaced entries leave the Remove button disabled.
                    if (((int)EnumeratedMode.Interlace != (selMode.ModeFlag & (int)EnumeratedMode.Interlace)))
                    {
                        // The entry whose width, height and refresh rate equal the current mode is
                        // never removable.
                        if (currDFPMode.XRes == selMode.modeWidth && currDFPMode.YRes == selMode.modeHeight && currDFPMode.RefreshRate == selMode.RefreshRate)
                        {
                            btnRemoveFormat.Enabled = false;
                            return;
                        }
                        btnRemoveFormat.Enabled = (count >= 2);
                    }
                }
            }
        }

        #endregion
        #region HDTV custom format applying functions

        /// <summary>
        /// Shows the custom format warning unless it was dismissed for this instance. The dialog
        /// result only decides whether the hide choice is stored, and the add continues in either
        /// case. The mode is added through IDeviceDFP only while the allowed count is above zero,
        /// and then Client is refreshed from Requested.
        /// </summary>
        private void EventProcessAddCustomFormat(DisplayCustomizedMode modeToAdd)
        {
            if (null != sDeviceDFP)
            {
                string[] registryPrefixes = { args.iDBAspect.InstanceName };
                if (false == Settings.ReadDismissable(registryPrefixes, FORMAT_DISMISSABLE))
                {
                    ICustomFormatSelectionWarningDialog iHDTVDialog = CustomFormatSelectionDialogFactory.NewICustomFormatSelectionWarningDialog();

                    if (DialogResult.OK == iHDTVDialog.ShowFormatSelectionWarningDialog())
                    {
                        Settings.WriteDismissable(registryPrefixes, FORMAT_DISMISSABLE, iHDTVDialog.HideMessage);
                    }
                }
                if (sDeviceDFP.CustomFormatsControls.NumOfAllowedCustomizedModes.Current > 0)
                {
                    (args.iDBAspect.SAspect.IAspect as IDeviceDFP).AddCustomFormatMode(modeToAdd);
                    sDeviceDFP.CustomFormatsControls.Control.Client.CloneInfo(sDeviceDFP.CustomFormatsControls.Control.Requested);
                    // Shows the quota warning when the allowed count, read after the add, equals
                    // 1.
                    if (sDeviceDFP.CustomFormatsControls.NumOfAllowedCustomizedModes.Current - 1 == 0)
                    {
                        MessageBox.Show(StringHolder_.lblAddModeWarning.Text, StringHolder_.lblTroubleShoot.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the entry at index in the Requested list through IDeviceDFP, then copies
        /// Requested into Client. An index out of range or a missing snapshot does nothing.
        /// </summary>
        private void EventProcessRemoveCustomFormat(int index)
        {
            if (null != sDeviceDFP)
            {
                List<DisplayCustomizedMode> currCustomizedModeList = sDeviceDFP.CustomFormatsControls.Control.Requested.GetModeList();
                if (index >= 0 && index < currCustomizedModeList.Count)
                {
                    DisplayCustomizedMode removed = currCustomizedModeList[index];
                    (args.iDBAspect.SAspect.IAspect as IDeviceDFP).RemoveCustomFormatMode(removed);
                    sDeviceDFP.CustomFormatsControls.Control.Client.CloneInfo(sDeviceDFP.CustomFormatsControls.Control.Requested);
                }
            }
        }

        /// <summary>
        /// Sets the adapter's Client and Requested mode to modeToApply and pushes the adapter with
        /// Put. It then asks the caste to refresh, later, the mode of each adapter in its list, and
        /// applies everything in one grouped write-back. Failures, including a missing adapter, are
        /// logged.
        /// </summary>
        private void EventProcessApplyFormat(ModeInfo modeToApply)
        {
            try
            {
                SGraphicsAdapter sGraphicsAdapter = GetSGraphicsAdapter(sDeviceDFP);
                SGraphicsCaste sGraphicsCaste = args.iDBAspect.Adapter.Caste.SCaste as SGraphicsCaste;
                IGraphicsCaste iGraphicsCaste = args.iDBAspect.Adapter.Caste.SCaste.ICaste as IGraphicsCaste;
                
                sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Client = modeToApply;
                sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Requested = sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Client;
                sGraphicsAdapter.IAdapter.Put(sGraphicsAdapter);
                foreach (HAdapter adap in args.iDBAspect.Adapter.Caste.AdapterList)
                {
                    iGraphicsCaste.RequestRefreshAdapterModeLater(adap.SAdapter.Index);
                }
                sGraphicsCaste.IComponent.Apply(ApplyType.GroupedRegistryWriteback);
            }
            catch (Exception exc)
            {
                LogMessages.Exception(exc);
            }
            return;
        }

        #endregion
        #region Custom HDTV format functions

        /// <summary>
        /// Compares the text against each list entry in turn; an empty list returns false.
        /// </summary>
        private bool lbPreCustomFormatsContainsMode(DisplayCustomizedMode modeInfo)
        {
            string modeString = DisplayCustModeToListString(modeInfo);
            bool foundDupe = false;
            for (int i = 0; i < lbPreCustFormats.Items.Count; ++i)
            {
                if (((string)lbPreCustFormats.Items[i]).Equals(modeString))
                {
                    foundDupe = true;
                    break;
                }
            }
            return foundDupe;
        }

        /// <summary>
        /// Builds the list text from the mode string, a suffix and the target size. Bit 16 gives
        /// the Standard label; otherwise OPTIMIZED gives the Optimized label; otherwise the Custom
        /// label is used unless bit 2 is set, in which case the suffix stays empty. Example: base
        /// height 1080, interlaced, 30 Hz, size 1776 x 1000 and Custom gives 1080i30, the Custom
        /// label, then ( 1776 x 1000 @ 30Hz ).
        /// </summary>
        private string DisplayCustModeToListString(DisplayCustomizedMode modeInfo)
        {
            string suffix = "";
            string modeString = GetModeString(modeInfo);

            if (16 == (modeInfo.ModeFlag & 16))
            {
                suffix = StringHolder_.lblStandard.Text;
            }
            else if ((int)MODEFLAGS.OPTIMIZED == (modeInfo.ModeFlag & (int)MODEFLAGS.OPTIMIZED))
            {
                suffix = StringHolder_.lblOptimized.Text;
            }
            else if ((int)MODEFLAGS.OPTIMIZED != (modeInfo.ModeFlag & (int)MODEFLAGS.OPTIMIZED) &&
                2 != (modeInfo.ModeFlag & 2))
            {
                suffix = StringHolder_.lblCustom.Text;
            }

            modeString = modeString + " " + suffix;
            string resolution = modeInfo.modeWidth.ToString() + " x " + modeInfo.modeHeight.ToString();

            return (modeString + " ( " + resolution + " @ " + modeInfo.RefreshRate.ToString() + "Hz )");
        }

        /// <summary>
        /// Joins base height, i or p, and refresh rate. Example: base height 720, progressive, 60
        /// Hz gives 720p60.
        /// </summary>
        private string GetModeString(DisplayCustomizedMode modeInfo)
        {
            string lpRetVal = string.Empty;
	        int oldModeFlag = modeInfo.ModeFlag;
	        if (0 == oldModeFlag) // if an old reg key we need to find matching base mode flag
	        {
		        // A zero flag takes the flag of the first supported base format with equal base
		        // width, base height and refresh rate. With no match it stays 0 and the mode is
		        // shown as progressive.
		        for (int i = 0; i < sDeviceDFP.CustomFormatsControls.SupportedBaseFormats.Count; ++i)
		        {
			        if (modeInfo.baseModeHeight == sDeviceDFP.CustomFormatsControls.SupportedBaseFormats[i].baseModeHeight
				        && modeInfo.baseModeWidth == sDeviceDFP.CustomFormatsControls.SupportedBaseFormats[i].baseModeWidth
				        && modeInfo.RefreshRate == sDeviceDFP.CustomFormatsControls.SupportedBaseFormats[i].RefreshRate)
			        {
				        oldModeFlag = sDeviceDFP.CustomFormatsControls.SupportedBaseFormats[i].ModeFlag;
				        break;
			        }
		        }
	        }

            // Only the INTERLACED bit decides between i and p.
            if ((int)MODEFLAGS.INTERLACED == (oldModeFlag & (int)MODEFLAGS.INTERLACED))
            {
                lpRetVal = modeInfo.baseModeHeight.ToString() + "i" + modeInfo.RefreshRate.ToString();
            }
            else
            {
                lpRetVal = modeInfo.baseModeHeight.ToString() + "p" + modeInfo.RefreshRate.ToString();
            }

            if (string.Empty == lpRetVal)
            {
                throw new System.Exception("Not supported base mode!!!. mode flag = " + oldModeFlag.ToString());
            }

            return lpRetVal;
        }


        #endregion
        #endregion
        #region Cleanup
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected sealed override void Dispose(bool disposing)
        {
            // disposed is set before cleanup, so a second Dispose call does nothing. Reset and the
            // unsubscribe run only for an explicit dispose, and base.Dispose runs in finally even
            // when Reset or the component cleanup throws.
            if (false == this.disposed)
            {
                this.disposed = true;
                try
                {
                    if (disposing)
                    {
                        this.Reset();

                        if (null != components)
                            components.Dispose();

                        components = null;
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            return;
        }
        #endregion

        /// <summary>
        /// Returns the text between the first and second spaces. Example: X 720p60 Y Z gives
        /// indices 1 and 8 and Substring(2, 6), which is 720p60. This depends on the trimmed Add
        /// label having no space inside it.
        /// </summary>
        private string GetHDTVModeString(string name)
        {
            int nIndex1 = name.IndexOf(" ", 0);
            int nIndex2 = name.IndexOf(" ", nIndex1 + 1);
            return name.Substring(nIndex1 + 1, nIndex2 - nIndex1 - 1);
        }
        /// <summary>
        /// Reports whether the troubleshooting control is at its default, and an inaccessible
        /// control counts as being at default. The view model's Default button is enabled only when
        /// the control is not at default.
        /// </summary>
        private bool AtDefault()
        {
            bool retVal = true;
            if (sDeviceDFP.TroubleShootControls.Usability.Accessible != Privilege.None)
            {
                retVal = sDeviceDFP.TroubleShootControls.Control.AtDefault();
            }
            if (null != myViewModel_)
            {
                myViewModel_.Default_Button_IsEnabled = !retVal;
            }
            return retVal;
        }
        /// <summary>
        /// Rebuilds the checkbox items from the string holder, one for each mode whose Enabled flag
        /// is set in Requested, in a fixed order that differs from the switch order. Each item is
        /// the Add label, the mode token, the display manager label and a region label. Tooltips
        /// are set even without a snapshot; with no string holder nothing changes.
        /// </summary>
        private void CreateStringHolder()
        {
            StringHolder_ = DB_DeviceDFP.stringHolder;
            if (null != StringHolder_)
            {
                if (null != sDeviceDFP)
                {
                    checkedListBox_HDTVModes.CheckOnClick = true;
                    // Clearing first keeps repeated Show calls from duplicating items.
                    checkedListBox_HDTVModes.Items.Clear();
                    if (sDeviceDFP.TroubleShootControls.Control.Requested.Force720p60TroubleShootEnabled)
                    {
                        checkedListBox_HDTVModes.Items.Add(StringHolder_.lblAdd.Text.Trim() + OneSpace_ + S_720P60.Trim() + OneSpace_ + StringHolder_.lblDispManager.Text.Trim() + OneSpace_ + StringHolder_.lblNTSC.Text.Trim());
                    }
                    if (sDeviceDFP.TroubleShootControls.Control.Requested.Force720p50TroubleShootEnabled)
                    {
                        checkedListBox_HDTVModes.Items.Add(StringHolder_.lblAdd.Text.Trim() + OneSpace_ + S_720P50.Trim() + OneSpace_ + StringHolder_.lblDispManager.Text.Trim() + OneSpace_ + StringHolder_.lblPAL.Text.Trim());
                    }
                    if (sDeviceDFP.TroubleShootControls.Control.Requested.Force1080i30TroubleShootEnabled)
                    {
                        checkedListBox_HDTVModes.Items.Add(StringHolder_.lblAdd.Text.Trim() + OneSpace_ + S_1080I30.Trim() + OneSpace_ + StringHolder_.lblDispManager.Text.Trim() + OneSpace_ + StringHolder_.lblNTSC.Text.Trim());
                    }
                    if (sDeviceDFP.TroubleShootControls.Control.Requested.Force1080i25TroubleShootEnabled)
                    {
                        checkedListBox_HDTVModes.Items.Add(StringHolder_.lblAdd.Text.Trim() + OneSpace_ + S_1080I25.Trim() + OneSpace_ + StringHolder_.lblDispManager.Text.Trim() + OneSpace_ + StringHolder_.lblPAL.Text.Trim());
                    }
                    if (sDeviceDFP.TroubleShootControls.Control.Requested.Force1080p60TroubleShootEnabled)
                    {
                        checkedListBox_HDTVModes.Items.Add(StringHolder_.lblAdd.Text.Trim() + OneSpace_ + S_1080P60.Trim() + OneSpace_ + StringHolder_.lblDispManager.Text.Trim() + OneSpace_ + StringHolder_.lblNTSC.Text.Trim());
                    }
                    if (sDeviceDFP.TroubleShootControls.Control.Requested.Force1080p24TroubleShootEnabled)
                    {
                        checkedListBox_HDTVModes.Items.Add(StringHolder_.lblAdd.Text.Trim() + OneSpace_ + S_1080P24.Trim() + OneSpace_ + StringHolder_.lblDispManager.Text.Trim() + OneSpace_ + StringHolder_.lblHD.Text.Trim());
                    }
                    if (sDeviceDFP.TroubleShootControls.Control.Requested.Force1080p30TroubleShootEnabled)
                    {
                        checkedListBox_HDTVModes.Items.Add(StringHolder_.lblAdd.Text.Trim() + OneSpace_ + S_1080P30.Trim() + OneSpace_ + StringHolder_.lblDispManager.Text.Trim() + OneSpace_ + StringHolder_.lblHD.Text.Trim());
                    }
                    if (sDeviceDFP.TroubleShootControls.Control.Requested.Force1080p25TroubleShootEnabled)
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

    }
}
