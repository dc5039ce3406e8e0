/*
 * Lets the user choose a Japanese D-connector level for an adapter reported as ct_DVI_WITH_JP and
 * sends the choice to the device aspect. Show subscribes to the aspect's ValueChanges and
 * ValueUpdated events and fills the page from the cached SDeviceCV2 snapshot. Hide, through Reset,
 * unsubscribes and drops that snapshot, so each Show must be paired with a Hide before the next
 * one. An incoming snapshot replaces the cache only when IsNewerThan accepts it, and the radio
 * buttons are then refreshed. While the code sets the buttons itself, their CheckedChanged handler
 * is detached, so only user clicks write a new request back with Put.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

// This is the Dumb_Japanese format selection form.

namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Dashboard
{
    /// <summary>
    /// Format page for adapters reported as ConnectType.ct_DVI_WITH_JP. It offers four D-connector
    /// radio buttons, where D1 maps to JapaneseFormats.NotSelected, and hides the levels above what the
    /// adapter reports.
    /// </summary>
    internal sealed class FormatsDumbJPNForm : UserControl, IFormatForm
    {
        /// <summary>
        /// Used as the control's Name and as the object name in every ObjectDisposedException
        /// thrown here.
        /// </summary>
        private const string FORM_NAME = "FormatsDumbJPNForm";

        #region Data Members

        #region Events Data Members
        // Need an event handler as we are doing manual data binds. These data members allow us
        // to add and remove the change event so we can program the control and not need it to fire
        // events as we do it.
        private EventHandler rbCustomCheckedHandler;
        /// <summary>
        /// Records whether rbCustomCheckedHandler is attached to the four buttons, so SetupEvents
        /// and RemoveEvents never add or remove it twice.
        /// </summary>
        private bool eventsSetup;  // Handlers are attached?
        /// <summary>
        /// True between DBAspectConnect and DBAspectDisconnect. The aspect callbacks ignore data
        /// while it is false, and a second connect or disconnect is reported as an error.
        /// </summary>
        private bool showing;
        /// <summary>
        /// Set at the start of Dispose; after that the public methods throw
        /// ObjectDisposedException.
        /// </summary>
        private bool disposed;
        #endregion Events Data Members

        // The current settings/properties for the Device_CV Aspect
        private SDeviceCV2 sDeviceCV2;

        // Called when a SpDeviceSetting comes back from a command. This is a change that the Device caused
        // as a result of a new Hardware model loaded, such as DVO port selection.
        // This callback will be either an update or a create
        private readonly NotifyCCAA cvNotifyAspectValueChanges;

        // Called when a SpDeviceSetting comes back from a command. This is a change that the Device refused
        // to make, something like an invalid monitor selection. This callback will be a check restriction
        // and a possible update.
        private readonly NotifyCCAA cvNotifyAspectValueUpdated;

        #region Constructor Arg Storage
        /// <summary>
        /// Shared controller arguments. Show overwrites their iDBAspect, and the value callbacks
        /// write the newest snapshot back into iDBAspect.SAspect.
        /// </summary>
        private readonly DB_DeviceCV2ControlArgs args;
        #endregion Constructor Arg Storage

        #region UI Data Members
        private GroupBox gpBoxDisconnected;
        private Label labelDisconnectMsg;
        private GroupBox gbFormats;
        private PictureBox pbCVImage;
        private Label lblDescription;
        private Label lblSupportedD;
        private Label lblD4;
        private Label lblD3;
        private Label lblD2;
        private Label lblD1;
        private Panel plCustom;
        private RadioButton rbD4Custom;
        private RadioButton rbD3Custom;
        private RadioButton rbD2Custom;
        private RadioButton rbD1Custom;
        #endregion UI Data Members

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion Component Designer generated code
        #endregion Data Members

        #region Constructor and Helpers
        internal FormatsDumbJPNForm(DB_DeviceCV2ControlArgs _args)
        {
            // The designer controls must exist before the picture, tooltips and handlers below are
            // set up; after that, the image's yellow pixels are made transparent.
            InitializeComponent();
            ((Bitmap)pbCVImage.Image).MakeTransparent(Color.Yellow);

            args = _args;

            rbCustomCheckedHandler = new EventHandler(rbCustom_CheckedChanged);
            eventsSetup = false;
            showing = false;
            disposed = false;

            if (_args.iDBAspect != null)
            {
                // When the args carry no aspect yet, the snapshot stays null and Show loads it
                // later.
                sDeviceCV2 = _args.iDBAspect.SAspect as SDeviceCV2;
            }

            // The delegates are kept in fields so that DBAspectDisconnect can remove the same
            // instances.
            cvNotifyAspectValueChanges = AspectValueChanges;
            cvNotifyAspectValueUpdated = AspectValueUpdated;
            DBUI.IDBForm.AddToolTip(lblSupportedD, args.stringHolder.CustomDConnectorTooptip);
            DBUI.IDBForm.AddToolTip(rbD1Custom, args.stringHolder.CustomDConnectorTooptip);
            DBUI.IDBForm.AddToolTip(rbD2Custom, args.stringHolder.CustomDConnectorTooptip);
            DBUI.IDBForm.AddToolTip(rbD3Custom, args.stringHolder.CustomDConnectorTooptip);
            DBUI.IDBForm.AddToolTip(rbD4Custom, args.stringHolder.CustomDConnectorTooptip);

            DBUI.IDBForm.ReSkinPictureBox(GetFormatsPictureBox());

            // Handlers are live from the start; PopulateUI detaches them only while it sets the
            // buttons itself.
            SetupEvents();
            Dock = DockStyle.Fill;
            // The control starts hidden; the controller makes it visible through Show.
            Hide();
        }
        #endregion Constructor and Helpers

        #region Private Functions

        public void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (nodeToShow == null)
                Services.ReportNullArgumentAndThrowException("nodeToShow");

            // Always re-reads the aspect from the node's root, then loads the snapshot only if
            // Reset or the constructor left it null.
            args.iDBAspect = nodeToShow.Root.IDBAspect;
            if (sDeviceCV2 == null)
            {
                sDeviceCV2 = args.iDBAspect.SAspect as SDeviceCV2;
            }

            Show();

            // Any display state other than Connected shows the disconnected box over the formats
            // group instead of filling the buttons. With no snapshot, neither branch runs and the
            // boxes and buttons are left unchanged.
            if ((sDeviceCV2 != null) && (DeviceProperty2State.Connected !=
                sDeviceCV2.DeviceInfo.DisplayState))
            {
                ShowDisconnectedGroupBox(true);
            }
            else if ((sDeviceCV2 != null) && (DeviceProperty2State.Connected ==
                sDeviceCV2.DeviceInfo.DisplayState))
            {
                ShowDisconnectedGroupBox(false);
                PopulateUI(sDeviceCV2);
            }
            // Subscribing last means callbacks can arrive only after the page is filled. A second
            // Show without a Hide in between makes DBAspectConnect report an error.
            DBAspectConnect(args.iDBAspect);
        }

        public void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (nodeToHide == null)
                Services.ReportNullArgumentAndThrowException("nodeToHide");
            // Only Reset runs here; the node is used for nothing beyond the null check.
            Reset();
        }


        /// <summary>
        /// A fixed type, which the controller compares with the device's reported dongle type to
        /// decide whether to keep this page.
        /// </summary>
        public ConnectType DongleType
        {
            get
            {
                return ConnectType.ct_DVI_WITH_JP;
            }
        }

        public PictureBox GetFormatsPictureBox()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            return pbCVImage;
        }


        /// <summary>
        /// Calling this twice throws, because the second call finds disposed already set.
        /// </summary>
        public void DisposeFormatForm()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            Dispose();
        }

        #region Formats Controller Aspect Connection



        private void ShowDisconnectedGroupBox(bool bShow)
        {
            try
            {
                if (!bShow)
                {
                    gpBoxDisconnected.Visible = false;
                }
                else
                {
                    // Moved to the top-left and raised above gbFormats, so it covers the formats
                    // group while the display is disconnected.
                    gpBoxDisconnected.Location = new Point(0, 0);
                    gpBoxDisconnected.BringToFront();
                    gpBoxDisconnected.Visible = true;
                }
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
        }

        private void DBAspectConnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
                Services.ReportNullArgumentAndThrowException("myIDBAspect");
            if (!showing)
            {
                showing = true;
                myIDBAspect.ValueChanges += cvNotifyAspectValueChanges;
                myIDBAspect.ValueUpdated += cvNotifyAspectValueUpdated;
            }
            else
            {
                Services.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
                Services.ReportNullArgumentAndThrowException("myIDBAspect");
            if (showing)
            {
                showing = false;
                myIDBAspect.ValueChanges -= cvNotifyAspectValueChanges;
                myIDBAspect.ValueUpdated -= cvNotifyAspectValueUpdated;
            }
            else
            {
                Services.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }
        }

        private void Reset()
        {
            Hide();
            // Dropping the snapshot makes the next Show reload it from the aspect instead of
            // reusing old data.
            sDeviceCV2 = null;

            IDBAspect thisIDBAspect = args.iDBAspect;

            // Guarded by showing, so hiding a page that was never shown, or disposing one already
            // hidden, does not trigger the disconnect error.
            if (showing)
            {
                DBAspectDisconnect(thisIDBAspect);
            }
        }

        #endregion // Formats Controller Aspect Connection


        #region IDB

        // The aspect has new data that is potentially newer than what we have cached.
        public void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            // Data that is not an SAspect becomes null here and is logged as invalid below.
            SAspect sAspect = newSCCAA as SAspect;

            // Data arriving while the page is not shown is dropped; the next Show reads the aspect
            // afresh.
            if (showing)
            {
                if (disposed)
                {
                    throw new ObjectDisposedException(FORM_NAME);
                }

                try
                {
                    SDeviceCV2 mySDeviceCV2 = sAspect as SDeviceCV2;
                    if (mySDeviceCV2 == null)
                    {
                        Services.LogError("Invalid SDeviceCV2");
                    }
                    else if (mySDeviceCV2.IsNewerThan(sDeviceCV2))
                    {
                        // Only a snapshot newer than the cached one is taken, and it is also
                        // written back to args.iDBAspect.SAspect.
                        sDeviceCV2 = mySDeviceCV2;
                        args.iDBAspect.SAspect = sDeviceCV2;
                        // Unlike AspectValueUpdated, this path also switches between the
                        // disconnected box and the filled buttons when the display state changes.
                        if (DeviceProperty2State.Connected !=
                              sDeviceCV2.DeviceInfo.DisplayState)
                        {
                            ShowDisconnectedGroupBox(true);
                        }
                        else if (DeviceProperty2State.Connected ==
                            sDeviceCV2.DeviceInfo.DisplayState)
                        {
                            ShowDisconnectedGroupBox(false);
                            PopulateUI(sDeviceCV2);
                        }
                    }
                }
                catch (Exception exception)
                {
                    Services.Exception(exception);
                }
            }
        }

        // This is called every time a Command completes successfully (whether or not any GUI elements are changed)
        public void AspectValueUpdated(INamed sender, SCCAA newSCCAA)
        {
            SAspect sAspect = newSCCAA as SAspect;

            if (showing)
            {
                if (disposed)
                {
                    throw new ObjectDisposedException(FORM_NAME);
                }

                try
                {
                    SDeviceCV2 mySDeviceCV2 = sAspect as SDeviceCV2;
                    if (mySDeviceCV2 == null)
                    {
                        Services.LogError("Invalid SDeviceCV");
                    }
                    else if (mySDeviceCV2.IsNewerThan(sDeviceCV2))
                    {
                        // Refreshes the buttons without touching the disconnected box, so the
                        // shown display state stays as last set.
                        sDeviceCV2 = mySDeviceCV2;
                        args.iDBAspect.SAspect = sDeviceCV2;
                        PopulateUI(sDeviceCV2);
                    }
                }
                catch (Exception exception)
                {
                    Services.Exception(exception);
                }
            }
        }

        private void PopulateUI(SDeviceCV2 s)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                // Detached first, so that setting Checked below does not run
                // rbCustom_CheckedChanged and Put the same value back.
                RemoveEvents();

                // D1 stands for NotSelected and stays visible in every case; lblD1 is never
                // hidden.
                rbD1Custom.Visible = true;
                // With restriction on, DongleSettings caps the visible levels. Example: D3 shows
                // D1 to D3 and hides rbD4Custom and lblD4; NotSelected shows only D1; any value
                // other than NotSelected, D2 or D3 shows all four. With restriction off, all four
                // are shown.
                if (s.JapaneseFormatSettings.RestrictFormatSelection)
                {
                    if (s.JapaneseFormatSettings.DongleSettings == JapaneseFormats.NotSelected)
                    {
                        rbD2Custom.Visible = false;
                        rbD3Custom.Visible = false;
                        rbD4Custom.Visible = false;
                        lblD2.Visible = false;
                        lblD3.Visible = false;
                        lblD4.Visible = false;
                    }
                    else if (JapaneseFormats.D2 == s.JapaneseFormatSettings.DongleSettings)
                    {
                        rbD2Custom.Visible = true;
                        rbD3Custom.Visible = false;
                        rbD4Custom.Visible = false;
                        lblD2.Visible = true;
                        lblD3.Visible = false;
                        lblD4.Visible = false;
                    }
                    else if (JapaneseFormats.D3 == s.JapaneseFormatSettings.DongleSettings)
                    {
                        rbD2Custom.Visible = true;
                        rbD3Custom.Visible = true;
                        rbD4Custom.Visible = false;
                        lblD2.Visible = true;
                        lblD3.Visible = true;
                        lblD4.Visible = false;
                    }
                    else
                    {
                        rbD2Custom.Visible = true;
                        rbD3Custom.Visible = true;
                        rbD4Custom.Visible = true;
                        lblD2.Visible = true;
                        lblD3.Visible = true;
                        lblD4.Visible = true;
                    }
                }
                else
                {
                    rbD2Custom.Visible = true;
                    rbD3Custom.Visible = true;
                    rbD4Custom.Visible = true;
                    lblD2.Visible = true;
                    lblD3.Visible = true;
                    lblD4.Visible = true;
                }
                // Check the correct radio button
                if (JapaneseFormats.NotSelected ==
                    s.JapaneseFormatSettings.CustomSettings.Requested)
                {
                    rbD1Custom.Checked = true; // This 'resets' the other radio button controls
                }
                else if (JapaneseFormats.D2 == s.JapaneseFormatSettings.CustomSettings.Requested)
                {
                    rbD2Custom.Checked = true; // This 'resets' the other radio button controls
                }
                else if (JapaneseFormats.D3 == s.JapaneseFormatSettings.CustomSettings.Requested)
                {
                    rbD3Custom.Checked = true; // This 'resets' the other radio button controls
                }
                else if (JapaneseFormats.D4 == s.JapaneseFormatSettings.CustomSettings.Requested)
                {
                    rbD4Custom.Checked = true; // This 'resets' the other radio button controls
                }
                // Reattached only after all buttons are set. A Requested value other than the four
                // leaves the current check as it was.
                SetupEvents();
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
        }

        /// <summary>
        /// Runs for any of the four buttons, both when one loses its check and when one gains it.
        /// Each run reads the whole group and sends the checked level; if none is checked,
        /// NotSelected is sent.
        /// </summary>
        private void rbCustom_CheckedChanged(Object sender, EventArgs e)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (sDeviceCV2 != null)
            {
                JapaneseFormats selectedFormat = JapaneseFormats.NotSelected;
                if (rbD1Custom.Checked)
                {
                    selectedFormat = JapaneseFormats.NotSelected;
                }
                else if (rbD2Custom.Checked)
                {
                    selectedFormat = JapaneseFormats.D2;
                }
                else if (rbD3Custom.Checked)
                {
                    selectedFormat = JapaneseFormats.D3;
                }
                else if (rbD4Custom.Checked)
                {
                    selectedFormat = JapaneseFormats.D4;
                }
                // The request is written into the cached snapshot and pushed through its IAspect
                // with Put. The buttons are not repopulated here; they change again only through
                // Show or a newer snapshot from the callbacks.
                sDeviceCV2.JapaneseFormatSettings.CustomSettings.Requested = selectedFormat;
                sDeviceCV2.IAspect.Put(sDeviceCV2);
            }
            else
            {
                Services.LogError("SDeviceCV2 reference is null in rbCustom_CheckedChanged");
            }
        }
        #endregion IDB
        #region Event Handler Setup/Remove
        /// <summary>
        /// Guarded by eventsSetup, so the constructor and every PopulateUI can call it without
        /// attaching the handler twice.
        /// </summary>
        private void SetupEvents()
        {
            if (!eventsSetup)
            {
                rbD1Custom.CheckedChanged += rbCustomCheckedHandler;
                rbD2Custom.CheckedChanged += rbCustomCheckedHandler;
                rbD3Custom.CheckedChanged += rbCustomCheckedHandler;
                rbD4Custom.CheckedChanged += rbCustomCheckedHandler;
                eventsSetup = true;
            }
        }

        private void RemoveEvents()
        {
            if (eventsSetup)
            {
                rbD1Custom.CheckedChanged -= rbCustomCheckedHandler;
                rbD2Custom.CheckedChanged -= rbCustomCheckedHandler;
                rbD3Custom.CheckedChanged -= rbCustomCheckedHandler;
                rbD4Custom.CheckedChanged -= rbCustomCheckedHandler;
                eventsSetup = false;
            }
        }
        #endregion Event Handler Setup/Remove
        #endregion Private Functions

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected sealed override void Dispose(bool disposing)
        {
            // disposed is set before Reset, so a repeated Dispose does nothing, and base.Dispose
            // runs in finally even if Reset throws.
            if (!disposed)
            {
                disposed = true;
                try
                {
                    if (disposing)
                    {
                        // Only on explicit disposal, Reset unsubscribes from the aspect, so the
                        // aspect's events no longer reference this control's callbacks.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormatsDumbJPNForm));
            this.gpBoxDisconnected = new System.Windows.Forms.GroupBox();
            this.labelDisconnectMsg = new System.Windows.Forms.Label();
            this.gbFormats = new System.Windows.Forms.GroupBox();
            this.plCustom = new System.Windows.Forms.Panel();
            this.rbD4Custom = new System.Windows.Forms.RadioButton();
            this.rbD3Custom = new System.Windows.Forms.RadioButton();
            this.rbD2Custom = new System.Windows.Forms.RadioButton();
            this.rbD1Custom = new System.Windows.Forms.RadioButton();
            this.lblD4 = new System.Windows.Forms.Label();
            this.lblD3 = new System.Windows.Forms.Label();
            this.lblD2 = new System.Windows.Forms.Label();
            this.lblD1 = new System.Windows.Forms.Label();
            this.lblSupportedD = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.pbCVImage = new System.Windows.Forms.PictureBox();
            this.gpBoxDisconnected.SuspendLayout();
            this.gbFormats.SuspendLayout();
            this.plCustom.SuspendLayout();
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
            this.gbFormats.Controls.Add(this.lblD4);
            this.gbFormats.Controls.Add(this.lblD3);
            this.gbFormats.Controls.Add(this.lblD2);
            this.gbFormats.Controls.Add(this.lblD1);
            this.gbFormats.Controls.Add(this.lblSupportedD);
            this.gbFormats.Controls.Add(this.lblDescription);
            this.gbFormats.Controls.Add(this.pbCVImage);
            this.gbFormats.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.gbFormats, "gbFormats");
            this.gbFormats.Name = "gbFormats";
            this.gbFormats.TabStop = false;
            // 
            // plCustom
            // 
            this.plCustom.Controls.Add(this.rbD4Custom);
            this.plCustom.Controls.Add(this.rbD3Custom);
            this.plCustom.Controls.Add(this.rbD2Custom);
            this.plCustom.Controls.Add(this.rbD1Custom);
            resources.ApplyResources(this.plCustom, "plCustom");
            this.plCustom.Name = "plCustom";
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
            // lblSupportedD
            // 
            this.lblSupportedD.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblSupportedD, "lblSupportedD");
            this.lblSupportedD.Name = "lblSupportedD";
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
            // FormatsDumbJPNForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gbFormats);
            this.Controls.Add(this.gpBoxDisconnected);
            this.Name = FORM_NAME;
            this.gpBoxDisconnected.ResumeLayout(false);
            this.gbFormats.ResumeLayout(false);
            this.plCustom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbCVImage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code
    }
}
