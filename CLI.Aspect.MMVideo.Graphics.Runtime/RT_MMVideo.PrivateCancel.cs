/*
 * Cancels pending video setting changes by copying each setting's Current value back into its
 * Requested value. While doing so it builds a VIDEOFEATUREID bit mask naming every feature group
 * that had a pending change. Color adjustments are re-mapped through MapMainSetandColorSettings,
 * except when firstTime is true. Paired enable/value controls follow one pattern: a changed enable
 * control forces the matching value group into the mask, but only when that feature is visible.
 * The mask goes to SubmitVideoValues only when isSet2Driver, MadeChanges and Previewing all hold
 * and the mask is not empty.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Runtime
{
    internal sealed partial class RT_MMVideo : RT_GraphicsAspect, IMMVideo
    {
        //Private Methods
        private void PrivateCancel(bool firstTime)
        {
            // Starts at NONE and gathers feature bits with |=. Because OR is idempotent, a group
            // appears once however many of its settings changed. For example, if brightness and
            // hue both differ, only BASIC_COLOR is set.
            VIDEOFEATUREID updateId = VIDEOFEATUREID.NONE;
            // Kept separately because the main set and the overlay items all add the same
            // BASIC_COLOR bit, so the mask alone cannot tell whether the main set was among them.
            // The mapping call below needs that distinction.
            bool updateColorFeaturesMainSet = false;

            //Display Color Adjustments - Main set
            if (mmVideoSettings.mainSetFeature.mainSet.Requested != mmVideoSettings.mainSetFeature.mainSet.Current)
            {
                // Cancelling means making Requested equal to Current again, so after this block
                // the comparison above no longer differs.
                mmVideoSettings.mainSetFeature.mainSet.Requested = mmVideoSettings.mainSetFeature.mainSet.Current;
                updateColorFeaturesMainSet = true;
                updateId |= VIDEOFEATUREID.BASIC_COLOR;
            }
            //Display Color Adjustments - Overlay Brightness
            if (mmVideoSettings.overlayFeature.brightness.Requested != mmVideoSettings.overlayFeature.brightness.Current)
            {
                // The overlay items share the BASIC_COLOR bit with the main set and with each
                // other. Any mix of them yields the same single bit.
                updateId |= VIDEOFEATUREID.BASIC_COLOR;
                mmVideoSettings.overlayFeature.brightness.Requested = mmVideoSettings.overlayFeature.brightness.Current;
            }
            //Display Color Adjustments - Overlay Contrast
            if (mmVideoSettings.overlayFeature.contrast.Requested != mmVideoSettings.overlayFeature.contrast.Current)
            {
                updateId |= VIDEOFEATUREID.BASIC_COLOR;
                mmVideoSettings.overlayFeature.contrast.Requested = mmVideoSettings.overlayFeature.contrast.Current;
            }
            //Display Color Adjustments - Overlay Saturation
            if (mmVideoSettings.overlayFeature.saturation.Requested != mmVideoSettings.overlayFeature.saturation.Current)
            {
                updateId |= VIDEOFEATUREID.BASIC_COLOR;
                mmVideoSettings.overlayFeature.saturation.Requested = mmVideoSettings.overlayFeature.saturation.Current;
            }
            //Display Color Adjustments - Overlay Hue
             if (mmVideoSettings.overlayFeature.hue.Requested != mmVideoSettings.overlayFeature.hue.Current)
             {
                updateId |= VIDEOFEATUREID.BASIC_COLOR;
                 mmVideoSettings.overlayFeature.hue.Requested = mmVideoSettings.overlayFeature.hue.Current;
             }
            //Display Color Adjustments - Application Decides
            if (mmVideoSettings.overlayFeature.appDecide.Requested != mmVideoSettings.overlayFeature.appDecide.Current)
             {
                updateId |= VIDEOFEATUREID.BASIC_COLOR;
                mmVideoSettings.overlayFeature.appDecide.Requested = mmVideoSettings.overlayFeature.appDecide.Current;
            }

            // On the first call the color mapping is skipped. Any BASIC_COLOR bit stays in
            // updateId, so the final submission can still include it.
            if (!firstTime)
            {
                // The equality test works only because nothing but the color checks above has
                // touched updateId. At this point it can hold only NONE or BASIC_COLOR, so
                // equality means that at least one overlay item changed. If a check that sets
                // another bit were moved above this line, a color change would no longer be mapped
                // here.
                if (updateColorFeaturesMainSet || updateId == VIDEOFEATUREID.BASIC_COLOR)
                {
                    // This uses appDecide's Requested value, which has already been reverted to
                    // Current. firstTime is always false inside this branch. The last argument
                    // says whether the main set itself was reverted.
                    MapMainSetandColorSettings(mmVideoSettings.overlayFeature.appDecide.Requested, true, firstTime, updateColorFeaturesMainSet);
                }
            }

            // Save & Restore Settings - Start
            // Theater Mode Settings - Display Mode
            if (mmVideoSettings.theaterFeature.displayMode.Requested != mmVideoSettings.theaterFeature.displayMode.Current)
            {
                // Display mode and theater settings both report as OTM. Either one changing, or
                // both, sets that single bit.
                mmVideoSettings.theaterFeature.displayMode.Requested = mmVideoSettings.theaterFeature.displayMode.Current;
                updateId |= VIDEOFEATUREID.OTM;
            }

            // Theater Mode Settings - Theater Settings
            if (mmVideoSettings.theaterFeature.theaterSettings.Requested != mmVideoSettings.theaterFeature.theaterSettings.Current)
            {
                mmVideoSettings.theaterFeature.theaterSettings.Requested = mmVideoSettings.theaterFeature.theaterSettings.Current;
                updateId |= VIDEOFEATUREID.OTM;
            }
            // Save & Restore Settings - End
            

            // Native Deinterlac ~ START

            // Deinterlacing Settings - Deinterlacing
            if (mmVideoSettings.deinterlacingFeature.deinterlacing.Requested != mmVideoSettings.deinterlacingFeature.deinterlacing.Current)
            {
                // Deinterlacing and its enable switch are two separate settings, but both flag
                // DEINTERLACE.
                mmVideoSettings.deinterlacingFeature.deinterlacing.Requested = mmVideoSettings.deinterlacingFeature.deinterlacing.Current;
                updateId |= VIDEOFEATUREID.DEINTERLACE;
            }
            // Deinterlacing Settings - Enable Deinterlacing
            if (mmVideoSettings.deinterlacingFeature.enableDeinterlacing.Requested != mmVideoSettings.deinterlacingFeature.enableDeinterlacing.Current)
            {
                mmVideoSettings.deinterlacingFeature.enableDeinterlacing.Requested = mmVideoSettings.deinterlacingFeature.enableDeinterlacing.Current;
                updateId |= VIDEOFEATUREID.DEINTERLACE;
            }
            // Video Acceleration 
            if (mmVideoSettings.accelerationFeature.videoAcceleration.Requested != mmVideoSettings.accelerationFeature.videoAcceleration.Current)
            {
                // Acceleration, playback, pulldown, dynamic contrast, blue stretch and internet
                // video each own one setting and one bit. They revert and flag unconditionally,
                // with no visibility check.
                mmVideoSettings.accelerationFeature.videoAcceleration.Requested = mmVideoSettings.accelerationFeature.videoAcceleration.Current;
                updateId |= VIDEOFEATUREID.WMV_ACCELERATE; //For WMV9 Video Acceleration
            }
            // Video Playback Settings - Video Playback 
            if (mmVideoSettings.videoPlaybackFeature.videoPlayback.Requested != mmVideoSettings.videoPlaybackFeature.videoPlayback.Current)
            {
                mmVideoSettings.videoPlaybackFeature.videoPlayback.Requested = mmVideoSettings.videoPlaybackFeature.videoPlayback.Current;
                updateId |= VIDEOFEATUREID.VIDEO_PLAYBACK;
            }
            // Video Playback Settings - Pulldown
            if (mmVideoSettings.pulldownFeature.pullDown.Requested != mmVideoSettings.pulldownFeature.pullDown.Current)
            {
                mmVideoSettings.pulldownFeature.pullDown.Requested = mmVideoSettings.pulldownFeature.pullDown.Current;
                updateId |= VIDEOFEATUREID.PULLDOWN;
            }
            // Dynamic Constrast Settings
            if (mmVideoSettings.dynamicContrastFeature.dynamicContrast.Requested != mmVideoSettings.dynamicContrastFeature.dynamicContrast.Current)
            {
                mmVideoSettings.dynamicContrastFeature.dynamicContrast.Requested = mmVideoSettings.dynamicContrastFeature.dynamicContrast.Current;
                updateId |= VIDEOFEATUREID.DYNAMIC_CONTRAST;
            }
            // Blue Stretch Settings
            if (mmVideoSettings.blueStretchFeature.blueStretch.Requested != mmVideoSettings.blueStretchFeature.blueStretch.Current)
            {
                mmVideoSettings.blueStretchFeature.blueStretch.Requested = mmVideoSettings.blueStretchFeature.blueStretch.Current;
                updateId |= VIDEOFEATUREID.BLUE_STRETCH;
            }
            // Video Playback Settings - Internet Video
            if (mmVideoSettings.internetVideoFeature.internetVideo.Requested != mmVideoSettings.internetVideoFeature.internetVideo.Current)
            {
                mmVideoSettings.internetVideoFeature.internetVideo.Requested = mmVideoSettings.internetVideoFeature.internetVideo.Current;
                updateId |= VIDEOFEATUREID.INTERNET_VIDEO;
            }

            //Video color fix ~START
            
            // Video Color FIx - Edge Enhancement
            bool updateAllDevices = false;

            // The first enable/value pair. A differing enable control is reverted. If the edge
            // feature is visible, updateAllDevices then forces the value block below to run even
            // when the value itself is unchanged.
            if (mmVideoSettings.edgeEnhanceFeature.enableEdgeEnhanceCtrl.Requested != mmVideoSettings.edgeEnhanceFeature.enableEdgeEnhanceCtrl.Current)
            {
                mmVideoSettings.edgeEnhanceFeature.enableEdgeEnhanceCtrl.Requested = mmVideoSettings.edgeEnhanceFeature.enableEdgeEnhanceCtrl.Current;
                
                if (DIEdgeUsability.Value.Value.VisibleToAnyone) updateAllDevices = true;
            }

            // This block runs if the enable control forced it or the value differs. For example,
            // if enable differs, the value matches and the feature is visible, EDGE_ENHANCE is
            // still set. If the feature is not visible, updateAllDevices stays false and the block
            // runs only on a value difference.
            if (updateAllDevices || mmVideoSettings.edgeEnhanceFeature.edgeEnhanceCtrl.Requested != mmVideoSettings.edgeEnhanceFeature.edgeEnhanceCtrl.Current)
            {
                // The value is reverted whether or not the feature is visible, but the bit is
                // added only when it is visible. A hidden feature is therefore reverted locally
                // without being included in any submission.
                if (DIEdgeUsability.Value.Value.VisibleToAnyone) updateId |= VIDEOFEATUREID.EDGE_ENHANCE;
                mmVideoSettings.edgeEnhanceFeature.edgeEnhanceCtrl.Requested = mmVideoSettings.edgeEnhanceFeature.edgeEnhanceCtrl.Current;
            }

            // Video Color FIx - Denoise
            updateAllDevices = false;

            // updateAllDevices was cleared just above. Without that, an enable change in edge
            // enhancement would force the denoise value block too. The same reset precedes every
            // later pair.
            if (mmVideoSettings.denoiseFeature.enableDenoiseCtrl.Requested != mmVideoSettings.denoiseFeature.enableDenoiseCtrl.Current)
            {
                mmVideoSettings.denoiseFeature.enableDenoiseCtrl.Requested = mmVideoSettings.denoiseFeature.enableDenoiseCtrl.Current;

                if (DIDenoiseUsability.Value.Value.VisibleToAnyone) updateAllDevices = true;
            }

            if (updateAllDevices || mmVideoSettings.denoiseFeature.denoiseCtrl.Requested != mmVideoSettings.denoiseFeature.denoiseCtrl.Current)
            {
                // Same rule as edge enhancement: DENOISE enters the mask only when the denoise
                // feature is visible, while the revert itself always happens.
                if (DIDenoiseUsability.Value.Value.VisibleToAnyone) updateId |= VIDEOFEATUREID.DENOISE;
                mmVideoSettings.denoiseFeature.denoiseCtrl.Requested = mmVideoSettings.denoiseFeature.denoiseCtrl.Current;
            }

            // Video Color FIx - Mosquito Noise Removal
            updateAllDevices = false;

            // Mosquito noise removal follows the enable-then-value pattern, gated by its own
            // usability flag.
            if (mmVideoSettings.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.Requested != mmVideoSettings.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.Current)
            {
                mmVideoSettings.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.Requested = mmVideoSettings.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.Current;

                if (DIMosquitoNoiseRemovalUsability.Value.Value.VisibleToAnyone) updateAllDevices = true;
            }

            if (updateAllDevices || mmVideoSettings.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Requested != mmVideoSettings.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Current)
            {
                if (DIMosquitoNoiseRemovalUsability.Value.Value.VisibleToAnyone) updateId |= VIDEOFEATUREID.MOSQUITO_NOISE_REMOVAL;
                mmVideoSettings.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Requested = mmVideoSettings.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Current;
            }

            // Video Color FIx - Deblocking
            updateAllDevices = false;

            // Deblocking uses the same pattern and flag rules, keyed to DIDeblockingUsability.
            if (mmVideoSettings.deblockingFeature.enableDeblockingCtrl.Requested != mmVideoSettings.deblockingFeature.enableDeblockingCtrl.Current)
            {
                mmVideoSettings.deblockingFeature.enableDeblockingCtrl.Requested = mmVideoSettings.deblockingFeature.enableDeblockingCtrl.Current;

                if (DIDeblockingUsability.Value.Value.VisibleToAnyone) updateAllDevices = true;
            }

            if (updateAllDevices || mmVideoSettings.deblockingFeature.deblockingCtrl.Requested != mmVideoSettings.deblockingFeature.deblockingCtrl.Current)
            {
                if (DIDeblockingUsability.Value.Value.VisibleToAnyone) updateId |= VIDEOFEATUREID.DEBLOCKING;
                mmVideoSettings.deblockingFeature.deblockingCtrl.Requested = mmVideoSettings.deblockingFeature.deblockingCtrl.Current;
            }

            // Video Color FIx - Flesh Tone
            updateAllDevices = false;

            // Flesh tone follows the same pattern. Its visibility comes from FleshToneUsability
            // rather than a DI-prefixed member.
            if (mmVideoSettings.fleshToneFeature.enableFleshToneCtrl.Requested != mmVideoSettings.fleshToneFeature.enableFleshToneCtrl.Current)
            {
                mmVideoSettings.fleshToneFeature.enableFleshToneCtrl.Requested = mmVideoSettings.fleshToneFeature.enableFleshToneCtrl.Current;

                if (FleshToneUsability.Value.Value.VisibleToAnyone) updateAllDevices = true;
            }

            if (updateAllDevices || mmVideoSettings.fleshToneFeature.fleshToneCtrl.Requested != mmVideoSettings.fleshToneFeature.fleshToneCtrl.Current)
            {
                if (FleshToneUsability.Value.Value.VisibleToAnyone) updateId |= VIDEOFEATUREID.FLESHTONE;
                mmVideoSettings.fleshToneFeature.fleshToneCtrl.Requested = mmVideoSettings.fleshToneFeature.fleshToneCtrl.Current;
            }

            // Video Color FIx - Color Vibrance
            updateAllDevices = false;

            // Color vibrance uses the same pattern, gated by VibranceUsability.
            if (mmVideoSettings.colorVibranceFeature.enableColorVibranceCtrl.Requested != mmVideoSettings.colorVibranceFeature.enableColorVibranceCtrl.Current)
            {
                mmVideoSettings.colorVibranceFeature.enableColorVibranceCtrl.Requested = mmVideoSettings.colorVibranceFeature.enableColorVibranceCtrl.Current;

                if (VibranceUsability.Value.Value.VisibleToAnyone) updateAllDevices = true;
            }

            if (updateAllDevices || mmVideoSettings.colorVibranceFeature.colorVibranceCtrl.Requested != mmVideoSettings.colorVibranceFeature.colorVibranceCtrl.Current)
            {
                if (VibranceUsability.Value.Value.VisibleToAnyone) updateId |= VIDEOFEATUREID.COLOR_VIBRANCE;
                mmVideoSettings.colorVibranceFeature.colorVibranceCtrl.Requested = mmVideoSettings.colorVibranceFeature.colorVibranceCtrl.Current;
            }

            // Video Color FIx - Static Gamma
            updateAllDevices = false;

            // Static gamma uses the same pattern, gated by StaticGammaUsability.
            if (mmVideoSettings.staticGammaFeature.enableStaticGammaCtrl.Requested != mmVideoSettings.staticGammaFeature.enableStaticGammaCtrl.Current)
            {
                mmVideoSettings.staticGammaFeature.enableStaticGammaCtrl.Requested = mmVideoSettings.staticGammaFeature.enableStaticGammaCtrl.Current;

                if (StaticGammaUsability.Value.Value.VisibleToAnyone) updateAllDevices = true;
            }

            if (updateAllDevices || mmVideoSettings.staticGammaFeature.staticGammaCtrl.Requested != mmVideoSettings.staticGammaFeature.staticGammaCtrl.Current)
            {
                if (StaticGammaUsability.Value.Value.VisibleToAnyone) updateId |= VIDEOFEATUREID.STATIC_GAMMA;
                mmVideoSettings.staticGammaFeature.staticGammaCtrl.Requested = mmVideoSettings.staticGammaFeature.staticGammaCtrl.Current;
            }

            // Video Color FIx  - Dyanamic Range
            updateAllDevices = false;

            if (mmVideoSettings.dynamicRangeFeature.enableDynamicRangeCtrl.Requested != mmVideoSettings.dynamicRangeFeature.enableDynamicRangeCtrl.Current)
            {
                mmVideoSettings.dynamicRangeFeature.enableDynamicRangeCtrl.Requested = mmVideoSettings.dynamicRangeFeature.enableDynamicRangeCtrl.Current;

                if (DynamicRangeUsability.Value.Value.VisibleToAnyone) updateAllDevices = true;
            }

            // Here the value setting is dynamicRange itself, not a Ctrl-suffixed member, but the
            // forced-update rule is the same.
            if (updateAllDevices || mmVideoSettings.dynamicRangeFeature.dynamicRange.Requested != mmVideoSettings.dynamicRangeFeature.dynamicRange.Current)
            {
                if (DynamicRangeUsability.Value.Value.VisibleToAnyone) updateId |= VIDEOFEATUREID.DYNAMIC_RANGE;
                mmVideoSettings.dynamicRangeFeature.dynamicRange.Requested = mmVideoSettings.dynamicRangeFeature.dynamicRange.Current;
            }
            // Video Color FIx - FIx - Demo Mode
            updateAllDevices = false;
            

            // For demo mode, DemoModeState plays the enable role and DemoModeMode plays the value
            // role. A changed state forces DEMOMODE into the mask when the feature is visible.
            if (mmVideoSettings.demoModeFeature.DemoModeState.Requested != mmVideoSettings.demoModeFeature.DemoModeState.Current)
            {
                mmVideoSettings.demoModeFeature.DemoModeState.Requested = mmVideoSettings.demoModeFeature.DemoModeState.Current;

                if (DemoModeUsability.Value.Value.VisibleToAnyone) updateAllDevices = true;
            }

            // The mode is reverted even when the state alone triggered this block, where Requested
            // and Current already match and the assignment changes nothing.
            if (updateAllDevices || mmVideoSettings.demoModeFeature.DemoModeMode.Requested != mmVideoSettings.demoModeFeature.DemoModeMode.Current)
            {
                if (DemoModeUsability.Value.Value.VisibleToAnyone) updateId |= VIDEOFEATUREID.DEMOMODE;
                mmVideoSettings.demoModeFeature.DemoModeMode.Requested = mmVideoSettings.demoModeFeature.DemoModeMode.Current;
            }
            //Video Color Fix ~END 

            if (isSet2Driver && MadeChanges && Previewing && (updateId != VIDEOFEATUREID.NONE))
            {
                // Passes the accumulated mask so that only the feature groups touched by this
                // cancel are resubmitted.
                SubmitVideoValues(true, updateId);
            }
        }
    }
}
