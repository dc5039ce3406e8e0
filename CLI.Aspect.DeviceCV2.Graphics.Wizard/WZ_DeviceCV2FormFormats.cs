/*
 * A wizard page that shows the format choices for a CV2 device connected through a dongle. The
 * constructor builds four selection controls (smart and dumb, NA and JP), stacks them hidden at
 * the top-left of panelFormat, and records the starting left edge of pbCV and the designer texts
 * of the first two description labels. Populate must receive an aspect whose SAspect is an
 * SDeviceCV2. It shows at most one selection control, chosen by the connection's dongle type, then
 * sets the labels, the radio buttons and the picture positions, and shows the page. When the user
 * changes a radio button, UseCustomSettings is written back through IAspect.Put, except while
 * bPopulating is set; Destroy hides the page and drops the stored references.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Component.Wizard.Shared;
using WZUI = VELVIVEX.CLI.Component.Wizard.Shared.Private.WZUI;

using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Wizard
{
    internal sealed class WZ_DeviceCV2FormFormats : UserControl
    {
        /// <summary>
        /// Left edge of pbCV as laid out by InitializeComponent. Populate moves pbCV back to this
        /// value on every call, so the 80-pixel shift used for DVI dongles never builds up over
        /// repeated calls.
        /// </summary>
        private readonly int baseLeft;
        #region variables

        /// <summary>
        /// Aspect given to the last Populate call; Destroy sets it back to null.
        /// </summary>
        IWZAspect                              iWZAspect;

        /// <summary>
        /// Structure taken from the aspect in Populate. radioButton_CheckedChanged reads its
        /// UseCustomSettings request and writes it, so Populate has to run before the user can
        /// change the radio buttons.
        /// </summary>
        SDeviceCV2                              sDeviceCV2;

        /// <summary>
        /// True if there are UI updates in process and events should not (re)trigger.
        /// </summary>
        bool bPopulating;

        /// <summary>
        /// Supplies the tooltip text and the label texts for the dumb NA and both JP variants, and
        /// is handed to the two NA selection controls.
        /// </summary>
        StringHolder s;

        /// <summary>
        /// All four controls are children of panelFormat at (0,0) and lie on top of one another;
        /// Populate hides all four and then shows and brings to front only the one that matches the
        /// dongle type.
        /// </summary>
        readonly WZ_DeviceCV2SelectControlSmartNA        smartNASelectControl;
        readonly WZ_DeviceCV2SelectControlDumbNA         dumbNASelectControl;
        readonly WZ_DeviceCV2SelectControlSmartJP        smartJPSelectControl;
        readonly WZ_DeviceCV2SelectControlDumbJP         dumbJPSelectControl;

        /// <summary>
        /// Designer texts of lblDescription1 and lblDescription2, saved in the constructor. The
        /// other cases overwrite these labels with strings from s, so the smart NA case restores
        /// them from these fields.
        /// </summary>
        readonly string lbl1SmartNA;
        readonly string lbl2SmartNA;

        #endregion variables

        #region constructor/finalizer

        /// <summary>
        /// Constructor.
        /// </summary>
        internal WZ_DeviceCV2FormFormats(StringHolder stringHolder_)
        {
            // An exception during construction is passed to Services.Exception instead of being
            // thrown to the caller.
            try
            {
                // Must run first, because the following lines use panelFormat, pbCV, the labels
                // and rbCustomSetting, which it creates.
                InitializeComponent();

                s = stringHolder_;

                // SMART SELECT CONTROL
                this.smartNASelectControl                           = new WZ_DeviceCV2SelectControlSmartNA(this.s);
                this.smartNASelectControl.Location                  = new System.Drawing.Point(0, 0);
                // Every selection control starts hidden; Populate decides which one to show.
                this.smartNASelectControl.Visible                   = false;   // initialize
                this.panelFormat.Controls.Add(this.smartNASelectControl);

                // DUMB SELECT CONTROL
                this.dumbNASelectControl                            = new WZ_DeviceCV2SelectControlDumbNA(this.s);
                this.dumbNASelectControl.Location                   = new System.Drawing.Point(0, 0);
                this.dumbNASelectControl.Visible                    = false;   // initialize
                this.panelFormat.Controls.Add(this.dumbNASelectControl);

                // SMART SELECT CONTROL
                this.smartJPSelectControl                           = new WZ_DeviceCV2SelectControlSmartJP();
                this.smartJPSelectControl.Location                  = new System.Drawing.Point(0, 0);
                this.smartJPSelectControl.Visible                   = false;   // initialize
                this.panelFormat.Controls.Add(this.smartJPSelectControl);

                // DUMB SELECT CONTROL
                this.dumbJPSelectControl                            = new WZ_DeviceCV2SelectControlDumbJP();
                this.dumbJPSelectControl.Location                   = new System.Drawing.Point(0, 0);
                this.dumbJPSelectControl.Visible                    = false;   // initialize
                this.panelFormat.Controls.Add(this.dumbJPSelectControl);

                (this.pbCV.Image          as System.Drawing.Bitmap).MakeTransparent(System.Drawing.Color.Yellow);

                // Reskins pbCV after its yellow pixels have been made transparent.
                WZUI.IWZForm.ReSkinPictureBox(this.pbCV);

                // Read after InitializeComponent, so the value includes the layout applied from
                // the resources.
                this.baseLeft = pbCV.Left;
                this.lbl1SmartNA = this.lblDescription1.Text;
                this.lbl2SmartNA = this.lblDescription2.Text;

                WZUI.IWZForm.AddToolTip(this.rbCustomSetting, s.lblStrTTUseCustomSettings.Text);

                // Fills its parent, so the page takes the whole area of the host.
                this.Dock                                   = DockStyle.Fill;

                // The page stays hidden until Populate calls Show.
                this.Hide();
            }
            catch (Exception exception)
            {
                Services.Exception(exception);
            }
        }
        #endregion constructor/finalizer

        #region methods
        /// <summary>
        /// Populate the user controls. 
        /// </summary>
        /// <param name="iWZAspect_">IWZAspect instance.</param>
        /// <param name="showControls_">true if we want all controls to be enabled; false if it should be a display-only wizard.</param>
        internal void Populate(IWZAspect iWZAspect_, bool showControls_)
        {
            // A null aspect is reported through Services before anything is stored.
            if (iWZAspect_ == null)
            {
                Services.ReportNullArgumentAndThrowException("_iWZAspect");
            }
            this.iWZAspect = iWZAspect_;

            // The cast to HAspect fails for any other aspect type; `as` gives null when SAspect is
            // not an SDeviceCV2, and the next check handles that case.
            this.sDeviceCV2 = ((VELVIVEX.CLI.Foundation.HAspect)this.iWZAspect).SAspect as SDeviceCV2;

            if (this.sDeviceCV2 == null)
            {
                Services.ReportNullArgumentAndThrowException("newSAspect");
            }

            // Set before any radio button is touched, so the Checked assignments below do not
            // reach radioButton_CheckedChanged and cause a Put.
            this.bPopulating = true;

            // Clears whatever an earlier Populate call showed.
            this.smartNASelectControl.Visible           = false;
            this.dumbNASelectControl.Visible            = false;
            this.smartJPSelectControl.Visible           = false;
            this.dumbJPSelectControl.Visible            = false;

            // Resets the position first, because only the DVI cases move pbCV.
            this.pbCV.Location = new Point(this.baseLeft, this.pbCV.Location.Y);

            // The HDMI cases show the choice between custom and dongle settings with
            // lblDescription3. The DVI cases hide those three controls and move pbCV 80 pixels to
            // the left.
            switch (this.sDeviceCV2.Connection_Type.DongleType)
            {
                case ConnectType.ct_HDMI_WITH_NA:
                    this.rbCustomSetting.Visible            = true;
                    this.rbDongleSetting.Visible            = true;
                    this.lblDescription3.Visible            = true;
                    this.lblDescription1.Text               = this.lbl1SmartNA;
                    this.lblDescription2.Text               = this.lbl2SmartNA;
                    // The stored request selects the radio button. Both buttons share this form as
                    // their container, so checking one unchecks the other.
                    if ( sDeviceCV2.UseCustomSettings.Control.Requested )
                        this.rbCustomSetting.Checked            = true;
                    else
                        this.rbDongleSetting.Checked            = true;
                    this.smartNASelectControl.Visible       = true;
                    this.smartNASelectControl.PopulateUI( this.sDeviceCV2 );
                    this.smartNASelectControl.BringToFront();
                    break;

                case ConnectType.ct_DVI_WITH_NA:
                    this.rbCustomSetting.Visible            = false;
                    this.rbDongleSetting.Visible            = false;
                    this.lblDescription3.Visible            = false;
                    this.lblDescription1.Text               = this.s.lbl1DumbNA.Text;
                    this.lblDescription2.Text               = this.s.lbl2DumbNA.Text;
                    // For example, if baseLeft is 200, pbCV moves to x=120, and pbContent below is
                    // placed at x=150.
                    this.pbCV.Location = new Point(this.baseLeft - 80, this.pbCV.Location.Y);
                    this.dumbNASelectControl.Visible        = true;
                    this.dumbNASelectControl.PopulateUI(this.sDeviceCV2);
                    this.dumbNASelectControl.BringToFront();
                    break;

                case ConnectType.ct_HDMI_WITH_JP:
                    this.rbCustomSetting.Visible            = true;
                    this.rbDongleSetting.Visible            = true;
                    this.lblDescription3.Visible            = true;
                    this.lblDescription1.Text               = this.s.lbl1SmartJP.Text;
                    this.lblDescription2.Text               = this.s.lbl2SmartJP.Text;
                    if ( sDeviceCV2.UseCustomSettings.Control.Requested )
                        this.rbCustomSetting.Checked            = true;
                    else
                        this.rbDongleSetting.Checked = true;
                    this.smartJPSelectControl.Visible       = true;
                    this.smartJPSelectControl.PopulateUI(this.sDeviceCV2);
                    this.smartJPSelectControl.BringToFront();
                    break;

                case ConnectType.ct_DVI_WITH_JP:
                    this.rbCustomSetting.Visible            = false;
                    this.rbDongleSetting.Visible            = false;
                    this.lblDescription3.Visible            = false;
                    this.lblDescription1.Text               = this.s.lbl1DumbJP.Text;
                    this.lblDescription2.Text               = this.s.lbl2DumbJP.Text;
                    this.pbCV.Location = new Point(this.baseLeft - 80, this.pbCV.Location.Y);
                    this.dumbJPSelectControl.Visible        = true;
                    this.dumbJPSelectControl.PopulateUI(this.sDeviceCV2);
                    this.dumbJPSelectControl.BringToFront();
                    break;

                // Any other connection type leaves all four selection controls hidden and the
                // labels as the previous call set them; the case is only logged.
                default:
                    Services.LogError("The connection type is not a dongle!");
                    break;
            }

            // pbContent sits on pbCV at an offset of (30, 9), so it moves with the DVI shift; it
            // always shows the first of the three images in ilContent.
            this.pbContent.Location                 = new Point( this.pbCV.Left + 30, this.pbCV.Top + 9 );
            this.pbContent.Image                    = this.ilContent.Images[0];

            // Cleared before Show, so any radio button change made by the user after this point is
            // written back.
            this.bPopulating    = false;

            this.BringToFront();
            this.Show();
        }

        /// <summary>
        /// Destroy the user controls. 
        /// </summary>
        internal void Destroy()
        {
            // Hides the page and releases the stored aspect and structure; the selection controls
            // are left as they are.
            this.Hide();

            this.iWZAspect   = null;
            this.sDeviceCV2  = null;
        }
        #endregion methods

        #region protected methods

        /// <summary>
        /// Clean up all resources being used.
        /// </summary>
        protected override void Dispose(bool disposing_)
        {
            // Only on explicit disposal: the components container holds ilContent. The base call
            // then disposes the child controls.
            if (disposing_)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing_);
        }
        #endregion protected methods

        #region UI event handling
        /// <summary>
        /// A radiobutton has been checked.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Ignores the changes that Populate makes itself.
            if (this.bPopulating)
                return;

            // Both radio buttons share this handler, so one click can raise it twice. Comparing
            // with the stored request first means Put runs only when the value really changes.
            if (this.rbCustomSetting.Checked)
            {
                if (!this.sDeviceCV2.UseCustomSettings.Control.Requested)
                {
                    this.sDeviceCV2.UseCustomSettings.Control.Requested = true;
                    // Sends the changed structure back through its own aspect.
                    this.sDeviceCV2.IAspect.Put(this.sDeviceCV2);

                }
            }
            else if (this.rbDongleSetting.Checked)
            {
                if (this.sDeviceCV2.UseCustomSettings.Control.Requested)
                {
                    this.sDeviceCV2.UseCustomSettings.Control.Requested = false;
                    this.sDeviceCV2.IAspect.Put(this.sDeviceCV2);
                }
            }


        }
        #endregion UI event handling

        #region Component Designer generated code

        private System.Windows.Forms.RadioButton rbDongleSetting;
        private System.Windows.Forms.RadioButton rbCustomSetting;
        private System.Windows.Forms.PictureBox pbCV;
        private System.Windows.Forms.PictureBox pbContent;
        private System.Windows.Forms.Label lblDescription1;
        private System.Windows.Forms.Label lblDescription2;
        private System.Windows.Forms.Label lblDescription3;
        private System.Windows.Forms.Panel panelFormat;
        /// <summary>
        /// Holds three images loaded from the resources; Populate only ever uses index 0.
        /// </summary>
        private System.Windows.Forms.ImageList ilContent;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WZ_DeviceCV2FormFormats));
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
            this.lblDescription1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblDescription1, "lblDescription1");
            this.lblDescription1.Name = "lblDescription1";
            // 
            // lblDescription2
            // 
            this.lblDescription2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblDescription2, "lblDescription2");
            this.lblDescription2.Name = "lblDescription2";
            // 
            // lblDescription3
            // 
            this.lblDescription3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblDescription3, "lblDescription3");
            this.lblDescription3.Name = "lblDescription3";
            // 
            // rbDongleSetting
            // 
            resources.ApplyResources(this.rbDongleSetting, "rbDongleSetting");
            this.rbDongleSetting.Name = "rbDongleSetting";
            this.rbDongleSetting.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbCustomSetting
            // 
            resources.ApplyResources(this.rbCustomSetting, "rbCustomSetting");
            this.rbCustomSetting.Name = "rbCustomSetting";
            this.rbCustomSetting.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // pbCV
            // 
            resources.ApplyResources(this.pbCV, "pbCV");
            this.pbCV.Name = "pbCV";
            this.pbCV.TabStop = false;
            // 
            // pbContent
            // 
            resources.ApplyResources(this.pbContent, "pbContent");
            this.pbContent.Name = "pbContent";
            this.pbContent.TabStop = false;
            // 
            // panelFormat
            // 
            resources.ApplyResources(this.panelFormat, "panelFormat");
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
            // WZ_DeviceCV2FormFormats
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelFormat);
            this.Controls.Add(this.pbContent);
            this.Controls.Add(this.pbCV);
            this.Controls.Add(this.rbCustomSetting);
            this.Controls.Add(this.rbDongleSetting);
            this.Controls.Add(this.lblDescription3);
            this.Controls.Add(this.lblDescription2);
            this.Controls.Add(this.lblDescription1);
            this.Name = "WZ_DeviceCV2FormFormats";
            ((System.ComponentModel.ISupportInitialize)(this.pbCV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbContent)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
