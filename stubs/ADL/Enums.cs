// Stand-in for the result codes, enumerations and flag sets of the vendor's display library
// VELVIVEX.ADL, with the members its callers name. Values are those the callers rely on (0 is OK,
// -8 is "not supported", 2 asks for a mode switch).
namespace VELVIVEX.ADL
{
    using System;

    /// <summary>Result codes as plain integers, compared with the int the functions return.</summary>
    public static class ADLStatus
    {
        public const int ADL_OK = 0;
        public const int ADL_ERR = -1;
        public const int ADL_ERR_INVALID_PARAM = -3;
        public const int ADL_ERR_INVALID_ADL_IDX = -5;
        public const int ADL_ERR_INVALID_DISPLAY_IDX = -7;
        public const int ADL_ERR_NOT_SUPPORTED = -8;
        public const int ADL_ERR_NULL_POINTER = -9;
        public const int ADL_ERR_NOT_FOUND = -15;
    }

    public static class ADLConstants
    {
        public const int ADL_OK = ADLStatus.ADL_OK;
        public const int ADL_TRUE = 1;
        public const int ADL_FALSE = 0;
    }

    public static class ADLReturn
    {
        public const int ADL_OK = ADLStatus.ADL_OK;
    }

    public static class ADL_Defs
    {
        public const int ADL_OK = ADLStatus.ADL_OK;
    }

    public enum ADLResults
    {
        ADL_SUCCESS = ADLStatus.ADL_OK,
        ADL_ERR = ADLStatus.ADL_ERR,
    }

    public enum ADL_Status
    {
        ADL_OK = ADLStatus.ADL_OK,
        ADL_ERR = ADLStatus.ADL_ERR,
    }

    public enum ADL_STATUS
    {
        ADL_OK = ADLStatus.ADL_OK,
        ADL_ERR = ADLStatus.ADL_ERR,
    }

    /// <summary>
    /// The Overdrive 5 generation, as callers compare it with their own version enumeration, whose
    /// first member (0) is Overdrive 5.
    /// </summary>
    public enum ADLOverdriveVersion
    {
        ADL_OD5 = 0,
    }

    public enum ADLOD5Version
    {
        OD5Version_1_x = ADLOverdriveVersion.ADL_OD5,
    }

    public enum ADLAMDEngineOverDriveVersion
    {
        OD_VERSION_5 = ADLOverdriveVersion.ADL_OD5,
    }

    /// <summary>Bits of ADLOD6Capabilities.Capabilities.</summary>
    [Flags]
    public enum ADL_OD6_CAPABILITY
    {
        ADL_OD6_CAPABILITY_SCLK_CUSTOMIZATION = 1,
        ADL_OD6_CAPABILITY_MCLK_CUSTOMIZATION = 2,
        ADL_OD6_CAPABILITY_GPU_ACTIVITY_MONITOR = 4,
        ADL_OD6_CAPABILITY_AUTO_OVERDRIVE_ENABLED = 8,
    }

    /// <summary>Bits of ADLOD6CapabilitiesEx.Capabilities.</summary>
    [Flags]
    public enum OD6FeatureCaps
    {
        OD6_FEATURE_CAP_SET_CLOCK_SUPPORTED = 1,
        OD6_FEATURE_CAP_CHANGE_MEMORY_CLOCK_SUPPORTED = 2,
        OD6_FEATURE_CAP_POWER_LIMIT_SUPPORTED = 4,
        OD6_FEATURE_CAP_THERMAL_LIMIT_UNLOCK_SUPPORTED = 8,
    }

    [Flags]
    public enum ADLODParameterFlagDefs
    {
        ADLOD6_SUPPORTED_PERFORMANCE = 1,
    }

    /// <summary>Which set of performance levels ADL_Overdrive6_StateInfo_Get reads.</summary>
    public enum ADL_OD6_GETSTATEINFO_TYPE
    {
        ADL_OD6_GETSTATEINFO_DEFAULT_PERFORMANCE = 1,
        ADL_OD6_GETSTATEINFO_CUSTOM_PERFORMANCE = 2,
    }

    public enum ADLOD6StateType
    {
        ADLOD6StateTypeDefault = ADL_OD6_GETSTATEINFO_TYPE.ADL_OD6_GETSTATEINFO_DEFAULT_PERFORMANCE,
    }

    /// <summary>State types of the gaming (percentage) overdrive calls: the GET types read, SET writes.</summary>
    public enum OD6PARAMTYPE
    {
        ODNORMALACTIVITY_GET_OPTIMAL = ADL_OD6_GETSTATEINFO_TYPE.ADL_OD6_GETSTATEINFO_DEFAULT_PERFORMANCE,
        ODN_GAMING_GET = ADL_OD6_GETSTATEINFO_TYPE.ADL_OD6_GETSTATEINFO_CUSTOM_PERFORMANCE,
        ODN_GAMING_SET = 3,
    }

    public enum ADL_OD6_THERMAL_LIMIT_TYPE
    {
        ADL_OD6_THERMAL_LIMIT_TYPE_GPU = 0,
    }

    [Flags]
    public enum ADL_OD6_FANCTRL
    {
        ADL_OD6_FANCTRL_SPEED_TYPE_PERCENT = 1,
        ADL_OD6_FANCTRL_SPEED_TYPE_RPM = 2,
    }

    public enum ADL_OVERDRIVE_FANCTRL
    {
        ADL_OD_FANCTRL_SPEED_TYPE_PERCENT = 1,
        ADL_OD_FANCTRL_SPEED_TYPE_RPM = 2,
    }

    public enum ADLProfilePropertyType
    {
        ADL_PT_STRING = 0,
    }

    public enum ADAPTER_ROLE
    {
        NONE = 0,
        DISPLAY = 1,
        RENDER = 2,
        MIXED = 3,
    }

    public enum CROSSDISPLAY_STATE
    {
        NONE = 0,
        ENABLED = 1,
    }

    public enum GLSYNC_PORT
    {
        UNKNOWN = 0,
        BNC = 1,
        RJ45_PORT1 = 2,
        RJ45_PORT2 = 3,
        ADL_GLSYNC_PORT_UNKNOWN = UNKNOWN,
        ADL_GLSYNC_PORT_BNC = BNC,
        ADL_GLSYNC_PORT_RJ45PORT1 = RJ45_PORT1,
        ADL_GLSYNC_PORT_RJ45PORT2 = RJ45_PORT2,
    }

    public enum GLSYNC_PORTSTATE
    {
        UNDEFINED = 0,
        IDLE = 2,
        INPUT = 3,
        OUTPUT = 4,
        BISTATE = 5,
        DISABLE = 6,
        ADL_GLSYNC_PORT_UNKNOWN = UNDEFINED,
        ADL_GLSYNC_PORT_INPUT = INPUT,
        ADL_GLSYNC_PORT_OUTPUT = OUTPUT,
        ADL_GLSYNC_PORT_BISTATE = BISTATE,
        ADL_GLSYNC_PORT_DISABLE = DISABLE,
    }

    public enum GLSYNC_PORTCNTL
    {
        NONE = 0,
        INPUT = 1,
        OUTPUT = 2,
        ADL_GLSYNC_PORTCNTL_INPUT = INPUT,
        ADL_GLSYNC_PORTCNTL_OUTPUT = OUTPUT,
    }

    public enum GLSYNC_LEDCOLOR
    {
        NOLIGHT = 0,
        GREEN = 1,
        YELLOW = 2,
        RED = 3,
        FLASH_GREEN = 4,
        ADL_GLSYNC_LEDCOLOR_BLACK = NOLIGHT,
        ADL_GLSYNC_LEDCOLOR_GREEN = GREEN,
        ADL_GLSYNC_LEDCOLOR_ORANGE = YELLOW,
        ADL_GLSYNC_LEDCOLOR_FLASH_GREEN_ONCE = FLASH_GREEN,
        ADL_GLSYNC_LEDCOLOR_FLASH_ORANGE_ONCE = 5,
        ADL_GLSYNC_LEDCOLOR_UNKNOWN = 6,
    }

    [Flags]
    public enum GLSYNC_SIGNALTYPE
    {
        UNDEFINED = 0,
        SYNC_LEVEL_TTL = 0x1,
        SIGNALTYPE_CUSTOM = 0x2,
        SIGNALTYPE_TEST = 0x4,
        ADL_GLSYNC_SIGNAL_UNKNOWN = UNDEFINED,
        ADL_GLSYNC_SIGNAL_TTL = SYNC_LEVEL_TTL,
        ADL_GLSYNC_SIGNAL_HDTV_720P_50Hz = 0x10,
        ADL_GLSYNC_SIGNAL_HDTV_1080P_50Hz = 0x20,
        ADL_GLSYNC_SIGNAL_HDTV_1080P_60Hz = 0x40,
        ADL_GLSYNC_SIGNAL_HDTV_1080I_50Hz = 0x80,
        ADL_GLSYNC_SIGNAL_HDTV_1080I_60Hz = 0x100,
        ADL_GLSYNC_SIGNAL_STSC = 0x200,
        ADL_GLSYNC_SIGNAL_SDPALSECAM_50Hz = 0x400,
        ADL_GLSYNC_SIGNAL_SDPALSECAM_60Hz = 0x800,
        ADL_GLSYNC_SIGNAL_SELECT_VIDEO = 0x1000,
    }

    public enum GLSYNC_SIGNALCNTL
    {
        UNDEFINED = 0x100,
        FREERUN = 0x101,
        GPUPORT1 = 0x102,
        GPUPORT2 = 0x103,
    }

    public enum GLSYNC_SCANRATECOEFF
    {
        UNDEFINED = 0,
        ONE = 1,
        GLSYNC_SCANRATECOEFF_1 = 1, GLSYNC_SCANRATECOEFF_2, GLSYNC_SCANRATECOEFF_3, GLSYNC_SCANRATECOEFF_4,
        GLSYNC_SCANRATECOEFF_5, GLSYNC_SCANRATECOEFF_6, GLSYNC_SCANRATECOEFF_7, GLSYNC_SCANRATECOEFF_8,
        GLSYNC_SCANRATECOEFF_9, GLSYNC_SCANRATECOEFF_10, GLSYNC_SCANRATECOEFF_11, GLSYNC_SCANRATECOEFF_12,
        GLSYNC_SCANRATECOEFF_13, GLSYNC_SCANRATECOEFF_14, GLSYNC_SCANRATECOEFF_15, GLSYNC_SCANRATECOEFF_16,
        ADL_GLSYNC_SCANRATECOEFF_1x1 = 1, ADL_GLSYNC_SCANRATECOEFF_5x4, ADL_GLSYNC_SCANRATECOEFF_4x3,
        ADL_GLSYNC_SCANRATECOEFF_18x13, ADL_GLSYNC_SCANRATECOEFF_15x11, ADL_GLSYNC_SCANRATECOEFF_16x11,
        ADL_GLSYNC_SCANRATECOEFF_14x11, ADL_GLSYNC_SCANRATECOEFF_3x2, ADL_GLSYNC_SCANRATECOEFF_8x5,
        ADL_GLSYNC_SCANRATECOEFF_5x3, ADL_GLSYNC_SCANRATECOEFF_9x5, ADL_GLSYNC_SCANRATECOEFF_16x9,
        ADL_GLSYNC_SCANRATECOEFF_64x27, ADL_GLSYNC_SCANRATECOEFF_21x10, ADL_GLSYNC_SCANRATECOEFF_25x12,
        ADL_GLSYNC_SCANRATECOEFF_32x9,
    }

    public enum GLSYNC_SYNCFIELD
    {
        UNDEFINED = 0,
        BOTH = 1,
        GLSYNC_SYNCFIELD_TO_F1 = 2,
        GLSYNC_SYNCFIELD_TO_F2 = 3,
    }

    public enum GLSYNC_TRIGGEREDGE
    {
        GLSYNC_TRIGGEREDGE_NONE = 0,
        GLSYNC_TRIGGEREDGE_RISING = 1,
        GLSYNC_TRIGGEREDGE_FALLING = 2,
        GLSYNC_TRIGGEREDGE_BOTH = 3,
        FALL = GLSYNC_TRIGGEREDGE_FALLING,
    }

    [Flags]
    public enum GLSYNC_CONFIGMASK
    {
        NONE = 0,
        SIGNALSOURCE = 0x1,
        SYNCFIELD = 0x2,
        SAMPLERATE = 0x4,
        SYNCDELAY = 0x8,
        TRIGGEREDGE = 0x10,
        SCANRATECOEFF = 0x20,
        ENABLE_SIGNALSOURCE = SIGNALSOURCE,
        ENABLE_SYNCFIELD = SYNCFIELD,
        ENABLE_MAXSYNCDELAY = SYNCDELAY,
        ENABLE_TRIGGEREDGE = TRIGGEREDGE,
        ENABLE_SCANRATECOEFF = SCANRATECOEFF,
        ADL_GLSYNC_CONFIGMASK_SIGNALSOURCE = SIGNALSOURCE,
        ADL_GLSYNC_CONFIGMASK_SYNCFIELD = SYNCFIELD,
        ADL_GLSYNC_CONFIGMASK_SAMPLERATE = SAMPLERATE,
        ADL_GLSYNC_CONFIGMASK_SYNCDELAY = SYNCDELAY,
        ADL_GLSYNC_CONFIGMASK_TRIGGEREDGE = TRIGGEREDGE,
        ADL_GLSYNC_CONFIGMASK_SCANRATECOEFF = SCANRATECOEFF,
    }

    [Flags]
    public enum GLSYNC_MODECNTL
    {
        NONE = 0,
        TIMING = 0x1,
        TIMINGSERVER = 0x2,
        UNBIND = 0x4,
        ADL_GLSYNC_MODECNTL_NONE = NONE,
    }

    [Flags]
    public enum GLSYNC_MODECNTL_STATUS
    {
        UNLOCKED = 0,
        LOCKED = 0x1,
        IS_SYNCED = LOCKED,
        NEED_MODE_CHANGE = 0x2,
        ADL_GLSYNC_MODECNTL_STATUS_GENLOCK = LOCKED,
    }

    public enum GLSYNC_PORT_SIGNAL_SOURCE
    {
        SIGNALSOURCE_NONE = GLSYNC_SIGNALCNTL.UNDEFINED,
        SIGNALSOURCE_EXTSYNC = 0x200,
        SIGNALSOURCE_EXTSYNC2 = 0x201,
        SIGNALSOURCE_EXTSYNC3 = 0x202,
    }
}
