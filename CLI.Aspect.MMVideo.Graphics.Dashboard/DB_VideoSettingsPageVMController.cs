namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    using Component.Client.Shared;
    using Component.Client.Shared.Private;
    using Foundation;
    using Graphics.Shared;
    using Caste.Graphics.Shared;
    using Component.Dashboard.Shared;
    using Component.Dashboard.Shared.Private;
    using Foundation.Private;

    /// <summary>
    /// DB_VideoSettingsPageVMController class. Controller for DB_VideoSettingsPageViewModel.
    /// </summary>
    internal sealed class DB_VideoSettingsPageVMController : DBPageViewModelController
    {
        /// <summary>
        /// Reference to nested ViewModel object one level above.
        /// </summary>
        internal readonly DB_VideoSettingsPageViewModel DB_VideoSettingsPageViewModel_ = null;

        private DB_MMVideo dbAspect;

        /// <summary>
        /// SMMVideo property.
        /// </summary>
        private SMMVideo SMMVideo
        {
            get
            {
                // Yields null both when no aspect is set and when it is not an SMMVideo, so
                // callers test for null rather than catch a cast failure.
                return (SAspect != null) ? SAspect as SMMVideo : null;
            }
        }
        /// <summary>
        /// SGraphicsCaste property.
        /// </summary>
        private SGraphicsCaste SGraphicsCaste
        {
            get
            {
                // Same pattern as SMMVideo: a missing or mismatched caste gives null.
                return (SCaste != null) ? SCaste as SGraphicsCaste : null;
            }
        }

        /// <summary>
        /// DB_VideoSettingsPageVMController constructor.
        /// </summary>
        internal DB_VideoSettingsPageVMController(string name,
                                                  IDBAspect iDBAspect)
            : base(new DB_VideoSettingsPageViewModel("DB_VideoSettingsPageViewModel", iDBAspect),
                   name,
                   null,
                   DBPageViewModelController_Notification_Type.DBAspect_Changes)
        {
            // The base constructor creates the view model, so the typed reference can only be
            // taken after base construction.
            DB_VideoSettingsPageViewModel_ = ViewModel as DB_VideoSettingsPageViewModel;

            // The reset button is bound here; without this the view model command stays
            // unassigned.
            DB_VideoSettingsPageViewModel_.Default_Command = new RelayCommand(Default_Command_Execute);

            // Null when the aspect passed in is not a DB_MMVideo; AtDefault then reports default.
            dbAspect = iDBAspect as DB_MMVideo;
        }

        /// <summary>
        /// Do Page cleanups.
        /// </summary>
        protected override sealed void DoDestroy()
        {
            // The view model is destroyed before the base cleanup so it is released while the
            // controller is still intact.
            DB_VideoSettingsPageViewModel_.Destroy();

            base.DoDestroy();
        }

        /// <summary>
        /// AtDefault property.
        /// </summary>
        protected override sealed bool AtDefault()
        {
            // Starts true so an absent aspect reports the page as already at default.
            bool b = true;

            if (dbAspect != null)
            {
                // video features ExcludeThoseNotVisibleToPRIRETIA
                string[] videoFeatureNames = null;              

                if (DBUI.IDBForm.UserType == UserType.PRIRETIA)
                {
                    // This list omits the overlay, main set, color, gamma, range, theater,
                    // deinterlacing and pulldown features, matching the reset in
                    // Default_Command_Execute, which leaves those alone for this user type; it
                    // also includes acceleration, which the reset never touches.
                    videoFeatureNames = new string[9] {
                                            SMMVideo.edgeEnhanceFeature.InstanceName,
                                            SMMVideo.denoiseFeature.InstanceName,
                                            SMMVideo.mosquitoNoiseRemovalFeature.InstanceName,
                                            SMMVideo.deblockingFeature.InstanceName,
                                            SMMVideo.dynamicContrastFeature.InstanceName,
                                            SMMVideo.videoPlaybackFeature.InstanceName,
                                            SMMVideo.demoModeFeature.InstanceName,
                                            SMMVideo.accelerationFeature.InstanceName,
                                            SMMVideo.internetVideoFeature.InstanceName };
                }
                else
                {
                    // The 18 names cover every feature that Default_Command_Execute can reset for
                    // other user types; adding a reset there without adding its name here would
                    // let the page report default while that feature still differs.
                    videoFeatureNames = new string[18] {
                                            SMMVideo.mainSetFeature.InstanceName,
                                            SMMVideo.overlayFeature.InstanceName,
                                            SMMVideo.fleshToneFeature.InstanceName,
                                            SMMVideo.colorVibranceFeature.InstanceName,
                                            SMMVideo.staticGammaFeature.InstanceName,
                                            SMMVideo.dynamicRangeFeature.InstanceName,
                                            SMMVideo.blueStretchFeature.InstanceName,
                                            SMMVideo.theaterFeature.InstanceName,
                                            SMMVideo.deinterlacingFeature.InstanceName,
                                            SMMVideo.pulldownFeature.InstanceName,
                                            SMMVideo.edgeEnhanceFeature.InstanceName,
                                            SMMVideo.denoiseFeature.InstanceName,
                                            SMMVideo.mosquitoNoiseRemovalFeature.InstanceName,
                                            SMMVideo.deblockingFeature.InstanceName,
                                            SMMVideo.dynamicContrastFeature.InstanceName,
                                            SMMVideo.videoPlaybackFeature.InstanceName,
                                            SMMVideo.demoModeFeature.InstanceName,
                                            SMMVideo.internetVideoFeature.InstanceName};
                }

                // Both branches always assign the array, so this check never fails as written; b
                // stays true if no aspect check runs.
                if (videoFeatureNames != null)
                {
                    // The result is overwritten, not combined, so this is the first contributor to
                    // b and the list loop below can only lower it.
                    b = dbAspect.AtDefault(SMMVideo, videoFeatureNames);
                }

                // The fixed name list is checked first; the dynamic feature list then narrows the
                // result further, so both must be at default for the page to report default.
                if (SMMVideo.videoFeatureList != null)
                {
                    for (int i = 0; i < SMMVideo.videoFeatureList.Count; i++)
                    {
                        // Only features that are both visible and active count; an inactive or
                        // hidden feature never makes the page look changed.
                        if (SMMVideo.videoFeatureList[i].VisibleToPRIRETIA && SMMVideo.videoFeatureList[i].Active)
                        {
                            b &= SMMVideo.videoFeatureList[i].ValuesControl.AtDefault();
                        }

                        // Once any feature is off default the answer cannot return to true, so the
                        // rest of the list is skipped.
                        if (b == false)
                        {
                            break;
                        }
                    }
                }
            }

            return b;
        }

        /// <summary>
        /// ShowDefault property.
        /// </summary>
        protected override sealed bool ShowDefault()
        {
            // The default button is always shown, whatever the user type or feature state.
            return true;
        }

        /// <summary>
        /// Default_Command_Execute function.
        /// </summary>
        public void Default_Command_Execute(object param)
        {
            // Set by any branch that changes a Requested value; nothing is sent when every feature
            // is already at default or not accessible.
            bool queryBlockValues = false;

            // Without a video aspect no feature is touched and queryBlockValues stays false, so
            // nothing is written.
            if (SMMVideo != null)

            {
                // PRIRETIA does not want anything here.
                if (DBUI.IDBForm.UserType != UserType.PRIRETIA)
                {
                    // Overlay and main set are reset without an AtDefault test, so they mark the
                    // block as changed whenever accessible, even if already at default.
                    if (this.SMMVideo.overlayFeature.VisibleToPRIRETIA)
                    {
                        // Overlay Feature - no action for unsupported scaling mode. range 1-9
                        if (SMMVideo.mainSetFeature.Usability.Accessible != Privilege.NoAccess)
                        {
                            queryBlockValues = true;
                            // Main set has its own accessibility check, independent of the overlay
                            // feature's, although both sit under the overlay visibility test.
                            SMMVideo.mainSetFeature.mainSet.Requested = SMMVideo.mainSetFeature.mainSet.Default;
                        }

                        // Overlay
                        // Overlay Feature - no action for unsupported brightness. 0-100
                        if (SMMVideo.overlayFeature.Usability.Accessible != Privilege.NoAccess)
                        {
                            queryBlockValues = true;
                            SMMVideo.overlayFeature.brightness.Requested = SMMVideo.overlayFeature.brightness.Default;

                            // Overlay Feature - no action for unsupported Contrast. 0-100
                            SMMVideo.overlayFeature.contrast.Requested = SMMVideo.overlayFeature.contrast.Default;

                            // Overlay Feature - no action for unsupported Saturation. 0-100
                            SMMVideo.overlayFeature.saturation.Requested = SMMVideo.overlayFeature.saturation.Default;

                            // Overlay Feature - no action for unsupported Hue. 0-360
                            SMMVideo.overlayFeature.hue.Requested = SMMVideo.overlayFeature.hue.Default;

                            // All five overlay values are reset together under one accessibility
                            // check; there is no separate test per value.
                            SMMVideo.overlayFeature.appDecide.Requested = SMMVideo.overlayFeature.appDecide.Default;
                        }
                    }

                    // Each feature below is reset only when accessible, visible and not already at
                    // default, so untouched features do not force a write.
                    if (SMMVideo.colorVibranceFeature.Usability.Accessible != Privilege.NoAccess && SMMVideo.colorVibranceFeature.VisibleToPRIRETIA && !SMMVideo.colorVibranceFeature.AtDefault())
                    {
                        queryBlockValues = true;
                        // ColorVibrance
                        // ColorVibrance Feature - no action for unsupported ColorVibrance. range 0x0 to 0xFF
                        SMMVideo.colorVibranceFeature.colorVibranceCtrl.Requested = SMMVideo.colorVibranceFeature.colorVibranceCtrl.Default;

                        // ColorVibrance Feature - no action for unsupported EnableColorVibranceCtrl. bool true false
                        SMMVideo.colorVibranceFeature.enableColorVibranceCtrl.Requested = SMMVideo.colorVibranceFeature.enableColorVibranceCtrl.Default;
                    }

                    if (SMMVideo.fleshToneFeature.Usability.Accessible != Privilege.NoAccess && SMMVideo.fleshToneFeature.VisibleToPRIRETIA && !SMMVideo.fleshToneFeature.AtDefault())
                    {
                        queryBlockValues = true;
                        // FleshTone
                        // FleshTone Feature - no action for unsupported FleshTone. range 0x0 to 0xFF
                        SMMVideo.fleshToneFeature.fleshToneCtrl.Requested = SMMVideo.fleshToneFeature.fleshToneCtrl.Default;

                        // FleshTone Feature - no action for unsupported EnableFleshToneCtrl. bool true false
                        SMMVideo.fleshToneFeature.enableFleshToneCtrl.Requested = SMMVideo.fleshToneFeature.enableFleshToneCtrl.Default;
                    }

                    if (SMMVideo.staticGammaFeature.Usability.Accessible != Privilege.NoAccess && SMMVideo.staticGammaFeature.VisibleToPRIRETIA && !SMMVideo.staticGammaFeature.AtDefault())
                    {
                        queryBlockValues = true;
                        // staticGamma
                        // staticGamma Feature - no action for unsupported EnableStaticGammaCtrl. bool true false
                        SMMVideo.staticGammaFeature.enableStaticGammaCtrl.Requested = SMMVideo.staticGammaFeature.enableStaticGammaCtrl.Default;

                        // staticGamma Feature - no action for unsupported staticGamma.
                        SMMVideo.staticGammaFeature.staticGammaCtrl.Requested = SMMVideo.staticGammaFeature.staticGammaCtrl.Default;
                    }

                    if (SMMVideo.blueStretchFeature.Usability.Accessible != Privilege.NoAccess && SMMVideo.blueStretchFeature.VisibleToPRIRETIA && !SMMVideo.blueStretchFeature.AtDefault())
                    {
                        queryBlockValues = true;
                        SMMVideo.blueStretchFeature.blueStretch.Requested = SMMVideo.blueStretchFeature.blueStretch.Default;
                    }

                    if (SMMVideo.dynamicRangeFeature.Usability.Accessible != Privilege.NoAccess && SMMVideo.dynamicRangeFeature.VisibleToPRIRETIA && !SMMVideo.dynamicRangeFeature.AtDefault())
                    {
                        queryBlockValues = true;
                        // dynamicRange
                        // dynamicRange Feature - no action for unsupported EnableDynamicRangeCtrl. bool true false
                        SMMVideo.dynamicRangeFeature.enableDynamicRangeCtrl.Requested = SMMVideo.dynamicRangeFeature.enableDynamicRangeCtrl.Default;

                        // dynamicRange Feature - no action for unsupported dynamicRange. range 0 to 255
                        SMMVideo.dynamicRangeFeature.dynamicRange.Requested = SMMVideo.dynamicRangeFeature.dynamicRange.Default;
                    }

                    if (SMMVideo.deinterlacingFeature.Usability.Accessible != Privilege.NoAccess && SMMVideo.deinterlacingFeature.VisibleToPRIRETIA && !SMMVideo.deinterlacingFeature.AtDefault())
                    {
                        queryBlockValues = true;
                        // deinterlacing
                        // deinterlacing Feature - no action for unsupported EnableDeinterlacing. bool true false
                        SMMVideo.deinterlacingFeature.enableDeinterlacing.Requested = SMMVideo.deinterlacingFeature.enableDeinterlacing.Default;

                        // deinterlacing Feature - no action for unsupported deinterlacing. range 0 to 255
                        SMMVideo.deinterlacingFeature.deinterlacing.Requested = SMMVideo.deinterlacingFeature.deinterlacing.Default;
                    }

                    // Unlike the others, pulldown tests only its single value for default rather
                    // than the whole feature.
                    if (SMMVideo.pulldownFeature.Usability.Accessible != Privilege.NoAccess && SMMVideo.pulldownFeature.VisibleToPRIRETIA && !(SMMVideo.pulldownFeature.pullDown.AtDefault()))
                    {
                        queryBlockValues = true;
                        // pullDown - no action for unsupported pullDown. bool true false
                        SMMVideo.pulldownFeature.pullDown.Requested = SMMVideo.pulldownFeature.pullDown.Default;
                    }

                    if (SMMVideo.theaterFeature.Usability.Accessible != Privilege.NoAccess && SMMVideo.theaterFeature.VisibleToPRIRETIA && !SMMVideo.theaterFeature.AtDefault())
                    {
                        queryBlockValues = true;
                        // TheaterMode
                        // TheaterMode Feature - no action for unsupported displayMode. range 0x0 to 0xFF
                        SMMVideo.theaterFeature.displayMode.Requested = SMMVideo.theaterFeature.displayMode.Default;

                        // TheaterMode Feature - no action for unsupported theaterSettings. range 0 to 255
                        SMMVideo.theaterFeature.theaterSettings.Requested = SMMVideo.theaterFeature.theaterSettings.Default;
                    }
                }

                // From here on the resets apply to every user type, mirroring the shorter name
                // list used in AtDefault.
                if (SMMVideo.dynamicContrastFeature.Usability.Accessible != Privilege.NoAccess && SMMVideo.dynamicContrastFeature.VisibleToPRIRETIA && !SMMVideo.dynamicContrastFeature.AtDefault())
                {
                    queryBlockValues = true;
                    // dynamicContrast
                    // dynamicContrast Feature - no action for unsupported dynamicContrast. bool true false
                    SMMVideo.dynamicContrastFeature.dynamicContrast.Requested = SMMVideo.dynamicContrastFeature.dynamicContrast.Default;
                }

                if (SMMVideo.edgeEnhanceFeature.Usability.Accessible != Privilege.NoAccess && SMMVideo.edgeEnhanceFeature.VisibleToPRIRETIA && !SMMVideo.edgeEnhanceFeature.AtDefault())
                {
                    queryBlockValues = true;
                    // EdgeEnhance
                    SMMVideo.edgeEnhanceFeature.edgeEnhanceCtrl.Requested = SMMVideo.edgeEnhanceFeature.edgeEnhanceCtrl.Default;

                    // EdgeEnhance Feature - no action for unsupported EnableEdgeEnhanceCtrl. bool true false
                    SMMVideo.edgeEnhanceFeature.enableEdgeEnhanceCtrl.Requested = SMMVideo.edgeEnhanceFeature.enableEdgeEnhanceCtrl.Default;
                }

                if (SMMVideo.denoiseFeature.Usability.Accessible != Privilege.NoAccess && SMMVideo.denoiseFeature.VisibleToPRIRETIA && !SMMVideo.denoiseFeature.AtDefault())
                {
                    queryBlockValues = true;
                    // PNR
                    // PNR Feature - no action for unsupported Denoise. range 0x0 to 0xFF
                    SMMVideo.denoiseFeature.denoiseCtrl.Requested = SMMVideo.denoiseFeature.denoiseCtrl.Default;

                    // PNR Feature - no action for unsupported EnableDenoiseCtrl. bool true false
                    SMMVideo.denoiseFeature.enableDenoiseCtrl.Requested = SMMVideo.denoiseFeature.enableDenoiseCtrl.Default;
                }

                if (SMMVideo.mosquitoNoiseRemovalFeature.Usability.Accessible != Privilege.NoAccess && SMMVideo.mosquitoNoiseRemovalFeature.VisibleToPRIRETIA && !SMMVideo.mosquitoNoiseRemovalFeature.AtDefault())
                {
                    queryBlockValues = true;
                    // MNR
                    // MNR Feature - no action for unsupported MosquitoNoiseRemoval. range 0x0 to 0xFF
                    SMMVideo.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Requested = SMMVideo.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Default;

                    // MNR Feature - no action for unsupported EnableMosquitoNoiseRemovalCtrl. bool true false
                    SMMVideo.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.Requested = SMMVideo.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.Default;
                }

                if (SMMVideo.deblockingFeature.Usability.Accessible != Privilege.NoAccess && SMMVideo.deblockingFeature.VisibleToPRIRETIA && !SMMVideo.deblockingFeature.AtDefault())
                {
                    queryBlockValues = true;
                    // Deblocking
                    // Deblocking Feature - no action for unsupported Deblocking.range 0x0 to 0xFF
                    SMMVideo.deblockingFeature.deblockingCtrl.Requested = SMMVideo.deblockingFeature.deblockingCtrl.Default;

                    // Deblocking Feature - no action for unsupported EnableDeblockingCtrl. bool true false
                    SMMVideo.deblockingFeature.enableDeblockingCtrl.Requested = SMMVideo.deblockingFeature.enableDeblockingCtrl.Default;
                }

                if (SMMVideo.demoModeFeature.Usability.Accessible != Privilege.NoAccess && SMMVideo.demoModeFeature.VisibleToPRIRETIA && !SMMVideo.demoModeFeature.AtDefault())
                {
                    queryBlockValues = true;
                    // DemoMode
                    // DemoMode Feature - no action for unsupported DemoModeState.bool true false
                    SMMVideo.demoModeFeature.DemoModeState.Requested = SMMVideo.demoModeFeature.DemoModeState.Default;

                    // DemoMode Feature - no action for unsupported DemoModeMode. range 0x0 to 0xFF
                    SMMVideo.demoModeFeature.DemoModeMode.Requested = SMMVideo.demoModeFeature.DemoModeMode.Default;
                }

                if (SMMVideo.videoPlaybackFeature.Usability.Accessible != Privilege.NoAccess && SMMVideo.videoPlaybackFeature.VisibleToPRIRETIA && !SMMVideo.videoPlaybackFeature.AtDefault())
                {
                    queryBlockValues = true;
                    // VideoPlayback
                    SMMVideo.videoPlaybackFeature.videoPlayback.Requested = SMMVideo.videoPlaybackFeature.videoPlayback.Default;
                }

                if (SMMVideo.internetVideoFeature.Usability.Accessible != Privilege.NoAccess && SMMVideo.internetVideoFeature.VisibleToPRIRETIA && !SMMVideo.internetVideoFeature.AtDefault())
                {
                    queryBlockValues = true;
                    // InternetVideo
                    // InternetVideo Feature - no action for unsupported internetVideo. bool true false
                    SMMVideo.internetVideoFeature.internetVideo.Requested = SMMVideo.internetVideoFeature.internetVideo.Default;
                }

                if (SMMVideo.videoFeatureList != null)
                {
                    for (int i = 0; i < SMMVideo.videoFeatureList.Count; i++)
                    {
                        // This uses VisibleToAnyone and ignores Active, a wider test than the
                        // VisibleToPRIRETIA and Active pair used in AtDefault, so inactive list
                        // entries are still reset.
                        if (SMMVideo.videoFeatureList[i].VisibleToAnyone && SMMVideo.videoFeatureList[i].ValuesControl.AtDefault() == false)
                        {
                            queryBlockValues = true;
                            SMMVideo.videoFeatureList[i].ValuesControl.Requested = SMMVideo.videoFeatureList[i].ValuesControl.Default;
                        }
                    }
                }
            }

            // dbAspect is used without a null check here, while AtDefault guards against it being
            // null.
            if (queryBlockValues)
            {
                // Registration comes before Put so the block is in place when the new values are
                // written.
                dbAspect.RegisterBlockGDQueryVideoValuesEvent();
                // One Put sends all changed Requested values in a single write rather than one per
                // feature.
                Put(SMMVideo);
            }
        }

        /// <summary>
        /// DoAspectValueChanges.
        /// </summary>
        /// <param name="newSCCAA">SCAA.</param>
        protected override sealed void DoAspectValueChanges(SCCAA newSCCAA)
        {
            // Any aspect change repopulates the whole page from the current video aspect; the
            // argument itself is not read.
            DB_VideoSettingsPageViewModel_.PopulateAspect(SMMVideo);
        }
    }
}
