/*
 * Shows and edits the video display mode on a wizard page, for the clone and extended desktops and
 * for how video is scaled in theater mode. The constructor builds the combo box items once, based
 * on the aspect and a dashboard setting. Populate then loads an SMMVideo, and UpdateUI maps its
 * requested display-mode code and the low nibble of its theater settings onto the combo boxes and
 * radio buttons, with change handling switched off. User changes go through cbSelectedIndexChanged
 * and handleEvent to SetDisplayModeFromClone or SetDisplayModeFromExtended, which rebuild the code
 * from both combo indexes and write it back with IAspect.Put. rbSource_CheckedChanged does the
 * same for scaling, and the shared fields cloneMode, extendedMode and overlayDisplay decide which
 * preview images UpdateBitmaps shows.
 */
namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Wizard
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;

    using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
    using VELVIVEX.CLI.Component.Wizard.Shared;
    using VELVIVEX.CLI.Component.Wizard.Shared.Private;
    using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.ResourceManagement.Foundation.Private;
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.LOG.Foundation.Private;
    using VELVIVEX.CLI.Component.Client.Shared.Private;
    using VELVIVEX.CLI.Caste.Graphics.Shared;

    /// <summary>
    /// VideoDisplayMode class contains Video Display Mode UI related information.
    /// </summary>
    public class VideoDisplayMode : UserControl
    {
        /// <summary>
        /// Source of the preview bitmaps. UpdateBitmaps uses images 0 to 3 of ImageListOTM.
        /// </summary>
        private readonly  ImagesList imagesList;

        /// <summary>
        /// Contains or inherits information that proecess the MMVideo UI
        /// </summary>
        private SMMVideo sMMVideo = null;

        /// <summary>
        /// Contains or inherits information sent from application plugin to wizard plugin.
        /// </summary>
        private readonly  IWZForm iWZForm = null;

        /// <summary>
        /// Contains or inherits information sent from application plugin to wizard plugin.
        /// </summary>
        private IWZAspect iWZAspect = null;

        /// <summary>
        /// Contains or inherits information sent from application plugin to wizard plugin.
        /// </summary>
        private WZ_MMVideo wizardAspect = null;

        /// <summary>
        /// Holds the localized strings used by this page.
        /// </summary>
        private StringHolder sh;

        /// <summary>
        /// Contains display modes like this
        /// Standard Mode
        /// Theater Mode
        /// Same on all
        /// Invalid
        /// </summary>
        private enum DisplayMode
        {
            /// <summary>
            /// The numeric order matters: combo indexes are turned into these values by subtraction
            /// (2 - index when the "same on all" item is listed, else 1 - index), and back again.
            /// Reordering the members would break both directions.
            /// </summary>
            Standard,
            Theater,
            SameOnAll,
            Invalid
        }

        /// <summary>
        /// Contains display modes like this
        /// Clone Mode
        /// Extended Mode
        /// </summary>
        private enum OverlayDisplay
        {
            /// <summary>
            /// cbSelectedIndexChanged casts 0 or 1 to this enum, so Clone must stay 0 and Extended
            /// 1.
            /// </summary>
            Clone,
            Extended
        }

        /// <summary>
        /// setting for combo box selected index changed event
        /// </summary>
        private bool isComboBoxEventEnabled = true;

        /// <summary>
        /// Determines whether the extended mode is supported by platform.
        /// </summary>
        private bool isExtendedSupported;

        /// <summary>
        /// Mode of the Clone Window
        /// </summary>
        DisplayMode cloneMode;

        /// <summary>
        /// Mode of the Extended Window
        /// </summary>
        DisplayMode extendedMode;

        /// <summary>
        /// Name of the Clone mode 
        /// </summary>
        private string cloneModeText;

        /// <summary>
        /// Name of the Extended mode
        /// </summary>
        private string extendedDesktop;

        /// <summary>
        /// Name of the Second Display
        /// </summary>
        private string secondDisplay;

        /// <summary>
        /// enum for overlay display mode 
        /// </summary>
        OverlayDisplay overlayDisplay;

        /// <summary>
        /// setting for if feature active
        /// </summary>
        private bool featureActive = true;

        /// <summary>
        /// feature is dispose
        /// </summary>
        private bool isDisposed = false;

        /// <summary>
        /// Registry settings
        /// </summary>
        private bool hideSameOnAllVideo;

        /// <summary>
        /// Adapter of the current aspect. EnableExtendedMode reads it, and Populate reloads the
        /// MMVideo aspect from its IAdapter.
        /// </summary>
        private SGraphicsAdapter curAdapter;
        #region Windows Form Controls

        /// <summary>
        /// The designer-created controls below are built in InitializeComponent. lblSecond's text
        /// is rewritten at run time by UpdateUI, UpdateBitmaps and the Enter handlers.
        /// </summary>
        private Label lblPrompt;
        private GroupBox gbSettings;
        private Label lblCloneMode;
        private Label lblExtendedMode;
        private ComboBox cbCloneMode;
        private ComboBox cbExtendedMode;
        private Label lblTheaterMode;
        private RadioButton rbSource;
        private RadioButton rbResize;
        private PictureBox pbMain;
        private PictureBox pbSecond;
        private Label lblMain;
        private Label lblSecond;

        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        #region Functions

        /// <summary>
        /// The order of steps matters: sh and sMMVideo must be set before LoadResources, because it
        /// reads sh's strings and sMMVideo.sameOnAllAsStandard to build the combo items.
        /// </summary>
        internal VideoDisplayMode(IWZAspect _IWZAspect, StringHolder s)
        {
            InitializeComponent();

            // Applies this control's localized resources after the designer layout has been
            // created.
            ResourceManager.ApplyResources(this);
            
            imagesList = new ImagesList();
            sh = s;

            iWZAspect = _IWZAspect;

            wizardAspect = iWZAspect as WZ_MMVideo;
            curAdapter = iWZAspect.Adapter.SAdapter as SGraphicsAdapter;
            // The "HideSameOnAllVideo" value under "Dashboard" removes the "same on all" choice
            // from the clone combo, unless sameOnAllAsStandard clears it below.
            hideSameOnAllVideo = Services.TRUE(Settings.ReadSetting(
                new []{"Dashboard"}, "HideSameOnAllVideo"));

            // The form comes from a static property rather than from the aspect. It is used for
            // tooltips and for re-skinning the preview picture boxes.
            iWZForm = VELVIVEX.CLI.Component.Wizard.Shared.Private.WZUI.IWZForm;

            this.sMMVideo = iWZAspect.SAspect as SMMVideo;
            // Snapshot of the feature's active state; UpdateUI refreshes it on each call.
            featureActive = sMMVideo.Active;

            // When sameOnAllAsStandard is set, the hide setting is cleared. The "same on all" item
            // is still left out, because every check also tests sameOnAllAsStandard.
            if (sMMVideo.sameOnAllAsStandard)
                hideSameOnAllVideo = false;

            // Builds the combo items a single time. Later Populate calls replace sMMVideo but do
            // not rebuild the lists.
            LoadResources();
            wizardAspect.InitializeTimer();

            this.iWZForm.AddToolTip(cbCloneMode, sh.lblstrTTCloneMode.Text);
            this.iWZForm.AddToolTip(cbExtendedMode, sh.lblstrTTExtendedMode.Text);
            this.iWZForm.AddToolTip(rbSource, sh.lblstrTTSourceVideo.Text);
            this.iWZForm.AddToolTip(rbResize, sh.lblstrTTFullScreen.Text);
        }

        /// <summary>
        /// Populate the page from the given aspect.
        /// </summary>
        /// <param name="_IWZAspect">Instance of IWZAspect object</param>
        /// <param name="showControls">Setting display controls</param>
        internal void Populate(IWZAspect _IWZAspect, bool showControls)
        {
            // Replaces the aspect, wizard aspect and adapter for this showing, then reloads the
            // data before UpdateUI maps it onto the controls.
            iWZAspect = _IWZAspect;
            wizardAspect = iWZAspect as WZ_MMVideo;
            wizardAspect.InitializeTimer();
            curAdapter = iWZAspect.Adapter.SAdapter as SGraphicsAdapter;
            // Fetched from the adapter on each show, as the adjustments step does: the aspect's
            // SAspect holds the values read when the wizard started.
            this.sMMVideo = curAdapter.IAdapter.GetSAspect("MMVideo") as SMMVideo;

            UpdateUI(true);

            this.Visible = true;
            BringToFront();
            Show();
        }

        /// <summary>
        /// Shows the page again with an aspect supplied by the caller. Unlike the other overload,
        /// it keeps the current adapter and wizard aspect and does not bring the page to the front.
        /// </summary>
        internal void Populate(SAspect newSAspect)
        {
            this.sMMVideo = newSAspect as SMMVideo;
            UpdateUI(true);

            this.Visible = true;
            Show();
        }

        /// <summary>
        /// load localized strings
        /// </summary>
        void LoadResources()
        {
            // Clone combo layout: ["same on all", fullscreen, standard-or-dual] when the "same on
            // all" item is shown, otherwise [fullscreen, standard-or-dual]. Every index conversion
            // in this class depends on this order.
            cbCloneMode.Items.Clear();
            // The last clone item reads as the dual-mode text when sameOnAllAsStandard is set, and
            // as the standard text otherwise.
            string sameModeText = (sMMVideo.sameOnAllAsStandard ? sh.lblstrDualMode.Text : sh.lblstrStandard.Text);
            if (!hideSameOnAllVideo && (!sMMVideo.sameOnAllAsStandard))
            {
                cbCloneMode.Items.Add(sh.lblstrSame.Text);
            }

            cbCloneMode.Items.Add(sh.lblstrFullscreen.Text);
            cbCloneMode.Items.Add(sameModeText);

            cbExtendedMode.Items.Clear();
            // Extended combo layout is always [fullscreen, standard]. Index 0 maps to Theater and
            // index 1 to Standard (1 - index).
            cbExtendedMode.Items.Add(sh.lblstrFullscreen.Text);
            cbExtendedMode.Items.Add(sh.lblstrStandard.Text);

            // Version 2 or later uses the duplicate-mode names and relabels lblCloneMode.
            // Otherwise only cloneModeText changes, and lblCloneMode keeps its resource text.
            if (Generations.Version >= 2)
            {
                cloneModeText = sh.lblDuplicateMode.Text;
                lblCloneMode.Text = sh.lblstrDuplicateMode.Text;
            }
            else
            {
                cloneModeText = sh.lblCloneMode.Text;
            }
            extendedDesktop = sh.lblEXtended.Text;
            // Base text for the second-display label. UpdateBitmaps appends the clone or extended
            // mode name to it.
            secondDisplay = ResourceManager.GetLocalizedString(this,"lblSecond.Text");

        }

        /// <summary>
        /// After this, sMMVideo is null, so a Populate must come before any further UpdateUI call
        /// or control event that reads it.
        /// </summary>
        internal void Destroy()
        {
            this.Visible = false;

            Hide();
            this.iWZAspect = null;
            this.sMMVideo = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Flag checked by UpdateUI and UpdateBitmaps, so a late call after disposal
                // returns instead of touching disposed controls.
                isDisposed = true;
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// Initialize controls
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VideoDisplayMode));
            this.lblPrompt = new System.Windows.Forms.Label();
            this.gbSettings = new System.Windows.Forms.GroupBox();
            this.rbResize = new System.Windows.Forms.RadioButton();
            this.rbSource = new System.Windows.Forms.RadioButton();
            this.lblTheaterMode = new System.Windows.Forms.Label();
            this.cbExtendedMode = new System.Windows.Forms.ComboBox();
            this.cbCloneMode = new System.Windows.Forms.ComboBox();
            this.lblExtendedMode = new System.Windows.Forms.Label();
            this.lblCloneMode = new System.Windows.Forms.Label();
            this.pbMain = new System.Windows.Forms.PictureBox();
            this.pbSecond = new System.Windows.Forms.PictureBox();
            this.lblMain = new System.Windows.Forms.Label();
            this.lblSecond = new System.Windows.Forms.Label();
            this.gbSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSecond)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPrompt
            // 
            this.lblPrompt.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblPrompt, "lblPrompt");
            this.lblPrompt.Name = "lblPrompt";
            // 
            // gbSettings
            // 
            this.gbSettings.Controls.Add(this.rbResize);
            this.gbSettings.Controls.Add(this.rbSource);
            this.gbSettings.Controls.Add(this.lblTheaterMode);
            this.gbSettings.Controls.Add(this.cbExtendedMode);
            this.gbSettings.Controls.Add(this.cbCloneMode);
            this.gbSettings.Controls.Add(this.lblExtendedMode);
            this.gbSettings.Controls.Add(this.lblCloneMode);
            this.gbSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.gbSettings, "gbSettings");
            this.gbSettings.Name = "gbSettings";
            this.gbSettings.TabStop = false;
            // 
            // rbResize
            // 
            resources.ApplyResources(this.rbResize, "rbResize");
            this.rbResize.Name = "rbResize";
            this.rbResize.CheckedChanged += new System.EventHandler(this.rbSource_CheckedChanged);
            // 
            // rbSource
            // 
            resources.ApplyResources(this.rbSource, "rbSource");
            this.rbSource.Name = "rbSource";
            this.rbSource.CheckedChanged += new System.EventHandler(this.rbSource_CheckedChanged);
            // 
            // lblTheaterMode
            // 
            this.lblTheaterMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblTheaterMode, "lblTheaterMode");
            this.lblTheaterMode.Name = "lblTheaterMode";
            // 
            // cbExtendedMode
            // 
            resources.ApplyResources(this.cbExtendedMode, "cbExtendedMode");
            this.cbExtendedMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbExtendedMode.Name = "cbExtendedMode";
            this.cbExtendedMode.SelectedIndexChanged += new System.EventHandler(this.cbSelectedIndexChanged);
            this.cbExtendedMode.Enter += new System.EventHandler(this.cbExtendedMode_Enter);
            // 
            // cbCloneMode
            // 
            resources.ApplyResources(this.cbCloneMode, "cbCloneMode");
            this.cbCloneMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCloneMode.Name = "cbCloneMode";
            this.cbCloneMode.SelectedIndexChanged += new System.EventHandler(this.cbSelectedIndexChanged);
            this.cbCloneMode.Enter += new System.EventHandler(this.cbCloneMode_Enter);
            // 
            // lblExtendedMode
            // 
            this.lblExtendedMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblExtendedMode, "lblExtendedMode");
            this.lblExtendedMode.Name = "lblExtendedMode";
            // 
            // lblCloneMode
            // 
            this.lblCloneMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblCloneMode, "lblCloneMode");
            this.lblCloneMode.Name = "lblCloneMode";
            // 
            // pbMain
            // 
            this.pbMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.pbMain, "pbMain");
            this.pbMain.Name = "pbMain";
            this.pbMain.TabStop = false;
            // 
            // pbSecond
            // 
            this.pbSecond.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.pbSecond, "pbSecond");
            this.pbSecond.Name = "pbSecond";
            this.pbSecond.TabStop = false;
            // 
            // lblMain
            // 
            this.lblMain.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblMain, "lblMain");
            this.lblMain.Name = "lblMain";
            // 
            // lblSecond
            // 
            this.lblSecond.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblSecond, "lblSecond");
            this.lblSecond.Name = "lblSecond";
            // 
            // VideoDisplayMode
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblSecond);
            this.Controls.Add(this.lblMain);
            this.Controls.Add(this.pbSecond);
            this.Controls.Add(this.pbMain);
            this.Controls.Add(this.gbSettings);
            this.Controls.Add(this.lblPrompt);
            this.Name = "VideoDisplayMode";
            this.gbSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSecond)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Combobox for Cloneview and extended view selection
        /// </summary>
        /// <param name="sender">Object of the control generated the event</param>
        /// <param name="e">Event arguments</param>
        private void cbSelectedIndexChanged(object sender, System.EventArgs e)
        {
            // False while UpdateUI sets selections in code. This keeps those changes from being
            // written back to the aspect.
            if (!this.isComboBoxEventEnabled)
            {
                return;
            }
            // Sender cbCloneMode gives 0 (Clone); any other combo gives 1 (Extended).
            overlayDisplay = (OverlayDisplay)((((ComboBox)sender).Name.Equals("cbCloneMode"))? 0:1);

            if (overlayDisplay == OverlayDisplay.Clone)
            {
                if (!hideSameOnAllVideo && (!sMMVideo.sameOnAllAsStandard))
                {
                    // Example with the "same on all" item shown: index 0 gives 2 (SameOnAll), 1
                    // gives 1 (Theater), 2 gives 0 (Standard).
                    cloneMode = (DisplayMode)(2 - (cbCloneMode.SelectedIndex));
                }
                else
                {
                    // Example without that item: index 0 (fullscreen) gives 1 (Theater), index 1
                    // gives 0 (Standard).
                    cloneMode = (DisplayMode)(1 - (cbCloneMode.SelectedIndex));
                }
				// cloneMode keeps the mode for the index chosen above, so the clone preview
				// follows the clone selection.
            }
            else
            {
                // Index 0 (fullscreen) gives Theater and index 1 gives Standard. A cleared
                // selection (-1) gives 2.
                extendedMode = (DisplayMode)(1 - (cbExtendedMode.SelectedIndex));
            }

            // The preview is refreshed before the new mode is written through handleEvent.
            UpdateBitmaps();
            if (this.isComboBoxEventEnabled)
            {
                this.handleEvent(sender, e);
            }
        }


        /// <summary>
        /// set all combobox items;
        /// update user action for all combobox.
        /// </summary>
        internal void UpdateUI(bool visible)
        {
            // When visible is false, only featureActive is refreshed. The selections, images and
            // enabled state are left alone.
            if (isDisposed)
            {
                return;
            }
            try
            {
                this.featureActive = sMMVideo.Active;
                if (visible)
                {
                    // Extended-mode support is read again on each update and stored, because
                    // SetDisplayModeFromClone and the extended-index write below both depend on
                    // it.
                    isExtendedSupported = this.EnableExtendedMode();
                    if (isExtendedSupported)
                    {
                        ExtendedModeEnabled = true;
                    }
                    else
                    {
                        ExtendedModeEnabled = false;
                    }

                    // Switched off so the SelectedIndex and Checked assignments below do not
                    // trigger writes to the aspect. It is switched back on at the end of the try
                    // block.
                    this.isComboBoxEventEnabled = false;

                    this.lblSecond.Text = secondDisplay;

                    //According to valuestore.xls ProVideo->DisplayMode->RequestedValue.
                    int displayMode = sMMVideo.theaterFeature.displayMode.Requested;
                    // Splits the requested code into a mode for each desktop: for example, 2 gives
                    // clone Standard and extended Theater, and 6 gives clone SameOnAll (or
                    // Standard) and extended Theater. Codes outside 0 to 6 are treated as Invalid.
                    switch (displayMode)
                    {
                        case 0: //BOTH_STANDARD
                            this.cloneMode = DisplayMode.Standard;
                            this.extendedMode = DisplayMode.Standard;
                            break;
                        case 1: //MF_MODE_THEATER
                            this.cloneMode = DisplayMode.Theater;
                            this.extendedMode = DisplayMode.Standard;
                            break;
                        case 2: //SS_MODE_THEATER
                            this.cloneMode = DisplayMode.Standard;
                            this.extendedMode = DisplayMode.Theater;
                            break;
                        case 3: //BOTH_THEATER
                            this.cloneMode = DisplayMode.Theater;
                            this.extendedMode = DisplayMode.Theater;
                            break;
                        case 4: //SAME_ON_ALL
                            // When the "same on all" item is not in the combo, this code is shown
                            // as Standard, which keeps the index below within the two-item list.
                            if (!hideSameOnAllVideo && (!sMMVideo.sameOnAllAsStandard))
                            {
                                this.cloneMode = DisplayMode.SameOnAll;
                            }
                            else
                            {
                                this.cloneMode = DisplayMode.Standard;
                            }
                            this.extendedMode = DisplayMode.Standard;
                            break;
                        case 5: //INVALID
                            this.cloneMode = DisplayMode.Invalid;
                            this.extendedMode = DisplayMode.Invalid;
                            break;
                        case 6: //SS_MODE_THEATER + SAME_ON_ALL
                            if (!hideSameOnAllVideo && (!sMMVideo.sameOnAllAsStandard))
                            {
                                this.cloneMode = DisplayMode.SameOnAll;
                            }
                            else
                            {
                                this.cloneMode = DisplayMode.Standard;
                            }
                            this.extendedMode = DisplayMode.Theater;
                            break;
                        default:
                            this.cloneMode = DisplayMode.Invalid;
                            this.extendedMode = DisplayMode.Invalid;
                            break;
                    }

                    // An Invalid mode leaves the previous selection in place.
                    if (!this.cloneMode.Equals(DisplayMode.Invalid))
                    {
                        if (!hideSameOnAllVideo && (!sMMVideo.sameOnAllAsStandard))
                        {
                            // Inverse of the mapping in cbSelectedIndexChanged: SameOnAll(2)
                            // selects index 0 and Standard(0) selects index 2.
                            cbCloneMode.SelectedIndex = (2 - (int)this.cloneMode);
                        }
                        else
                        {
                            cbCloneMode.SelectedIndex = (1 - (int)this.cloneMode);
                        }
                    }

                    // The extended combo is hidden when the mode is not supported, and its
                    // selection is then left unchanged.
                    if (!this.extendedMode.Equals(DisplayMode.Invalid) && isExtendedSupported)
                    {
                        cbExtendedMode.SelectedIndex = (1 - (int)this.extendedMode);
                    }
                    //According to valuestore.xls, ProVideo->TheaterSettings->RequestedValue.
                    displayMode = sMMVideo.theaterFeature.theaterSettings.Requested & 0x0F;
                    // Only the low nibble selects the scaling button. The high nibble is kept by
                    // rbSource_CheckedChanged.
                    if (displayMode == 0x1)//VR_RES_PRESERVE
                    {
                        rbSource.Checked = true;
                    }
                    else if (displayMode == 0x2)//VR_RES_FIT_SCRREN
                    {
                        rbResize.Checked = true;
                    }
                    else
                    {
                        // Any other low-nibble value leaves both radio buttons as they were.
                        LogMessages.LogError("VideoDisplayMode::Unknown scale ratio.");
                    }

                    // Update images in picture box
                    this.UpdateBitmaps();

                    // Turned back on here, so user changes from now on are written to the aspect.
                    this.isComboBoxEventEnabled = true;
                    this.UpdateControlActiveStatus();
                }
            }
            catch (Exception failed)
            {
                // Exceptions are logged with their message only, and the page stays as it was.
                LogMessages.LogError("VideoDisplayMode::UpdateUI Failed:" + failed.Message);
            }
        }

        /// <summary>
        /// Determines whether the adapter support extended mode
        /// </summary>
        /// <returns> true or false. </returns>
        private bool EnableExtendedMode()
        {
            // Support comes from the adapter's extended display manager. UpdateUI shows or hides
            // the extended controls based on this result.
            bool multiMonitorDisplayMode = (curAdapter.UsabilityDisplaysManagerExtended.Supported);
            return multiMonitorDisplayMode;
        }

        /// <summary>
        /// Handles the event of User settings options in VideoDisplayMode is changed
        /// </summary>
        /// <param name="sender">Object of the control generated the event</param>
        /// <param name="i_event">Event arguments</param>
        private void handleEvent(object sender, EventArgs i_event)
        {
            string sender_Name = "";
            string sender_Type = "";
            int val = 0;

            // Only a ComboBox sender leads to a write. The other types are recognized, but the
            // switch below ignores them.
            if (sender is System.Windows.Forms.CheckBox)
            {
                sender_Type = "CheckBox";
            }
            else if (sender is System.Windows.Forms.ComboBox)
            {
                sender_Type = "ComboBox";
                sender_Name = ((System.Windows.Forms.ComboBox)sender).Name;
            }
            else if (sender is System.Windows.Forms.RadioButton)
            {
                sender_Type = "RadioButton";
            }
            else if (sender is System.Windows.Forms.Button)
            {
                sender_Type = "Button";
            }
            switch (sender_Type)
            {
                case "ComboBox":
                    val = ((System.Windows.Forms.ComboBox)sender).SelectedIndex;
                    switch (sender_Name)
                    {
                        case "cbCloneMode":
                            // Both writers rebuild the whole display-mode code from the two combo
                            // indexes, not just from the one that changed.
                            SetDisplayModeFromClone(val);
                            break;
                        case "cbExtendedMode":
                            SetDisplayModeFromExtended(val);
                            break;
                        default:
                            break;
                    }
                    break;
                    
                default:
                    break;
            }
        }

        /// <summary>
        /// Update the display mode on selecting a clone mode in UI
        /// </summary>
        /// <param name="selIndex">selected index of the combo box</param>
        private void SetDisplayModeFromClone(int selIndex)
        {
            // Here the index meaning depends on the list layout. With the "same on all" item
            // shown, 0 is "same on all", 1 is fullscreen and 2 is standard; without it, 0 is
            // fullscreen and 1 is standard.
            int cloneMode = selIndex;
            int extendedMode = 0;

            // Without extended support, extendedMode stays 0, but the branches below test
            // isExtendedSupported directly.
            if (isExtendedSupported)
            {
                extendedMode = cbExtendedMode.SelectedIndex;
            }

            int displayMode = 0;//BOTH_STANDARD
            switch (cloneMode)
            {
                // Example: "same on all" shown, clone index 0 and extended fullscreen (0) gives 6.
                // Without that item, index 0 is fullscreen, so fullscreen on both gives 3.
                case 0: //Theater
                    if (isExtendedSupported)
                    {
                        if (extendedMode == 0)//Fullscreen
                        {
                            if (!hideSameOnAllVideo && (!sMMVideo.sameOnAllAsStandard))
                            {
                                displayMode = 6;//SS_MODE_THEATER|SAME_ON_ALL
                            }
                            else
                            {
                                displayMode = 3;//BOTH_THEATER
                            }
                        }
                        else if(extendedMode == 1)//Standard
                        {
                            // Extended standard: without the "same on all" item, clone fullscreen
                            // gives 1 (clone theater only); with it, "same on all" gives 4.
                            if (hideSameOnAllVideo || sMMVideo.sameOnAllAsStandard)
                            {
                                displayMode = 1;
                            }
                            else
                            {
                                displayMode = 4;//SAME_ON_ALL
                            }
                        }
                        
                    }
                    else
                    {
                        displayMode = (hideSameOnAllVideo || sMMVideo.sameOnAllAsStandard) ? 1 : 4;
                    }
                    break;
                // Index 1 is fullscreen when "same on all" is listed (giving 3 or 1), and standard
                // otherwise (giving 2 or 0), depending on the extended index.
                case 1: //Full screen
                    if (isExtendedSupported)
                    {
                        if (extendedMode == 0)
                        {
                            if (!hideSameOnAllVideo && (!sMMVideo.sameOnAllAsStandard))
                            {
                                displayMode = 3;
                            }
                            else
                            {
                                displayMode = 2;
                            }
                            
                        }
                        else if (extendedMode == 1)
                        {
                            if (!hideSameOnAllVideo && (!sMMVideo.sameOnAllAsStandard))
                            {
                                displayMode = 1;
                            }
                            else
                            {
                                displayMode = 0;
                            }
                        }
                    }
                    else
                    {
                       displayMode = (hideSameOnAllVideo || sMMVideo.sameOnAllAsStandard) ? 0 : 1;
                    }
                    break;
                // Only reachable when the "same on all" item is listed. Standard clone gives 2
                // with extended fullscreen and 0 with extended standard.
                case 2://StandardDefinition
                    if (isExtendedSupported)
                    {
                        if (extendedMode == 0)
                        {
                            displayMode = 2;
                        }
                        else if (extendedMode == 1)
                        {
                            displayMode = 0;
                        }
                        
                    }
                    else
                    {
                        displayMode = 0;
                    }
                    break;
            }

            // A combo index with no matching case, including -1, leaves the code at 0. The
            // RegisterBlockGDQueryVideoValuesEvent call comes before Put in every writer of this
            // class.
            sMMVideo.theaterFeature.displayMode.Requested = displayMode;
            wizardAspect.RegisterBlockGDQueryVideoValuesEvent();
            sMMVideo.IAspect.Put(sMMVideo);
        }

        /// <summary>
        /// Update display mode on selecting an extended mode in UI
        /// </summary>
        /// <param name="selIndex">selected index of the combo box</param>
        private void SetDisplayModeFromExtended(int selIndex)
        {
            // Mirror of SetDisplayModeFromClone using the current clone index. Each index pair
            // gives the same code on both paths, so the result does not depend on which combo
            // changed.
            int cloneMode = 0;
            int extendedMode = selIndex;
            cloneMode = cbCloneMode.SelectedIndex;

            //According to valuestore.xls ProVideo->DisplayMode->RequestedValue.
            int displayMode = 0;
            switch (extendedMode)
            {
                case 0:
                    // With the "same on all" item, clone 0 and extended fullscreen give 6; without
                    // it, clone 0 is fullscreen, giving 3.
                    if (cloneMode == 0)
                    {
                        if (!hideSameOnAllVideo && (!sMMVideo.sameOnAllAsStandard))
                        {
                            displayMode = 6; //SS_MODE_THEATER|SAME_ON_ALL
                        }
                        else
                        {
                            displayMode = 3; //BOTH_THEATER
                        }

                    }
                    else if (cloneMode == 1)
                    {
                        if (!hideSameOnAllVideo && (!sMMVideo.sameOnAllAsStandard))
                        {
                            displayMode = 3; //BOTH_THEATER
                        }
                        else
                        {
                            displayMode = 2;
                        }

                    }
                    else if (cloneMode == 2)
                    {
                        displayMode = 2; //SS_MODE_THEATER
                    }
                    break;
                case 1:
                    if (cloneMode == 0)
                    {
                        if (!hideSameOnAllVideo && (!sMMVideo.sameOnAllAsStandard))
                        {
                            displayMode = 4;//SAME_ON_ALL
                        }
                        else
                        {
                            displayMode = 1;
                        }

                    }
                    else if (cloneMode == 1)
                    {
                        if (!hideSameOnAllVideo && (!sMMVideo.sameOnAllAsStandard))
                        {
                            displayMode = 1;
                        }
                        else
                        {
                            displayMode = 0;
                        }

                    }
                    else if (cloneMode == 2)
                    {
                        // Only reachable with the "same on all" item listed, where index 2 is
                        // standard.
                        displayMode = 0;//BOTH_STANDARD
                    }
                    break;
            }

            // Extended indexes other than 0 and 1 leave the code at 0 (both standard).
            sMMVideo.theaterFeature.displayMode.Requested = displayMode;
            wizardAspect.RegisterBlockGDQueryVideoValuesEvent();
            sMMVideo.IAspect.Put(sMMVideo);
        }

        /// <summary>
        /// Update images in picture box base on ComboBox selection
        /// </summary>
        private void UpdateBitmaps()
        {
            if (isDisposed)
            {
                return;
            }
            // The main-display preview is always image 0, whatever modes are selected.
            this.pbMain.Image = imagesList.ImageListOTM.Images[0];

            // overlayDisplay is set by the last combo that was entered or changed, so the second
            // preview shows either the clone mode or the extended mode, never both.
            if (overlayDisplay == OverlayDisplay.Clone)
            {
                lblSecond.Text = secondDisplay + cloneModeText;
                // The "same on all" preview reuses the main image, because both displays show the
                // same content.
                if (cloneMode == DisplayMode.SameOnAll)
                {
                    this.pbSecond.Image = imagesList.ImageListOTM.Images[0];
                }
                else if (cloneMode == DisplayMode.Standard)
                {
                    // With sameOnAllAsStandard, Standard is shown like "same on all" (image 0);
                    // otherwise it uses image 1.
                    this.pbSecond.Image = sMMVideo.sameOnAllAsStandard ? imagesList.ImageListOTM.Images[0] : imagesList.ImageListOTM.Images[1];
                }
                else if (cloneMode == DisplayMode.Theater)
                {
                    // An Invalid mode matches none of the branches and leaves the previous second
                    // image in place.
                    this.pbSecond.Image = imagesList.ImageListOTM.Images[3];
                }
            }
            else
            {
                lblSecond.Text = secondDisplay + extendedDesktop;
                if (extendedMode == DisplayMode.Standard)
                {
                    this.pbSecond.Image = imagesList.ImageListOTM.Images[2];
                }
                else if (extendedMode == DisplayMode.Theater)
                {
                    this.pbSecond.Image = imagesList.ImageListOTM.Images[3];
                }
            }
            ((Bitmap)this.pbMain.Image).MakeTransparent(Color.Yellow);
            ((Bitmap)this.pbSecond.Image).MakeTransparent(Color.Yellow);
            // Re-skins both picture boxes after their images change; the yellow pixels were made
            // transparent just before.
            iWZForm.ReSkinPictureBox(this.pbMain);
            iWZForm.ReSkinPictureBox(this.pbSecond);
        }

        /// <summary>
        /// Extended mode enable and visible related controls
        /// </summary>
        private bool ExtendedModeEnabled
        {
            // Write-only. It shows or hides the extended combo and its label together.
            set
            {
                cbExtendedMode.Visible = value;
                lblExtendedMode.Visible = value;
            }
        }

        /// <summary>
        /// Option to choose Video Display Mode between Resize or Source Video resolution
        /// </summary>
        /// <param name="sender">Object of the control generated the event</param>
        /// <param name="e">Event arguments</param>
        private void rbSource_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!this.isComboBoxEventEnabled)
            {
                return;
            }
            // Both radio buttons share this handler. CheckedChanged fires on the button being
            // unchecked and on the one being checked, and only the checked one writes.
            RadioButton rdbtnVideoRatio = (RadioButton)(sender);
            try
            {
                if (rdbtnVideoRatio.Checked)
                {
                    wizardAspect.RegisterBlockGDQueryVideoValuesEvent();
                    //According to valuestore.xls, ProVideo->TheaterSettings->RequestedValue.
                    int theaterSettings = sMMVideo.theaterFeature.theaterSettings.Requested & 0xF0;
                    switch (rdbtnVideoRatio.Name)
                    {
                        case "rbSource":
                            sMMVideo.theaterFeature.theaterSettings.Requested = theaterSettings + 0x01;//VR_RES_PRESERVE
                            sMMVideo.IAspect.Put(sMMVideo);
                            break;
                        case "rbResize":
                            sMMVideo.theaterFeature.theaterSettings.Requested = theaterSettings + 0x02;//VR_RES_FIT_SCRREN
                            sMMVideo.IAspect.Put(sMMVideo);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception failed)
            {
                LogMessages.LogError("VideoDisplayMode::rdbtnVideoRatio_CheckedChanged failed:" + failed.Message);
            }
        }

        /// <summary>
        /// Event handler for clone view combo box Enter event.
        /// </summary>
        /// <param name="sender">object of the sender.</param>
        /// <param name="e">EventArgs object.</param>
        private void cbCloneMode_Enter(object sender, EventArgs e)
        {
            if (Generations.Version >= 2)
            {
                // UpdateBitmaps, called at the end, sets lblSecond.Text again from secondDisplay
                // and cloneModeText.
                lblSecond.Text += ": " + sh.lblDuplicateMode.Text;
            }
            else
            {
                lblSecond.Text += ": " + sh.lblCloneMode.Text;
            }
            // Switches the preview to the clone desktop before the selection is restored.
            overlayDisplay = OverlayDisplay.Clone;

            if (!hideSameOnAllVideo && (!sMMVideo.sameOnAllAsStandard))
            {
                // Restores the index from cloneMode. An index change here fires
                // cbSelectedIndexChanged, which writes to the aspect. In this branch, an Invalid
                // cloneMode gives 2 - 3 = -1, which clears the selection.
                cbCloneMode.SelectedIndex = (2 - (int)cloneMode);
            }
            else
            {
                if (cloneMode != DisplayMode.Invalid)
                {
                    cbCloneMode.SelectedIndex = (1 - (int)cloneMode);
                }
            }

            UpdateBitmaps();
        }

        /// <summary>
        /// Event handler for extended view combo box Enter event.
        /// </summary>
        /// <param name="sender">object of the sender.</param>
        /// <param name="e">EventArgs object.</param>
        private void cbExtendedMode_Enter(object sender, EventArgs e)
        {
            // The preview switches to the extended desktop, and UpdateBitmaps then sets the label
            // again from secondDisplay and extendedDesktop.
            lblSecond.Text += ": " + sh.lblEXtended.Text;
            overlayDisplay = OverlayDisplay.Extended;
            UpdateBitmaps();
        }

        /// <summary>
        /// Update control's active status by Active or not by service
        /// </summary>
        private void UpdateControlActiveStatus()
        {
            // Disabling the group box also disables both combo boxes and both radio buttons inside
            // it.
            lblPrompt.Enabled = featureActive;
            lblMain.Enabled = featureActive;
            lblSecond.Enabled = featureActive;
            gbSettings.Enabled = featureActive;
        }

        #endregion
    }
}
