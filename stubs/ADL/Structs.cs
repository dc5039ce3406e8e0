// Stand-in for the data structures of the vendor's display library VELVIVEX.ADL, with the fields
// its callers read and write. They are sequential so that callers can marshal arrays of them to and
// from the buffers the functions hand out; fixed arrays have the sizes the callers index.
namespace VELVIVEX.ADL
{
    using System;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLDisplayID
    {
        public int DisplayLogicalIndex;
        public int DisplayPhysicalIndex;
        public int DisplayLogicalAdapterIndex;
        public int DisplayPhysicalAdapterIndex;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct ADLDisplayInfo
    {
        public ADLDisplayID DisplayID;
        /// <summary>Controller (desktop target) driving the display, -1 when it is not mapped.</summary>
        public int DisplayControllerIndex;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = ADL.ADL_MAX_PATH)]
        public string DisplayName;
        /// <summary>0 monitor, 1 television, 3 digital flat panel.</summary>
        public int DisplayType;
        /// <summary>2 S-Video, 3 analog, 4 digital.</summary>
        public int DisplayOutputType;
        /// <summary>Which ADL_DISPLAY_DISPLAYINFO_* bits of DisplayInfoValue are valid.</summary>
        public int DisplayInfoMask;
        public int DisplayInfoValue;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLMode
    {
        public int AdapterIndex;
        public ADLDisplayID DisplayID;
        public int XPos;
        public int YPos;
        public int XRes;
        public int YRes;
        public int ColourDepth;
        public float RefreshRate;
        public int Orientation;
        public int ModeFlag;
        public int ModeValue;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLDisplayMap
    {
        public int DisplayMapIndex;
        public ADLMode ADLMode;
        public int DisplayMapValue;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLDisplayTarget
    {
        public ADLDisplayID DisplayID;
        public int DisplayMapIndex;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLPossibleMapping
    {
        public int DisplayIndex;
        public int DisplayControllerIndex;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLAdapterDisplayCap
    {
        public int iAdapterDisplayCapValue;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct ADLAdapterInfo
    {
        public int AdapterIndex;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = ADL.ADL_MAX_PATH)]
        public string UDID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = ADL.ADL_MAX_PATH)]
        public string AdapterName;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct ADLAdapterLocationPath
    {
        public int AdapterIndex;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = ADL.ADL_MAX_PATH)]
        public string LocationPath;
    }

    /// <summary>PCI bus, device and function number of an adapter.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ADLBDF
    {
        public int BusID;
        public int DriverID;
        public int FunctionID;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct XDAdapterInfoArray
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ADL.ADL_MAX_ADAPTERS)]
        public int[] XDAdapterInfo;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLDisplayProperty
    {
        public int iSize;
        public int iPropertyType;
        public int iCurrent;
        public int iDefault;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLSplitDisplayCaps
    {
        public int AdapterIndex;
        public ADLDisplayID DisplayID;
        public int SplitDisplayCapsValue;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLSplitDisplayState
    {
        public int AdapterIndex;
        public ADLDisplayID DisplayID;
        public int SplitDisplayStateValue;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLSplitDisplayMode
    {
        public int AdapterIndex;
        public ADLDisplayID DisplayID;
        public int SplitDisplayModeValue;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLSplitDisplayType
    {
        public int AdapterIndex;
        public ADLDisplayID DisplayID;
        public int SplitDisplayTypeValue;
    }

    /// <summary>One application known to the profiles: every field is a UTF-16 string the caller frees with ADL_Main_Memory_Free.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ADLApplicationRecord
    {
        public IntPtr Title;
        public IntPtr FileName;
        public IntPtr PathName;
        public IntPtr Version;
        public IntPtr Area;
        public IntPtr ProfileName;
        public IntPtr Notes;
    }

    /// <summary>One property of a profile to create.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ADLPropertyRecordCreate
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string PropertyName;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string PropertyValue;
        public ADLProfilePropertyType Type;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLFPSSettingsInput
    {
        public int iGlobalSettings;
        public int iACFPSCurrent;
        public int iDCFPSCurrent;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLFPSSettingsOutput
    {
        public int iACFPSEnabled;
        public int iDCFPSEnabled;
        public int iACFPSCurrent;
        public int iDCFPSCurrent;
        public int iACFPSMaximum;
        public int iACFPSMinimum;
        public int iDCFPSMaximum;
        public int iDCFPSMinimum;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct ADLFeatureName
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string FeatureName;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLFeatureCaps
    {
        public ADLFeatureName Name;
        public int iGroupID;
        public int iVisualID;
        public int iPageID;
        public int iFeatureMask;
        public int iFeatureProperties;
        public int iControlType;
        public int iControlStyle;
        public int iAdjustmentType;
        public int iAdjustmentStyle;
        public int bDefault;
        public int iMin;
        public int iMax;
        public int iStep;
        public int iDefault;
        public float fMin;
        public float fMax;
        public float fStep;
        public float fDefault;
        public int EnumMask;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLFeatureValues
    {
        public ADLFeatureName Name;
        public int bCurrent;
        public int iCurrent;
        public float fCurrent;
        public int EnumStates;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLODParameterRange
    {
        public int iMin;
        public int iMax;
        public int iStep;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLPowerControlInfo
    {
        public int iMinValue;
        public int iMaxValue;
        public int iStepValue;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLOD6ParameterRange
    {
        public int Min;
        public int Max;
        public int Step;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLOD6Capabilities
    {
        /// <summary>ADL_OD6_CAPABILITY bits.</summary>
        public int Capabilities;
        public int SupportedStates;
        public int NumberOfPerformanceLevels;
        public ADLOD6ParameterRange CoreClockRange;
        public ADLOD6ParameterRange MemoryClockRange;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLOD6CapabilitiesEx
    {
        /// <summary>Capabilities bit: the clock and fan heat map is available.</summary>
        public const int ADLOD6Capabilities_HeatardMap_Supported = 0x10;

        /// <summary>OD6FeatureCaps bits, plus ADLOD6Capabilities_HeatardMap_Supported and the fan RPM bit 0x80.</summary>
        public int Capabilities;
        public int SupportedStates;
        public ADLOD6ParameterRange EngineClockPercent;
        public ADLOD6ParameterRange MemoryClockPercent;
        public ADLOD6ParameterRange PowerControlPercent;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLOD6PerformanceLevel
    {
        public int CoreClock;
        public int MemoryClock;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLOD6StateInfo
    {
        public int NumberOfPerformanceLevels;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ADL.ADL_OD6_MAX_PERFORMANCE_LEVELS)]
        public ADLOD6PerformanceLevel[] PerformanceLevels;
    }

    /// <summary>Clock and power offsets of the gaming state, in percent of the default.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ADLOD6StateEx
    {
        public int EngineClockPercent;
        /// <summary>A value outside the card's range leaves the memory clock to the absolute levels.</summary>
        public uint MemoryClockPercent;
        public int PowerControlPercent;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLOD6CurrentStatus
    {
        public int CoreClock;
        public int MemoryClock;
        public int ActivityPercent;
        public int CurrentPerformanceLevel;
        public int CurrentBusSpeed;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLOD6ThermalControllerCaps
    {
        public int Capabilities;
        public int FanMinPercent;
        public int FanMaxPercent;
        public int FanMinRPM;
        public int FanMaxRPM;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLOD6FanSpeedInfo
    {
        public int SpeedType;
        public int FanSpeedPercent;
        public int FanSpeedRPM;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLOD6FanSpeedValue
    {
        public ADL_OD6_FANCTRL SpeedType;
        public int FanSpeed;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLGLSyncModuleID
    {
        public int ModuleID;
        public int GlSyncGPUPort;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLGLSyncPortCaps
    {
        public GLSYNC_PORT PortType;
        public int NumOfLEDs;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLGLSyncPortCapsArray
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ADL.ADL_MAX_GLSYNC_PORTS)]
        public ADLGLSyncPortCaps[] ADLGLSyncPortsCaps;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLGLSyncGenlockConfig
    {
        public GLSYNC_CONFIGMASK ValidMask;
        public int SyncDelay;
        public int SignalSource;
        public int SampleRate;
        public GLSYNC_SYNCFIELD SyncField;
        public GLSYNC_TRIGGEREDGE TriggerEdge;
        public GLSYNC_SCANRATECOEFF ScanRateCoeff;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLGlSyncPortInfo
    {
        public GLSYNC_PORT PortType;
        public int NumOfLEDs;
        public GLSYNC_PORTSTATE PortState;
        public int Frequency;
        public GLSYNC_SIGNALTYPE SignalType;
        public int SignalSource;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLGlSyncPortControl
    {
        public GLSYNC_PORT PortType;
        public GLSYNC_PORTCNTL ControlVector;
        public int SignalSource;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLGlSyncMode
    {
        public GLSYNC_MODECNTL ControlVector;
        public GLSYNC_MODECNTL_STATUS StatusVector;
        public int GLSyncConnectorIndex;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ADLGlSyncMode2
    {
        public GLSYNC_MODECNTL ControlVector;
        public GLSYNC_MODECNTL_STATUS StatusVector;
        public int GLSyncConnectorIndex;
        public int DisplayIndex;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct GlSyncLEDInfoArray
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ADL.ADL_MAX_GLSYNC_PORT_LEDS)]
        public GLSYNC_LEDCOLOR[] GlSyncLEDsInfo;
    }
}
