/*
 * Copies each pending video setting request into its matching current value and builds a mask of
 * the feature groups that changed. DoApply works in a fixed order: the main set and overlay color
 * values first, then theater, deinterlacing, acceleration, playback, pulldown, dynamic contrast
 * and blue stretch, then the groups that a usability check gates. Each group that changes ORs its
 * own VIDEOFEATUREID bit into one shared mask. If any bit is set, HasChanges is marked dirty, and
 * when isSet2Driver is true the mask goes to SubmitVideoValues.
 */
using System.Drawing;

using Microsoft.Win32;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;

using VELVIVEX.LOG.Foundation;


namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Runtime
{
    sealed internal partial class RT_MMVideo : RT_GraphicsAspect, IMMVideo
    {
        #region RT_GraphicsAspect

        /// <summary>
        /// Asks each requested setting, through UnApplied, whether it still differs from what was
        /// applied, and copies the requested value into the matching _Current holder. A call with
        /// no pending requests sets no bit, so it neither marks HasChanges dirty nor calls
        /// SubmitVideoValues.
        /// </summary>
        protected override void DoApply()
        {
            // Starts at NONE and only grows through bitwise OR, so several changes in one call
            // combine; for example, a brightness change plus a pulldown change leaves BASIC_COLOR
            // | PULLDOWN.
            VIDEOFEATUREID featureChanged = VIDEOFEATUREID.NONE;
            // Kept apart from the mask because the mapping call below must know whether the main
            // set itself moved, not just whether some color value did.
            bool mainSettingChanged = false;

            //first deal with mainSetFeature
            if( mmVideoSettings.mainSetFeature.mainSet.UnApplied() )
            {
                // The main set counts as a basic color change, so it shares the BASIC_COLOR bit
                // with the overlay sliders.
                MainSet_Current.SetValue(mmVideoSettings.mainSetFeature.mainSet.Requested);
                featureChanged |= VIDEOFEATUREID.BASIC_COLOR;
                mainSettingChanged = true;
            }

            // Brightness, contrast, saturation, hue and the app-decide switch all report under one
            // BASIC_COLOR bit, so the mask does not record which of them changed.
            if( mmVideoSettings.overlayFeature.brightness.UnApplied() )
            {
                featureChanged |= VIDEOFEATUREID.BASIC_COLOR;
                Brightness_Current.SetValue(mmVideoSettings.overlayFeature.brightness.Requested);
            }
            if( mmVideoSettings.overlayFeature.contrast.UnApplied() )
            {
                featureChanged |= VIDEOFEATUREID.BASIC_COLOR;
                Contrast_Current.SetValue(mmVideoSettings.overlayFeature.contrast.Requested);
            }
            if( mmVideoSettings.overlayFeature.saturation.UnApplied() )
            {
                featureChanged |= VIDEOFEATUREID.BASIC_COLOR;
                Saturation_Current.SetValue(mmVideoSettings.overlayFeature.saturation.Requested);
            }
            if( mmVideoSettings.overlayFeature.hue.UnApplied() )
            {
                featureChanged |= VIDEOFEATUREID.BASIC_COLOR;
                Hue_Current.SetValue(mmVideoSettings.overlayFeature.hue.Requested);
            }
            if( mmVideoSettings.overlayFeature.appDecide.UnApplied() )
            {
                featureChanged |= VIDEOFEATUREID.BASIC_COLOR;
                AppDecide_Current.SetValue(mmVideoSettings.overlayFeature.appDecide.Requested);
            }
            // This runs before any other feature can add its bit, so featureChanged here is either
            // NONE or exactly BASIC_COLOR, and the equality test means any color change. If this
            // call moved below the theater block, the equality would fail whenever another feature
            // also changed. The last argument passes on whether the main set moved.
            if( mainSettingChanged  || featureChanged == VIDEOFEATUREID.BASIC_COLOR)
                MapMainSetandColorSettings(true, true, false, mainSettingChanged);
            // Display mode and theater settings share the OTM bit; a change to either one is
            // enough to set it.
            if( mmVideoSettings.theaterFeature.displayMode.UnApplied() )
            {
            	featureChanged |= VIDEOFEATUREID.OTM;
                DisplayMode_Current.SetValue(mmVideoSettings.theaterFeature.displayMode.Requested);
            }
            if( mmVideoSettings.theaterFeature.theaterSettings.UnApplied() )
            {
            	featureChanged |= VIDEOFEATUREID.OTM;
                TheaterSettings_Current.SetValue(mmVideoSettings.theaterFeature.theaterSettings.Requested);
            }
            // This test is made on the whole deinterlacing feature object, while the value copied
            // is its deinterlacing member; the enable switch below adds the same DEINTERLACE bit.
            if( mmVideoSettings.deinterlacingFeature.UnApplied() )
            {
            	featureChanged |= VIDEOFEATUREID.DEINTERLACE;
                Deinterlacing_Current.SetValue(mmVideoSettings.deinterlacingFeature.deinterlacing.Requested);
            }
            if( mmVideoSettings.deinterlacingFeature.enableDeinterlacing.UnApplied() )
            {
            	featureChanged |= VIDEOFEATUREID.DEINTERLACE;
                EnableDeinterlacing_Current.SetValue(mmVideoSettings.deinterlacingFeature.enableDeinterlacing.Requested);
            }
            // Acceleration, playback, pulldown, dynamic contrast and blue stretch each map one
            // setting to one bit, with no enable switch and no usability check.
            if( mmVideoSettings.accelerationFeature.videoAcceleration.UnApplied() )
            {
            	featureChanged |= VIDEOFEATUREID.WMV_ACCELERATE;
                VideoAcceleration_Current.SetValue(mmVideoSettings.accelerationFeature.videoAcceleration.Requested);
            }
            if( mmVideoSettings.videoPlaybackFeature.videoPlayback.UnApplied() )
            {
            	featureChanged |= VIDEOFEATUREID.VIDEO_PLAYBACK;
                VideoPlayback_Current.SetValue(mmVideoSettings.videoPlaybackFeature.videoPlayback.Requested);
            }
            if( mmVideoSettings.pulldownFeature.pullDown.UnApplied() )
            {
            	featureChanged |= VIDEOFEATUREID.PULLDOWN;
                PullDown_Current.SetValue(mmVideoSettings.pulldownFeature.pullDown.Requested);
            }
			if( mmVideoSettings.dynamicContrastFeature.dynamicContrast.UnApplied() )
            {
            	featureChanged |= VIDEOFEATUREID.DYNAMIC_CONTRAST;
                DynamicContrast_Current.SetValue(mmVideoSettings.dynamicContrastFeature.dynamicContrast.Requested);
            }
            if( mmVideoSettings.blueStretchFeature.blueStretch.UnApplied() )
            {
            	featureChanged |= VIDEOFEATUREID.BLUE_STRETCH;
                BlueStretch_Current.SetValue(mmVideoSettings.blueStretchFeature.blueStretch.Requested);
            }

            // Internet video is applied only when its usability is visible to anyone; otherwise
            // its request is left unapplied and sets no bit in this call.
            if( InternetVideoUsability.Value.Value.VisibleToAnyone && mmVideoSettings.internetVideoFeature.internetVideo.UnApplied() )
            {
            	featureChanged |= VIDEOFEATUREID.INTERNET_VIDEO;
                InternetVideo_Current.SetValue(mmVideoSettings.internetVideoFeature.internetVideo.Requested);
            }
            

            // IsDirty records whether the current group's enable switch changed. It is cleared
            // before each group, so a toggle in one group cannot force a level resend in the next.
            bool IsDirty = false;
            if( DIEdgeUsability.Value.Value.VisibleToAnyone )
            {
                IsDirty = false;
                // The enable switch and the level are separate settings. When the switch changes,
                // the level is copied and the bit set even if the level itself is unchanged;
                // turning edge enhancement on with the same level still sets EDGE_ENHANCE and
                // rewrites DIEdge_Current.
                if (mmVideoSettings.edgeEnhanceFeature.enableEdgeEnhanceCtrl.UnApplied())
                {
                    EnableDIEdge_Current.SetValue(mmVideoSettings.edgeEnhanceFeature.enableEdgeEnhanceCtrl.Requested);
                    IsDirty = true;
                }
                // The EDGE_ENHANCE bit is set only in this branch, so a switch change always
                // reaches the mask through the level step.
                if (IsDirty || mmVideoSettings.edgeEnhanceFeature.edgeEnhanceCtrl.UnApplied())
                {
                    featureChanged |= VIDEOFEATUREID.EDGE_ENHANCE;
                    DIEdge_Current.SetValue(mmVideoSettings.edgeEnhanceFeature.edgeEnhanceCtrl.Requested);
                }
            }

            IsDirty = false;
            // Denoise repeats the same gated pattern of switch first, then level, under its own
            // DENOISE bit; when it is not visible, neither value is copied.
            if (DIDenoiseUsability.Value.Value.VisibleToAnyone)
            {
                if (mmVideoSettings.denoiseFeature.enableDenoiseCtrl.UnApplied())
                {
                    EnableDIDenoise_Current.SetValue(mmVideoSettings.denoiseFeature.enableDenoiseCtrl.Requested);
                    IsDirty = true;
                }
                if (IsDirty || mmVideoSettings.denoiseFeature.denoiseCtrl.UnApplied())
                {
                    featureChanged |= VIDEOFEATUREID.DENOISE;
                    DIDenoise_Current.SetValue(mmVideoSettings.denoiseFeature.denoiseCtrl.Requested);
                }
            }

            IsDirty = false;
            // Mosquito noise removal, deblocking, flesh tone, vibrance, static gamma and dynamic
            // range below all follow the same switch-then-level pattern, each under its own bit.
            if (DIMosquitoNoiseRemovalUsability.Value.Value.VisibleToAnyone)
            {
                IsDirty = false;
                if (mmVideoSettings.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.UnApplied())
                {
                    EnableDIMosquitoNoiseRemoval_Current.SetValue(mmVideoSettings.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.Requested);
                    IsDirty = true;
                }
                if (IsDirty || mmVideoSettings.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.UnApplied())
                {
                    featureChanged |= VIDEOFEATUREID.MOSQUITO_NOISE_REMOVAL;
                    DIMosquitoNoiseRemoval_Current.SetValue(mmVideoSettings.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Requested);
                }
            }

            IsDirty = false;
            if (DIDeblockingUsability.Value.Value.VisibleToAnyone)
            {
                if (mmVideoSettings.deblockingFeature.enableDeblockingCtrl.UnApplied())
                {
                    EnableDIDeblocking_Current.SetValue(mmVideoSettings.deblockingFeature.enableDeblockingCtrl.Requested);
                    IsDirty = true;
                }
                if (IsDirty || mmVideoSettings.deblockingFeature.deblockingCtrl.UnApplied())
                {
                    featureChanged |= VIDEOFEATUREID.DEBLOCKING;
                    DIDeblocking_Current.SetValue(mmVideoSettings.deblockingFeature.deblockingCtrl.Requested);
                }
            }

            IsDirty = false;
            // Flesh tone names its bit through RT_MMVideo.VIDEOFEATUREID, which is the same enum
            // used unqualified elsewhere in this method.
            if (FleshToneUsability.Value.Value.VisibleToAnyone)
			{
            	if (mmVideoSettings.fleshToneFeature.enableFleshToneCtrl.UnApplied())
            	{
					EnableFleshTone_Current.SetValue(mmVideoSettings.fleshToneFeature.enableFleshToneCtrl.Requested);
					IsDirty = true;
				}
                if (IsDirty || mmVideoSettings.fleshToneFeature.fleshToneCtrl.UnApplied())
                {
                	featureChanged |= RT_MMVideo.VIDEOFEATUREID.FLESHTONE;
                	FleshTone_Current.SetValue(mmVideoSettings.fleshToneFeature.fleshToneCtrl.Requested);
            	}
            }

            IsDirty = false;
            if (VibranceUsability.Value.Value.VisibleToAnyone)
            {
            	// Color Vibrance.
            	if (mmVideoSettings.colorVibranceFeature.enableColorVibranceCtrl.UnApplied())
            	{
	            	EnableVibrance_Current.SetValue(mmVideoSettings.colorVibranceFeature.enableColorVibranceCtrl.Requested);
    	        	IsDirty = true;
        	    }
                if (IsDirty || mmVideoSettings.colorVibranceFeature.colorVibranceCtrl.UnApplied())
                {
                    featureChanged |= RT_MMVideo.VIDEOFEATUREID.COLOR_VIBRANCE;
                    Vibrance_Current.SetValue(mmVideoSettings.colorVibranceFeature.colorVibranceCtrl.Requested);
               }
            }

            IsDirty = false;
            if (StaticGammaUsability.Value.Value.VisibleToAnyone)
            {
            	if (mmVideoSettings.staticGammaFeature.enableStaticGammaCtrl.UnApplied())
            	{
	            	EnableStaticGamma_Current.SetValue(mmVideoSettings.staticGammaFeature.enableStaticGammaCtrl.Requested);
    	        	IsDirty = true;
        	    }
                if (IsDirty || mmVideoSettings.staticGammaFeature.staticGammaCtrl.UnApplied())
                {
                    featureChanged |= RT_MMVideo.VIDEOFEATUREID.STATIC_GAMMA;
                    StaticGamma_Current.SetValue(mmVideoSettings.staticGammaFeature.staticGammaCtrl.Requested);
                }
            }

            IsDirty = false;
            // For dynamic range the level setting is the dynamicRange member itself, and it is
            // still resent whenever the enable switch changes.
            if (DynamicRangeUsability.Value.Value.VisibleToAnyone)
            {
            	if (mmVideoSettings.dynamicRangeFeature.enableDynamicRangeCtrl.UnApplied())
            	{
	            	EnableDynamicRange_Current.SetValue(mmVideoSettings.dynamicRangeFeature.enableDynamicRangeCtrl.Requested);
    	        	IsDirty = true;
        	    }
                if (IsDirty || mmVideoSettings.dynamicRangeFeature.dynamicRange.UnApplied())
                {
                    featureChanged |= RT_MMVideo.VIDEOFEATUREID.DYNAMIC_RANGE;
                    DynamicRange_Current.SetValue(mmVideoSettings.dynamicRangeFeature.dynamicRange.Requested);
                }
            }

            IsDirty = false;
            // Demo mode uses DemoModeState as the switch and DemoModeMode as the value; a state
            // change forces DemoMode_Current to be rewritten and the DEMOMODE bit to be set.
            if (DemoModeUsability.Value.Value.VisibleToAnyone)
            {
                if (mmVideoSettings.demoModeFeature.DemoModeState.UnApplied())
                {
                    EnableDemoMode_Current.SetValue(mmVideoSettings.demoModeFeature.DemoModeState.Requested);
                    IsDirty = true;
                }
                if (IsDirty || mmVideoSettings.demoModeFeature.DemoModeMode.UnApplied())
                {
                    featureChanged |= RT_MMVideo.VIDEOFEATUREID.DEMOMODE;
                    DemoMode_Current.SetValue(mmVideoSettings.demoModeFeature.DemoModeMode.Requested);
                }

            }

            // Reached only when at least one bit was set by the steps above; HasChanges is then
            // marked dirty whether or not anything is submitted.
            if( featureChanged != VIDEOFEATUREID.NONE )
            {
            	// Send Video data to IHV.
            	HasChanges.Dirty = true;
            	// Submission also needs isSet2Driver to be true; when it is false, the current
            	// values and the dirty flag are still updated but SubmitVideoValues is not called.
            	// The whole mask is passed, so the receiver sees every group that changed in this
            	// call.
            	if (isSet2Driver == true)
                	SubmitVideoValues(true, featureChanged);
            }
       }
       #endregion
    }//end of RT_MMVideo class
}
