/*
 * A Windows Forms control shows two groups of five radio buttons, one for a custom Japanese format
 * choice (D1 to D5) and one for a dongle format. The dongle group is for display only. PopulateUI
 * keeps the device object, detaches the custom-button handlers, checks the buttons that match the
 * device's values, hides the fifth option, and then attaches the handlers again. When a custom
 * button changes, rbCustom_CheckedChanged writes the format of the checked button into the custom
 * setting's Requested value and calls Put on the device's IAspect. The eventsSetup flag keeps the
 * attach and detach steps paired.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Wizard
{
    /// <summary>
    /// This class defines the wiz control to interact with device common formatting settings.
    /// </summary>
    internal sealed class WZ_DeviceCV2SelectControlSmartJP : System.Windows.Forms.UserControl
    {
        #region Private Member Variables and Methods

        //======================== Private Member Variables ==============================
        private VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared.SDeviceCV2 sDeviceCV2 = null;
        /// <summary>
        /// True while the five custom-button handlers are attached. SetupEvents and RemoveEvents
        /// check this flag, so calling either one twice neither subscribes a handler a second time
        /// nor removes one that is not there.
        /// </summary>
        private bool eventsSetup = false;
		/// <summary>
		/// These five delegates all point to rbCustom_CheckedChanged. They are kept in fields so
		/// that RemoveEvents takes off exactly the instances that SetupEvents added.
		/// </summary>
		private EventHandler rbD1CheckedHandler;
        private EventHandler rbD2CheckedHandler;
        private EventHandler rbD3CheckedHandler;
        private EventHandler rbD4CheckedHandler;
        private EventHandler rbD5CheckedHandler;
        private System.Windows.Forms.Panel plOptmized;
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
        private System.Windows.Forms.Panel plDongle;
        private System.Windows.Forms.RadioButton rbD5Dongle;
        private System.Windows.Forms.RadioButton rbD4Dongle;
        private System.Windows.Forms.RadioButton rbD3Dongle;
        private System.Windows.Forms.RadioButton rbD2Dongle;
        private System.Windows.Forms.RadioButton rbD1Dongle;
        private System.Windows.Forms.Label lblDongleSetting;
        private System.Windows.Forms.Label lblCustomSetting;
        private System.Windows.Forms.Label lblD1Custom;
        private System.Windows.Forms.Label lblD3Custom;
        private System.Windows.Forms.Label lblD4Custom;
        private System.Windows.Forms.Label lblD5Custom;
        private System.Windows.Forms.Label lblD2Custom;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The handlers are attached here, before any device is known. Until PopulateUI runs,
        /// sDeviceCV2 is null, so the handler ignores any CheckedChanged event.
        /// </summary>
        internal WZ_DeviceCV2SelectControlSmartJP()
        {
            InitializeComponent();
            // initialize event handlers
            rbD1CheckedHandler = new EventHandler(this.rbCustom_CheckedChanged);
            rbD2CheckedHandler = new EventHandler(this.rbCustom_CheckedChanged);
            rbD3CheckedHandler = new EventHandler(this.rbCustom_CheckedChanged);
            rbD4CheckedHandler = new EventHandler(this.rbCustom_CheckedChanged);
            rbD5CheckedHandler = new EventHandler(this.rbCustom_CheckedChanged);
            SetupEvents();

        }

        /// <summary>
        /// Shows the Japanese format settings of the given device.
        /// </summary>
        /// <param name="sDeviceCV2">Device settings to show.</param>
        internal void PopulateUI(SDeviceCV2 sDeviceCV2)
        {
            try
            {
                // The handler uses this stored reference to write changes back. It must be set
                // before SetupEvents runs at the end of this method.
                this.sDeviceCV2 = sDeviceCV2;
                //
                RemoveEvents();
                // The handlers were detached just above, so checking buttons to match the device
                // does not write back through Put. The custom panel is enabled only when the
                // Requested value of UseCustomSettings is true.
                plCustom.Enabled = ((SPropertySetting_bool)sDeviceCV2.UseCustomSettings.Control).Requested;
                // If Requested matches none of D1 to D5, no custom button is set here, and the
                // check state left from earlier stays as it was.
                if (((SPropertySetting_JapaneseFormats)sDeviceCV2.JapaneseFormatSettings.CustomSettings).Requested == JapaneseFormats.D1)
                {
                    
                    rbD1Custom.Checked = true;
                }
                else if (JapaneseFormats.D2 == ((SPropertySetting_JapaneseFormats)sDeviceCV2.JapaneseFormatSettings.CustomSettings).Requested)
                {
                    rbD2Custom.Checked = true;

                }
                else if (JapaneseFormats.D3 == ((SPropertySetting_JapaneseFormats)sDeviceCV2.JapaneseFormatSettings.CustomSettings).Requested)
                {
                    rbD3Custom.Checked = true;

                }
                else if (JapaneseFormats.D4 == ((SPropertySetting_JapaneseFormats)sDeviceCV2.JapaneseFormatSettings.CustomSettings).Requested)
                {
                    rbD4Custom.Checked = true;

                }
                else if (JapaneseFormats.D5 == ((SPropertySetting_JapaneseFormats)sDeviceCV2.JapaneseFormatSettings.CustomSettings).Requested)
                {
                    rbD5Custom.Checked = true;

                }
				
				// Whatever state the panel was in before, it ends up disabled, so the user can see
				// the dongle buttons but cannot change them.
				if (plDongle.Enabled)
					plDongle.Enabled = false;
				
                // DongleSettings is compared directly as a JapaneseFormats value. The custom
                // setting, by contrast, is cast and its Requested value is read. A value outside
                // D1 to D5 leaves the dongle buttons as they were.
                if (sDeviceCV2.JapaneseFormatSettings.DongleSettings == JapaneseFormats.D1)
                {
                    rbD1Dongle.Checked = true;
                }
                else if (JapaneseFormats.D2 == sDeviceCV2.JapaneseFormatSettings.DongleSettings)
                {
                    rbD2Dongle.Checked = true;
                }
                else if (JapaneseFormats.D3 == sDeviceCV2.JapaneseFormatSettings.DongleSettings)
                {
                    rbD3Dongle.Checked = true;
                }
                else if (JapaneseFormats.D4 == sDeviceCV2.JapaneseFormatSettings.DongleSettings)
                {
                    rbD4Dongle.Checked = true;
                }
                else if (JapaneseFormats.D5 == sDeviceCV2.JapaneseFormatSettings.DongleSettings)
                {
                    rbD5Dongle.Checked = true;
                }
                // The fifth option is hidden and unchecked in both groups after the matching
                // above. For example, if the device reports D5 for both settings, no button in
                // either group is left checked. This unchecking does not reach the device, because
                // the handlers are still detached at this point.
                lblD5.Visible = false;
                rbD5Custom.Visible = false;
                rbD5Custom.Checked = false;
                rbD5Dongle.Visible = false;
                rbD5Dongle.Checked = false;
                // Attaching the handlers again only after the UI matches the device means that
                // later changes to the custom buttons trigger writes, but populating the UI does
                // not.
                SetupEvents();
            }
            catch (Exception exception)
            {
                // Any exception, such as a failed cast of a settings object, is passed to
                // Services.Exception. SetupEvents is then skipped, so the handlers stay detached
                // until a later PopulateUI call succeeds.
                Services.Exception(exception);
            }
        }
        #endregion
	    #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The designer components are released only on an explicit Dispose, not when the
            // finalizer calls this with disposing false.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// This attaches the shared handler to all five custom buttons, at most once per detach.
        /// </summary>
        private void SetupEvents()
        {
            if (!eventsSetup)
            {
				rbD1Custom.CheckedChanged += rbD1CheckedHandler;
                rbD2Custom.CheckedChanged += rbD2CheckedHandler;
                rbD3Custom.CheckedChanged += rbD3CheckedHandler;
                rbD4Custom.CheckedChanged += rbD4CheckedHandler;
                rbD5Custom.CheckedChanged += rbD5CheckedHandler;
                eventsSetup = true;
            }
        }
        /// <summary>
        /// This detaches the handlers so that changing the buttons from code does not call Put. It
        /// does nothing if they are already detached.
        /// </summary>
        private void RemoveEvents()
        {
            if (eventsSetup)
            {
				rbD1Custom.CheckedChanged -= rbD1CheckedHandler;
                rbD2Custom.CheckedChanged -= rbD2CheckedHandler;
                rbD3Custom.CheckedChanged -= rbD3CheckedHandler;
                rbD4Custom.CheckedChanged -= rbD4CheckedHandler;
                rbD5Custom.CheckedChanged -= rbD5CheckedHandler;
                eventsSetup = false;
            }
        }


        /// <summary>
        /// This method handles the CheckedChanged event for the custom format radio buttons
        /// </summary>
        /// <param name="sender">Originating radio button.</param>
        /// <param name="e">Event containing information about what occurred</param>
        private void rbCustom_CheckedChanged(object sender, EventArgs e)
        {
			
			// There is no device to update before PopulateUI has run, so the event is ignored.
			if (this.sDeviceCV2 != null)
			{
                // The handler reads which button is checked now rather than using the sender. If
                // no custom button is checked at the moment it runs, the value written is D1. One
                // selection change can raise CheckedChanged on more than one button, and each call
                // writes whichever button is checked at that moment.
                JapaneseFormats japFormat = JapaneseFormats.D1;
                // This is worked through for a click on rbD3Custom: the chain reaches
                // rbD3Custom.Checked, japFormat becomes D3, Requested is set to D3, and Put sends
                // the device object.
                if (rbD1Custom.Checked)
                {
                    japFormat = JapaneseFormats.D1;
                }
                else if (rbD2Custom.Checked)
                {
                    japFormat = JapaneseFormats.D2;
                }
				else if (rbD3Custom.Checked)
                {
                    japFormat = JapaneseFormats.D3;
                }
				else if (rbD4Custom.Checked)
                {
                    japFormat = JapaneseFormats.D4;
                }
				else if (rbD5Custom.Checked)
                {
                    japFormat = JapaneseFormats.D5;
                }
                ((SPropertySetting_JapaneseFormats)sDeviceCV2.JapaneseFormatSettings.CustomSettings).Requested = japFormat;
                // The whole device object is passed back through its own IAspect, which sends the
                // updated Requested value along with all other settings.
                sDeviceCV2.IAspect.Put(sDeviceCV2);
            }

        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WZ_DeviceCV2SelectControlSmartJP));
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
            this.plDongle = new System.Windows.Forms.Panel();
            this.rbD5Dongle = new System.Windows.Forms.RadioButton();
            this.rbD4Dongle = new System.Windows.Forms.RadioButton();
            this.rbD3Dongle = new System.Windows.Forms.RadioButton();
            this.rbD2Dongle = new System.Windows.Forms.RadioButton();
            this.rbD1Dongle = new System.Windows.Forms.RadioButton();
            this.lblD1 = new System.Windows.Forms.Label();
            this.lblDongleSetting = new System.Windows.Forms.Label();
            this.lblCustomSetting = new System.Windows.Forms.Label();
            this.lblD1Custom = new System.Windows.Forms.Label();
            this.lblD2Custom = new System.Windows.Forms.Label();
            this.lblD3Custom = new System.Windows.Forms.Label();
            this.lblD4Custom = new System.Windows.Forms.Label();
            this.lblD5Custom = new System.Windows.Forms.Label();
            this.plCustom.SuspendLayout();
            this.plDongle.SuspendLayout();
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
            // lblCustomSetting
            // 
            this.lblCustomSetting.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblCustomSetting, "lblCustomSetting");
            this.lblCustomSetting.Name = "lblCustomSetting";
            // 
            // lblD1Custom
            // 
            this.lblD1Custom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblD1Custom, "lblD1Custom");
            this.lblD1Custom.Name = "lblD1Custom";
            // 
            // lblD2Custom
            // 
            this.lblD2Custom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblD2Custom, "lblD2Custom");
            this.lblD2Custom.Name = "lblD2Custom";
            // 
            // lblD3Custom
            // 
            this.lblD3Custom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblD3Custom, "lblD3Custom");
            this.lblD3Custom.Name = "lblD3Custom";
            // 
            // lblD4Custom
            // 
            this.lblD4Custom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblD4Custom, "lblD4Custom");
            this.lblD4Custom.Name = "lblD4Custom";
            // 
            // lblD5Custom
            // 
            resources.ApplyResources(this.lblD5Custom, "lblD5Custom");
            this.lblD5Custom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblD5Custom.Name = "lblD5Custom";
            // 
            // WZ_DeviceCV2SelectControlSmartJP
            // 
            resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblD5Custom);
            this.Controls.Add(this.lblD4Custom);
            this.Controls.Add(this.lblD3Custom);
            this.Controls.Add(this.lblD2Custom);
            this.Controls.Add(this.lblD1Custom);
            this.Controls.Add(this.lblCustomSetting);
            this.Controls.Add(this.lblDongleSetting);
            this.Controls.Add(this.plOptmized);
            this.Controls.Add(this.plCustom);
            this.Controls.Add(this.lblD5);
            this.Controls.Add(this.lblD4);
            this.Controls.Add(this.lblD3);
            this.Controls.Add(this.lblD2);
            this.Controls.Add(this.plDongle);
            this.Controls.Add(this.lblD1);
            this.Name = "WZ_DeviceCV2SelectControlSmartJP";
            this.plCustom.ResumeLayout(false);
            this.plDongle.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
