/*
 * A wizard page that lets the user choose a requested Japanese format for an SDeviceCV with radio
 * buttons and writes the choice back through its IAspect. PopulateUI stores the object, detaches
 * the CheckedChanged handlers, shows or hides options from the restriction flag and dongle
 * setting, checks the button matching the requested value, then reattaches the handlers. All five
 * buttons share one handler, which reads whichever button is checked and calls Put. SetupEvents
 * and RemoveEvents flip eventsSetup so the handlers are never attached twice.
 */
using System;
using System.Windows.Forms;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared;

using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Wizard
{
  internal sealed class WZ_DeviceCVSelectControlDumbJP : UserControl
  {
    /// <summary>
    /// True while the five handlers are attached; both SetupEvents and RemoveEvents check it first,
    /// so repeated calls do nothing.
    /// </summary>
    private Boolean eventsSetup;
    /// <summary>
    /// Stays null until PopulateUI runs, and the change handler does nothing while it is null.
    /// </summary>
    private SDeviceCV sDeviceCV;

    /// <summary>
    /// Kept in fields so RemoveEvents can detach the same delegates SetupEvents attached; all five
    /// wrap rbCustom_CheckedChanged.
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
    private System.Windows.Forms.Label lblDongleSetting;
    private System.ComponentModel.Container components;

    internal WZ_DeviceCVSelectControlDumbJP()
    {
      this.InitializeComponent();
      ResourceManager.ApplyResources(this);

      this.rbD1CheckedHandler = new EventHandler(rbCustom_CheckedChanged);
      this.rbD2CheckedHandler = new EventHandler(rbCustom_CheckedChanged);
      this.rbD3CheckedHandler = new EventHandler(rbCustom_CheckedChanged);
      this.rbD4CheckedHandler = new EventHandler(rbCustom_CheckedChanged);
      this.rbD5CheckedHandler = new EventHandler(rbCustom_CheckedChanged);
      // Handlers are live from construction, but since sDeviceCV is still null any check change
      // before PopulateUI is ignored.
      this.SetupEvents();
    }

    internal void PopulateUI(SDeviceCV s_)
    {
      this.sDeviceCV = s_;

      try
      {
        // Detached first so that setting Checked below does not fire the handler and Put back a
        // value that was only just read.
        this.RemoveEvents();

        this.rbD1Custom.Visible = true;
        // With restriction on, the dongle setting decides how many leading options show: FHD60_PAL
        // leaves only D1, FHD60_NTSC shows D1 and D2, FHD50_NTSC shows D1 to D3, and any other
        // value shows D1 to D4.
        if (s_.JapaneseFormatSettings.RestrictFormatSelection)
        {
          if (s_.JapaneseFormatSettings.DongleSettings == JapaneseFormats.FHD60_PAL) 
          {
            this.rbD2Custom.Visible = false;
            this.rbD3Custom.Visible = false;
            this.rbD4Custom.Visible = false;
            this.lblD2.Visible = false;
            this.lblD3.Visible = false;
            this.lblD4.Visible = false;
          }
          else if (JapaneseFormats.FHD60_NTSC == s_.JapaneseFormatSettings.DongleSettings)
          {
            this.rbD2Custom.Visible = true;
            this.rbD3Custom.Visible = false;
            this.rbD4Custom.Visible = false;
            this.lblD2.Visible = true;
            this.lblD3.Visible = false;
            this.lblD4.Visible = false;
          }
          else if (JapaneseFormats.FHD50_NTSC == s_.JapaneseFormatSettings.DongleSettings)
          {
            this.rbD2Custom.Visible = true;
            this.rbD3Custom.Visible = true;
            this.rbD4Custom.Visible = false;
            this.lblD2.Visible = true;
            this.lblD3.Visible = true;
            this.lblD4.Visible = false;
          }
          else
          {
            this.rbD2Custom.Visible = true;
            this.rbD3Custom.Visible = true;
            this.rbD4Custom.Visible = true;
            this.lblD2.Visible = true;
            this.lblD3.Visible = true;
            this.lblD4.Visible = true;
          }
        }
        else
        {
          this.rbD2Custom.Visible = true;
          this.rbD3Custom.Visible = true;
          this.rbD4Custom.Visible = true;
          this.lblD2.Visible = true;
          this.lblD3.Visible = true;
          this.lblD4.Visible = true;
      }

        // If Requested matches none of these four values, no button is checked here and the
        // previous check state is kept.
        if( s_.JapaneseFormatSettings.CustomSettings.Requested == JapaneseFormats.FHD60_PAL )
        {
          this.rbD1Custom.Checked = true;
        }
        else if( JapaneseFormats.FHD60_NTSC == s_.JapaneseFormatSettings.CustomSettings.Requested )
        {
          this.rbD2Custom.Checked = true;
        }
        else if( JapaneseFormats.FHD50_NTSC == s_.JapaneseFormatSettings.CustomSettings.Requested )
        {
          this.rbD3Custom.Checked = true;
        }
        else if( JapaneseFormats.FHD30_1125
            == s_.JapaneseFormatSettings.CustomSettings.Requested )
  {
          this.rbD4Custom.Checked = true;
        }

        // EDID only format can not support in dongle
        this.lblD5.Visible = false;
        this.rbD5Custom.Visible = false;
        this.rbD5Custom.Checked = false;

        // Reached only when nothing above throws; otherwise the catch logs the exception and the
        // handlers stay detached until a later call succeeds.
        this.SetupEvents();
      }
      catch (Exception e)
      {
        // The exception is logged and not rethrown, so callers see PopulateUI return normally.
        VELVIVEX.LOG.Foundation.LogMessages.Exception(e);
      }
    }

    protected override void Dispose(Boolean disposing_)
    {
      // Designer components are disposed only on an explicit Dispose, not from the finalizer path.
      if (disposing_ && (null != this.components))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing_);
    }

    private void SetupEvents()
    {
      // Without this guard a second call would subscribe each handler again and every change would
      // run the handler, and Put, twice.
      if (!this.eventsSetup)
      {
        this.rbD1Custom.CheckedChanged += this.rbD1CheckedHandler;
        this.rbD2Custom.CheckedChanged += this.rbD2CheckedHandler;
        this.rbD3Custom.CheckedChanged += this.rbD3CheckedHandler;
        this.rbD4Custom.CheckedChanged += this.rbD4CheckedHandler;
        this.rbD5Custom.CheckedChanged += this.rbD5CheckedHandler;
        this.eventsSetup = true;
      }
    }

    private void RemoveEvents()
    {
      if (this.eventsSetup)
      {
        this.rbD1Custom.CheckedChanged -= this.rbD1CheckedHandler;
        this.rbD2Custom.CheckedChanged -= this.rbD2CheckedHandler;
        this.rbD3Custom.CheckedChanged -= this.rbD3CheckedHandler;
        this.rbD4Custom.CheckedChanged -= this.rbD4CheckedHandler;
        this.rbD5Custom.CheckedChanged -= this.rbD5CheckedHandler;
        this.eventsSetup = false;
      }
    }

    /// <summary>
    /// Radio buttons in plCustom uncheck each other, so one click can raise this for the button
    /// losing its check and again for the one gaining it; each call reads the current state of all
    /// five. If none is checked, the value falls back to FHD60_PAL.
    /// </summary>
    private void rbCustom_CheckedChanged(Object sender, EventArgs e)
    {
      if (null != this.sDeviceCV)
      {
        JapaneseFormats cFMT = JapaneseFormats.FHD60_PAL;
        if (this.rbD1Custom.Checked)
        {
          cFMT = JapaneseFormats.FHD60_PAL;
        }
        else if (this.rbD2Custom.Checked)
        {
          cFMT = JapaneseFormats.FHD60_NTSC;
        }
        else if (this.rbD3Custom.Checked)
        {
          cFMT = JapaneseFormats.FHD50_NTSC;
        }
        else if (this.rbD4Custom.Checked)
        {
          cFMT = JapaneseFormats.FHD30_1125;
        }
        else if (this.rbD5Custom.Checked)
        {
          cFMT = JapaneseFormats.SampleDumbEDID;
        }
        this.sDeviceCV.JapaneseFormatSettings.CustomSettings.Requested = cFMT;
        // Sends the whole SDeviceCV back on every change, not only the field just set.
        this.sDeviceCV.IAspect.Put(this.sDeviceCV);
      }
    }

    /// <summary>
    /// Designer layout: the five radio buttons sit together in plCustom, which makes them one
    /// exclusive group, while the labels are placed directly on the control; text and positions
    /// come from resources.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WZ_DeviceCVSelectControlDumbJP));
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
      // WZ_DeviceCVSelectControlDumbJP
      //
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackgroundImage = null;
      this.Controls.Add(this.lblDongleSetting);
      this.Controls.Add(this.plOptmized);
      this.Controls.Add(this.plCustom);
      this.Controls.Add(this.lblD5);
      this.Controls.Add(this.lblD4);
      this.Controls.Add(this.lblD3);
      this.Controls.Add(this.lblD2);
      this.Controls.Add(this.lblD1);
      this.Font = null;
      this.Name = "WZ_DeviceCVSelectControlDumbJP";
      this.plCustom.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
