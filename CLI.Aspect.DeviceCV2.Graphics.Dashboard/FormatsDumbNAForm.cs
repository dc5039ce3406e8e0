/*
 * Shows a checked list of HDTV output formats for a device aspect and writes the user's choices
 * back to that aspect. The constructor fills the list once, adding only the formats whose
 * supported flag is set in the device's requested settings. Show ties the form to a tree node's
 * aspect. It then either shows a disconnected notice or ticks each item from the requested flags,
 * and subscribes to the aspect's change notifications. Newer incoming snapshots replace the held
 * SDeviceCV2 and refresh the ticks, while user clicks go through the ItemCheck handler into
 * per-format methods that change one requested flag and Put the aspect. Show and Hide must
 * alternate, and Hide and Dispose both run Reset, which drops the held aspect and unsubscribes.
 */
namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Dashboard
{
    using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;
    using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;
    using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.LOG.Foundation;
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Windows.Forms;
    /// <summary>
    /// Format page for the connection type returned by DongleType, implementing IFormatForm so the
    /// dashboard can show, hide and dispose it through that interface.
    /// </summary>
    sealed internal class FormatsDumbNAForm : UserControl, IFormatForm
    {
        /// <summary>
        /// Name of the form
        /// </summary>
        private const String FORM_NAME = "FormatsDumbNAForm";
        /// <summary>
        /// These strings are both the item text and the keys: PopulateUI and the ItemCheck handler
        /// switch on item text with literal case labels, so each literal there must match one of
        /// these values exactly.
        /// </summary>
        private static readonly String S_480I30 = "480i30";
        private static readonly String S_480P60 = "480p60";
        private static readonly String S_576I25 = "576i25";
        private static readonly String S_576P50 = "576p50";
        private static readonly String S_720P60 = "720p60";
        private static readonly String S_720P50 = "720p50";
        private static readonly String S_1080I30 = "1080i30";
        private static readonly String S_1080I25 = "1080i25";

        #region Construction, Destruction, and Initialization
        /// <summary>
        /// Builds the controls, picks up the device snapshot if the given aspect already holds one,
        /// and fills the format list from it; the form ends up hidden and not yet subscribed to any
        /// aspect.
        /// </summary>
        public FormatsDumbNAForm(DB_DeviceCV2ControlArgs _args)
        {
            InitializeComponent();

            // Kept for the form's lifetime; Show later overwrites args.iDBAspect, and Reset reads
            // that field to know which aspect to unsubscribe from.
            args = _args;
            stringHolder = _args.stringHolder;
            ((Bitmap)pbCVImage.Image).MakeTransparent(Color.Yellow);

            // Starts true because InitializeComponent already hooks the ItemCheck handler, so
            // SetupEvents below does not hook it a second time.
            this.eventsSetup = true;

            // Get the DeviceCV2 aspect
            if (_args.iDBAspect != null)
            {
                // Stays null if the aspect is not an SDeviceCV2. The supported-format checks below
                // are then skipped.
                this.sDeviceCV2 = _args.iDBAspect.SAspect as SDeviceCV2;
            }

            // With CheckOnClick a single click toggles an item and raises ItemCheck at once, so
            // every click reaches checkedListBoxHDTVModes_ItemCheck.
            checkedListBox_HDTVModes.CheckOnClick = true;
            // Designer items are removed so the list holds only supported formats. Membership is
            // decided only here; later Show calls change check states but never add or remove
            // items, and with no SDeviceCV2 the list stays empty.
            checkedListBox_HDTVModes.Items.Clear();

            // show the HDTV formats that are supported
            if (this.sDeviceCV2 != null)
            {
            // Items are appended in this fixed order, each only when its _supported flag is set;
            // if only 720p60 and 1080i30 are supported, the list holds those two at indexes 0 and
            // 1.
            if (this.sDeviceCV2.FormatSettings.CustomSettings.Requested.F_480i30_supported)
            {
                checkedListBox_HDTVModes.Items.Add( S_480I30);
            }
            if (this.sDeviceCV2.FormatSettings.CustomSettings.Requested.F_480p60_supported)
            {
                checkedListBox_HDTVModes.Items.Add(S_480P60);
            }
            if (this.sDeviceCV2.FormatSettings.CustomSettings.Requested.F_576i25_supported)
            {
                checkedListBox_HDTVModes.Items.Add(S_576I25);
            }
            if (this.sDeviceCV2.FormatSettings.CustomSettings.Requested.F_576p50_supported)
            {
                checkedListBox_HDTVModes.Items.Add(S_576P50);
            }
            if (this.sDeviceCV2.FormatSettings.CustomSettings.Requested.F_720p60_supported)
            {
                checkedListBox_HDTVModes.Items.Add( S_720P60);
            }
            if (this.sDeviceCV2.FormatSettings.CustomSettings.Requested.F_720p50_supported)
            {
                checkedListBox_HDTVModes.Items.Add(S_720P50);
            }
            if (this.sDeviceCV2.FormatSettings.CustomSettings.Requested.F_1080i30_supported)
            {
                checkedListBox_HDTVModes.Items.Add(S_1080I30);
            }
            if (this.sDeviceCV2.FormatSettings.CustomSettings.Requested.F_1080i25_supported)
            {
                checkedListBox_HDTVModes.Items.Add(S_1080I25);
            }
            }

            // Setup who's going to listen when this gets changed
            cvNotifyAspectValueChanges = new NotifyCCAA(this.AspectValueChanges);
            // Not yet subscribed to aspect changes; the first Show performs the subscription.
            showing = false;
            disposed = false;

            // Does nothing here because eventsSetup is already true, so the handler the designer
            // attached is not added a second time.
            this.SetupEvents();

            // Add tool tips for info hover
            DBUI.IDBForm.AddToolTip(lblSupportedFormats, args.stringHolder.CustomSettingsTooltip);
            DBUI.IDBForm.ReSkinPictureBox(this.GetFormatsPictureBox());

            this.Dock = DockStyle.Fill;
            // Starts hidden; Show(IDBTreeNodeLeaf) makes it visible.
            this.Hide();

        }
        #endregion Construction, Destruction, and Initialization



        /// <summary>
        /// Make the specified node the active one.
        /// </summary>
        /// <param name="nodeToShow">The node to be shown.</param>
        public void Show(IDBTreeNodeLeaf nodeToShow)
        {
            // Every public entry point here refuses to run once Dispose has set the disposed flag.
            if (this.disposed)
            {
                // Cannot do, object disposed.
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (nodeToShow == null)
            {
                LOG.Foundation.Services.ReportNullArgumentAndThrowException("nodeToShow");
            }

            // The node's root aspect replaces the one given at construction; it is the aspect
            // subscribed below and the one Reset later unsubscribes from.
            args.iDBAspect = nodeToShow.Root.IDBAspect;

            // Get the DeviceCV2 aspect
            if (this.sDeviceCV2 == null)
            {
                // After Reset the snapshot is null, so a Show for a new node picks up that node's
                // aspect here; otherwise the snapshot already held is kept.
                this.sDeviceCV2 = args.iDBAspect.SAspect as SDeviceCV2;
            }

            this.Show();

            // Any display state other than Connected shows the disconnected box and leaves the
            // ticks as they are; when no snapshot is held, neither branch runs and only the
            // subscription follows.
            if (this.sDeviceCV2 != null && DeviceProperty2State.Connected != this.sDeviceCV2.DeviceInfo.DisplayState)
            {
                this.ShowDisconnectedGroupBox(true);
            }
            else if (this.sDeviceCV2 != null && DeviceProperty2State.Connected == this.sDeviceCV2.DeviceInfo.DisplayState)
            {
                this.ShowDisconnectedGroupBox(false);
                this.PopulateUI(this.sDeviceCV2);
            }

            // Subscribes last. Calling Show twice without a Hide in between reaches the "Attempted
            // to connect more than once" error in DBAspectConnect.
            this.DBAspectConnect(args.iDBAspect);
        }

        /// <summary>
        /// Make the specified node inactive.
        /// </summary>
        /// <param name="nodeToHide">The node to be hidden.</param>
        public void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (this.disposed)
            {
                // Cannot do, object disposed.
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (nodeToHide == null)
            {
                LOG.Foundation.Services.ReportNullArgumentAndThrowException("nodeToHide");
            }

            // Reset hides the control, forgets the snapshot and unsubscribes from the aspect
            // stored by the last Show.
            this.Reset();
        }


        /// <summary>
        /// Accessor to the channel type that this form knows how to display.
        /// </summary>
        public ConnectType DongleType
        {
            // Fixed value; this form always reports the DVI-with-NA connection type.
            get { return ConnectType.ct_DVI_WITH_NA; }
        }

        /// <summary>
        /// Accessor to get the CVImage PictureBox from this form instance.
        /// </summary>
        /// <returns>A reference to the appropriate PictureBox control.</returns>
        public PictureBox GetFormatsPictureBox()
        {
            // Cannot do, object disposed.
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // The constructor passes this picture box to ReSkinPictureBox, after which it can be
            // obtained here.
            return this.pbCVImage;
        }

        /// <summary>
        /// Dispose and cleanup the form.
        /// </summary>
        public void DisposeFormatForm()
        {
            // Cannot do, object disposed.
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // base.Dispose() leads to the Dispose(bool) override below, which runs Reset and
            // releases components. A second call throws here, whereas Dispose(bool) just ignores
            // repeats.
            base.Dispose();
        }

        /// <summary>
        /// Visually show 'disconnect' or 'no info' messages.
        /// </summary>
        /// <param name="bShow"></param>
        public void ShowDisconnectedGroupBox(bool bShow)
        {
            // Failures are logged rather than thrown, so Show and AspectValueChanges continue
            // after a layout error.
            try
            {
                if (!bShow)
                {
                    // hide the group box
                    gpBoxDisconnected.Visible = false;
                    return;
                }

                // show the group box and move it to top left corner of the parent
                gpBoxDisconnected.Location = new System.Drawing.Point(0, 0);
                // The formats group box was added to Controls first and so sits above this one;
                // BringToFront makes the notice cover it.
                gpBoxDisconnected.BringToFront();
                gpBoxDisconnected.Visible = true;
            }
            catch (Exception e)
            {
                LOG.Foundation.Services.Exception(e);
            }
        }

        /// <summary>
        /// Subscribes the stored delegate to the aspect's ValueChanges exactly once per Show.
        /// </summary>
        private void DBAspectConnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
            {
                LOG.Foundation.Services.ReportNullArgumentAndThrowException("myIDBAspect");
            }
            // The showing flag keeps the delegate from being attached twice, because a second +=
            // would deliver every change twice.
            if (!this.showing)
            {
                this.showing = true;
                // The same delegate instance from the readonly field is attached here and removed
                // in DBAspectDisconnect, so the -= matches this subscription.
                myIDBAspect.ValueChanges += this.cvNotifyAspectValueChanges;
            }
            else
            {
                LOG.Foundation.Services.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        /// <summary>
        /// Mirror of DBAspectConnect: detaches the delegate and clears showing, treating a call
        /// while not showing as an error.
        /// </summary>
        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
            {
                LOG.Foundation.Services.ReportNullArgumentAndThrowException("myIDBAspect");
            }
            if (this.showing)
            {
                this.showing = false;
                myIDBAspect.ValueChanges -= this.cvNotifyAspectValueChanges;
            }
            else
            {
                LOG.Foundation.Services.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }
        }


        /// <summary>
        /// Discontinue any external services used by this form; specifically the DeviceCV2 Aspect
        /// </summary>
        private void Reset()
        {
            // No longer visible.
            this.Hide();

            // Make sure that we don't refer to the old aspect
            this.sDeviceCV2 = null;

            // Uses the aspect stored by the most recent Show, which is the one the delegate was
            // attached to.
            IDBAspect thisIDBAspect = args.iDBAspect;

            // Disconnect from the aspect
            if (this.showing)
            {
                // Checking showing first lets Reset run without an error when nothing is
                // connected, such as a Hide after a Hide or a Dispose without any Show.
                DBAspectDisconnect(thisIDBAspect);
            }
        }

        /// <summary>
        /// Respond to updates to the aspect.
        /// </summary>
        /// <param name="newSCCAA">An aspect object.</param>
        public void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            // The cast gives null when the payload is not an SAspect, and that case ends in the
            // "Invalid SDeviceCV2" log below.
            SAspect sAspect = newSCCAA as SAspect;

            // Notifications that arrive while the form is not showing are ignored entirely.
            if (this.showing)
            {
                if (this.disposed)
                {
                    // Cannot do, object disposed.
                    throw new ObjectDisposedException(FORM_NAME);
                }

                try
                {
                    SDeviceCV2 rxSDeviceCV2 = sAspect as SDeviceCV2;
                    if (rxSDeviceCV2 == null)
                    {
                        LOG.Foundation.Services.LogError("Invalid SDeviceCV2");
                    }
                    else if (rxSDeviceCV2.IsNewerThan(sDeviceCV2))
                    {
                        // A snapshot is taken only when IsNewerThan reports it newer than the one
                        // held, so a late, older broadcast cannot overwrite current data.
                        this.sDeviceCV2 = rxSDeviceCV2;
                        // The shared aspect in args receives the same snapshot the form now holds.
                        args.iDBAspect.SAspect = this.sDeviceCV2;

                        if (DeviceProperty2State.Connected != this.sDeviceCV2.DeviceInfo.DisplayState)
                        {
                            this.ShowDisconnectedGroupBox(true);
                        }
                        else if (DeviceProperty2State.Connected == this.sDeviceCV2.DeviceInfo.DisplayState)
                        {
                            this.ShowDisconnectedGroupBox(false);
                            this.PopulateUI(this.sDeviceCV2);
                        }
                    }

                }
                catch (Exception e)
                {
                    // Errors are logged and kept here, so they do not propagate back into the code
                    // raising ValueChanges.
                    LOG.Foundation.Services.Exception(e);
                }
            }
        }

        /// <summary>
        /// Delegate created once in the constructor and reused for every subscribe and unsubscribe.
        /// </summary>
        private readonly NotifyCCAA cvNotifyAspectValueChanges;

        /// <summary>
        /// Update the UI with the aspect data
        /// </summary>
        public void PopulateUI(SDeviceCV2 s)
        {
            // Sets each list item's tick from the requested format flags of the given snapshot
            // without sending anything back to the device.
            if (this.disposed)
            {
                // Cannot do, object disposed.
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                // The ItemCheck handler is detached first, because SetItemCheckState raises
                // ItemCheck and the handler would treat each programmatic tick as a user click and
                // Put the aspect again.
                RemoveEvents();


                // Walks items by index and uses each item's text to choose the requested flag;
                // text that matches no case keeps its current check state.
                for (int i = 0; i < checkedListBox_HDTVModes.Items.Count; i++)
                {
                    String fieldText = checkedListBox_HDTVModes.Items[i].ToString();
                    switch (fieldText)
                    {
                        case "480i30":
                            // Example: with Requested.F_480i30 true, the 480i30 item is set to
                            // Checked; with it false, the item is set to Unchecked.
                            this.checkedListBox_HDTVModes.SetItemCheckState(i, s.FormatSettings.CustomSettings.Requested.F_480i30
                                                                        ? CheckState.Checked
                                                                        : CheckState.Unchecked);
                            break;
                        case "480p60":
                            this.checkedListBox_HDTVModes.SetItemCheckState(i, s.FormatSettings.CustomSettings.Requested.F_480p60
                                                                        ? CheckState.Checked
                                                                        : CheckState.Unchecked);
                            break;
                        case "576i25":
                            this.checkedListBox_HDTVModes.SetItemCheckState(i, s.FormatSettings.CustomSettings.Requested.F_576i25
                                                                        ? CheckState.Checked
                                                                        : CheckState.Unchecked);
                            break;
                        case "576p50":
                            this.checkedListBox_HDTVModes.SetItemCheckState(i, s.FormatSettings.CustomSettings.Requested.F_576p50
                                                                        ? CheckState.Checked
                                                                        : CheckState.Unchecked);
                            break;
                        case "720p60":
                            this.checkedListBox_HDTVModes.SetItemCheckState(i, s.FormatSettings.CustomSettings.Requested.F_720p60
                                                                        ? CheckState.Checked
                                                                        : CheckState.Unchecked);
                            break;
                        case "720p50":
                            this.checkedListBox_HDTVModes.SetItemCheckState(i, s.FormatSettings.CustomSettings.Requested.F_720p50
                                                                        ? CheckState.Checked
                                                                        : CheckState.Unchecked);
                            break;
                        case "1080i30":
                            this.checkedListBox_HDTVModes.SetItemCheckState(i, s.FormatSettings.CustomSettings.Requested.F_1080i30
                                                                        ? CheckState.Checked
                                                                        : CheckState.Unchecked);
                            break;
                        case "1080i25":
                            this.checkedListBox_HDTVModes.SetItemCheckState(i, s.FormatSettings.CustomSettings.Requested.F_1080i25
                                                                        ? CheckState.Checked
                                                                        : CheckState.Unchecked);
                            break;
                        default:
                            break;
                    }


                }
                // The handler is reattached only after every item's state has been set.
                SetupEvents();
            }
            catch (Exception e)
            {
                LOG.Foundation.Services.Exception(e);
            }
        }

        #region Private methods and helpers controls

        /// <summary>
        /// ItemCheck fires before the item's state changes, and the new state is applied after this
        /// handler returns.
        /// </summary>
        private void checkedListBoxHDTVModes_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                if (this.disposed)
                {
                    // Cannot do, object disposed.
                    throw new ObjectDisposedException(FORM_NAME);
                }

                // GetItemCheckState still returns the old state here, so bChecked is the state
                // being moved to: an old Checked gives false, and an old Unchecked or
                // Indeterminate gives true.
                bool bChecked = (checkedListBox_HDTVModes.GetItemCheckState(e.Index) == CheckState.Checked ? false : true);
                String fieldText = checkedListBox_HDTVModes.Items[e.Index].ToString();
                switch (fieldText)
                {
                    // For 480i30, 576i25 and 576p50 an uncheck is reverted by forcing e.NewValue
                    // back to Checked, and nothing is sent to the device. Clicking a ticked 576p50
                    // gives bChecked false, so the item stays ticked.
                    case "480i30":
                        if (!bChecked)
                        {
                            e.NewValue = CheckState.Checked;
                        }
                        break;
                    case "480p60":
                        // For the other five formats the new state goes to the matching per-format
                        // method; clicking an unticked 720p60 gives bChecked true and calls
                        // chb720p60Custom_CheckedChanged(true).
                        chb480p60Custom_CheckedChanged(bChecked);
                        break;
                    case "576i25":
                        if (!bChecked)
                        {
                            e.NewValue = CheckState.Checked;
                        }
                        break;
                    case "576p50":
                        if (!bChecked)
                        {
                            e.NewValue = CheckState.Checked;
                        }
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
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                // A failure is only logged, and the item still takes e.NewValue once the handler
                // returns.
                LOG.Foundation.Services.Exception(ex);
            }
        }



        /// <summary>
        /// Each per-format method follows the same steps on a different flag: copy Requested, set
        /// one flag, assign it back, Put the aspect, then copy Requested into Client. Nothing
        /// happens when no snapshot is held.
        /// </summary>
        private void chb480i30Custom_CheckedChanged(bool bChecked)
        {
            if (this.disposed)
            {
                // Cannot do, object disposed.
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (this.sDeviceCV2 != null)
            {
                // Requested is read into a local, changed, and assigned back whole, so its setter
                // receives the modified value.
                FormatsInfo formats = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
                formats.F_480i30 = bChecked;
                this.sDeviceCV2.FormatSettings.CustomSettings.Requested = formats;
                // The whole aspect, including the changed requested flag, is sent through its
                // IAspect.
                this.sDeviceCV2.IAspect.Put(this.sDeviceCV2);
                // Client is brought in line with Requested only after Put has been issued.
                this.sDeviceCV2.FormatSettings.CustomSettings.Client = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Same steps as the other per-format methods, but without the disposed check; here only
        /// F_480p60 changes.
        /// </summary>
        private void chb480p60Custom_CheckedChanged(bool bChecked)
        {
            if (this.sDeviceCV2 != null)
            {
                FormatsInfo formats = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
                formats.F_480p60 = bChecked;
                this.sDeviceCV2.FormatSettings.CustomSettings.Requested = formats;
                this.sDeviceCV2.IAspect.Put(this.sDeviceCV2);
                this.sDeviceCV2.FormatSettings.CustomSettings.Client = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
            }
        }

        private void chb576i25Custom_CheckedChanged(bool bChecked)
        {
            if (this.sDeviceCV2 != null)
            {
                FormatsInfo formats = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
                formats.F_576i25 = bChecked;
                this.sDeviceCV2.FormatSettings.CustomSettings.Requested = formats;
                this.sDeviceCV2.IAspect.Put(this.sDeviceCV2);
                this.sDeviceCV2.FormatSettings.CustomSettings.Client = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
            }
        }

        private void chb576p50Custom_CheckedChanged(bool bChecked)
        {
            if (this.sDeviceCV2 != null)
            {
                FormatsInfo formats = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
                formats.F_576p50 = bChecked;
                this.sDeviceCV2.FormatSettings.CustomSettings.Requested = formats;
                this.sDeviceCV2.IAspect.Put(this.sDeviceCV2);
                this.sDeviceCV2.FormatSettings.CustomSettings.Client = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Reached from the handler for 720p60; for example, unticking sets F_720p60 to false and
        /// Puts the aspect.
        /// </summary>
        private void chb720p60Custom_CheckedChanged(bool bChecked)
        {
            if (this.sDeviceCV2 != null)
            {
                FormatsInfo formats = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
                formats.F_720p60 = bChecked;
                this.sDeviceCV2.FormatSettings.CustomSettings.Requested = formats;
                this.sDeviceCV2.IAspect.Put(this.sDeviceCV2);
                this.sDeviceCV2.FormatSettings.CustomSettings.Client = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
            }
        }

        private void chb720p50Custom_CheckedChanged(bool bChecked)
        {
            if (this.sDeviceCV2 != null)
            {
                FormatsInfo formats = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
                formats.F_720p50 = bChecked;
                this.sDeviceCV2.FormatSettings.CustomSettings.Requested = formats;
                this.sDeviceCV2.IAspect.Put(this.sDeviceCV2);
                this.sDeviceCV2.FormatSettings.CustomSettings.Client = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Same steps as chb480i30Custom_CheckedChanged, applied to F_1080i30, with the disposed
        /// check first.
        /// </summary>
        private void chb1080i30Custom_CheckedChanged(bool bChecked)
        {
            if (this.disposed)
            {
                // Cannot do, object disposed.
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (this.sDeviceCV2 != null)
            {
                FormatsInfo formats = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
                formats.F_1080i30 = bChecked;
                this.sDeviceCV2.FormatSettings.CustomSettings.Requested = formats;
                this.sDeviceCV2.IAspect.Put(this.sDeviceCV2);
                this.sDeviceCV2.FormatSettings.CustomSettings.Client = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Same steps applied to F_1080i25, also guarded by the disposed check.
        /// </summary>
        private void chb1080i25Custom_CheckedChanged(bool bChecked)
        {
            if (this.disposed)
            {
                // Cannot do, object disposed.
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (this.sDeviceCV2 != null)
            {
                FormatsInfo formats = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
                formats.F_1080i25 = bChecked;
                this.sDeviceCV2.FormatSettings.CustomSettings.Requested = formats;
                this.sDeviceCV2.IAspect.Put(this.sDeviceCV2);
                this.sDeviceCV2.FormatSettings.CustomSettings.Client = this.sDeviceCV2.FormatSettings.CustomSettings.Requested;
            }
        }

        #endregion Private methods and helpers controls

        #region Handle events

        // There is oddball coupling going on with the Custom formats control and this control.
        // The custom formats control sets a bit to restore the old settings in the event we
        // cannot achieve the desired settings.  When this occurs, it notifies the display
        // properties control about a property change via the SDevice2 to tell it to check
        // the SDeviceCV2 property to see if there is something interesting.  Meanwhile, this
        // form, even though it will see the change notification as well, will be processing
        // that event and ignore it (it will assume that the user pressed the save button).
        // Once this form is done handling this event, it will see the change in SDeviceCV2
        // from the custom formats control because this UI control is set to only watch changes
        // that are relevant.  But that value will be stale at this point because the custom
        // formats control only updated its local version of the field, it didn't update
        // SDeviceCV2.  This is a bad thing.
        // When the dashboard goes to synch up these two controls as a result of the newly
        // broadcast change, it will update our local changes.  However, this control will
        // turn around and send those changes back out as a change to the same value.  Ugh.
        // This is bad.
        // For now, I have introduced these events so that the UI will allow a single
        // user action to happen at a time.

        /// <summary>
        /// Setup event handlers.
        /// </summary>
        private void SetupEvents()
        {
            // The flag ensures the handler is attached only once, since += adds duplicates and a
            // second copy would run the handler twice per click.
            if (!eventsSetup)
            {
                this.checkedListBox_HDTVModes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxHDTVModes_ItemCheck);
                this.eventsSetup = true;
            }
        }

        /// <summary>
        /// Tear down event handlers.
        /// </summary>
        private void RemoveEvents()
        {
            if (this.eventsSetup)
            {
                // A fresh delegate still removes the attached one, because delegates compare equal
                // when they have the same target and method.
                this.checkedListBox_HDTVModes.ItemCheck -= new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxHDTVModes_ItemCheck);
                eventsSetup = false;
            }
        }
        /// <summary>
        /// Taken from the constructor args, the same holder whose CustomSettingsTooltip text is
        /// used for the tooltip.
        /// </summary>
        private StringHolder stringHolder;
        /// <summary>
        /// True while the ItemCheck handler is attached; it starts true because InitializeComponent
        /// attaches it.
        /// </summary>
        private bool eventsSetup;
        /// <summary>
        /// True between a successful connect and disconnect; it also decides whether
        /// AspectValueChanges does any work.
        /// </summary>
        private bool showing;
        /// <summary>
        /// Set once by Dispose(bool); after that the guarded members throw ObjectDisposedException.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Current device snapshot. It is null when no SDeviceCV2 was available and after Reset,
        /// and is replaced only by newer snapshots.
        /// </summary>
        private SDeviceCV2 sDeviceCV2;

        #endregion Handle events

        #region Cleanup code


        /// <summary>
        /// Clean up any resources being used. 
        /// </summary>
        /// <param name="disposing">True if we are disposing.</param>
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "components",
            Justification = "Object Disposed in Reset()")]
        sealed protected override void Dispose(Boolean disposing)
        {
            // The flag is set before cleanup, so repeated or re-entrant calls do nothing.
            if (this.disposed == false)
            {
                this.disposed = true;

                try
                {
                    // Reset and component disposal run only on an explicit dispose (disposing
                    // true), not on the finalizer path.
                    if (disposing)
                    {
                        // Reset this form, cleaning up as we go.
                        this.Reset();

                        if (this.components != null)
                        {
                            // Application cleanup
                            this.components.Dispose();
                            this.components = null;
                        }
                    }
                }
                finally
                {
                    // Base cleanup runs even if Reset throws, for example from the disconnect
                    // error.
                    base.Dispose(disposing);
                }
            }
        }
        #endregion Cleanup code

        #region Designer Generated Implementation

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Filled by the constructor with supported formats; its ItemCheck event is attached and
        /// detached around PopulateUI.
        /// </summary>
        private System.Windows.Forms.CheckedListBox checkedListBox_HDTVModes;

        /// <summary>
        /// The reference never changes, but its iDBAspect field is rewritten by Show, and
        /// AspectValueChanges sets that aspect's SAspect.
        /// </summary>
        private readonly DB_DeviceCV2ControlArgs args;
        /// <summary>
        /// Holds the disconnect message; ShowDisconnectedGroupBox moves it to the top-left corner
        /// and shows or hides it over the formats box.
        /// </summary>
        private System.Windows.Forms.GroupBox gpBoxDisconnected;
        private System.Windows.Forms.Label labelDisconnectMsg;
        private System.Windows.Forms.GroupBox gbFormats;
        private System.Windows.Forms.Label lblDescription;
        /// <summary>
        /// Its bitmap has yellow made transparent in the constructor and is reskinned through
        /// GetFormatsPictureBox.
        /// </summary>
        private System.Windows.Forms.PictureBox pbCVImage;
        /// <summary>
        /// Receives the custom settings tooltip in the constructor.
        /// </summary>
        private System.Windows.Forms.Label lblSupportedFormats;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support; do not modify contents with code editor.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormatsDumbNAForm));
            this.gpBoxDisconnected = new System.Windows.Forms.GroupBox();
            this.labelDisconnectMsg = new System.Windows.Forms.Label();
            this.gbFormats = new System.Windows.Forms.GroupBox();
            this.checkedListBox_HDTVModes = new System.Windows.Forms.CheckedListBox();
            this.lblSupportedFormats = new System.Windows.Forms.Label();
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
            // gbFormats
            //
            this.gbFormats.Controls.Add(this.checkedListBox_HDTVModes);
            this.gbFormats.Controls.Add(this.lblSupportedFormats);
            this.gbFormats.Controls.Add(this.lblDescription);
            this.gbFormats.Controls.Add(this.pbCVImage);
            this.gbFormats.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.gbFormats, "gbFormats");
            this.gbFormats.Name = "gbFormats";
            this.gbFormats.TabStop = false;
            //
            // checkedListBox_HDTVModes
            //
            this.checkedListBox_HDTVModes.FormattingEnabled = true;
            resources.ApplyResources(this.checkedListBox_HDTVModes, "checkedListBox_HDTVModes");
            this.checkedListBox_HDTVModes.Name = "checkedListBox_HDTVModes";
            this.checkedListBox_HDTVModes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxHDTVModes_ItemCheck);
            //
            // lblSupportedFormats
            //
            this.lblSupportedFormats.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblSupportedFormats, "lblSupportedFormats");
            this.lblSupportedFormats.Name = "lblSupportedFormats";
            //
            // lblDescription
            //
            this.lblDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            //
            // pbCVImage
            //
            resources.ApplyResources(this.pbCVImage, "pbCVImage");
            this.pbCVImage.Name = "pbCVImage";
            this.pbCVImage.TabStop = false;
            //
            // FormatsDumbNAForm
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gbFormats);
            this.Controls.Add(this.gpBoxDisconnected);
            this.Name = "FormatsDumbNAForm";
            this.gpBoxDisconnected.ResumeLayout(false);
            this.gbFormats.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbCVImage)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        #endregion Designer Generated Implementation
    }
}
