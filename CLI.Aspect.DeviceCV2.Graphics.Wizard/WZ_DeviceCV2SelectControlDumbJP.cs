/*
 * A user control for the Japanese dumb dongle that lists the format radio buttons D1 to D5.
 * PopulateUI stores the SDeviceCV2 and detaches the CheckedChanged handlers. It then shows rows
 * based on RestrictFormatSelection and DongleSettings, checks the button that matches
 * CustomSettings.Requested, hides the D5 row, and attaches the handlers again. All five buttons
 * lead to rbCustom_CheckedChanged, which turns the checked button into a JapaneseFormats value,
 * stores it in CustomSettings.Requested and sends the structure back with IAspect.Put. The
 * eventsSetup flag keeps SetupEvents and RemoveEvents from adding or removing the handlers twice.
 */
using System;

using System.Windows.Forms;

using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Wizard
{
    using LOG = VELVIVEX.LOG.Foundation;
    /// <summary>
    /// This control is used when a Dumb Dongle for Japan is present.
    /// </summary>
    internal sealed class WZ_DeviceCV2SelectControlDumbJP : UserControl
    {
        /// <summary>
        /// True if the event listeners have been setup. Otherwise, false.
        /// </summary>
        private bool eventsSetup;

        /// <summary>
        /// Instance of the DeviceCV2 structure.
        /// </summary>
        private SDeviceCV2 sDeviceCV2;

        /// <summary>
        /// Instance of the rbD1Custom checked event.
        /// </summary>
        private EventHandler rbD1CheckedHandler;

        /// <summary>
        /// Instance of the rbD2Custom checked event.
        /// </summary>
        private EventHandler rbD2CheckedHandler;

        /// <summary>
        /// Instance of the rbD3Custom checked event.
        /// </summary>
        private EventHandler rbD3CheckedHandler;

        /// <summary>
        /// Instance of the rbD4Custom checked event.
        /// </summary>
        private EventHandler rbD4CheckedHandler;

        /// <summary>
        /// Instance of the rbD5Custom checked event.
        /// </summary>
        private EventHandler rbD5CheckedHandler;

        /// <summary>
        /// Default constructor.
        /// </summary>
        internal WZ_DeviceCV2SelectControlDumbJP()
        {
            // Creates the radio buttons that the handlers are attached to below.
            this.InitializeComponent();

            // initialize the custom event handlers
            this.rbD1CheckedHandler                 = new EventHandler( this.rbCustom_CheckedChanged );
            // Each button gets its own delegate field, but every one of them points to the same
            // handler method.
            this.rbD2CheckedHandler                 = new EventHandler( this.rbCustom_CheckedChanged );
            this.rbD3CheckedHandler                 = new EventHandler( this.rbCustom_CheckedChanged );
            this.rbD4CheckedHandler                 = new EventHandler( this.rbCustom_CheckedChanged );
            this.rbD5CheckedHandler                 = new EventHandler( this.rbCustom_CheckedChanged );

            // The handlers are attached from the start. A change before PopulateUI reaches
            // rbCustom_CheckedChanged, which does nothing while sDeviceCV2 is null.
            SetupEvents();
        }

        /// <summary>
        /// Populate the wizard UI with the given instance.
        /// </summary>
        /// <param name="s_">The instance of the structure to popoulate.</param>
        internal void PopulateUI(SDeviceCV2 s_)
        {
            // Stored outside the try, so the handler writes to the new structure even if the rest
            // of the method fails.
            this.sDeviceCV2 = s_;

            try
            {
                // Detached so that the Checked assignments below do not write back through Put.
                RemoveEvents();

                // show all the radio buttons
                this.rbD1Custom.Visible                 = true;

                // When restricted, DongleSettings sets how many rows show after D1. NotSelected
                // shows only D1, D2 shows D1 to D2, and D3 shows D1 to D3. D4 or any other value
                // falls to the last branch and shows D1 to D4. Without a restriction, D1 to D4 are
                // shown.
                if ( s_.JapaneseFormatSettings.RestrictFormatSelection )
                {
                    if ( s_.JapaneseFormatSettings.DongleSettings == JapaneseFormats.NotSelected )
                    {
                        this.rbD2Custom.Visible             = false;
                        this.rbD3Custom.Visible             = false;
                        this.rbD4Custom.Visible             = false;
                        this.lblD2.Visible                  = false;
                        this.lblD3.Visible                  = false;
                        this.lblD4.Visible                  = false;
                    }
                    else if ( JapaneseFormats.D2 == s_.JapaneseFormatSettings.DongleSettings )
                    {
                        this.rbD2Custom.Visible             = true;
                        this.rbD3Custom.Visible             = false;
                        this.rbD4Custom.Visible             = false;
                        this.lblD2.Visible                  = true;
                        this.lblD3.Visible                  = false;
                        this.lblD4.Visible                  = false;
                    }
                    else if ( JapaneseFormats.D3 == s_.JapaneseFormatSettings.DongleSettings )
                    {
                        this.rbD2Custom.Visible             = true;
                        this.rbD3Custom.Visible             = true;
                        this.rbD4Custom.Visible             = false;
                        this.lblD2.Visible                  = true;
                        this.lblD3.Visible                  = true;
                        this.lblD4.Visible                  = false;
                    }
                    else
                    {
                        this.rbD2Custom.Visible             = true;
                        this.rbD3Custom.Visible             = true;
                        this.rbD4Custom.Visible             = true;
                        this.lblD2.Visible                  = true;
                        this.lblD3.Visible                  = true;
                        this.lblD4.Visible                  = true;
                    }
                }
                else
                {
                    this.rbD2Custom.Visible                 = true;
                    this.rbD3Custom.Visible                 = true;
                    this.rbD4Custom.Visible                 = true;
                    this.lblD2.Visible                      = true;
                    this.lblD3.Visible                      = true;
                    this.lblD4.Visible                      = true;
                }

                // NotSelected maps to D1. The buttons share plCustom, so checking one unchecks the
                // rest. A value that matches none of D1 to D4, such as D5, leaves the current
                // check as it was.
                if ( s_.JapaneseFormatSettings.CustomSettings.Requested == JapaneseFormats.NotSelected )
                {
                    rbD1Custom.Checked                  = true;
                }
                else if ( JapaneseFormats.D2 == s_.JapaneseFormatSettings.CustomSettings.Requested )
                {
                    rbD2Custom.Checked                  = true;
                }
                else if ( JapaneseFormats.D3 == s_.JapaneseFormatSettings.CustomSettings.Requested )
                {
                    rbD3Custom.Checked                  = true;
                }
                else if ( JapaneseFormats.D4 == s_.JapaneseFormatSettings.CustomSettings.Requested )
                {
                    rbD4Custom.Checked                  = true;
                }

                // The D5 row is always hidden and unchecked, whatever the settings hold.
                this.lblD5.Visible              = false;
                this.rbD5Custom.Visible         = false;
                this.rbD5Custom.Checked         = false;
            
                // Handlers are attached again only after every programmatic change; if an
                // exception was thrown earlier, this step is skipped for the call.
                SetupEvents();
            }
            catch (Exception exception)
            {
                // The exception is logged and not thrown again.
                LOG.Services.Exception(exception);
            }

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing_)
        {
            if (disposing_)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing_);
        }


        #region Events
        /// <summary>
        /// Subscribe to UI events.
        /// </summary>
        private void SetupEvents()
        {
            // The flag prevents a second subscription, which would run the handler and Put twice
            // for each change.
            if ( !this.eventsSetup )
            {
                this.rbD1Custom.CheckedChanged          += this.rbD1CheckedHandler;
                this.rbD2Custom.CheckedChanged          += this.rbD2CheckedHandler;
                this.rbD3Custom.CheckedChanged          += this.rbD3CheckedHandler;
                this.rbD4Custom.CheckedChanged          += this.rbD4CheckedHandler;
                this.rbD5Custom.CheckedChanged          += this.rbD5CheckedHandler;
                eventsSetup = true;
            }
        }

        /// <summary>
        /// Unsubscribe from UI events.
        /// </summary>
        private void RemoveEvents()
        {
            // The flag prevents removal when the handlers are not attached.
            if ( eventsSetup )
            {
                this.rbD1Custom.CheckedChanged          -= this.rbD1CheckedHandler;
                this.rbD2Custom.CheckedChanged          -= this.rbD2CheckedHandler;
                this.rbD3Custom.CheckedChanged          -= this.rbD3CheckedHandler;
                this.rbD4Custom.CheckedChanged          -= this.rbD4CheckedHandler;
                this.rbD5Custom.CheckedChanged          -= this.rbD5CheckedHandler;
                eventsSetup = false;
            }
        }

        /// <summary>
        /// Can be raised for both the button that loses the check and the one that gains it. Each
        /// time it writes and puts whichever button is checked at that moment.
        /// </summary>
        private void rbCustom_CheckedChanged(object sender, EventArgs e)
        {
            if ( this.sDeviceCV2 != null )
            {
                // Stays NotSelected if no button is checked. The first checked button in D1 to D5
                // order wins.
                JapaneseFormats customFormat            = JapaneseFormats.NotSelected;
                if ( this.rbD1Custom.Checked )
                    customFormat                        = JapaneseFormats.NotSelected;
                else if ( this.rbD2Custom.Checked )
                    customFormat                        = JapaneseFormats.D2;
                else if ( this.rbD3Custom.Checked )
                    customFormat                        = JapaneseFormats.D3;
                else if ( this.rbD4Custom.Checked )
                    customFormat                        = JapaneseFormats.D4;
                else if ( this.rbD5Custom.Checked )
                    customFormat                        = JapaneseFormats.D5;

                // The request is stored in the shared structure and sent through its own aspect.
                this.sDeviceCV2.JapaneseFormatSettings.CustomSettings.Requested  = customFormat;
                this.sDeviceCV2.IAspect.Put( this.sDeviceCV2 );
            }
        }
        #endregion Events

        #region Component Designer generated code
        
        private System.Windows.Forms.Panel plOptmized;
        /// <summary>
        /// Holds all five radio buttons, so they form one group where only one can be checked; the
        /// labels lie outside it, next to the buttons.
        /// </summary>
        private System.Windows.Forms.Panel plCustom;
        private System.Windows.Forms.RadioButton rbD5Custom;
        private System.Windows.Forms.RadioButton rbD4Custom;
        private System.Windows.Forms.RadioButton rbD3Custom;
        private System.Windows.Forms.RadioButton rbD2Custom;
        private System.Windows.Forms.RadioButton rbD1Custom;
        private System.Windows.Forms.Label lblD5;
        private System.Windows.Forms.Label lblD4;
        private System.Windows.Forms.Label lblD3;
        private System.Windows.Forms.Label lblD2;
        private System.Windows.Forms.Label lblD1;
        private System.Windows.Forms.Label lblDongleSetting;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WZ_DeviceCV2SelectControlDumbJP));
            this.plOptmized = new System.Windows.Forms.Panel();
            this.plCustom = new System.Windows.Forms.Panel();
            this.rbD5Custom = new System.Windows.Forms.RadioButton();
            this.rbD4Custom = new System.Windows.Forms.RadioButton();
            this.rbD3Custom = new System.Windows.Forms.RadioButton();
            this.rbD2Custom = new System.Windows.Forms.RadioButton();
            this.rbD1Custom = new System.Windows.Forms.RadioButton();
            this.lblD5 = new System.Windows.Forms.Label();
            this.lblD4 = new System.Windows.Forms.Label();
            this.lblD3 = new System.Windows.Forms.Label();
            this.lblD2 = new System.Windows.Forms.Label();
            this.lblD1 = new System.Windows.Forms.Label();
            this.lblDongleSetting = new System.Windows.Forms.Label();
            this.plCustom.SuspendLayout();
            this.SuspendLayout();
            // 
            // plOptmized
            // 
            resources.ApplyResources(this.plOptmized, "plOptmized");
            this.plOptmized.Name = "plOptmized";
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
            // lblD5
            // 
            resources.ApplyResources(this.lblD5, "lblD5");
            this.lblD5.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
            // lblDongleSetting
            // 
            this.lblDongleSetting.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblDongleSetting, "lblDongleSetting");
            this.lblDongleSetting.Name = "lblDongleSetting";
            // 
            // WZ_DeviceCV2SelectControlDumbJP
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblDongleSetting);
            this.Controls.Add(this.plOptmized);
            this.Controls.Add(this.plCustom);
            this.Controls.Add(this.lblD5);
            this.Controls.Add(this.lblD4);
            this.Controls.Add(this.lblD3);
            this.Controls.Add(this.lblD2);
            this.Controls.Add(this.lblD1);
            this.Name = "WZ_DeviceCV2SelectControlDumbJP";
            this.plCustom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
