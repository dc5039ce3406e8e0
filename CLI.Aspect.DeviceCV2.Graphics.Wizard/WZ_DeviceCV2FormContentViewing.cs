/*
 * Presents a wizard page with two radio choices that map the graphics adapter's requested display
 * mode onto pairs of fixed modes: a standard video resolution and a smaller optimized desktop
 * resolution at the same refresh rate. The constructor builds the six pairs once. Populate binds
 * the page to a device aspect and looks up the adapter's requested mode in both tables. If a mode
 * matches, it ticks that choice and records the partner mode; if none matches, it picks a pair
 * from the device's format flags and selects the desktop choice. rb_CheckedChanged writes the
 * ticked choice's mode back into the adapter and puts it, while the bPopulating flag stops
 * Populate's own radio changes from doing so.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

// ACE
using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;
using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Wizard
{
  /// <summary>
  /// WZ_DeviceCV2FormContentViewing class
  /// </summary>
  internal sealed class WZ_DeviceCV2FormContentViewing : UserControl
  {
    /// <summary>
    /// Set by Populate and cleared by Destroy; rb_CheckedChanged reads its Adapter to find where to
    /// write the chosen mode.
    /// </summary>
    private IWZAspect iWZAspect;
    /// <summary>
    /// Device state cast from the aspect in Populate; its connection type and format settings drive
    /// the fallback choice when the requested mode matches no table entry.
    /// </summary>
    private SDeviceCV2 sDeviceCV2;

    /// <summary>
    /// Each XRes, YRes and RefreshRate triple here is distinct, so at most one entry can match a
    /// requested mode. 480i and 480p60 share 720x480 and differ only by refresh rate, 30 against
    /// 60.
    /// </summary>
    private readonly ModeInfo standardMode480i;
    private readonly ModeInfo standardMode480p60;
    private readonly ModeInfo standardMode720p60;
    private readonly ModeInfo standardMode720p50;
    private readonly ModeInfo standardMode1080i30;
    private readonly ModeInfo standardMode1080i25;

    /// <summary>
    /// Optimized partners of the standard modes, paired by position and sharing their refresh rate.
    /// Each is smaller, e.g. 1152x648 is 90% of 1280x720 on both axes. None shares a resolution
    /// with a standard mode, so a requested mode can match only one of the two tables.
    /// </summary>
    private readonly ModeInfo optimizedMode480i;
    private readonly ModeInfo optimizedMode480p60;
    private readonly ModeInfo optimizedMode720p60;
    private readonly ModeInfo optimizedMode720p50;
    private readonly ModeInfo optimizedMode1080i30;
    private readonly ModeInfo optimizedMode1080i25;

    /// <summary>
    /// The pair in force. Populate keeps these two pointing at partner entries of the two tables,
    /// and rb_CheckedChanged copies one of them into the adapter depending on which button raised
    /// the event.
    /// </summary>
    private ModeInfo curStandardMode;
    private ModeInfo curOptimizedMode;

    /// <summary>
    /// True while Populate changes the radio buttons, so rb_CheckedChanged ignores those changes
    /// instead of writing a mode to the adapter.
    /// </summary>
    private bool bPopulating;

    private Label lblCurrentSetting;
    private Label lblExpVideo;
    private Label lblExpDesktop;
    private PictureBox pbVideo;
    private PictureBox pbDesktop;
    private RadioButton rbVideo;
    private RadioButton rbDesktop;
    private Label lblSelectViewing;
    private Button btnHelp;
    private ImageList ilContentViewing;
    private IContainer components;

    /// <summary>
    /// Constructor
    /// </summary>
    internal WZ_DeviceCV2FormContentViewing(StringHolder stringHolder_)
    {
      this.InitializeComponent();

      // Index 0 is the desktop picture and index 1 the video picture, both from the resource image
      // stream loaded in InitializeComponent.
      this.pbDesktop.Image = this.ilContentViewing.Images[0];
      this.pbVideo.Image = this.ilContentViewing.Images[1];

      // Hidden, yet its tooltip is still registered from the caller's string holder.
      this.btnHelp.Visible = false;
      WZUI.IWZForm.AddToolTip(this.btnHelp, stringHolder_.lblStrTTHelp.Text);

      standardMode480i = new ModeInfo();
      standardMode480i.XRes = 720;
      standardMode480i.YRes = 480;
      standardMode480i.RefreshRate = 30;

      standardMode480p60 = new ModeInfo();
      standardMode480p60.XRes = 720;
      standardMode480p60.YRes = 480;
      standardMode480p60.RefreshRate = 60;

      standardMode720p60 = new ModeInfo();
      standardMode720p60.XRes = 1280;
      standardMode720p60.YRes = 720;
      standardMode720p60.RefreshRate = 60;

      standardMode720p50 = new ModeInfo();
      standardMode720p50.XRes = 1280;
      standardMode720p50.YRes = 720;
      standardMode720p50.RefreshRate = 50;

      standardMode1080i30 = new ModeInfo();
      standardMode1080i30.XRes = 1920;
      standardMode1080i30.YRes = 1080;
      standardMode1080i30.RefreshRate = 30;

      standardMode1080i25 = new ModeInfo();
      standardMode1080i25.XRes = 1920;
      standardMode1080i25.YRes = 1080;
      standardMode1080i25.RefreshRate = 25;

      // Default until Populate finds a match or a format flag selects another pair.
      curStandardMode = standardMode480i;

      optimizedMode480i = new ModeInfo();
      optimizedMode480i.XRes = 640;
      optimizedMode480i.YRes = 432;
      optimizedMode480i.RefreshRate = 30;

      optimizedMode480p60 = new ModeInfo();
      optimizedMode480p60.XRes = 640;
      optimizedMode480p60.YRes = 432;
      optimizedMode480p60.RefreshRate = 60;

      optimizedMode720p60 = new ModeInfo();
      optimizedMode720p60.XRes = 1152;
      optimizedMode720p60.YRes = 648;
      optimizedMode720p60.RefreshRate = 60;

      optimizedMode720p50 = new ModeInfo();
      optimizedMode720p50.XRes = 1152;
      optimizedMode720p50.YRes = 648;
      optimizedMode720p50.RefreshRate = 50;

      optimizedMode1080i30 = new ModeInfo();
      optimizedMode1080i30.XRes = 1776;
      optimizedMode1080i30.YRes = 1000;
      optimizedMode1080i30.RefreshRate = 30;

      optimizedMode1080i25 = new ModeInfo();
      optimizedMode1080i25.XRes = 1776;
      optimizedMode1080i25.YRes = 1000;
      optimizedMode1080i25.RefreshRate = 25;

      curOptimizedMode = optimizedMode480i;

      // Fills its host and stays hidden until Populate shows it.
      this.Dock = DockStyle.Fill;
      this.Hide();
    }

    /// <summary>
    /// Throws through Services when the aspect is null or its SAspect is not an SDeviceCV2. There
    /// are three outcomes: a standard match selects video, an optimized match selects desktop, and
    /// no match chooses a pair from the device's formats and selects desktop, which also writes
    /// that pair to the adapter.
    /// </summary>
    internal void Populate(IWZAspect iWZAspect_, bool showControls_)
    {
      if (iWZAspect_ == null)
      {
        Services.ReportNullArgumentAndThrowException("_iWZAspect");
      }
      this.iWZAspect = iWZAspect_;

      sDeviceCV2 = iWZAspect.SAspect as SDeviceCV2;
      if (sDeviceCV2 == null)
      {
        Services.ReportNullArgumentAndThrowException("newSAspect");
      }

      bool foundStandard = false;
      bool foundOptimized = false;

      // Set before any radio change so the handler stays idle; in the two matched paths it stays
      // set until the end of the method, so those paths never write to the adapter.
      bPopulating = true;

      //
      // See if the mode that we want to be in corresponds to one of the ones we support
      //
      // The Runtime's adapter, as the display settings step reads it: after No reverted the card,
      // the wizard's own copy still holds the mode that the click requested.
      SGraphicsAdapter sGraphicsAdapter_ = iWZAspect.Adapter.Caste.SCaste.ICaste.GetSAdapter(sDeviceCV2.DeviceInfo.ActualAdapterIndex) as SGraphicsAdapter;
      DisplaysManagerInfo displaysManagerInfo = sGraphicsAdapter_.DisplaysManagerInfo;
      ModeInfo requestedMode;
      requestedMode = new ModeInfo();
      // Only XRes, YRes and RefreshRate of this mode are compared below.
      requestedMode = displaysManagerInfo.Mode.Control.Requested;
      ModeInfo[] formats = new ModeInfo[6] {
        standardMode480i, standardMode480p60, standardMode720p60,
        standardMode720p50, standardMode1080i30, standardMode1080i25
      };
      // Example: a requested 1280x720 at 50 matches standardMode720p50, so foundStandard is set
      // and curStandardMode points at that entry.
      foreach (ModeInfo mode in formats)
      {
        if ((mode.XRes == requestedMode.XRes) &&
          (mode.YRes == requestedMode.YRes) &&
          (mode.RefreshRate == requestedMode.RefreshRate))
        {
          foundStandard = true;
          curStandardMode = mode;
        }
      }

      //
      // This could probably be done much more elegantly, but better than
      //  having all those 6X6 switch statements.
      //
      ModeInfo[] oFormats = new ModeInfo[6] {
        optimizedMode480i, optimizedMode480p60, optimizedMode720p60,
        optimizedMode720p50, optimizedMode1080i30, optimizedMode1080i25
      };
      // Same search over the optimized table; a requested 640x432 at 60 would match
      // optimizedMode480p60.
      foreach (ModeInfo mode in oFormats)
      {
        if ((mode.XRes == requestedMode.XRes) &&
          (mode.YRes == requestedMode.YRes) &&
          (mode.RefreshRate == requestedMode.RefreshRate))
        {
          foundOptimized = true;
          curOptimizedMode = mode;
        }
      }

      // Both buttons are cleared while bPopulating is set, so any events they raise are ignored,
      // and a later Checked = true always changes state and raises an event.
      rbVideo.Checked = false;
      rbDesktop.Checked = false;

      if (foundStandard)
      {
        rbVideo.Checked = true;
        lblCurrentSetting.Visible = true;
        // Places the current-setting label 4 pixels right of the video button, level with its top.
        lblCurrentSetting.Location = new Point(this.rbVideo.Right + 4, this.rbVideo.Top);

        // Finds the partner by position; for 1280x720 at 50 this yields optimizedMode720p50, which
        // is 1152x648 at 50.
        if (curStandardMode.Equals(standardMode480i))
        {
          curOptimizedMode = optimizedMode480i;
        }
        else if (curStandardMode.Equals(standardMode480p60))
        {
          curOptimizedMode = optimizedMode480p60;
        }
        else if (curStandardMode.Equals(standardMode720p60))
        {
          curOptimizedMode = optimizedMode720p60;
        }
        else if (curStandardMode.Equals(standardMode720p50))
        {
          curOptimizedMode = optimizedMode720p50;
        }
        else if (curStandardMode.Equals(standardMode1080i30))
        {
          curOptimizedMode = optimizedMode1080i30;
        }
        else if (curStandardMode.Equals(standardMode1080i25))
        {
          curOptimizedMode = optimizedMode1080i25;
        }
      }
      else if (foundOptimized)
      {
        rbDesktop.Checked = true;
        lblCurrentSetting.Visible = true;
        lblCurrentSetting.Location = new Point(this.rbDesktop.Right + 4, this.rbDesktop.Top);

        // Reverse lookup: for 640x432 at 60 the standard partner is standardMode480p60, which is
        // 720x480 at 60.
        if (curOptimizedMode.Equals(optimizedMode480i))
        {
          curStandardMode = standardMode480i;
        }
        else if (curOptimizedMode.Equals(optimizedMode480p60))
        {
          curStandardMode = standardMode480p60;
        }
        else if (curOptimizedMode.Equals(optimizedMode720p60))
        {
          curStandardMode = standardMode720p60;
        }
        else if (curOptimizedMode.Equals(optimizedMode720p50))
        {
          curStandardMode = standardMode720p50;
        }
        else if (curOptimizedMode.Equals(optimizedMode1080i30))
        {
          curStandardMode = standardMode1080i30;
        }
        else if (curOptimizedMode.Equals(optimizedMode1080i25))
        {
          curStandardMode = standardMode1080i25;
        }
      }
      else
      {
        // The label is hidden because the adapter is in none of the offered modes.
        lblCurrentSetting.Visible = false;

        //
        // No match, lets show what is available, use max res common to all formats
        //
        this.curStandardMode = standardMode480i;
        this.curOptimizedMode = optimizedMode480i;
        // Connection types not listed here keep the 480i pair set just above.
        switch (sDeviceCV2.Connection_Type.DongleType)
        {
          case ConnectType.ct_HDMI_WITH_NA:
            {
              // Uses custom settings when they are requested, else the dongle's. The first set
              // flag wins in the order 720p50, 720p60, 1080i25, 1080i30, 480p60, and if no flag is
              // set the 480i pair remains.
              if (sDeviceCV2.UseCustomSettings.Control.Requested)
              {
                if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_720p50)
                {
                  this.curStandardMode = standardMode720p50;
                  this.curOptimizedMode = optimizedMode720p50;
                }
                else if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_720p60)
                {
                  this.curStandardMode = standardMode720p60;
                  this.curOptimizedMode = optimizedMode720p60;
                }
                else if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_1080i25)
                {
                  this.curStandardMode = standardMode1080i25;
                  this.curOptimizedMode = optimizedMode1080i25;
                }
                else if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_1080i30)
                {
                  this.curStandardMode = standardMode1080i30;
                  this.curOptimizedMode = optimizedMode1080i30;
                }
                else if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_480p60)
                {
                  this.curStandardMode = standardMode480p60;
                  this.curOptimizedMode = optimizedMode480p60;
                }

              }
              else
              {
                if (sDeviceCV2.FormatSettings.DongleSettings.F_720p50)
                {
                  this.curStandardMode = standardMode720p50;
                  this.curOptimizedMode = optimizedMode720p50;
                }
                else if (sDeviceCV2.FormatSettings.DongleSettings.F_720p60)
                {
                  this.curStandardMode = standardMode720p60;
                  this.curOptimizedMode = optimizedMode720p60;
                }
                else if (sDeviceCV2.FormatSettings.DongleSettings.F_1080i25)
                {
                  this.curStandardMode = standardMode1080i25;
                  this.curOptimizedMode = optimizedMode1080i25;
                }
                else if (sDeviceCV2.FormatSettings.DongleSettings.F_1080i30)
                {
                  this.curStandardMode = standardMode1080i30;
                  this.curOptimizedMode = optimizedMode1080i30;
                }
                else if (sDeviceCV2.FormatSettings.DongleSettings.F_480p60)
                {
                  this.curStandardMode = standardMode480p60;
                  this.curOptimizedMode = optimizedMode480p60;
                }
              }
            }
            break;

          // Unlike the HDMI case, this reads only the custom settings, whatever UseCustomSettings
          // requests, with the same flag order.
          case ConnectType.ct_DVI_WITH_NA:
            {
              if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_720p50)
              {
                this.curStandardMode = standardMode720p50;
                this.curOptimizedMode = optimizedMode720p50;
              }
              else if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_720p60)
              {
                this.curStandardMode = standardMode720p60;
                this.curOptimizedMode = optimizedMode720p60;
              }
              else if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_1080i25)
              {
                this.curStandardMode = standardMode1080i25;
                this.curOptimizedMode = optimizedMode1080i25;
              }
              else if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_1080i30)
              {
                this.curStandardMode = standardMode1080i30;
                this.curOptimizedMode = optimizedMode1080i30;
              }
              else if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_480p60)
              {
                this.curStandardMode = standardMode480p60;
                this.curOptimizedMode = optimizedMode480p60;
              }
            }
            break;

          case ConnectType.ct_HDMI_WITH_JP:
            {
              JapaneseFormats japaneseFormats_;
              if (sDeviceCV2.UseCustomSettings.Control.Requested)
              {
                japaneseFormats_ = sDeviceCV2.JapaneseFormatSettings.CustomSettings.Requested;
              }
              else
              {
                japaneseFormats_ = sDeviceCV2.JapaneseFormatSettings.DongleSettings;
              }
              // D2 maps to 480p60, D3 to 1080i30 and D4 to 720p60; any other value keeps the 480i
              // pair.
              switch (japaneseFormats_)
              {
                case JapaneseFormats.D2:
                  {
                    this.curStandardMode = standardMode480p60;
                    this.curOptimizedMode = optimizedMode480p60;
                  }
                  break;
                case JapaneseFormats.D3:
                  {
                    this.curStandardMode = standardMode1080i30;
                    this.curOptimizedMode = optimizedMode1080i30;
                  }
                  break;
                case JapaneseFormats.D4:
                  {
                    this.curStandardMode = standardMode720p60;
                    this.curOptimizedMode = optimizedMode720p60;
                  }
                  break;
              }
            }
            break;
          case ConnectType.ct_DVI_WITH_JP:
            {
              // Reads only the custom Japanese format, with the same D2, D3 and D4 mapping.
              switch (sDeviceCV2.JapaneseFormatSettings.CustomSettings.Requested)
              {
                case JapaneseFormats.D2:
                  {
                    this.curStandardMode = standardMode480p60;
                    this.curOptimizedMode = optimizedMode480p60;
                  }
                  break;
                case JapaneseFormats.D3:
                  {
                    this.curStandardMode = standardMode1080i30;
                    this.curOptimizedMode = optimizedMode1080i30;
                  }
                  break;
                case JapaneseFormats.D4:
                  {
                    this.curStandardMode = standardMode720p60;
                    this.curOptimizedMode = optimizedMode720p60;
                  }
                  break;
              }
            }
            break;
        }
        // Cleared before the check so that the change raises rb_CheckedChanged with the handler
        // active. The handler then writes the chosen optimized mode to the adapter, so in this
        // path populating the page also changes the requested display mode.
        bPopulating = false;
        rbDesktop.Checked = true;

      }
      // Shows the page. The flag is cleared again here for the matched paths, which still have it
      // set.
      this.BringToFront();
      this.Show();
      bPopulating = false;

      return;
    }

    /// <summary>
    /// Hides the page and drops both references; Populate must run again before any radio button
    /// change, since the handler reads iWZAspect.
    /// </summary>
    internal void Destroy()
    {
      this.Hide();
      iWZAspect = null;
      sDeviceCV2 = null;
    }

    /// <summary>
    /// Disposes components, which owns ilContentViewing, before the base control.
    /// </summary>
    protected override void Dispose(bool disposing_)
    {
      if (disposing_)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing_);
    }

    /// <summary>
    /// Writes the current standard mode when the sender is rbVideo and the current optimized mode
    /// otherwise. Radio changes raise this event for the button being unchecked as well as the one
    /// being checked. Checked is not tested, so each run puts its sender's mode.
    /// </summary>
    private void rb_CheckedChanged(object sender, EventArgs e)
    {
      if (bPopulating)
      {
        return;
      }

      RadioButton rb = sender as RadioButton;
      // Uses the wizard's own adapter, unlike Populate, which reads the Runtime's adapter through
      // the caste.
      SGraphicsAdapter sGraphicsAdapter_ = iWZAspect.Adapter.SAdapter as SGraphicsAdapter;
      DisplaysManagerInfo displaysManagerInfo = sGraphicsAdapter_.DisplaysManagerInfo;
      
      ModeInfo client = displaysManagerInfo.Mode.Control.Requested;

      // Buttons are told apart by Name, which InitializeComponent sets to rbVideo and rbDesktop.
      if (rb.Name.Equals(rbVideo.Name))
      {
        client.XRes = this.curStandardMode.XRes;
        client.YRes = this.curStandardMode.YRes;
        client.RefreshRate = this.curStandardMode.RefreshRate;
      }
      else
      {
        client.XRes = this.curOptimizedMode.XRes;
        client.YRes = this.curOptimizedMode.YRes;
        client.RefreshRate = this.curOptimizedMode.RefreshRate;
      }
      // The edited mode is stored as Client and then copied to Requested, so both hold the new
      // mode before Put hands the whole adapter to its IAdapter.
      displaysManagerInfo.Mode.Control.Client = client;

      displaysManagerInfo.Mode.Control.Requested = displaysManagerInfo.Mode.Control.Client;
      sGraphicsAdapter_.IAdapter.Put(sGraphicsAdapter_);
    }

    /// <summary>
    /// Builds the controls from resources. rbDesktop is checked before its handler is attached, so
    /// construction triggers no mode write. The image list is created inside components so that
    /// Dispose frees it, and its two images are the ones the constructor assigns by index.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(WZ_DeviceCV2FormContentViewing));
      this.lblSelectViewing = new Label();
      this.ilContentViewing = new ImageList(this.components);
      this.btnHelp = new Button();
      this.lblCurrentSetting = new Label();
      this.lblExpVideo = new Label();
      this.lblExpDesktop = new Label();
      this.pbVideo = new PictureBox();
      this.pbDesktop = new PictureBox();
      this.rbVideo = new RadioButton();
      this.rbDesktop = new RadioButton();
      ((ISupportInitialize)(this.pbVideo)).BeginInit();
      ((ISupportInitialize)(this.pbDesktop)).BeginInit();
      this.SuspendLayout();
      //
      // lblSelectViewing
      //
      this.lblSelectViewing.FlatStyle = FlatStyle.System;
      resources.ApplyResources(this.lblSelectViewing, "lblSelectViewing");
      this.lblSelectViewing.Name = "lblSelectViewing";
      //
      // ilContentViewing
      //
      this.ilContentViewing.ImageStream = ((ImageListStreamer)(resources.GetObject("ilContentViewing.ImageStream")));
      this.ilContentViewing.TransparentColor = Color.Transparent;
      this.ilContentViewing.Images.SetKeyName(0, "");
      this.ilContentViewing.Images.SetKeyName(1, "");
      //
      // btnHelp
      //
      resources.ApplyResources(this.btnHelp, "btnHelp");
      this.btnHelp.Name = "btnHelp";
      //
      // lblCurrentSetting
      //
      this.lblCurrentSetting.FlatStyle = FlatStyle.System;
      resources.ApplyResources(this.lblCurrentSetting, "lblCurrentSetting");
      this.lblCurrentSetting.Name = "lblCurrentSetting";
      //
      // lblExpVideo
      //
      this.lblExpVideo.FlatStyle = FlatStyle.System;
      resources.ApplyResources(this.lblExpVideo, "lblExpVideo");
      this.lblExpVideo.Name = "lblExpVideo";
      //
      // lblExpDesktop
      //
      this.lblExpDesktop.FlatStyle = FlatStyle.System;
      resources.ApplyResources(this.lblExpDesktop, "lblExpDesktop");
      this.lblExpDesktop.Name = "lblExpDesktop";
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
      this.rbVideo.CheckedChanged += new EventHandler(this.rb_CheckedChanged);
      //
      // rbDesktop
      //
      this.rbDesktop.Checked = true;
      resources.ApplyResources(this.rbDesktop, "rbDesktop");
      this.rbDesktop.Name = "rbDesktop";
      this.rbDesktop.TabStop = true;
      this.rbDesktop.CheckedChanged += new EventHandler(this.rb_CheckedChanged);
      //
      // WZ_DeviceCV2FormContentViewing
      //
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.Controls.Add(this.lblExpVideo);
      this.Controls.Add(this.lblExpDesktop);
      this.Controls.Add(this.pbVideo);
      this.Controls.Add(this.pbDesktop);
      this.Controls.Add(this.rbVideo);
      this.Controls.Add(this.rbDesktop);
      this.Controls.Add(this.lblCurrentSetting);
      this.Controls.Add(this.btnHelp);
      this.Controls.Add(this.lblSelectViewing);
      this.Name = "WZ_DeviceCV2FormContentViewing";
      ((ISupportInitialize)(this.pbVideo)).EndInit();
      ((ISupportInitialize)(this.pbDesktop)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
