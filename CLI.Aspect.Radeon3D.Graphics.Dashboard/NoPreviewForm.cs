/*
 * Provides a dashboard page of 3D graphics settings with no preview, built as a partial WinForms
 * UserControl. The constructor takes the page controller and a view model, reads which features
 * are visible from the controller's aspect, and attaches a column sorter to the search list. Each
 * Show call prepares application profiles, loads localized texts and tooltips, takes a fresh view
 * model, connects to the aspect and forces Populate, which stores the adapter's aspect and calls
 * ArrangeUI. Hide and Dispose disconnect from the aspect. The public properties map settings to
 * slider, checkbox and label state, and SetDefaults and AtDefault compare or reset the aspect's
 * writeable values against their defaults.
 */
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    internal sealed partial class NoPreviewForm : UserControl, IDBPageForm
    {
        /// <summary>
        /// Used as the object name in the ObjectDisposedException that Populate throws once Dispose
        /// has run.
        /// </summary>
        private const string FORM_NAME = "3D No Preview Form";

        /// <summary>
        /// Supplies InterfaceDBAspect in the constructor and aspectName in Show, where aspectName
        /// selects which aspect to fetch from the adapter.
        /// </summary>
        private DB_NoPreviewController dbNoPreviewController;
        /// <summary>
        /// The aspect snapshot the page works on. Populate replaces it only with a newer snapshot
        /// or when forced, and SetDefaults, AtDefault and TessellationSampleEnabled all read from
        /// whatever snapshot is current.
        /// </summary>
        private SRadeon3D sRadeon3D;

        /// <summary>
        /// Wraps AspectValueChanges. It is created once in the constructor and is readonly, so the
        /// form keeps a single delegate instance for its whole lifetime.
        /// </summary>
        private readonly NotifyCCAA PreviewNotifyAspectValueChanges;

        /// <summary>
        /// These flags start false and are set from the aspect's VisibleToPRIRETIA values in the
        /// constructor.
        /// </summary>
        private bool showing = false;
        private bool isEQAASupported = false;
        private bool isMLFSupported = false;
        private bool isTFQSupported = false;
        private bool isSurfaceFormatReplacementsSupported = false;
        private bool isTessellationSupported = false;

        /// <summary>
        /// While this is true, SetDefaults returns at once without touching any value.
        /// </summary>
        bool isEventHandling = false;

        private List<int> AASet = new List<int>();
        private List<int> EQAASet = new List<int>();
        private List<string> DisplayAASet = new List<string>();

        List<int> TessellationSetList = new List<int>();

        //supported feature lists
        private bool isAAASupported = true;
        /// <summary>
        /// Each of these flags starts true, but the constructor overwrites every one of them from
        /// the aspect. The initial true only holds before construction finishes.
        /// </summary>
        private bool isAAModeSupported = true;
        private bool isTAASupported = true;
        private bool isAASupported = true;
        private bool isAAFSupported = true;
        private bool isAFSupported = true;
        private bool isAISupported = true;
        private bool isTLSupported = true;
        private bool isVSSupported = true;
        private bool isOGLSpecificSupported = true;
        private bool isGISupported = true;
        private bool isTBSupported = true;
        /// <summary>
        /// Starts empty, so the constructor's check always copies SmoothVision_Name into it.
        /// LoadResources then uses it as the prefix of the two group box titles.
        /// </summary>
        private string smoothName = "";

        /// <summary>
        /// Set first thing in Dispose, so any later Populate call throws instead of working on
        /// released controls.
        /// </summary>
        private bool isDisposed = false;

        private string[] strVSync = new string[4];
        private string[] strCatalystAI = new string[2];
        /// <summary>
        /// The slots are fixed by LoadResources: strAAAMethod[0] holds the SSAAA label and [1] the
        /// MSAAA label. AAAEnabled relies on that order when it compares the combo box text.
        /// </summary>
        private string[] strAAAMethod = new string[2];
        private string[] strAAMode = new string[3];

        private bool scrollTrackbar = false;

        /// <summary>
        /// Taken from the controller in the constructor. It must expose an SAspect of the SRadeon3D
        /// type.
        /// </summary>
        VELVIVEX.CLI.Component.Dashboard.Shared.IDBAspect iDBAspect;

        /// <summary>
        /// Set in the constructor, replaced with a fresh view model on every Show, and cleared in
        /// Hide. AtDefault only updates the Default button while this is non-null.
        /// </summary>
        private VELVIVEX.CLI.Component.Dashboard.Shared.Private.DBPageWinformHostViewModel myViewModel_;
        /// <summary>
        /// Assigned as the search list's ListViewItemSorter in the constructor. The list sorts
        /// through this one instance.
        /// </summary>
        private ListViewColumnSorter cfmListViewSorter;
        private List<ListViewItem> cfmListViewItems;
        /// <summary>
        /// Reset to false on every Show.
        /// </summary>
        private bool cfmListViewInitialized;

        /// <summary>
        /// Designer fields. They are instantiated by InitializeComponent, which must run before any
        /// code touches them.
        /// </summary>
        private Label labelPPSamples;
        private CheckBox checkBoxApplication_NP;
        private Label labelAFSample_NP;
        private GroupBox groupBoxAA;
        private GroupBox groupBoxAF;
        private TrackBar trackBarAFSamples_NP;
        private CheckBox checkBoxTA_NP;
        private CheckBox cbHighQualityAF_NP;
        private CheckBox checkBoxApplicationAF_NP;
        private TrackBar trackBarAASamples_NP;
        private Label labelAALevel_NP;
        private Label labelAAFilter_NP;
        private ComboBox comboBoxAAFilter_NP;
        private Label labelAAEffectiveSamples_NP;
        private Label labelAAEffective_NP;
        private Label labelAASample_NP;
        private GroupBox groupBoxAAA;
        private TrackBar trackBarMSAAA_NP;
        private Label labelAAAPerformance_NP;
        private Label labelAAASmooth_NP;
        private Label labelAAAQuality_NP;
        private Label labelAAAMethod_NP;
        private ComboBox comboBoxAAA_NP;
        private TrackBar trackBarSSAAA_NP;
        private CheckBox checkBoxAAAEnabled_NP;
        private Label labelAAASharp_NP;
        private GroupBox groupBoxVS;
        private GroupBox groupBoxAAMode;
        private Label labelAAModePerformance_NP;
        private Label labelAAModeQuality_NP;
        private Label labelAAMode_NP;
        private TrackBar trackBarAAMode_NP;
        private Label labelVS_NP;
        private Label labelVSQuality;
        private Label labelVSPerformance;
        private TrackBar trackBarVS_NP;
        private GroupBox groupBoxTL;
        private Label labelMipmap_NP;
        private TrackBar trackbarMipmap_NP;
        private Label labelTLPerformance_NP;
        private Label labelTLQuality_NP;
        private GroupBox groupBoxAI;
        private GroupBox groupBoxD3D;
        private CheckBox checkBoxGI;
        private GroupBox groupBoxOGL;
        private CheckBox checkBoxTB;
        private TableLayoutPanel autoAlignGroupBoxContainer;
        private CheckBox checkBoxMLF_NP;
        private ComboBox comboBoxAASettingsType_NP;
        private Label labelSettingsType;
        private TableLayoutPanel tableLayoutPanel2;
        private Panel panelCAI1;
        private TrackBar trackBarAI_NP;
        private Label labelAI_NP;
        private CheckBox checkBoxAIDisabled_NP;
        private Panel panelCAI2;
        private CheckBox checkBoxSurfaceFormatReplacements_NP;
        private Label label2;
        private TrackBar trackBarTFQ_NP;
        private Label labelTFQLevel_NP;
        private TrackBar trackBarTessellationSamples_NP;
        private Label labelTessellationSamples_NP;
        private Label labelTessellationLevel_NP;
        private CheckBox cbLanletraCtrl_NP;
        private GroupBox groupBoxTessellation;
        private CheckBox cbUseAppCtrl_NP;
        private GroupBox groupBoxAppProfile;
        private Button button_SaveProfile;
        private ComboBox comboBoxAppProfileList;
        private GroupBox groupBoxCFM;
        private Label labelCFM;
        private PictureBox pictureBoxCFM;
        private ListView listViewCFMSearch;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private TextBox textBoxCFMSearch;
        private PictureBox pictureBoxAppProfileInfo;
        private Label labelAppProfileInfo;
        private ComboBox comboBoxCFM;

        internal NoPreviewForm(DB_NoPreviewController dbNoPreviewController, VELVIVEX.CLI.Component.Dashboard.Shared.Private.DBPageWinformHostViewModel viewModel_)
        {
            // Must come first: ApplyResources and the sorter assignment below both touch controls
            // that only exist after this call.
            InitializeComponent();
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);

            myViewModel_ = viewModel_;

            this.dbNoPreviewController = dbNoPreviewController;
            iDBAspect = this.dbNoPreviewController.InterfaceDBAspect;
            this.PreviewNotifyAspectValueChanges = new NotifyCCAA(AspectValueChanges);
            // The "as" cast's result is dereferenced on the next line, so the controller's aspect
            // has to be an SRadeon3D or construction fails.
            this.sRadeon3D = this.iDBAspect.SAspect as VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared.SRadeon3D;
            // These visibility flags are a snapshot taken at construction. Populate later swaps
            // sRadeon3D but does not refresh them.
            this.isAASupported = this.sRadeon3D.AA.VisibleToPRIRETIA;
            this.isEQAASupported = this.sRadeon3D.EQAA.VisibleToPRIRETIA;
            this.isMLFSupported = this.sRadeon3D.MorphologicalFiltering.VisibleToPRIRETIA;
            this.isTFQSupported = this.sRadeon3D.TextureFilteringQuality.VisibleToPRIRETIA;
            this.isSurfaceFormatReplacementsSupported = this.sRadeon3D.SurfaceFormatReplacements.VisibleToPRIRETIA;
            this.isAAFSupported = this.sRadeon3D.AAF.VisibleToPRIRETIA;
            this.isAFSupported = this.sRadeon3D.AF.VisibleToPRIRETIA;
            this.isAISupported = this.sRadeon3D.CAI.VisibleToPRIRETIA;
            this.isTLSupported = this.sRadeon3D.TL.VisibleToPRIRETIA;
            this.isVSSupported = this.sRadeon3D.VS_OGL.VisibleToPRIRETIA;
            this.isAAASupported = this.sRadeon3D.AAA.VisibleToPRIRETIA;
            this.isAAModeSupported = this.sRadeon3D.AAMode.VisibleToPRIRETIA;
            this.isTAASupported = this.sRadeon3D.TAA_D3D.VisibleToPRIRETIA;
            this.isGISupported = this.sRadeon3D.GI_D3D.VisibleToPRIRETIA;
            // Unlike its neighbors, this reads a flag property straight off the aspect rather than
            // a feature's VisibleToPRIRETIA.
            this.isOGLSpecificSupported = this.sRadeon3D.isOGLSpecificSupported;
            this.isTBSupported = this.sRadeon3D.TB_OGL.VisibleToPRIRETIA;
            this.isTessellationSupported = this.sRadeon3D.TessellationPerformance.VisibleToPRIRETIA;
            // smoothName is still its empty initializer here, so this branch always runs and takes
            // the aspect's name.
            if (this.smoothName == null || this.smoothName.Length == 0)
            {
                this.smoothName = this.sRadeon3D.SmoothVision_Name;
            }
            cfmListViewSorter = new ListViewColumnSorter();
            this.listViewCFMSearch.ListViewItemSorter = cfmListViewSorter;
        }

        /// <summary>
        /// Can only hide the temporal AA checkbox, never show it again. If TAA_D3D is null the
        /// checkbox is left as it is. Show calls this after Populate, so it checks the snapshot
        /// just stored.
        /// </summary>
        private void HideTemporalAAIfNotSupported()
        {
            if(sRadeon3D.TAA_D3D != null && !sRadeon3D.TAA_D3D.VisibleToPRIRETIA)
            {
                this.checkBoxTA_NP.Visible = false;
            }
        }

        /// <summary>
        /// The flag is set before disconnecting so that a Populate triggered during teardown throws
        /// ObjectDisposedException. The disconnect happens before the base class releases the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.isDisposed = true;
            this.DBAspectDisconnect();
            base.Dispose(disposing);
        }

        /// <summary>
        /// nodeToHide is ignored; only the node being shown matters.
        /// </summary>
        public void Show(VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage nodeToShow, VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage nodeToHide)
        {
                this.Show(nodeToShow);
        }

        /// <summary>
        /// Order matters: profiles are initialized and texts loaded before the control becomes
        /// visible, the aspect is connected, and then Populate is forced so ArrangeUI runs even
        /// when the snapshot is not newer.
        /// </summary>
        public void Show(VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage nodeToShow)
        {
            // Called on every Show, not just once. The "as" result is used directly, so the
            // aspect's IAspect must implement IRadeon3DApplicationProfilesAspect.
            IRadeon3DApplicationProfilesAspect app3DProfAspect = this.sRadeon3D.IAspect as IRadeon3DApplicationProfilesAspect;
            app3DProfAspect.Init3DApplicationProfiles();

            // Cleared so the search list is treated as not yet initialized each time the page is
            // shown.
            cfmListViewInitialized = false;
            LoadResources();

            base.Show();

            // Discards the constructor's view model and creates a new one from the shown node's
            // controller. That controller must be a DB_GraphicsAspectVMController.
            myViewModel_ = (VELVIVEX.CLI.Component.Dashboard.Shared.Private.DBPageWinformHostViewModel)(nodeToShow.IDBAspectViewModelController as DB_GraphicsAspectVMController).Create();

            //get adapter of node to show and get the correct aspect
            VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter iAdapter = nodeToShow.IDBAspect.Adapter.SAdapter as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter;
            // The aspect is looked up on the adapter of the node being shown, by the controller's
            // aspectName. This lets one page serve whichever adapter's node is selected.
            VELVIVEX.CLI.Foundation.SAspect sAspect = iAdapter.IAdapter.GetSAspect(dbNoPreviewController.aspectName);

            // Connects before Populate, so changes that arrive while the page is filled go through
            // AspectValueChanges.
            this.DBAspectConnect();

            // A vertical margin of 1 pixel, set before Populate arranges the controls.
            this.SetAutoScrollMargin(0, 1);

            // isForced is true, so the new snapshot is stored and ArrangeUI runs even if it is not
            // newer than the current one.
            Populate(sAspect, true);

            this.HideTemporalAAIfNotSupported();
        }

        /// <summary>
        /// Checks run in a fixed order: disposed, then null argument, then wrong type, then
        /// staleness. For example, an update that is not newer with isForced false returns early
        /// and keeps the current snapshot. The same snapshot passed from Show with isForced true is
        /// stored and arranged.
        /// </summary>
        private void Populate(VELVIVEX.CLI.Foundation.SAspect newSAspect, bool isForced)
        {
            if (this.isDisposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (newSAspect == null)
            {
                // The null case is handed to LogMessages.ReportNullArgumentAndThrowException.
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            SRadeon3D newRadeon3DAspect = newSAspect as SRadeon3D;
            if (newRadeon3DAspect == null)
            {
                // An aspect of another type is only logged. The page keeps its current snapshot
                // and layout.
                LogMessages.LogError("Invalid SRadeon3D Aspect");
                return;
            }

            if ((!newRadeon3DAspect.IsNewerThan(this.sRadeon3D)) && (!isForced))
            {
                return;
            }

            this.sRadeon3D = newRadeon3DAspect;

            this.ArrangeUI();
        }

        /// <summary>
        /// nodeToShow is ignored; it forwards to the one-argument Hide.
        /// </summary>
        public void Hide(VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage nodeToHide, VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage nodeToShow)
        {
            this.Hide(nodeToHide);
        }

        public void Hide(VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage nodeToHide)
        {
            // Disconnects before hiding so the hidden page stops receiving aspect change
            // notifications.
            this.DBAspectDisconnect();

            base.Hide();

            // With the view model cleared, AtDefault still computes its result but no longer
            // updates the Default button.
            myViewModel_ = null;
        }
        /// <summary>
        /// Reads and writes the slider position. An out-of-range value snaps to Minimum instead of
        /// being clamped to the nearest end. For example, with a range of 0 to 3, setting 5 gives
        /// 0, not 3.
        /// </summary>
        public int AASamples
        {
            get
            {
                return this.trackBarAASamples_NP.Value;
            }

            set
            {
                if ((value < this.trackBarAASamples_NP.Minimum) || (value > this.trackBarAASamples_NP.Maximum))
                {
                    this.trackBarAASamples_NP.Value = this.trackBarAASamples_NP.Minimum;
                    return;
                }

                this.trackBarAASamples_NP.Value = value;
            }
        }

        /// <summary>
        /// Cascades to TAAEnabled and AAFilterEnabled, so turning AA off also disables the temporal
        /// checkbox and the filter controls.
        /// </summary>
        public bool AAEnabled
        {
            set
            {
                this.labelAALevel_NP.Enabled = value;
                this.labelAASample_NP.Enabled = value;
                this.trackBarAASamples_NP.Enabled = value;
                TAAEnabled = value;
                AAFilterEnabled = value;
            }
        }

        public bool TAAEnabled
        {
            set
            {
                this.checkBoxTA_NP.Enabled = value;
            }
        }

        public bool MLFEnabled
        {
            set
            {
                this.checkBoxMLF_NP.Enabled = value;
            }
        }

        public bool AAFilterEnabled
        {
            set
            {
                this.labelAAEffective_NP.Enabled = value;
                this.comboBoxAAFilter_NP.Enabled = value;
                this.labelAAFilter_NP.Enabled = value;
                this.labelAAEffectiveSamples_NP.Enabled = value;
            }
        }

        /// <summary>
        /// Which sub-slider becomes enabled depends on the combo box text matching the strAAAMethod
        /// labels, so LoadResources must have filled them. With value true and text equal to
        /// strAAAMethod[0], only the SSAAA slider is enabled. If the text matches neither label, or
        /// value is false, both sliders are disabled.
        /// </summary>
        public bool AAAEnabled
        {
            set
            {
                this.comboBoxAAA_NP.Enabled = value;
                this.labelAAAMethod_NP.Enabled = value;

                if (this.comboBoxAAA_NP.Text == strAAAMethod[0] && value == true)
                {
                    this.SSAAAEnabled = true;
                }
                else
                {
                    this.SSAAAEnabled = false;
                }

                if (this.comboBoxAAA_NP.Text == strAAAMethod[1] && value == true)
                {
                    this.MSAAAEnabled = true;
                }
                else
                {
                    this.MSAAAEnabled = false;
                }
            }
        }

        public bool SSAAAEnabled
        {
            set
            {
                this.trackBarSSAAA_NP.Enabled = value;
                this.labelAAAPerformance_NP.Enabled = value;
                this.labelAAAQuality_NP.Enabled = value;
            }
        }

        public bool MSAAAEnabled
        {
            set
            {
                this.trackBarMSAAA_NP.Enabled = value;
                this.labelAAASmooth_NP.Enabled = value;
                this.labelAAASharp_NP.Enabled = value;
            }
        }

        public bool AAModeEnabled
        {
            set
            {
                this.trackBarAAMode_NP.Enabled = value;
                this.labelAAMode_NP.Enabled = value;
                this.labelAAModePerformance_NP.Enabled = value;
                this.labelAAModeQuality_NP.Enabled = value;
            }
        }

        /// <summary>
        /// Setting Checked to a new value raises the checkbox's CheckedChanged event, as with any
        /// WinForms CheckBox.
        /// </summary>
        public bool AAApplication
        {
            get
            {
                return this.checkBoxApplication_NP.Checked;
            }

            set
            {
                this.checkBoxApplication_NP.Checked = value;
            }
        }

        public bool AFEnabled
        {
            set
            {
                this.trackBarAFSamples_NP.Enabled = value;
                this.labelAFSample_NP.Enabled = value;
                this.labelPPSamples.Enabled = value;
            }
        }

        public bool AFApplication
        {
            get
            {
                return this.checkBoxApplicationAF_NP.Checked;
            }

            set
            {
                this.checkBoxApplicationAF_NP.Checked = value;
            }
        }

        public bool AIEnabled
        {
            set
            {
                this.trackBarAI_NP.Enabled = value;
                this.labelAI_NP.Enabled = value;
            }
        }

        /// <summary>
        /// Only the lower bound is checked. A value below Minimum is ignored and leaves the slider
        /// where it is, unlike AASamples, which snaps to Minimum.
        /// </summary>
        public int AIMode
        {
            get
            {
                return this.trackBarAI_NP.Value;
            }

            set
            {
                if (value >= this.trackBarAI_NP.Minimum)
                {
                    this.trackBarAI_NP.Value = value;
                }
            }
        }

        public string AIText
        {
            set
            {
                this.labelAI_NP.Text = value;
            }
        }

        public bool AIDisabled
        {
            get
            {
                return this.checkBoxAIDisabled_NP.Checked;
            }

            set
            {
                this.checkBoxAIDisabled_NP.Checked = value;
            }
        }

        /// <summary>
        /// Uses the same rule as AASamples: a value outside Minimum..Maximum sets the slider to
        /// Minimum.
        /// </summary>
        public int AFSamples
        {
            get
            {
                return this.trackBarAFSamples_NP.Value;
            }

            set
            {
                if (value < this.trackBarAFSamples_NP.Minimum ||
                    value > this.trackBarAFSamples_NP.Maximum)
                {
                    this.trackBarAFSamples_NP.Value = this.trackBarAFSamples_NP.Minimum;
                    return;
                }

                this.trackBarAFSamples_NP.Value = value;
            }
        }

        /// <summary>
        /// No range check is made here; the value goes straight to the TrackBar.
        /// </summary>
        public int TLSamples
        {
            get
            {
                return this.trackbarMipmap_NP.Value;
            }

            set
            {
                this.trackbarMipmap_NP.Value = value;
            }
        }

        public string TLText
        {
            set
            {
                this.labelMipmap_NP.Text = value;
            }
        }

        /// <summary>
        /// No range check is made here either. The four strVSync labels are loaded in
        /// LoadResources.
        /// </summary>
        public int VSync
        {
            get
            {
                return this.trackBarVS_NP.Value;
            }
            set
            {
                this.trackBarVS_NP.Value = value;
            }
        }

        /// <summary>
        /// Uses the same snap-to-Minimum rule as AASamples for values outside the slider's range.
        /// </summary>
        public int TessellationSamples
        {
            get
            {
                return this.trackBarTessellationSamples_NP.Value;
            }

            set
            {
                if ((value < this.trackBarTessellationSamples_NP.Minimum) ||
                    (value > this.trackBarTessellationSamples_NP.Maximum))
                {
                    this.trackBarTessellationSamples_NP.Value = this.trackBarTessellationSamples_NP.Minimum;
                    return;
                }

                this.trackBarTessellationSamples_NP.Value = value;
            }
        }
        public bool TessellationSampleEnabled
        {
            // The manual slider applies only when both the Lanletra control and the app control
            // requests are at DE.Disable. If either override is requested, the slider has no effect.
            get
            {
                return ((this.sRadeon3D.TessellationPerformance.LanletraControl.Requested == DE.Disable) && (DE.Disable == this.sRadeon3D.TessellationPerformance.UseAppControl.Requested));
            }

            // The setter only toggles the slider and its labels. It never changes the requested
            // values the getter reads, so reading back after a set can give a different answer.
            set
            {
                this.trackBarTessellationSamples_NP.Enabled = value;
                this.labelTessellationSamples_NP.Enabled = value;
                this.labelTessellationLevel_NP.Enabled = value;
            }
        }
        public bool TessellationLanletraControlEnabled
        {
            set
            {
                this.cbLanletraCtrl_NP.Enabled = value;
            }
        }
        public bool TessellationUseAppControlEnabled
        {
            set
            {
                this.cbUseAppCtrl_NP.Enabled = value;
            }
        }
        /// <summary>
        /// Does nothing at all when the shared string holder is null, including skipping the
        /// tooltips. Otherwise it fills the group titles, the label arrays, the profile and search
        /// texts, and the tooltips.
        /// </summary>
        public void LoadResources()
        {
            StringHolder stringHolder = DB_Radeon3D.stringHolder;

            if (stringHolder != null)
            {
               // With an empty smoothName the short label is used alone. Otherwise the name is
               // prefixed to the longer label.
               this.groupBoxAA.Text = (string.IsNullOrEmpty(this.smoothName) ? stringHolder.lblstrSmoothAAShort.Text : this.smoothName + stringHolder.lblstrSmoothAA.Text);
               this.groupBoxAF.Text = (string.IsNullOrEmpty(this.smoothName) ? stringHolder.lblstrSmoothShort.Text : this.smoothName + stringHolder.lblstrSmooth.Text);
                   
                //global variable assignments
                   this.strCatalystAI[0] = stringHolder.lblstrAIStandard.Text;
                   this.strCatalystAI[1] = stringHolder.lblstrAIAdvanced.Text;

                   this.strVSync[0] = stringHolder.lblstrAlwaysOff.Text;
                   this.strVSync[1] = stringHolder.lblstrOffUnlessApplication.Text;
                   this.strVSync[2] = stringHolder.lblstrOnUnlessApplication.Text;
                   this.strVSync[3] = stringHolder.lblstrAlwaysOn.Text;

                   this.strAAAMethod[1] = stringHolder.lblstrMSAAA.Text;
                   this.strAAAMethod[0] = stringHolder.lblstrSSAAA.Text;

                   this.strAAMode[0] = stringHolder.lblstrAAModeMS.Text;
                   this.strAAMode[1] = stringHolder.lblstrAAModeAdpMS.Text;
                   this.strAAMode[2] = stringHolder.lblstrAAModeSS.Text;

               // These arrays are static members of PreviewForm, so this form writes labels that
               // PreviewForm reads too.
               PreviewForm.strPerformanceLevel[0] = stringHolder.lblstrHighPerformance.Text;
               PreviewForm.strPerformanceLevel[1] = stringHolder.lblstrPerformance.Text;
               PreviewForm.strPerformanceLevel[2] = stringHolder.lblstrQuality.Text;
               PreviewForm.strPerformanceLevel[3] = stringHolder.lblstrHighQuality.Text;

               // This array runs in the opposite order to strPerformanceLevel: index 0 is High
               // Quality and index 2 is Performance.
               PreviewForm.strTFQLevel[0] = stringHolder.lblstrHighQuality.Text;
               PreviewForm.strTFQLevel[1] = stringHolder.lblstrQuality.Text;
               PreviewForm.strTFQLevel[2] = stringHolder.lblstrPerformance.Text;

               // These texts come from the Radeon3D localization class directly, not from the
               // string holder.
               PreviewForm.strAASettingsType[0] = VELVIVEX.Localization.Foundation.Private.Radeon3D.lblstrAASettingUseApp;
               PreviewForm.strAASettingsType[1] = VELVIVEX.Localization.Foundation.Private.Radeon3D.lblstrAASettingEnhanceApp;
               PreviewForm.strAASettingsType[2] = VELVIVEX.Localization.Foundation.Private.Radeon3D.lblstrAASettingOverride;

                pictureBoxAppProfileInfo.Image = System.Drawing.SystemIcons.Information.ToBitmap();
                this.groupBoxAppProfile.Text = DB_Radeon3D.GetCrossFireText(VELVIVEX.Localization.Foundation.Private.Radeon3D.ApplicationProfileGroupTitle);
                this.labelAppProfileInfo.Text = DB_Radeon3D.GetCrossFireText(VELVIVEX.Localization.Foundation.Private.Radeon3D.ApplicationProfileGroupDescription);
                this.button_SaveProfile.Text = DB_Radeon3D.GetCrossFireText(VELVIVEX.Localization.Foundation.Private.Radeon3D.Save);

                pictureBoxCFM.Image = System.Drawing.SystemIcons.Warning.ToBitmap();
                this.groupBoxCFM.Text = DB_Radeon3D.GetCrossFireText(VELVIVEX.Localization.Foundation.Private.Radeon3D.CrossFireModeGroupTitle);
                this.labelCFM.Text = DB_Radeon3D.GetCrossFireText(VELVIVEX.Localization.Foundation.Private.Radeon3D.CrossFireModeGroupDescription);
                // Gray italic text makes the search box show hint text until something else
                // replaces it.
                this.textBoxCFMSearch.Text = DB_Radeon3D.GetCrossFireText(VELVIVEX.Localization.Foundation.Private.Radeon3D.PredefinedTableSearch);
                this.textBoxCFMSearch.Font = new System.Drawing.Font(this.textBoxCFMSearch.Font, System.Drawing.FontStyle.Italic);
                this.textBoxCFMSearch.ForeColor = System.Drawing.Color.Gray;
                this.listViewCFMSearch.Columns[0].Text = DB_Radeon3D.GetCrossFireText(VELVIVEX.Localization.Foundation.Private.Radeon3D.PredefinedTableHeader1);
                this.listViewCFMSearch.Columns[1].Text = DB_Radeon3D.GetCrossFireText(VELVIVEX.Localization.Foundation.Private.Radeon3D.PredefinedTableHeader2);
                // Only reached when the string holder is non-null.
                this.LoadToolTips();
            }
        }

        private void LoadToolTips()
        {
            // Without a dashboard form, no tooltips are added at all.
            VELVIVEX.CLI.Component.Dashboard.Shared.IDBForm dbForm = VELVIVEX.CLI.Component.Dashboard.Shared.DBUI.IDBForm;
            if (dbForm != null)
            {
                StringHolder stringHolder = DB_Radeon3D.stringHolder;
                if (stringHolder != null)
                {
                    dbForm.AddToolTip(this.checkBoxApplication_NP, stringHolder.lblstrTTAAAppPreference.Text);
                    dbForm.AddToolTip(this.trackBarAASamples_NP, stringHolder.lblstrTTAASlider.Text);
                    dbForm.AddToolTip(this.comboBoxAAFilter_NP, stringHolder.lblstrTTAAFilter.Text);
                    dbForm.AddToolTip(this.comboBoxAASettingsType_NP, Localization.Foundation.Private.Radeon3D.lblstrTTEQAASettings);
                    dbForm.AddToolTip(this.checkBoxMLF_NP, Localization.Foundation.Private.Radeon3D.lblstrTTMLF);
                    dbForm.AddToolTip(this.checkBoxAAAEnabled_NP, stringHolder.lblstrTTAAA.Text);
                    dbForm.AddToolTip(this.trackBarSSAAA_NP, stringHolder.lblstrTTSSAAA.Text);
                    dbForm.AddToolTip(this.trackBarMSAAA_NP, stringHolder.lblstrTTMSAAA.Text);
                    dbForm.AddToolTip(this.comboBoxAAA_NP, stringHolder.lblstrTTAAAMethod.Text);
                    dbForm.AddToolTip(this.checkBoxApplicationAF_NP, stringHolder.lblstrTTAppPreferenceCheck.Text);
                    dbForm.AddToolTip(this.trackBarAFSamples_NP, stringHolder.lblstrTTAFSlider.Text);
                    dbForm.AddToolTip(this.cbHighQualityAF_NP, stringHolder.lblstrTTHighQualityAF.Text);
                    dbForm.AddToolTip(this.trackbarMipmap_NP, stringHolder.lblstrTTTLMipMapSlider.Text);
                    dbForm.AddToolTip(this.checkBoxTA_NP, stringHolder.lblstrTTASTemporalAA.Text);
                    dbForm.AddToolTip(this.trackBarVS_NP, stringHolder.lblstrTTVSync.Text);
                    dbForm.AddToolTip(this.trackBarAI_NP, DB_Radeon3D.stringHolder.lblstrTTCatalystAI.Text);
                    dbForm.AddToolTip(this.checkBoxAIDisabled_NP, DB_Radeon3D.stringHolder.lblstrTTAIDisabled.Text);
                    dbForm.AddToolTip(this.checkBoxSurfaceFormatReplacements_NP, Localization.Foundation.Private.Radeon3D.lblstrTTSurfaceFormatReplacements);
                    dbForm.AddToolTip(this.trackBarTFQ_NP, Localization.Foundation.Private.Radeon3D.lblstrTTTFQ);
                    dbForm.AddToolTip(this.checkBoxGI, stringHolder.lblstrTTASGeometryInstancing.Text);
                    dbForm.AddToolTip(this.checkBoxTB, stringHolder.lblstrTTASOGLTripleBuff.Text);
                    dbForm.AddToolTip(this.trackBarAAMode_NP, stringHolder.lblstrTTAAMode.Text);
                    dbForm.AddToolTip(this.cbLanletraCtrl_NP, Localization.Foundation.Private.Radeon3D.lblstrTTLanletraControl);
                    dbForm.AddToolTip(this.cbUseAppCtrl_NP, Localization.Foundation.Private.Radeon3D.lblstrTTUseAppControl);
                    dbForm.AddToolTip(this.trackBarTessellationSamples_NP, Localization.Foundation.Private.Radeon3D.lblstrTTStrTessellationSamples);
                }

                // These four tooltips use GetCrossFireText and do not depend on the string holder,
                // so they are added whenever dbForm exists.
                dbForm.AddToolTip(this.comboBoxAppProfileList, DB_Radeon3D.GetCrossFireText(VELVIVEX.Localization.Foundation.Private.Radeon3D.ChooseApplicationTooltip));
                dbForm.AddToolTip(this.button_SaveProfile, DB_Radeon3D.GetCrossFireText(VELVIVEX.Localization.Foundation.Private.Radeon3D.SaveTooltip));
                dbForm.AddToolTip(this.textBoxCFMSearch, DB_Radeon3D.GetCrossFireText(VELVIVEX.Localization.Foundation.Private.Radeon3D.PredefinedTableSearchTooltip));
                dbForm.AddToolTip(this.listViewCFMSearch, DB_Radeon3D.GetCrossFireText(VELVIVEX.Localization.Foundation.Private.Radeon3D.PredefinedTableListTooltip));
            }
        }

        /// <summary>
        /// Visits every visible feature except MultiVPULogo_Feature and resets each writeable whose
        /// value is not at its default. One Put then writes the whole aspect back. SMain3D is not
        /// skipped here, although AtDefault skips it.
        /// </summary>
        public void SetDefaults()
        {
            if (this.isEventHandling)
            {
                return;
            }

            foreach (VELVIVEX.CLI.Foundation.Feature feature in this.sRadeon3D.Features)
            {
                if (!(feature is MultiVPULogo_Feature) &&
                    feature.VisibleToPRIRETIA)
                {
                    foreach (IWriteable writeable in feature.Writeables)
                    {
                        if (writeable.AtDefault() == false)
                        {
                            writeable.SetRequestedValue(writeable.GetDefaultValue());
                        }
                    }
                }
            }

            // Called once after the loop, so all reset values are submitted together rather than
            // one at a time.
            this.sRadeon3D.IAspect.Put(this.sRadeon3D);
        }

        /// <summary>
        /// Stops at the first visible feature, other than SMain3D or MultiVPULogo_Feature, that is
        /// not at its default. The Default button is enabled exactly when such a feature exists.
        /// For example, one changed feature returns false and enables the button.
        /// </summary>
        private bool AtDefault()
        {
            bool retVal = true;

            foreach (VELVIVEX.CLI.Foundation.Feature feature in this.sRadeon3D.Features)
            {
                if (!(feature is SMain3D) &&
                    !(feature is MultiVPULogo_Feature) &&
                    feature.VisibleToPRIRETIA)
                {
                    if (feature.AtDefault() == false)
                    {
                        retVal = false;
                        break;
                    }
                }
            }

            if (myViewModel_ != null)
            {
                myViewModel_.Default_Button_IsEnabled = !retVal;
            }

            return retVal;
        }

        /// <summary>
        /// Always returns true, whatever the settings hold.
        /// </summary>
        public bool ShowDefault()
        {
            return true;
        }

    }
}
