namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
    partial class StringHolder
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.lblNotSupported = new System.Windows.Forms.Label();
            this.lblSupported = new System.Windows.Forms.Label();
            this.lblTroubleShoot = new System.Windows.Forms.Label();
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
            this.lblMenu_DTV_HDMIText = new System.Windows.Forms.Label();
            this.lblMenu_DP_DPText = new System.Windows.Forms.Label();
            this.lblOptimized = new System.Windows.Forms.Label();
            this.lblDispManager = new System.Windows.Forms.Label();
            this.lblAdd = new System.Windows.Forms.Label();
            this.lblMenu_DTV_DPText = new System.Windows.Forms.Label();
            this.lblMenu_DTV_DVIText = new System.Windows.Forms.Label();
            this.lblMenu_DP_DVIText = new System.Windows.Forms.Label();
            this.lblPAL = new System.Windows.Forms.Label();
            this.lblNTSC = new System.Windows.Forms.Label();
            this.lblYCbCr444 = new System.Windows.Forms.Label();
            this.lblYCbCr422 = new System.Windows.Forms.Label();
            this.lblRGB444Full = new System.Windows.Forms.Label();
            this.lblRGB444Limited = new System.Windows.Forms.Label();
            this.lblPixelFormat = new System.Windows.Forms.Label();
            this.lblPixelFormatTT = new System.Windows.Forms.Label();
            this.lblWarningMessageForPixelFormat = new System.Windows.Forms.Label();
            this.lblScaleImageAspectRatioToolTip = new System.Windows.Forms.Label();
            this.lblHD = new System.Windows.Forms.Label();
            this.lblcbITCToolTip = new System.Windows.Forms.Label();
            this.lblCurrentColorDepthToolTip = new System.Windows.Forms.Label();
            this.lblSelectColorDeptthToolTip = new System.Windows.Forms.Label();
            this.pbPreserveAspect = new System.Windows.Forms.PictureBox();
            this.pbCenterTiming = new System.Windows.Forms.PictureBox();
            this.pbFullSize = new System.Windows.Forms.PictureBox();
            this.lblGPUDownScalingToolTip = new System.Windows.Forms.Label();
            this.lblGPUUpScalingToolTip = new System.Windows.Forms.Label();
            this.lblYCbCr420 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreserveAspect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCenterTiming)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFullSize)).BeginInit();
            this.SuspendLayout();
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
            // lblMenu_DTV_HDMIText
            // 
            resources.ApplyResources(this.lblMenu_DTV_HDMIText, "lblMenu_DTV_HDMIText");
            this.lblMenu_DTV_HDMIText.Name = "lblMenu_DTV_HDMIText";
            // 
            // lblMenu_DP_DPText
            // 
            resources.ApplyResources(this.lblMenu_DP_DPText, "lblMenu_DP_DPText");
            this.lblMenu_DP_DPText.Name = "lblMenu_DP_DPText";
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
            // lblMenu_DTV_DPText
            // 
            resources.ApplyResources(this.lblMenu_DTV_DPText, "lblMenu_DTV_DPText");
            this.lblMenu_DTV_DPText.Name = "lblMenu_DTV_DPText";
            this.lblMenu_DTV_DPText.Click += new System.EventHandler(this.lblMenu_DTV_DPText_Click);
            // 
            // lblMenu_DTV_DVIText
            // 
            resources.ApplyResources(this.lblMenu_DTV_DVIText, "lblMenu_DTV_DVIText");
            this.lblMenu_DTV_DVIText.Name = "lblMenu_DTV_DVIText";
            // 
            // lblMenu_DP_DVIText
            // 
            resources.ApplyResources(this.lblMenu_DP_DVIText, "lblMenu_DP_DVIText");
            this.lblMenu_DP_DVIText.Name = "lblMenu_DP_DVIText";
            // 
            // lblPAL
            // 
            resources.ApplyResources(this.lblPAL, "lblPAL");
            this.lblPAL.Name = "lblPAL";
            // 
            // lblNTSC
            // 
            resources.ApplyResources(this.lblNTSC, "lblNTSC");
            this.lblNTSC.Name = "lblNTSC";
            // 
            // lblYCbCr444
            // 
            resources.ApplyResources(this.lblYCbCr444, "lblYCbCr444");
            this.lblYCbCr444.Name = "lblYCbCr444";
            // 
            // lblYCbCr422
            // 
            resources.ApplyResources(this.lblYCbCr422, "lblYCbCr422");
            this.lblYCbCr422.Name = "lblYCbCr422";
            // 
            // lblRGB444Full
            // 
            resources.ApplyResources(this.lblRGB444Full, "lblRGB444Full");
            this.lblRGB444Full.Name = "lblRGB444Full";
            // 
            // lblRGB444Limited
            // 
            resources.ApplyResources(this.lblRGB444Limited, "lblRGB444Limited");
            this.lblRGB444Limited.Name = "lblRGB444Limited";
            // 
            // lblPixelFormat
            // 
            resources.ApplyResources(this.lblPixelFormat, "lblPixelFormat");
            this.lblPixelFormat.Name = "lblPixelFormat";
            // 
            // lblPixelFormatTT
            // 
            resources.ApplyResources(this.lblPixelFormatTT, "lblPixelFormatTT");
            this.lblPixelFormatTT.Name = "lblPixelFormatTT";
            // 
            // lblWarningMessageForPixelFormat
            // 
            resources.ApplyResources(this.lblWarningMessageForPixelFormat, "lblWarningMessageForPixelFormat");
            this.lblWarningMessageForPixelFormat.Name = "lblWarningMessageForPixelFormat";
            // 
            // lblScaleImageAspectRatioToolTip
            // 
            resources.ApplyResources(this.lblScaleImageAspectRatioToolTip, "lblScaleImageAspectRatioToolTip");
            this.lblScaleImageAspectRatioToolTip.Name = "lblScaleImageAspectRatioToolTip";
            // 
            // lblHD
            // 
            resources.ApplyResources(this.lblHD, "lblHD");
            this.lblHD.Name = "lblHD";
            // 
            // lblcbITCToolTip
            // 
            resources.ApplyResources(this.lblcbITCToolTip, "lblcbITCToolTip");
            this.lblcbITCToolTip.Name = "lblcbITCToolTip";
            // 
            // lblCurrentColorDepthToolTip
            // 
            resources.ApplyResources(this.lblCurrentColorDepthToolTip, "lblCurrentColorDepthToolTip");
            this.lblCurrentColorDepthToolTip.Name = "lblCurrentColorDepthToolTip";
            // 
            // lblSelectColorDeptthToolTip
            // 
            resources.ApplyResources(this.lblSelectColorDeptthToolTip, "lblSelectColorDeptthToolTip");
            this.lblSelectColorDeptthToolTip.Name = "lblSelectColorDeptthToolTip";
            // 
            // pbPreserveAspect
            // 
            resources.ApplyResources(this.pbPreserveAspect, "pbPreserveAspect");
            this.pbPreserveAspect.Name = "pbPreserveAspect";
            this.pbPreserveAspect.TabStop = false;
            // 
            // pbCenterTiming
            // 
            resources.ApplyResources(this.pbCenterTiming, "pbCenterTiming");
            this.pbCenterTiming.Name = "pbCenterTiming";
            this.pbCenterTiming.TabStop = false;
            // 
            // pbFullSize
            // 
            resources.ApplyResources(this.pbFullSize, "pbFullSize");
            this.pbFullSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbFullSize.Name = "pbFullSize";
            this.pbFullSize.TabStop = false;
            // 
            // lblGPUDownScalingToolTip
            // 
            resources.ApplyResources(this.lblGPUDownScalingToolTip, "lblGPUDownScalingToolTip");
            this.lblGPUDownScalingToolTip.Name = "lblGPUDownScalingToolTip";
            // 
            // lblGPUUpScalingToolTip
            // 
            resources.ApplyResources(this.lblGPUUpScalingToolTip, "lblGPUUpScalingToolTip");
            this.lblGPUUpScalingToolTip.Name = "lblGPUUpScalingToolTip";
            // 
            // lblYCbCr420
            // 
            resources.ApplyResources(this.lblYCbCr420, "lblYCbCr420");
            this.lblYCbCr420.Name = "lblYCbCr420";
            // 
            // StringHolder
            // 
            this.Controls.Add(this.lblYCbCr420);
            this.Controls.Add(this.lblGPUDownScalingToolTip);
            this.Controls.Add(this.lblGPUUpScalingToolTip);
            this.Controls.Add(this.pbPreserveAspect);
            this.Controls.Add(this.pbCenterTiming);
            this.Controls.Add(this.pbFullSize);
            this.Controls.Add(this.lblSelectColorDeptthToolTip);
            this.Controls.Add(this.lblCurrentColorDepthToolTip);
            this.Controls.Add(this.lblcbITCToolTip);
            this.Controls.Add(this.lblHD);
            this.Controls.Add(this.lblScaleImageAspectRatioToolTip);
            this.Controls.Add(this.lblWarningMessageForPixelFormat);
            this.Controls.Add(this.lblPixelFormatTT);
            this.Controls.Add(this.lblPixelFormat);
            this.Controls.Add(this.lblRGB444Limited);
            this.Controls.Add(this.lblRGB444Full);
            this.Controls.Add(this.lblYCbCr422);
            this.Controls.Add(this.lblYCbCr444);
            this.Controls.Add(this.lblNTSC);
            this.Controls.Add(this.lblPAL);
            this.Controls.Add(this.lblMenu_DP_DVIText);
            this.Controls.Add(this.lblMenu_DTV_DVIText);
            this.Controls.Add(this.lblMenu_DTV_DPText);
            this.Controls.Add(this.lblAdd);
            this.Controls.Add(this.lblDispManager);
            this.Controls.Add(this.lblOptimized);
            this.Controls.Add(this.lblMenu_DP_DPText);
            this.Controls.Add(this.lblMenu_DTV_HDMIText);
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
            this.Controls.Add(this.lblNotSupported);
            this.Controls.Add(this.lblSupported);
            this.Controls.Add(this.lblTroubleShoot);
            resources.ApplyResources(this, "$this");
            this.Name = "StringHolder";
            ((System.ComponentModel.ISupportInitialize)(this.pbPreserveAspect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCenterTiming)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFullSize)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.Label lblNotSupported;
        internal System.Windows.Forms.Label lblSupported;
        internal System.Windows.Forms.Label lblTroubleShoot;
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
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Label lblMenu_DTV_HDMIText;
        internal System.Windows.Forms.Label lblMenu_DP_DPText;
        internal System.Windows.Forms.Label lblDispManager;
        internal System.Windows.Forms.Label lblAdd;
        internal System.Windows.Forms.Label lblMenu_DTV_DPText;
        internal System.Windows.Forms.Label lblMenu_DTV_DVIText;
        internal System.Windows.Forms.Label lblMenu_DP_DVIText;
        internal System.Windows.Forms.Label lblPAL;
        internal System.Windows.Forms.Label lblNTSC;
        internal System.Windows.Forms.Label lblYCbCr444;
        internal System.Windows.Forms.Label lblYCbCr422;
        internal System.Windows.Forms.Label lblRGB444Full;
        internal System.Windows.Forms.Label lblRGB444Limited;
        internal System.Windows.Forms.Label lblPixelFormat;
        internal System.Windows.Forms.Label lblPixelFormatTT;
        internal System.Windows.Forms.Label lblWarningMessageForPixelFormat;
        internal System.Windows.Forms.Label lblScaleImageAspectRatioToolTip;
        internal System.Windows.Forms.Label lblHD;
        internal System.Windows.Forms.Label lblcbITCToolTip;
        internal System.Windows.Forms.Label lblCurrentColorDepthToolTip;
        internal System.Windows.Forms.Label lblSelectColorDeptthToolTip;
        internal System.Windows.Forms.PictureBox pbPreserveAspect;
        internal System.Windows.Forms.PictureBox pbCenterTiming;
        internal System.Windows.Forms.PictureBox pbFullSize;
        internal System.Windows.Forms.Label lblGPUDownScalingToolTip;
        internal System.Windows.Forms.Label lblGPUUpScalingToolTip;
        internal System.Windows.Forms.Label lblYCbCr420;
    }
}
