using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    internal sealed partial class NoPreviewForm : UserControl, IDBPageForm
    {
        #region ShowDefault/SetDefault

        ///<summary>
        /// This method sets the  MultiMedia-Video features to their Default values
        ///</summary>
        public void SetDefaults()
        {
            // On the other-settings page only the groups after this block are reset. That matches
            // the shorter feature list AtDefault checks when isForOtherSettings is true.
            if (false == isForOtherSettings)
            {
                // mainSet and overlay are only reset when overlay is available, even if their own
                // usability is not unavailable.
                if (isOverlayAvailable)
                {
                    if (this.sMMVideo.mainSetFeature.Usability.Accessible != Privilege.unavailable)
                    {
                        this.sMMVideo.mainSetFeature.mainSet.Requested = this.sMMVideo.mainSetFeature.mainSet.Default;
                    }

                    // If this group is ENABLED then go and changed all the values else don't bother.
                    if (this.sMMVideo.overlayFeature.Usability.Accessible != Privilege.unavailable)
                    {
                        this.sMMVideo.overlayFeature.brightness.Requested = this.sMMVideo.overlayFeature.brightness.Default;
                        this.sMMVideo.overlayFeature.contrast.Requested = this.sMMVideo.overlayFeature.contrast.Default;
                        this.sMMVideo.overlayFeature.saturation.Requested = this.sMMVideo.overlayFeature.saturation.Default;
                        this.sMMVideo.overlayFeature.hue.Requested = this.sMMVideo.overlayFeature.hue.Default;
                        this.sMMVideo.overlayFeature.appDecide.Requested = this.sMMVideo.overlayFeature.appDecide.Default;
                    }
                }

                // If this group is ENABLED then go and changed all the values else don't bother.
                if (this.sMMVideo.colorVibranceFeature.Usability.Accessible != Privilege.unavailable && isVibranceSupported)
                {
                    this.sMMVideo.colorVibranceFeature.colorVibranceCtrl.Requested = this.sMMVideo.colorVibranceFeature.colorVibranceCtrl.Default;
                    this.sMMVideo.colorVibranceFeature.enableColorVibranceCtrl.Requested = this.sMMVideo.colorVibranceFeature.enableColorVibranceCtrl.Default;
                }

                // If this group is ENABLED then go and changed all the values else don't bother.
                if (this.sMMVideo.fleshToneFeature.Usability.Accessible != Privilege.unavailable && isFleshToneSupported)
                {
                    this.sMMVideo.fleshToneFeature.fleshToneCtrl.Requested = this.sMMVideo.fleshToneFeature.fleshToneCtrl.Default;
                    this.sMMVideo.fleshToneFeature.enableFleshToneCtrl.Requested = this.sMMVideo.fleshToneFeature.enableFleshToneCtrl.Default;
                }

                // If this group is ENABLED then go and changed all the values else don't bother.
                if (isStaticGammaSupported)
                {
                    if (this.sMMVideo.staticGammaFeature.Usability.Accessible != Privilege.unavailable)
                    {
                        this.sMMVideo.staticGammaFeature.enableStaticGammaCtrl.Requested = this.sMMVideo.staticGammaFeature.enableStaticGammaCtrl.Default;
                        this.sMMVideo.staticGammaFeature.staticGammaCtrl.Requested = this.sMMVideo.staticGammaFeature.staticGammaCtrl.Default;
                    }
                }

                // If this group is ENABLED then go and changed all the values else don't bother.
                if (this.sMMVideo.blueStretchFeature.Usability.Accessible != Privilege.unavailable && isBlueStretchSupported &&
                    (!this.sMMVideo.blueStretchFeature.AtDefault()))
                {
                    this.sMMVideo.blueStretchFeature.blueStretch.Requested = this.sMMVideo.blueStretchFeature.blueStretch.Default;
                }

                // If this group is ENABLED then go and changed all the values else don't bother.
                if (isDynamicRangeSupported)
                {
                    if (this.sMMVideo.dynamicRangeFeature.Usability.Accessible != Privilege.unavailable)
                    {
                        this.sMMVideo.dynamicRangeFeature.enableDynamicRangeCtrl.Requested = this.sMMVideo.dynamicRangeFeature.enableDynamicRangeCtrl.Default;
                        this.sMMVideo.dynamicRangeFeature.dynamicRange.Requested = this.sMMVideo.dynamicRangeFeature.dynamicRange.Default;
                    }
                }

                // If this group is ENABLED then go and changed all the values else don't bother.
                if (this.sMMVideo.deinterlacingFeature.Usability.Accessible != Privilege.unavailable && isDeinterlacingAvailable &&
                    (!this.sMMVideo.deinterlacingFeature.AtDefault()))
                {
                    this.sMMVideo.deinterlacingFeature.enableDeinterlacing.Requested = this.sMMVideo.deinterlacingFeature.enableDeinterlacing.Default;
                    this.sMMVideo.deinterlacingFeature.deinterlacing.Requested = this.sMMVideo.deinterlacingFeature.deinterlacing.Default;
                }

                // If this group is ENABLED then go and changed all the values else don't bother.
                if (this.sMMVideo.pulldownFeature.Usability.Accessible != Privilege.unavailable && isPulldownSupported && (!this.sMMVideo.pulldownFeature.pullDown.AtDefault()))
                {
                    this.sMMVideo.pulldownFeature.pullDown.Requested = this.sMMVideo.pulldownFeature.pullDown.Default;
                }

                // If this group is ENABLED then go and changed all the values else don't bother.
                if (this.sMMVideo.theaterFeature.Usability.Accessible != Privilege.unavailable && isTheaterModeAvailable)
                {
                    this.sMMVideo.theaterFeature.displayMode.Requested = this.sMMVideo.theaterFeature.displayMode.Default;
                    this.sMMVideo.theaterFeature.theaterSettings.Requested = this.sMMVideo.theaterFeature.theaterSettings.Default;
                }
            }

            // If this group is ENABLED then go and changed all the values else don't bother.
            if (this.sMMVideo.accelerationFeature.Usability.Accessible != Privilege.unavailable && isVideoAccelerationAvailable && !this.sMMVideo.accelerationFeature.AtDefault())
            {
                this.sMMVideo.accelerationFeature.videoAcceleration.Requested = this.sMMVideo.accelerationFeature.videoAcceleration.Default;
            }

            // If this group is ENABLED then go and changed all the values else don't bother.
            if (this.sMMVideo.dynamicContrastFeature.Usability.Accessible != Privilege.unavailable && isDynamicContrastSupported && !this.sMMVideo.dynamicContrastFeature.AtDefault())
            {
                this.sMMVideo.dynamicContrastFeature.dynamicContrast.Requested = this.sMMVideo.dynamicContrastFeature.dynamicContrast.Default;
            }

            // If this group is ENABLED then go and changed all the values else don't bother.
            if (this.sMMVideo.edgeEnhanceFeature.Usability.Accessible != Privilege.unavailable && isEdgeEnhanceSupported)
            {
                this.sMMVideo.edgeEnhanceFeature.edgeEnhanceCtrl.Requested = this.sMMVideo.edgeEnhanceFeature.edgeEnhanceCtrl.Default;
                this.sMMVideo.edgeEnhanceFeature.enableEdgeEnhanceCtrl.Requested = this.sMMVideo.edgeEnhanceFeature.enableEdgeEnhanceCtrl.Default;
            }

            // If this group is ENABLED then go and changed all the values else don't bother.
            if (this.sMMVideo.denoiseFeature.Usability.Accessible != Privilege.unavailable && isDenoiseSupported)
            {
                this.sMMVideo.denoiseFeature.denoiseCtrl.Requested = this.sMMVideo.denoiseFeature.denoiseCtrl.Default;
                this.sMMVideo.denoiseFeature.enableDenoiseCtrl.Requested = this.sMMVideo.denoiseFeature.enableDenoiseCtrl.Default;
            }

            // If this group is ENABLED then go and changed all the values else don't bother.
            if (this.sMMVideo.mosquitoNoiseRemovalFeature.Usability.Accessible != Privilege.unavailable && isMosquitoNoiseSupported)
            {
                this.sMMVideo.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Requested = this.sMMVideo.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Default;
                this.sMMVideo.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.Requested = this.sMMVideo.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.Default;
            }

            // If this group is ENABLED then go and changed all the values else don't bother.
            if (this.sMMVideo.deblockingFeature.Usability.Accessible != Privilege.unavailable && isDeblockingSupported)
            {
                this.sMMVideo.deblockingFeature.deblockingCtrl.Requested = this.sMMVideo.deblockingFeature.deblockingCtrl.Default;
                this.sMMVideo.deblockingFeature.enableDeblockingCtrl.Requested = this.sMMVideo.deblockingFeature.enableDeblockingCtrl.Default;
            }

            // If this group is ENABLED then go and changed all the values else don't bother.
            if (isDemoModeSupported && this.sMMVideo.demoModeFeature.Usability.Accessible != Privilege.unavailable)
            {
                this.sMMVideo.demoModeFeature.DemoModeState.Requested = this.sMMVideo.demoModeFeature.DemoModeState.Default;
                this.sMMVideo.demoModeFeature.DemoModeMode.Requested = this.sMMVideo.demoModeFeature.DemoModeMode.Default;
            }

            // If this group is ENABLED then go and changed all the values else don't bother
            if (this.sMMVideo.videoPlaybackFeature.Usability.Accessible != Privilege.unavailable && isVideoPlayBackAvailable && !this.sMMVideo.videoPlaybackFeature.AtDefault())
            {
                this.sMMVideo.videoPlaybackFeature.videoPlayback.Requested = this.sMMVideo.videoPlaybackFeature.videoPlayback.Default;
            }

            if (this.sMMVideo.internetVideoFeature.Usability.Accessible != Privilege.unavailable
                && isInternetVideoSupported)
            {
                // internetVideo is only written when it differs from its default.
                if (!this.sMMVideo.internetVideoFeature.AtDefault())
                {
                    this.sMMVideo.internetVideoFeature.internetVideo.Requested = this.sMMVideo.internetVideoFeature.internetVideo.Default;
                }
            }

            // We need to update the Block GD Query Video value after Default
            dbAspect.RegisterBlockGDQueryVideoValuesEvent();

            // The whole model is written in one Put, after every Requested value is set. The event
            // registration above runs before this write.
            this.sMMVideo.IAspect.Put(this.sMMVideo);
        }


        /// <summary>
        /// ShowDefault is always true because we can always set to default
        /// </summary>
        public bool ShowDefault()
        {
            // The Default button's enabled state is driven by AtDefault through
            // Default_Button_IsEnabled, not by this value.
            return true;
        }

        /// <summary>
        /// This method is responsible for determining if each feature has reached its defaults
        /// value and determining if the Default button should be enabled.
        /// </summary>
        private bool AtDefault()
        {
            // With no dbAspect there is nothing to compare, so this reports true and leaves the
            // button as it is.
            bool atDefault = true;

            if (dbAspect != null)
            {
                string[] featureNames = null;

                if (isForOtherSettings)
                {
                    // Keep both lists in step with SetDefaults. The other-settings list has the
                    // nine features reset outside the first block. The full list adds the ten
                    // colour, theater, deinterlacing and pulldown features, for nineteen in all.
                    featureNames = new string[]{  this.sMMVideo.edgeEnhanceFeature.InstanceName,
												  this.sMMVideo.denoiseFeature.InstanceName,
												  this.sMMVideo.mosquitoNoiseRemovalFeature.InstanceName,
												  this.sMMVideo.deblockingFeature.InstanceName,
                                                  this.sMMVideo.dynamicContrastFeature.InstanceName,
                                                  this.sMMVideo.videoPlaybackFeature.InstanceName,
                                                  this.sMMVideo.demoModeFeature.InstanceName,
                                                  this.sMMVideo.accelerationFeature.InstanceName,
                                                  this.sMMVideo.internetVideoFeature.InstanceName };
                }
                else
                {
                    featureNames = new string[]{  this.sMMVideo.mainSetFeature.InstanceName,
                                                  this.sMMVideo.overlayFeature.InstanceName,
                                                  this.sMMVideo.fleshToneFeature.InstanceName,
                                                  this.sMMVideo.colorVibranceFeature.InstanceName,
                                                  this.sMMVideo.staticGammaFeature.InstanceName,
                                                  this.sMMVideo.dynamicRangeFeature.InstanceName,
                                                  this.sMMVideo.blueStretchFeature.InstanceName,
                                                  this.sMMVideo.theaterFeature.InstanceName,
                                                  this.sMMVideo.deinterlacingFeature.InstanceName,
                                                  this.sMMVideo.pulldownFeature.InstanceName,
												  this.sMMVideo.edgeEnhanceFeature.InstanceName,
												  this.sMMVideo.denoiseFeature.InstanceName,
												  this.sMMVideo.mosquitoNoiseRemovalFeature.InstanceName,
												  this.sMMVideo.deblockingFeature.InstanceName,
                                                  this.sMMVideo.dynamicContrastFeature.InstanceName,
                                                  this.sMMVideo.videoPlaybackFeature.InstanceName,
                                                  this.sMMVideo.demoModeFeature.InstanceName,
                                                  this.sMMVideo.accelerationFeature.InstanceName,
                                                  this.sMMVideo.internetVideoFeature.InstanceName };
                }

                if (featureNames != null)
                {
                    // One comparison covers every listed feature. The Default button is enabled
                    // only when at least one of them differs.
                    atDefault = dbAspect.AtDefault(this.sMMVideo, featureNames);
                }

                // MyViewModel_ is null after Reset, so the button update is skipped, but the
                // result is still returned.
                if (this.MyViewModel_ != null)
                {
                    // Update the Default button.
                    this.MyViewModel_.Default_Button_IsEnabled = !atDefault;
                }
            }

            return atDefault;
        } // AtDefault()


        private void Reset()
        {
            this.Hide();

            this.MyViewModel_ = null;

            this.sMMVideo = null;

            // Keep the aspect in a local before clearing the fields, so it can still be
            // disconnected after this form has dropped every reference.
            IDBAspect dBAspect = this.iDBAspect;
            this.iDBAspect = null;
            this.dbAspect = null;

            // Only do this when this.showing == true
            if (this.showing == true)
            {
                // Disconnect only while showing. A form that is not showing is not connected, so
                // there is nothing to undo.
                this.DBAspectDisconnect(dBAspect);
            }
        }

        #endregion

        #region sMMVideo Protocol

        internal void UpdateUI()
        {
            // UpdateUI cannot be used once the form is disposed.
            if (isDisposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // Control events are muted while values are written from the model, so the handlers do
            // not treat these writes as user input. Everything between here and the reset at the
            // end depends on this flag being false.
            this.isCtrlEventEnabled = false;

            UpdateUIForBasicColor();

            UpdateUIForAdvancedColor();

            UpdateUIForTheaterMode();

            UpdateUIForBasicQuality();

            UpdateUIForWMVideoAcceleration();

            UpdateUIForAvancedQuality();

            UpdateUIForVideoPlayBack();

            UpdateUIForInternetVideo();

            UpdateUIForDemoMode();
            // Sizing runs last, after every group has set its visibility.
            this.UpdateUISize();

            this.isCtrlEventEnabled = true;
        }

        /// <summary>
        /// Update UI for basic color (info is from SMMVideo main, and overlay)
        /// </summary>
        private void UpdateUIForBasicColor()
        {
            // The overlay group is hidden and disabled on the other-settings page or when there is
            // no overlay. That also skips the slider block below.
            if (!isOverlayAvailable || isForOtherSettings)
            {
                this.gbOverlay_NP.Visible = false;
                this.gbOverlay_NP.Enabled = false;
            }
            else if (isOverlayAvailable)
            {
                // While visible, the group is usable only when featureActive is true.
                this.gbOverlay_NP.Enabled = featureActive;
                this.gbOverlay_NP.Visible = true;
            }

            // Sets the UI value of the Overlay TrackBar Controls
            if (this.gbOverlay_NP.Enabled)
            {
                // Set Appropriate object as current source and setup visual representation (TrackBar, VScrolBar...) of trackbarController
                this.trackbarController.CurrentModel.Source = TrackbarController.srcNoPreview;

                // Update TrackBar Brightness
                this.tbBrightness_NP.Value = this.trackbarController.ValueToPosition(TrackbarController.SliderType.Brightness, this.sMMVideo.overlayFeature.brightness.Requested);
                // Brightness is shown as the rounded raw value, so 12.6 shows as "13".
                this.txtBrightness_NP.Text = ((int)Math.Round(this.sMMVideo.overlayFeature.brightness.Requested)).ToString();

                // The scroll bar holds the negated track position, so it runs opposite to the
                // track bar. Position 20 gives -20.
                this.sbBrightness_NP.Value = this.tbBrightness_NP.Value * -1;

                // Update TrackBar Contrast
                this.tbContrast_NP.Value = this.trackbarController.ValueToPosition(TrackbarController.SliderType.Contrast, this.sMMVideo.overlayFeature.contrast.Requested);
                // Contrast is shown scaled by 100, so 1.25 shows as "125".
                this.txtContrast_NP.Text = ((int)Math.Round(this.sMMVideo.overlayFeature.contrast.Requested * 100)).ToString();

                this.sbContrast_NP.Value = (int)(MaxValSaturation * 100 - this.tbContrast_NP.Value);

                // Update TrackBar Saturation
                this.tbSaturation_NP.Value = this.trackbarController.ValueToPosition(TrackbarController.SliderType.Saturation, this.sMMVideo.overlayFeature.saturation.Requested);
                this.txtSaturation_NP.Text = ((int)Math.Round(this.sMMVideo.overlayFeature.saturation.Requested * 100)).ToString();

                // The scroll bar holds the distance from the top of the scaled range. With
                // MaxValSaturation 2.0 and position 150, it gets 50.
                this.sbSaturation_NP.Value = (int)(MaxValSaturation * 100 - this.tbSaturation_NP.Value);

                // Update TrackBar Hue
                this.tbHue_NP.Value = this.trackbarController.ValueToPosition(TrackbarController.SliderType.Hue, this.sMMVideo.overlayFeature.hue.Requested);
                // "F" uses the current culture's decimal digits, so 5 shows as "5.00" where that
                // culture uses two.
                this.txtHue_NP.Text = this.sMMVideo.overlayFeature.hue.Requested.ToString("F");
                // The hue scroll bar holds the negated hue itself, not the track position. The
                // cast truncates toward zero, so 12.7 gives -12.
                this.sbHue_NP.Value = (int)(this.sMMVideo.overlayFeature.hue.Requested * -1);

                // Set Checkbox App Decides
                this.chboxApplication_NP.CheckedChanged -= new EventHandler(this.chboxApplication_NP_CheckedChanged);

                // OverlayEnabled is always the opposite of appDecide, and the check box matches
                // appDecide.
                if (this.sMMVideo.overlayFeature.appDecide.Requested)
                {
                    this.OverlayEnabled = false;
                    this.chboxApplication_NP.Checked = true;
                }
                else
                {
                    this.OverlayEnabled = true;
                    this.chboxApplication_NP.Checked = false;
                }

                this.chboxApplication_NP.CheckedChanged += new EventHandler(this.chboxApplication_NP_CheckedChanged);
            }
        }

        #endregion
    } // internal sealed partial class NoPreviewForm : UserControl
}
