/*
 * Runs the wizard page that picks the output format for a dongle-connected display. The
 * constructor adds four hidden select controls to panelFormat, records pbCV's left edge and the
 * first two label texts, then hides the page. Populate reads the SDeviceCV from the given aspect.
 * By its dongle type it then picks the select control, label texts, radio buttons and picture
 * position, and shows the page. Later radio-button clicks write UseCustomSettings back through the
 * aspect's Put, while bPopulating keeps Populate's own Checked assignments from doing so.
 */
using System;
using System.Windows.Forms;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Wizard.Shared;

using VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared;


using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Wizard.Shared.Private.WZUI;
using System.ComponentModel;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Wizard
{
  /// <summary>
  /// Wizard page for dongle output formats. The four select controls share one spot at (0,0) in
  /// panelFormat, and Populate shows only the one that matches the dongle type.
  /// </summary>
  internal sealed class WZ_DeviceCVFormFormats : UserControl
  {
    /// <summary>
    /// pbCV's designer position. The basic-dongle shift is always taken from this origin, so
    /// repeated Populate calls never add up.
    /// </summary>
    private readonly Int32 baseLeft;
    /// <summary>
    /// Both are set by Populate and cleared by Destroy. radioButton_CheckedChanged reads sDeviceCV,
    /// so it depends on Populate having run.
    /// </summary>
    private IWZAspect iWZAspect;
    private SDeviceCV sDeviceCV;
    /// <summary>
    /// True only while Populate sets up the controls for the dongle type.
    /// </summary>
    private Boolean bPopulating;
    /// <summary>
    /// Source of the label texts for the dumb and JP cases and of the custom-settings tooltip; it
    /// is also handed to the two NA select controls.
    /// </summary>
    private StringHolder s;

#region CPL Controls

    /// <summary>
    /// Created in the constructor rather than by the designer. As children of panelFormat, they are
    /// disposed along with it.
    /// </summary>
    private readonly WZ_DeviceCVSelectControlSmartNA smartNASelectControl;
    private readonly WZ_DeviceCVSelectControlDumbNA dumbNASelectControl;
    private readonly WZ_DeviceCVSelectControlSmartJP smartJPSelectControl;
    private readonly WZ_DeviceCVSelectControlDumbJP dumbJPSelectControl;

#endregion

    /// <summary>
    /// Designer texts of the description labels. They are captured before any Populate overwrites
    /// them, so the smart NA case can restore them after another dongle type was shown.
    /// </summary>
    private readonly String lbl1SmartNA;
    private readonly String lbl2SmartNA;

    private System.Windows.Forms.RadioButton rbDongleSetting;
    private System.Windows.Forms.RadioButton rbCustomSetting;
    private System.Windows.Forms.PictureBox pbCV;
    private System.Windows.Forms.PictureBox pbContent;
    private System.Windows.Forms.Label lblDescription1;
    private System.Windows.Forms.Label lblDescription2;
    private System.Windows.Forms.Label lblDescription3;
    private System.Windows.Forms.Panel panelFormat;
    private System.Windows.Forms.ImageList ilContent;
    private System.ComponentModel.IContainer components;

    internal WZ_DeviceCVFormFormats(StringHolder stringHolder_)
    {
      // An exception is logged and not rethrown, so the constructor returns with every step after
      // the failing one left undone.
      try
      {
        // Must come first: panelFormat, pbCV and the labels used below are null until it runs.
        this.InitializeComponent();
        VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);

        this.s = stringHolder_;

        // ---------------------------------------------

        this.smartNASelectControl = new WZ_DeviceCVSelectControlSmartNA(this.s);
        this.smartNASelectControl.Location = new System.Drawing.Point(0, 0);
        this.smartNASelectControl.Visible = false;
        this.panelFormat.Controls.Add(this.smartNASelectControl);

        this.dumbNASelectControl = new WZ_DeviceCVSelectControlDumbNA(this.s);
        this.dumbNASelectControl.Location = new System.Drawing.Point(0, 0);
        this.dumbNASelectControl.Visible = false;
        this.panelFormat.Controls.Add(this.dumbNASelectControl);

        // The JP controls are built without the StringHolder, unlike the NA ones.
        this.smartJPSelectControl = new WZ_DeviceCVSelectControlSmartJP();
        this.smartJPSelectControl.Location = new System.Drawing.Point(0, 0);
        this.smartJPSelectControl.Visible = false;
        this.panelFormat.Controls.Add(this.smartJPSelectControl);

        this.dumbJPSelectControl = new WZ_DeviceCVSelectControlDumbJP();
        this.dumbJPSelectControl.Location = new System.Drawing.Point(0, 0);
        this.dumbJPSelectControl.Visible = false;
        this.panelFormat.Controls.Add(this.dumbJPSelectControl);

        // ---------------------------------------------

        ((System.Drawing.Bitmap)this.pbCV.Image).MakeTransparent(System.Drawing.Color.Yellow);
        IWZForm.ReSkinPictureBox(this.pbCV);
        // Captured here, before Populate ever moves pbCV.
        this.baseLeft = this.pbCV.Left;

        this.lbl1SmartNA = this.lblDescription1.Text;
        this.lbl2SmartNA = this.lblDescription2.Text;

        // ---------------------------------------------

        IWZForm.AddToolTip(this.rbCustomSetting, s.lblStrTTUseCustomSettings.Text);

        // ---------------------------------------------

        this.Dock = DockStyle.Fill;
        // Stays hidden until Populate shows it.
        this.Hide();
      }
      catch (Exception e)
      {
        LogMessages.Exception(e);
      }
    }

    /// <summary>
    /// Throws through LogMessages when iWZAspect_ is null or its SAspect is not an SDeviceCV.
    /// </summary>
    internal void Populate(IWZAspect iWZAspect_, Boolean showControls_)
    {
      if (iWZAspect_ == null)
      {
        LogMessages.ReportNullArgumentAndThrowException("_iWZAspect");
      }

      this.iWZAspect = iWZAspect_;
      // The cast to HAspect throws if the aspect is another class. The as cast instead yields null
      // when SAspect is not an SDeviceCV, and the check below reports that case.
      this.sDeviceCV = ((HAspect)this.iWZAspect).SAspect as SDeviceCV;
      if (this.sDeviceCV == null)
      {
        LogMessages.ReportNullArgumentAndThrowException("newSAspect");
      }

      // Set before the radio buttons are checked below. This makes radioButton_CheckedChanged
      // ignore those changes, so the loaded value is not written back through Put.
      this.bPopulating = true;
      // All four are hidden first. An unknown connection type falls to default and leaves none of
      // them shown.
      this.smartNASelectControl.Visible = false;
      this.dumbNASelectControl.Visible = false;
      this.smartJPSelectControl.Visible = false;
      this.dumbJPSelectControl.Visible = false;

      // Reset on every call. If the previous call showed a dumb type, pbCV sits at baseLeft - 80,
      // and a smart type now puts it back at baseLeft.
      this.pbCV.Location = new System.Drawing.Point( this.baseLeft, this.pbCV.Location.Y );

      switch (this.sDeviceCV.Connection_Type.DongleType)
      {
        case ConnectType.DP2HDMI_Smart_NA:

          this.rbCustomSetting.Visible = true;
          this.rbDongleSetting.Visible = true;
          this.lblDescription3.Visible = true;

          // Restores the captured texts, since the other cases replace both labels.
          this.lblDescription1.Text = this.lbl1SmartNA;
          this.lblDescription2.Text = this.lbl2SmartNA;

          // Checking one button unchecks the other, as radio buttons in one container do. Both
          // resulting CheckedChanged events are ignored because bPopulating is true.
          if (this.sDeviceCV.UseCustomSettings.Control.Requested)
          {
            this.rbCustomSetting.Checked = true;
          }
          else
          {
            this.rbDongleSetting.Checked = true;
          }

          this.smartNASelectControl.Visible = true;
          this.smartNASelectControl.PopulateUI(this.sDeviceCV);
          // All four controls overlap at (0,0), so the shown one is moved to the front of
          // panelFormat's z-order.
          this.smartNASelectControl.BringToFront();
          break;

        case ConnectType.DP2HDMI_Dumb_NA:

          // Dumb types offer no choice between dongle and custom settings. Both radio buttons and
          // the third label are hidden, and UseCustomSettings is neither shown nor changed.
          this.rbCustomSetting.Visible = false;
          this.rbDongleSetting.Visible = false;
          this.lblDescription3.Visible = false;

          this.lblDescription1.Text = this.s.lbl1DumbNA.Text;
          this.lblDescription2.Text = this.s.lbl2DumbNA.Text;

          // Moves pbCV 80 px left of its designer spot. For example, a baseLeft of 100 gives a
          // Left of 20.
          this.pbCV.Location = new System.Drawing.Point( this.baseLeft - 80, this.pbCV.Location.Y );

          this.dumbNASelectControl.Visible = true;
          this.dumbNASelectControl.PopulateUI(this.sDeviceCV);
          this.dumbNASelectControl.BringToFront();
          break;

        case ConnectType.DP2HDMI_Smart_JP:

          this.rbCustomSetting.Visible = true;
          this.rbDongleSetting.Visible = true;
          this.lblDescription3.Visible = true;

          // Unlike the smart NA case, both texts come from the StringHolder, not from the
          // designer.
          this.lblDescription1.Text = this.s.lbl1SmartJP.Text;
          this.lblDescription2.Text = this.s.lbl2SmartJP.Text;

          if (this.sDeviceCV.UseCustomSettings.Control.Requested)
          {
            this.rbCustomSetting.Checked = true;
          }
          else
          {
            this.rbDongleSetting.Checked = true;
          }

          this.smartJPSelectControl.Visible = true;
          this.smartJPSelectControl.PopulateUI(this.sDeviceCV);
          this.smartJPSelectControl.BringToFront();
          break;

        case ConnectType.DP2HDMI_Dumb_JP:

          this.rbCustomSetting.Visible = false;
          this.rbDongleSetting.Visible = false;
          this.lblDescription3.Visible = false;

          this.lblDescription1.Text = this.s.lbl1DumbJP.Text;
          this.lblDescription2.Text = this.s.lbl2DumbJP.Text;

          // Same 80 px shift as the dumb NA case, again measured from baseLeft.
          this.pbCV.Location = new System.Drawing.Point( this.baseLeft - 80, this.pbCV.Location.Y );

          this.dumbJPSelectControl.Visible = true;
          this.dumbJPSelectControl.PopulateUI(this.sDeviceCV);
          this.dumbJPSelectControl.BringToFront();
          break;

        default:

          // Logs instead of throwing, so the page is still shown. No select control is visible,
          // and the labels and radio buttons keep whatever the previous call left.
          LogMessages.LogError("The connection type is not a dongle!");
          break;
      }

      // Placed after the switch so it follows pbCV's final position. With pbCV at Left 20 and Top
      // 40, it lands at (50, 49).
      this.pbContent.Location = new System.Drawing.Point(this.pbCV.Left + 30, this.pbCV.Top + 9 );
      // Always the first image in ilContent, whatever the dongle type.
      this.pbContent.Image = this.ilContent.Images[0];

      // Cleared before Show, so every click from now on can reach Put.
      this.bPopulating = false;
      this.BringToFront();
      this.Show();
    }

    /// <summary>
    /// Hides the page and drops its references. The select controls are not touched here, and
    /// Populate must run again before the page is reused.
    /// </summary>
    internal void Destroy()
    {
      this.Hide();

      this.iWZAspect = null;
      this.sDeviceCV = null;
    }

    protected override void Dispose(Boolean disposing_)
    {
      if (disposing_ && (null != this.components))
      {
        // components holds the ImageList. The select controls and designer controls are disposed
        // by base.Dispose as children of this control.
        this.components.Dispose();
      }
      base.Dispose(disposing_);
    }

    /// <summary>
    /// Shared by both radio buttons, so one click raises it twice. Comparing with Requested means
    /// only the first call changes the value and calls Put; the second finds it already equal.
    /// </summary>
    private void radioButton_CheckedChanged(object sender, EventArgs e)
    {
      // Skips the Checked assignments made while Populate loads the saved state.
      if (this.bPopulating) return;

      // Reads the buttons' Checked state rather than the sender, so it does not matter which of
      // the two raised the event.
      if (this.rbCustomSetting.Checked)
      {
        if (this.sDeviceCV.UseCustomSettings.Control.Requested == false)
        {
          this.sDeviceCV.UseCustomSettings.Control.Requested = true;
          // Put receives the whole SDeviceCV, of which only Requested was changed here.
          this.sDeviceCV.IAspect.Put(this.sDeviceCV);
        }
      }
      else if (this.rbDongleSetting.Checked)
      {
        if (this.sDeviceCV.UseCustomSettings.Control.Requested)
        {
          this.sDeviceCV.UseCustomSettings.Control.Requested = false;
          this.sDeviceCV.IAspect.Put(this.sDeviceCV);
        }
      }
    }

    /// <summary>
    /// Texts, positions and the pbCV image come from the resources applied here. The constructor
    /// later moves controls and replaces label texts on top of these values, and this is where both
    /// radio buttons get the shared CheckedChanged handler.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WZ_DeviceCVFormFormats));
      this.lblDescription1 = new System.Windows.Forms.Label();
      this.lblDescription2 = new System.Windows.Forms.Label();
      this.lblDescription3 = new System.Windows.Forms.Label();
      this.rbDongleSetting = new System.Windows.Forms.RadioButton();
      this.rbCustomSetting = new System.Windows.Forms.RadioButton();
      this.pbCV = new System.Windows.Forms.PictureBox();
      this.pbContent = new System.Windows.Forms.PictureBox();
      this.panelFormat = new System.Windows.Forms.Panel();
      this.ilContent = new System.Windows.Forms.ImageList(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.pbCV)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbContent)).BeginInit();
      this.SuspendLayout();
      //
      // lblDescription1
      //
      this.lblDescription1.AccessibleDescription = null;
      this.lblDescription1.AccessibleName = null;
      resources.ApplyResources(this.lblDescription1, "lblDescription1");
      this.lblDescription1.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.lblDescription1.Font = null;
      this.lblDescription1.Name = "lblDescription1";
      //
      // lblDescription2
      //
      this.lblDescription2.AccessibleDescription = null;
      this.lblDescription2.AccessibleName = null;
      resources.ApplyResources(this.lblDescription2, "lblDescription2");
      this.lblDescription2.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.lblDescription2.Font = null;
      this.lblDescription2.Name = "lblDescription2";
      //
      // lblDescription3
      //
      this.lblDescription3.AccessibleDescription = null;
      this.lblDescription3.AccessibleName = null;
      resources.ApplyResources(this.lblDescription3, "lblDescription3");
      this.lblDescription3.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.lblDescription3.Font = null;
      this.lblDescription3.Name = "lblDescription3";
      //
      // rbDongleSetting
      //
      this.rbDongleSetting.AccessibleDescription = null;
      this.rbDongleSetting.AccessibleName = null;
      resources.ApplyResources(this.rbDongleSetting, "rbDongleSetting");
      this.rbDongleSetting.BackgroundImage = null;
      this.rbDongleSetting.Font = null;
      this.rbDongleSetting.Name = "rbDongleSetting";
      this.rbDongleSetting.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
      //
      // rbCustomSetting
      //
      this.rbCustomSetting.AccessibleDescription = null;
      this.rbCustomSetting.AccessibleName = null;
      resources.ApplyResources(this.rbCustomSetting, "rbCustomSetting");
      this.rbCustomSetting.BackgroundImage = null;
      this.rbCustomSetting.Font = null;
      this.rbCustomSetting.Name = "rbCustomSetting";
      this.rbCustomSetting.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
      //
      // pbCV
      //
      this.pbCV.AccessibleDescription = null;
      this.pbCV.AccessibleName = null;
      resources.ApplyResources(this.pbCV, "pbCV");
      this.pbCV.BackgroundImage = null;
      this.pbCV.Font = null;
      this.pbCV.ImageLocation = null;
      this.pbCV.Name = "pbCV";
      this.pbCV.TabStop = false;
      //
      // pbContent
      //
      this.pbContent.AccessibleDescription = null;
      this.pbContent.AccessibleName = null;
      resources.ApplyResources(this.pbContent, "pbContent");
      this.pbContent.BackgroundImage = null;
      this.pbContent.Font = null;
      this.pbContent.ImageLocation = null;
      this.pbContent.Name = "pbContent";
      this.pbContent.TabStop = false;
      //
      // panelFormat
      //
      this.panelFormat.AccessibleDescription = null;
      this.panelFormat.AccessibleName = null;
      resources.ApplyResources(this.panelFormat, "panelFormat");
      this.panelFormat.BackgroundImage = null;
      this.panelFormat.Font = null;
      this.panelFormat.Name = "panelFormat";
      //
      // ilContent
      //
      this.ilContent.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilContent.ImageStream")));
      this.ilContent.TransparentColor = System.Drawing.Color.Transparent;
      this.ilContent.Images.SetKeyName(0, "");
      this.ilContent.Images.SetKeyName(1, "");
      this.ilContent.Images.SetKeyName(2, "");
      //
      // WZ_DeviceCVFormFormats
      //
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackgroundImage = null;
      this.Controls.Add(this.panelFormat);
      this.Controls.Add(this.pbContent);
      this.Controls.Add(this.pbCV);
      this.Controls.Add(this.rbCustomSetting);
      this.Controls.Add(this.rbDongleSetting);
      this.Controls.Add(this.lblDescription3);
      this.Controls.Add(this.lblDescription2);
      this.Controls.Add(this.lblDescription1);
      this.Font = null;
      this.Name = "WZ_DeviceCVFormFormats";
      ((System.ComponentModel.ISupportInitialize)(this.pbCV)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbContent)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
