/*
 * Copies video settings sent by a client into the stored settings and records in a VIDEOFEATUREID
 * bit mask which feature groups changed. Each client Requested value is compared with the matching
 * value in mmVideoSettings, copied only when it differs, and the feature's bit is OR'd into the
 * mask. Main-setting and overlay colour changes are mapped at once through
 * MapMainSetandColorSettings. Every other change is only marked in the mask and sent in one
 * SubmitVideoValues call at the end, and only while Previewing. The second part of the class
 * subscribes MMVideoNotifyAdapterValueUpdated to adapter updates, guarded by the
 * adapterNotifyAdded flag so the handler is attached once.
 */
#region Using Directives


using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;


#endregion

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Runtime {
    internal sealed partial class RT_MMVideo : RT_GraphicsAspect, IMMVideo, IGraphicsAspect, IAspect, ICCAAFP, IMBRO, ICCAA {
        /// <summary>
        /// Merges a client snapshot into mmVideoSettings and, while previewing, submits the changed
        /// features. Input that is not an SMMVideo, including null, makes the `as` cast yield null,
        /// so the method does nothing.
        /// </summary>
        protected override void DoPut(SCCAA clientSAspect) {
            // The mask starts empty and collects one bit per changed feature group. OR is
            // idempotent, so several changed fields in one group still set a single bit.
            VIDEOFEATUREID featureID = VIDEOFEATUREID.NONE;
            SMMVideo clientSMMVideo = clientSAspect as SMMVideo;
            // From here on, every branch reads the client value and writes it into
            // mmVideoSettings, so the stored settings end up matching the client for every field
            // this method handles.
            if (clientSMMVideo != null) {
                // make a MainSetting call after reconnect
                bool mainSetReconnectEvent = false;
                //Update the MainSettings.
                if (mmVideoSettings.mainSetFeature.mainSet.Requested != clientSMMVideo.mainSetFeature.mainSet.Requested) {
                    mmVideoSettings.mainSetFeature.mainSet.Requested = clientSMMVideo.mainSetFeature.mainSet.Requested;
                    mainSetReconnectEvent = true;
                    featureID |= VIDEOFEATUREID.BASIC_COLOR;
                }
                // appDecide and the four colour fields below all share the BASIC_COLOR bit. Any
                // one of them changing is enough to trigger the colour mapping that follows.
                if (mmVideoSettings.overlayFeature.appDecide.Requested != clientSMMVideo.overlayFeature.appDecide.Requested) {
                    mmVideoSettings.overlayFeature.appDecide.Requested = clientSMMVideo.overlayFeature.appDecide.Requested;
                    featureID |= VIDEOFEATUREID.BASIC_COLOR;
                }
                if (mmVideoSettings.overlayFeature.brightness.Requested != clientSMMVideo.overlayFeature.brightness.Requested) {
                    mmVideoSettings.overlayFeature.brightness.Requested = clientSMMVideo.overlayFeature.brightness.Requested;
                    featureID |= VIDEOFEATUREID.BASIC_COLOR;
                }
                if (mmVideoSettings.overlayFeature.contrast.Requested != clientSMMVideo.overlayFeature.contrast.Requested) {
                    mmVideoSettings.overlayFeature.contrast.Requested = clientSMMVideo.overlayFeature.contrast.Requested;
                    featureID |= VIDEOFEATUREID.BASIC_COLOR;
                }
                if (mmVideoSettings.overlayFeature.hue.Requested != clientSMMVideo.overlayFeature.hue.Requested) {
                    mmVideoSettings.overlayFeature.hue.Requested = clientSMMVideo.overlayFeature.hue.Requested;
                    featureID |= VIDEOFEATUREID.BASIC_COLOR;
                }
                if (mmVideoSettings.overlayFeature.saturation.Requested != clientSMMVideo.overlayFeature.saturation.Requested) {
                    mmVideoSettings.overlayFeature.saturation.Requested = clientSMMVideo.overlayFeature.saturation.Requested;
                    featureID |= VIDEOFEATUREID.BASIC_COLOR;
                }
                // At this point the mask can only be NONE or BASIC_COLOR, so the equality test
                // means "any main or colour field changed". For example, if only hue changed,
                // featureID is BASIC_COLOR and the reconnect flag is false, so the mapping runs
                // with false as its last argument. If another bit were OR'd in above this test,
                // the equality would fail and the mapping would be skipped, so this block must
                // stay ahead of the other features.
                if (mainSetReconnectEvent || featureID == VIDEOFEATUREID.BASIC_COLOR) {
                    // Passes the stored appDecide value, which has already been updated from the
                    // client a few lines above.
                    this.MapMainSetandColorSettings(mmVideoSettings.overlayFeature.appDecide.Requested, false, false, mainSetReconnectEvent);
                }
                // The single-value features below are not applied here. Each one only sets its
                // bit, and the actual update happens in the SubmitVideoValues call at the end.
                if (mmVideoSettings.accelerationFeature.videoAcceleration.Requested != clientSMMVideo.accelerationFeature.videoAcceleration.Requested) {
                    featureID |= VIDEOFEATUREID.WMV_ACCELERATE;
                    mmVideoSettings.accelerationFeature.videoAcceleration.Requested = clientSMMVideo.accelerationFeature.videoAcceleration.Requested;
                }
                if (mmVideoSettings.videoPlaybackFeature.videoPlayback.Requested != clientSMMVideo.videoPlaybackFeature.videoPlayback.Requested) {
                    featureID |= VIDEOFEATUREID.VIDEO_PLAYBACK;
                    mmVideoSettings.videoPlaybackFeature.videoPlayback.Requested = clientSMMVideo.videoPlaybackFeature.videoPlayback.Requested;
                }
                // The deinterlacing mode and its enable flag both map to DEINTERLACE, so a change
                // to either one sets the same bit.
                if (mmVideoSettings.deinterlacingFeature.deinterlacing.Requested != clientSMMVideo.deinterlacingFeature.deinterlacing.Requested) {
                    featureID |= VIDEOFEATUREID.DEINTERLACE;
                    mmVideoSettings.deinterlacingFeature.deinterlacing.Requested = clientSMMVideo.deinterlacingFeature.deinterlacing.Requested;
                }
                if (mmVideoSettings.deinterlacingFeature.enableDeinterlacing.Requested != clientSMMVideo.deinterlacingFeature.enableDeinterlacing.Requested) {
                    featureID |= VIDEOFEATUREID.DEINTERLACE;
                    mmVideoSettings.deinterlacingFeature.enableDeinterlacing.Requested = clientSMMVideo.deinterlacingFeature.enableDeinterlacing.Requested;
                }
                if (mmVideoSettings.pulldownFeature.pullDown.Requested != clientSMMVideo.pulldownFeature.pullDown.Requested) {
                    featureID |= VIDEOFEATUREID.PULLDOWN;
                    mmVideoSettings.pulldownFeature.pullDown.Requested = clientSMMVideo.pulldownFeature.pullDown.Requested;
                }
                if (mmVideoSettings.dynamicContrastFeature.dynamicContrast.Requested != clientSMMVideo.dynamicContrastFeature.dynamicContrast.Requested) {
                    featureID |= VIDEOFEATUREID.DYNAMIC_CONTRAST;
                    mmVideoSettings.dynamicContrastFeature.dynamicContrast.Requested = clientSMMVideo.dynamicContrastFeature.dynamicContrast.Requested;
                }
                // Display mode and theater settings both map to the OTM bit.
                if (mmVideoSettings.theaterFeature.displayMode.Requested != clientSMMVideo.theaterFeature.displayMode.Requested) {
                    featureID |= VIDEOFEATUREID.OTM;
                    mmVideoSettings.theaterFeature.displayMode.Requested = clientSMMVideo.theaterFeature.displayMode.Requested;
                }
                if (mmVideoSettings.theaterFeature.theaterSettings.Requested != clientSMMVideo.theaterFeature.theaterSettings.Requested) {
                    featureID |= VIDEOFEATUREID.OTM;
                    mmVideoSettings.theaterFeature.theaterSettings.Requested = clientSMMVideo.theaterFeature.theaterSettings.Requested;
                }
                if (mmVideoSettings.blueStretchFeature.blueStretch.Requested != clientSMMVideo.blueStretchFeature.blueStretch.Requested) {
                    featureID |= VIDEOFEATUREID.BLUE_STRETCH;
                    mmVideoSettings.blueStretchFeature.blueStretch.Requested = clientSMMVideo.blueStretchFeature.blueStretch.Requested;
                }
                if (mmVideoSettings.internetVideoFeature.internetVideo.Requested != clientSMMVideo.internetVideoFeature.internetVideo.Requested) {
                    featureID |= VIDEOFEATUREID.INTERNET_VIDEO;
                    mmVideoSettings.internetVideoFeature.internetVideo.Requested = clientSMMVideo.internetVideoFeature.internetVideo.Requested;
                }

                // This flag is reused by each paired feature below and reset before each block.
                // Without the reset, an enable change in one feature would force the value of the
                // next feature to count as changed.
                bool reconnect_feature_update;
                reconnect_feature_update = false;
                // The whole feature is only merged when its usability reports VisibleToAnyone.
                // When it does not, the client's enable flag and value for this feature are
                // ignored and the stored ones are kept.
                if (DIEdgeUsability.Value.Value.VisibleToAnyone == true) {
                    // A change to the enable flag alone forces the value branch to run. The
                    // feature bit is then set even if the value itself is unchanged.
                    if (mmVideoSettings.edgeEnhanceFeature.enableEdgeEnhanceCtrl.Requested != clientSMMVideo.edgeEnhanceFeature.enableEdgeEnhanceCtrl.Requested) {
                        mmVideoSettings.edgeEnhanceFeature.enableEdgeEnhanceCtrl.Requested = clientSMMVideo.edgeEnhanceFeature.enableEdgeEnhanceCtrl.Requested;
                        reconnect_feature_update = true;
                    }
                    // Example: the enable flag goes from false to true while the value stays at
                    // 50. The flag is true, so EDGE_ENHANCE is OR'd into the mask and 50 is copied
                    // again.
                    if (reconnect_feature_update || mmVideoSettings.edgeEnhanceFeature.edgeEnhanceCtrl.Requested != clientSMMVideo.edgeEnhanceFeature.edgeEnhanceCtrl.Requested) {
                        featureID |= VIDEOFEATUREID.EDGE_ENHANCE;
                        mmVideoSettings.edgeEnhanceFeature.edgeEnhanceCtrl.Requested = clientSMMVideo.edgeEnhanceFeature.edgeEnhanceCtrl.Requested;
                    }
                }

                reconnect_feature_update = false;
                // Denoise uses the same enable-then-value pattern and sets the DENOISE bit.
                if (DIDenoiseUsability.Value.Value.VisibleToAnyone == true) {
                    if (mmVideoSettings.denoiseFeature.enableDenoiseCtrl.Requested != clientSMMVideo.denoiseFeature.enableDenoiseCtrl.Requested) {
                        mmVideoSettings.denoiseFeature.enableDenoiseCtrl.Requested = clientSMMVideo.denoiseFeature.enableDenoiseCtrl.Requested;
                        reconnect_feature_update = true;
                    }
                    if (reconnect_feature_update || mmVideoSettings.denoiseFeature.denoiseCtrl.Requested != clientSMMVideo.denoiseFeature.denoiseCtrl.Requested) {
                        featureID |= VIDEOFEATUREID.DENOISE;
                        mmVideoSettings.denoiseFeature.denoiseCtrl.Requested = clientSMMVideo.denoiseFeature.denoiseCtrl.Requested;
                    }
                }

                reconnect_feature_update = false;
                // Mosquito noise removal uses the same gated enable-then-value pattern.
                if (DIMosquitoNoiseRemovalUsability.Value.Value.VisibleToAnyone == true) {
                    if (mmVideoSettings.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.Requested != clientSMMVideo.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.Requested) {
                        mmVideoSettings.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.Requested = clientSMMVideo.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.Requested;
                        reconnect_feature_update = true;
                    }
                    if (reconnect_feature_update || mmVideoSettings.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Requested != clientSMMVideo.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Requested) {
                        featureID |= VIDEOFEATUREID.MOSQUITO_NOISE_REMOVAL;
                        mmVideoSettings.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Requested = clientSMMVideo.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Requested;
                    }
                }

                reconnect_feature_update = false;
                // Deblocking uses the same gated enable-then-value pattern.
                if (DIDeblockingUsability.Value.Value.VisibleToAnyone == true) {
                    if (mmVideoSettings.deblockingFeature.enableDeblockingCtrl.Requested != clientSMMVideo.deblockingFeature.enableDeblockingCtrl.Requested) {
                        mmVideoSettings.deblockingFeature.enableDeblockingCtrl.Requested = clientSMMVideo.deblockingFeature.enableDeblockingCtrl.Requested;
                        reconnect_feature_update = true;
                    }
                    if (reconnect_feature_update || mmVideoSettings.deblockingFeature.deblockingCtrl.Requested != clientSMMVideo.deblockingFeature.deblockingCtrl.Requested) {
                        featureID |= VIDEOFEATUREID.DEBLOCKING;
                        mmVideoSettings.deblockingFeature.deblockingCtrl.Requested = clientSMMVideo.deblockingFeature.deblockingCtrl.Requested;
                    }
                }

                reconnect_feature_update = false;
                // Flesh tone uses the same gated enable-then-value pattern.
                if (FleshToneUsability.Value.Value.VisibleToAnyone == true) {
                    if (mmVideoSettings.fleshToneFeature.enableFleshToneCtrl.Requested != clientSMMVideo.fleshToneFeature.enableFleshToneCtrl.Requested) {
                        mmVideoSettings.fleshToneFeature.enableFleshToneCtrl.Requested = clientSMMVideo.fleshToneFeature.enableFleshToneCtrl.Requested;
                        reconnect_feature_update = true;
                    }
                    if (reconnect_feature_update || mmVideoSettings.fleshToneFeature.fleshToneCtrl.Requested != clientSMMVideo.fleshToneFeature.fleshToneCtrl.Requested) {
                        featureID |= VIDEOFEATUREID.FLESHTONE;
                        mmVideoSettings.fleshToneFeature.fleshToneCtrl.Requested = clientSMMVideo.fleshToneFeature.fleshToneCtrl.Requested;
                    }
                }

                reconnect_feature_update = false;
                // Colour vibrance uses the same gated enable-then-value pattern.
                if (VibranceUsability.Value.Value.VisibleToAnyone == true) {
                    if (mmVideoSettings.colorVibranceFeature.enableColorVibranceCtrl.Requested != clientSMMVideo.colorVibranceFeature.enableColorVibranceCtrl.Requested) {
                        mmVideoSettings.colorVibranceFeature.enableColorVibranceCtrl.Requested = clientSMMVideo.colorVibranceFeature.enableColorVibranceCtrl.Requested;
                        reconnect_feature_update = true;
                    }
                    if (reconnect_feature_update || mmVideoSettings.colorVibranceFeature.colorVibranceCtrl.Requested != clientSMMVideo.colorVibranceFeature.colorVibranceCtrl.Requested) {
                        featureID |= VIDEOFEATUREID.COLOR_VIBRANCE;
                        mmVideoSettings.colorVibranceFeature.colorVibranceCtrl.Requested = clientSMMVideo.colorVibranceFeature.colorVibranceCtrl.Requested;
                    }
                }

                reconnect_feature_update = false;
                // Static gamma uses the same gated enable-then-value pattern.
                if (StaticGammaUsability.Value.Value.VisibleToAnyone == true) {
                    if (mmVideoSettings.staticGammaFeature.enableStaticGammaCtrl.Requested != clientSMMVideo.staticGammaFeature.enableStaticGammaCtrl.Requested) {
                        mmVideoSettings.staticGammaFeature.enableStaticGammaCtrl.Requested = clientSMMVideo.staticGammaFeature.enableStaticGammaCtrl.Requested;
                        reconnect_feature_update = true;
                    }
                    if (reconnect_feature_update || mmVideoSettings.staticGammaFeature.staticGammaCtrl.Requested != clientSMMVideo.staticGammaFeature.staticGammaCtrl.Requested) {
                        featureID |= VIDEOFEATUREID.STATIC_GAMMA;
                        mmVideoSettings.staticGammaFeature.staticGammaCtrl.Requested = clientSMMVideo.staticGammaFeature.staticGammaCtrl.Requested;
                    }
                }

                reconnect_feature_update = false;
                if (DynamicRangeUsability.Value.Value.VisibleToAnyone == true) {
                    // The client's enable flag is read once here. It is used both for the change
                    // test and later to choose which value to store.
                    bool enable_dynamic_rangectrl = clientSMMVideo.dynamicRangeFeature.enableDynamicRangeCtrl.Requested;
                    if (mmVideoSettings.dynamicRangeFeature.enableDynamicRangeCtrl.Requested != enable_dynamic_rangectrl) {
                        mmVideoSettings.dynamicRangeFeature.enableDynamicRangeCtrl.Requested = enable_dynamic_rangectrl;
                        reconnect_feature_update = true;
                    }
                    // Unlike the other paired features, the stored value here depends on the
                    // client's enable flag and does not always come from the client.
                    if (reconnect_feature_update || mmVideoSettings.dynamicRangeFeature.dynamicRange.Requested != clientSMMVideo.dynamicRangeFeature.dynamicRange.Requested) {
                        featureID |= VIDEOFEATUREID.DYNAMIC_RANGE;
                        // When the client disables dynamic range, its requested value is replaced
                        // by the stored minValueDR.Current. For example, if the client sends
                        // enable false with range 80, the stored range becomes the current
                        // minimum, not 80.
                        if (enable_dynamic_rangectrl == false) {
                            mmVideoSettings.dynamicRangeFeature.dynamicRange.Requested = mmVideoSettings.dynamicRangeFeature.minValueDR.Current;
                        } else {
                            mmVideoSettings.dynamicRangeFeature.dynamicRange.Requested = clientSMMVideo.dynamicRangeFeature.dynamicRange.Requested;
                        }
                    }
                }

                reconnect_feature_update = false;
                // In demo mode, DemoModeState plays the role of the enable flag: a change to it
                // forces DemoModeMode to be copied and the DEMOMODE bit to be set.
                if (this.DemoModeUsability.Value.Value.VisibleToAnyone == true) {
                    if (mmVideoSettings.demoModeFeature.DemoModeState.Requested != clientSMMVideo.demoModeFeature.DemoModeState.Requested) {
                        mmVideoSettings.demoModeFeature.DemoModeState.Requested = clientSMMVideo.demoModeFeature.DemoModeState.Requested;
                        reconnect_feature_update = true;
                    }
                    if (reconnect_feature_update || mmVideoSettings.demoModeFeature.DemoModeMode.Requested != clientSMMVideo.demoModeFeature.DemoModeMode.Requested) {
                        featureID |= VIDEOFEATUREID.DEMOMODE;
                        mmVideoSettings.demoModeFeature.DemoModeMode.Requested = clientSMMVideo.demoModeFeature.DemoModeMode.Requested;
                    }
                }

                // Nothing is submitted unless Previewing is true and at least one bit is set. When
                // not previewing, mmVideoSettings still holds the merged Requested values, but
                // this mask is discarded when the method returns.
                if (Previewing && featureID != VIDEOFEATUREID.NONE) {
                    // All collected bits go in one call, so several feature changes are submitted
                    // together rather than one call per feature.
                    SubmitVideoValues(false, featureID);
                }
            }
        }
    }

    #region Partial class for iGraphicsDevice

    internal sealed partial class RT_MMVideo {

        /// <summary>
        /// Attaches the adapter update handler to the IGraphicsAdapter.ValueUpdated event. The
        /// adapterNotifyAdded check keeps repeated calls from adding the same handler again, which
        /// would make it run more than once per update.
        /// </summary>
        private void SetAdapterUpdateNotify() {
            if (adapterNotifyAdded == false) {
                // The flag is set only after the subscription, so it is true only once the handler
                // is actually attached.
                IGraphicsAdapter.ValueUpdated += MMVideoNotifyAdapterValueUpdated;
                adapterNotifyAdded = true;
            }
        }
    }
    #endregion

}
