// Stand-in for the function types of the vendor's display library VELVIVEX.ADL: one delegate type per
// entry point, in the form its callers invoke it (see ADL.cs). They return an ADLStatus code.
namespace VELVIVEX.ADL
{
    using System;
    using System.Text;


    // Adapter
    public delegate int ADL_Adapter_NumberOfAdapters_Get_Delegate(ref int numAdapters);
    public delegate int ADL_Adapter_Active_Get_Delegate(int adapterIndex, ref int status);
    public delegate int ADL_Adapter_Active_Set_Delegate(int adapterIndex, int status, ref int newlyActivated);
    public delegate int ADL_Adapter_Primary_Get_Delegate(ref int primaryAdapterIndex);
    public delegate int ADL_Adapter_Primary_Set_Delegate(int adapterIndex);
    public delegate int ADL_Adapter_ModeSwitch_Delegate(int adapterIndex);
    public delegate int ADL_Adapter_AdapterLocationPath_Get_Delegate(out IntPtr locationPaths);
    public delegate int ADL_Adapter_Speed_Caps_Delegate(int adapterIndex, ref int caps, ref int valid);
    public delegate int ADL_Adapter_Speed_Get_Delegate(int adapterIndex, ref int current, ref int defaultValue);
    public delegate int ADL_Adapter_Speed_Set_Delegate(int adapterIndex, int speed);
    public delegate int ADL_Adapter_BigSW_Info_Get_Delegate(int adapterIndex, ref int width, ref int height, ref int orientation);
    public delegate int ADL_Adapter_DriverSettings_Get_Delegate(int adapterIndex, StringBuilder keyName, int flags, int bufferSize, int valueSize, IntPtr buffer);
    public delegate int ADL_Adapter_CrossdisplayAdapterRole_Caps_Delegate(int adapterIndex, ref int supported, ref ADAPTER_ROLE role, ref int numCompatibleAdapters, out IntPtr compatibleAdapters, ref int numIndirectAdapters, out IntPtr indirectAdapters, ref int error);
    public delegate int ADL_Adapter_CrossdisplayInfo_Get_Delegate(int adapterIndex, ref ADAPTER_ROLE role, ref CROSSDISPLAY_STATE state, ref int numDisplayAdapters, out IntPtr displayAdapters, ref int numRenderAdapters, out IntPtr renderAdapters, ref int error);
    public delegate int ADL_Adapter_CrossdisplayInfo_Set_Delegate(int adapterIndex, int displayAdapterIndex, int renderAdapterIndex, CROSSDISPLAY_STATE state, ref int error);
    public delegate int ADL_Adapter_LocalDisplayConfig_Get_Delegate(int masterAdapterIndex, int numSlaves, IntPtr slavesBDF, ref int minimum, ref IntPtr maximumPerSlave, ref int defaultValue, ref int current);
    public delegate int ADL_Adapter_LocalDisplayConfig_Set_Delegate(int masterAdapterIndex, int value, bool blockAdapter);
    public delegate int ADL_Graphics_Platform_Get_Delegate(ref int platform);
    public delegate int ADL_CDS_UnsafeMode_Set_Delegate(int adapterIndex, int unsafeMode);

    // PowerXpress
    public delegate int ADL_PowerXpress_Scheme_Get_Delegate(int adapterIndex, ref int schemeRange, ref int schemeCurrent, ref int schemeDefault);
    public delegate int ADL_PowerXpress_Scheme_Set_Delegate(int adapterIndex, int scheme);
    public delegate int ADL_PowerXpress_ActiveGPU_Get_Delegate(int adapterIndex, ref int activeGPU);
    public delegate int ADL_PowerXpress_ActiveGPU_Set_Delegate(int adapterIndex, int activeGPU, ref int operationResult);

    // Display
    public delegate int ADL_Display_DisplayInfo_Get_Delegate(int adapterIndex, ref int numDisplays, out IntPtr displayInfos, int forceDetect);
    public delegate int ADL_Display_Modes_Get_Delegate(int adapterIndex, int displayIndex, ref int numModes, out IntPtr modes);
    public delegate int ADL_Display_PossibleMode_Get_Delegate(int adapterIndex, ref int numModes, out IntPtr modes);
    public delegate int ADL_Display_PossibleMapping_Get_Delegate(int adapterIndex, int numInput, IntPtr inputMappings, int targetControllerIndex, ref int numPossible, out IntPtr possibleMappings);
    public delegate int ADL_Display_ImageExpansion_Get_Delegate(int adapterIndex, int displayIndex, ref int support, ref int current, ref int defaultValue);
    public delegate int ADL_Display_PreservedAspectRatio_Get_Delegate(int adapterIndex, int displayIndex, ref int support, ref int current, ref int defaultValue);
    public delegate int ADL_Display_Value_Set_Delegate(int adapterIndex, int displayIndex, int value);
    public delegate int ADL_Display_Value_Get_Delegate(int adapterIndex, int displayIndex, ref int value);
    public delegate int ADL_Display_Property_Delegate(int adapterIndex, int displayIndex, ref ADLDisplayProperty property);
    public delegate int ADL_Display_Downscaling_Caps_Delegate(int adapterIndex, int displayIndex, out int caps);
    public delegate int ADL2_Display_FreeSyncState_Get_Delegate(int adapterIndex, int displayIndex, out int current, out int defaultValue, out int supported, out int capabilities);
    public delegate int ADL2_Display_FreeSyncState_Set_Delegate(int adapterIndex, int displayIndex, int state, int reserved);
    public delegate int ADL_Display_SplitDisplay_Get_Delegate(int adapterIndex, ADLDisplayID displayID, ref ADLSplitDisplayCaps caps, ref ADLSplitDisplayState state, ref ADLSplitDisplayMode mode, ref ADLSplitDisplayType type, ref int numSiblingTypes, out IntPtr siblingTypes, ref ADLSplitDisplayState defaultState, ref ADLSplitDisplayMode defaultMode);
    public delegate int ADL_Display_SplitDisplay_Set_Delegate(int adapterIndex, ADLDisplayID displayID, ADLSplitDisplayState state, ADLSplitDisplayMode mode);
    public delegate int ADL_Display_DisplayMapConfig_Get_Delegate(int adapterIndex, ref int numMaps, out IntPtr maps, ref int numTargets, out IntPtr targets, int options);
    public delegate int ADL_Display_DisplayMapConfig_Set_Delegate(int adapterIndex, int numMaps, ADLDisplayMap[] maps, int numTargets, ADLDisplayTarget[] targets);
    public delegate int ADL_Display_Modes_Set_Delegate(int adapterIndex, int displayIndex, int numModes, ADLMode[] modes);
    public delegate int ADL_Display_PossibleMode_WinXP_Get_Delegate(int adapterIndex, int numTargets, ADLDisplayTarget[] targets, int largeDesktopSupportedType, int panningControl, ref int numModes, out IntPtr modes);
    public delegate int ADL_Adapter_Display_Caps_Delegate(int adapterIndex, ref int numDisplayCaps, out IntPtr displayCaps);
    public delegate int ADL_DFP_AllowOnlyCETimings_Get_Delegate(int adapterIndex, int displayIndex, ref int supported, ref int current, ref int defaultValue);

    // Overdrive
    public delegate int ADL_Overdrive_Caps_Delegate(int adapterIndex, ref int supported, ref int enabled, ref int version);
    public delegate int ADL_Overdrive_Caps_Out_Delegate(int adapterIndex, out int caps);
    public delegate int ADL_Overdrive_PowerControlInfo_Get_Delegate(int adapterIndex, out ADLPowerControlInfo info);
    public delegate int ADL_Overdrive_Data_Out_Get_Delegate(int adapterIndex, out int current, out int defaultValue);
    public delegate int ADL_Overdrive_Data_Get_Delegate(int adapterIndex, ref int current, ref int defaultValue);
    public delegate int ADL_Overdrive_Value_Set_Delegate(int adapterIndex, int value);
    public delegate int ADL_Overdrive_Value_Get_Delegate(int adapterIndex, ref int value);
    public delegate int ADL_Overdrive_Range_Get_Delegate(int adapterIndex, ref ADLODParameterRange range);
    public delegate int ADL_Overdrive_Reset_Delegate(int adapterIndex);
    public delegate int ADL_Overdrive6_Capabilities_Get_Delegate(int adapterIndex, ref ADLOD6Capabilities capabilities);
    public delegate int ADL_Overdrive6_CapabilitiesEx_Get_Delegate(int adapterIndex, out ADLOD6CapabilitiesEx capabilities);
    public delegate int ADL_Overdrive6_State_Delegate(int adapterIndex, int stateType, IntPtr stateInfo);
    public delegate int ADL_Overdrive6_StateEx_Get_Delegate(int adapterIndex, int stateType, out ADLOD6StateEx state);
    public delegate int ADL_Overdrive6_StateEx_Set_Delegate(int adapterIndex, int stateType, ref ADLOD6StateEx state);
    public delegate int ADL_Overdrive6_CurrentStatus_Get_Delegate(int adapterIndex, out ADLOD6CurrentStatus status);
    public delegate int ADL_Overdrive6_ThermalController_Caps_Delegate(int adapterIndex, out ADLOD6ThermalControllerCaps caps);
    public delegate int ADL_Overdrive6_FanSpeed_Get_Delegate(int adapterIndex, out ADLOD6FanSpeedInfo info);
    public delegate int ADL_Overdrive6_FanSpeed_Set_Delegate(int adapterIndex, IntPtr fanSpeedValue);
    public delegate int ADL_Overdrive6_ThermalLimitUnlock_Get_Delegate(int adapterIndex, int limitType, ref int current);
    public delegate int ADL_Overdrive6_ThermalLimitUnlock_Set_Delegate(int adapterIndex, int limitType, int unlock);

    // Frame rate target
    public delegate int ADL2_FPS_Caps_Delegate(int adapterIndex, ref int supported, ref int version);
    public delegate int ADL2_FPS_Settings_Get_Delegate(int adapterIndex, ref ADLFPSSettingsOutput settings);
    public delegate int ADL2_FPS_Settings_Set_Delegate(int adapterIndex, ADLFPSSettingsInput settings);
    public delegate int ADL2_FPS_Settings_Reset_Delegate(int adapterIndex);

    // Application profiles
    public delegate int ADL_ApplicationProfiles_Applications_Get_Delegate(string area, ref int numApps, out IntPtr applications);
    public delegate int ADL_ApplicationProfiles_ProfileOfAnApplicationX2_Search_Delegate(string fileName, string path, string version, string area, out IntPtr profile);
    public delegate int ADL_ApplicationProfiles_Profile_Create_Delegate(string area, string profileName, int numProperties, IntPtr properties);
    public delegate int ADL_ApplicationProfiles_ProfileApplication_Assign_Delegate(string fileName, string path, string version, string area, string profileName);
    public delegate int ADL_ApplicationProfiles_RemoveApplication_Delegate(string fileName, string path, string version, string area);
    public delegate int ADL_ApplicationProfiles_Profile_Remove_Delegate(string area, string profileName);

    // Multimedia features
    public delegate int ADL_MMD_List_Get_Delegate(int adapterIndex, out IntPtr list, out int count);

    // Workstation frame lock / genlock
    public delegate int ADL_Workstation_AdapterNumOfGLSyncConnectors_Get_Delegate(int adapterIndex, ref int numConnectors);
    public delegate int ADL_Workstation_DisplayGenlockCapable_Get_Delegate(int adapterIndex, int displayIndex, ref int capable);
    public delegate int ADL_Workstation_DisplayGLSyncMode_Get_Delegate(int adapterIndex, int displayIndex, ref ADLGlSyncMode mode);
    public delegate int ADL_Workstation_DisplayGLSyncMode_Set_Delegate(int adapterIndex, int displayIndex, ADLGlSyncMode mode);
    public delegate int ADL_Workstation_GLSyncGenlockConfiguration_Get_Delegate(int adapterIndex, int connectorIndex, int validMask, ref ADLGLSyncGenlockConfig config);
    public delegate int ADL_Workstation_GLSyncGenlockConfiguration_Set_Delegate(int adapterIndex, int connectorIndex, ADLGLSyncGenlockConfig config);
    public delegate int ADL_Workstation_GLSyncModuleDetect_Get_Delegate(int adapterIndex, int connectorIndex, ref ADLGLSyncModuleID moduleID);
    public delegate int ADL_Workstation_GLSyncModuleInfo_Get_Delegate(int adapterIndex, int connectorIndex, ref int numGPUPorts, ref int numGLSyncPorts, ref int maxSyncDelay, ref int maxSampleRate, out IntPtr portCaps);
    public delegate int ADL_Workstation_GLSyncPortState_Get_Delegate(int adapterIndex, int connectorIndex, int port, int numLEDs, ref ADLGlSyncPortInfo portInfo, out IntPtr ledColors);
    public delegate int ADL_Workstation_GLSyncPortState_Set_Delegate(int adapterIndex, int connectorIndex, ADLGlSyncPortControl portControl);
    public delegate int ADL_Workstation_GLSyncSupportedTopology_Get_Delegate(int adapterIndex, int numSyncModes, IntPtr syncModes, ref int numOutSyncModes, ref IntPtr outSyncModes);
}
