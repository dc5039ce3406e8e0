/*
 * Presents a user control that lists the custom display formats a device reports as supported,
 * each as a checkable item, and sends every check or uncheck back to the device through its
 * aspect. Show builds the list from the supported flags of the current SDeviceCV, sets each item's
 * check from the matching requested flag, and then subscribes to the aspect's ValueChanges. Hide
 * and Dispose both go through Reset, which hides the control, drops the snapshot and unsubscribes.
 * Newer snapshots arriving through AspectValueChanges replace the held one and refresh the checks,
 * while a disconnected group box covers the list when the display is not connected. Show and Hide
 * must alternate, since subscribing a second time without an unsubscribe in between throws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Client.Controls;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Dashboard {
    /// <summary>
    /// Implements both the dashboard page contract (Show/Hide per tree node) and the format-form
    /// contract. The instance can be shown again after Hide, so all per-show state is set in Show
    /// and cleared in Reset.
    /// </summary>
    internal sealed class FormatsDumbNAForm : UserControl, IFormatForm, IDBPageForm {
        #region IDB FORM

        /// <summary>
        /// Used as the control's Name and as the object name in every ObjectDisposedException the
        /// members throw.
        /// </summary>
        private const string FORM_NAME = "FormatsDumbNAForm";

        #region Members

        /// <summary>
        /// True while checkedListBoxHDTVModes_ItemCheck is attached; SetupEvents and RemoveEvents
        /// test it so the handler is never attached twice or removed when absent.
        /// </summary>
        private bool eventsSetup;

        /// <summary>
        /// Latest device snapshot that the list reflects and writes through; null until it is
        /// resolved from the aspect, and null again after Reset.
        /// </summary>
        private SDeviceCV         sDeviceCV;
        /// <summary>
        /// Held in a field so that the very same delegate is added to and removed from
        /// ValueChanges.
        /// </summary>
        private readonly NotifyCCAA cvNotifyAspectValueChanges;

        /// <summary>
        /// True between DBAspectConnect and DBAspectDisconnect, that is, while subscribed to
        /// ValueChanges; AspectValueChanges ignores notifications when it is false.
        /// </summary>
        private bool showing;
        private bool disposed;
        /// <summary>
        /// Cached from the snapshot in Show; when true, ShowDisconnectedGroupBox keeps the
        /// disconnected box hidden whatever it is asked to do.
        /// </summary>
        private bool nullDriver;

        private CustomCheckedListBox checkedListBox_HDTVModes;
        /// <summary>
        /// Shared with the caller; Show overwrites its iDBAspect with the node being shown, and
        /// AspectValueChanges stores newer snapshots back into it.
        /// </summary>
        private readonly DB_DeviceCVControlArgs args;
        private GroupBox gpBoxDisconnected;
        private Label labelDisconnectMsg;
        private GroupBox gbFormats;
        private Label lblDescription;
        private PictureBox pbCVImage;
        private Label lblSupportedFormats;
        private System.ComponentModel.Container components;

        #endregion

        /// <summary>
        /// default constructor
        /// </summary>
        public FormatsDumbNAForm( DB_DeviceCVControlArgs _args ) {
            // Builds the designer layout first, so the controls exist before resources and
            // settings are applied to them.
            InitializeComponent();
            ResourceManagement.Foundation.Private.ResourceManager.ApplyResources( this );

            args = _args;
            // The designer code has already attached the ItemCheck handler.
            eventsSetup = true;
            
            // Takes the snapshot here when one is available; otherwise Show fetches it lazily from
            // the node's aspect.
            if ( null != _args.iDBAspect ) {
                sDeviceCV = _args.iDBAspect.SAspect as SDeviceCV;
            }

            checkedListBox_HDTVModes.CheckOnClick = true;

            cvNotifyAspectValueChanges = AspectValueChanges;

            showing = false;
            disposed = false;

            // Does nothing at this point, since eventsSetup was set true above.
            SetupEvents();
            // The control stays hidden until Show(IDBTreePage) is called.
            Hide();
        }

        /// <summary>
        /// called by controlAsset to setup a form when its about to be shown
        /// </summary>
        /// <param name="nodeToShow">non-NULL</param>
        public void Show( IDBTreePage nodeToShow ) {
            if (disposed) {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (null == nodeToShow) {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException( "nodeToShow" );
            }

            // The node's aspect becomes the one this form subscribes to and writes snapshots back
            // into.
            args.iDBAspect = nodeToShow.IDBAspect;

            //make png transparent
            ( pbCVImage.Image as Bitmap ).MakeTransparent( Color.Yellow);

            // The item labels need both the shared string holder and the dashboard form; if either
            // is null, the list stays empty and no tooltip is set.
            StringHolder  sH = DB_DeviceCV.stringHolder;
            IDBForm    idbf = DBUI.IDBForm;

            checkedListBox_HDTVModes.Items.Clear();
            if ((null != sH) && (null != idbf)) {
                // After Reset the snapshot is null, so each later Show reads it from the newly
                // assigned aspect.
                if( null == sDeviceCV ) {
                    sDeviceCV = args.iDBAspect.SAspect as SDeviceCV;
                }

                // Each item is added only when its supported flag is set. Its text is the format
                // code, one space, and the trimmed NTSC or PAL label text, e.g. "576p50", a space,
                // then the PAL label. PopulateUI and the ItemCheck handler switch on the code
                // before the first space, and item order follows the order of these checks.
                if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_480i30_supported) {
                    checkedListBox_HDTVModes.Items.Add(S_480I30 + OneSpace_ + sH.lblNTSC.Text.Trim());
                }

                if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_480p60_supported) {
                    checkedListBox_HDTVModes.Items.Add(S_480P60 + OneSpace_ + sH.lblNTSC.Text.Trim());
                }

                if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_576i25_supported) {
                    checkedListBox_HDTVModes.Items.Add(S_576I25 + OneSpace_ + sH.lblPAL.Text.Trim());
                }

                if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_576p50_supported) {
                    checkedListBox_HDTVModes.Items.Add(S_576P50 + OneSpace_ + sH.lblPAL.Text.Trim());
                }

                if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_720p60_supported) {
                    checkedListBox_HDTVModes.Items.Add(S_720P60 + OneSpace_ + sH.lblNTSC.Text.Trim());
                }

                if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_720p50_supported) {
                    checkedListBox_HDTVModes.Items.Add(S_720P50 + OneSpace_ + sH.lblPAL.Text.Trim());
                }

                if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_1080i30_supported) {
                    checkedListBox_HDTVModes.Items.Add(S_1080I30 + OneSpace_ + sH.lblNTSC.Text.Trim());
                }

                if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_1080i25_supported) {
                    checkedListBox_HDTVModes.Items.Add(S_1080I25 + OneSpace_ + sH.lblPAL.Text.Trim());
                }

                if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_16by9_supported) {
                    checkedListBox_HDTVModes.Items.Add( S_16BY9 + OneSpace_ + sH.lblNTSC.Text.Trim());
                }
                // The tooltip is attached to the label above the list, not to the list itself.
                idbf.AddToolTip( lblSupportedFormats, sH.CustomSettingsTooltip );
            }
            // Calls the parameterless Control.Show to make the control visible, not this method
            // again.
            Show();

            // Read before the group-box calls below, because ShowDisconnectedGroupBox consults
            // this field.
            nullDriver = sDeviceCV.NullDriver;

            // With a real driver, the display state decides. Any state other than connected shows
            // the disconnected box and leaves the checks untouched; connected hides the box and
            // fills the checks. With a null driver, the checks are filled regardless of display
            // state.
            if (false == nullDriver) {
                if ((null != sDeviceCV) &&
                   (VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared.DevicePropertyState.kDevicePropertyState_Connected != sDeviceCV.DeviceInfo.DisplayState)) {
                    ShowDisconnectedGroupBox(true);
                } else if ((null != sDeviceCV) &&
                   (VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared.DevicePropertyState.kDevicePropertyState_Connected == sDeviceCV.DeviceInfo.DisplayState)) {
                    ShowDisconnectedGroupBox(false);
                    PopulateUI(sDeviceCV);
                }
            } else {
                ShowDisconnectedGroupBox(false);
                PopulateUI(sDeviceCV);
            }

            // Subscribing last means notifications only arrive once the list is built. Because
            // DBAspectConnect throws when already showing, a second Show without a Hide in between
            // fails here.
            DBAspectConnect(args.iDBAspect);
        }

        /// <summary>
        /// Called by dashboard main form to setup the form and pass control from 'nodeToHide'
        /// </summary>
        /// <param name="nodeToHide">node that was just being shown</param>
        /// <param name="nodeToShow">node about to be shown</param>
        public void Show(IDBTreePage nodeToShow, IDBTreePage nodeToHide ) {
            if (null == nodeToShow) {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException( "nodeToShow" );
            }
            // nodeToHide is not used, so this call behaves the same as Show(nodeToShow).
            Show( nodeToShow );
        }

        public void Hide(IDBTreePage nodeToHide) {
            if (disposed) {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (null == nodeToHide) {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException( "nodeToHide" );
            }

            // Hiding is done entirely by Reset: it hides the control, drops the snapshot and
            // unsubscribes.
            Reset();
        }

        public void Hide(IDBTreePage nodeToHide, IDBTreePage nodeToShow ) {
            if (null == nodeToHide) {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException( "nodeToHide" );
            }
            // nodeToShow is ignored, so this call behaves the same as Hide(nodeToHide).
            Hide( nodeToHide );
        }

        #endregion

        #region IFormatForm

        /// <summary>
        /// called by TVFormatsFR to retrieve current connection type
        /// </summary>
        public ConnectType DongleType {
            get {
                // Returns the same fixed value on every call, independent of the device snapshot.
                return ConnectType.kConnectType_Max;
            }
        }

        public PictureBox GetFormatsPictureBox() {
            if (disposed) {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // Returns the same picture box whose image Show makes transparent for yellow.
            return pbCVImage;
        }

        public void DisposeFormatForm() {
            if (disposed) {
                throw new ObjectDisposedException(FORM_NAME);
            }
            // Goes through Dispose(bool), which runs Reset; a second call throws rather than being
            // ignored.
            Dispose();
        }

        public void ShowDisconnectedGroupBox(bool bShow) {
            try {
                // With a null driver the box is always hidden, so callers can pass true without
                // checking the driver themselves.
                if (false == nullDriver) {
                    if (false == bShow) {
                        gpBoxDisconnected.Visible = false;
                    } else {
                        // Moved to the origin and brought to front so it covers gbFormats, which
                        // the designer adds first and which therefore starts above it in the
                        // z-order.
                        gpBoxDisconnected.Location = new Point(0, 0);
                        gpBoxDisconnected.BringToFront();
                        gpBoxDisconnected.Visible = true;
                    }
                } else {
                    gpBoxDisconnected.Visible = false;
                }
            } catch (System.Exception exc) {
                // Layout failures are logged and swallowed, so Show or a change notification
                // continues past this call.
                LOG.Foundation.LogMessages.Exception( exc );
            }
        }

        #endregion

        #region misc methods

        private void DBAspectConnect(IDBAspect myIDBAspect) {
            if (null == myIDBAspect) {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException( "myIDBAspect" );
            }
            // The showing flag allows exactly one subscription at a time; connecting while already
            // subscribed throws instead of adding a duplicate handler.
            if (false == showing) {
                showing = true;

                myIDBAspect.ValueChanges += cvNotifyAspectValueChanges;

            } else {
                LOG.Foundation.LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        private void DBAspectDisconnect(IDBAspect myIDBAspect) {
            if (null == myIDBAspect) {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException( "myIDBAspect" );
            }
            if (true == showing) {
                showing = false;

                // Removing the stored delegate is what stops calls to AspectValueChanges; the flag
                // alone only makes them return early.
                myIDBAspect.ValueChanges -= cvNotifyAspectValueChanges;
            } else {
                LOG.Foundation.LogMessages.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }
        }

        private void Reset() {

            Hide();

            // Cleared so the next Show picks up the snapshot of the node it is given, and so the
            // checkbox handlers write nothing until then.
            sDeviceCV = null;

            IDBAspect idbAspTemp = args.iDBAspect;

            // Reset can run before any Show: the unsubscribe is skipped when showing is false, so
            // disposing a form that was never shown does not throw here.
            if (true == showing) {
                DBAspectDisconnect(idbAspTemp);
            }
        }

        public void AspectValueChanges(SCCAA newSCCAA ) {
            SAspect sAspect = newSCCAA as SAspect;
            // Notifications are ignored unless subscribed; the disposed check runs only inside
            // this branch.
            if (true == showing) {
                if (disposed) {
                    throw new ObjectDisposedException(FORM_NAME);
                }

                try {
                    SDeviceCV sCustomFormat = sAspect as SDeviceCV;
                    // A payload that is not an SDeviceCV is only logged. A snapshot that is not
                    // newer than the held one is dropped without touching the UI.
                    if (null == sCustomFormat) {
                        LOG.Foundation.LogMessages.LogError("Invalid SDeviceCV");
                    } else if (sCustomFormat.IsNewerThan(sDeviceCV)) {

                        // The newer snapshot replaces the held one and is stored on the aspect
                        // too, so later Put calls from the checkbox handlers start from it.
                        sDeviceCV = sCustomFormat;
                        args.iDBAspect.SAspect = sDeviceCV;

                        // Unlike Show, this path does not consult nullDriver directly. The
                        // null-driver case only keeps the box hidden through
                        // ShowDisconnectedGroupBox, and the checks are refreshed only while
                        // connected. The item list itself is not rebuilt, so changes to the
                        // supported flags appear at the next Show.
                        if (VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared.DevicePropertyState.kDevicePropertyState_Connected != sDeviceCV.DeviceInfo.DisplayState) {
                            ShowDisconnectedGroupBox(true);
                        } else if (VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared.DevicePropertyState.kDevicePropertyState_Connected == sDeviceCV.DeviceInfo.DisplayState) {
                            ShowDisconnectedGroupBox(false);
                            PopulateUI(sDeviceCV);
                        }
                    }
                } catch( System.Exception exc ) {
                    LOG.Foundation.LogMessages.Exception( exc );
                }
            }
        }

        public void PopulateUI(SDeviceCV s) {
            if (disposed) {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try {
                // Detaching ItemCheck first keeps SetItemCheckState from running the handler.
                // Otherwise each restored check would be sent back to the device and could trigger
                // the last-checked rule.
                RemoveEvents();

                // Select those for which the custom format rule exists
                for (int index = 0; index < checkedListBox_HDTVModes.Items.Count; ++index) {
                    CheckState setSate;

                    string strItemIndex = checkedListBox_HDTVModes.Items[index].ToString();
                    // Strips everything from the first space, leaving the format code, e.g.
                    // "1080i30" from "1080i30" plus a space and the label. Every item has that
                    // space because Show inserts OneSpace_ after the code.
                    strItemIndex = strItemIndex.Remove(strItemIndex.IndexOf(" "));

                    // Each code maps to its requested flag; an item whose code matches no case
                    // keeps its current check.
                    switch (strItemIndex) {
                        case "480i30":
                            setSate = (s.FormatSettings.CustomSettings.Requested.F_480i30 == true) ? CheckState.Checked : CheckState.Unchecked;
                            checkedListBox_HDTVModes.SetItemCheckState(index, setSate);
                            break;

                        case "480p60":
                            setSate = (s.FormatSettings.CustomSettings.Requested.F_480p60 == true) ? CheckState.Checked : CheckState.Unchecked;
                            checkedListBox_HDTVModes.SetItemCheckState(index, setSate);
                            break;

                        case "576i25":
                            setSate = (s.FormatSettings.CustomSettings.Requested.F_576i25 == true) ? CheckState.Checked : CheckState.Unchecked;
                            checkedListBox_HDTVModes.SetItemCheckState(index, setSate);
                            break;

                        case "576p50":
                            setSate = (s.FormatSettings.CustomSettings.Requested.F_576p50 == true) ? CheckState.Checked : CheckState.Unchecked;
                            checkedListBox_HDTVModes.SetItemCheckState(index, setSate);
                            break;

                        case "720p60":
                            setSate = (s.FormatSettings.CustomSettings.Requested.F_720p60 == true) ? CheckState.Checked : CheckState.Unchecked;
                            checkedListBox_HDTVModes.SetItemCheckState(index, setSate);
                            break;

                        case "720p50":
                            setSate = (s.FormatSettings.CustomSettings.Requested.F_720p50 == true) ? CheckState.Checked : CheckState.Unchecked;
                            checkedListBox_HDTVModes.SetItemCheckState(index, setSate);
                            break;

                        case "1080i30":
                            setSate = (s.FormatSettings.CustomSettings.Requested.F_1080i30 == true) ? CheckState.Checked : CheckState.Unchecked;
                            checkedListBox_HDTVModes.SetItemCheckState(index, setSate);
                            break;

                        case "1080i25":
                            setSate = (s.FormatSettings.CustomSettings.Requested.F_1080i25 == true) ? CheckState.Checked : CheckState.Unchecked;
                            checkedListBox_HDTVModes.SetItemCheckState(index, setSate);
                            break;

                        case "16:9":
                            setSate = (s.FormatSettings.CustomSettings.Requested.F_16by9 == true) ? CheckState.Checked : CheckState.Unchecked;
                            checkedListBox_HDTVModes.SetItemCheckState(index, setSate);
                            break;
                    }
                }
                // Reattached only when the loop completes; eventsSetup records whether the handler
                // is attached.
                SetupEvents();
            } catch( System.Exception exc ) {
                LOG.Foundation.LogMessages.Exception( exc );
            }
        }

        private void checkedListBoxHDTVModes_ItemCheck(object sender, ItemCheckEventArgs e) {
            try {
                if (disposed) {
                    throw new ObjectDisposedException(FORM_NAME);
                }

                // ItemCheck fires before the change is applied, so GetItemCheckState returns the
                // old state and bChecked is the requested state. It is true when the item was
                // unchecked or indeterminate, and false when it was checked.
                bool bChecked = !(checkedListBox_HDTVModes.GetItemCheckState(e.Index) == CheckState.Checked);

                // Unchecking the only checked item is refused by forcing NewValue back to Checked.
                // For example, with 480p60 as the sole checked item, clicking it counts one
                // checked item and reverts; with two checked, the count is 2 and the uncheck
                // proceeds.
                if (!bChecked) {
                    if (IsLastFormatChecked()) {
                        e.NewValue = CheckState.Checked;
                        return;
                    }
                }

                // Uses the same code extraction as PopulateUI; the switch literals must match the
                // S_ constants used to build the items.
                string itemValues = checkedListBox_HDTVModes.Items[e.Index].ToString();
                itemValues = itemValues.Remove(itemValues.IndexOf(" "));

                // Each handler writes one flag and pushes the whole snapshot, so one click
                // produces one Put.
                switch (itemValues) {
                    case "480i30":
                        chb480i30Custom_CheckedChanged(bChecked);
                        break;

                    case "480p60":
                        chb480p60Custom_CheckedChanged(bChecked);
                        break;

                    case "576i25":
                        chb576i25Custom_CheckedChanged(bChecked);
                        break;

                    case "576p50":
                        chb576p50Custom_CheckedChanged(bChecked);
                        break;

                    case "720p60":
                        chb720p60Custom_CheckedChanged(bChecked);
                        break;

                    case "720p50":
                        chb720p50Custom_CheckedChanged(bChecked);
                        break;

                    case "1080i30":
                        chb1080i30Custom_CheckedChanged(bChecked);
                        break;

                    case "1080i25":
                        chb1080i25Custom_CheckedChanged(bChecked);
                        break;

                    case "16:9":
                        chb16by9Custom_CheckedChanged(bChecked);
                        break;
                }
            } catch( System.Exception exc ) {
                // Exceptions from the handler and the device write are logged, not rethrown; the
                // checkbox still changes unless NewValue was reset above.
                LOG.Foundation.LogMessages.Exception( exc );
            }
        }

        /// <summary>
        /// 480i30 custom format is added/removed
        /// </summary>
        private void chb480i30Custom_CheckedChanged(bool bChecked) {
            if (disposed) {
                throw new ObjectDisposedException(FORM_NAME);
            }
            // With no snapshot (before Show resolves it, or after Reset), the click changes only
            // the checkbox.
            if (sDeviceCV != null) {
                // Reads the requested set, sets the one flag, and assigns the set back before Put,
                // so the snapshot handed to IAspect.Put carries the change.
                FormatsInfo format = sDeviceCV.FormatSettings.CustomSettings.Requested;
                format.F_480i30 = bChecked;
                sDeviceCV.FormatSettings.CustomSettings.Requested = format;
                sDeviceCV.IAspect.Put(sDeviceCV);
                // Client is made to match Requested only after Put returns; if Put throws, the
                // ItemCheck handler's catch logs it and Client is left as it was.
                sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;

            }
        }

        /// <summary>
        /// Uses the same read, set, assign-back, Put, then mirror-into-Client sequence as the
        /// 480i30 handler, for the 480p60 flag.
        /// </summary>
        private void chb480p60Custom_CheckedChanged(bool bChecked) {
            if (sDeviceCV != null) {
                FormatsInfo format = sDeviceCV.FormatSettings.CustomSettings.Requested;
                format.F_480p60 = bChecked;
                sDeviceCV.FormatSettings.CustomSettings.Requested = format;
                sDeviceCV.IAspect.Put(sDeviceCV);
                sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;

            }
        }

        /// <summary>
        /// Uses the same sequence for the 576i25 flag.
        /// </summary>
        private void chb576i25Custom_CheckedChanged(bool bChecked) {
            if (sDeviceCV != null) {
                FormatsInfo format = sDeviceCV.FormatSettings.CustomSettings.Requested;
                format.F_576i25 = bChecked;
                sDeviceCV.FormatSettings.CustomSettings.Requested = format;
                sDeviceCV.IAspect.Put(sDeviceCV);
                sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;

            }
        }

        /// <summary>
        /// Uses the same sequence for the 576p50 flag.
        /// </summary>
        private void chb576p50Custom_CheckedChanged(bool bChecked) {
            if (sDeviceCV != null) {
                FormatsInfo format = sDeviceCV.FormatSettings.CustomSettings.Requested;
                format.F_576p50 = bChecked;
                sDeviceCV.FormatSettings.CustomSettings.Requested = format;
                sDeviceCV.IAspect.Put(sDeviceCV);
                sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;

            }
        }

        /// <summary>
        /// Uses the same sequence for the 720p60 flag.
        /// </summary>
        private void chb720p60Custom_CheckedChanged(bool bChecked) {
            if (sDeviceCV != null) {
                FormatsInfo format = sDeviceCV.FormatSettings.CustomSettings.Requested;
                format.F_720p60 = bChecked;
                sDeviceCV.FormatSettings.CustomSettings.Requested = format;
                sDeviceCV.IAspect.Put(sDeviceCV);
                sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;

            }
        }

        /// <summary>
        /// Uses the same sequence for the 720p50 flag.
        /// </summary>
        private void chb720p50Custom_CheckedChanged(bool bChecked) {
            if (sDeviceCV != null) {
                FormatsInfo format = sDeviceCV.FormatSettings.CustomSettings.Requested;
                format.F_720p50 = bChecked;
                sDeviceCV.FormatSettings.CustomSettings.Requested = format;
                sDeviceCV.IAspect.Put(sDeviceCV);
                sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Uses the same sequence for the 1080i30 flag, after a disposed check.
        /// </summary>
        private void chb1080i30Custom_CheckedChanged(bool bChecked) {
            if (disposed) {
                throw new ObjectDisposedException(FORM_NAME);
            }
            if (sDeviceCV != null) {
                FormatsInfo format = sDeviceCV.FormatSettings.CustomSettings.Requested;
                format.F_1080i30 = bChecked;
                sDeviceCV.FormatSettings.CustomSettings.Requested = format;
                sDeviceCV.IAspect.Put(sDeviceCV);
                sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;

            }
        }

        /// <summary>
        /// Uses the same sequence for the 1080i25 flag, after a disposed check.
        /// </summary>
        private void chb1080i25Custom_CheckedChanged(bool bChecked) {
            if (disposed) {
                throw new ObjectDisposedException(FORM_NAME);
            }
            if (sDeviceCV != null) {
                FormatsInfo format = sDeviceCV.FormatSettings.CustomSettings.Requested;
                format.F_1080i25 = bChecked;
                sDeviceCV.FormatSettings.CustomSettings.Requested = format;
                sDeviceCV.IAspect.Put(sDeviceCV);
                sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;

            }
        }

        /// <summary>
        /// Uses the same sequence for the 16:9 flag, which the list shows with the NTSC label.
        /// </summary>
        private void chb16by9Custom_CheckedChanged(bool bChecked) {
            if (sDeviceCV != null) {
                FormatsInfo format = sDeviceCV.FormatSettings.CustomSettings.Requested;
                format.F_16by9 = bChecked;
                sDeviceCV.FormatSettings.CustomSettings.Requested = format;
                sDeviceCV.IAspect.Put(sDeviceCV);
                sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;

            }
        }

        private void SetupEvents() {
            // Attaches the handler only when the flag says it is detached, so paired RemoveEvents
            // and SetupEvents calls never stack duplicates.
            if (false == eventsSetup) {
                checkedListBox_HDTVModes.ItemCheck += new ItemCheckEventHandler(checkedListBoxHDTVModes_ItemCheck);
                eventsSetup = true;
            }
        }

        private void RemoveEvents() {
            if (eventsSetup) {
                // A new delegate instance removes the attached one, because delegates over the
                // same method and target compare equal.
                checkedListBox_HDTVModes.ItemCheck -= new ItemCheckEventHandler(checkedListBoxHDTVModes_ItemCheck);
                eventsSetup = false;
            }
        }

        protected sealed override void Dispose(bool disposing) {
            if( false == disposed ) {
                // Set before any cleanup so a reentrant or repeated Dispose does nothing, and so
                // later public calls throw ObjectDisposedException.
                disposed = true;
                try {
                    if (disposing) {
                        // Reset runs only for explicit disposal, unsubscribing from the aspect
                        // while the objects it touches are still usable.
                        Reset();
                        if (null != components) {
                            components.Dispose();
                            components = null;
                        }
                    }
                } finally {
                    // Base disposal runs even when Reset throws.
                    base.Dispose(disposing);
                }
            }
        }

        private bool IsLastFormatChecked() {
            int checkedOnes = 0;

            for (int index = 0; index < checkedListBox_HDTVModes.Items.Count; index++) {
                if (checkedListBox_HDTVModes.GetItemCheckState(index) == CheckState.Checked) {
                    checkedOnes++;
                }
            }

            // True only when exactly one item is checked; with none checked it returns false, so
            // checking a first item is never blocked.
            if (checkedOnes != 1) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// no default is needed for this form
        /// </summary>
        /// <returns>false to no break ODD, true to break ODD</returns>
        public bool ShowDefault() {
            // Returns false on every call.
            return false;
        }

        /// <summary>
        /// no form defaults to set up
        /// </summary>
        public void SetDefaults() {
            // Only enforces the disposed state; there are no values to set.
            if (disposed) {
                throw new ObjectDisposedException(FORM_NAME);
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer-generated layout. It already attaches ItemCheck, which is why the constructor
        /// marks eventsSetup true, and adding gbFormats before gpBoxDisconnected decides their
        /// initial z-order.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormatsDumbNAForm));
            gpBoxDisconnected = new GroupBox();
            labelDisconnectMsg = new Label();
            gbFormats = new GroupBox();
            checkedListBox_HDTVModes = new CustomCheckedListBox();
            lblSupportedFormats = new Label();
            lblDescription = new Label();
            pbCVImage = new PictureBox();
            gpBoxDisconnected.SuspendLayout();
            gbFormats.SuspendLayout();
            ((ISupportInitialize)(pbCVImage)).BeginInit();
            SuspendLayout();
            // 
            // gpBoxDisconnected
            // 
            gpBoxDisconnected.Controls.Add(labelDisconnectMsg);
            gpBoxDisconnected.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(gpBoxDisconnected, "gpBoxDisconnected");
            gpBoxDisconnected.Name = "gpBoxDisconnected";
            gpBoxDisconnected.TabStop = false;
            // 
            // labelDisconnectMsg
            // 
            labelDisconnectMsg.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(labelDisconnectMsg, "labelDisconnectMsg");
            labelDisconnectMsg.Name = "labelDisconnectMsg";
            // 
            // gbFormats
            // 
            gbFormats.Controls.Add(checkedListBox_HDTVModes);
            gbFormats.Controls.Add(lblSupportedFormats);
            gbFormats.Controls.Add(lblDescription);
            gbFormats.Controls.Add(pbCVImage);
            gbFormats.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(gbFormats, "gbFormats");
            gbFormats.Name = "gbFormats";
            gbFormats.TabStop = false;
            // 
            // checkedListBox_HDTVModes
            // 
            resources.ApplyResources(checkedListBox_HDTVModes, "checkedListBox_HDTVModes");
            checkedListBox_HDTVModes.FormattingEnabled = true;
            checkedListBox_HDTVModes.Name = "checkedListBox_HDTVModes";
            checkedListBox_HDTVModes.ItemCheck += new ItemCheckEventHandler(checkedListBoxHDTVModes_ItemCheck);
            // 
            // lblSupportedFormats
            // 
            lblSupportedFormats.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(lblSupportedFormats, "lblSupportedFormats");
            lblSupportedFormats.Name = "lblSupportedFormats";
            // 
            // lblDescription
            // 
            lblDescription.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(lblDescription, "lblDescription");
            lblDescription.Name = "lblDescription";
            // 
            // pbCVImage
            // 
            resources.ApplyResources(pbCVImage, "pbCVImage");
            pbCVImage.Name = "pbCVImage";
            pbCVImage.TabStop = false;
            // 
            // FormatsDumbNAForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(gbFormats);
            Controls.Add(gpBoxDisconnected);
            Name = FORM_NAME;
            gpBoxDisconnected.ResumeLayout(false);
            gbFormats.ResumeLayout(false);
            ((ISupportInitialize)(pbCVImage)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region Private Data Members

        /// <summary>
        /// Separator between a format code and its label; PopulateUI and the ItemCheck handler cut
        /// the text at the first space, so codes must not contain one.
        /// </summary>
        private static readonly string OneSpace_	= " ";

        /// <summary>
        /// Codes used to build item text in Show; the same literals appear as switch cases in
        /// PopulateUI and the ItemCheck handler, so a change here must be made there too.
        /// </summary>
        private static readonly string S_480I30 = "480i30";
        private static readonly string S_480P60 = "480p60";
        private static readonly string S_576I25 = "576i25";
        private static readonly string S_576P50 = "576p50";
        private static readonly string S_720P60 = "720p60";
        private static readonly string S_720P50 = "720p50";
        private static readonly string S_1080I30 = "1080i30";
        private static readonly string S_1080I25 = "1080i25";
        private static readonly string S_16BY9 = "16:9";

        #endregion

    #endregion
    }
}
