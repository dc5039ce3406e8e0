/*
 * Builds the advanced-timings setting for a component-video display, then reads, reconciles and
 * writes its customized display modes through the IDEMDeviceCommonSettings_0601 interface. Parse
 * decides usability: it fills the supported base and optimized format lists, copies the driver's
 * customized modes into CustomFormats.Control.Current, and sets AddModeAvailable from the
 * adapter's current mode. Apply hands the requested list to ApplyAdvancedTimings, which adds modes
 * that Current has and the driver lacks, deletes driver modes that Current no longer holds, and
 * then asks every adapter to refresh. Deleting works by position, so the driver list is read again
 * after each change.
 */
using System;

using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;


namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Runtime
{
    /// <summary>
    /// Controller for one settings feature of a DeviceCV2 display; the shared DEM settings
    /// interface and the usability and format lists it reads and writes come from
    /// SettingsControllerArgs, held by the base class.
    /// </summary>
    internal sealed class AdvancedTimingsSettingsController : DeviceCV2SettingsController
    {
        public AdvancedTimingsSettingsController( SettingsControllerArgs _settingsControllerArgs ) : base( _settingsControllerArgs ) { }
        
        /// <summary>
        /// Returns one FeatureSetting named after CustomFormats.CoreName, holding one read-only
        /// property whose name is CoreName with "_NA" appended; no mode data goes into it.
        /// </summary>
        public override DEM.Graphics.FeatureSetting[] Make( SDeviceCV2 sDeviceCV2 )
        {
            DEM.Graphics.FeatureSetting[] featureSettingsList =
                new DEM.Graphics.FeatureSetting[1];

            featureSettingsList[ 0 ] = new DEM.Graphics.FeatureSetting();

            DEM.Graphics.PropertySetting[] settingList =
                new DEM.Graphics.PropertySetting[1];

            settingList[ 0 ].ReadOnly.PropertyName = sDeviceCV2.CustomFormats.CoreName + "_NA";

            featureSettingsList[ 0 ].Name = sDeviceCV2.CustomFormats.CoreName;
            featureSettingsList[ 0 ].PropertyList = settingList;

            return featureSettingsList;
        }

        /// <summary>
        /// Works out whether advanced timings can be offered for this display and loads the
        /// driver's customized modes into Current; the result is written back to
        /// UsabilityCustomFormatsList.W only at the end of the try block.
        /// </summary>
        public override void Parse( SDeviceCV2 s, HAdapter adapter )
        {
            try
            {
                // Starts from the stored Accessible and Available flags, so only Supported, and
                // Available on the supported path, are decided below.
                Usability usability = new Usability();

                usability.Accessible = SettingsControllerArgs.UsabilityCustomFormatsList.W.Accessible;
                usability.Available  = SettingsControllerArgs.UsabilityCustomFormatsList.W.Available;

                // Only a connected display is queried; any other display state marks the feature
                // unsupported and leaves the format lists untouched.
                if ( DeviceProperty2.Graphics.Shared.DeviceProperty2State.Connected == s.DeviceInfo.DisplayState )
                {
                    DEM.Graphics.IDEMDeviceCommonSettings_0601 _DEMDeviceCommonSettings = SettingsControllerArgs.iDEMDeviceCommonSettings;
                    bool isCustomizedModeSupportedByDefault = false;

                    // A nonzero DEM status or a false flag both lead to the unsupported branch, so
                    // a failed query behaves the same as a display without customized-mode
                    // support.
                    int demStatus = _DEMDeviceCommonSettings.GetCustomizedModeSupport( s.DeviceInfo.ActualAdapterIndex,
                                                                                       s.DeviceInfo.DisplayIndex,
                                                                                       ref isCustomizedModeSupportedByDefault );

                    if ( ( demStatus != 0 ) || ( isCustomizedModeSupportedByDefault == false ) )
                    {
                        s.CustomFormats.AddModeAvailable = false;
                        usability.Supported = false;
                    }
                    else
                    {
                        // Cleared first so that it stays false unless the current-mode check near
                        // the end of this branch sets it again.
                        s.CustomFormats.AddModeAvailable = false;

                        // The optimized list must be filled before the mode loop below, because
                        // OptimizedFormatInModeList compares each driver mode against
                        // SupportedOptimizedCustomBaseFormats.
                        ParseCustomBaseFormats(s);
                        ParseOptimizedCustomBaseFormats(s);

                        // The feature stays supported either way; Available is true only if at
                        // least one of the four base formats passed
                        // IsComponentVideoCustomizedModeValid.
                        if ( s.CustomFormats.SupportedCustomBaseFormats.Count > 0 )
                        {
                            usability.Supported = true;
                            usability.Available = true;
                        }
                        else
                        {
                            usability.Supported = true;
                            usability.Available = false; // Disable Advanced Timings UI
                        }

                        DEM.Graphics.DisplayCustomizedModeStruct[] customizedModes;
                        // Reads the modes currently held by the driver; on a nonzero status the
                        // Current list keeps whatever it held before and only an error is logged.
                        demStatus = _DEMDeviceCommonSettings.GetDisplayCustomizedMode( s.DeviceInfo.ActualAdapterIndex,
                                                                                       s.DeviceInfo.DisplayIndex,
                                                                                       out customizedModes );

                        if ( demStatus == 0 )
                        {
                            IDeviceCV2 idcv2 = s.IAspect as IDeviceCV2;

                            // An empty driver list also leaves Current as it was, because
                            // RemoveAll is only reached when at least one mode came back.
                            if ( customizedModes.Length > 0 )
                            {
                                // Current is rebuilt from scratch so that it mirrors the driver
                                // list after this call; entries removed outside this controller
                                // drop out here.
                                s.CustomFormats.Control.Current.RemoveAll();

                                foreach ( DEM.Graphics.DisplayCustomizedModeStruct temp in customizedModes )
                                {
                                    // The driver struct holds unsigned fields; each is cast to int
                                    // to fill the DisplayCustomizedMode used by the format lists.
                                    DisplayCustomizedMode dmode = new DisplayCustomizedMode();
                                    dmode.baseModeWidth = (int)temp.BaseModeWidth;
                                    dmode.baseModeHeight = (int)temp.BaseModeHeight;
                                    dmode.modeWidth = (int)temp.ModeWidth;
                                    dmode.modeHeight = (int)temp.ModeHeight;
                                    dmode.RefreshRate = (int)temp.RefreshRate;

                                    // A driver mode is kept only if the aspect accepts it and it
                                    // does not exactly equal one of the optimized base formats, so
                                    // modes equal to those built-in optimized formats never appear
                                    // in Current.
                                    if ( idcv2.IsComponentVideoCustomizedModeValid( dmode ) && OptimizedFormatInModeList( s, dmode ) == false )
                                    {
                                        s.CustomFormats.Control.Current.AddFormat( dmode );
                                    }
                                }
                            }
                        }
                        else
                        {
                            string errorMessage = "Unable to obtain customized mode list, dem status: "
                                                + demStatus
                                                + " adapter index = " + s.DeviceInfo.ActualAdapterIndex
                                                + " display index = " + s.DeviceInfo.DisplayIndex;
                            LOG.Foundation.Services.LogError( errorMessage );
                        }

                        {
                            // Runs whether or not the mode list was read, so AddModeAvailable
                            // always reflects the adapter's current mode on this path.
                            ModeInfo currMode = GetActualSGraphicsAdapter( s, adapter ).DisplaysManagerInfo.Mode.Control.Current;

                            // Adding a mode is allowed only while the adapter runs one of the four
                            // base resolution and refresh-rate pairs.
                            s.CustomFormats.AddModeAvailable = IsModeAValidBaseMode( s, currMode );

                        }
                    }
                }
                else
                {
                    usability.Supported = false;
                }

                // Reached only when nothing above threw; if an exception is caught, W keeps its
                // previous value.
                SettingsControllerArgs.UsabilityCustomFormatsList.W = usability;
            }
            catch ( Exception e )
            {
                // Any exception in the parse is logged and swallowed, so the caller cannot tell a
                // failed parse from a successful one.
                LOG.Foundation.Services.Exception( e );
            }

            return;
        }

        /// <summary>
        /// Returns true when Requested differs from Current, after copying Requested into the
        /// shared current list and pushing the change to the driver; otherwise does nothing and
        /// returns false.
        /// </summary>
        public override bool Apply( SDeviceCV2 sDeviceCV2, HAdapter adapter )
        {
            bool isModified = false;

            // The comparison uses the inequality operator of the format list type, so what counts
            // as a change depends on that type.
            if ( sDeviceCV2.CustomFormats.Control.Current != sDeviceCV2.CustomFormats.Control.Requested )
            {
                SettingsControllerArgs.CustomFormatsList_Current.W.Copy( sDeviceCV2.CustomFormats.Control.Requested );

                // ApplyAdvancedTimings reconciles the driver against
                // sDeviceCV2.CustomFormats.Control.Current, and isModified is set to true even if
                // that call logs a failure.
                ApplyAdvancedTimings( sDeviceCV2, adapter );
                isModified = true;
            }

            return ( isModified );
        }

        /// <summary>
        /// No temporary state is kept for this feature, so there is nothing to apply ahead of
        /// Apply.
        /// </summary>
        public override void ApplyTempSettings( SDeviceCV2 sDeviceCV2, HAdapter adapter ) { }


        /// <summary>
        /// Drops pending edits by assigning Current to Requested; returns true only when the two
        /// differed beforehand.
        /// </summary>
        public override bool Reset( SDeviceCV2 sDeviceCV2 )
        {
            bool isModified = false;

            if ( sDeviceCV2.CustomFormats.Control.Requested !=  sDeviceCV2.CustomFormats.Control.Current )
            {
                sDeviceCV2.CustomFormats.Control.Requested = sDeviceCV2.CustomFormats.Control.Current;
                isModified = true;
            }

            return ( isModified );
        }


        /// <summary>
        /// Makes no changes to any setting and always reports that nothing was modified.
        /// </summary>
        public override bool Factory( SDeviceCV2 sDeviceCV2, HAdapter adapter )
        {
            bool isModified = false;

            return ( isModified );
        }

        /// <summary>
        /// Parse the base modes queried from DAL.
        /// </summary>
        /// <param name="s">SDeviceCV2 from which the base modes will be parsed</param>
        private void ParseCustomBaseFormats(SDeviceCV2 s)
        {
            // The aspect is cast with "as", so the validity checks below depend on s.IAspect
            // implementing IDeviceCV2.
            IDeviceCV2 idcv2 = s.IAspect as IDeviceCV2;
            // The list is emptied first so that calling Parse again rebuilds it instead of
            // appending duplicates.
            s.CustomFormats.SupportedCustomBaseFormats.RemoveAll();

            // A base format uses the same size for base and mode, so no scaling is requested; this
            // candidate pairs the 720p size with the 720p60 rate.
            DisplayCustomizedMode dmode_720p = new DisplayCustomizedMode();
            dmode_720p.baseModeWidth = s.CustomFormats.VALID_BASE_MODE_WIDTH_720p;
            dmode_720p.baseModeHeight = s.CustomFormats.VALID_BASE_MODE_HEIGHT_720p;
            dmode_720p.modeWidth = s.CustomFormats.VALID_BASE_MODE_WIDTH_720p;
            dmode_720p.modeHeight = s.CustomFormats.VALID_BASE_MODE_HEIGHT_720p;
            dmode_720p.RefreshRate = s.CustomFormats.VALID_REFRESH_RATE_720p60;
            // Every candidate built in this method and in ParseOptimizedCustomBaseFormats uses the
            // same ModeFlag value, 3.
            dmode_720p.ModeFlag = 3;
            // Each candidate is checked on its own, so the list can end up with anywhere from zero
            // to four formats.
            if ( idcv2.IsComponentVideoCustomizedModeValid( dmode_720p ) )
            {   
                s.CustomFormats.SupportedCustomBaseFormats.AddFormat( dmode_720p );
            }

            // The same 720p size again, this time with the 720p50 rate.
            DisplayCustomizedMode dmode_720p50 = new DisplayCustomizedMode();
            dmode_720p50.baseModeWidth = s.CustomFormats.VALID_BASE_MODE_WIDTH_720p;
            dmode_720p50.baseModeHeight = s.CustomFormats.VALID_BASE_MODE_HEIGHT_720p;
            dmode_720p50.modeWidth = s.CustomFormats.VALID_BASE_MODE_WIDTH_720p;
            dmode_720p50.modeHeight = s.CustomFormats.VALID_BASE_MODE_HEIGHT_720p;
            dmode_720p50.RefreshRate = s.CustomFormats.VALID_REFRESH_RATE_720p50;
            dmode_720p50.ModeFlag = 3;
            if ( idcv2.IsComponentVideoCustomizedModeValid( dmode_720p50 ) )
            {
                s.CustomFormats.SupportedCustomBaseFormats.AddFormat( dmode_720p50 );
            }

            // The 1080i base size paired with the 1080i30 rate.
            DisplayCustomizedMode dmode_1080i = new DisplayCustomizedMode();
            dmode_1080i.baseModeWidth = s.CustomFormats.VALID_BASE_MODE_WIDTH_1080i;
            dmode_1080i.baseModeHeight = s.CustomFormats.VALID_BASE_MODE_HEIGHT_1080i;
            dmode_1080i.modeWidth = s.CustomFormats.VALID_BASE_MODE_WIDTH_1080i;
            dmode_1080i.modeHeight = s.CustomFormats.VALID_BASE_MODE_HEIGHT_1080i;
            dmode_1080i.RefreshRate = s.CustomFormats.VALID_REFRESH_RATE_1080i30;
            dmode_1080i.ModeFlag = 3;
            if ( idcv2.IsComponentVideoCustomizedModeValid( dmode_1080i ) )
            {
                s.CustomFormats.SupportedCustomBaseFormats.AddFormat( dmode_1080i );
            }

            // The 1080i base size paired with the 1080i25 rate; its result counts toward the check
            // in Parse on whether any base format is supported.
            DisplayCustomizedMode dmode_1080i25 = new DisplayCustomizedMode();
            dmode_1080i25.baseModeWidth = s.CustomFormats.VALID_BASE_MODE_WIDTH_1080i;
            dmode_1080i25.baseModeHeight = s.CustomFormats.VALID_BASE_MODE_HEIGHT_1080i;
            dmode_1080i25.modeWidth = s.CustomFormats.VALID_BASE_MODE_WIDTH_1080i;
            dmode_1080i25.modeHeight = s.CustomFormats.VALID_BASE_MODE_HEIGHT_1080i;
            dmode_1080i25.RefreshRate = s.CustomFormats.VALID_REFRESH_RATE_1080i25;
            dmode_1080i25.ModeFlag = 3;

            if ( idcv2.IsComponentVideoCustomizedModeValid(dmode_1080i25) )
            {
                s.CustomFormats.SupportedCustomBaseFormats.AddFormat(dmode_1080i25);
            }
        }

        /// <summary>
        /// Parse the optimized modes from which optimized modes are created.
        /// </summary>
        /// <param name="s">SDeviceCV2 from which the optimized modes will be parsed</param>
        private void ParseOptimizedCustomBaseFormats(SDeviceCV2 s)
        {
            // Same aspect cast as in ParseCustomBaseFormats; the four candidates here differ from
            // the base formats only in their mode width and height.
            IDeviceCV2 idcv2 = s.IAspect as IDeviceCV2;
            // Emptied first so that repeated parses do not pile up entries that
            // OptimizedFormatInModeList would scan.
            s.CustomFormats.SupportedOptimizedCustomBaseFormats.RemoveAll();

            DisplayCustomizedMode dmode_720p = new DisplayCustomizedMode();
            dmode_720p.baseModeWidth = s.CustomFormats.VALID_BASE_MODE_WIDTH_720p;
            dmode_720p.baseModeHeight = s.CustomFormats.VALID_BASE_MODE_HEIGHT_720p;
            // The mode size comes from the optimized constants while the base size stays at 720p,
            // so this entry describes a 720p base mode mapped to the optimized size at the 720p60
            // rate.
            dmode_720p.modeWidth = s.CustomFormats.VALID_CV_OPTIMIZED_MODE_WIDTH_720p;
            dmode_720p.modeHeight = s.CustomFormats.VALID_CV_OPTIMIZED_MODE_HEIGHT_720p;
            dmode_720p.RefreshRate = s.CustomFormats.VALID_REFRESH_RATE_720p60;
            dmode_720p.ModeFlag = 3;
            if ( idcv2.IsComponentVideoCustomizedModeValid( dmode_720p ) )
            {   
                s.CustomFormats.SupportedOptimizedCustomBaseFormats.AddFormat( dmode_720p );
            }

            // Optimized 720p size at the 720p50 rate, on the 720p base size.
            DisplayCustomizedMode dmode_720p50 = new DisplayCustomizedMode();
            dmode_720p50.baseModeWidth = s.CustomFormats.VALID_BASE_MODE_WIDTH_720p;
            dmode_720p50.baseModeHeight = s.CustomFormats.VALID_BASE_MODE_HEIGHT_720p;
            dmode_720p50.modeWidth = s.CustomFormats.VALID_CV_OPTIMIZED_MODE_WIDTH_720p;
            dmode_720p50.modeHeight = s.CustomFormats.VALID_CV_OPTIMIZED_MODE_HEIGHT_720p;
            dmode_720p50.RefreshRate = s.CustomFormats.VALID_REFRESH_RATE_720p50;
            dmode_720p50.ModeFlag = 3;
            if ( idcv2.IsComponentVideoCustomizedModeValid( dmode_720p50 ) )
            {
                s.CustomFormats.SupportedOptimizedCustomBaseFormats.AddFormat( dmode_720p50 );
            }

            // Optimized 1080i size at the 1080i30 rate, on the 1080i base size.
            DisplayCustomizedMode dmode_1080i = new DisplayCustomizedMode();
            dmode_1080i.baseModeWidth = s.CustomFormats.VALID_BASE_MODE_WIDTH_1080i;
            dmode_1080i.baseModeHeight = s.CustomFormats.VALID_BASE_MODE_HEIGHT_1080i;
            dmode_1080i.modeWidth = s.CustomFormats.VALID_CV_OPTIMIZED_MODE_WIDTH_1080i;
            dmode_1080i.modeHeight = s.CustomFormats.VALID_CV_OPTIMIZED_MODE_HEIGHT_1080i;
            dmode_1080i.RefreshRate = s.CustomFormats.VALID_REFRESH_RATE_1080i30;
            dmode_1080i.ModeFlag = 3;
            if ( idcv2.IsComponentVideoCustomizedModeValid( dmode_1080i ) )
            {
                s.CustomFormats.SupportedOptimizedCustomBaseFormats.AddFormat( dmode_1080i );
            }

            // Optimized 1080i size at the 1080i25 rate; if the aspect rejects it, a driver mode
            // with these values is kept in Current by Parse.
            DisplayCustomizedMode dmode_1080i25 = new DisplayCustomizedMode();
            dmode_1080i25.baseModeWidth = s.CustomFormats.VALID_BASE_MODE_WIDTH_1080i;
            dmode_1080i25.baseModeHeight = s.CustomFormats.VALID_BASE_MODE_HEIGHT_1080i;
            dmode_1080i25.modeWidth = s.CustomFormats.VALID_CV_OPTIMIZED_MODE_WIDTH_1080i;
            dmode_1080i25.modeHeight = s.CustomFormats.VALID_CV_OPTIMIZED_MODE_HEIGHT_1080i;
            dmode_1080i25.RefreshRate = s.CustomFormats.VALID_REFRESH_RATE_1080i25;
            dmode_1080i25.ModeFlag = 3;

            if ( idcv2.IsComponentVideoCustomizedModeValid(dmode_1080i25) )
            {
                s.CustomFormats.SupportedOptimizedCustomBaseFormats.AddFormat(dmode_1080i25);
            }
        }

        /// <summary>
        /// Check that if a given mode is an optimized mode, then there should not be any 
        /// display mode from whom it is created already present in mode list.
        /// </summary>
        /// <param name="s">SDeviceCV2</param>
        /// <param name="dmode">Mode to be checked</param>
        /// <returns>true, if mode is optimized and a display mode exist already. False otherwise</returns>
        private bool OptimizedFormatInModeList(SDeviceCV2 s, DisplayCustomizedMode dmode)
        {
            // Stays false on any exception, so a failed check lets the mode into Current.
            bool retValue = false;
            try
            {
                // IsOptimizedMode only looks at mode size and rate; the full match below also
                // requires the base size to agree.
                if (IsOptimizedMode(s, dmode))
                {
                    // Linear scan of the optimized list filled by ParseOptimizedCustomBaseFormats;
                    // the first entry equal in all five fields ends the search.
                    for (int iter = 0; iter < s.CustomFormats.SupportedOptimizedCustomBaseFormats.Count; iter++)
                    {
                        DisplayCustomizedMode existingMode = s.CustomFormats.SupportedOptimizedCustomBaseFormats[iter];

                        // ModeFlag is not compared, so a driver mode with any flag value matches
                        // if its sizes and rate agree.
                        if (dmode.baseModeWidth == existingMode.baseModeWidth
                            && dmode.baseModeHeight == existingMode.baseModeHeight
                            && dmode.modeWidth == existingMode.modeWidth
                            && dmode.modeHeight == existingMode.modeHeight
                            && dmode.RefreshRate == existingMode.RefreshRate)
                        {
                            retValue = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Foundation.Services.Exception(e);
            }
            return retValue;
        }

        /// <summary>
        /// Check if the mode is optimized.
        /// </summary>
        /// <param name="s">SDeviceCV2</param>
        /// <param name="dmode">Mode to be checked</param>
        /// <returns></returns>
        private bool IsOptimizedMode(SDeviceCV2 s, DisplayCustomizedMode dmode)
        {
            // True when the mode size equals one of the two optimized sizes with its matching
            // rate: optimized 720p with the 720p60 or 720p50 rate, or optimized 1080i with the
            // 1080i30 or 1080i25 rate. The base size is not checked here.
            if ((s.CustomFormats.VALID_CV_OPTIMIZED_MODE_WIDTH_720p == dmode.modeWidth
                && s.CustomFormats.VALID_CV_OPTIMIZED_MODE_HEIGHT_720p == dmode.modeHeight
                && s.CustomFormats.VALID_REFRESH_RATE_720p60 == dmode.RefreshRate)
                || (s.CustomFormats.VALID_CV_OPTIMIZED_MODE_WIDTH_720p == dmode.modeWidth
                && s.CustomFormats.VALID_CV_OPTIMIZED_MODE_HEIGHT_720p == dmode.modeHeight
                && s.CustomFormats.VALID_REFRESH_RATE_720p50 == dmode.RefreshRate)
                || (s.CustomFormats.VALID_CV_OPTIMIZED_MODE_WIDTH_1080i == dmode.modeWidth
                && s.CustomFormats.VALID_CV_OPTIMIZED_MODE_HEIGHT_1080i == dmode.modeHeight
                && s.CustomFormats.VALID_REFRESH_RATE_1080i30 == dmode.RefreshRate)
                || (s.CustomFormats.VALID_CV_OPTIMIZED_MODE_WIDTH_1080i == dmode.modeWidth
                && s.CustomFormats.VALID_CV_OPTIMIZED_MODE_HEIGHT_1080i == dmode.modeHeight
                && s.CustomFormats.VALID_REFRESH_RATE_1080i25 == dmode.RefreshRate))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Inject the new mode/modes to the driver and contents of Current into Previous property setting.
        /// </summary>
        /// <param name="s">SDeviceCV2 from which mode/modes will be injected</param>
        /// <param name="adapter">Adapter Object</param>
        private void ApplyAdvancedTimings( SDeviceCV2 s, HAdapter adapter )
        {
            // Any exception in the sequence is logged and swallowed; if it happens before the
            // refresh loop, no adapter refresh is requested.
            try
            {
                DEM.Graphics.IDEMDeviceCommonSettings_0601 _DEMDeviceCommonSettings = SettingsControllerArgs.iDEMDeviceCommonSettings;
                DEM.Graphics.DisplayCustomizedModeStruct[] modesStruct;
                // This snapshot is only used to decide which modes to add; the delete step reads
                // the driver list again so it sees the added modes.
                _DEMDeviceCommonSettings.GetDisplayCustomizedMode( s.DeviceInfo.ActualAdapterIndex,
                                                                   s.DeviceInfo.DisplayIndex,
                                                                   out modesStruct);

                // Adding runs before deleting, so a mode that is both kept and already present is
                // left alone and only missing ones are sent.
                AddNewModeIfAny( s, modesStruct );
                // Removes driver modes that Current no longer contains, one by one, with a fresh
                // read of the driver list after each deletion.
                DeleteExistingModeIfAny( s );

                // The refresh requests go through the caste shared by all adapters, not through
                // this adapter alone.
                IGraphicsCaste igc = adapter.Caste.SCaste.ICaste as IGraphicsCaste;
                
                // A refresh is queued for every adapter in the caste's list, not only the one that
                // owns this display.
                foreach ( HAdapter a in adapter.Caste.AdapterList )
                {
                    igc.RequestRefreshAdapterLater( a.SAdapter.Index );
                }
            }
            catch ( Exception e )
            {
                LOG.Foundation.Services.Exception( e );
            }

            return;
        }

        /// <summary>
        /// Add a new mode if in current custom formats the new mode is present. This way only new modes are added
        /// to driver ensuring that we do not exceed the limit of max allowed mode from our side.
        /// </summary>
        /// <param name="s">SDeviceCV2</param>
        /// <param name="modesStruct">Existing mode list in the driver</param>
        private void AddNewModeIfAny(SDeviceCV2 s, DEM.Graphics.DisplayCustomizedModeStruct[] modesStruct)
        {
            try
            {
                // Nothing in this method re-reads the driver list, so every comparison is against
                // the snapshot passed in.
                DEM.Graphics.IDEMDeviceCommonSettings_0601 _DEMDeviceCommonSettings = SettingsControllerArgs.iDEMDeviceCommonSettings;
                bool matchFound = false;
                // For each mode in Current, the inner loop searches the snapshot; matchFound is
                // true after it only if a break on a full match happened, because every other
                // entry sets it back to false.
                for (int setting = 0; setting < s.CustomFormats.Control.Current.Count; setting++)
                {
                    DisplayCustomizedMode reqMode = (DisplayCustomizedMode)s.CustomFormats.Control.Current.GetFormatAt(setting);
                    for (int mode = 0; mode < modesStruct.Length; mode++)
                    {
                        // Entries whose ModeFlag has the 2 bit set are never treated as a match,
                        // so a requested mode equal to such an entry is still sent to the driver.
                        if (2u != (modesStruct[mode].ModeFlag & 2u))
                        {
                            // All five size and rate fields must agree; ModeFlag is not compared.
                            // Example: Current holds A and B, the snapshot holds A with flag 1 and
                            // C with flag 2; A matches and is skipped, B reaches the end with
                            // matchFound false and is added.
                            if (modesStruct[mode].BaseModeHeight == reqMode.baseModeHeight
                                && modesStruct[mode].BaseModeWidth == reqMode.baseModeWidth
                                && modesStruct[mode].ModeHeight == reqMode.modeHeight
                                && modesStruct[mode].ModeWidth == reqMode.modeWidth
                                && modesStruct[mode].RefreshRate == reqMode.RefreshRate)
                            {
                                matchFound = true;
                                break;
                            }
                            else
                            {
                                matchFound = false;
                            }
                        }
                        else
                        {
                            matchFound = false;
                        }
                    }
                    // With an empty snapshot the loop above does not run and matchFound keeps its
                    // initial false, so every mode in Current is added.
                    if (matchFound == false)
                    {
                        // Only the sizes and refresh rate are filled in; ModeFlag keeps the
                        // default value of the new struct.
                        DEM.Graphics.DisplayCustomizedModeStruct dmode = new DEM.Graphics.DisplayCustomizedModeStruct();
                        dmode.BaseModeWidth = (uint)reqMode.baseModeWidth;
                        dmode.BaseModeHeight = (uint)reqMode.baseModeHeight;
                        dmode.ModeWidth = (uint)reqMode.modeWidth;
                        dmode.ModeHeight = (uint)reqMode.modeHeight;
                        dmode.RefreshRate = (uint)reqMode.RefreshRate;

                        // Modes are added one call at a time, in Current's order.
                        int demStatus = _DEMDeviceCommonSettings.AddDisplayCustomizedMode(s.DeviceInfo.ActualAdapterIndex,
                                                                                          s.DeviceInfo.DisplayIndex,
                                                                                          dmode);
                        if (demStatus != 0)
                        {
                            LOG.Foundation.Services.LogError("Unable to add a mode, dem status: " + demStatus);
                            // The first failed add ends the loop, so modes later in Current are
                            // not attempted in this apply.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Foundation.Services.Exception(ex);
            }
        }

        /// <summary>
        /// Removes the existing mode if the settings have less number of modes.
        /// Removes the modes which match the criteria and are not 
        /// base modes nor passthrough nor parsed modes as well as not in the
        /// available settings.
        /// </summary>
        /// <param name="s">SDeviceCV2</param>
        private void DeleteExistingModeIfAny(SDeviceCV2 s)
        {
            // demStatus only records the result of the latest delete call; it is not returned.
            DEM.Graphics.DisplayCustomizedModeStruct[] modesStruct;
            int demStatus = 0;
            try
            {
                DEM.Graphics.IDEMDeviceCommonSettings_0601 _DEMDeviceCommonSettings = SettingsControllerArgs.iDEMDeviceCommonSettings;
                // Read after AddNewModeIfAny ran, so modes added in this apply are in this list
                // and will match Current below.
                _DEMDeviceCommonSettings.GetDisplayCustomizedMode(s.DeviceInfo.ActualAdapterIndex,
                                                                  s.DeviceInfo.DisplayIndex,
                                                                  out modesStruct);

                // Holds copies of the driver entries to delete; they are kept as structs and cast
                // back when compared.
                System.Collections.ArrayList missingModes = new System.Collections.ArrayList();
                bool matchFound = false;
                for (int mode = 0; mode < modesStruct.Length; mode++)
                {
                    // Only entries with the 1 bit set and the 2 bit clear are candidates for
                    // deletion; other entries stay in the driver whatever Current holds.
                    if ( 2u != ( modesStruct[ mode ].ModeFlag & 2u )
                         && 1u == ( modesStruct[ mode ].ModeFlag & 1u ) )
                    {
                        // Same five-field match as in AddNewModeIfAny; matchFound ends true only
                        // when a break on a match happened.
                        for (int setting = 0; setting < s.CustomFormats.Control.Current.Count; setting++)
                        {
                            DisplayCustomizedMode reqMode = (DisplayCustomizedMode)s.CustomFormats.Control.Current.GetFormatAt(setting);
                            if (modesStruct[mode].BaseModeHeight == reqMode.baseModeHeight
                                && modesStruct[mode].BaseModeWidth == reqMode.baseModeWidth
                                && modesStruct[mode].ModeHeight == reqMode.modeHeight
                                && modesStruct[mode].ModeWidth == reqMode.modeWidth
                                && modesStruct[mode].RefreshRate == reqMode.RefreshRate)
                            {
                                matchFound = true;
                                break;
                            }
                            else
                            {
                                matchFound = false;
                            }
                        }
                        // With an empty Current, matchFound is never set to true, so every
                        // candidate entry is marked for deletion.
                        if (matchFound == false)
                        {
                            missingModes.Add(modesStruct[mode]);
                        }
                    }
                }
                // When nothing is missing the driver list is not read again and no delete call is
                // made.
                if (missingModes.Count != 0)
                {
                    // Read again here because deleting is done by position and positions must come
                    // from the list as it stands now.
                    _DEMDeviceCommonSettings.GetDisplayCustomizedMode(s.DeviceInfo.ActualAdapterIndex,
                                                                      s.DeviceInfo.DisplayIndex,
                                                                      out modesStruct);
                    for (int missingIter = 0; missingIter < missingModes.Count; missingIter++)
                    {
                        // Looks for the first entry that equals the missing mode in all five
                        // fields and in ModeFlag, and still has the 2 bit clear.
                        for (int delIter = 0; delIter < modesStruct.Length; delIter++)
                        {
                            if (((DEM.Graphics.DisplayCustomizedModeStruct)missingModes[missingIter]).BaseModeHeight == modesStruct[delIter].BaseModeHeight
                                && ((DEM.Graphics.DisplayCustomizedModeStruct)missingModes[missingIter]).BaseModeWidth == modesStruct[delIter].BaseModeWidth
                                && ((DEM.Graphics.DisplayCustomizedModeStruct)missingModes[missingIter]).ModeHeight == modesStruct[delIter].ModeHeight
                                && ((DEM.Graphics.DisplayCustomizedModeStruct)missingModes[missingIter]).ModeWidth == modesStruct[delIter].ModeWidth
                                && ((DEM.Graphics.DisplayCustomizedModeStruct)missingModes[missingIter]).RefreshRate == modesStruct[delIter].RefreshRate
                                && ((DEM.Graphics.DisplayCustomizedModeStruct)missingModes[missingIter]).ModeFlag == modesStruct[delIter].ModeFlag
                                && 2u != (modesStruct[delIter].ModeFlag & 2u))
                            {
                                // The driver deletes by the position counted among custom modes,
                                // not by the position in the full list, so the full-list index is
                                // converted first.
                                int delCntr = FindCustomModeIndex(delIter, modesStruct);
                                // If no custom position is found this missing mode is skipped and
                                // the loop moves on to the next one.
                                if (delCntr == -1)
                                {
                                    break;
                                }
                                // A failed delete is logged but does not stop the remaining
                                // deletions.
                                demStatus = _DEMDeviceCommonSettings.DeleteDisplayCustomizedMode(s.DeviceInfo.ActualAdapterIndex,
                                                                                                 s.DeviceInfo.DisplayIndex,
                                                                                                 delCntr);
                                if (demStatus != 0)
                                {
                                    LOG.Foundation.Services.LogError("Required custom mode has not been deleted!!!");
                                }
                                // Only one entry is deleted per missing mode, so two equal entries
                                // in the driver need two entries in missingModes to both go.
                                break;
                            }
                        }
                        // Re-read after each missing mode because a deletion shifts the positions
                        // of the entries after it.
                        _DEMDeviceCommonSettings.GetDisplayCustomizedMode(s.DeviceInfo.ActualAdapterIndex,
                                                                          s.DeviceInfo.DisplayIndex,
                                                                          out modesStruct);
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Foundation.Services.Exception(ex);
            }
        }

        /// <summary>
        /// Find the index of custom mode in the list of modes provided.
        /// </summary>
        /// <param name="indexInDALList">Index in the list</param>
        /// <param name="modesStruct">List of modes in which the index needs to be determined.</param>
        /// <returns>Index of custom mode in the list of modes. -1 if not found.</returns>
        private int FindCustomModeIndex(int indexInDALList, DEM.Graphics.DisplayCustomizedModeStruct[] modesStruct)
        {
            // Stays -1 when no entry matches or when an exception is thrown, for example an index
            // outside the array.
            int retIndex = -1;
            int customIndex = -1; //Custom index starts from 0.
            try
            {
                // A copy of the entry at the given index; the loop below finds the first entry
                // equal to it in all six fields.
                DEM.Graphics.DisplayCustomizedModeStruct customDmode = new DEM.Graphics.DisplayCustomizedModeStruct();
                customDmode.BaseModeHeight = modesStruct[indexInDALList].BaseModeHeight;
                customDmode.BaseModeWidth = modesStruct[indexInDALList].BaseModeWidth;
                customDmode.ModeHeight = modesStruct[indexInDALList].ModeHeight;
                customDmode.ModeWidth = modesStruct[indexInDALList].ModeWidth;
                customDmode.ModeFlag = modesStruct[indexInDALList].ModeFlag;
                customDmode.RefreshRate = modesStruct[indexInDALList].RefreshRate;

                // Mask 6 covers the 2 and 4 bits; an entry is counted only when those two bits are
                // not both set.
                uint filter = 6u;

                for (int mode = 0; mode < modesStruct.Length; mode++)
                {
                    // Example: flags 6, 1, 3, 1 with the target at full index 3: index 0 is
                    // skipped, index 1 gets custom index 0, index 2 gets 1 because 3 masked by 6
                    // is 2, index 3 gets 2 and is returned, provided no earlier counted entry
                    // equals the target.
                    if (filter != (modesStruct[mode].ModeFlag & filter))
                    {
                        // Incremented before the comparison, so the first counted entry gets
                        // custom index 0.
                        customIndex++;
                        if (customDmode.BaseModeHeight == modesStruct[mode].BaseModeHeight
                            && customDmode.BaseModeWidth == modesStruct[mode].BaseModeWidth
                            && customDmode.ModeHeight == modesStruct[mode].ModeHeight
                            && customDmode.ModeWidth == modesStruct[mode].ModeWidth
                            && customDmode.RefreshRate == modesStruct[mode].RefreshRate
                            && customDmode.ModeFlag == modesStruct[mode].ModeFlag)
                        {
                            // The first counted entry equal in every field wins, so an earlier
                            // duplicate returns its own position rather than the one at
                            // indexInDALList.
                            retIndex = customIndex;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Foundation.Services.Exception(ex);
            }
            return retIndex;
        }

        /// <summary>
        /// Is current mode ( usually desktop, MS but not limited to ) 
        /// a valid mode for Advanced timing Work flow
        /// </summary>
        /// <param name="s">SDeviceCV2 from which the base modes will be parsed</param>
        /// <param name="currMode">current base mode</param>
        /// <returns></returns>
        private bool IsModeAValidBaseMode(SDeviceCV2 s, ModeInfo currMode)
        {
            // The current mode counts as a base mode when its resolution and refresh rate equal
            // one of the four pairs used by ParseCustomBaseFormats.
            bool is720P, is720p60, is720p50, is1080i25, is1080i30;

            // The 720p size check is shared by both 720p rates.
            is720P      = s.CustomFormats.VALID_BASE_MODE_WIDTH_720p == currMode.XRes
                        && s.CustomFormats.VALID_BASE_MODE_HEIGHT_720p == currMode.YRes;

            is720p60    = is720P 
                        && s.CustomFormats.VALID_REFRESH_RATE_720p60 == currMode.RefreshRate;

            is720p50    = is720P 
                        && s.CustomFormats.VALID_REFRESH_RATE_720p50 == currMode.RefreshRate;

            // For 1080i, size and rate are checked together in one expression for each of the two
            // rates.
            is1080i25   = s.CustomFormats.VALID_BASE_MODE_WIDTH_1080i == currMode.XRes
                        && s.CustomFormats.VALID_BASE_MODE_HEIGHT_1080i == currMode.YRes
                        && s.CustomFormats.VALID_REFRESH_RATE_1080i25 == currMode.RefreshRate;

            is1080i30   = s.CustomFormats.VALID_BASE_MODE_WIDTH_1080i == currMode.XRes
                        && s.CustomFormats.VALID_BASE_MODE_HEIGHT_1080i == currMode.YRes
                        && s.CustomFormats.VALID_REFRESH_RATE_1080i30 == currMode.RefreshRate;

            // Any one of the four matches is enough; a current mode at a base resolution but with
            // another refresh rate returns false.
            if (is720p60 || is720p50 || is1080i30 || is1080i25)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
