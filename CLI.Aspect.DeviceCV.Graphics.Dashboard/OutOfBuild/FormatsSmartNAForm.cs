/*
 * A WinForms page that shows and edits the video format settings of an SDeviceCV aspect. It has a
 * custom-mode checked list, built from the CustomSettings supported flags, and a dongle-mode list,
 * built from fixed modes plus DongleSettings. Show binds the page to a tree node's aspect and
 * rebuilds both lists. It then picks the disconnected box or PopulateUI from NullDriver and
 * DisplayState, and subscribes AspectValueChanges to the aspect's ValueChanges. Hide and
 * Dispose(true) go through Reset, which drops the snapshot and unsubscribes. User edits copy one
 * flag into the snapshot's Requested settings and send the whole snapshot with IAspect.Put, while
 * newer incoming snapshots replace the current one and repaint the lists.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Client.Controls;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Dashboard
{

    #region Class 'FormatsSmartNAForm'

    /// <summary>
    /// Serves both IFormatForm (show, hide, picture box, dispose) and IDBPageForm (ShowDefault,
    /// SetDefaults). Most public entry points check the disposed flag first and throw
    /// ObjectDisposedException named by FORM_NAME.
    /// </summary>
    internal sealed class FormatsSmartNAForm : UserControl, IFormatForm, IDBPageForm
    {

        #region Constants

        /// <summary>
        /// Object name passed to every ObjectDisposedException thrown by this control.
        /// </summary>
        private const string FORM_NAME = "FormatsSmartNAForm";

        #endregion

        #region Data members

        /// <summary>
        /// Current snapshot of the aspect. The constructor or Show fills it, Reset sets it to null,
        /// and AspectValueChanges replaces it only with a snapshot for which IsNewerThan is true.
        /// </summary>
        private SDeviceCV sDeviceCV;
        /// <summary>
        /// True while the checkbox and custom-list handlers are attached. It starts true because
        /// InitializeComponent already attaches them, so the constructor's SetupEvents call adds
        /// nothing a second time.
        /// </summary>
        private bool eventsSetup;

        /// <summary>
        /// True between DBAspectConnect and DBAspectDisconnect, meaning AspectValueChanges is
        /// subscribed. AspectValueChanges ignores incoming data while it is false.
        /// </summary>
        private bool showing;
        /// <summary>
        /// Set once by Dispose(bool). After that, the guarded methods throw
        /// ObjectDisposedException.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Copied from sDeviceCV.NullDriver in Show. While true, ShowDisconnectedGroupBox keeps the
        /// disconnected box hidden whatever it is asked.
        /// </summary>
        private bool nullDriver;
        /// <summary>
        /// Holds one delegate instance, so the same object is added to and removed from
        /// ValueChanges.
        /// </summary>
        private readonly NotifyCCAA cvNotifyAspectValueChanges;
        /// <summary>
        /// Separator between mode and label in custom-list items. PopulateUI and the custom
        /// ItemCheck handler cut each item at its first space, so this space guarantees IndexOf
        /// finds one.
        /// </summary>
        static readonly String OneSpace_ = " ";
        /// <summary>
        /// Mode strings used as list item text. They must equal the case labels in the switch
        /// statements, and must contain no space, since custom items are cut at the first space.
        /// </summary>
        static readonly string S_480I30 = "480i30";
        static readonly string S_480P60 = "480p60";
        static readonly string S_576I25 = "576i25";
        static readonly string S_576P50 = "576p50";
        static readonly string S_720P60 = "720p60";
        static readonly string S_720P50 = "720p50";
        static readonly string S_1080I30 = "1080i30";
        static readonly string S_1080I25 = "1080i25";
        static readonly string S_16BY9 = "16:9";

        #endregion

        #region Constructor

        /// <summary>
        /// The args object is kept and its iDBAspect is later overwritten by Show. When iDBAspect
        /// is null here, sDeviceCV stays null until Show fetches it.
        /// </summary>
        public FormatsSmartNAForm(DB_DeviceCVControlArgs _args)
        {
            // Creates the controls and wires the designer event handlers before any field below is
            // set.
            InitializeComponent();
            ResourceManager.ApplyResources(this);

            args = _args;
            // Marks the designer-attached handlers as already present, so SetupEvents and
            // RemoveEvents stay paired with them.
            eventsSetup = true;
            showing = false;
            disposed = false;

            if (_args.iDBAspect != null)
            {
                sDeviceCV = ((HAspect)_args.iDBAspect).SAspect as SDeviceCV;
            }

            // The method group is turned into a delegate once here; DBAspectConnect and
            // DBAspectDisconnect both use this same instance.
            cvNotifyAspectValueChanges = AspectValueChanges;

            SetupEvents();
            // The page stays hidden until Show(IDBTreePage) is called.
            Hide();
        }

        #endregion

        #region IFormatForm Members

        /// <summary>
        /// Show the calling form.
        /// </summary>
        /// <param name="nodeToShow">The node that is the show candidate</param>
        public void Show(IDBTreePage nodeToShow)
        {

            // A disposed page cannot be shown again.
            if (disposed)
                throw new ObjectDisposedException(FORM_NAME);

            if (nodeToShow == null)
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");

            // The node's aspect replaces the one in args. Reset and later event updates use this
            // aspect.
            args.iDBAspect = nodeToShow.IDBAspect;

            // After Reset sets the snapshot to null, the snapshot is fetched again from the new
            // aspect. A snapshot still held from before is kept.
            if (sDeviceCV == null)
            {
                sDeviceCV = ((HAspect)args.iDBAspect).SAspect as SDeviceCV;
            }

            // The yellow key is applied to the picture box bitmap on every Show.
            Bitmap bitmap = pbCVImage.Image as Bitmap;

            // 1. Sets transparency key
            bitmap.MakeTransparent(Color.Yellow);

            // Set 'CheckOnClick' to true for CustomCheckedListBox for HDTVCustom
            checkedListBox_HDTVCustomModes.CheckOnClick = true;

            // Both lists are rebuilt from scratch on each Show, so items from an earlier node
            // never remain.
            checkedListBox_HDTVCustomModes.Items.Clear();
            checkedListBox_HDTVDongleModes.Items.Clear();

            // Localized labels and the host form. When either is null, the custom list stays empty
            // and no tooltips are added, but the dongle list is still filled.
            StringHolder sH = DB_DeviceCV.stringHolder;
            IDBForm idbForm = DBUI.IDBForm;

            if ((sH != null) && (idbForm != null))
            {
                if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_480i30_supported)
                {
                    // Item text is the mode, one space, then the trimmed label, for example
                    // "480i30" + " " + NTSC label text. PopulateUI and the ItemCheck handler cut
                    // it back to "480i30" to pick the flag.
                    checkedListBox_HDTVCustomModes.Items.Add(S_480I30 + OneSpace_ + sH.lblNTSC.Text.Trim());
                }

                if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_480p60_supported)
                {
                    checkedListBox_HDTVCustomModes.Items.Add(S_480P60 + OneSpace_ + sH.lblNTSC.Text.Trim());
                }

                if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_576i25_supported)
                {
                    checkedListBox_HDTVCustomModes.Items.Add(S_576I25 + OneSpace_ + sH.lblPAL.Text.Trim());
                }

                if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_576p50_supported)
                {
                    checkedListBox_HDTVCustomModes.Items.Add(S_576P50 + OneSpace_ + sH.lblPAL.Text.Trim());
                }

                if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_720p50_supported)
                {
                    checkedListBox_HDTVCustomModes.Items.Add(S_720P50 + OneSpace_ + sH.lblPAL.Text.Trim());
                }

                if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_720p60_supported)
                {
                    checkedListBox_HDTVCustomModes.Items.Add(S_720P60 + OneSpace_ + sH.lblNTSC.Text.Trim());
                }

                if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_1080i30_supported)
                {
                    checkedListBox_HDTVCustomModes.Items.Add(S_1080I30 + OneSpace_ + sH.lblNTSC.Text.Trim());
                }

                if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_1080i25_supported)
                {
                    checkedListBox_HDTVCustomModes.Items.Add(S_1080I25 + OneSpace_ + sH.lblPAL.Text.Trim());
                }

                if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_16by9_supported)
                {
                    checkedListBox_HDTVCustomModes.Items.Add(S_16BY9 + OneSpace_ + sH.lblNTSC.Text.Trim());
                }

                idbForm.AddToolTip(chbUseCustomSettings, sH.UseCustomSettingsTooltipText);
                idbForm.AddToolTip(lblCustomSettings, sH.CustomSettingsTooltip);
            }




            // Dongle items are bare mode strings with no label, so PopulateUI and the dongle
            // ItemCheck handler compare the whole text. Only the two 576 modes depend on
            // DongleSettings flags.
            checkedListBox_HDTVDongleModes.Items.Add(S_480I30);
            checkedListBox_HDTVDongleModes.Items.Add(S_480P60);

            if (sDeviceCV.FormatSettings.DongleSettings.F_576i25)
            {
                checkedListBox_HDTVDongleModes.Items.Add(S_576I25);
            }

            if (sDeviceCV.FormatSettings.DongleSettings.F_576p50)
            {
                checkedListBox_HDTVDongleModes.Items.Add(S_576P50);
            }

            checkedListBox_HDTVDongleModes.Items.Add(S_720P60);
            checkedListBox_HDTVDongleModes.Items.Add(S_1080I30);
            checkedListBox_HDTVDongleModes.Items.Add(S_16BY9);

            checkedListBox_HDTVDongleModes.Enabled = true;

            // Control.Show makes the page visible before the connection state is checked and the
            // lists get their check states.
            Show();

            // This flag came from SDeviceCV because you are setting the driver with a null display
            nullDriver = sDeviceCV.NullDriver;

            // If we have the nulldriver its gonna go to the second eval and hit
            // ShowDisconnectedGroupBox( false )  and PopulateUI() until a new driver
            // is set with a new monitor.
            if (nullDriver == false)
            {
                // If we dont have the nulldriver and display state is not set to connected
                // we show the Disconnected Group box.  If Displat State is not set because 
                // you are selecting the driver.  We fall into the second eval and hit
                // ShowDisconnectedGroupBox(false) and hit PopulateUI()
                if (sDeviceCV != null && (DevicePropertyState.Connected != sDeviceCV.DeviceInfo.DisplayState))
                {
                    ShowDisconnectedGroupBox(true);
                }
                else if (sDeviceCV != null && (DevicePropertyState.Connected == sDeviceCV.DeviceInfo.DisplayState))
                {
                    ShowDisconnectedGroupBox(false);
                    PopulateUI(sDeviceCV);
                }
            }
            else
            {
                // With a null driver, the disconnected box is hidden and the lists are filled
                // whatever the display state.
                ShowDisconnectedGroupBox(false);
                PopulateUI(sDeviceCV);
            }

            // Subscribes last, after the UI reflects the snapshot. A second Show without a Hide in
            // between reaches the "more than once" report in DBAspectConnect.
            DBAspectConnect(args.iDBAspect);
        }

        /// <summary>
        /// nodeToHide is not used; only nodeToShow is checked before delegating.
        /// </summary>
        public void Show(IDBTreePage nodeToShow, IDBTreePage nodeToHide)
        {
            if (nodeToShow == null)
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");

            Show(nodeToShow);
        }

        public ConnectType DongleType
        {
            get 
            {
                // The same connection type is returned on every call.
                return ConnectType.HDMI;
            }
        }

        /// <summary>
        /// Hide the calling form.
        /// </summary>
        /// <param name="nodeToHide">The noe that instigated thethe hide action</param>
        public void Hide(IDBTreePage nodeToHide)
        {
            if (disposed)
                throw new ObjectDisposedException(FORM_NAME);

            if (nodeToHide == null)
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");

            // Hiding means dropping the snapshot, unsubscribing and hiding the control, all done
            // by Reset.
            Reset();
        }

        /// <summary>
        /// Hide the calling form.
        /// </summary>
        /// <param name="nodeToHide">The noe that instigated thethe hide action</param>
        public void Hide(IDBTreePage nodeToHide, IDBTreePage nodeToShow)
        {
            // nodeToShow is not used; this delegates to the single-node Hide.
            if (nodeToHide == null)
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");

            Hide(nodeToHide);
        }

        public PictureBox GetFormatsPictureBox()
        {
            if (disposed)
                throw new ObjectDisposedException(FORM_NAME);

            // Returns the live picture box control itself, whose image Show makes transparent.
            return pbCVImage;
        }

        public void DisposeFormatForm()
        {

            if (disposed)
                throw new ObjectDisposedException(FORM_NAME);

            // Goes through Dispose(bool), which runs Reset. A second DisposeFormatForm call throws
            // because the disposed check comes first, while Dispose(bool) alone is a no-op when
            // repeated.
            this.Dispose();

        }
        #endregion
        #region Private members

        private CustomCheckedListBox checkedListBox_HDTVCustomModes;
        private CustomCheckedListBox checkedListBox_HDTVDongleModes;
        /// <summary>
        /// The field is readonly, but its iDBAspect member is reassigned in Show and its SAspect in
        /// AspectValueChanges.
        /// </summary>
        private readonly DB_DeviceCVControlArgs args;

        private void DBAspectConnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");

            // The showing flag keeps the handler from being added twice. A repeated connect
            // reports an error instead of subscribing again.
            if (!showing)
            {
                showing = true;
                myIDBAspect.ValueChanges += cvNotifyAspectValueChanges;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");

            // Removes the handler only when it was added. An unmatched disconnect reports an
            // error.
            if (showing)
            {
                showing = false;
                myIDBAspect.ValueChanges -= cvNotifyAspectValueChanges;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }
        }

        private void Reset()
        {

            // After this, the per-mode edit handlers do nothing, because each checks sDeviceCV for
            // null.
            this.sDeviceCV = null;

            IDBAspect myIDBAspect = args.iDBAspect;


            // Checks the flag first, so Reset also works on a page that was never shown without
            // hitting the disconnect error.
            if (showing)
            {
                DBAspectDisconnect(myIDBAspect);
            }

            Hide();

        }
        /// <summary>
        /// Show the GroupBox if no device is selected
        /// </summary>
        private void ShowDisconnectedGroupBox(bool bShow)
        {
            try
            {
                // nullDriver overrides bShow: with a null driver the box is always hidden.
                if (nullDriver == false)
                {
                    if (bShow == false)
                    {
                        gpBoxDisconnected.Visible = false;
                    }
                    else
                    {
                        // gbFormats is added to Controls first and so sits in front. The
                        // disconnected box is moved to the origin and brought to the front to
                        // cover it.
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
                // Errors are logged and not rethrown, so callers continue to PopulateUI.
                LogMessages.Exception(ex);
            }
        }
        /// <summary>
        /// Update the UI components recursively with the new data.
        /// </summary>
        /// <param name="newSCCAA">The new data.</param>
        public void AspectValueChanges(SCCAA newSCCAA)
        {
            SAspect newSAspect = newSCCAA as SAspect;

            if (showing)
            {

                // This check sits outside the try block, so the exception reaches whoever raised
                // the event instead of being logged.
                if (disposed)
                    throw new ObjectDisposedException(FORM_NAME);

                try
                {
                    SDeviceCV newSDeviceCV = newSAspect as SDeviceCV;

                    // Data that is not an SDeviceCV is logged and ignored, and the current
                    // snapshot is kept.
                    if (newSDeviceCV == null)
                    {
                        LogMessages.LogError("Invalid SDeviceCV");
                    }

                    else if (newSDeviceCV.IsNewerThan(sDeviceCV))
                    {
                        // Update aspect
                        sDeviceCV = newSDeviceCV;
                        // Writes the accepted snapshot back into the aspect, so args and the page
                        // hold the same data.
                        args.iDBAspect.SAspect = sDeviceCV;

                        // If the status is disconnected, show the GroupBox
                        if (DevicePropertyState.Connected != sDeviceCV.DeviceInfo.DisplayState)
                        {
                            // When nullDriver is set, ShowDisconnectedGroupBox keeps the box
                            // hidden, but PopulateUI is not called on this branch.
                            ShowDisconnectedGroupBox(true);
                        }
                        // Update UI components
                        else if (DevicePropertyState.Connected == sDeviceCV.DeviceInfo.DisplayState)
                        {
                            ShowDisconnectedGroupBox(false);
                            PopulateUI(sDeviceCV);
                        }
                    }

                }
                catch (Exception ex)
                {
                    LogMessages.Exception(ex);
                }
            }
        }

        /// <summary>
        /// Copies the snapshot into the checkbox and both lists. It detaches the editing handlers
        /// first, so setting check states does not send them back with Put.
        /// </summary>
        private void PopulateUI(SDeviceCV s)
        {
            if (disposed)
                throw new ObjectDisposedException(FORM_NAME);

            try
            {
                // Without this, each SetItemCheckState and the Checked assignment would run the
                // edit handlers and Put the same values back. If an exception is caught below,
                // SetupEvents is not reached and the handlers stay detached until the next
                // successful PopulateUI.
                RemoveEvents();
                chbUseCustomSettings.Checked = s.UseCustomSettings.Control.Requested;
                // The label's enabled state follows the use-custom flag, as the custom list's does
                // further down.
                lblCustomSettings.Enabled = s.UseCustomSettings.Control.Requested;

                // Populate the CheckBox in CustomCheckedListBox
                for (int i = 0; i < checkedListBox_HDTVCustomModes.Items.Count; i++)
                {

                    string Mode = checkedListBox_HDTVCustomModes.Items[i].ToString();
                    // Cuts at the first space, so "720p50 PAL" becomes "720p50" for the switch.
                    // Items without a matching case keep their state.
                    Mode = Mode.Remove(Mode.IndexOf(" "));

                    // If state is customSetting
                    switch (Mode)
                    {
                        case "480i30":
                            // Checked when the Requested flag is true and Unchecked otherwise;
                            // each case below maps one mode to its own flag the same way.
                            checkedListBox_HDTVCustomModes.SetItemCheckState(i, ((s.FormatSettings.CustomSettings.Requested.F_480i30 == false) ? (CheckState.Unchecked) : (CheckState.Checked)));
                            break;

                        case "480p60":
                            checkedListBox_HDTVCustomModes.SetItemCheckState(i, (s.FormatSettings.CustomSettings.Requested.F_480p60 == false) ? (CheckState.Unchecked) : (CheckState.Checked));
                            break;

                        case "576i25":
                            checkedListBox_HDTVCustomModes.SetItemCheckState(i, (s.FormatSettings.CustomSettings.Requested.F_576i25 == false) ? (CheckState.Unchecked) : (CheckState.Checked));
                            break;

                        case "576p50":
                            checkedListBox_HDTVCustomModes.SetItemCheckState(i, (s.FormatSettings.CustomSettings.Requested.F_576p50 == false) ? (CheckState.Unchecked) : (CheckState.Checked));
                            break;

                        case "720p60":
                            checkedListBox_HDTVCustomModes.SetItemCheckState(i, (s.FormatSettings.CustomSettings.Requested.F_720p60 == false) ? (CheckState.Unchecked) : (CheckState.Checked));
                            break;

                        case "720p50":
                            checkedListBox_HDTVCustomModes.SetItemCheckState(i, (s.FormatSettings.CustomSettings.Requested.F_720p50 == false) ? (CheckState.Unchecked) : (CheckState.Checked));
                            break;

                        case "1080i30":
                            checkedListBox_HDTVCustomModes.SetItemCheckState(i, (s.FormatSettings.CustomSettings.Requested.F_1080i30 == false) ? (CheckState.Unchecked) : (CheckState.Checked));
                            break;

                        case "1080i25":
                            checkedListBox_HDTVCustomModes.SetItemCheckState(i, (s.FormatSettings.CustomSettings.Requested.F_1080i25 == false) ? (CheckState.Unchecked) : (CheckState.Checked));
                            break;

                        case "16:9":
                            checkedListBox_HDTVCustomModes.SetItemCheckState(i, (s.FormatSettings.CustomSettings.Requested.F_16by9 == false) ? (CheckState.Unchecked) : (CheckState.Checked));
                            break;
                    }
                }

                // The custom list can only be edited while custom settings are in use.
                checkedListBox_HDTVCustomModes.Enabled = (s.UseCustomSettings.Control.Requested == true ? true : false);

                // Populate the CheckBox in MediaFormatListBox
                for (int i = 0; i < checkedListBox_HDTVDongleModes.Items.Count; i++)
                {
                    // Dongle items hold only the mode, so the whole text is compared without
                    // cutting.
                    String comboItem = checkedListBox_HDTVDongleModes.Items[i].ToString();

                    switch (comboItem)
                    {
                        case "480i30":
                            // Dongle check states come from DongleSettings, not from the custom
                            // Requested settings.
                            checkedListBox_HDTVDongleModes.SetItemCheckState(i, ((s.FormatSettings.DongleSettings.F_480i30 == false) ? (CheckState.Unchecked) : (CheckState.Checked)));
                            break;

                        case "480p60":
                            checkedListBox_HDTVDongleModes.SetItemCheckState(i, (s.FormatSettings.DongleSettings.F_480p60 == false) ? (CheckState.Unchecked) : (CheckState.Checked));
                            break;

                        case "576i25":
                            checkedListBox_HDTVDongleModes.SetItemCheckState(i, (s.FormatSettings.DongleSettings.F_576i25 == false) ? (CheckState.Unchecked) : (CheckState.Checked));
                            break;

                        case "576p50":
                            checkedListBox_HDTVDongleModes.SetItemCheckState(i, (s.FormatSettings.DongleSettings.F_576p50 == false) ? (CheckState.Unchecked) : (CheckState.Checked));
                            break;

                        case "720p60":
                            checkedListBox_HDTVDongleModes.SetItemCheckState(i, (s.FormatSettings.DongleSettings.F_720p60 == false) ? (CheckState.Unchecked) : (CheckState.Checked));
                            break;

                        case "720p50":
                            checkedListBox_HDTVDongleModes.SetItemCheckState(i, (s.FormatSettings.DongleSettings.F_720p50 == false) ? (CheckState.Unchecked) : (CheckState.Checked));
                            break;

                        case "1080i30":
                            checkedListBox_HDTVDongleModes.SetItemCheckState(i, (s.FormatSettings.DongleSettings.F_1080i30 == false) ? (CheckState.Unchecked) : (CheckState.Checked));
                            break;

                        case "1080i25":
                            checkedListBox_HDTVDongleModes.SetItemCheckState(i, (s.FormatSettings.DongleSettings.F_1080i25 == false) ? (CheckState.Unchecked) : (CheckState.Checked));
                            break;

                        case "16:9":
                            checkedListBox_HDTVDongleModes.SetItemCheckState(i, (s.FormatSettings.DongleSettings.F_16by9 == false) ? (CheckState.Unchecked) : (CheckState.Checked));
                            break;
                    }
                }
                // The dongle list stays enabled whatever the custom-settings flag is.
                checkedListBox_HDTVDongleModes.Enabled = true;
                // Re-attaches the checkbox and custom-list handlers removed at the start.
                SetupEvents();
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Runs only on user changes while handlers are attached. It stores the flag in Requested
        /// and sends the whole snapshot.
        /// </summary>
        private void chbUseCustomSettings_CheckedChanged(object sender, EventArgs e)
        {
            if (disposed)
                throw new ObjectDisposedException(FORM_NAME);

            // The lists are not enabled or disabled here; PopulateUI sets that from this flag when
            // it runs.
            sDeviceCV.UseCustomSettings.Control.Requested = chbUseCustomSettings.Checked;
            sDeviceCV.IAspect.Put(sDeviceCV);
        }

        /// <summary>
        /// ItemCheck fires before the state changes, so GetItemCheckState still returns the old
        /// state. It keeps at least one custom format checked, then stores the new state through
        /// the matching per-mode method.
        /// </summary>
        private void checkedListBoxHDTVCustomModes_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                if (disposed)
                    throw new ObjectDisposedException(FORM_NAME);

                // To deal with minimum one selection
                bool newItemState = false;
                // True means the item is unchecked now and is about to become checked; false means
                // it is being unchecked.
                newItemState = (checkedListBox_HDTVCustomModes.GetItemCheckState(e.Index) == CheckState.Checked ? false : true);

                if (newItemState == false)
                {
                    // Example: one item checked and the user unchecks it. IsLastFormatChecked
                    // returns true, NewValue is forced back to Checked and nothing is sent.
                    if (IsLastFormatChecked())
                    {
                        e.NewValue = CheckState.Checked;
                        return;
                    }
                }

                string Mode = checkedListBox_HDTVCustomModes.Items[e.Index].ToString();
                // Same first-space cut as in PopulateUI, to get the mode name that picks the
                // method.
                Mode = Mode.Remove(Mode.IndexOf(" "));

                switch (Mode)
                {
                    case "480i30":
                        chb480i30Custom_CheckedChanged(newItemState);
                        break;

                    case "480p60":
                        chb480p60Custom_CheckedChanged(newItemState);
                        break;

                    case "576i25":
                        chb576i25Custom_CheckedChanged(newItemState);
                        break;

                    case "576p50":
                        chb576p50Custom_CheckedChanged(newItemState);
                        break;

                    case "720p60":
                        chb720p60Custom_CheckedChanged(newItemState);
                        break;

                    case "720p50":
                        chb720p50Custom_CheckedChanged(newItemState);
                        break;

                    case "1080i30":
                        chb1080i30Custom_CheckedChanged(newItemState);
                        break;

                    case "1080i25":
                        chb1080i25Custom_CheckedChanged(newItemState);
                        break;

                    case "16:9":
                        chb16by9Custom_CheckedChanged(newItemState);
                        break;
                }
            }
            catch (Exception ex)
            {
                // A failure in a per-mode method is only logged; the check change itself still
                // goes through.
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Not detached by RemoveEvents, so it stays attached the whole time. It sends nothing to
        /// the aspect and only adjusts e.NewValue.
        /// </summary>
        private void checkedListBoxHDTVDongleModes_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {

                if (disposed)
                    throw new ObjectDisposedException(FORM_NAME);

                // When an item is selected, the else branch sets NewValue to CurrentValue, so no
                // check state changes.
                if (checkedListBox_HDTVDongleModes.SelectedItem == null)
                {
                    bool newItemState = false;
                    // Same meaning as in the custom handler: true when the item is currently
                    // unchecked.
                    newItemState = (checkedListBox_HDTVDongleModes.GetItemCheckState(e.Index) == CheckState.Checked ? false : true);

                    string Mode = checkedListBox_HDTVDongleModes.Items[e.Index].ToString();
                    switch (Mode)
                    {
                        case "480i30":

                            // A checked item is forced to stay checked; an unchecked one takes the
                            // NewValue it was given. 480p60, 720p60, 720p50, 1080i30 and 1080i25
                            // follow the same rule.
                            if (newItemState == false)
                            {
                                e.NewValue = CheckState.Checked;
                            }
                            break;

                        case "480p60":
                            if (newItemState == false)
                            {
                                e.NewValue = CheckState.Checked;
                            }
                            break;

                        // Both branches give back the current state: checked stays Checked and
                        // unchecked stays Unchecked. 576p50 and 16:9 are handled the same way.
                        case "576i25":
                            if (newItemState == false)
                            {
                                e.NewValue = CheckState.Checked;
                            }
                            else
                            {
                                e.NewValue = CheckState.Unchecked;
                            }
                            break;

                        case "576p50":
                            if (newItemState == false)
                            {
                                e.NewValue = CheckState.Checked;
                            }
                            else
                            {
                                e.NewValue = CheckState.Unchecked;
                            }
                            break;

                        case "720p60":
                            if (newItemState == false)
                            {
                                e.NewValue = CheckState.Checked;
                            }
                            break;

                        case "720p50":
                            if (newItemState == false)
                            {
                                e.NewValue = CheckState.Checked;
                            }
                            break;

                        case "1080i30":
                            if (newItemState == false)
                            {
                                e.NewValue = CheckState.Checked;
                            }
                            break;

                        case "1080i25":
                            if (newItemState == false)
                            {
                                e.NewValue = CheckState.Checked;
                            }
                            break;

                        case "16:9":
                            if (newItemState == false)
                            {
                                e.NewValue = CheckState.Checked;
                            }
                            else
                            {
                                e.NewValue = CheckState.Unchecked;
                            }
                            break;
                    }

                }
                else
                {
                    // Cancels the change by keeping the current state.
                    e.NewValue = e.CurrentValue;
                }


            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }


        /// <summary>
        /// Reads Requested into a local and sets one flag. It assigns the local back before Put, so
        /// the change lands in the snapshot however FormatsInfo is returned. After Put, Client is
        /// copied from Requested. A null snapshot is ignored.
        /// </summary>
        private void chb480i30Custom_CheckedChanged(Boolean bChecked)
        {
            if (sDeviceCV != null)
            {
                FormatsInfo formatsInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                formatsInfo.F_480i30 = bChecked;
                sDeviceCV.FormatSettings.CustomSettings.Requested = formatsInfo;
                sDeviceCV.IAspect.Put(sDeviceCV);
                sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Same steps as the 480i30 method, for the F_480p60 flag.
        /// </summary>
        private void chb480p60Custom_CheckedChanged(Boolean bChecked)
        {
            if (sDeviceCV != null)
            {
                FormatsInfo formatsInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                formatsInfo.F_480p60 = bChecked;
                sDeviceCV.FormatSettings.CustomSettings.Requested = formatsInfo;
                sDeviceCV.IAspect.Put(sDeviceCV);
                sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;
            }
        }

        private void chb576i25Custom_CheckedChanged(Boolean bChecked)
        {
            if (sDeviceCV != null)
            {
                FormatsInfo formatsInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                formatsInfo.F_576i25 = bChecked;
                sDeviceCV.FormatSettings.CustomSettings.Requested = formatsInfo;
                sDeviceCV.IAspect.Put(sDeviceCV);
                sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Same steps, for the F_576p50 flag.
        /// </summary>
        private void chb576p50Custom_CheckedChanged(Boolean bChecked)
        {
            if (sDeviceCV != null)
            {
                FormatsInfo formatsInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                formatsInfo.F_576p50 = bChecked;
                sDeviceCV.FormatSettings.CustomSettings.Requested = formatsInfo;
                sDeviceCV.IAspect.Put(sDeviceCV);
                sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;
            }
        }

        private void chb720p60Custom_CheckedChanged(Boolean bChecked)
        {
            if (sDeviceCV != null)
            {
                FormatsInfo formatsInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                formatsInfo.F_720p60 = bChecked;
                sDeviceCV.FormatSettings.CustomSettings.Requested = formatsInfo;
                sDeviceCV.IAspect.Put(sDeviceCV);
                sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;
            }
        }

        private void chb720p50Custom_CheckedChanged(Boolean bChecked)
        {
            if (sDeviceCV != null)
            {
                FormatsInfo formatsInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                formatsInfo.F_720p50 = bChecked;
                sDeviceCV.FormatSettings.CustomSettings.Requested = formatsInfo;
                sDeviceCV.IAspect.Put(sDeviceCV);
                sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Same steps, for the F_1080i30 flag.
        /// </summary>
        private void chb1080i30Custom_CheckedChanged(Boolean bChecked)
        {
            if (sDeviceCV != null)
            {
                FormatsInfo formatsInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                formatsInfo.F_1080i30 = bChecked;
                sDeviceCV.FormatSettings.CustomSettings.Requested = formatsInfo;
                sDeviceCV.IAspect.Put(sDeviceCV);
                sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;
            }
        }

        private void chb1080i25Custom_CheckedChanged(Boolean bChecked)
        {
            if (sDeviceCV != null)
            {
                FormatsInfo formatsInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                formatsInfo.F_1080i25 = bChecked;
                sDeviceCV.FormatSettings.CustomSettings.Requested = formatsInfo;
                sDeviceCV.IAspect.Put(sDeviceCV);
                sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Same steps, for the F_16by9 flag.
        /// </summary>
        private void chb16by9Custom_CheckedChanged(Boolean bChecked)
        {
            if (sDeviceCV != null)
            {
                FormatsInfo formatsInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                formatsInfo.F_16by9 = bChecked;
                sDeviceCV.FormatSettings.CustomSettings.Requested = formatsInfo;
                sDeviceCV.IAspect.Put(sDeviceCV);
                sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Attaches the checkbox and custom-list handlers only when they are detached, so none is
        /// added twice.
        /// </summary>
        private void SetupEvents()
        {
            if (!eventsSetup)
            {
                chbUseCustomSettings.CheckedChanged += new EventHandler(chbUseCustomSettings_CheckedChanged);
                checkedListBox_HDTVCustomModes.ItemCheck += new ItemCheckEventHandler(checkedListBoxHDTVCustomModes_ItemCheck);

                eventsSetup = true;
            }
        }

        private void RemoveEvents()
        {
            if (eventsSetup)
            {
                // A new delegate built from the same instance and method counts as equal, so this
                // removes the one added earlier.
                chbUseCustomSettings.CheckedChanged -= new EventHandler(chbUseCustomSettings_CheckedChanged);
                checkedListBox_HDTVCustomModes.ItemCheck -= new ItemCheckEventHandler(checkedListBoxHDTVCustomModes_ItemCheck);

                eventsSetup = false;
            }
        }

        /// <summary>
        /// Dispose this instance.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected sealed override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                this.disposed = true;

                try
                {
                    if (disposing)
                    {
                        // Only runs on the disposing path; Reset handles a page that is not
                        // showing.
                        Reset();

                        // components is never assigned by the designer code here, so it stays null
                        // and this guard skips it.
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
        /// Check whether the user is about to uncheck the last selected format.
        /// </summary>
        private bool IsLastFormatChecked()
        {

            int checkedFormatsCount = 0;

            // Count the currently checked formats
            for (int displayMode = 0; displayMode < checkedListBox_HDTVCustomModes.Items.Count; displayMode++)
            {
                if (checkedListBox_HDTVCustomModes.GetItemCheckState(displayMode) == CheckState.Checked)
                {
                    checkedFormatsCount++;
                }
            }

            // If more than 1 and not 0 are checked return false to enable operation
            if (checkedFormatsCount != 1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This page never asks for a default view.
        /// </summary>
        public bool ShowDefault()
        {
            return false;
        }

        /// <summary>
        /// Only enforces the disposed check; no settings change.
        /// </summary>
        public void SetDefaults()
        {
            if (disposed)
                throw new ObjectDisposedException(FORM_NAME);
        }

        #endregion

        #region Component Designer generated code

        #region Private Member Declarations
        /// <summary>
        /// Covers the format controls when the display is not connected. It is added to Controls
        /// after gbFormats, so it is behind it until brought to the front.
        /// </summary>
        private System.Windows.Forms.GroupBox gpBoxDisconnected;
        private System.Windows.Forms.Label labelDisconnectMsg;
        private System.Windows.Forms.GroupBox gbFormats;
        private System.Windows.Forms.PictureBox pbCVImage;
        private System.Windows.Forms.Label lblDescription;
        private AutoLabel lblCustomSettings;
        private AutoLabel lblDongleSettings;
        private System.Windows.Forms.CheckBox chbUseCustomSettings;
        /// <summary>
        /// Stays null in the shown designer code; Dispose checks for null before use.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion
        /// <summary>
        /// Builds the controls and applies resources. It wires the checkbox, custom-list and
        /// dongle-list handlers, which matches eventsSetup starting as true.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormatsSmartNAForm));
            this.gpBoxDisconnected = new System.Windows.Forms.GroupBox();
            this.labelDisconnectMsg = new System.Windows.Forms.Label();
            this.gbFormats = new System.Windows.Forms.GroupBox();
            this.checkedListBox_HDTVCustomModes = new CustomCheckedListBox();
            this.checkedListBox_HDTVDongleModes = new CustomCheckedListBox();
            this.chbUseCustomSettings = new System.Windows.Forms.CheckBox();
            this.lblCustomSettings = new AutoLabel();
            this.lblDongleSettings = new AutoLabel();
            this.lblDescription = new System.Windows.Forms.Label();
            this.pbCVImage = new System.Windows.Forms.PictureBox();
            this.gpBoxDisconnected.SuspendLayout();
            this.gbFormats.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCVImage)).BeginInit();
            this.SuspendLayout();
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
            // gbFormats
            // 
            this.gbFormats.Controls.Add(this.checkedListBox_HDTVCustomModes);
            this.gbFormats.Controls.Add(this.checkedListBox_HDTVDongleModes);
            this.gbFormats.Controls.Add(this.chbUseCustomSettings);
            this.gbFormats.Controls.Add(this.lblCustomSettings);
            this.gbFormats.Controls.Add(this.lblDongleSettings);
            this.gbFormats.Controls.Add(this.lblDescription);
            this.gbFormats.Controls.Add(this.pbCVImage);
            this.gbFormats.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.gbFormats, "gbFormats");
            this.gbFormats.Name = "gbFormats";
            this.gbFormats.TabStop = false;
            // 
            // checkedListBox_HDTVCustomModes
            // 
            resources.ApplyResources(this.checkedListBox_HDTVCustomModes, "checkedListBox_HDTVCustomModes");
            this.checkedListBox_HDTVCustomModes.FormattingEnabled = true;
            this.checkedListBox_HDTVCustomModes.Name = "checkedListBox_HDTVCustomModes";
            this.checkedListBox_HDTVCustomModes.ItemCheck += new ItemCheckEventHandler(this.checkedListBoxHDTVCustomModes_ItemCheck);
            // 
            // checkedListBox_HDTVDongleModes
            // 
            resources.ApplyResources(this.checkedListBox_HDTVDongleModes, "checkedListBox_HDTVDongleModes");
            this.checkedListBox_HDTVDongleModes.FormattingEnabled = true;
            this.checkedListBox_HDTVDongleModes.Name = "checkedListBox_HDTVDongleModes";
            this.checkedListBox_HDTVDongleModes.ItemCheck += new ItemCheckEventHandler(this.checkedListBoxHDTVDongleModes_ItemCheck);
            // 
            // chbUseCustomSettings
            // 
            resources.ApplyResources(this.chbUseCustomSettings, "chbUseCustomSettings");
            this.chbUseCustomSettings.Name = "chbUseCustomSettings";
            this.chbUseCustomSettings.CheckedChanged += new EventHandler(this.chbUseCustomSettings_CheckedChanged);
            // 
            // lblCustomSettings
            // 
            this.lblCustomSettings.BackColor = System.Drawing.SystemColors.Control;
            this.lblCustomSettings.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblCustomSettings, "lblCustomSettings");
            this.lblCustomSettings.Name = "lblCustomSettings";
            // 
            // lblDongleSettings
            // 
            this.lblDongleSettings.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.lblDongleSettings, "lblDongleSettings");
            this.lblDongleSettings.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.lblDongleSettings.Name = "lblDongleSettings";
            // 
            // lblDescription
            // 
            this.lblDescription.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // pbCVImage
            // 
            resources.ApplyResources(this.pbCVImage, "pbCVImage");
            this.pbCVImage.Name = "pbCVImage";
            this.pbCVImage.TabStop = false;
            // 
            // FormatsSmartNAForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gbFormats);
            this.Controls.Add(this.gpBoxDisconnected);
            this.Name = "FormatsSmartNAForm";
            this.gpBoxDisconnected.ResumeLayout(false);
            this.gbFormats.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbCVImage)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }

    #endregion

}
