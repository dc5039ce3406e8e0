/*
 * A wizard page that shows two sets of five radio buttons. One set selects the requested custom
 * Japanese format on an SDeviceCV object. The other set only displays the dongle format.
 * PopulateUI stores the settings object, detaches the custom-button handlers, checks the buttons
 * that match the stored values, disables the dongle panel and hides the fifth option, then
 * reattaches the handlers. After that, a user click runs rbCustom_CheckedChanged, which maps the
 * checked button back to a format, writes it to the stored object and passes the object to
 * IAspect.Put. The eventsSetup flag keeps attaching and detaching of the handlers in step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared;


namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Wizard
{
    /// <summary>
    /// Summary description for WZ_DeviceCVSelectControlSmartJP.
    /// </summary>
    sealed internal class WZ_DeviceCVSelectControlSmartJP : UserControl
    {
        /// <summary>
        /// Stays null until PopulateUI runs, and the handler does nothing while it is null, so
        /// button changes made before population are not written anywhere.
        /// </summary>
        private SDeviceCV sDeviceCV = null;
        /// <summary>
        /// True while the five custom-button handlers are attached; SetupEvents and RemoveEvents
        /// test it so a handler is never added twice or removed when it is absent.
        /// </summary>
        private bool eventsSetup = false;

        /// <summary>
        /// All five delegates wrap rbCustom_CheckedChanged; they are held in fields so SetupEvents
        /// and RemoveEvents add and remove the same instances.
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

        internal WZ_DeviceCVSelectControlSmartJP()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            ResourceManager.ApplyResources(this);

            rbD1CheckedHandler = new EventHandler(rbCustom_CheckedChanged);
            rbD2CheckedHandler = new EventHandler(rbCustom_CheckedChanged);
            rbD3CheckedHandler = new EventHandler(rbCustom_CheckedChanged);
            rbD4CheckedHandler = new EventHandler(rbCustom_CheckedChanged);
            rbD5CheckedHandler = new EventHandler(rbCustom_CheckedChanged);
    
            // Handlers are attached here already, but sDeviceCV is still null, so the handler
            // ignores any change until PopulateUI supplies the settings.
            SetupEvents();
        }

        /// <summary>
        /// Loads the control from the given settings; call it before the page is used, since the
        /// handler writes only to the object stored here.
        /// </summary>
        internal void PopulateUI(SDeviceCV sDeviceCV)
        {
            try 
            {
                this.sDeviceCV = sDeviceCV;

                // Detaching first stops the Checked assignments below from reaching
                // rbCustom_CheckedChanged, which would otherwise write each intermediate value
                // back and call Put.
                RemoveEvents();
                
                plCustom.Enabled = sDeviceCV.UseCustomSettings.Control.Requested;
                // If Requested matches none of the five formats, no custom button is set here and
                // the previous check state stays.
                if(sDeviceCV.JapaneseFormatSettings.CustomSettings.Requested == JapaneseFormats.JapaneseFormats_1)
                {
                    rbD1Custom.Checked = true;
                }
                else if(JapaneseFormats.JapaneseFormats_2 == sDeviceCV.JapaneseFormatSettings.CustomSettings.Requested)
                {
                    rbD2Custom.Checked = true;
                }
                else if(JapaneseFormats.JapaneseFormats_3 == sDeviceCV.JapaneseFormatSettings.CustomSettings.Requested)
                {
                    rbD3Custom.Checked = true;
                }
                else if(JapaneseFormats.JapaneseFormats_4 == sDeviceCV.JapaneseFormatSettings.CustomSettings.Requested)
                {
                    rbD4Custom.Checked = true;
                }
                else if(JapaneseFormats.JapaneseFormats_5 == sDeviceCV.JapaneseFormatSettings.CustomSettings.Requested)
                {
                    rbD5Custom.Checked = true;
                }
                
                // The dongle panel ends up disabled on every call, so its buttons show the value
                // but cannot be changed.
                if (plDongle.Enabled)
                    plDongle.Enabled = false;
            
                if(sDeviceCV.JapaneseFormatSettings.DongleSettings == JapaneseFormats.JapaneseFormats_1)
                {
                    rbD1Dongle.Checked = true;
                }
                else if(JapaneseFormats.JapaneseFormats_2 == sDeviceCV.JapaneseFormatSettings.DongleSettings)
                {
                    rbD2Dongle.Checked = true;
                }
                else if(JapaneseFormats.JapaneseFormats_3 == sDeviceCV.JapaneseFormatSettings.DongleSettings)
                {
                    rbD3Dongle.Checked = true;
                }
                else if(JapaneseFormats.JapaneseFormats_4 == sDeviceCV.JapaneseFormatSettings.DongleSettings)
                {
                    rbD4Dongle.Checked = true;
                }
                else if(JapaneseFormats.JapaneseFormats_5 == sDeviceCV.JapaneseFormatSettings.DongleSettings)
                {
                    rbD5Dongle.Checked = true;
                }
                
                // This runs after the mapping above, so a stored JapaneseFormats_5 first checks
                // the fifth button and is then cleared, leaving no visible button checked in that
                // group; because handlers are detached, the clearing is not written back.
                lblD5.Visible = false;
                rbD5Custom.Visible = false;
                rbD5Custom.Checked = false;          
                rbD5Dongle.Visible = false;
                rbD5Dongle.Checked = false;
                
                // Skipped when a step above throws, since the catch only logs; the custom buttons
                // then have no handlers until a later PopulateUI attaches them.
                SetupEvents();
                
            }
            catch(Exception err) 
            {
                // The exception is logged and not rethrown, so the caller cannot tell that
                // population stopped partway.
                LogMessages.Exception(err);
            }
        }            

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        
        #region Event Setup

        private void SetupEvents()
        {
            if (!eventsSetup)
            {
                rbD1Custom.CheckedChanged += this.rbD1CheckedHandler;
                rbD2Custom.CheckedChanged += this.rbD2CheckedHandler;
                rbD3Custom.CheckedChanged += this.rbD3CheckedHandler;
                rbD4Custom.CheckedChanged += this.rbD4CheckedHandler;
                rbD5Custom.CheckedChanged += this.rbD5CheckedHandler;
                eventsSetup = true;
            }
        }

        private void RemoveEvents()
        {
            if (eventsSetup)
            {
                rbD1Custom.CheckedChanged -= this.rbD1CheckedHandler;
                rbD2Custom.CheckedChanged -= this.rbD2CheckedHandler;
                rbD3Custom.CheckedChanged -= this.rbD3CheckedHandler;
                rbD4Custom.CheckedChanged -= this.rbD4CheckedHandler;
                rbD5Custom.CheckedChanged -= this.rbD5CheckedHandler;
                eventsSetup = false;
            }
        }

        #endregion
        #region UI Event Handlers

        /// <summary>
        /// One click can raise CheckedChanged on both the newly checked and the newly unchecked
        /// button; every call ignores sender and rereads all five buttons, so it writes whatever is
        /// checked at that moment.
        /// </summary>
        private void rbCustom_CheckedChanged(object sender, System.EventArgs e)
        {
            if (null != this.sDeviceCV)
            {
                // Default used when no custom button is checked, for example after the fifth
                // option was cleared in PopulateUI.
                JapaneseFormats customValue = JapaneseFormats.JapaneseFormats_1;
                
                if(rbD1Custom.Checked)
                {
                    customValue = JapaneseFormats.JapaneseFormats_1;
                }
                else if(rbD2Custom.Checked)
                {
                    customValue = JapaneseFormats.JapaneseFormats_2;
                }
                else if(rbD3Custom.Checked)
                {
                    customValue = JapaneseFormats.JapaneseFormats_3;
                }
                else if(rbD4Custom.Checked)
                {
                    customValue = JapaneseFormats.JapaneseFormats_4;
                }
                else if(rbD5Custom.Checked)
                {
                    customValue = JapaneseFormats.JapaneseFormats_5;
                }
                
                // Every handler call writes the value and then calls Put on the same object, even
                // when the value has not changed.
                sDeviceCV.JapaneseFormatSettings.CustomSettings.Requested = customValue;
                sDeviceCV.IAspect.Put(sDeviceCV);
            }
        }
        
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Designer-generated layout. Each control gets its text and placement from the resource
        /// file under its own name. Each panel holds its own five radio buttons, so the custom and
        /// dongle sets act as separate exclusive groups, while the labels and plOptmized sit
        /// directly on the control. Layout stays suspended until every child has been added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WZ_DeviceCVSelectControlSmartJP));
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
            this.plOptmized.AccessibleDescription = null;
            this.plOptmized.AccessibleName = null;
            resources.ApplyResources(this.plOptmized, "plOptmized");
            this.plOptmized.BackgroundImage = null;
            this.plOptmized.Font = null;
            this.plOptmized.Name = "plOptmized";
            // 
            // plCustom
            // 
            this.plCustom.AccessibleDescription = null;
            this.plCustom.AccessibleName = null;
            resources.ApplyResources(this.plCustom, "plCustom");
            this.plCustom.BackgroundImage = null;
            this.plCustom.Controls.Add(this.rbD5Custom);
            this.plCustom.Controls.Add(this.rbD4Custom);
            this.plCustom.Controls.Add(this.rbD3Custom);
            this.plCustom.Controls.Add(this.rbD2Custom);
            this.plCustom.Controls.Add(this.rbD1Custom);
            this.plCustom.Font = null;
            this.plCustom.Name = "plCustom";
            // 
            // rbD5Custom
            // 
            this.rbD5Custom.AccessibleDescription = null;
            this.rbD5Custom.AccessibleName = null;
            resources.ApplyResources(this.rbD5Custom, "rbD5Custom");
            this.rbD5Custom.BackgroundImage = null;
            this.rbD5Custom.Font = null;
            this.rbD5Custom.Name = "rbD5Custom";
            // 
            // rbD4Custom
            // 
            this.rbD4Custom.AccessibleDescription = null;
            this.rbD4Custom.AccessibleName = null;
            resources.ApplyResources(this.rbD4Custom, "rbD4Custom");
            this.rbD4Custom.BackgroundImage = null;
            this.rbD4Custom.Font = null;
            this.rbD4Custom.Name = "rbD4Custom";
            // 
            // rbD3Custom
            // 
            this.rbD3Custom.AccessibleDescription = null;
            this.rbD3Custom.AccessibleName = null;
            resources.ApplyResources(this.rbD3Custom, "rbD3Custom");
            this.rbD3Custom.BackgroundImage = null;
            this.rbD3Custom.Font = null;
            this.rbD3Custom.Name = "rbD3Custom";
            // 
            // rbD2Custom
            // 
            this.rbD2Custom.AccessibleDescription = null;
            this.rbD2Custom.AccessibleName = null;
            resources.ApplyResources(this.rbD2Custom, "rbD2Custom");
            this.rbD2Custom.BackgroundImage = null;
            this.rbD2Custom.Font = null;
            this.rbD2Custom.Name = "rbD2Custom";
            // 
            // rbD1Custom
            // 
            this.rbD1Custom.AccessibleDescription = null;
            this.rbD1Custom.AccessibleName = null;
            resources.ApplyResources(this.rbD1Custom, "rbD1Custom");
            this.rbD1Custom.BackgroundImage = null;
            this.rbD1Custom.Font = null;
            this.rbD1Custom.Name = "rbD1Custom";
            // 
            // lblD5
            // 
            this.lblD5.AccessibleDescription = null;
            this.lblD5.AccessibleName = null;
            resources.ApplyResources(this.lblD5, "lblD5");
            this.lblD5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblD5.Font = null;
            this.lblD5.Name = "lblD5";
            // 
            // lblD4
            // 
            this.lblD4.AccessibleDescription = null;
            this.lblD4.AccessibleName = null;
            resources.ApplyResources(this.lblD4, "lblD4");
            this.lblD4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblD4.Font = null;
            this.lblD4.Name = "lblD4";
            // 
            // lblD3
            // 
            this.lblD3.AccessibleDescription = null;
            this.lblD3.AccessibleName = null;
            resources.ApplyResources(this.lblD3, "lblD3");
            this.lblD3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblD3.Font = null;
            this.lblD3.Name = "lblD3";
            // 
            // lblD2
            // 
            this.lblD2.AccessibleDescription = null;
            this.lblD2.AccessibleName = null;
            resources.ApplyResources(this.lblD2, "lblD2");
            this.lblD2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblD2.Font = null;
            this.lblD2.Name = "lblD2";
            // 
            // plDongle
            // 
            this.plDongle.AccessibleDescription = null;
            this.plDongle.AccessibleName = null;
            resources.ApplyResources(this.plDongle, "plDongle");
            this.plDongle.BackgroundImage = null;
            this.plDongle.Controls.Add(this.rbD5Dongle);
            this.plDongle.Controls.Add(this.rbD4Dongle);
            this.plDongle.Controls.Add(this.rbD3Dongle);
            this.plDongle.Controls.Add(this.rbD2Dongle);
            this.plDongle.Controls.Add(this.rbD1Dongle);
            this.plDongle.Font = null;
            this.plDongle.Name = "plDongle";
            // 
            // rbD5Dongle
            // 
            this.rbD5Dongle.AccessibleDescription = null;
            this.rbD5Dongle.AccessibleName = null;
            resources.ApplyResources(this.rbD5Dongle, "rbD5Dongle");
            this.rbD5Dongle.BackgroundImage = null;
            this.rbD5Dongle.Font = null;
            this.rbD5Dongle.Name = "rbD5Dongle";
            // 
            // rbD4Dongle
            // 
            this.rbD4Dongle.AccessibleDescription = null;
            this.rbD4Dongle.AccessibleName = null;
            resources.ApplyResources(this.rbD4Dongle, "rbD4Dongle");
            this.rbD4Dongle.BackgroundImage = null;
            this.rbD4Dongle.Font = null;
            this.rbD4Dongle.Name = "rbD4Dongle";
            // 
            // rbD3Dongle
            // 
            this.rbD3Dongle.AccessibleDescription = null;
            this.rbD3Dongle.AccessibleName = null;
            resources.ApplyResources(this.rbD3Dongle, "rbD3Dongle");
            this.rbD3Dongle.BackgroundImage = null;
            this.rbD3Dongle.Font = null;
            this.rbD3Dongle.Name = "rbD3Dongle";
            // 
            // rbD2Dongle
            // 
            this.rbD2Dongle.AccessibleDescription = null;
            this.rbD2Dongle.AccessibleName = null;
            resources.ApplyResources(this.rbD2Dongle, "rbD2Dongle");
            this.rbD2Dongle.BackgroundImage = null;
            this.rbD2Dongle.Font = null;
            this.rbD2Dongle.Name = "rbD2Dongle";
            // 
            // rbD1Dongle
            // 
            this.rbD1Dongle.AccessibleDescription = null;
            this.rbD1Dongle.AccessibleName = null;
            resources.ApplyResources(this.rbD1Dongle, "rbD1Dongle");
            this.rbD1Dongle.BackgroundImage = null;
            this.rbD1Dongle.Font = null;
            this.rbD1Dongle.Name = "rbD1Dongle";
            // 
            // lblD1
            // 
            this.lblD1.AccessibleDescription = null;
            this.lblD1.AccessibleName = null;
            resources.ApplyResources(this.lblD1, "lblD1");
            this.lblD1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblD1.Font = null;
            this.lblD1.Name = "lblD1";
            // 
            // lblDongleSetting
            // 
            this.lblDongleSetting.AccessibleDescription = null;
            this.lblDongleSetting.AccessibleName = null;
            resources.ApplyResources(this.lblDongleSetting, "lblDongleSetting");
            this.lblDongleSetting.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDongleSetting.Font = null;
            this.lblDongleSetting.Name = "lblDongleSetting";
            // 
            // lblCustomSetting
            // 
            this.lblCustomSetting.AccessibleDescription = null;
            this.lblCustomSetting.AccessibleName = null;
            resources.ApplyResources(this.lblCustomSetting, "lblCustomSetting");
            this.lblCustomSetting.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblCustomSetting.Font = null;
            this.lblCustomSetting.Name = "lblCustomSetting";
            // 
            // lblD1Custom
            // 
            this.lblD1Custom.AccessibleDescription = null;
            this.lblD1Custom.AccessibleName = null;
            resources.ApplyResources(this.lblD1Custom, "lblD1Custom");
            this.lblD1Custom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblD1Custom.Font = null;
            this.lblD1Custom.Name = "lblD1Custom";
            // 
            // lblD2Custom
            // 
            this.lblD2Custom.AccessibleDescription = null;
            this.lblD2Custom.AccessibleName = null;
            resources.ApplyResources(this.lblD2Custom, "lblD2Custom");
            this.lblD2Custom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblD2Custom.Font = null;
            this.lblD2Custom.Name = "lblD2Custom";
            // 
            // lblD3Custom
            // 
            this.lblD3Custom.AccessibleDescription = null;
            this.lblD3Custom.AccessibleName = null;
            resources.ApplyResources(this.lblD3Custom, "lblD3Custom");
            this.lblD3Custom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblD3Custom.Font = null;
            this.lblD3Custom.Name = "lblD3Custom";
            // 
            // lblD4Custom
            // 
            this.lblD4Custom.AccessibleDescription = null;
            this.lblD4Custom.AccessibleName = null;
            resources.ApplyResources(this.lblD4Custom, "lblD4Custom");
            this.lblD4Custom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblD4Custom.Font = null;
            this.lblD4Custom.Name = "lblD4Custom";
            // 
            // lblD5Custom
            // 
            this.lblD5Custom.AccessibleDescription = null;
            this.lblD5Custom.AccessibleName = null;
            resources.ApplyResources(this.lblD5Custom, "lblD5Custom");
            this.lblD5Custom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblD5Custom.Font = null;
            this.lblD5Custom.Name = "lblD5Custom";
            // 
            // WZ_DeviceCVSelectControlSmartJP
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = null;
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
            this.Font = null;
            this.Name = "WZ_DeviceCVSelectControlSmartJP";
            this.plCustom.ResumeLayout(false);
            this.plDongle.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
