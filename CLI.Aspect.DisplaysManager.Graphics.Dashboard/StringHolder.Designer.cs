namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics
{
    
    internal sealed class StringHolder : System.Windows.Forms.UserControl {
        
        private System.ComponentModel.IContainer components;
        
        internal System.Windows.Forms.Label lblHotkey_TogglePossibleModes;
        
        internal System.Windows.Forms.Label lblHotkey_ToggleRotation0_180;
        
        internal System.Windows.Forms.Label lblstrDefaultTV;
        
        internal System.Windows.Forms.Label lblstrDefaultLCD;
        
        internal System.Windows.Forms.Label lblstrDefaultDFP;
        
        internal System.Windows.Forms.Label lblstrDefaultCV;
        
        internal System.Windows.Forms.Label lblstrDefaultCRT;
        
        internal System.Windows.Forms.Label lblstrTTAdditionalDisplays;
        
        internal System.Windows.Forms.Label lbstrTTManner;
        
        internal System.Windows.Forms.Label lbWarningMessage_revertdm;
        
        internal System.Windows.Forms.Label lbl1080pstandard;
        
        internal System.Windows.Forms.Label lb_1920_1080_60;
        
        internal System.Windows.Forms.Label lblHotkey_SwitchAmongstPanelScalingModes;
        
        internal System.Windows.Forms.Label lbl1080icustom;
        
        internal System.Windows.Forms.Label lbl1080ioptimized;
        
        internal System.Windows.Forms.Label lbl1080istandard;
        
        internal System.Windows.Forms.Label lbl720pcustom;
        
        internal System.Windows.Forms.Label lbl720poptimized;
        
        internal System.Windows.Forms.Label lbl720pstandard;
        
        internal System.Windows.Forms.Label lbl480poptimized;
        
        internal System.Windows.Forms.Label lbl480pstandard;
        
        internal System.Windows.Forms.Label lbl480ioptimized;
        
        internal System.Windows.Forms.ImageList imageList;
        
        internal System.Windows.Forms.Label lbl480istandard;
        
        internal System.Windows.Forms.Label lblHotkey_EnableClone;
        
        internal System.Windows.Forms.Label lblHotkey_EnableExtended;
        
        internal System.Windows.Forms.Label lblHotkey_DisableAllNonPrimary;
        
        internal System.Windows.Forms.Label lblHotkey_SwitchAmongstDisplay;
        
        internal System.Windows.Forms.Label lblHotkey_SwapDisplayMapping;
        
        internal System.Windows.Forms.Label lblHotkey_Rotate270;
        
        internal System.Windows.Forms.Label lblHotkey_Rotate180;
        
        internal System.Windows.Forms.Label lblHotkey_Rotate90;
        
        internal System.Windows.Forms.Label lblHotkey_Rotate0;
        
        internal System.Windows.Forms.Label lb_1920_1080_30;
        
        internal System.Windows.Forms.Label lb_1280_720_60;
        
        internal System.Windows.Forms.Label lbHDTVMode;
        
        internal System.Windows.Forms.Label lblstrIdentify;
        
        internal System.Windows.Forms.Label lblstrEnable;
        
        internal System.Windows.Forms.Label lblstrPrimary;
        
        internal System.Windows.Forms.Label lblstrCCC;
        
        internal System.Windows.Forms.Label lblstrErrPrimaryAdapterDisable;
        
        internal System.Windows.Forms.PictureBox pbBannerImage;
        
        internal System.Windows.Forms.Label lblstrMenuName;

        internal System.Windows.Forms.Label lblstrBannerText;

        internal System.Windows.Forms.PictureBox pictureBox1;

        internal System.Windows.Forms.PictureBox pictureBox2;

        internal System.Windows.Forms.Label lblstrForceButtonToolTip;

        internal System.Windows.Forms.Label lblstrRefreshRateToolTip;

        internal System.Windows.Forms.Label lblstrRotationToolTip;

        internal System.Windows.Forms.Label lblstrColorQualityToolTip;

        internal System.Windows.Forms.Label lblstrSingle;

        internal System.Windows.Forms.Label lblstrRotateLeft;

        internal System.Windows.Forms.Label lblstrDesktopAreaToolTip;

        internal System.Windows.Forms.Label lblstrHighColorDepth;

        internal System.Windows.Forms.Label lblstrLandscape;

        internal System.Windows.Forms.Label lblstrMediumColorDepth;

        internal System.Windows.Forms.Label lblstrRotateRight;

        internal System.Windows.Forms.Label lblstrLowColorDepth;

        internal System.Windows.Forms.Label lblstrLow;

        internal System.Windows.Forms.Label lblstrExtended;

        internal System.Windows.Forms.Label lblstrMedium;

        internal System.Windows.Forms.Label lblstrHigh;

        internal System.Windows.Forms.Label lblstrOrientation;

        internal System.Windows.Forms.Label lblstrRefreshRate;

        internal System.Windows.Forms.Label lblstrDeskArea;

        internal System.Windows.Forms.Label lblstrSelDispOn;

        internal System.Windows.Forms.Label lblstrHStretch;

        internal System.Windows.Forms.Label lblstrClone;

        internal System.Windows.Forms.Label lblstrDoubleUp;

        internal System.Windows.Forms.Label lblstrVStretch;

        internal System.Windows.Forms.Label lblstrHertz;

        internal System.Windows.Forms.Label lblstrColQual;

        internal System.Windows.Forms.Label lblstrInvertedLandscape;

        internal System.Windows.Forms.PictureBox pictureBox3;

        internal System.Windows.Forms.Label lblstrDetectDisplaysButtonToolTip;

        internal System.Windows.Forms.Label lblstrErrEnableDisp2;

        internal System.Windows.Forms.Label lblstrErrEnable;

        internal System.Windows.Forms.Label lblstrErrEnableDisp;

        internal System.Windows.Forms.Label lblstrExtendedMain;

        internal System.Windows.Forms.Label lblstrHDTV;

        internal System.Windows.Forms.Label lblstrLCD;

        internal System.Windows.Forms.Label lblstrDFP;

        internal System.Windows.Forms.Label lblstrTV;

        internal System.Windows.Forms.Label lblstrSwapDevices;

        internal System.Windows.Forms.Label lblstrHorStretchMain;

        internal System.Windows.Forms.Label lblstrCloneMain;

        internal System.Windows.Forms.Label lblstrMain;

        internal System.Windows.Forms.Label lblstrRemove;

        internal System.Windows.Forms.Label lblstrRightmost;

        internal System.Windows.Forms.Label label4;

        internal System.Windows.Forms.Label lblstrCRT;

        internal System.Windows.Forms.Label label2;

        internal System.Windows.Forms.Label lblstrDesktop;

        internal System.Windows.Forms.Label lblstrHorStretchOnto;

        internal System.Windows.Forms.Label label3;

        internal System.Windows.Forms.Label lblstrCloneWith;

        internal System.Windows.Forms.Label lblstrMappingModes;

        internal System.Windows.Forms.Label lblstrMappingOnly;

        internal System.Windows.Forms.Label lblstrSwapDisplay;

        internal System.Windows.Forms.Label lblstrSwapDisplayMapping;

        internal System.Windows.Forms.Label lblstrVerStretchOnto;

        internal System.Windows.Forms.Label lblstrDisable;

        internal System.Windows.Forms.Label lblstrRotate;

        internal System.Windows.Forms.Label lblstrDeviceProperties;

        internal System.Windows.Forms.Label lblstrLower;

        internal System.Windows.Forms.Label lblstrVerStretchMain;

        internal System.Windows.Forms.Label lblHotkey_PC_Standard_black_white;

        internal System.Windows.Forms.Label lblHotkey_Microsoft_MCE_black_white;

        internal static readonly string BSlash_BSlash_n = "\\n";

        internal static readonly string BSlash_n = "\n";

        internal static readonly string Percent_s = "%s";

        internal System.Windows.Forms.Label lblstrDPBannerText;

        internal System.Windows.Forms.Label lblstrDPMenuName;

        internal System.Windows.Forms.PictureBox pictureBox4;

        internal StringHolder() : 
                base()
        {
            this.InitializeComponent();
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.lblHotkey_TogglePossibleModes = new System.Windows.Forms.Label();
            this.lblHotkey_ToggleRotation0_180 = new System.Windows.Forms.Label();
            this.lblstrDefaultTV = new System.Windows.Forms.Label();
            this.lblstrDefaultLCD = new System.Windows.Forms.Label();
            this.lblstrDefaultDFP = new System.Windows.Forms.Label();
            this.lblstrDefaultCV = new System.Windows.Forms.Label();
            this.lblstrDefaultCRT = new System.Windows.Forms.Label();
            this.lblstrTTAdditionalDisplays = new System.Windows.Forms.Label();
            this.lbstrTTManner = new System.Windows.Forms.Label();
            this.lbWarningMessage_revertdm = new System.Windows.Forms.Label();
            this.lbl1080pstandard = new System.Windows.Forms.Label();
            this.lb_1920_1080_60 = new System.Windows.Forms.Label();
            this.lblHotkey_SwitchAmongstPanelScalingModes = new System.Windows.Forms.Label();
            this.lbl1080icustom = new System.Windows.Forms.Label();
            this.lbl1080ioptimized = new System.Windows.Forms.Label();
            this.lbl1080istandard = new System.Windows.Forms.Label();
            this.lbl720pcustom = new System.Windows.Forms.Label();
            this.lbl720poptimized = new System.Windows.Forms.Label();
            this.lbl720pstandard = new System.Windows.Forms.Label();
            this.lbl480poptimized = new System.Windows.Forms.Label();
            this.lbl480pstandard = new System.Windows.Forms.Label();
            this.lbl480ioptimized = new System.Windows.Forms.Label();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.lbl480istandard = new System.Windows.Forms.Label();
            this.lblHotkey_EnableClone = new System.Windows.Forms.Label();
            this.lblHotkey_DisableAllNonPrimary = new System.Windows.Forms.Label();
            this.lblHotkey_SwitchAmongstDisplay = new System.Windows.Forms.Label();
            this.lblHotkey_SwapDisplayMapping = new System.Windows.Forms.Label();
            this.lblHotkey_Rotate270 = new System.Windows.Forms.Label();
            this.lblHotkey_Rotate180 = new System.Windows.Forms.Label();
            this.lblHotkey_Rotate90 = new System.Windows.Forms.Label();
            this.lblHotkey_Rotate0 = new System.Windows.Forms.Label();
            this.lb_1920_1080_30 = new System.Windows.Forms.Label();
            this.lb_1280_720_60 = new System.Windows.Forms.Label();
            this.lbHDTVMode = new System.Windows.Forms.Label();
            this.lblstrIdentify = new System.Windows.Forms.Label();
            this.lblstrEnable = new System.Windows.Forms.Label();
            this.lblstrPrimary = new System.Windows.Forms.Label();
            this.lblstrCCC = new System.Windows.Forms.Label();
            this.lblstrErrPrimaryAdapterDisable = new System.Windows.Forms.Label();
            this.pbBannerImage = new System.Windows.Forms.PictureBox();
            this.lblstrMenuName = new System.Windows.Forms.Label();
            this.lblstrBannerText = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblstrForceButtonToolTip = new System.Windows.Forms.Label();
            this.lblstrRefreshRateToolTip = new System.Windows.Forms.Label();
            this.lblstrRotationToolTip = new System.Windows.Forms.Label();
            this.lblstrColorQualityToolTip = new System.Windows.Forms.Label();
            this.lblstrSingle = new System.Windows.Forms.Label();
            this.lblstrRotateLeft = new System.Windows.Forms.Label();
            this.lblstrDesktopAreaToolTip = new System.Windows.Forms.Label();
            this.lblstrHighColorDepth = new System.Windows.Forms.Label();
            this.lblstrLandscape = new System.Windows.Forms.Label();
            this.lblstrMediumColorDepth = new System.Windows.Forms.Label();
            this.lblstrRotateRight = new System.Windows.Forms.Label();
            this.lblstrLowColorDepth = new System.Windows.Forms.Label();
            this.lblstrLow = new System.Windows.Forms.Label();
            this.lblstrExtended = new System.Windows.Forms.Label();
            this.lblstrMedium = new System.Windows.Forms.Label();
            this.lblstrHigh = new System.Windows.Forms.Label();
            this.lblstrOrientation = new System.Windows.Forms.Label();
            this.lblstrRefreshRate = new System.Windows.Forms.Label();
            this.lblstrDeskArea = new System.Windows.Forms.Label();
            this.lblstrSelDispOn = new System.Windows.Forms.Label();
            this.lblstrHStretch = new System.Windows.Forms.Label();
            this.lblstrClone = new System.Windows.Forms.Label();
            this.lblstrDoubleUp = new System.Windows.Forms.Label();
            this.lblstrVStretch = new System.Windows.Forms.Label();
            this.lblstrHertz = new System.Windows.Forms.Label();
            this.lblstrColQual = new System.Windows.Forms.Label();
            this.lblstrInvertedLandscape = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.lblstrDetectDisplaysButtonToolTip = new System.Windows.Forms.Label();
            this.lblstrErrEnableDisp2 = new System.Windows.Forms.Label();
            this.lblstrErrEnable = new System.Windows.Forms.Label();
            this.lblstrErrEnableDisp = new System.Windows.Forms.Label();
            this.lblstrExtendedMain = new System.Windows.Forms.Label();
            this.lblstrHDTV = new System.Windows.Forms.Label();
            this.lblstrLCD = new System.Windows.Forms.Label();
            this.lblstrDFP = new System.Windows.Forms.Label();
            this.lblstrTV = new System.Windows.Forms.Label();
            this.lblstrSwapDevices = new System.Windows.Forms.Label();
            this.lblstrHorStretchMain = new System.Windows.Forms.Label();
            this.lblstrCloneMain = new System.Windows.Forms.Label();
            this.lblstrMain = new System.Windows.Forms.Label();
            this.lblstrRemove = new System.Windows.Forms.Label();
            this.lblstrRightmost = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblstrCRT = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblstrDesktop = new System.Windows.Forms.Label();
            this.lblstrHorStretchOnto = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblstrCloneWith = new System.Windows.Forms.Label();
            this.lblstrMappingModes = new System.Windows.Forms.Label();
            this.lblstrMappingOnly = new System.Windows.Forms.Label();
            this.lblstrSwapDisplay = new System.Windows.Forms.Label();
            this.lblstrSwapDisplayMapping = new System.Windows.Forms.Label();
            this.lblstrVerStretchOnto = new System.Windows.Forms.Label();
            this.lblstrDisable = new System.Windows.Forms.Label();
            this.lblstrRotate = new System.Windows.Forms.Label();
            this.lblstrDeviceProperties = new System.Windows.Forms.Label();
            this.lblstrLower = new System.Windows.Forms.Label();
            this.lblstrVerStretchMain = new System.Windows.Forms.Label();
            this.lblHotkey_EnableExtended = new System.Windows.Forms.Label();
            this.lblHotkey_PC_Standard_black_white = new System.Windows.Forms.Label();
            this.lblHotkey_Microsoft_MCE_black_white = new System.Windows.Forms.Label();
            this.lblstrDPBannerText = new System.Windows.Forms.Label();
            this.lblstrDPMenuName = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHotkey_TogglePossibleModes
            // 
            resources.ApplyResources(this.lblHotkey_TogglePossibleModes, "lblHotkey_TogglePossibleModes");
            this.lblHotkey_TogglePossibleModes.Name = "lblHotkey_TogglePossibleModes";
            // 
            // lblHotkey_ToggleRotation0_180
            // 
            resources.ApplyResources(this.lblHotkey_ToggleRotation0_180, "lblHotkey_ToggleRotation0_180");
            this.lblHotkey_ToggleRotation0_180.Name = "lblHotkey_ToggleRotation0_180";
            // 
            // lblstrDefaultTV
            // 
            resources.ApplyResources(this.lblstrDefaultTV, "lblstrDefaultTV");
            this.lblstrDefaultTV.Name = "lblstrDefaultTV";
            // 
            // lblstrDefaultLCD
            // 
            resources.ApplyResources(this.lblstrDefaultLCD, "lblstrDefaultLCD");
            this.lblstrDefaultLCD.Name = "lblstrDefaultLCD";
            // 
            // lblstrDefaultDFP
            // 
            resources.ApplyResources(this.lblstrDefaultDFP, "lblstrDefaultDFP");
            this.lblstrDefaultDFP.Name = "lblstrDefaultDFP";
            // 
            // lblstrDefaultCV
            // 
            resources.ApplyResources(this.lblstrDefaultCV, "lblstrDefaultCV");
            this.lblstrDefaultCV.Name = "lblstrDefaultCV";
            // 
            // lblstrDefaultCRT
            // 
            resources.ApplyResources(this.lblstrDefaultCRT, "lblstrDefaultCRT");
            this.lblstrDefaultCRT.Name = "lblstrDefaultCRT";
            // 
            // lblstrTTAdditionalDisplays
            // 
            resources.ApplyResources(this.lblstrTTAdditionalDisplays, "lblstrTTAdditionalDisplays");
            this.lblstrTTAdditionalDisplays.Name = "lblstrTTAdditionalDisplays";
            // 
            // lbstrTTManner
            // 
            resources.ApplyResources(this.lbstrTTManner, "lbstrTTManner");
            this.lbstrTTManner.Name = "lbstrTTManner";
            // 
            // lbWarningMessage_revertdm
            // 
            resources.ApplyResources(this.lbWarningMessage_revertdm, "lbWarningMessage_revertdm");
            this.lbWarningMessage_revertdm.Name = "lbWarningMessage_revertdm";
            // 
            // lbl1080pstandard
            // 
            resources.ApplyResources(this.lbl1080pstandard, "lbl1080pstandard");
            this.lbl1080pstandard.Name = "lbl1080pstandard";
            // 
            // lb_1920_1080_60
            // 
            resources.ApplyResources(this.lb_1920_1080_60, "lb_1920_1080_60");
            this.lb_1920_1080_60.Name = "lb_1920_1080_60";
            // 
            // lblHotkey_SwitchAmongstPanelScalingModes
            // 
            resources.ApplyResources(this.lblHotkey_SwitchAmongstPanelScalingModes, "lblHotkey_SwitchAmongstPanelScalingModes");
            this.lblHotkey_SwitchAmongstPanelScalingModes.Name = "lblHotkey_SwitchAmongstPanelScalingModes";
            // 
            // lbl1080icustom
            // 
            resources.ApplyResources(this.lbl1080icustom, "lbl1080icustom");
            this.lbl1080icustom.Name = "lbl1080icustom";
            // 
            // lbl1080ioptimized
            // 
            resources.ApplyResources(this.lbl1080ioptimized, "lbl1080ioptimized");
            this.lbl1080ioptimized.Name = "lbl1080ioptimized";
            // 
            // lbl1080istandard
            // 
            resources.ApplyResources(this.lbl1080istandard, "lbl1080istandard");
            this.lbl1080istandard.Name = "lbl1080istandard";
            // 
            // lbl720pcustom
            // 
            resources.ApplyResources(this.lbl720pcustom, "lbl720pcustom");
            this.lbl720pcustom.Name = "lbl720pcustom";
            // 
            // lbl720poptimized
            // 
            resources.ApplyResources(this.lbl720poptimized, "lbl720poptimized");
            this.lbl720poptimized.Name = "lbl720poptimized";
            // 
            // lbl720pstandard
            // 
            resources.ApplyResources(this.lbl720pstandard, "lbl720pstandard");
            this.lbl720pstandard.Name = "lbl720pstandard";
            // 
            // lbl480poptimized
            // 
            resources.ApplyResources(this.lbl480poptimized, "lbl480poptimized");
            this.lbl480poptimized.Name = "lbl480poptimized";
            // 
            // lbl480pstandard
            // 
            resources.ApplyResources(this.lbl480pstandard, "lbl480pstandard");
            this.lbl480pstandard.Name = "lbl480pstandard";
            // 
            // lbl480ioptimized
            // 
            resources.ApplyResources(this.lbl480ioptimized, "lbl480ioptimized");
            this.lbl480ioptimized.Name = "lbl480ioptimized";
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            // 
            // lbl480istandard
            // 
            resources.ApplyResources(this.lbl480istandard, "lbl480istandard");
            this.lbl480istandard.Name = "lbl480istandard";
            // 
            // lblHotkey_EnableClone
            // 
            resources.ApplyResources(this.lblHotkey_EnableClone, "lblHotkey_EnableClone");
            this.lblHotkey_EnableClone.Name = "lblHotkey_EnableClone";
            // 
            // lblHotkey_DisableAllNonPrimary
            // 
            resources.ApplyResources(this.lblHotkey_DisableAllNonPrimary, "lblHotkey_DisableAllNonPrimary");
            this.lblHotkey_DisableAllNonPrimary.Name = "lblHotkey_DisableAllNonPrimary";
            // 
            // lblHotkey_SwitchAmongstDisplay
            // 
            resources.ApplyResources(this.lblHotkey_SwitchAmongstDisplay, "lblHotkey_SwitchAmongstDisplay");
            this.lblHotkey_SwitchAmongstDisplay.Name = "lblHotkey_SwitchAmongstDisplay";
            // 
            // lblHotkey_SwapDisplayMapping
            // 
            resources.ApplyResources(this.lblHotkey_SwapDisplayMapping, "lblHotkey_SwapDisplayMapping");
            this.lblHotkey_SwapDisplayMapping.Name = "lblHotkey_SwapDisplayMapping";
            // 
            // lblHotkey_Rotate270
            // 
            resources.ApplyResources(this.lblHotkey_Rotate270, "lblHotkey_Rotate270");
            this.lblHotkey_Rotate270.Name = "lblHotkey_Rotate270";
            // 
            // lblHotkey_Rotate180
            // 
            resources.ApplyResources(this.lblHotkey_Rotate180, "lblHotkey_Rotate180");
            this.lblHotkey_Rotate180.Name = "lblHotkey_Rotate180";
            // 
            // lblHotkey_Rotate90
            // 
            resources.ApplyResources(this.lblHotkey_Rotate90, "lblHotkey_Rotate90");
            this.lblHotkey_Rotate90.Name = "lblHotkey_Rotate90";
            // 
            // lblHotkey_Rotate0
            // 
            resources.ApplyResources(this.lblHotkey_Rotate0, "lblHotkey_Rotate0");
            this.lblHotkey_Rotate0.Name = "lblHotkey_Rotate0";
            // 
            // lb_1920_1080_30
            // 
            resources.ApplyResources(this.lb_1920_1080_30, "lb_1920_1080_30");
            this.lb_1920_1080_30.Name = "lb_1920_1080_30";
            // 
            // lb_1280_720_60
            // 
            resources.ApplyResources(this.lb_1280_720_60, "lb_1280_720_60");
            this.lb_1280_720_60.Name = "lb_1280_720_60";
            // 
            // lbHDTVMode
            // 
            resources.ApplyResources(this.lbHDTVMode, "lbHDTVMode");
            this.lbHDTVMode.Name = "lbHDTVMode";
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
            // lblstrCCC
            // 
            resources.ApplyResources(this.lblstrCCC, "lblstrCCC");
            this.lblstrCCC.Name = "lblstrCCC";
            // 
            // lblstrErrPrimaryAdapterDisable
            // 
            resources.ApplyResources(this.lblstrErrPrimaryAdapterDisable, "lblstrErrPrimaryAdapterDisable");
            this.lblstrErrPrimaryAdapterDisable.Name = "lblstrErrPrimaryAdapterDisable";
            // 
            // pbBannerImage
            // 
            resources.ApplyResources(this.pbBannerImage, "pbBannerImage");
            this.pbBannerImage.Name = "pbBannerImage";
            this.pbBannerImage.TabStop = false;
            // 
            // lblstrMenuName
            // 
            resources.ApplyResources(this.lblstrMenuName, "lblstrMenuName");
            this.lblstrMenuName.Name = "lblstrMenuName";
            // 
            // lblstrBannerText
            // 
            resources.ApplyResources(this.lblstrBannerText, "lblstrBannerText");
            this.lblstrBannerText.Name = "lblstrBannerText";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // lblstrForceButtonToolTip
            // 
            resources.ApplyResources(this.lblstrForceButtonToolTip, "lblstrForceButtonToolTip");
            this.lblstrForceButtonToolTip.Name = "lblstrForceButtonToolTip";
            // 
            // lblstrRefreshRateToolTip
            // 
            resources.ApplyResources(this.lblstrRefreshRateToolTip, "lblstrRefreshRateToolTip");
            this.lblstrRefreshRateToolTip.Name = "lblstrRefreshRateToolTip";
            // 
            // lblstrRotationToolTip
            // 
            resources.ApplyResources(this.lblstrRotationToolTip, "lblstrRotationToolTip");
            this.lblstrRotationToolTip.Name = "lblstrRotationToolTip";
            // 
            // lblstrColorQualityToolTip
            // 
            resources.ApplyResources(this.lblstrColorQualityToolTip, "lblstrColorQualityToolTip");
            this.lblstrColorQualityToolTip.Name = "lblstrColorQualityToolTip";
            // 
            // lblstrSingle
            // 
            resources.ApplyResources(this.lblstrSingle, "lblstrSingle");
            this.lblstrSingle.Name = "lblstrSingle";
            // 
            // lblstrRotateLeft
            // 
            resources.ApplyResources(this.lblstrRotateLeft, "lblstrRotateLeft");
            this.lblstrRotateLeft.Name = "lblstrRotateLeft";
            // 
            // lblstrDesktopAreaToolTip
            // 
            resources.ApplyResources(this.lblstrDesktopAreaToolTip, "lblstrDesktopAreaToolTip");
            this.lblstrDesktopAreaToolTip.Name = "lblstrDesktopAreaToolTip";
            // 
            // lblstrHighColorDepth
            // 
            resources.ApplyResources(this.lblstrHighColorDepth, "lblstrHighColorDepth");
            this.lblstrHighColorDepth.Name = "lblstrHighColorDepth";
            // 
            // lblstrLandscape
            // 
            resources.ApplyResources(this.lblstrLandscape, "lblstrLandscape");
            this.lblstrLandscape.Name = "lblstrLandscape";
            // 
            // lblstrMediumColorDepth
            // 
            resources.ApplyResources(this.lblstrMediumColorDepth, "lblstrMediumColorDepth");
            this.lblstrMediumColorDepth.Name = "lblstrMediumColorDepth";
            // 
            // lblstrRotateRight
            // 
            resources.ApplyResources(this.lblstrRotateRight, "lblstrRotateRight");
            this.lblstrRotateRight.Name = "lblstrRotateRight";
            // 
            // lblstrLowColorDepth
            // 
            resources.ApplyResources(this.lblstrLowColorDepth, "lblstrLowColorDepth");
            this.lblstrLowColorDepth.Name = "lblstrLowColorDepth";
            // 
            // lblstrLow
            // 
            resources.ApplyResources(this.lblstrLow, "lblstrLow");
            this.lblstrLow.Name = "lblstrLow";
            // 
            // lblstrExtended
            // 
            resources.ApplyResources(this.lblstrExtended, "lblstrExtended");
            this.lblstrExtended.Name = "lblstrExtended";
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
            // lblstrOrientation
            // 
            resources.ApplyResources(this.lblstrOrientation, "lblstrOrientation");
            this.lblstrOrientation.Name = "lblstrOrientation";
            // 
            // lblstrRefreshRate
            // 
            resources.ApplyResources(this.lblstrRefreshRate, "lblstrRefreshRate");
            this.lblstrRefreshRate.Name = "lblstrRefreshRate";
            // 
            // lblstrDeskArea
            // 
            resources.ApplyResources(this.lblstrDeskArea, "lblstrDeskArea");
            this.lblstrDeskArea.Name = "lblstrDeskArea";
            // 
            // lblstrSelDispOn
            // 
            resources.ApplyResources(this.lblstrSelDispOn, "lblstrSelDispOn");
            this.lblstrSelDispOn.Name = "lblstrSelDispOn";
            // 
            // lblstrHStretch
            // 
            resources.ApplyResources(this.lblstrHStretch, "lblstrHStretch");
            this.lblstrHStretch.Name = "lblstrHStretch";
            // 
            // lblstrClone
            // 
            resources.ApplyResources(this.lblstrClone, "lblstrClone");
            this.lblstrClone.Name = "lblstrClone";
            // 
            // lblstrDoubleUp
            // 
            resources.ApplyResources(this.lblstrDoubleUp, "lblstrDoubleUp");
            this.lblstrDoubleUp.Name = "lblstrDoubleUp";
            // 
            // lblstrVStretch
            // 
            resources.ApplyResources(this.lblstrVStretch, "lblstrVStretch");
            this.lblstrVStretch.Name = "lblstrVStretch";
            // 
            // lblstrHertz
            // 
            resources.ApplyResources(this.lblstrHertz, "lblstrHertz");
            this.lblstrHertz.Name = "lblstrHertz";
            // 
            // lblstrColQual
            // 
            resources.ApplyResources(this.lblstrColQual, "lblstrColQual");
            this.lblstrColQual.Name = "lblstrColQual";
            // 
            // lblstrInvertedLandscape
            // 
            resources.ApplyResources(this.lblstrInvertedLandscape, "lblstrInvertedLandscape");
            this.lblstrInvertedLandscape.Name = "lblstrInvertedLandscape";
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // lblstrDetectDisplaysButtonToolTip
            // 
            resources.ApplyResources(this.lblstrDetectDisplaysButtonToolTip, "lblstrDetectDisplaysButtonToolTip");
            this.lblstrDetectDisplaysButtonToolTip.Name = "lblstrDetectDisplaysButtonToolTip";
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
            // lblstrExtendedMain
            // 
            resources.ApplyResources(this.lblstrExtendedMain, "lblstrExtendedMain");
            this.lblstrExtendedMain.Name = "lblstrExtendedMain";
            // 
            // lblstrHDTV
            // 
            resources.ApplyResources(this.lblstrHDTV, "lblstrHDTV");
            this.lblstrHDTV.Name = "lblstrHDTV";
            // 
            // lblstrLCD
            // 
            resources.ApplyResources(this.lblstrLCD, "lblstrLCD");
            this.lblstrLCD.Name = "lblstrLCD";
            // 
            // lblstrDFP
            // 
            resources.ApplyResources(this.lblstrDFP, "lblstrDFP");
            this.lblstrDFP.Name = "lblstrDFP";
            // 
            // lblstrTV
            // 
            resources.ApplyResources(this.lblstrTV, "lblstrTV");
            this.lblstrTV.Name = "lblstrTV";
            // 
            // lblstrSwapDevices
            // 
            resources.ApplyResources(this.lblstrSwapDevices, "lblstrSwapDevices");
            this.lblstrSwapDevices.Name = "lblstrSwapDevices";
            // 
            // lblstrHorStretchMain
            // 
            resources.ApplyResources(this.lblstrHorStretchMain, "lblstrHorStretchMain");
            this.lblstrHorStretchMain.Name = "lblstrHorStretchMain";
            // 
            // lblstrCloneMain
            // 
            resources.ApplyResources(this.lblstrCloneMain, "lblstrCloneMain");
            this.lblstrCloneMain.Name = "lblstrCloneMain";
            // 
            // lblstrMain
            // 
            resources.ApplyResources(this.lblstrMain, "lblstrMain");
            this.lblstrMain.Name = "lblstrMain";
            // 
            // lblstrRemove
            // 
            resources.ApplyResources(this.lblstrRemove, "lblstrRemove");
            this.lblstrRemove.Name = "lblstrRemove";
            // 
            // lblstrRightmost
            // 
            resources.ApplyResources(this.lblstrRightmost, "lblstrRightmost");
            this.lblstrRightmost.Name = "lblstrRightmost";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lblstrCRT
            // 
            resources.ApplyResources(this.lblstrCRT, "lblstrCRT");
            this.lblstrCRT.Name = "lblstrCRT";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblstrDesktop
            // 
            resources.ApplyResources(this.lblstrDesktop, "lblstrDesktop");
            this.lblstrDesktop.Name = "lblstrDesktop";
            // 
            // lblstrHorStretchOnto
            // 
            resources.ApplyResources(this.lblstrHorStretchOnto, "lblstrHorStretchOnto");
            this.lblstrHorStretchOnto.Name = "lblstrHorStretchOnto";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblstrCloneWith
            // 
            resources.ApplyResources(this.lblstrCloneWith, "lblstrCloneWith");
            this.lblstrCloneWith.Name = "lblstrCloneWith";
            // 
            // lblstrMappingModes
            // 
            resources.ApplyResources(this.lblstrMappingModes, "lblstrMappingModes");
            this.lblstrMappingModes.Name = "lblstrMappingModes";
            // 
            // lblstrMappingOnly
            // 
            resources.ApplyResources(this.lblstrMappingOnly, "lblstrMappingOnly");
            this.lblstrMappingOnly.Name = "lblstrMappingOnly";
            // 
            // lblstrSwapDisplay
            // 
            resources.ApplyResources(this.lblstrSwapDisplay, "lblstrSwapDisplay");
            this.lblstrSwapDisplay.Name = "lblstrSwapDisplay";
            // 
            // lblstrSwapDisplayMapping
            // 
            resources.ApplyResources(this.lblstrSwapDisplayMapping, "lblstrSwapDisplayMapping");
            this.lblstrSwapDisplayMapping.Name = "lblstrSwapDisplayMapping";
            // 
            // lblstrVerStretchOnto
            // 
            resources.ApplyResources(this.lblstrVerStretchOnto, "lblstrVerStretchOnto");
            this.lblstrVerStretchOnto.Name = "lblstrVerStretchOnto";
            // 
            // lblstrDisable
            // 
            resources.ApplyResources(this.lblstrDisable, "lblstrDisable");
            this.lblstrDisable.Name = "lblstrDisable";
            // 
            // lblstrRotate
            // 
            resources.ApplyResources(this.lblstrRotate, "lblstrRotate");
            this.lblstrRotate.Name = "lblstrRotate";
            // 
            // lblstrDeviceProperties
            // 
            resources.ApplyResources(this.lblstrDeviceProperties, "lblstrDeviceProperties");
            this.lblstrDeviceProperties.Name = "lblstrDeviceProperties";
            // 
            // lblstrLower
            // 
            resources.ApplyResources(this.lblstrLower, "lblstrLower");
            this.lblstrLower.Name = "lblstrLower";
            // 
            // lblstrVerStretchMain
            // 
            resources.ApplyResources(this.lblstrVerStretchMain, "lblstrVerStretchMain");
            this.lblstrVerStretchMain.Name = "lblstrVerStretchMain";
            // 
            // lblHotkey_EnableExtended
            // 
            resources.ApplyResources(this.lblHotkey_EnableExtended, "lblHotkey_EnableExtended");
            this.lblHotkey_EnableExtended.Name = "lblHotkey_EnableExtended";
            // 
            // lblHotkey_PC_Standard_black_white
            // 
            resources.ApplyResources(this.lblHotkey_PC_Standard_black_white, "lblHotkey_PC_Standard_black_white");
            this.lblHotkey_PC_Standard_black_white.Name = "lblHotkey_PC_Standard_black_white";
            // 
            // lblHotkey_Microsoft_MCE_black_white
            // 
            resources.ApplyResources(this.lblHotkey_Microsoft_MCE_black_white, "lblHotkey_Microsoft_MCE_black_white");
            this.lblHotkey_Microsoft_MCE_black_white.Name = "lblHotkey_Microsoft_MCE_black_white";
            // 
            // lblstrDPBannerText
            // 
            resources.ApplyResources(this.lblstrDPBannerText, "lblstrDPBannerText");
            this.lblstrDPBannerText.Name = "lblstrDPBannerText";
            // 
            // lblstrDPMenuName
            // 
            resources.ApplyResources(this.lblstrDPMenuName, "lblstrDPMenuName");
            this.lblstrDPMenuName.Name = "lblstrDPMenuName";
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // StringHolder
            // 
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.lblstrDPMenuName);
            this.Controls.Add(this.lblstrDPBannerText);
            this.Controls.Add(this.lblHotkey_Microsoft_MCE_black_white);
            this.Controls.Add(this.lblHotkey_PC_Standard_black_white);
            this.Controls.Add(this.lblHotkey_EnableExtended);
            this.Controls.Add(this.lblstrVerStretchMain);
            this.Controls.Add(this.lblstrLower);
            this.Controls.Add(this.lblstrDeviceProperties);
            this.Controls.Add(this.lblstrRotate);
            this.Controls.Add(this.lblstrDisable);
            this.Controls.Add(this.lblstrVerStretchOnto);
            this.Controls.Add(this.lblstrSwapDisplayMapping);
            this.Controls.Add(this.lblstrSwapDisplay);
            this.Controls.Add(this.lblstrMappingOnly);
            this.Controls.Add(this.lblstrMappingModes);
            this.Controls.Add(this.lblstrCloneWith);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblstrHorStretchOnto);
            this.Controls.Add(this.lblstrDesktop);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblstrCRT);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblstrRightmost);
            this.Controls.Add(this.lblstrRemove);
            this.Controls.Add(this.lblstrMain);
            this.Controls.Add(this.lblstrCloneMain);
            this.Controls.Add(this.lblstrHorStretchMain);
            this.Controls.Add(this.lblstrSwapDevices);
            this.Controls.Add(this.lblstrTV);
            this.Controls.Add(this.lblstrDFP);
            this.Controls.Add(this.lblstrLCD);
            this.Controls.Add(this.lblstrHDTV);
            this.Controls.Add(this.lblstrExtendedMain);
            this.Controls.Add(this.lblstrErrEnableDisp2);
            this.Controls.Add(this.lblstrErrEnable);
            this.Controls.Add(this.lblstrErrEnableDisp);
            this.Controls.Add(this.lblstrDetectDisplaysButtonToolTip);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.lblstrInvertedLandscape);
            this.Controls.Add(this.lblstrColQual);
            this.Controls.Add(this.lblstrHertz);
            this.Controls.Add(this.lblstrVStretch);
            this.Controls.Add(this.lblstrDoubleUp);
            this.Controls.Add(this.lblstrClone);
            this.Controls.Add(this.lblstrHStretch);
            this.Controls.Add(this.lblstrSelDispOn);
            this.Controls.Add(this.lblstrDeskArea);
            this.Controls.Add(this.lblstrRefreshRate);
            this.Controls.Add(this.lblstrOrientation);
            this.Controls.Add(this.lblstrHigh);
            this.Controls.Add(this.lblstrMedium);
            this.Controls.Add(this.lblstrExtended);
            this.Controls.Add(this.lblstrLow);
            this.Controls.Add(this.lblstrLowColorDepth);
            this.Controls.Add(this.lblstrRotateRight);
            this.Controls.Add(this.lblstrMediumColorDepth);
            this.Controls.Add(this.lblstrLandscape);
            this.Controls.Add(this.lblstrHighColorDepth);
            this.Controls.Add(this.lblstrDesktopAreaToolTip);
            this.Controls.Add(this.lblstrRotateLeft);
            this.Controls.Add(this.lblstrSingle);
            this.Controls.Add(this.lblstrColorQualityToolTip);
            this.Controls.Add(this.lblstrRotationToolTip);
            this.Controls.Add(this.lblstrRefreshRateToolTip);
            this.Controls.Add(this.lblstrForceButtonToolTip);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblHotkey_TogglePossibleModes);
            this.Controls.Add(this.lblHotkey_ToggleRotation0_180);
            this.Controls.Add(this.lblstrDefaultTV);
            this.Controls.Add(this.lblstrDefaultLCD);
            this.Controls.Add(this.lblstrDefaultDFP);
            this.Controls.Add(this.lblstrDefaultCV);
            this.Controls.Add(this.lblstrDefaultCRT);
            this.Controls.Add(this.lblstrTTAdditionalDisplays);
            this.Controls.Add(this.lbstrTTManner);
            this.Controls.Add(this.lbWarningMessage_revertdm);
            this.Controls.Add(this.lbl1080pstandard);
            this.Controls.Add(this.lb_1920_1080_60);
            this.Controls.Add(this.lblHotkey_SwitchAmongstPanelScalingModes);
            this.Controls.Add(this.lbl1080icustom);
            this.Controls.Add(this.lbl1080ioptimized);
            this.Controls.Add(this.lbl1080istandard);
            this.Controls.Add(this.lbl720pcustom);
            this.Controls.Add(this.lbl720poptimized);
            this.Controls.Add(this.lbl720pstandard);
            this.Controls.Add(this.lbl480poptimized);
            this.Controls.Add(this.lbl480pstandard);
            this.Controls.Add(this.lbl480ioptimized);
            this.Controls.Add(this.lbl480istandard);
            this.Controls.Add(this.lblHotkey_EnableClone);
            this.Controls.Add(this.lblHotkey_DisableAllNonPrimary);
            this.Controls.Add(this.lblHotkey_SwitchAmongstDisplay);
            this.Controls.Add(this.lblHotkey_SwapDisplayMapping);
            this.Controls.Add(this.lblHotkey_Rotate270);
            this.Controls.Add(this.lblHotkey_Rotate180);
            this.Controls.Add(this.lblHotkey_Rotate90);
            this.Controls.Add(this.lblHotkey_Rotate0);
            this.Controls.Add(this.lb_1920_1080_30);
            this.Controls.Add(this.lb_1280_720_60);
            this.Controls.Add(this.lbHDTVMode);
            this.Controls.Add(this.lblstrIdentify);
            this.Controls.Add(this.lblstrEnable);
            this.Controls.Add(this.lblstrPrimary);
            this.Controls.Add(this.lblstrCCC);
            this.Controls.Add(this.lblstrErrPrimaryAdapterDisable);
            this.Controls.Add(this.pbBannerImage);
            this.Controls.Add(this.lblstrMenuName);
            this.Controls.Add(this.lblstrBannerText);
            resources.ApplyResources(this, "$this");
            this.Name = "StringHolder";
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
