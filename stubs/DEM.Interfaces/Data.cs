// Stand-in for the data of the outside versioned driver-settings contracts (VELVIVEX.DEM.Graphics), with the
// fields and kinds its callers use. Index and count fields are int, bit vectors uint, names string. Kinds that
// the callers name but do not use hold no values.
using System.Collections.Generic;

namespace VELVIVEX.DEM.Graphics
{
    /// <summary>Result codes of the driver-settings calls.</summary>
    public enum NAEM_RESULT
    {
        NAEM_SUCCESS = 0,
        NAEM_FAIL = -1,
        NAEM_NOT_SUPPORTED = -2,
        NAEM_INVALID_PARAMETER = -3,
    }

    /// <summary>Result codes of the device calls.</summary>
    public enum EDeMDevError
    {
        EDMD_NOERROR = 0,
    }

    /// <summary>Feature ids of the display adjustments (IDEMDeviceCommon3Settings_0601).</summary>
    public enum ATOG_COMMON_ADJUST_PARAMETERS
    {
        FC_UNDERSCAN_PERCENTAGE = 1,
        FC_NATIVE_UNDERSCAN_PERCENTAGE = 2,
        FC_NATIVE_UNDERSCAN_SETTINGS = 3,
        FC_BRIGHTNESS = 4,
        FC_CONTRAST = 5,
    }

    /// <summary>Bus the adapter sits on (PRIRETIAAdapterInfoDataStruct.BusType).</summary>
    public enum BUSTYPE
    {
        BUSTYPE_PCI = 0,
        BUSTYPE_AGP = 1,
        BUSTYPE_PCIE = 2,
    }

    /// <summary>Whether a setting call also applies the setting (the last argument of the set calls that take an int).</summary>
    public static class DEM_HelperClasses
    {
        public const int DONOT_EXECUTE = 0;
        public const int EXECUTE = 1;
    }

    /// <summary>Unit of a fan speed (IDEMPMOverdrive5Settings_0703.SetFanSpeed).</summary>
    public enum SpeedType
    {
        PERCENTAGE = 1,
        RPM = 2,
    }

    /// <summary>Events counted by IDEMPMOverdrive5Settings_0709.GetOD5CountOfEvent.</summary>
    public enum ODEventType
    {
        OD_POWER_POLICY_RANGE = 1,
        OD_FAN_POLICY_TABLE = 2,
    }

    /// <summary>Events counted by IDEMPMOverdrive5Settings_0709.GetOD5CountOfEvent.</summary>
    public enum Overdrive5EventType
    {
        PERFLEVELCHANGING_EVENT = 3,
        TEMPERATURECHANGING_EVENT = 4,
    }

    /// <summary>Features switched by IDEMPMOverdrive5Settings_0709.PMSetFeatureSettings.</summary>
    public enum PFIndex
    {
        PF_LOG_LOG_FLAG = 1,
    }

    /// <summary>Features switched by IDEMPMOverdrive5Settings_0709.PMSetFeatureSettings.</summary>
    public enum Overdrive5EventSetting
    {
        OVERDRIVE_EVENT_POLLING_ENABLE = 2,
    }

    /// <summary>Bits of the linearised pixel formats a display takes (DisplayModeDataStruct).</summary>
    public static class DeLinearizedPixelFormatExt
    {
        public const int BIT12 = 1;
        public const int BIT18 = 2;
        public const int BIT24 = 4;
        public const int BIT24DUALEDGE = 8;
    }

    /// <summary>Bus, device and function of an adapter.</summary>
    public struct BDFDataStruct
    {
        public int BusNo;
        public int DriverNo;
        public int FunctionNo;
    }

    /// <summary>One adjustable integer value of a display.</summary>
    public struct AdjustmentDataStruct
    {
        public bool Adjustable;
        public int CurrentValue;
        public int DefaultValue;
        public int MinValue;
        public int MaxValue;
        public int Step;
    }

    /// <summary>One on/off value of a display.</summary>
    public struct SwitchDataStruct
    {
        public bool Adjustable;
        public bool CurrentValue;
        public bool DefaultValue;
    }

    /// <summary>A value chosen from a set, with the set as a bit vector.</summary>
    public struct SelectionDataStruct
    {
        public bool Adjustable;
        public int CurrentValue;
        public int DefaultValue;
        public int SuppportedRangeBitVector;
    }

    public struct DisplayCustomizedModeStruct
    {
        public uint ModeFlag;
        public uint ModeWidth;
        public uint ModeHeight;
        public uint BaseModeWidth;
        public uint BaseModeHeight;
        public uint RefreshRate;
    }

    public struct ComponentVideoDisplayCustomizedModeStruct
    {
        public int modeWidth;
        public int modeHeight;
        public int baseModeWidth;
        public int baseModeHeight;
        public int refreshRate;
    }

    public struct DisplayXDTVModeDataStruct
    {
        public int XRes;
        public int YRes;
        public int RefreshRate;
    }

    public struct DeviceCommon2InfoStruct
    {
        public AdjustmentDataStruct Hue;
        public AdjustmentDataStruct Saturation;
        public AdjustmentDataStruct Temperature;
    }

    public struct DeviceCommon2HDTVModeInfoStruct
    {
        public string ForceModeName;
        public string RefreshRateName;
        public bool Supported;
        public bool Enabled;
    }

    public struct DisplayAdjustDataStruct
    {
        public bool Support;
        public bool FeatureTemporyNotFunction;
        public int CurrentValue;
        public int DefaultValue;
        public int MinValue;
        public int MaxValue;
        public int Step;
    }

    public struct DisplayOptionDataStruct
    {
        public bool FeatureSupported;
        public bool FeatureTemporyNotFunction;
        public bool FeatureEnabled;
        public bool FeatureEnabledDefault;
    }

    public struct DisplayModeDataStruct
    {
        public int ModesSupported;
        public int ModesSupportedTemp;
        public int ModeCurrent;
        public int ModeDefault;
        public bool ModeChangeRequired;
    }

    public struct CRTInfoStruct
    {
        public AdjustmentDataStruct ScreenPosHorizontal;
        public AdjustmentDataStruct ScreenPosVertical;
        public AdjustmentDataStruct ScreenSizeHorizontal;
        public AdjustmentDataStruct ScreenSizeVertical;
        public SwitchDataStruct HorizontalSync;
        public SwitchDataStruct VerticalSync;
        public SwitchDataStruct CompositeSync;
    }

    public struct CRTDisplayLimitsInfoStruct
    {
        public int MaxResolutionX;
        public int MaxResolutionY;
        public int MaxRefreshRate;
        public int UsePRIRETIAOverride;
    }

    /// <summary>What a display reports about itself (DDC).</summary>
    public struct CRTDDCStruct
    {
        public bool Supported;
        public string DisplayName;
        public int MaxResolutionX;
        public int MaxResolutionY;
        public int MaxRefreshRate;
    }

    public struct CRTControllerResolutionInfoStruct
    {
        public int ResolutionX;
        public int ResolutionY;
        public int RefreshRate;
    }

    public struct DFP2InfoSizeAndPosStruct
    {
        public AdjustmentDataStruct ScreenPosHorizontal;
        public AdjustmentDataStruct ScreenPosVertical;
        public AdjustmentDataStruct ScreenSizeHorizontal;
        public AdjustmentDataStruct ScreenSizeVertical;
    }

    public struct DFP2DDCStruct
    {
        public bool Supported;
        public string DisplayName;
        public int MaxResolutionX;
        public int MaxResolutionY;
        public int MaxRefreshRate;
    }

    public struct LCDDDCStruct
    {
        public bool Supported;
        public string DisplayName;
        public int MaxResolutionX;
        public int MaxResolutionY;
        public int MaxRefreshRate;
    }

    public struct CV2InfoSizeAndPosStruct
    {
        public AdjustmentDataStruct ScreenPosHorizontal;
        public AdjustmentDataStruct ScreenPosVertical;
        public AdjustmentDataStruct ScreenSizeHorizontal;
        public AdjustmentDataStruct ScreenSizeVertical;
    }

    public struct TVInfoStruct
    {
        public AdjustmentDataStruct ScreenPosHorizontal;
        public AdjustmentDataStruct ScreenPosVertical;
        public AdjustmentDataStruct ScreenSizeHorizontal;
        public AdjustmentDataStruct ScreenSizeVertical;
        public AdjustmentDataStruct Overscan;
        public AdjustmentDataStruct Contrast;
        public AdjustmentDataStruct Saturation;
        public AdjustmentDataStruct LumaFlickerRemoval;
        public AdjustmentDataStruct DotCrawl;
        public AdjustmentDataStruct FilterControlComp;
        public AdjustmentDataStruct FilterControlSVideo;
        public SwitchDataStruct MultimediaPassThru;
        public SelectionDataStruct VideoFormat;
    }

    public struct TV2InfoStruct
    {
        public AdjustmentDataStruct Contrast;
        public AdjustmentDataStruct Saturation;
        public AdjustmentDataStruct LumaFlickerRemoval;
        public AdjustmentDataStruct DotCrawl;
        public AdjustmentDataStruct FilterControlComp;
        public AdjustmentDataStruct FilterControlSVideo;
        public SwitchDataStruct MultimediaPassThru;
        public SelectionDataStruct VideoFormat;
    }

    public struct TV2InfoSizeAndPosStruct
    {
        public AdjustmentDataStruct ScreenPosHorizontal;
        public AdjustmentDataStruct ScreenPosVertical;
        public AdjustmentDataStruct ScreenSizeHorizontal;
        public AdjustmentDataStruct ScreenSizeVertical;
    }

    public struct TVDisplayLimitsInfoStruct
    {
        public int MaxResolutionX;
        public int MaxResolutionY;
        public int MaxRefreshRate;
    }

    public struct TV2DisplayLimitsInfoStruct
    {
        public int MaxResolutionX;
        public int MaxResolutionY;
        public int MaxRefreshRate;
    }

    public struct PRIRETIAAdapterInfoDataStruct
    {
        public int FamilyID;
        public int DeviceID;
        public uint BusType;
        public int CurrentAGPSpeed;
        public int SupportedAGPSpeed;
        public int CurrentPCIELaneWidth;
        public int MaxPCIELaneWidth;
        public int CoreClock;
        public int MemoryClock;
        public long MemorySize;
        public string MemoryTypeString;
        public string DriverPath;
        public int NBVendorID;
        public int NBDeviceID;
        public int SBVendorID;
        public int SBDeviceID;
        public string VideoBIOSDate;
        public string VideoBIOSPartNumber;
        public string VideoBIOSVersion;
    }

    /// <summary>One red, green and blue entry of a gamma ramp.</summary>
    public struct RGBTRPL16
    {
        public ushort RgbtRed;
        public ushort RgbtGreen;
        public ushort RgbtBlue;
        public ushort Reserved;
    }

    public struct ControllerGamma16Data
    {
        public uint UlFlags;
        public RGBTRPL16[] TriGamma16;
    }

    public struct OverlayDataStruct
    {
        public int OverlayItemIndex;
        public bool OverlayAdjustable;
        public int CurrentValue;
        public int DefaultValue;
        public int MinValue;
        public int MaxValue;
    }

    public struct MMVideoDataStruct
    {
        public int VideoItemIndex;
        public bool VideoAdjustable;
        public uint Enable;
        public float CurrentValue;
        public float DefaultValue;
        public float MinValue;
        public float MaxValue;
        public float Step;
    }

    public struct MMVideoSetDataStruct
    {
        public int VideoItemIndex;
        public bool Enabled;
        public float CurrentValue;
    }

    public struct MMDeIntLacingDataStruct
    {
        public int CurrentMethod;
        public int NoOfProperties;
        public VELVIVEX.DEM.Graphics.Device.I0706.MMDeIntLacingPropertyStruct[] DeIntLacingProperties;
    }

    public struct MMVideoCapsStruct
    {
        public uint ValidFields;
        public uint DeinterlaceCaps;
        public uint PostProcessingCaps;
        public uint ColorManagementCaps;
        public uint CSCCaps;
        public uint OTMCaps;
    }

    public struct MMVideoGenericCapsStruct
    {
        public uint ValidFields;
        public uint GenericCaps;
    }

    public struct MMFeatureDataStruct_0601
    {
    }

    /// <summary>Kinds of the video data: the bits of MMVideoDataStruct.Enable in flagList.</summary>
    public static class VideoDataStruct
    {
        public enum valueList
        {
        }

        public enum flagList
        {
            FLAG_DEF = 0x1,
            FLAG_CUR = 0x2,
        }

        public enum flagValueList
        {
        }
    }

    /// <summary>Kinds of the video capabilities.</summary>
    public static class VideoCaps
    {
        public enum DeinterlaceCaps
        {
        }

        public enum DxvaMode
        {
        }

        public enum DxvaSettings
        {
        }
    }

    /// <summary>Kinds of the video playback data.</summary>
    public static class MMPlaybackData
    {
        public enum orders
        {
        }

        public enum routine
        {
        }

        public enum stereo3d
        {
        }

        public enum rendering
        {
        }

        public enum colour
        {
        }

        public enum display
        {
        }
    }

    public struct MultiVPUInfoStruct
    {
        public bool Supported;
        public int DeviceIndex;
        public int State;
        public bool CurrentStatus;
        public bool DefaultStatus;
        public int CurrentSlaveIndex;
        public int DefaultSlaveIndex;
        public int[] PossibleMasters;
        public int[] PossibleSlaves;
        public int MaxPipes;
        public int MaxBanks;
        public int MaxFBSize;
        public int MaxVisFBSize;
    }

    /// <summary>One set of slave adapters that can work with a master.</summary>
    public struct SlaveComboStruct
    {
        public List<int> AdapterIndexList;
        public bool SubSupported;
        public bool SubState;
        public int SubErrorCode;
    }

    public struct QuadVPUInfoStruct
    {
        public bool Supported;
        public bool CurrentState;
        public int ErrorCode;
        public List<int> CurrentSlaveIndexList;
        public List<SlaveComboStruct> PossibleSlaveCombinations;
    }

    /// <summary>The range of one Overdrive parameter.</summary>
    public struct ODParameterRange
    {
        public int Min;
        public int Max;
        public int Step;
    }

    public struct ODParameters
    {
        public ODParameterRange CoreClockRange;
        public ODParameterRange MemoryClockRange;
        public ODParameterRange CoreVoltageRange;
    }

    public struct ODPerformanceLevel
    {
        public int CoreClock;
        public int MemoryClock;
        public int CoreVoltage;
    }

    public struct FanSpeedInfo
    {
        public int speedType;
        public bool ReadSupport;
        public bool WriteSupport;
        public int SpeedControlMode;
        public int CurrentSpeed;
        public int DefaultSpeed;
        public int MinSpeed;
        public int MaxSpeed;
    }
}

namespace VELVIVEX.DEM.Graphics.Device.I0706
{
    /// <summary>One de-interlacing method and whether the adapter has it.</summary>
    public struct MMDeIntLacingPropertyStruct
    {
        public int DeIntMethod;
        public bool Supported;
    }
}
