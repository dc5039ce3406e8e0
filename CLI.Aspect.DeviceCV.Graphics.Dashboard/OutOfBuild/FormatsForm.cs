/*
 * A Windows Forms user control that shows a device's video-format settings: two checkboxes, a
 * picture and one of two overlaid format-selection controls, chosen by the adapter's connection
 * type. The host passes a PopulateUIArgs to PopulateUI from any thread. The call is marshalled to
 * the UI thread, writes the device values into the checkboxes with their change handlers detached,
 * then shows and fills the matching format control or disables the form. User edits of the two
 * checkboxes flow back to the host as UseCustomSettingsEvent and CenterTimingEvent with a
 * BoolEventArgs. ShowDisconnectedGroupBox overlays a notice, and ReInitializeComponent reloads
 * fonts, positions, sizes and texts from the resources, which follow the current UI culture.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.Foundation.UIUtility;
using VELVIVEX.CLI.Foundation;

using VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Dashboard
{
    /// <summary>
    /// Has the same signature as PopulateUI so that calls from other threads can be marshalled
    /// through Invoke.
    /// </summary>
    public delegate void PopulateUIDelegate( PopulateUIArgs populateUIArgs );

    /// <summary>
    /// Summary description for FormatsForm.
    /// </summary>
    public class FormatsForm : System.Windows.Forms.UserControl
    {
        #region designer data members
        /// <summary>
        /// Designer-created controls. formatGroupBox holds the panel, picture, labels and both
        /// checkboxes, while gpBoxDisconnected sits beside it directly on this control.
        /// </summary>
        private System.Windows.Forms.GroupBox formatGroupBox;
        private System.Windows.Forms.CheckBox chbCustomSettings;
        private System.Windows.Forms.CheckBox chbCenterTimingSupport;
        /// <summary>
        /// InitializeComponent does not create a tooltip; the constructor stores the one passed in
        /// by the host.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label lblOptFormat;
        private System.Windows.Forms.Label lblCustomSettings;
        private System.Windows.Forms.Label lblDongleSettings;
        private System.Windows.Forms.PictureBox compVideoBox;
        /// <summary>
        /// Container for the two format controls; its size at construction is copied to both of
        /// them.
        /// </summary>
        private System.Windows.Forms.Panel panelFormat;
        #endregion

        #region private data members

        /// <summary>
        /// Localized-string source handed in by the host.
        /// </summary>
        private StringHolder stringHolder;
        /// <summary>
        /// Both format controls are created with this form as argument and overlaid in panelFormat,
        /// and PopulateUI shows at most one of them.
        /// </summary>
        private FormatsSelectControl formatsSelectControl;
        private JapaneseFormatsSelectControl japaneseFormatsSelectControl;
        private System.EventHandler useCustomSettingsHandler;
        private System.EventHandler centerTimingHandler;
        /// <summary>
        /// Notice shown by ShowDisconnectedGroupBox; it is a child of this control, not of
        /// formatGroupBox.
        /// </summary>
        private System.Windows.Forms.GroupBox gpBoxDisconnected;
        private System.Windows.Forms.Label labelDisconnectMsg;

        /// <summary>
        /// 	Controls whether to setup the events or not.
        /// </summary>
        bool eventsSetup = false;
        /// <summary>
        /// Set once the centre-timing checkbox has been taken out of formatGroupBox, and not
        /// cleared again after construction.
        /// </summary>
        bool uiElementsRemoved = false;
        #endregion

        /// <summary>
        /// 	Required designer variable for this dialog.
        /// </summary>
        private System.ComponentModel.Container components = null;


        /// <summary>
        /// 	Initializes a new instance of the FormatsForm class.
        /// </summary>
        /// <param name="_toolTip">A System Windwos ToolTip object</param>
        /// <param name="_stringHolder">An object used to retrieve the local strings</param>
        public FormatsForm( System.Windows.Forms.ToolTip _toolTip, StringHolder _stringHolder )
        {
            // Must run first, because every designer control used below is created here.
            InitializeComponent();
            // The format controls are built after InitializeComponent so that panelFormat exists
            // to hold them.
            this.formatsSelectControl = new FormatsSelectControl( this );
            this.japaneseFormatsSelectControl = new JapaneseFormatsSelectControl( this );

            this.panelFormat.Controls.Add( this.formatsSelectControl );
            this.panelFormat.Controls.Add( this.japaneseFormatsSelectControl );

            this.formatsSelectControl.Location = new System.Drawing.Point(0, 0);
            this.formatsSelectControl.Size = new System.Drawing.Size(
                this.panelFormat.Width, this.panelFormat.Height);

            this.japaneseFormatsSelectControl.Location = new System.Drawing.Point(0, 0);
            this.japaneseFormatsSelectControl.Size = new System.Drawing.Size(
                this.panelFormat.Width, this.panelFormat.Height);

            // Both format controls fill the panel at the same origin. Only one may be visible, and
            // the standard one starts on top until PopulateUI picks by adapter type.
            this.japaneseFormatsSelectControl.Visible = false;
            this.formatsSelectControl.BringToFront();

            toolTip = _toolTip;
            stringHolder = _stringHolder;
            ((Bitmap)this.compVideoBox.Image).MakeTransparent(Color.Yellow);
            // Cleared before SetupEvents so that the call really attaches the handlers.
            eventsSetup = false;
            uiElementsRemoved = false;
            // Events are wired only after the controls exist and the strings are stored, so a
            // change raised during construction cannot reach a half-built form.
            this.InitializeEvents();
            this.SetupEvents();
        }


        /// <summary>
        /// 	Populates the UI
        /// </summary>
        /// <param name="populateUIArgs">UI arguments</param>
        public void PopulateUI( PopulateUIArgs populateUIArgs )
        {
            // Invoke blocks the calling thread until the UI thread has run this same method with
            // the same arguments, so the body below only ever runs on the UI thread.
            if ( this.InvokeRequired )
            {
                PopulateUIDelegate populateUIDelegate = new PopulateUIDelegate( this.PopulateUI );
                // Invoke takes the arguments as an object array, one entry per parameter of
                // PopulateUIDelegate.
                object[] paramArray = new object[]{ populateUIArgs };
                this.Invoke( populateUIDelegate, paramArray );
                // Returning here keeps the body from also running on the calling thread.
                return;
            }

            try
            {
                // Handlers are detached while the checkboxes are set from the device data, so
                // these programmatic changes are not reported back to the host as user edits.
                // SetupEvents at the end reattaches them.
                this.RemoveEvents();

                // Each setting's Control is cast to SPropertySetting_Bool and its T read; a failed
                // cast or a null member throws into the catch below.
                this.chbCustomSettings.Checked = ( ( SPropertySetting_Bool )populateUIArgs.sDeviceCV.Formats.UseCustomSettings.Control ).T;
                this.chbCenterTimingSupport.Checked = ( ( SPropertySetting_Bool )populateUIArgs.sDeviceCV.Formats.CenterTimingSupport.Control ).T;

                // The custom-settings label is greyed out whenever custom settings are off.
                this.lblCustomSettings.Enabled = ( ( SPropertySetting_Bool )populateUIArgs.sDeviceCV.Formats.UseCustomSettings.Control ).T;

                // The adapter type decides which of the two overlaid format controls is shown and
                // populated. Each branch hides the other control first, so exactly one is visible
                // afterwards.
                if( ConnectType.KWDavinciCable == populateUIArgs.sDeviceCV.Formats.Connection_Type.DongleType ||
                    ConnectType.KWDavinciCableOneDacOnly == populateUIArgs.sDeviceCV.Formats.Connection_Type.DongleType )
                {
                    this.japaneseFormatsSelectControl.Visible = false;  
                    this.formatsSelectControl.Visible = true;
                    this.formatsSelectControl.PopulateUI(populateUIArgs);
                    // Re-enables the form in case an earlier populate with another connection type
                    // disabled it.
                    this.Enabled = true;
                    // Puts the shown control on top of the panel's z-order, since both controls
                    // occupy the same bounds.
                    this.formatsSelectControl.BringToFront();        
                }  
                else if( ConnectType.Japanese == populateUIArgs.sDeviceCV.Formats.Connection_Type.DongleType ||
                    ConnectType.JapaneseOneDacOnly == populateUIArgs.sDeviceCV.Formats.Connection_Type.DongleType )
                {
                    this.formatsSelectControl.Visible = false;  
                    this.japaneseFormatsSelectControl.Visible = true;              
                    // The Japanese control receives the same arguments as the standard one would.
                    this.japaneseFormatsSelectControl.PopulateUI(populateUIArgs);
                    this.Enabled = true;
                    this.japaneseFormatsSelectControl.BringToFront();
                }
                else
                {	
                    // Any other connection type leaves both format controls as they were and
                    // disables the whole panel.
                    Services.LogError( "The connection type is not a dongle!" );
                    // Disabling this control also disables every child, including both checkboxes
                    // and whichever format control is visible.
                    this.Enabled = false;		
                }

                // The centre-timing checkbox is taken out of the group box at most once. The flag
                // and the Contains check keep a repeated populate from removing it again, and
                // nothing shown here adds it back.
                if( false == populateUIArgs.sDeviceCV.Formats.CenterTimingSupport.Supported &&
                    false == this.uiElementsRemoved &&
                    true == this.formatGroupBox.Controls.Contains( this.chbCenterTimingSupport ) )
                {
                    // Removing the checkbox from the group box drops it from layout and painting,
                    // but the field still refers to it, so later populates still set its Checked
                    // and Visible.
                    this.formatGroupBox.Controls.Remove( this.chbCenterTimingSupport );
                    this.uiElementsRemoved = true;
                }

                // The optional-format label and the centre-timing checkbox are hidden on every
                // populate, whatever the support flag says.
                if ( this.lblOptFormat.Visible )
                {
                    this.lblOptFormat.Visible = false;
                }

                if ( this.chbCenterTimingSupport.Visible )
                {
                    this.chbCenterTimingSupport.Visible = false;
                }

                // If anything above throws, this call is skipped and the checkbox handlers stay
                // detached. The next successful populate reattaches them, because RemoveEvents
                // does nothing while eventsSetup is false.
                this.SetupEvents();

            }

            catch ( Exception exception )
            {
                // Exceptions are logged and not rethrown, so a caller that came in through Invoke
                // sees no failure.
                Services.Exception( exception );
            }
        }


        /// <summary>
        /// Shows or hides the disconnected notice. Hiding does not move it back, so it keeps
        /// location (0, 0) if an earlier call moved it there.
        /// </summary>
        public void ShowDisconnectedGroupBox( bool bShow )
        {
            // Failures are logged instead of thrown, the same as in PopulateUI.
            try
            {
                if( false == bShow )
                {
                    this.gpBoxDisconnected.Visible = false;
                }
                else
                {
                    // The notice is moved to the origin and brought to the front so it covers the
                    // format group box while shown.
                    this.gpBoxDisconnected.Location = new Point( 0, 0 );
                    // The notice is raised above formatGroupBox before it becomes visible.
                    this.gpBoxDisconnected.BringToFront();
                    this.gpBoxDisconnected.Visible = true;
                }
            }

            catch ( Exception exception )
            {
                Services.Exception( exception );
            }
        }


        /// <summary>
        /// Returns the picture box itself, not a copy, so the caller can change its image or layout
        /// directly.
        /// </summary>
        internal PictureBox GetFormatsPictureBox()
        {
            return this.compVideoBox;
        }


        #region Localized layout
        /// <summary>
        /// 	Reapplies the localized layout resources to the controls.
        /// </summary>
        public void ReInitializeComponent()
        {
            System.Resources.ResourceManager logicResources = new System.Resources.ResourceManager( typeof( FormatsForm ) );
            this.formatGroupBox.SuspendLayout();
            this.gpBoxDisconnected.SuspendLayout();
            this.SuspendLayout();
            // 
            // formatGroupBox
            // 
            this.formatGroupBox.Font = ( ( System.Drawing.Font )( logicResources.GetObject( "formatGroupBox.Font" ) ) );
            this.formatGroupBox.Location = ( ( System.Drawing.Point )( logicResources.GetObject( "formatGroupBox.Location" ) ) );
            this.formatGroupBox.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( logicResources.GetObject( "formatGroupBox.RightToLeft" ) ) );
            this.formatGroupBox.Size = ( ( System.Drawing.Size )( logicResources.GetObject( "formatGroupBox.Size" ) ) );
            this.formatGroupBox.Text = logicResources.GetString( "formatGroupBox.Text" );
            // 
            // panelFormat
            // 
            this.panelFormat.Font = ( ( System.Drawing.Font )( logicResources.GetObject( "panelFormat.Font" ) ) );
            this.panelFormat.Location = ( ( System.Drawing.Point )( logicResources.GetObject( "panelFormat.Location" ) ) );
            this.panelFormat.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( logicResources.GetObject( "panelFormat.RightToLeft" ) ) );
            this.panelFormat.Size = ( ( System.Drawing.Size )( logicResources.GetObject( "panelFormat.Size" ) ) );
            this.panelFormat.Text = logicResources.GetString( "panelFormat.Text" );
            // 
            // compVideoBox
            // 
            this.compVideoBox.Font = ( ( System.Drawing.Font )( logicResources.GetObject( "compVideoBox.Font" ) ) );
            this.compVideoBox.Location = ( ( System.Drawing.Point )( logicResources.GetObject( "compVideoBox.Location" ) ) );
            this.compVideoBox.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( logicResources.GetObject( "compVideoBox.RightToLeft" ) ) );
            this.compVideoBox.Size = ( ( System.Drawing.Size )( logicResources.GetObject( "compVideoBox.Size" ) ) );
            this.compVideoBox.SizeMode = ( ( System.Windows.Forms.PictureBoxSizeMode )( logicResources.GetObject( "compVideoBox.SizeMode" ) ) );
            this.compVideoBox.Text = logicResources.GetString( "compVideoBox.Text" );
            // 
            // lblOptFormat
            // 
            this.lblOptFormat.Font = ( ( System.Drawing.Font )( logicResources.GetObject( "lblOptFormat.Font" ) ) );
            this.lblOptFormat.Location = ( ( System.Drawing.Point )( logicResources.GetObject( "lblOptFormat.Location" ) ) );
            this.lblOptFormat.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( logicResources.GetObject( "lblOptFormat.RightToLeft" ) ) );
            this.lblOptFormat.Size = ( ( System.Drawing.Size )( logicResources.GetObject( "lblOptFormat.Size" ) ) );
            this.lblOptFormat.Text = logicResources.GetString( "lblOptFormat.Text" );
            this.lblOptFormat.TextAlign = ( ( System.Drawing.ContentAlignment )( logicResources.GetObject( "lblOptFormat.TextAlign" ) ) );
            // 
            // lblCustomSettings
            // 
            this.lblCustomSettings.Font = ( ( System.Drawing.Font )( logicResources.GetObject( "lblCustomSettings.Font" ) ) );
            this.lblCustomSettings.Location = ( ( System.Drawing.Point )( logicResources.GetObject( "lblCustomSettings.Location" ) ) );
            this.lblCustomSettings.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( logicResources.GetObject( "lblCustomSettings.RightToLeft" ) ) );
            this.lblCustomSettings.Size = ( ( System.Drawing.Size )( logicResources.GetObject( "lblCustomSettings.Size" ) ) );
            this.lblCustomSettings.Text = logicResources.GetString( "lblCustomSettings.Text" );
            this.lblCustomSettings.TextAlign = ( ( System.Drawing.ContentAlignment )( logicResources.GetObject( "lblCustomSettings.TextAlign" ) ) );
            // 
            // lblDongleSettings
            // 
            this.lblDongleSettings.Font = ( ( System.Drawing.Font )( logicResources.GetObject( "lblDongleSettings.Font" ) ) );
            this.lblDongleSettings.Location = ( ( System.Drawing.Point )( logicResources.GetObject( "lblDongleSettings.Location" ) ) );
            this.lblDongleSettings.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( logicResources.GetObject( "lblDongleSettings.RightToLeft" ) ) );
            this.lblDongleSettings.Size = ( ( System.Drawing.Size )( logicResources.GetObject( "lblDongleSettings.Size" ) ) );
            this.lblDongleSettings.Text = logicResources.GetString( "lblDongleSettings.Text" );
            this.lblDongleSettings.TextAlign = ( ( System.Drawing.ContentAlignment )( logicResources.GetObject( "lblDongleSettings.TextAlign" ) ) );
            // 
            // chbCenterTimingSupport
            // 
            this.chbCenterTimingSupport.Font = ( ( System.Drawing.Font )( logicResources.GetObject( "chbCenterTimingSupport.Font" ) ) );
            this.chbCenterTimingSupport.Location = ( ( System.Drawing.Point )( logicResources.GetObject( "chbCenterTimingSupport.Location" ) ) );
            this.chbCenterTimingSupport.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( logicResources.GetObject( "chbCenterTimingSupport.RightToLeft" ) ) );
            this.chbCenterTimingSupport.Size = ( ( System.Drawing.Size )( logicResources.GetObject( "chbCenterTimingSupport.Size" ) ) );
            this.chbCenterTimingSupport.Text = logicResources.GetString( "chbCenterTimingSupport.Text" );
            this.chbCenterTimingSupport.TextAlign = ( ( System.Drawing.ContentAlignment )( logicResources.GetObject( "chbCenterTimingSupport.TextAlign" ) ) );
            // 
            // chbCustomSettings
            // 
            this.chbCustomSettings.Font = ( ( System.Drawing.Font )( logicResources.GetObject( "chbCustomSettings.Font" ) ) );
            this.chbCustomSettings.Location = ( ( System.Drawing.Point )( logicResources.GetObject( "chbCustomSettings.Location" ) ) );
            this.chbCustomSettings.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( logicResources.GetObject( "chbCustomSettings.RightToLeft" ) ) );
            this.chbCustomSettings.Size = ( ( System.Drawing.Size )( logicResources.GetObject( "chbCustomSettings.Size" ) ) );
            this.chbCustomSettings.Text = logicResources.GetString( "chbCustomSettings.Text" );
            this.chbCustomSettings.TextAlign = ( ( System.Drawing.ContentAlignment )( logicResources.GetObject( "chbCustomSettings.TextAlign" ) ) );
            // 
            // gpBoxDisconnected
            // 
            this.gpBoxDisconnected.Font = ( ( System.Drawing.Font )( logicResources.GetObject( "gpBoxDisconnected.Font" ) ) );
            this.gpBoxDisconnected.Location = ( ( System.Drawing.Point )( logicResources.GetObject( "gpBoxDisconnected.Location" ) ) );
            this.gpBoxDisconnected.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( logicResources.GetObject( "gpBoxDisconnected.RightToLeft" ) ) );
            this.gpBoxDisconnected.Size = ( ( System.Drawing.Size )( logicResources.GetObject( "gpBoxDisconnected.Size" ) ) );
            this.gpBoxDisconnected.Text = logicResources.GetString( "gpBoxDisconnected.Text" );
            // 
            // labelDisconnectMsg
            // 
            this.labelDisconnectMsg.Font = ( ( System.Drawing.Font )( logicResources.GetObject( "labelDisconnectMsg.Font" ) ) );
            this.labelDisconnectMsg.Location = ( ( System.Drawing.Point )( logicResources.GetObject( "labelDisconnectMsg.Location" ) ) );
            this.labelDisconnectMsg.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( logicResources.GetObject( "labelDisconnectMsg.RightToLeft" ) ) );
            this.labelDisconnectMsg.Size = ( ( System.Drawing.Size )( logicResources.GetObject( "labelDisconnectMsg.Size" ) ) );
            this.labelDisconnectMsg.Text = logicResources.GetString( "labelDisconnectMsg.Text" );
            this.labelDisconnectMsg.TextAlign = ( ( System.Drawing.ContentAlignment )( logicResources.GetObject( "labelDisconnectMsg.TextAlign" ) ) );
            // 
            // FormatsForm
            // 
            this.Font = ( ( System.Drawing.Font )( logicResources.GetObject( "$this.Font" ) ) );
            this.Location = ( ( System.Drawing.Point )( logicResources.GetObject( "$this.Location" ) ) );
            this.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( logicResources.GetObject( "$this.RightToLeft" ) ) );
            this.Size = ( ( System.Drawing.Size )( logicResources.GetObject( "$this.Size" ) ) );
            this.formatGroupBox.ResumeLayout( false );
            this.gpBoxDisconnected.ResumeLayout( false );
            this.ResumeLayout( false );

        }
        #endregion

        #region private methods

        /// <summary>
        /// 	Raises the CenterTimingEvent
        /// </summary>
        /// <param name="sender">NAN</param>
        /// <param name="e">NAN</param>
        private void chbCenterTimingSupport_CheckedChanged(object sender, System.EventArgs e)
        {
            // Reports the new checked state to the host. This only fires while handlers are
            // attached, so values set by PopulateUI are not echoed back.
            BoolEventArgs boolChangedArgs = new BoolEventArgs();
            // The checkbox is read after the change, so Value holds the new checked state.
            boolChangedArgs.Value = chbCenterTimingSupport.Checked;
            CenterTimingEvent( this, boolChangedArgs );
        }

        /// <summary>
        /// 	Raises the UseCustomSettingsEvent
        /// </summary>
        /// <param name="sender">NAN</param>
        /// <param name="e">NAN</param>
        private void chbCustomSettings_CheckedChanged(object sender, System.EventArgs e)
        {
            // Same pattern as the centre-timing handler, but for the custom-settings checkbox.
            BoolEventArgs boolChangedArgs = new BoolEventArgs();
            boolChangedArgs.Value = chbCustomSettings.Checked;
            UseCustomSettingsEvent( this, boolChangedArgs );
        }


        /// <summary>
        /// Builds delegates for the two checkbox handlers and keeps them in fields.
        /// </summary>
        private void InitializeEvents()
        {
            this.centerTimingHandler = new System.EventHandler(chbCenterTimingSupport_CheckedChanged);
            this.useCustomSettingsHandler = new System.EventHandler(chbCustomSettings_CheckedChanged);
        }

        /// <summary>
        /// Attaching twice would add each handler a second time, so one click would raise the host
        /// event twice; the eventsSetup flag prevents that.
        /// </summary>
        private void SetupEvents()
        {
            // If the form is already setup to handle events then do not do so again.
            if ( this.eventsSetup == false )
            {
                this.chbCenterTimingSupport.CheckedChanged += new System.EventHandler(chbCenterTimingSupport_CheckedChanged);
                this.chbCustomSettings.CheckedChanged += new System.EventHandler(chbCustomSettings_CheckedChanged);
                this.eventsSetup = true;
            }
        }

        private void RemoveEvents()
        {
            // If the form is not setup to handle events then do not try to remove the event handlers.
            if ( this.eventsSetup == true )
            {
                // A new delegate with the same target and method compares equal to the attached
                // one, so -= removes it.
                this.chbCenterTimingSupport.CheckedChanged -= new System.EventHandler(chbCenterTimingSupport_CheckedChanged);
                this.chbCustomSettings.CheckedChanged -= new System.EventHandler(chbCustomSettings_CheckedChanged);
                // Cleared so that the next SetupEvents call reattaches both handlers.
                this.eventsSetup = false;
            }
        }
        #endregion

        #region public events

        /// <summary>
        /// 	UseCustomSettingsEvent.
        /// </summary>
        internal event UseCustomSettingsEventHandler UseCustomSettingsEvent;

        /// <summary>
        /// 	CenterTimingSupportEvent.
        /// </summary>
        internal event CenterTimingEventHandler CenterTimingEvent;
        #endregion


		/// <summary>
		/// Releases the resources being used.
		/// </summary>
		/// <param name="disposing">A flag to determine if this method was called by the Dispose() method or the Destructor.</param>
		protected override void Dispose( bool disposing )
		{
			// Check to see if Dispose was called
			if( disposing )
			{
				// Check to see if the components are not null
				if( components != null ) 
				{
					// Dispose of the components
					components.Dispose();
				}
			}
			// Call the base class' Dispose method.
			base.Dispose( disposing );
		}


        #region Component Designer generated code
        /// <summary>
        /// 	Required method for Designer support - do not modify
        /// 	the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager logicResources = new System.Resources.ResourceManager( typeof( FormatsForm ) );
            this.formatGroupBox = new System.Windows.Forms.GroupBox();
            this.panelFormat = new System.Windows.Forms.Panel();
            this.compVideoBox = new System.Windows.Forms.PictureBox();
            this.lblOptFormat = new System.Windows.Forms.Label();
            this.lblCustomSettings = new System.Windows.Forms.Label();
            this.lblDongleSettings = new System.Windows.Forms.Label();
            this.chbCenterTimingSupport = new System.Windows.Forms.CheckBox();
            this.chbCustomSettings = new System.Windows.Forms.CheckBox();
            this.gpBoxDisconnected = new System.Windows.Forms.GroupBox();
            this.labelDisconnectMsg = new System.Windows.Forms.Label();
            this.formatGroupBox.SuspendLayout();
            this.gpBoxDisconnected.SuspendLayout();
            this.SuspendLayout();
            // 
            // formatGroupBox
            // 
            this.formatGroupBox.AccessibleDescription = logicResources.GetString( "formatGroupBox.AccessibleDescription" );
            this.formatGroupBox.AccessibleName = logicResources.GetString( "formatGroupBox.AccessibleName" );
            this.formatGroupBox.Anchor = ( ( System.Windows.Forms.AnchorStyles )( logicResources.GetObject( "formatGroupBox.Anchor" ) ) );
            this.formatGroupBox.BackgroundImage = ( ( System.Drawing.Image )( logicResources.GetObject( "formatGroupBox.BackgroundImage" ) ) );
            this.formatGroupBox.Controls.Add( this.panelFormat );
            this.formatGroupBox.Controls.Add( this.compVideoBox );
            this.formatGroupBox.Controls.Add( this.lblOptFormat );
            this.formatGroupBox.Controls.Add( this.lblCustomSettings );
            this.formatGroupBox.Controls.Add( this.lblDongleSettings );
            this.formatGroupBox.Controls.Add( this.chbCenterTimingSupport );
            this.formatGroupBox.Controls.Add( this.chbCustomSettings );
            this.formatGroupBox.Dock = ( ( System.Windows.Forms.DockStyle )( logicResources.GetObject( "formatGroupBox.Dock" ) ) );
            this.formatGroupBox.Enabled = ( ( bool )( logicResources.GetObject( "formatGroupBox.Enabled" ) ) );
            this.formatGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.formatGroupBox.Font = ( ( System.Drawing.Font )( logicResources.GetObject( "formatGroupBox.Font" ) ) );
            this.formatGroupBox.ImeMode = ( ( System.Windows.Forms.ImeMode )( logicResources.GetObject( "formatGroupBox.ImeMode" ) ) );
            this.formatGroupBox.Location = ( ( System.Drawing.Point )( logicResources.GetObject( "formatGroupBox.Location" ) ) );
            this.formatGroupBox.Name = "formatGroupBox";
            this.formatGroupBox.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( logicResources.GetObject( "formatGroupBox.RightToLeft" ) ) );
            this.formatGroupBox.Size = ( ( System.Drawing.Size )( logicResources.GetObject( "formatGroupBox.Size" ) ) );
            this.formatGroupBox.TabIndex = ( ( int )( logicResources.GetObject( "formatGroupBox.TabIndex" ) ) );
            this.formatGroupBox.TabStop = false;
            this.formatGroupBox.Text = logicResources.GetString( "formatGroupBox.Text" );
            this.formatGroupBox.Visible = ( ( bool )( logicResources.GetObject( "formatGroupBox.Visible" ) ) );
            // 
            // panelFormat
            // 
            this.panelFormat.AccessibleDescription = logicResources.GetString( "panelFormat.AccessibleDescription" );
            this.panelFormat.AccessibleName = logicResources.GetString( "panelFormat.AccessibleName" );
            this.panelFormat.Anchor = ( ( System.Windows.Forms.AnchorStyles )( logicResources.GetObject( "panelFormat.Anchor" ) ) );
            this.panelFormat.AutoScroll = ( ( bool )( logicResources.GetObject( "panelFormat.AutoScroll" ) ) );
            this.panelFormat.AutoScrollMargin = ( ( System.Drawing.Size )( logicResources.GetObject( "panelFormat.AutoScrollMargin" ) ) );
            this.panelFormat.AutoScrollMinSize = ( ( System.Drawing.Size )( logicResources.GetObject( "panelFormat.AutoScrollMinSize" ) ) );
            this.panelFormat.BackgroundImage = ( ( System.Drawing.Image )( logicResources.GetObject( "panelFormat.BackgroundImage" ) ) );
            this.panelFormat.Dock = ( ( System.Windows.Forms.DockStyle )( logicResources.GetObject( "panelFormat.Dock" ) ) );
            this.panelFormat.Enabled = ( ( bool )( logicResources.GetObject( "panelFormat.Enabled" ) ) );
            this.panelFormat.Font = ( ( System.Drawing.Font )( logicResources.GetObject( "panelFormat.Font" ) ) );
            this.panelFormat.ImeMode = ( ( System.Windows.Forms.ImeMode )( logicResources.GetObject( "panelFormat.ImeMode" ) ) );
            this.panelFormat.Location = ( ( System.Drawing.Point )( logicResources.GetObject( "panelFormat.Location" ) ) );
            this.panelFormat.Name = "panelFormat";
            this.panelFormat.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( logicResources.GetObject( "panelFormat.RightToLeft" ) ) );
            this.panelFormat.Size = ( ( System.Drawing.Size )( logicResources.GetObject( "panelFormat.Size" ) ) );
            this.panelFormat.TabIndex = ( ( int )( logicResources.GetObject( "panelFormat.TabIndex" ) ) );
            this.panelFormat.Text = logicResources.GetString( "panelFormat.Text" );
            this.panelFormat.Visible = ( ( bool )( logicResources.GetObject( "panelFormat.Visible" ) ) );
            // 
            // compVideoBox
            // 
            this.compVideoBox.AccessibleDescription = logicResources.GetString( "compVideoBox.AccessibleDescription" );
            this.compVideoBox.AccessibleName = logicResources.GetString( "compVideoBox.AccessibleName" );
            this.compVideoBox.Anchor = ( ( System.Windows.Forms.AnchorStyles )( logicResources.GetObject( "compVideoBox.Anchor" ) ) );
            this.compVideoBox.BackColor = System.Drawing.SystemColors.Control;
            this.compVideoBox.BackgroundImage = ( ( System.Drawing.Image )( logicResources.GetObject( "compVideoBox.BackgroundImage" ) ) );
            this.compVideoBox.Dock = ( ( System.Windows.Forms.DockStyle )( logicResources.GetObject( "compVideoBox.Dock" ) ) );
            this.compVideoBox.Enabled = ( ( bool )( logicResources.GetObject( "compVideoBox.Enabled" ) ) );
            this.compVideoBox.Font = ( ( System.Drawing.Font )( logicResources.GetObject( "compVideoBox.Font" ) ) );
            this.compVideoBox.Image = ( ( System.Drawing.Image )( logicResources.GetObject( "compVideoBox.Image" ) ) );
            this.compVideoBox.ImeMode = ( ( System.Windows.Forms.ImeMode )( logicResources.GetObject( "compVideoBox.ImeMode" ) ) );
            this.compVideoBox.Location = ( ( System.Drawing.Point )( logicResources.GetObject( "compVideoBox.Location" ) ) );
            this.compVideoBox.Name = "compVideoBox";
            this.compVideoBox.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( logicResources.GetObject( "compVideoBox.RightToLeft" ) ) );
            this.compVideoBox.Size = ( ( System.Drawing.Size )( logicResources.GetObject( "compVideoBox.Size" ) ) );
            this.compVideoBox.SizeMode = ( ( System.Windows.Forms.PictureBoxSizeMode )( logicResources.GetObject( "compVideoBox.SizeMode" ) ) );
            this.compVideoBox.TabIndex = ( ( int )( logicResources.GetObject( "compVideoBox.TabIndex" ) ) );
            this.compVideoBox.TabStop = false;
            this.compVideoBox.Text = logicResources.GetString( "compVideoBox.Text" );
            this.compVideoBox.Visible = ( ( bool )( logicResources.GetObject( "compVideoBox.Visible" ) ) );
            // 
            // lblOptFormat
            // 
            this.lblOptFormat.AccessibleDescription = logicResources.GetString( "lblOptFormat.AccessibleDescription" );
            this.lblOptFormat.AccessibleName = logicResources.GetString( "lblOptFormat.AccessibleName" );
            this.lblOptFormat.Anchor = ( ( System.Windows.Forms.AnchorStyles )( logicResources.GetObject( "lblOptFormat.Anchor" ) ) );
            this.lblOptFormat.AutoSize = ( ( bool )( logicResources.GetObject( "lblOptFormat.AutoSize" ) ) );
            this.lblOptFormat.Dock = ( ( System.Windows.Forms.DockStyle )( logicResources.GetObject( "lblOptFormat.Dock" ) ) );
            this.lblOptFormat.Enabled = ( ( bool )( logicResources.GetObject( "lblOptFormat.Enabled" ) ) );
            this.lblOptFormat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblOptFormat.Font = ( ( System.Drawing.Font )( logicResources.GetObject( "lblOptFormat.Font" ) ) );
            this.lblOptFormat.Image = ( ( System.Drawing.Image )( logicResources.GetObject( "lblOptFormat.Image" ) ) );
            this.lblOptFormat.ImageAlign = ( ( System.Drawing.ContentAlignment )( logicResources.GetObject( "lblOptFormat.ImageAlign" ) ) );
            this.lblOptFormat.ImageIndex = ( ( int )( logicResources.GetObject( "lblOptFormat.ImageIndex" ) ) );
            this.lblOptFormat.ImeMode = ( ( System.Windows.Forms.ImeMode )( logicResources.GetObject( "lblOptFormat.ImeMode" ) ) );
            this.lblOptFormat.Location = ( ( System.Drawing.Point )( logicResources.GetObject( "lblOptFormat.Location" ) ) );
            this.lblOptFormat.Name = "lblOptFormat";
            this.lblOptFormat.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( logicResources.GetObject( "lblOptFormat.RightToLeft" ) ) );
            this.lblOptFormat.Size = ( ( System.Drawing.Size )( logicResources.GetObject( "lblOptFormat.Size" ) ) );
            this.lblOptFormat.TabIndex = ( ( int )( logicResources.GetObject( "lblOptFormat.TabIndex" ) ) );
            this.lblOptFormat.Text = logicResources.GetString( "lblOptFormat.Text" );
            this.lblOptFormat.TextAlign = ( ( System.Drawing.ContentAlignment )( logicResources.GetObject( "lblOptFormat.TextAlign" ) ) );
            this.lblOptFormat.Visible = ( ( bool )( logicResources.GetObject( "lblOptFormat.Visible" ) ) );
            // 
            // lblCustomSettings
            // 
            this.lblCustomSettings.AccessibleDescription = logicResources.GetString( "lblCustomSettings.AccessibleDescription" );
            this.lblCustomSettings.AccessibleName = logicResources.GetString( "lblCustomSettings.AccessibleName" );
            this.lblCustomSettings.Anchor = ( ( System.Windows.Forms.AnchorStyles )( logicResources.GetObject( "lblCustomSettings.Anchor" ) ) );
            this.lblCustomSettings.AutoSize = ( ( bool )( logicResources.GetObject( "lblCustomSettings.AutoSize" ) ) );
            this.lblCustomSettings.Dock = ( ( System.Windows.Forms.DockStyle )( logicResources.GetObject( "lblCustomSettings.Dock" ) ) );
            this.lblCustomSettings.Enabled = ( ( bool )( logicResources.GetObject( "lblCustomSettings.Enabled" ) ) );
            this.lblCustomSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCustomSettings.Font = ( ( System.Drawing.Font )( logicResources.GetObject( "lblCustomSettings.Font" ) ) );
            this.lblCustomSettings.Image = ( ( System.Drawing.Image )( logicResources.GetObject( "lblCustomSettings.Image" ) ) );
            this.lblCustomSettings.ImageAlign = ( ( System.Drawing.ContentAlignment )( logicResources.GetObject( "lblCustomSettings.ImageAlign" ) ) );
            this.lblCustomSettings.ImageIndex = ( ( int )( logicResources.GetObject( "lblCustomSettings.ImageIndex" ) ) );
            this.lblCustomSettings.ImeMode = ( ( System.Windows.Forms.ImeMode )( logicResources.GetObject( "lblCustomSettings.ImeMode" ) ) );
            this.lblCustomSettings.Location = ( ( System.Drawing.Point )( logicResources.GetObject( "lblCustomSettings.Location" ) ) );
            this.lblCustomSettings.Name = "lblCustomSettings";
            this.lblCustomSettings.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( logicResources.GetObject( "lblCustomSettings.RightToLeft" ) ) );
            this.lblCustomSettings.Size = ( ( System.Drawing.Size )( logicResources.GetObject( "lblCustomSettings.Size" ) ) );
            this.lblCustomSettings.TabIndex = ( ( int )( logicResources.GetObject( "lblCustomSettings.TabIndex" ) ) );
            this.lblCustomSettings.Text = logicResources.GetString( "lblCustomSettings.Text" );
            this.lblCustomSettings.TextAlign = ( ( System.Drawing.ContentAlignment )( logicResources.GetObject( "lblCustomSettings.TextAlign" ) ) );
            this.lblCustomSettings.Visible = ( ( bool )( logicResources.GetObject( "lblCustomSettings.Visible" ) ) );
            // 
            // lblDongleSettings
            // 
            this.lblDongleSettings.AccessibleDescription = logicResources.GetString( "lblDongleSettings.AccessibleDescription" );
            this.lblDongleSettings.AccessibleName = logicResources.GetString( "lblDongleSettings.AccessibleName" );
            this.lblDongleSettings.Anchor = ( ( System.Windows.Forms.AnchorStyles )( logicResources.GetObject( "lblDongleSettings.Anchor" ) ) );
            this.lblDongleSettings.AutoSize = ( ( bool )( logicResources.GetObject( "lblDongleSettings.AutoSize" ) ) );
            this.lblDongleSettings.Dock = ( ( System.Windows.Forms.DockStyle )( logicResources.GetObject( "lblDongleSettings.Dock" ) ) );
            this.lblDongleSettings.Enabled = ( ( bool )( logicResources.GetObject( "lblDongleSettings.Enabled" ) ) );
            this.lblDongleSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblDongleSettings.Font = ( ( System.Drawing.Font )( logicResources.GetObject( "lblDongleSettings.Font" ) ) );
            this.lblDongleSettings.Image = ( ( System.Drawing.Image )( logicResources.GetObject( "lblDongleSettings.Image" ) ) );
            this.lblDongleSettings.ImageAlign = ( ( System.Drawing.ContentAlignment )( logicResources.GetObject( "lblDongleSettings.ImageAlign" ) ) );
            this.lblDongleSettings.ImageIndex = ( ( int )( logicResources.GetObject( "lblDongleSettings.ImageIndex" ) ) );
            this.lblDongleSettings.ImeMode = ( ( System.Windows.Forms.ImeMode )( logicResources.GetObject( "lblDongleSettings.ImeMode" ) ) );
            this.lblDongleSettings.Location = ( ( System.Drawing.Point )( logicResources.GetObject( "lblDongleSettings.Location" ) ) );
            this.lblDongleSettings.Name = "lblDongleSettings";
            this.lblDongleSettings.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( logicResources.GetObject( "lblDongleSettings.RightToLeft" ) ) );
            this.lblDongleSettings.Size = ( ( System.Drawing.Size )( logicResources.GetObject( "lblDongleSettings.Size" ) ) );
            this.lblDongleSettings.TabIndex = ( ( int )( logicResources.GetObject( "lblDongleSettings.TabIndex" ) ) );
            this.lblDongleSettings.Text = logicResources.GetString( "lblDongleSettings.Text" );
            this.lblDongleSettings.TextAlign = ( ( System.Drawing.ContentAlignment )( logicResources.GetObject( "lblDongleSettings.TextAlign" ) ) );
            this.lblDongleSettings.Visible = ( ( bool )( logicResources.GetObject( "lblDongleSettings.Visible" ) ) );
            // 
            // chbCenterTimingSupport
            // 
            this.chbCenterTimingSupport.AccessibleDescription = logicResources.GetString( "chbCenterTimingSupport.AccessibleDescription" );
            this.chbCenterTimingSupport.AccessibleName = logicResources.GetString( "chbCenterTimingSupport.AccessibleName" );
            this.chbCenterTimingSupport.Anchor = ( ( System.Windows.Forms.AnchorStyles )( logicResources.GetObject( "chbCenterTimingSupport.Anchor" ) ) );
            this.chbCenterTimingSupport.Appearance = ( ( System.Windows.Forms.Appearance )( logicResources.GetObject( "chbCenterTimingSupport.Appearance" ) ) );
            this.chbCenterTimingSupport.BackgroundImage = ( ( System.Drawing.Image )( logicResources.GetObject( "chbCenterTimingSupport.BackgroundImage" ) ) );
            this.chbCenterTimingSupport.CheckAlign = ( ( System.Drawing.ContentAlignment )( logicResources.GetObject( "chbCenterTimingSupport.CheckAlign" ) ) );
            this.chbCenterTimingSupport.Dock = ( ( System.Windows.Forms.DockStyle )( logicResources.GetObject( "chbCenterTimingSupport.Dock" ) ) );
            this.chbCenterTimingSupport.Enabled = ( ( bool )( logicResources.GetObject( "chbCenterTimingSupport.Enabled" ) ) );
            this.chbCenterTimingSupport.FlatStyle = ( ( System.Windows.Forms.FlatStyle )( logicResources.GetObject( "chbCenterTimingSupport.FlatStyle" ) ) );
            this.chbCenterTimingSupport.Font = ( ( System.Drawing.Font )( logicResources.GetObject( "chbCenterTimingSupport.Font" ) ) );
            this.chbCenterTimingSupport.Image = ( ( System.Drawing.Image )( logicResources.GetObject( "chbCenterTimingSupport.Image" ) ) );
            this.chbCenterTimingSupport.ImageAlign = ( ( System.Drawing.ContentAlignment )( logicResources.GetObject( "chbCenterTimingSupport.ImageAlign" ) ) );
            this.chbCenterTimingSupport.ImageIndex = ( ( int )( logicResources.GetObject( "chbCenterTimingSupport.ImageIndex" ) ) );
            this.chbCenterTimingSupport.ImeMode = ( ( System.Windows.Forms.ImeMode )( logicResources.GetObject( "chbCenterTimingSupport.ImeMode" ) ) );
            this.chbCenterTimingSupport.Location = ( ( System.Drawing.Point )( logicResources.GetObject( "chbCenterTimingSupport.Location" ) ) );
            this.chbCenterTimingSupport.Name = "chbCenterTimingSupport";
            this.chbCenterTimingSupport.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( logicResources.GetObject( "chbCenterTimingSupport.RightToLeft" ) ) );
            this.chbCenterTimingSupport.Size = ( ( System.Drawing.Size )( logicResources.GetObject( "chbCenterTimingSupport.Size" ) ) );
            this.chbCenterTimingSupport.TabIndex = ( ( int )( logicResources.GetObject( "chbCenterTimingSupport.TabIndex" ) ) );
            this.chbCenterTimingSupport.Text = logicResources.GetString( "chbCenterTimingSupport.Text" );
            this.chbCenterTimingSupport.TextAlign = ( ( System.Drawing.ContentAlignment )( logicResources.GetObject( "chbCenterTimingSupport.TextAlign" ) ) );
            this.chbCenterTimingSupport.Visible = ( ( bool )( logicResources.GetObject( "chbCenterTimingSupport.Visible" ) ) );
            // 
            // chbCustomSettings
            // 
            this.chbCustomSettings.AccessibleDescription = logicResources.GetString( "chbCustomSettings.AccessibleDescription" );
            this.chbCustomSettings.AccessibleName = logicResources.GetString( "chbCustomSettings.AccessibleName" );
            this.chbCustomSettings.Anchor = ( ( System.Windows.Forms.AnchorStyles )( logicResources.GetObject( "chbCustomSettings.Anchor" ) ) );
            this.chbCustomSettings.Appearance = ( ( System.Windows.Forms.Appearance )( logicResources.GetObject( "chbCustomSettings.Appearance" ) ) );
            this.chbCustomSettings.BackgroundImage = ( ( System.Drawing.Image )( logicResources.GetObject( "chbCustomSettings.BackgroundImage" ) ) );
            this.chbCustomSettings.CheckAlign = ( ( System.Drawing.ContentAlignment )( logicResources.GetObject( "chbCustomSettings.CheckAlign" ) ) );
            this.chbCustomSettings.Dock = ( ( System.Windows.Forms.DockStyle )( logicResources.GetObject( "chbCustomSettings.Dock" ) ) );
            this.chbCustomSettings.Enabled = ( ( bool )( logicResources.GetObject( "chbCustomSettings.Enabled" ) ) );
            this.chbCustomSettings.FlatStyle = ( ( System.Windows.Forms.FlatStyle )( logicResources.GetObject( "chbCustomSettings.FlatStyle" ) ) );
            this.chbCustomSettings.Font = ( ( System.Drawing.Font )( logicResources.GetObject( "chbCustomSettings.Font" ) ) );
            this.chbCustomSettings.Image = ( ( System.Drawing.Image )( logicResources.GetObject( "chbCustomSettings.Image" ) ) );
            this.chbCustomSettings.ImageAlign = ( ( System.Drawing.ContentAlignment )( logicResources.GetObject( "chbCustomSettings.ImageAlign" ) ) );
            this.chbCustomSettings.ImageIndex = ( ( int )( logicResources.GetObject( "chbCustomSettings.ImageIndex" ) ) );
            this.chbCustomSettings.ImeMode = ( ( System.Windows.Forms.ImeMode )( logicResources.GetObject( "chbCustomSettings.ImeMode" ) ) );
            this.chbCustomSettings.Location = ( ( System.Drawing.Point )( logicResources.GetObject( "chbCustomSettings.Location" ) ) );
            this.chbCustomSettings.Name = "chbCustomSettings";
            this.chbCustomSettings.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( logicResources.GetObject( "chbCustomSettings.RightToLeft" ) ) );
            this.chbCustomSettings.Size = ( ( System.Drawing.Size )( logicResources.GetObject( "chbCustomSettings.Size" ) ) );
            this.chbCustomSettings.TabIndex = ( ( int )( logicResources.GetObject( "chbCustomSettings.TabIndex" ) ) );
            this.chbCustomSettings.Text = logicResources.GetString( "chbCustomSettings.Text" );
            this.chbCustomSettings.TextAlign = ( ( System.Drawing.ContentAlignment )( logicResources.GetObject( "chbCustomSettings.TextAlign" ) ) );
            this.chbCustomSettings.Visible = ( ( bool )( logicResources.GetObject( "chbCustomSettings.Visible" ) ) );
            // 
            // gpBoxDisconnected
            // 
            this.gpBoxDisconnected.AccessibleDescription = logicResources.GetString( "gpBoxDisconnected.AccessibleDescription" );
            this.gpBoxDisconnected.AccessibleName = logicResources.GetString( "gpBoxDisconnected.AccessibleName" );
            this.gpBoxDisconnected.Anchor = ( ( System.Windows.Forms.AnchorStyles )( logicResources.GetObject( "gpBoxDisconnected.Anchor" ) ) );
            this.gpBoxDisconnected.BackgroundImage = ( ( System.Drawing.Image )( logicResources.GetObject( "gpBoxDisconnected.BackgroundImage" ) ) );
            this.gpBoxDisconnected.Controls.Add( this.labelDisconnectMsg );
            this.gpBoxDisconnected.Dock = ( ( System.Windows.Forms.DockStyle )( logicResources.GetObject( "gpBoxDisconnected.Dock" ) ) );
            this.gpBoxDisconnected.Enabled = ( ( bool )( logicResources.GetObject( "gpBoxDisconnected.Enabled" ) ) );
            this.gpBoxDisconnected.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gpBoxDisconnected.Font = ( ( System.Drawing.Font )( logicResources.GetObject( "gpBoxDisconnected.Font" ) ) );
            this.gpBoxDisconnected.ImeMode = ( ( System.Windows.Forms.ImeMode )( logicResources.GetObject( "gpBoxDisconnected.ImeMode" ) ) );
            this.gpBoxDisconnected.Location = ( ( System.Drawing.Point )( logicResources.GetObject( "gpBoxDisconnected.Location" ) ) );
            this.gpBoxDisconnected.Name = "gpBoxDisconnected";
            this.gpBoxDisconnected.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( logicResources.GetObject( "gpBoxDisconnected.RightToLeft" ) ) );
            this.gpBoxDisconnected.Size = ( ( System.Drawing.Size )( logicResources.GetObject( "gpBoxDisconnected.Size" ) ) );
            this.gpBoxDisconnected.TabIndex = ( ( int )( logicResources.GetObject( "gpBoxDisconnected.TabIndex" ) ) );
            this.gpBoxDisconnected.TabStop = false;
            this.gpBoxDisconnected.Text = logicResources.GetString( "gpBoxDisconnected.Text" );
            this.gpBoxDisconnected.Visible = ( ( bool )( logicResources.GetObject( "gpBoxDisconnected.Visible" ) ) );
            // 
            // labelDisconnectMsg
            // 
            this.labelDisconnectMsg.AccessibleDescription = logicResources.GetString( "labelDisconnectMsg.AccessibleDescription" );
            this.labelDisconnectMsg.AccessibleName = logicResources.GetString( "labelDisconnectMsg.AccessibleName" );
            this.labelDisconnectMsg.Anchor = ( ( System.Windows.Forms.AnchorStyles )( logicResources.GetObject( "labelDisconnectMsg.Anchor" ) ) );
            this.labelDisconnectMsg.AutoSize = ( ( bool )( logicResources.GetObject( "labelDisconnectMsg.AutoSize" ) ) );
            this.labelDisconnectMsg.Dock = ( ( System.Windows.Forms.DockStyle )( logicResources.GetObject( "labelDisconnectMsg.Dock" ) ) );
            this.labelDisconnectMsg.Enabled = ( ( bool )( logicResources.GetObject( "labelDisconnectMsg.Enabled" ) ) );
            this.labelDisconnectMsg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelDisconnectMsg.Font = ( ( System.Drawing.Font )( logicResources.GetObject( "labelDisconnectMsg.Font" ) ) );
            this.labelDisconnectMsg.Image = ( ( System.Drawing.Image )( logicResources.GetObject( "labelDisconnectMsg.Image" ) ) );
            this.labelDisconnectMsg.ImageAlign = ( ( System.Drawing.ContentAlignment )( logicResources.GetObject( "labelDisconnectMsg.ImageAlign" ) ) );
            this.labelDisconnectMsg.ImageIndex = ( ( int )( logicResources.GetObject( "labelDisconnectMsg.ImageIndex" ) ) );
            this.labelDisconnectMsg.ImeMode = ( ( System.Windows.Forms.ImeMode )( logicResources.GetObject( "labelDisconnectMsg.ImeMode" ) ) );
            this.labelDisconnectMsg.Location = ( ( System.Drawing.Point )( logicResources.GetObject( "labelDisconnectMsg.Location" ) ) );
            this.labelDisconnectMsg.Name = "labelDisconnectMsg";
            this.labelDisconnectMsg.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( logicResources.GetObject( "labelDisconnectMsg.RightToLeft" ) ) );
            this.labelDisconnectMsg.Size = ( ( System.Drawing.Size )( logicResources.GetObject( "labelDisconnectMsg.Size" ) ) );
            this.labelDisconnectMsg.TabIndex = ( ( int )( logicResources.GetObject( "labelDisconnectMsg.TabIndex" ) ) );
            this.labelDisconnectMsg.Text = logicResources.GetString( "labelDisconnectMsg.Text" );
            this.labelDisconnectMsg.TextAlign = ( ( System.Drawing.ContentAlignment )( logicResources.GetObject( "labelDisconnectMsg.TextAlign" ) ) );
            this.labelDisconnectMsg.Visible = ( ( bool )( logicResources.GetObject( "labelDisconnectMsg.Visible" ) ) );
            // 
            // FormatsForm
            // 
            this.AccessibleDescription = logicResources.GetString( "$this.AccessibleDescription" );
            this.AccessibleName = logicResources.GetString( "$this.AccessibleName" );
            this.AutoScroll = ( ( bool )( logicResources.GetObject( "$this.AutoScroll" ) ) );
            this.AutoScrollMargin = ( ( System.Drawing.Size )( logicResources.GetObject( "$this.AutoScrollMargin" ) ) );
            this.AutoScrollMinSize = ( ( System.Drawing.Size )( logicResources.GetObject( "$this.AutoScrollMinSize" ) ) );
            this.BackgroundImage = ( ( System.Drawing.Image )( logicResources.GetObject( "$this.BackgroundImage" ) ) );
            this.Controls.Add( this.gpBoxDisconnected );
            this.Controls.Add( this.formatGroupBox );
            this.Enabled = ( ( bool )( logicResources.GetObject( "$this.Enabled" ) ) );
            this.Font = ( ( System.Drawing.Font )( logicResources.GetObject( "$this.Font" ) ) );
            this.ImeMode = ( ( System.Windows.Forms.ImeMode )( logicResources.GetObject( "$this.ImeMode" ) ) );
            this.Location = ( ( System.Drawing.Point )( logicResources.GetObject( "$this.Location" ) ) );
            this.Name = "FormatsForm";
            this.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( logicResources.GetObject( "$this.RightToLeft" ) ) );
            this.Size = ( ( System.Drawing.Size )( logicResources.GetObject( "$this.Size" ) ) );
            this.formatGroupBox.ResumeLayout( false );
            this.gpBoxDisconnected.ResumeLayout( false );
            this.ResumeLayout( false );

        }
        #endregion
    }
}
