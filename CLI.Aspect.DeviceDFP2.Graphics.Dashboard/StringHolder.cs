/*
 * A Windows Forms user control that holds localized text and images in labels and picture boxes.
 * Each control gets its content from the resources tied to StringHolder by the control's name, and
 * the fields are internal so code in the same assembly can read them. The constructor runs the
 * designer's InitializeComponent, which creates every control, applies its resources and adds it
 * to Controls. Dispose releases the components container before the base cleanup.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Dashboard
{
    /// <summary>
    /// This class is just to hold all of the strings displayed by the flat panel page with an easy way to localize them.
    /// For strings with RTF, set "XML space=preserve"
    ///		"\\n" will translate to "\n" in program (Localized \n)
    ///		"\n" will actually produce a new line in the program (Non localized \n).
    /// </summary>
    internal sealed class StringHolder : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Verbatim literal, so it is two characters, a backslash and an n, the escaped form that
        /// resource text carries.
        /// </summary>
        internal const string BSlash_BSlash_n = @"\n";	// Leave the localized version intact
        /// <summary>
        /// A single real newline character, unlike the two-character escaped form above; the two
        /// are kept apart so either can be matched or swapped.
        /// </summary>
        internal const string BSlash_n = "\n";			// Don't touch...				

        internal System.Windows.Forms.Label lblMenuText;
        internal System.Windows.Forms.PictureBox pbMenuIconDeviceDFP;
        internal System.Windows.Forms.PictureBox pbBannerImage;
        internal System.Windows.Forms.Label lblNotSupported;
        internal System.Windows.Forms.Label lblSupported;
        internal System.Windows.Forms.Label lblTroubleShoot;
        internal System.Windows.Forms.Label lblAttributes;
        internal System.Windows.Forms.PictureBox pbFullSize;
        internal System.Windows.Forms.PictureBox pbCenterTiming;
        internal System.Windows.Forms.Label lblCustom;
        internal System.Windows.Forms.Label lblStandard;
        internal System.Windows.Forms.Label lblOptimized;
        internal System.Windows.Forms.Label lblHz;
        internal System.Windows.Forms.Label lblAddModeWarning;
        internal System.Windows.Forms.Label lblReduceDVITooltip;
        internal System.Windows.Forms.Label lblAlternateDVITooltip;
        internal System.Windows.Forms.Label lblScaleImgTooltip;
        internal System.Windows.Forms.Label lblUseCenteredTimingsTooltip;
        internal System.Windows.Forms.Label lblApplyFormatTooltip;
        internal System.Windows.Forms.Label lblRemoveButtonTooltip;
        internal System.Windows.Forms.Label lblAddButtonTooltip;
        internal System.Windows.Forms.Label lblColorClarity;

        internal System.Windows.Forms.Label lbWarningMessage_revertdfp2;

        internal StringHolder()
        {
            // Must run first: until it does, every label and picture box field is null and reading
            // its Text or Image would throw.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit dispose (disposing true), while
            // base.Dispose runs in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        internal System.Windows.Forms.Label lblMenu_HDTVText;
        internal System.Windows.Forms.Label lblMenu_DVIText;
        internal System.Windows.Forms.PictureBox pbCVBannerImage;
        internal System.Windows.Forms.Label lblDispManager;
        internal System.Windows.Forms.Label lblAdd;
        /// <summary>
        /// Container released in Dispose; the null check there lets disposal proceed when it was
        /// never set.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.lblMenuText = new System.Windows.Forms.Label();
            this.pbMenuIconDeviceDFP = new System.Windows.Forms.PictureBox();
            this.pbBannerImage = new System.Windows.Forms.PictureBox();
            this.lblNotSupported = new System.Windows.Forms.Label();
            this.lblSupported = new System.Windows.Forms.Label();
            this.lblTroubleShoot = new System.Windows.Forms.Label();
            this.lblAttributes = new System.Windows.Forms.Label();
            this.pbFullSize = new System.Windows.Forms.PictureBox();
            this.pbCenterTiming = new System.Windows.Forms.PictureBox();
            this.lblCustom = new System.Windows.Forms.Label();
            this.lblStandard = new System.Windows.Forms.Label();
            this.lblHz = new System.Windows.Forms.Label();
            this.lblAddModeWarning = new System.Windows.Forms.Label();
            this.lblReduceDVITooltip = new System.Windows.Forms.Label();
            this.lblAlternateDVITooltip = new System.Windows.Forms.Label();
            this.lblScaleImgTooltip = new System.Windows.Forms.Label();
            this.lblUseCenteredTimingsTooltip = new System.Windows.Forms.Label();
            this.lblApplyFormatTooltip = new System.Windows.Forms.Label();
            this.lblRemoveButtonTooltip = new System.Windows.Forms.Label();
            this.lblAddButtonTooltip = new System.Windows.Forms.Label();
            this.lblColorClarity = new System.Windows.Forms.Label();
            this.lblMenu_HDTVText = new System.Windows.Forms.Label();
            this.lblMenu_DVIText = new System.Windows.Forms.Label();
            this.pbCVBannerImage = new System.Windows.Forms.PictureBox();
            this.lbWarningMessage_revertdfp2 = new System.Windows.Forms.Label();
            this.lblOptimized = new System.Windows.Forms.Label();
            this.lblDispManager = new System.Windows.Forms.Label();
            this.lblAdd = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenuIconDeviceDFP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFullSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCenterTiming)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCVBannerImage)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMenuText
            // 
            resources.ApplyResources(this.lblMenuText, "lblMenuText");
            this.lblMenuText.Name = "lblMenuText";
            // 
            // pbMenuIconDeviceDFP
            // 
            resources.ApplyResources(this.pbMenuIconDeviceDFP, "pbMenuIconDeviceDFP");
            this.pbMenuIconDeviceDFP.Name = "pbMenuIconDeviceDFP";
            this.pbMenuIconDeviceDFP.TabStop = false;
            // 
            // pbBannerImage
            // 
            resources.ApplyResources(this.pbBannerImage, "pbBannerImage");
            this.pbBannerImage.Name = "pbBannerImage";
            this.pbBannerImage.TabStop = false;
            // 
            // lblNotSupported
            // 
            resources.ApplyResources(this.lblNotSupported, "lblNotSupported");
            this.lblNotSupported.Name = "lblNotSupported";
            // 
            // lblSupported
            // 
            resources.ApplyResources(this.lblSupported, "lblSupported");
            this.lblSupported.Name = "lblSupported";
            // 
            // lblTroubleShoot
            // 
            resources.ApplyResources(this.lblTroubleShoot, "lblTroubleShoot");
            this.lblTroubleShoot.Name = "lblTroubleShoot";
            // 
            // lblAttributes
            // 
            resources.ApplyResources(this.lblAttributes, "lblAttributes");
            this.lblAttributes.Name = "lblAttributes";
            // 
            // pbFullSize
            // 
            resources.ApplyResources(this.pbFullSize, "pbFullSize");
            this.pbFullSize.Name = "pbFullSize";
            this.pbFullSize.TabStop = false;
            // 
            // pbCenterTiming
            // 
            resources.ApplyResources(this.pbCenterTiming, "pbCenterTiming");
            this.pbCenterTiming.Name = "pbCenterTiming";
            this.pbCenterTiming.TabStop = false;
            // 
            // lblCustom
            // 
            resources.ApplyResources(this.lblCustom, "lblCustom");
            this.lblCustom.Name = "lblCustom";
            // 
            // lblStandard
            // 
            resources.ApplyResources(this.lblStandard, "lblStandard");
            this.lblStandard.Name = "lblStandard";
            // 
            // lblHz
            // 
            resources.ApplyResources(this.lblHz, "lblHz");
            this.lblHz.Name = "lblHz";
            // 
            // lblAddModeWarning
            // 
            resources.ApplyResources(this.lblAddModeWarning, "lblAddModeWarning");
            this.lblAddModeWarning.Name = "lblAddModeWarning";
            // 
            // lblReduceDVITooltip
            // 
            resources.ApplyResources(this.lblReduceDVITooltip, "lblReduceDVITooltip");
            this.lblReduceDVITooltip.Name = "lblReduceDVITooltip";
            // 
            // lblAlternateDVITooltip
            // 
            resources.ApplyResources(this.lblAlternateDVITooltip, "lblAlternateDVITooltip");
            this.lblAlternateDVITooltip.Name = "lblAlternateDVITooltip";
            // 
            // lblScaleImgTooltip
            // 
            resources.ApplyResources(this.lblScaleImgTooltip, "lblScaleImgTooltip");
            this.lblScaleImgTooltip.Name = "lblScaleImgTooltip";
            // 
            // lblUseCenteredTimingsTooltip
            // 
            resources.ApplyResources(this.lblUseCenteredTimingsTooltip, "lblUseCenteredTimingsTooltip");
            this.lblUseCenteredTimingsTooltip.Name = "lblUseCenteredTimingsTooltip";
            // 
            // lblApplyFormatTooltip
            // 
            resources.ApplyResources(this.lblApplyFormatTooltip, "lblApplyFormatTooltip");
            this.lblApplyFormatTooltip.Name = "lblApplyFormatTooltip";
            // 
            // lblRemoveButtonTooltip
            // 
            resources.ApplyResources(this.lblRemoveButtonTooltip, "lblRemoveButtonTooltip");
            this.lblRemoveButtonTooltip.Name = "lblRemoveButtonTooltip";
            // 
            // lblAddButtonTooltip
            // 
            resources.ApplyResources(this.lblAddButtonTooltip, "lblAddButtonTooltip");
            this.lblAddButtonTooltip.Name = "lblAddButtonTooltip";
            // 
            // lblColorClarity
            // 
            resources.ApplyResources(this.lblColorClarity, "lblColorClarity");
            this.lblColorClarity.Name = "lblColorClarity";
            // 
            // lblMenu_HDTVText
            // 
            resources.ApplyResources(this.lblMenu_HDTVText, "lblMenu_HDTVText");
            this.lblMenu_HDTVText.Name = "lblMenu_HDTVText";
            // 
            // lblMenu_DVIText
            // 
            resources.ApplyResources(this.lblMenu_DVIText, "lblMenu_DVIText");
            this.lblMenu_DVIText.Name = "lblMenu_DVIText";
            // 
            // pbCVBannerImage
            // 
            resources.ApplyResources(this.pbCVBannerImage, "pbCVBannerImage");
            this.pbCVBannerImage.Name = "pbCVBannerImage";
            this.pbCVBannerImage.TabStop = false;
            // 
            // lbWarningMessage_revertdfp2
            // 
            resources.ApplyResources(this.lbWarningMessage_revertdfp2, "lbWarningMessage_revertdfp2");
            this.lbWarningMessage_revertdfp2.Name = "lbWarningMessage_revertdfp2";
            // 
            // lblOptimized
            // 
            resources.ApplyResources(this.lblOptimized, "lblOptimized");
            this.lblOptimized.Name = "lblOptimized";
            // 
            // lblDispManager
            // 
            resources.ApplyResources(this.lblDispManager, "lblDispManager");
            this.lblDispManager.Name = "lblDispManager";
            // 
            // lblAdd
            // 
            resources.ApplyResources(this.lblAdd, "lblAdd");
            this.lblAdd.Name = "lblAdd";
            // 
            // StringHolder
            // 
            this.Controls.Add(this.lblAdd);
            this.Controls.Add(this.lblDispManager);
            this.Controls.Add(this.lblOptimized);
            this.Controls.Add(this.lbWarningMessage_revertdfp2);
            this.Controls.Add(this.pbCVBannerImage);
            this.Controls.Add(this.lblMenu_DVIText);
            this.Controls.Add(this.lblMenu_HDTVText);
            this.Controls.Add(this.lblColorClarity);
            this.Controls.Add(this.lblApplyFormatTooltip);
            this.Controls.Add(this.lblRemoveButtonTooltip);
            this.Controls.Add(this.lblAddButtonTooltip);
            this.Controls.Add(this.lblUseCenteredTimingsTooltip);
            this.Controls.Add(this.lblScaleImgTooltip);
            this.Controls.Add(this.lblAlternateDVITooltip);
            this.Controls.Add(this.lblReduceDVITooltip);
            this.Controls.Add(this.lblAddModeWarning);
            this.Controls.Add(this.lblHz);
            this.Controls.Add(this.lblStandard);
            this.Controls.Add(this.lblCustom);
            this.Controls.Add(this.pbCenterTiming);
            this.Controls.Add(this.pbFullSize);
            this.Controls.Add(this.lblMenuText);
            this.Controls.Add(this.pbMenuIconDeviceDFP);
            this.Controls.Add(this.pbBannerImage);
            this.Controls.Add(this.lblNotSupported);
            this.Controls.Add(this.lblSupported);
            this.Controls.Add(this.lblTroubleShoot);
            this.Controls.Add(this.lblAttributes);
            resources.ApplyResources(this, "$this");
            this.Name = "StringHolder";
            ((System.ComponentModel.ISupportInitialize)(this.pbMenuIconDeviceDFP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFullSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCenterTiming)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCVBannerImage)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
