/*
 * Fills the no-preview video settings page from the sMMVideo model and writes user changes back to
 * it. CheckAvailability copies each feature's VisibleToPRIRETIA flag into fields that the
 * UpdateUIFor… methods read to decide which groups and controls to show, enable and fill with each
 * feature's Max, Min, Step and Requested values. The handlers that write go the other way: while
 * isCtrlEventEnabled is set, they change Requested values on sMMVideo, call
 * dbAspect.RegisterBlockGDQueryVideoValuesEvent and push the whole model with
 * sMMVideo.IAspect.Put. GetIndex and GetFilter convert between deinterlacing methods and positions
 * in diComboBoxItems, which the deinterlacing track bar uses as its scale.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    internal sealed partial class NoPreviewForm : UserControl, VELVIVEX.CLI.Component.Dashboard.Shared.IDBPageForm
    {
        /// <summary>
        /// Copies flesh tone, vibrance, static gamma, blue stretch and dynamic range settings from
        /// sMMVideo into their controls. Each block runs only when CheckAvailability marked the
        /// feature supported, so these flags must be current before this is called.
        /// </summary>
        private void UpdateUIForAdvancedColor()
        {
            int current;

            if (isFleshToneSupported)
            {
                this.FleshToneMaxVal = sMMVideo.fleshToneFeature.fleshToneCtrl.Max;
                this.FleshToneMinVal = sMMVideo.fleshToneFeature.fleshToneCtrl.Min;
                this.FleshToneStep = sMMVideo.fleshToneFeature.fleshToneCtrl.Step;
                current = sMMVideo.fleshToneFeature.fleshToneCtrl.Requested;
                this.tbFleshTone_NP.Value = current;
                // The scroll bar runs the other way from the track bar. It holds Max minus the
                // value, so with Max 100 and Requested 30 the track bar shows 30 and the scroll
                // bar 70.
                this.sbFleshTone_NP.Value = this.FleshToneMaxVal - current;
                this.txtFleshTone_NP.Text = current.ToString();
            }
            if (isVibranceSupported)
            {
                this.VibranceMaxVal = sMMVideo.colorVibranceFeature.colorVibranceCtrl.Max;
                this.VibranceMinVal = sMMVideo.colorVibranceFeature.colorVibranceCtrl.Min;
                this.VibranceStep = sMMVideo.colorVibranceFeature.colorVibranceCtrl.Step;
                current = sMMVideo.colorVibranceFeature.colorVibranceCtrl.Requested;
                this.tbVibrance_NP.Value = current;
                this.sbVibrance_NP.Value = this.VibranceMaxVal - current;
                this.txtVibrance_NP.Text = current.ToString();
            }
            if (isStaticGammaSupported)
            {
                this.StaticGammaMaxVal = sMMVideo.staticGammaFeature.staticGammaCtrl.Max;
                this.StaticGammaMinVal = sMMVideo.staticGammaFeature.staticGammaCtrl.Min;
                this.StaticGammaStep = sMMVideo.staticGammaFeature.staticGammaCtrl.Step;
                current = (int)(sMMVideo.staticGammaFeature.staticGammaCtrl.Requested);

                // A Requested value outside Min..Max is logged and replaced by Min, so the
                // controls below only receive a value inside the range.
                if(current < this.StaticGammaMinVal || current > this.StaticGammaMaxVal)
                {
                    LogMessages.LogError("Invalid Gamma Requested value");
                    current = (int)this.StaticGammaMinVal;
                }

                this.tbStaticGamma_NP.Value = current;
                // Here the mirror also adds Min, which keeps it inside Min..Max. For example, Min
                // 50, Max 300 and value 100 give 300 − 100 + 50 = 250.
                this.sbStaticGamma_NP.Value = (int)this.StaticGammaMaxVal - current + (int)this.StaticGammaMinVal;

                if (isStaticGamma)
                {
                    // In static gamma mode the value is shown in hundredths, so 220 is displayed
                    // as "2.2".
                    this.txtStaticGamma_NP.Text = (current / 100.0f).ToString();
                }
                else
                {
                    // Otherwise the text comes from gammaText one slot past the value, so value 0
                    // shows entry 1.
                    this.txtStaticGamma_NP.Text = SMMStaticGammaFeature.gammaText[current + 1];
                }
            }

            if (isBlueStretchSupported)
            {
                // When blue stretch is supported the checkbox is always shown and always reflects
                // Requested; only whether the user can change it depends on isBlueStretchActive.
                this.chkBoxEnableBlueStretch_NP.Visible = true;
                if (isBlueStretchActive)
                {
                    this.chkBoxEnableBlueStretch_NP.Enabled = true;
                    this.chkBoxEnableBlueStretch_NP.Checked = sMMVideo.blueStretchFeature.blueStretch.Requested;
                }
                else
                {
                    this.chkBoxEnableBlueStretch_NP.Enabled = false;
                    this.chkBoxEnableBlueStretch_NP.Checked = sMMVideo.blueStretchFeature.blueStretch.Requested;
                }
            }
            else
            {
                this.chkBoxEnableBlueStretch_NP.Visible = false;
            }

            // A Requested value of 0 or less leaves the combo selection unchanged. Otherwise the
            // combo is zero-based, so Requested 1 selects index 0.
            if (isDynamicRangeSupported && sMMVideo.dynamicRangeFeature.dynamicRange.Requested > 0)
            {
                this.cmbxDynamicRange_NP.SelectedIndex = sMMVideo.dynamicRangeFeature.dynamicRange.Requested - 1;
                }

            // Runs after all values are set, so the status update sees the freshly loaded
            // controls.
            UpdateAdvanceColorStatus();
        }

        /// <summary>
        /// Shows the theater and display mode groups, derives cloneMode and extendedMode from the
        /// requested display mode, and selects the matching combo entry and scale ratio radio
        /// button.
        /// </summary>
        private void UpdateUIForTheaterMode()
        {
            // Refreshed on every update from the current adapter, because the extended branch
            // below depends on it.
            isExtendedSupported = this.EnableExtendedMode();

            // The groups are shown only when theater mode is available and the page is not being
            // used for other settings; otherwise both groups are hidden and disabled.
            if (true == this.isTheaterModeAvailable && false == this.isForOtherSettings)
            {
                this.gbTheaterSettings_NP.Visible = true;
                this.gbDisplayMode_NP.Visible = true;

                // SetupOTMPage runs before the requested display mode is read and mapped below.
                this.SetupOTMPage();
                int dummy = sMMVideo.theaterFeature.displayMode.Requested;

                // With no overlay display, the requested mode is replaced by -1, which falls to
                // the default case and marks both modes Invalid.
                if (this.currOverlayDisplay == OverlayDisplay.None)
                {
                    dummy = -1;
                }

                // Each SingleAdapterOTM value maps to a pair of clone-mode and extended-mode
                // settings. Any value not listed, including the -1 above, gives Invalid for both.
                switch (dummy)                      
                {
                    // single adapter
                    case (int)SingleAdapterOTM.StandardONLY:
                        this.cloneMode = DB_MMVideo.DisplayMode.Standard;
                        this.extendedMode = DB_MMVideo.DisplayMode.Standard;
                        break;
                    case (int)SingleAdapterOTM.TheaterONLY:

                        this.cloneMode = DB_MMVideo.DisplayMode.Theater;
                        this.extendedMode = DB_MMVideo.DisplayMode.Standard;
                        break;
                    case (int)SingleAdapterOTM.StandardTheater:
                        this.cloneMode = DB_MMVideo.DisplayMode.Standard;
                        this.extendedMode = DB_MMVideo.DisplayMode.Theater;
                        break;
                    case (int)SingleAdapterOTM.TheaterTheater:
                        this.cloneMode = DB_MMVideo.DisplayMode.Theater;
                        this.extendedMode = DB_MMVideo.DisplayMode.Theater;
                        break;
                    case (int)SingleAdapterOTM.SAME_AS_STANDARD:
                        // Clone mode becomes SameOnAll only when sameOnAllAsStandard is false;
                        // otherwise it is treated as Standard.
                        if (false == sMMVideo.sameOnAllAsStandard)
                            this.cloneMode = DB_MMVideo.DisplayMode.SameOnAll;
                        else
                            this.cloneMode = DB_MMVideo.DisplayMode.Standard;

                        this.extendedMode = DB_MMVideo.DisplayMode.Standard;
                            break;

                    case (int)SingleAdapterOTM.STANDALONE_MODE:
                        this.cloneMode = DB_MMVideo.DisplayMode.Invalid;
                        this.extendedMode = DB_MMVideo.DisplayMode.Invalid;
                        break;


                    case (int)SingleAdapterOTM.SAME_THEATER:
                        if (false == sMMVideo.sameOnAllAsStandard)
                            this.cloneMode = DB_MMVideo.DisplayMode.SameOnAll;
                        else
                            this.cloneMode = DB_MMVideo.DisplayMode.Standard;
                        this.extendedMode = DB_MMVideo.DisplayMode.Theater;
                        break;


                    default:
                        this.cloneMode = DB_MMVideo.DisplayMode.Invalid;
                        this.extendedMode = DB_MMVideo.DisplayMode.Invalid;
                        break;
                }

                // No overlay display clears the selection. Otherwise the entry is chosen from
                // whichever of cloneMode or extendedMode applies to the current overlay display,
                // and an Invalid mode leaves the selection as it was.
                if (this.currOverlayDisplay == OverlayDisplay.None)
                {
                    this.cbOTMMode_NP.SelectedIndex = -1;
                }
                else if (this.currOverlayDisplay == OverlayDisplay.Cloning && (int)cloneMode != (int)DB_MMVideo.DisplayMode.Invalid)
                {
                    // The combo index counts down from the mode's numeric value. When the
                    // same-on-all entry is listed, a mode numbered 0 lands at index 2; without it,
                    // the same mode lands at index 1.
                    if (false == hideSameOnAllVideo && false == sMMVideo.sameOnAllAsStandard)
                        this.cbOTMMode_NP.SelectedIndex = 2 - (int)cloneMode;
                    else
                        this.cbOTMMode_NP.SelectedIndex = 1 - (int)cloneMode;
                }
                else if (this.currOverlayDisplay == OverlayDisplay.Extended 
                    && (int)extendedMode != (int)DB_MMVideo.DisplayMode.Invalid && true == isExtendedSupported)
                {
                    // Extended mode sets a selection only when the adapter supports extended
                    // display, as read into isExtendedSupported above.
                    this.cbOTMMode_NP.SelectedIndex = 1 - (int)extendedMode;
                }

                if (EnableTheater())
                {
                    // Only the low four bits of theaterSettings hold the scale ratio. For example,
                    // 0x23 & 15 gives 3. The upper bits are kept separately by
                    // rbScaleRatio_CheckedChanged.
                    dummy = sMMVideo.theaterFeature.theaterSettings.Requested & 15;

                    if (dummy == (int)OTMScaleRatio.VideoSource)
                    {
                        this.rbSource_NP.Checked = true;
                    }
                    else if (dummy == (int)OTMScaleRatio.FullScreen)
                    {
                        this.rbFullScreen_NP.Checked = true;
                    }
                    else
                        LogMessages.LogError("Unknown scale ratio.");


                    
                }
                else
                {
                    this.gbDisplayMode_NP.Enabled = false;
                }

            }
            else
            {
                this.gbTheaterSettings_NP.Enabled = false;
                this.gbDisplayMode_NP.Enabled = false;

                this.gbTheaterSettings_NP.Visible = false;
                this.gbDisplayMode_NP.Visible = false;

            }
        }

        /// <summary>
        /// Shows the deinterlacing group and, when it is enabled, loads the pulldown checkbox, the
        /// auto-detect checkbox and the deinterlacing track bar from the requested and current
        /// methods.
        /// </summary>
        private void UpdateUIForBasicQuality()
        {
            if (isForOtherSettings)
            {
                this.gbDeinterlacing_NP.Visible = false;
                this.gbDeinterlacing_NP.Enabled = false;
            }
            else
            {
                this.gbDeinterlacing_NP.Visible = true;
            }
            if (isDeinterlacingAvailable)
            {
                // When deinterlacing is available, this assignment decides Enabled whatever the
                // branch above did. The group is enabled when the page-wide featureActive is set
                // and either deinterlacing or pulldown is active.
                gbDeinterlacing_NP.Enabled = featureActive && (sMMVideo.deinterlacingFeature.Active | sMMVideo.pulldownFeature.Active);
            }

            if (this.gbDeinterlacing_NP.Enabled)
            {
                bool isAuto = false;

                int cur = sMMVideo.deinterlacingFeature.deinterlacing.Current;
                int req = sMMVideo.deinterlacingFeature.deinterlacing.Requested;

                // req_idx is -1 when the requested method is not in diComboBoxItems.
                // DeinterlacingModeText still receives the raw requested value.
                int req_idx = GetIndex((DEINTERLACINGMETHOD)req);
                DeinterlacingModeText = req;

                DEINTERLACINGMETHOD method = (DEINTERLACINGMETHOD)req;

                if (isPulldownSupported)
                {
                    this.checkBoxPulldown_NP.Visible = true;

                    // Pulldown can be toggled only when pulldown is active and the requested
                    // method is neither MedianFiltering, Deinterlacing nor 0. Its checked state
                    // follows Requested in every case.
                    if (DEINTERLACINGMETHOD.MedianFiltering == method ||
                        DEINTERLACINGMETHOD.Deinterlacing == method ||
                        0 == (int)method ||
                         !isPulldownActive)
                    {
                        
                        this.checkBoxPulldown_NP.Enabled = false;

                    }
                    else
                    {
                        
                        this.checkBoxPulldown_NP.Enabled = true;
                    }
                    this.checkBoxPulldown_NP.Checked = sMMVideo.pulldownFeature.pullDown.Requested;
                }
                else
                {
                    this.checkBoxPulldown_NP.Visible = false;
                }
                this.tbDIMode_NP.Minimum = 1; //skip the auto
                this.tbDIMode_NP.Maximum = this.diComboBoxItems.Length - 1; //skip the filler very last

                // In auto mode the track bar shows the method in use. If Current is -1, it shows
                // the default method instead.
                if (DEINTERLACINGMETHOD.Auto == method)   // auto mode checked
                {
                    isAuto = true;
                    this.chboxAutoDImode_NP.Checked = true;

                    if (-1 == cur)
                    {
                        int def = GetDefaultDeinterlaceMethod();
                        this.tbDIMode_NP.Value = GetIndex((DEINTERLACINGMETHOD)def);
                    }
                    else
                    {
                        this.tbDIMode_NP.Value = GetIndex((DEINTERLACINGMETHOD)cur);
                    }
                }
                else  //Auto not selected
                {
                    // A requested method is shown only if it is in the list and below the last,
                    // filler entry. Anything else falls back to the default method, and the label
                    // text follows that fallback.
                    if (-1 != req_idx && req_idx < this.tbDIMode_NP.Maximum)
                    {
                        this.tbDIMode_NP.Value = req_idx;
                    }
                    else
                    {
                        int def = GetDefaultDeinterlaceMethod();
                        this.tbDIMode_NP.Value = GetIndex((DEINTERLACINGMETHOD)def);
                        DeinterlacingModeText = def;
                    }

                    this.chboxAutoDImode_NP.Checked = false;
                }
                // The manual controls are enabled only when auto-detect is off.
                EnableDeinterlaceControl = !isAuto;
            }
        }

        /// <summary>
        /// Loads the dynamic contrast checkbox and the edge enhance, denoise, mosquito noise and
        /// deblocking sliders. It uses the same pattern as the color sliders: the track bar holds
        /// Requested and the scroll bar holds Max − Requested.
        /// </summary>
        private void UpdateUIForAvancedQuality()
        {
            int current;

            if (isDynamicContrastSupported)
            {
                this.checkBoxDynamicContrast_NP.Visible = true;
                if (isDynamicContrastActive)
                {
                    this.checkBoxDynamicContrast_NP.Enabled = true;
                    this.checkBoxDynamicContrast_NP.Checked = sMMVideo.dynamicContrastFeature.dynamicContrast.Requested;
                }
                else
                {
                    this.checkBoxDynamicContrast_NP.Enabled = false;
                    this.checkBoxDynamicContrast_NP.Checked = sMMVideo.dynamicContrastFeature.dynamicContrast.Requested;
                }

            }
            else
            {
                this.checkBoxDynamicContrast_NP.Visible = false;
            }

            if (this.isEdgeEnhanceSupported)
            {
                this.EdgeEnhanceMaxVal = sMMVideo.edgeEnhanceFeature.edgeEnhanceCtrl.Max;
                this.EdgeEnhanceMinVal = sMMVideo.edgeEnhanceFeature.edgeEnhanceCtrl.Min;
                this.EdgeEnhanceStep = sMMVideo.edgeEnhanceFeature.edgeEnhanceCtrl.Step;
                current = sMMVideo.edgeEnhanceFeature.edgeEnhanceCtrl.Requested;
                this.tbEdgeEnhance_NP.Value = current;
                this.sbEdgeEnhance_NP.Value = this.EdgeEnhanceMaxVal - current;
                this.txtEdgeEnhance_NP.Text = current.ToString();
            }

            if (this.isDenoiseSupported)
            {
                this.DenoiseMaxVal = sMMVideo.denoiseFeature.denoiseCtrl.Max;
                this.DenoiseMinVal = sMMVideo.denoiseFeature.denoiseCtrl.Min;
                this.DenoiseStep = sMMVideo.denoiseFeature.denoiseCtrl.Step;
                current = sMMVideo.denoiseFeature.denoiseCtrl.Requested;
                this.tbDenoise_NP.Value = current;
                this.sbDenoise_NP.Value = this.DenoiseMaxVal - current;
                this.txtDenoise_NP.Text = current.ToString();
            }

            if (isMosquitoNoiseSupported)
            {
                this.MosquitoNoiseMaxVal = sMMVideo.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Max;
                this.MosquitoNoiseMinVal = sMMVideo.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Min;
                this.MosquitoNoiseStep = sMMVideo.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Step;
                current = sMMVideo.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Requested;
                this.tbMosquitoNoise_NP.Value = current;
                this.sbMosquitoNoise_NP.Value = this.MosquitoNoiseMaxVal - current;
                this.txtMosquitoNoise_NP.Text = current.ToString();
            }

            if (isDeblockingSupported)
            {
                this.DeblockingMaxVal = sMMVideo.deblockingFeature.deblockingCtrl.Max;
                this.DeblockingMinVal = sMMVideo.deblockingFeature.deblockingCtrl.Min;
                this.DeblockingStep = sMMVideo.deblockingFeature.deblockingCtrl.Step;
                current = sMMVideo.deblockingFeature.deblockingCtrl.Requested;
                this.tbDeblocking_NP.Value = current;
                this.sbDeblocking_NP.Value = this.DeblockingMaxVal - current;
                this.txtDeblocking_NP.Text = current.ToString();
            }

            // Runs after the sliders are filled, so the status update sees the loaded values.
            UpdateDIAdvanceControlStatus();
        }

        private void UpdateUIForWMVideoAcceleration()
        {
            // The acceleration group is hidden and disabled on this page, but its checkbox still
            // mirrors the requested acceleration state.
            gbWMSettings.Visible = false;
            gbWMSettings.Enabled = false;

            if (sMMVideo.accelerationFeature.videoAcceleration.Requested)
            {
                this.cbWMVideoAcceleration.Checked = true;
            }
            else
            {
                this.cbWMVideoAcceleration.Checked = false;
            }
        }

        private void UpdateUIForVideoPlayBack()
        {
            // The playback group stays visible and enabled when either smooth playback or internet
            // video is supported, because it hosts both checkboxes.
            gbVPBSettings.Visible = isVideoPlayBackAvailable || isInternetVideoSupported;
            gbVPBSettings.Enabled = isVideoPlayBackAvailable || isInternetVideoSupported;

            if (isVideoPlayBackAvailable)
            {
                this.cbSmoothVideoPlayback.Visible = true;
                this.cbSmoothVideoPlayback.Checked = sMMVideo.videoPlaybackFeature.videoPlayback.Requested;
            }
            else
            {
                this.cbSmoothVideoPlayback.Visible = false;
            }
        }

        private void UpdateUIForInternetVideo()
        {
            if (isInternetVideoSupported)
            {
                this.cbInternetVideo.Checked = sMMVideo.internetVideoFeature.internetVideo.Requested;
                // Whether the user can change the internet video checkbox follows the feature's
                // Active flag, separately from its Requested value.
                this.cbInternetVideo.Enabled = sMMVideo.internetVideoFeature.Active;
                this.cbInternetVideo.Visible = true;
            }
            else
            {
                this.cbInternetVideo.Visible = false;
            }
        }

        private void UpdateUIForDemoMode()
        {
            // Shows demo mode settings. The split-screen option is shown only if the supported
            // capability bits include DEMOMODE_SPLITSCREEN, and it is enabled only if the
            // available bits include it.
            this.gbDemoModeSettings.Visible = isDemoModeSupported;
            if (isDemoModeSupported)
            {
                // The group needs both the page-wide featureActive and the demo mode feature's
                // Active flag. The split-screen button's visibility tests the supported mask with
                // a bitwise AND.
                this.gbDemoModeSettings.Enabled = featureActive && sMMVideo.demoModeFeature.Active;
                //
                // Update the context enabled against DemoMode Supported caps;
                //
                this.rbDMSplitScreen.Visible = isDemoModeSupported &&
                                          ((int)sMMVideo.demoModeFeature.DemoModeSupported_Set.Current & (int)VIDEOCAPS_GENERIC.DEMOMODE_SPLITSCREEN) == (int)VIDEOCAPS_GENERIC.DEMOMODE_SPLITSCREEN;

                // With demo mode not requested, all three mode buttons are disabled but keep
                // whatever checked state they had.
                if (sMMVideo.demoModeFeature.DemoModeState.Requested != true)
                {
                    this.cbDemoMode.Checked = false;
                    this.rbDMSplitScreen.Enabled = false;
                    this.rbDMFSEnhancedVideoOn.Enabled = false;
                    this.rbDMFSEnhancedVideoOff.Enabled = false;
                }
                else
                {
                    // The split-screen button can be enabled only when the available mask, not
                    // just the supported one, has the split-screen bit.
                    this.cbDemoMode.Checked = true;
                    //
                    // Update the context enabled against DemoMode Available caps;
                    //
                    this.rbDMSplitScreen.Enabled = ((int)sMMVideo.demoModeFeature.DemoModeAvailable_Set.Current &
                              (int)VIDEOCAPS_GENERIC.DEMOMODE_SPLITSCREEN) == (int)VIDEOCAPS_GENERIC.DEMOMODE_SPLITSCREEN;

                    this.rbDMFSEnhancedVideoOn.Enabled = true;
                    this.rbDMFSEnhancedVideoOff.Enabled = true;

                    // A requested mode that matches none of the three values leaves the radio
                    // buttons as they were.
                    if (sMMVideo.demoModeFeature.DemoModeMode.Requested == (int)DemoModeMode.SplitScreen)
                    {
                        this.rbDMSplitScreen.Checked = true;
                    }
                    else if (sMMVideo.demoModeFeature.DemoModeMode.Requested == (int)DemoModeMode.FullScreenEnhancedVideoOn)
                    {
                        this.rbDMFSEnhancedVideoOn.Checked = true;
                    }
                    else if (sMMVideo.demoModeFeature.DemoModeMode.Requested == (int)DemoModeMode.FullScreenEnhancedVideoOff)
                    {
                        this.rbDMFSEnhancedVideoOff.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the page height to the lowest bottom edge among visible direct child controls plus
        /// a 50-pixel margin. For example, visible bottoms of 120 and 340 give a height of 390;
        /// with none visible, the height is 50.
        /// </summary>
        private void UpdateUISize()
        {
            int newHeight = 0;
            foreach (Control c in this.Controls)
            {
                if (c.Visible)
                {
                    if (c.Bottom > newHeight)
                    {
                        newHeight = c.Bottom;
                    }
                }
            }
            this.Height = newHeight + 50;
        }

        #region OTM
        /// <summary>
        /// Writes the chosen scale ratio into the low four bits of theaterSettings. It acts only
        /// for the button being checked, so the matching uncheck event does not write twice.
        /// </summary>
        private void rbScaleRatio_CheckedChanged(object sender, EventArgs e)
        {
            if (isCtrlEventEnabled)
            {
                RadioButton rb = (RadioButton)sender;
                try
                {
                    if (rb.Checked == true)
                    {
                        dbAspect.RegisterBlockGDQueryVideoValuesEvent();
                        // Masking with 240 keeps bits 4 to 7 and clears the old ratio before the
                        // new one is added. For example, 0x23 keeps 0x20, and the selected ratio
                        // is added to it.
                        int dummy = sMMVideo.theaterFeature.theaterSettings.Requested & 240;
                        switch (rb.Name)
                        {
                            case "rbSource_NP":

                                sMMVideo.theaterFeature.theaterSettings.Requested = dummy + (int)OTMScaleRatio.VideoSource;
                                sMMVideo.IAspect.Put(sMMVideo);
                                break;
                            case "rbFullScreen_NP":

                                sMMVideo.theaterFeature.theaterSettings.Requested = dummy + (int)OTMScaleRatio.FullScreen;
                                sMMVideo.IAspect.Put(sMMVideo);
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the model update or Put is logged and not rethrown, so
                    // the radio button keeps its new state.
                    LogMessages.LogError("OTMSettingsForm::rdbtnVideoRatio_CheckedChanged failed:" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Returns whether the current adapter's extended display manager is supported;
        /// UpdateUIForTheaterMode stores this in isExtendedSupported.
        /// </summary>
        private bool EnableExtendedMode()
        {
            bool extendedEnabled = curAdapter.UsabilityDisplaysManagerExtended.Supported;
            return extendedEnabled;
        }

        /// <summary>
        /// Assigning any value, true or false, makes the display mode combo box visible.
        /// </summary>
        private bool ExtendedModeEnabled
        {
            set
            {
                this.cbOTMMode_NP.Visible = true;
            }
        }

        private bool EnableTheater()
        {
            // always enable theater in current design
            bool theaterEnabled = true;
            return theaterEnabled;
        }
        #endregion OTM

        private void LoadResources()
        {
            pbOTMInfoIcon_NP.Image = DB_MMVideo.otmInfoIcon;
        }

        /// <summary>
        /// Returns the method at a track bar position. The index is not range-checked here; callers
        /// pass track bar values, which lie between 1 and Length − 1.
        /// </summary>
        private DEINTERLACINGMETHOD GetFilter(int index)
        {
            return diComboBoxItems[index];
        }

        /// <summary>
        /// Linear search that returns the first position holding the method, or -1 when it is
        /// absent.
        /// </summary>
        private int GetIndex(DEINTERLACINGMETHOD methodToFind)
        {
            int idx = -1;

            for (int i = 0; i < diComboBoxItems.Length; ++i)
            {
                if (diComboBoxItems[i] == methodToFind)
                {
                    idx = i;
                    break;
                }
            }
            return idx;
        }

        /// <summary>
        /// Snapshots per-feature flags from sMMVideo into fields. Every UpdateUIFor… method reads
        /// these fields, so this must run first for them to reflect the model. isStaticGamma takes
        /// the Current value, not a visibility flag.
        /// </summary>
        private void CheckAvailability()
        {
            isOverlayAvailable = sMMVideo.overlayFeature.VisibleToPRIRETIA;
            isTheaterModeAvailable = sMMVideo.theaterFeature.VisibleToPRIRETIA;
            isDeinterlacingAvailable = sMMVideo.deinterlacingFeature.VisibleToPRIRETIA;
            isPulldownSupported = sMMVideo.pulldownFeature.VisibleToPRIRETIA;
            isDynamicContrastSupported = sMMVideo.dynamicContrastFeature.VisibleToPRIRETIA;
            isBlueStretchSupported = sMMVideo.blueStretchFeature.VisibleToPRIRETIA;
            isVideoAccelerationAvailable = sMMVideo.accelerationFeature.VisibleToPRIRETIA;
            isVideoPlayBackAvailable = sMMVideo.videoPlaybackFeature.VisibleToPRIRETIA;
            isEdgeEnhanceSupported = sMMVideo.edgeEnhanceFeature.VisibleToPRIRETIA;
            isDenoiseSupported = sMMVideo.denoiseFeature.VisibleToPRIRETIA;
            isFleshToneSupported = sMMVideo.fleshToneFeature.VisibleToPRIRETIA;
            isVibranceSupported = sMMVideo.colorVibranceFeature.VisibleToPRIRETIA;
            isStaticGammaSupported = sMMVideo.staticGammaFeature.VisibleToPRIRETIA;
            isStaticGamma = sMMVideo.staticGammaFeature.isStaticGammaValue.Current;
            isDynamicRangeSupported = sMMVideo.dynamicRangeFeature.VisibleToPRIRETIA;
            isDemoModeSupported = sMMVideo.demoModeFeature.VisibleToPRIRETIA;
            isMosquitoNoiseSupported = sMMVideo.mosquitoNoiseRemovalFeature.VisibleToPRIRETIA;
            isDeblockingSupported = sMMVideo.deblockingFeature.VisibleToPRIRETIA;
            isInternetVideoSupported = sMMVideo.internetVideoFeature.VisibleToPRIRETIA;
        }

        /// <summary>
        /// Only records that a value changed; nothing is written to the model here.
        /// </summary>
        private void tbValueChanged(object sender, EventArgs e)
        {
            valueChanged = true;
        }

        /// <summary>
        /// Shared combo handler. Source is set to srcNoPreview before handleEvent, so the
        /// controller sees the change as coming from this page. sMMVideo is passed by ref, so Put
        /// sends whatever instance handleEvent leaves.
        /// </summary>
        private void cbSelectedIndexChanged(object sender, EventArgs e)
        {
            if (isCtrlEventEnabled)
            {
                dbAspect.RegisterBlockGDQueryVideoValuesEvent();
                this.buttonController.CurrentModel.Source = TrackbarController.srcNoPreview;
                this.buttonController.handleEvent(sender, e, ref sMMVideo);
                sMMVideo.IAspect.Put(sMMVideo);
            }
        }

        /// <summary>
        /// Checked hands the overlay choice to the application and disables the page's own overlay
        /// controls; unchecked does the reverse. Each branch puts the model before changing
        /// OverlayEnabled.
        /// </summary>
        private void chboxApplication_NP_CheckedChanged(object sender, EventArgs e)
        {
             if (isCtrlEventEnabled)
             {
                 dbAspect.RegisterBlockGDQueryVideoValuesEvent();
                 if (((CheckBox)sender).Checked == true)
                 {
                     sMMVideo.overlayFeature.appDecide.Requested = true;
                     sMMVideo.IAspect.Put(sMMVideo);
                     this.OverlayEnabled = false;
                 }
                 else
                 {
                     sMMVideo.overlayFeature.appDecide.Requested = false;
                     sMMVideo.IAspect.Put(sMMVideo);
                     this.OverlayEnabled = true;
                 }
             }
        }

        private void trackBar_Scroll_NP(object sender, EventArgs e)
        {
            valueChanged = true;
        }

        /// <summary>
        /// Converts the track bar position to a method and stores it as the requested deinterlacing
        /// method. A method value of -1 also turns enableDeinterlacing off, while any other value
        /// turns it on before setting the method.
        /// </summary>
        private void tbDIMode_NP_Scroll(object sender, EventArgs e)
        {
            if (isCtrlEventEnabled)
            {
                dbAspect.RegisterBlockGDQueryVideoValuesEvent();
                TrackBar trackBar = (TrackBar)sender;
                int val = trackBar.Value;

                DEINTERLACINGMETHOD method = GetFilter(val);
                    val = GetIndex(method);

                int dest = (int)method;
                DeinterlacingModeText = dest;

                //
                // Update the user request
                //
                if (dest == -1)
                {
                    sMMVideo.deinterlacingFeature.deinterlacing.Requested = dest;
                    sMMVideo.deinterlacingFeature.enableDeinterlacing.Requested = false;

                }
                else
                {
                    sMMVideo.deinterlacingFeature.enableDeinterlacing.Requested = true;
                    sMMVideo.deinterlacingFeature.deinterlacing.Requested = dest;
                }

                sMMVideo.IAspect.Put(sMMVideo);
            }
        }

		/// <summary>
		/// Turning auto-detect on requests method -1 and clears enableDeinterlacing. Turning it off
		/// requests the current method, or the default when Current is -1, and sets
		/// enableDeinterlacing.
		/// </summary>
		private void chboxAutoDImode_NP_CheckedChanged(object sender, EventArgs e)
        {
            if (isCtrlEventEnabled)
            {
                isAutoDetect = ((CheckBox)sender).Checked;

                if (isAutoDetect == true)
                {
                    //
                    // Set the enableDein_ to app decided (false) and also the feature to auto
                    //
                    sMMVideo.deinterlacingFeature.deinterlacing.Requested = -1;
                    sMMVideo.deinterlacingFeature.enableDeinterlacing.Requested = false;
                }
                else
                {

                    int cur = sMMVideo.deinterlacingFeature.deinterlacing.Current;

                    if(-1 == cur)
                    {
                        sMMVideo.deinterlacingFeature.deinterlacing.Requested = GetDefaultDeinterlaceMethod();
                    }
                    else
                    {
                        sMMVideo.deinterlacingFeature.deinterlacing.Requested = cur;
                    }
                    sMMVideo.deinterlacingFeature.enableDeinterlacing.Requested = true;
                }
                // Registered after the model is changed but before Put, matching the other
                // handlers, which all register before pushing the model.
                dbAspect.RegisterBlockGDQueryVideoValuesEvent();
                sMMVideo.IAspect.Put(sMMVideo);
                // The manual deinterlacing controls follow the opposite of the auto-detect
                // checkbox, as in UpdateUIForBasicQuality.
                EnableDeinterlaceControl = !isAutoDetect;;
            }

        }



    }

}
