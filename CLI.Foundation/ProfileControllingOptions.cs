namespace VELVIVEX.CLI.Foundation
{
    using VELVIVEX.LOG.Foundation;
    using System;

    /// <summary>
    /// Bit flags; UserLogon | Named gives 0x5, and None sets no bit.
    /// </summary>
    [Flags]
    public enum ProfileControllingOptions
    {
        None = 0x0
        , UserLogon = 0x1
        , Named = 0x4
        , PlatformFeature1 = UserLogon | Named
        , PlatformFeature2 = UserLogon | Named
        // The graphics caste's features (CLI.Caste.Graphics.Shared).
        , IsAProfileControlling = UserLogon | Named
        , Application = 0x8
        , Global = 0x10
        , FeatureUsability = 0x20
        , ControlValues = 0x40
        , SaveAfterUpdate = 0x80
        , UpdatesProfileControlling = 0x100
        , Locked_ValueComesFromDefault = 0x200
        , Minimal = 0x400
        , SLSMapping = 0x800
        , DefinedSLSMaps = 0x1000
        , ProfileControlsExtension = 0x2000
        // Kept out of profiles: neither saved nor restored.
        , DoNotSaveOrRestore = None
        , Undefined = None
        , ProfileControllable = UserLogon | Named
        // What a writeable is controlled by unless it says otherwise (Writeable.ProfileControlling).
        , Default = UserLogon | Named
        // Kept in named profiles only, not restored at logon.
        , ProfileOnly = Named
        // The notebook panel's features (CLI.Aspect.DeviceLCD.Graphics.Shared): kept in profiles, or
        // left to the panel itself (hardware) and kept out of them.
        , AspectControlled = UserLogon | Named
        , HardAssetControlled = None
        // HydraVision's names for an aspect that no profile controls.
        , none = None
        , NOT_APPLICABLE = None
        , Engineering = None
        // The multi-GPU and workstation aspects' names: kept in profiles, or not at all.
        , NeedsSetting = ProfileControllable, isOverrule = ProfileControllable, isStandalone = ProfileControllable
        , AnInputProfile = ProfileControllable, AnOutputProfile = ProfileControllable
        , REOPEN_AND_DEFAULT_VIRTUAL_ADAPTER_WRITE_AND_READ = ProfileControllable, STICKY_AND_DEFAULT_VIRTUAL_ADAPTER_WRITE_AND_READ = ProfileControllable
        , NONE = None, Unknown = None, UnControlled = None, Driver = None
        // The information aspects' names for an aspect that no profile controls.
        , NotApplicable = None
        , Ignore = None
        // The Fuel and platform aspects' names for a feature no profile controls (the driver or the runtime does).
        , NotControlled = None
        , doesntControlProfiles = None
        , eNone = None
        , eAllotted_Driver = None
        , Custom_MawsNone_NoFile = None
    }
}
