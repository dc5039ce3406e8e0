namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Wizard
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    //! dummy form
    public class StringHolder : Form
    {
        internal System.Windows.Forms.Label lblstrVideoPlayback;
        internal System.Windows.Forms.Label lblstrFullscreen;
        internal System.Windows.Forms.Label lblstrSame;
        internal System.Windows.Forms.Label lblstrStandard;
        internal System.Windows.Forms.Label lblstrInfoLine1;
        internal System.Windows.Forms.Label lblstrInfoLine2;
        internal System.Windows.Forms.Label lblstrTask1;
        internal System.Windows.Forms.Label lblstrTask2;
        internal System.Windows.Forms.Label lblstrPreset3;
        internal System.Windows.Forms.Label lblstrCustom;
        internal System.Windows.Forms.Label lblstrPreset2;
        internal System.Windows.Forms.Label lblstrPreset1;
        internal System.Windows.Forms.Label lblAdjustTitle;
        internal System.Windows.Forms.Label lblAdjustSubtitle;
        internal System.Windows.Forms.Label lblVideoModeTitle;
        internal System.Windows.Forms.Label lblVideoModeSubtitle;
        internal System.Windows.Forms.Label lblstrTTSourceVideo;
        internal System.Windows.Forms.Label lblstrTTCloneMode;
        internal System.Windows.Forms.Label lblstrTTExtendedMode;
        internal System.Windows.Forms.Label lblstrTTFullScreen;
        internal System.Windows.Forms.Label lblstrTTPresets;
        internal System.Windows.Forms.Label lblCloneMode;
        internal System.Windows.Forms.Label lblEXtended;
        internal System.Windows.Forms.Label lblstrDualMode;
        internal System.Windows.Forms.Label lblstrPreset4;
        internal System.Windows.Forms.Label lblstrTTApplication;
        internal System.Windows.Forms.Label lblDuplicateMode;
        internal System.Windows.Forms.Label lblstrDuplicateMode;
        internal PictureBox pbMenuItem;

        internal StringHolder()
        {
            this.InitializeComponent();
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.lblstrVideoPlayback = new System.Windows.Forms.Label();
            this.lblstrFullscreen = new System.Windows.Forms.Label();
            this.lblstrSame = new System.Windows.Forms.Label();
            this.lblstrStandard = new System.Windows.Forms.Label();
            this.lblstrInfoLine1 = new System.Windows.Forms.Label();
            this.lblstrInfoLine2 = new System.Windows.Forms.Label();
            this.lblstrTask1 = new System.Windows.Forms.Label();
            this.lblstrTask2 = new System.Windows.Forms.Label();
            this.lblstrPreset3 = new System.Windows.Forms.Label();
            this.lblstrCustom = new System.Windows.Forms.Label();
            this.lblstrPreset2 = new System.Windows.Forms.Label();
            this.lblstrPreset1 = new System.Windows.Forms.Label();
            this.lblAdjustTitle = new System.Windows.Forms.Label();
            this.lblAdjustSubtitle = new System.Windows.Forms.Label();
            this.lblVideoModeTitle = new System.Windows.Forms.Label();
            this.lblVideoModeSubtitle = new System.Windows.Forms.Label();
            this.lblstrTTSourceVideo = new System.Windows.Forms.Label();
            this.lblstrTTCloneMode = new System.Windows.Forms.Label();
            this.lblstrTTExtendedMode = new System.Windows.Forms.Label();
            this.lblstrTTFullScreen = new System.Windows.Forms.Label();
            this.lblstrTTPresets = new System.Windows.Forms.Label();
            this.lblCloneMode = new System.Windows.Forms.Label();
            this.lblEXtended = new System.Windows.Forms.Label();
            this.pbMenuItem = new System.Windows.Forms.PictureBox();
            this.lblstrDualMode = new System.Windows.Forms.Label();
            this.lblstrPreset4 = new System.Windows.Forms.Label();
            this.lblstrTTApplication = new System.Windows.Forms.Label();
            this.lblDuplicateMode = new System.Windows.Forms.Label();
            this.lblstrDuplicateMode = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenuItem)).BeginInit();
            this.SuspendLayout();
            // 
            // lblstrVideoPlayback
            // 
            resources.ApplyResources(this.lblstrVideoPlayback, "lblstrVideoPlayback");
            this.lblstrVideoPlayback.Name = "lblstrVideoPlayback";
            // 
            // lblstrFullscreen
            // 
            resources.ApplyResources(this.lblstrFullscreen, "lblstrFullscreen");
            this.lblstrFullscreen.Name = "lblstrFullscreen";
            // 
            // lblstrSame
            // 
            resources.ApplyResources(this.lblstrSame, "lblstrSame");
            this.lblstrSame.Name = "lblstrSame";
            // 
            // lblstrStandard
            // 
            resources.ApplyResources(this.lblstrStandard, "lblstrStandard");
            this.lblstrStandard.Name = "lblstrStandard";
            // 
            // lblstrInfoLine1
            // 
            this.lblstrInfoLine1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrInfoLine1, "lblstrInfoLine1");
            this.lblstrInfoLine1.Name = "lblstrInfoLine1";
            // 
            // lblstrInfoLine2
            // 
            resources.ApplyResources(this.lblstrInfoLine2, "lblstrInfoLine2");
            this.lblstrInfoLine2.Name = "lblstrInfoLine2";
            // 
            // lblstrTask1
            // 
            resources.ApplyResources(this.lblstrTask1, "lblstrTask1");
            this.lblstrTask1.Name = "lblstrTask1";
            // 
            // lblstrTask2
            // 
            resources.ApplyResources(this.lblstrTask2, "lblstrTask2");
            this.lblstrTask2.Name = "lblstrTask2";
            // 
            // lblstrPreset3
            // 
            resources.ApplyResources(this.lblstrPreset3, "lblstrPreset3");
            this.lblstrPreset3.Name = "lblstrPreset3";
            // 
            // lblstrCustom
            // 
            resources.ApplyResources(this.lblstrCustom, "lblstrCustom");
            this.lblstrCustom.Name = "lblstrCustom";
            // 
            // lblstrPreset2
            // 
            resources.ApplyResources(this.lblstrPreset2, "lblstrPreset2");
            this.lblstrPreset2.Name = "lblstrPreset2";
            // 
            // lblstrPreset1
            // 
            resources.ApplyResources(this.lblstrPreset1, "lblstrPreset1");
            this.lblstrPreset1.Name = "lblstrPreset1";
            // 
            // lblAdjustTitle
            // 
            this.lblAdjustTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblAdjustTitle, "lblAdjustTitle");
            this.lblAdjustTitle.Name = "lblAdjustTitle";
            // 
            // lblAdjustSubtitle
            // 
            this.lblAdjustSubtitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblAdjustSubtitle, "lblAdjustSubtitle");
            this.lblAdjustSubtitle.Name = "lblAdjustSubtitle";
            // 
            // lblVideoModeTitle
            // 
            this.lblVideoModeTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblVideoModeTitle, "lblVideoModeTitle");
            this.lblVideoModeTitle.Name = "lblVideoModeTitle";
            // 
            // lblVideoModeSubtitle
            // 
            this.lblVideoModeSubtitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblVideoModeSubtitle, "lblVideoModeSubtitle");
            this.lblVideoModeSubtitle.Name = "lblVideoModeSubtitle";
            // 
            // lblstrTTSourceVideo
            // 
            resources.ApplyResources(this.lblstrTTSourceVideo, "lblstrTTSourceVideo");
            this.lblstrTTSourceVideo.Name = "lblstrTTSourceVideo";
            // 
            // lblstrTTCloneMode
            // 
            resources.ApplyResources(this.lblstrTTCloneMode, "lblstrTTCloneMode");
            this.lblstrTTCloneMode.Name = "lblstrTTCloneMode";
            // 
            // lblstrTTExtendedMode
            // 
            this.lblstrTTExtendedMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTExtendedMode, "lblstrTTExtendedMode");
            this.lblstrTTExtendedMode.Name = "lblstrTTExtendedMode";
            // 
            // lblstrTTFullScreen
            // 
            resources.ApplyResources(this.lblstrTTFullScreen, "lblstrTTFullScreen");
            this.lblstrTTFullScreen.Name = "lblstrTTFullScreen";
            // 
            // lblstrTTPresets
            // 
            resources.ApplyResources(this.lblstrTTPresets, "lblstrTTPresets");
            this.lblstrTTPresets.Name = "lblstrTTPresets";
            // 
            // lblCloneMode
            // 
            resources.ApplyResources(this.lblCloneMode, "lblCloneMode");
            this.lblCloneMode.Name = "lblCloneMode";
            // 
            // lblEXtended
            // 
            resources.ApplyResources(this.lblEXtended, "lblEXtended");
            this.lblEXtended.Name = "lblEXtended";
            // 
            // pbMenuItem
            // 
            resources.ApplyResources(this.pbMenuItem, "pbMenuItem");
            this.pbMenuItem.Name = "pbMenuItem";
            this.pbMenuItem.TabStop = false;
            // 
            // lblstrDualMode
            // 
            resources.ApplyResources(this.lblstrDualMode, "lblstrDualMode");
            this.lblstrDualMode.Name = "lblstrDualMode";
            // 
            // lblstrPreset4
            // 
            resources.ApplyResources(this.lblstrPreset4, "lblstrPreset4");
            this.lblstrPreset4.Name = "lblstrPreset4";
            // 
            // lblstrTTApplication
            // 
            resources.ApplyResources(this.lblstrTTApplication, "lblstrTTApplication");
            this.lblstrTTApplication.Name = "lblstrTTApplication";
            // 
            // lblDuplicateMode
            // 
            resources.ApplyResources(this.lblDuplicateMode, "lblDuplicateMode");
            this.lblDuplicateMode.Name = "lblDuplicateMode";
            // 
            // lblstrDuplicateMode
            // 
            resources.ApplyResources(this.lblstrDuplicateMode, "lblstrDuplicateMode");
            this.lblstrDuplicateMode.Name = "lblstrDuplicateMode";
            // 
            // StringHolder
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblstrDuplicateMode);
            this.Controls.Add(this.lblDuplicateMode);
            this.Controls.Add(this.lblstrTTApplication);
            this.Controls.Add(this.lblstrPreset4);
            this.Controls.Add(this.lblstrDualMode);
            this.Controls.Add(this.pbMenuItem);
            this.Controls.Add(this.lblEXtended);
            this.Controls.Add(this.lblCloneMode);
            this.Controls.Add(this.lblstrTTPresets);
            this.Controls.Add(this.lblstrTTFullScreen);
            this.Controls.Add(this.lblstrTTExtendedMode);
            this.Controls.Add(this.lblstrTTCloneMode);
            this.Controls.Add(this.lblstrTTSourceVideo);
            this.Controls.Add(this.lblVideoModeSubtitle);
            this.Controls.Add(this.lblVideoModeTitle);
            this.Controls.Add(this.lblAdjustSubtitle);
            this.Controls.Add(this.lblAdjustTitle);
            this.Controls.Add(this.lblstrPreset3);
            this.Controls.Add(this.lblstrCustom);
            this.Controls.Add(this.lblstrPreset2);
            this.Controls.Add(this.lblstrPreset1);
            this.Controls.Add(this.lblstrTask2);
            this.Controls.Add(this.lblstrTask1);
            this.Controls.Add(this.lblstrInfoLine2);
            this.Controls.Add(this.lblstrInfoLine1);
            this.Controls.Add(this.lblstrStandard);
            this.Controls.Add(this.lblstrSame);
            this.Controls.Add(this.lblstrFullscreen);
            this.Controls.Add(this.lblstrVideoPlayback);
            this.Name = "StringHolder";
            ((System.ComponentModel.ISupportInitialize)(this.pbMenuItem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }

}
