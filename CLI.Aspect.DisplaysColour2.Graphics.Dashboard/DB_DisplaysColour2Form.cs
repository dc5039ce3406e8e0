/*
 * Hosts a WinForms panel for editing per-channel desktop gamma, brightness and contrast, plus a
 * black/white level choice, for one SDisplaysColour2 aspect. The constructor reads saved user
 * settings and fills the colour-mode combo. Show(page) binds the aspect, fills the controls
 * through Populate and subscribes to ValueChanges. User input goes through the Gamma, Brightness
 * and Contrast properties or through Reset, which write Desktop.Control.Requested and push it with
 * Put; the resulting notifications return through AspectValueChanges to Populate. The flags
 * bNotified, bChangingValue and bArrangeUI keep incoming updates and programmatic control changes
 * from fighting the user. A timer holds a block-gamma registration open while sliders move, and
 * Hide or Dispose run CleanUp to stop it and unsubscribe.
 */
using VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Client;
using VELVIVEX.CLI.Foundation.Client.Controls;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.ResourceManagement.Foundation.Private;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Timers;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Dashboard
{
    /// <summary>
    ///     Class definition
    ///     This form is displayed when the Dashboard wants to display a DB_DisplaysColour2 aspect.
    ///     Creation date: 12/15/2006
    /// </summary>
    internal sealed class DB_DisplaysColour2Form : UserControl, IDBPageForm
    {
        #region CONSTANTS

        /// <summary>
        /// Passed as the object name of every ObjectDisposedException that the public methods and
        /// event handlers throw after Dispose has run.
        /// </summary>
        private static readonly string FORM_NAME = "DB_DisplaysColour2Form";

        /// <summary>
        /// Integer codes stored in BlackAndWhite.Control.Requested. ArrangeUI casts the requested
        /// value to this enum to pick a radio button, and the radio handler writes the chosen code
        /// back as an int.
        /// </summary>
        private enum BlackAndWhiteLevel : int
        {
            MSMCE = 0,
            PCStandard = 1,
        }

        #endregion CONSTANTS

        #region WINDOW MESSAGES

        /// <summary>
        /// 1025 is WM_USER (0x400) plus one, so the chain gives 1025, 1026, 1027 and then 1030 for
        /// WM_FULLSCREEN_CLOSED, which skips two values.
        /// </summary>
        internal const int WM_RENDER_HANDLE = 1025;
        internal const int WM_APP_TIME = WM_RENDER_HANDLE + 1;
        internal const int WM_READY = WM_APP_TIME + 1;
        internal const int WM_FULLSCREEN_CLOSED = WM_READY + 3;

        #endregion WINDOW MESSAGES

        #region FIELD MEMBERS

        /// <summary>
        /// True only between DBAspectConnect and DBAspectDisconnect. SetDefaults does nothing while
        /// it is false, AspectValueChanges only calls Populate while it is true, and CleanUp only
        /// disconnects when it is set.
        /// </summary>
        private bool showing = false;               // assume we are not redering image;
        /// <summary>
        /// Set once by Dispose. Afterwards the public entry points and handlers throw
        /// ObjectDisposedException instead of touching state that CleanUp has cleared.
        /// </summary>
        private bool disposed;                      // to detect redundant calls to dispose.

        /// <summary>
        /// The latest snapshot Populate accepted. The properties, Reset, SetDefaults and AtDefault
        /// all read and modify it in place before Put. It is null after CleanUp until the next
        /// Show.
        /// </summary>
        private SDisplaysColour2 sDisplaysColour2;
        private IDBAspect iDBAspect;
        /// <summary>
        /// Runtime interface taken from the aspect in Show. It serves Put, GetCurvePoints and the
        /// block-event registration, and CleanUp clears it.
        /// </summary>
        private IAspect_DisplaysColour2 iRTAspect;
        private IGraphicsCaste iGraphicsCaste;

        // Aspect value changed in any views will trigger this event
        private readonly NotifyCCAA DisplaysColour2NotifyAspectValueChanges;
        /// <summary>
        /// Throttle for slider drags. trackBar_Scroll applies a value only while this is true and
        /// then clears it. Populate sets it again once a newer snapshot arrives, so at most one Put
        /// is in flight per notification round trip.
        /// </summary>
        private Boolean bNotified = true;

        /// <summary>
        /// True until Populate first accepts a newer snapshot. On that pass the all-channel
        /// baselines are seeded and ArrangeUI forces the curve and preview controls visible.
        /// CleanUp never sets it back.
        /// </summary>
        private Boolean bInitialize = true;
        /// <summary>
        /// True while a slider is held by mouse or arrow key, and during SetDefaults and bulk
        /// all-channel writes. Populate skips ArrangeUI while it is set, so an incoming
        /// notification does not move the thumb under the user.
        /// </summary>
        private Boolean bChangingValue = false;
        /// <summary>
        /// Records that trackBar_Scroll dropped a value because bNotified was false. The next mouse
        /// or key release re-applies the slider's final position so the last value is not lost.
        /// </summary>
        private Boolean bHaveMissed = false;
        /// <summary>
        /// Set by SetDefaults so that the next Populate outside a drag reloads and repaints the
        /// curve even when the PRIRETIA mode is not requested.
        /// </summary>
        private Boolean bAllViewsUpdateNeeded = false;

        /// <summary>
        /// Created afresh each time switching to all channels needs confirmation. CleanUp drops the
        /// reference.
        /// </summary>
        private DisplaysColour2WarningDlg WarningDlg;
        /// <summary>
        /// Loaded from and saved to the dismissable "HideWarningMessage" setting. While true,
        /// switching to all channels skips the confirmation dialog.
        /// </summary>
        public Boolean bHideWarning = false;         // user select not to show the Warning message

        /// <summary>
        /// Index into imgDesktopPreview. Clicking the preview advances it and wraps to 0 after the
        /// last image; with the three images keyed in the designer it runs 0, 1, 2, 0.
        /// </summary>
        private int numImage = 0;

        /// <summary>
        /// Raised while ArrangeUI writes control values. The scroll and combo handlers return early
        /// while it is set, so programmatic changes are not sent back as user requests.
        /// </summary>
        private Boolean bArrangeUI = false;

        // variables used to check if there is a change in the query() or updates from directive file
        private Point[] CurvePointsDesktop;

        /// <summary>
        /// Selected channel. ArrangeUI sets the combo's SelectedIndex to its int value and
        /// ComboBox_Changed casts the index back, so the combo item order must match the ColourMode
        /// numbering. Index 0 is treated as all channels.
        /// </summary>
        private ColourMode ColourModeDesktop;
        /// <summary>
        /// Codes turned into combo items: "1" red, "2" green, "3" blue, and "0" or any other code
        /// all channels. GetUserSelection may replace the array with a comma-separated list from
        /// settings, and combo item i comes from element i.
        /// </summary>
        private string[] ColourModeDesktopSet = { "0", "1", "2", "3" };

        // Manage UI during All channel situation
        // variables used to determine whether to trigger the All channel dialog when changing the ColourMode
        private float AllChannelGammaDesktop;
        /// <summary>
        /// With the gamma and contrast counterparts, this holds the value applied to all three
        /// channels in all-channel mode. SetAllChannelSetting fills these values, and Reset and the
        /// combo handler write them into Requested.
        /// </summary>
        private float AllChannelBrightnessDesktop;
        private float AllChannelContrastDesktop;

        /// <summary>
        /// Its Default_Button_IsEnabled flag is driven by AtDefault. Show replaces it with one
        /// created by the aspect's controller, and CleanUp sets it to null.
        /// </summary>
        private DBPageWinformHostViewModel MyViewModel_;

        /// <summary>
        /// Captured from DBUI at construction. AddColourModeSelectionItems fills the combo only
        /// when it is non-null; otherwise the combo stays empty and disabled.
        /// </summary>
        private readonly IDBForm iDBForm;

        #region THREADING

        /// <summary>
        /// Defines the block window after the last slider input. Each scroll restarts the
        /// countdown; the first scroll of a window also registers the block-gamma-set event, and
        /// Elapsed unregisters it. The interval defaults to 1000 ms and can be overridden by
        /// "BlockEvent_DurationMS".
        /// </summary>
        private System.Timers.Timer BlockEventTimer = null;
        /// <summary>
        /// Serialises timer start, stop and registration between UI-thread handlers and the Elapsed
        /// callback. CleanUp sets it to null and Show recreates it.
        /// </summary>
        private object BlockEventTimerLock = null;

        #endregion THREADING

        #region CONTROLS

        private GroupBox gbColourAdjustments;
        private Label lbPicCurve;
        private Label lbColourSelection;
        private Label lbGamma;
        private Label lbContrast;
        private Label lbBrightness;
        private Label lbMinBrightness;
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
        private PictureBox pbPreviewDesktop;
        private PictureBox pbCurveDesktop;
        private Label lbPicPreview;
        private ImageList imgDesktopPreview;
        private System.ComponentModel.IContainer components;
        private TextBox txtGamma;
        private VScrollBar sbGamma;
        private VScrollBar sbBrightness;
        private TextBox txtBrightness;
        private VScrollBar sbContrast;
        private TextBox txtContrast;
        private ComboBoxEx cbColourModeSelectionDesktop;
        private Label lbMinGamma;
        private Button bReactivate;
        private GroupBox gbBlackWhiteLevels;
        private RadioButton rbMSMCE;
        private RadioButton rbPCStandard;
        private Label lblBlackAndWhiteDescription;

        #endregion CONTROLS

        #endregion FIELD MEMBERS

        #region CONSTRUCTOR / DESTRUCTOR / DISPOSER

        /// <summary>
        ///     Purpose
        ///     Constructor for the class.
        ///     Creation date: 12/15/2006
        /// </summary>
        /// <param name="viewModel"></param>
        internal DB_DisplaysColour2Form(DBPageWinformHostViewModel viewModel)
        {
            // Kept only until Show, which replaces it with a view model built by the aspect's
            // controller.
            MyViewModel_ = viewModel;

            // Thread initialization
            BlockEventTimerLock = new object();
            // The timer is built before GetUserSelection runs, because that method may overwrite
            // its Interval from settings.
            BlockEventTimer = new System.Timers.Timer();
            BlockEventTimer.Interval = 1000;
            // AutoReset is on, but the Elapsed handler stops the timer on its first tick, so each
            // block window ends once.
            BlockEventTimer.AutoReset = true;
            BlockEventTimer.Elapsed += new ElapsedEventHandler(BlockEventTimer_Elapsed);

            showing = false;
            // Built once and kept in a readonly field so that the same delegate instance is added
            // in DBAspectConnect and removed in DBAspectDisconnect.
            DisplaysColour2NotifyAspectValueChanges = new VELVIVEX.CLI.Foundation.NotifyCCAA(AspectValueChanges);
            iDBForm = DBUI.IDBForm;

            // Must precede GetUserSelection, which fills cbColourModeSelectionDesktop and so needs
            // the controls to exist.
            InitializeComponent();

            // Resource localization
            ResourceManager.ApplyResources(this);

            // Restores the saved colour mode, mode set, warning flag and block duration, and fills
            // the colour-mode combo.
            GetUserSelection();

            // Initially hide this control until it is docked into the right-side pane
            Hide();
        }

        /// <summary>
        ///     Purpose
        ///     Dispose the DB_DisplaysColour2Form instance.
        ///     Creation date: 12/15/2006
        /// </summary>
        protected override void Dispose(bool isDisposing_)
        {
            // Repeated Dispose calls return at once, so saving and cleanup run a single time.
            if (true == disposed)
            {
                return;
            }

            // Set before cleanup so that any handler reached during tear-down throws
            // ObjectDisposedException instead of using cleared fields.
            disposed = true;

            try
            {
                // Only an explicit Dispose saves settings and runs CleanUp; the finalizer path
                // goes straight to the base class.
                if (isDisposing_ == true)
                {
                    // Free managed resources
                    SetUserSelection();

                    // Clean up
                    CleanUp();

                    // Disposes the designer container, which owns imgDesktopPreview.
                    if (components != null)
                    {
                        components.Dispose();
                        components = null;
                    }
                }
            }
            finally
            {
                // Runs even when saving or CleanUp throws, so the base control always releases its
                // handle.
                base.Dispose(isDisposing_);
            }
        }

        #endregion CONSTRUCTOR / DESTRUCTOR / DISPOSER

        #region FORM CONTROL METHODS

        /// <summary>
        /// Accepts a snapshot only when it is newer than the one held; stale or equal snapshots
        /// change nothing except the Default button state. On the first accepted snapshot it seeds
        /// the baselines, arranges the controls and loads the curve. Later, while no drag is in
        /// progress, it re-arranges and reloads the curve either after SetDefaults or while
        /// PRIRETIA mode is requested.
        /// </summary>
        private void Populate(SAspect newSAspect_)
        {
            if (true == disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            if (newSAspect_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

			// A non-SDisplaysColour2 aspect yields null here and is reported below.
			SDisplaysColour2 newSDisplaysColour2 = newSAspect_ as SDisplaysColour2;
            if (newSDisplaysColour2 == null)
            {
                LogMessages.ReportNullObjectAndThrowException("newSDisplaysColour2");
            }

			// Snapshots that are older than or equal to the held one skip every control update.
			if (true == newSDisplaysColour2.IsNewerThan(sDisplaysColour2))
			{
				sDisplaysColour2 = newSDisplaysColour2;

				// change controls to new received values
				try
				{
					// Set the initial All channel setting for UI switch - first time only
                    if (true == bInitialize)
                    {
                        // Runs while bInitialize is still true, so a channel whose three current
                        // values differ falls back to its default red value as the baseline.
                        SetAllChannelSetting(sDisplaysColour2);
                        ArrangeUI(false);
                        UpdatePreview(false, true, true);
                        // Cleared only after ArrangeUI, so its one-time visibility block runs on
                        // this first pass.
                        bInitialize = false;
                    }
                    else
                    {
                        // During a drag the controls are left alone so the thumb is not pulled
                        // back, but bNotified is still re-armed below.
                        if (false == bChangingValue)
                        {
                            ArrangeUI(false);

                            // taskbar, playback and system tray
                            if (true == bAllViewsUpdateNeeded)
                            {
                                // Set by SetDefaults. The curve is reloaded even when PRIRETIA
                                // mode is off, because defaults may have changed the requested
                                // curve.
                                UpdatePreview(true, true, true);
                                bAllViewsUpdateNeeded = false;
                            }
                            else
                            {
                                // Cast from the control's requested value; ArrangeUI reads the
                                // same flag to lock or unlock the sliders.
                                Boolean bRequest = (Boolean)sDisplaysColour2.PRIRETIAModeDesktop.Control.Requested;
                                if (true == bRequest)
                                {
                                    // The curve is only reloaded while the PRIRETIA mode is
                                    // requested.
                                    UpdatePreview(true, true, true);
                                }
                            }
                        }
                        // Re-arms the scroll throttle whenever a newer snapshot arrives after
                        // initialisation, whether or not the controls were rearranged.
                        bNotified = true;
                    }
				}
				catch (Exception ex)
				{
                    // read from SPI could end-up with setting out of range
					LogMessages.ReportExceptionAndThrowException(ex);
				}
			}

			// Runs for every call, even when the snapshot was rejected, so the Default button
			// always reflects the held snapshot.
			AtDefault();
        }

        /// <summary>
        /// Called by each Show. It attaches the localised tooltips and puts the current preview
        /// image back into the picture box.
        /// </summary>
        private void LoadResources()
        {
            StringHolder strHolder = null;
            // This local re-reads DBUI.IDBForm instead of using the field captured at
            // construction.
            IDBForm iDBForm = DBUI.IDBForm;
            try
            {
                // The StringHolder is shared through a static on DB_DisplaysColour2 and created on
                // first use; AddColourModeSelectionItems does the same.
                if (DB_DisplaysColour2.stringHolder == null)
                {
                    DB_DisplaysColour2.stringHolder = new StringHolder();
                }
                strHolder = DB_DisplaysColour2.stringHolder;

                // Loading the string resources for each Adapter...
                if (iDBForm != null && strHolder != null)
                {
                    // TTs
                    iDBForm.AddToolTip(pbPreviewDesktop, strHolder.lblstrTTDesktopPreview.Text);
                    iDBForm.AddToolTip(bReactivate, strHolder.lblstrTTReactivate.Text);
                    iDBForm.AddToolTip(cbColourModeSelectionDesktop, strHolder.lblstrTTColourModeDesktop.Text);
                    iDBForm.AddToolTip(tbGamma, strHolder.lblstrTTGamaSlider.Text);
                    iDBForm.AddToolTip(tbBrightness, strHolder.lblstrTTBrightSlider.Text);
                    iDBForm.AddToolTip(tbContrast, strHolder.lblstrTTContrastSlider.Text);
                    iDBForm.AddToolTip(sbGamma, strHolder.lblstrTTGamaSlider.Text);
                    iDBForm.AddToolTip(sbBrightness, strHolder.lblstrTTBrightSlider.Text);
                    iDBForm.AddToolTip(sbContrast, strHolder.lblstrTTContrastSlider.Text);
                    iDBForm.AddToolTip(bResetGamma, strHolder.lblstrTTGamaReset.Text);
                    iDBForm.AddToolTip(bResetBrightness, strHolder.lblstrTTBrightReset.Text);
                    iDBForm.AddToolTip(bResetContrast, strHolder.lblstrTTContrastReset.Text);
                    iDBForm.AddToolTip(rbMSMCE, strHolder.lblStrTTMSMCE.Text);
                    iDBForm.AddToolTip(rbPCStandard, strHolder.lblStrTTPCStandard.Text);
                }

                // Images
                pbPreviewDesktop.Image = imgDesktopPreview.Images[numImage];
            }
            catch (Exception ex)
            {
                // Any resource failure is reported through the shared logging helper.
                LogMessages.ReportExceptionAndThrowException(ex);
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        // Control Arrangement
        ////////////////////////////////////////////////////////////////////////////////

        private void ArrangeUI(Boolean hasDisplaySelectionChanged_)
        {
            // Copies the held snapshot into every control: visibility, enabled state, the slider,
            // scroll bar and text trios, and the black/white radios. The slider values come from
            // the Gamma, Brightness and Contrast getters, so they follow the current colour mode.
            try
            {
                // Blocks the scroll and combo handlers while values are written below; it is
                // cleared at the end of the try block.
                bArrangeUI = true;

                // Features
                bReactivate.Visible = sDisplaysColour2.PRIRETIAModeDesktop.VisibleToPRIRETIA;
                // The adjustments group follows the Desktop control's visibility and active state,
                // independently of the PRIRETIA mode checks below.
                gbColourAdjustments.Visible = sDisplaysColour2.Desktop.VisibleToPRIRETIA;
                gbColourAdjustments.Enabled = sDisplaysColour2.Desktop.Active;                

                // Restore selected mode
                cbColourModeSelectionDesktop.SelectedIndex = (int)ColourModeDesktop;
                // Only on the first Populate pass are the mode combo, preview and curve forced
                // visible and enabled.
                if (bInitialize == true)
                {
                    cbColourModeSelectionDesktop.Visible = true;
                    lbPicPreview.Visible = true;
                    pbPreviewDesktop.Visible = true;
                    pbPreviewDesktop.Enabled = true;
                    pbCurveDesktop.Visible = true;
                    pbCurveDesktop.Enabled = true;
                }

                // When the PRIRETIA mode is not requested, the adjustments are locked and only
                // Reactivate is enabled.
                Boolean bRequest = (Boolean)sDisplaysColour2.PRIRETIAModeDesktop.Control.Requested;
                // The two states are mutually exclusive: when the mode is not requested, only
                // Reactivate is enabled; when it is requested, all sliders, scroll bars and reset
                // buttons are enabled and Reactivate is not.
                bReactivate.Enabled = !bRequest;
                tbGamma.Enabled = bRequest;
                sbGamma.Enabled = bRequest;
                bResetGamma.Enabled = bRequest;
                tbBrightness.Enabled = bRequest;
                sbBrightness.Enabled = bRequest;
                bResetBrightness.Enabled = bRequest;
                tbContrast.Enabled = bRequest;
                sbContrast.Enabled = bRequest;
                bResetContrast.Enabled = bRequest;

                // Maps gamma 0.5..3.5 onto slider steps of 0.05, 0..60, rounding by adding 0.5
                // before truncation. Gamma 1.0 gives 0.5 × 20 + 0.5 = 10.5, stored as 10, and the
                // text shows 10 / 20 + 0.5 = 1.00. TrackBar.Value throws
                // ArgumentOutOfRangeException for values outside its range, which lands in the
                // catch below.
                tbGamma.Value = (int)((Gamma - 0.5f) * 20.0f + 0.5f);
                // The vertical scroll bar is inverted so that up means larger. Gamma 1.0 (slider
                // 10) puts the bar at 50; its Maximum of 64 with LargeChange 5 limits user values
                // to 0..60.
                sbGamma.Value = 60 - tbGamma.Value;
                txtGamma.Text = (tbGamma.Value / 20.0 + 0.5).ToString("F");

                // Brightness is truncated to an int in −100..100. The scroll bar holds its
                // negative, so brightness 30 puts the bar at −30, above the centre.
                tbBrightness.Value = (int)Brightness;
                sbBrightness.Value = (int)((float)tbBrightness.Value) * -1;
                txtBrightness.Text = tbBrightness.Value.ToString();

                // Contrast 0..200 uses the same inversion as gamma: contrast 150 puts the scroll
                // bar at 200 − 150 = 50.
                tbContrast.Value = (int)Contrast;
                sbContrast.Value = 200 - tbContrast.Value;
                txtContrast.Text = tbContrast.Value.ToString();

                // Black And White Levels
                gbBlackWhiteLevels.Visible = sDisplaysColour2.BlackAndWhite.VisibleToPRIRETIA;
                // The radio handlers are detached while the buttons are set, so restoring the
                // state does not send a Put back to the aspect.
                rbMSMCE.CheckedChanged -= rbBlackAndWhiteSetting_CheckedChanged;
                rbPCStandard.CheckedChanged -= rbBlackAndWhiteSetting_CheckedChanged;
                // Each button is set from an equality test, so a requested code that is neither 0
                // nor 1 leaves both buttons unchecked.
                rbPCStandard.Checked = ((BlackAndWhiteLevel)sDisplaysColour2.BlackAndWhite.Control.Requested == BlackAndWhiteLevel.PCStandard) ? true : false;
                rbMSMCE.Checked = ((BlackAndWhiteLevel)sDisplaysColour2.BlackAndWhite.Control.Requested == BlackAndWhiteLevel.MSMCE) ? true : false;
                rbMSMCE.CheckedChanged += rbBlackAndWhiteSetting_CheckedChanged;
                rbPCStandard.CheckedChanged += rbBlackAndWhiteSetting_CheckedChanged;

                // Releases the guard so user input reaches the handlers again.
                bArrangeUI = false;
            }
            catch (Exception ex)
            {
                LogMessages.ReportExceptionAndThrowException(ex);
            }
        }

        /// <summary>
        /// refresh_ reloads CurvePointsDesktop from the runtime for the requested settings of the
        /// current mode, scaled to the curve box. rePaint_ then repaints the box through its Paint
        /// handler, RePaintCurves.
        /// </summary>
        private void UpdatePreview(Boolean setGamma_, Boolean refresh_, Boolean rePaint_)
        {
            try
            {
                if (refresh_ == true)
                {
                    // The points are computed for the box's current client rectangle, so they must
                    // be fetched again if the box changes size.
                    CurvePointsDesktop = iRTAspect.GetCurvePoints(TypeSettings.Requested, ColourModeDesktop, pbCurveDesktop.ClientRectangle);
                }
                

                if (rePaint_ == true)
                {
                    // Refresh invalidates the box and repaints it at once, which raises Paint and
                    // runs DrawDesktopCurve with the points loaded above.
                    pbCurveDesktop.Refresh();
                }
            }
            catch (Exception ex)
            {
                LogMessages.ReportExceptionAndThrowException(ex);
            }
        }

        /// <summary>
        /// Rebuilds the items from the code list in order, so item i always describes
        /// colourModeSet_[i]. The combo is enabled only when more than one item exists.
        /// </summary>
        private void AddColourModeSelectionItems(ComboBox comboBox_, string[] colourModeSet_)
        {
            // Clearing first lets the method run again without duplicating items.
            comboBox_.Items.Clear();
            StringHolder strHolder = null;
            if (DB_DisplaysColour2.stringHolder == null)
            {
                DB_DisplaysColour2.stringHolder = new StringHolder();
            }
            strHolder = DB_DisplaysColour2.stringHolder;

            //Loading the string resources for form...
            if (iDBForm != null && strHolder != null)
            {
                // Each code adds one localised label.
                foreach (string strColourMode in colourModeSet_)
                {
                    switch (strColourMode)
                    {
                        case "1":
                            comboBox_.Items.Add(strHolder.lblstrRed.Text);
                            break;
                        case "2":
                            comboBox_.Items.Add(strHolder.lblstrGreen.Text);
                            break;
                        case "3":
                            comboBox_.Items.Add(strHolder.lblstrBlue.Text);
                            break;
                        case "0":
                        // "0" and any unrecognised code both add the all-channels label, so a bad
                        // saved code still yields an item.
                        default:
                            comboBox_.Items.Add(strHolder.lblstrAllChannels.Text);
                            break;
                    }
                }
            }

            // Check if only the AllChannels mode is available
            if (comboBox_.Items.Count <= 1)
            {
                // With the default set "0".."3" there are four items and the combo stays enabled.
                // A saved set of just "0", or no items because iDBForm was null, leaves it
                // disabled.
                comboBox_.Enabled = false;
            }
            else
            {
                comboBox_.Enabled = true;
            }
        }

        /// <summary>
        /// Returns false only when all nine requested values equal the stored all-channel
        /// baselines; any mismatch returns true. The checks are nested, so brightness is read only
        /// if the three gammas match, and contrast only if the brightnesses match. float.Equals
        /// compares exactly, so gamma 1.0 against a baseline of 1.0000001 counts as changed.
        /// </summary>
        public Boolean IsAllChannelSettingChanged()
        {
            try
            {
                float Gamma_Red;
                float Gamma_Green;
                float Gamma_Blue;
                float Brightness_Red;
                float Brightness_Green;
                float Brightness_Blue;
                float Contrast_Red;
                float Contrast_Green;
                float Contrast_Blue;
                // Reads Requested, the values most recently asked for, not Current.
                Gamma_Red = sDisplaysColour2.Desktop.Control.Requested.Gamma_Red;
                Gamma_Green = sDisplaysColour2.Desktop.Control.Requested.Gamma_Green;
                Gamma_Blue = sDisplaysColour2.Desktop.Control.Requested.Gamma_Blue;
                if (true == Gamma_Red.Equals(AllChannelGammaDesktop) &&
                    true == Gamma_Green.Equals(AllChannelGammaDesktop) &&
                    true == Gamma_Blue.Equals(AllChannelGammaDesktop))
                {
                    Brightness_Red = sDisplaysColour2.Desktop.Control.Requested.Brightness_Red;
                    Brightness_Green = sDisplaysColour2.Desktop.Control.Requested.Brightness_Green;
                    Brightness_Blue = sDisplaysColour2.Desktop.Control.Requested.Brightness_Blue;
                    if (true == Brightness_Red.Equals(AllChannelBrightnessDesktop) &&
                        true == Brightness_Green.Equals(AllChannelBrightnessDesktop) &&
                        true == Brightness_Blue.Equals(AllChannelBrightnessDesktop))
                    {
                        Contrast_Red = sDisplaysColour2.Desktop.Control.Requested.Contrast_Red;
                        Contrast_Green = sDisplaysColour2.Desktop.Control.Requested.Contrast_Green;
                        Contrast_Blue = sDisplaysColour2.Desktop.Control.Requested.Contrast_Blue;
                        
                        if (true == Contrast_Red.Equals(AllChannelContrastDesktop) &&
                            true == Contrast_Green.Equals(AllChannelContrastDesktop) &&
                            true == Contrast_Blue.Equals(AllChannelContrastDesktop))
                        {
                            return (false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.ReportExceptionAndThrowException(ex);
            }
            return (true);            
        }

        // Set the initial All channel setting for UI switch - first time only
        private void SetAllChannelSetting(SDisplaysColour2 sCurrent)
        {
            try
            {
                // Red is compared to both green and blue, which establishes that all three are
                // equal.
                if (((float)sCurrent.Desktop.Control.Current.Gamma_Red).Equals(sCurrent.Desktop.Control.Current.Gamma_Green) &&
                    ((float)sCurrent.Desktop.Control.Current.Gamma_Red).Equals(sCurrent.Desktop.Control.Current.Gamma_Blue))
                {
                    AllChannelGammaDesktop = sCurrent.Desktop.Control.Current.Gamma_Red;
                }
                else
                {
                    if (true == bInitialize)
                    {
                        AllChannelGammaDesktop = sCurrent.Desktop.Control.Default.Gamma_Red;
                    }
                }

                if (((float)sCurrent.Desktop.Control.Current.Brightness_Red).Equals(sCurrent.Desktop.Control.Current.Brightness_Green) &&
                    ((float)sCurrent.Desktop.Control.Current.Brightness_Red).Equals(sCurrent.Desktop.Control.Current.Brightness_Blue))
                {
                    AllChannelBrightnessDesktop = sCurrent.Desktop.Control.Current.Brightness_Red;
                }
                else
                {
                    if (true == bInitialize)
                    {
                        AllChannelBrightnessDesktop = sCurrent.Desktop.Control.Default.Brightness_Red;
                    }
                }

                if (((float)sCurrent.Desktop.Control.Current.Contrast_Red).Equals(sCurrent.Desktop.Control.Current.Contrast_Green) &&
                    ((float)sCurrent.Desktop.Control.Current.Contrast_Red).Equals(sCurrent.Desktop.Control.Current.Contrast_Blue))
                {
                    AllChannelContrastDesktop = sCurrent.Desktop.Control.Current.Contrast_Red;
                }
                else
                {
                    if (true == bInitialize)
                    {
                        AllChannelContrastDesktop = sCurrent.Desktop.Control.Default.Contrast_Red;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.ReportExceptionAndThrowException(ex);
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        // Registry Save and restore user Settings for Display Selection
        ////////////////////////////////////////////////////////////////////////////////

        private void GetUserSelection()
        {
            // Settings are stored under Dashboard / caste name / aspect name. A missing or empty
            // value leaves the field's initial value in place.
            try
            {
                // Load user setting
                string[] relativePath = { "Dashboard", SGraphicsCaste.CasteName, SDisplaysColour2.AspectName };
                string savedValue;

                // Desktop - User Selected Display
                savedValue = Settings.ReadSetting(relativePath, "DesktopColourMode");
                if ((savedValue != null) && !savedValue.Equals(string.Empty))
                {
                    // The stored number is cast to ColourMode without a range check; a non-numeric
                    // value makes Int32.Parse throw into the catch below.
                    ColourModeDesktop = (ColourMode)Int32.Parse(savedValue);
                }

                // Desktop - Available Mode Set
                savedValue = Settings.ReadSetting(relativePath, "DesktopColourMode_SET");
                if ((savedValue != null) && !savedValue.Equals(string.Empty))
                {
                    // A saved list such as "0,1,2" replaces the default four codes, and the combo
                    // is filled from it below.
                    ColourModeDesktopSet = Split(savedValue, ",");
                }

                // Load setting - whether to show the warning message
                bHideWarning = Settings.ReadDismissable(relativePath, "HideWarningMessage");

                // Load block event setting - time durations within each the block gamma message during continuous event
                double duration = 0;
                // The block window length in milliseconds. Text that does not parse as a double is
                // ignored and the interval stays as it was.
                savedValue = Settings.ReadSetting(relativePath, "BlockEvent_DurationMS");
                if ((savedValue != null) && !savedValue.Equals(string.Empty))
                {
                    if (Double.TryParse(savedValue, out duration))
                    {
                        // System.Timers.Timer rejects an Interval of zero or less with
                        // ArgumentException, which lands in the catch and skips the combo fill
                        // below.
                        BlockEventTimer.Interval = duration;
                    }
                }

                // Desktop - Load button
                AddColourModeSelectionItems(cbColourModeSelectionDesktop, ColourModeDesktopSet);
            }
            catch (Exception ex)
            {
                LogMessages.ReportExceptionAndThrowException(ex);
            }
        }

        /// <summary>
        /// Persists only the selected mode, as its int value, and the warning flag. The mode set
        /// and block duration are only ever read, never written here.
        /// </summary>
        private void SetUserSelection()
        {
            try
            {
                // Save user setting
                string[] relativePath = { "Dashboard", SGraphicsCaste.CasteName, SDisplaysColour2.AspectName };

                // Desktop - User Selected Display
                Settings.WriteSetting(relativePath, "DesktopColourMode", ((int)ColourModeDesktop).ToString());
                
                // Save setting - whether to show the warning message
                Settings.WriteDismissable(relativePath, "HideWarningMessage", bHideWarning);
            }
            catch (Exception ex)
            {
                LogMessages.ReportExceptionAndThrowException(ex);
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        // private event handles
        ////////////////////////////////////////////////////////////////////////////////

        #region BASIC

        private void Reset(ResetType type_)
        {
            // Builds a copy of Requested and replaces one property with the value actually
            // applied: for a single channel it takes that channel's Current value, and in
            // all-channel mode it sets all three channels to the stored baseline. The copy then
            // becomes Requested and is sent with Put. In Green mode with requested gamma G 1.6 and
            // current G 1.2, the request becomes 1.2.
            try
            {
                // Edits go into a fresh ColourSetting that is assigned to Requested only after the
                // switch.
                ColourSetting requestedColourSetting = new ColourSetting();

                switch (type_)
                {
                    case ResetType.CurrentGamma:
                        // The other channels and properties keep their requested values because
                        // the whole setting is copied first.
                        requestedColourSetting.CopyFrom(sDisplaysColour2.Desktop.Control.Requested);
                        switch (ColourModeDesktop)
                        {
                            case ColourMode.Red:
                                requestedColourSetting.Gamma_Red = sDisplaysColour2.Desktop.Control.Current.Gamma_Red;
                                break;
                            case ColourMode.Green:
                                requestedColourSetting.Gamma_Green = sDisplaysColour2.Desktop.Control.Current.Gamma_Green;
                                break;
                            case ColourMode.Blue:
                                requestedColourSetting.Gamma_Blue = sDisplaysColour2.Desktop.Control.Current.Gamma_Blue;
                                break;
                            case ColourMode.Allchannels:
                            default:
                                // All-channel mode uses the baseline rather than Current, so all
                                // three channels end up equal.
                                requestedColourSetting.Gamma_Red = AllChannelGammaDesktop;
                                requestedColourSetting.Gamma_Green = AllChannelGammaDesktop;
                                requestedColourSetting.Gamma_Blue = AllChannelGammaDesktop;
                                break;
                        }
                        sDisplaysColour2.Desktop.Control.Requested = requestedColourSetting;
                        break;
                    case ResetType.CurrentBrightness:
                        requestedColourSetting.CopyFrom(sDisplaysColour2.Desktop.Control.Requested);
                        switch (ColourModeDesktop)
                        {
                            case ColourMode.Red:
                                requestedColourSetting.Brightness_Red = sDisplaysColour2.Desktop.Control.Current.Brightness_Red;
                                break;
                            case ColourMode.Green:
                                requestedColourSetting.Brightness_Green = sDisplaysColour2.Desktop.Control.Current.Brightness_Green;
                                break;
                            case ColourMode.Blue:
                                requestedColourSetting.Brightness_Blue = sDisplaysColour2.Desktop.Control.Current.Brightness_Blue;
                                break;
                            case ColourMode.Allchannels:
                            default:
                                requestedColourSetting.Brightness_Red = AllChannelBrightnessDesktop;
                                requestedColourSetting.Brightness_Green = AllChannelBrightnessDesktop;
                                requestedColourSetting.Brightness_Blue = AllChannelBrightnessDesktop;
                                break;
                        }
                        sDisplaysColour2.Desktop.Control.Requested = requestedColourSetting;
                        break;
                    case ResetType.CurrentContrast:
                        requestedColourSetting.CopyFrom(sDisplaysColour2.Desktop.Control.Requested);
                        switch (ColourModeDesktop)
                        {
                            case ColourMode.Red:
                                requestedColourSetting.Contrast_Red = sDisplaysColour2.Desktop.Control.Current.Contrast_Red;
                                break;
                            case ColourMode.Green:
                                requestedColourSetting.Contrast_Green = sDisplaysColour2.Desktop.Control.Current.Contrast_Green;
                                break;
                            case ColourMode.Blue:
                                requestedColourSetting.Contrast_Blue = sDisplaysColour2.Desktop.Control.Current.Contrast_Blue;
                                break;
                            case ColourMode.Allchannels:
                            default:
                                requestedColourSetting.Contrast_Red = AllChannelContrastDesktop;
                                requestedColourSetting.Contrast_Green = AllChannelContrastDesktop;
                                requestedColourSetting.Contrast_Blue = AllChannelContrastDesktop;
                                break;
                        }
                        sDisplaysColour2.Desktop.Control.Requested = requestedColourSetting;
                        break;
                }
                // Put runs after the switch whatever type_ is.
                iRTAspect.Put(sDisplaysColour2);
            }
            catch (Exception ex)
            {
                LogMessages.ReportExceptionAndThrowException(ex);
            }
        }

        /// <summary>
        /// Clears the box to black and draws a 6 × 6 grid: five white horizontal and five white
        /// vertical lines at sixths of the client size, so a 120-pixel height gives lines at y =
        /// 20, 40, 60, 80 and 100. It then draws the curve in red, green, blue or white depending
        /// on the mode, fetching the points first if none are cached.
        /// </summary>
        private void DrawDesktopCurve(System.Drawing.Graphics graphics_)
        {
            try
            {
                // Paint normally supplies a Graphics object; a null one is ignored.
                if (graphics_ == null)
                {
                    return;
                }
                graphics_.Clear(Color.Black);

                Pen pen = new Pen(Color.White, 1);

                // Integer arithmetic multiplies before dividing, so each line lands on a whole
                // pixel.
                for (int i = 1; i < 6; i++)
                {
                    graphics_.DrawLine(pen, new Point(0, pbCurveDesktop.ClientRectangle.Height * i / 6), new Point(pbCurveDesktop.ClientRectangle.Width, pbCurveDesktop.ClientRectangle.Height * i / 6));
                    graphics_.DrawLine(pen, new Point(pbCurveDesktop.ClientRectangle.Width * i / 6, 0), new Point(pbCurveDesktop.ClientRectangle.Width * i / 6, pbCurveDesktop.ClientRectangle.Height));
                }
                
                Color colour;
                switch (ColourModeDesktop)
                {
                    case ColourMode.Red:
                        colour = Color.Red;
                        break;
                    case ColourMode.Green:
                        colour = Color.Green;
                        break;
                    case ColourMode.Blue:
                        colour = Color.Blue;
                        break;
                    case ColourMode.Allchannels:
                    default:
                        colour = Color.White;
                        break;
                }
                
                Pen gPen = new Pen(colour, 1);
                // CleanUp sets the points to null, so the first repaint after a new Show fetches
                // them here.
                if (CurvePointsDesktop == null)
                {
                    CurvePointsDesktop = iRTAspect.GetCurvePoints(TypeSettings.Requested, ColourModeDesktop, pbCurveDesktop.ClientRectangle);
                }
                graphics_.DrawCurve(gPen, CurvePointsDesktop);
            }
            catch (Exception ex)
            {
                LogMessages.ReportExceptionAndThrowException(ex);
            }
        }

        /// <summary>
        /// Paint handler for pbCurveDesktop, wired in InitializeComponent.
        /// </summary>
        private void RePaintCurves(object sender, PaintEventArgs e)
        {
            if (true == disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                DrawDesktopCurve(e.Graphics);

            }
            catch (Exception ex)
            {
                LogMessages.ReportExceptionAndThrowException(ex);
            }
        }

        #endregion BASIC

        #region THREADING

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so the handler takes the
        /// shared lock before touching the timer or the aspect. The lock object is read into a
        /// local because CleanUp sets the field to null; a null value means the page was torn down.
        /// </summary>
        private void BlockEventTimer_Elapsed(Object sender, ElapsedEventArgs e)
        {
            object timerLock = BlockEventTimerLock;
            if (timerLock == null)
            {
                return;
            }
            lock (timerLock)
            {
                // Elapsed can still fire after Stop when a tick was already queued; the Enabled
                // check makes that late tick do nothing.
                if (BlockEventTimer.Enabled == false)
                {
                    return;
                }
                // Stopping and unregistering together close the block window opened by the first
                // scroll.
                BlockEventTimer.Stop();
                iRTAspect.UnRegisterBlockGammaSetEvent(iDBAspect as IMBRO);
            }
        }

        #endregion THREADING

        #region INPUTS SECTION

        /// <summary>
        /// Ignores changes made by ArrangeUI. It opens or extends the block window, and if the
        /// throttle allows, applies the value through SetValues (which Puts), reloads the curve and
        /// closes the throttle until the next Populate. Otherwise it records the missed value for
        /// the release handlers.
        /// </summary>
        private void trackBar_Scroll(object sender, EventArgs e)
        {
            if (true == disposed)
			{
				throw new ObjectDisposedException(FORM_NAME);
			}
            if (bArrangeUI == true)
            {
                return;
            }

            // Register the block event
            lock (BlockEventTimerLock)
            {
                // Stop followed by Start restarts the countdown, so continuous dragging keeps one
                // registration alive.
                if (BlockEventTimer.Enabled == true)
                {
                    BlockEventTimer.Stop();
                    BlockEventTimer.Start();
                }
                else
                {
                    // Only the first scroll of a window registers the block event; Elapsed or
                    // CleanUp removes it.
                    iRTAspect.RegisterBlockGammaSetEvent(iDBAspect as IMBRO);
                    BlockEventTimer.Start();
                }
            }

            try
            {
                if (bNotified == true)
                {
                    // trackbar_KeyPress also forwards its sender here, so the cast relies on that
                    // sender being one of the TrackBars.
                    TrackBar tB = sender as TrackBar;
                    SetValues(tB.Name, tB.Value);
                    UpdatePreview(true, true, true);
                    bNotified = false;
                }
                else
                {
                    // The value is not sent now; the mouse-up or key-up handler applies the final
                    // position later.
                    bHaveMissed = true;
                }
            }
            catch (Exception ex)
            {
                LogMessages.ReportExceptionAndThrowException(ex);
            }
        }

        /// <summary>
        /// Converts a slider position into a property value, then mirrors it into the text box and
        /// the inverted scroll bar; setting the property sends a Put. Gamma position 34 gives 34 /
        /// 20 + 0.5 = 2.2, shown as "2.20", with the bar at 26. Brightness −20 puts the bar at 20,
        /// and contrast 150 puts it at 50. Unknown names are ignored.
        /// </summary>
        private void SetValues(string name_, int value_)
        {
            switch (name_)
            {
                case "tbGamma":
                    {
                        double val = (double)value_ / 20.0 + 0.5;
                        Gamma = (float)val;
                        // "F" formats fixed-point with the current culture's default number of
                        // decimals.
                        txtGamma.Text = val.ToString("F");
                        sbGamma.Value = 60 - value_;
                        break;
                    }
                case "tbBrightness":
                    {
                        Brightness = (float)value_;
                        txtBrightness.Text = Brightness.ToString();
                        sbBrightness.Value = (int)((float)value_ * -1);
                        break;
                    }
                case "tbContrast":
                    {
                        Contrast = (float)value_;
                        txtContrast.Text = Contrast.ToString();
                        sbContrast.Value = 200 - value_;
                        break;
                    }
                default:
                    {
                        return;
                    }
            }
        }

        /// <summary>
        /// Wired to the three TrackBars and the three scroll bars. It marks a drag so that Populate
        /// leaves the controls alone until release.
        /// </summary>
        private void trackBar_MouseDown(object sender, MouseEventArgs e)
        {
            if (true == disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            bChangingValue = true;
        }

        /// <summary>
        /// On release, re-sends the final slider value when a scroll was dropped by the throttle,
        /// and always when IsOSTypeVistaOrAbove reports true. Scroll bars share this handler; their
        /// cast to TrackBar yields null, so only the flags are reset.
        /// </summary>
        private void trackBar_MouseUp(object sender, MouseEventArgs e)
        {
            if (true == disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // Workaround for TrackBar to reduce the CCDI calls
            if ((bHaveMissed == true) || (iGraphicsCaste != null && iGraphicsCaste.IsOSTypeVistaOrAbove()))
            {
                TrackBar tB = sender as TrackBar;
                if (tB != null)
                {
                    SetValues(tB.Name, tB.Value);
                }
                bHaveMissed = false;
            }
            // Lets the next Populate rearrange the controls again.
            bChangingValue = false;
        }

        /// <summary>
        /// Forwards to trackBar_Scroll when the pressed character's string equals one of six
        /// navigation key names.
        /// </summary>
        private void trackbar_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (true == disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            char ch = e.KeyChar;
            string strKey = ch.ToString();
            if (strKey == Keys.Up.ToString() ||
                strKey == Keys.Right.ToString() ||
                strKey == Keys.Down.ToString() ||
                strKey == Keys.Left.ToString() ||
                strKey == Keys.Home.ToString() ||
                strKey == Keys.End.ToString())
            {
                trackBar_Scroll(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Arrow, Home and End keys start a keyboard "drag" that matches the mouse-down path.
        /// </summary>
        private void trackBar_KeyDown(object sender, KeyEventArgs e)
        {
            if (true == disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (e.KeyCode == Keys.Up ||
                e.KeyCode == Keys.Right ||
                e.KeyCode == Keys.Down ||
                e.KeyCode == Keys.Left ||
                e.KeyCode == Keys.Home ||
                e.KeyCode == Keys.End)
            {
                bChangingValue = true;
            }
        }

        /// <summary>
        /// Mirrors trackBar_MouseUp for the six navigation keys. Only the TrackBars subscribe to
        /// KeyUp in InitializeComponent, so the cast yields a TrackBar here.
        /// </summary>
        private void trackBar_KeyUp(object sender, KeyEventArgs e)
        {
            if (true == disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (e.KeyCode == Keys.Up ||
                e.KeyCode == Keys.Right ||
                e.KeyCode == Keys.Down ||
                e.KeyCode == Keys.Left ||
                e.KeyCode == Keys.Home ||
                e.KeyCode == Keys.End)
            {
                // Workaround for TrackBar to reduce the CCDI calls
                if ((bHaveMissed == true) || (iGraphicsCaste != null && iGraphicsCaste.IsOSTypeVistaOrAbove()))
                {
                    TrackBar tB = sender as TrackBar;
                    SetValues(tB.Name, tB.Value);
                    bHaveMissed = false;
                }
                bChangingValue = false;
            }
        }

        /// <summary>
        /// Acts only when the selected index differs from the stored mode. Switching to index 0
        /// (all channels) may ask for confirmation when the channels differ from the baseline. On
        /// acceptance it pushes the baseline to all nine values; on refusal it puts the previous
        /// index back. Switching to a single channel just rearranges the controls and updates the
        /// curve.
        /// </summary>
        private void ComboBox_Changed(object sender, EventArgs e)
        {
            if (true == disposed)
			{
				throw new ObjectDisposedException(FORM_NAME);
			}

            if (bArrangeUI == true)
            {
                return;
            }

			try
			{
                ComboBox cB = sender as ComboBox;
                // A fresh setting is built so that only the nine baseline fields are sent, not a
                // copy of Requested.
                var sColourSetting = new ColourSetting();
                // Internationalize - never compare language sensitive strings!
				switch (cB.Name)
				{

					case "cbColourModeSelectionDesktop":
                        {
                            // only when things changed
                            if ((int)ColourModeDesktop != cbColourModeSelectionDesktop.SelectedIndex)
                            {
                                // Index 0 is all channels; it needs the channels reconciled with
                                // the baseline before their values can be shown as one.
                                if (cbColourModeSelectionDesktop.SelectedIndex == 0)
                                {
                                    // If changing from multiple curves to AllChannels, check to see if the
                                    // curves don't match.
                                    if ((false == bHideWarning) && (true == IsAllChannelSettingChanged()))
                                    {
                                        // The dialog starts with the current flag, and the user's
                                        // "don't show again" choice is read back whether they
                                        // accept or cancel.
                                        WarningDlg = new DisplaysColour2WarningDlg(bHideWarning);
                                        // The modal dialog is owned by the dashboard window, whose
                                        // handle comes from DBUI.IDBForm cast to IWPFWindow.
                                        WarningDlg.ShowDialog(((IWPFWindow)DBUI.IDBForm).FormHandle);
                                        bHideWarning = WarningDlg.bHideWarning;
                                        if (System.Windows.Forms.DialogResult.OK == WarningDlg.DialogResult)
                                        {
                                            ColourModeDesktop = (ColourMode)cbColourModeSelectionDesktop.SelectedIndex;

                                            // Block Change to avoid mulitpile Set CCDI call
                                            bChangingValue = true;

                                            // All three channels of every property get the
                                            // baseline, so afterwards IsAllChannelSettingChanged
                                            // returns false.
                                            sColourSetting.Gamma_Red = AllChannelGammaDesktop;
                                            sColourSetting.Gamma_Green = AllChannelGammaDesktop;
                                            sColourSetting.Gamma_Blue = AllChannelGammaDesktop;
                                            sColourSetting.Brightness_Red = AllChannelBrightnessDesktop;
                                            sColourSetting.Brightness_Green = AllChannelBrightnessDesktop;
                                            sColourSetting.Brightness_Blue = AllChannelBrightnessDesktop;
                                            sColourSetting.Contrast_Red = AllChannelContrastDesktop;
                                            sColourSetting.Contrast_Green = AllChannelContrastDesktop;
                                            sColourSetting.Contrast_Blue = AllChannelContrastDesktop;
                                            sDisplaysColour2.Desktop.Control.Requested = sColourSetting;
                                            iRTAspect.Put(sDisplaysColour2);
                                            // Lowered after the Put, so any Populate reached
                                            // during the Put skipped rearranging.
                                            bChangingValue = false;
                                        }
                                        else
                                        {
                                            // Setting the index raises SelectedIndexChanged again,
                                            // but the index now equals ColourModeDesktop, so that
                                            // nested call does nothing.
                                            cbColourModeSelectionDesktop.SelectedIndex = (int)ColourModeDesktop;
                                        }
                                    }
                                    else
                                    {
                                        // With the warning suppressed, or with channels already
                                        // matching the baseline, the mode switch is committed
                                        // without asking.
                                        ColourModeDesktop = (ColourMode)cbColourModeSelectionDesktop.SelectedIndex;

                                        // Hot keys would cause mismatch anytime so need to force update here
                                        if (IsAllChannelSettingChanged() == true)
                                        {
                                            // Block Change to avoid mulitpile Set CCDI call
                                            bChangingValue = true;

                                            // Same nine-field push as the confirmed path, needed
                                            // when values no longer match the baseline.
                                            sColourSetting.Gamma_Red = AllChannelGammaDesktop;
                                            sColourSetting.Gamma_Green = AllChannelGammaDesktop;
                                            sColourSetting.Gamma_Blue = AllChannelGammaDesktop;
                                            sColourSetting.Brightness_Red = AllChannelBrightnessDesktop;
                                            sColourSetting.Brightness_Green = AllChannelBrightnessDesktop;
                                            sColourSetting.Brightness_Blue = AllChannelBrightnessDesktop;
                                            sColourSetting.Contrast_Red = AllChannelContrastDesktop;
                                            sColourSetting.Contrast_Green = AllChannelContrastDesktop;
                                            sColourSetting.Contrast_Blue = AllChannelContrastDesktop;
                                            sDisplaysColour2.Desktop.Control.Requested = sColourSetting;
                                            iRTAspect.Put(sDisplaysColour2);
                                            bChangingValue = false;
                                        }
                                        else
                                        {
                                            // Values already match the baseline, so nothing is
                                            // sent; the controls and curve are only redrawn
                                            // locally.
                                            ArrangeUI(false);
                                            UpdatePreview(false, false, true);
                                        }
                                    }
                                }
                                else
                                {
                                    // reset the Colour Mode & CurvePoints
                                    ColourMode previousColourMode = ColourModeDesktop;
                                    // The old mode is kept above to decide whether the curve
                                    // points must be reloaded.
                                    ColourModeDesktop = (ColourMode)cbColourModeSelectionDesktop.SelectedIndex;

                                    ArrangeUI(false);
                                    // Points are reloaded unless the previous mode was all
                                    // channels: Red to Green reloads, All to Red only repaints the
                                    // cached points.
                                    UpdatePreview(false, (ColourMode.Allchannels != previousColourMode), true);
                                }
                            }
                        }
						break;

					default:
						break;
				}
			}
			catch (Exception ex)
			{
				LogMessages.ReportExceptionAndThrowException(ex);
			}
        }

        /// <summary>
        /// Each click shows the next preview image.
        /// </summary>
        private void pbPreviewDesktop_Click(object sender, EventArgs e)
        {
            if (true == disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // Advancing past the last image wraps to 0; with three images the index runs 0, 1, 2,
            // 0.
            numImage += 1;
            if (numImage >= imgDesktopPreview.Images.Count)
            {
                numImage = 0;
            }
            pbPreviewDesktop.Image = imgDesktopPreview.Images[numImage];
        }

        /// <summary>
        /// The three reset buttons share this handler and are told apart by control Name, not by
        /// text.
        /// </summary>
        private void ResetButton_Click(object sender, EventArgs e)
        {
            if (true == disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                Button reset = sender as Button;
                switch (reset.Name)
                {
                    case "bResetGamma":
                        Reset(ResetType.CurrentGamma);
                        break;
                    case "bResetBrightness":
                        Reset(ResetType.CurrentBrightness);
                        break;
                    case "bResetContrast":
                        Reset(ResetType.CurrentContrast);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessages.ReportExceptionAndThrowException(ex);
            }
        }

        /// <summary>
        /// Scroll-bar counterpart of trackBar_Scroll. It opens or extends the same block window,
        /// but writes the property directly from e.NewValue, with no bNotified throttle and no
        /// curve reload. The block window is opened before the bArrangeUI and unchanged-value
        /// checks.
        /// </summary>
        private void scrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            if (true == disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // Register the block event
            lock (BlockEventTimerLock)
            {
                if (BlockEventTimer.Enabled == true)
                {
                    BlockEventTimer.Stop();
                    BlockEventTimer.Start();
                }
                else
                {
                    iRTAspect.RegisterBlockGammaSetEvent(iDBAspect as IMBRO);
                    BlockEventTimer.Start();
                }
            }

            try
            {
                VScrollBar sB = sender as VScrollBar;
                // Returns when ArrangeUI is setting the bar or when the event carries the bar's
                // current value, so no duplicate Put is sent.
                if (bArrangeUI == true || sB.Value == e.NewValue)
                {
                    return;
                }

                float val = 0;
                switch (sB.Name)
                {
                    case "sbGamma":
                        {
                            // Inverts the gamma mapping: NewValue 50 gives (60 − 50) / 20 + 0.5 =
                            // 1.0, and NewValue 0 gives 3.5.
                            val = (float)((60 - e.NewValue) / 20.0 + 0.5);
                            Gamma = val;
                            break;
                        }
                    case "sbBrightness":
                        {
                            // The bar holds the negated brightness, so NewValue −30 means
                            // brightness 30.
                            val = (float)e.NewValue * -1;
                            Brightness = val;
                            break;
                        }
                    case "sbContrast":
                        {
                            // NewValue 50 means contrast 150.
                            val = (float)(200 - (e.NewValue));
                            Contrast = val;
                            break;
                        }
                    default:
                        {
                            return;
                        }
                }
            }
            catch (Exception ex)
            {
                LogMessages.ReportExceptionAndThrowException(ex);
            }
        }

        /// <summary>
        /// Requests PRIRETIA mode and sends it. ArrangeUI enables the sliders once Populate accepts
        /// a newer snapshot with the mode requested.
        /// </summary>
        private void bReactivate_Click(object sender, EventArgs e)
        {
            sDisplaysColour2.PRIRETIAModeDesktop.Control.Requested = true;
            iRTAspect.Put(sDisplaysColour2);
            // With refresh_ and rePaint_ false the curve is neither reloaded nor repainted here;
            // Populate reloads it when the request is reflected back.
            UpdatePreview(true, false, false);
        }

        /// <summary>
        /// Switching buttons raises CheckedChanged on both of them, one unchecking and one
        /// checking. The level is taken from rbPCStandard.Checked rather than the sender, so both
        /// calls send the same value.
        /// </summary>
        private void rbBlackAndWhiteSetting_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton selectedRadioButton = sender as RadioButton;
            if (selectedRadioButton != null)
            {
                // one is swtiched to true we need to update the new level
                sDisplaysColour2.BlackAndWhite.Control.Requested = rbPCStandard.Checked ? ((int)BlackAndWhiteLevel.PCStandard) : ((int)BlackAndWhiteLevel.MSMCE);
                iRTAspect.Put(sDisplaysColour2);
            }
        }

        #endregion INPUTS SECTION

        /// <summary>
        /// Remaps a 24-bit bitmap in place through a 256-entry table built from the current gamma,
        /// brightness and contrast. It returns false without touching the bitmap when a value is
        /// outside the slider ranges: gamma 0.5..3.5, brightness ±100, contrast 0..200.
        /// </summary>
        private unsafe Boolean UpdateBitmap(Bitmap bitmapSrc_)
        {
            try
            {
                byte[] table = new byte[256];

                // check settings to see if they are out of range
                if (this.Gamma < 0.5 || this.Gamma > 3.5)
                {
                    return false;
                }

                if (this.Brightness < -100.0 || this.Brightness > 100.0)
                {
                    return false;
                }

                if (this.Contrast < 0.0 || this.Contrast > 200.0)
                {
                    return false;
                }

                // Calculate the value for Gamma, Bright, and Contrast
                float gamma = this.Gamma;
                // Brightness ±100 becomes an offset of ±0.2 of full scale, that is ±51 levels
                // after the × 255 below.
                float brightnessOffset = (float)(this.Brightness * 0.002);
                // Contrast 0, 100 and 200 give scales of 0.5, 1.0 and 1.5.
                float contrastScale = (float)(this.Contrast * 0.005 + 0.5);

                // Build the lookup table for every colour level
                for (int level = 0; level < 256; level++)
                {
                    // Applies the gamma curve, then adds 0.5 and caps at 255. Level 0 gives 0.5
                    // and level 255 gives 255.
                    double gammaLevel = System.Math.Min(255.0, 255.0 * System.Math.Pow(level / 255.0, 1.0 / gamma) + 0.5);
                    // Scales by contrast, adds the brightness offset and another 0.5, and caps at
                    // 255. With neutral settings, level 0 gives 0.5 × 1.0 + 0 + 0.5 = 1.0, stored
                    // as 1.
                    double adjustedLevel = System.Math.Min(255.0, gammaLevel * contrastScale + brightnessOffset * 255.0 + 0.5);
                    // A negative brightness can push dark levels below zero: at −100, level 0
                    // gives 0.5 − 51 + 0.5 = −50, clamped to 0.
                    if (adjustedLevel < 0.0)
                    {
                        adjustedLevel = 0.0;
                    }
                    table[level] = (byte)adjustedLevel;
                }

                // Locks the whole image as 24bpp, three bytes per pixel in blue, green, red order,
                // with read and write access so the table results go back into the bitmap.
                BitmapData bitmapData = bitmapSrc_.LockBits(new Rectangle(0, 0, bitmapSrc_.Width, bitmapSrc_.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                byte* pixel = (byte*)bitmapData.Scan0.ToPointer();
                // Rows are padded to the stride: a 10-pixel row uses 30 bytes, and a 32-byte
                // stride leaves 2 bytes to skip.
                int rowPadding = bitmapData.Stride - bitmapSrc_.Width * 3;

                for (int row = 0; row < bitmapSrc_.Height; row++)
                {
                    for (int column = 0; column < bitmapSrc_.Width; column++)
                    {
                        // The same table is applied to all three colour bytes, so the adjustment
                        // is identical for every channel.
                        pixel[2] = table[pixel[2]];
                        pixel[1] = table[pixel[1]];
                        pixel[0] = table[pixel[0]];
                        pixel += 3;
                    }
                    pixel += rowPadding;
                }
                // Unlocking writes the modified pixels back into the bitmap.
                bitmapSrc_.UnlockBits(bitmapData);
            }
            catch (Exception ex)
            {
                LogMessages.ReportExceptionAndThrowException(ex);
            }
            return (true);
        }

        #region INDEPENDENT HELPER
        // Helper function to split, since the .Net one does not seem to like single char delimeter
        private string[] Split(string strSplit_, string delimiter_)
        {
            // Each character of the delimiter is a separator.
            char[] sep = delimiter_.ToCharArray();
            string[] vect = null;
            int i = 0;
            // A null input returns null.
            if (strSplit_ != null && delimiter_ != null)
            {
                try
                {
                    while (true)
                    {
                        // The count limit grows by one each time until it exceeds the number of
                        // pieces. For "0,1,2": counts 0, 1, 2 and 3 give 0, 1, 2 and 3 pieces, and
                        // count 4 still gives 3, so the loop stops and ["0", "1", "2"] is
                        // returned.
                        vect = strSplit_.Split(sep, i);
                        if (i > (int)vect.Length)
                        {
                            break;
                        }
                        i++;
                    }
                }
                catch (Exception ex)
                {
                    // A failure is only logged, and the last successful split, or null, is
                    // returned.
                    LogMessages.LogError("Split :" + ex.Message);
                }
            }
            return vect;
        }
        #endregion

        #endregion FORM CONTROL METHODS

        /// <summary>
        ///     Purpose
        ///     Method called by AspectTree to show the Form.
        ///     Creation date: 07/10/07
        /// </summary>
        /// <param name="pageToShow"></param>
        public void Show(IDBTreePage pageToShow)
        {
            // Order matters here: resources, aspect, view model, lock and interfaces are set up
            // before Populate, and the ValueChanges subscription comes last. Calling Show again
            // without Hide fails in DBAspectConnect, which rejects a second connect.
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }
            if (pageToShow.IDBAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow.IDBAspect");
            }

            LoadResources();

            iDBAspect = pageToShow.IDBAspect;

            // The page's controller must be a DB_GraphicsAspectVMController; the view model it
            // creates receives the Default button state from AtDefault.
            MyViewModel_ = (DBPageWinformHostViewModel)(pageToShow.IDBAspectViewModelController as DB_GraphicsAspectVMController).Create();
            // CleanUp sets the lock to null, so a Show after Hide recreates it before any handler
            // locks on it.
            if (BlockEventTimerLock == null)
            {
                BlockEventTimerLock = new object();
            }
            
            // These interfaces come from the newly bound aspect and are cleared again by CleanUp.
            iRTAspect = iDBAspect.SAspect.IAspect as IAspect_DisplaysColour2;
            iGraphicsCaste = iDBAspect.Adapter.Caste.SCaste.ICaste as IGraphicsCaste;
			// The control was hidden at construction and by CleanUp; this base Show makes it
			// visible.
			Show();
			// sDisplaysColour2 is null after CleanUp, so the current snapshot is compared against
			// null here. bInitialize is not reset, so only the first Show of the form's lifetime
			// takes the initialisation path.
			Populate(iDBAspect.SAspect);

            // Subscribes last, so no notification reaches Populate before the first fill above.
            DBAspectConnect(iDBAspect);
        }

        /// <summary>
        ///     Purpose
        ///     Method called by AspectTree to show the Form.
        ///     Creation date: 12/16/2006
        /// </summary>
        /// <param name="pageToShow"></param>
        /// <param name="pageToHide"></param>
        public void Show(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            // The page being hidden is not used; this overload only forwards to Show(pageToShow).
            Show(pageToShow);
        }

        /// <summary>
        ///     Purpose
        ///     Requested from AspectTree to hide the Form.
        ///     Creation date: 07/10/07
        /// </summary>
        /// <param name="pageToHide"></param>
        public void Hide(IDBTreePage pageToHide)
        {
            // The page argument is only checked for null; hiding always tears down the one aspect
            // binding held by the form.
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            CleanUp();
        }

        /// <summary>
        ///     Purpose
        ///     Method called when an IDBTreePage is hidden, allowing the data form to hide itself.
        ///     Creation date: 12/16/2006
        /// </summary>
        /// <param name="pageToHide"></param>
        /// <param name="pageToShow"></param>
        public void Hide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            // The page being shown is not used here.
            Hide(pageToHide);
        }

        /// <summary>
        ///     Purpose
        ///     Method to call for resetting all the properties in the form.
        ///     Creation date: 12/28/2006
        /// </summary>
        public void SetDefaults()
        {
            // Does nothing unless the form is connected. For each of the three controls not at its
            // default, it copies the default into Requested and then sends a single Put if
            // anything changed. bAllViewsUpdateNeeded makes the next Populate reload the curve.
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (showing)
            {
                // Any Populate that runs while this flag is set skips rearranging, so intermediate
                // states are not shown.
                bChangingValue = true;

                Boolean bRequested = false;
                if (sDisplaysColour2.Desktop.Control.AtDefault() == false)
                {
                    sDisplaysColour2.Desktop.Control.Requested = sDisplaysColour2.Desktop.Control.Default;
                    bRequested = true;
                }

                if (sDisplaysColour2.PRIRETIAModeDesktop.Control.AtDefault() == false)
                {
                    sDisplaysColour2.PRIRETIAModeDesktop.Control.Requested = sDisplaysColour2.PRIRETIAModeDesktop.Control.Default;
                    bRequested = true;
                }

                if (sDisplaysColour2.BlackAndWhite.Control.AtDefault() == false)
                {
                    sDisplaysColour2.BlackAndWhite.Control.Requested = sDisplaysColour2.BlackAndWhite.Control.Default;
                    bRequested = true;
                }

                // No Put is sent when all three controls were already at their defaults.
                if (true == bRequested)
                {
                    iRTAspect.Put(sDisplaysColour2);
                }

                bChangingValue = false;

                bAllViewsUpdateNeeded = true;
            }
        }

        /// <summary>
        /// Only controls that are visible and whose accessibility is not Privilege.Nobody are
        /// counted. A hidden or inaccessible control left off its default does not enable the
        /// Default button; the result is mirrored into the view model when one is held.
        /// </summary>
        internal Boolean AtDefault()
        {
            Boolean bAtDefault = true;
            if (sDisplaysColour2.Desktop.VisibleToPRIRETIA == true)
            {
                if (sDisplaysColour2.Desktop.Usability.Accessible != Privilege.Nobody)
                {
                    if (sDisplaysColour2.Desktop.Control.AtDefault() == false)
                    {
                        bAtDefault = false;
                    }
                }
            }
            if (sDisplaysColour2.PRIRETIAModeDesktop.VisibleToPRIRETIA == true)
            {
                if (sDisplaysColour2.PRIRETIAModeDesktop.Usability.Accessible != Privilege.Nobody)
                {
                    if (sDisplaysColour2.PRIRETIAModeDesktop.Control.AtDefault() == false)
                    {
                        bAtDefault = false;
                    }
                }
            }
            if (sDisplaysColour2.BlackAndWhite.VisibleToPRIRETIA == true)
            {
                if (sDisplaysColour2.BlackAndWhite.Usability.Accessible != Privilege.Nobody)
                {
                    if (sDisplaysColour2.BlackAndWhite.Control.AtDefault() == false)
                    {
                        bAtDefault = false;
                    }
                }
            }
            if (this.MyViewModel_ != null)
            {
                // The Default button is enabled exactly when some counted control is off its
                // default.
                this.MyViewModel_.Default_Button_IsEnabled = !bAtDefault;
            }

            return bAtDefault;
        }

        /// <summary>
        ///     Purpose
        ///     Method to determine if the aspect can restore the default value.
        ///     Creation date: 12/28/2006
        /// </summary>
        /// <returns></returns>
        public Boolean ShowDefault()
        {
            // Always reports true, so the Default action is always offered for this aspect.
            return (true);
        }

        #region EVENT/DELEGATE HANDLERS

        ////////////////////////////////////////////////////////////////////////////////
        // Aspect/aspects change notifications handling
        ////////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Purpose: Connect handlers to the aspect events.
		/// Creation Date: 12/15/2006
		/// </summary>
		/// <param name="myIDBAspect_">Entity to connecttor</param>
		/// <exception cref="ArgumentNullException">Argument cannot be null</exception>
		/// <exception cref="Exception">Entity is already connected</exception>
		private void DBAspectConnect(IDBAspect myIDBAspect_)
		{
			// The showing flag guards the subscription, so a second connect throws instead of
			// adding the handler twice.
			if (myIDBAspect_ == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
			}

			if (!showing)
			{
				showing = true;
				// Uses the delegate kept in the readonly field, which DBAspectDisconnect removes.
				myIDBAspect_.ValueChanges += DisplaysColour2NotifyAspectValueChanges;
			}
			else
			{
				LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
			}
		}

		/// <summary>
		/// Purpose: Disconnect handlers from the aspect events.
		/// Disconnects from the aspect when it is no longer being used.
		/// Creation Date: 12/15/2006
		/// </summary>
		/// <param name="myIDBAspect_">Entity to disconnecttor</param>
		/// <exception cref="ArgumentNullException">Argument cannot be null</exception>
		/// <exception cref="Exception">Entity is already disconnected</exception>
		private void DBAspectDisconnect(IDBAspect myIDBAspect_)
		{
			// A disconnect without a prior connect throws; CleanUp calls this only while showing
			// is true.
			if (myIDBAspect_ == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
			}

			if (showing)
			{
				showing = false;
				// Removing the same delegate instance that was added detaches the handler.
				myIDBAspect_.ValueChanges -= DisplaysColour2NotifyAspectValueChanges;
			}
			else
			{
				LogMessages.ReportErrorAndThrowException("Attempted to disconnect more than once");
			}
		}

		/// <summary>
		/// Purpose: Called when an aspect is fired.  It will handle the updating
		/// of the UI controls with new aspect information.
		/// Creation Date: 12/15/2006
		/// </summary>
		/// <param name="sender">Unused parameter</param>
		/// <param name="newSCCAA_">Updated information from Client-Server</param>
		/// <exception cref="ObjectDisposedException">This Form has been disposed.</exception>
		/// <exception cref="ArgumentNullException">Newly allocated SAspect cannot be null</exception>
		private void AspectValueChanges(INamed sender, SCCAA newSCCAA_)
		{
			// Handler for the aspect's ValueChanges. The all-channel baselines are updated from
			// every incoming snapshot, including ones Populate will reject as stale, and only then
			// is Populate called, and only while connected.
			var newSAspect = newSCCAA_ as SAspect;
			if (true == disposed)
			{
				throw new ObjectDisposedException(FORM_NAME);
			}
			if (newSAspect == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("newSAspect");
			}

			// Trigger by PSM and Hotkeys events can update the values
            SetAllChannelSetting(newSCCAA_ as SDisplaysColour2);
			// Hot-key or other external changes reach the baselines first, so a later all-channel
			// switch or Reset uses them.
			if (showing)
			{
				Populate(newSAspect);
            }
        }

        #endregion // EVENT/DELEGATE HANDLERS

        #region PRIVATE HELPERS

        /// <summary>
        ///     Purpose
        ///     Helper function to cleanly break-off virtually all connections of the
        ///     FormData instance to resources outside of itself.
        ///     Creation date: 02/24/2006
        /// </summary>
        private void CleanUp()
        {
            // Hide itself
            Hide();
            // CleanUp hides the control and drops the view model first. It then closes any open
            // block window while iRTAspect and iDBAspect are still set, clears the references, and
            // disconnects using a saved copy of the aspect. A second call after Hide skips the
            // timer step (lock is null) and the disconnect (showing is false).
            MyViewModel_ = null;

            // End any running block window while the aspect is still held.
            if (BlockEventTimerLock != null)
            {
                // Stopping here, under the lock, ends the window the same way Elapsed would, so
                // the registration is not left behind.
                lock (BlockEventTimerLock)
                {
                    if (BlockEventTimer.Enabled == true)
                    {
                        BlockEventTimer.Stop();
                        iRTAspect.UnRegisterBlockGammaSetEvent(iDBAspect as IMBRO);
                    }
                }
            }

            // Reset interface/type state
            sDisplaysColour2 = null;
            // Kept because DBAspectDisconnect needs the aspect after the field has been cleared.
            IDBAspect tempIDBAspect = iDBAspect;
            iDBAspect = null;
            iRTAspect = null;

            WarningDlg = null;
            CurvePointsDesktop = null;
            // A tick that Elapsed has already queued sees the null lock and returns.
            BlockEventTimerLock = null;

            // Remove connection to aspect
            if (showing)
            {
                // Only disconnects when a connect happened, so Hide before any Show does not throw
                // here.
                DBAspectDisconnect(tempIDBAspect);
            }
        }

        #endregion PRIVATE HELPERS

        #region PROPERTIES

        #region Gamma
        /// <summary>
        ///     Gamma property
        /// </summary>
        public float Gamma
        {
            // Reads the requested gamma of the selected channel; all-channel mode reads red, since
            // setting through this property keeps all three equal.
            get
            {
                // Returned when ColourModeDesktop matches none of the four modes.
                float gamma = 1.0f;
                switch (ColourModeDesktop)
                {
                    case ColourMode.Allchannels:
                        gamma = sDisplaysColour2.Desktop.Control.Requested.Gamma_Red;
                        break;
                    case ColourMode.Red:
                        gamma = sDisplaysColour2.Desktop.Control.Requested.Gamma_Red;
                        break;
                    case ColourMode.Green:
                        gamma = sDisplaysColour2.Desktop.Control.Requested.Gamma_Green;
                        break;
                    case ColourMode.Blue:
                        gamma = sDisplaysColour2.Desktop.Control.Requested.Gamma_Blue;
                        break;
                }
                return (gamma);
            }
            set
            {
                // Modifies a copy of Requested; in all-channel mode all three gammas are set to
                // the same value.
                var sColourSetting = new ColourSetting();
                sColourSetting.CopyFrom(sDisplaysColour2.Desktop.Control.Requested);

                switch (ColourModeDesktop)
                {
                    case ColourMode.Allchannels:
                        sColourSetting.Gamma_Red = value;
                        sColourSetting.Gamma_Green = value;
                        sColourSetting.Gamma_Blue = value;
                        break;
                    case ColourMode.Red:
                        sColourSetting.Gamma_Red = value;
                        break;
                    case ColourMode.Green:
                        sColourSetting.Gamma_Green = value;
                        break;
                    case ColourMode.Blue:
                        sColourSetting.Gamma_Blue = value;
                        break;
                }
                sDisplaysColour2.Desktop.Control.Requested = sColourSetting;
                // Each assignment sends the whole snapshot, so every slider step is one Put.
                iRTAspect.Put(sDisplaysColour2);
            }
        }
        #endregion

        #region Brightness
        /// <summary>
        ///     Brightness property
        /// </summary>
        public float Brightness
        {
            get
            {
                // Returned when the mode matches no case; the same channel selection as Gamma
                // applies.
                float brightness = 1.0f;
                switch (ColourModeDesktop)
                {
                    case ColourMode.Allchannels:
                        brightness = sDisplaysColour2.Desktop.Control.Requested.Brightness_Red;
                        break;
                    case ColourMode.Red:
                        brightness = sDisplaysColour2.Desktop.Control.Requested.Brightness_Red;
                        break;
                    case ColourMode.Green:
                        brightness = sDisplaysColour2.Desktop.Control.Requested.Brightness_Green;
                        break;
                    case ColourMode.Blue:
                        brightness = sDisplaysColour2.Desktop.Control.Requested.Brightness_Blue;
                        break;
                }
                return (brightness);
            }
            set
            {
                var sColourSetting = new ColourSetting();
                // Only the brightness fields for the selected channel, or all three in all-channel
                // mode, change in the copy.
                sColourSetting.CopyFrom(sDisplaysColour2.Desktop.Control.Requested);

                switch (ColourModeDesktop)
                {
                    case ColourMode.Allchannels:
                        sColourSetting.Brightness_Red = value;
                        sColourSetting.Brightness_Green = value;
                        sColourSetting.Brightness_Blue = value;
                        break;
                    case ColourMode.Red:
                        sColourSetting.Brightness_Red = value;
                        break;
                    case ColourMode.Green:
                        sColourSetting.Brightness_Green = value;
                        break;
                    case ColourMode.Blue:
                        sColourSetting.Brightness_Blue = value;
                        break;
                }
                sDisplaysColour2.Desktop.Control.Requested = sColourSetting;
                // Sends the snapshot right away, the same way the Gamma setter does.
                iRTAspect.Put(sDisplaysColour2);
            }
        }
        #endregion

        #region Contrast
        /// <summary>
        ///     Contrast property
        /// </summary>
        public float Contrast
        {
            get
            {
                // Returned when the mode matches no case; 100 is the middle of the 0..200 contrast
                // range.
                float contrast = 100;
                switch (ColourModeDesktop)
                {
                    case ColourMode.Allchannels:
                        contrast = sDisplaysColour2.Desktop.Control.Requested.Contrast_Red;
                        break;
                    case ColourMode.Red:
                        contrast = sDisplaysColour2.Desktop.Control.Requested.Contrast_Red;
                        break;
                    case ColourMode.Green:
                        contrast = sDisplaysColour2.Desktop.Control.Requested.Contrast_Green;
                        break;
                    case ColourMode.Blue:
                        contrast = sDisplaysColour2.Desktop.Control.Requested.Contrast_Blue;
                        break;
                }
                return (contrast);
            }
            set
            {
                var sColourSetting = new ColourSetting();
                // Only the contrast fields for the selected channel, or all three in all-channel
                // mode, change in the copy.
                sColourSetting.CopyFrom(sDisplaysColour2.Desktop.Control.Requested);

                switch (ColourModeDesktop)
                {
                    case ColourMode.Allchannels:
                        sColourSetting.Contrast_Red = value;
                        sColourSetting.Contrast_Green = value;
                        sColourSetting.Contrast_Blue = value;
                        break;
                    case ColourMode.Red:
                        sColourSetting.Contrast_Red = value;
                        break;
                    case ColourMode.Green:
                        sColourSetting.Contrast_Green = value;
                        break;
                    case ColourMode.Blue:
                        sColourSetting.Contrast_Blue = value;
                        break;
                }
                sDisplaysColour2.Desktop.Control.Requested = sColourSetting;
                // Sends the snapshot right away, the same way the Gamma setter does.
                iRTAspect.Put(sDisplaysColour2);
            }
        }
        #endregion
        #endregion // PROPERTIES

        #region DESIGNER

        /// <summary>
        /// Builds the layout from resources and wires the handlers. The TrackBars get scroll, key
        /// and mouse handlers; the scroll bars get scroll and mouse handlers; the reset buttons
        /// share one click handler; the combo gets SelectedIndexChanged and the radio buttons
        /// CheckedChanged. Each scroll bar's Maximum exceeds its slider's by LargeChange − 1 (64,
        /// 104, 204 with LargeChange 5), so user values reach exactly 60, 100 and 200.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DB_DisplaysColour2Form));
            lbPicPreview = new Label();
            pbCurveDesktop = new PictureBox();
            pbPreviewDesktop = new PictureBox();
            lbPicCurve = new Label();
            gbColourAdjustments = new GroupBox();
            bReactivate = new Button();
            lbMinGamma = new Label();
            sbContrast = new VScrollBar();
            txtContrast = new TextBox();
            sbBrightness = new VScrollBar();
            txtBrightness = new TextBox();
            sbGamma = new VScrollBar();
            txtGamma = new TextBox();
            bResetBrightness = new Button();
            bResetContrast = new Button();
            bResetGamma = new Button();
            lbReset = new Label();
            lbMaxContrast = new Label();
            lbMaxBrightness = new Label();
            lbMaxGamma = new Label();
            tbContrast = new TrackBar();
            tbBrightness = new TrackBar();
            tbGamma = new TrackBar();
            lbMinContrast = new Label();
            lbMinBrightness = new Label();
            lbBrightness = new Label();
            lbContrast = new Label();
            lbGamma = new Label();
            cbColourModeSelectionDesktop = new ComboBoxEx();
            lbColourSelection = new Label();
            imgDesktopPreview = new ImageList(components);
            gbBlackWhiteLevels = new GroupBox();
            lblBlackAndWhiteDescription = new Label();
            rbMSMCE = new RadioButton();
            rbPCStandard = new RadioButton();
            ((System.ComponentModel.ISupportInitialize)pbCurveDesktop).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pbPreviewDesktop).BeginInit();
            gbColourAdjustments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tbContrast).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tbBrightness).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tbGamma).BeginInit();
            gbBlackWhiteLevels.SuspendLayout();
            SuspendLayout();
            // 
            // lbPicPreview
            // 
            lbPicPreview.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(lbPicPreview, "lbPicPreview");
            lbPicPreview.Name = "lbPicPreview";
            // 
            // pbCurveDesktop
            // 
            resources.ApplyResources(pbCurveDesktop, "pbCurveDesktop");
            pbCurveDesktop.Name = "pbCurveDesktop";
            pbCurveDesktop.TabStop = false;
            pbCurveDesktop.Paint += new PaintEventHandler(RePaintCurves);
            // 
            // pbPreviewDesktop
            // 
            resources.ApplyResources(pbPreviewDesktop, "pbPreviewDesktop");
            pbPreviewDesktop.Name = "pbPreviewDesktop";
            pbPreviewDesktop.TabStop = false;
            pbPreviewDesktop.Click += new EventHandler(pbPreviewDesktop_Click);
            // 
            // lbPicCurve
            // 
            lbPicCurve.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(lbPicCurve, "lbPicCurve");
            lbPicCurve.Name = "lbPicCurve";
            // 
            // gbColourAdjustments
            // 
            gbColourAdjustments.Controls.Add(lbPicPreview);
            gbColourAdjustments.Controls.Add(bReactivate);
            gbColourAdjustments.Controls.Add(lbMinGamma);
            gbColourAdjustments.Controls.Add(sbContrast);
            gbColourAdjustments.Controls.Add(txtContrast);
            gbColourAdjustments.Controls.Add(sbBrightness);
            gbColourAdjustments.Controls.Add(txtBrightness);
            gbColourAdjustments.Controls.Add(sbGamma);
            gbColourAdjustments.Controls.Add(txtGamma);
            gbColourAdjustments.Controls.Add(bResetBrightness);
            gbColourAdjustments.Controls.Add(bResetContrast);
            gbColourAdjustments.Controls.Add(bResetGamma);
            gbColourAdjustments.Controls.Add(lbReset);
            gbColourAdjustments.Controls.Add(lbMaxContrast);
            gbColourAdjustments.Controls.Add(lbMaxBrightness);
            gbColourAdjustments.Controls.Add(lbMaxGamma);
            gbColourAdjustments.Controls.Add(tbContrast);
            gbColourAdjustments.Controls.Add(tbBrightness);
            gbColourAdjustments.Controls.Add(tbGamma);
            gbColourAdjustments.Controls.Add(lbMinContrast);
            gbColourAdjustments.Controls.Add(lbMinBrightness);
            gbColourAdjustments.Controls.Add(lbBrightness);
            gbColourAdjustments.Controls.Add(lbContrast);
            gbColourAdjustments.Controls.Add(lbGamma);
            gbColourAdjustments.Controls.Add(cbColourModeSelectionDesktop);
            gbColourAdjustments.Controls.Add(lbColourSelection);
            gbColourAdjustments.Controls.Add(pbPreviewDesktop);
            gbColourAdjustments.Controls.Add(pbCurveDesktop);
            gbColourAdjustments.Controls.Add(lbPicCurve);
            gbColourAdjustments.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(gbColourAdjustments, "gbColourAdjustments");
            gbColourAdjustments.Name = "gbColourAdjustments";
            gbColourAdjustments.TabStop = false;
            // 
            // bReactivate
            // 
            resources.ApplyResources(bReactivate, "bReactivate");
            bReactivate.Name = "bReactivate";
            bReactivate.Click += new EventHandler(bReactivate_Click);
            // 
            // lbMinGamma
            // 
            lbMinGamma.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(lbMinGamma, "lbMinGamma");
            lbMinGamma.Name = "lbMinGamma";
            // 
            // sbContrast
            // 
            resources.ApplyResources(sbContrast, "sbContrast");
            sbContrast.LargeChange = 5;
            sbContrast.Maximum = 204;
            sbContrast.Name = "sbContrast";
            sbContrast.TabStop = true;
            sbContrast.Value = 100;
            sbContrast.MouseDown += new MouseEventHandler(trackBar_MouseDown);
            sbContrast.MouseUp += new MouseEventHandler(trackBar_MouseUp);
            sbContrast.Scroll += new ScrollEventHandler(scrollBar_Scroll);
            // 
            // txtContrast
            // 
            resources.ApplyResources(txtContrast, "txtContrast");
            txtContrast.Name = "txtContrast";
            txtContrast.ReadOnly = true;
            txtContrast.TabStop = false;
            // 
            // sbBrightness
            // 
            resources.ApplyResources(sbBrightness, "sbBrightness");
            sbBrightness.LargeChange = 5;
            sbBrightness.Maximum = 104;
            sbBrightness.Minimum = -100;
            sbBrightness.Name = "sbBrightness";
            sbBrightness.TabStop = true;
            sbBrightness.MouseDown += new MouseEventHandler(trackBar_MouseDown);
            sbBrightness.MouseUp += new MouseEventHandler(trackBar_MouseUp);
            sbBrightness.Scroll += new ScrollEventHandler(scrollBar_Scroll);
            // 
            // txtBrightness
            // 
            resources.ApplyResources(txtBrightness, "txtBrightness");
            txtBrightness.Name = "txtBrightness";
            txtBrightness.ReadOnly = true;
            txtBrightness.TabStop = false;
            // 
            // sbGamma
            // 
            resources.ApplyResources(sbGamma, "sbGamma");
            sbGamma.LargeChange = 5;
            sbGamma.Maximum = 64;
            sbGamma.Name = "sbGamma";
            sbGamma.TabStop = true;
            sbGamma.Value = 10;
            sbGamma.MouseDown += new MouseEventHandler(trackBar_MouseDown);
            sbGamma.MouseUp += new MouseEventHandler(trackBar_MouseUp);
            sbGamma.Scroll += new ScrollEventHandler(scrollBar_Scroll);
            // 
            // txtGamma
            // 
            resources.ApplyResources(txtGamma, "txtGamma");
            txtGamma.Name = "txtGamma";
            txtGamma.ReadOnly = true;
            txtGamma.TabStop = false;
            // 
            // bResetBrightness
            // 
            resources.ApplyResources(bResetBrightness, "bResetBrightness");
            bResetBrightness.Name = "bResetBrightness";
            bResetBrightness.Click += new EventHandler(ResetButton_Click);
            // 
            // bResetContrast
            // 
            resources.ApplyResources(bResetContrast, "bResetContrast");
            bResetContrast.Name = "bResetContrast";
            bResetContrast.Click += new EventHandler(ResetButton_Click);
            // 
            // bResetGamma
            // 
            resources.ApplyResources(bResetGamma, "bResetGamma");
            bResetGamma.Name = "bResetGamma";
            bResetGamma.Click += new EventHandler(ResetButton_Click);
            // 
            // lbReset
            // 
            lbReset.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(lbReset, "lbReset");
            lbReset.Name = "lbReset";
            // 
            // lbMaxContrast
            // 
            lbMaxContrast.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(lbMaxContrast, "lbMaxContrast");
            lbMaxContrast.Name = "lbMaxContrast";
            // 
            // lbMaxBrightness
            // 
            lbMaxBrightness.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(lbMaxBrightness, "lbMaxBrightness");
            lbMaxBrightness.Name = "lbMaxBrightness";
            // 
            // lbMaxGamma
            // 
            lbMaxGamma.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(lbMaxGamma, "lbMaxGamma");
            lbMaxGamma.Name = "lbMaxGamma";
            // 
            // tbContrast
            // 
            resources.ApplyResources(tbContrast, "tbContrast");
            tbContrast.Maximum = 200;
            tbContrast.Name = "tbContrast";
            tbContrast.TickStyle = TickStyle.None;
            tbContrast.Value = 100;
            tbContrast.Scroll += new EventHandler(trackBar_Scroll);
            tbContrast.KeyPress += new KeyPressEventHandler(trackbar_KeyPress);
            tbContrast.KeyDown += new KeyEventHandler(trackBar_KeyDown);
            tbContrast.KeyUp += new KeyEventHandler(trackBar_KeyUp);
            tbContrast.MouseDown += new MouseEventHandler(trackBar_MouseDown);
            tbContrast.MouseUp += new MouseEventHandler(trackBar_MouseUp);
            // 
            // tbBrightness
            // 
            resources.ApplyResources(tbBrightness, "tbBrightness");
            tbBrightness.Maximum = 100;
            tbBrightness.Minimum = -100;
            tbBrightness.Name = "tbBrightness";
            tbBrightness.TickStyle = TickStyle.None;
            tbBrightness.Scroll += new EventHandler(trackBar_Scroll);
            tbBrightness.KeyPress += new KeyPressEventHandler(trackbar_KeyPress);
            tbBrightness.KeyDown += new KeyEventHandler(trackBar_KeyDown);
            tbBrightness.KeyUp += new KeyEventHandler(trackBar_KeyUp);
            tbBrightness.MouseDown += new MouseEventHandler(trackBar_MouseDown);
            tbBrightness.MouseUp += new MouseEventHandler(trackBar_MouseUp);
            // 
            // tbGamma
            // 
            resources.ApplyResources(tbGamma, "tbGamma");
            tbGamma.Maximum = 60;
            tbGamma.Name = "tbGamma";
            tbGamma.TickStyle = TickStyle.None;
            tbGamma.Value = 20;
            tbGamma.Scroll += new EventHandler(trackBar_Scroll);
            tbGamma.KeyPress += new KeyPressEventHandler(trackbar_KeyPress);
            tbGamma.KeyDown += new KeyEventHandler(trackBar_KeyDown);
            tbGamma.KeyUp += new KeyEventHandler(trackBar_KeyUp);
            tbGamma.MouseDown += new MouseEventHandler(trackBar_MouseDown);
            tbGamma.MouseUp += new MouseEventHandler(trackBar_MouseUp);
            // 
            // lbMinContrast
            // 
            lbMinContrast.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(lbMinContrast, "lbMinContrast");
            lbMinContrast.Name = "lbMinContrast";
            // 
            // lbMinBrightness
            // 
            lbMinBrightness.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(lbMinBrightness, "lbMinBrightness");
            lbMinBrightness.Name = "lbMinBrightness";
            // 
            // lbBrightness
            // 
            lbBrightness.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(lbBrightness, "lbBrightness");
            lbBrightness.Name = "lbBrightness";
            // 
            // lbContrast
            // 
            lbContrast.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(lbContrast, "lbContrast");
            lbContrast.Name = "lbContrast";
            // 
            // lbGamma
            // 
            lbGamma.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(lbGamma, "lbGamma");
            lbGamma.Name = "lbGamma";
            // 
            // cbColourModeSelectionDesktop
            // 
            cbColourModeSelectionDesktop.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(cbColourModeSelectionDesktop, "cbColourModeSelectionDesktop");
            cbColourModeSelectionDesktop.Name = "cbColourModeSelectionDesktop";
            cbColourModeSelectionDesktop.SelectedIndexChanged += new EventHandler(ComboBox_Changed);
            // 
            // lbColourSelection
            // 
            lbColourSelection.FlatStyle = FlatStyle.System;
            resources.ApplyResources(lbColourSelection, "lbColourSelection");
            lbColourSelection.Name = "lbColourSelection";
            // 
            // imgDesktopPreview
            // 
            imgDesktopPreview.ImageStream = (ImageListStreamer)resources.GetObject("imgDesktopPreview.ImageStream");
            imgDesktopPreview.TransparentColor = Color.Transparent;
            imgDesktopPreview.Images.SetKeyName(0, "");
            imgDesktopPreview.Images.SetKeyName(1, "");
            imgDesktopPreview.Images.SetKeyName(2, "");
            // 
            // gbBlackWhiteLevels
            // 
            gbBlackWhiteLevels.Controls.Add(lblBlackAndWhiteDescription);
            gbBlackWhiteLevels.Controls.Add(rbMSMCE);
            gbBlackWhiteLevels.Controls.Add(rbPCStandard);
            gbBlackWhiteLevels.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(gbBlackWhiteLevels, "gbBlackWhiteLevels");
            gbBlackWhiteLevels.Name = "gbBlackWhiteLevels";
            gbBlackWhiteLevels.TabStop = false;
            // 
            // lblBlackAndWhiteDescription
            // 
            lblBlackAndWhiteDescription.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(lblBlackAndWhiteDescription, "lblBlackAndWhiteDescription");
            lblBlackAndWhiteDescription.Name = "lblBlackAndWhiteDescription";
            // 
            // rbMSMCE
            // 
            resources.ApplyResources(rbMSMCE, "rbMSMCE");
            rbMSMCE.Name = "rbMSMCE";
            rbMSMCE.CheckedChanged += new EventHandler(rbBlackAndWhiteSetting_CheckedChanged);
            // 
            // rbPCStandard
            // 
            resources.ApplyResources(rbPCStandard, "rbPCStandard");
            rbPCStandard.Name = "rbPCStandard";
            rbPCStandard.CheckedChanged += new EventHandler(rbBlackAndWhiteSetting_CheckedChanged);
            // 
            // DB_DisplaysColour2Form
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(gbBlackWhiteLevels);
            Controls.Add(gbColourAdjustments);
            Name = "DB_DisplaysColour2Form";
            ((System.ComponentModel.ISupportInitialize)pbCurveDesktop).EndInit();
            ((System.ComponentModel.ISupportInitialize)pbPreviewDesktop).EndInit();
            gbColourAdjustments.ResumeLayout(false);
            gbColourAdjustments.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)tbContrast).EndInit();
            ((System.ComponentModel.ISupportInitialize)tbBrightness).EndInit();
            ((System.ComponentModel.ISupportInitialize)tbGamma).EndInit();
            gbBlackWhiteLevels.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion DESIGNER
    }
}
