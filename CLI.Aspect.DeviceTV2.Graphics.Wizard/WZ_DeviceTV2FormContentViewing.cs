/*
 * Shows a choice between desktop and video viewing for one SDeviceTV2 and writes the user's choice
 * back to the aspect. The constructor builds the controls and sets the two preview images.
 * Populate must run before any user input, because it stores the IWZAspect and SDeviceTV2 that
 * rb_CheckedChanged later changes. Populate sets the radio buttons from VideoMode.Requested while
 * bPopulating is set, so that the change events it raises are ignored. rb_CheckedChanged flips
 * Requested and calls IAspect.Put. Destroy hides the form and drops both references.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Wizard
{
    ////////////////////
    // WZ_DeviceTV2FormContentViewing //
    ////////////////////

    /// <summary>
    /// it represents the view in the MVC pattern
    /// </summary>
    internal sealed class WZ_DeviceTV2FormContentViewing
        : UserControl
    {
        // The parent wizard aspect.
        private IWZAspect IWZAspect;

        // The aspect data.
        private SDeviceTV2 sDeviceTV2;

        // Set while the form gets populated.
        private bool bPopulating;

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

        /// <summary>
        /// Handles container of designer generated objects.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructs instances of the WZ_DeviceTV2FormContentViewing class objects.
        /// </summary>
        internal WZ_DeviceTV2FormContentViewing(StringHolder stringHolder_)
        {
            InitializeComponent();

            // Index 0 is the desktop picture and index 1 the video picture, so the image stream
            // must hold at least two images.
            this.pbDesktop.Image = this.ilContentViewing.Images[0];
            this.pbVideo.Image = this.ilContentViewing.Images[1];

            // The help button is hidden here whatever the resources set.
            btnHelp.Visible = false;
        }

        /// <summary>
        /// View.Populate populates the components with the specified SDeviceTV2 data.
        /// Model data is represented in a viewable manner through components in View.
        /// Model data can also be manipulated through components in View.
        /// </summary>
        /// <param name="iWZAspect_">the WZAspect object</param>
        /// <param name="showControls_">true/false if FE controls are to be displayed</param>
        internal void Populate(IWZAspect iWZAspect_, bool showControls_)
        {
            if (iWZAspect_ == null)
            {
                Services.ReportNullArgumentAndThrowException("_iWZAspect");
            }
            IWZAspect = iWZAspect_;

            // The as cast gives null for any aspect that is not an SDeviceTV2, and that case is
            // rejected below.
            this.sDeviceTV2 = IWZAspect.SAspect as SDeviceTV2;
            if (sDeviceTV2 == null)
            {
                Services.ReportNullArgumentAndThrowException("newSAspect");
            }

            // Setting Checked below raises CheckedChanged on both buttons; this flag makes
            // rb_CheckedChanged return at once, so loading the form never puts a value back to the
            // aspect.
            this.bPopulating = true;

            if (sDeviceTV2.ScreenAdjustment.VideoMode.Requested == true)
            {
                this.rbDesktop.Checked = false;
                this.rbVideo.Checked = true;
            }
            else
            {
                this.rbDesktop.Checked = true;
                this.rbVideo.Checked = false;
            }

            // The label sits beside rbVideo only if video mode is requested, supported and
            // adjustable. For example, with Requested true but Supported false, rbVideo is checked
            // yet the label is placed beside rbDesktop.
            if (sDeviceTV2.ScreenAdjustment.VideoMode.Requested == true &&
                sDeviceTV2.VideoModeSupported.Supported == true &&
                sDeviceTV2.ScreenAdjustment.VideoMode.Adjustable == true)
            {
                // The label is placed 4 pixels right of the button and level with its top edge.
                this.lblCurrentSetting.Location = new Point(this.rbVideo.Right + 4, this.rbVideo.Top);
            }
            else
            {
                this.lblCurrentSetting.Location = new Point(this.rbDesktop.Right + 4, this.rbDesktop.Top);
            }

            this.BringToFront();
            this.Show();

            this.bPopulating = false;
        }

        /// <summary>
        /// Destroys WZ_DeviceTV2FormContentViewing class instance.
        /// </summary>
        internal void Destroy()
        {
            this.Hide();
            IWZAspect = null;
            sDeviceTV2 = null;
        }

        /// <summary>
        /// Disposes components that implement the IDisposable interface.
        /// </summary>
        /// <param name="disposing_"></param>
        protected override void Dispose(bool disposing_)
        {
            if (disposing_ && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing_);
        }

        /// <summary>
        /// Handles CheckedChanged event of the radiobuttons:
        ///     - rbDesktop
        ///     - rbVideo
        ///     also called at UI loading.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            // The handler gets called when this form gets populated too!
            if (this.bPopulating == true)
            {
                return;
            }

            // The case labels match the Name values set in InitializeComponent.
            RadioButton rb = sender as RadioButton;

            if (rb != null)
            {
                switch (rb.Name)
                {
                    case "rbDesktop":
                        {
                            // The handler does not read rb.Checked. One click raises the event for
                            // both the button being cleared and the button being checked. The
                            // Requested test makes the cleared button's event do nothing: with
                            // Requested false, a click on rbVideo passes through the rbDesktop
                            // case unchanged, then sets true in the rbVideo case. So each click
                            // leads to one Put.
                            if (this.sDeviceTV2.ScreenAdjustment.VideoMode.Requested == true)
                            {
                                this.sDeviceTV2.ScreenAdjustment.VideoMode.Requested = false;
                                // The changed SDeviceTV2 is sent back through its own IAspect.
                                this.sDeviceTV2.IAspect.Put(this.sDeviceTV2);
                            }
                        }
                        break;
                    case "rbVideo":
                        {
                            if (this.sDeviceTV2.ScreenAdjustment.VideoMode.Requested == false)
                            {
                                this.sDeviceTV2.ScreenAdjustment.VideoMode.Requested = true;
                                this.sDeviceTV2.IAspect.Put(this.sDeviceTV2);
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// DO NOT MODIFY CONTENTS OF THIS METHOD
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WZ_DeviceTV2FormContentViewing));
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
            // WZ_DeviceTV2FormContentViewing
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
            this.Name = "WZ_DeviceTV2FormContentViewing";
            ((System.ComponentModel.ISupportInitialize)(this.pbVideo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDesktop)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
