/*
 * A Windows Forms control that shows Japanese display formats as three columns of radio buttons
 * (optimized, custom and dongle) and keeps the custom column in step with a device settings
 * object. PopulateUI copies the stored custom and dongle formats into the buttons and then keeps
 * the device object. rbCustom_CheckedChanged writes whichever custom button is checked back into
 * that object. Handlers are detached while PopulateUI sets buttons, so checks made in code are not
 * written back, and reattached afterwards. The eventsSetup flag keeps SetupEvents and RemoveEvents
 * from attaching or removing the handlers twice.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using VELVIVEX.Framework;
using VELVIVEX.Framework.Graphics.Dashboard;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Graphics;
using VELVIVEX.CLI.Foundation.Graphics.Dashboard;

using VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Dashboard
{
	public class JapaneseFormatsSelectControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel plOptmized;
		private System.Windows.Forms.RadioButton rbD5Opt;
		private System.Windows.Forms.RadioButton rbD4Opt;
		private System.Windows.Forms.RadioButton rbD3Opt;
		private System.Windows.Forms.RadioButton rbD2Opt;
		private System.Windows.Forms.RadioButton rbD1Opt;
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
		private System.Windows.Forms.Panel plDongle;
		private System.Windows.Forms.RadioButton rbD5Dongle;
		private System.Windows.Forms.RadioButton rbD4Dongle;
		private System.Windows.Forms.RadioButton rbD3Dongle;
		private System.Windows.Forms.RadioButton rbD2Dongle;
		private System.Windows.Forms.RadioButton rbD1Dongle;
		private System.Windows.Forms.Label lblD1;

		/// <summary>
		/// One delegate per custom button is kept in a field, so RemoveEvents detaches the same
		/// instances that SetupEvents attached.
		/// </summary>
		private System.EventHandler rbD1CheckedHandler;
		private System.EventHandler rbD2CheckedHandler;
		private System.EventHandler rbD3CheckedHandler;
		private System.EventHandler rbD4CheckedHandler;
		private System.EventHandler rbD5CheckedHandler;

		/// <summary>
		/// Stays null until the first PopulateUI, so custom-button changes before then are not
		/// stored anywhere.
		/// </summary>
		private SDeviceCV sDeviceCV;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// True while the five custom handlers are attached; both SetupEvents and RemoveEvents test
		/// it before touching the events.
		/// </summary>
		private bool eventsSetup = false;

		public JapaneseFormatsSelectControl( FormatsForm parent )
		{
			// The controls must exist before the handlers below can be attached to them.
			InitializeComponent();
			// create the handlers for the custom format radio buttons...
			rbD1CheckedHandler = new EventHandler( this.rbCustom_CheckedChanged );
			rbD2CheckedHandler = new EventHandler( this.rbCustom_CheckedChanged );
			rbD3CheckedHandler = new EventHandler( this.rbCustom_CheckedChanged );
			rbD4CheckedHandler = new EventHandler( this.rbCustom_CheckedChanged );
			rbD5CheckedHandler = new EventHandler( this.rbCustom_CheckedChanged );

			// Attached here while sDeviceCV is still null, so any check change before PopulateUI
			// does nothing.
			SetupEvents();
		}

		/// <summary> Populate the controls using sPropertySetting_JapaneseFormats
		/// from the sDeviceCV object.
		/// </summary>
		public void PopulateUI( PopulateUIArgs puia )
		{
			try
			{
				// Setting Checked raises CheckedChanged on the button and on the sibling it
				// unchecks; detaching first stops this load from being written straight back to
				// the device.
				RemoveEvents();

				// enable or disable custom settings.
				plCustom.Enabled = puia.sDeviceCV.Formats.UseCustomSettings.Control.T;

				// set Japanese format radio boxes...
				if ( JapaneseFormats.dongle_input_no1_internal_no4_768x1024 == puia.sDeviceCV.Formats.JapaneseFormatSettings.CustomSettings.T)
				{
					// Checking one button clears the others in plCustom, because radio buttons
					// group by their parent panel; a stored value matching none of the five leaves
					// the earlier check in place.
					rbD1Custom.Checked = true;
				}
				else if ( JapaneseFormats.dongle_input_no2_internal_no2_768x1024 == puia.sDeviceCV.Formats.JapaneseFormatSettings.CustomSettings.T)
				{
					rbD2Custom.Checked = true;
				}
				else if ( JapaneseFormats.dongle_input_no3_internal_no1_768x1024 == puia.sDeviceCV.Formats.JapaneseFormatSettings.CustomSettings.T)
				{
					rbD3Custom.Checked = true;
				}
				else if ( JapaneseFormats.dongle_input_no4_internal_no3_768x1024 == puia.sDeviceCV.Formats.JapaneseFormatSettings.CustomSettings.T)
				{
					rbD4Custom.Checked = true;
				}
				else if ( JapaneseFormats.dongle_input_no5_internal_no5_768x1024 == puia.sDeviceCV.Formats.JapaneseFormatSettings.CustomSettings.T)
				{
					rbD5Custom.Checked = true;
				}

				// the Dongle group should never be enabled
				if (plDongle.Enabled)
				{
					// Its buttons are still checked below, so the stored dongle setting is shown
					// but cannot be changed.
					plDongle.Enabled = false;
				}

				// set the dongle settings.....
				if( JapaneseFormats.dongle_input_no1_internal_no4_768x1024 == puia.sDeviceCV.Formats.JapaneseFormatSettings.DongleSettings)
				{
					// DongleSettings is compared directly, while the custom setting is read
					// through its T member.
					rbD1Dongle.Checked = true;
				}
				else if( JapaneseFormats.dongle_input_no2_internal_no2_768x1024 == puia.sDeviceCV.Formats.JapaneseFormatSettings.DongleSettings)
				{
					rbD2Dongle.Checked = true;
				}
				else if( JapaneseFormats.dongle_input_no3_internal_no1_768x1024 == puia.sDeviceCV.Formats.JapaneseFormatSettings.DongleSettings)
				{
					rbD3Dongle.Checked = true;
				}
				else if( JapaneseFormats.dongle_input_no4_internal_no3_768x1024 == puia.sDeviceCV.Formats.JapaneseFormatSettings.DongleSettings)
				{
					rbD4Dongle.Checked = true;
				}
				else if( JapaneseFormats.dongle_input_no5_internal_no5_768x1024 == puia.sDeviceCV.Formats.JapaneseFormatSettings.DongleSettings)
				{
					rbD5Dongle.Checked = true;
				}

				// hide the 5th label and radio buttons
				if (lblD5.Visible)
				{
					// The fifth row is hidden in every column, yet the comparisons above can still
					// check a hidden fifth button.
					lblD5.Visible = false;
				}
				if (rbD5Custom.Visible)
				{
					rbD5Custom.Visible = false;
				}
				if (rbD5Dongle.Visible)
				{
					rbD5Dongle.Visible = false;
				}
				if (rbD5Opt.Visible)
				{
					rbD5Opt.Visible = false;
				}
				// Stored after the buttons are set and before the handlers return, so the handler
				// writes to this device from now on.
				sDeviceCV = puia.sDeviceCV;
				SetupEvents();
			}
			catch (Exception e)
			{
				// Exceptions are logged and not rethrown.
				LOG.Foundation.Services.Exception( e );
			}
		}

		/// <summary> Attach the custom radio button handlers if they
		/// are not attached yet.
		/// </summary>
		private void SetupEvents()
		{
			if ( !eventsSetup)
			{
				// Each custom button shares the same handler method, which works out the result
				// from all five buttons.
				rbD1Custom.CheckedChanged += rbD1CheckedHandler;
				rbD2Custom.CheckedChanged += rbD2CheckedHandler;
				rbD3Custom.CheckedChanged += rbD3CheckedHandler;
				rbD4Custom.CheckedChanged += rbD4CheckedHandler;
				rbD5Custom.CheckedChanged += rbD5CheckedHandler;
				eventsSetup = true;
			}
		}

		// Detach the custom radio button handlers if they are attached
		private void RemoveEvents()
		{
			if ( eventsSetup)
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
		///  Store the selected custom format in the device settings.
		/// </summary>
		private void rbCustom_CheckedChanged( object sender, System.EventArgs e )
		{
			// The handler reads every button rather than the sender, so both events from one click
			// store the same value; with rbD4Custom checked it stores
			// dongle_input_no4_internal_no3_768x1024.
			if ( null != sDeviceCV )
			{
				// Used when no custom button is checked, so the first format is stored then.
				JapaneseFormats japaneseFormats = JapaneseFormats.dongle_input_no1_internal_no4_768x1024;
				// figure out which of the format radio buttons is checked &
				// based on that set the appropriate property...
				if ( rbD1Custom.Checked )
				{
					japaneseFormats = JapaneseFormats.dongle_input_no1_internal_no4_768x1024;
				}
				else if ( rbD2Custom.Checked )
				{
					japaneseFormats = JapaneseFormats.dongle_input_no2_internal_no2_768x1024;
				}
				else if ( rbD3Custom.Checked )
				{
					japaneseFormats = JapaneseFormats.dongle_input_no3_internal_no1_768x1024;
				}
				else if ( rbD4Custom.Checked )
				{
					japaneseFormats = JapaneseFormats.dongle_input_no4_internal_no3_768x1024;
				}
				else if ( rbD5Custom.Checked )
				{
					japaneseFormats = JapaneseFormats.dongle_input_no5_internal_no5_768x1024;
				}
				// Writes through the setting's T member, the same member PopulateUI reads.
				sDeviceCV.Formats.JapaneseFormatSettings.CustomSettings.T = japaneseFormats;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( components != null )
				{
					// Only the designer container is disposed here; the child controls are
					// released by the base Dispose call.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>

		private void InitializeComponent()
		{
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(JapaneseFormatsSelectControl));
				this.plOptmized = new System.Windows.Forms.Panel();
				this.rbD5Opt = new System.Windows.Forms.RadioButton();
				this.rbD4Opt = new System.Windows.Forms.RadioButton();
				this.rbD3Opt = new System.Windows.Forms.RadioButton();
				this.rbD2Opt = new System.Windows.Forms.RadioButton();
				this.rbD1Opt = new System.Windows.Forms.RadioButton();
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
				this.plOptmized.SuspendLayout();
				this.plCustom.SuspendLayout();
				this.plDongle.SuspendLayout();
				this.SuspendLayout();
				// 
				// plOptmized
				// 
				this.plOptmized.AccessibleDescription = resources.GetString("plOptmized.AccessibleDescription");
				this.plOptmized.AccessibleName = resources.GetString("plOptmized.AccessibleName");
				this.plOptmized.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("plOptmized.Anchor")));
				this.plOptmized.AutoScroll = ((bool)(resources.GetObject("plOptmized.AutoScroll")));
				this.plOptmized.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("plOptmized.AutoScrollMargin")));
				this.plOptmized.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("plOptmized.AutoScrollMinSize")));
				this.plOptmized.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("plOptmized.BackgroundImage")));
				this.plOptmized.Controls.Add(this.rbD5Opt);
				this.plOptmized.Controls.Add(this.rbD4Opt);
				this.plOptmized.Controls.Add(this.rbD3Opt);
				this.plOptmized.Controls.Add(this.rbD2Opt);
				this.plOptmized.Controls.Add(this.rbD1Opt);
				this.plOptmized.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("plOptmized.Dock")));
				this.plOptmized.Enabled = ((bool)(resources.GetObject("plOptmized.Enabled")));
				this.plOptmized.Font = ((System.Drawing.Font)(resources.GetObject("plOptmized.Font")));
				this.plOptmized.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("plOptmized.ImeMode")));
				this.plOptmized.Location = ((System.Drawing.Point)(resources.GetObject("plOptmized.Location")));
				this.plOptmized.Name = "plOptmized";
				this.plOptmized.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("plOptmized.RightToLeft")));
				this.plOptmized.Size = ((System.Drawing.Size)(resources.GetObject("plOptmized.Size")));
				this.plOptmized.TabIndex = ((int)(resources.GetObject("plOptmized.TabIndex")));
				this.plOptmized.Text = resources.GetString("plOptmized.Text");
				this.plOptmized.Visible = ((bool)(resources.GetObject("plOptmized.Visible")));
				// 
				// rbD5Opt
				// 
				this.rbD5Opt.AccessibleDescription = resources.GetString("rbD5Opt.AccessibleDescription");
				this.rbD5Opt.AccessibleName = resources.GetString("rbD5Opt.AccessibleName");
				this.rbD5Opt.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbD5Opt.Anchor")));
				this.rbD5Opt.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbD5Opt.Appearance")));
				this.rbD5Opt.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbD5Opt.BackgroundImage")));
				this.rbD5Opt.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD5Opt.CheckAlign")));
				this.rbD5Opt.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbD5Opt.Dock")));
				this.rbD5Opt.Enabled = ((bool)(resources.GetObject("rbD5Opt.Enabled")));
				this.rbD5Opt.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbD5Opt.FlatStyle")));
				this.rbD5Opt.Font = ((System.Drawing.Font)(resources.GetObject("rbD5Opt.Font")));
				this.rbD5Opt.Image = ((System.Drawing.Image)(resources.GetObject("rbD5Opt.Image")));
				this.rbD5Opt.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD5Opt.ImageAlign")));
				this.rbD5Opt.ImageIndex = ((int)(resources.GetObject("rbD5Opt.ImageIndex")));
				this.rbD5Opt.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbD5Opt.ImeMode")));
				this.rbD5Opt.Location = ((System.Drawing.Point)(resources.GetObject("rbD5Opt.Location")));
				this.rbD5Opt.Name = "rbD5Opt";
				this.rbD5Opt.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbD5Opt.RightToLeft")));
				this.rbD5Opt.Size = ((System.Drawing.Size)(resources.GetObject("rbD5Opt.Size")));
				this.rbD5Opt.TabIndex = ((int)(resources.GetObject("rbD5Opt.TabIndex")));
				this.rbD5Opt.Text = resources.GetString("rbD5Opt.Text");
				this.rbD5Opt.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD5Opt.TextAlign")));
				this.rbD5Opt.Visible = ((bool)(resources.GetObject("rbD5Opt.Visible")));
				// 
				// rbD4Opt
				// 
				this.rbD4Opt.AccessibleDescription = resources.GetString("rbD4Opt.AccessibleDescription");
				this.rbD4Opt.AccessibleName = resources.GetString("rbD4Opt.AccessibleName");
				this.rbD4Opt.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbD4Opt.Anchor")));
				this.rbD4Opt.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbD4Opt.Appearance")));
				this.rbD4Opt.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbD4Opt.BackgroundImage")));
				this.rbD4Opt.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD4Opt.CheckAlign")));
				this.rbD4Opt.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbD4Opt.Dock")));
				this.rbD4Opt.Enabled = ((bool)(resources.GetObject("rbD4Opt.Enabled")));
				this.rbD4Opt.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbD4Opt.FlatStyle")));
				this.rbD4Opt.Font = ((System.Drawing.Font)(resources.GetObject("rbD4Opt.Font")));
				this.rbD4Opt.Image = ((System.Drawing.Image)(resources.GetObject("rbD4Opt.Image")));
				this.rbD4Opt.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD4Opt.ImageAlign")));
				this.rbD4Opt.ImageIndex = ((int)(resources.GetObject("rbD4Opt.ImageIndex")));
				this.rbD4Opt.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbD4Opt.ImeMode")));
				this.rbD4Opt.Location = ((System.Drawing.Point)(resources.GetObject("rbD4Opt.Location")));
				this.rbD4Opt.Name = "rbD4Opt";
				this.rbD4Opt.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbD4Opt.RightToLeft")));
				this.rbD4Opt.Size = ((System.Drawing.Size)(resources.GetObject("rbD4Opt.Size")));
				this.rbD4Opt.TabIndex = ((int)(resources.GetObject("rbD4Opt.TabIndex")));
				this.rbD4Opt.Text = resources.GetString("rbD4Opt.Text");
				this.rbD4Opt.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD4Opt.TextAlign")));
				this.rbD4Opt.Visible = ((bool)(resources.GetObject("rbD4Opt.Visible")));
				// 
				// rbD3Opt
				// 
				this.rbD3Opt.AccessibleDescription = resources.GetString("rbD3Opt.AccessibleDescription");
				this.rbD3Opt.AccessibleName = resources.GetString("rbD3Opt.AccessibleName");
				this.rbD3Opt.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbD3Opt.Anchor")));
				this.rbD3Opt.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbD3Opt.Appearance")));
				this.rbD3Opt.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbD3Opt.BackgroundImage")));
				this.rbD3Opt.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD3Opt.CheckAlign")));
				this.rbD3Opt.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbD3Opt.Dock")));
				this.rbD3Opt.Enabled = ((bool)(resources.GetObject("rbD3Opt.Enabled")));
				this.rbD3Opt.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbD3Opt.FlatStyle")));
				this.rbD3Opt.Font = ((System.Drawing.Font)(resources.GetObject("rbD3Opt.Font")));
				this.rbD3Opt.Image = ((System.Drawing.Image)(resources.GetObject("rbD3Opt.Image")));
				this.rbD3Opt.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD3Opt.ImageAlign")));
				this.rbD3Opt.ImageIndex = ((int)(resources.GetObject("rbD3Opt.ImageIndex")));
				this.rbD3Opt.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbD3Opt.ImeMode")));
				this.rbD3Opt.Location = ((System.Drawing.Point)(resources.GetObject("rbD3Opt.Location")));
				this.rbD3Opt.Name = "rbD3Opt";
				this.rbD3Opt.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbD3Opt.RightToLeft")));
				this.rbD3Opt.Size = ((System.Drawing.Size)(resources.GetObject("rbD3Opt.Size")));
				this.rbD3Opt.TabIndex = ((int)(resources.GetObject("rbD3Opt.TabIndex")));
				this.rbD3Opt.Text = resources.GetString("rbD3Opt.Text");
				this.rbD3Opt.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD3Opt.TextAlign")));
				this.rbD3Opt.Visible = ((bool)(resources.GetObject("rbD3Opt.Visible")));
				// 
				// rbD2Opt
				// 
				this.rbD2Opt.AccessibleDescription = resources.GetString("rbD2Opt.AccessibleDescription");
				this.rbD2Opt.AccessibleName = resources.GetString("rbD2Opt.AccessibleName");
				this.rbD2Opt.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbD2Opt.Anchor")));
				this.rbD2Opt.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbD2Opt.Appearance")));
				this.rbD2Opt.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbD2Opt.BackgroundImage")));
				this.rbD2Opt.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD2Opt.CheckAlign")));
				this.rbD2Opt.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbD2Opt.Dock")));
				this.rbD2Opt.Enabled = ((bool)(resources.GetObject("rbD2Opt.Enabled")));
				this.rbD2Opt.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbD2Opt.FlatStyle")));
				this.rbD2Opt.Font = ((System.Drawing.Font)(resources.GetObject("rbD2Opt.Font")));
				this.rbD2Opt.Image = ((System.Drawing.Image)(resources.GetObject("rbD2Opt.Image")));
				this.rbD2Opt.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD2Opt.ImageAlign")));
				this.rbD2Opt.ImageIndex = ((int)(resources.GetObject("rbD2Opt.ImageIndex")));
				this.rbD2Opt.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbD2Opt.ImeMode")));
				this.rbD2Opt.Location = ((System.Drawing.Point)(resources.GetObject("rbD2Opt.Location")));
				this.rbD2Opt.Name = "rbD2Opt";
				this.rbD2Opt.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbD2Opt.RightToLeft")));
				this.rbD2Opt.Size = ((System.Drawing.Size)(resources.GetObject("rbD2Opt.Size")));
				this.rbD2Opt.TabIndex = ((int)(resources.GetObject("rbD2Opt.TabIndex")));
				this.rbD2Opt.Text = resources.GetString("rbD2Opt.Text");
				this.rbD2Opt.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD2Opt.TextAlign")));
				this.rbD2Opt.Visible = ((bool)(resources.GetObject("rbD2Opt.Visible")));
				// 
				// rbD1Opt
				// 
				this.rbD1Opt.AccessibleDescription = resources.GetString("rbD1Opt.AccessibleDescription");
				this.rbD1Opt.AccessibleName = resources.GetString("rbD1Opt.AccessibleName");
				this.rbD1Opt.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbD1Opt.Anchor")));
				this.rbD1Opt.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbD1Opt.Appearance")));
				this.rbD1Opt.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbD1Opt.BackgroundImage")));
				this.rbD1Opt.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD1Opt.CheckAlign")));
				this.rbD1Opt.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbD1Opt.Dock")));
				this.rbD1Opt.Enabled = ((bool)(resources.GetObject("rbD1Opt.Enabled")));
				this.rbD1Opt.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbD1Opt.FlatStyle")));
				this.rbD1Opt.Font = ((System.Drawing.Font)(resources.GetObject("rbD1Opt.Font")));
				this.rbD1Opt.Image = ((System.Drawing.Image)(resources.GetObject("rbD1Opt.Image")));
				this.rbD1Opt.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD1Opt.ImageAlign")));
				this.rbD1Opt.ImageIndex = ((int)(resources.GetObject("rbD1Opt.ImageIndex")));
				this.rbD1Opt.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbD1Opt.ImeMode")));
				this.rbD1Opt.Location = ((System.Drawing.Point)(resources.GetObject("rbD1Opt.Location")));
				this.rbD1Opt.Name = "rbD1Opt";
				this.rbD1Opt.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbD1Opt.RightToLeft")));
				this.rbD1Opt.Size = ((System.Drawing.Size)(resources.GetObject("rbD1Opt.Size")));
				this.rbD1Opt.TabIndex = ((int)(resources.GetObject("rbD1Opt.TabIndex")));
				this.rbD1Opt.Text = resources.GetString("rbD1Opt.Text");
				this.rbD1Opt.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD1Opt.TextAlign")));
				this.rbD1Opt.Visible = ((bool)(resources.GetObject("rbD1Opt.Visible")));
				// 
				// plCustom
				// 
				this.plCustom.AccessibleDescription = resources.GetString("plCustom.AccessibleDescription");
				this.plCustom.AccessibleName = resources.GetString("plCustom.AccessibleName");
				this.plCustom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("plCustom.Anchor")));
				this.plCustom.AutoScroll = ((bool)(resources.GetObject("plCustom.AutoScroll")));
				this.plCustom.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("plCustom.AutoScrollMargin")));
				this.plCustom.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("plCustom.AutoScrollMinSize")));
				this.plCustom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("plCustom.BackgroundImage")));
				this.plCustom.Controls.Add(this.rbD5Custom);
				this.plCustom.Controls.Add(this.rbD4Custom);
				this.plCustom.Controls.Add(this.rbD3Custom);
				this.plCustom.Controls.Add(this.rbD2Custom);
				this.plCustom.Controls.Add(this.rbD1Custom);
				this.plCustom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("plCustom.Dock")));
				this.plCustom.Enabled = ((bool)(resources.GetObject("plCustom.Enabled")));
				this.plCustom.Font = ((System.Drawing.Font)(resources.GetObject("plCustom.Font")));
				this.plCustom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("plCustom.ImeMode")));
				this.plCustom.Location = ((System.Drawing.Point)(resources.GetObject("plCustom.Location")));
				this.plCustom.Name = "plCustom";
				this.plCustom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("plCustom.RightToLeft")));
				this.plCustom.Size = ((System.Drawing.Size)(resources.GetObject("plCustom.Size")));
				this.plCustom.TabIndex = ((int)(resources.GetObject("plCustom.TabIndex")));
				this.plCustom.Text = resources.GetString("plCustom.Text");
				this.plCustom.Visible = ((bool)(resources.GetObject("plCustom.Visible")));
				// 
				// rbD5Custom
				// 
				this.rbD5Custom.AccessibleDescription = resources.GetString("rbD5Custom.AccessibleDescription");
				this.rbD5Custom.AccessibleName = resources.GetString("rbD5Custom.AccessibleName");
				this.rbD5Custom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbD5Custom.Anchor")));
				this.rbD5Custom.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbD5Custom.Appearance")));
				this.rbD5Custom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbD5Custom.BackgroundImage")));
				this.rbD5Custom.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD5Custom.CheckAlign")));
				this.rbD5Custom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbD5Custom.Dock")));
				this.rbD5Custom.Enabled = ((bool)(resources.GetObject("rbD5Custom.Enabled")));
				this.rbD5Custom.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbD5Custom.FlatStyle")));
				this.rbD5Custom.Font = ((System.Drawing.Font)(resources.GetObject("rbD5Custom.Font")));
				this.rbD5Custom.Image = ((System.Drawing.Image)(resources.GetObject("rbD5Custom.Image")));
				this.rbD5Custom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD5Custom.ImageAlign")));
				this.rbD5Custom.ImageIndex = ((int)(resources.GetObject("rbD5Custom.ImageIndex")));
				this.rbD5Custom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbD5Custom.ImeMode")));
				this.rbD5Custom.Location = ((System.Drawing.Point)(resources.GetObject("rbD5Custom.Location")));
				this.rbD5Custom.Name = "rbD5Custom";
				this.rbD5Custom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbD5Custom.RightToLeft")));
				this.rbD5Custom.Size = ((System.Drawing.Size)(resources.GetObject("rbD5Custom.Size")));
				this.rbD5Custom.TabIndex = ((int)(resources.GetObject("rbD5Custom.TabIndex")));
				this.rbD5Custom.Text = resources.GetString("rbD5Custom.Text");
				this.rbD5Custom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD5Custom.TextAlign")));
				this.rbD5Custom.Visible = ((bool)(resources.GetObject("rbD5Custom.Visible")));
				// 
				// rbD4Custom
				// 
				this.rbD4Custom.AccessibleDescription = resources.GetString("rbD4Custom.AccessibleDescription");
				this.rbD4Custom.AccessibleName = resources.GetString("rbD4Custom.AccessibleName");
				this.rbD4Custom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbD4Custom.Anchor")));
				this.rbD4Custom.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbD4Custom.Appearance")));
				this.rbD4Custom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbD4Custom.BackgroundImage")));
				this.rbD4Custom.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD4Custom.CheckAlign")));
				this.rbD4Custom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbD4Custom.Dock")));
				this.rbD4Custom.Enabled = ((bool)(resources.GetObject("rbD4Custom.Enabled")));
				this.rbD4Custom.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbD4Custom.FlatStyle")));
				this.rbD4Custom.Font = ((System.Drawing.Font)(resources.GetObject("rbD4Custom.Font")));
				this.rbD4Custom.Image = ((System.Drawing.Image)(resources.GetObject("rbD4Custom.Image")));
				this.rbD4Custom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD4Custom.ImageAlign")));
				this.rbD4Custom.ImageIndex = ((int)(resources.GetObject("rbD4Custom.ImageIndex")));
				this.rbD4Custom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbD4Custom.ImeMode")));
				this.rbD4Custom.Location = ((System.Drawing.Point)(resources.GetObject("rbD4Custom.Location")));
				this.rbD4Custom.Name = "rbD4Custom";
				this.rbD4Custom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbD4Custom.RightToLeft")));
				this.rbD4Custom.Size = ((System.Drawing.Size)(resources.GetObject("rbD4Custom.Size")));
				this.rbD4Custom.TabIndex = ((int)(resources.GetObject("rbD4Custom.TabIndex")));
				this.rbD4Custom.Text = resources.GetString("rbD4Custom.Text");
				this.rbD4Custom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD4Custom.TextAlign")));
				this.rbD4Custom.Visible = ((bool)(resources.GetObject("rbD4Custom.Visible")));
				// 
				// rbD3Custom
				// 
				this.rbD3Custom.AccessibleDescription = resources.GetString("rbD3Custom.AccessibleDescription");
				this.rbD3Custom.AccessibleName = resources.GetString("rbD3Custom.AccessibleName");
				this.rbD3Custom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbD3Custom.Anchor")));
				this.rbD3Custom.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbD3Custom.Appearance")));
				this.rbD3Custom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbD3Custom.BackgroundImage")));
				this.rbD3Custom.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD3Custom.CheckAlign")));
				this.rbD3Custom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbD3Custom.Dock")));
				this.rbD3Custom.Enabled = ((bool)(resources.GetObject("rbD3Custom.Enabled")));
				this.rbD3Custom.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbD3Custom.FlatStyle")));
				this.rbD3Custom.Font = ((System.Drawing.Font)(resources.GetObject("rbD3Custom.Font")));
				this.rbD3Custom.Image = ((System.Drawing.Image)(resources.GetObject("rbD3Custom.Image")));
				this.rbD3Custom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD3Custom.ImageAlign")));
				this.rbD3Custom.ImageIndex = ((int)(resources.GetObject("rbD3Custom.ImageIndex")));
				this.rbD3Custom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbD3Custom.ImeMode")));
				this.rbD3Custom.Location = ((System.Drawing.Point)(resources.GetObject("rbD3Custom.Location")));
				this.rbD3Custom.Name = "rbD3Custom";
				this.rbD3Custom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbD3Custom.RightToLeft")));
				this.rbD3Custom.Size = ((System.Drawing.Size)(resources.GetObject("rbD3Custom.Size")));
				this.rbD3Custom.TabIndex = ((int)(resources.GetObject("rbD3Custom.TabIndex")));
				this.rbD3Custom.Text = resources.GetString("rbD3Custom.Text");
				this.rbD3Custom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD3Custom.TextAlign")));
				this.rbD3Custom.Visible = ((bool)(resources.GetObject("rbD3Custom.Visible")));
				// 
				// rbD2Custom
				// 
				this.rbD2Custom.AccessibleDescription = resources.GetString("rbD2Custom.AccessibleDescription");
				this.rbD2Custom.AccessibleName = resources.GetString("rbD2Custom.AccessibleName");
				this.rbD2Custom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbD2Custom.Anchor")));
				this.rbD2Custom.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbD2Custom.Appearance")));
				this.rbD2Custom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbD2Custom.BackgroundImage")));
				this.rbD2Custom.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD2Custom.CheckAlign")));
				this.rbD2Custom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbD2Custom.Dock")));
				this.rbD2Custom.Enabled = ((bool)(resources.GetObject("rbD2Custom.Enabled")));
				this.rbD2Custom.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbD2Custom.FlatStyle")));
				this.rbD2Custom.Font = ((System.Drawing.Font)(resources.GetObject("rbD2Custom.Font")));
				this.rbD2Custom.Image = ((System.Drawing.Image)(resources.GetObject("rbD2Custom.Image")));
				this.rbD2Custom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD2Custom.ImageAlign")));
				this.rbD2Custom.ImageIndex = ((int)(resources.GetObject("rbD2Custom.ImageIndex")));
				this.rbD2Custom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbD2Custom.ImeMode")));
				this.rbD2Custom.Location = ((System.Drawing.Point)(resources.GetObject("rbD2Custom.Location")));
				this.rbD2Custom.Name = "rbD2Custom";
				this.rbD2Custom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbD2Custom.RightToLeft")));
				this.rbD2Custom.Size = ((System.Drawing.Size)(resources.GetObject("rbD2Custom.Size")));
				this.rbD2Custom.TabIndex = ((int)(resources.GetObject("rbD2Custom.TabIndex")));
				this.rbD2Custom.Text = resources.GetString("rbD2Custom.Text");
				this.rbD2Custom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD2Custom.TextAlign")));
				this.rbD2Custom.Visible = ((bool)(resources.GetObject("rbD2Custom.Visible")));
				// 
				// rbD1Custom
				// 
				this.rbD1Custom.AccessibleDescription = resources.GetString("rbD1Custom.AccessibleDescription");
				this.rbD1Custom.AccessibleName = resources.GetString("rbD1Custom.AccessibleName");
				this.rbD1Custom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbD1Custom.Anchor")));
				this.rbD1Custom.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbD1Custom.Appearance")));
				this.rbD1Custom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbD1Custom.BackgroundImage")));
				this.rbD1Custom.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD1Custom.CheckAlign")));
				this.rbD1Custom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbD1Custom.Dock")));
				this.rbD1Custom.Enabled = ((bool)(resources.GetObject("rbD1Custom.Enabled")));
				this.rbD1Custom.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbD1Custom.FlatStyle")));
				this.rbD1Custom.Font = ((System.Drawing.Font)(resources.GetObject("rbD1Custom.Font")));
				this.rbD1Custom.Image = ((System.Drawing.Image)(resources.GetObject("rbD1Custom.Image")));
				this.rbD1Custom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD1Custom.ImageAlign")));
				this.rbD1Custom.ImageIndex = ((int)(resources.GetObject("rbD1Custom.ImageIndex")));
				this.rbD1Custom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbD1Custom.ImeMode")));
				this.rbD1Custom.Location = ((System.Drawing.Point)(resources.GetObject("rbD1Custom.Location")));
				this.rbD1Custom.Name = "rbD1Custom";
				this.rbD1Custom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbD1Custom.RightToLeft")));
				this.rbD1Custom.Size = ((System.Drawing.Size)(resources.GetObject("rbD1Custom.Size")));
				this.rbD1Custom.TabIndex = ((int)(resources.GetObject("rbD1Custom.TabIndex")));
				this.rbD1Custom.Text = resources.GetString("rbD1Custom.Text");
				this.rbD1Custom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD1Custom.TextAlign")));
				this.rbD1Custom.Visible = ((bool)(resources.GetObject("rbD1Custom.Visible")));
				// 
				// lblD5
				// 
				this.lblD5.AccessibleDescription = resources.GetString("lblD5.AccessibleDescription");
				this.lblD5.AccessibleName = resources.GetString("lblD5.AccessibleName");
				this.lblD5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblD5.Anchor")));
				this.lblD5.AutoSize = ((bool)(resources.GetObject("lblD5.AutoSize")));
				this.lblD5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblD5.Dock")));
				this.lblD5.Enabled = ((bool)(resources.GetObject("lblD5.Enabled")));
				this.lblD5.Font = ((System.Drawing.Font)(resources.GetObject("lblD5.Font")));
				this.lblD5.Image = ((System.Drawing.Image)(resources.GetObject("lblD5.Image")));
				this.lblD5.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblD5.ImageAlign")));
				this.lblD5.ImageIndex = ((int)(resources.GetObject("lblD5.ImageIndex")));
				this.lblD5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblD5.ImeMode")));
				this.lblD5.Location = ((System.Drawing.Point)(resources.GetObject("lblD5.Location")));
				this.lblD5.Name = "lblD5";
				this.lblD5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblD5.RightToLeft")));
				this.lblD5.Size = ((System.Drawing.Size)(resources.GetObject("lblD5.Size")));
				this.lblD5.TabIndex = ((int)(resources.GetObject("lblD5.TabIndex")));
				this.lblD5.Text = resources.GetString("lblD5.Text");
				this.lblD5.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblD5.TextAlign")));
				this.lblD5.Visible = ((bool)(resources.GetObject("lblD5.Visible")));
				// 
				// lblD4
				// 
				this.lblD4.AccessibleDescription = resources.GetString("lblD4.AccessibleDescription");
				this.lblD4.AccessibleName = resources.GetString("lblD4.AccessibleName");
				this.lblD4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblD4.Anchor")));
				this.lblD4.AutoSize = ((bool)(resources.GetObject("lblD4.AutoSize")));
				this.lblD4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblD4.Dock")));
				this.lblD4.Enabled = ((bool)(resources.GetObject("lblD4.Enabled")));
				this.lblD4.FlatStyle = System.Windows.Forms.FlatStyle.System;
				this.lblD4.Font = ((System.Drawing.Font)(resources.GetObject("lblD4.Font")));
				this.lblD4.Image = ((System.Drawing.Image)(resources.GetObject("lblD4.Image")));
				this.lblD4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblD4.ImageAlign")));
				this.lblD4.ImageIndex = ((int)(resources.GetObject("lblD4.ImageIndex")));
				this.lblD4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblD4.ImeMode")));
				this.lblD4.Location = ((System.Drawing.Point)(resources.GetObject("lblD4.Location")));
				this.lblD4.Name = "lblD4";
				this.lblD4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblD4.RightToLeft")));
				this.lblD4.Size = ((System.Drawing.Size)(resources.GetObject("lblD4.Size")));
				this.lblD4.TabIndex = ((int)(resources.GetObject("lblD4.TabIndex")));
				this.lblD4.Text = resources.GetString("lblD4.Text");
				this.lblD4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblD4.TextAlign")));
				this.lblD4.Visible = ((bool)(resources.GetObject("lblD4.Visible")));
				// 
				// lblD3
				// 
				this.lblD3.AccessibleDescription = resources.GetString("lblD3.AccessibleDescription");
				this.lblD3.AccessibleName = resources.GetString("lblD3.AccessibleName");
				this.lblD3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblD3.Anchor")));
				this.lblD3.AutoSize = ((bool)(resources.GetObject("lblD3.AutoSize")));
				this.lblD3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblD3.Dock")));
				this.lblD3.Enabled = ((bool)(resources.GetObject("lblD3.Enabled")));
				this.lblD3.FlatStyle = System.Windows.Forms.FlatStyle.System;
				this.lblD3.Font = ((System.Drawing.Font)(resources.GetObject("lblD3.Font")));
				this.lblD3.Image = ((System.Drawing.Image)(resources.GetObject("lblD3.Image")));
				this.lblD3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblD3.ImageAlign")));
				this.lblD3.ImageIndex = ((int)(resources.GetObject("lblD3.ImageIndex")));
				this.lblD3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblD3.ImeMode")));
				this.lblD3.Location = ((System.Drawing.Point)(resources.GetObject("lblD3.Location")));
				this.lblD3.Name = "lblD3";
				this.lblD3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblD3.RightToLeft")));
				this.lblD3.Size = ((System.Drawing.Size)(resources.GetObject("lblD3.Size")));
				this.lblD3.TabIndex = ((int)(resources.GetObject("lblD3.TabIndex")));
				this.lblD3.Text = resources.GetString("lblD3.Text");
				this.lblD3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblD3.TextAlign")));
				this.lblD3.Visible = ((bool)(resources.GetObject("lblD3.Visible")));
				// 
				// lblD2
				// 
				this.lblD2.AccessibleDescription = resources.GetString("lblD2.AccessibleDescription");
				this.lblD2.AccessibleName = resources.GetString("lblD2.AccessibleName");
				this.lblD2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblD2.Anchor")));
				this.lblD2.AutoSize = ((bool)(resources.GetObject("lblD2.AutoSize")));
				this.lblD2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblD2.Dock")));
				this.lblD2.Enabled = ((bool)(resources.GetObject("lblD2.Enabled")));
				this.lblD2.FlatStyle = System.Windows.Forms.FlatStyle.System;
				this.lblD2.Font = ((System.Drawing.Font)(resources.GetObject("lblD2.Font")));
				this.lblD2.Image = ((System.Drawing.Image)(resources.GetObject("lblD2.Image")));
				this.lblD2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblD2.ImageAlign")));
				this.lblD2.ImageIndex = ((int)(resources.GetObject("lblD2.ImageIndex")));
				this.lblD2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblD2.ImeMode")));
				this.lblD2.Location = ((System.Drawing.Point)(resources.GetObject("lblD2.Location")));
				this.lblD2.Name = "lblD2";
				this.lblD2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblD2.RightToLeft")));
				this.lblD2.Size = ((System.Drawing.Size)(resources.GetObject("lblD2.Size")));
				this.lblD2.TabIndex = ((int)(resources.GetObject("lblD2.TabIndex")));
				this.lblD2.Text = resources.GetString("lblD2.Text");
				this.lblD2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblD2.TextAlign")));
				this.lblD2.Visible = ((bool)(resources.GetObject("lblD2.Visible")));
				// 
				// plDongle
				// 
				this.plDongle.AccessibleDescription = resources.GetString("plDongle.AccessibleDescription");
				this.plDongle.AccessibleName = resources.GetString("plDongle.AccessibleName");
				this.plDongle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("plDongle.Anchor")));
				this.plDongle.AutoScroll = ((bool)(resources.GetObject("plDongle.AutoScroll")));
				this.plDongle.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("plDongle.AutoScrollMargin")));
				this.plDongle.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("plDongle.AutoScrollMinSize")));
				this.plDongle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("plDongle.BackgroundImage")));
				this.plDongle.Controls.Add(this.rbD5Dongle);
				this.plDongle.Controls.Add(this.rbD4Dongle);
				this.plDongle.Controls.Add(this.rbD3Dongle);
				this.plDongle.Controls.Add(this.rbD2Dongle);
				this.plDongle.Controls.Add(this.rbD1Dongle);
				this.plDongle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("plDongle.Dock")));
				this.plDongle.Enabled = ((bool)(resources.GetObject("plDongle.Enabled")));
				this.plDongle.Font = ((System.Drawing.Font)(resources.GetObject("plDongle.Font")));
				this.plDongle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("plDongle.ImeMode")));
				this.plDongle.Location = ((System.Drawing.Point)(resources.GetObject("plDongle.Location")));
				this.plDongle.Name = "plDongle";
				this.plDongle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("plDongle.RightToLeft")));
				this.plDongle.Size = ((System.Drawing.Size)(resources.GetObject("plDongle.Size")));
				this.plDongle.TabIndex = ((int)(resources.GetObject("plDongle.TabIndex")));
				this.plDongle.Text = resources.GetString("plDongle.Text");
				this.plDongle.Visible = ((bool)(resources.GetObject("plDongle.Visible")));
				// 
				// rbD5Dongle
				// 
				this.rbD5Dongle.AccessibleDescription = resources.GetString("rbD5Dongle.AccessibleDescription");
				this.rbD5Dongle.AccessibleName = resources.GetString("rbD5Dongle.AccessibleName");
				this.rbD5Dongle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbD5Dongle.Anchor")));
				this.rbD5Dongle.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbD5Dongle.Appearance")));
				this.rbD5Dongle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbD5Dongle.BackgroundImage")));
				this.rbD5Dongle.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD5Dongle.CheckAlign")));
				this.rbD5Dongle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbD5Dongle.Dock")));
				this.rbD5Dongle.Enabled = ((bool)(resources.GetObject("rbD5Dongle.Enabled")));
				this.rbD5Dongle.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbD5Dongle.FlatStyle")));
				this.rbD5Dongle.Font = ((System.Drawing.Font)(resources.GetObject("rbD5Dongle.Font")));
				this.rbD5Dongle.Image = ((System.Drawing.Image)(resources.GetObject("rbD5Dongle.Image")));
				this.rbD5Dongle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD5Dongle.ImageAlign")));
				this.rbD5Dongle.ImageIndex = ((int)(resources.GetObject("rbD5Dongle.ImageIndex")));
				this.rbD5Dongle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbD5Dongle.ImeMode")));
				this.rbD5Dongle.Location = ((System.Drawing.Point)(resources.GetObject("rbD5Dongle.Location")));
				this.rbD5Dongle.Name = "rbD5Dongle";
				this.rbD5Dongle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbD5Dongle.RightToLeft")));
				this.rbD5Dongle.Size = ((System.Drawing.Size)(resources.GetObject("rbD5Dongle.Size")));
				this.rbD5Dongle.TabIndex = ((int)(resources.GetObject("rbD5Dongle.TabIndex")));
				this.rbD5Dongle.Text = resources.GetString("rbD5Dongle.Text");
				this.rbD5Dongle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD5Dongle.TextAlign")));
				this.rbD5Dongle.Visible = ((bool)(resources.GetObject("rbD5Dongle.Visible")));
				// 
				// rbD4Dongle
				// 
				this.rbD4Dongle.AccessibleDescription = resources.GetString("rbD4Dongle.AccessibleDescription");
				this.rbD4Dongle.AccessibleName = resources.GetString("rbD4Dongle.AccessibleName");
				this.rbD4Dongle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbD4Dongle.Anchor")));
				this.rbD4Dongle.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbD4Dongle.Appearance")));
				this.rbD4Dongle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbD4Dongle.BackgroundImage")));
				this.rbD4Dongle.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD4Dongle.CheckAlign")));
				this.rbD4Dongle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbD4Dongle.Dock")));
				this.rbD4Dongle.Enabled = ((bool)(resources.GetObject("rbD4Dongle.Enabled")));
				this.rbD4Dongle.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbD4Dongle.FlatStyle")));
				this.rbD4Dongle.Font = ((System.Drawing.Font)(resources.GetObject("rbD4Dongle.Font")));
				this.rbD4Dongle.Image = ((System.Drawing.Image)(resources.GetObject("rbD4Dongle.Image")));
				this.rbD4Dongle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD4Dongle.ImageAlign")));
				this.rbD4Dongle.ImageIndex = ((int)(resources.GetObject("rbD4Dongle.ImageIndex")));
				this.rbD4Dongle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbD4Dongle.ImeMode")));
				this.rbD4Dongle.Location = ((System.Drawing.Point)(resources.GetObject("rbD4Dongle.Location")));
				this.rbD4Dongle.Name = "rbD4Dongle";
				this.rbD4Dongle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbD4Dongle.RightToLeft")));
				this.rbD4Dongle.Size = ((System.Drawing.Size)(resources.GetObject("rbD4Dongle.Size")));
				this.rbD4Dongle.TabIndex = ((int)(resources.GetObject("rbD4Dongle.TabIndex")));
				this.rbD4Dongle.Text = resources.GetString("rbD4Dongle.Text");
				this.rbD4Dongle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD4Dongle.TextAlign")));
				this.rbD4Dongle.Visible = ((bool)(resources.GetObject("rbD4Dongle.Visible")));
				// 
				// rbD3Dongle
				// 
				this.rbD3Dongle.AccessibleDescription = resources.GetString("rbD3Dongle.AccessibleDescription");
				this.rbD3Dongle.AccessibleName = resources.GetString("rbD3Dongle.AccessibleName");
				this.rbD3Dongle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbD3Dongle.Anchor")));
				this.rbD3Dongle.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbD3Dongle.Appearance")));
				this.rbD3Dongle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbD3Dongle.BackgroundImage")));
				this.rbD3Dongle.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD3Dongle.CheckAlign")));
				this.rbD3Dongle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbD3Dongle.Dock")));
				this.rbD3Dongle.Enabled = ((bool)(resources.GetObject("rbD3Dongle.Enabled")));
				this.rbD3Dongle.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbD3Dongle.FlatStyle")));
				this.rbD3Dongle.Font = ((System.Drawing.Font)(resources.GetObject("rbD3Dongle.Font")));
				this.rbD3Dongle.Image = ((System.Drawing.Image)(resources.GetObject("rbD3Dongle.Image")));
				this.rbD3Dongle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD3Dongle.ImageAlign")));
				this.rbD3Dongle.ImageIndex = ((int)(resources.GetObject("rbD3Dongle.ImageIndex")));
				this.rbD3Dongle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbD3Dongle.ImeMode")));
				this.rbD3Dongle.Location = ((System.Drawing.Point)(resources.GetObject("rbD3Dongle.Location")));
				this.rbD3Dongle.Name = "rbD3Dongle";
				this.rbD3Dongle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbD3Dongle.RightToLeft")));
				this.rbD3Dongle.Size = ((System.Drawing.Size)(resources.GetObject("rbD3Dongle.Size")));
				this.rbD3Dongle.TabIndex = ((int)(resources.GetObject("rbD3Dongle.TabIndex")));
				this.rbD3Dongle.Text = resources.GetString("rbD3Dongle.Text");
				this.rbD3Dongle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD3Dongle.TextAlign")));
				this.rbD3Dongle.Visible = ((bool)(resources.GetObject("rbD3Dongle.Visible")));
				// 
				// rbD2Dongle
				// 
				this.rbD2Dongle.AccessibleDescription = resources.GetString("rbD2Dongle.AccessibleDescription");
				this.rbD2Dongle.AccessibleName = resources.GetString("rbD2Dongle.AccessibleName");
				this.rbD2Dongle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbD2Dongle.Anchor")));
				this.rbD2Dongle.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbD2Dongle.Appearance")));
				this.rbD2Dongle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbD2Dongle.BackgroundImage")));
				this.rbD2Dongle.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD2Dongle.CheckAlign")));
				this.rbD2Dongle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbD2Dongle.Dock")));
				this.rbD2Dongle.Enabled = ((bool)(resources.GetObject("rbD2Dongle.Enabled")));
				this.rbD2Dongle.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbD2Dongle.FlatStyle")));
				this.rbD2Dongle.Font = ((System.Drawing.Font)(resources.GetObject("rbD2Dongle.Font")));
				this.rbD2Dongle.Image = ((System.Drawing.Image)(resources.GetObject("rbD2Dongle.Image")));
				this.rbD2Dongle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD2Dongle.ImageAlign")));
				this.rbD2Dongle.ImageIndex = ((int)(resources.GetObject("rbD2Dongle.ImageIndex")));
				this.rbD2Dongle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbD2Dongle.ImeMode")));
				this.rbD2Dongle.Location = ((System.Drawing.Point)(resources.GetObject("rbD2Dongle.Location")));
				this.rbD2Dongle.Name = "rbD2Dongle";
				this.rbD2Dongle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbD2Dongle.RightToLeft")));
				this.rbD2Dongle.Size = ((System.Drawing.Size)(resources.GetObject("rbD2Dongle.Size")));
				this.rbD2Dongle.TabIndex = ((int)(resources.GetObject("rbD2Dongle.TabIndex")));
				this.rbD2Dongle.Text = resources.GetString("rbD2Dongle.Text");
				this.rbD2Dongle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD2Dongle.TextAlign")));
				this.rbD2Dongle.Visible = ((bool)(resources.GetObject("rbD2Dongle.Visible")));
				// 
				// rbD1Dongle
				// 
				this.rbD1Dongle.AccessibleDescription = resources.GetString("rbD1Dongle.AccessibleDescription");
				this.rbD1Dongle.AccessibleName = resources.GetString("rbD1Dongle.AccessibleName");
				this.rbD1Dongle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbD1Dongle.Anchor")));
				this.rbD1Dongle.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbD1Dongle.Appearance")));
				this.rbD1Dongle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbD1Dongle.BackgroundImage")));
				this.rbD1Dongle.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD1Dongle.CheckAlign")));
				this.rbD1Dongle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbD1Dongle.Dock")));
				this.rbD1Dongle.Enabled = ((bool)(resources.GetObject("rbD1Dongle.Enabled")));
				this.rbD1Dongle.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbD1Dongle.FlatStyle")));
				this.rbD1Dongle.Font = ((System.Drawing.Font)(resources.GetObject("rbD1Dongle.Font")));
				this.rbD1Dongle.Image = ((System.Drawing.Image)(resources.GetObject("rbD1Dongle.Image")));
				this.rbD1Dongle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD1Dongle.ImageAlign")));
				this.rbD1Dongle.ImageIndex = ((int)(resources.GetObject("rbD1Dongle.ImageIndex")));
				this.rbD1Dongle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbD1Dongle.ImeMode")));
				this.rbD1Dongle.Location = ((System.Drawing.Point)(resources.GetObject("rbD1Dongle.Location")));
				this.rbD1Dongle.Name = "rbD1Dongle";
				this.rbD1Dongle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbD1Dongle.RightToLeft")));
				this.rbD1Dongle.Size = ((System.Drawing.Size)(resources.GetObject("rbD1Dongle.Size")));
				this.rbD1Dongle.TabIndex = ((int)(resources.GetObject("rbD1Dongle.TabIndex")));
				this.rbD1Dongle.Text = resources.GetString("rbD1Dongle.Text");
				this.rbD1Dongle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbD1Dongle.TextAlign")));
				this.rbD1Dongle.Visible = ((bool)(resources.GetObject("rbD1Dongle.Visible")));
				// 
				// lblD1
				// 
				this.lblD1.AccessibleDescription = resources.GetString("lblD1.AccessibleDescription");
				this.lblD1.AccessibleName = resources.GetString("lblD1.AccessibleName");
				this.lblD1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblD1.Anchor")));
				this.lblD1.AutoSize = ((bool)(resources.GetObject("lblD1.AutoSize")));
				this.lblD1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblD1.Dock")));
				this.lblD1.Enabled = ((bool)(resources.GetObject("lblD1.Enabled")));
				this.lblD1.FlatStyle = System.Windows.Forms.FlatStyle.System;
				this.lblD1.Font = ((System.Drawing.Font)(resources.GetObject("lblD1.Font")));
				this.lblD1.Image = ((System.Drawing.Image)(resources.GetObject("lblD1.Image")));
				this.lblD1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblD1.ImageAlign")));
				this.lblD1.ImageIndex = ((int)(resources.GetObject("lblD1.ImageIndex")));
				this.lblD1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblD1.ImeMode")));
				this.lblD1.Location = ((System.Drawing.Point)(resources.GetObject("lblD1.Location")));
				this.lblD1.Name = "lblD1";
				this.lblD1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblD1.RightToLeft")));
				this.lblD1.Size = ((System.Drawing.Size)(resources.GetObject("lblD1.Size")));
				this.lblD1.TabIndex = ((int)(resources.GetObject("lblD1.TabIndex")));
				this.lblD1.Text = resources.GetString("lblD1.Text");
				this.lblD1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblD1.TextAlign")));
				this.lblD1.Visible = ((bool)(resources.GetObject("lblD1.Visible")));
				// 
				// JapaneseFormatsSelectControl
				// 
				this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
				this.AccessibleName = resources.GetString("$this.AccessibleName");
				this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
				this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
				this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
				this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
				this.Controls.Add(this.plOptmized);
				this.Controls.Add(this.plCustom);
				this.Controls.Add(this.lblD5);
				this.Controls.Add(this.lblD4);
				this.Controls.Add(this.lblD3);
				this.Controls.Add(this.lblD2);
				this.Controls.Add(this.plDongle);
				this.Controls.Add(this.lblD1);
				this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
				this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
				this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
				this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
				this.Name = "JapaneseFormatsSelectControl";
				this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
				this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
				this.plOptmized.ResumeLayout(false);
				this.plCustom.ResumeLayout(false);
				this.plDongle.ResumeLayout(false);
				this.ResumeLayout(false);

		}
	}
}
