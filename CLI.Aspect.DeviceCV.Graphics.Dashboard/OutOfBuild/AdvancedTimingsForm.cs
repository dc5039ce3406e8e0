/*
 * A WinForms dashboard page that lists the component-video timings for one display device. The
 * list holds a fixed set of 480- and 576-line formats taken from the device's format settings,
 * then the custom formats already requested on the device, and the current display mode is
 * selected. Show binds the page to a tree node's aspect, caches its SDeviceCV, and either fills
 * the list or covers it with the disconnected group box; Hide and Dispose both go through Reset,
 * which drops that cache. Change notifications arrive through AspectValueChanges and
 * AdapterValueUpdated, and they repopulate the list while the device is connected. The Add, Remove
 * and Apply buttons turn the list selection back into modes, and entries are matched everywhere by
 * their display strings, so DisplayCustModeToListString must give the same text for the same mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;
using VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.Private;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Dashboard
{
    internal sealed partial class AdvancedTimingsForm : UserControl, ICustomFormatValidator, IDBPageForm
    {
        private const int VISTA_INTERLACED = 2;

        private const int VISTA_PROGRESSIVE = 0;

        /// <summary>
        /// Settings key for the one-time warning shown by AddTiming; the stored value for each
        /// instance name decides whether the warning dialog appears again.
        /// </summary>
        private static readonly string FORMAT_DISMISSABLE = "HDTVCustomFormatWarning";

        /// <summary>
        /// Type name passed to every ObjectDisposedException thrown by the guards at the top of the
        /// public methods and event handlers.
        /// </summary>
        private static readonly string FORM_NAME = typeof(AdvancedTimingsForm).Name;

        /// <summary>
        /// Delegates wrapping AspectValueChanges and AdapterValueUpdated; they are built once in
        /// the constructor and never reassigned.
        /// </summary>
        private readonly NotifyCCAA cvNotifyAspectValueChanges;
        private readonly NotifyCCAA cvNotifyAdapterValueUpdated;

        /// <summary>
        /// Display mode read from the graphics adapter by PopulateUI, on the non-null-driver path
        /// only. Add, Apply and the selection handler compare list entries against it; on the
        /// null-driver path it keeps whatever value it had before.
        /// </summary>
        ModeInfo currCVMode;
        /// <summary>
        /// Gate for btnAdd_Click. Only PopulateUI writes it, and only when the device's custom
        /// formats are active, so otherwise it keeps its last value.
        /// </summary>
        bool cvEnabled;

        /// <summary>
        /// Cached device state. Show fills it from the node when it is null, AspectValueChanges
        /// replaces it with newer state, and Reset clears it so the next Show reloads it.
        /// </summary>
        private SDeviceCV sDeviceCV;
        /// <summary>
        /// Read by AspectValueChanges, which ignores updates while it is false, and by Reset, which
        /// decides from it whether to disconnect; the shown code only ever sets it to false.
        /// </summary>
        private bool showing;
        /// <summary>
        /// Set once by Dispose before any cleanup; from then on every guarded method throws
        /// ObjectDisposedException.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// True when the cached device reports NullDriver. In that mode the page is always
        /// populated, the disconnected overlay is never visible and the current mode is not
        /// re-read.
        /// </summary>
        private bool nullDriver;

        private const int FIRST_CONTROLLER_INDEX = 0;
        private const int SECOND_CONTROLLER_INDEX = 1;

        /// <summary>
        /// Scratch mode reused by IsCustomFormatValid; each call overwrites its size and refresh
        /// fields before validating.
        /// </summary>
        DisplayCustomizedMode dcms;

        /// <summary>
        /// Fixed formats built by PopulateInternalModeList. They are always listed first in
        /// lbTimings, so the selection handler subtracts this count from the selected index to find
        /// a requested custom mode.
        /// </summary>
        List<DisplayCustomizedMode> internalModeList = new List<DisplayCustomizedMode>();

        DB_DeviceCVControlArgs args;
        /// <summary>
        /// Last instance built for each fixed format. A field keeps its old instance when that
        /// format is later disabled, but only internalModeList decides what is listed.
        /// </summary>
        DisplayCustomizedMode cModeInfo576i;
        DisplayCustomizedMode cModeInfo576p;
        DisplayCustomizedMode cModeInfo480i;
        DisplayCustomizedMode cModeInfo480p;

        private System.Windows.Forms.GroupBox timingsGroupBox;
        private System.Windows.Forms.Label lblCustomTimeText;
        private System.Windows.Forms.ListBox lbTimings;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.GroupBox gpBoxDisconnected;
        private System.Windows.Forms.Label labelDisconnectMsg;
        private System.Windows.Forms.Label lblCreateCustom;
        private System.Windows.Forms.Button btnApplyFormat;
        private System.ComponentModel.Container components;
        private System.Windows.Forms.PictureBox timingsPictureBox;

        #region Initialize

        /// <summary>
        /// Takes the device from the argument's aspect when one is given; otherwise Show resolves
        /// it later from the node. The page ends hidden so nothing appears before Show(node) is
        /// called.
        /// </summary>
        internal AdvancedTimingsForm(DB_DeviceCVControlArgs _args)
        {
            InitializeComponent();
            ResourceManager.ApplyResources(this);
            this.args = _args;

            if (null != _args.iDBAspect)
            {
                sDeviceCV = _args.iDBAspect.SAspect as SDeviceCV;
            }

            dcms = new DisplayCustomizedMode();

            cvNotifyAspectValueChanges = new NotifyCCAA(AspectValueChanges);
            cvNotifyAdapterValueUpdated = new NotifyCCAA(AdapterValueUpdated);

            this.showing = false;
            disposed = false;

            Hide();
        }

        #endregion

        #region IDBPageForm Members

        /// <summary>
        /// Binds the page to the node's aspect and then runs these steps in order: set the node's
        /// visibility, make the picture transparent, attach tooltips, make the control visible,
        /// fill the list or show the overlay, and finally connect to the aspect. If the device is
        /// not null-driver but the cached SDeviceCV is still null, neither branch below runs and
        /// the list keeps its previous items.
        /// </summary>
        public void Show(IDBTreePage nodeToShow)
        {

            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (null == nodeToShow)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            // Get the Aspect of the node that is going to be shown.

            args.iDBAspect = nodeToShow.IDBAspect;

            // A device already cached by the constructor or an earlier Show is kept. Only a null
            // cache is refreshed from the node's aspect, which is why Reset clears it on hide.
            if (null == this.sDeviceCV)
            {
                sDeviceCV = (args.iDBAspect).SAspect as SDeviceCV;
            }

            // With no device the page counts as a real driver, so neither populate branch below
            // builds a list.
            nullDriver = null != sDeviceCV && sDeviceCV.NullDriver;
            if (!nullDriver && null != this.sDeviceCV)
            {
                // The tree node's visibility follows the device's custom format flag. This is
                // skipped for a null driver, which leaves the node as it was.
                nodeToShow.Visible = this.sDeviceCV.CustomFormats.VisibleToPRIRETIA;
            }

            (timingsPictureBox.Image as Bitmap).MakeTransparent(Color.Yellow);

            StringHolder sH = DB_DeviceCV.stringHolder;

            IDBForm iDBForm = DBUI.IDBForm;
            
            // Tooltips are attached only when both the shared string holder and the dashboard form
            // exist.
            if (null != iDBForm && null != sH)
            {
                DBUI.IDBForm.AddToolTip(btnAdd, sH.AddButtonTooltip);
                DBUI.IDBForm.AddToolTip(btnRemove, sH.RemoveButtonTooltip);
                DBUI.IDBForm.AddToolTip(btnApplyFormat, sH.ApplyFormatTooltip);
            }

            Show();

            if (!nullDriver)
            {
                // A disconnected display gets the overlay and leaves the list untouched; only a
                // connected one is repopulated.
                if ((null != this.sDeviceCV) &&
                    (DevicePropertyState.Connected != this.sDeviceCV.DeviceInfo.DisplayState))
                {
                    ShowDisconnectedGroupBox(true);
                }
                else if ((null != this.sDeviceCV) &&
                         (DevicePropertyState.Connected == this.sDeviceCV.DeviceInfo.DisplayState))
                {
                    ShowDisconnectedGroupBox(false);
                    PopulateUI(this.sDeviceCV);
                }
            }
            else
            {
                // A null-driver device is always treated as connected: the overlay stays hidden
                // and the list is filled even with no display attached.
                ShowDisconnectedGroupBox(false);
                PopulateUI(this.sDeviceCV);
            }
            DBAspectConnect(args.iDBAspect);
        }

        /// <summary>
        /// Ignores nodeToHide and forwards to the one-argument Show, which repeats the null check.
        /// </summary>
        public void Show(IDBTreePage nodeToShow, IDBTreePage nodeToHide)
        {
            if (null == nodeToShow)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }
            Show(nodeToShow);
        }

        /// <summary>
        /// Hides the control, drops the cached device and, while showing, disconnects from the
        /// aspect; the work is done in Reset.
        /// </summary>
        public void Hide(IDBTreePage nodeToHide)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            if (null == nodeToHide)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }
            Reset();
        }

        /// <summary>
        /// Ignores nodeToShow and forwards to the one-argument Hide.
        /// </summary>
        public void Hide(IDBTreePage nodeToHide, IDBTreePage nodeToShow)
        {
            if (null == nodeToHide)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }
            Hide(nodeToHide);
        }

        /// <summary>
        /// Reports that this page does not handle defaults; SetDefaults below only checks for
        /// disposal.
        /// </summary>
        public bool ShowDefault()
        {
            return false;
        }

        public void SetDefaults()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
        }

        #endregion

        /// <summary>
        /// Validator called by the custom format selection dialog that btnAdd_Click opens. It
        /// copies the candidate's base size, mode size and refresh into the shared dcms and asks
        /// the device interface whether that component-video mode is valid; the mode flag in dcms
        /// is left untouched. Any exception, including a failed cast or a missing aspect, is logged
        /// and reported as invalid.
        /// </summary>
        public bool IsCustomFormatValid(CustomModeInfo mode)
        {
            bool retVal = false;

            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                this.dcms.baseModeWidth = mode.BaseModeWidth;
                this.dcms.baseModeHeight = mode.BaseModeHeight;
                this.dcms.modeWidth = mode.ModeWidth;
                this.dcms.modeHeight = mode.ModeHeight;
                this.dcms.RefreshRate = mode.RefreshRate;

                // The cast uses 'as', so an aspect that is not IDeviceCV produces a null reference
                // here, which the catch turns into false.
                retVal = (args.iDBAspect.SAspect.IAspect as IDeviceCV).IsComponentVideoCustomizedModeValid(this.dcms);
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }

            return retVal;
        }

        #region Support Functions

        private PictureBox GetTimingsPictureBox()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            return timingsPictureBox;
        }

        /// <summary>
        /// Handler for aspect changes. It acts only while showing, and only on an SDeviceCV that
        /// IsNewerThan the cached one. It then replaces the cache and either shows the disconnected
        /// overlay or repopulates the list; exceptions are logged, not rethrown.
        /// </summary>
        public void AspectValueChanges(SCCAA newSCCAA)
        {
            // The cast happens before the disposal check. An argument that is not an SAspect
            // becomes null and is reported below as an invalid SDeviceCV.
            SAspect newSAspect = newSCCAA as SAspect;

            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (!this.showing)
            {
                return;
            }
            
            try
            {
                SDeviceCV newSDeviceCV = newSAspect as SDeviceCV;
                if (null == newSDeviceCV)
                {
                    LogMessages.LogError("Invalid SDeviceCV");
                }
                else
                {
                    // When the snapshot is not newer than the cached one, the page is left as it
                    // is.
                    if (newSDeviceCV.IsNewerThan(sDeviceCV))
                    {
                        sDeviceCV = newSDeviceCV;

                        // Written back so that IsCustomFormatValid and the button handlers, which
                        // reach the device interface through args.iDBAspect.SAspect, use the new
                        // state.
                        args.iDBAspect.SAspect = sDeviceCV;

                        if (DevicePropertyState.Connected != newSDeviceCV.DeviceInfo.DisplayState)
                        {
                            ShowDisconnectedGroupBox(true);
                        }
                        else if (DevicePropertyState.Connected == newSDeviceCV.DeviceInfo.DisplayState)
                        {
                            ShowDisconnectedGroupBox(false);
                            PopulateUI(newSDeviceCV);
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
        /// Handler for adapter updates. The argument is not read; the decision uses the cached
        /// sDeviceCV. With a real driver it toggles the overlay and repopulates when the display is
        /// connected, and a null cache changes nothing.
        /// </summary>
        public void AdapterValueUpdated(SCCAA newSCCAA)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            
            try
            {
                if (!nullDriver)
                {
                    if ((null != this.sDeviceCV) &&
                        (DevicePropertyState.Connected != this.sDeviceCV.DeviceInfo.DisplayState))
                    {
                        ShowDisconnectedGroupBox(true);
                    }
                    else if ((null != this.sDeviceCV) &&
                             (DevicePropertyState.Connected == this.sDeviceCV.DeviceInfo.DisplayState))
                    {
                        ShowDisconnectedGroupBox(false);
                        PopulateUI(this.sDeviceCV);
                    }
                }
                else
                {
                    // For a null driver, ShowDisconnectedGroupBox hides the overlay whatever is
                    // passed, so this call only makes sure it is hidden.
                    ShowDisconnectedGroupBox(true);
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Shared by Hide and Dispose. Clearing sDeviceCV makes the next Show take the device from
        /// the new node. The aspect is read from args before disconnecting because Reset does not
        /// clear args.
        /// </summary>
        private void Reset()
        {
            Hide();
            sDeviceCV = null;
            IDBAspect iDBAspect = args.iDBAspect;
            if (showing)
            {
                DBAspectDisconnect(iDBAspect);
            }
        }

        /// <summary>
        /// Rebuilds lbTimings from scratch: fixed formats first, then requested custom modes not
        /// already listed, then every entry whose text matches currCVMode is selected. All three
        /// buttons are disabled first, and they stay disabled until the selection handler enables
        /// them when SetSelected fires it. An exception is logged and leaves the list partly
        /// filled.
        /// </summary>
        private void PopulateUI(SDeviceCV s)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                // The buttons start disabled so a state left over from a previous device cannot
                // act on this one.
                btnRemove.Enabled = false;
                btnAdd.Enabled = false;
                btnApplyFormat.Enabled = false;

                if (!nullDriver)
                {
                    // Only this path re-reads the current mode; the null-driver branch below uses
                    // the stored currCVMode.
                    this.currCVMode = this.GetCurrentCVMode(s);

                    #region Clear list box
                    
                    lbTimings.Items.Clear();
                    #endregion

                    #region Add fixed timings

                    // PopulateInternalModeList reads the cached sDeviceCV field, not the argument
                    // s; in the shown callers both are the same device.
                    this.PopulateInternalModeList();

                    lbTimings.BeginUpdate();
                    for (int counter = 0; counter < (this.internalModeList.Count); counter++)
                    {
                        lbTimings.Items.Add(this.DisplayCustModeToListString(this.internalModeList[counter]));
                    }
                    lbTimings.EndUpdate();

                    #endregion

                    #region Add already available custom timings

                    if (s.CustomFormats.Active)
                    {
                        // Requested custom modes are added after the fixed ones, skipping any
                        // whose display string is already in the list; the selection handler
                        // relies on this order.
                        List<DisplayCustomizedMode> dispCustomModesList = s.CustomFormats.Control.Requested.GetModeList();

                        lbTimings.BeginUpdate();
                        for (int i = 0; i < dispCustomModesList.Count; i++)
                        {
                            if (!this.TimingsListBoxContainsMode(dispCustomModesList[i]))
                            {
                                lbTimings.Items.Add(this.DisplayCustModeToListString(dispCustomModesList[i]));
                            }
                        }
                        lbTimings.EndUpdate();
                        // Here cvEnabled follows the connection state, so Add is blocked for a
                        // disconnected display.
                        this.cvEnabled = (s.DeviceInfo.DisplayState == DevicePropertyState.Connected);
                    }
                    #endregion

                    #region Highlight in the list the current CV Mode

                    // Example: the entry "480p60 <label> ( 720 x 480 @ 60Hz )" splits on spaces,
                    // drops its first token and joins the rest into "<label>(720x480@60Hz)". With
                    // currCVMode at 720x480 and 60, all three numbers are found and the entry is
                    // selected. Matching is by substring, so a number that appears inside a longer
                    // one also counts.
                    for (int i = 0; i < lbTimings.Items.Count; i++)
                    {
                        String[] timing = ((string)lbTimings.Items[i]).Split(new Char[] { ' ' });

                        String tempString = String.Empty;

                        // Starting at 1 leaves out the base name such as "480p60", whose digits
                        // would otherwise also match the height and refresh.
                        for (int j = 1; j < timing.Length; j++)
                        {
                            tempString += timing[j];
                        }

                        if (tempString.Contains(this.currCVMode.XRes.ToString()) &&
                            tempString.Contains(this.currCVMode.YRes.ToString()) &&
                            tempString.Contains(this.currCVMode.RefreshRate.ToString()))
                        {
                            lbTimings.SetSelected(i, true);
                        }
                    }
                    #endregion
                }
                else
                {
                    #region Clear list box

                    // Same steps as the branch above, except that currCVMode is not re-read and
                    // cvEnabled is set to true whenever custom formats are active, because a null
                    // driver is treated as connected.
                    lbTimings.Items.Clear();

                    #endregion

                    #region Add fixed timings

                    PopulateInternalModeList();

                    lbTimings.BeginUpdate();
                    for (int counter = 0; counter < (this.internalModeList.Count); counter++)
                    {
                        lbTimings.Items.Add(DisplayCustModeToListString(this.internalModeList[counter]));
                    }
                    lbTimings.EndUpdate();

                    #endregion

                    #region Add already available custom timings

                    if (s.CustomFormats.Active)
                    {
                        List<DisplayCustomizedMode> dispCustomModesList = s.CustomFormats.Control.Requested.GetModeList();

                        lbTimings.BeginUpdate();
                        for (int i = 0; i < dispCustomModesList.Count; i++)
                        {
                            if (!this.TimingsListBoxContainsMode(dispCustomModesList[i]))
                            {
                                lbTimings.Items.Add(this.DisplayCustModeToListString(dispCustomModesList[i]));
                            }
                        }
                        lbTimings.EndUpdate();
                        this.cvEnabled = true;
                    }

                    #endregion

                    #region Highlight in the list the current CV Mode
                    
                    for (int i = 0; i < lbTimings.Items.Count; i++)
                    {
                        String[] timing = ((string)lbTimings.Items[i]).Split(new Char[] { ' ' });

                        String tempString = String.Empty;

                        for (int j = 1; j < timing.Length; j++)
                        {
                            tempString += timing[j];
                        }

                        if ((tempString.Contains(this.currCVMode.XRes.ToString())) &&
                            (tempString.Contains(this.currCVMode.YRes.ToString())) &&
                            (tempString.Contains(this.currCVMode.RefreshRate.ToString())))
                        {
                            lbTimings.SetSelected(i, true);
                        }
                    }

                    #endregion
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Rebuilds internalModeList from the cached device's current custom settings. Each fixed
        /// format, in the order 480i30, 480p60, 576i25, 576p50, is added only when the device
        /// reports it both supported and enabled. All four are 720 pixels wide, with mode size
        /// equal to base size. The interlaced ones carry interlaced plus underscanNotDisabled and
        /// the progressive ones only underscanNotDisabled, so DisplayCustModeToListString gives
        /// them all the standard label.
        /// </summary>
        private void PopulateInternalModeList()
        {
            // Cleared first so that repeated populates do not list a format twice.
            this.internalModeList.Clear();
            #region 480i

            if (this.sDeviceCV.FormatSettings.CustomSettings.Current.F_480i30_supported)
            {
                if (this.sDeviceCV.FormatSettings.CustomSettings.Current.F_480i30)
                {
                    this.cModeInfo480i = new DisplayCustomizedMode();
                    this.cModeInfo480i.baseModeHeight = 480;
                    this.cModeInfo480i.baseModeWidth = 720;
                    this.cModeInfo480i.modeHeight = 480;
                    this.cModeInfo480i.modeWidth = 720;
                    this.cModeInfo480i.RefreshRate = 30;
                    this.cModeInfo480i.ModeFlag = (int)DisplayCustomizedMode.ModeSettings.interlaced | (int)DisplayCustomizedMode.ModeSettings.underscanNotDisabled;

                    this.internalModeList.Add(this.cModeInfo480i);
                }
            }

            #endregion

            #region 480p

            if (this.sDeviceCV.FormatSettings.CustomSettings.Current.F_480p60_supported)
            {
                if (this.sDeviceCV.FormatSettings.CustomSettings.Current.F_480p60)
                {
                    this.cModeInfo480p = new DisplayCustomizedMode();
                    this.cModeInfo480p.baseModeHeight = 480;
                    this.cModeInfo480p.baseModeWidth = 720;
                    this.cModeInfo480p.modeHeight = 480;
                    this.cModeInfo480p.modeWidth = 720;
                    this.cModeInfo480p.RefreshRate = 60;
                    this.cModeInfo480p.ModeFlag = (int)DisplayCustomizedMode.ModeSettings.underscanNotDisabled;

                    this.internalModeList.Add(this.cModeInfo480p);
                }
            }

            #endregion

            #region 576i

            if (this.sDeviceCV.FormatSettings.CustomSettings.Current.F_576i25_supported)
            {
                if (this.sDeviceCV.FormatSettings.CustomSettings.Current.F_576i25)
                {
                    this.cModeInfo576i = new DisplayCustomizedMode();
                    this.cModeInfo576i.baseModeHeight = 576;
                    this.cModeInfo576i.baseModeWidth = 720;
                    this.cModeInfo576i.modeHeight = 576;
                    this.cModeInfo576i.modeWidth = 720;
                    this.cModeInfo576i.RefreshRate = 25;
                    this.cModeInfo576i.ModeFlag = (int)DisplayCustomizedMode.ModeSettings.interlaced | (int)DisplayCustomizedMode.ModeSettings.underscanNotDisabled;

                    this.internalModeList.Add(this.cModeInfo576i);
                }
            }

            #endregion

            #region 576p

            if (this.sDeviceCV.FormatSettings.CustomSettings.Current.F_576p50_supported)
            {
                if (this.sDeviceCV.FormatSettings.CustomSettings.Current.F_576p50)
                {
                    this.cModeInfo576p = new DisplayCustomizedMode();
                    this.cModeInfo576p.baseModeHeight = 576;
                    this.cModeInfo576p.baseModeWidth = 720;
                    this.cModeInfo576p.modeHeight = 576;
                    this.cModeInfo576p.modeWidth = 720;
                    this.cModeInfo576p.RefreshRate = 50;
                    this.cModeInfo576p.ModeFlag = (int)DisplayCustomizedMode.ModeSettings.underscanNotDisabled;

                    this.internalModeList.Add(this.cModeInfo576p);
                }
            }

            #endregion
        }

        /// <summary>
        /// Looks for a list entry with the same base width, base height and refresh as the mode,
        /// whose flag has bit 1 set and the underscanNotDisabled bit set. The loop stops at the
        /// first such entry; an empty list or no match gives false.
        /// </summary>
        private bool IsCurrentModeSupported(List<DisplayCustomizedMode> modeList, ModeInfo CurrMode)
        {
            bool isSupported = false;
            for (int i = 0; i < modeList.Count; i++)
            {
                if (CurrMode.XRes == modeList[i].baseModeWidth)
                {
                    if (CurrMode.YRes == modeList[i].baseModeHeight)
                    {
                        if (CurrMode.RefreshRate == modeList[i].RefreshRate)
                        {
                            if (1u == (modeList[i].ModeFlag & 1u))
                            {
                                if ((uint)DisplayCustomizedMode.ModeSettings.underscanNotDisabled == (modeList[i].ModeFlag & (uint)DisplayCustomizedMode.ModeSettings.underscanNotDisabled))
                                {
                                    isSupported = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return isSupported;
        }

        /// <summary>
        /// With a real driver, showing the overlay moves it to the top-left corner and in front of
        /// the timings group box, and hiding just clears Visible. For a null driver the overlay is
        /// always hidden, whatever bShow says.
        /// </summary>
        private void ShowDisconnectedGroupBox(bool bShow)
        {
            try
            {
                if (!nullDriver)
                {
                    if (false == bShow)
                    {
                        gpBoxDisconnected.Visible = false;
                    }
                    else
                    {
                        gpBoxDisconnected.Location = new Point(0, 0);
                        gpBoxDisconnected.BringToFront();
                        gpBoxDisconnected.Visible = true;
                    }
                }
                else
                {
                    gpBoxDisconnected.Visible = false;
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Resolves the adapter through the graphics caste using the device's ActualAdapterIndex.
        /// It returns null when the caste or adapter is not of the expected type or the lookup
        /// throws; the exception is logged.
        /// </summary>
        private SGraphicsAdapter GetSGraphicsAdapter(SDeviceCV s)
        {
            SGraphicsAdapter gaInfo = null;
            try
            {
                IGraphicsCaste iGCaste = args.iDBAspect.Adapter.Caste.SCaste.ICaste as IGraphicsCaste;
                gaInfo = iGCaste.GetSAdapter(s.DeviceInfo.ActualAdapterIndex) as SGraphicsAdapter;
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            return gaInfo;
        }

        /// <summary>
        /// Returns the adapter's current display mode, or a new default ModeInfo when no adapter is
        /// found, because a null adapter throws inside the try and is logged.
        /// </summary>
        private ModeInfo GetCurrentCVMode(SDeviceCV s)
        {
            ModeInfo CVMode = new ModeInfo();

            try
            {
                CVMode = this.GetSGraphicsAdapter(s).DisplaysManagerInfo.Mode.Control.Current;
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }

            return CVMode;
        }

        /// <summary>
        /// Creates a custom mode based on the current display mode. It checks the limit on pending
        /// modes, finds the base format flag for the current resolution, picks minimum sizes from
        /// that flag, opens the selection dialog with this form as validator, then adds the
        /// accepted mode unless an identical entry is already listed. Underscan is switched off
        /// before the dialog and restored after either outcome when the device asked for it. Any
        /// exception is shown in a message box and logged.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            bool shiftUnderscanIsNeeded = false;
            try
            {
                // only allowed with Component Video available and enabled!
                if (this.cvEnabled)
                {
                    int localModeCountBefore = this.sDeviceCV.CustomFormats.Control.Requested.GetModeList().Count;
                    // localModeCountBefore counts requested modes and activeModeCountBefore
                    // applied ones. Because && binds tighter than ||, the check below returns when
                    // either modes are pending and the allowed count equals the number pending, or
                    // none are pending and the allowed count is zero. Example: 3 requested, 1
                    // current and 2 allowed gives 2 == 2 and returns; 2 requested, 2 current and 2
                    // allowed goes on.
                    int activeModeCountBefore = this.sDeviceCV.CustomFormats.Control.Current.GetModeList().Count;

                    // only allow new custom mode if the user has not reached the max allowed limit
                    if ((localModeCountBefore > activeModeCountBefore) &&
                        // it has added but not applied a new mode to the allowed modes
                        (this.sDeviceCV.CustomFormats.NumOfAllowedCustomizedModes.Current == (localModeCountBefore - activeModeCountBefore)) ||
                        // it has not reached the max. limit
                        ((localModeCountBefore == activeModeCountBefore) &&
                        (this.sDeviceCV.CustomFormats.NumOfAllowedCustomizedModes.Current == 0)))
                    {
                        // throw message about the added custom mode
                        StringHolder sH = DB_DeviceCV.stringHolder;
                        IDBForm iDBForm = DBUI.IDBForm;
            
                        // The message appears only when the string holder and dashboard form
                        // exist, but the method returns either way.
                        if (null != sH && null != iDBForm)
                        {
                            MessageBox.Show(null,
                                sH.AddModeWarningText,
                                sH.AdvancedTimingsItemText,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                        }
                        
                        return;
                    }

                    #region Add New Custom Mode

                    // get the current flag of this mode - interlaced/progressive/unknown etc.
                    int modeFlag = 0;

                    // The flag comes from the first supported base format with the current width
                    // and height; refresh is not compared. If none matches, modeFlag stays 0 and
                    // the add is refused below.
                    for (int i = 0; i < this.sDeviceCV.CustomFormats.SupportedBaseFormats.Count; i++)
                    {
                        if (currCVMode.YRes == this.sDeviceCV.CustomFormats.SupportedBaseFormats[i].baseModeHeight)
                        {
                            if (currCVMode.XRes == this.sDeviceCV.CustomFormats.SupportedBaseFormats[i].baseModeWidth)
                            {
                                modeFlag = this.sDeviceCV.CustomFormats.SupportedBaseFormats[i].ModeFlag;
                                break;
                            }
                        }
                    }

                    // Only the first registry prefix is passed to the dialog arguments.
                    CustomFormatSelectionDialogArgs cfsArgs = new CustomFormatSelectionDialogArgs(args.RegistryPrefixes[0]);

                    // 1080i
                    if (((uint)DisplayCustomizedMode.ModeSettings.interlaced == (modeFlag & (uint)DisplayCustomizedMode.ModeSettings.interlaced)) &&
                        ((uint)DisplayCustomizedMode.ModeSettings.underscanNotDisabled == (modeFlag & (uint)DisplayCustomizedMode.ModeSettings.underscanNotDisabled)))
                    {
                        // An interlaced base format with underscanNotDisabled gets the 1080i
                        // minimum sizes; a progressive one with that bit gets the 720p minimums.
                        cfsArgs.MinWidth = this.sDeviceCV.CustomFormats.MIN_WIDTH_1080i;
                        cfsArgs.MinHeight = this.sDeviceCV.CustomFormats.MIN_HEIGHT_1080i;
                    }
                    // 720p
                    else if (((uint)DisplayCustomizedMode.ModeSettings.interlaced != (modeFlag & (uint)DisplayCustomizedMode.ModeSettings.interlaced)) &&
                        ((uint)DisplayCustomizedMode.ModeSettings.underscanNotDisabled == (modeFlag & (uint)DisplayCustomizedMode.ModeSettings.underscanNotDisabled)))
                    {
                        cfsArgs.MinWidth = this.sDeviceCV.CustomFormats.MIN_WIDTH_720p;
                        cfsArgs.MinHeight = this.sDeviceCV.CustomFormats.MIN_HEIGHT_720p;
                    }
                    else
                    {
                        // A base format without the underscanNotDisabled bit ends the attempt and
                        // disables Add until the selection handler enables it again.
                        LogMessages.LogError("Attempting to add a custom mode in a non-supported base mode");
                        btnAdd.Enabled = false;
                        return;
                    }

                    cfsArgs.CurrentMode = currCVMode;
                    cfsArgs.iCustomFormatValidator = this;
                    // The dialog calls back into IsCustomFormatValid through
                    // iCustomFormatValidator, which reaches the device through the same aspect.
                    ICustomFormatSelectionDialog iDialog = CustomFormatSelectionDialogFactory.NewICustomFormatSelectionDialog(cfsArgs);

                    (this.args.iDBAspect.SAspect.IAspect as IDeviceCV).DisableUnderscanIfNeeded(ref shiftUnderscanIsNeeded);

                    // DisableUnderscanIfNeeded runs before the dialog opens and sets
                    // shiftUnderscanIsNeeded through ref. Both outcomes below call
                    // RestoreUnderscan when it was set.
                    if (DialogResult.OK == iDialog.ShowFormatSelectionDialog())
                    {
                        // Get the resolution chosen by the user
                        CustomModeInfo cModeInfo = iDialog.GetAcceptedCustomFormat();

                        // The new mode keeps the current mode's base size and refresh and takes
                        // only width and height from the dialog. Its flag is interlaced or none,
                        // without underscanNotDisabled, so GetModeString takes its i/p name from
                        // the supported base format with the same base size and refresh.
                        DisplayCustomizedMode addDisp = new DisplayCustomizedMode();
                        addDisp.baseModeHeight = currCVMode.YRes;
                        addDisp.baseModeWidth = currCVMode.XRes;
                        addDisp.modeHeight = cModeInfo.ModeHeight;
                        addDisp.modeWidth = cModeInfo.ModeWidth;
                        addDisp.RefreshRate = currCVMode.RefreshRate;
                        // Get current mode's attributes
                        if ((uint)ModeValue.Interlaced == (currCVMode.ModeFlag & (uint)ModeValue.Interlaced))
                        {
                            addDisp.ModeFlag = (int)DisplayCustomizedMode.ModeSettings.interlaced;
                        }
                        else
                        {
                            addDisp.ModeFlag = (int)DisplayCustomizedMode.ModeSettings.none;
                        }

                        if (shiftUnderscanIsNeeded)
                        {
                            // turn underscan back on after selecting the new custom timing
                            (this.args.iDBAspect.SAspect.IAspect as IDeviceCV).RestoreUnderscan();
                        }

                        #region Add Tinings
                        
                        // Adding is skipped when an entry with the same display string is already
                        // listed, since entries are compared by text.
                        if (!TimingsListBoxContainsMode(addDisp))
                        {
                            this.AddTiming(addDisp);
                        }
                        
                        #endregion
                    }
                    else
                    {
                        if (shiftUnderscanIsNeeded)
                        {
                            (this.args.iDBAspect.SAspect.IAspect as IDeviceCV).RestoreUnderscan();
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Removes every requested custom mode whose display string equals the selected entry.
        /// Fixed formats are not in the requested list and cannot be removed this way, and with
        /// nothing selected the comparison never matches. The list box itself is not changed here.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                string selectedTiming = (string)this.lbTimings.SelectedItem;

                List<DisplayCustomizedMode> dispCustomModesList = this.sDeviceCV.CustomFormats.Control.Requested.GetModeList();

                for (int i = 0; i < dispCustomModesList.Count; i++)
                {
                    if (this.DisplayCustModeToListString(dispCustomModesList[i]) == selectedTiming)
                    {
                        (this.args.iDBAspect.SAspect.IAspect as IDeviceCV).RemoveCustomFormatMode(dispCustomModesList[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Starts from currCVMode and overwrites size, refresh and interlace flag from the first
        /// requested or fixed mode whose display string equals the selection, then applies the
        /// result. The applied size is the mode width and height, not the base size. If nothing
        /// matches, the values passed to ApplyFormat are those of currCVMode.
        /// </summary>
        private void btnApplyFormat_Click(object sender, EventArgs e)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                ModeInfo modeInfo = this.currCVMode;

                string selectedTiming = (string)this.lbTimings.SelectedItem;

                List<DisplayCustomizedMode> dispCustomModesList = this.sDeviceCV.CustomFormats.Control.Requested.GetModeList();

                // Fixed formats are appended after the requested modes so one loop searches both;
                // when both have the same text, the requested mode is found first.
                for (int i = 0; i < this.internalModeList.Count; i++)
                {
                    dispCustomModesList.Add(this.internalModeList[i]);
                }

                for (int i = 0; i < dispCustomModesList.Count; i++)
                {
                    if (this.DisplayCustModeToListString(dispCustomModesList[i]) == selectedTiming)
                    {
                        modeInfo.XRes = dispCustomModesList[i].modeWidth;
                        modeInfo.YRes = dispCustomModesList[i].modeHeight;
                        modeInfo.RefreshRate = dispCustomModesList[i].RefreshRate;

                        // Example: selecting the 480i30 entry gives 720x480 at 30 with
                        // ModeValue.Interlaced, and 480p60 gives 720x480 at 60 with
                        // ModeValue.None.
                        if ((uint)DisplayCustomizedMode.ModeSettings.interlaced == (dispCustomModesList[i].ModeFlag & (uint)DisplayCustomizedMode.ModeSettings.interlaced))
                        {
                            modeInfo.ModeFlag = (int)ModeValue.Interlaced;
                        }
                        else
                        {
                            modeInfo.ModeFlag = (int)ModeValue.None;
                        }

                        break;
                    }
                }

                this.ApplyFormat(modeInfo);
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Sets the three buttons from the selected entry. Fixed formats and entries with the
        /// standard or optimized label allow only Apply. Custom entries allow Remove unless they
        /// are the current mode. Selecting the current mode then disables Apply, and Add is enabled
        /// whenever the current resolution is a supported base format. Later steps override earlier
        /// ones, so the order of the checks decides the final state.
        /// </summary>
        private void lbTimings_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
            StringHolder sH = DB_DeviceCV.stringHolder;
            
            IDBForm iDBForm = DBUI.IDBForm;
            
                if (null != sH && null != iDBForm)
                {
                    bool predefinedSelected = false;
                    string selectedTiming = (string)lbTimings.SelectedItem;
                    // Valid only because PopulateUI lists all fixed formats first and requested
                    // custom modes after them; a negative value means a fixed entry is selected.
                    int customModeIndex = lbTimings.SelectedIndex - this.internalModeList.Count;

                    for (int i = 0; i < this.internalModeList.Count; i++)
                    {
                        if (selectedTiming == this.DisplayCustModeToListString(this.internalModeList[i]))
                        {
                            this.btnRemove.Enabled = false;
                            this.btnAdd.Enabled = false;
                            this.btnApplyFormat.Enabled = true;
                            predefinedSelected = true;
                        }
                    }

                    if (selectedTiming.Contains(sH.StandardFormatText) || selectedTiming.Contains(sH.OptimizedFormatText))
                    {
                        this.btnRemove.Enabled = false;
                        this.btnAdd.Enabled = false;
                        this.btnApplyFormat.Enabled = true;
                    }

                    if (selectedTiming.Contains(sH.CustomFormatText))
                    {
                        // allow removal
                        List<DisplayCustomizedMode> dispCustomModesList =
                            this.sDeviceCV.CustomFormats.Control.Requested.GetModeList();

                        // An index out of range leaves Remove in its previous state. Example: with
                        // two fixed formats listed, selecting index 3 checks requested mode 1.
                        if ((customModeIndex >= 0) && (customModeIndex < dispCustomModesList.Count))
                        {
                            DisplayCustomizedMode tmp = dispCustomModesList[customModeIndex];
                            if ((currCVMode.XRes == tmp.modeWidth) && (currCVMode.YRes == tmp.modeHeight) &&
                                (currCVMode.RefreshRate == tmp.RefreshRate))
                            {
                                this.btnRemove.Enabled = false;
                            }
                            else
                            {
                                this.btnRemove.Enabled = true;
                            }
                        }

                        // Apply Format is allowed when nothing is pending or the selected mode is already in the current list
                        bool applyEnabled = (this.sDeviceCV.CustomFormats.Control.Current == this.sDeviceCV.CustomFormats.Control.Requested);

                        if (!applyEnabled)
                        {
                            List<DisplayCustomizedMode> requestedModesList =
                                this.sDeviceCV.CustomFormats.Control.Requested.GetModeList();

                            // Uses the same index offset as the Remove check above; List.Contains
                            // compares the elements with their type's Equals.
                            if ((customModeIndex >= 0) && (customModeIndex < requestedModesList.Count))
                            {
                                if (this.sDeviceCV.CustomFormats.Control.Current.GetModeList().Contains(
                                        requestedModesList[customModeIndex]))
                                {
                                    applyEnabled = true;
                                }
                            }
                        }

                        this.btnApplyFormat.Enabled = applyEnabled;

                        // do not allow adding a new custom mode
                        this.btnAdd.Enabled = false;
                    }

                    // parse the selection string
                    string[] timing = (selectedTiming).Split(new Char[] { ' ' });

                    // Same parsing as in PopulateUI: the first space-separated token is dropped
                    // and the rest are joined without spaces before the substring checks against
                    // currCVMode.
                    selectedTiming = string.Empty;

                    for (int i = 1; i < timing.Length; i++)
                    {
                        selectedTiming += timing[i];
                    }

                    // check if selcted timing is the same as current
                    if (selectedTiming.Contains(this.currCVMode.XRes.ToString()) &&
                        selectedTiming.Contains(this.currCVMode.YRes.ToString()) &&
                        selectedTiming.Contains(this.currCVMode.RefreshRate.ToString()))
                    {
                        // do not allow applying the same mode
                        this.btnApplyFormat.Enabled = false;

                        // At this step Add is enabled only for a standard-labelled entry that is
                        // not one of the fixed formats.
                        if (selectedTiming.Contains(sH.StandardFormatText) && !predefinedSelected)
                        {
                            this.btnAdd.Enabled = true;
                        }
                    }

                    // Runs last, so a current resolution that matches a supported base format
                    // enables Add whatever was chosen above.
                    for (int i = 0; i < this.sDeviceCV.CustomFormats.SupportedBaseFormats.Count; i++)
                    {
                        if (this.currCVMode.YRes == this.sDeviceCV.CustomFormats.SupportedBaseFormats[i].baseModeHeight)
                        {
                            if (this.currCVMode.XRes == this.sDeviceCV.CustomFormats.SupportedBaseFormats[i].baseModeWidth)
                            {
                                this.btnAdd.Enabled = true;
                                break;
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
        /// Shows the one-time warning, then asks the device interface to add the mode, but only
        /// while the allowed count exceeds the number of requested custom modes. Example: with 3
        /// allowed and 2 requested the mode is added; if the count then reads 2, 3 == 2 + 1 holds
        /// and the limit message appears. A null cached device only logs an error.
        /// </summary>
        private void AddTiming(DisplayCustomizedMode modeToAdd)
        {
            SDeviceCV lSDeviceCV = this.sDeviceCV;
            
            if (null != lSDeviceCV)
            {
                // The warning setting is stored under the aspect's instance name, so each device
                // instance keeps its own choice.
                String[] registryPrefixes = new String[] { ((INamed)args.iDBAspect).InstanceName };
                
                // show the format WARNING once
                if (false == Settings.ReadDismissable(registryPrefixes, FORMAT_DISMISSABLE))
                {
                    ICustomFormatSelectionWarningDialog iWarningDialog =
                        CustomFormatSelectionDialogFactory.NewICustomFormatSelectionWarningDialog();

                    // The setting is written only when the warning is confirmed with OK, storing
                    // the dialog's HideMessage choice; any other result leaves it unset, so the
                    // warning appears again next time.
                    if (DialogResult.OK == iWarningDialog.ShowFormatSelectionWarningDialog())
                    {
                        Settings.WriteDismissable(
                            registryPrefixes, FORMAT_DISMISSABLE, iWarningDialog.HideMessage);
                    }
                }

                // Add the the new mode in the CVDeviceCV
                if (lSDeviceCV.CustomFormats.NumOfAllowedCustomizedModes.Current >
                    lSDeviceCV.CustomFormats.Control.Requested.NumberOfCustomModes)
                {
                    StringHolder sH = DB_DeviceCV.stringHolder;
            
                    IDBForm iDBForm = DBUI.IDBForm;
            
                    // The add call happens only when the string holder and dashboard form exist,
                    // since the limit message needs them.
                    if (null != sH && null != iDBForm)
                    {
                        (this.args.iDBAspect.SAspect.IAspect as IDeviceCV).AddCustomFormatMode(modeToAdd);

                        if (lSDeviceCV.CustomFormats.NumOfAllowedCustomizedModes.Current ==
                            (lSDeviceCV.CustomFormats.Control.Requested.NumberOfCustomModes + 1))
                        {
                            MessageBox.Show(null,
                               sH.AddModeWarningText,
                               sH.AdvancedTimingsItemText,
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Information);
                        }
                    }
                }
            }
            else
            {
                LogMessages.LogError("sDeviceCV is null in AddTiming(...)!");
            }
        }

        /// <summary>
        /// Pushes the mode to the device's adapter: it becomes the client and requested mode, and
        /// the adapter is Put. A requested interlaced panning mode is switched to progressive and
        /// Put on the caste. Mode refreshes are then queued for the adapter and each enabled
        /// cousin, and the change is applied once with ApplyType.User. Any failure is logged and
        /// stops the sequence at that step.
        /// </summary>
        private void ApplyFormat(ModeInfo modeToApply)
        {
            try
            {
                IGraphicsCaste iGCaste = args.iDBAspect.Adapter.Caste.SCaste.ICaste as IGraphicsCaste;
                SGraphicsAdapter saGraphics = iGCaste.GetSAdapter(this.sDeviceCV.DeviceInfo.ActualAdapterIndex) as SGraphicsAdapter;
                SGraphicsCaste scGraphics = args.iDBAspect.Adapter.Caste.SCaste as SGraphicsCaste;

                saGraphics.DisplaysManagerInfo.Mode.Control.Client = modeToApply;
                saGraphics.DisplaysManagerInfo.Mode.Control.Requested = saGraphics.DisplaysManagerInfo.Mode.Control.Client;
                saGraphics.IAdapter.Put(saGraphics);

                if (scGraphics.DisplaysOptionsInfo.PanningMode.Control.Requested == PanningMode.Interlaced)
                {
                    scGraphics.DisplaysOptionsInfo.PanningMode.Control.Requested = PanningMode.Progressive;
                    scGraphics.ICaste.Put(scGraphics);
                }

                // Get cousins and refresh their modes as well
                List<Int32> cousins = null;
                int nrOfCousins = iGCaste.GetEnabledCousins(saGraphics.Index, out cousins);

                iGCaste.RequestRefreshAdapterModeLater(saGraphics.Index);

                // The count returned, not the list, decides whether the cousins are walked.
                if (nrOfCousins > 0)
                {
                    for (int i = 0; i < cousins.Count; i++)
                    {
                        int cousinIndex = (int) cousins[i];
                        iGCaste.RequestRefreshAdapterModeLater(cousinIndex);
                    }
                }

                scGraphics.IComponent.Apply(ApplyType.User);
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Counts requested custom modes whose flag equals exactly one of the five listed values;
        /// flags with any other bit combination are not counted, and an empty list gives 0.
        /// </summary>
        private int GetNumberOfCustomModes()
        {
            uint interlacedMode = 1;
            uint underscanModeOnInterlaced = 9;
            uint progressiveMode = 7;
            uint underscanModeOnProgressive = 15;
            int counter = 0;
            DisplayCustomizedMode dispCustomized = new DisplayCustomizedMode();
            List<DisplayCustomizedMode> dcm = sDeviceCV.CustomFormats.Control.Requested.GetModeList();

            for (int i = 0; i < dcm.Count; i++)
            {
                dispCustomized = dcm[i];
                if ((interlacedMode == dispCustomized.ModeFlag) ||
                    (underscanModeOnInterlaced == dispCustomized.ModeFlag) ||
                    (progressiveMode == dispCustomized.ModeFlag) ||
                    (underscanModeOnProgressive == dispCustomized.ModeFlag) ||
                    (0 == dispCustomized.ModeFlag))
                {
                    counter++;
                }
            }

            return counter;
        }

        /// <summary>
        /// Builds the list text from the GetModeString name, the format label, and then the mode
        /// size and refresh. Example: the 480p60 fixed format gives "480p60 &lt;standard text&gt; (
        /// 720 x 480 @ 60Hz )". Every list comparison in this class matches modes by this string.
        /// </summary>
        private string DisplayCustModeToListString(DisplayCustomizedMode modeInfo)
        {
            string retString = "";
            string standardFormatString = "";

            retString = this.GetModeString(modeInfo);

            StringHolder sH = DB_DeviceCV.stringHolder;
            
            IDBForm iDBForm = DBUI.IDBForm;
            
            // Without the string holder or dashboard form the label is empty, which leaves two
            // spaces between the name and the size.
            if (null != sH && null != iDBForm)
            {
                // A flag with underscanNotDisabled gets the standard label. Otherwise both bit 4
                // and bit 2 give the optimized label, neither gives the custom label, and just one
                // of them gives no label.
                if ((uint)DisplayCustomizedMode.ModeSettings.underscanNotDisabled ==
                    (modeInfo.ModeFlag & (uint)DisplayCustomizedMode.ModeSettings.underscanNotDisabled))
                {
                    standardFormatString = sH.StandardFormatText;
                }
                else if (4u == (modeInfo.ModeFlag & 4u) &&
                         2u == (modeInfo.ModeFlag & 2u))
                {
                    standardFormatString = sH.OptimizedFormatText;
                }
                else if (4u != (modeInfo.ModeFlag & 4u) &&
                         2u != (modeInfo.ModeFlag & 2u))
                {
                    standardFormatString = sH.CustomFormatText;
                }
            }

            retString += " " + standardFormatString;

            string bothResolutions;
            bothResolutions = modeInfo.modeWidth + " x " + modeInfo.modeHeight;
            retString += " ( " + bothResolutions + " @ " + modeInfo.RefreshRate.ToString() + "Hz )";

            return retString;
        }

        /// <summary>
        /// Returns the base height, "i" or "p", and the refresh; for example 576, interlaced and 25
        /// give "576i25". When the mode's own flag lacks underscanNotDisabled, the flag of the
        /// supported base format with the same base size and refresh is used instead. If that flag
        /// still lacks the bit, an exception is thrown to the caller's catch.
        /// </summary>
        private string GetModeString(DisplayCustomizedMode modeInfo)
        {
            string retString = string.Empty;
            int modeflag = modeInfo.ModeFlag;

            if ((uint)DisplayCustomizedMode.ModeSettings.underscanNotDisabled != (modeInfo.ModeFlag
                & (uint)DisplayCustomizedMode.ModeSettings.underscanNotDisabled))
            {
                for (int i = 0; i < this.sDeviceCV.CustomFormats.SupportedBaseFormats.Count; i++)
                {
                    if (modeInfo.baseModeHeight == this.sDeviceCV.CustomFormats.SupportedBaseFormats[i].baseModeHeight)
                    {
                        if (modeInfo.baseModeWidth == this.sDeviceCV.CustomFormats.SupportedBaseFormats[i].baseModeWidth)
                        {
                            if (modeInfo.RefreshRate == this.sDeviceCV.CustomFormats.SupportedBaseFormats[i].RefreshRate)
                            {
                                modeflag = this.sDeviceCV.CustomFormats.SupportedBaseFormats[i].ModeFlag;
                                break;
                            }
                        }
                    }
                }
            }

            if ((uint)DisplayCustomizedMode.ModeSettings.underscanNotDisabled ==
                (modeflag & (uint)DisplayCustomizedMode.ModeSettings.underscanNotDisabled))
            {
                if ((uint)DisplayCustomizedMode.ModeSettings.interlaced == (modeflag &
                                                                     (uint)DisplayCustomizedMode.ModeSettings.interlaced))
                {
                    retString = modeInfo.baseModeHeight + "i" + modeInfo.RefreshRate.ToString();
                }
                else
                {
                    retString = modeInfo.baseModeHeight + "p" + modeInfo.RefreshRate.ToString();
                }
            }
            else
            {
                throw new Exception("Not supported base mode!!!");
            }

            return retString;
        }

        /// <summary>
        /// Compares the mode's display string with each list entry using exact string equality; an
        /// empty list gives false.
        /// </summary>
        private bool TimingsListBoxContainsMode(DisplayCustomizedMode modeInfo)
        {
            string timingsString = this.DisplayCustModeToListString(modeInfo);
            bool ret = false;

            for (int i = 0; i < this.lbTimings.Items.Count; i++)
            {
                if (((string)this.lbTimings.Items[i]).Equals(timingsString))
                {
                    ret = true;
                    break;
                }
            }

            return ret;
        }

        #endregion Support Functions

        #region Dispose

        /// <summary>
        /// Marks the form disposed first so the guards reject further calls, then, for an explicit
        /// dispose, runs Reset and disposes the designer components. base.Dispose runs in finally,
        /// so it happens even if Reset throws; a second call does nothing.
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

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: all timing controls sit inside timingsGroupBox and the disconnect
        /// message inside gpBoxDisconnected, with sizes, text and image taken from the form's
        /// resources. It also wires the three button handlers and the list selection handler.
        /// gpBoxDisconnected is added to the form before timingsGroupBox, so it starts in front of
        /// it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedTimingsForm));
            this.timingsGroupBox = new System.Windows.Forms.GroupBox();
            this.btnApplyFormat = new System.Windows.Forms.Button();
            this.lblCreateCustom = new System.Windows.Forms.Label();
            this.timingsPictureBox = new System.Windows.Forms.PictureBox();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lbTimings = new System.Windows.Forms.ListBox();
            this.lblCustomTimeText = new System.Windows.Forms.Label();
            this.gpBoxDisconnected = new System.Windows.Forms.GroupBox();
            this.labelDisconnectMsg = new System.Windows.Forms.Label();
            this.timingsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timingsPictureBox)).BeginInit();
            this.gpBoxDisconnected.SuspendLayout();
            this.SuspendLayout();
            // 
            // timingsGroupBox
            // 
            this.timingsGroupBox.Controls.Add(this.btnApplyFormat);
            this.timingsGroupBox.Controls.Add(this.lblCreateCustom);
            this.timingsGroupBox.Controls.Add(this.timingsPictureBox);
            this.timingsGroupBox.Controls.Add(this.btnRemove);
            this.timingsGroupBox.Controls.Add(this.btnAdd);
            this.timingsGroupBox.Controls.Add(this.lbTimings);
            this.timingsGroupBox.Controls.Add(this.lblCustomTimeText);
            this.timingsGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.timingsGroupBox, "timingsGroupBox");
            this.timingsGroupBox.Name = "timingsGroupBox";
            this.timingsGroupBox.TabStop = false;
            // 
            // btnApplyFormat
            // 
            resources.ApplyResources(this.btnApplyFormat, "btnApplyFormat");
            this.btnApplyFormat.Name = "btnApplyFormat";
            this.btnApplyFormat.Click += new System.EventHandler(this.btnApplyFormat_Click);
            // 
            // lblCreateCustom
            // 
            this.lblCreateCustom.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblCreateCustom, "lblCreateCustom");
            this.lblCreateCustom.Name = "lblCreateCustom";
            // 
            // timingsPictureBox
            // 
            resources.ApplyResources(this.timingsPictureBox, "timingsPictureBox");
            this.timingsPictureBox.Name = "timingsPictureBox";
            this.timingsPictureBox.TabStop = false;
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lbTimings
            // 
            resources.ApplyResources(this.lbTimings, "lbTimings");
            this.lbTimings.Name = "lbTimings";
            this.lbTimings.SelectedIndexChanged += new System.EventHandler(this.lbTimings_SelectedIndexChanged);
            // 
            // lblCustomTimeText
            // 
            this.lblCustomTimeText.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblCustomTimeText, "lblCustomTimeText");
            this.lblCustomTimeText.Name = "lblCustomTimeText";
            // 
            // gpBoxDisconnected
            // 
            this.gpBoxDisconnected.Controls.Add(this.labelDisconnectMsg);
            this.gpBoxDisconnected.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.gpBoxDisconnected, "gpBoxDisconnected");
            this.gpBoxDisconnected.Name = "gpBoxDisconnected";
            this.gpBoxDisconnected.TabStop = false;
            // 
            // labelDisconnectMsg
            // 
            this.labelDisconnectMsg.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.labelDisconnectMsg, "labelDisconnectMsg");
            this.labelDisconnectMsg.Name = "labelDisconnectMsg";
            // 
            // AdvancedTimingsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gpBoxDisconnected);
            this.Controls.Add(this.timingsGroupBox);
            this.Name = "AdvancedTimingsForm";
            this.timingsGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timingsPictureBox)).EndInit();
            this.gpBoxDisconnected.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
