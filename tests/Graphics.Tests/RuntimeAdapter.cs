/*
 * Builds one graphics adapter state the way the Graphics runtime holds it, so tests can read and
 * write its values directly. The constructor hands a TestAdapter and three empty working lists to
 * the SGraphicsAdapter constructor. That constructor fills every Tracking and Secured field
 * through out parameters. The constructor then points the TestAdapter back at the finished state.
 * TestAdapter answers Get and GetSAdapter with that state and turns every other call into a no-op
 * or a fixed false, null or empty result, so nothing put through it is stored or notified.
 */
using System.Collections;
using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace Graphics.Tests
{
    /// <summary>
    /// The runtime's side of one adapter, as the Graphics runtime holds it: the adapter state it
    /// serves, the values only it writes, and the working lists of displays, modes and mappings.
    /// </summary>
    internal sealed class RuntimeAdapter
    {
        /// <summary>
        /// Created by its initializer before the constructor body runs, so it already exists when
        /// it is passed to SGraphicsAdapter; its S field stays null until the last line of the
        /// constructor.
        /// </summary>
        public readonly TestAdapter Adapter = new TestAdapter();
        /// <summary>
        /// Field initializers run before the constructor body, so this list and the two below are
        /// non-null, empty instances when they reach SGraphicsAdapter; readonly keeps each field
        /// bound to that same list object for the life of this instance.
        /// </summary>
        public readonly List<DisplayInfo> AvailableDisplays = new List<DisplayInfo>();
        public readonly List<ModeInfo> ModeList = new List<ModeInfo>();
        /// <summary>
        /// A list of integer lists; like the two above it starts empty, and only its contents can
        /// change, never which list the field refers to.
        /// </summary>
        public readonly List<List<int>> ControllerPossibleMappingList = new List<List<int>>();
        /// <summary>
        /// Assigned once, in the constructor, to the state built from the fields around it; after
        /// construction it is the same object TestAdapter.S refers to.
        /// </summary>
        public readonly SGraphicsAdapter S;

        /// <summary>
        /// Not initialized here: the SGraphicsAdapter constructor must assign this and every
        /// Secured field below through its out parameters, since C# requires out arguments to be
        /// assigned before the call returns.
        /// </summary>
        public Tracking HasChanges;
        public Tracking HasUpdated;
        /// <summary>
        /// These fields are declared in the order they are passed to SGraphicsAdapter, and out
        /// arguments match by position, not name, so a new field must go in at the matching place
        /// in both lists; being public and not readonly, any holder of this object can replace one
        /// after construction.
        /// </summary>
        public Secured<int, Value_int> SurfaceIndex;
        public Secured<bool, Value_bool> Active;
        public Secured<bool, Value_bool> Present;
        public Secured<Usability, Value_Usability> Usability;
        public Secured<int, Value_int> OsAdapterIndex;
        public Secured<BDF, Value_BDF> Bdf;
        public Secured<string, Value_string> DispDeviceName;
        public Secured<string, Value_string> AdapterName;
        public Secured<string, Value_string> DeviceID;
        public Secured<string, Value_string> MemoryType;
        public Secured<string, Value_string> MemorySize;
        public Secured<string, Value_string> DriverPath;
        public Secured<string, Value_string> SupportedBusType;
        public Secured<string, Value_string> CurrentBusType;
        public Secured<string, Value_string> CurrentBusSpeed;
        public Secured<string, Value_string> CoreClock;
        public Secured<string, Value_string> MemoryClock;
        public Secured<string, Value_string> TotalMemoryBandwidth;
        public Secured<bool, Value_bool> PriretiaSpecific;
        public Secured<bool, Value_bool> IsWorkstation;
        public Secured<bool, Value_bool> IsHeadless;
        public Secured<bool, Value_bool> IsFireMV;
        public Secured<bool, Value_bool> IsGPUTypeFusion;
        public Secured<bool, Value_bool> IsMGPUDisplaySupported;
        public Secured<bool, Value_bool> IsLDADisplayCapable;
        public Secured<bool, Value_bool> Linked;
        public Secured<int, Value_int> ControllerCount;
        public Secured<int, Value_int> MaxNumOfExtendedDesktops;
        public Secured<int, Value_int> MaxNumOfCloneDisplaysInOneDesktop;
        public Secured<XGPPlatform, Value_XGPPlatform> XgpPlatform;
        public Secured<List<int>, Value_intList> AssociatedAllAdapters;
        public Secured<Usability, Value_Usability> UsabilityDisplaysManager;
        public Secured<Usability, Value_Usability> UsabilityDisplaysManagerExtended;
        public Secured<Usability, Value_Usability> UsabilityDisplaysManagerClone;
        public Secured<Usability, Value_Usability> UsabilityDisplaysManagerStretch;
        public Secured<Usability, Value_Usability> UsabilityDisplaysManagerRotation;
        public Secured<Usability, Value_Usability> UsabilityGDIRotation;
        public Secured<Usability, Value_Usability> UsabilityInfoCentre;
        public Secured<Usability, Value_Usability> UsabilityWelcome;
        public Secured<Usability, Value_Usability> UsabilityLanviNex;
        public Secured<Usability, Value_Usability> UsabilityDisplayDPMSTInfoList;
        public Secured<DisplayDPMSTInfoList, Value_DisplayDPMSTInfoList> DisplayDPMSTInfoList_Current;
        public Secured<Usability, Value_Usability> UsabilityActive;
        public Secured<bool, Value_bool> Active_Current;
        public Secured<bool, Value_bool> Active_Default;
        public Secured<Usability, Value_Usability> UsabilityPrimary;
        public Secured<bool, Value_bool> Primary_Current;
        public Secured<bool, Value_bool> Primary_Default;
        public Secured<Usability, Value_Usability> UsabilityMode;
        public Secured<ModeInfo, Value_ModeInfo> Mode_Current;
        public Secured<ModeInfo, Value_ModeInfo> Mode_Default;
        public Secured<Usability, Value_Usability> UsabilityMapping;
        public Secured<MapInfo, Value_MapInfo> Mapping_Current;
        public Secured<MapInfo, Value_MapInfo> Mapping_Default;
        public Secured<Usability, Value_Usability> UsabilityCrossDisplay;
        public Secured<List<int>, Value_PossibleDisplayOrRenderAdaptersList> PossibleDisplayAdaptersList_Current;
        public Secured<List<int>, Value_PossibleDisplayOrRenderAdaptersList> PossibleRenderAdaptersList_Current;
        public Secured<AdapterRule, Value_AdapterRule> AdapterRule_Current;
        public Secured<XDMode, Value_XDMode> XdMode_Current;
        public Secured<XDMode, Value_XDMode> XdMode_Default;
        public Secured<int, Value_int> DisplayAdapterIndex_Current;
        public Secured<int, Value_int> DisplayAdapterIndex_Default;
        public Secured<int, Value_int> RenderAdapterIndex_Current;
        public Secured<int, Value_int> RenderAdapterIndex_Default;
        public Secured<Usability, Value_Usability> UsabilitySplitDisplay;
        public Secured<SplitDisplayType, Value_SplitDisplayType> SplitDisplayType_Current;
        public Secured<List<int>, Value_SiblingAdapterList> SiblingAdapterList_Current;
        public Secured<Usability, Value_Usability> UsabilityAdapterSupportOnly1SLS;
        public Secured<bool, Value_bool> AdapterSupportOnly1SLS_Current;
        public Secured<Usability, Value_Usability> UsabilitySLSMapInfo;
        public Secured<bool, Value_bool> SlsMapActive_Current;
        public Secured<bool, Value_bool> SlsMapActive_Default;
        public Secured<int, Value_int> SlsMapIndex_Current;
        public Secured<SLSMapGridInfo, Value_SLSMapGridInfo> SlsMapGrid_Current;
        public Secured<SLSMapGridInfo, Value_SLSMapGridInfo> SlsMapGrid_Default;
        public Secured<List<ModeInfo>, Value_SLSModeList> SlsModeList_Current;
        public Secured<List<ModeInfo>, Value_SLSModeList> BezelModeList_Current;
        public Secured<CompensationType, Value_CompensationType> CompensationType_Current;
        public Secured<bool, Value_bool> BezelEnable_Current;
        public Secured<bool, Value_bool> BezelEnable_Default;
        public Secured<XY, Value_XY> SlsDisplayView_Current;
        public Secured<Usability, Value_Usability> UsabilitySLSBuilderInfo;
        public Secured<SLSBuilderMapGridInfo, Value_SLSBuilderMapGridInfo> SlsBuilderGrid_Current;
        public Secured<SLSBuilderMapGridInfo, Value_SLSBuilderMapGridInfo> SlsBuilderGrid_Default;
        public Secured<List<SLSImageMixModeTypeEnum>, Value_SLSImageMixModeTypeEnumList> SupportedSLSImageMixModeTypeList_Current;
        public Secured<List<SLSDisplayAvailableOperationInfo>, Value_SLSDisplayAvailableOperationInfoList> SlsMapDisplayAvailableOperationList_Current;
        public Secured<Usability, Value_Usability> UsabilitySLSCapsInfo;
        public Secured<bool, Value_bool> ConvertToSLSSupported_Current;
        public Secured<Usability, Value_Usability> UsabilitySwapDevice;
        public Secured<Usability, Value_Usability> UsabilitySwapDeviceMaintainOrder;
        public Secured<List<int>, Value_intList> ControllerDEMAdapterIndexList;
        public Secured<bool, Value_bool> OnDeviceNotConnected;
        public Secured<List<bool>, Value_boolList> ControllerOnDeviceNotConnectedList;

        /// <summary>
        /// The order of steps matters because the TestAdapter is handed over before the state it
        /// will return exists.
        /// </summary>
        public RuntimeAdapter()
        {
            // The fixed literals come first, then TestAdapter, then the out fields, with the three
            // working lists passed as ordinary arguments between DisplayDPMSTInfoList_Current and
            // UsabilityActive; every RuntimeAdapter is built from the same literals, so two
            // instances describe the same adapter.
            this.S = new SGraphicsAdapter(
                "Adapter0",
                "UDID0",
                0,
                false,
                this.Adapter,
                out HasChanges,
                out HasUpdated,
                ProfileControllingOptions.IsAProfileControlling,
                out SurfaceIndex,
                out Active,
                out Present,
                out Usability,
                out OsAdapterIndex,
                out Bdf,
                out DispDeviceName,
                out AdapterName,
                out DeviceID,
                out MemoryType,
                out MemorySize,
                out DriverPath,
                out SupportedBusType,
                out CurrentBusType,
                out CurrentBusSpeed,
                out CoreClock,
                out MemoryClock,
                out TotalMemoryBandwidth,
                out PriretiaSpecific,
                out IsWorkstation,
                out IsHeadless,
                out IsFireMV,
                out IsGPUTypeFusion,
                out IsMGPUDisplaySupported,
                out IsLDADisplayCapable,
                out Linked,
                out ControllerCount,
                out MaxNumOfExtendedDesktops,
                out MaxNumOfCloneDisplaysInOneDesktop,
                out XgpPlatform,
                out AssociatedAllAdapters,
                out UsabilityDisplaysManager,
                out UsabilityDisplaysManagerExtended,
                out UsabilityDisplaysManagerClone,
                out UsabilityDisplaysManagerStretch,
                out UsabilityDisplaysManagerRotation,
                out UsabilityGDIRotation,
                out UsabilityInfoCentre,
                out UsabilityWelcome,
                out UsabilityLanviNex,
                out UsabilityDisplayDPMSTInfoList,
                out DisplayDPMSTInfoList_Current,
                this.AvailableDisplays,
                this.ModeList,
                this.ControllerPossibleMappingList,
                out UsabilityActive,
                out Active_Current,
                out Active_Default,
                out UsabilityPrimary,
                out Primary_Current,
                out Primary_Default,
                out UsabilityMode,
                out Mode_Current,
                out Mode_Default,
                out UsabilityMapping,
                out Mapping_Current,
                out Mapping_Default,
                out UsabilityCrossDisplay,
                out PossibleDisplayAdaptersList_Current,
                out PossibleRenderAdaptersList_Current,
                out AdapterRule_Current,
                out XdMode_Current,
                out XdMode_Default,
                out DisplayAdapterIndex_Current,
                out DisplayAdapterIndex_Default,
                out RenderAdapterIndex_Current,
                out RenderAdapterIndex_Default,
                out UsabilitySplitDisplay,
                out SplitDisplayType_Current,
                out SiblingAdapterList_Current,
                out UsabilityAdapterSupportOnly1SLS,
                out AdapterSupportOnly1SLS_Current,
                out UsabilitySLSMapInfo,
                out SlsMapActive_Current,
                out SlsMapActive_Default,
                out SlsMapIndex_Current,
                out SlsMapGrid_Current,
                out SlsMapGrid_Default,
                out SlsModeList_Current,
                out BezelModeList_Current,
                out CompensationType_Current,
                out BezelEnable_Current,
                out BezelEnable_Default,
                out SlsDisplayView_Current,
                out UsabilitySLSBuilderInfo,
                out SlsBuilderGrid_Current,
                out SlsBuilderGrid_Default,
                out SupportedSLSImageMixModeTypeList_Current,
                out SlsMapDisplayAvailableOperationList_Current,
                out UsabilitySLSCapsInfo,
                out ConvertToSLSSupported_Current,
                out UsabilitySwapDevice,
                out UsabilitySwapDeviceMaintainOrder,
                out ControllerDEMAdapterIndexList,
                out OnDeviceNotConnected,
                out ControllerOnDeviceNotConnectedList);
            // Closes the cycle: until this line TestAdapter.S is null, so a Get or GetSAdapter
            // call made while SGraphicsAdapter was being constructed would have returned null.
            this.Adapter.S = this.S;
        }
    }

    /// <summary>
    /// The adapter interface the features ask for the adapter state; everything else is unused here.
    /// </summary>
    internal sealed class TestAdapter : IGraphicsAdapter
    {
        /// <summary>
        /// Public so the owner can set it after passing this adapter into the state's constructor;
        /// RuntimeAdapter sets it once.
        /// </summary>
        public SGraphicsAdapter S;

        /// <summary>
        /// The add and remove accessors do nothing, so subscribers are dropped and these events
        /// never reach any handler.
        /// </summary>
        public event NotifyCCAA ValueChanges { add { } remove { } }
        public event NotifyCCAA ValueUpdated { add { } remove { } }
        /// <summary>
        /// Both getters return the one state object, so a feature reading through either sees the
        /// values a test writes into RuntimeAdapter's fields.
        /// </summary>
        public SAdapter GetSAdapter() { return this.S; }
        public SCCAA Get() { return this.S; }
        /// <summary>
        /// Every Put overload ignores its arguments, so a put through this adapter never changes S
        /// or notifies anyone.
        /// </summary>
        public void Put(SCCAA sCCAA) { }
        public void Put(SCCAA sCCAA, bool forceChangesNotification) { }
        public void Put(SCCAA sCCAA, bool forceChangesNotification, PutType putType) { }
        /// <summary>
        /// The remaining members answer with fixed results, false, null, default or a fresh empty
        /// collection, so callers see an adapter with nothing supported, available, restorable or
        /// pending.
        /// </summary>
        public bool ShouldApplyProfile(ProfileControllingOptions profileType) { return false; }
        public bool Restore() { return false; }
        public void Keep() { }
        public bool IsRestoreAvailable() { return false; }
        public bool IsRebootRequire() { return false; }
        public bool SetXmlFragment(string featureName, string propertyName, System.Xml.XmlElement xmlElement) { return false; }
        public bool UnApplied() { return false; }
        /// <summary>
        /// Returns null, unlike FindSAspects and GetAspectsNames below, which return empty arrays;
        /// a caller here must handle null.
        /// </summary>
        public SAspect GetSAspect(string aspectName) { return null; }
        public SAspect[] FindSAspects(string aspectName) { return new SAspect[0]; }
        public string[] GetAspectsNames() { return new string[0]; }
        public Privilege Accessible(string aspectName) { return default(Privilege); }
        public Privilege Accessible(string aspectName, string featureName) { return default(Privilege); }
        public bool Supported(string name) { return false; }
        public bool Available(string aspectName) { return false; }
        public bool Available(string aspectName, ShellType shellType) { return false; }
        public bool Supported(int adapterIndex, string name) { return false; }
        public bool Supported(int adapterIndex, BDF bdf, string name) { return false; }
        public bool Available(int adapterIndex, string aspectName) { return false; }
        public bool Find(string aspectName) { return false; }
        /// <summary>
        /// A new, unfilled versions object on each call, never a shared one.
        /// </summary>
        public GraphicsAdapterVersions GetGraphicsAdapterVersions() { return new GraphicsAdapterVersions(); }
        public GraphicsAdapterVersions GetGraphicsAdapterVersions(int adapterIndex, bool refresh) { return new GraphicsAdapterVersions(); }
        /// <summary>
        /// Answers false for every mode, and GetModeList below returns a new empty list rather than
        /// RuntimeAdapter's ModeList.
        /// </summary>
        public bool ValidateModeInList(ModeInfo modeInfo) { return false; }
        public void RequestForceValueChangesNotification(bool forceChangesNotification) { }
        public List<int> GetEnabledCousins() { return new List<int>(); }
        /// <summary>
        /// An untyped ArrayList here against List&lt;int&gt; for GetEnabledCousins; both are new
        /// and empty on each call.
        /// </summary>
        public ArrayList GetCousins() { return new ArrayList(); }
        public List<ModeInfo> GetModeList() { return new List<ModeInfo>(); }
        /// <summary>
        /// Mode switch requests are accepted and ignored, whether now or later.
        /// </summary>
        public void RequestModeSwitchNow() { }
        public void RequestModeSwitchLater() { }
    }
}
