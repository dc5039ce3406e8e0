using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using VELVIVEX.ResourceManagement.Foundation.Private;


namespace VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared
{
	/// <summary>
	///	This is the collection of Strings for the Display Aspect component. Logic and UI access to the 
	///	resource file will be available through this class.
	/// </summary>
	public sealed class StringHolder1 : System.Windows.Forms.UserControl
	{
        #region Public members
        public static readonly String BSlash_BSlash_n = @"\n";
        public static readonly String BSlash_n = "\n";
        public static readonly String Percent_s = "%s";
        #endregion
      
		#region Initialization
        public StringHolder1()
        {
            InitializeComponent();

            ResourceManager.ApplyResources(this);
        }
       
        private void lblSecondStepClone_Click(object sender, EventArgs e)
        {

        }
		#endregion

		#region Disposal

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder1));
            this.lblBannerText = new System.Windows.Forms.Label();
            this.lblMenuName = new System.Windows.Forms.Label();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.pbBannerImage = new System.Windows.Forms.PictureBox();
            this.lblPIADefaultText = new System.Windows.Forms.Label();
            this.lblCIADefaultText = new System.Windows.Forms.Label();
            this.lblMenuDisableDesktop = new System.Windows.Forms.Label();
            this.lblMenuPrimary = new System.Windows.Forms.Label();
            this.lblMenuRotate = new System.Windows.Forms.Label();
            this.lblMenuSwap = new System.Windows.Forms.Label();
            this.lblMenuIdentifyAll = new System.Windows.Forms.Label();
            this.lblMenuConfigureDesktop = new System.Windows.Forms.Label();
            this.lblMenuUnclone = new System.Windows.Forms.Label();
            this.lblMenuClone = new System.Windows.Forms.Label();
            this.lblMenuExtend = new System.Windows.Forms.Label();
            this.lblMenuReplace = new System.Windows.Forms.Label();
            this.lblRepositioningWithMouseStart = new System.Windows.Forms.Label();
            this.lblRepositioningWithKeyboardStart = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblstrInvertedLandscape = new System.Windows.Forms.Label();
            this.lblstrColQual = new System.Windows.Forms.Label();
            this.lblstrHertz = new System.Windows.Forms.Label();
            this.lblstrVStretch = new System.Windows.Forms.Label();
            this.lblstrDoubleUp = new System.Windows.Forms.Label();
            this.lblstrClone = new System.Windows.Forms.Label();
            this.lblstrHStretch = new System.Windows.Forms.Label();
            this.lblstrSelDispOn = new System.Windows.Forms.Label();
            this.lblstrDeskArea = new System.Windows.Forms.Label();
            this.lblstrRefreshRate = new System.Windows.Forms.Label();
            this.lblstrOrientation = new System.Windows.Forms.Label();
            this.lblstrHigh = new System.Windows.Forms.Label();
            this.lblstrMedium = new System.Windows.Forms.Label();
            this.lblstrExtended = new System.Windows.Forms.Label();
            this.lblstrLow = new System.Windows.Forms.Label();
            this.lblstrLowColorDepth = new System.Windows.Forms.Label();
            this.lblstrRotateRight = new System.Windows.Forms.Label();
            this.lblstrMediumColorDepth = new System.Windows.Forms.Label();
            this.lblstrLandscape = new System.Windows.Forms.Label();
            this.lblstrHighColorDepth = new System.Windows.Forms.Label();
            this.lblstrDesktopAreaToolTip = new System.Windows.Forms.Label();
            this.lblstrRotateLeft = new System.Windows.Forms.Label();
            this.lblstrSingle = new System.Windows.Forms.Label();
            this.lblstrColorQualityToolTip = new System.Windows.Forms.Label();
            this.lblstrRotationToolTip = new System.Windows.Forms.Label();
            this.lblstrRefreshRateToolTip = new System.Windows.Forms.Label();
            this.lblstrForceButtonToolTip = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblstrHDTVMode = new System.Windows.Forms.Label();
            this.lblstrDefaultTV = new System.Windows.Forms.Label();
            this.lblstrDefaultLCD = new System.Windows.Forms.Label();
            this.lblstrDefaultDFP = new System.Windows.Forms.Label();
            this.lblstrDefaultCV = new System.Windows.Forms.Label();
            this.lblstrDefaultCRT = new System.Windows.Forms.Label();
            this.pbBannerMode = new System.Windows.Forms.PictureBox();
            this.lblstrModeBannerText = new System.Windows.Forms.Label();
            this.lblstrModeMenuName = new System.Windows.Forms.Label();
            this.lblstrDesktopPropertiesMenuName = new System.Windows.Forms.Label();
            this.lblstrDesktopPropertiesBannerText = new System.Windows.Forms.Label();
            this.lblPIASecondStepClone = new System.Windows.Forms.Label();
            this.lblCantDisablePrimary = new System.Windows.Forms.Label();
            this.lblDisableDesktopCaption = new System.Windows.Forms.Label();
            this.lblCantDisablePrimaryDisplay = new System.Windows.Forms.Label();
            this.lblMenuSwapWithSettings = new System.Windows.Forms.Label();
            this.lblMenuSwapDisplaysOrder = new System.Windows.Forms.Label();
            this.lbWarningMessage_revertdm = new System.Windows.Forms.Label();
            this.lblPIASecondStepReplace = new System.Windows.Forms.Label();
            this.lblTTRotatePortrait = new System.Windows.Forms.Label();
            this.lblTTRotateLandscape = new System.Windows.Forms.Label();
            this.lblTTPrimaryDesktop = new System.Windows.Forms.Label();
            this.lblTTClonedDesktop = new System.Windows.Forms.Label();
            this.lblTTDetect = new System.Windows.Forms.Label();
            this.lblTTAbort = new System.Windows.Forms.Label();
            this.lblCIADefaultText2 = new System.Windows.Forms.Label();
            this.lblMenuConfigureDisplay = new System.Windows.Forms.Label();
            this.lblMenuDisableDisplay = new System.Windows.Forms.Label();
            this.lblPIASecondStepExtend = new System.Windows.Forms.Label();
            this.lblCIASecondStepClone = new System.Windows.Forms.Label();
            this.lblCIASecondStepExtend = new System.Windows.Forms.Label();
            this.lblCIASecondStepReplace = new System.Windows.Forms.Label();
            this.lblReplaceDialogBtnReplace = new System.Windows.Forms.Label();
            this.lblReplaceDialogBtnContinue = new System.Windows.Forms.Label();
            this.lblReplaceDialogTitleClone = new System.Windows.Forms.Label();
            this.lblReplaceDialogTitleExtend = new System.Windows.Forms.Label();
            this.lblReplaceDialogCaptionExtend = new System.Windows.Forms.Label();
            this.lblReplaceDialogCaptionCloneWithChoice = new System.Windows.Forms.Label();
            this.lblReplaceDialogCaptionCloneNoChoice = new System.Windows.Forms.Label();
            this.lblMenuDisplayGroup = new System.Windows.Forms.Label();
            this.lblMenuCreateDG = new System.Windows.Forms.Label();
            this.lblMenuArrangeDG = new System.Windows.Forms.Label();
            this.lblMenuEnableDG = new System.Windows.Forms.Label();
            this.lblMenuDisableDG = new System.Windows.Forms.Label();
            this.lblConnectorType_DVI = new System.Windows.Forms.Label();
            this.lblConnectorType_DP = new System.Windows.Forms.Label();
            this.lblConnectorType_HDMI = new System.Windows.Forms.Label();
            this.lblStrSVideo = new System.Windows.Forms.Label();
            this.lblStrComposite = new System.Windows.Forms.Label();
            this.lblStrAnalog = new System.Windows.Forms.Label();
            this.lblCV = new System.Windows.Forms.Label();
            this.lblTV = new System.Windows.Forms.Label();
            this.lblLCD = new System.Windows.Forms.Label();
            this.lblDFP = new System.Windows.Forms.Label();
            this.lblCRT = new System.Windows.Forms.Label();
            this.lblstrHZ = new System.Windows.Forms.Label();
            this.lblCIASecondStepSwap = new System.Windows.Forms.Label();
            this.lblMenuRotateLandscape = new System.Windows.Forms.Label();
            this.lblMenuRotatePortraitFlipped = new System.Windows.Forms.Label();
            this.lblMenuRotateLandscapeFlipped = new System.Windows.Forms.Label();
            this.lblMenuRotatePortrait = new System.Windows.Forms.Label();
            this.lblHotkey_Rotate270 = new System.Windows.Forms.Label();
            this.lblHotkey_Rotate180 = new System.Windows.Forms.Label();
            this.lblHotkey_Rotate90 = new System.Windows.Forms.Label();
            this.lblHotkey_Rotate0 = new System.Windows.Forms.Label();
            this.lblHotkey_ToggleRotation0_180 = new System.Windows.Forms.Label();
            this.lblHotkey_Microsoft_MCE_black_white = new System.Windows.Forms.Label();
            this.lblHotkey_PC_Standard_black_white = new System.Windows.Forms.Label();
            this.lblHotkey_EnableExtended = new System.Windows.Forms.Label();
            this.lblHotkey_TogglePossibleModes = new System.Windows.Forms.Label();
            this.lblHotkey_SwitchAmongstPanelScalingModes = new System.Windows.Forms.Label();
            this.lblHotkey_EnableClone = new System.Windows.Forms.Label();
            this.lblHotkey_DisableAllNonPrimary = new System.Windows.Forms.Label();
            this.lblHotkey_SwitchAmongstDisplay = new System.Windows.Forms.Label();
            this.lblHotkey_SwapDisplayMapping = new System.Windows.Forms.Label();
            this.lblMenuSetPreferedDisplay = new System.Windows.Forms.Label();
            this.lblstrSLS = new System.Windows.Forms.Label();
            this.lblNotSupportedDialogCaption = new System.Windows.Forms.Label();
            this.lblNotSupportedDialogTitle = new System.Windows.Forms.Label();
            this.lblNotSupportedBtnOK = new System.Windows.Forms.Label();
            this.lblNotSupportedBtnHelp = new System.Windows.Forms.Label();
            this.lblPIACreateSLS = new System.Windows.Forms.Label();
            this.lblCIACreateSLS = new System.Windows.Forms.Label();
            this.lblCIAThirdStepClone = new System.Windows.Forms.Label();
            this.lblstrDisabledDisplay = new System.Windows.Forms.Label();
            this.lblNotSupportedDuplicateMultiGPU = new System.Windows.Forms.Label();
            this.lblNotSupportedDuplicateSLS = new System.Windows.Forms.Label();
            this.lblNotSupportedDuplicateGeneral = new System.Windows.Forms.Label();
            this.lblCIAAutoArrange = new System.Windows.Forms.Label();
            this.lblCIAArrange = new System.Windows.Forms.Label();
            this.lblCIABtnArrange = new System.Windows.Forms.Label();
            this.lblCIABtnCancel = new System.Windows.Forms.Label();
            this.lblCIABtnUnDo = new System.Windows.Forms.Label();
            this.lblCIAbtnDone = new System.Windows.Forms.Label();
            this.lblSetPrimaryTitle = new System.Windows.Forms.Label();
            this.lblSetPrimaryMsg = new System.Windows.Forms.Label();
            this.lblMenuRemove = new System.Windows.Forms.Label();
            this.lblMenuIdentifyDisplay = new System.Windows.Forms.Label();
            this.lblMenuIdentifyDesktop = new System.Windows.Forms.Label();
            this.lblFormatSlsAt = new System.Windows.Forms.Label();
            this.pbHighLight = new System.Windows.Forms.PictureBox();
            this.lblTTClonedMultipleDesktop = new System.Windows.Forms.Label();
            this.lblCIAYes = new System.Windows.Forms.Label();
            this.lblCIANo = new System.Windows.Forms.Label();
            this.lblDisplays = new System.Windows.Forms.Label();
            this.lblNotSupportedDuplicateGPU = new System.Windows.Forms.Label();
            this.lblEducationalCantGoFromSingleToCloned = new System.Windows.Forms.Label();
            this.lblEducationalTitle = new System.Windows.Forms.Label();
            this.lblCreateGroupDisableAllExtend = new System.Windows.Forms.Label();
            this.lblCreateGroupAdditionalGrids = new System.Windows.Forms.Label();
            this.lblCreateGroupDialogTitle = new System.Windows.Forms.Label();
            this.lblCreateGroupDialogOK = new System.Windows.Forms.Label();
            this.lblCreateGroupDialogHelp = new System.Windows.Forms.Label();
            this.lblCreateGroupDialogCancel = new System.Windows.Forms.Label();
            this.lblCreateGroupDialogContinue = new System.Windows.Forms.Label();
            this.lblMannerChangeToClonedDeskDestrWarning = new System.Windows.Forms.Label();
            this.lblCIASecondStepChangeMannerToCloned = new System.Windows.Forms.Label();
            this.lblEducationalCantGoFromSLSToExtended = new System.Windows.Forms.Label();
            this.lblEducationalCantGoFromSLSToCloned = new System.Windows.Forms.Label();
            this.lblEducationalCantGoFromExtendedPrimaryToCloned = new System.Windows.Forms.Label();
            this.lblEducationalCantGoToClonedAllSls = new System.Windows.Forms.Label();
            this.lblstrEyeFinityDuplicate = new System.Windows.Forms.Label();
            this.lblstrEyefinityGroup = new System.Windows.Forms.Label();
            this.lblstrResBasicGroupName = new System.Windows.Forms.Label();
            this.lblstrResHDTVGroupName = new System.Windows.Forms.Label();
            this.lblstrResSLSGroupName = new System.Windows.Forms.Label();
            this.lblstrResBezelGroupName = new System.Windows.Forms.Label();
            this.lblstrRefRateTooltip = new System.Windows.Forms.Label();
            this.lblDTV = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.lblMenuConfigureBezelCompensationDG = new System.Windows.Forms.Label();
            this.lblMenuAddBezelCompensationDG = new System.Windows.Forms.Label();
            this.lblCIAAddBezelCompensation = new System.Windows.Forms.Label();
            this.lblCIAKeepBezelCompensation = new System.Windows.Forms.Label();
            this.lblBezelWidgetLeft = new System.Windows.Forms.Label();
            this.lblBezelWidgetRight = new System.Windows.Forms.Label();
            this.lblBezelWidgetUp = new System.Windows.Forms.Label();
            this.lblBezelWidgetDown = new System.Windows.Forms.Label();
            this.lblBezelWidgetNext = new System.Windows.Forms.Label();
            this.lblBezelWidgetPrev = new System.Windows.Forms.Label();
            this.lblBezelWidgetDone = new System.Windows.Forms.Label();
            this.lblBezelWidgetHelp = new System.Windows.Forms.Label();
            this.lblBezelWidgetX = new System.Windows.Forms.Label();
            this.lblBezelCompensation = new System.Windows.Forms.Label();
            this.lblAskCorrectBezelPatterns = new System.Windows.Forms.Label();
            this.lblAskSaveOnBezelExit = new System.Windows.Forms.Label();
            this.lblBezelWidgetHelpTitle = new System.Windows.Forms.Label();
            this.lblBezelWidgetHelp1 = new System.Windows.Forms.Label();
            this.lblBezelWidgetHelp2 = new System.Windows.Forms.Label();
            this.lblBezelWidgetHelp3 = new System.Windows.Forms.Label();
            this.lblBezelWidgetHelp4 = new System.Windows.Forms.Label();
            this.lblstrDetectDisplaysButtonToolTip = new System.Windows.Forms.Label();
            this.lblWarnNoBezels = new System.Windows.Forms.Label();
            this.lblAudioSupported = new System.Windows.Forms.Label();
            this.lblstrResOverlapGroupName = new System.Windows.Forms.Label();
            this.lblNotSupportedMoreThan6Duplicate_MGPUSLS = new System.Windows.Forms.Label();
            this.lblNotSupportedMoreThan16Extend_MGPUSLS = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHighLight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // lblBannerText
            // 
            resources.ApplyResources(this.lblBannerText, "lblBannerText");
            this.lblBannerText.Name = "lblBannerText";
            // 
            // lblMenuName
            // 
            resources.ApplyResources(this.lblMenuName, "lblMenuName");
            this.lblMenuName.Name = "lblMenuName";
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "DeskTopProperties.bmp");
            // 
            // pbBannerImage
            // 
            resources.ApplyResources(this.pbBannerImage, "pbBannerImage");
            this.pbBannerImage.Name = "pbBannerImage";
            this.pbBannerImage.TabStop = false;
            // 
            // lblPIADefaultText
            // 
            resources.ApplyResources(this.lblPIADefaultText, "lblPIADefaultText");
            this.lblPIADefaultText.Name = "lblPIADefaultText";
            // 
            // lblCIADefaultText
            // 
            resources.ApplyResources(this.lblCIADefaultText, "lblCIADefaultText");
            this.lblCIADefaultText.Name = "lblCIADefaultText";
            // 
            // lblMenuDisableDesktop
            // 
            resources.ApplyResources(this.lblMenuDisableDesktop, "lblMenuDisableDesktop");
            this.lblMenuDisableDesktop.Name = "lblMenuDisableDesktop";
            // 
            // lblMenuPrimary
            // 
            resources.ApplyResources(this.lblMenuPrimary, "lblMenuPrimary");
            this.lblMenuPrimary.Name = "lblMenuPrimary";
            // 
            // lblMenuRotate
            // 
            resources.ApplyResources(this.lblMenuRotate, "lblMenuRotate");
            this.lblMenuRotate.Name = "lblMenuRotate";
            // 
            // lblMenuSwap
            // 
            resources.ApplyResources(this.lblMenuSwap, "lblMenuSwap");
            this.lblMenuSwap.Name = "lblMenuSwap";
            // 
            // lblMenuIdentifyAll
            // 
            resources.ApplyResources(this.lblMenuIdentifyAll, "lblMenuIdentifyAll");
            this.lblMenuIdentifyAll.Name = "lblMenuIdentifyAll";
            // 
            // lblMenuConfigureDesktop
            // 
            resources.ApplyResources(this.lblMenuConfigureDesktop, "lblMenuConfigureDesktop");
            this.lblMenuConfigureDesktop.Name = "lblMenuConfigureDesktop";
            // 
            // lblMenuUnclone
            // 
            resources.ApplyResources(this.lblMenuUnclone, "lblMenuUnclone");
            this.lblMenuUnclone.Name = "lblMenuUnclone";
            // 
            // lblMenuClone
            // 
            resources.ApplyResources(this.lblMenuClone, "lblMenuClone");
            this.lblMenuClone.Name = "lblMenuClone";
            // 
            // lblMenuExtend
            // 
            resources.ApplyResources(this.lblMenuExtend, "lblMenuExtend");
            this.lblMenuExtend.Name = "lblMenuExtend";
            // 
            // lblMenuReplace
            // 
            resources.ApplyResources(this.lblMenuReplace, "lblMenuReplace");
            this.lblMenuReplace.Name = "lblMenuReplace";
            // 
            // lblRepositioningWithMouseStart
            // 
            resources.ApplyResources(this.lblRepositioningWithMouseStart, "lblRepositioningWithMouseStart");
            this.lblRepositioningWithMouseStart.Name = "lblRepositioningWithMouseStart";
            // 
            // lblRepositioningWithKeyboardStart
            // 
            resources.ApplyResources(this.lblRepositioningWithKeyboardStart, "lblRepositioningWithKeyboardStart");
            this.lblRepositioningWithKeyboardStart.Name = "lblRepositioningWithKeyboardStart";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // lblstrInvertedLandscape
            // 
            resources.ApplyResources(this.lblstrInvertedLandscape, "lblstrInvertedLandscape");
            this.lblstrInvertedLandscape.Name = "lblstrInvertedLandscape";
            // 
            // lblstrColQual
            // 
            resources.ApplyResources(this.lblstrColQual, "lblstrColQual");
            this.lblstrColQual.Name = "lblstrColQual";
            // 
            // lblstrHertz
            // 
            resources.ApplyResources(this.lblstrHertz, "lblstrHertz");
            this.lblstrHertz.Name = "lblstrHertz";
            // 
            // lblstrVStretch
            // 
            resources.ApplyResources(this.lblstrVStretch, "lblstrVStretch");
            this.lblstrVStretch.Name = "lblstrVStretch";
            // 
            // lblstrDoubleUp
            // 
            resources.ApplyResources(this.lblstrDoubleUp, "lblstrDoubleUp");
            this.lblstrDoubleUp.Name = "lblstrDoubleUp";
            // 
            // lblstrClone
            // 
            resources.ApplyResources(this.lblstrClone, "lblstrClone");
            this.lblstrClone.Name = "lblstrClone";
            // 
            // lblstrHStretch
            // 
            resources.ApplyResources(this.lblstrHStretch, "lblstrHStretch");
            this.lblstrHStretch.Name = "lblstrHStretch";
            // 
            // lblstrSelDispOn
            // 
            resources.ApplyResources(this.lblstrSelDispOn, "lblstrSelDispOn");
            this.lblstrSelDispOn.Name = "lblstrSelDispOn";
            // 
            // lblstrDeskArea
            // 
            resources.ApplyResources(this.lblstrDeskArea, "lblstrDeskArea");
            this.lblstrDeskArea.Name = "lblstrDeskArea";
            // 
            // lblstrRefreshRate
            // 
            resources.ApplyResources(this.lblstrRefreshRate, "lblstrRefreshRate");
            this.lblstrRefreshRate.Name = "lblstrRefreshRate";
            // 
            // lblstrOrientation
            // 
            resources.ApplyResources(this.lblstrOrientation, "lblstrOrientation");
            this.lblstrOrientation.Name = "lblstrOrientation";
            // 
            // lblstrHigh
            // 
            resources.ApplyResources(this.lblstrHigh, "lblstrHigh");
            this.lblstrHigh.Name = "lblstrHigh";
            // 
            // lblstrMedium
            // 
            resources.ApplyResources(this.lblstrMedium, "lblstrMedium");
            this.lblstrMedium.Name = "lblstrMedium";
            // 
            // lblstrExtended
            // 
            resources.ApplyResources(this.lblstrExtended, "lblstrExtended");
            this.lblstrExtended.Name = "lblstrExtended";
            // 
            // lblstrLow
            // 
            resources.ApplyResources(this.lblstrLow, "lblstrLow");
            this.lblstrLow.Name = "lblstrLow";
            // 
            // lblstrLowColorDepth
            // 
            resources.ApplyResources(this.lblstrLowColorDepth, "lblstrLowColorDepth");
            this.lblstrLowColorDepth.Name = "lblstrLowColorDepth";
            // 
            // lblstrRotateRight
            // 
            resources.ApplyResources(this.lblstrRotateRight, "lblstrRotateRight");
            this.lblstrRotateRight.Name = "lblstrRotateRight";
            // 
            // lblstrMediumColorDepth
            // 
            resources.ApplyResources(this.lblstrMediumColorDepth, "lblstrMediumColorDepth");
            this.lblstrMediumColorDepth.Name = "lblstrMediumColorDepth";
            // 
            // lblstrLandscape
            // 
            resources.ApplyResources(this.lblstrLandscape, "lblstrLandscape");
            this.lblstrLandscape.Name = "lblstrLandscape";
            // 
            // lblstrHighColorDepth
            // 
            resources.ApplyResources(this.lblstrHighColorDepth, "lblstrHighColorDepth");
            this.lblstrHighColorDepth.Name = "lblstrHighColorDepth";
            // 
            // lblstrDesktopAreaToolTip
            // 
            resources.ApplyResources(this.lblstrDesktopAreaToolTip, "lblstrDesktopAreaToolTip");
            this.lblstrDesktopAreaToolTip.Name = "lblstrDesktopAreaToolTip";
            // 
            // lblstrRotateLeft
            // 
            resources.ApplyResources(this.lblstrRotateLeft, "lblstrRotateLeft");
            this.lblstrRotateLeft.Name = "lblstrRotateLeft";
            // 
            // lblstrSingle
            // 
            resources.ApplyResources(this.lblstrSingle, "lblstrSingle");
            this.lblstrSingle.Name = "lblstrSingle";
            // 
            // lblstrColorQualityToolTip
            // 
            resources.ApplyResources(this.lblstrColorQualityToolTip, "lblstrColorQualityToolTip");
            this.lblstrColorQualityToolTip.Name = "lblstrColorQualityToolTip";
            // 
            // lblstrRotationToolTip
            // 
            resources.ApplyResources(this.lblstrRotationToolTip, "lblstrRotationToolTip");
            this.lblstrRotationToolTip.Name = "lblstrRotationToolTip";
            // 
            // lblstrRefreshRateToolTip
            // 
            resources.ApplyResources(this.lblstrRefreshRateToolTip, "lblstrRefreshRateToolTip");
            this.lblstrRefreshRateToolTip.Name = "lblstrRefreshRateToolTip";
            // 
            // lblstrForceButtonToolTip
            // 
            resources.ApplyResources(this.lblstrForceButtonToolTip, "lblstrForceButtonToolTip");
            this.lblstrForceButtonToolTip.Name = "lblstrForceButtonToolTip";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // lblstrHDTVMode
            // 
            resources.ApplyResources(this.lblstrHDTVMode, "lblstrHDTVMode");
            this.lblstrHDTVMode.Name = "lblstrHDTVMode";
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
            // pbBannerMode
            // 
            resources.ApplyResources(this.pbBannerMode, "pbBannerMode");
            this.pbBannerMode.Name = "pbBannerMode";
            this.pbBannerMode.TabStop = false;
            // 
            // lblstrModeBannerText
            // 
            resources.ApplyResources(this.lblstrModeBannerText, "lblstrModeBannerText");
            this.lblstrModeBannerText.Name = "lblstrModeBannerText";
            // 
            // lblstrModeMenuName
            // 
            resources.ApplyResources(this.lblstrModeMenuName, "lblstrModeMenuName");
            this.lblstrModeMenuName.Name = "lblstrModeMenuName";
            // 
            // lblstrDesktopPropertiesMenuName
            // 
            resources.ApplyResources(this.lblstrDesktopPropertiesMenuName, "lblstrDesktopPropertiesMenuName");
            this.lblstrDesktopPropertiesMenuName.Name = "lblstrDesktopPropertiesMenuName";
            // 
            // lblstrDesktopPropertiesBannerText
            // 
            resources.ApplyResources(this.lblstrDesktopPropertiesBannerText, "lblstrDesktopPropertiesBannerText");
            this.lblstrDesktopPropertiesBannerText.Name = "lblstrDesktopPropertiesBannerText";
            // 
            // lblPIASecondStepClone
            // 
            resources.ApplyResources(this.lblPIASecondStepClone, "lblPIASecondStepClone");
            this.lblPIASecondStepClone.Name = "lblPIASecondStepClone";
            this.lblPIASecondStepClone.Click += new System.EventHandler(this.lblSecondStepClone_Click);
            // 
            // lblCantDisablePrimary
            // 
            resources.ApplyResources(this.lblCantDisablePrimary, "lblCantDisablePrimary");
            this.lblCantDisablePrimary.Name = "lblCantDisablePrimary";
            // 
            // lblDisableDesktopCaption
            // 
            resources.ApplyResources(this.lblDisableDesktopCaption, "lblDisableDesktopCaption");
            this.lblDisableDesktopCaption.Name = "lblDisableDesktopCaption";
            // 
            // lblCantDisablePrimaryDisplay
            // 
            resources.ApplyResources(this.lblCantDisablePrimaryDisplay, "lblCantDisablePrimaryDisplay");
            this.lblCantDisablePrimaryDisplay.Name = "lblCantDisablePrimaryDisplay";
            // 
            // lblMenuSwapWithSettings
            // 
            resources.ApplyResources(this.lblMenuSwapWithSettings, "lblMenuSwapWithSettings");
            this.lblMenuSwapWithSettings.Name = "lblMenuSwapWithSettings";
            // 
            // lblMenuSwapDisplaysOrder
            // 
            resources.ApplyResources(this.lblMenuSwapDisplaysOrder, "lblMenuSwapDisplaysOrder");
            this.lblMenuSwapDisplaysOrder.Name = "lblMenuSwapDisplaysOrder";
            // 
            // lbWarningMessage_revertdm
            // 
            resources.ApplyResources(this.lbWarningMessage_revertdm, "lbWarningMessage_revertdm");
            this.lbWarningMessage_revertdm.Name = "lbWarningMessage_revertdm";
            // 
            // lblPIASecondStepReplace
            // 
            resources.ApplyResources(this.lblPIASecondStepReplace, "lblPIASecondStepReplace");
            this.lblPIASecondStepReplace.Name = "lblPIASecondStepReplace";
            // 
            // lblTTRotatePortrait
            // 
            resources.ApplyResources(this.lblTTRotatePortrait, "lblTTRotatePortrait");
            this.lblTTRotatePortrait.Name = "lblTTRotatePortrait";
            // 
            // lblTTRotateLandscape
            // 
            resources.ApplyResources(this.lblTTRotateLandscape, "lblTTRotateLandscape");
            this.lblTTRotateLandscape.Name = "lblTTRotateLandscape";
            // 
            // lblTTPrimaryDesktop
            // 
            resources.ApplyResources(this.lblTTPrimaryDesktop, "lblTTPrimaryDesktop");
            this.lblTTPrimaryDesktop.Name = "lblTTPrimaryDesktop";
            // 
            // lblTTClonedDesktop
            // 
            resources.ApplyResources(this.lblTTClonedDesktop, "lblTTClonedDesktop");
            this.lblTTClonedDesktop.Name = "lblTTClonedDesktop";
            // 
            // lblTTDetect
            // 
            resources.ApplyResources(this.lblTTDetect, "lblTTDetect");
            this.lblTTDetect.Name = "lblTTDetect";
            // 
            // lblTTAbort
            // 
            resources.ApplyResources(this.lblTTAbort, "lblTTAbort");
            this.lblTTAbort.Name = "lblTTAbort";
            // 
            // lblCIADefaultText2
            // 
            resources.ApplyResources(this.lblCIADefaultText2, "lblCIADefaultText2");
            this.lblCIADefaultText2.Name = "lblCIADefaultText2";
            // 
            // lblMenuConfigureDisplay
            // 
            resources.ApplyResources(this.lblMenuConfigureDisplay, "lblMenuConfigureDisplay");
            this.lblMenuConfigureDisplay.Name = "lblMenuConfigureDisplay";
            // 
            // lblMenuDisableDisplay
            // 
            resources.ApplyResources(this.lblMenuDisableDisplay, "lblMenuDisableDisplay");
            this.lblMenuDisableDisplay.Name = "lblMenuDisableDisplay";
            // 
            // lblPIASecondStepExtend
            // 
            resources.ApplyResources(this.lblPIASecondStepExtend, "lblPIASecondStepExtend");
            this.lblPIASecondStepExtend.Name = "lblPIASecondStepExtend";
            // 
            // lblCIASecondStepClone
            // 
            resources.ApplyResources(this.lblCIASecondStepClone, "lblCIASecondStepClone");
            this.lblCIASecondStepClone.Name = "lblCIASecondStepClone";
            // 
            // lblCIASecondStepExtend
            // 
            resources.ApplyResources(this.lblCIASecondStepExtend, "lblCIASecondStepExtend");
            this.lblCIASecondStepExtend.Name = "lblCIASecondStepExtend";
            // 
            // lblCIASecondStepReplace
            // 
            resources.ApplyResources(this.lblCIASecondStepReplace, "lblCIASecondStepReplace");
            this.lblCIASecondStepReplace.Name = "lblCIASecondStepReplace";
            // 
            // lblReplaceDialogBtnReplace
            // 
            resources.ApplyResources(this.lblReplaceDialogBtnReplace, "lblReplaceDialogBtnReplace");
            this.lblReplaceDialogBtnReplace.Name = "lblReplaceDialogBtnReplace";
            // 
            // lblReplaceDialogBtnContinue
            // 
            resources.ApplyResources(this.lblReplaceDialogBtnContinue, "lblReplaceDialogBtnContinue");
            this.lblReplaceDialogBtnContinue.Name = "lblReplaceDialogBtnContinue";
            // 
            // lblReplaceDialogTitleClone
            // 
            resources.ApplyResources(this.lblReplaceDialogTitleClone, "lblReplaceDialogTitleClone");
            this.lblReplaceDialogTitleClone.Name = "lblReplaceDialogTitleClone";
            // 
            // lblReplaceDialogTitleExtend
            // 
            resources.ApplyResources(this.lblReplaceDialogTitleExtend, "lblReplaceDialogTitleExtend");
            this.lblReplaceDialogTitleExtend.Name = "lblReplaceDialogTitleExtend";
            // 
            // lblReplaceDialogCaptionExtend
            // 
            resources.ApplyResources(this.lblReplaceDialogCaptionExtend, "lblReplaceDialogCaptionExtend");
            this.lblReplaceDialogCaptionExtend.Name = "lblReplaceDialogCaptionExtend";
            // 
            // lblReplaceDialogCaptionCloneWithChoice
            // 
            resources.ApplyResources(this.lblReplaceDialogCaptionCloneWithChoice, "lblReplaceDialogCaptionCloneWithChoice");
            this.lblReplaceDialogCaptionCloneWithChoice.Name = "lblReplaceDialogCaptionCloneWithChoice";
            // 
            // lblReplaceDialogCaptionCloneNoChoice
            // 
            resources.ApplyResources(this.lblReplaceDialogCaptionCloneNoChoice, "lblReplaceDialogCaptionCloneNoChoice");
            this.lblReplaceDialogCaptionCloneNoChoice.Name = "lblReplaceDialogCaptionCloneNoChoice";
            // 
            // lblMenuDisplayGroup
            // 
            resources.ApplyResources(this.lblMenuDisplayGroup, "lblMenuDisplayGroup");
            this.lblMenuDisplayGroup.Name = "lblMenuDisplayGroup";
            // 
            // lblMenuCreateDG
            // 
            resources.ApplyResources(this.lblMenuCreateDG, "lblMenuCreateDG");
            this.lblMenuCreateDG.Name = "lblMenuCreateDG";
            // 
            // lblMenuArrangeDG
            // 
            resources.ApplyResources(this.lblMenuArrangeDG, "lblMenuArrangeDG");
            this.lblMenuArrangeDG.Name = "lblMenuArrangeDG";
            // 
            // lblMenuEnableDG
            // 
            resources.ApplyResources(this.lblMenuEnableDG, "lblMenuEnableDG");
            this.lblMenuEnableDG.Name = "lblMenuEnableDG";
            // 
            // lblMenuDisableDG
            // 
            resources.ApplyResources(this.lblMenuDisableDG, "lblMenuDisableDG");
            this.lblMenuDisableDG.Name = "lblMenuDisableDG";
            // 
            // lblConnectorType_DVI
            // 
            resources.ApplyResources(this.lblConnectorType_DVI, "lblConnectorType_DVI");
            this.lblConnectorType_DVI.Name = "lblConnectorType_DVI";
            // 
            // lblConnectorType_DP
            // 
            resources.ApplyResources(this.lblConnectorType_DP, "lblConnectorType_DP");
            this.lblConnectorType_DP.Name = "lblConnectorType_DP";
            // 
            // lblConnectorType_HDMI
            // 
            resources.ApplyResources(this.lblConnectorType_HDMI, "lblConnectorType_HDMI");
            this.lblConnectorType_HDMI.Name = "lblConnectorType_HDMI";
            // 
            // lblStrSVideo
            // 
            resources.ApplyResources(this.lblStrSVideo, "lblStrSVideo");
            this.lblStrSVideo.Name = "lblStrSVideo";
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
            // lblCV
            // 
            resources.ApplyResources(this.lblCV, "lblCV");
            this.lblCV.Name = "lblCV";
            // 
            // lblTV
            // 
            resources.ApplyResources(this.lblTV, "lblTV");
            this.lblTV.Name = "lblTV";
            // 
            // lblLCD
            // 
            resources.ApplyResources(this.lblLCD, "lblLCD");
            this.lblLCD.Name = "lblLCD";
            // 
            // lblDFP
            // 
            resources.ApplyResources(this.lblDFP, "lblDFP");
            this.lblDFP.Name = "lblDFP";
            // 
            // lblCRT
            // 
            resources.ApplyResources(this.lblCRT, "lblCRT");
            this.lblCRT.Name = "lblCRT";
            // 
            // lblstrHZ
            // 
            resources.ApplyResources(this.lblstrHZ, "lblstrHZ");
            this.lblstrHZ.Name = "lblstrHZ";
            // 
            // lblCIASecondStepSwap
            // 
            resources.ApplyResources(this.lblCIASecondStepSwap, "lblCIASecondStepSwap");
            this.lblCIASecondStepSwap.Name = "lblCIASecondStepSwap";
            // 
            // lblMenuRotateLandscape
            // 
            resources.ApplyResources(this.lblMenuRotateLandscape, "lblMenuRotateLandscape");
            this.lblMenuRotateLandscape.Name = "lblMenuRotateLandscape";
            // 
            // lblMenuRotatePortraitFlipped
            // 
            resources.ApplyResources(this.lblMenuRotatePortraitFlipped, "lblMenuRotatePortraitFlipped");
            this.lblMenuRotatePortraitFlipped.Name = "lblMenuRotatePortraitFlipped";
            // 
            // lblMenuRotateLandscapeFlipped
            // 
            resources.ApplyResources(this.lblMenuRotateLandscapeFlipped, "lblMenuRotateLandscapeFlipped");
            this.lblMenuRotateLandscapeFlipped.Name = "lblMenuRotateLandscapeFlipped";
            // 
            // lblMenuRotatePortrait
            // 
            resources.ApplyResources(this.lblMenuRotatePortrait, "lblMenuRotatePortrait");
            this.lblMenuRotatePortrait.Name = "lblMenuRotatePortrait";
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
            // lblHotkey_ToggleRotation0_180
            // 
            resources.ApplyResources(this.lblHotkey_ToggleRotation0_180, "lblHotkey_ToggleRotation0_180");
            this.lblHotkey_ToggleRotation0_180.Name = "lblHotkey_ToggleRotation0_180";
            // 
            // lblHotkey_Microsoft_MCE_black_white
            // 
            resources.ApplyResources(this.lblHotkey_Microsoft_MCE_black_white, "lblHotkey_Microsoft_MCE_black_white");
            this.lblHotkey_Microsoft_MCE_black_white.Name = "lblHotkey_Microsoft_MCE_black_white";
            // 
            // lblHotkey_PC_Standard_black_white
            // 
            resources.ApplyResources(this.lblHotkey_PC_Standard_black_white, "lblHotkey_PC_Standard_black_white");
            this.lblHotkey_PC_Standard_black_white.Name = "lblHotkey_PC_Standard_black_white";
            // 
            // lblHotkey_EnableExtended
            // 
            resources.ApplyResources(this.lblHotkey_EnableExtended, "lblHotkey_EnableExtended");
            this.lblHotkey_EnableExtended.Name = "lblHotkey_EnableExtended";
            // 
            // lblHotkey_TogglePossibleModes
            // 
            resources.ApplyResources(this.lblHotkey_TogglePossibleModes, "lblHotkey_TogglePossibleModes");
            this.lblHotkey_TogglePossibleModes.Name = "lblHotkey_TogglePossibleModes";
            // 
            // lblHotkey_SwitchAmongstPanelScalingModes
            // 
            resources.ApplyResources(this.lblHotkey_SwitchAmongstPanelScalingModes, "lblHotkey_SwitchAmongstPanelScalingModes");
            this.lblHotkey_SwitchAmongstPanelScalingModes.Name = "lblHotkey_SwitchAmongstPanelScalingModes";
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
            // lblMenuSetPreferedDisplay
            // 
            resources.ApplyResources(this.lblMenuSetPreferedDisplay, "lblMenuSetPreferedDisplay");
            this.lblMenuSetPreferedDisplay.Name = "lblMenuSetPreferedDisplay";
            // 
            // lblstrSLS
            // 
            resources.ApplyResources(this.lblstrSLS, "lblstrSLS");
            this.lblstrSLS.Name = "lblstrSLS";
            // 
            // lblNotSupportedDialogCaption
            // 
            resources.ApplyResources(this.lblNotSupportedDialogCaption, "lblNotSupportedDialogCaption");
            this.lblNotSupportedDialogCaption.Name = "lblNotSupportedDialogCaption";
            // 
            // lblNotSupportedDialogTitle
            // 
            resources.ApplyResources(this.lblNotSupportedDialogTitle, "lblNotSupportedDialogTitle");
            this.lblNotSupportedDialogTitle.Name = "lblNotSupportedDialogTitle";
            // 
            // lblNotSupportedBtnOK
            // 
            resources.ApplyResources(this.lblNotSupportedBtnOK, "lblNotSupportedBtnOK");
            this.lblNotSupportedBtnOK.Name = "lblNotSupportedBtnOK";
            // 
            // lblNotSupportedBtnHelp
            // 
            resources.ApplyResources(this.lblNotSupportedBtnHelp, "lblNotSupportedBtnHelp");
            this.lblNotSupportedBtnHelp.Name = "lblNotSupportedBtnHelp";
            // 
            // lblPIACreateSLS
            // 
            resources.ApplyResources(this.lblPIACreateSLS, "lblPIACreateSLS");
            this.lblPIACreateSLS.Name = "lblPIACreateSLS";
            // 
            // lblCIACreateSLS
            // 
            resources.ApplyResources(this.lblCIACreateSLS, "lblCIACreateSLS");
            this.lblCIACreateSLS.Name = "lblCIACreateSLS";
            // 
            // lblCIAThirdStepClone
            // 
            resources.ApplyResources(this.lblCIAThirdStepClone, "lblCIAThirdStepClone");
            this.lblCIAThirdStepClone.Name = "lblCIAThirdStepClone";
            // 
            // lblstrDisabledDisplay
            // 
            resources.ApplyResources(this.lblstrDisabledDisplay, "lblstrDisabledDisplay");
            this.lblstrDisabledDisplay.Name = "lblstrDisabledDisplay";
            // 
            // lblNotSupportedDuplicateMultiGPU
            // 
            resources.ApplyResources(this.lblNotSupportedDuplicateMultiGPU, "lblNotSupportedDuplicateMultiGPU");
            this.lblNotSupportedDuplicateMultiGPU.Name = "lblNotSupportedDuplicateMultiGPU";
            // 
            // lblNotSupportedDuplicateSLS
            // 
            resources.ApplyResources(this.lblNotSupportedDuplicateSLS, "lblNotSupportedDuplicateSLS");
            this.lblNotSupportedDuplicateSLS.Name = "lblNotSupportedDuplicateSLS";
            // 
            // lblNotSupportedDuplicateGeneral
            // 
            resources.ApplyResources(this.lblNotSupportedDuplicateGeneral, "lblNotSupportedDuplicateGeneral");
            this.lblNotSupportedDuplicateGeneral.Name = "lblNotSupportedDuplicateGeneral";
            // 
            // lblCIAAutoArrange
            // 
            resources.ApplyResources(this.lblCIAAutoArrange, "lblCIAAutoArrange");
            this.lblCIAAutoArrange.Name = "lblCIAAutoArrange";
            // 
            // lblCIAArrange
            // 
            resources.ApplyResources(this.lblCIAArrange, "lblCIAArrange");
            this.lblCIAArrange.Name = "lblCIAArrange";
            // 
            // lblCIABtnArrange
            // 
            resources.ApplyResources(this.lblCIABtnArrange, "lblCIABtnArrange");
            this.lblCIABtnArrange.Name = "lblCIABtnArrange";
            // 
            // lblCIABtnCancel
            // 
            resources.ApplyResources(this.lblCIABtnCancel, "lblCIABtnCancel");
            this.lblCIABtnCancel.Name = "lblCIABtnCancel";
            // 
            // lblCIABtnUnDo
            // 
            resources.ApplyResources(this.lblCIABtnUnDo, "lblCIABtnUnDo");
            this.lblCIABtnUnDo.Name = "lblCIABtnUnDo";
            // 
            // lblCIAbtnDone
            // 
            resources.ApplyResources(this.lblCIAbtnDone, "lblCIAbtnDone");
            this.lblCIAbtnDone.Name = "lblCIAbtnDone";
            // 
            // lblSetPrimaryTitle
            // 
            resources.ApplyResources(this.lblSetPrimaryTitle, "lblSetPrimaryTitle");
            this.lblSetPrimaryTitle.Name = "lblSetPrimaryTitle";
            // 
            // lblSetPrimaryMsg
            // 
            resources.ApplyResources(this.lblSetPrimaryMsg, "lblSetPrimaryMsg");
            this.lblSetPrimaryMsg.Name = "lblSetPrimaryMsg";
            // 
            // lblMenuRemove
            // 
            resources.ApplyResources(this.lblMenuRemove, "lblMenuRemove");
            this.lblMenuRemove.Name = "lblMenuRemove";
            // 
            // lblMenuIdentifyDisplay
            // 
            resources.ApplyResources(this.lblMenuIdentifyDisplay, "lblMenuIdentifyDisplay");
            this.lblMenuIdentifyDisplay.Name = "lblMenuIdentifyDisplay";
            // 
            // lblMenuIdentifyDesktop
            // 
            resources.ApplyResources(this.lblMenuIdentifyDesktop, "lblMenuIdentifyDesktop");
            this.lblMenuIdentifyDesktop.Name = "lblMenuIdentifyDesktop";
            // 
            // lblFormatSlsAt
            // 
            resources.ApplyResources(this.lblFormatSlsAt, "lblFormatSlsAt");
            this.lblFormatSlsAt.Name = "lblFormatSlsAt";
            // 
            // pbHighLight
            // 
            resources.ApplyResources(this.pbHighLight, "pbHighLight");
            this.pbHighLight.Name = "pbHighLight";
            this.pbHighLight.TabStop = false;
            // 
            // lblTTClonedMultipleDesktop
            // 
            resources.ApplyResources(this.lblTTClonedMultipleDesktop, "lblTTClonedMultipleDesktop");
            this.lblTTClonedMultipleDesktop.Name = "lblTTClonedMultipleDesktop";
            // 
            // lblCIAYes
            // 
            resources.ApplyResources(this.lblCIAYes, "lblCIAYes");
            this.lblCIAYes.Name = "lblCIAYes";
            // 
            // lblCIANo
            // 
            resources.ApplyResources(this.lblCIANo, "lblCIANo");
            this.lblCIANo.Name = "lblCIANo";
            // 
            // lblDisplays
            // 
            resources.ApplyResources(this.lblDisplays, "lblDisplays");
            this.lblDisplays.Name = "lblDisplays";
            // 
            // lblNotSupportedDuplicateGPU
            // 
            resources.ApplyResources(this.lblNotSupportedDuplicateGPU, "lblNotSupportedDuplicateGPU");
            this.lblNotSupportedDuplicateGPU.Name = "lblNotSupportedDuplicateGPU";
            // 
            // lblEducationalCantGoFromSingleToCloned
            // 
            resources.ApplyResources(this.lblEducationalCantGoFromSingleToCloned, "lblEducationalCantGoFromSingleToCloned");
            this.lblEducationalCantGoFromSingleToCloned.Name = "lblEducationalCantGoFromSingleToCloned";
            // 
            // lblEducationalTitle
            // 
            resources.ApplyResources(this.lblEducationalTitle, "lblEducationalTitle");
            this.lblEducationalTitle.Name = "lblEducationalTitle";
            // 
            // lblCreateGroupDisableAllExtend
            // 
            resources.ApplyResources(this.lblCreateGroupDisableAllExtend, "lblCreateGroupDisableAllExtend");
            this.lblCreateGroupDisableAllExtend.Name = "lblCreateGroupDisableAllExtend";
            // 
            // lblCreateGroupAdditionalGrids
            // 
            resources.ApplyResources(this.lblCreateGroupAdditionalGrids, "lblCreateGroupAdditionalGrids");
            this.lblCreateGroupAdditionalGrids.Name = "lblCreateGroupAdditionalGrids";
            // 
            // lblCreateGroupDialogTitle
            // 
            resources.ApplyResources(this.lblCreateGroupDialogTitle, "lblCreateGroupDialogTitle");
            this.lblCreateGroupDialogTitle.Name = "lblCreateGroupDialogTitle";
            // 
            // lblCreateGroupDialogOK
            // 
            resources.ApplyResources(this.lblCreateGroupDialogOK, "lblCreateGroupDialogOK");
            this.lblCreateGroupDialogOK.Name = "lblCreateGroupDialogOK";
            // 
            // lblCreateGroupDialogHelp
            // 
            resources.ApplyResources(this.lblCreateGroupDialogHelp, "lblCreateGroupDialogHelp");
            this.lblCreateGroupDialogHelp.Name = "lblCreateGroupDialogHelp";
            // 
            // lblCreateGroupDialogCancel
            // 
            resources.ApplyResources(this.lblCreateGroupDialogCancel, "lblCreateGroupDialogCancel");
            this.lblCreateGroupDialogCancel.Name = "lblCreateGroupDialogCancel";
            // 
            // lblCreateGroupDialogContinue
            // 
            resources.ApplyResources(this.lblCreateGroupDialogContinue, "lblCreateGroupDialogContinue");
            this.lblCreateGroupDialogContinue.Name = "lblCreateGroupDialogContinue";
            // 
            // lblMannerChangeToClonedDeskDestrWarning
            // 
            resources.ApplyResources(this.lblMannerChangeToClonedDeskDestrWarning, "lblMannerChangeToClonedDeskDestrWarning");
            this.lblMannerChangeToClonedDeskDestrWarning.Name = "lblMannerChangeToClonedDeskDestrWarning";
            // 
            // lblCIASecondStepChangeMannerToCloned
            // 
            resources.ApplyResources(this.lblCIASecondStepChangeMannerToCloned, "lblCIASecondStepChangeMannerToCloned");
            this.lblCIASecondStepChangeMannerToCloned.Name = "lblCIASecondStepChangeMannerToCloned";
            // 
            // lblEducationalCantGoFromSLSToExtended
            // 
            resources.ApplyResources(this.lblEducationalCantGoFromSLSToExtended, "lblEducationalCantGoFromSLSToExtended");
            this.lblEducationalCantGoFromSLSToExtended.Name = "lblEducationalCantGoFromSLSToExtended";
            // 
            // lblEducationalCantGoFromSLSToCloned
            // 
            resources.ApplyResources(this.lblEducationalCantGoFromSLSToCloned, "lblEducationalCantGoFromSLSToCloned");
            this.lblEducationalCantGoFromSLSToCloned.Name = "lblEducationalCantGoFromSLSToCloned";
            // 
            // lblEducationalCantGoFromExtendedPrimaryToCloned
            // 
            resources.ApplyResources(this.lblEducationalCantGoFromExtendedPrimaryToCloned, "lblEducationalCantGoFromExtendedPrimaryToCloned");
            this.lblEducationalCantGoFromExtendedPrimaryToCloned.Name = "lblEducationalCantGoFromExtendedPrimaryToCloned";
            // 
            // lblEducationalCantGoToClonedAllSls
            // 
            resources.ApplyResources(this.lblEducationalCantGoToClonedAllSls, "lblEducationalCantGoToClonedAllSls");
            this.lblEducationalCantGoToClonedAllSls.Name = "lblEducationalCantGoToClonedAllSls";
            // 
            // lblstrEyeFinityDuplicate
            // 
            resources.ApplyResources(this.lblstrEyeFinityDuplicate, "lblstrEyeFinityDuplicate");
            this.lblstrEyeFinityDuplicate.Name = "lblstrEyeFinityDuplicate";
            // 
            // lblstrEyefinityGroup
            // 
            resources.ApplyResources(this.lblstrEyefinityGroup, "lblstrEyefinityGroup");
            this.lblstrEyefinityGroup.Name = "lblstrEyefinityGroup";
            // 
            // lblstrResBasicGroupName
            // 
            resources.ApplyResources(this.lblstrResBasicGroupName, "lblstrResBasicGroupName");
            this.lblstrResBasicGroupName.Name = "lblstrResBasicGroupName";
            // 
            // lblstrResHDTVGroupName
            // 
            resources.ApplyResources(this.lblstrResHDTVGroupName, "lblstrResHDTVGroupName");
            this.lblstrResHDTVGroupName.Name = "lblstrResHDTVGroupName";
            // 
            // lblstrResSLSGroupName
            // 
            resources.ApplyResources(this.lblstrResSLSGroupName, "lblstrResSLSGroupName");
            this.lblstrResSLSGroupName.Name = "lblstrResSLSGroupName";
            // 
            // lblstrResBezelGroupName
            // 
            resources.ApplyResources(this.lblstrResBezelGroupName, "lblstrResBezelGroupName");
            this.lblstrResBezelGroupName.Name = "lblstrResBezelGroupName";
            // 
            // lblstrRefRateTooltip
            // 
            resources.ApplyResources(this.lblstrRefRateTooltip, "lblstrRefRateTooltip");
            this.lblstrRefRateTooltip.Name = "lblstrRefRateTooltip";
            // 
            // lblDTV
            // 
            resources.ApplyResources(this.lblDTV, "lblDTV");
            this.lblDTV.Name = "lblDTV";
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // lblMenuConfigureBezelCompensationDG
            // 
            resources.ApplyResources(this.lblMenuConfigureBezelCompensationDG, "lblMenuConfigureBezelCompensationDG");
            this.lblMenuConfigureBezelCompensationDG.Name = "lblMenuConfigureBezelCompensationDG";
            // 
            // lblMenuAddBezelCompensationDG
            // 
            resources.ApplyResources(this.lblMenuAddBezelCompensationDG, "lblMenuAddBezelCompensationDG");
            this.lblMenuAddBezelCompensationDG.Name = "lblMenuAddBezelCompensationDG";
            // 
            // lblCIAAddBezelCompensation
            // 
            resources.ApplyResources(this.lblCIAAddBezelCompensation, "lblCIAAddBezelCompensation");
            this.lblCIAAddBezelCompensation.Name = "lblCIAAddBezelCompensation";
            // 
            // lblCIAKeepBezelCompensation
            // 
            resources.ApplyResources(this.lblCIAKeepBezelCompensation, "lblCIAKeepBezelCompensation");
            this.lblCIAKeepBezelCompensation.Name = "lblCIAKeepBezelCompensation";
            // 
            // lblBezelWidgetLeft
            // 
            resources.ApplyResources(this.lblBezelWidgetLeft, "lblBezelWidgetLeft");
            this.lblBezelWidgetLeft.Name = "lblBezelWidgetLeft";
            // 
            // lblBezelWidgetRight
            // 
            resources.ApplyResources(this.lblBezelWidgetRight, "lblBezelWidgetRight");
            this.lblBezelWidgetRight.Name = "lblBezelWidgetRight";
            // 
            // lblBezelWidgetUp
            // 
            resources.ApplyResources(this.lblBezelWidgetUp, "lblBezelWidgetUp");
            this.lblBezelWidgetUp.Name = "lblBezelWidgetUp";
            // 
            // lblBezelWidgetDown
            // 
            resources.ApplyResources(this.lblBezelWidgetDown, "lblBezelWidgetDown");
            this.lblBezelWidgetDown.Name = "lblBezelWidgetDown";
            // 
            // lblBezelWidgetNext
            // 
            resources.ApplyResources(this.lblBezelWidgetNext, "lblBezelWidgetNext");
            this.lblBezelWidgetNext.Name = "lblBezelWidgetNext";
            // 
            // lblBezelWidgetPrev
            // 
            resources.ApplyResources(this.lblBezelWidgetPrev, "lblBezelWidgetPrev");
            this.lblBezelWidgetPrev.Name = "lblBezelWidgetPrev";
            // 
            // lblBezelWidgetDone
            // 
            resources.ApplyResources(this.lblBezelWidgetDone, "lblBezelWidgetDone");
            this.lblBezelWidgetDone.Name = "lblBezelWidgetDone";
            // 
            // lblBezelWidgetHelp
            // 
            resources.ApplyResources(this.lblBezelWidgetHelp, "lblBezelWidgetHelp");
            this.lblBezelWidgetHelp.Name = "lblBezelWidgetHelp";
            // 
            // lblBezelWidgetX
            // 
            resources.ApplyResources(this.lblBezelWidgetX, "lblBezelWidgetX");
            this.lblBezelWidgetX.Name = "lblBezelWidgetX";
            // 
            // lblBezelCompensation
            // 
            resources.ApplyResources(this.lblBezelCompensation, "lblBezelCompensation");
            this.lblBezelCompensation.Name = "lblBezelCompensation";
            // 
            // lblAskCorrectBezelPatterns
            // 
            resources.ApplyResources(this.lblAskCorrectBezelPatterns, "lblAskCorrectBezelPatterns");
            this.lblAskCorrectBezelPatterns.Name = "lblAskCorrectBezelPatterns";
            // 
            // lblAskSaveOnBezelExit
            // 
            resources.ApplyResources(this.lblAskSaveOnBezelExit, "lblAskSaveOnBezelExit");
            this.lblAskSaveOnBezelExit.Name = "lblAskSaveOnBezelExit";
            // 
            // lblBezelWidgetHelpTitle
            // 
            resources.ApplyResources(this.lblBezelWidgetHelpTitle, "lblBezelWidgetHelpTitle");
            this.lblBezelWidgetHelpTitle.Name = "lblBezelWidgetHelpTitle";
            // 
            // lblBezelWidgetHelp1
            // 
            resources.ApplyResources(this.lblBezelWidgetHelp1, "lblBezelWidgetHelp1");
            this.lblBezelWidgetHelp1.Name = "lblBezelWidgetHelp1";
            // 
            // lblBezelWidgetHelp2
            // 
            resources.ApplyResources(this.lblBezelWidgetHelp2, "lblBezelWidgetHelp2");
            this.lblBezelWidgetHelp2.Name = "lblBezelWidgetHelp2";
            // 
            // lblBezelWidgetHelp3
            // 
            resources.ApplyResources(this.lblBezelWidgetHelp3, "lblBezelWidgetHelp3");
            this.lblBezelWidgetHelp3.Name = "lblBezelWidgetHelp3";
            // 
            // lblBezelWidgetHelp4
            // 
            resources.ApplyResources(this.lblBezelWidgetHelp4, "lblBezelWidgetHelp4");
            this.lblBezelWidgetHelp4.Name = "lblBezelWidgetHelp4";
            // 
            // lblstrDetectDisplaysButtonToolTip
            // 
            resources.ApplyResources(this.lblstrDetectDisplaysButtonToolTip, "lblstrDetectDisplaysButtonToolTip");
            this.lblstrDetectDisplaysButtonToolTip.Name = "lblstrDetectDisplaysButtonToolTip";
            // 
            // lblWarnNoBezels
            // 
            resources.ApplyResources(this.lblWarnNoBezels, "lblWarnNoBezels");
            this.lblWarnNoBezels.Name = "lblWarnNoBezels";
            // 
            // lblAudioSupported
            // 
            resources.ApplyResources(this.lblAudioSupported, "lblAudioSupported");
            this.lblAudioSupported.Name = "lblAudioSupported";
            // 
            // lblstrResOverlapGroupName
            // 
            resources.ApplyResources(this.lblstrResOverlapGroupName, "lblstrResOverlapGroupName");
            this.lblstrResOverlapGroupName.Name = "lblstrResOverlapGroupName";
            // 
            // lblNotSupportedMoreThan6Duplicate_MGPUSLS
            // 
            resources.ApplyResources(this.lblNotSupportedMoreThan6Duplicate_MGPUSLS, "lblNotSupportedMoreThan6Duplicate_MGPUSLS");
            this.lblNotSupportedMoreThan6Duplicate_MGPUSLS.Name = "lblNotSupportedMoreThan6Duplicate_MGPUSLS";
            // 
            // lblNotSupportedMoreThan16Extend_MGPUSLS
            // 
            resources.ApplyResources(this.lblNotSupportedMoreThan16Extend_MGPUSLS, "lblNotSupportedMoreThan16Extend_MGPUSLS");
            this.lblNotSupportedMoreThan16Extend_MGPUSLS.Name = "lblNotSupportedMoreThan16Extend_MGPUSLS";
            // 
            // StringHolder1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblNotSupportedMoreThan16Extend_MGPUSLS);
            this.Controls.Add(this.lblNotSupportedMoreThan6Duplicate_MGPUSLS);
            this.Controls.Add(this.lblstrResOverlapGroupName);
            this.Controls.Add(this.lblAudioSupported);
            this.Controls.Add(this.lblWarnNoBezels);
            this.Controls.Add(this.lblstrDetectDisplaysButtonToolTip);
            this.Controls.Add(this.lblBezelWidgetHelp4);
            this.Controls.Add(this.lblBezelWidgetHelp3);
            this.Controls.Add(this.lblBezelWidgetHelp2);
            this.Controls.Add(this.lblBezelWidgetHelp1);
            this.Controls.Add(this.lblBezelWidgetHelpTitle);
            this.Controls.Add(this.lblAskSaveOnBezelExit);
            this.Controls.Add(this.lblAskCorrectBezelPatterns);
            this.Controls.Add(this.lblBezelCompensation);
            this.Controls.Add(this.lblBezelWidgetX);
            this.Controls.Add(this.lblBezelWidgetHelp);
            this.Controls.Add(this.lblBezelWidgetDone);
            this.Controls.Add(this.lblBezelWidgetPrev);
            this.Controls.Add(this.lblBezelWidgetNext);
            this.Controls.Add(this.lblBezelWidgetDown);
            this.Controls.Add(this.lblBezelWidgetUp);
            this.Controls.Add(this.lblBezelWidgetRight);
            this.Controls.Add(this.lblBezelWidgetLeft);
            this.Controls.Add(this.lblCIAKeepBezelCompensation);
            this.Controls.Add(this.lblCIAAddBezelCompensation);
            this.Controls.Add(this.lblMenuAddBezelCompensationDG);
            this.Controls.Add(this.lblMenuConfigureBezelCompensationDG);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.lblDTV);
            this.Controls.Add(this.lblstrEyefinityGroup);
            this.Controls.Add(this.lblstrEyeFinityDuplicate);
            this.Controls.Add(this.lblEducationalCantGoToClonedAllSls);
            this.Controls.Add(this.lblEducationalCantGoFromExtendedPrimaryToCloned);
            this.Controls.Add(this.lblEducationalCantGoFromSLSToCloned);
            this.Controls.Add(this.lblEducationalCantGoFromSLSToExtended);
            this.Controls.Add(this.lblCIASecondStepChangeMannerToCloned);
            this.Controls.Add(this.lblMannerChangeToClonedDeskDestrWarning);
            this.Controls.Add(this.lblCreateGroupDialogContinue);
            this.Controls.Add(this.lblCreateGroupDialogCancel);
            this.Controls.Add(this.lblCreateGroupDialogHelp);
            this.Controls.Add(this.lblCreateGroupDialogOK);
            this.Controls.Add(this.lblCreateGroupDialogTitle);
            this.Controls.Add(this.lblCreateGroupAdditionalGrids);
            this.Controls.Add(this.lblCreateGroupDisableAllExtend);
            this.Controls.Add(this.lblstrRefRateTooltip);
            this.Controls.Add(this.lblstrResBezelGroupName);
            this.Controls.Add(this.lblstrResSLSGroupName);
            this.Controls.Add(this.lblstrResHDTVGroupName);
            this.Controls.Add(this.lblstrResBasicGroupName);
            this.Controls.Add(this.lblEducationalTitle);
            this.Controls.Add(this.lblEducationalCantGoFromSingleToCloned);
            this.Controls.Add(this.lblNotSupportedDuplicateGPU);
            this.Controls.Add(this.lblDisplays);
            this.Controls.Add(this.lblCIANo);
            this.Controls.Add(this.lblCIAYes);
            this.Controls.Add(this.lblTTClonedMultipleDesktop);
            this.Controls.Add(this.pbHighLight);
            this.Controls.Add(this.lblFormatSlsAt);
            this.Controls.Add(this.lblMenuIdentifyDesktop);
            this.Controls.Add(this.lblMenuIdentifyDisplay);
            this.Controls.Add(this.lblMenuRemove);
            this.Controls.Add(this.lblSetPrimaryMsg);
            this.Controls.Add(this.lblSetPrimaryTitle);
            this.Controls.Add(this.lblCIAbtnDone);
            this.Controls.Add(this.lblCIABtnUnDo);
            this.Controls.Add(this.lblCIABtnCancel);
            this.Controls.Add(this.lblCIABtnArrange);
            this.Controls.Add(this.lblCIAArrange);
            this.Controls.Add(this.lblCIAAutoArrange);
            this.Controls.Add(this.lblNotSupportedDuplicateGeneral);
            this.Controls.Add(this.lblNotSupportedDuplicateSLS);
            this.Controls.Add(this.lblNotSupportedDuplicateMultiGPU);
            this.Controls.Add(this.lblstrDisabledDisplay);
            this.Controls.Add(this.lblCIAThirdStepClone);
            this.Controls.Add(this.lblCIACreateSLS);
            this.Controls.Add(this.lblPIACreateSLS);
            this.Controls.Add(this.lblNotSupportedBtnHelp);
            this.Controls.Add(this.lblNotSupportedDialogCaption);
            this.Controls.Add(this.lblNotSupportedDialogTitle);
            this.Controls.Add(this.lblNotSupportedBtnOK);
            this.Controls.Add(this.lblstrSLS);
            this.Controls.Add(this.lblMenuSetPreferedDisplay);
            this.Controls.Add(this.lblHotkey_Microsoft_MCE_black_white);
            this.Controls.Add(this.lblHotkey_PC_Standard_black_white);
            this.Controls.Add(this.lblHotkey_EnableExtended);
            this.Controls.Add(this.lblHotkey_TogglePossibleModes);
            this.Controls.Add(this.lblHotkey_SwitchAmongstPanelScalingModes);
            this.Controls.Add(this.lblHotkey_EnableClone);
            this.Controls.Add(this.lblHotkey_DisableAllNonPrimary);
            this.Controls.Add(this.lblHotkey_SwitchAmongstDisplay);
            this.Controls.Add(this.lblHotkey_SwapDisplayMapping);
            this.Controls.Add(this.lblHotkey_ToggleRotation0_180);
            this.Controls.Add(this.lblHotkey_Rotate270);
            this.Controls.Add(this.lblHotkey_Rotate180);
            this.Controls.Add(this.lblHotkey_Rotate90);
            this.Controls.Add(this.lblHotkey_Rotate0);
            this.Controls.Add(this.lblMenuRotateLandscape);
            this.Controls.Add(this.lblMenuRotatePortraitFlipped);
            this.Controls.Add(this.lblMenuRotateLandscapeFlipped);
            this.Controls.Add(this.lblMenuRotatePortrait);
            this.Controls.Add(this.lblCIASecondStepSwap);
            this.Controls.Add(this.lblstrHZ);
            this.Controls.Add(this.lblCV);
            this.Controls.Add(this.lblTV);
            this.Controls.Add(this.lblLCD);
            this.Controls.Add(this.lblDFP);
            this.Controls.Add(this.lblCRT);
            this.Controls.Add(this.lblStrSVideo);
            this.Controls.Add(this.lblStrComposite);
            this.Controls.Add(this.lblStrAnalog);
            this.Controls.Add(this.lblConnectorType_DVI);
            this.Controls.Add(this.lblConnectorType_DP);
            this.Controls.Add(this.lblConnectorType_HDMI);
            this.Controls.Add(this.lblMenuDisableDG);
            this.Controls.Add(this.lblMenuEnableDG);
            this.Controls.Add(this.lblMenuArrangeDG);
            this.Controls.Add(this.lblMenuCreateDG);
            this.Controls.Add(this.lblMenuDisplayGroup);
            this.Controls.Add(this.lblReplaceDialogCaptionCloneNoChoice);
            this.Controls.Add(this.lblReplaceDialogCaptionCloneWithChoice);
            this.Controls.Add(this.lblReplaceDialogCaptionExtend);
            this.Controls.Add(this.lblReplaceDialogTitleExtend);
            this.Controls.Add(this.lblReplaceDialogTitleClone);
            this.Controls.Add(this.lblReplaceDialogBtnContinue);
            this.Controls.Add(this.lblReplaceDialogBtnReplace);
            this.Controls.Add(this.lblCIASecondStepReplace);
            this.Controls.Add(this.lblCIASecondStepExtend);
            this.Controls.Add(this.lblCIASecondStepClone);
            this.Controls.Add(this.lblPIASecondStepExtend);
            this.Controls.Add(this.lblMenuDisableDisplay);
            this.Controls.Add(this.lblMenuConfigureDisplay);
            this.Controls.Add(this.lblCIADefaultText2);
            this.Controls.Add(this.lblTTAbort);
            this.Controls.Add(this.lblTTDetect);
            this.Controls.Add(this.lblTTClonedDesktop);
            this.Controls.Add(this.lblTTPrimaryDesktop);
            this.Controls.Add(this.lblTTRotateLandscape);
            this.Controls.Add(this.lblTTRotatePortrait);
            this.Controls.Add(this.lblPIASecondStepReplace);
            this.Controls.Add(this.lbWarningMessage_revertdm);
            this.Controls.Add(this.lblMenuSwapDisplaysOrder);
            this.Controls.Add(this.lblMenuSwapWithSettings);
            this.Controls.Add(this.lblCantDisablePrimaryDisplay);
            this.Controls.Add(this.lblDisableDesktopCaption);
            this.Controls.Add(this.lblCantDisablePrimary);
            this.Controls.Add(this.lblPIASecondStepClone);
            this.Controls.Add(this.lblstrDesktopPropertiesMenuName);
            this.Controls.Add(this.lblstrDesktopPropertiesBannerText);
            this.Controls.Add(this.lblstrModeBannerText);
            this.Controls.Add(this.lblstrModeMenuName);
            this.Controls.Add(this.pbBannerMode);
            this.Controls.Add(this.lblstrDefaultTV);
            this.Controls.Add(this.lblstrDefaultLCD);
            this.Controls.Add(this.lblstrDefaultDFP);
            this.Controls.Add(this.lblstrDefaultCV);
            this.Controls.Add(this.lblstrDefaultCRT);
            this.Controls.Add(this.lblstrHDTVMode);
            this.Controls.Add(this.pictureBox2);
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
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblRepositioningWithKeyboardStart);
            this.Controls.Add(this.lblRepositioningWithMouseStart);
            this.Controls.Add(this.lblMenuReplace);
            this.Controls.Add(this.lblMenuExtend);
            this.Controls.Add(this.lblMenuClone);
            this.Controls.Add(this.lblMenuUnclone);
            this.Controls.Add(this.lblMenuConfigureDesktop);
            this.Controls.Add(this.lblMenuIdentifyAll);
            this.Controls.Add(this.lblMenuSwap);
            this.Controls.Add(this.lblMenuRotate);
            this.Controls.Add(this.lblMenuPrimary);
            this.Controls.Add(this.lblMenuDisableDesktop);
            this.Controls.Add(this.lblCIADefaultText);
            this.Controls.Add(this.lblPIADefaultText);
            this.Controls.Add(this.pbBannerImage);
            this.Controls.Add(this.lblMenuName);
            this.Controls.Add(this.lblBannerText);
            this.Name = "StringHolder1";
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHighLight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        #region All Labels

        private System.ComponentModel.IContainer components;

        public Label lblBannerText;
        public Label lblMenuName;
        public ImageList imageList;
        public PictureBox pbBannerImage;
        public Label lblPIADefaultText;
        public Label lblCIADefaultText;
        public Label lblMenuDisableDesktop;
        public Label lblMenuPrimary;
        public Label lblMenuRotate;
        public Label lblMenuSwap;
        public Label lblMenuIdentifyAll;
        public Label lblMenuConfigureDesktop;
        public Label lblMenuUnclone;
        public Label lblMenuClone;
        public Label lblMenuExtend;
        public Label lblMenuReplace;
        public Label lblRepositioningWithMouseStart;
        public Label lblRepositioningWithKeyboardStart;
        public PictureBox pictureBox1;
        public Label lblstrInvertedLandscape;
        public Label lblstrColQual;
        public Label lblstrHertz;
        public Label lblstrVStretch;
        public Label lblstrDoubleUp;
        public Label lblstrClone;
        public Label lblstrHStretch;
        public Label lblstrSelDispOn;
        public Label lblstrDeskArea;
        public Label lblstrRefreshRate;
        public Label lblstrOrientation;
        public Label lblstrHigh;
        public Label lblstrMedium;
        public Label lblstrExtended;
        public Label lblstrLow;
        public Label lblstrLowColorDepth;
        public Label lblstrRotateRight;
        public Label lblstrMediumColorDepth;
        public Label lblstrLandscape;
        public Label lblstrHighColorDepth;
        public Label lblstrDesktopAreaToolTip;
        public Label lblstrRotateLeft;
        public Label lblstrSingle;
        public Label lblstrColorQualityToolTip;
        public Label lblstrRotationToolTip;
        public Label lblstrRefreshRateToolTip;
        public Label lblstrForceButtonToolTip;
        public PictureBox pictureBox2;
        public Label lblstrHDTVMode;
        public Label lblstrDefaultTV;
        public Label lblstrDefaultLCD;
        public Label lblstrDefaultDFP;
        public Label lblstrDefaultCV;
        public Label lblstrDefaultCRT;
        public PictureBox pbBannerMode;
        public Label lblstrModeBannerText;
        public Label lblstrModeMenuName;
        public Label lblstrDesktopPropertiesMenuName;
        public Label lblstrDesktopPropertiesBannerText;
        public Label lblPIASecondStepClone;
        public Label lblCantDisablePrimary;
        public Label lblDisableDesktopCaption;
        public Label lblCantDisablePrimaryDisplay;
        public Label lblMenuSwapWithSettings;
        public Label lblMenuSwapDisplaysOrder;
        public Label lbWarningMessage_revertdm;
        public Label lblPIASecondStepReplace;
        public Label lblTTRotatePortrait;
        public Label lblTTRotateLandscape;
        public Label lblTTPrimaryDesktop;
        public Label lblTTClonedDesktop;
        public Label lblTTDetect;
        public Label lblTTAbort;
        public Label lblCIADefaultText2;
        public Label lblMenuConfigureDisplay;
        public Label lblMenuDisableDisplay;
        public Label lblPIASecondStepExtend;
        public Label lblCIASecondStepClone;
        public Label lblCIASecondStepExtend;
        public Label lblCIASecondStepReplace;
        public Label lblReplaceDialogBtnReplace;
        public Label lblReplaceDialogBtnContinue;
        public Label lblReplaceDialogTitleClone;
        public Label lblReplaceDialogTitleExtend;
        public Label lblReplaceDialogCaptionExtend;
        public Label lblReplaceDialogCaptionCloneWithChoice;
        public Label lblReplaceDialogCaptionCloneNoChoice;
        public Label lblMenuDisplayGroup;
        public Label lblMenuCreateDG;
        public Label lblMenuArrangeDG;
        public Label lblMenuEnableDG;
        public Label lblMenuDisableDG;
        public Label lblConnectorType_DVI;
        public Label lblConnectorType_DP;
        public Label lblConnectorType_HDMI;
        public Label lblStrSVideo;
        public Label lblStrComposite;
        public Label lblStrAnalog;
        public Label lblCV;
        public Label lblTV;
        public Label lblLCD;
        public Label lblDFP;
        public Label lblCRT;
        public Label lblstrHZ;
        public Label lblCIASecondStepSwap;
        public Label lblMenuRotateLandscape;
        public Label lblMenuRotatePortraitFlipped;
        public Label lblMenuRotateLandscapeFlipped;
        public Label lblMenuRotatePortrait;
        public Label lblHotkey_Rotate270;
        public Label lblHotkey_Rotate180;
        public Label lblHotkey_Rotate90;
        public Label lblHotkey_Rotate0;
        public Label lblHotkey_ToggleRotation0_180;
        public Label lblHotkey_Microsoft_MCE_black_white;
        public Label lblHotkey_PC_Standard_black_white;
        public Label lblHotkey_EnableExtended;
        public Label lblHotkey_TogglePossibleModes;
        public Label lblHotkey_SwitchAmongstPanelScalingModes;
        public Label lblHotkey_EnableClone;
        public Label lblHotkey_DisableAllNonPrimary;
        public Label lblHotkey_SwitchAmongstDisplay;
        public Label lblHotkey_SwapDisplayMapping;
        public Label lblMenuSetPreferedDisplay;
        public Label lblstrSLS;
        public Label lblNotSupportedDialogCaption;
        public Label lblNotSupportedDialogTitle;
        public Label lblNotSupportedBtnOK;
        public Label lblNotSupportedBtnHelp;
        public Label lblPIACreateSLS;
        public Label lblCIACreateSLS;
        public Label lblCIAThirdStepClone;
        public Label lblstrDisabledDisplay;
        public Label lblNotSupportedDuplicateMultiGPU;
        public Label lblNotSupportedDuplicateSLS;
        public Label lblNotSupportedDuplicateGeneral;
        public Label lblCIAAutoArrange;
        public Label lblCIAArrange;
        public Label lblCIABtnArrange;
        public Label lblCIABtnCancel;
        public Label lblCIABtnUnDo;
        public Label lblCIAbtnDone;
        public Label lblSetPrimaryTitle;
        public Label lblSetPrimaryMsg;
        public Label lblMenuRemove;
        public Label lblMenuIdentifyDisplay;
        public Label lblMenuIdentifyDesktop;
        public Label lblFormatSlsAt;
        public PictureBox pbHighLight;
        public Label lblTTClonedMultipleDesktop;
        public Label lblCIAYes;
        public Label lblCIANo;
        public Label lblDisplays;
        public Label lblNotSupportedDuplicateGPU;
        public Label lblEducationalCantGoFromSingleToCloned; 
	    public Label lblEducationalTitle;
        public Label lblCreateGroupDisableAllExtend;
        public Label lblCreateGroupAdditionalGrids;
        public Label lblCreateGroupDialogTitle;
        public Label lblCreateGroupDialogOK;
        public Label lblCreateGroupDialogHelp;
        public Label lblCreateGroupDialogCancel;
        public Label lblCreateGroupDialogContinue;
        public Label lblMannerChangeToClonedDeskDestrWarning;
        public Label lblCIASecondStepChangeMannerToCloned;
        public Label lblEducationalCantGoFromSLSToExtended;
        public Label lblEducationalCantGoFromSLSToCloned;
        public Label lblEducationalCantGoFromExtendedPrimaryToCloned;
        public Label lblEducationalCantGoToClonedAllSls;
        public Label lblstrEyeFinityDuplicate;
        public Label lblstrEyefinityGroup;
        public Label lblstrResBasicGroupName;
        public Label lblstrResHDTVGroupName;
        public Label lblstrResSLSGroupName;
        public Label lblstrResBezelGroupName;
        public Label lblstrRefRateTooltip;
        public Label lblDTV;
        public PictureBox pictureBox3;
        public Label lblMenuConfigureBezelCompensationDG;
        public Label lblMenuAddBezelCompensationDG;
        public Label lblCIAAddBezelCompensation;
        public Label lblCIAKeepBezelCompensation;
        public Label lblBezelWidgetLeft;
        public Label lblBezelWidgetRight;
        public Label lblBezelWidgetUp;
        public Label lblBezelWidgetDown;
        public Label lblBezelWidgetNext;
        public Label lblBezelWidgetPrev;
        public Label lblBezelWidgetDone;
        public Label lblBezelWidgetHelp;
        public Label lblBezelWidgetX;
        public Label lblBezelCompensation;
        public Label lblAskCorrectBezelPatterns;
        public Label lblAskSaveOnBezelExit;
        public Label lblBezelWidgetHelpTitle;
        public Label lblBezelWidgetHelp1;
        public Label lblBezelWidgetHelp2;
        public Label lblBezelWidgetHelp3;
        public Label lblBezelWidgetHelp4;
        public Label lblstrDetectDisplaysButtonToolTip;
        public Label lblWarnNoBezels;
        public Label lblAudioSupported;
        public Label lblstrResOverlapGroupName;
        public Label lblNotSupportedMoreThan6Duplicate_MGPUSLS;
        public Label lblNotSupportedMoreThan16Extend_MGPUSLS;

		#endregion



    }
}
