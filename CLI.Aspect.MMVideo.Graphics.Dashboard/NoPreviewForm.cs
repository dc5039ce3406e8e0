using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.ResourceManagement.Foundation.Private;
using System.Drawing;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    /// <summary>
    /// A default viewing control that can be used with PRIRETIA.AUX.CLI.Component.Dashboard.
    /// Users can create a new viewing control, like this one, that provides the appropriate dashboard appearance and behavior.
    /// It is designed to fit within the default PRIRETIA.AUX.CLI.Component.Dashboard frame.
    /// </summary>
    sealed internal partial class NoPreviewForm : System.Windows.Forms.UserControl, IDBPageForm
    {
        private const string FORM_NAME = "NoPreviewForm";

        private bool hideSameOnAllVideo;
        private bool valueChanged;

        Model _model;
        SMMVideo sMMVideo;

        #region Sub-Controller Declaration

        TrackbarController trackbarController;
        ButtonController buttonController;
        ScrollbarController scrollbarController;

        #endregion

        #region Feature Supports

        bool isEdgeEnhanceSupported = false;
        bool isDenoiseSupported = false;
        bool isMosquitoNoiseSupported = false;
        bool isDeblockingSupported = false;
        bool isFleshToneSupported = false;
        bool isStaticGammaSupported = false;
        bool isStaticGamma = false;
        bool isDynamicRangeSupported = false;
        bool isVibranceSupported = false;

        /// <summary>
        /// The constructor overwrites this with the aspect's Active flag, so the true default holds
        /// only if setup fails before that step.
        /// </summary>
        bool featureActive = true;
        bool isCtrlEventEnabled = true;
        bool isVideoAccelerationAvailable = true;
        bool isVideoPlayBackAvailable = true;
        bool isDeinterlacingAvailable = true;
        bool isOverlayAvailable = true;
        bool isTheaterModeAvailable = true;
        bool isPulldownSupported = true;
        bool isPulldownActive = true;
        bool isDynamicContrastSupported = true;
        bool isDynamicContrastActive = true;
        bool isDemoModeSupported = true;
        bool isBlueStretchSupported = true;
        bool isBlueStretchActive = true;
        bool isAutoDetect = true;
        bool isInternetVideoSupported = true;
        #endregion

        #region Variables

        private StringHolder StringHolder_;
        private IDBAspect iDBAspect;
        private IDBForm iDBForm;
        private DB_MMVideo dbAspect;
        private readonly NotifyCCAA NoPreviewNotifyAspectValueChanges;

        private bool showing;
        private bool isDisposed;

        VELVIVEX.CLI.Foundation.SAspect currSAspect;
        SGraphicsAdapter curAdapter;
        internal DB_MMVideo.DisplayMode cloneMode;
        internal DB_MMVideo.DisplayMode extendedMode;
        internal OverlayDisplay currOverlayDisplay;
        /// <summary>
        /// This is static, so the value is shared by every NoPreviewForm instance rather than held
        /// per page.
        /// </summary>
        internal static bool isExtendedSupported;

        #endregion

        #region Resources

        string lblSameOnAllDisplayText = "";
        string lblTheaterModeText = "";
        string lblStandardModeText = "";
        string lblstrDualModeText = "";
        string lblSingleMode = "";
        string lblCloneMode = "";
        string lblExtendedMode = "";

        #endregion

        #region Deinterlacing Support
        VIDEOCAPS_DEINTERLACE deinterlaceCaps;
        DEINTERLACINGMETHOD[] diComboBoxItems;

        #endregion

        #region Dynamic Range Supports
        private string[] DynamicRangesValues_;
        #endregion

        #region Deinterlacing Methods
        string diAutoDetect;
        string diBob;
        string diMotionAdaptive;
        string diVectorAdaptive;
        string diAdaptive;
        string diWeave;
        #endregion

        #region Variables for Internal Use

        float MaxValSaturation;
        float MaxValContrast;

        int EdgeEnhanceMaxVal;
        int EdgeEnhanceMinVal;
        int EdgeEnhanceStep;
        int DenoiseMaxVal;
        int DenoiseMinVal;
        int DenoiseStep;
        int MosquitoNoiseMaxVal;
        int MosquitoNoiseMinVal;
        int MosquitoNoiseStep;
        int DeblockingMaxVal;
        int DeblockingMinVal;
        int DeblockingStep;
        int FleshToneMaxVal;
        int FleshToneMinVal;
        int FleshToneStep;
        int VibranceMaxVal;
        int VibranceMinVal;
        int VibranceStep;
        float StaticGammaMaxVal;
        float StaticGammaMinVal;
        float StaticGammaStep;
        #endregion

        /// <summary>
        /// This control is designed to work when DBPageWinformHostViewModel is the two-way ViewModel.  To facilitate this, it holds a reference to
        /// the DBPageWinformHostViewModel.  Basically, it provides display capabilities as its UI, but the DB_Aspect that owns it provides the model
        /// and the two-way ViewModel that it uses to bind its UI to the model.  DB_Aspect passes the model by value in the constructor and by reference for
        /// the ViewModel.  Note that DBPageWinformHostViewModel contains a collection of ViewModels, one of which is this class's DBPageViewModel.
        /// This form needs to know which of these ViewModels is its own.  It can request this from the DBPageWinformHostViewModel.
        /// </summary>
        private DBPageWinformHostViewModel MyViewModel_;

        bool isForOtherSettings = false;

        #region Controls

        private System.ComponentModel.Container components;
        private GroupBox gbDisplayMode_NP;
        private Label lblOTMMode_NP;
        private ComboBox cbOTMMode_NP;
        private GroupBox gbOverlay_NP;
        private GroupBox gbTheaterSettings_NP;
        private Panel pnlScaleVideo;
        private RadioButton rbFullScreen_NP;
        private RadioButton rbSource_NP;
        private Label lblScaleVideo;
        private GroupBox gbDeinterlacing_NP;
        private Label lblDIMode_NP;
        private Label lblStandardMode;
        private GroupBox gbWMSettings;
        private CheckBox cbWMVideoAcceleration;
        private CheckBox checkBoxPulldown_NP;
        private PictureBox pbOTMInfoIcon_NP;
        private Label lblOTMDispModeDesc_NP;
        private VScrollBar sbHue_NP;
        private TextBox txtHue_NP;
        private VScrollBar sbSaturation_NP;
        private TextBox txtSaturation_NP;
        private VScrollBar sbContrast_NP;
        private TextBox txtContrast_NP;
        private VScrollBar sbBrightness_NP;
        private TextBox txtBrightness_NP;
        private Label lblHue_NP;
        private TrackBar tbHue_NP;
        private Label lblSaturation_NP;
        private TrackBar tbSaturation_NP;
        private Label lblContrast_NP;
        private TrackBar tbContrast_NP;
        private Label lblBrightness_NP;
        private CheckBox chboxApplication_NP;
        private TrackBar tbBrightness_NP;
        private Label labelDIMode_NP;
        private TrackBar tbDIMode_NP;
        private CheckBox chboxAutoDImode_NP;
        private Label lblEnableDIAdv_NP;
        private TextBox txtDenoise_NP;
        private VScrollBar sbEdgeEnhance_NP;
        private TextBox txtEdgeEnhance_NP;
        private CheckBox checkBoxEnableDenoise_NP;
        private CheckBox checkBoxEnableEdge_NP;
        private VScrollBar sbDenoise_NP;
        private GroupBox gbDeinterlacingAdv_NP;
        private TrackBar tbDenoise_NP;
        private Label lblDenoise_NP;
        private TrackBar tbEdgeEnhance_NP;
        private Label lblEdgeEnhance_NP;
        private VScrollBar sbFleshTone_NP;
        private CheckBox chkBoxEnableVibrance_NP;
        private CheckBox chkBoxEnableFleshTone_NP;
        private TrackBar tbFleshTone_NP;
        private TextBox txtFleshTone_NP;
        private TrackBar tbVibrance_NP;
        private TextBox txtVibrance_NP;
        private GroupBox gbAdjustmentsAdv_NP;
        private VScrollBar sbVibrance_NP;
        private GroupBox gbVPBSettings;
        private CheckBox cbSmoothVideoPlayback;
        private CheckBox chkBoxEnableBlueStretch_NP;
        private VScrollBar sbStaticGamma_NP;
        private TextBox txtStaticGamma_NP;
        private ComboBox cmbxDynamicRange_NP;
        private CheckBox chkBoxEnableDynamicRange_NP;
        private CheckBox chkBoxEnableStaticGamma_NP;
        private TrackBar tbStaticGamma_NP;
        private GroupBox gbDemoModeSettings;
        private CheckBox cbDemoMode;
        private RadioButton rbDMFSEnhancedVideoOn;
        private RadioButton rbDMSplitScreen;
        private RadioButton rbDMFSEnhancedVideoOff;
        private FlowLayoutPanel groupBoxArrangerPanel;
        private VScrollBar sbMosquitoNoise_NP;
        private TextBox txtDeblocking_NP;
        private TextBox txtMosquitoNoise_NP;
        private VScrollBar sbDeblocking_NP;
        private CheckBox checkBoxEnableMosquitoNoise_NP;
        private TrackBar tbDeblocking_NP;
        private Label lblDeblocking;
        private TrackBar tbMosquitoNoise_NP;
        private Label lblMosquitoNoise;
        private CheckBox checkBoxEnableDeblocking_NP;
        private CheckBox checkBoxDynamicContrast_NP;
        private CheckBox cbInternetVideo;
        private LinkLabel linkLabelDM;

        #endregion

        /// <summary>
        /// This constructor assumes that you will have a custom DM_Aspect tied to a custom viewing control.
        /// For that reason, it takes two parameters, one a reference to the calling DM_Aspect,
        /// and the other a reference to the view model the control binds to.
        /// </summary>
        /// <param name="inIDBAspect">
        /// Reference to the calling DM_Aspect.
        /// </param>
        /// <param name="viewModel">
        /// Reference to the view model the control binds to.
        /// </param>
        internal NoPreviewForm(IDBAspect inIDBAspect, DBPageWinformHostViewModel viewModel)
        {
            try
            {
                string[] param = { "Dashboard" };
                // This is read first so that the sameOnAllAsStandard check below can override it.
                hideSameOnAllVideo = Services.TRUE(Settings.ReadSetting(param, "HideSameOnAllVideo"));
                // Setup resource holder
                StringHolder_ = DB_MMVideo.stringHolder;


                MyViewModel_ = viewModel;

                iDBAspect = inIDBAspect;

                // We cast the IDBAspect argument as its DB_Aspect equivelant
                dbAspect = inIDBAspect as DB_MMVideo;

                // These are direct casts, so an aspect that is not an HAspect throws
                // InvalidCastException, which the catch below logs.
                currSAspect = iDBAspect.SAspect;
                iDBForm = DBUI.IDBForm;
                curAdapter = iDBAspect.Adapter.SAdapter as SGraphicsAdapter;
                sMMVideo = currSAspect as SMMVideo;

                // Set the feature status
                featureActive = sMMVideo.Active;

                showing = false;
                isDisposed = false;

                // The field is readonly, so the constructor is the only place it can be set. An
                // exception earlier in the try leaves it null.
                NoPreviewNotifyAspectValueChanges = new NotifyCCAA(AspectValueChanges);

                InitializeComponent();

                // Resource Management method for only for Global Strings
                ResourceManager.ApplyResources(this);

                // dbAspect comes from an "as" cast, so it is null when the aspect is not a
                // DB_MMVideo. This call then throws and ends in the catch below.
                dbAspect.InitializeTimer();
                
                gbOverlay_NP.Text = DB_MMVideo.NameVideoColor;
                gbDeinterlacing_NP.Text = DB_MMVideo.NameVideoQuality;
                gbAdjustmentsAdv_NP.Text = DB_MMVideo.NameVideoColorAdv;

                // Required so that AutoScroll looks more pleasant
                this.SetAutoScrollMargin(0, 1);

                //Same on all setting will affect normal trackbarController setting, so fake sameOnAllAsStandard flag to read normal setting
                if (sMMVideo.sameOnAllAsStandard)
                    hideSameOnAllVideo = false;

                LoadResources();

                // This must run before the per-feature blocks below, which read the is...Supported
                // flags. Those flags start false, so a feature whose flag is never set keeps the
                // designer's slider range.
                CheckAvailability();

                GetSupportedDeinterlaceList();

                _model = new Model(ref sMMVideo);

                // All three controllers share _model, which is built from the sMMVideo current at
                // construction. npForm is assigned before SetSlidersInfo runs.
                trackbarController = new TrackbarController(ref _model);
                trackbarController.npForm = this;
                trackbarController.SetSlidersInfo();

                buttonController = new ButtonController();
                buttonController.CurrentModel = this._model;
                buttonController.npForm = this;

                // Saturation and contrast maxima come from the overlay feature and are kept as
                // floats, unlike the integer ranges of the other features.
                MaxValSaturation = sMMVideo.overlayFeature.saturation.Max;
                MaxValContrast = sMMVideo.overlayFeature.contrast.Max;

                // Create and initalize scrollbarController
                scrollbarController = new ScrollbarController(ref _model);
                scrollbarController.NoPreview = this;
                scrollbarController.CurrentModel = _model;
                // NoPreview and CurrentModel are assigned before Init is called with the
                // no-preview source.
                scrollbarController.Init(TrackbarController.srcNoPreview);

                // Register the events - this is easier than using Win32 Hook technology                
                sbBrightness_NP.Scroll += new ScrollEventHandler(this.trackBar_Scroll_NP);
                sbContrast_NP.Scroll += new ScrollEventHandler(this.trackBar_Scroll_NP);
                sbSaturation_NP.Scroll += new ScrollEventHandler(this.trackBar_Scroll_NP);
                sbHue_NP.Scroll += new ScrollEventHandler(this.trackBar_Scroll_NP);
                // Register the events - this is easier than using Win32 Hook technology
                tbBrightness_NP.Scroll += new EventHandler(trackBar_Scroll_NP);
                // Trackbars and scroll bars share one handler. A single method fits both
                // ScrollEventHandler and EventHandler because ScrollEventArgs derives from
                // EventArgs.
                tbContrast_NP.Scroll += new EventHandler(trackBar_Scroll_NP);
                tbSaturation_NP.Scroll += new EventHandler(trackBar_Scroll_NP);
                tbHue_NP.Scroll += new System.EventHandler(trackBar_Scroll_NP);

                if (isFleshToneSupported)
                {
                    FleshToneMaxVal = sMMVideo.fleshToneFeature.fleshToneCtrl.Max;
                    FleshToneMinVal = sMMVideo.fleshToneFeature.fleshToneCtrl.Min;
                    FleshToneStep = sMMVideo.fleshToneFeature.fleshToneCtrl.Step;
                    // The trackbar and scroll bar start one below the driver's minimum, so a
                    // driver range of 0..100 gives them a range of -1..100. Vibrance, edge
                    // enhance, denoise, mosquito noise and deblocking use the same offset. Static
                    // gamma does not.
                    tbFleshTone_NP.Minimum = FleshToneMinVal - 1;
                    tbFleshTone_NP.Maximum = FleshToneMaxVal;
                    sbFleshTone_NP.Minimum = FleshToneMinVal - 1;
                    sbFleshTone_NP.Maximum = FleshToneMaxVal;
                }

                if (isVibranceSupported)
                {
                    VibranceMaxVal = sMMVideo.colorVibranceFeature.colorVibranceCtrl.Max;
                    VibranceMinVal = sMMVideo.colorVibranceFeature.colorVibranceCtrl.Min;
                    VibranceStep = sMMVideo.colorVibranceFeature.colorVibranceCtrl.Step;
                    tbVibrance_NP.Minimum = VibranceMinVal - 1;
                    tbVibrance_NP.Maximum = VibranceMaxVal;
                    sbVibrance_NP.Minimum = VibranceMinVal - 1;
                    sbVibrance_NP.Maximum = VibranceMaxVal;       
                }

                if (isStaticGammaSupported)
                {
                    StaticGammaMaxVal = sMMVideo.staticGammaFeature.staticGammaCtrl.Max;
                    StaticGammaMinVal = sMMVideo.staticGammaFeature.staticGammaCtrl.Min;
                    StaticGammaStep = sMMVideo.staticGammaFeature.staticGammaCtrl.Step;

                    // The float range is cast to int, which truncates toward zero. A driver range
                    // of 0.5..2.5 becomes 0..2 here, and a step of 0.5 becomes a SmallChange and
                    // LargeChange of 0.
                    tbStaticGamma_NP.Minimum = (int)StaticGammaMinVal;
                    tbStaticGamma_NP.Maximum = (int)StaticGammaMaxVal;
                    sbStaticGamma_NP.Minimum = (int)StaticGammaMinVal;
                    sbStaticGamma_NP.Maximum = (int)StaticGammaMaxVal;

                    tbStaticGamma_NP.SmallChange = (int)StaticGammaStep;
                    sbStaticGamma_NP.LargeChange = (int)StaticGammaStep;
                    sbStaticGamma_NP.SmallChange = (int)StaticGammaStep;

                }

                if (isEdgeEnhanceSupported)
                {
                    EdgeEnhanceMaxVal = sMMVideo.edgeEnhanceFeature.edgeEnhanceCtrl.Max;
                    EdgeEnhanceMinVal = sMMVideo.edgeEnhanceFeature.edgeEnhanceCtrl.Min;
                    EdgeEnhanceStep = sMMVideo.edgeEnhanceFeature.edgeEnhanceCtrl.Step;
                    tbEdgeEnhance_NP.Minimum = EdgeEnhanceMinVal - 1;
                    tbEdgeEnhance_NP.Maximum = EdgeEnhanceMaxVal;
                    // On both TrackBar and ScrollBar, a Minimum set above the current Maximum (or
                    // a Maximum set below Minimum) drags the other bound along. So setting Maximum
                    // first, as here, or Minimum first, as above, ends at the same range.
                    sbEdgeEnhance_NP.Maximum = EdgeEnhanceMaxVal;
                    sbEdgeEnhance_NP.Minimum = EdgeEnhanceMinVal - 1;
                }
                if (isDenoiseSupported)
                {
                    DenoiseMaxVal = sMMVideo.denoiseFeature.denoiseCtrl.Max;
                    DenoiseMinVal = sMMVideo.denoiseFeature.denoiseCtrl.Min;
                    DenoiseStep = sMMVideo.denoiseFeature.denoiseCtrl.Step;
                    tbDenoise_NP.Minimum = DenoiseMinVal - 1;
                    tbDenoise_NP.Maximum = DenoiseMaxVal;
                    sbDenoise_NP.Maximum = DenoiseMaxVal;
                    sbDenoise_NP.Minimum = DenoiseMinVal - 1;
                }
                if (isMosquitoNoiseSupported)
                {
                    MosquitoNoiseMaxVal = sMMVideo.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Max;
                    MosquitoNoiseMinVal = sMMVideo.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Min;
                    MosquitoNoiseStep = sMMVideo.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Step;
                    tbMosquitoNoise_NP.Minimum = MosquitoNoiseMinVal - 1;
                    tbMosquitoNoise_NP.Maximum = MosquitoNoiseMaxVal;
                    sbMosquitoNoise_NP.Maximum = MosquitoNoiseMaxVal;
                    sbMosquitoNoise_NP.Minimum = MosquitoNoiseMinVal - 1;
                }
                if (isDeblockingSupported)
                {
                    DeblockingMaxVal = sMMVideo.deblockingFeature.deblockingCtrl.Max;
                    DeblockingMinVal = sMMVideo.deblockingFeature.deblockingCtrl.Min;
                    DeblockingStep = sMMVideo.deblockingFeature.deblockingCtrl.Step;
                    tbDeblocking_NP.Minimum = DeblockingMinVal - 1;
                    tbDeblocking_NP.Maximum = DeblockingMaxVal;
                    sbDeblocking_NP.Maximum = DeblockingMaxVal;
                    sbDeblocking_NP.Minimum = DeblockingMinVal - 1;
                }
            }
            catch (System.Exception ex)
            {
                // Any exception ends setup at the step that threw and is only logged. The control
                // is still created, with the fields and ranges after that step left at their
                // defaults.
                LogMessages.LogError("No Preview Form Constructor Failed:" + ex.Message);
                return;
            }
        }

        /// <summary>
        /// Method to build Dynamic Range strings
        /// </summary>
        private void BuildDynamicRangeStrings()
        {
            // The order is fixed: index 0 holds the limited-range label and index 1 the full-range
            // label. Code indexing this array depends on that order.
            DynamicRangesValues_ = new string[2];
            DynamicRangesValues_[0] = StringHolder_.lblDynamicRange_Limited.Text;
            DynamicRangesValues_[1] = StringHolder_.lblDynamicRange_Full.Text;
        }

        /// <summary>
        /// Instructs this DBPageForm to display its contents and to show that the specified
        /// DBTreePage is the one to show.
        /// </summary>
        /// <param name="pageToShow">
        /// The DBTreePage that needs to be displayed.
        /// </param>
        public void Show(IDBTreePage pageToShow)
        {
            // A disposed control throws before the argument is checked, so disposal is reported
            // ahead of a null page.
            if (isDisposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }
            //Make sure to create the StringHolder before we show the Form
            CreateStringHolder();

            base.Show();

            // DBPages of the same DBAdpaterNode share the same controls in the UI.  Hence, we just bind to the new ViewModel object coming in.
            this.MyViewModel_ = (DBPageWinformHostViewModel)((DB_GraphicsAspectVMController)pageToShow.IDBAspectViewModelController).Create();

            // Check for OEM Settings
            if (pageToShow.Root.UserType == UserType.USER_EndUser)
                isForOtherSettings = true;
            else
                isForOtherSettings = false;

            // Pages of one adapter reuse this control, so the aspect fields are replaced on every
            // Show. DBAspectConnect runs only after all three point at the new page's aspect.
            iDBAspect = pageToShow.IDBAspect;
            dbAspect = pageToShow.IDBAspect as DB_MMVideo;
            // The timer is initialised again for each page shown, as well as once in the
            // constructor.
            dbAspect.InitializeTimer();

            sMMVideo = iDBAspect.SAspect as SMMVideo;

            DBAspectConnect(iDBAspect);
        }

        public void Show(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            // pageToHide is not used; this overload behaves exactly like Show(pageToShow).
            Show(pageToShow);
        }

        /// <summary>
        /// Instructs this DBPageForm to clear its contents and hide its display, because the specified
        /// DBTreePage's controls are about to be hidden.
        /// </summary>
        /// <param name="pageToHide">
        /// The DBPageForm that needs to be hidden.
        /// </param>
        public void Hide(IDBTreePage pageToHide)
        {
            // The same rule as in Show applies: disposal is checked first, then the argument, and
            // only then does Reset run.
            if (isDisposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }
            // Opened child form should be closed before hiding control
            // because some UI driven data works on control before form load/close
            Reset();            
        }

        public void Hide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            // pageToShow is not used; this overload behaves exactly like Hide(pageToHide).
            Hide(pageToHide);
        }
    }
}
