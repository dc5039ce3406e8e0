/*
 * Hosts a dashboard page that lists component-video timings for one display device and lets the
 * user add, remove and apply them. Show resolves the device snapshot (SDeviceCV) from the node's
 * aspect, then either brings up the disconnected group box or fills the list, and finally connects
 * the aspect; Hide and Dispose both go through Reset. PopulateUI first lists the enabled built-in
 * modes from PopulateInternalModeList, then the requested custom modes, and selects the entries
 * that match the adapter's current mode. Each list item is a string built by
 * DisplayCustModeToListString, and the click handlers find modes again by comparing those exact
 * strings, so this text format ties every handler together. Adding goes through a selection dialog
 * that calls back IsCustomFormatValid, and applying writes the chosen mode to the graphics
 * adapter.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.ResourceManagement.Foundation.Private;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared;
using VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Dashboard
{
    using CustomFormats = global::VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared.CustomFormats;

    /// <summary>
    /// Offsets Advanced form.
    /// </summary>
    internal sealed partial class AdvancedTimingsForm : UserControl, ICustomFormatValidator, IDBPageForm
    {
        /// <summary>
        /// Settings key, stored under the aspect's instance name, that records whether the
        /// custom-format warning in AddTiming was dismissed.
        /// </summary>
        private static readonly string FORMAT_DISMISSABLE = "HDTVCustomFormatWarning";

        /// <summary>
        /// Object name passed to every ObjectDisposedException this form throws once Dispose has
        /// run.
        /// </summary>
        private static readonly string FORM_NAME = "AdvancedTimingsForm";
        /// <summary>
        /// These values match what btnApplyFormat writes into ModeInfo.ModeFlag: 2 for a list entry
        /// whose DisplayCustomizedMode flag has bit 8, and 0 otherwise; btnAdd_Click tests bit 2 of
        /// the current mode the same way.
        /// </summary>
        private const int VISTA_INTERLACED = 2;
        private const int VISTA_PROGRESSIVE = 0;
        private const int FIRST_CONTROLLER_INDEX = 0;
        private const int SECOND_CONTROLLER_INDEX = 1;

        /// <summary>
        /// Delegates bound to AspectValueChanges and AdapterValueUpdated. They are created once in
        /// the constructor, so the same instances stay available for the form's whole life.
        /// </summary>
        private readonly NotifyCCAA cvNotifyAspectValueChanges;
        private readonly NotifyCCAA cvNotifyAdapterValueUpdated;
        /// <summary>
        /// Holds the built-in modes enabled on the device and is rebuilt by
        /// PopulateInternalModeList. PopulateUI always places these first in lbTimings, so a list
        /// index minus this count gives the index into the requested custom mode list.
        /// </summary>
        private List<DisplayCustomizedMode> internalModeList = new List<DisplayCustomizedMode>();

        /// <summary>
        /// The adapter's current display mode, refreshed by PopulateUI when a driver is present. It
        /// is used to select matching list entries, to pick the base format when adding, and as the
        /// fallback mode when applying.
        /// </summary>
        private ModeInfo currCVMode = new ModeInfo();

        /// <summary>
        /// Gates btnAdd_Click. PopulateUI sets it only when custom formats are active; otherwise it
        /// keeps its previous value.
        /// </summary>
        private bool cvEnabled = false;

        /// <summary>
        /// Latest device snapshot. AspectValueChanges replaces it only with a newer one, and Reset
        /// clears it so the next Show resolves it again.
        /// </summary>
        private SDeviceCV sDeviceCV = null;

        /// <summary>
        /// Gates AspectValueChanges and the aspect disconnect in Reset.
        /// </summary>
        private bool showing = false;

        /// <summary>
        /// Set once at the start of Dispose; the public entry points and handlers check it and
        /// throw ObjectDisposedException.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Copied from the snapshot in Show. When true, the list is filled without regard to
        /// display state, and ShowDisconnectedGroupBox always hides its group box.
        /// </summary>
        private bool nullDriver = false;

        /// <summary>
        /// Scratch mode reused by every IsCustomFormatValid call. Only its size and refresh fields
        /// are written there; its ModeFlag is never set in this class.
        /// </summary>
        private DisplayCustomizedMode dcms = new DisplayCustomizedMode();

        /// <summary>
        /// Construction arguments. Show overwrites iDBAspect with the shown node's aspect, and most
        /// device calls go through that field.
        /// </summary>
        private DB_DeviceCVControlArgs args;

        /// <summary>
        ///  custom mode info 576i
        /// </summary>
        private DisplayCustomizedMode cModeInfo576i = new DisplayCustomizedMode();

        /// <summary>
        ///  custom mode info 576p
        /// </summary>
        private DisplayCustomizedMode cModeInfo576p = new DisplayCustomizedMode();

        /// <summary>
        ///  custom mode info 480i
        /// </summary>
        private DisplayCustomizedMode cModeInfo480i = new DisplayCustomizedMode();

        /// <summary>
        ///  custom mode info 480p
        /// </summary>
        private DisplayCustomizedMode cModeInfo480p = new DisplayCustomizedMode();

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

        /// <summary>
        /// Constructor for AdvancedTimingsForm.
        /// </summary>
        /// <param name="_args">Input args.</param>
        internal AdvancedTimingsForm(
                                DB_DeviceCVControlArgs _args)
        {
            // Controls are created first so that the resource step below and every later method
            // find them.
            this.InitializeComponent();

            ResourceManager.ApplyResources((Control)this);

            args = _args;

            // The snapshot is resolved here only when an aspect was passed in; otherwise Show
            // resolves it from the node.
            if (null != _args.iDBAspect)
            {
                sDeviceCV = ((HAspect)args.iDBAspect).SAspect as SDeviceCV;
            }

            dcms = new DisplayCustomizedMode();

            cvNotifyAspectValueChanges =
                new NotifyCCAA(this.AspectValueChanges);

            cvNotifyAdapterValueUpdated =
                new NotifyCCAA(this.AdapterValueUpdated);

            showing = false;
            disposed = false;

            // The page starts hidden and becomes visible only through Show(IDBTreePage).
            this.Hide();
        }

        /// <summary>
        /// This method implements IDBPageFrom.Show.
        /// Parameters should not be null.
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

            // The shown node's aspect replaces the one from construction, so every later call
            // through args acts on this node.
            args.iDBAspect = nodeToShow.IDBAspect;
            // A snapshot left by the constructor or by an earlier Show is kept. Reset clears it,
            // so a page that was hidden and shown again resolves a fresh one.
            if (null == sDeviceCV)
            {
                sDeviceCV = ((HAspect)args.iDBAspect).SAspect as SDeviceCV;
            }

            nullDriver = sDeviceCV.NullDriver;

            // The node's visibility follows the custom-formats flag only when a driver is present.
            if (!nullDriver && (null != sDeviceCV))
            {
                nodeToShow.Visible = sDeviceCV.CustomFormats.VisibleToPRIRETIA;
            }

            (timingsPictureBox.Image as Bitmap).MakeTransparent(Color.Yellow);

            // Tooltips are added only when both the shared string holder and the dashboard form
            // exist; the same pair gates every text lookup in this class.
            StringHolder stringHolder = DB_DeviceCV.stringHolder;
            IDBForm iDBForm = DBUI.IDBForm;
            if (null != iDBForm && stringHolder != null)
            {
                DBUI.IDBForm.AddToolTip(this.btnAdd, stringHolder.AddButtonTooltip);
                DBUI.IDBForm.AddToolTip(this.btnRemove, stringHolder.RemoveButtonTooltip);
                DBUI.IDBForm.AddToolTip(this.btnApplyFormat, stringHolder.ApplyFormatTooltip);
            }

            // The control is made visible before the state check below, which decides between the
            // disconnected group box and the filled list.
            this.Show();

            // With a driver, any display state other than DevicePropertyState_Disconnected brings
            // up gpBoxDisconnected. Only the DevicePropertyState_Disconnected state hides it and
            // fills the list, and a null snapshot does neither. Without a driver, the list is
            // always filled.
            if (!nullDriver)
            {
                if (null != sDeviceCV &&
                DevicePropertyState.DevicePropertyState_Disconnected !=
                    sDeviceCV.DeviceInfo.DisplayState)
                {
                    ShowDisconnectedGroupBox(true);
                }
                else if (null != sDeviceCV &&
                    DevicePropertyState.DevicePropertyState_Disconnected ==
                        sDeviceCV.DeviceInfo.DisplayState)
                {
                    ShowDisconnectedGroupBox(false);
                    PopulateUI(sDeviceCV);
                }
            }
            else
            {
                ShowDisconnectedGroupBox(false);
                PopulateUI(sDeviceCV);
            }

            // Connects the aspect after the UI is set up; Reset undoes this through
            // DBAspectDisconnect.
            DBAspectConnect(args.iDBAspect);
        }

        /// <summary>
        /// This method implements IDBPageFrom.Show.
        /// Parameters should not be null.
        /// </summary>
        public void Show(IDBTreePage nodeToShow, IDBTreePage nodeToHide)
        {
            if (null == nodeToShow)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            // The node to hide is ignored; showing the new node is all this overload does.
            this.Show(nodeToShow);
        }

        /// <summary>
        /// This method implements IDBPageFrom.Hide.
        /// Parameters should not be null.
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

            // Reset hides the control, drops the snapshot and disconnects the aspect.
            this.Reset();
        }

        /// <summary>
        /// This method implements IDBPageFrom.Hide.
        /// Parameters should not be null.
        /// </summary>
        public void Hide(IDBTreePage nodeToHide, IDBTreePage nodeToShow)
        {
            if (null == nodeToHide)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            // The node to show is ignored by this overload.
            this.Hide(nodeToHide);
        }

        /// <summary>
        /// This method implements IDBPageFrom.ShowDefault.
        /// </summary>
        public bool ShowDefault()
        {
            // Always returns false.
            return false;
        }

        /// <summary>
        /// This method implements IDBPageFrom.SetDefaults.
        /// </summary>
        public void SetDefaults()
        {
            // Apart from the disposed check, there is nothing to restore.
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
        }

        /// <summary>
        /// This method implements ICustomFormatValidator.IsCustomFormatValid.
        /// </summary>
        /// <param name="mode"> Mode to check validity </param>
        /// <returns> Checking validity result </returns>
        public bool IsCustomFormatValid(CustomModeInfo mode)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // Starts false, so any exception reports the mode as invalid and does not fail the
            // caller; a failed IDeviceCV cast also ends up here. The selection dialog opened in
            // btnAdd_Click gets this form as its validator.
            bool cRetVal = false;
            try
            {
                // Only the base size, mode size and refresh rate are copied; the device judges
                // validity from this scratch mode.
                dcms.baseModeWidth = mode.BaseModeWidth;
                dcms.baseModeHeight = mode.BaseModeHeight;
                dcms.modeWidth = mode.ModeWidth;
                dcms.modeHeight = mode.ModeHeight;
                dcms.RefreshRate = mode.RefreshRate;

                cRetVal = (((HAspect)args.iDBAspect).SAspect.IAspect as IDeviceCV).
                                    IsComponentVideoCustomizedModeValid(dcms);
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }

            return cRetVal;
        }

        /// <summary>
        /// Returns the timings picture box.
        /// </summary>
        private PictureBox GetTimingsPictureBox()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // The check above prevents the designer control from being handed out after Dispose.
            return this.timingsPictureBox;
        }

        /// <summary>
        /// Callback from SDeviceCV messaging system when aspect
        /// values needed updating.
        /// </summary>
        /// <param name="newSCCAA"> Updated aspect settings. </param>
        public void AspectValueChanges(
            SCCAA newSCCAA)
        {
            // The cast runs before the disposed check. A value that is not an SAspect becomes null
            // and is logged below as an invalid SDeviceCV.
            SAspect newSAspect = newSCCAA as SAspect;

            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // Notifications are dropped while showing is false.
            if (true == showing)
            {
                try
                {
                    SDeviceCV s = newSAspect as SDeviceCV;
                    if (null == s)
                    {
                        LogMessages.LogError("Invalid SDeviceCV");
                    }
                    else
                    {
                        // The new snapshot is stored only when IsNewerThan returns true against
                        // the held one. It is then stored both here and on the aspect, so the
                        // aspect and the page hold the same object.
                        if (s.IsNewerThan(this.sDeviceCV))
                        {
                            sDeviceCV = s;
                            ((HAspect)args.iDBAspect).SAspect = sDeviceCV;

                            // The display-state choice from Show, applied to the new snapshot.
                            if (DevicePropertyState.DevicePropertyState_Disconnected != s.DeviceInfo.DisplayState)
                            {
                                ShowDisconnectedGroupBox(true);
                            }
                            else if (DevicePropertyState.DevicePropertyState_Disconnected == s.DeviceInfo.DisplayState)
                            {
                                ShowDisconnectedGroupBox(false);
                                PopulateUI(s);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogMessages.Exception(ex);
                }
            } // showing == true
        }

        /// <summary>
        /// Callback from SDeviceCV messaging system when adapter
        /// values needed updating.
        /// </summary>
        /// <param name="newSCCAA"> Updated aspect settings. </param>
        public void AdapterValueUpdated(
            SCCAA newSCCAA)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // The passed settings are not read; the held snapshot is checked again.
            try
            {
                if (!nullDriver)
                {
                    if (null != sDeviceCV &&
                        DevicePropertyState.DevicePropertyState_Disconnected !=
                            sDeviceCV.DeviceInfo.DisplayState)
                    {
                        ShowDisconnectedGroupBox(true);
                    }
                    else if (null != sDeviceCV &&
                        DevicePropertyState.DevicePropertyState_Disconnected ==
                            sDeviceCV.DeviceInfo.DisplayState)
                    {
                        ShowDisconnectedGroupBox(false);
                        PopulateUI(sDeviceCV);
                    }
                }
                else
                {
                    // With no driver this asks for the group box, but ShowDisconnectedGroupBox
                    // hides it whenever nullDriver is true.
                    ShowDisconnectedGroupBox(true);
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Resets the form and restores default values.
        /// </summary>
        private void Reset()
        {
            this.Hide();

            // Dropping the snapshot makes the next Show resolve it from the node's aspect.
            sDeviceCV = null;

            IDBAspect iDBAspect = args.iDBAspect;
            // The disconnect runs only while showing is true.
            if (true == showing)
            {
                DBAspectDisconnect(iDBAspect);
            }
        }

        /// <summary>
        /// Populates the Advanced screen with default values.
        /// </summary>
        /// <param name="s"> SDeviceCV to populate with. </param>
        private void PopulateUI(
            SDeviceCV s)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                // All three buttons start disabled on every refresh.
                // lbTimings_SelectedIndexChanged enables them for the selected item, and the
                // SetSelected calls below can raise that event.
                this.btnRemove.Enabled = false;
                this.btnAdd.Enabled = false;
                this.btnApplyFormat.Enabled = false;

                if (!nullDriver)
                {
                    // Set Current Mode
                    currCVMode = this.GetCurrentCVMode(s);

                    // Load The Listbox Contents
                    lbTimings.Items.Clear();
                    // Built-in modes go in first; the index arithmetic in
                    // lbTimings_SelectedIndexChanged relies on this order.
                    PopulateInternalModeList();

                    // BeginUpdate and EndUpdate suppress repainting while the items are added.
                    lbTimings.BeginUpdate();
                    for (int i = 0; i < internalModeList.Count; ++i)
                    {
                        lbTimings.Items.Add(this.DisplayCustModeToListString(internalModeList[i]));
                    }

                    lbTimings.EndUpdate();

                    // Requested custom modes are appended only when no item with the same text is
                    // already listed, so a custom mode whose text equals a listed one is shown
                    // once.
                    if (s.CustomFormats.Active)
                    {
                        CustomFormats customFormats = s.CustomFormats.Control.Requested;
                        List<DisplayCustomizedMode> modeTimings = customFormats.GetModeList();

                        lbTimings.BeginUpdate();

                        for (int i = 0; i < modeTimings.Count; ++i)
                        {
                            if (!TimingsListBoxContainsMode(modeTimings[i]))
                            {
                                lbTimings.Items.Add(this.DisplayCustModeToListString(modeTimings[i]));
                            }
                        }

                        lbTimings.EndUpdate();

                        // With a driver, adding is allowed only when the display state is
                        // DevicePropertyState_Disconnected, the same state in which the list is
                        // filled.
                        cvEnabled = (s.DeviceInfo.DisplayState == DevicePropertyState.DevicePropertyState_Disconnected);
                    }

                    // Selects the items that show the current mode. The first space-separated
                    // token, the mode name, is dropped and the rest is joined without spaces. For
                    // example, '480p60 T ( 720 x 480 @ 60Hz )', with T standing for the type text,
                    // becomes 'T(720x480@60Hz)', which passes all three tests for a current mode
                    // of 720x480 at 60.
                    for (int i = 0; i < lbTimings.Items.Count; ++i)
                    {
                        string[] strSplit = ((string)lbTimings.Items[i]).Split(' ');
                        string strNum = string.Empty;
                        for (int j = 1; j < strSplit.Length; ++j)
                        {
                            strNum += strSplit[j];
                        }

                        // The tests are substring checks on the joined text, not comparisons of
                        // parsed numbers.
                        if (strNum.Contains(currCVMode.XRes.ToString()) &&
                            strNum.Contains(currCVMode.YRes.ToString()) &&
                            strNum.Contains(currCVMode.RefreshRate.ToString()))
                        {
                            lbTimings.SetSelected(i, true);
                        }
                    }
                }
                else
                {
                    // The no-driver path repeats the same steps without reading the current mode,
                    // so currCVMode keeps its last value.
                    lbTimings.Items.Clear();
                    PopulateInternalModeList();

                    lbTimings.BeginUpdate();
                    for (int i = 0; i < internalModeList.Count; ++i)
                    {
                        lbTimings.Items.Add(this.DisplayCustModeToListString(internalModeList[i]));
                    }

                    lbTimings.EndUpdate();

                    if (s.CustomFormats.Active)
                    {
                        CustomFormats customFormats = s.CustomFormats.Control.Requested;
                        List<DisplayCustomizedMode> modeTimings = customFormats.GetModeList();

                        lbTimings.BeginUpdate();

                        for (int i = 0; i < modeTimings.Count; ++i)
                        {
                            if (!TimingsListBoxContainsMode(modeTimings[i]))
                            {
                                lbTimings.Items.Add(this.DisplayCustModeToListString(modeTimings[i]));
                            }
                        }

                        lbTimings.EndUpdate();

                        // Without a driver, adding is allowed whenever custom formats are active.
                        cvEnabled = true;
                    }

                    for (int i = 0; i < lbTimings.Items.Count; ++i)
                    {
                        string[] strSplit = ((string)lbTimings.Items[i]).Split(' ');
                        string strNum = string.Empty;
                        for (int j = 1; j < strSplit.Length; ++j)
                        {
                            strNum += strSplit[j];
                        }

                        if (strNum.Contains(currCVMode.XRes.ToString()) &&
                            strNum.Contains(currCVMode.YRes.ToString()) &&
                            strNum.Contains(currCVMode.RefreshRate.ToString()))
                        {
                            lbTimings.SetSelected(i, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and leaves the list partly filled, for example
                // GetModeString throwing for an unsupported base mode.
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Populate the internal mode list by using enumeration
        /// </summary>
        private void PopulateInternalModeList()
        {
            // The list is cleared first so that repeated calls do not duplicate entries. A mode is
            // added only when the device reports it as both supported and enabled, in the fixed
            // order 480i, 480p, 576i, 576p.
            internalModeList.Clear();

            // Populate the list
            if (true == sDeviceCV.FormatSettings.CustomSettings.Current.F_480i30_supported)
            {
                if (true == sDeviceCV.FormatSettings.CustomSettings.Current.F_480i30)
                {
                    // Interlaced built-ins carry flags 8 and 16 (24) and progressive ones carry
                    // only 16. GetModeString turns 16 with 8 into an 'i' name and 16 alone into a
                    // 'p' name, so this entry is listed as '480i30'.
                    cModeInfo480i = new DisplayCustomizedMode();
                    cModeInfo480i.baseModeHeight = 480;
                    cModeInfo480i.baseModeWidth = 720;
                    cModeInfo480i.modeHeight = 480;
                    cModeInfo480i.modeWidth = 720;
                    cModeInfo480i.RefreshRate = 30;
                    cModeInfo480i.ModeFlag = 0x00000008 | 0x00000010;

                    internalModeList.Add(cModeInfo480i);
                }
            }

            if (true == sDeviceCV.FormatSettings.CustomSettings.Current.F_480p60_supported)
            {
                if (true == sDeviceCV.FormatSettings.CustomSettings.Current.F_480p60)
                {
                    // Flag 16 alone gives the name '480p60'.
                    cModeInfo480p = new DisplayCustomizedMode();
                    cModeInfo480p.baseModeHeight = 480;
                    cModeInfo480p.baseModeWidth = 720;
                    cModeInfo480p.modeHeight = 480;
                    cModeInfo480p.modeWidth = 720;
                    cModeInfo480p.RefreshRate = 60;
                    cModeInfo480p.ModeFlag = 0x00000010;

                    internalModeList.Add(cModeInfo480p);
                }
            }

            if (true == sDeviceCV.FormatSettings.CustomSettings.Current.F_576i25_supported)
            {
                if (true == sDeviceCV.FormatSettings.CustomSettings.Current.F_576i25)
                {
                    // Flags 8 and 16 with base height 576 and rate 25 give '576i25'.
                    cModeInfo576i = new DisplayCustomizedMode();
                    cModeInfo576i.baseModeHeight = 576;
                    cModeInfo576i.baseModeWidth = 720;
                    cModeInfo576i.modeHeight = 576;
                    cModeInfo576i.modeWidth = 720;
                    cModeInfo576i.RefreshRate = 25;
                    cModeInfo576i.ModeFlag = 0x00000008 | 0x00000010;

                    internalModeList.Add(cModeInfo576i);
                }
            }

            if (true == sDeviceCV.FormatSettings.CustomSettings.Current.F_576p50_supported)
            {
                if (true == sDeviceCV.FormatSettings.CustomSettings.Current.F_576p50)
                {
                    // Flag 16 alone gives '576p50'.
                    cModeInfo576p = new DisplayCustomizedMode();
                    cModeInfo576p.baseModeHeight = 576;
                    cModeInfo576p.baseModeWidth = 720;
                    cModeInfo576p.modeHeight = 576;
                    cModeInfo576p.modeWidth = 720;
                    cModeInfo576p.RefreshRate = 50;
                    cModeInfo576p.ModeFlag = 0x00000010;

                    internalModeList.Add(cModeInfo576p);
                }
            }
        }

        /// <summary>
        /// Finds out whether the current mode is supported.
        /// </summary>
        /// <param name="modeList"> List of supported modes. </param>
        /// <param name="CurrMode"> Mode to check against. </param>
        private bool IsCurrentModeSupported(List<DisplayCustomizedMode> modeList,
                                                        ModeInfo CurrMode)
        {
            // Returns true at the first entry whose base width, base height and refresh rate equal
            // the mode's and whose flag has both bit 1 and bit 16 set; an empty list gives false.
            bool result = false;

            for (int i = 0; i < modeList.Count; ++i)
            {
                if (CurrMode.XRes == modeList[i].baseModeWidth)
                {
                    if (CurrMode.YRes == modeList[i].baseModeHeight)
                    {
                        if (CurrMode.RefreshRate == modeList[i].RefreshRate)
                        {
                            if ((1 & modeList[i].ModeFlag) == 1)
                            {
                                if((16 & modeList[i].ModeFlag) == 16)
                                {
                                    result = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Shows disconnected group box.
        /// </summary>
        /// <param name="bShow"> Parameter to show or hide the disconnected group box. </param>
        private void ShowDisconnectedGroupBox(bool bShow)
        {
            try
            {
                // When nullDriver is true, the argument is ignored and the group box is hidden.
                if (!nullDriver)
                {
                    if (bShow == false)
                    {
                        this.gpBoxDisconnected.Visible = false;
                    }
                    else
                    {
                        // The group box is moved to the origin and brought in front, so it covers
                        // timingsGroupBox, which has the same parent.
                        this.gpBoxDisconnected.Location = new Point(0, 0);
                        this.gpBoxDisconnected.BringToFront();
                        this.gpBoxDisconnected.Visible = true;
                    }
                }
                else
                {
                    this.gpBoxDisconnected.Visible = false;
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Gets current graphics adapter.
        /// </summary>
        /// <param name="s"> SDeviceCV. </param>
        private SGraphicsAdapter GetSGraphicsAdapter(SDeviceCV s)
        {
            // Returns null when the caste or adapter lookup fails; the failure is only logged.
            SGraphicsAdapter sGraphicsAdapter = null;
            try
            {
                IGraphicsCaste iGraphicsCaste = ((HAspect)args.iDBAspect).Adapter.Caste.SCaste.ICaste as IGraphicsCaste;
                // The adapter is picked by the device's actual adapter index, the same lookup that
                // ApplyFormat uses.
                sGraphicsAdapter = iGraphicsCaste.GetSAdapter(s.DeviceInfo.ActualAdapterIndex) as SGraphicsAdapter;
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }

            return sGraphicsAdapter;
        }

        /// <summary>
        /// Gets current modes.
        /// </summary>
        /// <param name="s"> SDeviceCV. </param>
        private ModeInfo GetCurrentCVMode(SDeviceCV s)
        {
            // A blank ModeInfo is the fallback. If the adapter lookup returned null, the
            // dereference below throws, the exception is logged, and this default is returned.
            ModeInfo mode = new ModeInfo();
            try
            {
                mode = GetSGraphicsAdapter(s).DisplaysManagerInfo.Mode.Control.Current;
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }

            return mode;
        }

        /// <summary>
        /// Handles the Click event of the btnAdd control.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            bool underscanActivated = false;
            try
            {
                // Nothing happens unless PopulateUI enabled adding.
                if (cvEnabled)
                {
                    // Compares the Requested mode count with the Current one to check the
                    // allowed-slot count before the dialog opens.
                    CustomFormats previousCustomFormats = sDeviceCV.CustomFormats.Control.Requested;
                    int previousNumberOfModes = previousCustomFormats.GetModeList().Count;

                    CustomFormats currentCustomFormats = sDeviceCV.CustomFormats.Control.Current;
                    int currentNumberOfModes = currentCustomFormats.GetModeList().Count;

                    // && binds tighter than ||, so this reads (requested > current and allowed
                    // equals the difference) or (counts equal and allowed is zero). For example, 5
                    // requested, 3 current and 2 allowed shows the warning, while 4 requested, 3
                    // current and 2 allowed opens the dialog.
                    if ((previousNumberOfModes > currentNumberOfModes) &&
                        (sDeviceCV.CustomFormats.NumOfAllowedCustomizedModes.Current == (previousNumberOfModes - currentNumberOfModes)) ||
                        (previousNumberOfModes == currentNumberOfModes) &&
                        (sDeviceCV.CustomFormats.NumOfAllowedCustomizedModes.Current == 0))
                    {
                        StringHolder stringHolder = DB_DeviceCV.stringHolder;
                        IDBForm iDBForm = DBUI.IDBForm;
                        // The warning appears only when the string holder and the dashboard form
                        // both exist; otherwise the click does nothing.
                        if (stringHolder != null && iDBForm != null)
                        {
                            MessageBox.Show(null, stringHolder.AddModeWarningText, stringHolder.AdvancedTimingsItemText,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        // Takes the flag of the first supported base format with the current
                        // mode's width and height; refresh rate is not compared. A value of 0
                        // means no match.
                        int submittedBase = 0;
                        for (int i = 0; i < this.sDeviceCV.CustomFormats.SupportedBaseFormats.Count; i++)
                        {
                            if (currCVMode.YRes == this.sDeviceCV.CustomFormats.SupportedBaseFormats[i].baseModeHeight)
                            {
                                if (currCVMode.XRes == this.sDeviceCV.CustomFormats.SupportedBaseFormats[i].baseModeWidth)
                                {
                                    submittedBase = this.sDeviceCV.CustomFormats.SupportedBaseFormats[i].ModeFlag;
                                    break;
                                }
                            }
                        }

                        CustomFormatSelectionDialogArgs dialogArgs =
                            new CustomFormatSelectionDialogArgs(this.args.RegistryPrefixes[0]);
                        // Bits 8 and 16 select the first pair of minimum sizes, and bit 16 alone
                        // selects the second. Anything else, including no match, disables Add and
                        // stops.
                        if (((submittedBase & 8) == 8) &&
                            ((submittedBase & 16) == 16))
                        {
                            //1080i
                            dialogArgs.MinWidth = (int)sDeviceCV.CustomFormats.MIN_WIDTH_1080i;
                            dialogArgs.MinHeight = (int)sDeviceCV.CustomFormats.MIN_HEIGHT_1080i;
                        }
                        else if (((submittedBase & 8) != 8) &&
                                 ((submittedBase & 16) == 16))
                        {
                            //720p
                            dialogArgs.MinWidth = (int)sDeviceCV.CustomFormats.MIN_WIDTH_720p;
                            dialogArgs.MinHeight = (int)sDeviceCV.CustomFormats.MIN_HEIGHT_720p;
                        }
                        else
                        {
                            LogMessages.LogError("Attempting to add a custom mode in a non-supported base mode");
                            this.btnAdd.Enabled = false;
                            return;
                        }

                        // The dialog gets the current mode, and this form as validator, so it can
                        // call IsCustomFormatValid on candidate sizes.
                        dialogArgs.CurrentMode = this.currCVMode;
                        dialogArgs.iCustomFormatValidator = this;

                        ICustomFormatSelectionDialog iCustomFormatSelectionDialog =
                            CustomFormatSelectionDialogFactory.NewICustomFormatSelectionDialog(dialogArgs);

                        (((HAspect)args.iDBAspect).SAspect.IAspect as IDeviceCV).DisableUnderscanIfNeeded(ref underscanActivated);

                        // DisableUnderscanIfNeeded runs before the dialog opens and reports
                        // through underscanActivated whether it acted. Both dialog outcomes
                        // restore underscan when that flag is set.
                        if (DialogResult.OK == iCustomFormatSelectionDialog.ShowFormatSelectionDialog())
                        {
                            CustomModeInfo selectedCMI = iCustomFormatSelectionDialog.GetAcceptedCustomFormat();

                            // The new mode keeps the current mode's resolution as its base and the
                            // current refresh rate; only the width and height come from the
                            // dialog.
                            DisplayCustomizedMode newMode = new DisplayCustomizedMode();
                            newMode.baseModeHeight = currCVMode.YRes;
                            newMode.baseModeWidth = currCVMode.XRes;
                            newMode.modeHeight = selectedCMI.ModeHeight;
                            newMode.modeWidth = selectedCMI.ModeWidth;
                            newMode.RefreshRate = currCVMode.RefreshRate;

                            // Bit 2 of the current mode becomes flag 8 on the new mode, and
                            // otherwise the flag is 0; btnApplyFormat maps flag 8 back to 2.
                            if (2 == (currCVMode.ModeFlag & 2))
                            {
                                newMode.ModeFlag = 8;
                            }
                            else
                            {
                                newMode.ModeFlag = 0;
                            }

                            // Underscan is restored before AddTiming, which may open further
                            // dialogs.
                            if (underscanActivated)
                            {
                                (((HAspect)args.iDBAspect).SAspect.IAspect as IDeviceCV).RestoreUnderscan();
                            }

                            // A mode whose list text already exists is not added again.
                            if (!TimingsListBoxContainsMode(newMode))
                            {
                                this.AddTiming(newMode);
                            }
                        }
                        else
                        {
                            if (underscanActivated)
                            {
                                (((HAspect)args.iDBAspect).SAspect.IAspect as IDeviceCV).RestoreUnderscan();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are both shown to the user and logged.
                MessageBox.Show(ex.ToString());
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnRemove control.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                // The selected item is matched by its display text against the requested custom
                // modes, and every entry with the same text is removed. Nothing is removed when no
                // item is selected or no text matches.
                string item = (string)this.lbTimings.SelectedItem;

                CustomFormats requestedCustomFormats = sDeviceCV.CustomFormats.Control.Requested;
                List<DisplayCustomizedMode> cModeInfo = requestedCustomFormats.GetModeList();

                for (int i = 0; i < cModeInfo.Count; ++i)
                {
                    if (this.DisplayCustModeToListString(cModeInfo[i]) == item)
                    {
                        (((HAspect)args.iDBAspect).SAspect.IAspect as IDeviceCV).RemoveCustomFormatMode(cModeInfo[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnApplyFormat control.
        /// </summary>
        private void btnApplyFormat_Click(object sender, EventArgs e)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                // Starts from currCVMode; when no entry's text matches the selection, these values
                // reach ApplyFormat unchanged.
                ModeInfo modeInfo = currCVMode;

                string strMode = (string)this.lbTimings.SelectedItem;

                CustomFormats customFormats = sDeviceCV.CustomFormats.Control.Requested;
                List<DisplayCustomizedMode> modes = customFormats.GetModeList();

                // Built-in modes are appended after the requested ones so that any listed item can
                // be found in one search.
                for (int i = 0; i < internalModeList.Count; ++i)
                {
                    modes.Add(internalModeList[i]);
                }

                for (int i = 0; i < modes.Count; ++i)
                {
                    // The first matching entry wins. Its mode size and refresh rate are applied,
                    // and flag bit 8 maps to a ModeInfo flag of 2, otherwise 0.
                    if (this.DisplayCustModeToListString(modes[i]) == strMode)
                    {
                        modeInfo.XRes = modes[i].modeWidth;
                        modeInfo.YRes = modes[i].modeHeight;
                        modeInfo.RefreshRate = modes[i].RefreshRate;
                        if (8 == (modes[i].ModeFlag & 8))
                        {
                            modeInfo.ModeFlag = 2;
                            break;
                        }
                        else
                        {
                            modeInfo.ModeFlag = 0;
                            break;
                        }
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
        /// Handles selected item change in the lbTimings control.
        /// </summary>
        private void lbTimings_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                StringHolder stringHolder = DB_DeviceCV.stringHolder;
                IDBForm iDBForm = DBUI.IDBForm;
                // Without the string holder, the buttons keep the disabled state set by
                // PopulateUI.
                if (stringHolder != null && iDBForm != null)
                {

                    // Change Apply-Add-Remove button states
                    bool bBuildInMode = false;
                    string item = (string)this.lbTimings.SelectedItem;
                    // Built-in modes occupy the first list positions, so subtracting their count
                    // gives the requested-list index. For example, with two built-ins, list
                    // position 3 maps to custom mode 1. A built-in selection gives a negative
                    // value, which the range checks below reject.
                    int index = this.lbTimings.SelectedIndex - internalModeList.Count;

                    // A built-in item enables only Apply and sets bBuildInMode, which later stops
                    // the standard-type rule from enabling Add.
                    for (int i = 0; i < internalModeList.Count; ++i)
                    {
                        if (item == this.DisplayCustModeToListString(internalModeList[i]))
                        {
                            this.btnRemove.Enabled = false;
                            this.btnAdd.Enabled = false;
                            this.btnApplyFormat.Enabled = true;
                            bBuildInMode = true;
                        }
                    }

                    // Standard or optimized type text enables only Apply. The blocks run in order,
                    // and later ones overwrite earlier button states.
                    if ((item.Contains(stringHolder.StandardFormatText)) ||
                         (item.Contains(stringHolder.OptimizedFormatText)))
                    {
                        this.btnRemove.Enabled = false;
                        this.btnAdd.Enabled = false;
                        this.btnApplyFormat.Enabled = true;
                    }

                    // For a custom item, Remove is allowed only when the mode is not the current
                    // one, and Add is turned off.
                    if ( item.Contains(stringHolder.CustomFormatText))
                    {
                        CustomFormats customFormats = sDeviceCV.CustomFormats.Control.Requested;
                        List<DisplayCustomizedMode> customModes = customFormats.GetModeList();

                        DisplayCustomizedMode customMode;

                        if (index >= 0 && index < customModes.Count)
                        {
                            customMode = customModes[index];

                            if ((currCVMode.XRes == customMode.modeWidth) &&
                                (currCVMode.YRes == customMode.modeHeight) &&
                                (currCVMode.RefreshRate == customMode.RefreshRate))
                            {
                                this.btnRemove.Enabled = false;
                            }
                            else
                            {
                                this.btnRemove.Enabled = true;
                            }
                        }

                        // Current and Requested are compared with the type's == operator. If they
                        // differ, Apply is still allowed when the selected requested mode already
                        // appears in the Current list; otherwise Apply stays off.
                        bool areSettingsEqual = sDeviceCV.CustomFormats.Control.Current ==
                            sDeviceCV.CustomFormats.Control.Requested;

                        if (!areSettingsEqual)
                        {
                            CustomFormats requestedFormats = sDeviceCV.CustomFormats.Control.Requested;
                            List<DisplayCustomizedMode> requestedCustomModes = requestedFormats.GetModeList();

                            if (index >= 0 && index < requestedCustomModes.Count)
                            {
                                areSettingsEqual = sDeviceCV.CustomFormats.Control.Current.GetModeList().Contains(requestedCustomModes[index]);
                            }
                        }

                        this.btnApplyFormat.Enabled = areSettingsEqual;

                        this.btnAdd.Enabled = false;
                    }

                    // Change Apply-Add-Remove button states
                    {
                        // This uses the same text reduction as PopulateUI. If the joined text
                        // contains the current width, height and rate, Apply is turned off, and
                        // Add is turned on for a standard item that is not built-in.
                        string[] strSplit = ((string)lbTimings.SelectedItem).Split(' ');
                        string strNum = string.Empty;
                        for (int j = 1; j < strSplit.Length; ++j)
                        {
                            strNum += strSplit[j];
                        }

                        if ((strNum.Contains(currCVMode.XRes.ToString()) &&
                            strNum.Contains(currCVMode.YRes.ToString()) &&
                            strNum.Contains(currCVMode.RefreshRate.ToString())))
                        {
                            this.btnApplyFormat.Enabled = false;
                            if ((strNum.Contains(stringHolder.StandardFormatText)) && (false == bBuildInMode))
                            {
                                this.btnAdd.Enabled = true;
                            }
                        }

                        // Add is finally turned on whenever the current width and height match any
                        // supported base format, whatever was set above; this is the same base
                        // lookup that btnAdd_Click performs.
                        for (int i = 0; i < this.sDeviceCV.CustomFormats.SupportedBaseFormats.Count; i++)
                        {
                            if (currCVMode.YRes == this.sDeviceCV.CustomFormats.SupportedBaseFormats[i].baseModeHeight)
                            {
                                if (currCVMode.XRes == this.sDeviceCV.CustomFormats.SupportedBaseFormats[i].baseModeWidth)
                                {
                                    this.btnAdd.Enabled = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions, such as one from a null selected item, are logged, and the button
                // states stay as far as they got.
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Adds new timing.
        /// </summary>
        private void AddTiming(DisplayCustomizedMode modeToAdd)
        {
            // Works on the held snapshot and only logs when Reset has cleared it.
            SDeviceCV s = this.sDeviceCV;
            if (null != s)
            {
                // The dismissable flag is stored per aspect instance name, so each device keeps
                // its own choice.
                string[] prefixToUse = new string[] {((INamed)args.iDBAspect).InstanceName};
                if (!Settings.ReadDismissable(prefixToUse, FORMAT_DISMISSABLE))
                {
                    ICustomFormatSelectionWarningDialog warningDialog =
                        CustomFormatSelectionDialogFactory.NewICustomFormatSelectionWarningDialog();

                    // Only an OK result stores the dialog's HideMessage choice; the add below goes
                    // ahead whatever the warning returns.
                    if (DialogResult.OK == warningDialog.ShowFormatSelectionWarningDialog())
                    {
                        Settings.WriteDismissable(prefixToUse, FORMAT_DISMISSABLE, warningDialog.HideMessage);
                    }
                }

                // Adds only when the allowed slots exceed the requested custom-mode count. For
                // example, with 3 allowed and 2 requested the mode is added; with 3 and 3 nothing
                // happens and no message is shown.
                if (s.CustomFormats.NumOfAllowedCustomizedModes.Current >
                    s.CustomFormats.Control.Requested.NumberOfCustomModes)
                {
                    StringHolder stringHolder = DB_DeviceCV.stringHolder;
                    IDBForm iDBForm = DBUI.IDBForm;

                    if (stringHolder != null && iDBForm != null)
                    {
                        (((HAspect)args.iDBAspect).SAspect.IAspect as IDeviceCV).AddCustomFormatMode(modeToAdd);

                        // The count is read again after AddCustomFormatMode, and the information
                        // message appears when it is exactly one below the allowed number.
                        if (s.CustomFormats.NumOfAllowedCustomizedModes.Current ==
                            s.CustomFormats.Control.Requested.NumberOfCustomModes + 1)
                        {
                            MessageBox.Show(null, stringHolder.AddModeWarningText, stringHolder.AdvancedTimingsItemText,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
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
        /// Applies a new format.
        /// </summary>
        /// <param name="modeToApply"> Format to apply. </param>
        private void ApplyFormat(ModeInfo modeToApply)
        {
            try
            {

                // Looks up the adapter by the device's actual adapter index, as
                // GetSGraphicsAdapter does.
                IGraphicsCaste iGraphicsCaste = ((HAspect)args.iDBAspect).Adapter.Caste.SCaste.ICaste as IGraphicsCaste;
                SGraphicsAdapter s = iGraphicsCaste.GetSAdapter(sDeviceCV.DeviceInfo.ActualAdapterIndex) as SGraphicsAdapter;

                SGraphicsCaste caste = ((HAspect)args.iDBAspect).Adapter.Caste.SCaste as SGraphicsCaste;

                // The mode is written to Client and then copied to Requested before Put sends the
                // adapter settings.
                s.DisplaysManagerInfo.Mode.Control.Client = modeToApply;
                s.DisplaysManagerInfo.Mode.Control.Requested = s.DisplaysManagerInfo.Mode.Control.Client;

                s.IAdapter.Put(s);

                // A static panning mode is switched to dynamic and stored on the caste before the
                // apply step.
                if (caste.DisplaysOptionsInfo.PanningMode.Control.Requested == PanningMode.Static)
                {
                    caste.DisplaysOptionsInfo.PanningMode.Control.Requested = PanningMode.Dynamic;
                    caste.ICaste.Put(caste);
                }

                // Refresh is requested for this adapter and for every enabled cousin adapter, then
                // Apply is called once on the caste with ApplyType.User.
                List<int> cousins = new List<int>();
                int cousinsCount = iGraphicsCaste.GetEnabledCousins(s.Index, out cousins);
                iGraphicsCaste.RequestRefreshAdapterModeLater(s.Index);

                // The loop is skipped when GetEnabledCousins reports no cousins.
                if (0 < cousinsCount)
                {
                    for (int iCousinIndex = 0; iCousinIndex < cousins.Count; iCousinIndex++)
                    {
                        int cousinIndex = cousins[iCousinIndex];
                        iGraphicsCaste.RequestRefreshAdapterModeLater(cousinIndex);
                    }
                }

                caste.IComponent.Apply(ApplyType.User);
            }
            catch (Exception ex)

            {
                // Failures, including a null adapter or caste from the casts above, are logged,
                // and the remaining steps are skipped.
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Get the number of custom modes
        /// </summary>
        private int GetNumberOfCustomModes()
        {
            // Counts the requested modes whose flag equals exactly one of these four values or
            // zero. Flags with other combinations, such as the 8 written by btnAdd_Click, are not
            // counted.
            uint PROGRESSIVE_720P = 0x00000001;
            uint PROGRESSIVE_1080P = 0x00000009;
            uint INTERLACED_1080I = 0x00000007;
            uint DVO1080I = 0x0000000F;
            int result = 0;
            DisplayCustomizedMode enDisplayCustomizedModes = new DisplayCustomizedMode();
            CustomFormats requestedCustomFormats = sDeviceCV.CustomFormats.Control.Requested;
            List<DisplayCustomizedMode> modeData = requestedCustomFormats.GetModeList();

            for (int i = 0; i < modeData.Count; ++i)
            {
                enDisplayCustomizedModes = modeData[i];

                if ((enDisplayCustomizedModes.ModeFlag == PROGRESSIVE_720P) ||
                    (enDisplayCustomizedModes.ModeFlag == PROGRESSIVE_1080P) ||
                    (enDisplayCustomizedModes.ModeFlag == INTERLACED_1080I) ||
                    (enDisplayCustomizedModes.ModeFlag == DVO1080I) ||
                    (0 == enDisplayCustomizedModes.ModeFlag)
                   )
                {
                    result++;
                }
            }
            return result;
        }

        /// <summary>
        /// Converts DisplayCustomizedMode to string in order to be inserted in the listbox
        /// </summary>
        private string DisplayCustModeToListString(DisplayCustomizedMode modeInfo)
        {
            // Builds '<name> <type> ( <width> x <height> @ <rate>Hz )', for example '480p60 T (
            // 720 x 480 @ 60Hz )' with T standing for the type text. Several handlers find modes
            // again by comparing this exact text, so any change to it affects all of them
            // together.
            string modeName = "";
            string modeType = "";

            modeName = GetModeString(modeInfo);

            StringHolder stringHolder = DB_DeviceCV.stringHolder;
            IDBForm iDBForm = DBUI.IDBForm;
            if (stringHolder != null && iDBForm != null)
            {
                // Bit 16 gives the standard text, bits 4 and 2 together give the optimized text,
                // and neither bit gives the custom text. A mode with only one of bits 4 and 2, or
                // a missing string holder, gets an empty type and a double space.
                if (16 == (modeInfo.ModeFlag & 16))
                {
                    modeType = stringHolder.StandardFormatText;
                }
                else if (4 == (modeInfo.ModeFlag & 4) &&
                    2 == (modeInfo.ModeFlag & 2))
                {
                    modeType = stringHolder.OptimizedFormatText;
                }
                else if (4 != (modeInfo.ModeFlag & 4) &&
                    2 != (modeInfo.ModeFlag & 2))
                {
                    modeType = stringHolder.CustomFormatText;
                }
            }

            string itemText = modeName + " " + modeType;
            // The displayed size is the mode size, while the name from GetModeString uses the base
            // height.
            string resolutionText = modeInfo.modeWidth.ToString() + " x " + modeInfo.modeHeight.ToString();
            string mode = itemText + " ( " + resolutionText + " @ " + modeInfo.RefreshRate + "Hz )";

            return mode;
        }

        /// <summary>
        /// Names a mode by its base height, 'i' or 'p', and its refresh rate. A flag without bit 16
        /// is replaced by the flag of the supported base format with the same base height, width
        /// and rate. If the resulting flag still lacks bit 16, the method throws, which aborts the
        /// caller's refresh or click. For example, base 720x480 at 60 with flag 0, matching a base
        /// format with flag 16, yields '480p60'.
        /// </summary>
        private string GetModeString(DisplayCustomizedMode modeInfo)
        {
            string strMode = string.Empty;

            int modeFlag = modeInfo.ModeFlag;

            if (0 == (16 & modeInfo.ModeFlag))
            {
                // Look for ModeFlag
                for (int i = 0; i < this.sDeviceCV.CustomFormats.SupportedBaseFormats.Count; i++)
                {
                    if (modeInfo.baseModeHeight == this.sDeviceCV.CustomFormats.SupportedBaseFormats[i].baseModeHeight)
                    {
                        if (modeInfo.baseModeWidth == this.sDeviceCV.CustomFormats.SupportedBaseFormats[i].baseModeWidth)
                        {
                            if (modeInfo.RefreshRate == this.sDeviceCV.CustomFormats.SupportedBaseFormats[i].RefreshRate)
                            {
                                modeFlag = this.sDeviceCV.CustomFormats.SupportedBaseFormats[i].ModeFlag;
                                break;
                            }
                        }
                    }
                }
            }

            if (16 == (modeFlag & 16))
            {
                if (8 == (modeFlag & 8))
                {
                    strMode = modeInfo.baseModeHeight.ToString() + "i" + modeInfo.RefreshRate.ToString();
                }
                else
                {
                    strMode = modeInfo.baseModeHeight.ToString() + "p" + modeInfo.RefreshRate.ToString();
                }
            }
            else
            {
                throw new Exception("Not supported base mode!!!");
            }

            return strMode;
        }

        /// <summary>
        /// Check is the mode available in the list.
        /// </summary>
        private bool TimingsListBoxContainsMode(
            DisplayCustomizedMode modeInfo)
        {
            // Compares the mode's list text with each item by exact, case-sensitive string
            // equality, so two modes with the same text count as the same.
            string strTest = DisplayCustModeToListString(modeInfo);
            bool result = false;
            for (int i = 0; i < this.lbTimings.Items.Count; ++i)
            {
                if(((string)this.lbTimings.Items[i]).Equals(strTest))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Overrides the dispose method, makes the call to dispose of this class
        /// </summary>
        protected sealed override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Set before cleanup, so a second Dispose call does nothing and the handlers
                // refuse further work.
                disposed = true;
                try
                {
                    if (disposing)
                    {
                        // Managed cleanup hides the page and disconnects the aspect through Reset,
                        // then releases the designer components.
                        this.Reset();

                        if (components != null)
                        {
                            components.Dispose();
                            components = null;
                        }
                    }
                }
                finally
                {
                    // base.Dispose runs even if Reset throws.
                    base.Dispose(disposing);
                }
            }
        }

        /// <summary>
        /// Required method for Designer support.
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
            this.timingsGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
            this.lblCreateCustom.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
            this.lblCustomTimeText.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblCustomTimeText, "lblCustomTimeText");
            this.lblCustomTimeText.Name = "lblCustomTimeText";
            //
            // gpBoxDisconnected
            //
            this.gpBoxDisconnected.Controls.Add(this.labelDisconnectMsg);
            this.gpBoxDisconnected.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.gpBoxDisconnected, "gpBoxDisconnected");
            this.gpBoxDisconnected.Name = "gpBoxDisconnected";
            this.gpBoxDisconnected.TabStop = false;
            //
            // labelDisconnectMsg
            //
            this.labelDisconnectMsg.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
    }
}
