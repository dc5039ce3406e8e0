/*
 * Keeps the adapter's multimedia video features in step with the driver through ADL and helper
 * services. The refresh reads each feature's caps and current values from the driver. It stores
 * them in per-feature caps, current, default and usability slots, indexed by the ID that s gives
 * each feature name, and works out visibility and availability from property bits. Put, Cancel and
 * Factory change the requested values held in s and, under conditions that include previewing,
 * pass the changed features to SubmitFeatures. Apply then commits requested values into the
 * current slots. The needForceRefresh flag, set by these methods, decides whether a later refresh
 * overwrites current values or only the requested ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using VELVIVEX.ADL;
using VELVIVEX.CLI.Foundation.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.DEM.Foundation;
using VELVIVEX.DEM.Graphics;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Runtime
{
    internal sealed partial class RT_MMVideo : RT_GraphicsAspect, IMMVideo
    {
        /// <summary>
        /// Writes the video acceleration switch for this adapter through iDEM_ds. CurrentFlag_
        /// picks the committed Current value when true and the pending Requested value when false.
        /// </summary>
        private void SubmitVideoValue_Acceleration(bool CurrentFlag_)
        {
            // LockCCAA serialises this write with the other locked submit methods so the adapter
            // state checks and the write happen together.
            lock (LockCCAA)
            {
                // Nothing is sent once the adapter is being torn down or when no real driver is
                // present.
                if ((Adapter as IRTAdapter).Destroying) 
                    return;

                if (NullDriver) return;

                if (accelerationUsability.Value.Value.VisibleToAnyone)
                {
                    // For example, CurrentFlag_ = false with Requested = true gives enable = true,
                    // so the string "1" is written; otherwise "0".
                    bool enable = CurrentFlag_ ? s.accelerationFeature.videoAcceleration.Current : s.accelerationFeature.videoAcceleration.Requested;
                    int enableInfo = enable ? 1 : 0;
                    // The value is stored as text under dxvaRegistryPath and videoAccelerationReg
                    // for the adapter's index.
                    iDEM_ds.Set(Adapter.SAdapter.Index, dxvaRegistryPath, videoAccelerationReg, enableInfo.ToString());
                }
            }
        }

        /// <summary>
        /// Submits the VPMODE item through SetMMVideoAdjustInfo, under the same lock and teardown
        /// and driver checks as the acceleration write.
        /// </summary>
        private void SubmitVideoValue_VideoPlayback(bool CurrentFlag_)
        {
            lock (LockCCAA)
            {
                if ((Adapter as IRTAdapter).Destroying)
                    return;

                if (NullDriver) return;

                bool bReset = false;
		        // bEnable always equals CurrentFlag_, and bReset stays false, so the call always
		        // passes a non-reset request.
		        bool bEnable = CurrentFlag_ ? true:false;

                if (VideoPlaybackUsability.Value.Value.VisibleToAnyone)
                {
                    // The item is only pushed when its usability says it is visible to anyone;
                    // hidden features are left untouched in the driver.
                    SetMMVideoAdjustInfo(VIDEOITEMS.VPMODE, bEnable, CurrentFlag_, bReset);
                }
            }
        }

        /// <summary>
        /// Sends the theater display mode and theater settings to iDEM_tm as one pair, both taken
        /// from Current or both from Requested, so the two never mix committed and pending values.
        /// </summary>
        private void SubmitVideoValue_OverlayTheaterMode(bool CurrentFlag_)
        {
            lock (LockCCAA)
            {
                if ((Adapter as IRTAdapter).Destroying)
                    return;

                if (NullDriver) return;

                if (theaterUsability.Value.Value.VisibleToAnyone)
                {
                    if (CurrentFlag_)
                        iDEM_tm.SetVideoTheaterModeInfo(Adapter.SAdapter.Index, s.theaterFeature.displayMode.Current, s.theaterFeature.theaterSettings.Current);
                    else
                        iDEM_tm.SetVideoTheaterModeInfo(Adapter.SAdapter.Index, s.theaterFeature.displayMode.Requested, s.theaterFeature.theaterSettings.Requested);
                }
            }
        }

        /// <summary>
        /// Submits the FLESHCONTROL item when visible. This and the next three helpers run without
        /// taking LockCCAA and without the Destroying and NullDriver checks used above.
        /// </summary>
        private void SubmitVideoValue_FleshTone(bool CurrentFlag_)
        {
            bool bReset = false;
            bool bEnable = CurrentFlag_ ? true:false;

            if (FleshToneUsability.Value.Value.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.FLESHCONTROL, bEnable, CurrentFlag_, bReset);
            }
        }

        /// <summary>
        /// Same pattern as the flesh tone submit, for the BLUESTRETCH item.
        /// </summary>
        private void SubmitVideoValue_BlueStretch(bool CurrentFlag_)
        {
            bool bReset = false;
            bool bEnable = CurrentFlag_ ? true : false;

            if (blueStretchUsability.Value.Value.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.BLUESTRETCH, bEnable, CurrentFlag_, bReset);
            }
        }

        /// <summary>
        /// Same pattern, for the STATICGAMMA item.
        /// </summary>
        private void SubmitVideoValue_StaticGamma(bool CurrentFlag_)
        {
            bool bReset = false;
            bool bEnable = CurrentFlag_ ? true:false;

            if (StaticGammaUsability.Value.Value.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.STATICGAMMA, bEnable, CurrentFlag_, bReset);
            }
        }

        /// <summary>
        /// Same pattern, for the DYNAMICCONTRAST item gated by DynamicRangeUsability.
        /// </summary>
        private void SubmitVideoValue_DynamicRange(bool CurrentFlag_)
        {
            bool bReset = false;
            bool bEnable = CurrentFlag_ ? true:false;

            if (DynamicRangeUsability.Value.Value.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.DYNAMICCONTRAST, bEnable, CurrentFlag_, bReset);
            }
        }

        /// <summary>
        /// Same pattern, for the VPSHARETOOL item gated by DemoModeUsability.
        /// </summary>
        private void SubmitVideoValue_DemoMode(bool CurrentFlag_)
        {
            bool bReset = false;
            bool bEnable = CurrentFlag_ ? true:false;

            if (DemoModeUsability.Value.Value.VisibleToAnyone)
            {
                SetMMVideoAdjustInfo(VIDEOITEMS.VPSHARETOOL, bEnable, CurrentFlag_, bReset);
            }
        }

        /// <summary>
        /// Submits the INTERNETVIDEO item under LockCCAA with the teardown and driver checks, like
        /// the playback submit.
        /// </summary>
        private void SubmitVideoValue_InternetVideo(bool CurrentFlag_)
        {
            lock (LockCCAA)
            {
                if ((Adapter as IRTAdapter).Destroying)
                    return;

                if (NullDriver) return;

                bool bReset = false;
		        bool bEnable = CurrentFlag_ ? true:false;

                if (InternetVideoUsability.Value.Value.VisibleToAnyone)
                {
                    SetMMVideoAdjustInfo(VIDEOITEMS.INTERNETVIDEO, bEnable, CurrentFlag_, bReset);
                }
            }
        }

        /// <summary>
        /// Reports whether any tracked setting still has a requested value that differs from its
        /// current one. Checks are not short-circuited, so every group is examined even after a
        /// difference is found.
        /// </summary>
        private bool DiffRequestedAndCurrentValues()
        {
            bool bDiff = false;
            // With no settings object there is nothing to compare, so the result is false.
            if (s == null)
                return bDiff;

            // The main set and the overlay values are checked whatever their usability; every
            // later group counts only when its feature is visible to anyone.
            if (s.mainSetFeature.mainSet.UnApplied()) bDiff = true;

            if (s.overlayFeature.brightness.UnApplied()||
                s.overlayFeature.contrast.UnApplied()||
                s.overlayFeature.saturation.UnApplied()||
                s.overlayFeature.hue.UnApplied()||
                s.overlayFeature.appDecide.UnApplied()) 
                bDiff = true;
            
            if (theaterUsability.Value.Value.VisibleToAnyone)
            {
                if(s.theaterFeature.displayMode.UnApplied() ||
                    s.theaterFeature.theaterSettings.UnApplied())
                    bDiff = true;
            }

            if (accelerationUsability.Value.Value.VisibleToAnyone)
            {
                if(s.accelerationFeature.videoAcceleration.UnApplied()) 
                    bDiff = true;
            }

            if (VideoPlaybackUsability.Value.Value.VisibleToAnyone)
            {
                if(s.videoPlaybackFeature.videoPlayback.UnApplied()) 
                    bDiff = true;
            }

            if (blueStretchUsability.Value.Value.VisibleToAnyone)
            {
                if(s.blueStretchFeature.blueStretch.UnApplied()) 
                    bDiff = true;
            }

            if (InternetVideoUsability.Value.Value.VisibleToAnyone)
            {
                if(s.internetVideoFeature.internetVideo.UnApplied()) 
                    bDiff = true;
            }

            if (FleshToneUsability.Value.Value.VisibleToAnyone)
            {
                if(s.fleshToneFeature.enableFleshToneCtrl.UnApplied()||
                    s.fleshToneFeature.fleshToneCtrl.UnApplied()) 
                    bDiff = true;
            }

            if (StaticGammaUsability.Value.Value.VisibleToAnyone)
            {
                if(s.staticGammaFeature.enableStaticGammaCtrl.UnApplied()||
                    s.staticGammaFeature.staticGammaCtrl.UnApplied()) 
                    bDiff = true;
            }

             if (DynamicRangeUsability.Value.Value.VisibleToAnyone)
            {
                if(s.dynamicRangeFeature.enableDynamicRangeCtrl.UnApplied()||
                    s.dynamicRangeFeature.dynamicRange.UnApplied()) 
                    bDiff = true;
            }

            if (DemoModeUsability.Value.Value.VisibleToAnyone)
            {
                if(s.demoModeFeature.DemoModeState.UnApplied()||
                    s.demoModeFeature.DemoModeMode.UnApplied()) 
                    bDiff = true;
            }

            // Logged through LogError but only when _LogDebugMsgOn is set.
            if (_LogDebugMsgOn) LogMessages.LogError("RT_MMVideo::DiffRequestedAndCurrentValues, Diff = " + bDiff.ToString());
            return bDiff;
        }

        /// <summary>
        /// Gives every feature slot a fresh Usability before the driver is queried. The constructor
        /// argument is false with a real driver and true with NullDriver. Any exception is logged
        /// and swallowed, leaving the remaining slots as they were.
        /// </summary>
        private void InitializeVideoFeaturesUsability()
        {
            try
            {
                if (!NullDriver)
                {
                    for (int i = 0; i < NumOfFeatures; i++)
                    {
                        Usability ReadWriteFeature = new Usability(false);
                        VideoFeature_Usability[i].SetValue(ReadWriteFeature);
                    }
                }
                else
                {
                    for (int i = 0; i < NumOfFeatures; i++)
                    {
                        Usability ReadWriteFeature = new Usability(true);
                        VideoFeature_Usability[i].SetValue(ReadWriteFeature);
                    }
                }
            }
            catch (Exception ex) { LogMessages.LogError(ex.Message); }
        }

        /// <summary>
        /// Asks the driver for the names of its supported MMD features, appends each trimmed name
        /// to Features_Supported, and returns the count the call reported.
        /// </summary>
        private int GetSupportedFeatures()
        {
            int lpNumberOfFeatures = 0;
            IntPtr lpFeaturesPtr = IntPtr.Zero;

            try
            {
                if (!NullDriver)
                {
                    // If the ADL entry point is absent, nothing is added and the method returns 0.
                    if (null != VELVIVEX.ADL.ADL.ADL_MMD_FeatureList_Get)
                        if (VELVIVEX.ADL.ADL.ADL_MMD_FeatureList_Get(Adapter.SAdapter.Index, out lpFeaturesPtr, out lpNumberOfFeatures) == VELVIVEX.ADL.ADL.ADL_OK)
                        {
                            ADLFeatureName featureName = new ADLFeatureName();
                            for (int i = 0; i < lpNumberOfFeatures; i++)
                            {
                                // The driver returns a packed array, so element i is read at base
                                // + i × size. For example, with a 64-byte struct, i = 2 is read at
                                // base + 128.
                                featureName = (ADLFeatureName)Marshal.PtrToStructure(
                                    new IntPtr(lpFeaturesPtr.ToInt64() + (i * Marshal.SizeOf(featureName))),
                                    featureName.GetType());
                                // Names are appended, so calling this again without clearing the
                                // list adds the names a second time.
                                Features_Supported.Add(featureName.FeatureName.Trim());
                            } 
                        }
                }
                else
                {
                    // With no driver, the list is replaced by a single fixed entry and the count
                    // is 1, matching that list.
                    lpNumberOfFeatures = 1;
                    Features_Supported = new List<string>
                    {
                        "CameraShake"
                    };
                }
            }
            catch (Exception ex) { LogMessages.LogError(ex.Message); }
            finally
            {
                // The driver-allocated buffer is released in finally so it is freed even when
                // marshalling throws.
                VELVIVEX.ADL.ADL.ADL_Main_Memory_Free(lpFeaturesPtr);
            }
            // If an exception stops the loop part way, the returned count can exceed the number of
            // names actually added.
            return lpNumberOfFeatures;
        }

        /// <summary>
        /// Reads caps and current values for all driver features and rebuilds the per-feature caps,
        /// value, default and usability slots from them.
        /// </summary>
        private void DoRefresh_VideoFeatures()
        {
            IntPtr lpFeatureCapsPtr = IntPtr.Zero;
            IntPtr lpValuesPtr = IntPtr.Zero;

            try
            {
                if (!NullDriver)
                {
                    if (null != VELVIVEX.ADL.ADL.ADL_MMD_Features_Caps)
                        if (null != VELVIVEX.ADL.ADL.ADL_MMD_FeatureValues_Get)
                        {
                            int lpNumberOfFeatures_Caps=-1, lpNumberOfFeatures_Values = -1;
                            bool bFeatureVisibleToANY = false;
                            bool bFeatureAvailableToANY = false;

                            // Nothing is queried until NumOfFeatures is positive.
                            if (NumOfFeatures > 0)
                            {
                                int result = VELVIVEX.ADL.ADL.ADL_MMD_Features_Caps(AdapterIndex, out lpFeatureCapsPtr, out lpNumberOfFeatures_Caps);
                                int result_Value = VELVIVEX.ADL.ADL.ADL_MMD_FeatureValues_Get(AdapterIndex, out lpValuesPtr, out lpNumberOfFeatures_Values);
                                // Both calls must succeed; if either fails, both result codes are
                                // logged and no slot is updated.
                                if (result == VELVIVEX.ADL.ADL.ADL_OK && result_Value == VELVIVEX.ADL.ADL.ADL_OK)
                                {
                                    // Caps and values are paired by position, so a count mismatch
                                    // makes the pairing unreliable and the whole refresh is
                                    // skipped.
                                    if (lpNumberOfFeatures_Caps == lpNumberOfFeatures_Values)
                                    {
                                        ADLFeatureCaps pFeatureCaps = new ADLFeatureCaps();
                                        ADLFeatureValues pFeatureValues = new ADLFeatureValues();

                                        // Both arrays use the same base + i × size stepping as the
                                        // feature list read.
                                        for (int i = 0; i < lpNumberOfFeatures_Caps; i++)
                                        {
                                            try
                                            {
                                                pFeatureCaps = (ADLFeatureCaps)Marshal.PtrToStructure(
                                                    new IntPtr(lpFeatureCapsPtr.ToInt64() + i * Marshal.SizeOf(pFeatureCaps)),
                                                    pFeatureCaps.GetType());
                                                pFeatureValues = (ADLFeatureValues)Marshal.PtrToStructure(
                                                    new IntPtr(lpValuesPtr.ToInt64() + i * Marshal.SizeOf(pFeatureValues)),
                                                    pFeatureValues.GetType());
                                            }
                                            catch (Exception ex) { LogMessages.LogError(ex.Message); }
                                            string featureName = pFeatureCaps.Name.FeatureName.Trim();
                                            // The trimmed driver name is mapped to the slot index
                                            // used by all the per-feature arrays and by s.
                                            int featureID = s.GetVideoFeatureID(featureName);

                                            FeatureCaps pFeatureCaps_X = new FeatureCaps(
                                                featureName,
                                                pFeatureCaps.iGroupID,
                                                pFeatureCaps.iPageID,
                                                pFeatureCaps.iVisualID,
                                                pFeatureCaps.iFeatureMask,
                                                pFeatureCaps.iFeatureProperties,
                                                pFeatureCaps.iControlType,
                                                pFeatureCaps.iControlStyle,
                                                pFeatureCaps.iAdjustmentType,
                                                pFeatureCaps.iAdjustmentStyle,
                                                pFeatureCaps.iMin,
                                                pFeatureCaps.iMax,
                                                pFeatureCaps.iStep,
                                                pFeatureCaps.iDefault,
                                                pFeatureCaps.fMin,
                                                pFeatureCaps.fMax,
                                                pFeatureCaps.fStep,
                                                pFeatureCaps.fDefault,
                                                pFeatureCaps.bDefault,
                                                pFeatureCaps.EnumMask);

                                            FeatureValues pFeatureValues_X = new FeatureValues(
                                                featureName,
                                                Convert.ToBoolean(pFeatureValues.bCurrent),
                                                pFeatureValues.iCurrent,
                                                pFeatureValues.fCurrent,
                                                pFeatureValues.EnumStates);

                                            // Caps are always replaced, so limits and defaults
                                            // follow the driver on every refresh.
                                            FeatureCaps_Current[featureID].SetValue(pFeatureCaps_X);

                                            // When needForceRefresh is true, the driver values
                                            // become the stored current values. When it is false,
                                            // they are only written into the requested value,
                                            // leaving the current slot alone.
                                            if(needForceRefresh)
                                                FeatureValues_Current[featureID].SetValue(pFeatureValues_X);
                                            else
                                                s.GetVideoFeature(featureID).ValuesControl.SetRequestedValue(pFeatureValues_X.ToString());

                                            FeatureValues pFeatureValues_D;
                                            // When both bits of the 384 mask (128 and 256) are
                                            // set, the default keeps the driver's current integer
                                            // and passes the default integer in the enum-states
                                            // position. Otherwise it uses the default integer and
                                            // the driver's enum states. For example, properties
                                            // 385 take the first branch; properties 129 take the
                                            // second.
                                            if (384 == (pFeatureCaps_X.FeatureProperties_ & 384))
                                                pFeatureValues_D = new FeatureValues(
                                                    featureName,
                                                    pFeatureCaps_X.BDefault_,
                                                    pFeatureValues_X.ICurrent,
                                                    pFeatureCaps_X.FDefault_,
                                                    pFeatureCaps_X.IDefault_);
                                            else 
                                                pFeatureValues_D = new FeatureValues(
                                                    featureName,
                                                    pFeatureCaps_X.BDefault_,
                                                    pFeatureCaps_X.IDefault_,
                                                    pFeatureCaps_X.FDefault_,
                                                    pFeatureValues.EnumStates);

                                            FeatureValues_Default[featureID].SetValue(pFeatureValues_D);

                                            // Bit 1 marks the feature as visible and bit 2 as
                                            // available. For example, properties 3 set both.
                                            bFeatureVisibleToANY = (1 == (pFeatureCaps_X.FeatureProperties_ & 1));
                                            bFeatureAvailableToANY = (2 == (pFeatureCaps_X.FeatureProperties_ & 2));
                                                               
                                            // Bit 4096 overrides both. For example, properties
                                            // 4099 first give visible and available, then both are
                                            // cleared here.
                                            if (4096 == (pFeatureCaps_X.FeatureProperties_ & 4096))
                                            {
                                                bFeatureVisibleToANY = false;
                                                bFeatureAvailableToANY = false;
                                            }

                                            Usability ReadWriteFeature = new Usability(true);
                                            // Each flag needs both the driver bit and the host's
                                            // own check for this feature name; accessibility comes
                                            // only from the host's check for the MMVideo aspect.
                                            ReadWriteFeature.Available = !GetAvailability(featureName) ? false : bFeatureAvailableToANY;
                                            ReadWriteFeature.Supported = !IGraphicsAdapter.Supported(featureName) ? false : bFeatureVisibleToANY;
                                            ReadWriteFeature.Accessible = IGraphicsAdapter.Accessible("MMVideo", featureName);
                                            VideoFeature_Usability[featureID].SetValue(ReadWriteFeature);
                                        }
                                    }
                                    else
                                    {
                                        LogMessages.LogError("RT_MMVideo::Caps count and Values count is not equal.");
                                    }
                                }
                                else
                                {
                                    LogMessages.LogError("RT_MMVideo::Index::" + AdapterIndex.ToString() + "\nADL_MMD_Features_Caps::Return Value::" + result.ToString() + "ADL_MMD_Features_Values::Return Value::" + result_Value.ToString());
                                }
                            }
                        }
                }
            }
            catch (Exception ex) { LogMessages.LogError(ex.Message); }
            finally
            {
                // Both buffers are freed in finally whatever path the refresh took.
                VELVIVEX.ADL.ADL.ADL_Main_Memory_Free(lpFeatureCapsPtr);
                VELVIVEX.ADL.ADL.ADL_Main_Memory_Free(lpValuesPtr);   
            }
        }

        /// <summary>
        /// Takes requested values from a client copy of the aspect into s, and submits the changed
        /// features to the driver when previewing or when the request is marked isFromAFM.
        /// </summary>
        private void DoPut_VideoFeatures(VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared.SMMVideo sClientAspect)
        {
            try 
            {
                // The slider set is updated from the client copy before any feature is compared.
                UpdateSVSliderSet(sClientAspect);

                List<Video_Feature> videoFeatures = new List<Video_Feature>();

                for (int i = 0; i < NumOfFeatures; i++)
                {
                    // Only visible features whose requested value differs from the client's are
                    // copied and queued; others keep their present request.
                    if (VideoFeature_Usability[i].Value.Value.VisibleToAnyone)
                        if (s.GetVideoFeature(i).ValuesControl.Requested != sClientAspect.GetVideoFeature(i).ValuesControl.Requested)
                        {
                            s.GetVideoFeature(i).ValuesControl.Requested
                                = sClientAspect.GetVideoFeature(i).ValuesControl.Requested;
                            videoFeatures.Add(s.GetVideoFeature(i));
                        }
                }
                // Outside preview and without isFromAFM, s still holds the new requests but
                // nothing is sent until a later apply.
                if (Previewing || sClientAspect.isFromAFM)
                {
                    if (videoFeatures.Count > 0)
                    {
                        needForceRefresh = false;
                        SubmitFeatures(videoFeatures);
                    }
                }
            }
            catch (Exception ex) { LogMessages.LogError(ex.Message); }
        }

        /// <summary>
        /// Rolls every feature's requested value back to its current value, and re-sends the
        /// rolled-back features when previewing and isSet2Driver is set.
        /// </summary>
        private void DoCancel_VideoFeatures()
        {
            try
            {
                List<Video_Feature> videoFeatures = new List<Video_Feature>();
                for (int i = 0; i < NumOfFeatures; i++)
                {
                    // Unlike Put and Factory, this loop does not check usability, so hidden
                    // features are reverted too.
                    if (s.GetVideoFeature(i).ValuesControl.Requested != s.GetVideoFeature(i).ValuesControl.Current)
                    {
                        s.GetVideoFeature(i).ValuesControl.Requested
                            = s.GetVideoFeature(i).ValuesControl.Current;
                        videoFeatures.Add(s.GetVideoFeature(i));
                    }
                }
                // needForceRefresh is set to true before submitting, so a following refresh
                // overwrites the current slots with what the driver reports.
                if (Previewing)
                {
		            if(isSet2Driver && (videoFeatures.Count > 0))							
                    {
                        needForceRefresh = true;
                        SubmitFeatures(videoFeatures);
                    }
                }
            }
            catch (Exception ex) { LogMessages.LogError(ex.Message); }
        }

        /// <summary>
        /// Commits pending requests: copies each visible, unapplied requested value into
        /// FeatureValues_Current, and writes three feature values to settings under a condition.
        /// </summary>
        private void DoApply_VideoFeatures()
        {
            try
            {
                string[] tokens;
                bool bApplied = false;
                // The settings write depends on the CS2Simple feature being VisibleToPRIRETIA and
                // its requested EnumStates being exactly 8.
                bool bSimple2 = s.GetVideoFeature(CS2Simple).VisibleToPRIRETIA && (s.GetVideoFeature(CS2Simple).ValuesControl.Requested.EnumStates == 8);
                tokens = new string[] { "Graphics", "MMVideo", AdapterIndex.ToString() };

                // Each of the three features is written only if its request differs from its
                // current value, keyed by the tokens Graphics, MMVideo and the adapter index, with
                // FCurrent as text.
                if (bSimple2)
                {
                    if (s.GetVideoFeature(CSStrength).UnApplied())
                        Settings.WriteSetting(tokens, CSStrength, s.GetVideoFeature(CSStrength).ValuesControl.Requested.FCurrent.ToString());
                    if (s.GetVideoFeature(CSDelay).UnApplied())
                        Settings.WriteSetting(tokens, CSDelay, s.GetVideoFeature(CSDelay).ValuesControl.Requested.FCurrent.ToString());
                    if (s.GetVideoFeature(CSZoom).UnApplied())
                        Settings.WriteSetting(tokens, CSZoom, s.GetVideoFeature(CSZoom).ValuesControl.Requested.FCurrent.ToString());
                }
                // This runs after the settings write, so the UnApplied checks above see values not
                // yet committed here.
                for (int i = 0; i < NumOfFeatures; i++)
                {
                    if (VideoFeature_Usability[i].Value.Value.VisibleToAnyone)
                        if (s.GetVideoFeature(i).ValuesControl.UnApplied())
                        {
                            FeatureValues_Current[i].SetValue(s.GetVideoFeature(i).ValuesControl.Requested);

                            bApplied = true;
                        }//End of checking Dif in applies
                }//End of For
                // needForceRefresh is raised only when something was committed; otherwise it keeps
                // its earlier value.
                if (bApplied)
                    needForceRefresh = true; 
            }
            catch (Exception ex) { LogMessages.LogError(ex.Message); }
        }

        /// <summary>
        /// Resets every visible feature that is not at its default to the default value, and
        /// submits those features while previewing.
        /// </summary>
        private bool DoFactory_VideoFeatures()
        {
            bool bApplied = false;
            try
            {
                List<Video_Feature> videoFeatures = new List<Video_Feature>();
                for (int i = 0; i < NumOfFeatures; i++)
                {
                    // Features already at their default and hidden features are skipped, so an
                    // empty list means nothing is sent.
                    if (VideoFeature_Usability[i].Value.Value.VisibleToAnyone)
                        if (!s.GetVideoFeature(i).ValuesControl.AtDefault())
                        {
                            s.GetVideoFeature(i).ValuesControl.Requested = s.GetVideoFeature(i).ValuesControl.Default;
                            videoFeatures.Add(s.GetVideoFeature(i));
                        }
                }
                // needForceRefresh is cleared before submitting, so a following refresh writes
                // driver values into the requested values rather than the current ones.
                if (Previewing)
                {
                    if (videoFeatures.Count > 0)
                    {
                        needForceRefresh = false;
                        SubmitFeatures(videoFeatures);
                    }
                }
            }
            catch (Exception ex) { LogMessages.LogError(ex.Message); }
            return bApplied;
        }
    }
}
