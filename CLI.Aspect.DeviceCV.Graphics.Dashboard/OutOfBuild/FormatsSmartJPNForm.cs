using VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;
using System;
using System.Drawing;
using System.Windows.Forms;


namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Dashboard
{

    ////////////////////////////////////////////////////////////////////////////////
    /// FormatsSmartJPNForm (Interface IFormatForm)
    /// 
    /// <summary>
    /// The FormatsSmartJPNForm creates the main control dialog for the JPN configurable option section in 
    /// the DeviceCV folder. 
    /// 
    /// The following functions are required:
    ///   1. Initialization constructor.
    ///   2. Show - Sets up the FormatsSmartJPNForm for viewing when selected by a user in the tree view.
    ///             It connects up the events and initializes the look and feel of the form.
    ///   3. Hide - Resets the FormatsSmartJPNForm to prepare for a different form to be initiated. This includes
    ///             disconnecting event handlers.
    /// </summary>
    internal sealed class FormatsSmartJPNForm : UserControl, IFormatForm, IDBPageForm
    {


        #region constants

        private const string FORM_NAME = "FormatsSmartJPNForm";

        #endregion


        #region private members

        private bool eventsSetup;
        private bool showing;
        private bool disposed;
        private readonly NotifyCCAA cvNotifyAspectValueChanges;
        private readonly DB_DeviceCVControlArgs args;
        private SDeviceCV sDeviceCV;
        private bool nullDriver;

        private System.EventHandler rbCustomCheckedHandler;

        #endregion private members

        #region controls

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
        private System.ComponentModel.Container components;

        #endregion controls

        #region constructors & destructors

        // Initialization Constructor
        /// <summary>
        /// Initialization constructor for the FormatsSmartJPNForm class.
        /// </summary>
        /// 
        /// <param name="_args">
        /// The passed in _args argument is a reference to the
        /// DB_DeviceCVControlArgs object, so that this form can have access
        /// to it when constructed.  It contains the HandlerArgs and HandlerVisitor
        /// objects.</param>
        /// 
        /// <returns>FormatsSmartJPNForm object.</returns>
        internal FormatsSmartJPNForm(DB_DeviceCVControlArgs _args)
        {
            InitializeComponent();
            ResourceManager.ApplyResources(this);

            // One delegate instance is kept so that SetupEvents and RemoveEvents add and remove
            // the same handler on all five custom radio buttons.
            rbCustomCheckedHandler = new System.EventHandler( this.rbCustom_CheckedChanged );

            eventsSetup = false;

            showing = false;
            disposed = false;

            if (null != _args.iDBAspect)
            {
                sDeviceCV = ((HAspect)_args.iDBAspect).SAspect as SDeviceCV;
            }

            cvNotifyAspectValueChanges = new NotifyCCAA(AspectValueChanges);

            args = _args;

            SetupEvents();
            // The control starts hidden and with no aspect subscription. Show(IDBTreePage) must
            // run before it appears or receives value changes.
            Hide();
        }

        #endregion constructors & destructors

        #region IFormatForm Interface

        /// <summary>
        /// This handler will connect up all of the event handlers for the form
        /// for the purpose of responding to the tree ui item being selected
        /// and getting updated data.
        /// </summary>
        /// 
        /// <param name="nodeToShow">
        /// The passed in nodeToShow argument is a reference to a tree page object which
        /// implements IDBPageForm.
        /// </param>
        public void Show(IDBTreePage nodeToShow)
        {
            if (disposed) throw new ObjectDisposedException(FORM_NAME);

            if (null == nodeToShow)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            (pbCVImage.Image as Bitmap).MakeTransparent(Color.Yellow);

            // The aspect comes from the tree node on every show, so later Put and subscription
            // calls act on the node being shown, not on the one given at construction.
            args.iDBAspect = nodeToShow.IDBAspect;


            // Reset clears sDeviceCV on every hide, so it is read again here from the current
            // aspect.
            if (null == sDeviceCV)
            {
                sDeviceCV = ((HAspect)args.iDBAspect).SAspect as SDeviceCV;
            }
            StringHolder sh = DB_DeviceCV.stringHolder;
            IDBForm idbForm = DBUI.IDBForm;

            if (null != sh && null != idbForm)
            {
                DBUI.IDBForm.AddToolTip(chbUseCustomSettings, sh.UseCustomSettingsTooltipText);
                DBUI.IDBForm.AddToolTip(lblCustomSettings, sh.CustomDConnectorTooptip);
                DBUI.IDBForm.AddToolTip(rbD1Custom, sh.CustomDConnectorTooptip);
                DBUI.IDBForm.AddToolTip(rbD2Custom, sh.CustomDConnectorTooptip);
                DBUI.IDBForm.AddToolTip(rbD3Custom, sh.CustomDConnectorTooptip);
                DBUI.IDBForm.AddToolTip(rbD4Custom, sh.CustomDConnectorTooptip);
                DBUI.IDBForm.AddToolTip(rbD5Custom, sh.CustomDConnectorTooptip);
            }

            Show();

            nullDriver = null != sDeviceCV && sDeviceCV.NullDriver;

            // With a null driver the disconnected notice is never shown, and the settings are
            // populated whatever the display state is.
            if (!nullDriver)
            {
                if (null != sDeviceCV && DevicePropertyState.Connected != sDeviceCV.DeviceInfo.DisplayState)
                {
                    ShowDisconnectedGroupBox(true);
                }
                else if (null != sDeviceCV && DevicePropertyState.Connected == sDeviceCV.DeviceInfo.DisplayState)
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

            // Subscribing must come last and only once per show. A second Show without a Hide in
            // between reaches DBAspectConnect with showing already true, and that reports an error
            // and throws.
            DBAspectConnect(args.iDBAspect);
        }





        /// <summary>
        /// This handler does the same things as the single Show handler, but
        /// also will hide the nodeToHide, if scoping needs to be verified.  
        /// This is passed through by the DBUI_CCC class.
        /// </summary>
        /// 
        /// <param name="nodeToHide">
        /// The passed in nodeToHide argument is a reference to a tree page object which
        /// implements IDBPageForm.</param>
        /// 
        /// <param name="nodeToShow">
        /// The passed in nodeToShow argument is a reference to a tree page object which
        /// implements IDBPageForm.</param>
        /// 
        public void Show(IDBTreePage nodeToShow, IDBTreePage nodeToHide)
        {
            // nodeToHide is not used. This overload only checks nodeToShow and forwards to the
            // single-node Show.
            if (null == nodeToShow)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }
            Show(nodeToShow);
        }





        /// <summary>
        /// This handler will disconnect all event handlers for the FormatsSmartJPNForm
        /// </summary>
        /// 
        /// <param name="nodeToHide">
        /// The passed in nodeToHide argument is a reference to a tree page object which
        /// implements IDBPageForm.</param>
        public void Hide(IDBTreePage nodeToHide)
        {
            if (disposed) throw new ObjectDisposedException(FORM_NAME);

            if (null == nodeToHide)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }
            // Reset hides the control, drops the cached SDeviceCV and unsubscribes only if
            // subscribed, so hiding an already hidden page does not throw.
            Reset();
        }





        /// <summary>
        /// This handler will resets all information, and hides the FormatsSmartJPNForm
        /// only if nodeToHide is the node being hidden. 
        /// This is passed through by the DBUI_CCC class.
        /// </summary>
        /// 
        /// <param name="nodeToShow">
        /// The passed in nodeToShow argument is a reference to a tree page object which
        /// implements IDBPageForm.</param>
        /// 
        /// <param name="nodeToHide">
        /// The passed in nodeToHide argument is a reference to a tree page object which
        /// implements IDBPageForm.</param>
        /// 
        /// 
        public void Hide(IDBTreePage nodeToHide, IDBTreePage nodeToShow)
        {
            if (null == nodeToHide)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }
            Hide(nodeToHide);
        }

        /// <summary>Returns the dongle type for the dongle section.</summary>
        public ConnectType DongleType { get { return ConnectType.Dongle; } }

        #endregion // IFormatForm Interface

        public PictureBox GetFormatsPictureBox()
        {
            if (disposed) throw new ObjectDisposedException(FORM_NAME);
            return pbCVImage;
        }

        /// <summary>
        /// Dispose the form
        /// </summary>
        public void DisposeFormatForm()
        {
            // Unlike Dispose(bool), this throws on a second call instead of doing nothing.
            if (disposed) throw new ObjectDisposedException(FORM_NAME);
            Dispose();
        }

        #region IDBPageForm

        /// <summary>
        /// Show/Hide GroupBox for MVP Loss-of-Display 
        /// </summary>
        /// <param name="bShow">when true, show the groupbox.</param>
        private void ShowDisconnectedGroupBox(bool bShow)
        {
            try
            {
                // A null driver always keeps the notice hidden, even when the caller asks for it.
                if (false == nullDriver)
                {
                    if (false == bShow)
                    {
                        gpBoxDisconnected.Visible = false;
                    }
                    else
                    {

                        // The notice is moved to the top-left corner and brought to the front so
                        // that it covers gbFormats. Both are children of this control.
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
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        } //ShowDisconnectedGroupBox()




        /// <summary>
        /// This handler takes in a DBAspect and connects it to this class, such that
        /// whenever the DBAspect is updated it can link back into this class to update
        /// the UI.
        /// </summary>
        /// 
        /// <param name="myIDBAspect">
        /// The passed in myIDBAspect argument is a reference to an iDBAspect object.  This
        /// identifies which IDBAspect class this particular class needs to relate to 
        /// when updating and revising information.
        /// </param>
        private void DBAspectConnect(IDBAspect myIDBAspect)
        {
            if (null == myIDBAspect)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            // showing tracks whether cvNotifyAspectValueChanges is attached. It must stay in step
            // with the += and -= below, because Reset and AspectValueChanges rely on it.
            if (false == showing)
            {
                showing = true;
                ((HClientCCAA)myIDBAspect).ValueChanges += cvNotifyAspectValueChanges;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }





        // DBAspectDisconnect
        /// <summary>
        /// This handler takes in a DBAspect and disconnects it from this class, such that
        /// it no longer updates the UI.
        /// </summary>
        /// 
        /// <param name="myIDBAspect">
        /// The passed in myIDBAspect argument is a reference to an iDBAspect object.  This
        /// identifies which IDBAspect class this particular class needs to disconnect from
        /// when updating and revising information.
        /// </param>
        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            if (null == myIDBAspect)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            // This is the counterpart of DBAspectConnect. Calling it while not showing reports an
            // error and throws, so callers check showing first, as Reset does.
            if (showing)
            {
                showing = false;
                ((HClientCCAA)myIDBAspect).ValueChanges -= cvNotifyAspectValueChanges;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }
        }





        /// <summary>
        /// This handler when called will reset the IDBAspect object and the IDBForm widgets.
        /// In addition, it will hide the IDBForm.
        /// </summary>
        private void Reset()
        {
            Hide();
            sDeviceCV = null;

            IDBAspect myIDBAspect = args.iDBAspect;
            // This check is what makes Reset safe to call from both Hide and Dispose, whether or
            // not Show has run.
            if (showing)
            {
                DBAspectDisconnect(myIDBAspect);
            }
        }





        /// <summary>
        /// Changes to the aspect are handled here.
        /// </summary>
        /// 
        /// <param name="newSCCAA">
        /// The changed aspect server client attribute is available from the caller.</param>
        public void AspectValueChanges(SCCAA newSCCAA)
        {

            SAspect newSAspect = newSCCAA as SAspect;

            // Notifications that arrive while the page is not showing are ignored. Only the newest
            // data is taken on the next Show.
            if (showing)
            {
                if (disposed) throw new ObjectDisposedException(FORM_NAME);
                try
                {
                    // This local hides the field of the same name, so the field is always written
                    // as this.sDeviceCV below.
                    SDeviceCV sDeviceCV = newSAspect as SDeviceCV;

                    if (null == sDeviceCV)
                    {
                        LogMessages.LogError("Invalid SDeviceCV");
                        return;
                    }
                    else if (sDeviceCV.IsNewerThan(this.sDeviceCV))
                    {
                        this.sDeviceCV = sDeviceCV;
                        ((HAspect)args.iDBAspect).SAspect = this.sDeviceCV;
                        // Unlike Show, this path does not look at NullDriver. The null-driver case
                        // in ShowDisconnectedGroupBox still keeps the notice hidden.
                        if (DevicePropertyState.Connected != sDeviceCV.DeviceInfo.DisplayState)
                        {
                            ShowDisconnectedGroupBox(true);
                        }
                        else if (DevicePropertyState.Connected == sDeviceCV.DeviceInfo.DisplayState)
                        {
                            ShowDisconnectedGroupBox(false);
                            PopulateUI(sDeviceCV);
                        }
                    }
                }
                catch (Exception e)
                {
                    LogMessages.Exception(e);
                }
            }
        }





        /// <summary>Populate the Form UI with up-to-date CV settings.</summary>
        /// 
        /// <param name="s">The server aspect data and key to read it with</param>
        private void PopulateUI(SDeviceCV s)
        {
            // Every control change below is made with the handlers detached, and SetupEvents at
            // the end re-attaches them. Without that, setting Checked would fire the handlers and
            // Put the same values back to the aspect.
            if (disposed) throw new ObjectDisposedException(FORM_NAME);
            try
            {
                //remove the event handlers so the UI changes don't update the model
                RemoveEvents();


                // Enable / Disable certain Japanese-specific UI elements, IF there's a connected device at all.
                lblCustomSettings.Enabled = s.UseCustomSettings.Control.Requested;
                // The custom label and panel follow the requested flag, so the custom radio
                // buttons can only be changed while custom settings are on.
                plCustom.Enabled = s.UseCustomSettings.Control.Requested;

                // Use Custom Settings.
                chbUseCustomSettings.Checked = s.UseCustomSettings.Control.Requested;

                // Custom D-connector formats.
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


                //--------------------------------------------------------------------------
                if (true == plDongle.Enabled )
                    plDongle.Enabled = false;

                // As with the custom group, a value outside D1 to D5 leaves the previous dongle
                // selection in place.
                if (JapaneseFormats.D1 == s.JapaneseFormatSettings.DongleSettings)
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
                
                //--------------------------------------------------------------------------

                if (true == lblD5.Visible)
                    lblD5.Visible = false;

                if( true == rbD5Custom.Visible)
                    rbD5Custom.Visible = false;

                if (true == rbD5Dongle.Visible)
                    rbD5Dongle.Visible = false;
                //--------------------------------------------------------------------------
                // Re-enable event handlers.
                SetupEvents();
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }





        /// <summary>
        /// Event handler for the chbUseCustomSettings checkbox.
        /// </summary>
        /// 
        /// <param name="sender">
        /// The passed in sender argument is a reference to the chbUseCustomSettings 
        /// object.
        /// </param>
        /// 
        /// <param name="e">
        /// The passed in e argument is a reference to the Event argument.
        /// </param>
        private void chbUseCustomSettings_CheckedChanged(object sender, System.EventArgs e)
        {
            if (disposed) throw new ObjectDisposedException(FORM_NAME);


            // Let's set the "UCS" value first.
            this.sDeviceCV.UseCustomSettings.Control.Requested = chbUseCustomSettings.Checked;
            // send it to the CCCEvents
            this.sDeviceCV.IAspect.Put(this.sDeviceCV);

            // Then set all the other ones.  Yesm we have to do this here, even if the user didn't click the radio buttons, because 
            // if they've changed the dGPU, these will be changed.            
            if (chbUseCustomSettings.Checked == true)
                rbCustom_CheckedChanged(sender, e);

        }





        /// <summary>
        /// Event handler for the custom D-connector radio buttons.
        /// </summary>
        /// 
        /// <param name="sender">
        /// The passed in sender argument is a reference to the radio button object.
        /// </param>
        /// 
        /// <param name="e">
        /// The passed in e argument is a reference to the Event argument.
        /// </param>
        private void rbCustom_CheckedChanged(object sender, System.EventArgs e)
        {
            // In a radio group, one click raises CheckedChanged on both the button being cleared
            // and the one being set, so this can Put the same format twice.
            if (disposed) throw new ObjectDisposedException(FORM_NAME);

            if (null != sDeviceCV)
            {
                // D1 is the fallback when no custom button is checked.
                JapaneseFormats format = JapaneseFormats.D1;

                if (rbD1Custom.Checked)
                {
                    format = JapaneseFormats.D1;
                }
                else if (rbD2Custom.Checked)
                {
                    format = JapaneseFormats.D2;
                }
                else if (rbD3Custom.Checked)
                {
                    format = JapaneseFormats.D3;
                }
                else if (rbD4Custom.Checked)
                {
                    format = JapaneseFormats.D4;
                }
                else if (rbD5Custom.Checked)
                {
                    format = JapaneseFormats.D5;
                }

                this.sDeviceCV.JapaneseFormatSettings.CustomSettings.Requested = format;
                this.sDeviceCV.IAspect.Put(this.sDeviceCV);
            }
            else
            {
                LogMessages.LogError("SDeviceCV is null in radio button handler!");
            }
        }

        private void SetupEvents()
        {
            // eventsSetup keeps the handlers from being attached twice. Without it, one click
            // would run each handler more than once.
            if (!eventsSetup)
            {
                this.chbUseCustomSettings.CheckedChanged += new System.EventHandler(this.chbUseCustomSettings_CheckedChanged);

                rbD1Custom.CheckedChanged += rbCustomCheckedHandler;
                rbD2Custom.CheckedChanged += rbCustomCheckedHandler;
                rbD3Custom.CheckedChanged += rbCustomCheckedHandler;
                rbD4Custom.CheckedChanged += rbCustomCheckedHandler;
                rbD5Custom.CheckedChanged += rbCustomCheckedHandler;

                eventsSetup = true;
            }
        }

        private void RemoveEvents()
        {
            if (eventsSetup)
            {
                // Removing a newly created delegate works because delegates that point to the same
                // method on the same instance compare equal.
                this.chbUseCustomSettings.CheckedChanged -= new System.EventHandler(this.chbUseCustomSettings_CheckedChanged);

                rbD1Custom.CheckedChanged -= rbCustomCheckedHandler;
                rbD2Custom.CheckedChanged -= rbCustomCheckedHandler;
                rbD3Custom.CheckedChanged -= rbCustomCheckedHandler;
                rbD4Custom.CheckedChanged -= rbCustomCheckedHandler;
                rbD5Custom.CheckedChanged -= rbCustomCheckedHandler;

                eventsSetup = false;
            }
        }

        /// <summary>Conditional disposal of unmanaged resources..</summary>
        /// 
        /// <param name="disposing">Whether managed resources are being disposed.</param>
        protected sealed override void Dispose(bool disposing)
        {
            // The flag is set before any cleanup, so a second Dispose does nothing. base.Dispose
            // runs even if Reset throws.
            if (!disposed)
            {
                disposed = true;
                try
                {
                    if (disposing)
                    {
                        // Reset unsubscribes from the aspect so that its ValueChanges event no
                        // longer holds this control.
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

        #endregion IDBPageForm

        #region ICCAA Members

        /// <summary>
        /// Return the form to its default settings.
        /// </summary>
        /// <returns>
        /// True if there are default settings, false otherwise.
        /// </returns>
        public bool ShowDefault()
        {
            // This page has no default settings to restore.
            return false;
        }

        /// <summary>
        /// Set the default settings of the form.
        /// </summary>
        public void SetDefaults()
        {
            // Apart from the disposed check, this does nothing, since the page has no defaults.
            if (disposed) throw new ObjectDisposedException(FORM_NAME);
        }

        #endregion ICCAA Members

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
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
            this.gbFormats.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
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
            this.lblD5.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblD5, "lblD5");
            this.lblD5.Name = "lblD5";
            // 
            // lblD4
            // 
            this.lblD4.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblD4, "lblD4");
            this.lblD4.Name = "lblD4";
            // 
            // lblD3
            // 
            this.lblD3.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblD3, "lblD3");
            this.lblD3.Name = "lblD3";
            // 
            // lblD2
            // 
            this.lblD2.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblD2, "lblD2");
            this.lblD2.Name = "lblD2";
            // 
            // lblD1
            // 
            this.lblD1.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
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
            this.lblCustomSettings.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblCustomSettings, "lblCustomSettings");
            this.lblCustomSettings.Name = "lblCustomSettings";
            // 
            // lblDongleSettings
            // 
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
        #endregion // Component Designer generated code
    }
}
