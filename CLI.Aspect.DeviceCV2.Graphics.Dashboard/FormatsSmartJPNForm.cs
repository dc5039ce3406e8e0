/*
 * A WinForms user control that shows and edits the D1–D5 Japanese connector format settings of an
 * SDeviceCV2 aspect snapshot, with a checkbox that chooses the custom format over the one the
 * dongle reports. Show(node) binds the control to the node's root aspect, shows either a
 * disconnected overlay or the populated controls, and then subscribes to the aspect's
 * ValueChanges. Hide(node) and Dispose both go through Reset, which hides the control, drops the
 * snapshot and unsubscribes. User edits are written into the cached snapshot and sent back with
 * IAspect.Put. Incoming notifications replace the cache only when newer and repopulate the
 * controls with the UI handlers detached.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Dashboard
{
    /// <summary>
    /// Form component for switching custom formats between JPN_4K and DVI
    /// </summary>
    internal sealed class FormatsSmartJPNForm : UserControl, IFormatForm
    {
        #region Initialization
        /// <summary>
        /// Ends hidden and docked to fill its parent; Show(node) must be called before it displays
        /// data or receives notifications. The aspect snapshot is taken here only when the args
        /// already carry an aspect.
        /// </summary>
        internal FormatsSmartJPNForm(DB_DeviceCV2ControlArgs _args)
        {
            InitializeComponent();

            // Kept in a field so that the very same delegate instance is added to and later
            // removed from all five custom radio buttons.
            this.rbCustomCheckedHandler = new EventHandler(rbCustom_CheckedChanged);

            // Make the formats picturebox transparent, since the background is yellow in this form
            (this.pbCVImage.Image as Bitmap).MakeTransparent(Color.Yellow);

            // SetupEvents only attaches handlers while eventsSetup is false, and DBAspectConnect
            // only subscribes while showing is false, so these starting values are required.
            this.eventsSetup = false;
            this.showing = false;
            this.disposed = false;

            // With no aspect in the args, sDeviceCV2 stays null until Show reads it from the node.
            if (null != _args.iDBAspect)
            {
                this.sDeviceCV2 = _args.iDBAspect.SAspect as SDeviceCV2;
            }

            // Notifier must be defined
            cvNotifyAspectValueChanges = new NotifyCCAA(AspectValueChanges);

            // args must be a reference type, since Show assigns args.iDBAspect through this
            // readonly field; the caller's args object therefore sees the node's aspect too.
            args = _args;

            // Add tooltips
            DBUI.IDBForm.AddToolTip(this.chbUseCustomSettings, args.stringHolder.UseCustomSettingsTooltipText);

            // set custom radio buttons and their tooltip
            DBUI.IDBForm.AddToolTip(this.lblCustomSettings, args.stringHolder.CustomDConnectorTooptip);
            // All five custom connector buttons share the tooltip text of the custom settings
            // label.
            DBUI.IDBForm.AddToolTip(this.rbD1Custom, args.stringHolder.CustomDConnectorTooptip);
            DBUI.IDBForm.AddToolTip(this.rbD2Custom, args.stringHolder.CustomDConnectorTooptip);
            DBUI.IDBForm.AddToolTip(this.rbD3Custom, args.stringHolder.CustomDConnectorTooptip);
            DBUI.IDBForm.AddToolTip(this.rbD4Custom, args.stringHolder.CustomDConnectorTooptip);
            DBUI.IDBForm.AddToolTip(this.rbD5Custom, args.stringHolder.CustomDConnectorTooptip);

            // Goes through the accessor rather than the field; the disposed check there always
            // passes during construction.
            DBUI.IDBForm.ReSkinPictureBox(GetFormatsPictureBox());

            // Attached only after InitializeComponent, so the designer's initial Checked values do
            // not run the handlers and Put values to the aspect.
            SetupEvents();

            this.Dock = DockStyle.Fill;
            // Hides the control itself; Show(node) makes it visible again.
            Hide();
        }
        #endregion Initialization

        #region Support
        /// <summary>
        /// Throws ObjectDisposedException after disposal. Show twice without a Hide in between
        /// reaches DBAspectConnect with showing already true, which reports an error.
        /// </summary>
        public void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            
            #region arg check
            if (null == nodeToShow)
            {
                LOG.Foundation.Services.ReportNullArgumentAndThrowException(@"nodeToShow");
            }
            #endregion

            // Rebinding here means later Puts, notifications and the unsubscribe in Reset all
            // refer to this node's aspect.
            args.iDBAspect = nodeToShow.Root.IDBAspect;

            // A snapshot already cached, for example one taken from the constructor args, is kept.
            // After Reset it is null, so it is read again from the node.
            if (null == this.sDeviceCV2)
            {
                this.sDeviceCV2 = args.iDBAspect.SAspect as SDeviceCV2;
            }

            Show();

            // Both branches test for null, so when the aspect is not an SDeviceCV2 neither runs:
            // the controls are shown unpopulated and without the overlay, but the subscription
            // still happens.
            if ((null != this.sDeviceCV2) && (DeviceProperty2State.Connected != this.sDeviceCV2.DeviceInfo.DisplayState))
            {
                ShowDisconnectedGroupBox(true);
            }
            else if ((null != this.sDeviceCV2) && (DeviceProperty2State.Connected == this.sDeviceCV2.DeviceInfo.DisplayState))
            {
                ShowDisconnectedGroupBox(false);
                PopulateUI(sDeviceCV2);
            }
            
            // Subscribes last, after the initial populate; from here on, updates arrive through
            // AspectValueChanges.
            DBAspectConnect(args.iDBAspect);
        }

        /// <summary>
        /// A Hide without an earlier Show is tolerated, because Reset unsubscribes only while
        /// showing is true.
        /// </summary>
        public void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            #region arg check
            if (null == nodeToHide)
            {
                LOG.Foundation.Services.ReportNullArgumentAndThrowException(@"nodeToHide");
            }
            #endregion

            Reset();
        }

        /// <summary>
        /// The connection type of this form (DVI, DISPLAYPORT, etc)
        /// </summary>
        public ConnectType DongleType
        {
            get 
            {
                // Returns the same connection type regardless of the bound device.
                return ConnectType.ct_HDMI_WITH_JP;
            }
        }
        
        /// <summary>
        /// Get a handle to this form's PictureBox component to allow callers to skin
        /// </summary>
        /// <returns>this form's PictureBox</returns>
        public PictureBox GetFormatsPictureBox()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            // Callers may skin or replace the image of this picture box; the constructor already
            // made its yellow pixels transparent.
            return pbCVImage;
        }

        /// <summary>
        /// Call dispose on this
        /// </summary>
        public void DisposeFormatForm()
        {
            // Unlike Dispose(), which does nothing on a second call, this wrapper throws if the
            // control is already disposed.
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            Dispose();
        }
        #endregion Support

        #region Private Methods
        /// <summary>
        /// Exceptions here are logged and not rethrown, so callers carry on with the overlay in
        /// whatever state it reached.
        /// </summary>
        private void ShowDisconnectedGroupBox(bool bShow)
        {
            try
            {
                if (false == bShow)
                {
                    this.gpBoxDisconnected.Visible = false;
                }
                else
                {
                    // need to set location because the this.Location actually changes since the bound is different between Settings tab page and package UI page
                    this.gpBoxDisconnected.Location = new Point(0, 0);
                    // Moves the overlay above gbFormats in z-order so that it covers the format
                    // controls while the display is not connected.
                    this.gpBoxDisconnected.BringToFront();
                    this.gpBoxDisconnected.Visible = true;
                }
            }
            catch (Exception ex)
            {
                Services.Exception(ex);
            }
        }

        /// <summary>
        /// The showing flag doubles as the subscription flag, so connects and disconnects must
        /// alternate. A second connect reports an error instead of adding the delegate twice.
        /// </summary>
        private void DBAspectConnect(IDBAspect myIDBAspect)
        {
            #region arg check
            if (null == myIDBAspect)
            {
                Services.ReportNullArgumentAndThrowException("myIDBAspect");
            }
            #endregion

            if (!showing)
            {
                showing = true;

                // hook up asynchronous notifications for sporadic CCAA value changes
                myIDBAspect.ValueChanges += cvNotifyAspectValueChanges;
            }
            else
            {
                Services.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        /// <summary>
        /// Removes the same delegate instance that DBAspectConnect added, which is why
        /// cvNotifyAspectValueChanges is a readonly field.
        /// </summary>
        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            #region arg check
            if (null == myIDBAspect)
            {
                Services.ReportNullArgumentAndThrowException("myIDBAspect");
            }
            #endregion

            if (showing)
            {
                showing = false;

                // Disconnect aspect
                myIDBAspect.ValueChanges -= cvNotifyAspectValueChanges;
            }
            else
            {
                Services.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }
        }

        /// <summary>
        /// Hides first, then clears the snapshot so the next Show reads a fresh one. It
        /// unsubscribes from args.iDBAspect, which Show set to the aspect it subscribed to, and
        /// does so only while showing.
        /// </summary>
        private void Reset()
        {
            Hide();
            sDeviceCV2 = null;
            IDBAspect tempDbAspect = args.iDBAspect;

            if (showing)
            {
                DBAspectDisconnect(tempDbAspect);
            }
        }

        /// <summary>
        /// This is called when we have changes to an aspect
        /// </summary>
        /// <param name="newSCCAA"></param>
        public void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            // Notifications that arrive while not showing are ignored; this includes notifications
            // after Reset or Dispose. Objects that are not SDeviceCV2 are logged and dropped, and
            // stale or equal snapshots leave the UI untouched.
            SAspect myNewSAspect = newSCCAA as SAspect;

            // make sure UI should get sDeviceCV2 updated
            if (showing)
            {
                // This check sits outside the try block, so its exception reaches the notifier
                // instead of being logged like the failures below.
                if (disposed)
                {
                    throw new ObjectDisposedException(FORM_NAME);
                }
                
                try
                {
                    #region arg check
                    if (!(myNewSAspect is SDeviceCV2))
                    {
                        Services.LogError(@"Invalid SDeviceCV2");
                        return;
                    }
                    #endregion

                    SDeviceCV2 newsDeviceCV2 = myNewSAspect as SDeviceCV2;

                    // only update if new
                    if (newsDeviceCV2.IsNewerThan(this.sDeviceCV2))
                    {
                        // A newer snapshot also becomes the aspect's SAspect, so the aspect and
                        // this control hold the same object.
                        this.sDeviceCV2 = newsDeviceCV2;
                        // update Aspect
                        args.iDBAspect.SAspect = this.sDeviceCV2;

                        if (DeviceProperty2State.Connected != this.sDeviceCV2.DeviceInfo.DisplayState)
                        {
                            ShowDisconnectedGroupBox(true);
                        }
                        else if (DeviceProperty2State.Connected == this.sDeviceCV2.DeviceInfo.DisplayState)
                        {
                            ShowDisconnectedGroupBox(false);
                            PopulateUI(this.sDeviceCV2);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any failure while applying the update is logged and swallowed, so it never
                    // propagates to the notifier.
                    VELVIVEX.LOG.Foundation.Services.Exception(e);
                    return;
                }
            }	

        }

        /// <summary>
        /// Detaches the UI handlers first so that setting Checked below does not run them and Put
        /// the values just read back to the aspect. If an exception skips the final SetupEvents,
        /// the handlers stay detached until a later call completes.
        /// </summary>
        private void PopulateUI(SDeviceCV2 s)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                RemoveEvents();

                // The custom label and panel are enabled only while custom settings are requested;
                // the checkbox handler does not change this, so it follows the next populate.
                this.lblCustomSettings.Enabled = s.UseCustomSettings.Control.Requested;
                this.plCustom.Enabled = s.UseCustomSettings.Control.Requested;

                this.chbUseCustomSettings.Checked = s.UseCustomSettings.Control.Requested;

                // A requested value outside D1–D5 checks no button, and the previous selection
                // stays as it was.
                if (JapaneseFormats.D1 == s.JapaneseFormatSettings.CustomSettings.Requested)
                {
                    rbD1Custom.Checked = true;
                }
                else if (JapaneseFormats.D2 == s.JapaneseFormatSettings.CustomSettings.Requested)
                {
                    rbD2Custom.Checked = true;
                }
                else if (JapaneseFormats.D3 == s.JapaneseFormatSettings.CustomSettings.Requested)
                {
                    rbD3Custom.Checked = true;
                }
                else if (JapaneseFormats.D4 == s.JapaneseFormatSettings.CustomSettings.Requested)
                {
                    rbD4Custom.Checked = true;
                }
                else if (JapaneseFormats.D5 == s.JapaneseFormatSettings.CustomSettings.Requested)
                {
                    rbD5Custom.Checked = true;
                }

                // showing dongle is not allowed
                if (plDongle.Enabled == true)
                {
                    plDongle.Enabled = false;    // it will grey out, and we don't want the old dongle showing
                }

                // Same D1–D5 mapping as the custom buttons, applied to the format the dongle
                // reports.
                if (s.JapaneseFormatSettings.DongleSettings == JapaneseFormats.D1)
                {
                    rbD1Dongle.Checked = true;
                }
                else if (JapaneseFormats.D2 == s.JapaneseFormatSettings.DongleSettings)
                {
                    rbD2Dongle.Checked = true;
                }
                else if (JapaneseFormats.D3 == s.JapaneseFormatSettings.DongleSettings)
                {
                    rbD3Dongle.Checked = true;
                }
                else if (JapaneseFormats.D4 == s.JapaneseFormatSettings.DongleSettings)
                {
                    rbD4Dongle.Checked = true;
                }
                else if (JapaneseFormats.D5 == s.JapaneseFormatSettings.DongleSettings)
                {
                    rbD5Dongle.Checked = true;
                }

                // hide D5 dongle group
                if (lblD5.Visible)
                {
                    lblD5.Visible = false;  // hide Description "[D5]"
                }
                if (rbD5Custom.Visible)
                {
                    rbD5Custom.Visible = false; // hide D5 connector radio button
                }
                if (rbD5Dongle.Visible)
                {
                    rbD5Dongle.Visible = false; // hide D5 dongle radio button
                }

                // Reattached only after all programmatic changes, so only user clicks from now on
                // write to the aspect.
                SetupEvents();
            }
            catch (Exception ex)
            {
                Services.Exception(ex);
            }
        }
        #endregion Private Methods

        #region UI Events
        /// <summary>
        /// Using custom settings or dongle settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chbUseCustomSettings_CheckedChanged(object sender, EventArgs e)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // Handler for the custom settings checkbox. It logs and returns without writing
            // anything when no snapshot is cached, for example before Show or after Reset.
            if (null == sDeviceCV2)
            {
                Services.LogError("SDeviceCV2 is null in checkbox handler!");
                return;
            }

            sDeviceCV2.UseCustomSettings.Control.Requested = chbUseCustomSettings.Checked;
            sDeviceCV2.IAspect.Put(sDeviceCV2);

            // Checking the box resends the currently selected custom format, so one check produces
            // two Puts: the flag first, then the format.
            if (true == chbUseCustomSettings.Checked)
            {
                // in case custom setting is checked, the custom radio button selection needs to be applied
                rbCustom_CheckedChanged(sender, e);
            }
        }

        /// <summary>
        /// Which connector format should be used when using custom settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbCustom_CheckedChanged(object sender, EventArgs e)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // Runs when any custom radio button's Checked value changes. A single click changes
            // two buttons and can run this more than once; each run reads all buttons as they
            // stand at that moment.
            if (null != sDeviceCV2)
            {
                // D1 is sent when no custom button is checked.
                JapaneseFormats req = JapaneseFormats.D1;
                
                if (rbD1Custom.Checked)
                {
                    req = JapaneseFormats.D1;
                }
                else if (rbD2Custom.Checked)
                {
                    req = JapaneseFormats.D2;
                }
                else if (rbD3Custom.Checked)
                {
                    req = JapaneseFormats.D3;
                }
                else if (rbD4Custom.Checked)
                {
                    req = JapaneseFormats.D4;
                }
                else if (rbD5Custom.Checked)
                {
                    req = JapaneseFormats.D5;
                }

                sDeviceCV2.JapaneseFormatSettings.CustomSettings.Requested = req;
                // Writes into the cached snapshot and sends the whole snapshot to the aspect, not
                // just the changed format.
                sDeviceCV2.IAspect.Put(sDeviceCV2);
            }
            else
            {
                Services.LogError("SDeviceCV2 is null in radio button handler!");
            }
        }
        #endregion

        #region IDispose Support
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected sealed override void Dispose(bool disposing)
        {
            // The flag is set before Reset, so any re-entry or second call does nothing. Reset
            // unsubscribes from the aspect, and base.Dispose runs in finally even if Reset throws.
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
        /// This function is required for Designer support - do not modify
        /// its contents with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormatsSmartJPNForm));
            this.gpBoxDisconnected = new System.Windows.Forms.GroupBox();
            this.labelDisconnectMsg = new System.Windows.Forms.Label();
            this.gbFormats = new System.Windows.Forms.GroupBox();
            this.plCustom = new System.Windows.Forms.Panel();
            this.rbD5Custom = new System.Windows.Forms.RadioButton();
            this.rbD4Custom = new System.Windows.Forms.RadioButton();
            this.rbD3Custom = new System.Windows.Forms.RadioButton();
            this.rbD2Custom = new System.Windows.Forms.RadioButton();
            this.rbD1Custom = new System.Windows.Forms.RadioButton();
            this.plDongle = new System.Windows.Forms.Panel();
            this.rbD5Dongle = new System.Windows.Forms.RadioButton();
            this.rbD4Dongle = new System.Windows.Forms.RadioButton();
            this.rbD3Dongle = new System.Windows.Forms.RadioButton();
            this.rbD2Dongle = new System.Windows.Forms.RadioButton();
            this.rbD1Dongle = new System.Windows.Forms.RadioButton();
            this.lblD5 = new System.Windows.Forms.Label();
            this.lblD4 = new System.Windows.Forms.Label();
            this.lblD3 = new System.Windows.Forms.Label();
            this.lblD2 = new System.Windows.Forms.Label();
            this.lblD1 = new System.Windows.Forms.Label();
            this.chbUseCustomSettings = new System.Windows.Forms.CheckBox();
            this.lblCustomSettings = new System.Windows.Forms.Label();
            this.lblDongleSettings = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.pbCVImage = new System.Windows.Forms.PictureBox();
            this.gpBoxDisconnected.SuspendLayout();
            this.gbFormats.SuspendLayout();
            this.plCustom.SuspendLayout();
            this.plDongle.SuspendLayout();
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
            this.gbFormats.Controls.Add(this.plCustom);
            this.gbFormats.Controls.Add(this.plDongle);
            this.gbFormats.Controls.Add(this.lblD5);
            this.gbFormats.Controls.Add(this.lblD4);
            this.gbFormats.Controls.Add(this.lblD3);
            this.gbFormats.Controls.Add(this.lblD2);
            this.gbFormats.Controls.Add(this.lblD1);
            this.gbFormats.Controls.Add(this.chbUseCustomSettings);
            this.gbFormats.Controls.Add(this.lblCustomSettings);
            this.gbFormats.Controls.Add(this.lblDongleSettings);
            this.gbFormats.Controls.Add(this.lblDescription);
            this.gbFormats.Controls.Add(this.pbCVImage);
            this.gbFormats.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.gbFormats, "gbFormats");
            this.gbFormats.Name = "gbFormats";
            this.gbFormats.TabStop = false;
            // 
            // plCustom
            // 
            this.plCustom.Controls.Add(this.rbD5Custom);
            this.plCustom.Controls.Add(this.rbD4Custom);
            this.plCustom.Controls.Add(this.rbD3Custom);
            this.plCustom.Controls.Add(this.rbD2Custom);
            this.plCustom.Controls.Add(this.rbD1Custom);
            resources.ApplyResources(this.plCustom, "plCustom");
            this.plCustom.Name = "plCustom";
            // 
            // rbD5Custom
            // 
            resources.ApplyResources(this.rbD5Custom, "rbD5Custom");
            this.rbD5Custom.Name = "rbD5Custom";
            // 
            // rbD4Custom
            // 
            resources.ApplyResources(this.rbD4Custom, "rbD4Custom");
            this.rbD4Custom.Name = "rbD4Custom";
            // 
            // rbD3Custom
            // 
            resources.ApplyResources(this.rbD3Custom, "rbD3Custom");
            this.rbD3Custom.Name = "rbD3Custom";
            // 
            // rbD2Custom
            // 
            resources.ApplyResources(this.rbD2Custom, "rbD2Custom");
            this.rbD2Custom.Name = "rbD2Custom";
            // 
            // rbD1Custom
            // 
            resources.ApplyResources(this.rbD1Custom, "rbD1Custom");
            this.rbD1Custom.Name = "rbD1Custom";
            // 
            // plDongle
            // 
            this.plDongle.Controls.Add(this.rbD5Dongle);
            this.plDongle.Controls.Add(this.rbD4Dongle);
            this.plDongle.Controls.Add(this.rbD3Dongle);
            this.plDongle.Controls.Add(this.rbD2Dongle);
            this.plDongle.Controls.Add(this.rbD1Dongle);
            resources.ApplyResources(this.plDongle, "plDongle");
            this.plDongle.Name = "plDongle";
            // 
            // rbD5Dongle
            // 
            resources.ApplyResources(this.rbD5Dongle, "rbD5Dongle");
            this.rbD5Dongle.Name = "rbD5Dongle";
            // 
            // rbD4Dongle
            // 
            resources.ApplyResources(this.rbD4Dongle, "rbD4Dongle");
            this.rbD4Dongle.Name = "rbD4Dongle";
            // 
            // rbD3Dongle
            // 
            resources.ApplyResources(this.rbD3Dongle, "rbD3Dongle");
            this.rbD3Dongle.Name = "rbD3Dongle";
            // 
            // rbD2Dongle
            // 
            resources.ApplyResources(this.rbD2Dongle, "rbD2Dongle");
            this.rbD2Dongle.Name = "rbD2Dongle";
            // 
            // rbD1Dongle
            // 
            resources.ApplyResources(this.rbD1Dongle, "rbD1Dongle");
            this.rbD1Dongle.Name = "rbD1Dongle";
            // 
            // lblD5
            // 
            this.lblD5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblD5, "lblD5");
            this.lblD5.Name = "lblD5";
            // 
            // lblD4
            // 
            this.lblD4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblD4, "lblD4");
            this.lblD4.Name = "lblD4";
            // 
            // lblD3
            // 
            this.lblD3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblD3, "lblD3");
            this.lblD3.Name = "lblD3";
            // 
            // lblD2
            // 
            this.lblD2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblD2, "lblD2");
            this.lblD2.Name = "lblD2";
            // 
            // lblD1
            // 
            this.lblD1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblD1, "lblD1");
            this.lblD1.Name = "lblD1";
            // 
            // chbUseCustomSettings
            // 
            resources.ApplyResources(this.chbUseCustomSettings, "chbUseCustomSettings");
            this.chbUseCustomSettings.Name = "chbUseCustomSettings";
            // 
            // lblCustomSettings
            // 
            this.lblCustomSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblCustomSettings, "lblCustomSettings");
            this.lblCustomSettings.Name = "lblCustomSettings";
            // 
            // lblDongleSettings
            // 
            resources.ApplyResources(this.lblDongleSettings, "lblDongleSettings");
            this.lblDongleSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDongleSettings.Name = "lblDongleSettings";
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
            // FormatsSmartJPNForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gbFormats);
            this.Controls.Add(this.gpBoxDisconnected);
            this.Name = "FormatsSmartJPNForm";
            this.gpBoxDisconnected.ResumeLayout(false);
            this.gbFormats.ResumeLayout(false);
            this.plCustom.ResumeLayout(false);
            this.plDongle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbCVImage)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Internal Support

        #region Events
        /// <summary>
        /// The eventsSetup flag makes this idempotent, so calling it repeatedly never attaches a
        /// handler twice.
        /// </summary>
        private void SetupEvents()
        {
            if (false == this.eventsSetup)
            {
                this.chbUseCustomSettings.CheckedChanged += new EventHandler(chbUseCustomSettings_CheckedChanged);

                this.rbD1Custom.CheckedChanged += this.rbCustomCheckedHandler;
                this.rbD2Custom.CheckedChanged += this.rbCustomCheckedHandler;
                this.rbD3Custom.CheckedChanged += this.rbCustomCheckedHandler;
                this.rbD4Custom.CheckedChanged += this.rbCustomCheckedHandler;
                this.rbD5Custom.CheckedChanged += this.rbCustomCheckedHandler;

                this.eventsSetup = true;
            }
        }

        /// <summary>
        /// Removing the checkbox handler with a new delegate works because C# delegate removal
        /// matches on target and method, not on the delegate instance.
        /// </summary>
        private void RemoveEvents()
        {
            if (true == this.eventsSetup)
            {
                this.chbUseCustomSettings.CheckedChanged -= new EventHandler(chbUseCustomSettings_CheckedChanged);

                this.rbD1Custom.CheckedChanged -= this.rbCustomCheckedHandler;
                this.rbD2Custom.CheckedChanged -= this.rbCustomCheckedHandler;
                this.rbD3Custom.CheckedChanged -= this.rbCustomCheckedHandler;
                this.rbD4Custom.CheckedChanged -= this.rbCustomCheckedHandler;
                this.rbD5Custom.CheckedChanged -= this.rbCustomCheckedHandler;

                this.eventsSetup = false;
            }
        }
        #endregion Events
        #endregion Internal Support

        #region Private Data Members
        /// <summary>
        /// Object name reported in every ObjectDisposedException this control throws.
        /// </summary>
        private const string FORM_NAME = "FormatsSmartJPNForm";

		private EventHandler rbCustomCheckedHandler = null;			// Form-level event handler for radio button changes

        /// <summary>
        /// True while the UI handlers are attached; PopulateUI clears it during programmatic
        /// updates.
        /// </summary>
        private bool eventsSetup;    // Track state of events
        /// <summary>
        /// True between DBAspectConnect and DBAspectDisconnect; it also gates handling of aspect
        /// notifications.
        /// </summary>
        private bool showing;       // Track UI state of form
        /// <summary>
        /// Set once, at the start of Dispose; most public entry points and handlers throw once it
        /// is set.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Created once in the constructor so that subscribe and unsubscribe use the same instance.
        /// </summary>
        private readonly NotifyCCAA cvNotifyAspectValueChanges = null;
        private readonly DB_DeviceCV2ControlArgs args = null;
        /// <summary>
        /// The cached snapshot that the handlers edit and Put. It is null before Show, after Reset,
        /// or when the aspect is not an SDeviceCV2, and the handlers log and skip in that case.
        /// </summary>
        private SDeviceCV2 sDeviceCV2 = null;
        #endregion

        /// <summary>
        /// Overlay shown instead of the formats when the display state is not Connected.
        /// </summary>
        private System.Windows.Forms.GroupBox gpBoxDisconnected;
        private System.Windows.Forms.Label labelDisconnectMsg;
        private System.Windows.Forms.GroupBox gbFormats;
        private System.Windows.Forms.PictureBox pbCVImage;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblCustomSettings;
        private System.Windows.Forms.Label lblDongleSettings;
        private System.Windows.Forms.CheckBox chbUseCustomSettings;
        private System.Windows.Forms.Label lblD1;
        private System.Windows.Forms.Label lblD2;
        private System.Windows.Forms.Label lblD3;
        private System.Windows.Forms.Label lblD4;
        private System.Windows.Forms.Label lblD5;
        /// <summary>
        /// Panel of read-only dongle format buttons, disabled by PopulateUI.
        /// </summary>
        private System.Windows.Forms.Panel plDongle;
        private System.Windows.Forms.RadioButton rbD5Dongle;
        private System.Windows.Forms.RadioButton rbD4Dongle;
        private System.Windows.Forms.RadioButton rbD3Dongle;
        private System.Windows.Forms.RadioButton rbD2Dongle;
        private System.Windows.Forms.RadioButton rbD1Dongle;
        private System.Windows.Forms.Panel plCustom;
        private System.Windows.Forms.RadioButton rbD5Custom;
        private System.Windows.Forms.RadioButton rbD4Custom;
        private System.Windows.Forms.RadioButton rbD3Custom;
        private System.Windows.Forms.RadioButton rbD2Custom;
        private System.Windows.Forms.RadioButton rbD1Custom;
		/// <summary>
		/// Released in Dispose(bool) whenever it is non-null.
		/// </summary>
		private System.ComponentModel.Container components = null;
    }
}
