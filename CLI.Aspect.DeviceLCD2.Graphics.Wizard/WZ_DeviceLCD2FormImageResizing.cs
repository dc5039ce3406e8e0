/*
 * A WinForms panel lets the user pick how the LCD image is scaled: center timing, full panel size
 * or keep aspect ratio. The panel shows a preview picture for the chosen mode and the current and
 * maximum resolutions. The constructor reads the HideCenterTiming setting, picks the preview
 * bitmaps and starts the panel hidden. Populate copies the aspect's requested scale into the radio
 * buttons while BPopulating mutes their handler, then shows the panel. rbButtons_CheckedChanged
 * writes a user's pick back into the aspect, so it depends on the aspect that Populate stored.
 */
using System;
using System.Drawing;
//
using Bitmap = System.Drawing.Bitmap;
using Label = System.Windows.Forms.Label;
using MessageBox = System.Windows.Forms.MessageBox;
using PictureBox = System.Windows.Forms.PictureBox;
using RadioButton = System.Windows.Forms.RadioButton;
//
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Wizard
{
	internal sealed class WZ_DeviceLCD2FormImageResizing : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Set by Populate; rbButtons_CheckedChanged reaches the device aspect through sDeviceLCD2
		/// rather than through this field.
		/// </summary>
		private IWZAspect IWZAspect;
		/// <summary>
		/// Populate sets this from IWZAspect.SAspect and Destroy clears it; the radio handler
		/// dereferences it.
		/// </summary>
		private SDeviceLCD2 sDeviceLCD2;
		/// <summary>
		/// True while Populate sets Checked values, so those changes are not written back. It is
		/// reset only at the end of Populate's try block, so after an exception caught there the
		/// handler ignores clicks until a later Populate completes.
		/// </summary>
		private bool BPopulating;
		/// <summary>
		/// Read once in the constructor; when true, Populate hides the center-timing option.
		/// </summary>
		private bool BHideCenterTiming;
		/// <summary>
		/// Starts true and is updated only while the display is connected, so a disconnected
		/// Populate keeps the last known value.
		/// </summary>
		private bool BAspectRatioAvailable = true;
		string[] DeviceLCDLocation = new string[] { "Graphics" };

		/// <summary>
		/// The preview bitmaps, one per scaling mode; Populate puts the one matching the requested
		/// mode into pbImageScale.
		/// </summary>
		private Bitmap BMPImageFullScreenTransparent;
		private Bitmap BMPImageUseCenterTransparent;
		private Bitmap BMPImageMaintainAspectRatioTransparent;

		private Label lblDescription2;
		private Label lblDescription1;
		private Label lblMaxResolution;
		private Label lblStrMaxResolution;
		private Label lblCurrentResolution;
		private Label llbStrCurrentResolution;
		private Label lblDescription3;
		private PictureBox pbImageScale;
		private RadioButton rbAspectRatio;
		private RadioButton rbFullPanelSize;
		private RadioButton rbNotResize;
		private Label lblCurrentSetting;
		private System.ComponentModel.IContainer components;

		internal WZ_DeviceLCD2FormImageResizing(bool bIntegratedLCD_, StringHolder stringHolder_)
		{
			BHideCenterTiming = false;
			// A missing setting (null) leaves center timing visible; otherwise Services.TRUE reads
			// the text.
			string strHide = Services.ReadSettingFromSystem(DeviceLCDLocation, "HideCenterTiming");
			if (strHide != null)
			{
				BHideCenterTiming = Services.TRUE(strHide);
			}
			// Creates the controls, so it must run before the tooltips and images below touch
			// them.
			InitializeComponent();
			if (bIntegratedLCD_)
			{
				// The as-casts give null when a background image is not a Bitmap, which is why
				// each bitmap is checked before MakeTransparent.
				this.BMPImageUseCenterTransparent = stringHolder_.pbCenterTimingIntegratedLCD.BackgroundImage as Bitmap;
				this.BMPImageFullScreenTransparent = stringHolder_.pbFullSizeIntegratedLCD.BackgroundImage as Bitmap;
				this.BMPImageMaintainAspectRatioTransparent = stringHolder_.pbAspectRatioIntegratedLCD.BackgroundImage as Bitmap;
			}
			else
			{
				this.BMPImageUseCenterTransparent = stringHolder_.pbCenterTiming.BackgroundImage as Bitmap;
				this.BMPImageFullScreenTransparent = stringHolder_.pbFullSize.BackgroundImage as Bitmap;
				this.BMPImageMaintainAspectRatioTransparent = stringHolder_.pbAspectRatio.BackgroundImage as Bitmap;
			}
			if (this.BMPImageFullScreenTransparent != null)
			{
				// MakeTransparent changes the bitmap in place, and this is the same object as the
				// string holder's BackgroundImage, so yellow becomes transparent there too.
				this.BMPImageFullScreenTransparent.MakeTransparent(System.Drawing.Color.Yellow);
			}
			if (this.BMPImageUseCenterTransparent != null)
			{
				this.BMPImageUseCenterTransparent.MakeTransparent(System.Drawing.Color.Yellow);
			}
			if (this.BMPImageMaintainAspectRatioTransparent != null)
			{
				this.BMPImageMaintainAspectRatioTransparent.MakeTransparent(System.Drawing.Color.Yellow);
			}

			WZUI.IWZForm.AddToolTip(this.rbFullPanelSize, stringHolder_.lblStrTTFullPanel.Text);
			WZUI.IWZForm.AddToolTip(this.rbAspectRatio, stringHolder_.lblStrTTAspectRatio.Text);
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			// Stays hidden until Populate shows it.
			this.Hide();
		}

		internal void Populate(IWZAspect iWZAspect_, bool showControls_)
		{
			if (iWZAspect_ == null)
			{
				Services.ReportNullArgumentAndThrowException("_iWZAspect");
			}
			this.IWZAspect = iWZAspect_;
			// The aspect must be an SDeviceLCD2; any other type casts to null and is reported like
			// a null argument.
			this.sDeviceLCD2 = this.IWZAspect.SAspect as SDeviceLCD2;
			if (this.sDeviceLCD2 == null)
			{
				Services.ReportNullArgumentAndThrowException("newSAspect");
			}
			try
			{
				this.BPopulating = true;
				// Controls are refreshed only for a connected display; otherwise their earlier
				// state stays on screen.
				if (this.sDeviceLCD2.DeviceInfo.DisplayState == DeviceProperty2State.Connected)
				{
					this.BAspectRatioAvailable = this.sDeviceLCD2.LCDImageScaleControls.Control.Requested.MaintainAspectRatioEnabled;
					this.rbAspectRatio.Visible = this.BAspectRatioAvailable;
					// reset all radio buttons
					this.rbNotResize.Checked = false;
					this.rbFullPanelSize.Checked = false;
					this.rbAspectRatio.Checked = false;
					// The radio buttons and preview follow the Requested value, while
					// lblCurrentSetting marks the Current one below. A value that matches none of
					// the three cases leaves every button unchecked and the picture unchanged.
					LCDImageScale lCDImageScale = this.sDeviceLCD2.LCDImageScaleControls.Control.Requested;
					switch (lCDImageScale.CurrentImageScale)
					{
						case LCDIMAGESCALE.IMAGESCALECALCULATEDUSINGCENTERTIMING:
							{
								this.rbNotResize.Checked = true;
								this.pbImageScale.Image = this.BMPImageUseCenterTransparent;
							}
							break;
						case LCDIMAGESCALE.IMAGESCALEFULLPANELSIZE:
							{
								this.rbFullPanelSize.Checked = true;
								this.pbImageScale.Image = this.BMPImageFullScreenTransparent;
							}
							break;
						case LCDIMAGESCALE.IMAGESCALEMAINTAINASPECTRATIO:
							{
								this.rbAspectRatio.Checked = true;
								this.pbImageScale.Image = this.BMPImageMaintainAspectRatioTransparent;
							}
							break;
					}
					WZUI.IWZForm.ReSkinPictureBox(this.pbImageScale);
					LCDImageScale lCDImageScaleCurrent = this.sDeviceLCD2.LCDImageScaleControls.Control.Current;
					switch (lCDImageScaleCurrent.CurrentImageScale)
					{
						case LCDIMAGESCALE.IMAGESCALECALCULATEDUSINGCENTERTIMING:
							// The label goes 2 pixels past the button's right edge at its top; a
							// button with Left 10 and Width 150 has Right 160, so the label sits
							// at X 162.
							this.lblCurrentSetting.Location = new Point(this.rbNotResize.Right + 2, this.rbNotResize.Top);
							break;
						case LCDIMAGESCALE.IMAGESCALEFULLPANELSIZE:
							this.lblCurrentSetting.Location = new Point(this.rbFullPanelSize.Right + 2, this.rbFullPanelSize.Top);
							break;
						case LCDIMAGESCALE.IMAGESCALEMAINTAINASPECTRATIO:
							this.lblCurrentSetting.Location = new Point(this.rbAspectRatio.Right + 2, this.rbAspectRatio.Top);
							break;
					}

					this.lblMaxResolution.Text = this.sDeviceLCD2.LCDInfoText.Control.Requested.StrMaxReportedRes;

					// If the adapter is not an SGraphicsAdapter, the cast gives null and the next
					// line throws into the catch below.
					SGraphicsAdapter sGraphicsAdapter = this.IWZAspect.Adapter.SAdapter as SGraphicsAdapter;
					DisplaysManagerInfo adxxInfo = sGraphicsAdapter.DisplaysManagerInfo;
					// For example, XRes 1920 and YRes 1080 show as "1920x1080".
					this.lblCurrentResolution.Text = adxxInfo.Mode.Control.Current.XRes.ToString() + "x" + adxxInfo.Mode.Control.Current.YRes.ToString();
				}
				// With center timing hidden and the aspect-ratio option unavailable, full panel
				// size would be the only choice left, so it is hidden along with its descriptions,
				// marker and preview.
				if (this.BHideCenterTiming)
				{
					this.rbNotResize.Visible = false;
					if (!this.BAspectRatioAvailable)
					{
						this.lblDescription3.Visible = false;
						this.lblDescription2.Visible = false;
						this.rbFullPanelSize.Visible = false;
						this.lblCurrentSetting.Visible = false;
						this.pbImageScale.Visible = false;
					}
					else
					{
						this.lblDescription3.Visible = true;
						this.lblDescription2.Visible = true;
						this.rbFullPanelSize.Visible = true;
						this.lblCurrentSetting.Visible = true;
						this.pbImageScale.Visible = true;
					}
				}
				this.BringToFront();
				this.Show();
				this.BPopulating = false;
			}
			catch (Exception e)
			{
				Services.Exception(e);
			}
		}

		/// <summary>
		/// Only hides the panel and drops the aspect; the control stays in its parent so the next
		/// Populate can reuse it.
		/// </summary>
		internal void Destroy()
		{
			this.Hide();
			this.IWZAspect = null;
			this.sDeviceLCD2 = null;
		}
		protected override void Dispose(bool disposing_) { if (disposing_ && components != null) { components.Dispose(); } base.Dispose(disposing_); }

		/// <summary>
		/// Maps the sender's Name to a scale mode, stores it as Requested and pushes the aspect
		/// with Put, then copies Requested into Client. Checked is not tested, so this runs for a
		/// button losing its check as well as for the one gaining it.
		/// </summary>
		private void rbButtons_CheckedChanged(object sender_, EventArgs e)
		{
			if (this.BPopulating)
			{
				return;
			}
			LCDImageScale lCDImageScale = this.sDeviceLCD2.LCDImageScaleControls.Control.Requested;
			switch ((sender_ as RadioButton).Name)
			{
				case "rbNotResize":
					lCDImageScale.CurrentImageScale = LCDIMAGESCALE.IMAGESCALECALCULATEDUSINGCENTERTIMING;
					break;
				case "rbFullPanelSize":
					lCDImageScale.CurrentImageScale = LCDIMAGESCALE.IMAGESCALEFULLPANELSIZE;
					break;
				case "rbAspectRatio":
					lCDImageScale.CurrentImageScale = LCDIMAGESCALE.IMAGESCALEMAINTAINASPECTRATIO;
					break;
			}
			this.sDeviceLCD2.LCDImageScaleControls.Control.Requested = lCDImageScale;
			this.sDeviceLCD2.IAspect.Put(this.sDeviceLCD2);
			this.sDeviceLCD2.LCDImageScaleControls.Control.Client = this.sDeviceLCD2.LCDImageScaleControls.Control.Requested;
		}

		/// <summary>
		/// Layout and text come from the resource file. rbNotResize is checked before its handler
		/// is attached, so building the form raises no write-back.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WZ_DeviceLCD2FormImageResizing));
			this.lblDescription1 = new Label();
			this.lblMaxResolution = new Label();
			this.pbImageScale = new PictureBox();
			this.lblDescription2 = new Label();
			this.lblStrMaxResolution = new Label();
			this.lblCurrentResolution = new Label();
			this.llbStrCurrentResolution = new Label();
			this.lblDescription3 = new Label();
			this.rbNotResize = new RadioButton();
			this.rbFullPanelSize = new RadioButton();
			this.rbAspectRatio = new RadioButton();
			this.lblCurrentSetting = new Label();
			((System.ComponentModel.ISupportInitialize)(this.pbImageScale)).BeginInit();
			this.SuspendLayout();
			// 
			// lblDescription1
			// 
			this.lblDescription1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblDescription1, "lblDescription1");
			this.lblDescription1.Name = "lblDescription1";
			// 
			// lblMaxResolution
			// 
			this.lblMaxResolution.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblMaxResolution, "lblMaxResolution");
			this.lblMaxResolution.Name = "lblMaxResolution";
			// 
			// pbImageScale
			// 
			resources.ApplyResources(this.pbImageScale, "pbImageScale");
			this.pbImageScale.Name = "pbImageScale";
			this.pbImageScale.TabStop = false;
			// 
			// lblDescription2
			// 
			this.lblDescription2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblDescription2, "lblDescription2");
			this.lblDescription2.Name = "lblDescription2";
			// 
			// lblStrMaxResolution
			// 
			this.lblStrMaxResolution.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblStrMaxResolution, "lblStrMaxResolution");
			this.lblStrMaxResolution.Name = "lblStrMaxResolution";
			// 
			// lblCurrentResolution
			// 
			this.lblCurrentResolution.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblCurrentResolution, "lblCurrentResolution");
			this.lblCurrentResolution.Name = "lblCurrentResolution";
			// 
			// llbStrCurrentResolution
			// 
			this.llbStrCurrentResolution.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.llbStrCurrentResolution, "llbStrCurrentResolution");
			this.llbStrCurrentResolution.Name = "llbStrCurrentResolution";
			// 
			// lblDescription3
			// 
			this.lblDescription3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblDescription3, "lblDescription3");
			this.lblDescription3.Name = "lblDescription3";
			// 
			// rbNotResize
			// 
			this.rbNotResize.Checked = true;
			resources.ApplyResources(this.rbNotResize, "rbNotResize");
			this.rbNotResize.Name = "rbNotResize";
			this.rbNotResize.TabStop = true;
			this.rbNotResize.CheckedChanged += new System.EventHandler(this.rbButtons_CheckedChanged);
			// 
			// rbFullPanelSize
			// 
			resources.ApplyResources(this.rbFullPanelSize, "rbFullPanelSize");
			this.rbFullPanelSize.Name = "rbFullPanelSize";
			this.rbFullPanelSize.CheckedChanged += new System.EventHandler(this.rbButtons_CheckedChanged);
			// 
			// rbAspectRatio
			// 
			resources.ApplyResources(this.rbAspectRatio, "rbAspectRatio");
			this.rbAspectRatio.Name = "rbAspectRatio";
			this.rbAspectRatio.CheckedChanged += new System.EventHandler(this.rbButtons_CheckedChanged);
			// 
			// lblCurrentSetting
			// 
			this.lblCurrentSetting.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblCurrentSetting, "lblCurrentSetting");
			this.lblCurrentSetting.Name = "lblCurrentSetting";
			// 
			// WZ_DeviceLCD2FormImageResizing
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.lblCurrentSetting);
			this.Controls.Add(this.rbAspectRatio);
			this.Controls.Add(this.rbFullPanelSize);
			this.Controls.Add(this.rbNotResize);
			this.Controls.Add(this.lblDescription3);
			this.Controls.Add(this.llbStrCurrentResolution);
			this.Controls.Add(this.lblCurrentResolution);
			this.Controls.Add(this.lblStrMaxResolution);
			this.Controls.Add(this.lblDescription2);
			this.Controls.Add(this.pbImageScale);
			this.Controls.Add(this.lblMaxResolution);
			this.Controls.Add(this.lblDescription1);
			this.Name = "WZ_DeviceLCD2FormImageResizing";
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			((System.ComponentModel.ISupportInitialize)(this.pbImageScale)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
