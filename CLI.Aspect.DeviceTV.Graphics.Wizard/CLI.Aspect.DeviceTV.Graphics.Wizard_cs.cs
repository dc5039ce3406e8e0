/*
 * A wizard page lets the user pick one of two viewing modes for a TV device, desktop or full
 * screen, and writes that choice into the device aspect. Populate stores the aspect, works out the
 * current mode from its settings through CheckDisplayMode, and checks the matching radio button.
 * While it does so, bPopulating stops rb_CheckedChanged from writing that state straight back. A
 * user click goes to SetDisplayMode, which changes a video-mode flag, the overscan or the
 * underscan, then submits the aspect with IAspect.Put. Because the handlers read sDeviceTV,
 * Populate must run before the buttons are used, and Destroy clears it again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Wizard
{
	internal sealed class WZ_DeviceTVFormContentViewing : UserControl
	{	
		#region Types

		/// <summary>
		/// The two states the page offers; CheckDisplayMode maps device settings onto them and
		/// SetDisplayMode maps them back.
		/// </summary>
		private enum DisplayMode
		{
			WindowsDesktop,
			FullScreen
		}
		#endregion Types


		#region Constructors and Destructors

		internal WZ_DeviceTVFormContentViewing(StringHolder stringHolder_)
		{
			InitializeComponent();
			ResourceManager.ApplyResources(this);

			// Image 0 of the designer image list goes to the desktop picture and image 1 to the
			// video picture, so the list order matters.
			pbDesktop.Image	=	ilContentViewing.Images[0];
			pbVideo.Image	=	ilContentViewing.Images[1];

			// Help button is hidden for the content viewing wizard.
			btnHelp.Visible = false;
		}
		#endregion


		#region  Methods

		/// <summary>
		/// Throws through LogMessages when the aspect is null or is not an SDeviceTV. bPopulating
		/// is raised before the Checked values change, so setting rbVideo.Checked does not call
		/// SetDisplayMode and Put the unchanged state back. The current-setting label is placed 4
		/// pixels right of the checked button.
		/// </summary>
		internal void Populate(IWZAspect iWZAspect_, bool showControls_)
		{
			if ( null == iWZAspect_ ) LogMessages.ReportNullArgumentAndThrowException("_iWZAspect");
			IWZAspect = iWZAspect_;
			sDeviceTV = (iWZAspect_.SAspect as SDeviceTV);

			// Reality check only -- this shouldn't ever happen
			if (null == sDeviceTV) LogMessages.ReportNullArgumentAndThrowException("newSAspect");

			bPopulating = true;

			// Setting our controls to their correct stating value
			DisplayMode dm = CheckDisplayMode();
			if (DisplayMode.FullScreen == dm)
			{
				rbDesktop.Checked = false;
				rbVideo.Checked = true;
				lblCurrentSetting.Location = new Point(rbVideo.Right + 4, rbVideo.Top);
			}
			else if (DisplayMode.WindowsDesktop == dm)
			{
				rbDesktop.Checked = true;
				rbVideo.Checked = false;
				lblCurrentSetting.Location = new Point(rbDesktop.Right + 4, rbDesktop.Top);
			}
			
			// Make us visible
			BringToFront();
			Show();
			bPopulating = false;
		}

		/// <summary>
		/// Hides the page and drops both references, so Populate must be called again before the
		/// page is used.
		/// </summary>
		internal void Destroy()
		{
			Hide();
			IWZAspect = null;
			sDeviceTV = null;
		}
		#endregion


		#region Protected Methods 
		protected override void Dispose(bool disposing_)
		{
			if (disposing_ && null != components)
			{
				components.Dispose();
			}
			base.Dispose(disposing_);
		}
		#endregion


		#region Events

		/// <summary>
		/// Both buttons share this handler, which fires once for the button losing its check and
		/// once for the one gaining it. Only the checked sender acts, so each choice leads to one
		/// SetDisplayMode. The switch matches the designer Name values.
		/// </summary>
		private void rb_CheckedChanged(object sender, EventArgs e)
		{
			if (bPopulating) return;

			RadioButton rbSender = sender as RadioButton;
			if (rbSender.Checked)
			{
				if (null != rbSender)
				{
					switch (rbSender.Name)
					{
						case "rbDesktop":
							SetDisplayMode(DisplayMode.WindowsDesktop);
							break;
						case "rbVideo":
							SetDisplayMode(DisplayMode.FullScreen);
							break;
					}
				}
			}
		}
		#endregion Events


		#region Private Methods 
	
		/// <summary>
		/// The video-mode flag decides when it is supported and adjustable. Otherwise the result is
		/// full screen if overscan is supported and at its maximum, or if overscan is unsupported
		/// and the underscan test below passes.
		/// </summary>
		private DisplayMode CheckDisplayMode()
		{
			DisplayMode retval;
			if (sDeviceTV.VideoModeSupported.Supported && sDeviceTV.ScreenAdjustment.VideoMode.Adjustable)
			{
				if (sDeviceTV.ScreenAdjustment.VideoMode.Requested)
					// FI==VIDEO
					retval = DisplayMode.FullScreen;
				else
					// FI==DESKTOP
					retval = DisplayMode.WindowsDesktop;
			}
			else
			{
				// Check the overscan
				bool b1 = false;
	
				// Check overscan if its available
				bool b2 = sDeviceTV.ScreenAdjustment.Overscan.Requested.OverscanSupported
					&& sDeviceTV.ScreenAdjustment.Overscan.Requested.OverscanCurrent == sDeviceTV.ScreenAdjustment.Overscan.Requested.OverscanMax;

				// Check underscanning (only used when overscan is not supported, as in SetDisplayMode)
				if (!sDeviceTV.ScreenAdjustment.Overscan.Requested.OverscanSupported
					&& sDeviceTV.UnderscanScaling.UnderscanScaling.Requested.UnderscanAdjustable)
				{
					// With automatic control off, full screen means UnderscanCurrent equals
					// UnderscanMax. With it on, any value below the default counts. For example, a
					// default of 5 and a current of 3 gives full screen, matching SetDisplayMode,
					// which writes UnderscanMin in that case.
					b1 = (
							// If auto-underscan is disabled, use the physical index of max as our test
							(!sDeviceTV.AutomaticSettings.Control.Requested
								? sDeviceTV.UnderscanScaling.UnderscanScaling.Requested.UnderscanCurrent == sDeviceTV.UnderscanScaling.UnderscanScaling.Requested.UnderscanMax
							// If auto-underscan is enabled, use the physical index of UnderscanCurrent as our test
								: sDeviceTV.UnderscanScaling.UnderscanScaling.Requested.UnderscanCurrent < sDeviceTV.UnderscanScaling.UnderscanScaling.Default.UnderscanCurrent)
						);
				}

				// Check the state of the two checks
				if (b2 || b1)
					// Place this into full screen mode
					retval = DisplayMode.FullScreen;
				else
					// Place this into windows desktop mode
					retval = DisplayMode.WindowsDesktop;
			}

			return retval;
		}

		// Sets the display mode
		private void SetDisplayMode(DisplayMode targetDisplayMode)
		{
			ScreenOverscan currentScreenOverscan = new ScreenOverscan();
			UnderscanScaling targetUnderscanScaling = new UnderscanScaling();

			// Uses the same priority as CheckDisplayMode: video-mode flag, then overscan, then
			// underscan. If none applies, Put still runs with the aspect unchanged.
			if (sDeviceTV.VideoModeSupported.Supported && sDeviceTV.ScreenAdjustment.VideoMode.Adjustable)
			{
				
				// FI==VIDEO
				sDeviceTV.ScreenAdjustment.VideoMode.Requested = (DisplayMode.FullScreen == targetDisplayMode) ? true : false;
			}
			else
			{
				// Get a copy of our current overscan (for remotes & local settings)
				if (sDeviceTV.ScreenAdjustment.Overscan.Requested.OverscanSupported)
				{
					currentScreenOverscan = sDeviceTV.ScreenAdjustment.Overscan.Requested;

					// Set the overscan
					if (DisplayMode.FullScreen == targetDisplayMode)
						currentScreenOverscan.OverscanCurrent = sDeviceTV.ScreenAdjustment.Overscan.Requested.OverscanMax;
					else if (DisplayMode.WindowsDesktop == targetDisplayMode)
						currentScreenOverscan.OverscanCurrent = sDeviceTV.ScreenAdjustment.Overscan.Requested.OverscanMin;

					// Save our settings
					sDeviceTV.ScreenAdjustment.Overscan.Requested = currentScreenOverscan;
					// The same overscan value is stored as both Requested and Client before the
					// Put.
					sDeviceTV.ScreenAdjustment.Overscan.Client = currentScreenOverscan;
				}
				else if (sDeviceTV.UnderscanScaling.UnderscanScaling.Requested.UnderscanAdjustable)
				{
					// Get a copy of our current underscanning (for remotes & local settings)
					targetUnderscanScaling = sDeviceTV.UnderscanScaling.UnderscanScaling.Requested;

					// Example with automatic control off, UnderscanMin 0 and UnderscanMax 10: full
					// screen writes 10 and desktop writes 0, so CheckDisplayMode later sees
					// current == max and reports full screen.
					if (DisplayMode.FullScreen == targetDisplayMode)
					{
						targetUnderscanScaling.UnderscanCurrent = (sDeviceTV.AutomaticSettings.Control.Requested)
							? sDeviceTV.UnderscanScaling.UnderscanScaling.Requested.UnderscanMin
							: sDeviceTV.UnderscanScaling.UnderscanScaling.Requested.UnderscanMax;
					}
					else if (DisplayMode.WindowsDesktop == targetDisplayMode)
						targetUnderscanScaling.UnderscanCurrent = (sDeviceTV.AutomaticSettings.Control.Requested)
							? sDeviceTV.UnderscanScaling.UnderscanScaling.Default.UnderscanCurrent
							: sDeviceTV.UnderscanScaling.UnderscanScaling.Requested.UnderscanMin;

					// Save our settings
					sDeviceTV.UnderscanScaling.UnderscanScaling.Requested = targetUnderscanScaling;
					sDeviceTV.UnderscanScaling.UnderscanScaling.Client = targetUnderscanScaling;
				}
			}
		
			// Submit our request
			sDeviceTV.IAspect.Put(sDeviceTV);
		}
		#endregion
	

		#region WinForms Designer

		private System.Windows.Forms.PictureBox pbVideo;
		private System.Windows.Forms.PictureBox pbDesktop;
		private System.Windows.Forms.RadioButton rbVideo;
		private System.Windows.Forms.RadioButton rbDesktop;
		private System.Windows.Forms.Label lblSelectViewing;
		private System.Windows.Forms.Label lblExpDesktop;
		private System.Windows.Forms.Label lblExpVideo;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Label lblCurrentSetting;
		private System.Windows.Forms.ImageList ilContentViewing;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// rbDesktop starts checked and both radio buttons are wired to rb_CheckedChanged. The two
		/// image-list entries are loaded from the resource stream.
		/// </summary>
		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Wizard.WZ_DeviceTVFormContentViewing));
			this.pbVideo = new System.Windows.Forms.PictureBox();
			this.pbDesktop = new System.Windows.Forms.PictureBox();
			this.rbVideo = new System.Windows.Forms.RadioButton();
			this.rbDesktop = new System.Windows.Forms.RadioButton();
			this.lblSelectViewing = new System.Windows.Forms.Label();
			this.ilContentViewing = new System.Windows.Forms.ImageList(this.components);
			this.lblExpDesktop = new System.Windows.Forms.Label();
			this.lblExpVideo = new System.Windows.Forms.Label();
			this.btnHelp = new System.Windows.Forms.Button();
			this.lblCurrentSetting = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pbVideo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbDesktop)).BeginInit();
			this.SuspendLayout();
			// 
			// pbVideo
			// 
			resources.ApplyResources(this.pbVideo, "pbVideo");
			this.pbVideo.Name = "pbVideo";
			this.pbVideo.TabStop = false;
			// 
			// pbDesktop
			// 
			resources.ApplyResources(this.pbDesktop, "pbDesktop");
			this.pbDesktop.Name = "pbDesktop";
			this.pbDesktop.TabStop = false;
			// 
			// rbVideo
			// 
			resources.ApplyResources(this.rbVideo, "rbVideo");
			this.rbVideo.Name = "rbVideo";
			this.rbVideo.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
			// 
			// rbDesktop
			// 
			this.rbDesktop.Checked = true;
			resources.ApplyResources(this.rbDesktop, "rbDesktop");
			this.rbDesktop.Name = "rbDesktop";
			this.rbDesktop.TabStop = true;
			this.rbDesktop.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
			// 
			// lblSelectViewing
			// 
			this.lblSelectViewing.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblSelectViewing, "lblSelectViewing");
			this.lblSelectViewing.Name = "lblSelectViewing";
			this.lblSelectViewing.Click += new System.EventHandler(this.lblSelectViewing_Click);
			// 
			// ilContentViewing
			// 
			this.ilContentViewing.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilContentViewing.ImageStream")));
			this.ilContentViewing.TransparentColor = System.Drawing.Color.Transparent;
			this.ilContentViewing.Images.SetKeyName(0, "");
			this.ilContentViewing.Images.SetKeyName(1, "");
			// 
			// lblExpDesktop
			// 
			this.lblExpDesktop.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblExpDesktop, "lblExpDesktop");
			this.lblExpDesktop.Name = "lblExpDesktop";
			// 
			// lblExpVideo
			// 
			this.lblExpVideo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblExpVideo, "lblExpVideo");
			this.lblExpVideo.Name = "lblExpVideo";
			// 
			// btnHelp
			// 
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.Name = "btnHelp";
			// 
			// lblCurrentSetting
			// 
			this.lblCurrentSetting.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblCurrentSetting, "lblCurrentSetting");
			this.lblCurrentSetting.Name = "lblCurrentSetting";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.lblCurrentSetting);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.lblExpVideo);
			this.Controls.Add(this.lblExpDesktop);
			this.Controls.Add(this.pbVideo);
			this.Controls.Add(this.pbDesktop);
			this.Controls.Add(this.rbVideo);
			this.Controls.Add(this.rbDesktop);
			this.Controls.Add(this.lblSelectViewing);
			this.Name = "WZ_DeviceTVFormContentViewing";
			((System.ComponentModel.ISupportInitialize)(this.pbVideo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbDesktop)).EndInit();
			this.ResumeLayout(false);

		}	

		private void lblSelectViewing_Click(object sender, EventArgs e)
		{

		}
		#endregion


		#region Private Variables

		private IWZAspect	IWZAspect;
		private SDeviceTV	sDeviceTV;
		/// <summary>
		/// True only while Populate sets the buttons; rb_CheckedChanged ignores events while it is
		/// set.
		/// </summary>
		private bool		bPopulating;
		#endregion
	}


	/// <summary>
	/// Serializable holder of four integer fields, with no behaviour of its own.
	/// </summary>
	[ Serializable() ] internal sealed class CountryInfo
	{
		#region Constructors and Destructors

		public CountryInfo()
		{
		}
		#endregion


		#region Public Variables
		internal int CountryIndex;
		internal int Country_LID;
		internal int signalFormat;
		internal int defaultFormat;
		#endregion
	}
}
