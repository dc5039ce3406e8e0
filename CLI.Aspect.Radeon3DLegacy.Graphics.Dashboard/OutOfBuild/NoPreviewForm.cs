/*
 * Provides a WinForms panel that shows and edits the settings of an SRadeon3DLegacy aspect without
 * a preview. Show(node) takes the aspect from the node's root, works out memorySize and subscribes
 * AspectValueChanges to the aspect's ValueChanges event. Each notification stores the new
 * SRadeon3DLegacy in s and, while showing, runs Populate, which rebuilds slider ranges, value
 * lists, labels and enabled states under the populating flag. User edits write Requested values
 * into s and send the whole object back through s.iAspect.Put. Hide(node) and Dispose go through
 * Reset, which unsubscribes, and Destroy saves two slider values that the constructor reads back.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Dashboard;
using VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Clients;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Dashboard
{
    sealed internal class NoPreviewForm : UserControl
    {
        #region Constants And Enumerations
        const int NUM_VSYNC_POSITION = 4;
        /// <summary>
        /// Value names under which SaveUserSettings writes and RestoreUserSettings reads the slider
        /// positions; they share one sub-key path built from "Dashboard", the caste name and the
        /// aspect name.
        /// </summary>
        const string afTypeKey = "AFType";
        const string afSamplesKey = "AFSamples";
        const string aaSamplesKey = "AASamples";
        const string FORM_NAME = "NoPreviewForm";
        #endregion

        /// <summary>
        /// Source of every localized caption and tooltip used here; the constructor rejects a null
        /// holder because all later text lookups go through it.
        /// </summary>
        private readonly StringHolder               stringHolder;
        
        // Hardware
        private IDBAspect                   iDBAspect;
        /// <summary>
        /// One delegate instance is built in the constructor so that the same reference is added in
        /// DBAspectConnect and removed in DBAspectDisconnect; removing a freshly built delegate
        /// would also work, but keeping one instance keeps the pair symmetric.
        /// </summary>
        private NotifyCCAA                  myNotifyAspectValueChanges;
        private IDBForm                     iDBForm;
        /// <summary>
        /// True only between DBAspectConnect and DBAspectDisconnect; it gates Populate in
        /// AspectValueChanges and tells Reset whether there is a subscription to undo.
        /// </summary>
        private bool                        showing;
        /// <summary>
        /// Latest aspect state received through AspectValueChanges; every handler edits its
        /// Requested values and passes it to s.iAspect.Put. Reset sets it to null.
        /// </summary>
        private SRadeon3DLegacy             s;
        /// <summary>
        /// Maps slider positions to sample counts: position i stands for aniso_ActualValueSet[i].
        /// AF_Populate refills it from s.AF.SamplesList on every notification.
        /// </summary>
        private ArrayList                   aniso_ActualValueSet;
        /// <summary>
        /// Same position-to-sample mapping for the trackBarAASamples_NP slider; AA_Populate may
        /// trim it or extend it beyond s.AA.SamplesList depending on memory and perf mode.
        /// </summary>
        private ArrayList                   antialiasing_ActualValueSet;
        /// <summary>
        /// Four captions indexed directly by the VS control value and the trackBarVS_NP position (0
        /// to 3).
        /// </summary>
        private string[]                    strVSync;
        /// <summary>
        /// Four captions indexed by the TO and TL slider positions, which run 0 to 3 and are stored
        /// inverted as 3 minus the Requested value.
        /// </summary>
        private string[]                    strPerformanceLevel;
        /// <summary>
        /// Set by a Scroll event and cleared by the following KeyUp or MouseUp, so a release only
        /// re-applies the value when a scroll actually happened.
        /// </summary>
        private bool                        scrollTrackbar;

        /// <summary>
        /// True while Populate writes controls; each event handler returns at once when it is set,
        /// so programmatic Checked and Value changes never turn into Put calls.
        /// </summary>
        private bool                        populating;

        /// <summary>
        /// Guards Dispose against running twice and makes the public methods and handlers throw
        /// ObjectDisposedException afterwards.
        /// </summary>
        private bool                        disposed;
        /// <summary>
        /// Adapter memory after integer division by 1024*1024 in Show; GetMaximumResolution and
        /// AA_Populate compare it with 64, 128 and 256.
        /// </summary>
        private int                         memorySize;
        /// <summary>
        /// Set by AA_Populate when memory is under 64 and the sample list is exactly 0,2,3,4,5,6;
        /// it selects the reduced or extended slider range by perf mode.
        /// </summary>
        private bool                        b32MB_23456XSupported;
        #region UI Controls

        private Label                       labelMipmap_NP;
        private TrackBar                    trackbarMipmap_NP;
        private Label                       labelTLPerformance_NP;
        private Label                       labelTLQuality_NP;
        private GroupBox                    groupBoxAF;
        private GroupBox                    groupBoxTL;
        private GroupBox                    groupBoxVS;
        private Label                       labelVS_NP;
        private Label                       labelVSQuality;
        private Label                       labelVSPerformance;
        private TrackBar                    trackBarVS_NP;
        private Panel                       panelScroll;
        private Label                       lbstrAIDisabled_NP;
        private Label                       labelAFSamples_NP;
        private TrackBar                    trackBarAFSamples_NP;
        private CheckBox                    checkBoxApplicationAF_NP;
        private GroupBox                    groupBoxTO;
        private TrackBar                    trackbarTexture_NP;
        private Label                       labelTexture_NP;
        private Label                       labelTOPerformance_NP;
        private Label                       labelTOQuality_NP;
        private GroupBox                    groupBoxAlphaDithering;
        private Label                       labelPPSamples2;
        private GroupBox                    groupBoxAA;
        private Label                       labelAASamples_NP;
        private Label                       labelMaximResolution_NP;
        private Label                       labelQuality_NP;
        private Label                       labelPPSamples1;
        private TrackBar                    trackBarAASamples_NP;
        private CheckBox                    checkBoxApplication_NP;
        private Label                       labelPerformance_NP;
        private RadioButton                 rbAlphaDitheringError_NP;
        private RadioButton                 rbAlphaDitheringOrdered_NP;
        private RadioButton                 rbPerfModePerformance_NP;
        private RadioButton                 rbPerfModeQuality_NP;
        private IContainer                  components;
        #endregion 

        /// <summary>
        /// Write-only: prefixes the localized caption and a colon to the given resolution text, so
        /// an empty value leaves just the caption and colon.
        /// </summary>
        private string MaximResolution
        {
            set { labelMaximResolution_NP.Text = stringHolder.labelMaximResolution.Text + ":" + value; }
        }

        private bool MaxResolutionEnabled
        {
            set { labelMaximResolution_NP.Enabled = value; }
        }

        /// <summary>
        /// The slider position is an index into antialiasing_ActualValueSet, so the property
        /// converts between positions and sample counts in both directions.
        /// </summary>
        private int AASamples
        {
            get
            {
                // Position 0 is never used as a valid value here; any position outside 1 to
                // Count-1 is reset to 1 before indexing, which keeps the ArrayList lookup in
                // range.
                if (((trackBarAASamples_NP.Value > antialiasing_ActualValueSet.Count - 1) || (1 > trackBarAASamples_NP.Value)))
                {
                    trackBarAASamples_NP.Value = (1);
                }
                return ((int)antialiasing_ActualValueSet[trackBarAASamples_NP.Value]);
            }
            set
            {
                // IndexOf gives -1 when the count is absent and 0 when it is the first entry; both
                // map to position 1. With the list 0,2,4, setting 4 gives position 2 and setting 0
                // gives position 1.
                int index;
                index = antialiasing_ActualValueSet.IndexOf(value);
                trackBarAASamples_NP.Value = ((0 >= index) ? 1 : index);
            }
        }

        /// <summary>
        /// Switches the whole sample block together, including the perf-mode radio buttons through
        /// AAPerfModeEnabled.
        /// </summary>
        private bool AASamplesEnabled
        {
            set
            {
                labelAASamples_NP.Enabled = value;
                trackBarAASamples_NP.Enabled = value;
                labelPerformance_NP.Enabled = value;
                labelQuality_NP.Enabled = value;
                labelPPSamples1.Enabled = value;
                labelMaximResolution_NP.Enabled = value;
                AAPerfModeEnabled = value;
            }
        }

        private bool AAApplication
        {
            get { return checkBoxApplication_NP.Checked; }
            set { checkBoxApplication_NP.Checked = value; }
        }

        /// <summary>
        /// Reads the quality radio button as the single source of truth, so any state where it is
        /// unchecked counts as PERFORMANCE. The setter sets both buttons explicitly.
        /// </summary>
        private QP AAPerfMode
        {
            get { return (this.rbPerfModeQuality_NP.Checked ? QP.QUALITY : QP.PERFORMANCE); }
            set
            {
                switch (value)
                {
                    case QP.QUALITY:
                        rbPerfModeQuality_NP.Checked = true; rbPerfModePerformance_NP.Checked = false;
                        break;
                    case QP.PERFORMANCE:
                        rbPerfModeQuality_NP.Checked = false; rbPerfModePerformance_NP.Checked = true;
                        break;
                }
            }
        }

        private bool AAPerfModeEnabled
        {
            set
            {
                this.rbPerfModePerformance_NP.Enabled = value;
                this.rbPerfModeQuality_NP.Enabled = value;
            }
        }
        
        /// <summary>
        /// Only the slider and its labels; the application check box stays enabled so the user can
        /// switch the group back on.
        /// </summary>
        public bool AFEnabled
        {
            set
            {
                trackBarAFSamples_NP.Enabled = value;
                labelAFSamples_NP.Enabled = value;
                labelPPSamples2.Enabled = value;
            }
        }

        public bool AFApplication
        {
            get { return checkBoxApplicationAF_NP.Checked; }
            set { checkBoxApplicationAF_NP.Checked = value; }
        }

        /// <summary>
        /// Uses the same position rules as AASamples: positions outside 1 to Count-1 read as
        /// position 1, and an unknown or first-entry value is stored at position 1.
        /// </summary>
        public int AFSamples
        {
            get
            {
                if (((trackBarAFSamples_NP.Value > aniso_ActualValueSet.Count - 1) || (1 > trackBarAFSamples_NP.Value)))
                {
                    trackBarAFSamples_NP.Value = (1);
                }
                return ((int)aniso_ActualValueSet[trackBarAFSamples_NP.Value]);
            }
            set
            {
                int index;
                index = aniso_ActualValueSet.IndexOf(value);
                trackBarAFSamples_NP.Value = ((0 >= index) ? 1 : index);
            }
        }

        

        public int TOSamples
        {
            get { return trackbarTexture_NP.Value; }
            set { trackbarTexture_NP.Value = value; }
        }

        public string TOText
        {
            set { labelTexture_NP.Text = value; }
        }

        public int TLSamples
        {
            get { return trackbarMipmap_NP.Value; }
            set { trackbarMipmap_NP.Value = value; }
        }

        public string TLText
        {
            set { labelMipmap_NP.Text = value;}
        }

        public int VSync
        {
            get { return trackBarVS_NP.Value; }
            set { trackBarVS_NP.Value = value; }
        }

        /// <summary>
        /// Takes an index, not text; values outside 0 to 3 throw from the array access.
        /// </summary>
        public int VSyncText
        {
            set { labelVS_NP.Text = strVSync[value]; }
        }

        /// <summary>
        /// Reads the error radio button only, so anything but a checked error button reports
        /// ORDERED.
        /// </summary>
        public EO AD
        {
            get { return (this.rbAlphaDitheringError_NP.Checked ? EO.ERROR : EO.ORDERED); }
            set
            {
                switch (value)
                {
                    case EO.ERROR:
                        rbAlphaDitheringError_NP.Checked = true; rbAlphaDitheringOrdered_NP.Checked = false;
                        break;
                    case EO.ORDERED:
                        rbAlphaDitheringError_NP.Checked = false; rbAlphaDitheringOrdered_NP.Checked = true;
                        break;
                }
            }
        }

        public bool ADEnabled 
        {
            set
            {
                this.rbAlphaDitheringError_NP.Enabled = value;
                this.rbAlphaDitheringOrdered_NP.Enabled = value;
            }
        }

        /// <summary>
        /// Maps a sample count (the first argument, compared against aaMode) to resolution text for
        /// three memory bands; GetMaximumResolution uses this table unless the perf mode is
        /// PERFORMANCE.
        /// </summary>
        private AAMaximumResolutionTable[] aaQualityMaxResTable = new AAMaximumResolutionTable[]
                                                                      {
                                                                          new AAMaximumResolutionTable(
                                                                              2, "1024x768", "1280x1024", "1280x1024"),
                                                                          new AAMaximumResolutionTable(
                                                                              3, "800x600", "800x600", "800x600"),
                                                                          new AAMaximumResolutionTable(4, "800x600",
                                                                                                       "1024x768",
                                                                                                       "1024x768"),
                                                                          new AAMaximumResolutionTable(
                                                                              5, "", "800x600", "800x600"),
                                                                          new AAMaximumResolutionTable(6, "", "800x600",
                                                                                                       "800x600")
                                                                      };

        /// <summary>
        /// Same layout as aaQualityMaxResTable, used when AAPerfMode is PERFORMANCE.
        /// </summary>
        private AAMaximumResolutionTable[] aaPerformanceMaxResTable = new AAMaximumResolutionTable[]
                                                                          {
                                                                              new AAMaximumResolutionTable(
                                                                                  2, "1280x1024", "1280x1024",
                                                                                  "1600x1200"),
                                                                              new AAMaximumResolutionTable(
                                                                                  3, "1024x768", "1280x1024",
                                                                                  "1280x1024"),
                                                                              new AAMaximumResolutionTable(
                                                                                  4, "800x600", "1280x1024",
                                                                                  "1280x1024"),
                                                                              new AAMaximumResolutionTable(
                                                                                  5, "800x600", "1024x768", "1024x768"),
                                                                              new AAMaximumResolutionTable(
                                                                                  6, "640x480", "1024x768", "1024x768")
                                                                          };
        #region Public Methods
        // *******************************************************************************************
        // NoPreviewForm - Constructors - Public
        // *******************************************************************************************
        internal NoPreviewForm(StringHolder inStringHolder)
        {
            // The holder is required before anything else because tooltips and captions below all
            // read from it.
            if (inStringHolder == null)
            {
                //throw exception
                Services.LogError("Null Parameters: " );
                throw new ArgumentNullException("Null Parameters: ");
            }
            stringHolder              = inStringHolder;

            // The shared form from DBUI supplies the tooltip service used right after
            // InitializeComponent.
            iDBForm                   = DBUI.iDBForm;
            showing                   = false;
            populating                = false;
            // Built before InitializeComponent so the delegate exists before any connect call can
            // happen.
            myNotifyAspectValueChanges= new NotifyCCAA (AspectValueChanges);
            aniso_ActualValueSet      = new ArrayList ();
            antialiasing_ActualValueSet = new ArrayList();
            // Both arrays hold four entries to match the 0-to-3 range of the VS, TO and TL
            // sliders; InitializeResources fills them.
            strVSync                  = new string[4];
            strPerformanceLevel       = new string[4];
            b32MB_23456XSupported     = false;
            scrollTrackbar            = false;
            // Must run before the AddToolTip calls and RestoreUserSettings, since both touch
            // controls it creates.
            InitializeComponent();
            iDBForm.AddToolTip(checkBoxApplication_NP, stringHolder.lblstrTTAAAppPreference.Text);
            iDBForm.AddToolTip(trackBarAASamples_NP, stringHolder.lblstrTTAASlider.Text);
            iDBForm.AddToolTip(checkBoxApplicationAF_NP, stringHolder.lblstrTTAppPreferenceCheck.Text);
            iDBForm.AddToolTip(trackBarAFSamples_NP, stringHolder.lblstrTTPerPixelSlider.Text);
            iDBForm.AddToolTip(trackbarTexture_NP, stringHolder.lblstrTTTOTexPref.Text);
            iDBForm.AddToolTip(trackbarMipmap_NP, stringHolder.lblstrTTTLMipMapSlider.Text);
            iDBForm.AddToolTip(rbAlphaDitheringError_NP, stringHolder.lblstrTTAlphaDithering.Text);
            iDBForm.AddToolTip(rbAlphaDitheringOrdered_NP, stringHolder.lblstrTTAlphaDithering.Text);
            iDBForm.AddToolTip(rbPerfModeQuality_NP, stringHolder.lblstrTTFSAAPerfModeQuality.Text);
            iDBForm.AddToolTip(rbPerfModePerformance_NP, stringHolder.lblstrTTFSAAPerfModePerformance.Text);
            
            // Captions are loaded after the controls exist, and user settings are restored last so
            // the setters can reach the sliders.
            InitializeResources();
            RestoreUserSettings();

            // The control fills its parent and starts hidden; Show(node) makes it visible.
            Dock    = DockStyle.Fill;
            Hide();
        }
        private void InitializeResources()
        {
            // Index order matches the integer value of s.VS.Control.Requested used by VS_Populate
            // and AllTrackBarEventsHandling.
            strVSync[0]             = stringHolder.lblstrAlwaysOff.Text;
            strVSync[1]             = stringHolder.lblstrOffUnlessApplication.Text;
            strVSync[2]             = stringHolder.lblstrOnUnlessApplication.Text;
            strVSync[3]             = stringHolder.lblstrAlwaysOn.Text;
            
            // Index order matches slider position, which is 3 minus the TO or TL Requested value.
            strPerformanceLevel[0]  = stringHolder.lblstrHighPerformance.Text;
            strPerformanceLevel[1]  = stringHolder.lblstrPerformance.Text;
            strPerformanceLevel[2]  = stringHolder.lblstrQuality.Text;
            strPerformanceLevel[3]  = stringHolder.lblstrHighQuality.Text;
        }
        // *******************************************************************************************
        // NoPreviewForm - Destructors - Public
        // *******************************************************************************************
        protected override void Dispose(bool disposing)
        {
            // The flag is set first so that a second Dispose call, or one triggered from inside
            // Reset, does nothing.
            if (!disposed)
            {
                disposed = true;

                try
                {
                    // Managed cleanup only when called from Dispose(true): Reset unsubscribes from
                    // the aspect before the designer components are released.
                    if (disposing)
                    {
                        Reset();
                        if (components != null)
                        {
                            components.Dispose();
                        }
                    }
                }
                finally
                {
                    // Runs even if Reset throws, so the base control is always disposed once.
                    base.Dispose(disposing);
                }
            }
        }

        /// <summary>
        /// Saving is kept apart from Dispose; callers must call Destroy to persist the slider
        /// values.
        /// </summary>
        internal void Destroy()
        {
            // Do the actual save here
            SaveUserSettings();
        }

        // *******************************************************************************************
        // NoPreviewForm - Operational - Public
        // *******************************************************************************************
        private void Reset()
        {
            // The aspect reference is copied out before the field is cleared so DBAspectDisconnect
            // still gets the object it subscribed to.
            Hide();

            IDBAspect oldIDBAspect;
            oldIDBAspect             = iDBAspect;
            iDBAspect                = null;

            s                        = null;

            // Disconnect only when a subscription exists; DBAspectDisconnect reports an error when
            // showing is false.
            if (showing)
                DBAspectDisconnect(oldIDBAspect);
        }

        internal void Show(IDBTreeNodeLeaf nodeToShow)
        {
            // Throws after Dispose; a null node is reported through Services before any field is
            // touched.
            if (disposed)
                throw new ObjectDisposedException("NoPreviewForm");
            if (nodeToShow == null)
                Services.ReportNullArgumentAndThrowException("nodeToShow");
            
            // Memory is read before connecting so that the first notification, which runs
            // Populate, already sees the right memorySize.
            iDBAspect    = nodeToShow.Root.IDBAspect;
            //retrive memory
            memorySize = (iDBAspect.adapter.sAdapter as SGraphicsAdapter).MemorySize / (1024 * 1024);
            base.Show();
            // Subscribing makes AspectValueChanges run on future aspect updates; s stays as it was
            // until the first one arrives.
            DBAspectConnect(iDBAspect);
        }

        internal void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (disposed)
                throw new ObjectDisposedException("NoPreviewForm");
            if (nodeToHide == null)
                Services.ReportNullArgumentAndThrowException("nodeToHide");

            // The node is only checked for null; hiding always goes through Reset, which clears s
            // and unsubscribes.
            Reset();
        }

        internal void SetDefaults()
        {
            if (disposed)
                throw new ObjectDisposedException("NoPreviewForm");

            bool changed;
            changed = false;

            // Each setting is reset only when its Requested value differs from its Default, and
            // the flag records whether anything moved.
            if (s.AA.Control.Default != s.AA.Control.Requested)
            {
                s.AA.Control.Requested  = s.AA.Control.Default;
                changed                 = true;
            }
            if (s.AA.Samples.Default != s.AA.Samples.Requested)
            {
                s.AA.Samples.Requested  = s.AA.Samples.Default;
                changed                 = true;
            }
            if (s.AA.PerfMode.Default != s.AA.PerfMode.Requested)
            {
                s.AA.PerfMode.Requested = s.AA.PerfMode.Default;
                changed                 = true;
            }
            if (s.AF.Control.Default != s.AF.Control.Requested)
            {
                s.AF.Control.Requested  = s.AF.Control.Default;
                changed                 = true;
            }
            if (s.AF.Samples.Default != s.AF.Samples.Requested)
            {
                s.AF.Samples.Requested  = s.AF.Samples.Default;
                changed                 = true;
            }
            if (s.TO.Control.Default != s.TO.Control.Requested)
            {
                s.TO.Control.Requested  = s.TO.Control.Default;
                changed                 = true;
            }
            if (s.TL.Control.Default != s.TL.Control.Requested)
            {
                s.TL.Control.Requested  = s.TL.Control.Default;
                changed                 = true;
            }
            if (s.VS.Control.Default != s.VS.Control.Requested)
            {
                s.VS.Control.Requested  = s.VS.Control.Default;
                changed                 = true;
            }
            if (s.AD.Control.Default != s.AD.Control.Requested)
            {
                s.AD.Control.Requested  = s.AD.Control.Default;
                changed                 = true;
            }

            // A single Put covers all the resets; nothing is sent when every value already matched
            // its default.
            if (changed)
                s.iAspect.Put(s);
        }
        #endregion Public Methods

        #region Private Methods
        //Connected to an aspect
        private void DBAspectConnect(IDBAspect myIDBAspect)
        {
            // showing doubles as the subscribed flag, so a second connect is reported as an error
            // instead of adding the handler twice.
            if (showing == false)
            {
                showing                          = true;
                myIDBAspect.ValueChanges         += myNotifyAspectValueChanges;
            }
            else
                Services.ReportErrorAndThrowException("Attempted to connect more than once");
        }

        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            // Removes the same delegate instance added in DBAspectConnect and clears showing.
            if (showing == true)
            {
                showing                          = false;
                myIDBAspect.ValueChanges         -= myNotifyAspectValueChanges;
            }
            else
                Services.ReportErrorAndThrowException("Attempted to connect more than once");
        }
        
        private void AspectValueChanges(SCCAA newSCCAA)
        {

            // The incoming value is cast with as, so a value of another type becomes null and is
            // reported through Services.
            SAspect newSAspect = newSCCAA as SAspect;
            if (disposed)
                throw new ObjectDisposedException("NoPreviewForm");
            if (newSAspect == null)
                Services.ReportNullArgumentAndThrowException("newSAspect");

            // Stored even while not showing, so SetDefaults and handlers see the latest state;
            // controls are rebuilt only when visible.
            s                    = newSAspect as SRadeon3DLegacy;
            if (showing)
                Populate();
            // The whole panel follows the aspect's Active flag after repopulating.
            Enabled    = s.Active;
        }

        /// <summary>
        /// Disables the sample block and the application check box together, so none of the group's
        /// inputs can be used.
        /// </summary>
        private void AntiAliasNoAvailable()
        {
            AASamplesEnabled            = false;
            this.checkBoxApplication_NP.Enabled = false;
        }

        /// <summary>
        /// Disables the slider block and the application check box together.
        /// </summary>
        private void AnisoNoAvailable()
        {
            AFEnabled                    = false;
            this.checkBoxApplicationAF_NP.Enabled = false;
        }

        private string GetMaximumResolution()
        {
            string strMaximumResolution = "";

            try
            {
                AAMaximumResolutionTable[] aaMaxResTable;
                // Any perf mode other than PERFORMANCE, including QUALITY, uses the quality table.
                switch( this.AAPerfMode )
                {
                    case QP.PERFORMANCE:
                        aaMaxResTable = aaPerformanceMaxResTable;
                        break;
                    case QP.QUALITY:
                    default:
                        aaMaxResTable = aaQualityMaxResTable;
                        break;
                }

                // Finds the row whose aaMode equals the current slider sample count; with
                // PERFORMANCE, 4 samples and memorySize 64, the row for 4 in
                // aaPerformanceMaxResTable is picked and its str64MB text returned.
                for (int i = 0; i < aaMaxResTable.GetLength(0); i++)
                {
                    if (this.AASamples == aaMaxResTable[i].aaMode)
                    {
                        // Bands: under 64 uses str32MB, 64 to 127 uses str64MB, 128 to 255 uses
                        // str128MB; 256 or more matches none and keeps the initial value.
                        if (memorySize < 64)
                        {
                            strMaximumResolution = aaMaxResTable[i].str32MB;
                        }
                        else if (memorySize < 128)
                        {
                            strMaximumResolution = aaMaxResTable[i].str64MB;
                        }
                        else if (memorySize < 256)
                        {
                            strMaximumResolution = aaMaxResTable[i].str128MB;
                        }
                        
                        // Stops at the first matching row; sample counts with no row, such as 0,
                        // leave the initial value.
                        break;
                    }
                }
            }
            catch(Exception e)
            {
                // Errors are passed to Services.Exception and the method still returns whatever
                // was set before the failure.
                Services.Exception( e );
            }
            return strMaximumResolution;
        }

        //When dashboard is disposed, stuff needing to be saved here
        private void SaveUserSettings()
        {
            // Same key path as RestoreUserSettings; both must change together or saved values will
            // not be found.
            string[] subKeys = new string[] { 
                    "Dashboard",
                    SGraphicsCaste.CasteName,
                    SRadeon3DLegacy.AspectName
            };

            try
            {
                // Values are saved as sample counts read through AFSamples and AASamples, not as
                // slider positions.
                Services.WriteSettingFromUser( subKeys, afSamplesKey, AFSamples.ToString() );
                Services.WriteSettingFromUser( subKeys, aaSamplesKey, AASamples.ToString() );
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
        }

        private void RestoreUserSettings()
        {
            try
            {
                string[] subKeys = new string[] { 
                    "Dashboard",
                    SGraphicsCaste.CasteName,
                    SRadeon3DLegacy.AspectName
                };

                string value = null;
                
                // A missing or empty value falls back to 16 samples; a value that is not an
                // integer makes int.Parse throw, skipping the rest into the catch.
                value = Services.ReadSettingFromUser(subKeys, afSamplesKey);
                if (value != null && !value.Equals(""))
                {
                    AFSamples = int.Parse(value);
                }
                else
                {
                    AFSamples = 16;
                }

                // A missing or empty value falls back to 2 samples.
                value = Services.ReadSettingFromUser(subKeys, aaSamplesKey);
                if (value != null && !value.Equals(""))
                {
                    AASamples = int.Parse(value);
                }
                else
                {
                    AASamples = 2;
                }
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
        }
       
        /// <summary>
        /// Runs every group in a fixed order; SmoothVision_Populate goes first so group titles are
        /// set before the per-group logic.
        /// </summary>
        private void Populate()
        {
            if (disposed)
                throw new ObjectDisposedException("NoPreviewForm");

            try{
                // Set before any control change so the CheckedChanged and slider handlers ignore
                // the programmatic updates.
                populating               = true;

                SmoothVision_Populate();
                AA_Populate();
                AF_Populate();
                TO_Populate();
                TL_Populate();
                VS_Populate();
                AD_Populate();
            }
            catch(Exception e)
            {
                // An exception in one group stops the later groups for this pass; it is passed to
                // Services.Exception and the flag is still cleared in finally.
                Services.Exception(e);
            }
            finally
            {
                populating               = false;
            }
        }

        private void SmoothVision_Populate()
        {
            // An empty name from the aspect is replaced by a fixed label before it is joined with
            // the localized suffixes.
            string strSmoothVision = s.SmoothVision_Name;

            if( strSmoothVision.Length == 0 )
            {
                strSmoothVision = "SMOOTHVISION";
            }

            this.groupBoxAA.Text = strSmoothVision + stringHolder.lblstrSmoothAA.Text;
            this.groupBoxAF.Text = strSmoothVision + stringHolder.lblstrSmoothAF.Text;
        }

        private void AA_Populate()
        {
            bool changed = false;

            // The list is rebuilt from scratch on each notification so that slider positions
            // always match the current SamplesList.
            this.antialiasing_ActualValueSet.Clear();
            foreach (int samples in s.AA.SamplesList )
            {
                this.antialiasing_ActualValueSet.Add( samples );
            }

            // Maximum is the last index of SamplesList; position 0 is never reachable because
            // Minimum is set to 1 in both branches below.
            this.trackBarAASamples_NP.Maximum = (s.AA.SamplesList.Length - 1);

            // The exact list 0,2,4 selects the two-position caption; any other list gets the
            // five-position caption.
            if (3 == s.AA.SamplesList.Length &&
                0== s.AA.SamplesList[0] &&
                2== s.AA.SamplesList[1] && 
                4 == s.AA.SamplesList[2] )
            {
                this.trackBarAASamples_NP.Minimum = 1;
                this.labelAASamples_NP.Text = stringHolder.labelAASamples_NP_2Pos.Text ;
            }
            else
            {
                this.trackBarAASamples_NP.Minimum = 1;
                this.labelAASamples_NP.Text = stringHolder.labelAASamples_NP_5Pos.Text; 
            }
            // With memory under 64 and the list exactly 0,2,3,4,5,6, the mapping is cut to 0,2,3,4
            // so the slider below can offer fewer positions.
            if(64>memorySize &&
               6 == s.AA.SamplesList.Length &&
               0 == s.AA.SamplesList[0] &&
               2 == s.AA.SamplesList[1] && 
               3 == s.AA.SamplesList[2] &&
               4 == s.AA.SamplesList[3] &&
               5 == s.AA.SamplesList[4] &&
               6 == s.AA.SamplesList[5] )
            {
                b32MB_23456XSupported = true;
                this.antialiasing_ActualValueSet.Clear();
                this.antialiasing_ActualValueSet.Add( 0 );
                this.antialiasing_ActualValueSet.Add( 2 );
                this.antialiasing_ActualValueSet.Add( 3 );
                this.antialiasing_ActualValueSet.Add( 4 );
            }

            if (s.AA.Active)
            {
                // set the perf mode
                this.AAPerfMode                      = s.AA.PerfMode.Requested;

                // DISABLE greys out the slider and ticks the application box; CUSTOM does the
                // reverse. Other control values leave the controls as they were.
                switch (s.AA.Control.Requested) 
                { 
				case OAO.DISABLE:  
					this.MaxResolutionEnabled      = false;
					this.AASamplesEnabled          = false;
					this.AAApplication             = true;
					break; 
				case OAO.CUSTOM:  
					this.MaxResolutionEnabled      = true;
					this.AASamplesEnabled          = true;
					this.AAApplication             = false;
					break;              
				}

                // For the reduced list, QUALITY allows positions 1 to 3 (2, 3 and 4 samples) and
                // PERFORMANCE re-adds 5 and 6 for positions 1 to 5.
                if( this.b32MB_23456XSupported )
                {
                    switch( this.AAPerfMode )
                    {
                        case QP.QUALITY:
                        {
                            this.trackBarAASamples_NP.Minimum = 1;
                            this.trackBarAASamples_NP.Maximum = 3;
                            this.labelAASamples_NP.Text = stringHolder.labelAASamples_NP_3Pos.Text; 
                        }
                            break;
                        case QP.PERFORMANCE:
                        {
                            this.antialiasing_ActualValueSet.Add( 5 );
                            this.antialiasing_ActualValueSet.Add( 6 );
                            this.trackBarAASamples_NP.Minimum = 1;
                            this.trackBarAASamples_NP.Maximum = 5;
                            this.labelAASamples_NP.Text = stringHolder.labelAASamples_NP_5Pos.Text; 
                        }
                            break;
                    }
                }

                // A requested count of 0 means the application box wins and the slider block is
                // disabled regardless of the control branch above.
                if( 0 == s.AA.Samples.Requested)
                {
                    this.MaxResolutionEnabled = false;
                    this.AASamplesEnabled = false;
                    this.AAApplication = true;
                }
                else
                {
                    // A count missing from the current mapping is replaced by 2 and sent back; for
                    // example 6 requested with the reduced list 0,2,3,4 in QUALITY mode becomes 2.
                    if(-1 == this.antialiasing_ActualValueSet.IndexOf( s.AA.Samples.Requested ) )
                    {
                        s.AA.Samples.Requested = 2;
                        changed = true;
                    }
                    AASamples = s.AA.Samples.Requested;
                }
                // Recomputed after the slider position is set, since GetMaximumResolution reads
                // AASamples and AAPerfMode from the controls.
                this.MaximResolution = GetMaximumResolution();
            }
            else
            {
                AntiAliasNoAvailable();
            }
            
            // Put only when a requested count had to be corrected during population.
            if(changed)
            {
                this.s.iAspect.Put( this.s );
            }
        }

        private void AF_Populate()
        {
            // Rebuilt on every notification so positions match s.AF.SamplesList.
            this.aniso_ActualValueSet.Clear();
            foreach (int samples in s.AF.SamplesList )
            {
                this.aniso_ActualValueSet.Add( samples );
            }

            // The list 0,16 hides the slider and uses the two-position caption; the application
            // check box alone then chooses between 0 and 16.
            if (s.AF.SamplesList.Length == 2 &&
                s.AF.SamplesList[0] == 0 &&
                s.AF.SamplesList[1] == 16 )
            {
                this.trackBarAFSamples_NP.Minimum = (1);
                this.trackBarAFSamples_NP.Maximum = (2);
                this.trackBarAFSamples_NP.Visible = (false);
                this.labelAFSamples_NP.Text = stringHolder.labelAFSamples_NP_2Pos.Text ;
            }
            else
            {
                this.trackBarAFSamples_NP.Minimum = (1);
                // Position 0 is never used, so the slider spans 1 to the last index of
                // SamplesList.
                this.trackBarAFSamples_NP.Maximum = (s.AF.SamplesList.Length - 1);
                this.labelAFSamples_NP.Text = stringHolder.labelAFSamples_NP_4Pos.Text;
            }
            if (s.AF.Active)
            {
                // A requested count of 0 maps to the application box being ticked and the slider
                // disabled; any other count enables the slider at that count's position.
                if (0 == s.AF.Samples.Requested)
                {
                    AFEnabled        = false;
                    AFApplication    = true;
                }
                else
                {
                    AFEnabled        = true;
                    AFApplication    = false;
                    AFSamples        = s.AF.Samples.Requested;
                }
            }
            else
            {
                AnisoNoAvailable();
            }
        }

        private void TO_Populate()
        {
            // An inactive setting disables the group box and leaves the slider untouched.
            if (!s.TO.Active)
            {
                groupBoxTO.Enabled    = false;
                return;
            }

            // The slider runs opposite to the Requested value: a value of 0 puts the slider at 3
            // and shows strPerformanceLevel[3]; AllTrackBarEventsHandling applies the same
            // inversion on the way back.
            TOSamples = 3 - (int)s.TO.Control.Requested;
            TOText    = strPerformanceLevel[TOSamples];
        }

        private void TL_Populate()
        {
            if (!s.TL.Active)
            {
                groupBoxTL.Enabled  = false;
                return;
            }

            // Same inversion as TO_Populate: slider position is 3 minus the Requested value.
            TLSamples = 3 - (int)s.TL.Control.Requested;
            TLText    = strPerformanceLevel[TLSamples];

        }

        private void VS_Populate()
        {
            if (!s.VS.Active)
            {
                groupBoxVS.Enabled  = false;
                return;
            }
            // Unlike TO and TL, the VS value maps straight to the slider position and the caption
            // index.
            VSync       = (int)s.VS.Control.Requested;
            labelVS_NP.Text = strVSync[(int)s.VS.Control.Requested];
        }

        private void AD_Populate()
        {
            if (!s.AD.Active)
            {
                groupBoxAlphaDithering.Enabled    = false;
                return;
            }

            // Setting AD checks one radio button and unchecks the other; the populating flag keeps
            // alphaDither_CheckedChanged from sending it back.
            this.AD = s.AD.Control.Requested;
        }

        private void checkBoxApplication_NP_CheckedChanged(object sender, EventArgs e)
        {
            if (disposed)
                throw new ObjectDisposedException("NoPreviewForm");

            // Skipped during Populate, where AAApplication is set programmatically.
            if (populating)
                return;

            // Ticked means DISABLE with 0 samples; unticked means CUSTOM with the sample count at
            // the current slider position.
            if (checkBoxApplication_NP.Checked)
            {
                s.AA.Control.Requested = OAO.DISABLE;
                s.AA.Samples.Requested = 0;
            }
            else
            {
                this.s.AA.Control.Requested = OAO.CUSTOM;
                this.s.AA.Samples.Requested = this.AASamples;
            }

            s.iAspect.Put(s);
        }

        private void checkBoxApplicationAF_NP_CheckedChanged(object sender, EventArgs e)
        {
            if (disposed)
                throw new ObjectDisposedException("NoPreviewForm");

            if (populating)
                return;

            // Ticked requests 0 samples; unticked requests 16 for a two-entry list, where the
            // slider is hidden, otherwise the slider's count.
            if (checkBoxApplicationAF_NP.Checked)
            {
                s.AF.Samples.Requested = (0);
            }
            else if (2 == this.aniso_ActualValueSet.Count)
            {
                s.AF.Samples.Requested = (16);
            }
            else
            {
                s.AF.Samples.Requested = this.AFSamples;
            }
            // The control value is set to PREFERENCE on every change of this box, whatever its
            // state.
            s.AF.Control.Requested = APQ.PREFERENCE;
            s.iAspect.Put(s);
        }

        private void AllTrackBarEventsHandling(object sender, EventArgs e)
        {
            if (disposed)
                throw new ObjectDisposedException("NoPreviewForm");

            if (populating)
                return;

            bool hasRequestsChanged = false;

            // Dispatch uses the control Name strings assigned in InitializeComponent, so renaming
            // a slider there silently stops its updates.
            switch (((TrackBar)sender).Name)
            {
                case "trackBarAASamples_NP":
                    // A slider count of 0 is not sent; turning the group off is left to the
                    // application check box.
                    if (this.AASamples != 0)
                    {
                        this.s.AA.Samples.Requested = this.AASamples;
                        hasRequestsChanged = true;
                    }
                    break;
                case "trackBarAFSamples_NP":
                    if (this.AFSamples != 0)
                    {
                        this.s.AF.Samples.Requested = this.AFSamples;
                        hasRequestsChanged = true;
                    }
                    break;
                case "trackbarTexture_NP":
                    // Converts the 0-to-3 slider position back to the inverted control value;
                    // position 3 becomes 0.
                    s.TO.Control.Requested  = (HQPH)(3 - this.TOSamples);
                    hasRequestsChanged = true;
                    break;
                case "trackbarMipmap_NP":
                    s.TL.Control.Requested  = (HQPH)(3 - this.TLSamples);
                    hasRequestsChanged = true;
                    break;
                case "trackBarVS_NP":
                    s.VS.Control.Requested = (OPQO)this.VSync;
                    hasRequestsChanged = true;
                    break;
            }

			// One Put per event, only when a branch stored a new value; an unknown sender name
			// sends nothing.
			if (hasRequestsChanged)
			{
				this.s.iAspect.Put(this.s);
			}
        }

        private void trackBarEvent(object sender, EventArgs e)
        {
            if (disposed)
                throw new ObjectDisposedException("NoPreviewForm");

            if (populating)
                return;

            // The value is applied at once on Scroll, and the flag lets the next key or mouse
            // release apply it again.
            scrollTrackbar  = true;
            AllTrackBarEventsHandling( sender, e );
        }

        private void trackBarNP_KeyUp(object sender, KeyEventArgs e)
        {
            if (disposed)
                throw new ObjectDisposedException("NoPreviewForm");

            if (populating)
                return;

            // Only navigation keys that move a slider trigger the re-apply; other keys leave the
            // flag set.
            if (   ( e.KeyCode == Keys.Up    )
                || ( e.KeyCode == Keys.Right )
                || ( e.KeyCode == Keys.Down  )
                || ( e.KeyCode == Keys.Left  )
                || ( e.KeyCode == Keys.Home  )
                || ( e.KeyCode == Keys.End   ) )
            {
                if( scrollTrackbar )
                {
                    AllTrackBarEventsHandling( sender, e );
                    scrollTrackbar = false;                
                }
            }
        }

        private void trackBarNP_MouseUp(object sender, MouseEventArgs e)
        {
            if (disposed)
                throw new ObjectDisposedException("NoPreviewForm");

            if (populating)
                return;

            // Re-applies the slider value after a scroll, then clears the flag so a plain click
            // without scrolling sends nothing.
            if( scrollTrackbar )
            {
                AllTrackBarEventsHandling( sender, e );
                scrollTrackbar = false;
            }
        }

        private void perfMode_CheckedChanged(object sender, EventArgs e)
        {
            if (disposed)
                throw new ObjectDisposedException("NoPreviewForm");

            if (populating)
                return;

            // Both radio buttons share this handler; the mode is read from whichever button is
            // checked at the time of the event.
            if( this.rbPerfModeQuality_NP.Checked )
            {
                this.s.AA.PerfMode.Requested = QP.QUALITY;
            }
            else if( this.rbPerfModePerformance_NP.Checked )
            {
                this.s.AA.PerfMode.Requested = QP.PERFORMANCE;
            }
            // Put runs even when neither button is checked, sending the unchanged mode.
            this.s.iAspect.Put( this.s );
        }

        private void alphaDither_CheckedChanged(object sender, EventArgs e)
        {
            if (disposed)
                throw new ObjectDisposedException("NoPreviewForm");

            if (populating)
                return;

            // Shared by both alpha dithering buttons; the checked one decides the value and Put is
            // always called.
            if (this.rbAlphaDitheringError_NP.Checked)
            {
                this.s.AD.Control.Requested = EO.ERROR;
            }
            else if (this.rbAlphaDitheringOrdered_NP.Checked)
            {
                this.s.AD.Control.Requested = EO.ORDERED;
            }
            s.iAspect.Put(s);
        }
        #endregion Private Methods

		#region Windows Forms Designer Generated Code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoPreviewForm));
            this.labelMipmap_NP = new System.Windows.Forms.Label();
            this.trackbarMipmap_NP = new System.Windows.Forms.TrackBar();
            this.labelTLPerformance_NP = new System.Windows.Forms.Label();
            this.labelTLQuality_NP = new System.Windows.Forms.Label();
            this.groupBoxAF = new System.Windows.Forms.GroupBox();
            this.labelPPSamples2 = new System.Windows.Forms.Label();
            this.labelAFSamples_NP = new System.Windows.Forms.Label();
            this.trackBarAFSamples_NP = new System.Windows.Forms.TrackBar();
            this.checkBoxApplicationAF_NP = new System.Windows.Forms.CheckBox();
            this.groupBoxTL = new System.Windows.Forms.GroupBox();
            this.groupBoxVS = new System.Windows.Forms.GroupBox();
            this.trackBarVS_NP = new System.Windows.Forms.TrackBar();
            this.labelVS_NP = new System.Windows.Forms.Label();
            this.labelVSQuality = new System.Windows.Forms.Label();
            this.labelVSPerformance = new System.Windows.Forms.Label();
            this.panelScroll = new System.Windows.Forms.Panel();
            this.groupBoxAlphaDithering = new System.Windows.Forms.GroupBox();
            this.rbAlphaDitheringError_NP = new System.Windows.Forms.RadioButton();
            this.rbAlphaDitheringOrdered_NP = new System.Windows.Forms.RadioButton();
            this.groupBoxTO = new System.Windows.Forms.GroupBox();
            this.trackbarTexture_NP = new System.Windows.Forms.TrackBar();
            this.labelTexture_NP = new System.Windows.Forms.Label();
            this.labelTOPerformance_NP = new System.Windows.Forms.Label();
            this.labelTOQuality_NP = new System.Windows.Forms.Label();
            this.groupBoxAA = new System.Windows.Forms.GroupBox();
            this.rbPerfModePerformance_NP = new System.Windows.Forms.RadioButton();
            this.rbPerfModeQuality_NP = new System.Windows.Forms.RadioButton();
            this.labelAASamples_NP = new System.Windows.Forms.Label();
            this.labelMaximResolution_NP = new System.Windows.Forms.Label();
            this.labelQuality_NP = new System.Windows.Forms.Label();
            this.labelPPSamples1 = new System.Windows.Forms.Label();
            this.trackBarAASamples_NP = new System.Windows.Forms.TrackBar();
            this.checkBoxApplication_NP = new System.Windows.Forms.CheckBox();
            this.labelPerformance_NP = new System.Windows.Forms.Label();
            this.lbstrAIDisabled_NP = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.trackbarMipmap_NP)).BeginInit();
            this.groupBoxAF.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAFSamples_NP)).BeginInit();
            this.groupBoxTL.SuspendLayout();
            this.groupBoxVS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVS_NP)).BeginInit();
            this.panelScroll.SuspendLayout();
            this.groupBoxAlphaDithering.SuspendLayout();
            this.groupBoxTO.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackbarTexture_NP)).BeginInit();
            this.groupBoxAA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAASamples_NP)).BeginInit();
            this.SuspendLayout();
            // 
            // labelMipmap_NP
            // 
            this.labelMipmap_NP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelMipmap_NP, "labelMipmap_NP");
            this.labelMipmap_NP.Name = "labelMipmap_NP";
            // 
            // trackbarMipmap_NP
            // 
            resources.ApplyResources(this.trackbarMipmap_NP, "trackbarMipmap_NP");
            this.trackbarMipmap_NP.LargeChange = 1;
            this.trackbarMipmap_NP.Maximum = 3;
            this.trackbarMipmap_NP.Name = "trackbarMipmap_NP";
            this.trackbarMipmap_NP.Scroll += new System.EventHandler(this.trackBarEvent);
            this.trackbarMipmap_NP.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarNP_KeyUp);
            this.trackbarMipmap_NP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarNP_MouseUp);
            // 
            // labelTLPerformance_NP
            // 
            this.labelTLPerformance_NP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelTLPerformance_NP, "labelTLPerformance_NP");
            this.labelTLPerformance_NP.Name = "labelTLPerformance_NP";
            // 
            // labelTLQuality_NP
            // 
            this.labelTLQuality_NP.Cursor = System.Windows.Forms.Cursors.No;
            this.labelTLQuality_NP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelTLQuality_NP, "labelTLQuality_NP");
            this.labelTLQuality_NP.Name = "labelTLQuality_NP";
            // 
            // groupBoxAF
            // 
            this.groupBoxAF.Controls.Add(this.labelPPSamples2);
            this.groupBoxAF.Controls.Add(this.labelAFSamples_NP);
            this.groupBoxAF.Controls.Add(this.trackBarAFSamples_NP);
            this.groupBoxAF.Controls.Add(this.checkBoxApplicationAF_NP);
            this.groupBoxAF.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBoxAF, "groupBoxAF");
            this.groupBoxAF.Name = "groupBoxAF";
            this.groupBoxAF.TabStop = false;
            // 
            // labelPPSamples2
            // 
            this.labelPPSamples2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelPPSamples2, "labelPPSamples2");
            this.labelPPSamples2.Name = "labelPPSamples2";
            // 
            // labelAFSamples_NP
            // 
            this.labelAFSamples_NP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelAFSamples_NP, "labelAFSamples_NP");
            this.labelAFSamples_NP.Name = "labelAFSamples_NP";
            // 
            // trackBarAFSamples_NP
            // 
            resources.ApplyResources(this.trackBarAFSamples_NP, "trackBarAFSamples_NP");
            this.trackBarAFSamples_NP.LargeChange = 1;
            this.trackBarAFSamples_NP.Maximum = 4;
            this.trackBarAFSamples_NP.Minimum = 1;
            this.trackBarAFSamples_NP.Name = "trackBarAFSamples_NP";
            this.trackBarAFSamples_NP.Value = 1;
            this.trackBarAFSamples_NP.Scroll += new System.EventHandler(this.trackBarEvent);
            this.trackBarAFSamples_NP.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarNP_KeyUp);
            this.trackBarAFSamples_NP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarNP_MouseUp);
            // 
            // checkBoxApplicationAF_NP
            // 
            resources.ApplyResources(this.checkBoxApplicationAF_NP, "checkBoxApplicationAF_NP");
            this.checkBoxApplicationAF_NP.Name = "checkBoxApplicationAF_NP";
            this.checkBoxApplicationAF_NP.CheckedChanged += new System.EventHandler(this.checkBoxApplicationAF_NP_CheckedChanged);
            // 
            // groupBoxTL
            // 
            this.groupBoxTL.Controls.Add(this.trackbarMipmap_NP);
            this.groupBoxTL.Controls.Add(this.labelMipmap_NP);
            this.groupBoxTL.Controls.Add(this.labelTLPerformance_NP);
            this.groupBoxTL.Controls.Add(this.labelTLQuality_NP);
            this.groupBoxTL.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBoxTL, "groupBoxTL");
            this.groupBoxTL.Name = "groupBoxTL";
            this.groupBoxTL.TabStop = false;
            // 
            // groupBoxVS
            // 
            this.groupBoxVS.Controls.Add(this.trackBarVS_NP);
            this.groupBoxVS.Controls.Add(this.labelVS_NP);
            this.groupBoxVS.Controls.Add(this.labelVSQuality);
            this.groupBoxVS.Controls.Add(this.labelVSPerformance);
            this.groupBoxVS.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBoxVS, "groupBoxVS");
            this.groupBoxVS.Name = "groupBoxVS";
            this.groupBoxVS.TabStop = false;
            // 
            // trackBarVS_NP
            // 
            resources.ApplyResources(this.trackBarVS_NP, "trackBarVS_NP");
            this.trackBarVS_NP.LargeChange = 1;
            this.trackBarVS_NP.Maximum = 3;
            this.trackBarVS_NP.Name = "trackBarVS_NP";
            this.trackBarVS_NP.Scroll += new System.EventHandler(this.trackBarEvent);
            this.trackBarVS_NP.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarNP_KeyUp);
            this.trackBarVS_NP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarNP_MouseUp);
            // 
            // labelVS_NP
            // 
            resources.ApplyResources(this.labelVS_NP, "labelVS_NP");
            this.labelVS_NP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelVS_NP.Name = "labelVS_NP";
            // 
            // labelVSQuality
            // 
            this.labelVSQuality.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelVSQuality, "labelVSQuality");
            this.labelVSQuality.Name = "labelVSQuality";
            // 
            // labelVSPerformance
            // 
            this.labelVSPerformance.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelVSPerformance, "labelVSPerformance");
            this.labelVSPerformance.Name = "labelVSPerformance";
            // 
            // panelScroll
            // 
            resources.ApplyResources(this.panelScroll, "panelScroll");
            this.panelScroll.Controls.Add(this.groupBoxAlphaDithering);
            this.panelScroll.Controls.Add(this.groupBoxTO);
            this.panelScroll.Controls.Add(this.groupBoxTL);
            this.panelScroll.Controls.Add(this.groupBoxVS);
            this.panelScroll.Controls.Add(this.groupBoxAF);
            this.panelScroll.Controls.Add(this.groupBoxAA);
            this.panelScroll.Name = "panelScroll";
            // 
            // groupBoxAlphaDithering
            // 
            this.groupBoxAlphaDithering.Controls.Add(this.rbAlphaDitheringError_NP);
            this.groupBoxAlphaDithering.Controls.Add(this.rbAlphaDitheringOrdered_NP);
            this.groupBoxAlphaDithering.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBoxAlphaDithering, "groupBoxAlphaDithering");
            this.groupBoxAlphaDithering.Name = "groupBoxAlphaDithering";
            this.groupBoxAlphaDithering.TabStop = false;
            // 
            // rbAlphaDitheringError_NP
            // 
            resources.ApplyResources(this.rbAlphaDitheringError_NP, "rbAlphaDitheringError_NP");
            this.rbAlphaDitheringError_NP.Name = "rbAlphaDitheringError_NP";
            this.rbAlphaDitheringError_NP.CheckedChanged += new System.EventHandler(this.alphaDither_CheckedChanged);
            // 
            // rbAlphaDitheringOrdered_NP
            // 
            resources.ApplyResources(this.rbAlphaDitheringOrdered_NP, "rbAlphaDitheringOrdered_NP");
            this.rbAlphaDitheringOrdered_NP.Name = "rbAlphaDitheringOrdered_NP";
            this.rbAlphaDitheringOrdered_NP.TabStop = true;
            this.rbAlphaDitheringOrdered_NP.CheckedChanged += new System.EventHandler(this.alphaDither_CheckedChanged);
            // 
            // groupBoxTO
            // 
            this.groupBoxTO.Controls.Add(this.trackbarTexture_NP);
            this.groupBoxTO.Controls.Add(this.labelTexture_NP);
            this.groupBoxTO.Controls.Add(this.labelTOPerformance_NP);
            this.groupBoxTO.Controls.Add(this.labelTOQuality_NP);
            this.groupBoxTO.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBoxTO, "groupBoxTO");
            this.groupBoxTO.Name = "groupBoxTO";
            this.groupBoxTO.TabStop = false;
            // 
            // trackbarTexture_NP
            // 
            resources.ApplyResources(this.trackbarTexture_NP, "trackbarTexture_NP");
            this.trackbarTexture_NP.LargeChange = 1;
            this.trackbarTexture_NP.Maximum = 3;
            this.trackbarTexture_NP.Name = "trackbarTexture_NP";
            this.trackbarTexture_NP.Scroll += new System.EventHandler(this.trackBarEvent);
            this.trackbarTexture_NP.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarNP_KeyUp);
            this.trackbarTexture_NP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarNP_MouseUp);
            // 
            // labelTexture_NP
            // 
            this.labelTexture_NP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelTexture_NP, "labelTexture_NP");
            this.labelTexture_NP.Name = "labelTexture_NP";
            // 
            // labelTOPerformance_NP
            // 
            this.labelTOPerformance_NP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelTOPerformance_NP, "labelTOPerformance_NP");
            this.labelTOPerformance_NP.Name = "labelTOPerformance_NP";
            // 
            // labelTOQuality_NP
            // 
            this.labelTOQuality_NP.Cursor = System.Windows.Forms.Cursors.No;
            this.labelTOQuality_NP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelTOQuality_NP, "labelTOQuality_NP");
            this.labelTOQuality_NP.Name = "labelTOQuality_NP";
            // 
            // groupBoxAA
            // 
            this.groupBoxAA.Controls.Add(this.rbPerfModePerformance_NP);
            this.groupBoxAA.Controls.Add(this.rbPerfModeQuality_NP);
            this.groupBoxAA.Controls.Add(this.labelAASamples_NP);
            this.groupBoxAA.Controls.Add(this.labelMaximResolution_NP);
            this.groupBoxAA.Controls.Add(this.labelQuality_NP);
            this.groupBoxAA.Controls.Add(this.labelPPSamples1);
            this.groupBoxAA.Controls.Add(this.trackBarAASamples_NP);
            this.groupBoxAA.Controls.Add(this.checkBoxApplication_NP);
            this.groupBoxAA.Controls.Add(this.labelPerformance_NP);
            this.groupBoxAA.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBoxAA, "groupBoxAA");
            this.groupBoxAA.Name = "groupBoxAA";
            this.groupBoxAA.TabStop = false;
            // 
            // rbPerfModePerformance_NP
            // 
            resources.ApplyResources(this.rbPerfModePerformance_NP, "rbPerfModePerformance_NP");
            this.rbPerfModePerformance_NP.Name = "rbPerfModePerformance_NP";
            this.rbPerfModePerformance_NP.CheckedChanged += new System.EventHandler(this.perfMode_CheckedChanged);
            // 
            // rbPerfModeQuality_NP
            // 
            resources.ApplyResources(this.rbPerfModeQuality_NP, "rbPerfModeQuality_NP");
            this.rbPerfModeQuality_NP.Name = "rbPerfModeQuality_NP";
            this.rbPerfModeQuality_NP.TabStop = true;
            this.rbPerfModeQuality_NP.CheckedChanged += new System.EventHandler(this.perfMode_CheckedChanged);
            // 
            // labelAASamples_NP
            // 
            this.labelAASamples_NP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelAASamples_NP, "labelAASamples_NP");
            this.labelAASamples_NP.Name = "labelAASamples_NP";
            // 
            // labelMaximResolution_NP
            // 
            this.labelMaximResolution_NP.BackColor = System.Drawing.SystemColors.Control;
            this.labelMaximResolution_NP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelMaximResolution_NP, "labelMaximResolution_NP");
            this.labelMaximResolution_NP.Name = "labelMaximResolution_NP";
            // 
            // labelQuality_NP
            // 
            this.labelQuality_NP.BackColor = System.Drawing.SystemColors.Control;
            this.labelQuality_NP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelQuality_NP, "labelQuality_NP");
            this.labelQuality_NP.Name = "labelQuality_NP";
            // 
            // labelPPSamples1
            // 
            resources.ApplyResources(this.labelPPSamples1, "labelPPSamples1");
            this.labelPPSamples1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelPPSamples1.Name = "labelPPSamples1";
            // 
            // trackBarAASamples_NP
            // 
            resources.ApplyResources(this.trackBarAASamples_NP, "trackBarAASamples_NP");
            this.trackBarAASamples_NP.LargeChange = 1;
            this.trackBarAASamples_NP.Maximum = 3;
            this.trackBarAASamples_NP.Minimum = 1;
            this.trackBarAASamples_NP.Name = "trackBarAASamples_NP";
            this.trackBarAASamples_NP.Value = 1;
            this.trackBarAASamples_NP.Scroll += new System.EventHandler(this.trackBarEvent);
            this.trackBarAASamples_NP.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarNP_KeyUp);
            this.trackBarAASamples_NP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarNP_MouseUp);
            // 
            // checkBoxApplication_NP
            // 
            resources.ApplyResources(this.checkBoxApplication_NP, "checkBoxApplication_NP");
            this.checkBoxApplication_NP.Name = "checkBoxApplication_NP";
            this.checkBoxApplication_NP.CheckedChanged += new System.EventHandler(this.checkBoxApplication_NP_CheckedChanged);
            // 
            // labelPerformance_NP
            // 
            this.labelPerformance_NP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelPerformance_NP, "labelPerformance_NP");
            this.labelPerformance_NP.Name = "labelPerformance_NP";
            // 
            // lbstrAIDisabled_NP
            // 
            resources.ApplyResources(this.lbstrAIDisabled_NP, "lbstrAIDisabled_NP");
            this.lbstrAIDisabled_NP.Name = "lbstrAIDisabled_NP";
            // 
            // NoPreviewForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelScroll);
            this.Controls.Add(this.lbstrAIDisabled_NP);
            this.Name = "NoPreviewForm";
            ((System.ComponentModel.ISupportInitialize)(this.trackbarMipmap_NP)).EndInit();
            this.groupBoxAF.ResumeLayout(false);
            this.groupBoxAF.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAFSamples_NP)).EndInit();
            this.groupBoxTL.ResumeLayout(false);
            this.groupBoxTL.PerformLayout();
            this.groupBoxVS.ResumeLayout(false);
            this.groupBoxVS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVS_NP)).EndInit();
            this.panelScroll.ResumeLayout(false);
            this.groupBoxAlphaDithering.ResumeLayout(false);
            this.groupBoxTO.ResumeLayout(false);
            this.groupBoxTO.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackbarTexture_NP)).EndInit();
            this.groupBoxAA.ResumeLayout(false);
            this.groupBoxAA.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAASamples_NP)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion Windows Forms Designer Generated Code

	}
}
