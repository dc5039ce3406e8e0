/*
 * Keeps the video page in step with an aspect and sends the user's changes back to it. Connecting
 * subscribes once to the aspect's change notifications; each notification, or a connect, passes
 * through Populate, which stores the SMMVideo every other method reads and rebuilds the controls
 * from it. The setters and getters give the trackbar and scrollbar controllers the slider ranges,
 * positions and value texts. The handlers write a request into sMMVideo and send it with
 * IAspect.Put. isCtrlEventEnabled is shared by all of them: code that sets controls clears it, so
 * programmatic changes are not sent back to the driver.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    /// <summary>
    /// The page's part that the other NoPreviewForm files call and that no other file holds:
    /// following the aspect's changes while shown, the theater mode's choices, the slider ranges, positions
    /// and texts the controllers set, the enabled state of the colour and quality sliders, and the handlers
    /// the designer wires (scroll bars, the colour track bars, pulldown, dynamic contrast, acceleration).
    /// </summary>
    internal sealed partial class NoPreviewForm
    {
        /// <summary>
        /// The driver's theater display mode on one adapter (SMMTheaterModeFeature.displayMode): what the
        /// TV shows in clone and in extended mode, in the order SetDisplayModeFromClone/Extended write them.
        /// </summary>
        private enum SingleAdapterOTM
        {
            /// <summary>
            /// These integers are compared directly against theaterFeature.displayMode.Requested,
            /// so each must equal the value the driver reports for that mode.
            /// </summary>
            StandardONLY = 0,
            TheaterONLY = 1,
            StandardTheater = 2,
            TheaterTheater = 3,
            SAME_AS_STANDARD = 4,
            STANDALONE_MODE = 5,
            SAME_THEATER = 6
        }

        /// <summary>
        /// The scale ratio in the low nibble of the theater settings.
        /// </summary>
        private enum OTMScaleRatio
        {
            VideoSource = 0x01,
            FullScreen = 0x02
        }

        #region Aspect connection

        /// <summary>
        /// Subscribes only when the page is not already showing, so repeated connects while shown
        /// add no duplicate handler; every connect still repopulates.
        /// </summary>
        private void DBAspectConnect(IDBAspect aspect)
        {
            if (aspect == null)
            {
                return;
            }
            if (!showing)
            {
                aspect.ValueChanges += NoPreviewNotifyAspectValueChanges;
                showing = true;
            }
            // The as cast gives null when the shared aspect is not an SMMVideo, and Populate then
            // returns without changing anything.
            Populate(aspect.SAspect as SMMVideo);
        }

        /// <summary>
        /// Clears showing even for a null aspect, so the next connect subscribes again.
        /// </summary>
        private void DBAspectDisconnect(IDBAspect aspect)
        {
            if (aspect != null)
            {
                aspect.ValueChanges -= NoPreviewNotifyAspectValueChanges;
            }
            showing = false;
        }

        /// <summary>
        /// Change notifications are ignored while the page is hidden or disposed, or when the new
        /// value is not an SMMVideo.
        /// </summary>
        private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            SMMVideo s = newSCCAA as SMMVideo;
            if (!showing || s == null || isDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                // A notification from another thread is queued to the UI thread with BeginInvoke
                // and does not wait; Populate checks isDisposed again because the page may be
                // disposed before the call runs.
                BeginInvoke(new Action<SMMVideo>(Populate), s);
            }
            else
            {
                Populate(s);
            }
        }

        /// <summary>
        /// Shows the video state: the support flags, the controllers' model and every group.
        /// </summary>
        private void Populate(SMMVideo s)
        {
            if (s == null || isDisposed)
            {
                return;
            }
            // The new object is stored before anything else, because CheckAvailability, the
            // controllers' model and the UpdateUI methods all read sMMVideo.
            sMMVideo = s;
            featureActive = sMMVideo.Active;
            if (_model != null)
            {
                _model.SharedAspect = sMMVideo;
            }
            // The availability flags are refreshed before the controls are rebuilt, because
            // UpdateUI's helpers choose visibility from them.
            CheckAvailability();
            GetSupportedDeinterlaceList();
            UpdateUI();
        }

        #endregion

        #region Theater mode

        /// <summary>
        /// Which display manager mode the adapter is in, and the combo's choices for it: in clone mode
        /// same on all (unless hidden or the same as standard), theater and standard (dual when same on
        /// all is standard); in extended mode theater and standard.
        /// </summary>
        private void SetupOTMPage()
        {
            // The combo lists only the choices that make sense for the adapter's current display
            // manager mode, not for the requested one.
            currOverlayDisplay = sMMVideo.theaterFeature.displayMngrMode.Current;

            // The handler is detached while the items are cleared and refilled. Clearing resets
            // SelectedIndex, which would otherwise reach cbSelectedIndexChanged and send a mode to
            // the driver.
            cbOTMMode_NP.SelectedIndexChanged -= cbSelectedIndexChanged;
            cbOTMMode_NP.Items.Clear();
            switch (currOverlayDisplay)
            {
                case OverlayDisplay.Clone:
                    // In clone mode, with same on all shown, the rows are 0 same on all, 1 theater
                    // and 2 standard. When same on all is hidden or equals standard, only theater
                    // and standard (or dual) remain.
                    if (!hideSameOnAllVideo && !sMMVideo.sameOnAllAsStandard)
                    {
                        cbOTMMode_NP.Items.Add(lblSameOnAllDisplayText);
                    }
                    cbOTMMode_NP.Items.Add(lblTheaterModeText);
                    cbOTMMode_NP.Items.Add(sMMVideo.sameOnAllAsStandard ? lblstrDualModeText : lblStandardModeText);
                    lblStandardMode.Text = lblCloneMode;
                    break;
                case OverlayDisplay.Extended:
                    cbOTMMode_NP.Items.Add(lblTheaterModeText);
                    cbOTMMode_NP.Items.Add(lblStandardModeText);
                    lblStandardMode.Text = lblExtendedMode;
                    break;
                // Any other mode leaves the combo with no items at all.
                default:
                    lblStandardMode.Text = lblSingleMode;
                    break;
            }
            cbOTMMode_NP.SelectedIndexChanged += cbSelectedIndexChanged;

            // UpdateUIForTheaterMode sets isExtendedSupported before calling this method. For
            // example, an active theater feature in extended mode on an adapter without extended
            // support leaves both groups and the combo disabled.
            bool usable = sMMVideo.theaterFeature.Active && currOverlayDisplay != OverlayDisplay.None
                && (currOverlayDisplay != OverlayDisplay.Extended || isExtendedSupported);
            gbDisplayMode_NP.Enabled = usable;
            gbTheaterSettings_NP.Enabled = usable;
            cbOTMMode_NP.Enabled = usable;
        }

        /// <summary>
        /// The row chosen in the theater mode combo.
        /// </summary>
        internal int CurrentSelectedIndex
        {
            get { return cbOTMMode_NP.SelectedIndex; }
        }

        /// <summary>
        /// The display manager mode the combo's choices were made for.
        /// </summary>
        internal OverlayDisplay CurrentDisplayMode
        {
            get { return currOverlayDisplay; }
        }

        #endregion

        #region Basic colour sliders (TrackbarController)

        internal int MinBrightness
        {
            // The brightness scroll bar covers the negated range, so it runs opposite to the track
            // bar. For example, a track bar range of -50..100 gives a scroll bar range of
            // -100..50, and scrollBar_Scroll2 sets it to minus the track value.
            set { tbBrightness_NP.Minimum = value; sbBrightness_NP.Maximum = -value; }
        }

        internal int MaxBrightness
        {
            set { tbBrightness_NP.Maximum = value; sbBrightness_NP.Minimum = -value; }
        }

        internal int MinContrast
        {
            // This uses the track bar's current Maximum, so the scroll range is right only if
            // Maximum is already set. MaxContrast recomputes both bounds either way: with Min 20
            // and Max 200 the scroll bar covers 0..180.
            set { tbContrast_NP.Minimum = value; sbContrast_NP.Maximum = tbContrast_NP.Maximum - value; }
        }

        internal int MaxContrast
        {
            set { tbContrast_NP.Maximum = value; sbContrast_NP.Minimum = 0; sbContrast_NP.Maximum = value - tbContrast_NP.Minimum; }
        }

        internal int MinSaturation
        {
            set { tbSaturation_NP.Minimum = value; sbSaturation_NP.Maximum = tbSaturation_NP.Maximum - value; }
        }

        internal int MaxSaturation
        {
            // As with contrast, setting Max after Min leaves the scroll bar at 0..(Max - Min)
            // whatever order the values came in.
            set { tbSaturation_NP.Maximum = value; sbSaturation_NP.Minimum = 0; sbSaturation_NP.Maximum = value - tbSaturation_NP.Minimum; }
        }

        internal int MinHue
        {
            // Hue mirrors the same way as brightness, by negating the bounds.
            set { tbHue_NP.Minimum = value; sbHue_NP.Maximum = -value; }
        }

        internal int MaxHue
        {
            set { tbHue_NP.Maximum = value; sbHue_NP.Minimum = -value; }
        }

        internal int BrightnessPosition
        {
            get { return tbBrightness_NP.Value; }
        }

        internal int ContrastPosition
        {
            get { return tbContrast_NP.Value; }
        }

        internal int SaturationPosition
        {
            get { return tbSaturation_NP.Value; }
        }

        internal int HuePosition
        {
            get { return tbHue_NP.Value; }
        }

        internal string BrightnessText
        {
            set { txtBrightness_NP.Text = value; }
        }

        internal string ContrastText
        {
            set { txtContrast_NP.Text = value; }
        }

        internal string SaturationText
        {
            set { txtSaturation_NP.Text = value; }
        }

        internal string HueText
        {
            set { txtHue_NP.Text = value; }
        }

        /// <summary>
        /// The basic colour sliders are usable unless the application decides the colours.
        /// </summary>
        private bool OverlayEnabled
        {
            // Switches the track bar, scroll bar, text box and label of all four basic sliders
            // together. The application-decides checkbox handler sets this to false when it ticks.
            set
            {
                foreach (Control control in new Control[] {
                    tbBrightness_NP, sbBrightness_NP, txtBrightness_NP, lblBrightness_NP,
                    tbContrast_NP, sbContrast_NP, txtContrast_NP, lblContrast_NP,
                    tbSaturation_NP, sbSaturation_NP, txtSaturation_NP, lblSaturation_NP,
                    tbHue_NP, sbHue_NP, txtHue_NP, lblHue_NP })
                {
                    control.Enabled = value;
                }
            }
        }

        #endregion

        #region Deinterlacing and the quality and colour enhancements

        /// <summary>
        /// The name of the deinterlacing method the slider stands on.
        /// </summary>
        private int DeinterlacingModeText
        {
            set
            {
                string text;
                // The slider's int is read as a deinterlacing method. A value that is not among
                // the six named methods gives an empty label.
                switch ((DEINTERLACINGMETHOD)value)
                {
                    case DEINTERLACINGMETHOD.AUTODETECT: text = diAutoDetect; break;
                    case DEINTERLACINGMETHOD.BOB: text = diBob; break;
                    case DEINTERLACINGMETHOD.WEAVE: text = diWeave; break;
                    case DEINTERLACINGMETHOD.MOTION_ADAPTIVE: text = diMotionAdaptive; break;
                    case DEINTERLACINGMETHOD.VECTOR_ADAPTIVE: text = diVectorAdaptive; break;
                    case DEINTERLACINGMETHOD.ADAPTIVE: text = diAdaptive; break;
                    default: text = string.Empty; break;
                }
                // The fallback keeps the label from receiving null when the chosen resource text
                // is null.
                labelDIMode_NP.Text = text ?? string.Empty;
            }
        }

        /// <summary>
        /// The method slider is usable when the method isn't left to the automatic choice.
        /// </summary>
        private bool EnableDeinterlaceControl
        {
            set
            {
                tbDIMode_NP.Enabled = value;
                labelDIMode_NP.Enabled = value;
                lblDIMode_NP.Enabled = value;
            }
        }

        /// <summary>
        /// Edge enhancement, denoise, mosquito noise and deblocking: each shown when the card has it, its
        /// box ticked as requested, its slider usable when ticked and the feature active.
        /// </summary>
        private void UpdateDIAdvanceControlStatus()
        {
            // The flag is saved and cleared so that setting Checked on the boxes below does not
            // run handlers that write. The finally block restores the flag even if reading a
            // feature throws.
            bool events = isCtrlEventEnabled;
            isCtrlEventEnabled = false;
            try
            {
                ShowEnhancement(isEdgeEnhanceSupported, sMMVideo.edgeEnhanceFeature.Active, sMMVideo.edgeEnhanceFeature.enableEdgeEnhanceCtrl.Requested,
                    checkBoxEnableEdge_NP, tbEdgeEnhance_NP, sbEdgeEnhance_NP, txtEdgeEnhance_NP, lblEdgeEnhance_NP);
                ShowEnhancement(isDenoiseSupported, sMMVideo.denoiseFeature.Active, sMMVideo.denoiseFeature.enableDenoiseCtrl.Requested,
                    checkBoxEnableDenoise_NP, tbDenoise_NP, sbDenoise_NP, txtDenoise_NP, lblDenoise_NP);
                ShowEnhancement(isMosquitoNoiseSupported, sMMVideo.mosquitoNoiseRemovalFeature.Active, sMMVideo.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.Requested,
                    checkBoxEnableMosquitoNoise_NP, tbMosquitoNoise_NP, sbMosquitoNoise_NP, txtMosquitoNoise_NP, lblMosquitoNoise);
                ShowEnhancement(isDeblockingSupported, sMMVideo.deblockingFeature.Active, sMMVideo.deblockingFeature.enableDeblockingCtrl.Requested,
                    checkBoxEnableDeblocking_NP, tbDeblocking_NP, sbDeblocking_NP, txtDeblocking_NP, lblDeblocking);

                // Dynamic contrast is counted here even though its checkbox is handled elsewhere,
                // because it sits in the same group.
                bool any = isEdgeEnhanceSupported || isDenoiseSupported || isMosquitoNoiseSupported || isDeblockingSupported
                    || isDynamicContrastSupported;
                // Visibility ignores whether the page is active; Enabled follows only
                // featureActive, so an inactive page shows the group greyed out.
                gbDeinterlacingAdv_NP.Visible = any && !isForOtherSettings;
                gbDeinterlacingAdv_NP.Enabled = featureActive;
            }
            finally
            {
                isCtrlEventEnabled = events;
            }
        }

        /// <summary>
        /// Flesh tone, colour vibrance, static gamma and dynamic range, as for the quality enhancements.
        /// </summary>
        private void UpdateAdvanceColorStatus()
        {
            bool events = isCtrlEventEnabled;
            isCtrlEventEnabled = false;
            try
            {
                // These three have no label, so null is passed and ShowEnhancement skips it.
                ShowEnhancement(isFleshToneSupported, sMMVideo.fleshToneFeature.Active, sMMVideo.fleshToneFeature.enableFleshToneCtrl.Requested,
                    chkBoxEnableFleshTone_NP, tbFleshTone_NP, sbFleshTone_NP, txtFleshTone_NP, null);
                ShowEnhancement(isVibranceSupported, sMMVideo.colorVibranceFeature.Active, sMMVideo.colorVibranceFeature.enableColorVibranceCtrl.Requested,
                    chkBoxEnableVibrance_NP, tbVibrance_NP, sbVibrance_NP, txtVibrance_NP, null);
                ShowEnhancement(isStaticGammaSupported, sMMVideo.staticGammaFeature.Active, sMMVideo.staticGammaFeature.enableStaticGammaCtrl.Requested,
                    chkBoxEnableStaticGamma_NP, tbStaticGamma_NP, sbStaticGamma_NP, txtStaticGamma_NP, null);

                // Dynamic range uses a checkbox and a combo rather than a slider, so it is handled
                // here directly. When it is unsupported, only the visibility changes.
                chkBoxEnableDynamicRange_NP.Visible = isDynamicRangeSupported;
                cmbxDynamicRange_NP.Visible = isDynamicRangeSupported;
                if (isDynamicRangeSupported)
                {
                    bool on = sMMVideo.dynamicRangeFeature.enableDynamicRangeCtrl.Requested;
                    chkBoxEnableDynamicRange_NP.Checked = on;
                    chkBoxEnableDynamicRange_NP.Enabled = sMMVideo.dynamicRangeFeature.Active;
                    cmbxDynamicRange_NP.Enabled = on && sMMVideo.dynamicRangeFeature.Active;
                }

                // Blue stretch counts toward showing the group because its checkbox lives there.
                bool any = isFleshToneSupported || isVibranceSupported || isStaticGammaSupported || isDynamicRangeSupported
                    || isBlueStretchSupported;
                gbAdjustmentsAdv_NP.Visible = any && !isForOtherSettings;
                gbAdjustmentsAdv_NP.Enabled = featureActive;
            }
            finally
            {
                isCtrlEventEnabled = events;
            }
        }

        /// <summary>
        /// Hides every given control when the feature is unsupported and then stops, so hidden
        /// controls keep their old checked and enabled states. A supported feature must pass a
        /// non-null box. For example, active true with the box unticked leaves the box usable and
        /// the slider parts greyed.
        /// </summary>
        private static void ShowEnhancement(bool supported, bool active, bool enabled, CheckBox box, TrackBar track,
            ScrollBar scroll, TextBox text, Label label)
        {
            foreach (Control control in new Control[] { box, track, scroll, text, label })
            {
                if (control != null)
                {
                    control.Visible = supported;
                }
            }
            if (!supported)
            {
                return;
            }
            box.Checked = enabled;
            box.Enabled = active;
            foreach (Control control in new Control[] { track, scroll, text, label })
            {
                if (control != null)
                {
                    control.Enabled = active && enabled;
                }
            }
        }

        #endregion

        #region Handlers the designer wires

        /// <summary>
        /// A scroll bar beside a slider: the ScrollbarController turns its position into the request,
        /// which is sent, and the page shows it again.
        /// </summary>
        private void scrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            // A drag raises several Scroll events and ends with EndScroll at the position already
            // handled, so EndScroll is skipped to avoid sending the same value twice.
            if (!isCtrlEventEnabled || e.Type == ScrollEventType.EndScroll)
            {
                return;
            }
            // The block is registered before each write here, as in the other handlers that Put.
            dbAspect.RegisterBlockGDQueryVideoValuesEvent();
            scrollbarController.CurrentModel.Source = TrackbarController.srcNoPreview;
            // sMMVideo is passed by ref, so the controller may change or replace it before it is
            // sent on the next line.
            scrollbarController.handleEvent(sender, e, ref sMMVideo);
            sMMVideo.IAspect.Put(sMMVideo);
            // The page is redrawn from the request just sent, so every control shows the new
            // value.
            UpdateUI();
        }

        /// <summary>
        /// A basic colour track bar moving: the TrackbarController sets the request and the value texts;
        /// the scroll bar beside it follows. The request is sent when the bar is let go.
        /// </summary>
        private void scrollBar_Scroll2(object sender, EventArgs e)
        {
            if (!isCtrlEventEnabled)
            {
                return;
            }
            trackbarController.CurrentModel.Source = TrackbarController.srcNoPreview;
            // Nothing is sent while the bar moves. SendColour sends the request on key or mouse
            // release, so a whole drag results in one Put.
            trackbarController.handleEvent(sender, e, ref sMMVideo);

            // Events are switched off so that handlers checking the flag ignore the scroll bar
            // values set below. Restoring true afterwards matches the earlier state, because this
            // point is only reached when the flag was already true.
            isCtrlEventEnabled = false;
            try
            {
                // Each mirror is clamped because ScrollBar.Value throws outside Minimum..Maximum.
                // For example, a brightness of 30 sets the scroll bar to -30.
                sbBrightness_NP.Value = Clamp(sbBrightness_NP, tbBrightness_NP.Value * -1);
                sbContrast_NP.Value = Clamp(sbContrast_NP, (int)(MaxValSaturation * 100 - tbContrast_NP.Value));
                sbSaturation_NP.Value = Clamp(sbSaturation_NP, (int)(MaxValSaturation * 100 - tbSaturation_NP.Value));
                // Hue is mirrored from the request the controller has just set, not from the track
                // bar position.
                sbHue_NP.Value = Clamp(sbHue_NP, (int)(sMMVideo.overlayFeature.hue.Requested * -1));
            }
            finally
            {
                isCtrlEventEnabled = true;
            }
        }

        private void trackbarKeyUp(object sender, KeyEventArgs e)
        {
            SendColour();
        }

        private void tbMouseUp(object sender, MouseEventArgs e)
        {
            SendColour();
        }

        private void SendColour()
        {
            // Sends nothing before the first Populate has stored an aspect, or while events are
            // suppressed.
            if (!isCtrlEventEnabled || sMMVideo == null)
            {
                return;
            }
            dbAspect.RegisterBlockGDQueryVideoValuesEvent();
            sMMVideo.IAspect.Put(sMMVideo);
        }

        private void checkBoxPulldown_NP_CheckedChanged(object sender, EventArgs e)
        {
            if (isCtrlEventEnabled)
            {
                // These checkbox handlers write and send the request without redrawing the page.
                sMMVideo.pulldownFeature.pullDown.Requested = checkBoxPulldown_NP.Checked;
                dbAspect.RegisterBlockGDQueryVideoValuesEvent();
                sMMVideo.IAspect.Put(sMMVideo);
            }
        }

        private void cbWMVideoAcceleration_CheckedChanged(object sender, EventArgs e)
        {
            if (isCtrlEventEnabled)
            {
                sMMVideo.accelerationFeature.videoAcceleration.Requested = cbWMVideoAcceleration.Checked;
                dbAspect.RegisterBlockGDQueryVideoValuesEvent();
                sMMVideo.IAspect.Put(sMMVideo);
            }
        }

        private void checkBoxDynamicContrast_NP_CheckedChanged(object sender, EventArgs e)
        {
            if (isCtrlEventEnabled)
            {
                sMMVideo.dynamicContrastFeature.dynamicContrast.Requested = checkBoxDynamicContrast_NP.Checked;
                dbAspect.RegisterBlockGDQueryVideoValuesEvent();
                sMMVideo.IAspect.Put(sMMVideo);
            }
        }

        private static int Clamp(ScrollBar bar, int value)
        {
            // The value is pinned into the bar's range. For example, with a range of -100..100,
            // 150 gives 100 and -120 gives -100. This assumes Minimum is not above Maximum.
            return Math.Max(bar.Minimum, Math.Min(bar.Maximum, value));
        }

        #endregion
    }
}
