/*
 * Pushes one adapter's multimedia video settings to the driver and reacts to adapter change
 * notifications. NotifyeeValueUpdated compares the stored adapter snapshot with a newer one on
 * display mapping, mode, primary and active values, marks changes dirty and triggers a private
 * refresh. SubmitCurrentValue and SubmitRequestedValue walk the same feature sequence, writing
 * Current or Requested values respectively, each feature gated by its usability being visible to
 * anyone. Both write color settings first, stop early if the adapter is being destroyed, and write
 * the driver-bound features only under LockCCAA and only when a driver exists. SubmitVideoValues
 * routes a feature flag set either to a full submit or to per-feature submit methods.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Runtime
{
    internal sealed partial class RT_MMVideo : RT_GraphicsAspect, IMMVideo, 
        VELVIVEX.LOG.Foundation.IMBRO
    {
        /// <summary>
        /// Handles an adapter value notification by comparing it with OldSAdapter, storing it, and
        /// refreshing when the display setup or mapping manner changed.
        /// </summary>
        public void NotifyeeValueUpdated(INamed sender, SCCAA newSCCAA)
        {
            // Nothing runs, and OldSAdapter is kept, unless IsNewerThan reports the incoming
            // snapshot as newer than the stored one.
            if (newSCCAA.IsNewerThan(OldSAdapter))
            {
                bool applyChange = false;
                // The as-casts give null when either snapshot is not an SGraphicsAdapter; the
                // four-value comparison is then skipped and only the mapping-manner check can
                // request a refresh.
                SGraphicsAdapter oldSAdapter = OldSAdapter as SGraphicsAdapter;
                SGraphicsAdapter newSAdapter = newSCCAA as SGraphicsAdapter;
                if (newSAdapter != null && oldSAdapter != null)
                {
                    // A difference in any one of the four Current values (mapping, mode, primary
                    // or active display) is enough to count as a change.
                    if (!oldSAdapter.DisplaysManagerInfo.Mapping.Control.Current.Equals(newSAdapter.DisplaysManagerInfo.Mapping.Control.Current) ||
                        !oldSAdapter.DisplaysManagerInfo.Mode.Control.Current.Equals(newSAdapter.DisplaysManagerInfo.Mode.Control.Current) ||
                        !oldSAdapter.DisplaysManagerInfo.Primary.Control.Current.Equals(newSAdapter.DisplaysManagerInfo.Primary.Control.Current) ||
                        !oldSAdapter.DisplaysManagerInfo.Active.Control.Current.Equals(newSAdapter.DisplaysManagerInfo.Active.Control.Current))
                    {
                        #region Action_needed

                        if (_LogDebugMsgOn) LogMessages.LogError("RT_MMVideo::NotifyeeValueUpdated ModeChanged");

                        applyChange = true;
                        // Setting Dirty here is what lets the refresh below take its previewing
                        // branch when Previewing is true.
                        HasChanges.Dirty = true;

                        #endregion Action_needed
                    }
                }

                // The snapshot is stored before the mapping-manner check, which receives it, and
                // later notifications are compared against it.
                OldSAdapter = newSCCAA as SAdapter;

                // The compound OR keeps a true from the comparison above, and this check can also
                // request a refresh on its own, even when the four values matched.
                applyChange |= GetCurrentDisplayMappingManner(OldSAdapter);

                if (applyChange)
                {
                    // While previewing with dirty changes, the refresh is called with false as its
                    // first argument; in every other case it is called with true.
                    if (Previewing && HasChanges.Dirty)
                    {
                        DoPrivateRefresh(false, true);
                    }
                    else
                    {
                        DoPrivateRefresh(true, true);
                    }
                }
            }
        }

        /// <summary>
        /// Writes every visible video feature's Current value to the driver. The three constants
        /// below are passed unchanged to SetColorSettingsToDriver and to each SetMMVideoAdjustInfo
        /// call: playback and color info true, init info false.
        /// </summary>
        protected override void SubmitCurrentValue()
        {
            if (_LogDebugMsgOn) LogMessages.LogError("RT_MMVideo::SubmitCurrentValue");

            const bool VIDEO_PLAY_BACK_INFO = true;
            const bool COLOR_INFO = true;
            const bool INIT_VIDEO_INFO = false;

            // Color settings are written before the Destroying check, so they still reach the
            // driver while the adapter is being torn down.
            SetColorSettingsToDriver(VIDEO_PLAY_BACK_INFO, COLOR_INFO, INIT_VIDEO_INFO);

            // Once the adapter reports Destroying, no other feature is written after the color
            // settings.
            if ((Adapter as IRTAdapter).Destroying == true) return;

            // The lock covers only the driver-bound steps up to the theater mode; the flesh-tone
            // and later adjust-info calls run outside it.
            lock (LockCCAA)
            {
                // With NullDriver set, deinterlacing, acceleration, playback, pulldown, dynamic
                // contrast and theater mode are skipped, but the features after the lock are still
                // submitted.
                if (!NullDriver)
                {
                    if (deinterlacingUsability.Value.Value.VisibleToAnyone)
                    {
                        // On systems where systemLonghorn is false, the deinterlacing data is
                        // first written through a helper object before the class's own setter
                        // below.
                        if (!systemLonghorn)
                        {
                            // The 1010 helper is preferred whenever it exists and is given
                            // bdfDataStruct in addition to the adapter index; otherwise the plain
                            // helper gets only the index. The same choice is made for the
                            // let-application-decide call.
                            if (demDeIntLacingSettings1010 != null)
                            {
                                demDeIntLacingSettings1010.SetMMDeIntLacingData(Adapter.SAdapter.Index, bdfDataStruct, mmVideoSettings.deinterlacingFeature.deinterlacing.Current, true);
                            }
                            else
                            {
                                demDeIntLacingSettings.SetMMDeIntLacingData(Adapter.SAdapter.Index, mmVideoSettings.deinterlacingFeature.deinterlacing.Current, true);
                            }
                        }

                        if (_LogDebugMsgOn) LogMessages.LogError("RT_MMVideo::SetMMDeIntLacingData, AdapterIndex = " + Adapter.SAdapter.Index.ToString()
                                                           + ", bdfBusNo = " + bdfDataStruct.BusNo.ToString());

                        // This call runs whatever systemLonghorn is, unlike the requested-value
                        // path, which calls it only when systemLonghorn is false.
                        SetMMDeIntLacingData(Adapter.SAdapter.Index, mmVideoSettings.deinterlacingFeature.deinterlacing.Current);

                        if (!systemLonghorn)
                        {
                            SetMMDeIntLacingData(Adapter.SAdapter.Index, mmVideoSettings.deinterlacingFeature.deinterlacing.Current);
                        }

                        // When deinterlacing is disabled in the Current settings, the driver is
                        // told to let the application decide, after the deinterlacing mode itself
                        // has been written.
                        if (mmVideoSettings.deinterlacingFeature.enableDeinterlacing.Current == false)
                        {
                            if (demDeIntLacingSettings1010 != null)
                            {
                                demDeIntLacingSettings1010.EnableLetApplicationDecideForDeIntLacing(Adapter.SAdapter.Index, bdfDataStruct);
                            }
                            else
                            {
                                demDeIntLacingSettings.EnableLetApplicationDecideForDeIntLacing(Adapter.SAdapter.Index);
                            }

                            if (_LogDebugMsgOn) LogMessages.LogError("RT_MMVideo::EnableLetApplicationDecideForDeIntLacing, AdapterIndex = " + Adapter.SAdapter.Index.ToString()
                                                               + ", bdfBusNo = " + bdfDataStruct.BusNo.ToString());
                        }
                    }

                    #region DXVA

                    if (accelerationUsability.Value.Value.VisibleToAnyone)
                    {
                        // The boolean is stored as a string through demDriverSettings under
                        // dxvaRegistryPath and videoAccelerationReg: true is written as "1", false
                        // as "0".
                        int a = mmVideoSettings.accelerationFeature.videoAcceleration.Current ? 1 : 0;
                        demDriverSettings.Set(Adapter.SAdapter.Index, dxvaRegistryPath, videoAccelerationReg, a.ToString());
                    }

                    #endregion DXVA

                    // Playback, pulldown and dynamic contrast each go through SetMMVideoAdjustInfo
                    // with their own VIDEOITEMS id and the same three constant flags.
                    if (VideoPlaybackUsability.Value.Value.VisibleToAnyone)
                    {
                        SetMMVideoAdjustInfo(VIDEOITEMS.VideoPlayback, VIDEO_PLAY_BACK_INFO, COLOR_INFO, INIT_VIDEO_INFO);
                    }

                    if (pullDownUsability.Value.Value.VisibleToAnyone)
                    {
                        SetMMVideoAdjustInfo(VIDEOITEMS.Pulldown, VIDEO_PLAY_BACK_INFO, COLOR_INFO, INIT_VIDEO_INFO);
                    }

                    if (dynamicContrastUsability.Value.Value.VisibleToAnyone)
                    {
                        SetMMVideoAdjustInfo(VIDEOITEMS.DynamicContrast, VIDEO_PLAY_BACK_INFO, COLOR_INFO, INIT_VIDEO_INFO);
                    }

                    if (theaterUsability.Value.Value.VisibleToAnyone)
                    {
                        // Display mode and theater settings are sent together in one call, so both
                        // Current values are always written as a pair.
                        demTheaterModeSettings.SetVideoTheaterModeInfo(Adapter.SAdapter.Index,
                            mmVideoSettings.theaterFeature.displayMode.Current,
                            mmVideoSettings.theaterFeature.theaterSettings.Current);
                    }
                }
            }

            // From here each feature reads its usability in two steps, the Value_Usability and
            // then its Usability, and submits only when it is visible to anyone; none of these
            // steps checks NullDriver.
            VELVIVEX.CLI.Foundation.Value_Usability fleshToneUsability = FleshToneUsability.Value;
            VELVIVEX.CLI.Foundation.Usability flesh = fleshToneUsability.Value;
            if (flesh.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.FleshTone, VIDEO_PLAY_BACK_INFO, COLOR_INFO, INIT_VIDEO_INFO);
            }

            VELVIVEX.CLI.Foundation.Value_Usability vibrU = VibranceUsability.Value;
            VELVIVEX.CLI.Foundation.Usability vibr = vibrU.Value;
            if (vibr.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.Vibrance, VIDEO_PLAY_BACK_INFO, COLOR_INFO, INIT_VIDEO_INFO);
            }

            #region Video_Black_Magic

            // The four DI items (edge, denoise, mosquito noise, deblocking) follow the same
            // gate-and-submit pattern with their own usability properties.
            VELVIVEX.CLI.Foundation.Value_Usability dieu = DIEdgeUsability.Value;
            VELVIVEX.CLI.Foundation.Usability die = dieu.Value;
            if (die.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.DIEdget, VIDEO_PLAY_BACK_INFO, COLOR_INFO, INIT_VIDEO_INFO);
            }

            VELVIVEX.CLI.Foundation.Value_Usability didu = DIDenoiseUsability.Value;
            VELVIVEX.CLI.Foundation.Usability did = didu.Value;
            if (did.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.DIDenoise, VIDEO_PLAY_BACK_INFO, COLOR_INFO, INIT_VIDEO_INFO);
            }

            VELVIVEX.CLI.Foundation.Value_Usability dimosu = DIMosquitoNoiseRemovalUsability.Value;
            VELVIVEX.CLI.Foundation.Usability dimos = dimosu.Value;
            if (dimos.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.DIMosquitoNoise, VIDEO_PLAY_BACK_INFO, COLOR_INFO, INIT_VIDEO_INFO);
            }

            VELVIVEX.CLI.Foundation.Value_Usability diddbu = DIDeblockingUsability.Value;
            VELVIVEX.CLI.Foundation.Usability didb = diddbu.Value;
            if (didb.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.DIDeblocking, VIDEO_PLAY_BACK_INFO, COLOR_INFO, INIT_VIDEO_INFO);
            }

            #endregion Video_Black_Magic

            // Blue stretch, static gamma, dynamic range, demo mode and internet video follow in
            // fixed order, each independent of the others.
            VELVIVEX.CLI.Foundation.Value_Usability bsu = blueStretchUsability.Value;
            VELVIVEX.CLI.Foundation.Usability bs = bsu.Value;
            if (bs.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.BlueStretch, VIDEO_PLAY_BACK_INFO, COLOR_INFO, INIT_VIDEO_INFO);
            }

            VELVIVEX.CLI.Foundation.Value_Usability staticGammaUsabilityValue = StaticGammaUsability.Value;
            VELVIVEX.CLI.Foundation.Usability staticGammaUsability = staticGammaUsabilityValue.Value;
            if (staticGammaUsability.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.StaticGamma, VIDEO_PLAY_BACK_INFO, COLOR_INFO, INIT_VIDEO_INFO);
            }

            VELVIVEX.CLI.Foundation.Value_Usability dru = DynamicRangeUsability.Value;
            VELVIVEX.CLI.Foundation.Usability dr = dru.Value;
            if (dr.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.DynamicRange, VIDEO_PLAY_BACK_INFO, COLOR_INFO, INIT_VIDEO_INFO);
            }

            VELVIVEX.CLI.Foundation.Value_Usability demoModeU = DemoModeUsability.Value;
            VELVIVEX.CLI.Foundation.Usability demoMode = demoModeU.Value;
            if (demoMode.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.DemoMode, VIDEO_PLAY_BACK_INFO, COLOR_INFO, INIT_VIDEO_INFO);
            }

            VELVIVEX.CLI.Foundation.Value_Usability internetVideoU = InternetVideoUsability.Value;
            VELVIVEX.CLI.Foundation.Usability internetVideo = internetVideoU.Value;
            if (internetVideo.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.InternetVideo, VIDEO_PLAY_BACK_INFO, COLOR_INFO, INIT_VIDEO_INFO);
            }
        }

        /// <summary>
        /// Mirrors SubmitCurrentValue but writes Requested values. All three constant flags are
        /// false here, so every SetMMVideoAdjustInfo call gets false for playback, color and init
        /// info.
        /// </summary>
        protected override void SubmitRequestedValue()
        {
            if (_LogDebugMsgOn) LogMessages.LogError("RT_MMVideo::SubmitRequestedValue");

            const bool VIDEO_PLAY_BACK_INFO = false;
            const bool COLOR_INFO = false;
            const bool INIT_VIDEO_INFO = false;

            // The first color argument comes from the Requested app-decide overlay setting rather
            // than being fixed true, and the other two are false; a user request without
            // app-decide thus passes false for all three.
            SetColorSettingsToDriver((mmVideoSettings.overlayFeature.appDecide.Requested == true),
                                    false,
                                    false);

            // As in the current-value path, a destroying adapter gets only the color settings.
            if ((Adapter as IRTAdapter).Destroying == true) return;

            lock (LockCCAA)
            {
                if (!NullDriver)
                {
                    // Here the helper write runs on every system, and only the class's own setter
                    // below depends on systemLonghorn.
                    if (deinterlacingUsability.Value.Value.VisibleToAnyone)
                    {
                        if (demDeIntLacingSettings1010 != null)
                        {
                            demDeIntLacingSettings1010.SetMMDeIntLacingData(Adapter.SAdapter.Index, bdfDataStruct, mmVideoSettings.deinterlacingFeature.deinterlacing.Requested, true);
                        }
                        else
                        {
                            demDeIntLacingSettings.SetMMDeIntLacingData(Adapter.SAdapter.Index, mmVideoSettings.deinterlacingFeature.deinterlacing.Requested, true);
                        }

                        if (_LogDebugMsgOn) LogMessages.LogError("RT_MMVideo::SetMMDeIntLacingData, AdapterIndex = " + Adapter.SAdapter.Index.ToString()
                                                           + ", bdfBusNo = " + bdfDataStruct.BusNo.ToString());

                        if (!systemLonghorn)
                        {
                            SetMMDeIntLacingData(Adapter.SAdapter.Index, mmVideoSettings.deinterlacingFeature.deinterlacing.Requested);
                        }

                        // When Requested has deinterlacing disabled, control is handed to the
                        // application, using the same helper choice as above.
                        if (mmVideoSettings.deinterlacingFeature.enableDeinterlacing.Requested == false)
                        {
                            if (demDeIntLacingSettings1010 != null)
                            {
                                demDeIntLacingSettings1010.EnableLetApplicationDecideForDeIntLacing(Adapter.SAdapter.Index, bdfDataStruct);
                            }
                            else
                            {
                                demDeIntLacingSettings.EnableLetApplicationDecideForDeIntLacing(Adapter.SAdapter.Index);
                            }

                            if (_LogDebugMsgOn) LogMessages.LogError("RT_MMVideo::EnableLetApplicationDecideForDeIntLacing, AdapterIndex = " + Adapter.SAdapter.Index.ToString()
                                                               + ", bdfBusNo = " + bdfDataStruct.BusNo.ToString());
                        }
                    }

                    #region DXVA

                    if (accelerationUsability.Value.Value.VisibleToAnyone)
                    {
                        // Same "1"/"0" encoding as the current-value path, taken from the
                        // Requested acceleration flag.
                        int a = mmVideoSettings.accelerationFeature.videoAcceleration.Requested ? 1 : 0;
                        demDriverSettings.Set(Adapter.SAdapter.Index, dxvaRegistryPath, videoAccelerationReg, a.ToString());
                    }

                    #endregion DXVA

                    if (VideoPlaybackUsability.Value.Value.VisibleToAnyone)
                    {
                        SetMMVideoAdjustInfo(VIDEOITEMS.VideoPlayback, VIDEO_PLAY_BACK_INFO, COLOR_INFO, INIT_VIDEO_INFO);
                    }

                    if (pullDownUsability.Value.Value.VisibleToAnyone)
                    {
                        SetMMVideoAdjustInfo(VIDEOITEMS.Pulldown, VIDEO_PLAY_BACK_INFO, COLOR_INFO, INIT_VIDEO_INFO);
                    }

                    if (dynamicContrastUsability.Value.Value.VisibleToAnyone)
                    {
                        SetMMVideoAdjustInfo(VIDEOITEMS.DynamicContrast, VIDEO_PLAY_BACK_INFO, COLOR_INFO, INIT_VIDEO_INFO);
                    }

                    if (theaterUsability.Value.Value.VisibleToAnyone)
                    {
                        // Requested display mode and theater settings are sent together in one
                        // call for this adapter index.
                        demTheaterModeSettings.SetVideoTheaterModeInfo(
                            Adapter.SAdapter.Index, 
                            mmVideoSettings.theaterFeature.displayMode.Requested,
                            mmVideoSettings.theaterFeature.theaterSettings.Requested);
                    }
                }
            }

            // These features run outside the lock and regardless of NullDriver, exactly as in
            // SubmitCurrentValue.
            VELVIVEX.CLI.Foundation.Value_Usability fleshToneUsability = FleshToneUsability.Value;
            VELVIVEX.CLI.Foundation.Usability flesh = fleshToneUsability.Value;
            if (flesh.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.FleshTone, VIDEO_PLAY_BACK_INFO, COLOR_INFO, INIT_VIDEO_INFO);
            }

            VELVIVEX.CLI.Foundation.Value_Usability vibrU = VibranceUsability.Value;
            VELVIVEX.CLI.Foundation.Usability vibr = vibrU.Value;
            if (vibr.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.Vibrance, VIDEO_PLAY_BACK_INFO, COLOR_INFO, INIT_VIDEO_INFO);
            }

            #region Video_Black_Magic

            // Each DI item is submitted only when its own usability is visible, so hiding one does
            // not affect the others.
            VELVIVEX.CLI.Foundation.Value_Usability dieu = DIEdgeUsability.Value;
            VELVIVEX.CLI.Foundation.Usability die = dieu.Value;
            if (die.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.DIEdget, VIDEO_PLAY_BACK_INFO, COLOR_INFO, INIT_VIDEO_INFO);
            }

            VELVIVEX.CLI.Foundation.Value_Usability didu = DIDenoiseUsability.Value;
            VELVIVEX.CLI.Foundation.Usability did = didu.Value;
            if (did.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.DIDenoise, VIDEO_PLAY_BACK_INFO, COLOR_INFO, INIT_VIDEO_INFO);
            }

            VELVIVEX.CLI.Foundation.Value_Usability dimosu = DIMosquitoNoiseRemovalUsability.Value;
            VELVIVEX.CLI.Foundation.Usability dimos = dimosu.Value;
            if (dimos.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.DIMosquitoNoise, VIDEO_PLAY_BACK_INFO, COLOR_INFO, INIT_VIDEO_INFO);
            }

            VELVIVEX.CLI.Foundation.Value_Usability diddbu = DIDeblockingUsability.Value;
            VELVIVEX.CLI.Foundation.Usability didb = diddbu.Value;
            if (didb.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.DIDeblocking, VIDEO_PLAY_BACK_INFO, COLOR_INFO, INIT_VIDEO_INFO);
            }

            #endregion Video_Black_Magic

            VELVIVEX.CLI.Foundation.Value_Usability bsu = blueStretchUsability.Value;
            VELVIVEX.CLI.Foundation.Usability bs = bsu.Value;
            if (bs.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.BlueStretch, VIDEO_PLAY_BACK_INFO, COLOR_INFO, INIT_VIDEO_INFO);
            }

            VELVIVEX.CLI.Foundation.Value_Usability staticGammaUsabilityValue = StaticGammaUsability.Value;
            VELVIVEX.CLI.Foundation.Usability staticGammaUsability = staticGammaUsabilityValue.Value;
            if (staticGammaUsability.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.StaticGamma, VIDEO_PLAY_BACK_INFO, COLOR_INFO, INIT_VIDEO_INFO);
            }

            VELVIVEX.CLI.Foundation.Value_Usability dru = DynamicRangeUsability.Value;
            VELVIVEX.CLI.Foundation.Usability dr = dru.Value;
            if (dr.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.DynamicRange, VIDEO_PLAY_BACK_INFO, COLOR_INFO, INIT_VIDEO_INFO);
            }

            VELVIVEX.CLI.Foundation.Value_Usability demoModeU = DemoModeUsability.Value;
            VELVIVEX.CLI.Foundation.Usability demoMode = demoModeU.Value;
            if (demoMode.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.DemoMode, VIDEO_PLAY_BACK_INFO, COLOR_INFO, INIT_VIDEO_INFO);
            }

            VELVIVEX.CLI.Foundation.Value_Usability internetVideoU = InternetVideoUsability.Value;
            VELVIVEX.CLI.Foundation.Usability internetVideo = internetVideoU.Value;
            if (internetVideo.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.InternetVideo, VIDEO_PLAY_BACK_INFO, COLOR_INFO, INIT_VIDEO_INFO);
            }
        }

        /// <summary>
        /// Routes a change set to the matching submit methods, with CurrentFlag_ choosing Current
        /// or Requested values throughout.
        /// </summary>
        private void SubmitVideoValues(bool CurrentFlag_, VIDEOFEATUREID FeatureChanged_)
        {
            // An empty set writes nothing to the driver.
            if(FeatureChanged_ == VIDEOFEATUREID.NONE)
            {
                return;
            }

            // Submit all Video feature
            if ((FeatureChanged_ & VIDEOFEATUREID.ALL) == VIDEOFEATUREID.ALL)
            {
                // When every bit of ALL is set, the full submit runs and the method returns, so no
                // per-feature method is called a second time.
                if (CurrentFlag_)
                {
                    SubmitCurrentValue();
                }
                else
                {
                    SubmitRequestedValue();
                }
                return;
            }

            // Apply the selected Video features
            if ((FeatureChanged_ & VIDEOFEATUREID.BASIC_COLOR) == VIDEOFEATUREID.BASIC_COLOR)
            {
                // Each test requires all bits of its flag, and the handlers run in the fixed order
                // below whatever order the flags were combined in. For example, FLESHTONE |
                // DENOISE calls the flesh-tone handler and then the denoise handler.
                SubmitVideoValue_Color(CurrentFlag_);
            }

            if ((FeatureChanged_ & VIDEOFEATUREID.DEINTERLACE) == VIDEOFEATUREID.DEINTERLACE)
            {
                SubmitVideoValue_Deinterlace(CurrentFlag_);
            }

            if ((FeatureChanged_ & VIDEOFEATUREID.PULLDOWN) == VIDEOFEATUREID.PULLDOWN)
            {
                SubmitVideoValue_Pulldown(CurrentFlag_);
            }

            if ((FeatureChanged_ & VIDEOFEATUREID.WMV_ACCELERATE) == VIDEOFEATUREID.WMV_ACCELERATE)
            {
                SubmitVideoValue_Acceleration(CurrentFlag_);
            }

            if ((FeatureChanged_ & VIDEOFEATUREID.VIDEO_PLAYBACK) == VIDEOFEATUREID.VIDEO_PLAYBACK)
            {
                SubmitVideoValue_VideoPlayback(CurrentFlag_);
            }

            if ((FeatureChanged_ & VIDEOFEATUREID.OTM) == VIDEOFEATUREID.OTM)
            {
                // The OTM flag routes to the overlay theater-mode handler.
                SubmitVideoValue_OverlayTheaterMode(CurrentFlag_);
            }

            if ((FeatureChanged_ & VIDEOFEATUREID.FLESHTONE) == VIDEOFEATUREID.FLESHTONE)
            {
                SubmitVideoValue_FleshTone(CurrentFlag_);
            }

            if ((FeatureChanged_ & VIDEOFEATUREID.COLOR_VIBRANCE) == VIDEOFEATUREID.COLOR_VIBRANCE)
            {
                SubmitVideoValue_Vibrance(CurrentFlag_);
            }

            if ((FeatureChanged_ & VIDEOFEATUREID.EDGE_ENHANCE) == VIDEOFEATUREID.EDGE_ENHANCE)
            {
                SubmitVideoValue_EdgeEnhance(CurrentFlag_);
            }

            if ((FeatureChanged_ & VIDEOFEATUREID.DENOISE) == VIDEOFEATUREID.DENOISE)
            {
                SubmitVideoValue_Denoise(CurrentFlag_);
            }

            if ((FeatureChanged_ & VIDEOFEATUREID.MOSQUITO_NOISE_REMOVAL) == VIDEOFEATUREID.MOSQUITO_NOISE_REMOVAL)
            {
                SubmitVideoValue_MosquitoNoiseRemoval(CurrentFlag_);
            }

            if ((FeatureChanged_ & VIDEOFEATUREID.DEBLOCKING) == VIDEOFEATUREID.DEBLOCKING)
            {
                SubmitVideoValue_Deblocking(CurrentFlag_);
            }

            if ((FeatureChanged_ & VIDEOFEATUREID.DYNAMIC_CONTRAST) == VIDEOFEATUREID.DYNAMIC_CONTRAST)
            {
                SubmitVideoValue_DynamicContrast(CurrentFlag_);
            }

            if ((FeatureChanged_ & VIDEOFEATUREID.BLUE_STRETCH) == VIDEOFEATUREID.BLUE_STRETCH)
            {
                SubmitVideoValue_BlueStretch(CurrentFlag_);
            }

            if ((FeatureChanged_ & VIDEOFEATUREID.STATIC_GAMMA) == VIDEOFEATUREID.STATIC_GAMMA)
            {
                SubmitVideoValue_StaticGamma(CurrentFlag_);
            }

            if ((FeatureChanged_ & VIDEOFEATUREID.DYNAMIC_RANGE) == VIDEOFEATUREID.DYNAMIC_RANGE)
            {
                SubmitVideoValue_DynamicRange(CurrentFlag_);
            }

            if ((FeatureChanged_ & VIDEOFEATUREID.DEMOMODE) == VIDEOFEATUREID.DEMOMODE)
            {
                SubmitVideoValue_DemoMode(CurrentFlag_);
            }

            if ((FeatureChanged_ & VIDEOFEATUREID.INTERNET_VIDEO) == VIDEOFEATUREID.INTERNET_VIDEO)
            {
                // Internet video is the last handler; bits that match none of these flags cause no
                // call.
                SubmitVideoValue_InternetVideo(CurrentFlag_);
            }
        }

        /// <summary>
        /// Sends only the color settings, using the same arguments as the matching full submit.
        /// </summary>
        private void SubmitVideoValue_Color(bool CurrentFlag_)
        {
            const bool INIT_VIDEO_INFO = false;
            // For Current values the call matches SubmitCurrentValue: true, true, false. For
            // Requested values it matches SubmitRequestedValue: the Requested app-decide flag,
            // then false and false.
            if (CurrentFlag_)
            {
                SetColorSettingsToDriver(true, CurrentFlag_, INIT_VIDEO_INFO);
            }
            else
            {
                SetColorSettingsToDriver(mmVideoSettings.overlayFeature.appDecide.Requested, CurrentFlag_, INIT_VIDEO_INFO);
            }
        }
    }
}
