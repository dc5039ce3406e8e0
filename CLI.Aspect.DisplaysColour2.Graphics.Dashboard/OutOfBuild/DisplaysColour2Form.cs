/*
 * Edits gamma, brightness and contrast for two views, the desktop and full-screen 3D, each in an
 * all-channels mode or in a red, green or blue mode, and shows the result as a curve plus a sample
 * image. Show binds the control to a tree node's aspect, fills it through Populate and subscribes
 * to change notifications. Each user edit writes requested values into the held snapshot and
 * pushes it with Put, and the notification that follows comes back through AspectValueChanges into
 * Populate, which rearranges the controls and redraws. The handlers share the flags bArrangeUI,
 * bChangingValue, bNotified and bHaveMissed, which stop values set by code from being written back
 * and limit a slider drag to one outstanding update. Double-clicking the 3D preview can start a
 * separate full-screen process that reports back through window messages. Hide or Dispose
 * unsubscribes and drops the aspect references, and Dispose also saves the user's view and
 * colour-mode choices.
 */
namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Dashboard
{
    using VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Component.Client.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.LOG.Foundation;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.IO;
    using System.Resources;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// A UserControl that fills its parent. Every handler that reads sDisplaysColour2 or iRTAspect
    /// depends on Show having run, because both fields are null before the first Show and are set
    /// back to null by CleanUp.
    /// </summary>
    internal sealed class DisplaysColour2Form : UserControl
    {
        private const string fullscreenAppDefault = "Preview_FS.exe";
        private const string FORM_NAME = "DisplaysColour2Form";
        /// <summary>
        /// ArrangeUI writes these same two help page names as string literals rather than through
        /// the constants, so renaming a help page means changing both places.
        /// </summary>
        private const string HELP_FILE_NAME_DESKTOP = "DisplaysColour_Desktop";
        private const string HELP_FILE_NAME_3D = "DisplaysColour_FullScreen_3D";
        /// <summary>
        /// Message codes just above 0x400, the range Windows leaves for a window's own messages.
        /// WndProc compares incoming messages with WM_FULLSCREEN_CLOSED, and it matches the message
        /// that carries the preview window handle by its literal code.
        /// </summary>
        internal const int WM_RENDER_HANDLE = 0x401;
        internal const int WM_APP_TIME = 0x402;
        internal const int WM_READY = 0x403;
        internal const int WM_SHOW_STATUS = 0x404;
        internal const int WM_RENDERING = 0x405;
        internal const int WM_FULLSCREEN_CLOSED = 0x406;
        internal const int WM_TOGGLE = 0x407;
        /// <summary>
        /// True only between DBAspectConnect and DBAspectDisconnect. It gates notifications in
        /// AspectValueChanges, the whole of SetDefaults, and a second subscription.
        /// </summary>
        private bool showing;
        private bool disposed;
        /// <summary>
        /// The latest snapshot accepted by Populate. The Gamma, Brightness and Contrast setters,
        /// Reset, SetDefaults and bReactivate_Click all change its requested values in place and
        /// then push the whole object, so any other pending edit in it goes out at the same time.
        /// </summary>
        private SDisplaysColour2 sDisplaysColour2;
        /// <summary>
        /// The node's aspect. Show casts it to HAspect to reach the snapshot, and the connect and
        /// disconnect methods cast it to HClientCCAA to subscribe and unsubscribe.
        /// </summary>
        private IDBAspect iDBAspect;
        /// <summary>
        /// Set in Show with an 'as' cast, so it is null when the aspect does not provide this
        /// interface. Every Put, SetAllChannel and GetCurvePoints call goes through it.
        /// </summary>
        private IAspect_DisplaysColour2 iRTAspect;
        private IDBTreeNodeLeaf nodeToShow;
        /// <summary>
        /// Created once in the constructor. The same delegate instance is added in DBAspectConnect
        /// and removed in DBAspectDisconnect, which is what makes the removal match the earlier
        /// subscription.
        /// </summary>
        private readonly NotifyCCAA DisplaysColour2NotifyAspectValueChanges;
        /// <summary>
        /// Starts true, so the first slider movement after Show is pushed to the aspect at once
        /// instead of being held back as missed.
        /// </summary>
        private bool bNotified = true;
        /// <summary>
        /// True until the first Populate has laid out the UI. ArrangeUI reads it to decide whether
        /// to set combo box indices, and SetAllChannelSetting reads it to decide whether defaults
        /// may fill the all-channel values.
        /// </summary>
        private bool bInitialize = true;
        /// <summary>
        /// Set while a slider is held by mouse or key, and around the multi-step writes in
        /// ComboBox_Changed and SetDefaults. While it is set, Populate accepts the snapshot but
        /// does not call ArrangeUI.
        /// </summary>
        private bool bChangingValue;
        /// <summary>
        /// Records that at least one slider scroll was skipped by the throttle in trackBar_Scroll.
        /// The mouse-up and key-up handlers then send the final position and clear it.
        /// </summary>
        private bool bHaveMissed;
        /// <summary>
        /// Set by SetDefaults and consumed by the next Populate that runs with bChangingValue
        /// clear.
        /// </summary>
        private bool bAllViewsUpdateNeeded;
        /// <summary>
        /// The source of every localised label, item text and tooltip. The constructor rejects a
        /// null holder before anything else reads it.
        /// </summary>
        private readonly StringHolder stringHolder;
        /// <summary>
        /// A new dialog is created each time the warning is needed. Only its result and its hide
        /// flag are read afterwards.
        /// </summary>
        private DisplaysColour2WarningDlg WarningDlg;
        /// <summary>
        /// Read from and written back to user settings. When true, ComboBox_Changed switches to all
        /// channels without asking.
        /// </summary>
        public bool bHideWarning;
        /// <summary>
        /// Index into imgDesktopPreview. It starts at 0, is advanced by pbPreviewDesktop_Click and
        /// wraps to 0 after the last image.
        /// </summary>
        private int numImage;
        /// <summary>
        /// True only while ArrangeUI is assigning control values. trackBar_Scroll, scrollBar_Scroll
        /// and ComboBox_Changed return without acting while it is set.
        /// </summary>
        private bool bArrangeUI;
        /// <summary>
        /// Cached curve points for each view's picture box. They stay null until UpdatePreview or
        /// the first paint fetches them, and are only replaced when a refresh is requested.
        /// </summary>
        private Point[] CurvePoints3D;
        private Point[] CurvePointsDesktop;
        /// <summary>
        /// Its numeric value doubles as cbDisplaySelection's index, where the desktop entry is
        /// added first. It is loaded from settings, can be forced by ArrangeUI when only one view
        /// is visible, and is swapped briefly inside UpdateBitmap.
        /// </summary>
        private DisplaysColourSelection DisplaySelection;
        private ColourMode ColourMode3D;
        /// <summary>
        /// The default 3D set has one entry, so its combo box is disabled and offers only all
        /// channels unless saved settings supply a longer set.
        /// </summary>
        private string[] ColourMode3DSet = new string[] { "0" };
        private ColourMode ColourModeDesktop;
        /// <summary>
        /// The default desktop set gives all channels, red, green and blue in that order, which is
        /// the order of the codes AddColourModeSelectionItems maps.
        /// </summary>
        private string[] ColourModeDesktopSet = new string[] { "0", "1", "2", "3" };
        /// <summary>
        /// The per-view all-channel values that SetAllChannelSetting records. Reset and
        /// ComboBox_Changed write them back through SetAllChannel, and IsAllChannelSettingChanged
        /// compares requested values against them.
        /// </summary>
        private float AllChannelGammaDesktop;
        private float AllChannelBrightnessDesktop;
        private float AllChannelContrastDesktop;
        private float AllChannelGamma3D;
        private float AllChannelBrightness3D;
        private float AllChannelContrast3D;
        /// <summary>
        /// The 3D sample image after recolouring. UpdateBitmap changes it in place, so each refresh
        /// replaces it with a fresh copy from resources rather than adjusting it again.
        /// </summary>
        private Bitmap curBitmap;
        /// <summary>
        /// Null means no preview process is running. It is set by FullScreenRun and cleared by the
        /// Exited handler, by WM_FULLSCREEN_CLOSED in WndProc and by KillFullScreen.
        /// </summary>
        private Process fullScreenProcess;
        private string FullscreenApp;
        /// <summary>
        /// Stays zero until the preview process posts its window handle. KillFullScreen and
        /// SetFullscreenFocus skip their window calls while it is zero.
        /// </summary>
        private IntPtr wndFullscreen = IntPtr.Zero;
        /// <summary>
        /// The working directory at construction time. FullScreenRun switches back to it before
        /// starting the preview, and pathCurrent holds whatever directory was current just before
        /// that check.
        /// </summary>
        private string pathACE;
        private string pathCurrent;
        private GroupBox gbColourAdjustments;
        private Label lbPicCurve;
        private Label lbColourSelection;
        private ComboBox cbDisplaySelection;
        private Label lbGamma;
        private Label lbContrast;
        private Label lbBrightness;
        private Label lbMinBrightness;
        private Label lbMinContrast;
        /// <summary>
        /// Each of the three values has a track bar, a mirrored vertical scroll bar and a read-only
        /// text box. SetValues and ArrangeUI keep the three in step, with each scroll bar running
        /// opposite to its track bar.
        /// </summary>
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
        private System.ComponentModel.IContainer components;
        private TextBox txtGamma;
        private VScrollBar sbGamma;
        private VScrollBar sbBrightness;
        private TextBox txtBrightness;
        private VScrollBar sbContrast;
        private TextBox txtContrast;
        private ComboBox cbColourModeSelectionDesktop;
        private ComboBox cbColourModeSelection3D;
        private Label lbMinGamma;
        private Button bReactivate;

        /// <summary>
        /// The constructor records the start directory so the full-screen preview can later be
        /// launched from it. It then restores user choices and stays hidden until Show is called.
        /// </summary>
        internal DisplaysColour2Form(StringHolder stringHolder_)
        {
            // The holder is checked first because LoadResources and AddColourModeSelectionItems
            // read labels from it during this constructor.
            if (stringHolder_ == null)
            {
                Services.ReportNullArgumentAndThrowException("stringHolder");
            }
            this.stringHolder = stringHolder_;
            this.showing = false;
            // The delegate is built here, before any Show, so that connect and disconnect always
            // work with the same instance.
            this.DisplaysColour2NotifyAspectValueChanges = new NotifyCCAA(this.AspectValueChanges);
            // Creates every control, so it has to come before GetUserSelection and LoadResources,
            // which fill combo boxes and set tooltips on those controls.
            this.InitializeComponent();
            this.pathACE = Directory.GetCurrentDirectory();
            this.pathCurrent = this.pathACE;
            // Loads the saved view, colour modes, mode sets and warning flag, and fills both
            // colour-mode combo boxes from the sets. The first ArrangeUI later uses these values
            // as combo box indices.
            this.GetUserSelection();
            // Fills the view chooser and sets the first desktop sample image. The image index is
            // still 0 at this point.
            this.LoadResources();
            this.Dock = DockStyle.Fill;
            // The control stays hidden until Show binds it to an aspect. Before that there is no
            // snapshot for the handlers to use.
            base.Hide();
        }

        /// <summary>
        /// Settings are saved before cleanup, and the full-screen process is stopped before
        /// components go away. The disposed flag makes a second call do nothing.
        /// </summary>
        protected override void Dispose(bool isDisposing_)
        {
            if (!this.disposed)
            {
                // The flag is set before any cleanup runs, so the public methods and handlers that
                // check it already throw ObjectDisposedException if they are reached during
                // cleanup.
                this.disposed = true;
                try
                {
                    if (isDisposing_)
                    {
                        // The saved choices come from fields that CleanUp does not clear, so
                        // saving first records the last view and modes the user picked.
                        this.SetUserSelection();
                        // Unsubscribes from the aspect if connected and drops the aspect
                        // references, so no notification reaches the control after its child
                        // controls are gone.
                        this.CleanUp();
                        // Any preview process is closed or killed here. Its errors are only
                        // logged, so the rest of Dispose still runs.
                        this.KillFullScreen();
                        if (this.components != null)
                        {
                            this.components.Dispose();
                            this.components = null;
                        }
                    }
                }
                finally
                {
                    // The base control is always disposed, even when one of the steps above
                    // throws.
                    base.Dispose(isDisposing_);
                }
            }
        }

        /// <summary>
        /// Accepts a newer aspect snapshot and refreshes the UI from it. Snapshots that are not
        /// newer than the one already held are ignored. A null argument, or one that is not an
        /// SDisplaysColour2, is reported and thrown.
        /// </summary>
        private void Populate(SAspect newSAspect_)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("DisplaysColour2Form");
            }
            if (newSAspect_ == null)
            {
                Services.ReportNullArgumentAndThrowException("newSAspect");
            }
            // An 'as' cast, so a snapshot of another type becomes null and is reported by the next
            // check rather than by an invalid cast exception.
            SDisplaysColour2 colour = newSAspect_ as SDisplaysColour2;
            if (colour == null)
            {
                Services.ReportNullObjectAndThrowException("newSDisplaysColour2");
            }
            // Only a newer snapshot is taken. An older or equal one leaves the UI as it is, and
            // bNotified is then not set back to true either.
            if (((SCCAA) colour).IsNewerThan(this.sDisplaysColour2))
            {
                this.sDisplaysColour2 = colour;
                try
                {
                    // The all-channel values must be captured before anything else reads them.
                    // Both the warning check and the reset path compare against them.
                    this.SetAllChannelSetting();
                    // The first snapshot lays out the UI and draws both views without pushing
                    // gamma. Later snapshots only redraw what changed.
                    if (this.bInitialize)
                    {
                        // On this first pass ArrangeUI also sets the three combo box indices,
                        // because bInitialize is still true.
                        this.ArrangeUI(false);
                        // With refresh and repaint both true, each view fetches its curve points.
                        // The 3D call also loads and recolours the sample bitmap. setGamma_ is
                        // false on this first draw.
                        this.UpdatePreview(DisplaysColourSelection.Desktop, false, true, true);
                        this.UpdatePreview(DisplaysColourSelection._3DFullScreen, false, true, true);
                        this.bInitialize = false;
                    }
                    else
                    {
                        // While a slider or key is held, the UI is not rearranged. Rearranging
                        // mid-drag would move the slider under the user's pointer to the last
                        // acknowledged value.
                        if (!this.bChangingValue)
                        {
                            // ArrangeUI here also sets the slider positions from the new snapshot.
                            // This is the step that bChangingValue holds back during a drag.
                            this.ArrangeUI(false);
                            // SetDefaults sets this flag after resetting both views, so both
                            // curves are refreshed once and the flag is cleared.
                            if (this.bAllViewsUpdateNeeded)
                            {
                                this.UpdatePreview(DisplaysColourSelection.Desktop, true, true, true);
                                this.UpdatePreview(DisplaysColourSelection._3DFullScreen, true, true, true);
                                this.bAllViewsUpdateNeeded = false;
                            }
                            else
                            {
                                // The selected view's curve is only redrawn when mode control is
                                // requested for it. Otherwise the curve reflects values the
                                // sliders cannot change.
                                bool requested = DisplaysColourSelection._3DFullScreen == this.DisplaySelection ? this.sDisplaysColour2.FullScreen3D.PRIRETIAModeControl.Requested : this.sDisplaysColour2.Desktop.PRIRETIAModeControl.Requested;
                                if (requested)
                                {
                                    this.UpdatePreview(this.DisplaySelection, true, true, true);
                                }
                            }
                        }
                        // This re-opens the slider throttle in trackBar_Scroll, including when the
                        // update arrived mid-drag.
                        this.bNotified = true;
                    }
                }
                catch (Exception exception)
                {
                    // Any failure while updating the UI is reported through Services. The new
                    // snapshot has already been stored by then.
                    Services.ReportExceptionAndThrowException(exception);
                }
            }
        }

        private void LoadResources()
        {
            try
            {
                ResourceManager manager = new ResourceManager(typeof(DisplaysColour2Form));
                CultureInfo uICulture = Thread.CurrentThread.CurrentUICulture;
                // Items are cleared first, then added with desktop before full-screen 3D, so item
                // index 0 is the desktop view and index 1 the 3D view, matching how
                // DisplaySelection is cast to and from the index.
                this.cbDisplaySelection.Items.Clear();
                this.cbDisplaySelection.Items.Add(this.stringHolder.lblstrDesktop.Text);
                this.cbDisplaySelection.Items.Add(this.stringHolder.lblstrFullScreen3D.Text);
                // numImage is still 0 here, so the first image of the list is shown.
                this.pbPreviewDesktop.Image = this.imgDesktopPreview.Images[this.numImage];
                // Tooltips are registered through the shared dashboard form, not through a ToolTip
                // component on this control. The track bars and their scroll bars share the same
                // tip text.
                IDBForm iDBForm = DBUI.IDBForm;
                iDBForm.AddToolTip(this.pbPreviewDesktop, this.stringHolder.lblstrTTDesktopPreview.Text);
                iDBForm.AddToolTip(this.bReactivate, this.stringHolder.lblstrTTReactivate.Text);
                iDBForm.AddToolTip(this.tbGamma, this.stringHolder.lblstrTTGamaSlider.Text);
                iDBForm.AddToolTip(this.tbBrightness, this.stringHolder.lblstrTTBrightSlider.Text);
                iDBForm.AddToolTip(this.tbContrast, this.stringHolder.lblstrTTContrastSlider.Text);
                iDBForm.AddToolTip(this.sbGamma, this.stringHolder.lblstrTTGamaSlider.Text);
                iDBForm.AddToolTip(this.sbBrightness, this.stringHolder.lblstrTTBrightSlider.Text);
                iDBForm.AddToolTip(this.sbContrast, this.stringHolder.lblstrTTContrastSlider.Text);
                iDBForm.AddToolTip(this.bResetGamma, this.stringHolder.lblstrTTGamaReset.Text);
                iDBForm.AddToolTip(this.bResetBrightness, this.stringHolder.lblstrTTBrightReset.Text);
                iDBForm.AddToolTip(this.bResetContrast, this.stringHolder.lblstrTTContrastReset.Text);
            }
            catch (Exception exception)
            {
                Services.ReportExceptionAndThrowException(exception);
            }
        }

        /// <summary>
        /// Brings visibility, enabled state and slider positions in line with the current snapshot
        /// and view. hasDisplaySelectionChanged_ forces the per-view controls to be swapped even
        /// after initialisation. The method holds bArrangeUI for its duration so that control
        /// events it triggers are ignored.
        /// </summary>
        private void ArrangeUI(bool hasDisplaySelectionChanged_)
        {
            try
            {
                // The flag is raised before any control value changes, so the SelectedIndexChanged
                // and Scroll events raised by the assignments below return early.
                this.bArrangeUI = true;
                // If only one view is visible, the view chooser is hidden and the selection is
                // forced to the visible view. This overrides the saved user choice.
                if (!((SFeature) this.sDisplaysColour2.Desktop).VisibleToPRIRETIA || !((SFeature) this.sDisplaysColour2.FullScreen3D).VisibleToPRIRETIA)
                {
                    // Once hidden, the chooser is not shown again by this method, even if a later
                    // snapshot makes both views visible.
                    this.cbDisplaySelection.Hide();
                    if (((SFeature) this.sDisplaysColour2.Desktop).VisibleToPRIRETIA)
                    {
                        this.DisplaySelection = DisplaysColourSelection.Desktop;
                    }
                    else
                    {
                        this.DisplaySelection = DisplaysColourSelection._3DFullScreen;
                    }
                }
                // The group box that holds every adjustment control follows the selected view's
                // visibility and active state. An inactive view therefore shows its controls
                // greyed out.
                if (this.DisplaySelection == DisplaysColourSelection.Desktop)
                {
                    this.gbColourAdjustments.Visible = ((SFeature) this.sDisplaysColour2.Desktop).VisibleToPRIRETIA;
                    this.gbColourAdjustments.Enabled = ((SFeature) this.sDisplaysColour2.Desktop).Active;
                }
                else
                {
                    this.gbColourAdjustments.Visible = ((SFeature) this.sDisplaysColour2.FullScreen3D).VisibleToPRIRETIA;
                    this.gbColourAdjustments.Enabled = ((SFeature) this.sDisplaysColour2.FullScreen3D).Active;
                }
                // Combo box indices are only set on the first pass. Setting them later would raise
                // ComboBox_Changed while the user is changing them.
                if (this.bInitialize)
                {
                    // These casts assume DisplaysColourSelection and ColourMode values are valid
                    // indices for their boxes. A saved value outside the item range would make the
                    // assignment throw, and the catch below reports it.
                    this.cbDisplaySelection.SelectedIndex = (int) this.DisplaySelection;
                    this.cbColourModeSelectionDesktop.SelectedIndex = (int) this.ColourModeDesktop;
                    this.cbColourModeSelection3D.SelectedIndex = (int) this.ColourMode3D;
                }
                // The per-view controls are swapped only on the first pass or after a view change,
                // not on every snapshot.
                if (this.bInitialize || hasDisplaySelectionChanged_)
                {
                    // Only one of each pair of colour-mode box, preview and curve box is visible
                    // and enabled at a time. RePaintCurves relies on this when it chooses a
                    // drawing routine by DisplaySelection.
                    if (this.DisplaySelection == DisplaysColourSelection.Desktop)
                    {
                        this.cbColourModeSelectionDesktop.Visible = true;
                        this.cbColourModeSelection3D.Visible = false;
                        this.lbPicPreview.Visible = true;
                        this.pbPreviewDesktop.Visible = true;
                        this.pbPreviewDesktop.Enabled = true;
                        this.pbCurveDesktop.Visible = true;
                        this.pbCurveDesktop.Enabled = true;
                        this.pbPreview3D.Visible = false;
                        this.pbPreview3D.Enabled = false;
                        this.pbCurve3D.Visible = false;
                        this.pbCurve3D.Enabled = false;
                    }
                    else
                    {
                        this.cbColourModeSelection3D.Visible = true;
                        this.cbColourModeSelectionDesktop.Visible = false;
                        this.lbPicPreview.Visible = false;
                        this.pbPreviewDesktop.Visible = false;
                        this.pbPreviewDesktop.Enabled = false;
                        this.pbCurveDesktop.Visible = false;
                        this.pbCurveDesktop.Enabled = false;
                        this.pbPreview3D.Visible = true;
                        this.pbPreview3D.Enabled = true;
                        this.pbCurve3D.Visible = true;
                        this.pbCurve3D.Enabled = true;
                    }
                    if (this.nodeToShow != null)
                    {
                        // The help page follows the selected view.
                        this.nodeToShow.HelpRelativeURL = DisplaysColourSelection._3DFullScreen == this.DisplaySelection ? "DisplaysColour_FullScreen_3D" : "DisplaysColour_Desktop";
                    }
                }
                // The sliders and reset buttons only work while mode control is requested for the
                // selected view. Otherwise only the reactivate button is usable.
                bool requested = DisplaysColourSelection._3DFullScreen == this.DisplaySelection ? this.sDisplaysColour2.FullScreen3D.PRIRETIAModeControl.Requested : this.sDisplaysColour2.Desktop.PRIRETIAModeControl.Requested;
                // Reactivate is offered only when mode control is not requested, so it and the
                // sliders are never enabled at the same time.
                this.bReactivate.Enabled = !requested;
                this.tbGamma.Enabled = requested;
                this.sbGamma.Enabled = requested;
                this.bResetGamma.Enabled = requested;
                this.tbBrightness.Enabled = requested;
                this.sbBrightness.Enabled = requested;
                this.bResetBrightness.Enabled = requested;
                this.tbContrast.Enabled = requested;
                this.sbContrast.Enabled = requested;
                this.bResetContrast.Enabled = requested;
                // Gamma to slider position: (gamma - 0.5) * 20 + 0.5, truncated, which is the
                // inverse of SetValues. Gamma 1.0 gives 10.5, stored as 10. Gamma 2.2 gives 34.5,
                // stored as 34.
                this.tbGamma.Value = (int) ((((float) (this.Gamma - 0.5)) * 20f) + 0.5);
                // The scroll bars are set from the track bar values with the same inversions
                // SetValues uses. The two controls must stay mirror images.
                this.sbGamma.Value = 60 - this.tbGamma.Value;
                // The text is rebuilt from the rounded slider position rather than from the aspect
                // value. It therefore shows the step the slider is on, in steps of 0.05.
                this.txtGamma.Text = ((((double) this.tbGamma.Value) / 20.0) + 0.5).ToString("F");
                // The cast truncates toward zero, so brightness 30.7 shows as 30 and -30.7 as -30.
                // Gamma adds 0.5 before truncating, but brightness does not. A value outside
                // -100..100 makes the assignment throw.
                this.tbBrightness.Value = (int) this.Brightness;
                // The brightness scroll bar runs from -100 to 100 as well, so negating keeps it in
                // range. Track bar 30 gives scroll bar -30.
                this.sbBrightness.Value = this.tbBrightness.Value * -1;
                this.txtBrightness.Text = this.tbBrightness.Value.ToString();
                // Contrast is also truncated. A snapshot value of 150.9 puts the slider and the
                // text on 150.
                this.tbContrast.Value = (int) this.Contrast;
                this.sbContrast.Value = 200 - this.tbContrast.Value;
                this.txtContrast.Text = this.tbContrast.Value.ToString();
                // The flag is lowered only on the normal path. From here on, control events raised
                // by the user are acted on again.
                this.bArrangeUI = false;
            }
            catch (Exception exception)
            {
                Services.ReportExceptionAndThrowException(exception);
            }
        }

        /// <summary>
        /// refresh_ refetches the curve points, and for 3D also reloads the sample image and
        /// re-applies the lookup table. rePaint_ invalidates and repaints the picture boxes. A
        /// fresh copy is loaded from resources before applying because UpdateBitmap changes pixels
        /// in place, and applying it twice would stack the adjustments.
        /// </summary>
        private void UpdatePreview(DisplaysColourSelection displaySelection_, bool setGamma_, bool refresh_, bool rePaint_)
        {
            try
            {
                // The full-screen view needs both its curve and its sample image redone, while the
                // desktop view only has a curve. Its preview is a fixed picture.
                if (DisplaysColourSelection._3DFullScreen == displaySelection_)
                {
                    if (refresh_)
                    {
                        // The picture box's client rectangle is passed in, so the points come back
                        // for that box's size and are drawn without further scaling.
                        this.CurvePoints3D = this.iRTAspect.GetCurvePoints(displaySelection_, TypeSettings.Control, this.ColourMode3D, this.pbCurve3D.ClientRectangle);
                        ResourceManager manager = new ResourceManager(typeof(DisplaysColour2Form));
                        this.curBitmap = (Bitmap) manager.GetObject("pbPreview3D.Image");
                        // The Gamma, Brightness and Contrast values used here come from the 3D
                        // settings. UpdateBitmap switches the selection to 3D while it reads them.
                        this.UpdateBitmap(this.curBitmap);
                    }
                    if (rePaint_)
                    {
                        // Control.Refresh invalidates and repaints at once, so the curve and image
                        // are redrawn before this method returns.
                        this.pbCurve3D.Refresh();
                        this.pbPreview3D.Refresh();
                    }
                }
                else
                {
                    if (refresh_)
                    {
                        // The desktop curve is fetched with the desktop colour mode, so switching
                        // between red, green, blue and all channels changes which curve comes
                        // back.
                        this.CurvePointsDesktop = this.iRTAspect.GetCurvePoints(displaySelection_, TypeSettings.Control, this.ColourModeDesktop, this.pbCurveDesktop.ClientRectangle);
                    }
                    if (rePaint_)
                    {
                        this.pbCurveDesktop.Refresh();
                    }
                }
            }
            catch (Exception exception)
            {
                Services.ReportExceptionAndThrowException(exception);
            }
        }

        /// <summary>
        /// Fills a colour-mode box from a list of mode codes: 1 is red, 2 is green, 3 is blue, and
        /// anything else is all channels. Item order follows the list, so index equals ColourMode
        /// only if the list is in enum order. A box with a single entry is disabled.
        /// </summary>
        private void AddColourModeSelectionItems(ComboBox comboBox_, string[] colourModeSet_)
        {
            // Clearing first lets this method refill a box without leaving earlier items behind.
            comboBox_.Items.Clear();
            ResourceManager manager = new ResourceManager(typeof(DisplaysColour2Form));
            foreach (string colourMode in colourModeSet_)
            {
                switch (colourMode)
                {
                    case "1":
                        comboBox_.Items.Add(this.stringHolder.lblstrRed.Text);
                        break;

                    case "2":
                        comboBox_.Items.Add(this.stringHolder.lblstrGreen.Text);
                        break;

                    case "3":
                        comboBox_.Items.Add(this.stringHolder.lblstrBlue.Text);
                        break;

                    // The code "0", and any code that is not 1, 2 or 3, becomes an all-channels
                    // entry. A set such as {"0", "5"} therefore shows all channels twice.
                    default:
                        comboBox_.Items.Add(this.stringHolder.lblstrAllChannels.Text);
                        break;
                }
            }
            // With the default sets, the 3D box gets one item and is disabled, while the desktop
            // box gets four and stays enabled.
            comboBox_.Enabled = comboBox_.Items.Count > 1;
        }

        /// <summary>
        /// Reports whether any requested red, green or blue value in the selected view differs from
        /// its stored all-channel value. Switching to all channels would overwrite such per-channel
        /// settings, so this decides whether the warning is shown.
        /// </summary>
        public bool IsAllChannelSettingChanged()
        {
            try
            {
                // Only the selected view is checked. ComboBox_Changed calls this while that view's
                // colour-mode box is the visible one, so the two agree.
                if (this.DisplaySelection == DisplaysColourSelection.Desktop)
                {
                    // The comparisons are exact float comparisons. For example, with a stored
                    // all-channel gamma of 1.0 and a requested red gamma of 1.05, this returns
                    // true even if every other value matches.
                    if ((((this.sDisplaysColour2.Desktop.GammaRedControl.Requested != this.AllChannelGammaDesktop) || (this.sDisplaysColour2.Desktop.GammaGreenControl.Requested != this.AllChannelGammaDesktop)) || (this.sDisplaysColour2.Desktop.GammaBlueControl.Requested != this.AllChannelGammaDesktop)) || ((this.sDisplaysColour2.Desktop.BrightnessRedControl.Requested != this.AllChannelBrightnessDesktop) || (this.sDisplaysColour2.Desktop.BrightnessGreenControl.Requested != this.AllChannelBrightnessDesktop)))
                    {
                        return true;
                    }
                    if ((this.sDisplaysColour2.Desktop.BrightnessBlueControl.Requested != this.AllChannelBrightnessDesktop) || (this.sDisplaysColour2.Desktop.ContrastRedControl.Requested != this.AllChannelContrastDesktop))
                    {
                        return true;
                    }
                    if ((this.sDisplaysColour2.Desktop.ContrastGreenControl.Requested != this.AllChannelContrastDesktop) || (this.sDisplaysColour2.Desktop.ContrastBlueControl.Requested != this.AllChannelContrastDesktop))
                    {
                        return true;
                    }
                }
                else
                {
                    if ((((this.sDisplaysColour2.FullScreen3D.GammaRedControl.Requested != this.AllChannelGamma3D) || (this.sDisplaysColour2.FullScreen3D.GammaGreenControl.Requested != this.AllChannelGamma3D)) || (this.sDisplaysColour2.FullScreen3D.GammaBlueControl.Requested != this.AllChannelGamma3D)) || ((this.sDisplaysColour2.FullScreen3D.BrightnessRedControl.Requested != this.AllChannelBrightness3D) || (this.sDisplaysColour2.FullScreen3D.BrightnessGreenControl.Requested != this.AllChannelBrightness3D)))
                    {
                        return true;
                    }
                    if ((this.sDisplaysColour2.FullScreen3D.BrightnessBlueControl.Requested != this.AllChannelBrightness3D) || (this.sDisplaysColour2.FullScreen3D.ContrastRedControl.Requested != this.AllChannelContrast3D))
                    {
                        return true;
                    }
                    if ((this.sDisplaysColour2.FullScreen3D.ContrastGreenControl.Requested != this.AllChannelContrast3D) || (this.sDisplaysColour2.FullScreen3D.ContrastBlueControl.Requested != this.AllChannelContrast3D))
                    {
                        return true;
                    }
                }
            }
            catch (Exception exception)
            {
                Services.ReportExceptionAndThrowException(exception);
            }
            // Reached when all nine requested values equal their stored all-channel counterparts.
            return false;
        }

        /// <summary>
        /// Records the per-view all-channel gamma, brightness and contrast. A value is taken only
        /// when red, green and blue currently agree. When they differ, the default is used on the
        /// first snapshot only; after that the previous all-channel value is kept. These values are
        /// what an all-channels reset and the switch back to all channels restore.
        /// </summary>
        private void SetAllChannelSetting()
        {
            try
            {
                // Current values are compared here rather than requested ones, so the all-channel
                // values follow what the aspect reports as applied. For example, current gammas of
                // 1.0, 1.0 and 1.2 leave AllChannelGammaDesktop unchanged after the first
                // snapshot, and on the first snapshot set it to red's default.
                if (this.sDisplaysColour2.Desktop.GammaRedControl.Current == this.sDisplaysColour2.Desktop.GammaGreenControl.Current)
                {
                    if (this.sDisplaysColour2.Desktop.GammaRedControl.Current == this.sDisplaysColour2.Desktop.GammaBlueControl.Current)
                    {
                        this.AllChannelGammaDesktop = this.sDisplaysColour2.Desktop.GammaRedControl.Current;
                    }
                    else if (this.bInitialize)
                    {
                        this.AllChannelGammaDesktop = this.sDisplaysColour2.Desktop.GammaRedControl.Default;
                    }
                }
                else if (this.bInitialize)
                {
                    this.AllChannelGammaDesktop = this.sDisplaysColour2.Desktop.GammaRedControl.Default;
                }
                // The same rule as for gamma, applied to the desktop brightness channels.
                if (this.sDisplaysColour2.Desktop.BrightnessRedControl.Current == this.sDisplaysColour2.Desktop.BrightnessGreenControl.Current)
                {
                    if (this.sDisplaysColour2.Desktop.BrightnessRedControl.Current == this.sDisplaysColour2.Desktop.BrightnessBlueControl.Current)
                    {
                        this.AllChannelBrightnessDesktop = this.sDisplaysColour2.Desktop.BrightnessRedControl.Current;
                    }
                    else if (this.bInitialize)
                    {
                        this.AllChannelBrightnessDesktop = this.sDisplaysColour2.Desktop.BrightnessRedControl.Default;
                    }
                }
                else if (this.bInitialize)
                {
                    this.AllChannelBrightnessDesktop = this.sDisplaysColour2.Desktop.BrightnessRedControl.Default;
                }
                // The same rule, applied to the desktop contrast channels.
                if (this.sDisplaysColour2.Desktop.ContrastRedControl.Current == this.sDisplaysColour2.Desktop.ContrastGreenControl.Current)
                {
                    if (this.sDisplaysColour2.Desktop.ContrastRedControl.Current == this.sDisplaysColour2.Desktop.ContrastBlueControl.Current)
                    {
                        this.AllChannelContrastDesktop = this.sDisplaysColour2.Desktop.ContrastRedControl.Current;
                    }
                    else if (this.bInitialize)
                    {
                        this.AllChannelContrastDesktop = this.sDisplaysColour2.Desktop.ContrastRedControl.Default;
                    }
                }
                else if (this.bInitialize)
                {
                    this.AllChannelContrastDesktop = this.sDisplaysColour2.Desktop.ContrastRedControl.Default;
                }
                // The 3D view is handled the same way with its own fields, so switching views
                // never mixes up the stored values of the two views.
                if (this.sDisplaysColour2.FullScreen3D.GammaRedControl.Current == this.sDisplaysColour2.FullScreen3D.GammaGreenControl.Current)
                {
                    if (this.sDisplaysColour2.FullScreen3D.GammaRedControl.Current == this.sDisplaysColour2.FullScreen3D.GammaBlueControl.Current)
                    {
                        this.AllChannelGamma3D = this.sDisplaysColour2.FullScreen3D.GammaRedControl.Current;
                    }
                    else if (this.bInitialize)
                    {
                        this.AllChannelGamma3D = this.sDisplaysColour2.FullScreen3D.GammaRedControl.Default;
                    }
                }
                else if (this.bInitialize)
                {
                    this.AllChannelGamma3D = this.sDisplaysColour2.FullScreen3D.GammaRedControl.Default;
                }
                if (this.sDisplaysColour2.FullScreen3D.BrightnessRedControl.Current == this.sDisplaysColour2.FullScreen3D.BrightnessGreenControl.Current)
                {
                    if (this.sDisplaysColour2.FullScreen3D.BrightnessRedControl.Current == this.sDisplaysColour2.FullScreen3D.BrightnessBlueControl.Current)
                    {
                        this.AllChannelBrightness3D = this.sDisplaysColour2.FullScreen3D.BrightnessRedControl.Current;
                    }
                    else if (this.bInitialize)
                    {
                        this.AllChannelBrightness3D = this.sDisplaysColour2.FullScreen3D.BrightnessRedControl.Default;
                    }
                }
                else if (this.bInitialize)
                {
                    this.AllChannelBrightness3D = this.sDisplaysColour2.FullScreen3D.BrightnessRedControl.Default;
                }
                if (this.sDisplaysColour2.FullScreen3D.ContrastRedControl.Current == this.sDisplaysColour2.FullScreen3D.ContrastGreenControl.Current)
                {
                    if (this.sDisplaysColour2.FullScreen3D.ContrastRedControl.Current == this.sDisplaysColour2.FullScreen3D.ContrastBlueControl.Current)
                    {
                        this.AllChannelContrast3D = this.sDisplaysColour2.FullScreen3D.ContrastRedControl.Current;
                    }
                    else if (this.bInitialize)
                    {
                        this.AllChannelContrast3D = this.sDisplaysColour2.FullScreen3D.ContrastRedControl.Default;
                    }
                }
                else if (this.bInitialize)
                {
                    this.AllChannelContrast3D = this.sDisplaysColour2.FullScreen3D.ContrastRedControl.Default;
                }
            }
            catch (Exception exception)
            {
                Services.ReportExceptionAndThrowException(exception);
            }
        }

        /// <summary>
        /// Restores the saved view and colour modes, plus whether the warning is hidden. Empty or
        /// missing settings keep the field defaults. Stored numbers are cast straight to the enums,
        /// and a non-numeric value throws in int.Parse.
        /// </summary>
        private void GetUserSelection()
        {
            try
            {
                // The settings key is the same three-part path that SetUserSelection writes, so
                // values round-trip between sessions.
                string[] item = new string[] { "Dashboard", SGraphicsCaste.CasteName, VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared.SDisplaysColour2.AspectName };
                string setting = null;
                // A null or empty result leaves the field at its initialised value. For example, a
                // first run keeps desktop, the default colour modes and the default mode sets.
                setting = Services.ReadSettingFromUser(item, "DisplaysColourSelection");
                if ((setting != null) && !setting.Equals(""))
                {
                    // No range check is made here. The parsed number is later used directly as a
                    // combo box index in ArrangeUI.
                    this.DisplaySelection = (DisplaysColourSelection) int.Parse(setting);
                }
                setting = Services.ReadSettingFromUser(item, "FullScreenColourMode");
                if ((setting != null) && !setting.Equals(""))
                {
                    this.ColourMode3D = (ColourMode) int.Parse(setting);
                }
                setting = Services.ReadSettingFromUser(item, "FullScreenColourMode_SET");
                if ((setting != null) && !setting.Equals(""))
                {
                    // A saved set such as "0,1,2,3" splits into four codes, which
                    // AddColourModeSelectionItems below turns into four items.
                    this.ColourMode3DSet = this.Split(setting, ",");
                }
                setting = Services.ReadSettingFromUser(item, "DesktopColourMode");
                if ((setting != null) && !setting.Equals(""))
                {
                    this.ColourModeDesktop = (ColourMode) int.Parse(setting);
                }
                setting = Services.ReadSettingFromUser(item, "DesktopColourMode_SET");
                if ((setting != null) && !setting.Equals(""))
                {
                    this.ColourModeDesktopSet = this.Split(setting, ",");
                }
                // Read through the dismissable-setting API rather than as a plain string, and
                // written back the same way in SetUserSelection.
                this.bHideWarning = Services.ReadDismissableFromUser(item, "HideWarningMessage");
                // The combo boxes are filled here, before LoadResources and before any snapshot,
                // so ArrangeUI can later set their indices.
                this.AddColourModeSelectionItems(this.cbColourModeSelectionDesktop, this.ColourModeDesktopSet);
                this.AddColourModeSelectionItems(this.cbColourModeSelection3D, this.ColourMode3DSet);
            }
            catch (Exception exception)
            {
                Services.ReportExceptionAndThrowException(exception);
            }
        }

        /// <summary>
        /// Saves the choices read back by GetUserSelection. The mode sets are read there but not
        /// written here.
        /// </summary>
        private void SetUserSelection()
        {
            try
            {
                string[] item = new string[] { "Dashboard", SGraphicsCaste.CasteName, VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared.SDisplaysColour2.AspectName };
                // Enums are stored as their integer values in decimal text, which is the form
                // GetUserSelection parses back with int.Parse.
                Services.WriteSettingFromUser(item, "DisplaysColourSelection", ((int) this.DisplaySelection).ToString());
                Services.WriteSettingFromUser(item, "FullScreenColourMode", ((int) this.ColourMode3D).ToString());
                Services.WriteSettingFromUser(item, "DesktopColourMode", ((int) this.ColourModeDesktop).ToString());
                Services.WriteDismissableFromUser(item, "HideWarningMessage", this.bHideWarning);
            }
            catch (Exception exception)
            {
                Services.ReportExceptionAndThrowException(exception);
            }
        }

        /// <summary>
        /// Reset returns the selected channel's requested value to its current value and pushes it.
        /// In all-channels mode it restores the stored all-channel value through the aspect
        /// instead. The view and colour mode in force at the time choose which control is reset.
        /// </summary>
        private void Reset(ResetType type_)
        {
            try
            {
                // A ResetType value other than the three handled cases falls out of the switch and
                // does nothing.
                switch (type_)
                {
                    case ResetType.Gamma:
                        // Any selection other than full-screen 3D is treated as the desktop view.
                        if (this.DisplaySelection != DisplaysColourSelection._3DFullScreen)
                        {
                            switch (this.ColourModeDesktop)
                            {
                                case ColourMode.Red:
                                    // For example, if red is requested at 1.4 while the aspect
                                    // reports 1.2 as current, red's request goes back to 1.2 and
                                    // the snapshot is pushed. Nothing is redrawn here; the redraw
                                    // comes from the notification that follows.
                                    this.sDisplaysColour2.Desktop.GammaRedControl.Requested = this.sDisplaysColour2.Desktop.GammaRedControl.Current;
                                    this.iRTAspect.Put(this.sDisplaysColour2);
                                    break;

                                case ColourMode.Green:
                                    this.sDisplaysColour2.Desktop.GammaGreenControl.Requested = this.sDisplaysColour2.Desktop.GammaGreenControl.Current;
                                    this.iRTAspect.Put(this.sDisplaysColour2);
                                    break;

                                case ColourMode.Blue:
                                    this.sDisplaysColour2.Desktop.GammaBlueControl.Requested = this.sDisplaysColour2.Desktop.GammaBlueControl.Current;
                                    this.iRTAspect.Put(this.sDisplaysColour2);
                                    break;

                                default:
                                    // All channels are reset to the stored all-channel value
                                    // through SetAllChannel, not to each channel's current value.
                                    // With stored gamma 1.0, all three requests become 1.0.
                                    this.iRTAspect.SetAllChannel(DisplaysColourSelection.Desktop, ColorChannel.Gamma, this.AllChannelGammaDesktop);
                                    break;
                            }
                        }
                        else
                        {
                            switch (this.ColourMode3D)
                            {
                                case ColourMode.Red:
                                    this.sDisplaysColour2.FullScreen3D.GammaRedControl.Requested = this.sDisplaysColour2.FullScreen3D.GammaRedControl.Current;
                                    this.iRTAspect.Put(this.sDisplaysColour2);
                                    break;

                                case ColourMode.Green:
                                    this.sDisplaysColour2.FullScreen3D.GammaGreenControl.Requested = this.sDisplaysColour2.FullScreen3D.GammaGreenControl.Current;
                                    this.iRTAspect.Put(this.sDisplaysColour2);
                                    break;

                                case ColourMode.Blue:
                                    this.sDisplaysColour2.FullScreen3D.GammaBlueControl.Requested = this.sDisplaysColour2.FullScreen3D.GammaBlueControl.Current;
                                    this.iRTAspect.Put(this.sDisplaysColour2);
                                    break;

                                default:
                                    this.iRTAspect.SetAllChannel(DisplaysColourSelection._3DFullScreen, ColorChannel.Gamma, this.AllChannelGamma3D);
                                    break;
                            }
                        }
                        // Each value type returns as soon as its view and mode have been handled.
                        return;

                    // The same pattern as gamma, applied to the brightness controls.
                    case ResetType.Brightness:
                        if (this.DisplaySelection != DisplaysColourSelection._3DFullScreen)
                        {
                            switch (this.ColourModeDesktop)
                            {
                                case ColourMode.Red:
                                    this.sDisplaysColour2.Desktop.BrightnessRedControl.Requested = this.sDisplaysColour2.Desktop.BrightnessRedControl.Current;
                                    this.iRTAspect.Put(this.sDisplaysColour2);
                                    break;

                                case ColourMode.Green:
                                    this.sDisplaysColour2.Desktop.BrightnessGreenControl.Requested = this.sDisplaysColour2.Desktop.BrightnessGreenControl.Current;
                                    this.iRTAspect.Put(this.sDisplaysColour2);
                                    break;

                                case ColourMode.Blue:
                                    this.sDisplaysColour2.Desktop.BrightnessBlueControl.Requested = this.sDisplaysColour2.Desktop.BrightnessBlueControl.Current;
                                    this.iRTAspect.Put(this.sDisplaysColour2);
                                    break;

                                default:
                                    this.iRTAspect.SetAllChannel(DisplaysColourSelection.Desktop, ColorChannel.Brightness, this.AllChannelBrightnessDesktop);
                                    break;
                            }
                        }
                        else
                        {
                            switch (this.ColourMode3D)
                            {
                                case ColourMode.Red:
                                    this.sDisplaysColour2.FullScreen3D.BrightnessRedControl.Requested = this.sDisplaysColour2.FullScreen3D.BrightnessRedControl.Current;
                                    this.iRTAspect.Put(this.sDisplaysColour2);
                                    break;

                                case ColourMode.Green:
                                    this.sDisplaysColour2.FullScreen3D.BrightnessGreenControl.Requested = this.sDisplaysColour2.FullScreen3D.BrightnessGreenControl.Current;
                                    this.iRTAspect.Put(this.sDisplaysColour2);
                                    break;

                                case ColourMode.Blue:
                                    this.sDisplaysColour2.FullScreen3D.BrightnessBlueControl.Requested = this.sDisplaysColour2.FullScreen3D.BrightnessBlueControl.Current;
                                    this.iRTAspect.Put(this.sDisplaysColour2);
                                    break;

                                default:
                                    this.iRTAspect.SetAllChannel(DisplaysColourSelection._3DFullScreen, ColorChannel.Brightness, this.AllChannelBrightness3D);
                                    break;
                            }
                        }
                        return;

                    // The same pattern, applied to the contrast controls.
                    case ResetType.Contrast:
                        if (this.DisplaySelection != DisplaysColourSelection._3DFullScreen)
                        {
                            switch (this.ColourModeDesktop)
                            {
                                case ColourMode.Red:
                                    this.sDisplaysColour2.Desktop.ContrastRedControl.Requested = this.sDisplaysColour2.Desktop.ContrastRedControl.Current;
                                    this.iRTAspect.Put(this.sDisplaysColour2);
                                    break;

                                case ColourMode.Green:
                                    this.sDisplaysColour2.Desktop.ContrastGreenControl.Requested = this.sDisplaysColour2.Desktop.ContrastGreenControl.Current;
                                    this.iRTAspect.Put(this.sDisplaysColour2);
                                    break;

                                case ColourMode.Blue:
                                    this.sDisplaysColour2.Desktop.ContrastBlueControl.Requested = this.sDisplaysColour2.Desktop.ContrastBlueControl.Current;
                                    this.iRTAspect.Put(this.sDisplaysColour2);
                                    break;

                                default:
                                    this.iRTAspect.SetAllChannel(DisplaysColourSelection.Desktop, ColorChannel.Contrast, this.AllChannelContrastDesktop);
                                    break;
                            }
                        }
                        else
                        {
                            switch (this.ColourMode3D)
                            {
                                case ColourMode.Red:
                                    this.sDisplaysColour2.FullScreen3D.ContrastRedControl.Requested = this.sDisplaysColour2.FullScreen3D.ContrastRedControl.Current;
                                    this.iRTAspect.Put(this.sDisplaysColour2);
                                    break;

                                case ColourMode.Green:
                                    this.sDisplaysColour2.FullScreen3D.ContrastGreenControl.Requested = this.sDisplaysColour2.FullScreen3D.ContrastGreenControl.Current;
                                    this.iRTAspect.Put(this.sDisplaysColour2);
                                    break;

                                case ColourMode.Blue:
                                    this.sDisplaysColour2.FullScreen3D.ContrastBlueControl.Requested = this.sDisplaysColour2.FullScreen3D.ContrastBlueControl.Current;
                                    this.iRTAspect.Put(this.sDisplaysColour2);
                                    break;

                                default:
                                    this.iRTAspect.SetAllChannel(DisplaysColourSelection._3DFullScreen, ColorChannel.Contrast, this.AllChannelContrast3D);
                                    break;
                            }
                        }
                        return;
                }
            }
            catch (Exception exception)
            {
                Services.ReportExceptionAndThrowException(exception);
            }
        }

        /// <summary>
        /// Draws a 6 by 6 grid and the desktop curve in the selected channel's colour. Points are
        /// fetched on first paint if UpdatePreview has not yet supplied them.
        /// </summary>
        private void DrawDesktopCurve(Graphics graphics_)
        {
            try
            {
                // A null Graphics draws nothing.
                if (graphics_ != null)
                {
                    graphics_.Clear(Color.Black);
                    Pen pen = new Pen(Color.White, 1f);
                    // Five lines each way divide the box into 6 by 6 cells. For a box 120 pixels
                    // high, the horizontal lines fall at 20, 40, 60, 80 and 100, using integer
                    // division.
                    for (int i = 1; i < 6; i++)
                    {
                        graphics_.DrawLine(pen, new Point(0, (this.pbCurveDesktop.ClientRectangle.Height * i) / 6), new Point(this.pbCurveDesktop.ClientRectangle.Width, (this.pbCurveDesktop.ClientRectangle.Height * i) / 6));
                        graphics_.DrawLine(pen, new Point((this.pbCurveDesktop.ClientRectangle.Width * i) / 6, 0), new Point((this.pbCurveDesktop.ClientRectangle.Width * i) / 6, this.pbCurveDesktop.ClientRectangle.Height));
                    }
                    // The grid is drawn for either view, but the curve is drawn only when the
                    // desktop view is selected.
                    if (this.DisplaySelection == DisplaysColourSelection.Desktop)
                    {
                        Color curveColour;
                        switch (this.ColourModeDesktop)
                        {
                            // All channels and any unmatched mode both draw in white, so only the
                            // single-channel modes get a colour.
                            case ColourMode.Luminance:
                                curveColour = Color.White;
                                break;

                            case ColourMode.Red:
                                curveColour = Color.Red;
                                break;

                            case ColourMode.Green:
                                curveColour = Color.Green;
                                break;

                            case ColourMode.Blue:
                                curveColour = Color.Blue;
                                break;

                            default:
                                curveColour = Color.White;
                                break;
                        }
                        Pen curvePen = new Pen(curveColour, 1f);
                        // Points are fetched here only if no earlier refresh has stored them.
                        // After that, the cached points are reused until UpdatePreview refreshes
                        // them.
                        if (this.CurvePointsDesktop == null)
                        {
                            this.CurvePointsDesktop = this.iRTAspect.GetCurvePoints(DisplaysColourSelection.Desktop, TypeSettings.Control, this.ColourModeDesktop, this.pbCurveDesktop.ClientRectangle);
                        }
                        // Graphics.DrawCurve draws a smooth cardinal spline through the points
                        // rather than straight segments.
                        graphics_.DrawCurve(curvePen, this.CurvePointsDesktop);
                    }
                }
            }
            catch (Exception exception)
            {
                Services.ReportExceptionAndThrowException(exception);
            }
        }

        /// <summary>
        /// Stretches the adjusted sample image onto the whole picture box. On first paint it loads
        /// the image and applies the lookup table.
        /// </summary>
        public void Draw3DPreview(Graphics graphics_)
        {
            try
            {
                if (graphics_ != null)
                {
                    // The three points are the destination's upper-left, upper-right and
                    // lower-left corners, which is how this DrawImage overload places and
                    // stretches the image. The lower-right corner follows from them.
                    Point topLeft = new Point(0, 0);
                    Point topRight = new Point(this.pbPreview3D.Width, 0);
                    Point bottomLeft = new Point(0, this.pbPreview3D.Height);
                    Point[] destPoints = new Point[] { topLeft, topRight, bottomLeft };
                    // Loading and recolouring happen here only on the first paint, before
                    // UpdatePreview has supplied a bitmap. Later paints reuse curBitmap as it is.
                    if (this.curBitmap == null)
                    {
                        ResourceManager manager = new ResourceManager(typeof(DisplaysColour2Form));
                        this.curBitmap = (Bitmap) manager.GetObject("pbPreview3D.Image");
                        this.UpdateBitmap(this.curBitmap);
                    }
                    graphics_.DrawImage(this.curBitmap, destPoints);
                }
            }
            catch (Exception exception)
            {
                Services.ReportExceptionAndThrowException(exception);
            }
        }

        /// <summary>
        /// Same layout as the desktop curve, using the 3D settings and picture box.
        /// </summary>
        public void Draw3DCurve(Graphics graphics_)
        {
            try
            {
                if (graphics_ != null)
                {
                    graphics_.Clear(Color.Black);
                    Pen pen = new Pen(Color.White, 1f);
                    for (int i = 1; i < 6; i++)
                    {
                        // The same 6 by 6 grid as the desktop curve, measured on the 3D picture
                        // box.
                        graphics_.DrawLine(pen, new Point(0, (this.pbCurve3D.ClientRectangle.Height * i) / 6), new Point(this.pbCurve3D.ClientRectangle.Width, (this.pbCurve3D.ClientRectangle.Height * i) / 6));
                        graphics_.DrawLine(pen, new Point((this.pbCurve3D.ClientRectangle.Width * i) / 6, 0), new Point((this.pbCurve3D.ClientRectangle.Width * i) / 6, this.pbCurve3D.ClientRectangle.Height));
                    }
                    // The curve is drawn only when the 3D view is selected, so a paint of this box
                    // in the other view shows only the grid.
                    if (DisplaysColourSelection._3DFullScreen == this.DisplaySelection)
                    {
                        Color curveColour;
                        switch (this.ColourMode3D)
                        {
                            case ColourMode.Luminance:
                                curveColour = Color.White;
                                break;

                            case ColourMode.Red:
                                curveColour = Color.Red;
                                break;

                            case ColourMode.Green:
                                curveColour = Color.Green;
                                break;

                            case ColourMode.Blue:
                                curveColour = Color.Blue;
                                break;

                            default:
                                curveColour = Color.White;
                                break;
                        }
                        Pen curvePen = new Pen(curveColour, 1f);
                        // The points are fetched lazily, with the 3D colour mode, the same way as
                        // the desktop curve.
                        if (this.CurvePoints3D == null)
                        {
                            this.CurvePoints3D = this.iRTAspect.GetCurvePoints(DisplaysColourSelection._3DFullScreen, TypeSettings.Control, this.ColourMode3D, this.pbCurve3D.ClientRectangle);
                        }
                        graphics_.DrawCurve(curvePen, this.CurvePoints3D);
                    }
                }
            }
            catch (Exception exception)
            {
                Services.ReportExceptionAndThrowException(exception);
            }
        }

        /// <summary>
        /// Only the 3D view has a drawn preview. The desktop preview is a plain image.
        /// </summary>
        private void RePaintPreviews(object sender, PaintEventArgs e)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("DisplaysColour2Form");
            }
            try
            {
                // The 3D preview box raises this paint event. Nothing is drawn while the desktop
                // view is selected.
                if (this.DisplaySelection == DisplaysColourSelection._3DFullScreen)
                {
                    this.Draw3DPreview(e.Graphics);
                }
            }
            catch (Exception exception)
            {
                Services.ReportExceptionAndThrowException(exception);
            }
        }

        private void RePaintCurves(object sender, PaintEventArgs e)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("DisplaysColour2Form");
            }
            try
            {
                // Both curve boxes share this handler. The drawing routine is chosen by
                // DisplaySelection rather than by sender, which matches because ArrangeUI keeps
                // only the selected view's curve box visible.
                if (this.DisplaySelection == DisplaysColourSelection.Desktop)
                {
                    this.DrawDesktopCurve(e.Graphics);
                }
                else
                {
                    this.Draw3DCurve(e.Graphics);
                }
            }
            catch (Exception exception)
            {
                Services.ReportExceptionAndThrowException(exception);
            }
        }

        /// <summary>
        /// Slider drags are throttled. Only the first scroll after each aspect notification is
        /// pushed to the aspect. Later scrolls set bHaveMissed, and the final position is then sent
        /// on mouse-up or key-up. Without this, every tick would post a Put before the previous one
        /// had been acknowledged.
        /// </summary>
        private void trackBar_Scroll(object sender, EventArgs e)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("DisplaysColour2Form");
            }
            // bArrangeUI is true while ArrangeUI assigns slider values in code. Those assignments
            // must not be written back to the aspect as user changes.
            if (!this.bArrangeUI)
            {
                try
                {
                    if (this.bNotified)
                    {
                        // The keyboard path also comes through here with the track bar as sender.
                        // The track bar's Name decides which value SetValues changes.
                        TrackBar bar = sender as TrackBar;
                        // SetValues goes through the Gamma, Brightness or Contrast setter, so this
                        // one call already writes the snapshot and pushes it with Put.
                        this.SetValues(bar.Name, bar.Value);
                        // The selected view's curve, and for 3D also its sample image, are redrawn
                        // from the value just written, without waiting for the aspect's
                        // notification.
                        this.UpdatePreview(this.DisplaySelection, true, true, true);
                        // This is cleared here and set again in Populate when the aspect reports
                        // the change. That pairing is what limits a drag to one outstanding
                        // update.
                        this.bNotified = false;
                    }
                    else
                    {
                        this.bHaveMissed = true;
                    }
                }
                catch (Exception exception)
                {
                    Services.ReportExceptionAndThrowException(exception);
                }
            }
        }

        /// <summary>
        /// Applies a track bar position to the aspect and mirrors it onto the text box and the
        /// matching scroll bar. The vertical scroll bars run the opposite way to the track bars, so
        /// each mirrored value is inverted.
        /// </summary>
        private void SetValues(string name_, int value_)
        {
            // The name is the designer's Name of the track bar. Any other name changes nothing.
            switch (name_)
            {
                case "tbGamma":
                    // Gamma position to value: value / 20 + 0.5. Position 10 gives 1.00, 0 gives
                    // 0.50 and 60 gives 3.50.
                    double gamma = ((double) value_) / 20.0;
                    gamma += 0.5;
                    this.Gamma = (float) gamma;
                    // ToString("F") gives two decimals in the current culture, so 1.0 shows as
                    // "1.00" and 1.05 as "1.05".
                    this.txtGamma.Text = gamma.ToString("F");
                    // Inverting against 60 keeps the scroll bar pointing the same way as the track
                    // bar. Track bar 10 gives scroll bar 50.
                    this.sbGamma.Value = 60 - value_;
                    break;

                case "tbBrightness":
                    // The integer position becomes the float brightness as is. Position -45 writes
                    // -45 to the selected channel or channels.
                    this.Brightness = value_;
                    this.txtBrightness.Text = this.Brightness.ToString();
                    // Brightness is inverted by sign, so track bar 30 gives scroll bar -30.
                    this.sbBrightness.Value = value_ * -1;
                    break;

                case "tbContrast":
                    // Position 150 writes contrast 150, which UpdateBitmap maps to a scale of
                    // 1.25.
                    this.Contrast = value_;
                    this.txtContrast.Text = this.Contrast.ToString();
                    // Contrast is inverted against 200, so track bar 150 gives scroll bar 50.
                    this.sbContrast.Value = 200 - value_;
                    break;
            }
        }

        /// <summary>
        /// Marks a drag in progress so Populate will not move the sliders. Scroll bars share this
        /// handler.
        /// </summary>
        private void trackBar_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("DisplaysColour2Form");
            }
            // Until the matching mouse-up, Populate stores incoming snapshots but does not move
            // the sliders.
            this.bChangingValue = true;
        }

        private void trackBar_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("DisplaysColour2Form");
            }
            // Flushes the position from the last throttled scroll, so the final slider value is
            // always applied.
            if (this.bHaveMissed)
            {
                // For a scroll bar the cast yields null and no value is sent. scrollBar_Scroll
                // never sets bHaveMissed, because it writes every change at once.
                TrackBar bar = sender as TrackBar;
                if (bar != null)
                {
                    // The last position is written to the aspect, but there is no UpdatePreview
                    // call here. The curve is redrawn when the resulting notification reaches
                    // Populate.
                    this.SetValues(bar.Name, bar.Value);
                }
                this.bHaveMissed = false;
            }
            // Populate may move the sliders again from here on. The next accepted snapshot brings
            // them to the value the aspect reports.
            this.bChangingValue = false;
        }

        /// <summary>
        /// KeyPress carries characters, so these comparisons match the text of the key names rather
        /// than the arrow keys. The key-up handler covers the arrow keys.
        /// </summary>
        private void trackbar_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("DisplaysColour2Form");
            }
            // The pressed character becomes a one-character string, while the key names it is
            // compared with are words such as "Up" or "Home".
            string key = e.KeyChar.ToString();
            if (((((key == Keys.Up.ToString()) || (key == Keys.Right.ToString())) || ((key == Keys.Down.ToString()) || (key == Keys.Left.ToString()))) || (key == Keys.Home.ToString())) || (key == Keys.End.ToString()))
            {
                this.trackBar_Scroll(sender, EventArgs.Empty);
            }
        }

        private void trackBar_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("DisplaysColour2Form");
            }
            // Keyboard navigation starts a change the same way a mouse press does. The matching
            // key-up ends it.
            if (((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Right)) || (((e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Left)) || ((e.KeyCode == Keys.Home) || (e.KeyCode == Keys.End))))
            {
                // Only the six navigation keys start a change. Other keys leave bChangingValue as
                // it is.
                this.bChangingValue = true;
            }
        }

        private void trackBar_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("DisplaysColour2Form");
            }
            if (((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Right)) || (((e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Left)) || ((e.KeyCode == Keys.Home) || (e.KeyCode == Keys.End))))
            {
                // The key-up handler is wired only to track bars, so the cast below receives a
                // track bar.
                if (this.bHaveMissed)
                {
                    TrackBar bar = sender as TrackBar;
                    this.SetValues(bar.Name, bar.Value);
                    this.bHaveMissed = false;
                }
                // Only the navigation keys end the change, so releasing another key while one is
                // held does not let Populate move the slider.
                this.bChangingValue = false;
            }
        }

        private void ComboBox_Changed(object sender, EventArgs e)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("DisplaysColour2Form");
            }
            if (!this.bArrangeUI)
            {
                try
                {
                    // All three combo boxes share this handler, and the switch below tells them
                    // apart by Name.
                    ComboBox box = sender as ComboBox;
                    switch (box.Name)
                    {
                        case "cbDisplaySelection":
                            // SelectedIndex and the DisplaysColourSelection enum share numbering,
                            // with desktop at index 0, so the cast is direct.
                            if (((int) this.DisplaySelection) != this.cbDisplaySelection.SelectedIndex)
                            {
                                this.DisplaySelection = (DisplaysColourSelection) this.cbDisplaySelection.SelectedIndex;
                                // ArrangeUI(true) swaps the per-view controls and sets the sliders
                                // from the newly selected view. The curves are not refetched here;
                                // each view uses the points cached the last time it was refreshed.
                                this.ArrangeUI(true);
                            }
                            break;

                        // Changing the 3D colour mode. Moving to a single channel only redraws,
                        // and the curve is refetched unless the previous mode was all channels.
                        // Moving back to all channels overwrites per-channel values with the
                        // all-channel ones, after a warning unless the user has hidden it.
                        case "cbColourModeSelection3D":
                            if (((int) this.ColourMode3D) != this.cbColourModeSelection3D.SelectedIndex)
                            {
                                // The combo box index is cast straight to ColourMode. The item
                                // order built in AddColourModeSelectionItems must match the enum
                                // order.
                                if (((ColourMode) this.cbColourModeSelection3D.SelectedIndex) != ColourMode.Luminance)
                                {
                                    ColourMode previousMode3D = this.ColourMode3D;
                                    this.ColourMode3D = (ColourMode) this.cbColourModeSelection3D.SelectedIndex;
                                    this.ArrangeUI(false);
                                    // The curve is refetched only when leaving a single-channel
                                    // mode. When leaving all channels the existing points are
                                    // reused.
                                    this.UpdatePreview(this.DisplaySelection, false, previousMode3D != ColourMode.Luminance, true);
                                }
                                else if (!this.bHideWarning && this.IsAllChannelSettingChanged())
                                {
                                    // The dialog is modal and owned by this control. Its hide flag
                                    // is read back after it closes, whether the user accepted or
                                    // cancelled.
                                    this.WarningDlg = new DisplaysColour2WarningDlg(this.bHideWarning);
                                    this.WarningDlg.ShowDialog(this);
                                    this.bHideWarning = this.WarningDlg.bHideWarning;
                                    // If the dialog is cancelled, the combo box returns to the
                                    // previous mode and nothing is written. This assignment raises
                                    // this handler again, but it then sees no change.
                                    if (this.WarningDlg.DialogResult != DialogResult.OK)
                                    {
                                        this.cbColourModeSelection3D.SelectedIndex = (int) this.ColourMode3D;
                                    }
                                    else
                                    {
                                        // The mode is changed before the writes so that the
                                        // notifications they raise are interpreted in all-channels
                                        // mode. For example, with red gamma requested at 1.3 and a
                                        // stored all-channel gamma of 1.0, OK sets all three gamma
                                        // requests to 1.0.
                                        this.ColourMode3D = (ColourMode) this.cbColourModeSelection3D.SelectedIndex;
                                        // bChangingValue is held across the three writes. Aspect
                                        // notifications raised between them would otherwise
                                        // rearrange the UI with a half-applied state.
                                        this.bChangingValue = true;
                                        this.iRTAspect.SetAllChannel(DisplaysColourSelection._3DFullScreen, ColorChannel.Gamma, this.AllChannelGamma3D);
                                        this.iRTAspect.SetAllChannel(DisplaysColourSelection._3DFullScreen, ColorChannel.Brightness, this.AllChannelBrightness3D);
                                        this.iRTAspect.SetAllChannel(DisplaysColourSelection._3DFullScreen, ColorChannel.Contrast, this.AllChannelContrast3D);
                                        // Neither ArrangeUI nor UpdatePreview is called on this
                                        // path. The display catches up on the next Populate that
                                        // arrives after bChangingValue is cleared.
                                        this.bChangingValue = false;
                                    }
                                }
                                else
                                {
                                    // No warning is needed here, either because it is hidden or
                                    // because nothing differs. Writes happen only when per-channel
                                    // values actually differ from the stored ones.
                                    this.ColourMode3D = (ColourMode) this.cbColourModeSelection3D.SelectedIndex;
                                    if (this.IsAllChannelSettingChanged())
                                    {
                                        this.bChangingValue = true;
                                        this.iRTAspect.SetAllChannel(DisplaysColourSelection._3DFullScreen, ColorChannel.Gamma, this.AllChannelGamma3D);
                                        this.iRTAspect.SetAllChannel(DisplaysColourSelection._3DFullScreen, ColorChannel.Brightness, this.AllChannelBrightness3D);
                                        this.iRTAspect.SetAllChannel(DisplaysColourSelection._3DFullScreen, ColorChannel.Contrast, this.AllChannelContrast3D);
                                        this.bChangingValue = false;
                                    }
                                    else
                                    {
                                        this.ArrangeUI(false);
                                        // Nothing is written to the aspect, so the controls are
                                        // rearranged here directly and the curve is repainted from
                                        // its cached points.
                                        this.UpdatePreview(this.DisplaySelection, false, false, true);
                                    }
                                }
                            }
                            break;

                        // Same rules as the 3D mode change above, applied to the desktop view and
                        // its stored all-channel values.
                        case "cbColourModeSelectionDesktop":
                            // The same checks as the 3D mode box, applied to the desktop mode and
                            // the desktop all-channel values.
                            if (((int) this.ColourModeDesktop) != this.cbColourModeSelectionDesktop.SelectedIndex)
                            {
                                if (((ColourMode) this.cbColourModeSelectionDesktop.SelectedIndex) != ColourMode.Luminance)
                                {
                                    ColourMode previousModeDesktop = this.ColourModeDesktop;
                                    this.ColourModeDesktop = (ColourMode) this.cbColourModeSelectionDesktop.SelectedIndex;
                                    this.ArrangeUI(false);
                                    this.UpdatePreview(this.DisplaySelection, false, previousModeDesktop != ColourMode.Luminance, true);
                                }
                                else if (!this.bHideWarning && this.IsAllChannelSettingChanged())
                                {
                                    // The warning check reads the desktop values here, because the
                                    // desktop colour-mode box is only visible while the desktop
                                    // view is selected.
                                    this.WarningDlg = new DisplaysColour2WarningDlg(this.bHideWarning);
                                    this.WarningDlg.ShowDialog(this);
                                    this.bHideWarning = this.WarningDlg.bHideWarning;
                                    if (this.WarningDlg.DialogResult != DialogResult.OK)
                                    {
                                        this.cbColourModeSelectionDesktop.SelectedIndex = (int) this.ColourModeDesktop;
                                    }
                                    else
                                    {
                                        this.ColourModeDesktop = (ColourMode) this.cbColourModeSelectionDesktop.SelectedIndex;
                                        this.bChangingValue = true;
                                        this.iRTAspect.SetAllChannel(DisplaysColourSelection.Desktop, ColorChannel.Gamma, this.AllChannelGammaDesktop);
                                        this.iRTAspect.SetAllChannel(DisplaysColourSelection.Desktop, ColorChannel.Brightness, this.AllChannelBrightnessDesktop);
                                        this.iRTAspect.SetAllChannel(DisplaysColourSelection.Desktop, ColorChannel.Contrast, this.AllChannelContrastDesktop);
                                        this.bChangingValue = false;
                                    }
                                }
                                else
                                {
                                    this.ColourModeDesktop = (ColourMode) this.cbColourModeSelectionDesktop.SelectedIndex;
                                    if (this.IsAllChannelSettingChanged())
                                    {
                                        this.bChangingValue = true;
                                        this.iRTAspect.SetAllChannel(DisplaysColourSelection.Desktop, ColorChannel.Gamma, this.AllChannelGammaDesktop);
                                        this.iRTAspect.SetAllChannel(DisplaysColourSelection.Desktop, ColorChannel.Brightness, this.AllChannelBrightnessDesktop);
                                        this.iRTAspect.SetAllChannel(DisplaysColourSelection.Desktop, ColorChannel.Contrast, this.AllChannelContrastDesktop);
                                        this.bChangingValue = false;
                                    }
                                    else
                                    {
                                        this.ArrangeUI(false);
                                        this.UpdatePreview(this.DisplaySelection, false, false, true);
                                    }
                                }
                            }
                            break;
                    }
                }
                catch (Exception exception)
                {
                    Services.ReportExceptionAndThrowException(exception);
                }
            }
        }

        private void pbPreview3D_DoubleClick(object sender, EventArgs e)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("DisplaysColour2Form");
            }
            // A second double-click while a preview is running does nothing, because FullScreenRun
            // checks for a running process first.
            this.FullScreenRun();
        }

        /// <summary>
        /// Cycles through the sample images, wrapping to the first after the last.
        /// </summary>
        private void pbPreviewDesktop_Click(object sender, EventArgs e)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("DisplaysColour2Form");
            }
            // With three images the index runs 0, 1, 2, 0 and so on.
            this.numImage++;
            if (this.numImage >= this.imgDesktopPreview.Images.Count)
            {
                this.numImage = 0;
            }
            this.pbPreviewDesktop.Image = this.imgDesktopPreview.Images[this.numImage];
        }

        private void ResetButton_Click(object sender, EventArgs e)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("DisplaysColour2Form");
            }
            try
            {
                Button button = sender as Button;
                // The three reset buttons share this handler, and a button with any other name is
                // ignored.
                switch (button.Name)
                {
                    case "bResetGamma":
                        this.Reset(ResetType.Gamma);
                        break;

                    case "bResetBrightness":
                        this.Reset(ResetType.Brightness);
                        break;

                    case "bResetContrast":
                        this.Reset(ResetType.Contrast);
                        break;
                }
            }
            catch (Exception exception)
            {
                Services.ReportExceptionAndThrowException(exception);
            }
        }

        /// <summary>
        /// Scroll bar changes are written to the aspect at once, with no throttle. The handler
        /// returns early while ArrangeUI is setting values, or when the position did not move.
        /// </summary>
        private void scrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("DisplaysColour2Form");
            }
            try
            {
                float value = 0f;
                ScrollBar bar = sender as ScrollBar;
                // A scroll event whose new position equals the current one, such as an arrow press
                // at either end of the range, writes nothing.
                if (this.bArrangeUI || (bar.Value == e.NewValue))
                {
                    return;
                }
                switch (bar.Name)
                {
                    case "sbGamma":
                        // Inverse of the gamma scroll bar mapping: (60 - position) / 20 + 0.5.
                        // Position 50 gives 1.00.
                        value = (float) (((60 - e.NewValue) / 20.0) + 0.5);
                        // Only the aspect is written. The track bar and text box catch up through
                        // ArrangeUI on a later Populate, which is held back while the mouse button
                        // that set bChangingValue is still down.
                        this.Gamma = value;
                        break;

                    case "sbBrightness":
                        // Inverse of the brightness mapping: the sign is flipped back, so position
                        // -30 gives brightness 30.
                        value = e.NewValue * -1;
                        // For example, position 40 gives brightness -40.
                        this.Brightness = value;
                        break;

                    case "sbContrast":
                        // Inverse of the contrast mapping: 200 - position, so position 50 gives
                        // contrast 150.
                        value = 200 - e.NewValue;
                        this.Contrast = value;
                        break;
                }
            }
            catch (Exception exception)
            {
                Services.ReportExceptionAndThrowException(exception);
            }
        }

        /// <summary>
        /// Reactivation only applies to the desktop view. The write is pushed, and the curve is
        /// refreshed on the next Populate.
        /// </summary>
        private void bReactivate_Click(object sender, EventArgs e)
        {
            // In the 3D view the button does nothing.
            if (this.DisplaySelection == DisplaysColourSelection.Desktop)
            {
                // Once the aspect reports mode control as requested, the next Populate's ArrangeUI
                // enables the sliders and disables this button.
                this.sDisplaysColour2.Desktop.PRIRETIAModeControl.Requested = true;
                this.iRTAspect.Put(this.sDisplaysColour2);
                this.UpdatePreview(this.DisplaySelection, true, false, false);
            }
        }

        /// <summary>
        /// Rewrites the pixels of the given bitmap in place through a 256-entry lookup table built
        /// from the full-screen 3D gamma, brightness and contrast. Returns false and leaves the
        /// bitmap untouched when any value is outside the slider ranges. Returns true otherwise,
        /// including when an exception has been reported.
        /// </summary>
        private unsafe bool UpdateBitmap(Bitmap bitmapSrc_)
        {
            try
            {
                // One entry for each possible byte value, so every 8-bit channel level can be
                // looked up directly.
                byte[] lookup = new byte[0x100];
                // The Gamma, Brightness and Contrast properties read whichever view is selected.
                // The selection is switched to full-screen 3D just long enough to read those three
                // values, then put back. The 3D preview therefore always uses 3D settings, even
                // while the desktop view is showing.
                DisplaysColourSelection displaySelection = this.DisplaySelection;
                this.DisplaySelection = DisplaysColourSelection._3DFullScreen;
                float gamma = this.Gamma;
                float brightness = this.Brightness;
                float contrast = this.Contrast;
                // The selection is restored before the range checks, so an early return does not
                // leave the form on the wrong view.
                this.DisplaySelection = displaySelection;
                // These bounds match the track bar ranges: gamma slider 0..60 maps to 0.5..3.5,
                // brightness -100..100, contrast 0..200. A value outside them would build a lookup
                // table the sliders could never produce.
                if ((gamma < 0.5f) || (gamma > 3.5f))
                {
                    return false;
                }
                if ((brightness < -100f) || (brightness > 100f))
                {
                    return false;
                }
                if ((contrast < 0f) || (contrast > 200f))
                {
                    return false;
                }
                // Brightness shifts every output level by brightness * 0.002 * 255. For example,
                // 100 adds 51 levels and -100 removes 51.
                float brightnessOffset = (float) (brightness * 0.002);
                // Contrast scales output levels by contrast * 0.005 + 0.5. So 0 gives 0.5, 100
                // gives 1.0 (unchanged) and 200 gives 1.5.
                float contrastScale = (float) ((contrast * 0.005) + 0.5);
                // Gamma example: with gamma 2.2, contrast 100 and brightness 0, i = 64 gives 255 *
                // (64/255)^(1/2.2) + 0.5, about 136.6. The second step adds 0.5 again, about
                // 137.1, so 137 is stored.
                for (int i = 0; i < 0x100; i++)
                {
                    // The gamma curve is applied first, as 255 * (i/255)^(1/gamma), rounded by
                    // +0.5 and capped at 255. With gamma 1.0 and i = 128 this gives 128.5.
                    double val = Math.Min(255.0, (255.0 * Math.Pow(((double) i) / 255.0, 1.0 / ((double) gamma))) + 0.5);
                    // Contrast and brightness are applied to the gamma result, then rounded and
                    // capped again. With contrast 100 and brightness 0 the 128.5 above becomes
                    // 129.0, stored as 129. The lower clamp follows because a negative brightness
                    // can push dark levels below zero.
                    val = Math.Min(255.0, ((val * contrastScale) + (brightnessOffset * 255.0)) + 0.5);
                    if (val < 0.0)
                    {
                        val = 0.0;
                    }
                    // The cast truncates. The +0.5 added above is what turns this into rounding to
                    // the nearest level.
                    lookup[i] = (byte) val;
                }
                // The bitmap is locked as 24 bits per pixel, so each pixel is three bytes in blue,
                // green, red order. The loop below depends on that layout.
                BitmapData bitmapdata = bitmapSrc_.LockBits(new Rectangle(0, 0, bitmapSrc_.Width, bitmapSrc_.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                // The stride is the byte length of one locked row including padding, and can be
                // larger than the width times three.
                int stride = bitmapdata.Stride;
                byte* pixel = (byte*) bitmapdata.Scan0.ToPointer();
                // Rows are padded to a four-byte stride, so the bytes after the last pixel of each
                // row are skipped rather than treated as pixels. For example, a width of 101 gives
                // 303 pixel bytes, a stride of 304 and 1 byte of padding.
                int padding = stride - (bitmapSrc_.Width * 3);
                for (int y = 0; y < bitmapSrc_.Height; y++)
                {
                    for (int x = 0; x < bitmapSrc_.Width; x++)
                    {
                        // Index 2 is red, 1 is green and 0 is blue in this format. All three use
                        // the same table because the preview applies one setting to every channel.
                        pixel[2] = lookup[pixel[2]];
                        pixel[1] = lookup[pixel[1]];
                        pixel[0] = lookup[pixel[0]];
                        pixel += 3;
                    }
                    pixel += padding;
                }
                // Unlocking writes the changed pixels back into the bitmap that was locked with
                // ReadWrite.
                bitmapSrc_.UnlockBits(bitmapdata);
            }
            catch (Exception exception)
            {
                Services.ReportExceptionAndThrowException(exception);
            }
            return true;
        }

        private string[] Split(string strSplit_, string delimiter_)
        {
            // The delimiter string is turned into separator characters, so "," splits on commas
            // only.
            char[] separator = delimiter_.ToCharArray();
            string[] parts = null;
            int count = 0;
            if ((strSplit_ != null) && (delimiter_ != null))
            {
                try
                {
                    while (true)
                    {
                        // With a limit of 0 Split returns no parts. The limit then grows until it
                        // exceeds the part count. For "0,1,2" the results have 0, 1, 2, 3 and then
                        // 3 parts, and the loop stops holding the full split into "0", "1" and
                        // "2".
                        parts = strSplit_.Split(separator, count);
                        if (count > parts.Length)
                        {
                            break;
                        }
                        count++;
                    }
                }
                catch (Exception exception)
                {
                    // A failure is logged, not rethrown, and the method returns whatever parts
                    // were last produced.
                    Services.LogError("Split :" + exception.Message);
                }
            }
            // Null when the input or delimiter is null.
            return parts;
        }

        private bool FullScreenRunning()
        {
            // Only the reference is tested. The process state is not queried.
            return (this.fullScreenProcess != null);
        }

        /// <summary>
        /// Starts the full-screen preview only when none is running. The working directory is
        /// restored to the start directory first, so a relative executable name resolves there.
        /// </summary>
        public void FullScreenRun()
        {
            if (!this.FullScreenRunning())
            {
                this.FullscreenApp = this.GetFullScreenApp();
                if (this.FullscreenApp != null)
                {
                    // Directory.SetCurrentDirectory changes the working directory of the whole
                    // process, not just of the child that is about to start.
                    this.pathCurrent = Directory.GetCurrentDirectory();
                    if (!this.pathCurrent.Equals(this.pathACE))
                    {
                        Directory.SetCurrentDirectory(this.pathACE);
                    }
                    ProcessStartInfo info = new ProcessStartInfo();
                    info.FileName = this.FullscreenApp;
                    // The child process receives this window's handle so it can post its window
                    // handle and closure back to WndProc, along with the adapter index and display
                    // device name.
                    string arguments = "/h" + this.Handle.ToString() + "/s10/d" + ((BaseAspect) (this.iDBAspect as DBAspect)).Adapter.SAdapter.Index.ToString() + "/a" + (((BaseAspect) (this.iDBAspect as DBAspect)).Adapter.SAdapter as SGraphicsAdapter).DispDeviceName;
                    info.Arguments = arguments;
                    this.fullScreenProcess = Process.Start(info);
                    // Exit events are needed so the process reference is cleared when the user
                    // closes the preview.
                    this.fullScreenProcess.EnableRaisingEvents = true;
                    this.fullScreenProcess.Exited += new EventHandler(this.fullScreenProcess_Exited);
                }
            }
        }

        private string GetFullScreenApp()
        {
            return null;
        }

        private void fullScreenProcess_Exited(object sender, EventArgs e)
        {
            // No SynchronizingObject is set on the process, so Exited is raised on a thread-pool
            // thread and this handler runs off the UI thread.
            this.fullScreenProcess.Close();
            this.fullScreenProcess = null;
        }

        /// <summary>
        /// Asks the preview window to close, waits up to one second, and kills the process if it
        /// has not exited. Errors are logged rather than rethrown because this runs during Dispose.
        /// </summary>
        public void KillFullScreen()
        {
            try
            {
                bool running = this.FullScreenRunning();
                if (running)
                {
                    // Window messages can only be posted once the preview has sent its handle.
                    // Without a handle, only the wait and the kill below apply.
                    if (!this.wndFullscreen.Equals(IntPtr.Zero))
                    {
                        User32API.PostMessage(this.wndFullscreen, 2, 0, 0);
                        User32API.PostMessage(this.wndFullscreen, 0x12, 0, 0);
                    }
                    // Refresh discards cached process information before the process is waited on.
                    this.fullScreenProcess.Refresh();
                    // WaitForExit returns false if the process is still running after 1000
                    // milliseconds, and only then is it killed.
                    bool exited = this.fullScreenProcess.WaitForExit(0x3e8);
                    if (!exited && !this.fullScreenProcess.Equals(null))
                    {
                        this.fullScreenProcess.Kill();
                    }
                    if (this.fullScreenProcess != null)
                    {
                        this.fullScreenProcess.Close();
                        this.fullScreenProcess = null;
                    }
                }
            }
            catch (Exception exception)
            {
                // Logged rather than reported and rethrown, so a failure to stop the preview does
                // not stop Dispose.
                Services.Exception(exception);
            }
        }

        /// <summary>
        /// Brings the preview window to the front. When it belongs to a different thread from the
        /// current foreground window, the input queues are attached around the focus calls and
        /// detached afterwards.
        /// </summary>
        public void SetFullscreenFocus()
        {
            if (!this.wndFullscreen.Equals(IntPtr.Zero) && (this.wndFullscreen != User32API.GetForegroundWindow()))
            {
                // Passing a zero pointer for the process id makes GetWindowThreadProcessId return
                // only the id of the thread that created the window.
                IntPtr foregroundThreadId = User32API.GetWindowThreadProcessId(User32API.GetForegroundWindow(), IntPtr.Zero);
                IntPtr fullscreenThreadId = User32API.GetWindowThreadProcessId(this.wndFullscreen, IntPtr.Zero);
                if (foregroundThreadId != fullscreenThreadId)
                {
                    // While the two input queues are attached, SetForegroundWindow and SetFocus
                    // are applied as if from the foreground thread. The final call with 0 detaches
                    // them again.
                    User32API.AttachThreadInput(foregroundThreadId, fullscreenThreadId, 1);
                    User32API.SetForegroundWindow(this.wndFullscreen);
                    User32API.SetFocus(this.wndFullscreen);
                    User32API.AttachThreadInput(foregroundThreadId, fullscreenThreadId, 0);
                }
                else
                {
                    User32API.SetForegroundWindow(this.wndFullscreen);
                    User32API.SetFocus(this.wndFullscreen);
                }
            }
        }

        /// <summary>
        /// Messages from the preview process: one supplies its window handle, which is then
        /// focused, and WM_FULLSCREEN_CLOSED clears the process reference. Errors are logged and
        /// the message still reaches the base handler.
        /// </summary>
        protected override void WndProc(ref Message aMessage_)
        {
            try
            {
                if (0x408 == aMessage_.Msg)
                {
                    // The handle arrives in WParam. It is kept for KillFullScreen and
                    // SetFullscreenFocus, and the preview is brought to the front straight away.
                    this.wndFullscreen = aMessage_.WParam;
                    this.SetFullscreenFocus();
                }
                if ((WM_FULLSCREEN_CLOSED == aMessage_.Msg) && (this.fullScreenProcess != null))
                {
                    // Only the reference is dropped, which makes FullScreenRunning false so a
                    // later double-click can start a new preview.
                    this.fullScreenProcess = null;
                }
            }
            catch (Exception exception)
            {
                Services.Exception(exception);
            }
            // The base handler runs for every message, including the two handled above and any
            // that caused an exception.
            base.WndProc(ref aMessage_);
        }

        /// <summary>
        /// Binds the form to the node's aspect, shows it, fills it from the current snapshot and
        /// then subscribes to changes. Populating before subscribing means the first fill does not
        /// race a notification. Calling Show twice without Hide throws in DBAspectConnect.
        /// </summary>
        internal void Show(IDBTreeNodeLeaf nodeToShow_)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("DisplaysColour2Form");
            }
            if (nodeToShow_ == null)
            {
                Services.ReportNullArgumentAndThrowException("nodeToShow");
            }
            this.iDBAspect = nodeToShow_.Root.IDBAspect;
            // The aspect interface is taken from the same snapshot that Populate receives two
            // lines later.
            this.iRTAspect = ((HAspect) this.iDBAspect).SAspect.IAspect as IAspect_DisplaysColour2;
            this.nodeToShow = nodeToShow_;
            base.Show();
            // After a Hide the held snapshot has been cleared and bInitialize is already false, so
            // Populate takes its later-snapshot branch.
            this.Populate(((HAspect) this.iDBAspect).SAspect);
            this.DBAspectConnect(this.iDBAspect);
        }

        internal void Hide(IDBTreeNodeLeaf nodeToHide_)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("DisplaysColour2Form");
            }
            if (nodeToHide_ == null)
            {
                Services.ReportNullArgumentAndThrowException("nodeToHide");
            }
            // The node is only null-checked. Whichever node was shown, CleanUp unbinds it.
            this.CleanUp();
        }

        /// <summary>
        /// Restores every requested gamma, brightness and contrast in both views to its default,
        /// and turns desktop mode control back on. The aspect is written only if something
        /// differed. It does nothing until the form is connected.
        /// </summary>
        internal void SetDefaults()
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("DisplaysColour2Form");
            }
            // Without a connection there is no snapshot to edit, so the call returns without
            // changes.
            if (this.showing)
            {
                // Held across the edits so that notifications do not rearrange the UI mid-reset.
                this.bChangingValue = true;
                bool changed = false;
                // Each requested value that differs from its default is set back. For example, a
                // requested 3D red gamma of 1.4 with a default of 1.0 becomes 1.0, and the
                // snapshot will be pushed.
                if (this.sDisplaysColour2.FullScreen3D.GammaRedControl.Requested != this.sDisplaysColour2.FullScreen3D.GammaRedControl.Default)
                {
                    this.sDisplaysColour2.FullScreen3D.GammaRedControl.Requested = this.sDisplaysColour2.FullScreen3D.GammaRedControl.Default;
                    changed = true;
                }
                if (this.sDisplaysColour2.FullScreen3D.GammaGreenControl.Requested != this.sDisplaysColour2.FullScreen3D.GammaGreenControl.Default)
                {
                    this.sDisplaysColour2.FullScreen3D.GammaGreenControl.Requested = this.sDisplaysColour2.FullScreen3D.GammaGreenControl.Default;
                    changed = true;
                }
                if (this.sDisplaysColour2.FullScreen3D.GammaBlueControl.Requested != this.sDisplaysColour2.FullScreen3D.GammaBlueControl.Default)
                {
                    this.sDisplaysColour2.FullScreen3D.GammaBlueControl.Requested = this.sDisplaysColour2.FullScreen3D.GammaBlueControl.Default;
                    changed = true;
                }
                if (this.sDisplaysColour2.FullScreen3D.BrightnessRedControl.Requested != this.sDisplaysColour2.FullScreen3D.BrightnessRedControl.Default)
                {
                    this.sDisplaysColour2.FullScreen3D.BrightnessRedControl.Requested = this.sDisplaysColour2.FullScreen3D.BrightnessRedControl.Default;
                    changed = true;
                }
                if (this.sDisplaysColour2.FullScreen3D.BrightnessGreenControl.Requested != this.sDisplaysColour2.FullScreen3D.BrightnessGreenControl.Default)
                {
                    this.sDisplaysColour2.FullScreen3D.BrightnessGreenControl.Requested = this.sDisplaysColour2.FullScreen3D.BrightnessGreenControl.Default;
                    changed = true;
                }
                if (this.sDisplaysColour2.FullScreen3D.BrightnessBlueControl.Requested != this.sDisplaysColour2.FullScreen3D.BrightnessBlueControl.Default)
                {
                    this.sDisplaysColour2.FullScreen3D.BrightnessBlueControl.Requested = this.sDisplaysColour2.FullScreen3D.BrightnessBlueControl.Default;
                    changed = true;
                }
                if (this.sDisplaysColour2.FullScreen3D.ContrastRedControl.Requested != this.sDisplaysColour2.FullScreen3D.ContrastRedControl.Default)
                {
                    this.sDisplaysColour2.FullScreen3D.ContrastRedControl.Requested = this.sDisplaysColour2.FullScreen3D.ContrastRedControl.Default;
                    changed = true;
                }
                if (this.sDisplaysColour2.FullScreen3D.ContrastGreenControl.Requested != this.sDisplaysColour2.FullScreen3D.ContrastGreenControl.Default)
                {
                    this.sDisplaysColour2.FullScreen3D.ContrastGreenControl.Requested = this.sDisplaysColour2.FullScreen3D.ContrastGreenControl.Default;
                    changed = true;
                }
                if (this.sDisplaysColour2.FullScreen3D.ContrastBlueControl.Requested != this.sDisplaysColour2.FullScreen3D.ContrastBlueControl.Default)
                {
                    this.sDisplaysColour2.FullScreen3D.ContrastBlueControl.Requested = this.sDisplaysColour2.FullScreen3D.ContrastBlueControl.Default;
                    changed = true;
                }
                if (this.sDisplaysColour2.Desktop.GammaRedControl.Requested != this.sDisplaysColour2.Desktop.GammaRedControl.Default)
                {
                    this.sDisplaysColour2.Desktop.GammaRedControl.Requested = this.sDisplaysColour2.Desktop.GammaRedControl.Default;
                    changed = true;
                }
                if (this.sDisplaysColour2.Desktop.GammaGreenControl.Requested != this.sDisplaysColour2.Desktop.GammaGreenControl.Default)
                {
                    this.sDisplaysColour2.Desktop.GammaGreenControl.Requested = this.sDisplaysColour2.Desktop.GammaGreenControl.Default;
                    changed = true;
                }
                if (this.sDisplaysColour2.Desktop.GammaBlueControl.Requested != this.sDisplaysColour2.Desktop.GammaBlueControl.Default)
                {
                    this.sDisplaysColour2.Desktop.GammaBlueControl.Requested = this.sDisplaysColour2.Desktop.GammaBlueControl.Default;
                    changed = true;
                }
                if (this.sDisplaysColour2.Desktop.BrightnessRedControl.Requested != this.sDisplaysColour2.Desktop.BrightnessRedControl.Default)
                {
                    this.sDisplaysColour2.Desktop.BrightnessRedControl.Requested = this.sDisplaysColour2.Desktop.BrightnessRedControl.Default;
                    changed = true;
                }
                if (this.sDisplaysColour2.Desktop.BrightnessGreenControl.Requested != this.sDisplaysColour2.Desktop.BrightnessGreenControl.Default)
                {
                    this.sDisplaysColour2.Desktop.BrightnessGreenControl.Requested = this.sDisplaysColour2.Desktop.BrightnessGreenControl.Default;
                    changed = true;
                }
                if (this.sDisplaysColour2.Desktop.BrightnessBlueControl.Requested != this.sDisplaysColour2.Desktop.BrightnessBlueControl.Default)
                {
                    this.sDisplaysColour2.Desktop.BrightnessBlueControl.Requested = this.sDisplaysColour2.Desktop.BrightnessBlueControl.Default;
                    changed = true;
                }
                if (this.sDisplaysColour2.Desktop.ContrastRedControl.Requested != this.sDisplaysColour2.Desktop.ContrastRedControl.Default)
                {
                    this.sDisplaysColour2.Desktop.ContrastRedControl.Requested = this.sDisplaysColour2.Desktop.ContrastRedControl.Default;
                    changed = true;
                }
                if (this.sDisplaysColour2.Desktop.ContrastGreenControl.Requested != this.sDisplaysColour2.Desktop.ContrastGreenControl.Default)
                {
                    this.sDisplaysColour2.Desktop.ContrastGreenControl.Requested = this.sDisplaysColour2.Desktop.ContrastGreenControl.Default;
                    changed = true;
                }
                if (this.sDisplaysColour2.Desktop.ContrastBlueControl.Requested != this.sDisplaysColour2.Desktop.ContrastBlueControl.Default)
                {
                    this.sDisplaysColour2.Desktop.ContrastBlueControl.Requested = this.sDisplaysColour2.Desktop.ContrastBlueControl.Default;
                    changed = true;
                }
                // Only the desktop view's mode control is switched back on. The 3D mode control is
                // not touched.
                if (!this.sDisplaysColour2.Desktop.PRIRETIAModeControl.Requested)
                {
                    this.sDisplaysColour2.Desktop.PRIRETIAModeControl.Requested = true;
                    changed = true;
                }
                if (changed)
                {
                    // All edits go to the aspect in a single Put rather than one per value.
                    this.iRTAspect.Put(this.sDisplaysColour2);
                }
                this.bChangingValue = false;
                // The next Populate redraws both views, not just the selected one, because both
                // may have changed.
                this.bAllViewsUpdateNeeded = true;
            }
        }

        private void DBAspectConnect(IDBAspect myIDBAspect_)
        {
            if (myIDBAspect_ == null)
            {
                Services.ReportNullArgumentAndThrowException("myIDBAspect");
            }
            // The showing flag guards against subscribing twice, which would deliver each change
            // twice.
            if (this.showing)
            {
                // A second connect is reported and thrown, so a change is never delivered twice to
                // the same control.
                Services.ReportErrorAndThrowException("Attempted to connect more than once");
            }
            else
            {
                // The flag is raised before subscribing, so a notification that arrives during the
                // subscription is already let through by AspectValueChanges.
                this.showing = true;
                ((HClientCCAA) myIDBAspect_).ValueChanges += this.DisplaysColour2NotifyAspectValueChanges;
            }
        }

        private void DBAspectDisconnect(IDBAspect myIDBAspect_)
        {
            if (myIDBAspect_ == null)
            {
                Services.ReportNullArgumentAndThrowException("myIDBAspect");
            }
            if (!this.showing)
            {
                // A disconnect without a matching connect is reported and thrown. CleanUp avoids
                // this by checking showing first.
                Services.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }
            else
            {
                this.showing = false;
                ((HClientCCAA) myIDBAspect_).ValueChanges -= this.DisplaysColour2NotifyAspectValueChanges;
            }
        }

        /// <summary>
        /// The cast happens before the disposed check, but neither throwing path is reached for a
        /// live, connected form with a valid snapshot. Notifications are ignored once disconnected.
        /// </summary>
        private void AspectValueChanges(SCCAA newSCCAA_)
        {
            // The argument arrives as an SCCAA and is cast to SAspect, which is the type Populate
            // takes.
            SAspect aspect = newSCCAA_ as SAspect;
            if (this.disposed)
            {
                throw new ObjectDisposedException("DisplaysColour2Form");
            }
            if (aspect == null)
            {
                Services.ReportNullArgumentAndThrowException("newSAspect");
            }
            if (this.showing)
            {
                this.Populate(aspect);
            }
        }

        /// <summary>
        /// Hides the form and drops all references to the aspect. Unsubscribing happens only if
        /// connected, so calling this from both Hide and Dispose is allowed.
        /// </summary>
        private void CleanUp()
        {
            // The control is hidden first, so nothing visible is left showing values from a
            // snapshot that is about to be dropped.
            base.Hide();
            // From here until the next Show, any handler that reaches the snapshot or iRTAspect
            // would dereference null.
            this.sDisplaysColour2 = null;
            // The aspect is kept in a local because the field is cleared before disconnecting
            // needs it.
            IDBAspect iDBAspect = this.iDBAspect;
            this.iDBAspect = null;
            this.iRTAspect = null;
            this.nodeToShow = null;
            // After a Hide has already disconnected, showing is false, so the call from Dispose
            // skips the disconnect.
            if (this.showing)
            {
                this.DBAspectDisconnect(iDBAspect);
            }
        }

        /// <summary>
        /// The getter reads red when in all-channels mode, because in that mode all three channels
        /// are written together. If a snapshot has unequal channels, all-channels mode still shows
        /// red's value. The setter writes the chosen channel, or all three, and pushes the whole
        /// snapshot at once.
        /// </summary>
        public float Gamma
        {
            get
            {
                // Used only if the colour mode matches no case.
                float requested = 1f;
                // The getter and setter choose the view the same way as the rest of the class:
                // desktop when selected, full-screen 3D for any other value.
                if (this.DisplaySelection == DisplaysColourSelection.Desktop)
                {
                    switch (this.ColourModeDesktop)
                    {
                        case ColourMode.Luminance:
                        case ColourMode.Red:
                            requested = this.sDisplaysColour2.Desktop.GammaRedControl.Requested;
                            break;

                        case ColourMode.Green:
                            requested = this.sDisplaysColour2.Desktop.GammaGreenControl.Requested;
                            break;

                        case ColourMode.Blue:
                            requested = this.sDisplaysColour2.Desktop.GammaBlueControl.Requested;
                            break;
                    }
                }
                else
                {
                    switch (this.ColourMode3D)
                    {
                        case ColourMode.Luminance:
                        case ColourMode.Red:
                            requested = this.sDisplaysColour2.FullScreen3D.GammaRedControl.Requested;
                            break;

                        case ColourMode.Green:
                            requested = this.sDisplaysColour2.FullScreen3D.GammaGreenControl.Requested;
                            break;

                        case ColourMode.Blue:
                            requested = this.sDisplaysColour2.FullScreen3D.GammaBlueControl.Requested;
                            break;
                    }
                }
                return requested;
            }
            set
            {
                // In all-channels mode one write sets all three channels. A value of 1.25 becomes
                // red, green and blue gamma 1.25.
                if (this.DisplaySelection == DisplaysColourSelection.Desktop)
                {
                    switch (this.ColourModeDesktop)
                    {
                        case ColourMode.Luminance:
                            this.sDisplaysColour2.Desktop.GammaRedControl.Requested = value;
                            this.sDisplaysColour2.Desktop.GammaGreenControl.Requested = value;
                            this.sDisplaysColour2.Desktop.GammaBlueControl.Requested = value;
                            break;

                        case ColourMode.Red:
                            this.sDisplaysColour2.Desktop.GammaRedControl.Requested = value;
                            break;

                        case ColourMode.Green:
                            this.sDisplaysColour2.Desktop.GammaGreenControl.Requested = value;
                            break;

                        case ColourMode.Blue:
                            this.sDisplaysColour2.Desktop.GammaBlueControl.Requested = value;
                            break;
                    }
                }
                else
                {
                    switch (this.ColourMode3D)
                    {
                        case ColourMode.Luminance:
                            this.sDisplaysColour2.FullScreen3D.GammaRedControl.Requested = value;
                            this.sDisplaysColour2.FullScreen3D.GammaGreenControl.Requested = value;
                            this.sDisplaysColour2.FullScreen3D.GammaBlueControl.Requested = value;
                            break;

                        case ColourMode.Red:
                            this.sDisplaysColour2.FullScreen3D.GammaRedControl.Requested = value;
                            break;

                        case ColourMode.Green:
                            this.sDisplaysColour2.FullScreen3D.GammaGreenControl.Requested = value;
                            break;

                        case ColourMode.Blue:
                            this.sDisplaysColour2.FullScreen3D.GammaBlueControl.Requested = value;
                            break;
                    }
                }
                // The snapshot is pushed on every set, even when the value did not change or the
                // mode matched no case.
                this.iRTAspect.Put(this.sDisplaysColour2);
            }
        }

        /// <summary>
        /// Same channel rules as Gamma. The fallback of 1 is returned only if the colour mode
        /// matches no case.
        /// </summary>
        public float Brightness
        {
            get
            {
                float requested = 1f;
                if (this.DisplaySelection == DisplaysColourSelection.Desktop)
                {
                    switch (this.ColourModeDesktop)
                    {
                        // All channels reads red, the same as the Gamma getter.
                        case ColourMode.Luminance:
                        case ColourMode.Red:
                            requested = this.sDisplaysColour2.Desktop.BrightnessRedControl.Requested;
                            break;

                        case ColourMode.Green:
                            requested = this.sDisplaysColour2.Desktop.BrightnessGreenControl.Requested;
                            break;

                        case ColourMode.Blue:
                            requested = this.sDisplaysColour2.Desktop.BrightnessBlueControl.Requested;
                            break;
                    }
                }
                else
                {
                    switch (this.ColourMode3D)
                    {
                        case ColourMode.Luminance:
                        case ColourMode.Red:
                            requested = this.sDisplaysColour2.FullScreen3D.BrightnessRedControl.Requested;
                            break;

                        case ColourMode.Green:
                            requested = this.sDisplaysColour2.FullScreen3D.BrightnessGreenControl.Requested;
                            break;

                        case ColourMode.Blue:
                            requested = this.sDisplaysColour2.FullScreen3D.BrightnessBlueControl.Requested;
                            break;
                    }
                }
                return requested;
            }
            set
            {
                if (this.DisplaySelection == DisplaysColourSelection.Desktop)
                {
                    switch (this.ColourModeDesktop)
                    {
                        case ColourMode.Luminance:
                            // In all-channels mode, for example, brightness 20 is written to red,
                            // green and blue.
                            this.sDisplaysColour2.Desktop.BrightnessRedControl.Requested = value;
                            this.sDisplaysColour2.Desktop.BrightnessGreenControl.Requested = value;
                            this.sDisplaysColour2.Desktop.BrightnessBlueControl.Requested = value;
                            break;

                        case ColourMode.Red:
                            this.sDisplaysColour2.Desktop.BrightnessRedControl.Requested = value;
                            break;

                        case ColourMode.Green:
                            this.sDisplaysColour2.Desktop.BrightnessGreenControl.Requested = value;
                            break;

                        case ColourMode.Blue:
                            this.sDisplaysColour2.Desktop.BrightnessBlueControl.Requested = value;
                            break;
                    }
                }
                else
                {
                    switch (this.ColourMode3D)
                    {
                        case ColourMode.Luminance:
                            this.sDisplaysColour2.FullScreen3D.BrightnessRedControl.Requested = value;
                            this.sDisplaysColour2.FullScreen3D.BrightnessGreenControl.Requested = value;
                            this.sDisplaysColour2.FullScreen3D.BrightnessBlueControl.Requested = value;
                            break;

                        case ColourMode.Red:
                            this.sDisplaysColour2.FullScreen3D.BrightnessRedControl.Requested = value;
                            break;

                        case ColourMode.Green:
                            this.sDisplaysColour2.FullScreen3D.BrightnessGreenControl.Requested = value;
                            break;

                        case ColourMode.Blue:
                            this.sDisplaysColour2.FullScreen3D.BrightnessBlueControl.Requested = value;
                            break;
                    }
                }
                // As with Gamma, each set pushes the whole snapshot immediately.
                this.iRTAspect.Put(this.sDisplaysColour2);
            }
        }

        /// <summary>
        /// Same channel rules as Gamma, applied to contrast.
        /// </summary>
        public float Contrast
        {
            get
            {
                // The fallback here is 100, the slider midpoint, where contrast leaves levels
                // unchanged in the preview.
                float requested = 100f;
                if (this.DisplaySelection == DisplaysColourSelection.Desktop)
                {
                    switch (this.ColourModeDesktop)
                    {
                        case ColourMode.Luminance:
                        case ColourMode.Red:
                            requested = this.sDisplaysColour2.Desktop.ContrastRedControl.Requested;
                            break;

                        case ColourMode.Green:
                            requested = this.sDisplaysColour2.Desktop.ContrastGreenControl.Requested;
                            break;

                        case ColourMode.Blue:
                            requested = this.sDisplaysColour2.Desktop.ContrastBlueControl.Requested;
                            break;
                    }
                }
                else
                {
                    switch (this.ColourMode3D)
                    {
                        case ColourMode.Luminance:
                        case ColourMode.Red:
                            requested = this.sDisplaysColour2.FullScreen3D.ContrastRedControl.Requested;
                            break;

                        case ColourMode.Green:
                            requested = this.sDisplaysColour2.FullScreen3D.ContrastGreenControl.Requested;
                            break;

                        case ColourMode.Blue:
                            requested = this.sDisplaysColour2.FullScreen3D.ContrastBlueControl.Requested;
                            break;
                    }
                }
                return requested;
            }
            set
            {
                if (this.DisplaySelection == DisplaysColourSelection.Desktop)
                {
                    switch (this.ColourModeDesktop)
                    {
                        case ColourMode.Luminance:
                            // In all-channels mode contrast 150 is written to all three channels.
                            this.sDisplaysColour2.Desktop.ContrastRedControl.Requested = value;
                            this.sDisplaysColour2.Desktop.ContrastGreenControl.Requested = value;
                            this.sDisplaysColour2.Desktop.ContrastBlueControl.Requested = value;
                            break;

                        case ColourMode.Red:
                            this.sDisplaysColour2.Desktop.ContrastRedControl.Requested = value;
                            break;

                        case ColourMode.Green:
                            this.sDisplaysColour2.Desktop.ContrastGreenControl.Requested = value;
                            break;

                        case ColourMode.Blue:
                            this.sDisplaysColour2.Desktop.ContrastBlueControl.Requested = value;
                            break;
                    }
                }
                else
                {
                    switch (this.ColourMode3D)
                    {
                        case ColourMode.Luminance:
                            this.sDisplaysColour2.FullScreen3D.ContrastRedControl.Requested = value;
                            this.sDisplaysColour2.FullScreen3D.ContrastGreenControl.Requested = value;
                            this.sDisplaysColour2.FullScreen3D.ContrastBlueControl.Requested = value;
                            break;

                        case ColourMode.Red:
                            this.sDisplaysColour2.FullScreen3D.ContrastRedControl.Requested = value;
                            break;

                        case ColourMode.Green:
                            this.sDisplaysColour2.FullScreen3D.ContrastGreenControl.Requested = value;
                            break;

                        case ColourMode.Blue:
                            this.sDisplaysColour2.FullScreen3D.ContrastBlueControl.Requested = value;
                            break;
                    }
                }
                // Every set ends in a Put, so a scroll bar drag sends one update per scroll event.
                this.iRTAspect.Put(this.sDisplaysColour2);
            }
        }

        /// <summary>
        /// Sets the slider ranges: track bars run 0..60 for gamma, -100..100 for brightness and
        /// 0..200 for contrast. Each scroll bar's Maximum is its track bar's maximum plus
        /// LargeChange minus 1, because a user can only scroll to Maximum - LargeChange + 1. So 64
        /// - 5 + 1 = 60, 104 - 5 + 1 = 100 and 204 - 5 + 1 = 200, which keeps the mirrored values
        /// 60 - x, -x and 200 - x within reach. The image list must hold at least three images for
        /// the three SetKeyName calls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(DisplaysColour2Form));
            this.lbPicPreview = new Label();
            this.pbCurveDesktop = new PictureBox();
            this.pbPreviewDesktop = new PictureBox();
            this.lbPicCurve = new Label();
            this.pbCurve3D = new PictureBox();
            this.pbPreview3D = new PictureBox();
            this.gbColourAdjustments = new GroupBox();
            this.bReactivate = new Button();
            this.lbMinGamma = new Label();
            this.cbColourModeSelection3D = new ComboBox();
            this.sbContrast = new VScrollBar();
            this.txtContrast = new TextBox();
            this.sbBrightness = new VScrollBar();
            this.txtBrightness = new TextBox();
            this.sbGamma = new VScrollBar();
            this.txtGamma = new TextBox();
            this.bResetBrightness = new Button();
            this.bResetContrast = new Button();
            this.bResetGamma = new Button();
            this.lbReset = new Label();
            this.lbMaxContrast = new Label();
            this.lbMaxBrightness = new Label();
            this.lbMaxGamma = new Label();
            this.tbContrast = new TrackBar();
            this.tbBrightness = new TrackBar();
            this.tbGamma = new TrackBar();
            this.lbMinContrast = new Label();
            this.lbMinBrightness = new Label();
            this.lbBrightness = new Label();
            this.lbContrast = new Label();
            this.lbGamma = new Label();
            this.cbColourModeSelectionDesktop = new ComboBox();
            this.cbDisplaySelection = new ComboBox();
            this.lbColourSelection = new Label();
            this.imgDesktopPreview = new ImageList(this.components);
            ((ISupportInitialize) this.pbCurveDesktop).BeginInit();
            ((ISupportInitialize) this.pbPreviewDesktop).BeginInit();
            ((ISupportInitialize) this.pbCurve3D).BeginInit();
            ((ISupportInitialize) this.pbPreview3D).BeginInit();
            this.gbColourAdjustments.SuspendLayout();
            ((ISupportInitialize) this.tbContrast).BeginInit();
            ((ISupportInitialize) this.tbBrightness).BeginInit();
            ((ISupportInitialize) this.tbGamma).BeginInit();
            base.SuspendLayout();
            this.lbPicPreview.FlatStyle = FlatStyle.System;
            manager.ApplyResources(this.lbPicPreview, "lbPicPreview");
            this.lbPicPreview.Name = "lbPicPreview";
            manager.ApplyResources(this.pbCurveDesktop, "pbCurveDesktop");
            this.pbCurveDesktop.Name = "pbCurveDesktop";
            this.pbCurveDesktop.TabStop = false;
            this.pbCurveDesktop.Paint += new PaintEventHandler(this.RePaintCurves);
            manager.ApplyResources(this.pbPreviewDesktop, "pbPreviewDesktop");
            this.pbPreviewDesktop.Name = "pbPreviewDesktop";
            this.pbPreviewDesktop.TabStop = false;
            this.pbPreviewDesktop.Click += new EventHandler(this.pbPreviewDesktop_Click);
            this.lbPicCurve.FlatStyle = FlatStyle.System;
            manager.ApplyResources(this.lbPicCurve, "lbPicCurve");
            this.lbPicCurve.Name = "lbPicCurve";
            manager.ApplyResources(this.pbCurve3D, "pbCurve3D");
            this.pbCurve3D.Name = "pbCurve3D";
            this.pbCurve3D.TabStop = false;
            this.pbCurve3D.Paint += new PaintEventHandler(this.RePaintCurves);
            manager.ApplyResources(this.pbPreview3D, "pbPreview3D");
            this.pbPreview3D.Name = "pbPreview3D";
            this.pbPreview3D.TabStop = false;
            this.pbPreview3D.DoubleClick += new EventHandler(this.pbPreview3D_DoubleClick);
            this.pbPreview3D.Paint += new PaintEventHandler(this.RePaintPreviews);
            this.gbColourAdjustments.Controls.Add(this.bReactivate);
            this.gbColourAdjustments.Controls.Add(this.lbMinGamma);
            this.gbColourAdjustments.Controls.Add(this.cbColourModeSelection3D);
            this.gbColourAdjustments.Controls.Add(this.sbContrast);
            this.gbColourAdjustments.Controls.Add(this.txtContrast);
            this.gbColourAdjustments.Controls.Add(this.sbBrightness);
            this.gbColourAdjustments.Controls.Add(this.txtBrightness);
            this.gbColourAdjustments.Controls.Add(this.sbGamma);
            this.gbColourAdjustments.Controls.Add(this.txtGamma);
            this.gbColourAdjustments.Controls.Add(this.bResetBrightness);
            this.gbColourAdjustments.Controls.Add(this.bResetContrast);
            this.gbColourAdjustments.Controls.Add(this.bResetGamma);
            this.gbColourAdjustments.Controls.Add(this.lbReset);
            this.gbColourAdjustments.Controls.Add(this.lbMaxContrast);
            this.gbColourAdjustments.Controls.Add(this.lbMaxBrightness);
            this.gbColourAdjustments.Controls.Add(this.lbMaxGamma);
            this.gbColourAdjustments.Controls.Add(this.tbContrast);
            this.gbColourAdjustments.Controls.Add(this.tbBrightness);
            this.gbColourAdjustments.Controls.Add(this.tbGamma);
            this.gbColourAdjustments.Controls.Add(this.lbMinContrast);
            this.gbColourAdjustments.Controls.Add(this.lbMinBrightness);
            this.gbColourAdjustments.Controls.Add(this.lbBrightness);
            this.gbColourAdjustments.Controls.Add(this.lbContrast);
            this.gbColourAdjustments.Controls.Add(this.lbGamma);
            this.gbColourAdjustments.Controls.Add(this.cbColourModeSelectionDesktop);
            this.gbColourAdjustments.Controls.Add(this.cbDisplaySelection);
            this.gbColourAdjustments.Controls.Add(this.lbColourSelection);
            this.gbColourAdjustments.Controls.Add(this.pbPreviewDesktop);
            this.gbColourAdjustments.Controls.Add(this.pbPreview3D);
            this.gbColourAdjustments.Controls.Add(this.pbCurveDesktop);
            this.gbColourAdjustments.Controls.Add(this.lbPicPreview);
            this.gbColourAdjustments.Controls.Add(this.lbPicCurve);
            this.gbColourAdjustments.Controls.Add(this.pbCurve3D);
            this.gbColourAdjustments.FlatStyle = FlatStyle.System;
            manager.ApplyResources(this.gbColourAdjustments, "gbColourAdjustments");
            this.gbColourAdjustments.Name = "gbColourAdjustments";
            this.gbColourAdjustments.TabStop = false;
            manager.ApplyResources(this.bReactivate, "bReactivate");
            this.bReactivate.Name = "bReactivate";
            this.bReactivate.Click += new EventHandler(this.bReactivate_Click);
            this.lbMinGamma.FlatStyle = FlatStyle.System;
            manager.ApplyResources(this.lbMinGamma, "lbMinGamma");
            this.lbMinGamma.Name = "lbMinGamma";
            this.cbColourModeSelection3D.DropDownStyle = ComboBoxStyle.DropDownList;
            manager.ApplyResources(this.cbColourModeSelection3D, "cbColourModeSelection3D");
            this.cbColourModeSelection3D.Name = "cbColourModeSelection3D";
            manager.ApplyResources(this.sbContrast, "sbContrast");
            this.sbContrast.LargeChange = 5;
            this.sbContrast.Maximum = 0xcc;
            this.sbContrast.Name = "sbContrast";
            this.sbContrast.TabStop = true;
            this.sbContrast.Value = 100;
            this.sbContrast.MouseDown += new MouseEventHandler(this.trackBar_MouseDown);
            this.sbContrast.Scroll += new ScrollEventHandler(this.scrollBar_Scroll);
            this.sbContrast.MouseUp += new MouseEventHandler(this.trackBar_MouseUp);
            manager.ApplyResources(this.txtContrast, "txtContrast");
            this.txtContrast.Name = "txtContrast";
            this.txtContrast.ReadOnly = true;
            this.txtContrast.TabStop = false;
            manager.ApplyResources(this.sbBrightness, "sbBrightness");
            this.sbBrightness.LargeChange = 5;
            this.sbBrightness.Maximum = 0x68;
            this.sbBrightness.Minimum = -100;
            this.sbBrightness.Name = "sbBrightness";
            this.sbBrightness.TabStop = true;
            this.sbBrightness.MouseDown += new MouseEventHandler(this.trackBar_MouseDown);
            this.sbBrightness.Scroll += new ScrollEventHandler(this.scrollBar_Scroll);
            this.sbBrightness.MouseUp += new MouseEventHandler(this.trackBar_MouseUp);
            manager.ApplyResources(this.txtBrightness, "txtBrightness");
            this.txtBrightness.Name = "txtBrightness";
            this.txtBrightness.ReadOnly = true;
            this.txtBrightness.TabStop = false;
            manager.ApplyResources(this.sbGamma, "sbGamma");
            this.sbGamma.LargeChange = 5;
            this.sbGamma.Maximum = 0x40;
            this.sbGamma.Name = "sbGamma";
            this.sbGamma.TabStop = true;
            this.sbGamma.Value = 10;
            this.sbGamma.MouseDown += new MouseEventHandler(this.trackBar_MouseDown);
            this.sbGamma.Scroll += new ScrollEventHandler(this.scrollBar_Scroll);
            this.sbGamma.MouseUp += new MouseEventHandler(this.trackBar_MouseUp);
            manager.ApplyResources(this.txtGamma, "txtGamma");
            this.txtGamma.Name = "txtGamma";
            this.txtGamma.ReadOnly = true;
            this.txtGamma.TabStop = false;
            manager.ApplyResources(this.bResetBrightness, "bResetBrightness");
            this.bResetBrightness.Name = "bResetBrightness";
            this.bResetBrightness.Click += new EventHandler(this.ResetButton_Click);
            manager.ApplyResources(this.bResetContrast, "bResetContrast");
            this.bResetContrast.Name = "bResetContrast";
            this.bResetContrast.Click += new EventHandler(this.ResetButton_Click);
            manager.ApplyResources(this.bResetGamma, "bResetGamma");
            this.bResetGamma.Name = "bResetGamma";
            this.bResetGamma.Click += new EventHandler(this.ResetButton_Click);
            this.lbReset.FlatStyle = FlatStyle.System;
            manager.ApplyResources(this.lbReset, "lbReset");
            this.lbReset.Name = "lbReset";
            this.lbMaxContrast.FlatStyle = FlatStyle.System;
            manager.ApplyResources(this.lbMaxContrast, "lbMaxContrast");
            this.lbMaxContrast.Name = "lbMaxContrast";
            this.lbMaxBrightness.FlatStyle = FlatStyle.System;
            manager.ApplyResources(this.lbMaxBrightness, "lbMaxBrightness");
            this.lbMaxBrightness.Name = "lbMaxBrightness";
            this.lbMaxGamma.FlatStyle = FlatStyle.System;
            manager.ApplyResources(this.lbMaxGamma, "lbMaxGamma");
            this.lbMaxGamma.Name = "lbMaxGamma";
            manager.ApplyResources(this.tbContrast, "tbContrast");
            this.tbContrast.Maximum = 200;
            this.tbContrast.Name = "tbContrast";
            this.tbContrast.TickStyle = TickStyle.None;
            this.tbContrast.Value = 100;
            this.tbContrast.MouseDown += new MouseEventHandler(this.trackBar_MouseDown);
            this.tbContrast.Scroll += new EventHandler(this.trackBar_Scroll);
            this.tbContrast.KeyPress += new KeyPressEventHandler(this.trackbar_KeyPress);
            this.tbContrast.KeyDown += new KeyEventHandler(this.trackBar_KeyDown);
            this.tbContrast.KeyUp += new KeyEventHandler(this.trackBar_KeyUp);
            this.tbContrast.MouseUp += new MouseEventHandler(this.trackBar_MouseUp);
            manager.ApplyResources(this.tbBrightness, "tbBrightness");
            this.tbBrightness.Maximum = 100;
            this.tbBrightness.Minimum = -100;
            this.tbBrightness.Name = "tbBrightness";
            this.tbBrightness.TickStyle = TickStyle.None;
            this.tbBrightness.MouseDown += new MouseEventHandler(this.trackBar_MouseDown);
            this.tbBrightness.Scroll += new EventHandler(this.trackBar_Scroll);
            this.tbBrightness.KeyPress += new KeyPressEventHandler(this.trackbar_KeyPress);
            this.tbBrightness.KeyDown += new KeyEventHandler(this.trackBar_KeyDown);
            this.tbBrightness.KeyUp += new KeyEventHandler(this.trackBar_KeyUp);
            this.tbBrightness.MouseUp += new MouseEventHandler(this.trackBar_MouseUp);
            manager.ApplyResources(this.tbGamma, "tbGamma");
            this.tbGamma.Maximum = 60;
            this.tbGamma.Name = "tbGamma";
            this.tbGamma.TickStyle = TickStyle.None;
            this.tbGamma.Value = 20;
            this.tbGamma.MouseDown += new MouseEventHandler(this.trackBar_MouseDown);
            this.tbGamma.Scroll += new EventHandler(this.trackBar_Scroll);
            this.tbGamma.KeyPress += new KeyPressEventHandler(this.trackbar_KeyPress);
            this.tbGamma.KeyDown += new KeyEventHandler(this.trackBar_KeyDown);
            this.tbGamma.KeyUp += new KeyEventHandler(this.trackBar_KeyUp);
            this.tbGamma.MouseUp += new MouseEventHandler(this.trackBar_MouseUp);
            this.lbMinContrast.FlatStyle = FlatStyle.System;
            manager.ApplyResources(this.lbMinContrast, "lbMinContrast");
            this.lbMinContrast.Name = "lbMinContrast";
            this.lbMinBrightness.FlatStyle = FlatStyle.System;
            manager.ApplyResources(this.lbMinBrightness, "lbMinBrightness");
            this.lbMinBrightness.Name = "lbMinBrightness";
            this.lbBrightness.FlatStyle = FlatStyle.System;
            manager.ApplyResources(this.lbBrightness, "lbBrightness");
            this.lbBrightness.Name = "lbBrightness";
            this.lbContrast.FlatStyle = FlatStyle.System;
            manager.ApplyResources(this.lbContrast, "lbContrast");
            this.lbContrast.Name = "lbContrast";
            this.lbGamma.FlatStyle = FlatStyle.System;
            manager.ApplyResources(this.lbGamma, "lbGamma");
            this.lbGamma.Name = "lbGamma";
            this.cbColourModeSelectionDesktop.DropDownStyle = ComboBoxStyle.DropDownList;
            manager.ApplyResources(this.cbColourModeSelectionDesktop, "cbColourModeSelectionDesktop");
            this.cbColourModeSelectionDesktop.Name = "cbColourModeSelectionDesktop";
            this.cbColourModeSelectionDesktop.SelectedIndexChanged += new EventHandler(this.ComboBox_Changed);
            this.cbDisplaySelection.DropDownStyle = ComboBoxStyle.DropDownList;
            manager.ApplyResources(this.cbDisplaySelection, "cbDisplaySelection");
            this.cbDisplaySelection.Name = "cbDisplaySelection";
            this.cbDisplaySelection.SelectedIndexChanged += new EventHandler(this.ComboBox_Changed);
            this.lbColourSelection.FlatStyle = FlatStyle.System;
            manager.ApplyResources(this.lbColourSelection, "lbColourSelection");
            this.lbColourSelection.Name = "lbColourSelection";
            this.imgDesktopPreview.ImageStream = (ImageListStreamer) manager.GetObject("imgDesktopPreview.ImageStream");
            this.imgDesktopPreview.TransparentColor = Color.Transparent;
            this.imgDesktopPreview.Images.SetKeyName(0, "");
            this.imgDesktopPreview.Images.SetKeyName(1, "");
            this.imgDesktopPreview.Images.SetKeyName(2, "");
            manager.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.gbColourAdjustments);
            this.Name = "DisplaysColour2Form";
            ((ISupportInitialize) this.pbCurveDesktop).EndInit();
            ((ISupportInitialize) this.pbPreviewDesktop).EndInit();
            ((ISupportInitialize) this.pbCurve3D).EndInit();
            ((ISupportInitialize) this.pbPreview3D).EndInit();
            this.gbColourAdjustments.ResumeLayout(false);
            this.gbColourAdjustments.PerformLayout();
            ((ISupportInitialize) this.tbContrast).EndInit();
            ((ISupportInitialize) this.tbBrightness).EndInit();
            ((ISupportInitialize) this.tbGamma).EndInit();
            base.ResumeLayout(false);
        }
    }
}
