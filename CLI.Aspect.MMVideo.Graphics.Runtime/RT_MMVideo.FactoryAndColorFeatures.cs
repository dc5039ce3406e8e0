/*
 * Resets the multimedia video settings to their defaults and loads the basic color and main-set
 * features from the driver. DoFactory visits each setting in turn and, whenever one is not at its
 * default, copies Default into Requested and records that something changed. The basic color and
 * main-set resets are mapped together once, before the remaining settings are reset, and a single
 * DoApply at the end commits everything. InitializeVideoBasicColorFeature publishes overlay
 * usability and fills the brightness, contrast, hue and saturation ranges, either from driver
 * adjust info or from fixed fallback values. InitializeMainSetFeature reads the set list and
 * preset table from driver settings, falling back to a built-in table.
 */
namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Runtime
{
    using System;
    using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
    using VELVIVEX.CLI.Component.Runtime.Shared.Private;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.DEM.Graphics;
    using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;

    internal sealed partial class RT_MMVideo : RT_GraphicsAspect, IMMVideo
    {
        /// <summary>
        /// Factory reset for this aspect: each setting follows the same compare-then-assign
        /// pattern, so a setting already at its default is never rewritten and never counts as a
        /// change. Only Requested is set here; nothing reaches the driver until the closing
        /// DoApply.
        /// </summary>
        protected override void DoFactory()
        {
            // Main-set changes are tracked apart from the other changes so the mapping call below
            // can be told whether the main set itself moved.
            bool mainSetChanged = false;
            bool changed = false;

            // Main Set only
            Usability mainSetUsability = this.mmVideoSettings.mainSetFeature.Usability;
            // The main set is reset only when someone can access it; with Privilege.Nobody its
            // requested value is left as it is, even if it is off its default.
            if (mainSetUsability.Accessible != Privilege.Nobody)
            {
                if (!this.mmVideoSettings.mainSetFeature.mainSet.AtDefault())
                {
                    // Only the request changes here; the mapping call after the color block turns
                    // this into concrete color values.
                    this.mmVideoSettings.mainSetFeature.mainSet.Requested = this.mmVideoSettings.mainSetFeature.mainSet.Default;
                    mainSetChanged = true;
                }
            }

            // Basic Vidoe Color
            Usability OverlayUsability = this.mmVideoSettings.overlayFeature.Usability;
            // The five basic color settings share one overlay usability, so access is checked once
            // for the whole group rather than per setting.
            if (OverlayUsability.Accessible != Privilege.Nobody)
            {
                if (!this.mmVideoSettings.overlayFeature.brightness.AtDefault())
                {
                    changed = true;
                    this.mmVideoSettings.overlayFeature.brightness.Requested = this.mmVideoSettings.overlayFeature.brightness.Default;
                }
                if (!this.mmVideoSettings.overlayFeature.contrast.AtDefault())
                {
                    changed = true;
                    this.mmVideoSettings.overlayFeature.contrast.Requested = this.mmVideoSettings.overlayFeature.contrast.Default;
                }
                if (!this.mmVideoSettings.overlayFeature.saturation.AtDefault())
                {
                    changed = true;
                    this.mmVideoSettings.overlayFeature.saturation.Requested = this.mmVideoSettings.overlayFeature.saturation.Default;
                }
                if (!this.mmVideoSettings.overlayFeature.hue.AtDefault())
                {
                    changed = true;
                    this.mmVideoSettings.overlayFeature.hue.Requested = this.mmVideoSettings.overlayFeature.hue.Default;
                }
                if (!this.mmVideoSettings.overlayFeature.appDecide.AtDefault())
                {
                    changed = true;
                    this.mmVideoSettings.overlayFeature.appDecide.Requested = this.mmVideoSettings.overlayFeature.appDecide.Default;
                }
            }
            // The mapping runs once, only when a basic color setting or the main set was reset, so
            // a reset of both does not map twice. It runs before the other resets, and `changed`
            // is kept and reused below, so a color reset still forces the final DoApply.
            if (changed || mainSetChanged)
            {
                // The value passed is appDecide's Requested, which by now already holds the
                // default if it had been reset just above. mainSetChanged tells the mapping
                // whether the main set moved as well as the colors.
                this.MapMainSetandColorSettings(this.mmVideoSettings.overlayFeature.appDecide.Requested, false, false, mainSetChanged);
            }

            // Deinterlacing
            if (!this.mmVideoSettings.deinterlacingFeature.deinterlacing.AtDefault())
            {
                // Deinterlacing and the settings that follow up to the detail region have no
                // usability gate, so they are reset whatever their usability is.
                changed = true;
                this.mmVideoSettings.deinterlacingFeature.deinterlacing.Requested = this.mmVideoSettings.deinterlacingFeature.deinterlacing.Default;
            }

            // Enable Deinterlacing
            if (!this.mmVideoSettings.deinterlacingFeature.enableDeinterlacing.AtDefault())
            {
                changed = true;
                this.mmVideoSettings.deinterlacingFeature.enableDeinterlacing.Requested = this.mmVideoSettings.deinterlacingFeature.enableDeinterlacing.Default;
            }

            // Acceleration
            if (!this.mmVideoSettings.accelerationFeature.videoAcceleration.AtDefault())
            {
                changed = true;
                this.mmVideoSettings.accelerationFeature.videoAcceleration.Requested = this.mmVideoSettings.accelerationFeature.videoAcceleration.Default;
            }

            // Playback
            if (!this.mmVideoSettings.videoPlaybackFeature.videoPlayback.AtDefault())
            {
                changed = true;
                this.mmVideoSettings.videoPlaybackFeature.videoPlayback.Requested = this.mmVideoSettings.videoPlaybackFeature.videoPlayback.Default;
            }

            // PullDown
            if (!this.mmVideoSettings.pulldownFeature.pullDown.AtDefault())
            {
                changed = true;
                this.mmVideoSettings.pulldownFeature.pullDown.Requested = this.mmVideoSettings.pulldownFeature.pullDown.Default;
            }

            // DynamicContrast
            if (!this.mmVideoSettings.dynamicContrastFeature.dynamicContrast.AtDefault())
            {
                changed = true;
                this.mmVideoSettings.dynamicContrastFeature.dynamicContrast.Requested = this.mmVideoSettings.dynamicContrastFeature.dynamicContrast.Default;
            }

            // Theater Mode
            if (!this.mmVideoSettings.theaterFeature.displayMode.AtDefault())
            {
                changed = true;
                this.mmVideoSettings.theaterFeature.displayMode.Requested = this.mmVideoSettings.theaterFeature.displayMode.Default;
            }

            // Theater Settings
            if (!this.mmVideoSettings.theaterFeature.theaterSettings.AtDefault())
            {
                changed = true;
                this.mmVideoSettings.theaterFeature.theaterSettings.Requested = this.mmVideoSettings.theaterFeature.theaterSettings.Default;
            }

            // BlueStretch
            if (!this.mmVideoSettings.blueStretchFeature.blueStretch.AtDefault())
            {
                changed = true;
                this.mmVideoSettings.blueStretchFeature.blueStretch.Requested = this.mmVideoSettings.blueStretchFeature.blueStretch.Default;
            }

            // Internet Video
            if (!this.mmVideoSettings.internetVideoFeature.internetVideo.AtDefault())
            {
                changed = true;
                this.mmVideoSettings.internetVideoFeature.internetVideo.Requested = this.mmVideoSettings.internetVideoFeature.internetVideo.Default;
            }

            #region Detail Feature

            // Edge Enhance
            Usability edgeEnhanceUsability = this.DIEdgeUsability.Value.Value;
            // The detail features are gated on VisibleToAnyone, a different test from the
            // Accessible check used for the main set and overlay. Each feature's usability is read
            // through a double Value unwrap of its own property.
            if (edgeEnhanceUsability.VisibleToAnyone)
            {
                // Each detail feature has an enable flag and a control value, and the two are
                // reset independently, so either one or both may count as a change.
                if (!this.mmVideoSettings.edgeEnhanceFeature.enableEdgeEnhanceCtrl.AtDefault())
                {
                    changed = true;
                    this.mmVideoSettings.edgeEnhanceFeature.enableEdgeEnhanceCtrl.Requested = this.mmVideoSettings.edgeEnhanceFeature.enableEdgeEnhanceCtrl.Default;
                }
                if (!this.mmVideoSettings.edgeEnhanceFeature.edgeEnhanceCtrl.AtDefault())
                {
                    changed = true;
                    this.mmVideoSettings.edgeEnhanceFeature.edgeEnhanceCtrl.Requested = this.mmVideoSettings.edgeEnhanceFeature.edgeEnhanceCtrl.Default;
                }
            }

            // Denoise
            Usability denoiseUsability = this.DIDenoiseUsability.Value.Value;
            // Same pattern as edge enhance: both denoise settings are reset only when the feature
            // is visible to someone.
            if (denoiseUsability.VisibleToAnyone)
            {
                if (!this.mmVideoSettings.denoiseFeature.enableDenoiseCtrl.AtDefault())
                {
                    changed = true;
                    this.mmVideoSettings.denoiseFeature.enableDenoiseCtrl.Requested = this.mmVideoSettings.denoiseFeature.enableDenoiseCtrl.Default;
                }
                if (!this.mmVideoSettings.denoiseFeature.denoiseCtrl.AtDefault())
                {
                    changed = true;
                    this.mmVideoSettings.denoiseFeature.denoiseCtrl.Requested = this.mmVideoSettings.denoiseFeature.denoiseCtrl.Default;
                }
            }

            // Mosquito Noise Removal
            Usability mosquitoNoiseRemovalUsability = this.DIMosquitoNoiseRemovalUsability.Value.Value;
            // The mosquito noise removal enable flag and control are skipped together when the
            // feature is hidden from everyone.
            if (mosquitoNoiseRemovalUsability.VisibleToAnyone)
            {
                if (!this.mmVideoSettings.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.AtDefault())
                {
                    changed = true;
                    this.mmVideoSettings.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.Requested = this.mmVideoSettings.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.Default;
                }
                if (!this.mmVideoSettings.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.AtDefault())
                {
                    changed = true;
                    this.mmVideoSettings.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Requested = this.mmVideoSettings.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Default;
                }
            }

            // Deblocking
            Usability deblockingUsability = this.DIDeblockingUsability.Value.Value;
            // Deblocking follows the same visibility-gated pair reset.
            if (deblockingUsability.VisibleToAnyone)
            {
                if (!this.mmVideoSettings.deblockingFeature.enableDeblockingCtrl.AtDefault())
                {
                    changed = true;
                    this.mmVideoSettings.deblockingFeature.enableDeblockingCtrl.Requested = this.mmVideoSettings.deblockingFeature.enableDeblockingCtrl.Default;
                }
                if (!this.mmVideoSettings.deblockingFeature.deblockingCtrl.AtDefault())
                {
                    changed = true;
                    this.mmVideoSettings.deblockingFeature.deblockingCtrl.Requested = this.mmVideoSettings.deblockingFeature.deblockingCtrl.Default;
                }
            }

            // Flesh Tone
            Usability fleshToneUsability = this.FleshToneUsability.Value.Value;
            // Flesh tone uses its own usability property rather than one of the DI-prefixed ones,
            // but the reset logic is the same.
            if (fleshToneUsability.VisibleToAnyone)
            {
                if (!this.mmVideoSettings.fleshToneFeature.enableFleshToneCtrl.AtDefault())
                {
                    changed = true;
                    this.mmVideoSettings.fleshToneFeature.enableFleshToneCtrl.Requested = this.mmVideoSettings.fleshToneFeature.enableFleshToneCtrl.Default;
                }
                if (!this.mmVideoSettings.fleshToneFeature.fleshToneCtrl.AtDefault())
                {
                    changed = true;
                    this.mmVideoSettings.fleshToneFeature.fleshToneCtrl.Requested = this.mmVideoSettings.fleshToneFeature.fleshToneCtrl.Default;
                }
            }

            // Vibrance
            Usability colorVibranceUsability = this.VibranceUsability.Value.Value;
            // The vibrance gate reads VibranceUsability, while the settings live under
            // colorVibranceFeature.
            if (colorVibranceUsability.VisibleToAnyone)
            {
                if (!this.mmVideoSettings.colorVibranceFeature.enableColorVibranceCtrl.AtDefault())
                {
                    changed = true;
                    this.mmVideoSettings.colorVibranceFeature.enableColorVibranceCtrl.Requested = this.mmVideoSettings.colorVibranceFeature.enableColorVibranceCtrl.Default;
                }
                if (!this.mmVideoSettings.colorVibranceFeature.colorVibranceCtrl.AtDefault())
                {
                    changed = true;
                    this.mmVideoSettings.colorVibranceFeature.colorVibranceCtrl.Requested = this.mmVideoSettings.colorVibranceFeature.colorVibranceCtrl.Default;
                }
            }

            // Static Gamma
            Usability staticGammaUsability = this.StaticGammaUsability.Value.Value;
            // The static gamma enable flag and value are reset only when visible to someone.
            if (staticGammaUsability.VisibleToAnyone)
            {
                if (!this.mmVideoSettings.staticGammaFeature.enableStaticGammaCtrl.AtDefault())
                {
                    changed = true;
                    this.mmVideoSettings.staticGammaFeature.enableStaticGammaCtrl.Requested = this.mmVideoSettings.staticGammaFeature.enableStaticGammaCtrl.Default;
                }
                if (!this.mmVideoSettings.staticGammaFeature.staticGammaCtrl.AtDefault())
                {
                    changed = true;
                    this.mmVideoSettings.staticGammaFeature.staticGammaCtrl.Requested = this.mmVideoSettings.staticGammaFeature.staticGammaCtrl.Default;
                }
            }

            // Dynamic Range
            Usability dynamicRangeUsability = this.DynamicRangeUsability.Value.Value;
            // In the dynamic range pair the value field is dynamicRange rather than a
            // Ctrl-suffixed name; both are reset under the same visibility check.
            if (dynamicRangeUsability.VisibleToAnyone)
            {
                if (!this.mmVideoSettings.dynamicRangeFeature.enableDynamicRangeCtrl.AtDefault())
                {
                    changed = true;
                    this.mmVideoSettings.dynamicRangeFeature.enableDynamicRangeCtrl.Requested = this.mmVideoSettings.dynamicRangeFeature.enableDynamicRangeCtrl.Default;
                }
                if (!this.mmVideoSettings.dynamicRangeFeature.dynamicRange.AtDefault())
                {
                    changed = true;
                    this.mmVideoSettings.dynamicRangeFeature.dynamicRange.Requested = this.mmVideoSettings.dynamicRangeFeature.dynamicRange.Default;
                }
            }

            // DemoMode
            Usability demoModeUsability = this.DemoModeUsability.Value.Value;
            // Demo mode resets both its state and its mode when the feature is visible to anyone.
            if (demoModeUsability.VisibleToAnyone)
            {
                // DemoMode State
                if (!this.mmVideoSettings.demoModeFeature.DemoModeState.AtDefault())
                {
                    changed = true;
                    this.mmVideoSettings.demoModeFeature.DemoModeState.Requested = this.mmVideoSettings.demoModeFeature.DemoModeState.Default;
                }

                // DemoMode Mode
                if (!this.mmVideoSettings.demoModeFeature.DemoModeMode.AtDefault())
                {
                    changed = true;
                    this.mmVideoSettings.demoModeFeature.DemoModeMode.Requested = this.mmVideoSettings.demoModeFeature.DemoModeMode.Default;
                }
            }

            #endregion

            // One apply covers every reset above. A main-set-only reset leaves `changed` false, so
            // in that case whether anything is applied depends on MadeChanges.
            if (this.MadeChanges || changed)
            {
                this.DoApply();
            }
        }

        /// <summary>
        /// Returns true when at least one set of color range values was written: always in the
        /// fallback branch, and only for items the driver reported otherwise. It returns false when
        /// the driver is real and the overlay is supported but VideoData is null, or when every
        /// adjust-info query fails.
        /// </summary>
        public Boolean InitializeVideoBasicColorFeature()
        {
            Boolean changedOverlay = false;
            Boolean appDecideVoC = true;
            SMMOverlayFeature overlayFeature = this.mmVideoSettings.overlayFeature;

            // update support usability here for vGPU crossfire
            Usability overlayUsabilityTemp = new Usability(true);
            // Availability is the feature's own availability ANDed with the aspect-wide flag, so
            // an unavailable aspect makes the overlay unavailable too.
            overlayUsabilityTemp.Available = GetAvailability(overlayFeature.InstanceName) & aspectAvailable;
            overlayUsabilityTemp.Supported = this.IGraphicsAdapter.Supported(overlayFeature.InstanceName);
            overlayUsabilityTemp.Accessible = this.IGraphicsAdapter.Accessible("MMVideo", overlayFeature.InstanceName);
            // Usability is published here before the ranges are loaded and published again at the
            // end, after the linked-mode adjustment.
            this.overlayUsability.SetValue(overlayUsabilityTemp);

            // The fallback branch runs both for a null driver and for a real driver that does not
            // support the overlay.
            if (!this.NullDriver && overlayUsabilityTemp.Supported)
            {
                if (this.VideoData != null)
                {
                    // appDecideVideoColor is copied into the current value and the requested
                    // setting. The default for app-decide is always true in both branches.
                    appDecideVoC = this.appDecideVideoColor;
                    this.AppDecide_Current.SetValue(appDecideVoC);
                    overlayFeature.appDecide.Requested = appDecideVoC;
                    this.AppDecide_Default.SetValue(true);

                    // Each query fills the shared videoDataItemOut buffer, and only element 0 is
                    // read. A failed query leaves that item's previous min, max, step, current and
                    // default values unchanged, and the other items are still tried.
                    if (GetMMVideoAdjustInfoItem(VIDEOITEMS.BRIGHTNESS, ref this.videoDataItemOut))
                    {
                        this.Brightness_MinValue.SetValue(this.videoDataItemOut[0].MinValue);
                        this.Brightness_MaxValue.SetValue(this.videoDataItemOut[0].MaxValue);
                        this.Brightness_Step.SetValue(this.videoDataItemOut[0].Step);
                        this.Brightness_Current.SetValue(this.videoDataItemOut[0].CurrentValue);
                        this.Brightness_Default.SetValue(this.videoDataItemOut[0].DefaultValue);
                        changedOverlay = true;
                    }
                    if (GetMMVideoAdjustInfoItem(VIDEOITEMS.CONTRAST, ref this.videoDataItemOut))
                    {
                        this.Contrast_MinValue.SetValue(this.videoDataItemOut[0].MinValue);
                        this.Contrast_MaxValue.SetValue(this.videoDataItemOut[0].MaxValue);
                        this.Contrast_Step.SetValue(this.videoDataItemOut[0].Step);
                        this.Contrast_Current.SetValue(this.videoDataItemOut[0].CurrentValue);
                        this.Contrast_Default.SetValue(this.videoDataItemOut[0].DefaultValue);
                        changedOverlay = true;
                    }
                    if (GetMMVideoAdjustInfoItem(VIDEOITEMS.HUE, ref this.videoDataItemOut))
                    {
                        this.Hue_MinValue.SetValue(this.videoDataItemOut[0].MinValue);
                        this.Hue_MaxValue.SetValue(this.videoDataItemOut[0].MaxValue);
                        this.Hue_Step.SetValue(this.videoDataItemOut[0].Step);
                        this.Hue_Current.SetValue(this.videoDataItemOut[0].CurrentValue);
                        this.Hue_Default.SetValue(this.videoDataItemOut[0].DefaultValue);
                        changedOverlay = true;
                    }
                    if (GetMMVideoAdjustInfoItem(VIDEOITEMS.SATURATION, ref this.videoDataItemOut))
                    {
                        this.Saturation_MinValue.SetValue(this.videoDataItemOut[0].MinValue);
                        this.Saturation_MaxValue.SetValue(this.videoDataItemOut[0].MaxValue);
                        this.Saturation_Step.SetValue(this.videoDataItemOut[0].Step);
                        this.Saturation_Current.SetValue(this.videoDataItemOut[0].CurrentValue);
                        this.Saturation_Default.SetValue(this.videoDataItemOut[0].DefaultValue);
                        changedOverlay = true;
                    }
                }
            }
            else
            {
                // appDecideVoC is still its initial true here, so the current app-decide value
                // equals the default in the fallback case.
                this.AppDecide_Current.SetValue(appDecideVoC);
                this.AppDecide_Default.SetValue(true);
                // Adjustable is set only in this branch. Brightness and hue bounds come from the
                // Bmin/Bmax and Hmin/Hmax members, while contrast and saturation use literal
                // bounds.
                this.Brightness_MinValue.SetValue(Bmin);
                this.Brightness_MaxValue.SetValue(Bmax);
                this.Brightness_Step.SetValue(1.0F);
                this.Brightness_Adjustable.SetValue(true);
                this.Brightness_Current.SetValue(0.0F);
                this.Brightness_Default.SetValue(0.0F);
                // Contrast runs 0.0 to 2.0 in steps of 0.01, which gives 2.0 / 0.01 = 200 steps
                // (201 positions), with 1.0 as both the current and default value.
                this.Contrast_MinValue.SetValue(0.0F);
                this.Contrast_MaxValue.SetValue(2.0F);
                this.Contrast_Step.SetValue(0.01F);
                this.Contrast_Adjustable.SetValue(true);
                this.Contrast_Current.SetValue(1.0F);
                this.Contrast_Default.SetValue(1.0F);
                this.Hue_MinValue.SetValue(Hmin);
                this.Hue_MaxValue.SetValue(Hmax);
                // Hue steps by 0.5 and centres on 0.0.
                this.Hue_Step.SetValue(0.5F);
                this.Hue_Adjustable.SetValue(true);
                this.Hue_Current.SetValue(0.0F);
                this.Hue_Default.SetValue(0.0F);
                // Saturation mirrors contrast: range 0.0 to 2.0, step 0.01, current and default
                // 1.0.
                this.Saturation_MinValue.SetValue(0.0F);
                this.Saturation_MaxValue.SetValue(2.0F);
                this.Saturation_Step.SetValue(0.01F);
                this.Saturation_Adjustable.SetValue(true);
                this.Saturation_Current.SetValue(1.0F);
                this.Saturation_Default.SetValue(1.0F);
                changedOverlay = true;
            }
            // Supported is cleared only after the ranges are filled, so in linked mode the color
            // values are still populated even though the feature is reported unsupported.
            if (this.dGPUlinkedMode)
            {
                overlayUsabilityTemp.Supported = false; // We have access to Video_Color_Information but not profiles
            }
            this.overlayUsability.SetValue(overlayUsabilityTemp);
            return changedOverlay;
        }

        /// <summary>
        /// Loads the main-set list and preset table, validates the table and publishes main-set
        /// usability, current value and default. With a null driver nothing at all is touched, so
        /// the lists and usability keep whatever values they held before.
        /// </summary>
        private void InitializeMainSetFeature()
        {
            string mainSetFeatureName = this.mmVideoSettings.mainSetFeature.InstanceName;

            // set defaults in case registry isn't usable
            string key_UMD_Main_Set = mainSetFeatureName + "_SET";
            // The two driver properties are named from the feature's instance name plus a _SET or
            // _TBL suffix.
            string key_UMD_Main_Tbl = mainSetFeatureName + "_TBL";

            // The built-in table has four presets separated by ';', each an index, a colon, then
            // comma-separated name=value pairs for brightness, contrast, saturation, gamma and
            // hue; splitting it yields four entries.
            string deftable = "1:Brightness=0.0,Contrast=1.0,Saturation=1.0,Gamma=0.0,Hue=0.0;" +
                "2:Brightness=-3.0,Contrast=1.16,Saturation=1.25,Gamma=0.0,Hue=0.0;" +
                "3:Brightness=-3.0,Contrast=1.07,Saturation=1.10,Gamma=0.0,Hue=0.0;" +
                "4:Brightness=7.0,Contrast=1.25,Saturation=0.96,Gamma=0.0,Hue=0.0";

            if (!this.NullDriver)
            {
                // Builds one aspect holding one feature with two read-only property requests, both
                // under umdRegistryPath. Each value starts empty, and the results are read back
                // from this same array after Get.
                AspectSetting[] value = new AspectSetting[1];
                value[0].FeatureList = new FeatureSetting[1];
                value[0].FeatureList[0].PropertyList = new PropertySetting[2];
                value[0].FeatureList[0].PropertyList[0].ReadOnly = new PropertyEntity();
                value[0].FeatureList[0].PropertyList[0].ReadOnly.PropertyName = key_UMD_Main_Set;
                value[0].FeatureList[0].PropertyList[0].ReadOnly.PropertyValue = "";
                value[0].FeatureList[0].PropertyList[0].ReadOnly.SubKeyName = umdRegistryPath;
                value[0].FeatureList[0].PropertyList[1].ReadOnly = new PropertyEntity();
                value[0].FeatureList[0].PropertyList[1].ReadOnly.PropertyName = key_UMD_Main_Tbl;
                value[0].FeatureList[0].PropertyList[1].ReadOnly.PropertyValue = "";
                value[0].FeatureList[0].PropertyList[1].ReadOnly.SubKeyName = umdRegistryPath;
                // The query is made for this adapter's index, so each adapter reads its own set
                // and table.
                this.demDriverSettings.Get(this.Adapter.SAdapter.Index, value);

                // The set list is split on spaces. An empty result leaves mainSetList as it was
                // rather than clearing it.
                if (value[0].FeatureList[0].PropertyList[0].ReadOnly.PropertyValue.Length > 0)
                {
                    this.mainSetList = value[0].FeatureList[0].PropertyList[0].ReadOnly.PropertyValue.Split(' ');
                }

                if (value[0].FeatureList[0].PropertyList[1].ReadOnly.PropertyValue.Length > 0)
                {
                    // A non-empty table string replaces the built-in one and is split on ';' the
                    // same way.
                    this.mainTableList = value[0].FeatureList[0].PropertyList[1].ReadOnly.PropertyValue.Split(';');
                }
                else
                {
                    this.mainTableList = deftable.Split(';');
                }

                // Validation is run even when the built-in table was just used. On failure only
                // the table reverts to the default; mainSetList keeps what was read.
                if (!this.ValidateMainSetData())
                {
                    this.mainTableList = deftable.Split(';');
                }

                Usability mainSetUsability = new Usability(true);
                // Main-set usability is built the same way as overlay usability, combining this
                // feature's availability with the aspect-wide flag.
                mainSetUsability.Available = GetAvailability(mainSetFeatureName) & aspectAvailable;
                mainSetUsability.Supported = this.IGraphicsAdapter.Supported(mainSetFeatureName);
                mainSetUsability.Accessible = this.IGraphicsAdapter.Accessible("MMVideo", mainSetFeatureName);
                // This is the reverse of the overlay case: in linked mode the overlay clears
                // Supported, and here the main set clears Supported too.
                if (this.dGPUlinkedMode)
                {
                    mainSetUsability.Supported = false; // We have access to UMD profiles but not Video_Color_Information
                }
                this.mainSetUsability.SetValue(mainSetUsability);
                // The current main set comes from GetMainSet(true) cast to int, while the default
                // is fixed at 0.
                this.MainSet_Current.SetValue((int)this.GetMainSet(true));
                this.MainSet_Default.SetValue(0);

            }
        }
    }
}
