namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics {
    /// <summary>
    /// Class VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.StringHolder.
    /// </summary>
    internal class StringHolder : System.Windows.Forms.UserControl {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        internal System.Windows.Forms.PictureBox pbLogo;
        internal System.Windows.Forms.Label lblStrDisplaySettingsStepTitleVideo;
        internal System.Windows.Forms.Label lblStrDisplaySettingsStepDescriptionVideo;
        internal System.Windows.Forms.Label lblStrDisplaySettingsStepTitleDesktop;
        internal System.Windows.Forms.Label lblStrDisplaySettingsStepDescriptionDesktop;
        internal System.Windows.Forms.Label lblStrDesktopModeSelectionTaskTitle;
        internal System.Windows.Forms.Label lblStrDisplaySettingsTaskTitle;
        internal System.Windows.Forms.Label lblStrDesktopRotationTaskTitle;
        internal System.Windows.Forms.Label lblStrDesktopConfigurationTaskTitle;
        internal System.Windows.Forms.Label lblStrDetectionStepTitle;
        internal System.Windows.Forms.Label lblStrDetectionStepDescription;
        internal System.Windows.Forms.Label lblStrDesktopModeSelectionStepTitle;
        internal System.Windows.Forms.Label lblStrDesktopModeSelectionStepDescription;
        internal System.Windows.Forms.Label lblStrDesktopAreaStepTitle;
        internal System.Windows.Forms.Label lblStrDesktopAreaStepDescription;
        internal System.Windows.Forms.Label lblStrDesktopRotationStepTitle;
        internal System.Windows.Forms.Label lblStrDesktopConfigurationStepDescription;
        internal System.Windows.Forms.ImageList ilMenuIcon;
        internal System.Windows.Forms.Label lblStrMenuText;
        internal System.Windows.Forms.Label lblStrDesktopConfigurationStepTitle;
        internal System.Windows.Forms.Label lblStrDesktopRotationStepDescription;
        internal System.Windows.Forms.Label lblStrDesktopModeSelectionTaskDescription;
        internal System.Windows.Forms.Label lblStrDisplaySettingsTaskDescription;
        internal System.Windows.Forms.Label lblStrDesktopRotationTaskDescription;
        internal System.Windows.Forms.Label lblStrDesktopConfigurationTaskDescription;
        internal System.Windows.Forms.Label lblStrDesktopModeSelectionTaskUnavailable;
        internal System.Windows.Forms.Label lblStrDisplaySettingsTaskUnavailable;
        internal System.Windows.Forms.Label lblStrDesktopRotationTaskUnavailable;
        internal System.Windows.Forms.Label lblStrDesktopConfigurationTaskUnavailable;
        internal System.Windows.Forms.Label lblStrEasyTaskTitle;
        internal System.Windows.Forms.Label lblStrTaskDescription;
        internal System.Windows.Forms.Label lblStrTTIdentify;
        internal System.Windows.Forms.Label lblstrMain;
        internal System.Windows.Forms.Label lblstrClone;
        internal System.Windows.Forms.Label lblstrRightmost;
        internal System.Windows.Forms.Label lblstrDesktop;
        internal System.Windows.Forms.Label lblstrDefaultTV;
        internal System.Windows.Forms.Label lblstrDefaultLCD;
        internal System.Windows.Forms.Label lblstrDefaultDFP;
        internal System.Windows.Forms.Label lblstrDefaultCV;
        internal System.Windows.Forms.Label lblstrDefaultCRT;
        internal System.Windows.Forms.Label lblStrNone;
        internal System.Windows.Forms.Label lblStrCV;
        internal System.Windows.Forms.Label lblStrDFP;
        internal System.Windows.Forms.Label lblStrIntegratedLCD;
        internal System.Windows.Forms.Label lblStrTV;
        internal System.Windows.Forms.Label lblStrLCD;
        internal System.Windows.Forms.Label lblStrCRT;
        internal System.Windows.Forms.Label lblStrSVideo;
        internal System.Windows.Forms.Label lblStrDigital;
        internal System.Windows.Forms.Label lblStrComposite;
        internal System.Windows.Forms.Label lblStrAnalog;
        internal System.Windows.Forms.Label lblStrTTEnable;
        internal System.Windows.Forms.Label lblStrComponentVideo;
        internal System.Windows.Forms.Label lblStrDescription1ExtendQuick;
        internal System.Windows.Forms.Label lblStrDescription1ExtendEasy;
        internal System.Windows.Forms.Label lblStrDescription1HStretch;
        internal System.Windows.Forms.Label lblStrDescription1Clone;
        internal System.Windows.Forms.Label lblStrDescription1Single;
        internal System.Windows.Forms.Label lblStrRefreshRate;
        internal System.Windows.Forms.Label lblstrHZ;
        internal System.Windows.Forms.Label lblstrLow;
        internal System.Windows.Forms.Label lblstrMedium;
        internal System.Windows.Forms.Label lblstrHigh;
        internal System.Windows.Forms.Label lblstrColorDepth;
        internal System.Windows.Forms.Label lblStrTTDesktopArea;
        internal System.Windows.Forms.PictureBox pbCRTOn;
        internal System.Windows.Forms.PictureBox pbCRTOff;
        internal System.Windows.Forms.PictureBox pbTVOn;
        internal System.Windows.Forms.PictureBox pbTVOff;
        internal System.Windows.Forms.PictureBox pbLCDOn;
        internal System.Windows.Forms.PictureBox pbLCDOff;
        internal System.Windows.Forms.PictureBox pbIntegratedLCDOn;
        internal System.Windows.Forms.PictureBox pbIntegratedLCDOff;
        internal System.Windows.Forms.PictureBox pbDFPOn;
        internal System.Windows.Forms.PictureBox pbDFPOff;
        internal System.Windows.Forms.PictureBox pbCVOn;
        internal System.Windows.Forms.PictureBox pbCVOff;
        internal System.Windows.Forms.PictureBox pbCRT;
        internal System.Windows.Forms.PictureBox pbTV;
        internal System.Windows.Forms.PictureBox pbLCD;
        internal System.Windows.Forms.PictureBox pbIntegratedLCD;
        internal System.Windows.Forms.PictureBox pbDFP;
        internal System.Windows.Forms.PictureBox pbCV;
        internal System.Windows.Forms.PictureBox pbPrimary0;
        internal System.Windows.Forms.PictureBox pbPrimary90;
        internal System.Windows.Forms.PictureBox pbSecondary0;
        internal System.Windows.Forms.PictureBox pbSecondary90;
        internal System.Windows.Forms.Label lblstrIdentify;
        internal System.Windows.Forms.Label lblstrEnable;
        internal System.Windows.Forms.Label lblstrPrimary;
        internal System.Windows.Forms.Label lblStrHDMI;
        internal System.Windows.Forms.Label lblStrDisplayPort;
        internal System.Windows.Forms.Label lblStrDVI;
        internal System.Windows.Forms.Label lblstrErrEnableDisp2;
        internal System.Windows.Forms.Label lblstrErrEnable;
        internal System.Windows.Forms.Label lblstrErrEnableDisp;
        internal System.Windows.Forms.Label lblExtendedDesktop;
        internal System.Windows.Forms.Label lblClone;
        internal System.Windows.Forms.Label lblHorizontalStretch;
        internal System.Windows.Forms.Label lblVideo;
        internal System.Windows.Forms.Label lblSingleDisplay;
        internal System.Windows.Forms.PictureBox pbPrimaryStretch90;
        internal System.Windows.Forms.PictureBox pbPrimaryStretch0;
        internal System.Windows.Forms.PictureBox pbSecondaryStretch90;
        internal System.Windows.Forms.PictureBox pbSecondaryStretch0;
        internal System.Windows.Forms.Label lblstrLower;
        internal System.Windows.Forms.Label lblstrDuplicate;
        internal System.Windows.Forms.Label lblDuplicate;
        internal System.Windows.Forms.Label lblStrDesktopModeSelectionTaskDescriptionWin7;
        internal System.Windows.Forms.Label lblStrTTPortrait;
        internal System.Windows.Forms.Label lblStrTTLandscape;
        internal System.Windows.Forms.Label lblStrTaskDescriptionVLD;
        internal StringHolder()
            : base() {
            this.InitializeComponent();
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
        }
        /// <summary>
        /// Dispose(bool isDisposing_).
        /// </summary>
        /// <param name="isDisposing_">bool isDisposing_.</param>
        protected override void Dispose(bool isDisposing_) {
            if (isDisposing_) {
                if (this.components != null) {
                    this.components.Dispose();
                }
            }
            base.Dispose(isDisposing_);
        }
        /// <summary>
        /// InitializeComponent().
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.lblStrDesktopModeSelectionStepTitle = new System.Windows.Forms.Label();
            this.lblStrDesktopModeSelectionStepDescription = new System.Windows.Forms.Label();
            this.lblStrDesktopAreaStepTitle = new System.Windows.Forms.Label();
            this.lblStrDesktopAreaStepDescription = new System.Windows.Forms.Label();
            this.lblStrDesktopRotationStepTitle = new System.Windows.Forms.Label();
            this.lblStrDesktopRotationStepDescription = new System.Windows.Forms.Label();
            this.lblStrDesktopConfigurationStepTitle = new System.Windows.Forms.Label();
            this.lblStrDesktopConfigurationStepDescription = new System.Windows.Forms.Label();
            this.lblStrDisplaySettingsStepTitleVideo = new System.Windows.Forms.Label();
            this.lblStrDisplaySettingsStepDescriptionVideo = new System.Windows.Forms.Label();
            this.lblStrDisplaySettingsStepTitleDesktop = new System.Windows.Forms.Label();
            this.lblStrDisplaySettingsStepDescriptionDesktop = new System.Windows.Forms.Label();
            this.lblStrDesktopModeSelectionTaskTitle = new System.Windows.Forms.Label();
            this.lblStrDisplaySettingsTaskTitle = new System.Windows.Forms.Label();
            this.lblStrDesktopRotationTaskTitle = new System.Windows.Forms.Label();
            this.lblStrDesktopConfigurationTaskTitle = new System.Windows.Forms.Label();
            this.lblStrDetectionStepTitle = new System.Windows.Forms.Label();
            this.lblStrDetectionStepDescription = new System.Windows.Forms.Label();
            this.ilMenuIcon = new System.Windows.Forms.ImageList(this.components);
            this.lblStrMenuText = new System.Windows.Forms.Label();
            this.lblStrDesktopModeSelectionTaskDescription = new System.Windows.Forms.Label();
            this.lblStrDisplaySettingsTaskDescription = new System.Windows.Forms.Label();
            this.lblStrDesktopRotationTaskDescription = new System.Windows.Forms.Label();
            this.lblStrDesktopConfigurationTaskDescription = new System.Windows.Forms.Label();
            this.lblStrDesktopModeSelectionTaskUnavailable = new System.Windows.Forms.Label();
            this.lblStrDisplaySettingsTaskUnavailable = new System.Windows.Forms.Label();
            this.lblStrDesktopRotationTaskUnavailable = new System.Windows.Forms.Label();
            this.lblStrDesktopConfigurationTaskUnavailable = new System.Windows.Forms.Label();
            this.lblStrEasyTaskTitle = new System.Windows.Forms.Label();
            this.lblStrTaskDescription = new System.Windows.Forms.Label();
            this.lblStrTTIdentify = new System.Windows.Forms.Label();
            this.lblstrMain = new System.Windows.Forms.Label();
            this.lblstrClone = new System.Windows.Forms.Label();
            this.lblstrRightmost = new System.Windows.Forms.Label();
            this.lblstrDesktop = new System.Windows.Forms.Label();
            this.lblstrDefaultTV = new System.Windows.Forms.Label();
            this.lblstrDefaultLCD = new System.Windows.Forms.Label();
            this.lblstrDefaultDFP = new System.Windows.Forms.Label();
            this.lblstrDefaultCV = new System.Windows.Forms.Label();
            this.lblstrDefaultCRT = new System.Windows.Forms.Label();
            this.lblStrNone = new System.Windows.Forms.Label();
            this.lblStrCV = new System.Windows.Forms.Label();
            this.lblStrDFP = new System.Windows.Forms.Label();
            this.lblStrIntegratedLCD = new System.Windows.Forms.Label();
            this.lblStrTV = new System.Windows.Forms.Label();
            this.lblStrLCD = new System.Windows.Forms.Label();
            this.lblStrCRT = new System.Windows.Forms.Label();
            this.lblStrSVideo = new System.Windows.Forms.Label();
            this.lblStrDigital = new System.Windows.Forms.Label();
            this.lblStrComposite = new System.Windows.Forms.Label();
            this.lblStrAnalog = new System.Windows.Forms.Label();
            this.lblStrTTEnable = new System.Windows.Forms.Label();
            this.lblStrComponentVideo = new System.Windows.Forms.Label();
            this.lblStrDescription1ExtendQuick = new System.Windows.Forms.Label();
            this.lblStrDescription1ExtendEasy = new System.Windows.Forms.Label();
            this.lblStrDescription1HStretch = new System.Windows.Forms.Label();
            this.lblStrDescription1Clone = new System.Windows.Forms.Label();
            this.lblStrDescription1Single = new System.Windows.Forms.Label();
            this.lblStrRefreshRate = new System.Windows.Forms.Label();
            this.lblstrHZ = new System.Windows.Forms.Label();
            this.lblstrLow = new System.Windows.Forms.Label();
            this.lblstrMedium = new System.Windows.Forms.Label();
            this.lblstrHigh = new System.Windows.Forms.Label();
            this.lblstrColorDepth = new System.Windows.Forms.Label();
            this.lblStrTTDesktopArea = new System.Windows.Forms.Label();
            this.pbCRTOff = new System.Windows.Forms.PictureBox();
            this.pbCRTOn = new System.Windows.Forms.PictureBox();
            this.pbTVOn = new System.Windows.Forms.PictureBox();
            this.pbTVOff = new System.Windows.Forms.PictureBox();
            this.pbLCDOn = new System.Windows.Forms.PictureBox();
            this.pbLCDOff = new System.Windows.Forms.PictureBox();
            this.pbIntegratedLCDOn = new System.Windows.Forms.PictureBox();
            this.pbIntegratedLCDOff = new System.Windows.Forms.PictureBox();
            this.pbDFPOn = new System.Windows.Forms.PictureBox();
            this.pbDFPOff = new System.Windows.Forms.PictureBox();
            this.pbCVOn = new System.Windows.Forms.PictureBox();
            this.pbCVOff = new System.Windows.Forms.PictureBox();
            this.pbCRT = new System.Windows.Forms.PictureBox();
            this.pbTV = new System.Windows.Forms.PictureBox();
            this.pbLCD = new System.Windows.Forms.PictureBox();
            this.pbDFP = new System.Windows.Forms.PictureBox();
            this.pbCV = new System.Windows.Forms.PictureBox();
            this.pbIntegratedLCD = new System.Windows.Forms.PictureBox();
            this.pbPrimary0 = new System.Windows.Forms.PictureBox();
            this.pbPrimary90 = new System.Windows.Forms.PictureBox();
            this.pbSecondary0 = new System.Windows.Forms.PictureBox();
            this.pbSecondary90 = new System.Windows.Forms.PictureBox();
            this.lblstrIdentify = new System.Windows.Forms.Label();
            this.lblstrEnable = new System.Windows.Forms.Label();
            this.lblstrPrimary = new System.Windows.Forms.Label();
            this.lblStrHDMI = new System.Windows.Forms.Label();
            this.lblStrDisplayPort = new System.Windows.Forms.Label();
            this.lblStrDVI = new System.Windows.Forms.Label();
            this.lblstrErrEnableDisp2 = new System.Windows.Forms.Label();
            this.lblstrErrEnable = new System.Windows.Forms.Label();
            this.lblstrErrEnableDisp = new System.Windows.Forms.Label();
            this.lblExtendedDesktop = new System.Windows.Forms.Label();
            this.lblClone = new System.Windows.Forms.Label();
            this.lblHorizontalStretch = new System.Windows.Forms.Label();
            this.lblVideo = new System.Windows.Forms.Label();
            this.lblSingleDisplay = new System.Windows.Forms.Label();
            this.pbPrimaryStretch0 = new System.Windows.Forms.PictureBox();
            this.pbPrimaryStretch90 = new System.Windows.Forms.PictureBox();
            this.pbSecondaryStretch90 = new System.Windows.Forms.PictureBox();
            this.pbSecondaryStretch0 = new System.Windows.Forms.PictureBox();
            this.lblstrLower = new System.Windows.Forms.Label();
            this.lblstrDuplicate = new System.Windows.Forms.Label();
            this.lblDuplicate = new System.Windows.Forms.Label();
            this.lblStrDesktopModeSelectionTaskDescriptionWin7 = new System.Windows.Forms.Label();
            this.lblStrTTPortrait = new System.Windows.Forms.Label();
            this.lblStrTTLandscape = new System.Windows.Forms.Label();
            this.lblStrTaskDescriptionVLD = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCRTOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCRTOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTVOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTVOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLCDOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLCDOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIntegratedLCDOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIntegratedLCDOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDFPOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDFPOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCVOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCVOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCRT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLCD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDFP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIntegratedLCD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPrimary0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPrimary90)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSecondary0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSecondary90)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPrimaryStretch0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPrimaryStretch90)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSecondaryStretch90)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSecondaryStretch0)).BeginInit();
            this.SuspendLayout();
            // 
            // pbLogo
            // 
            resources.ApplyResources(this.pbLogo, "pbLogo");
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.TabStop = false;
            // 
            // lblStrDesktopModeSelectionStepTitle
            // 
            this.lblStrDesktopModeSelectionStepTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDesktopModeSelectionStepTitle, "lblStrDesktopModeSelectionStepTitle");
            this.lblStrDesktopModeSelectionStepTitle.Name = "lblStrDesktopModeSelectionStepTitle";
            // 
            // lblStrDesktopModeSelectionStepDescription
            // 
            this.lblStrDesktopModeSelectionStepDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDesktopModeSelectionStepDescription, "lblStrDesktopModeSelectionStepDescription");
            this.lblStrDesktopModeSelectionStepDescription.Name = "lblStrDesktopModeSelectionStepDescription";
            // 
            // lblStrDesktopAreaStepTitle
            // 
            this.lblStrDesktopAreaStepTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDesktopAreaStepTitle, "lblStrDesktopAreaStepTitle");
            this.lblStrDesktopAreaStepTitle.Name = "lblStrDesktopAreaStepTitle";
            // 
            // lblStrDesktopAreaStepDescription
            // 
            this.lblStrDesktopAreaStepDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDesktopAreaStepDescription, "lblStrDesktopAreaStepDescription");
            this.lblStrDesktopAreaStepDescription.Name = "lblStrDesktopAreaStepDescription";
            // 
            // lblStrDesktopRotationStepTitle
            // 
            this.lblStrDesktopRotationStepTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDesktopRotationStepTitle, "lblStrDesktopRotationStepTitle");
            this.lblStrDesktopRotationStepTitle.Name = "lblStrDesktopRotationStepTitle";
            // 
            // lblStrDesktopRotationStepDescription
            // 
            this.lblStrDesktopRotationStepDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDesktopRotationStepDescription, "lblStrDesktopRotationStepDescription");
            this.lblStrDesktopRotationStepDescription.Name = "lblStrDesktopRotationStepDescription";
            // 
            // lblStrDesktopConfigurationStepTitle
            // 
            this.lblStrDesktopConfigurationStepTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDesktopConfigurationStepTitle, "lblStrDesktopConfigurationStepTitle");
            this.lblStrDesktopConfigurationStepTitle.Name = "lblStrDesktopConfigurationStepTitle";
            // 
            // lblStrDesktopConfigurationStepDescription
            // 
            this.lblStrDesktopConfigurationStepDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDesktopConfigurationStepDescription, "lblStrDesktopConfigurationStepDescription");
            this.lblStrDesktopConfigurationStepDescription.Name = "lblStrDesktopConfigurationStepDescription";
            // 
            // lblStrDisplaySettingsStepTitleVideo
            // 
            this.lblStrDisplaySettingsStepTitleVideo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDisplaySettingsStepTitleVideo, "lblStrDisplaySettingsStepTitleVideo");
            this.lblStrDisplaySettingsStepTitleVideo.Name = "lblStrDisplaySettingsStepTitleVideo";
            // 
            // lblStrDisplaySettingsStepDescriptionVideo
            // 
            this.lblStrDisplaySettingsStepDescriptionVideo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDisplaySettingsStepDescriptionVideo, "lblStrDisplaySettingsStepDescriptionVideo");
            this.lblStrDisplaySettingsStepDescriptionVideo.Name = "lblStrDisplaySettingsStepDescriptionVideo";
            // 
            // lblStrDisplaySettingsStepTitleDesktop
            // 
            this.lblStrDisplaySettingsStepTitleDesktop.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDisplaySettingsStepTitleDesktop, "lblStrDisplaySettingsStepTitleDesktop");
            this.lblStrDisplaySettingsStepTitleDesktop.Name = "lblStrDisplaySettingsStepTitleDesktop";
            // 
            // lblStrDisplaySettingsStepDescriptionDesktop
            // 
            this.lblStrDisplaySettingsStepDescriptionDesktop.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDisplaySettingsStepDescriptionDesktop, "lblStrDisplaySettingsStepDescriptionDesktop");
            this.lblStrDisplaySettingsStepDescriptionDesktop.Name = "lblStrDisplaySettingsStepDescriptionDesktop";
            // 
            // lblStrDesktopModeSelectionTaskTitle
            // 
            this.lblStrDesktopModeSelectionTaskTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDesktopModeSelectionTaskTitle, "lblStrDesktopModeSelectionTaskTitle");
            this.lblStrDesktopModeSelectionTaskTitle.Name = "lblStrDesktopModeSelectionTaskTitle";
            // 
            // lblStrDisplaySettingsTaskTitle
            // 
            this.lblStrDisplaySettingsTaskTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDisplaySettingsTaskTitle, "lblStrDisplaySettingsTaskTitle");
            this.lblStrDisplaySettingsTaskTitle.Name = "lblStrDisplaySettingsTaskTitle";
            // 
            // lblStrDesktopRotationTaskTitle
            // 
            this.lblStrDesktopRotationTaskTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDesktopRotationTaskTitle, "lblStrDesktopRotationTaskTitle");
            this.lblStrDesktopRotationTaskTitle.Name = "lblStrDesktopRotationTaskTitle";
            // 
            // lblStrDesktopConfigurationTaskTitle
            // 
            this.lblStrDesktopConfigurationTaskTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDesktopConfigurationTaskTitle, "lblStrDesktopConfigurationTaskTitle");
            this.lblStrDesktopConfigurationTaskTitle.Name = "lblStrDesktopConfigurationTaskTitle";
            // 
            // lblStrDetectionStepTitle
            // 
            this.lblStrDetectionStepTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDetectionStepTitle, "lblStrDetectionStepTitle");
            this.lblStrDetectionStepTitle.Name = "lblStrDetectionStepTitle";
            // 
            // lblStrDetectionStepDescription
            // 
            this.lblStrDetectionStepDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDetectionStepDescription, "lblStrDetectionStepDescription");
            this.lblStrDetectionStepDescription.Name = "lblStrDetectionStepDescription";
            // 
            // ilMenuIcon
            // 
            this.ilMenuIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMenuIcon.ImageStream")));
            this.ilMenuIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.ilMenuIcon.Images.SetKeyName(0, "");
            // 
            // lblStrMenuText
            // 
            this.lblStrMenuText.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrMenuText, "lblStrMenuText");
            this.lblStrMenuText.Name = "lblStrMenuText";
            // 
            // lblStrDesktopModeSelectionTaskDescription
            // 
            this.lblStrDesktopModeSelectionTaskDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDesktopModeSelectionTaskDescription, "lblStrDesktopModeSelectionTaskDescription");
            this.lblStrDesktopModeSelectionTaskDescription.Name = "lblStrDesktopModeSelectionTaskDescription";
            // 
            // lblStrDisplaySettingsTaskDescription
            // 
            this.lblStrDisplaySettingsTaskDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDisplaySettingsTaskDescription, "lblStrDisplaySettingsTaskDescription");
            this.lblStrDisplaySettingsTaskDescription.Name = "lblStrDisplaySettingsTaskDescription";
            // 
            // lblStrDesktopRotationTaskDescription
            // 
            this.lblStrDesktopRotationTaskDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDesktopRotationTaskDescription, "lblStrDesktopRotationTaskDescription");
            this.lblStrDesktopRotationTaskDescription.Name = "lblStrDesktopRotationTaskDescription";
            // 
            // lblStrDesktopConfigurationTaskDescription
            // 
            this.lblStrDesktopConfigurationTaskDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDesktopConfigurationTaskDescription, "lblStrDesktopConfigurationTaskDescription");
            this.lblStrDesktopConfigurationTaskDescription.Name = "lblStrDesktopConfigurationTaskDescription";
            // 
            // lblStrDesktopModeSelectionTaskUnavailable
            // 
            this.lblStrDesktopModeSelectionTaskUnavailable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDesktopModeSelectionTaskUnavailable, "lblStrDesktopModeSelectionTaskUnavailable");
            this.lblStrDesktopModeSelectionTaskUnavailable.Name = "lblStrDesktopModeSelectionTaskUnavailable";
            // 
            // lblStrDisplaySettingsTaskUnavailable
            // 
            this.lblStrDisplaySettingsTaskUnavailable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDisplaySettingsTaskUnavailable, "lblStrDisplaySettingsTaskUnavailable");
            this.lblStrDisplaySettingsTaskUnavailable.Name = "lblStrDisplaySettingsTaskUnavailable";
            // 
            // lblStrDesktopRotationTaskUnavailable
            // 
            this.lblStrDesktopRotationTaskUnavailable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDesktopRotationTaskUnavailable, "lblStrDesktopRotationTaskUnavailable");
            this.lblStrDesktopRotationTaskUnavailable.Name = "lblStrDesktopRotationTaskUnavailable";
            // 
            // lblStrDesktopConfigurationTaskUnavailable
            // 
            this.lblStrDesktopConfigurationTaskUnavailable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDesktopConfigurationTaskUnavailable, "lblStrDesktopConfigurationTaskUnavailable");
            this.lblStrDesktopConfigurationTaskUnavailable.Name = "lblStrDesktopConfigurationTaskUnavailable";
            // 
            // lblStrEasyTaskTitle
            // 
            this.lblStrEasyTaskTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrEasyTaskTitle, "lblStrEasyTaskTitle");
            this.lblStrEasyTaskTitle.Name = "lblStrEasyTaskTitle";
            // 
            // lblStrTaskDescription
            // 
            this.lblStrTaskDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrTaskDescription, "lblStrTaskDescription");
            this.lblStrTaskDescription.Name = "lblStrTaskDescription";
            // 
            // lblStrTTIdentify
            // 
            resources.ApplyResources(this.lblStrTTIdentify, "lblStrTTIdentify");
            this.lblStrTTIdentify.Name = "lblStrTTIdentify";
            // 
            // lblstrMain
            // 
            resources.ApplyResources(this.lblstrMain, "lblstrMain");
            this.lblstrMain.Name = "lblstrMain";
            // 
            // lblstrClone
            // 
            resources.ApplyResources(this.lblstrClone, "lblstrClone");
            this.lblstrClone.Name = "lblstrClone";
            // 
            // lblstrRightmost
            // 
            resources.ApplyResources(this.lblstrRightmost, "lblstrRightmost");
            this.lblstrRightmost.Name = "lblstrRightmost";
            // 
            // lblstrDesktop
            // 
            resources.ApplyResources(this.lblstrDesktop, "lblstrDesktop");
            this.lblstrDesktop.Name = "lblstrDesktop";
            // 
            // lblstrDefaultTV
            // 
            this.lblstrDefaultTV.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrDefaultTV, "lblstrDefaultTV");
            this.lblstrDefaultTV.Name = "lblstrDefaultTV";
            // 
            // lblstrDefaultLCD
            // 
            this.lblstrDefaultLCD.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrDefaultLCD, "lblstrDefaultLCD");
            this.lblstrDefaultLCD.Name = "lblstrDefaultLCD";
            // 
            // lblstrDefaultDFP
            // 
            this.lblstrDefaultDFP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrDefaultDFP, "lblstrDefaultDFP");
            this.lblstrDefaultDFP.Name = "lblstrDefaultDFP";
            // 
            // lblstrDefaultCV
            // 
            this.lblstrDefaultCV.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrDefaultCV, "lblstrDefaultCV");
            this.lblstrDefaultCV.Name = "lblstrDefaultCV";
            // 
            // lblstrDefaultCRT
            // 
            this.lblstrDefaultCRT.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrDefaultCRT, "lblstrDefaultCRT");
            this.lblstrDefaultCRT.Name = "lblstrDefaultCRT";
            // 
            // lblStrNone
            // 
            resources.ApplyResources(this.lblStrNone, "lblStrNone");
            this.lblStrNone.Name = "lblStrNone";
            // 
            // lblStrCV
            // 
            resources.ApplyResources(this.lblStrCV, "lblStrCV");
            this.lblStrCV.Name = "lblStrCV";
            // 
            // lblStrDFP
            // 
            resources.ApplyResources(this.lblStrDFP, "lblStrDFP");
            this.lblStrDFP.Name = "lblStrDFP";
            // 
            // lblStrIntegratedLCD
            // 
            resources.ApplyResources(this.lblStrIntegratedLCD, "lblStrIntegratedLCD");
            this.lblStrIntegratedLCD.Name = "lblStrIntegratedLCD";
            // 
            // lblStrTV
            // 
            resources.ApplyResources(this.lblStrTV, "lblStrTV");
            this.lblStrTV.Name = "lblStrTV";
            // 
            // lblStrLCD
            // 
            resources.ApplyResources(this.lblStrLCD, "lblStrLCD");
            this.lblStrLCD.Name = "lblStrLCD";
            // 
            // lblStrCRT
            // 
            resources.ApplyResources(this.lblStrCRT, "lblStrCRT");
            this.lblStrCRT.Name = "lblStrCRT";
            // 
            // lblStrSVideo
            // 
            resources.ApplyResources(this.lblStrSVideo, "lblStrSVideo");
            this.lblStrSVideo.Name = "lblStrSVideo";
            // 
            // lblStrDigital
            // 
            resources.ApplyResources(this.lblStrDigital, "lblStrDigital");
            this.lblStrDigital.Name = "lblStrDigital";
            // 
            // lblStrComposite
            // 
            resources.ApplyResources(this.lblStrComposite, "lblStrComposite");
            this.lblStrComposite.Name = "lblStrComposite";
            // 
            // lblStrAnalog
            // 
            resources.ApplyResources(this.lblStrAnalog, "lblStrAnalog");
            this.lblStrAnalog.Name = "lblStrAnalog";
            // 
            // lblStrTTEnable
            // 
            resources.ApplyResources(this.lblStrTTEnable, "lblStrTTEnable");
            this.lblStrTTEnable.Name = "lblStrTTEnable";
            // 
            // lblStrComponentVideo
            // 
            resources.ApplyResources(this.lblStrComponentVideo, "lblStrComponentVideo");
            this.lblStrComponentVideo.Name = "lblStrComponentVideo";
            // 
            // lblStrDescription1ExtendQuick
            // 
            this.lblStrDescription1ExtendQuick.BackColor = System.Drawing.SystemColors.Control;
            this.lblStrDescription1ExtendQuick.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDescription1ExtendQuick, "lblStrDescription1ExtendQuick");
            this.lblStrDescription1ExtendQuick.Name = "lblStrDescription1ExtendQuick";
            // 
            // lblStrDescription1ExtendEasy
            // 
            this.lblStrDescription1ExtendEasy.BackColor = System.Drawing.SystemColors.Control;
            this.lblStrDescription1ExtendEasy.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDescription1ExtendEasy, "lblStrDescription1ExtendEasy");
            this.lblStrDescription1ExtendEasy.Name = "lblStrDescription1ExtendEasy";
            // 
            // lblStrDescription1HStretch
            // 
            this.lblStrDescription1HStretch.BackColor = System.Drawing.SystemColors.Control;
            this.lblStrDescription1HStretch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDescription1HStretch, "lblStrDescription1HStretch");
            this.lblStrDescription1HStretch.Name = "lblStrDescription1HStretch";
            // 
            // lblStrDescription1Clone
            // 
            this.lblStrDescription1Clone.BackColor = System.Drawing.SystemColors.Control;
            this.lblStrDescription1Clone.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDescription1Clone, "lblStrDescription1Clone");
            this.lblStrDescription1Clone.Name = "lblStrDescription1Clone";
            // 
            // lblStrDescription1Single
            // 
            this.lblStrDescription1Single.BackColor = System.Drawing.SystemColors.Control;
            this.lblStrDescription1Single.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDescription1Single, "lblStrDescription1Single");
            this.lblStrDescription1Single.Name = "lblStrDescription1Single";
            // 
            // lblStrRefreshRate
            // 
            this.lblStrRefreshRate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrRefreshRate, "lblStrRefreshRate");
            this.lblStrRefreshRate.Name = "lblStrRefreshRate";
            // 
            // lblstrHZ
            // 
            resources.ApplyResources(this.lblstrHZ, "lblstrHZ");
            this.lblstrHZ.Name = "lblstrHZ";
            // 
            // lblstrLow
            // 
            resources.ApplyResources(this.lblstrLow, "lblstrLow");
            this.lblstrLow.Name = "lblstrLow";
            // 
            // lblstrMedium
            // 
            resources.ApplyResources(this.lblstrMedium, "lblstrMedium");
            this.lblstrMedium.Name = "lblstrMedium";
            // 
            // lblstrHigh
            // 
            resources.ApplyResources(this.lblstrHigh, "lblstrHigh");
            this.lblstrHigh.Name = "lblstrHigh";
            // 
            // lblstrColorDepth
            // 
            resources.ApplyResources(this.lblstrColorDepth, "lblstrColorDepth");
            this.lblstrColorDepth.Name = "lblstrColorDepth";
            // 
            // lblStrTTDesktopArea
            // 
            resources.ApplyResources(this.lblStrTTDesktopArea, "lblStrTTDesktopArea");
            this.lblStrTTDesktopArea.Name = "lblStrTTDesktopArea";
            // 
            // pbCRTOff
            // 
            resources.ApplyResources(this.pbCRTOff, "pbCRTOff");
            this.pbCRTOff.Name = "pbCRTOff";
            this.pbCRTOff.TabStop = false;
            // 
            // pbCRTOn
            // 
            resources.ApplyResources(this.pbCRTOn, "pbCRTOn");
            this.pbCRTOn.Name = "pbCRTOn";
            this.pbCRTOn.TabStop = false;
            // 
            // pbTVOn
            // 
            resources.ApplyResources(this.pbTVOn, "pbTVOn");
            this.pbTVOn.Name = "pbTVOn";
            this.pbTVOn.TabStop = false;
            // 
            // pbTVOff
            // 
            resources.ApplyResources(this.pbTVOff, "pbTVOff");
            this.pbTVOff.Name = "pbTVOff";
            this.pbTVOff.TabStop = false;
            // 
            // pbLCDOn
            // 
            resources.ApplyResources(this.pbLCDOn, "pbLCDOn");
            this.pbLCDOn.Name = "pbLCDOn";
            this.pbLCDOn.TabStop = false;
            // 
            // pbLCDOff
            // 
            resources.ApplyResources(this.pbLCDOff, "pbLCDOff");
            this.pbLCDOff.Name = "pbLCDOff";
            this.pbLCDOff.TabStop = false;
            // 
            // pbIntegratedLCDOn
            // 
            resources.ApplyResources(this.pbIntegratedLCDOn, "pbIntegratedLCDOn");
            this.pbIntegratedLCDOn.Name = "pbIntegratedLCDOn";
            this.pbIntegratedLCDOn.TabStop = false;
            // 
            // pbIntegratedLCDOff
            // 
            resources.ApplyResources(this.pbIntegratedLCDOff, "pbIntegratedLCDOff");
            this.pbIntegratedLCDOff.Name = "pbIntegratedLCDOff";
            this.pbIntegratedLCDOff.TabStop = false;
            // 
            // pbDFPOn
            // 
            resources.ApplyResources(this.pbDFPOn, "pbDFPOn");
            this.pbDFPOn.Name = "pbDFPOn";
            this.pbDFPOn.TabStop = false;
            // 
            // pbDFPOff
            // 
            resources.ApplyResources(this.pbDFPOff, "pbDFPOff");
            this.pbDFPOff.Name = "pbDFPOff";
            this.pbDFPOff.TabStop = false;
            // 
            // pbCVOn
            // 
            resources.ApplyResources(this.pbCVOn, "pbCVOn");
            this.pbCVOn.Name = "pbCVOn";
            this.pbCVOn.TabStop = false;
            // 
            // pbCVOff
            // 
            resources.ApplyResources(this.pbCVOff, "pbCVOff");
            this.pbCVOff.Name = "pbCVOff";
            this.pbCVOff.TabStop = false;
            // 
            // pbCRT
            // 
            resources.ApplyResources(this.pbCRT, "pbCRT");
            this.pbCRT.Name = "pbCRT";
            this.pbCRT.TabStop = false;
            // 
            // pbTV
            // 
            resources.ApplyResources(this.pbTV, "pbTV");
            this.pbTV.Name = "pbTV";
            this.pbTV.TabStop = false;
            // 
            // pbLCD
            // 
            resources.ApplyResources(this.pbLCD, "pbLCD");
            this.pbLCD.Name = "pbLCD";
            this.pbLCD.TabStop = false;
            // 
            // pbDFP
            // 
            resources.ApplyResources(this.pbDFP, "pbDFP");
            this.pbDFP.Name = "pbDFP";
            this.pbDFP.TabStop = false;
            // 
            // pbCV
            // 
            resources.ApplyResources(this.pbCV, "pbCV");
            this.pbCV.Name = "pbCV";
            this.pbCV.TabStop = false;
            // 
            // pbIntegratedLCD
            // 
            resources.ApplyResources(this.pbIntegratedLCD, "pbIntegratedLCD");
            this.pbIntegratedLCD.Name = "pbIntegratedLCD";
            this.pbIntegratedLCD.TabStop = false;
            // 
            // pbPrimary0
            // 
            resources.ApplyResources(this.pbPrimary0, "pbPrimary0");
            this.pbPrimary0.Name = "pbPrimary0";
            this.pbPrimary0.TabStop = false;
            // 
            // pbPrimary90
            // 
            resources.ApplyResources(this.pbPrimary90, "pbPrimary90");
            this.pbPrimary90.Name = "pbPrimary90";
            this.pbPrimary90.TabStop = false;
            // 
            // pbSecondary0
            // 
            resources.ApplyResources(this.pbSecondary0, "pbSecondary0");
            this.pbSecondary0.Name = "pbSecondary0";
            this.pbSecondary0.TabStop = false;
            // 
            // pbSecondary90
            // 
            resources.ApplyResources(this.pbSecondary90, "pbSecondary90");
            this.pbSecondary90.Name = "pbSecondary90";
            this.pbSecondary90.TabStop = false;
            // 
            // lblstrIdentify
            // 
            resources.ApplyResources(this.lblstrIdentify, "lblstrIdentify");
            this.lblstrIdentify.Name = "lblstrIdentify";
            // 
            // lblstrEnable
            // 
            resources.ApplyResources(this.lblstrEnable, "lblstrEnable");
            this.lblstrEnable.Name = "lblstrEnable";
            // 
            // lblstrPrimary
            // 
            resources.ApplyResources(this.lblstrPrimary, "lblstrPrimary");
            this.lblstrPrimary.Name = "lblstrPrimary";
            // 
            // lblStrHDMI
            // 
            this.lblStrHDMI.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrHDMI, "lblStrHDMI");
            this.lblStrHDMI.Name = "lblStrHDMI";
            // 
            // lblStrDisplayPort
            // 
            this.lblStrDisplayPort.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDisplayPort, "lblStrDisplayPort");
            this.lblStrDisplayPort.Name = "lblStrDisplayPort";
            // 
            // lblStrDVI
            // 
            this.lblStrDVI.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDVI, "lblStrDVI");
            this.lblStrDVI.Name = "lblStrDVI";
            // 
            // lblstrErrEnableDisp2
            // 
            resources.ApplyResources(this.lblstrErrEnableDisp2, "lblstrErrEnableDisp2");
            this.lblstrErrEnableDisp2.Name = "lblstrErrEnableDisp2";
            // 
            // lblstrErrEnable
            // 
            resources.ApplyResources(this.lblstrErrEnable, "lblstrErrEnable");
            this.lblstrErrEnable.Name = "lblstrErrEnable";
            // 
            // lblstrErrEnableDisp
            // 
            resources.ApplyResources(this.lblstrErrEnableDisp, "lblstrErrEnableDisp");
            this.lblstrErrEnableDisp.Name = "lblstrErrEnableDisp";
            // 
            // lblExtendedDesktop
            // 
            resources.ApplyResources(this.lblExtendedDesktop, "lblExtendedDesktop");
            this.lblExtendedDesktop.Name = "lblExtendedDesktop";
            // 
            // lblClone
            // 
            resources.ApplyResources(this.lblClone, "lblClone");
            this.lblClone.Name = "lblClone";
            // 
            // lblHorizontalStretch
            // 
            resources.ApplyResources(this.lblHorizontalStretch, "lblHorizontalStretch");
            this.lblHorizontalStretch.Name = "lblHorizontalStretch";
            // 
            // lblVideo
            // 
            resources.ApplyResources(this.lblVideo, "lblVideo");
            this.lblVideo.Name = "lblVideo";
            // 
            // lblSingleDisplay
            // 
            resources.ApplyResources(this.lblSingleDisplay, "lblSingleDisplay");
            this.lblSingleDisplay.Name = "lblSingleDisplay";
            // 
            // pbPrimaryStretch0
            // 
            resources.ApplyResources(this.pbPrimaryStretch0, "pbPrimaryStretch0");
            this.pbPrimaryStretch0.Name = "pbPrimaryStretch0";
            this.pbPrimaryStretch0.TabStop = false;
            // 
            // pbPrimaryStretch90
            // 
            resources.ApplyResources(this.pbPrimaryStretch90, "pbPrimaryStretch90");
            this.pbPrimaryStretch90.Name = "pbPrimaryStretch90";
            this.pbPrimaryStretch90.TabStop = false;
            // 
            // pbSecondaryStretch90
            // 
            resources.ApplyResources(this.pbSecondaryStretch90, "pbSecondaryStretch90");
            this.pbSecondaryStretch90.Name = "pbSecondaryStretch90";
            this.pbSecondaryStretch90.TabStop = false;
            // 
            // pbSecondaryStretch0
            // 
            resources.ApplyResources(this.pbSecondaryStretch0, "pbSecondaryStretch0");
            this.pbSecondaryStretch0.Name = "pbSecondaryStretch0";
            this.pbSecondaryStretch0.TabStop = false;
            // 
            // lblstrLower
            // 
            resources.ApplyResources(this.lblstrLower, "lblstrLower");
            this.lblstrLower.Name = "lblstrLower";
            // 
            // lblstrDuplicate
            // 
            resources.ApplyResources(this.lblstrDuplicate, "lblstrDuplicate");
            this.lblstrDuplicate.Name = "lblstrDuplicate";
            // 
            // lblDuplicate
            // 
            resources.ApplyResources(this.lblDuplicate, "lblDuplicate");
            this.lblDuplicate.Name = "lblDuplicate";
            // 
            // lblStrDesktopModeSelectionTaskDescriptionWin7
            // 
            resources.ApplyResources(this.lblStrDesktopModeSelectionTaskDescriptionWin7, "lblStrDesktopModeSelectionTaskDescriptionWin7");
            this.lblStrDesktopModeSelectionTaskDescriptionWin7.Name = "lblStrDesktopModeSelectionTaskDescriptionWin7";
            // 
            // lblStrTTPortrait
            // 
            resources.ApplyResources(this.lblStrTTPortrait, "lblStrTTPortrait");
            this.lblStrTTPortrait.Name = "lblStrTTPortrait";
            // 
            // lblStrTTLandscape
            // 
            resources.ApplyResources(this.lblStrTTLandscape, "lblStrTTLandscape");
            this.lblStrTTLandscape.Name = "lblStrTTLandscape";
            // 
            // lblStrTaskDescriptionVLD
            // 
            this.lblStrTaskDescriptionVLD.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrTaskDescriptionVLD, "lblStrTaskDescriptionVLD");
            this.lblStrTaskDescriptionVLD.Name = "lblStrTaskDescriptionVLD";
            // 
            // StringHolder
            // 
            this.Controls.Add(this.lblStrTaskDescriptionVLD);
            this.Controls.Add(this.lblStrTTPortrait);
            this.Controls.Add(this.lblStrTTLandscape);
            this.Controls.Add(this.lblStrDesktopModeSelectionTaskDescriptionWin7);
            this.Controls.Add(this.lblDuplicate);
            this.Controls.Add(this.lblstrDuplicate);
            this.Controls.Add(this.lblstrLower);
            this.Controls.Add(this.pbSecondaryStretch90);
            this.Controls.Add(this.pbSecondaryStretch0);
            this.Controls.Add(this.pbPrimaryStretch90);
            this.Controls.Add(this.pbPrimaryStretch0);
            this.Controls.Add(this.lblSingleDisplay);
            this.Controls.Add(this.lblVideo);
            this.Controls.Add(this.lblHorizontalStretch);
            this.Controls.Add(this.lblClone);
            this.Controls.Add(this.lblExtendedDesktop);
            this.Controls.Add(this.lblstrErrEnableDisp2);
            this.Controls.Add(this.lblstrErrEnable);
            this.Controls.Add(this.lblstrErrEnableDisp);
            this.Controls.Add(this.lblStrDVI);
            this.Controls.Add(this.lblStrDisplayPort);
            this.Controls.Add(this.lblStrHDMI);
            this.Controls.Add(this.lblstrIdentify);
            this.Controls.Add(this.lblstrEnable);
            this.Controls.Add(this.lblstrPrimary);
            this.Controls.Add(this.pbSecondary90);
            this.Controls.Add(this.pbSecondary0);
            this.Controls.Add(this.pbPrimary90);
            this.Controls.Add(this.pbPrimary0);
            this.Controls.Add(this.pbIntegratedLCD);
            this.Controls.Add(this.pbCV);
            this.Controls.Add(this.pbDFP);
            this.Controls.Add(this.pbLCD);
            this.Controls.Add(this.pbTV);
            this.Controls.Add(this.pbCRT);
            this.Controls.Add(this.pbCVOff);
            this.Controls.Add(this.pbCVOn);
            this.Controls.Add(this.pbDFPOff);
            this.Controls.Add(this.pbDFPOn);
            this.Controls.Add(this.pbIntegratedLCDOff);
            this.Controls.Add(this.pbIntegratedLCDOn);
            this.Controls.Add(this.pbLCDOff);
            this.Controls.Add(this.pbLCDOn);
            this.Controls.Add(this.pbTVOff);
            this.Controls.Add(this.pbTVOn);
            this.Controls.Add(this.pbCRTOn);
            this.Controls.Add(this.pbCRTOff);
            this.Controls.Add(this.lblStrTTDesktopArea);
            this.Controls.Add(this.lblstrHZ);
            this.Controls.Add(this.lblstrLow);
            this.Controls.Add(this.lblstrMedium);
            this.Controls.Add(this.lblstrHigh);
            this.Controls.Add(this.lblstrColorDepth);
            this.Controls.Add(this.lblStrRefreshRate);
            this.Controls.Add(this.lblStrDescription1ExtendQuick);
            this.Controls.Add(this.lblStrDescription1ExtendEasy);
            this.Controls.Add(this.lblStrDescription1HStretch);
            this.Controls.Add(this.lblStrDescription1Clone);
            this.Controls.Add(this.lblStrDescription1Single);
            this.Controls.Add(this.lblStrComponentVideo);
            this.Controls.Add(this.lblStrTTEnable);
            this.Controls.Add(this.lblStrSVideo);
            this.Controls.Add(this.lblStrDigital);
            this.Controls.Add(this.lblStrComposite);
            this.Controls.Add(this.lblStrAnalog);
            this.Controls.Add(this.lblStrTV);
            this.Controls.Add(this.lblStrLCD);
            this.Controls.Add(this.lblStrCRT);
            this.Controls.Add(this.lblStrNone);
            this.Controls.Add(this.lblStrCV);
            this.Controls.Add(this.lblStrDFP);
            this.Controls.Add(this.lblStrIntegratedLCD);
            this.Controls.Add(this.lblstrDefaultTV);
            this.Controls.Add(this.lblstrDefaultLCD);
            this.Controls.Add(this.lblstrDefaultDFP);
            this.Controls.Add(this.lblstrDefaultCV);
            this.Controls.Add(this.lblstrDefaultCRT);
            this.Controls.Add(this.lblstrMain);
            this.Controls.Add(this.lblstrClone);
            this.Controls.Add(this.lblstrRightmost);
            this.Controls.Add(this.lblstrDesktop);
            this.Controls.Add(this.lblStrTTIdentify);
            this.Controls.Add(this.lblStrTaskDescription);
            this.Controls.Add(this.lblStrEasyTaskTitle);
            this.Controls.Add(this.lblStrDesktopConfigurationTaskUnavailable);
            this.Controls.Add(this.lblStrDesktopRotationTaskUnavailable);
            this.Controls.Add(this.lblStrDisplaySettingsTaskUnavailable);
            this.Controls.Add(this.lblStrDesktopModeSelectionTaskUnavailable);
            this.Controls.Add(this.lblStrDesktopConfigurationTaskDescription);
            this.Controls.Add(this.lblStrDesktopRotationTaskDescription);
            this.Controls.Add(this.lblStrDisplaySettingsTaskDescription);
            this.Controls.Add(this.lblStrDesktopModeSelectionTaskDescription);
            this.Controls.Add(this.lblStrMenuText);
            this.Controls.Add(this.lblStrDetectionStepDescription);
            this.Controls.Add(this.lblStrDetectionStepTitle);
            this.Controls.Add(this.lblStrDesktopConfigurationTaskTitle);
            this.Controls.Add(this.lblStrDesktopRotationTaskTitle);
            this.Controls.Add(this.lblStrDisplaySettingsTaskTitle);
            this.Controls.Add(this.lblStrDesktopModeSelectionTaskTitle);
            this.Controls.Add(this.lblStrDisplaySettingsStepTitleVideo);
            this.Controls.Add(this.lblStrDisplaySettingsStepDescriptionVideo);
            this.Controls.Add(this.lblStrDisplaySettingsStepTitleDesktop);
            this.Controls.Add(this.lblStrDisplaySettingsStepDescriptionDesktop);
            this.Controls.Add(this.lblStrDesktopConfigurationStepTitle);
            this.Controls.Add(this.lblStrDesktopConfigurationStepDescription);
            this.Controls.Add(this.lblStrDesktopRotationStepTitle);
            this.Controls.Add(this.lblStrDesktopRotationStepDescription);
            this.Controls.Add(this.lblStrDesktopAreaStepTitle);
            this.Controls.Add(this.lblStrDesktopAreaStepDescription);
            this.Controls.Add(this.lblStrDesktopModeSelectionStepTitle);
            this.Controls.Add(this.lblStrDesktopModeSelectionStepDescription);
            this.Controls.Add(this.pbLogo);
            resources.ApplyResources(this, "$this");
            this.Name = "StringHolder";
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCRTOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCRTOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTVOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTVOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLCDOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLCDOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIntegratedLCDOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIntegratedLCDOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDFPOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDFPOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCVOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCVOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCRT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLCD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDFP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIntegratedLCD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPrimary0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPrimary90)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSecondary0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSecondary90)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPrimaryStretch0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPrimaryStretch90)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSecondaryStretch90)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSecondaryStretch0)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
