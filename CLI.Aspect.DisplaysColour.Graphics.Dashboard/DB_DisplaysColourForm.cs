/*
 * Dashboard panel that shows and adjusts gamma, brightness and contrast for two targets, the
 * desktop and full-screen 3D, each with its own channel combo, curve picture and preview. The
 * constructor reads saved selections into fields, fills the channel combos, loads localized
 * display items and tooltips, then hides the panel. Populate accepts only newer SDisplaysColour
 * snapshots and derives the all-channel values with SetAllChannelSetting. On the first snapshot it
 * arranges the controls and draws both targets. Later snapshots do so only when no value change is
 * under way. ArrangeUI maps the current values onto each slider, scroll bar and text box, while
 * UpdatePreview asks iRTAspect for curve points and repaints, all driven by shared state in
 * sDisplaysColour, the AllChannel fields and the bInitialize, bChangingValue and
 * bAllViewsUpdateNeeded flags.
 */
using System;
using System.IO;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.Windows.Forms;

using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;

using VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Dashboard
{
    internal sealed partial class DB_DisplaysColourForm : UserControl
    {
        private const string fullscreenAppDefault = @"Preview_FS.exe";
        /// <summary>
        /// Name passed to ObjectDisposedException when Populate runs on a disposed form.
        /// </summary>
        private const string FORM_NAME = "DB_DisplaysColourForm";
        #region private members

        // Controls
        private GroupBox gbColourCorrection;
        private GroupBox gbColourAdjustments;
        private Label lbPicCurve;
        private Label lbColourSelection;
        private ComboBox cbDisplaySelection;
        private Label lbGamma;
        private Label lbContrast;
        private Label lbBrightness;
        private Label lbMinBrightness;
        private Label lbMinGamma;
        private Label lbMinContrast;
        private TrackBar tbGamma;
        private TrackBar tbBrightness;
        private TrackBar tbContrast;
        private Label lbMaxGamma;
        private Label lbMaxBrightness;
        private Label lbMaxContrast;
        private Label lbReset;
        private Button bResetGamma;
        private Button bResetContrast;
        private Button bResetBrightness;
        private PictureBox pbCurve3D;
        private PictureBox pbPreview3D;
        private PictureBox pbPreviewDesktop;
        private PictureBox pbCurveDesktop;
        private Label lbPicPreview;
        private ImageList imgDesktopPreview;
        private IContainer components;
        private TextBox txtGamma;
        private VScrollBar sbGamma;
        private VScrollBar sbBrightness;
        private TextBox txtBrightness;
        private VScrollBar sbContrast;
        private TextBox txtContrast;
        private ComboBox cbColourModeSelectionDesktop;
        private ComboBox cbColourModeSelection3D;
        private Label lblstrMenuName;
        private Label lblstrDesktop;
        private Label lblstrFullScreen3D;
        private Label lblstrBlue;
        private Label lblstrGreen;
        private Label lblstrAllChannels;
        private Label lblstrRed;
        private Label lblstrTTGamaSlider;
        private Label lblstrTTBrightSlider;
        private Label lblstrTTContrastSlider;
        private Label lblstrTTGamaAdjust;
        private Label lblstrTTGamaReset;
        private Label lblstrTTContrastReset;
        private Label lblstrTTBrightReset;
        private Label lblstrTTBrightAdjust;
        private Label lblstrTTContrastAdjust;
        private Label strTTDisplaySelection;
        private Label lblstrTTDesktopPreview;
        private Label lblstrTTDisplaySelection;
        private Label lblstrTTColourMode3D;
        private Label lblstrTTColourModeDesktop;

        // DisplaysColour values
        private SDisplaysColour sDisplaysColour;
        /// <summary>
        /// Curve points fetched by UpdatePreview for each target, scaled to the client rectangle of
        /// the matching curve picture box; null until the first refresh.
        /// </summary>
        private Point[] CurvePoints3D = null;
        private Point[] CurvePointsDesktop = null;
        /// <summary>
        /// Target currently being edited; its integer value doubles as the index into
        /// cbDisplaySelection, and GetUserSelection may replace this default from saved settings.
        /// </summary>
        private DisplaysColourSelection DisplaySelection = DisplaysColourSelection.Desktop;
        private ColourMode ColourMode3D = ColourMode.Allchannels;
        /// <summary>
        /// Channel codes offered for full-screen 3D; by default only the all-channels code, so
        /// AddColourModeSelectionItems disables that combo.
        /// </summary>
        private string[] ColourMode3DSet = {"0"};
        private ColourMode ColourModeDesktop = ColourMode.Allchannels;
        /// <summary>
        /// Desktop offers all four codes by default, which leaves its combo enabled.
        /// </summary>
        private string[] ColourModeDesktopSet = { "0", "1", "2", "3" };
        // Aspect and talk back
        private IDBAspect iDBAspect = null;
        /// <summary>
        /// Dereferenced by UpdatePreview without a null check, so it must be assigned before any
        /// preview update runs.
        /// </summary>
        private IAspect_DisplaysColour iRTAspect = null;

        private bool showing = false;
        /// <summary>
        /// Base 3D preview image, reloaded from resources on every 3D refresh and handed to
        /// UpdateBitmap.
        /// </summary>
        private Bitmap curBitmap = null;

        private IDBTreeNodeLeaf nodeToShow = null;

        /// <summary>
        /// Delegate bound to AspectValueChanges once in the constructor; readonly, so the same
        /// instance is kept for the form's lifetime.
        /// </summary>
        private readonly NotifyCCAA DisplaysColourNotifyAspectValueChanges;
        private readonly StringHolder stringHolder;
        private DisplaysColourWarningDlg WarningDlg;
        private SRadeon3D sRadeon3D;
        private string pathACE;
        private string pathCurrent;

        /// <summary>
        /// Builds the controls, reads saved selections, then loads localized items and tooltips;
        /// GetUserSelection fills combo boxes, so it has to run after InitializeComponent, and the
        /// form ends docked to fill its parent and hidden.
        /// </summary>
        internal DB_DisplaysColourForm(StringHolder stringHolder) : base()
        {
            if (null == stringHolder)
            {
                // A null holder is rejected before any field is set.
                Services.ReportNullArgumentAndThrowException("stringHolder");
            }
            this.stringHolder = stringHolder;

            showing = false;

            DisplaysColourNotifyAspectValueChanges = new NotifyCCAA(AspectValueChanges);

            InitializeComponent();
            // The working directory is captured once here, and both path fields start with the
            // same value.
            pathACE = Directory.GetCurrentDirectory();
            pathCurrent = pathACE;

            // Load user selection
            GetUserSelection();
            // Load resources
            LoadResources();
            this.Dock = DockStyle.Fill;
            Hide();
        }

        private bool disposed = false;
        private bool bNotified = true;
        /// <summary>
        /// While true, Populate still stores newer data and recomputes the all-channel values, but
        /// leaves the controls and previews untouched so they are not rewritten mid-change.
        /// </summary>
        private bool bChangingValue = false;
        private bool bHaveMissed = false;
        /// <summary>
        /// When true, the next Populate that updates the UI redraws both targets instead of only
        /// the selected one, then clears the flag.
        /// </summary>
        private bool bAllViewsUpdateNeeded = false;
        public bool bHideWarning = false;
        /// <summary>
        /// True until the first newer snapshot has been processed; SetAllChannelSetting and
        /// ArrangeUI both behave differently while it is set.
        /// </summary>
        private bool bInitialize = true;
        /// <summary>
        /// True only during ArrangeUI's writes to the controls.
        /// </summary>
        private bool bArrangeUI = false;

        #endregion // private members

        #region public methods

        /// <summary>
        /// Can only be called from the UI thread (like most public VELVIVEX.methods) or the application will die.
        /// </summary>
        /// <param name="newSAspect">The new information to display.</param>
        private void Populate(SAspect newSAspect)
        {
            // A disposed form rejects updates with ObjectDisposedException named by FORM_NAME.
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (null == newSAspect)
            {
                Services.ReportNullArgumentAndThrowException("newSAspect");
            }
            // Only SDisplaysColour snapshots are accepted; any other SAspect subtype fails the
            // cast and is reported as a null object.
            SDisplaysColour newSDisplaysColour = newSAspect as SDisplaysColour;
            if (null == newSDisplaysColour)
            {
                Services.ReportNullObjectAndThrowException("newSDisplaysColour");
            }
                
            // Snapshots for which IsNewerThan returns false are ignored entirely, so a repeated
            // notification of the same data changes nothing.
            if (newSDisplaysColour.IsNewerThan(sDisplaysColour))
            {
                sDisplaysColour = newSDisplaysColour;
                try
                {
                    // Reassigned gamma from desktop and 3d
                    SetAllChannelSetting();
                    // First snapshot: select the saved combo items, place the controls and compute
                    // curves for both targets, with bSetGamma false so no preview flag is set on
                    // iRTAspect.
                    if (bInitialize)
                    {
                        ArrangeUI(false);
                        UpdatePreview(DisplaysColourSelection.Desktop, false, true, true);
                        UpdatePreview(DisplaysColourSelection.FullScreen3D, false, true, true);

                        // Reset the flag
                        bInitialize = false;
                    }
                    else
                    {
                        // Skipped while bChangingValue is set, so the controls are not overwritten
                        // during an edit.
                        if (false == bChangingValue)
                        {
                            ArrangeUI(false);

                            // Update preview
                            if (bAllViewsUpdateNeeded)
                            {
                                UpdatePreview(DisplaysColourSelection.Desktop, true, true, true);
                                UpdatePreview(DisplaysColourSelection.FullScreen3D, true, true, true);
                                bAllViewsUpdateNeeded = false;
                            }
                            else
                            {
                                // Only the target on display is recomputed, with bSetGamma true so
                                // its preview flag on iRTAspect is set.
                                UpdatePreview(DisplaySelection, true, true, true);
                            }
                        }
                        // Set after every non-first newer snapshot, whether or not the UI was
                        // updated.
                        bNotified = true;
                    }
                }
                catch (Exception e)
                {
                    Services.ReportExceptionAndThrowException(e);
                }
            }
        }

        #endregion // public methods

        #region private methods

        // IUserPreferences
        private void LoadResources()
        {
            try
            {
                // Get the culture-specific resource
                ResourceManager myResManager = new ResourceManager(typeof(DB_DisplaysColourForm));
                CultureInfo myCurCulture = Thread.CurrentThread.CurrentUICulture;
                // Items are added Desktop first, then 3D, because ArrangeUI selects by
                // (int)DisplaySelection, so list positions must match the enum values.
                cbDisplaySelection.Items.Clear();
                cbDisplaySelection.Items.Add(myResManager.GetObject("lblstrDesktop.Text", myCurCulture));
                cbDisplaySelection.Items.Add(myResManager.GetObject("lblstrFullScreen3D.Text", myCurCulture));

                // numImage is still 0 here, because field initializers run before the constructor
                // body.
                pbPreviewDesktop.Image = imgDesktopPreview.Images[numImage];
                // Tooltip texts are looked up for the current UI culture and registered with the
                // dashboard form.
                IDBForm iAspectUserInterface = DBUI.IDBForm;
                iAspectUserInterface.AddToolTip(pbPreviewDesktop, myResManager.GetString("lblstrTTDesktopPreview.Text", myCurCulture));
                iAspectUserInterface.AddToolTip(cbDisplaySelection, myResManager.GetString("lblstrTTDisplaySelection.Text", myCurCulture));
                iAspectUserInterface.AddToolTip(cbColourModeSelection3D, myResManager.GetString("lblstrTTColourMode3D.Text", myCurCulture));
                iAspectUserInterface.AddToolTip(cbColourModeSelectionDesktop, myResManager.GetString("lblstrTTColourModeDesktop.Text", myCurCulture)); 
                iAspectUserInterface.AddToolTip(tbGamma, myResManager.GetString("lblstrTTGamaSlider.Text", myCurCulture));
                iAspectUserInterface.AddToolTip(tbBrightness, myResManager.GetString("lblstrTTBrightSlider.Text", myCurCulture));
                iAspectUserInterface.AddToolTip(tbContrast, myResManager.GetString("lblstrTTContrastSlider.Text", myCurCulture));
                iAspectUserInterface.AddToolTip(sbGamma, myResManager.GetString("lblstrTTGamaAdjust.Text", myCurCulture));
                iAspectUserInterface.AddToolTip(sbBrightness, myResManager.GetString("lblstrTTBrightAdjust.Text", myCurCulture));
                iAspectUserInterface.AddToolTip(sbContrast, myResManager.GetString("lblstrTTContrastAdjust.Text", myCurCulture));
                iAspectUserInterface.AddToolTip(bResetGamma, myResManager.GetString("lblstrTTGamaReset.Text", myCurCulture));
                iAspectUserInterface.AddToolTip(bResetBrightness, myResManager.GetString("lblstrTTBrightReset.Text", myCurCulture));
                iAspectUserInterface.AddToolTip(bResetContrast, myResManager.GetString("lblstrTTContrastReset.Text", myCurCulture));

            }
            catch (System.Exception e)
            {
                Services.ReportExceptionAndThrowException(e);
            }

        }

        private int numImage = 0;
        /// <summary>
        /// Writes the current Gamma, Brightness and Contrast into each slider, scroll bar and text
        /// box. On first use or after a target change it also selects the saved combo items and
        /// swaps which target's controls are visible.
        /// </summary>
        private void ArrangeUI(bool bDisplaySelectionChanged)
        {
            try
            {
                // Marks the span of programmatic control writes; it is reset only at the end of
                // the try block.
                bArrangeUI = true;

                // Update the setting
                if (bInitialize)
                {
                    // Set the display selection and the extended setting surface
                    cbDisplaySelection.SelectedIndex = (int)DisplaySelection;
                    // Saved colour modes are selected by position in the lists built by
                    // AddColourModeSelectionItems, so a mode's integer value must equal its index
                    // in that list.
                    cbColourModeSelectionDesktop.SelectedIndex = (int)ColourModeDesktop;
                    cbColourModeSelection3D.SelectedIndex = (int)ColourMode3D;
                }

                // Visibility changes only on the first arrangement or when the target changes; the
                // value updates below run every time.
                if (bInitialize || bDisplaySelectionChanged)
                {
                    // Desktop shows its combo, preview label, preview picture and curve, and hides
                    // and disables the 3D pair; the else branch does the reverse.
                    if (DisplaysColourSelection.Desktop == DisplaySelection)
                    {
                        this.cbColourModeSelectionDesktop.Visible = true;
                        this.cbColourModeSelection3D.Visible = false;
                       
                        lbPicPreview.Visible = true;
                        pbPreviewDesktop.Visible = true;
                        pbPreviewDesktop.Enabled = true;
                        pbCurveDesktop.Visible = true;
                        pbCurveDesktop.Enabled = true;
                        pbPreview3D.Visible = false;
                        pbPreview3D.Enabled = false;
                        pbCurve3D.Visible = false;
                        pbCurve3D.Enabled = false;
                    }
                    else
                    {
                        this.cbColourModeSelection3D.Visible= true;
                        this.cbColourModeSelectionDesktop.Visible = false;

                        lbPicPreview.Visible = false;
                        pbPreviewDesktop.Visible = false;
                        pbPreviewDesktop.Enabled = false;
                        pbCurveDesktop.Visible = false;
                        pbCurveDesktop.Enabled = false;
                        pbPreview3D.Visible = true;
                        pbPreview3D.Enabled = true;
                        pbCurve3D.Visible = true;
                        pbCurve3D.Enabled = true;
                    }

                }
                // Adjust controls
                tbGamma.Value =  (int) ((Gamma - 0.5f) * 20 + 0.5f);
                // tbGamma above holds gamma in 0.05 steps offset by 0.5, rounded by adding 0.5
                // before truncation: gamma 1.26 gives 15.7, so 15. The vertical scroll bar runs
                // the other way and gets 60 minus that (45), and the text shows 15 / 20 + 0.5 =
                // 1.25 with two decimals.
                sbGamma.Value = 60 - tbGamma.Value;
                txtGamma.Text = (tbGamma.Value / 20.0 + 0.5).ToString("F");

                // Brightness goes to the slider unscaled, truncated to an int; the scroll bar
                // takes the negated value, so brightness 30 puts it at -30.
                tbBrightness.Value = (int)Brightness;
                sbBrightness.Value = tbBrightness.Value * -1;
                txtBrightness.Text = tbBrightness.Value.ToString();

                // Contrast is mirrored around 200 on the scroll bar: contrast 100 gives 100, and
                // contrast 150 gives 50.
                tbContrast.Value = (int)Contrast;
                sbContrast.Value = 200 - tbContrast.Value;
                txtContrast.Text = tbContrast.Value.ToString();
                
                
                bArrangeUI = false;
            }
            catch (System.Exception e)
            {
                Services.ReportExceptionAndThrowException(e);
            }
        }
        private const string HELP_FILE_NAME_DESKTOP = "DisplaysColour_Desktop";
        private const string HELP_FILE_NAME_3D = "DisplaysColour_FullScreen_3D";   
        private string FullscreenApp;
        private Process fullScreenProcess;
        /// <summary>
        /// Private window-message numbers: WM_RENDER_HANDLE is WM_USER + 1 (0x0401 = 1025), and the
        /// others continue consecutively up to WM_USER + 7 (1031).
        /// </summary>
        internal const Int32 WM_RENDER_HANDLE = 0x0401;
        internal const Int32 WM_APP_TIME      = 1026;
        internal const Int32 WM_READY         = 1027;
        internal const Int32 WM_SHOW_STATUS   = 1028;
        internal const Int32 WM_RENDERING     = 1029;
        internal const Int32 WM_FULLSCREEN_CLOSED = 1030;
        internal const Int32 WM_TOGGLE = 1031; 
        
        /// <summary>
        /// IntPtr.Zero means no window handle is held.
        /// </summary>
        private IntPtr wndFullscreen = IntPtr.Zero;

        // Preview and Curve
        private void UpdatePreview(DisplaysColourSelection DisplaySelection, bool bSetGamma, bool bRefresh, bool bRePaint)
        {
            try
            {
                // The parameter shadows the DisplaySelection field, so the caller picks the target
                // explicitly; this is how Populate refreshes both targets on the first pass.
                if (DisplaysColourSelection.FullScreen3D == DisplaySelection)
                {
                    if (bSetGamma)
                    {
                        // This method only ever sets the preview flag to true; nothing here clears
                        // it.
                        iRTAspect.Preview3D = true;
                    }
                    if (bRefresh)
                    {
                        // Curve points reflect the 3D target's current settings and selected
                        // channel, scaled to the curve box's client area.
                        CurvePoints3D = iRTAspect.GetCurvePoints(DisplaySelection, TypeSettings.Current, ColourMode3D, pbCurve3D.ClientRectangle);
                        ResourceManager myResManager = new ResourceManager(typeof(DB_DisplaysColourForm));
                        // The base 3D image is reloaded from the form's resources on every
                        // refresh, then passed to UpdateBitmap.
                        curBitmap = (Bitmap)myResManager.GetObject("pbPreview3D.Image");
                        UpdateBitmap(curBitmap);
                    }

                    if (bRePaint)
                    {
                        // Refresh invalidates and redraws at once, so the new points and image
                        // show immediately.
                        pbCurve3D.Refresh();
                        pbPreview3D.Refresh();
                    }
                }
                else
                {
                    // Preview in Display Manager Desktop
                    if (bSetGamma)
                    {
                        iRTAspect.PreviewDesktop = true;
                    }
                    if (bRefresh)
                    {
                        // The desktop branch recomputes only the curve; its preview picture comes
                        // from imgDesktopPreview and is not touched here.
                        CurvePointsDesktop = iRTAspect.GetCurvePoints(DisplaySelection, TypeSettings.Current, ColourModeDesktop, pbCurveDesktop.ClientRectangle);
                    }

                    if (bRePaint)
                    {
                        pbCurveDesktop.Refresh();
                    }
                }

            }
            catch (System.Exception e)
            {
                Services.ReportExceptionAndThrowException(e);
            }
        }

        // ComboBox for RGB Channels
        private void AddColourModeSelectionItems(ComboBox comboBox, string[] ColourModeSet)
        {
            // Clearing first means a repeat call replaces the items instead of appending to them.
            comboBox.Items.Clear();
            ResourceManager myResManager = new ResourceManager(typeof(DB_DisplaysColourForm));
            foreach (string item in ColourModeSet)
            {
                // Codes 1 to 3 add the red, green and blue labels. Any other string, including 0
                // or an unknown code, adds the all-channels label, and a duplicate code adds a
                // duplicate item.
                switch (item)
                {
                    case "1":
                        comboBox.Items.Add(myResManager.GetString("lblstrRed.Text"));
                        break;
                    case "2":
                        comboBox.Items.Add(myResManager.GetString("lblstrGreen.Text"));
                        break;
                    case "3":
                        comboBox.Items.Add(myResManager.GetString("lblstrBlue.Text"));
                        break;
                    default:
                        comboBox.Items.Add(myResManager.GetString("lblstrAllChannels.Text"));
                        break; 
                }
            }
            
            // With one item or none there is nothing to choose, so the combo is disabled: the
            // default 3D set {"0"} yields one item and a disabled box.
            if(comboBox.Items.Count <=1)
            {
                comboBox.Enabled = false;
            }
            else
            {
                comboBox.Enabled = true;
            }
        }
        #region Process Channels Together 

        /// <summary>
        /// Reports whether any red, green or blue T value of the current target's gamma, brightness
        /// or contrast differs from the all-channel value derived by SetAllChannelSetting. Floats
        /// are compared exactly, and the first mismatch returns true.
        /// </summary>
        public bool IsAllChannelSettingChanged()
        {
            try
            {
                if (DisplaysColourSelection.Desktop == DisplaySelection)
                {
                    if (sDisplaysColour.Desktop.GammaRedControl.T != AllChannelGammaDesktop ||
                        sDisplaysColour.Desktop.GammaGreenControl.T != AllChannelGammaDesktop ||
                        sDisplaysColour.Desktop.GammaBlueControl.T != AllChannelGammaDesktop)
                    {
                        return true;
                    }

                    if (sDisplaysColour.Desktop.BrightnessRedControl.T != AllChannelBrightnessDesktop ||
                        sDisplaysColour.Desktop.BrightnessGreenControl.T != AllChannelBrightnessDesktop ||
                        sDisplaysColour.Desktop.BrightnessBlueControl.T != AllChannelBrightnessDesktop)
                    {
                        return true;
                    }
                    if (sDisplaysColour.Desktop.ContrastRedControl.T != AllChannelContrastDesktop ||
                         sDisplaysColour.Desktop.ContrastGreenControl.T != AllChannelContrastDesktop ||
                         sDisplaysColour.Desktop.ContrastBlueControl.T != AllChannelContrastDesktop)
                    {
                        return true;
                    }
                }
                else
                {
                    if (sDisplaysColour.FullScreen3D.GammaRedControl.T != AllChannelGamma3D ||
                        sDisplaysColour.FullScreen3D.GammaGreenControl.T != AllChannelGamma3D ||
                        sDisplaysColour.FullScreen3D.GammaBlueControl.T != AllChannelGamma3D)
                    {
                        return true;
                    }

                    if (sDisplaysColour.FullScreen3D.BrightnessRedControl.T != AllChannelBrightness3D ||
                        sDisplaysColour.FullScreen3D.BrightnessGreenControl.T != AllChannelBrightness3D ||
                        sDisplaysColour.FullScreen3D.BrightnessBlueControl.T != AllChannelBrightness3D)
                    {
                        return true;
                    }
                    if (sDisplaysColour.FullScreen3D.ContrastRedControl.T != AllChannelContrast3D ||
                         sDisplaysColour.FullScreen3D.ContrastGreenControl.T != AllChannelContrast3D ||
                         sDisplaysColour.FullScreen3D.ContrastBlueControl.T != AllChannelContrast3D)
                    {
                        return true;
                    }
                }
            }
            catch (System.Exception e)
            {
                Services.ReportExceptionAndThrowException(e);
                // Reached only if the reporting helper returns, in which case the answer is false.
                return false;
            }            
            return false;
        }
        /// <summary>
        /// All-channel gamma, brightness and contrast for each target, derived in
        /// SetAllChannelSetting; they keep their last value through snapshots whose channels
        /// disagree.
        /// </summary>
        private float AllChannelGammaDesktop;
        private float AllChannelBrightnessDesktop;
        private float AllChannelContrastDesktop;
        private float AllChannelGamma3D;
        private float AllChannelBrightness3D;
        private float AllChannelContrast3D;

        /// <summary>
        /// For each of the six target and setting pairs, uses the shared C value when red, green
        /// and blue agree. Otherwise it falls back to the red channel's D on the first snapshot
        /// only, and afterwards keeps the previous value. Example: C values 1.2, 1.2, 1.2 give 1.2,
        /// while 1.0, 1.2, 1.2 give red D on the first pass and leave the field unchanged later.
        /// </summary>
        private void SetAllChannelSetting()
        {
            try
            {
                if (sDisplaysColour.Desktop.GammaRedControl.C == sDisplaysColour.Desktop.GammaGreenControl.C &&
                    sDisplaysColour.Desktop.GammaRedControl.C == sDisplaysColour.Desktop.GammaBlueControl.C)
                {
                    AllChannelGammaDesktop = sDisplaysColour.Desktop.GammaRedControl.C;
                }
                else
                {
                    if (bInitialize) AllChannelGammaDesktop = sDisplaysColour.Desktop.GammaRedControl.D ;
                }

                if (sDisplaysColour.Desktop.BrightnessRedControl.C == sDisplaysColour.Desktop.BrightnessGreenControl.C &&
                    sDisplaysColour.Desktop.BrightnessRedControl.C == sDisplaysColour.Desktop.BrightnessBlueControl.C)
                {
                    AllChannelBrightnessDesktop = sDisplaysColour.Desktop.BrightnessRedControl.C;
                }
                else
                {
                    if (bInitialize) AllChannelBrightnessDesktop = sDisplaysColour.Desktop.BrightnessRedControl.D;
                }
                if (sDisplaysColour.Desktop.ContrastRedControl.C == sDisplaysColour.Desktop.ContrastGreenControl.C &&
                    sDisplaysColour.Desktop.ContrastRedControl.C == sDisplaysColour.Desktop.ContrastBlueControl.C)
                {
                    AllChannelContrastDesktop = sDisplaysColour.Desktop.ContrastRedControl.C;
                }
                else
                {
                    if (bInitialize) AllChannelContrastDesktop = sDisplaysColour.Desktop.ContrastRedControl.D;
                }

                if (sDisplaysColour.FullScreen3D.GammaRedControl.C == sDisplaysColour.FullScreen3D.GammaGreenControl.C &&
                    sDisplaysColour.FullScreen3D.GammaRedControl.C == sDisplaysColour.FullScreen3D.GammaBlueControl.C)
                {
                    AllChannelGamma3D = sDisplaysColour.FullScreen3D.GammaRedControl.C;
                }
                else
                {
                    if (bInitialize) AllChannelGamma3D = sDisplaysColour.FullScreen3D.GammaRedControl.D;
                }

                if (sDisplaysColour.FullScreen3D.BrightnessRedControl.C == sDisplaysColour.FullScreen3D.BrightnessGreenControl.C &&
                    sDisplaysColour.FullScreen3D.BrightnessRedControl.C == sDisplaysColour.FullScreen3D.BrightnessBlueControl.C)
                {
                    AllChannelBrightness3D = sDisplaysColour.FullScreen3D.BrightnessRedControl.C;
                }
                else
                {
                    if (bInitialize) AllChannelBrightness3D = sDisplaysColour.FullScreen3D.BrightnessRedControl.D;
                }
                if (sDisplaysColour.FullScreen3D.ContrastRedControl.C == sDisplaysColour.FullScreen3D.ContrastGreenControl.C &&
                    sDisplaysColour.FullScreen3D.ContrastRedControl.C == sDisplaysColour.FullScreen3D.ContrastBlueControl.C)
                {
                    AllChannelContrast3D = sDisplaysColour.FullScreen3D.ContrastRedControl.C;
                }
                else
                {
                    if (bInitialize) AllChannelContrast3D = sDisplaysColour.FullScreen3D.ContrastRedControl.D;
                }

            }

            catch (System.Exception e)
            {
                Services.ReportExceptionAndThrowException(e);
            }
        }
        #endregion

        #region Load Setting
        // Custom settings

        private void GetUserSelection()
        {
            try
            {
                string strRegKey = null;
                string[] strApplicationData;
                string strApplicationKeyValue = null;
                strApplicationData = new string[3];

                // Settings are read under the path Dashboard, then the graphics caste name, then
                // DisplaysColour.
                strApplicationData[0] = "Dashboard";
                strApplicationData[1] = SGraphicsCaste.CasteName;
                strApplicationData[2] = "DisplaysColour";
                strApplicationKeyValue = "DisplaysColourSelection";

                strRegKey = Settings.ReadSetting(strApplicationData, strApplicationKeyValue);
                // A missing or empty value keeps the field's default. A non-numeric value makes
                // Int32.Parse throw FormatException, which the catch below reports, and any
                // integer casts to the enum even if it is not a named value.
                if (strRegKey != null && false == strRegKey.Equals(""))
                {
                    DisplaySelection = (DisplaysColourSelection)Int32.Parse(strRegKey);
                }

                strRegKey = Settings.ReadSetting(strApplicationData, "FullScreenColourMode");
                if (strRegKey != null && false == strRegKey.Equals(""))
                {
                    ColourMode3D = (ColourMode)Int32.Parse(strRegKey);
                }

                strRegKey = Settings.ReadSetting(strApplicationData, "FullScreenColourMode_SET");
                if (strRegKey != null && false == strRegKey.Equals(""))
                {
                    // Stored as a comma-separated list of the codes that
                    // AddColourModeSelectionItems understands.
                    ColourMode3DSet = Split(strRegKey, ",");
                }
                strRegKey = Settings.ReadSetting(strApplicationData, "DesktopColourMode");
                if (strRegKey != null && false == strRegKey.Equals(""))
                {
                    ColourModeDesktop = (ColourMode)Int32.Parse(strRegKey);
                }

                strRegKey = Settings.ReadSetting(strApplicationData, "DesktopColourMode_SET");
                if (strRegKey != null && false == strRegKey.Equals(""))
                {
                    ColourModeDesktopSet = Split(strRegKey, ",");
                }
                // Loaded here so the warning can stay suppressed across sessions.
                bHideWarning = Settings.ReadDismissable(strApplicationData, "HideWarningMessage");

                // Add selections to both controls
                AddColourModeSelectionItems(cbColourModeSelectionDesktop, ColourModeDesktopSet);
                // Both combos are filled after their code sets are loaded and before ArrangeUI
                // selects items in them by index, an order the constructor guarantees.
                AddColourModeSelectionItems(cbColourModeSelection3D, ColourMode3DSet);

            }
            catch (Exception e)
            {
                Services.ReportExceptionAndThrowException(e);
            }

        }


        #endregion
        #endregion // private methods

}
}
