using System;
using System.Collections.Generic;
using VELVIVEX.CLI;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Runtime
{

    /// <summary>
    ///  AdvancedTimingsSettingsController class inherits DeviceCVSettingsController class. The equivalent of
    ///  GetDisplayCustomizationModeSupport
    /// </summary>
    /// <seealso cref="DeviceCVSettingsController"/>
    internal sealed class AdvancedTimingsSettingsController : DeviceCVSettingsController
    {
        //***************************************************************************************
        // Constructor
        //***************************************************************************************

        /// <summary>
        /// AdvancedTimingsSettingsController constructor 
        /// </summary>
        /// <param name="_settingsControllerArgs">Special argument block containing only relevant members.</param>
        public AdvancedTimingsSettingsController(SettingsControllerArgs _settingsControllerArgs)
            : base(_settingsControllerArgs)
        {
        }

        //***************************************************************************************
        // Methods
        //***************************************************************************************

        /// <summary>
        /// This function creates the back-end representation of the settings.
        /// </summary>
        /// <param name="sDeviceCV">the internal representation of DeviceCV service.</param>
        /// <returns>The storage model.</returns>
        public override FeatureSetting[] Make(SDeviceCV sDeviceCV)
        {
            // There is a single feature whose only property is marked read-only with a name ending
            // in "_NA".
            var featureList = new FeatureSetting[1];
            var propertyList = new PropertySetting[1];
            propertyList[0].ReadOnly.PropertyName = sDeviceCV.CustomFormats.InstanceName + "_NA";

            featureList[0].Name = sDeviceCV.CustomFormats.InstanceName;
            featureList[0].PropertyList = propertyList;

            return featureList;
        }

        /// <summary>
        /// Calls DEM and sets the following settings:
        /// GetDisplayCustomizationModeSupport
        /// </summary>
        /// <param name="s">The internal representation of DeviceCV service.</param>
        public override void Parse(SDeviceCV s, HAdapter adapter)
        {   
            try
            {
                #region MRU

                //set the customized mode support using DEM call
                var usability = new Usability();
                usability.Accessible = SettingsControllerArgs.UsabilityCustomFormatsList.Value.Value.Accessible;
                usability.Available = SettingsControllerArgs.UsabilityCustomFormatsList.Value.Value.Available;

                // Custom formats are reported as unsupported unless the display is connected. In
                // that case no driver query is made and the current list is not updated.
                if (DevicePropertyState.kConnected != s.DeviceInfo.DisplayState)
                {
                    usability.Supported = false;
                }
                else //if (DevicePropertyState.kConnected != s.DeviceInfo.DisplayState)
                {
                    var result = SettingsControllerArgs.iDEMDeviceCommonSettings;
                    var result_0805 = SettingsControllerArgs.iDEMDeviceCommonSettings_0805;

                    bool customizeModeSupport = false;
                    var status = result.GetCustomizedModeSupport(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, ref customizeModeSupport); //for the specified display, whether to enumerate the modes other than DALMode.

                    // A non-zero status and a false support flag are treated the same way: the
                    // feature is unsupported and adding is disabled.
                    if (0 != status || false == customizeModeSupport)
                    {
                        s.CustomFormats.AddModeAvailable = false;
                        usability.Supported = false;
                    }
                    else //if (customizeModeSupport)
                    {
                        // AddModeAvailable is set to false first and is only set to true at the
                        // end, from the current display mode. An exception in between leaves it
                        // false.
                        s.CustomFormats.AddModeAvailable = false;
                        List<DisplayCustomizedMode> newCustomModeList = new List<DisplayCustomizedMode>();
                        int max_allowed_custom_modes = 0;
                        usability.Supported = true;
                        // Available starts as false and becomes true only if at least one enabled
                        // mode is read. This overrides the value copied at the start.
                        usability.Available = false;

                        DisplayCustomizedModeStruct[] modesList;
                        // The _0805 interface also returns the remaining allowance. Without it,
                        // the allowance is computed below from the mode list.
                        if (null != result_0805)
                        {
                            status = result_0805.GetDisplayCustomizedMode(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, out modesList, out max_allowed_custom_modes);
                        }
                        else
                        {
                            // Current settings do not support retreiving the remaining
                            // allowed custom modes so we will caluclate it below.
                            status = result.GetDisplayCustomizedMode(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, out modesList);
                        }
                        // On failure the list stays empty, but it is still stored below as the
                        // current list and the allowance is still computed from it.
                        if (0 != status)
                        {
                            LogMessages.LogError("Unable to obtain customized mode list, dem status: " + status + 
                                " adapter index = " + s.DeviceInfo.ActualAdapterIndex + " display index = " + s.DeviceInfo.DisplayIndex);
                        }
                        else //if (status)
                        {
                            var sc = s.IAspect;

                            if (modesList.Length > 0) //if there are some customized modes
                            {           
                                //process customized mode flag
                                foreach (var customMode in modesList)
                                {
                                    DisplayCustomizedMode mode = new DisplayCustomizedMode();
                                    mode.baseModeWidth = (int)customMode.BaseModeWidth;
                                    mode.baseModeHeight = (int)customMode.BaseModeHeight;
                                    mode.modeWidth = (int)customMode.ModeWidth;
                                    mode.modeHeight = (int)customMode.ModeHeight;
                                    mode.RefreshRate = (int)customMode.RefreshRate;
                                    mode.ModeFlag = (int)customMode.ModeFlag;

                                    //only enabled modes are returned to UI
                                    if (DisplayCustomizedMode.FLAG_ENABLE == (mode.ModeFlag & DisplayCustomizedMode.FLAG_ENABLE))
                                    {
                                        // Duplicates are skipped, depending on how
                                        // DisplayCustomizedMode defines equality.
                                        if (!newCustomModeList.Contains(mode))
                                        {
                                            newCustomModeList.Add(mode);
                                        }

                                        if (DisplayCustomizedMode.FLAG_BASE_MODE == (mode.ModeFlag & DisplayCustomizedMode.FLAG_BASE_MODE))
                                        {
                                            // SupportedBaseFormats is never cleared here, so
                                            // repeated calls can add the same base format again.
                                            s.CustomFormats.SupportedBaseFormats.Add(mode);
                                        }
                                    }
                                }
                            }

                            if (newCustomModeList.Count > 0)
                            {
                                //If the list is not empty it means that the mode is available and supported
                                usability.Supported = true;
                                usability.Available = true;
                            }
                        }

                        //update the CustomFormatsList
                        this.SettingsControllerArgs.CustomFormatsList_Current.SetValue(new CustomFormats(newCustomModeList));

                        // Update max allowed custom modes
                        if (null == result_0805)
                        {
                            // Calculate the maximum custom formats allowed again.
                            max_allowed_custom_modes = s.CustomFormats.MAX_ALLOWED_CUSTOMIZED_MODES - s.CustomFormats.Control.Current.GetModeList().Count;
                        }
                        this.SettingsControllerArgs.NumOfAllowedCustomModes_Current.SetValue(max_allowed_custom_modes);   

                        ModeInfo currMode = GetActualSGraphicsAdapter(s, adapter).DisplaysManagerInfo.Mode.Control.Current;

                        // Adding a mode is offered only while the active display mode is one of
                        // the four base timings.
                        s.CustomFormats.AddModeAvailable = IsModeAValidBaseMode(s, currMode);
                    }
                }

                //update the Usability
                this.SettingsControllerArgs.UsabilityCustomFormatsList.SetValue(usability);

                #endregion
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed. UsabilityCustomFormatsList is then not
                // updated.
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Calls DEM and sets the requested Advanced Timings settings
        /// </summary>
        /// <param name="sDeviceCV">The Device CV representation.</param>
        /// <param name="adapter">the adapter instance on which the settings are applied</param>
        /// <returns>true if the aggregate settings state should be saved to the repository; otherwise, false. </returns>
        public override bool Apply(SDeviceCV sDeviceCV, HAdapter adapter)
        {
            bool stateChanged = false;
            // The comparison uses the != operator of the formats type, which may compare
            // references rather than contents.
            if (sDeviceCV.CustomFormats.Control.Current != sDeviceCV.CustomFormats.Control.Requested)
            {
                //Set the current custom formats to be the requested one
                SettingsControllerArgs.CustomFormatsList_Current.SetValue(sDeviceCV.CustomFormats.Control.Requested);

                // Driver failures inside are only logged, and the method still returns true.
                ApplyAdvancedTimings(sDeviceCV, adapter);

                stateChanged = true;
            }

            return stateChanged;
        }

        /// <summary>
        /// Applies the calculated temporary values which are not saved in registry.
        /// Such values are important to reflect the state in the UI since UI reads only the back-end
        /// implementation and get the cached current value from it.
        /// </summary>
        /// <param name="sDeviceCV">The settings to be applied.</param>
        /// <param name="adapter">the HAdapter where the settings are applied from</param>
        public override void ApplyTempSettings(SDeviceCV sDeviceCV, HAdapter adapter)
        {
            // this aspect applies the current state in ACE itself
            // nothing specific to do here
        }

        /// <summary>
        /// Reseting ADVANCE_TIMING_SETTING_TYPE to the state in the user configuration file, i.e. Requested == Current
        /// </summary>
        /// <param name="sDeviceCV">DeviceCV device</param>
        public override bool Reset(SDeviceCV sDeviceCV)
        {
            bool stateChanged = false;
            
            // Reset only copies current to requested, which makes Apply a no-op until a new
            // request arrives.
            if (sDeviceCV.CustomFormats.Control.Requested != sDeviceCV.CustomFormats.Control.Current)
            {
                //Reset the requested value to the current one
                sDeviceCV.CustomFormats.Control.Requested = sDeviceCV.CustomFormats.Control.Current;
                
                stateChanged = true;
            }
            return stateChanged;
        }

        /// <summary>
        /// No factory default exists for this setting, so nothing is ever reported as changed.
        /// </summary>
        public override bool Factory(SDeviceCV sDeviceCV, HAdapter adapter)
        {
            return false;
        }

        /// <summary>
        /// Builds the four base formats (720p at two rates, 1080i at two rates) with FLAG_ENABLE,
        /// FLAG_UNDERSCAN and FLAG_BASE_MODE set. Only those that
        /// IsComponentVideoCustomizedModeValid accepts are appended.
        /// </summary>
        private void ParseCustomBaseFormats(SDeviceCV s, List<DisplayCustomizedMode> newListOfFormats)
        {
            // If IAspect is not an IDeviceCV, sc is null and the first validity check throws.
            var sc = s.IAspect as IDeviceCV;
            DisplayCustomizedMode format = new DisplayCustomizedMode();

            //check if custom mode A is valid
            format.baseModeWidth = s.CustomFormats.VALID_BASE_MODE_WIDTH_720p;
            format.baseModeHeight = s.CustomFormats.VALID_BASE_MODE_HEIGHT_720p;
            format.modeWidth = s.CustomFormats.VALID_BASE_MODE_WIDTH_720p;
            format.modeHeight = s.CustomFormats.VALID_BASE_MODE_HEIGHT_720p;
            format.RefreshRate = s.CustomFormats.VALID_REFRESH_RATE_720p60;
            format.ModeFlag = DisplayCustomizedMode.FLAG_ENABLE | DisplayCustomizedMode.FLAG_UNDERSCAN |
                              DisplayCustomizedMode.FLAG_BASE_MODE;
            if (sc.IsComponentVideoCustomizedModeValid(format))
            {
                newListOfFormats.Add(format);
            }

            //check if custom mode B is valid
            DisplayCustomizedMode format1 = new DisplayCustomizedMode();
            format1.baseModeWidth = s.CustomFormats.VALID_BASE_MODE_WIDTH_720p;
            format1.baseModeHeight = s.CustomFormats.VALID_BASE_MODE_HEIGHT_720p;
            format1.modeWidth = s.CustomFormats.VALID_BASE_MODE_WIDTH_720p;
            format1.modeHeight = s.CustomFormats.VALID_BASE_MODE_HEIGHT_720p;
            format1.RefreshRate = s.CustomFormats.VALID_REFRESH_RATE_720p50;
            format1.ModeFlag = DisplayCustomizedMode.FLAG_ENABLE | DisplayCustomizedMode.FLAG_UNDERSCAN |
                               DisplayCustomizedMode.FLAG_BASE_MODE;
            if (sc.IsComponentVideoCustomizedModeValid(format1))
            {
                newListOfFormats.Add(format1);
            }

            //check if custom mode C is valid
            DisplayCustomizedMode format_1080i_30 = new DisplayCustomizedMode();
            format_1080i_30.baseModeWidth = s.CustomFormats.VALID_BASE_MODE_WIDTH_1080i;
            format_1080i_30.baseModeHeight = s.CustomFormats.VALID_BASE_MODE_HEIGHT_1080i;
            format_1080i_30.modeWidth = s.CustomFormats.VALID_BASE_MODE_WIDTH_1080i;
            format_1080i_30.modeHeight = s.CustomFormats.VALID_BASE_MODE_HEIGHT_1080i;
            format_1080i_30.RefreshRate = s.CustomFormats.VALID_REFRESH_RATE_1080i30;
            format_1080i_30.ModeFlag = DisplayCustomizedMode.FLAG_ENABLE | DisplayCustomizedMode.FLAG_UNDERSCAN |
                              DisplayCustomizedMode.FLAG_BASE_MODE;
            if (sc.IsComponentVideoCustomizedModeValid(format_1080i_30))
            {
                newListOfFormats.Add(format_1080i_30);
            }

            //check if custom mode D is valid
            DisplayCustomizedMode format_1080i_25 = new DisplayCustomizedMode();
            format_1080i_25.baseModeWidth = s.CustomFormats.VALID_BASE_MODE_WIDTH_1080i;
            format_1080i_25.baseModeHeight = s.CustomFormats.VALID_BASE_MODE_HEIGHT_1080i;
            format_1080i_25.modeWidth = s.CustomFormats.VALID_BASE_MODE_WIDTH_1080i;
            format_1080i_25.modeHeight = s.CustomFormats.VALID_BASE_MODE_HEIGHT_1080i;
            format_1080i_25.RefreshRate = s.CustomFormats.VALID_REFRESH_RATE_1080i25;
            format_1080i_25.ModeFlag = DisplayCustomizedMode.FLAG_ENABLE | DisplayCustomizedMode.FLAG_UNDERSCAN |
                              DisplayCustomizedMode.FLAG_BASE_MODE;
            if (sc.IsComponentVideoCustomizedModeValid(format_1080i_25))
            {
                newListOfFormats.Add(format_1080i_25);
            }
        }

        /// <summary>
        /// True when the mode size equals one of the optimized sizes at its matching rate. Base
        /// sizes are not checked.
        /// </summary>
        private bool IsOptimizedMode(SDeviceCV s,DisplayCustomizedMode dmode)
        {
            if (s.CustomFormats.VALID_CV_OPTIMIZED_MODE_WIDTH_720p == dmode.modeWidth &&
                s.CustomFormats.VALID_CV_OPTIMIZED_MODE_HEIGHT_720p == dmode.modeHeight &&
                s.CustomFormats.VALID_REFRESH_RATE_720p60 == dmode.RefreshRate)
            {
                return true;
            }

            if (s.CustomFormats.VALID_CV_OPTIMIZED_MODE_WIDTH_720p == dmode.modeWidth &&
                s.CustomFormats.VALID_CV_OPTIMIZED_MODE_HEIGHT_720p == dmode.modeHeight &&
                s.CustomFormats.VALID_REFRESH_RATE_720p50 == dmode.RefreshRate)
            {
                return true;
            }

            if (s.CustomFormats.VALID_CV_OPTIMIZED_MODE_WIDTH_1080i == dmode.modeWidth &&
                s.CustomFormats.VALID_CV_OPTIMIZED_MODE_HEIGHT_1080i == dmode.modeHeight &&
                s.CustomFormats.VALID_REFRESH_RATE_1080i30 == dmode.RefreshRate)
            {
                return true;
            }

            if (s.CustomFormats.VALID_CV_OPTIMIZED_MODE_WIDTH_1080i == dmode.modeWidth &&
                s.CustomFormats.VALID_CV_OPTIMIZED_MODE_HEIGHT_1080i == dmode.modeHeight &&
                s.CustomFormats.VALID_REFRESH_RATE_1080i25 == dmode.RefreshRate)
            {
                return true;
            }

            return false;
        }

        #region MRU
        /// <summary>
        /// set the CustomFormats to enable/disable mode
        /// </summary>
        /// <param name="s">the SDeviceCV</param>
        /// <param name="adapter">adapter instance on which the settings are applied</param>
        private void ApplyAdvancedTimings(SDeviceCV s, HAdapter adapter)
        {
            try
            {
                //retrieve DEM interface from DeviceCV
                var demAdapterInterface = SettingsControllerArgs.iDEMDeviceCommonSettings;

                //retrived the modes list of the deivce
                //note, this returns only the real modes list
                DisplayCustomizedModeStruct[] modesStruct;
                // The status of this call is not checked. If it fails and leaves modesStruct null,
                // reading Length throws, and the exception is caught and logged below.
                demAdapterInterface.GetDisplayCustomizedMode(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, out modesStruct);

                //add new modes
                AddNewModeIfAny(s, modesStruct);

                //delete existing mode
                DeleteExistingModeIfAny(s);

                // The refresh is requested for every adapter in the caste, not only this one. If
                // the cast fails, graphicsCaste is null and the exception handler below catches
                // the call.
                IGraphicsCaste graphicsCaste = adapter.Caste.SCaste.ICaste as IGraphicsCaste;
                foreach (HAdapter ha in adapter.Caste.AdapterList)
                {
                    graphicsCaste.RequestRefreshAdapterLater(ha.SAdapter.Index);
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// add a new mode
        /// </summary>
        /// <param name="s">the SDeviceCV</param>
        /// <param name="modesStruct">list of modes available from DEML = real modes </param>
        private void AddNewModeIfAny(SDeviceCV s, VELVIVEX.DEM.Graphics.DisplayCustomizedModeStruct[] modesStruct)
        {
            try
            {
                var demAdapterInterface = SettingsControllerArgs.iDEMDeviceCommonSettings;
                bool existsInModeFlag = false;
                List<DisplayCustomizedMode> reqCustomModeList = s.CustomFormats.Control.Current.GetModeList();

                // Every mode in the current list is compared with the driver's list. A mode whose
                // size and refresh rate are not already present is added. Matching ignores
                // ModeFlag.
                for (int modesStructIndex = 0; modesStructIndex < reqCustomModeList.Count; modesStructIndex++)
                {
                    DisplayCustomizedMode tempFormat = reqCustomModeList[modesStructIndex];

                    //check if the new mode is found in the real modes list = modeFlag 0x01
                    for (int i = 0; i < modesStruct.Length; i++)
                    {
                        // existsInModeFlag is only reassigned inside this loop. When modesStruct
                        // is empty, the value from the previous mode is kept, so with an empty
                        // driver list only the first mode can be added.
                        if (modesStruct[i].BaseModeHeight == tempFormat.baseModeHeight &&
                            modesStruct[i].BaseModeWidth == tempFormat.baseModeWidth &&
                            modesStruct[i].ModeHeight == tempFormat.modeHeight &&
                            modesStruct[i].ModeWidth == tempFormat.modeWidth &&
                            modesStruct[i].RefreshRate == tempFormat.RefreshRate)
                        {
                            existsInModeFlag = true;
                            break;
                        }
                        else
                        {
                            existsInModeFlag = false;
                        }
                    }

                    if (!existsInModeFlag)  //if new customized mode, it doesn't exist in the list of modes, so it must be added to the real modes list
                    {
                        //the newCustomizedMode must be added to the list of customized modes (in order first to get validated from DEM DLL)
                        DisplayCustomizedModeStruct newCustomizedMode = new DisplayCustomizedModeStruct();
                        // The int fields are cast to uint. A negative value wraps around to a
                        // large unsigned number.
                        newCustomizedMode.BaseModeWidth = (uint)tempFormat.baseModeWidth;
                        newCustomizedMode.BaseModeHeight = (uint)tempFormat.baseModeHeight;
                        newCustomizedMode.ModeWidth = (uint)tempFormat.modeWidth;
                        newCustomizedMode.ModeHeight = (uint)tempFormat.modeHeight;
                        newCustomizedMode.RefreshRate = (uint)tempFormat.RefreshRate;
                        newCustomizedMode.ModeFlag = (uint)tempFormat.ModeFlag;

                        var status = demAdapterInterface.AddDisplayCustomizedMode(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex,
                            newCustomizedMode);
                        // A failed add is only logged. The loop continues, and Apply still reports
                        // that the state changed.
                        if (0 != status)
                        {
                            LogMessages.LogError("Unable to add a mode, dem status: " + status + "; mode: " + newCustomizedMode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// delete existing mode(s)
        /// </summary>
        /// <param name="s">the SDeviceCV</param>
        private void DeleteExistingModeIfAny(SDeviceCV s)
        {
            //get the realmodes list, i.e. modesStruct represents the real mode list (modeFlag = 0x01)
            VELVIVEX.DEM.Graphics.DisplayCustomizedModeStruct[] modesStruct;
            int status = 0;

            try
            {
                //retrieve DEM interface from DeviceCV
                var demAdapterInterface = SettingsControllerArgs.iDEMDeviceCommonSettings;

                //retrived the modes list of the deivce
                //note, this returns only the real modes list
                demAdapterInterface.GetDisplayCustomizedMode(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, out modesStruct);

                // The deletion candidates are collected first and deleted afterwards, so the array
                // being scanned is not changed while it is scanned.
                List<DisplayCustomizedModeStruct> modesToDeleteList = new List<DisplayCustomizedModeStruct>();
                bool existsInModeFlag = false;

                //list of modes to be displayed in the UI = enabled + base modes
                List<DisplayCustomizedMode> customModeList = s.CustomFormats.Control.Current.GetModeList();

                #region identifying the custom modes to be deleted

                //identify the custom modes from the list of all modes that need to be deleted
                //we will populate the list "modesToDeleteList"
                for (int i = 0; i < modesStruct.Length; i++)
                {
                    //the DEM modes to be deleted must not have the variability bit set
                    //in addition, the DEM modes to be deleted must be "enabled" (modeFlag 0x01)
                    if (DisplayCustomizedMode.FLAG_UNDERSCAN != (modesStruct[i].ModeFlag & DisplayCustomizedMode.FLAG_UNDERSCAN)
                         && DisplayCustomizedMode.FLAG_ENABLE == (modesStruct[i].ModeFlag & DisplayCustomizedMode.FLAG_ENABLE))
                    {
                        //check the list of modes to be shown in the UI to see if they contain the custom mode identified above,
                        //and is marked for deletion
                        for (int j = 0; j < customModeList.Count; j++)
                        {
                            //if the mode to be deleted is in the UI list, skip the deleting
                            DisplayCustomizedMode tempFormat = customModeList[j];
                            // The match uses base size, mode size and refresh rate. ModeFlag is
                            // not compared, so a listed mode keeps its driver entry even if its
                            // flags differ.
                            if (modesStruct[i].BaseModeHeight == tempFormat.baseModeHeight &&
                                modesStruct[i].BaseModeWidth == tempFormat.baseModeWidth &&
                                modesStruct[i].ModeHeight == tempFormat.modeHeight &&
                                modesStruct[i].ModeWidth == tempFormat.modeWidth &&
                                modesStruct[i].RefreshRate == tempFormat.RefreshRate)
                            {
                                existsInModeFlag = true;
                                break;
                            }
                            else
                            {
                                existsInModeFlag = false;
                            }
                        }

                        // existsInModeFlag is not cleared before the inner loop. When
                        // customModeList is empty, the value left by the previous i is used.
                        if (false == existsInModeFlag)
                        {
                            modesToDeleteList.Add(modesStruct[i]);
                        }
                    }
                }

                #endregion

                #region deleting the identified custom modes
                //call DEM to delete the custom modes
                if (0 != modesToDeleteList.Count)
                {
                    // The list is read again here, although it was just read above, so the
                    // positions used for deletion come from the latest driver state rather than
                    // from the copy used to build modesToDeleteList.
                    demAdapterInterface.GetDisplayCustomizedMode(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, out modesStruct);

                    //get the index associated with the mode to be deleted. 
                    //the modes marked for deleting are only custom modes, and enabled !! (modeflag 0x01)
                    //the indices are a little fuzzy due to the fact that DEM separates the modes into 2 lists
                    //while the variability bit is on, the index gets off
                    for (int k = 0; k < modesToDeleteList.Count; k++)
                    {
                        int j;
                        for (j = 0; j < modesStruct.Length; j++)
                        {
                            // ModeFlag is compared here as well, but the selection loop above
                            // matched without it. A mode that differs only in its flags therefore
                            // counts as a match.
                            if (modesToDeleteList[k].BaseModeHeight == modesStruct[j].BaseModeHeight
                                    && modesToDeleteList[k].BaseModeWidth == modesStruct[j].BaseModeWidth
                                    && modesToDeleteList[k].ModeHeight == modesStruct[j].ModeHeight
                                    && modesToDeleteList[k].ModeWidth == modesStruct[j].ModeWidth
                                    && modesToDeleteList[k].RefreshRate == modesStruct[j].RefreshRate
                                    && modesToDeleteList[k].ModeFlag == modesStruct[j].ModeFlag
                                    //this mode is a real mode otherwise it would have not been on the deletion list
                                    //but we have to be sure that the index we get is for the real modes, not variability ones
                                    && DisplayCustomizedMode.FLAG_UNDERSCAN != (modesStruct[j].ModeFlag & DisplayCustomizedMode.FLAG_UNDERSCAN))
                            {
                                // The position j in the full array is not passed to
                                // DeleteDisplayCustomizedMode directly. It is converted to a
                                // position among the modes without FLAG_UNDERSCAN, because those
                                // modes shift the raw array positions.
                                int deletionIndex = this.FindCustomModeIndex(j, modesStruct);
                                if (-1 == deletionIndex)
                                {
                                    // The break ends the search for this entry only, and the outer
                                    // loop goes on to the next mode to delete.
                                    break;
                                }

                                //deleting the custom mode identified above
                                status = demAdapterInterface.DeleteDisplayCustomizedMode(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, deletionIndex);
                                if (0 != status)
                                {
                                    LogMessages.LogError("Required custom mode has not been deleted!!!");
                                }
                              
                                // At most one driver entry is deleted per entry in
                                // modesToDeleteList, even if several entries match.
                                break;
                            }
                        }

                        // Each deletion can shift the positions of the remaining modes, so the
                        // list is read again before the next entry in modesToDeleteList is
                        // matched. Reusing the old array could delete the wrong mode.
                        demAdapterInterface.GetDisplayCustomizedMode(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, out modesStruct);
                    }
                }
                
                #endregion
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// find a custom mode index used in order to delete it
        /// </summary>
        /// <param name="indexInDALList">index of the mode into DAL list of modes</param>
        /// <param name="modesStruct">list of modes available from DEML</param>
        /// <returns>the index associated with the mode to be deleted</returns>
        private int FindCustomModeIndex(int indexInDALList, VELVIVEX.DEM.Graphics.DisplayCustomizedModeStruct[] modesStruct)
        {
            // Stays -1 when no mode without FLAG_UNDERSCAN matches all six fields, or when an
            // exception is caught. Callers must treat -1 as "nothing to delete".
            int index = -1;
            int currentIndex = -1;

            try
            {
                VELVIVEX.DEM.Graphics.DisplayCustomizedModeStruct modeToFind = new VELVIVEX.DEM.Graphics.DisplayCustomizedModeStruct();

                modeToFind.BaseModeHeight = modesStruct[indexInDALList].BaseModeHeight;
                modeToFind.BaseModeWidth = modesStruct[indexInDALList].BaseModeWidth;
                modeToFind.ModeHeight = modesStruct[indexInDALList].ModeHeight;
                modeToFind.ModeWidth = modesStruct[indexInDALList].ModeWidth;
                modeToFind.ModeFlag = modesStruct[indexInDALList].ModeFlag;
                modeToFind.RefreshRate = modesStruct[indexInDALList].RefreshRate;

                // Only the FLAG_UNDERSCAN bit is tested here. Modes carrying it are left out of
                // the index count, so the returned index counts only modes without that bit, in
                // list order.
                uint CUSTOM_MODE_VARIABILITY = DisplayCustomizedMode.FLAG_UNDERSCAN; //the second bit is variability bit

                //start navigating the so called custom modes from index 0 (the indices above (and counting) the real modes list are at our disposal
                // to set a custom mode
                for (int i = 0; i < modesStruct.Length; i++)
                {
                    //reset the real indices at each run since the items could be added to the end of the list and hence the indices would be off if they
                    //are appended already
                    //note, the variability bit (the second bit) is not 1, meaning that the modes with variability bit are not included into this calculation
                    if (CUSTOM_MODE_VARIABILITY != (modesStruct[i].ModeFlag & CUSTOM_MODE_VARIABILITY))
                    {
                        // Incremented before the comparison, so the first counted mode gets index
                        // 0. Example: for flags [ENABLE, ENABLE|UNDERSCAN, ENABLE] with the target
                        // at array position 2, the result is 1, not 2.
                        currentIndex++;

                        //compare the mode to be found with the one in the list being looped
                        if (modeToFind.BaseModeHeight == modesStruct[i].BaseModeHeight &&
                            modeToFind.BaseModeWidth == modesStruct[i].BaseModeWidth &&
                            modeToFind.ModeHeight == modesStruct[i].ModeHeight &&
                            modeToFind.ModeWidth == modesStruct[i].ModeWidth &&
                            modeToFind.ModeFlag == modesStruct[i].ModeFlag &&
                            modeToFind.RefreshRate == modesStruct[i].RefreshRate)
                        {
                            index = currentIndex;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }

            return index;
        }

        //check if the current mode is one of the valid base formats
        private bool IsModeAValidBaseMode(SDeviceCV s, ModeInfo currMode)
        {
            // The check compares the resolution and refresh rate against the base constants.
            // Interlacing and other fields of ModeInfo are ignored.
            bool mode_A = (s.CustomFormats.VALID_BASE_MODE_WIDTH_720p == currMode.XRes) &&
                (s.CustomFormats.VALID_BASE_MODE_HEIGHT_720p == currMode.YRes) &&
                s.CustomFormats.VALID_REFRESH_RATE_720p60 == currMode.RefreshRate;

            bool mode_B =  (s.CustomFormats.VALID_BASE_MODE_WIDTH_720p == currMode.XRes) &&
                (s.CustomFormats.VALID_BASE_MODE_HEIGHT_720p == currMode.YRes) &&
                s.CustomFormats.VALID_REFRESH_RATE_720p50 == currMode.RefreshRate;

            bool mode_C = (s.CustomFormats.VALID_BASE_MODE_WIDTH_1080i == currMode.XRes) &&
                (s.CustomFormats.VALID_BASE_MODE_HEIGHT_1080i == currMode.YRes) &&
                s.CustomFormats.VALID_REFRESH_RATE_1080i30 == currMode.RefreshRate;

            bool mode_D = (s.CustomFormats.VALID_BASE_MODE_WIDTH_1080i == currMode.XRes) &&
                (s.CustomFormats.VALID_BASE_MODE_HEIGHT_1080i == currMode.YRes) &&
                s.CustomFormats.VALID_REFRESH_RATE_1080i25 == currMode.RefreshRate;

            if (!mode_A && !mode_B && !mode_C && !mode_D)
            {
                return false; //only 720p and 1080i modes are basic customizable modes
            }
            else
            {
                return true;
            }
        }

        #endregion
    }
}
