/*
 * Holds one graphics adapter's state as a set of Secured values plus two feature groups. The
 * runtime builds it with the long constructor. That constructor creates each value on the base's
 * update tracker, keeps it in a private field and hands the same object out, so what the runtime
 * sets there is what the read-only properties return. The display layout comes from
 * DisplaysManagerInfo, built from the runtime's lists and both trackers; the DPMST list is a
 * separate feature, and Features joins the two. The copy constructor rebuilds every value and
 * feature from an existing adapter, with no handles handed out.
 */
using System;
using System.Collections.Generic;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// The state of one graphics adapter: what it is (names, PCI location, kind), which of the
    /// graphics aspects it offers, and its display layout (DisplaysManagerInfo).
    /// </summary>
    [Serializable]
    public sealed class SGraphicsAdapter : SAdapter
    {
        /// <summary>
        /// The adapter's own display settings are stored in profiles as a pseudo-aspect of this name.
        /// </summary>
        public const string DisplaysManager_Name = SGraphicsCaste.DisplaysManager_Name;

        /// <summary>
        /// Owns the display-layout features; its Features list forms the front of this adapter's
        /// Features array.
        /// </summary>
        public readonly DisplaysManagerInfo DisplaysManagerInfo;
        /// <summary>
        /// The DPMST list feature, appended as the last entry of Features.
        /// </summary>
        public readonly DisplayDPMSTInfoList_Feature DisplayDPMSTInfoList;

        /// <summary>
        /// Each field below is read through the property of the same name without the underscore.
        /// The Secured object itself stays private, while the long constructor gives the runtime
        /// that same object through an out parameter.
        /// </summary>
        private readonly Secured<int, Value_int> OSAdapterIndex_;
        /// <summary>
        /// Holds a BDF struct. The BDF property returns a copy, because BDF is a value type, so a
        /// caller cannot change the stored location through it.
        /// </summary>
        private readonly Secured<BDF, Value_BDF> BDF_;
        private readonly Secured<string, Value_string> DispDeviceName_;
        private readonly Secured<string, Value_string> AdapterName_;
        private readonly Secured<string, Value_string> DeviceID_;
        private readonly Secured<string, Value_string> MemoryType_;
        private readonly Secured<string, Value_string> MemorySize_;
        private readonly Secured<string, Value_string> DriverPath_;
        private readonly Secured<string, Value_string> SupportedBusType_;
        private readonly Secured<string, Value_string> CurrentBusType_;
        private readonly Secured<string, Value_string> CurrentBusSpeed_;
        private readonly Secured<string, Value_string> CoreClock_;
        private readonly Secured<string, Value_string> MemoryClock_;
        private readonly Secured<string, Value_string> TotalMemoryBandwidth_;
        /// <summary>
        /// Flags, counts and limits follow the same field-to-property pattern. None is computed in
        /// this class; each value arrives through its handle.
        /// </summary>
        private readonly Secured<bool, Value_bool> PRIRETIASpecific_;
        private readonly Secured<bool, Value_bool> IsWorkstation_;
        private readonly Secured<bool, Value_bool> IsHeadless_;
        private readonly Secured<bool, Value_bool> IsFireMV_;
        private readonly Secured<bool, Value_bool> IsGPUTypeFusion_;
        private readonly Secured<bool, Value_bool> IsMGPUDisplaySupported_;
        private readonly Secured<bool, Value_bool> IsLDADisplayCapable_;
        private readonly Secured<bool, Value_bool> Linked_;
        private readonly Secured<int, Value_int> ControllerCount_;
        private readonly Secured<int, Value_int> MaxNumOfExtendedDesktops_;
        private readonly Secured<int, Value_int> MaxNumOfCloneDisplaysInOneDesktop_;
        private readonly Secured<XGPPlatform, Value_XGPPlatform> XGPPlatform_;
        /// <summary>
        /// A List held inside Secured; GetAssociatedAllAdapters hands out its items as a new array.
        /// </summary>
        private readonly Secured<List<int>, Value_intList> AssociatedAllAdapters_;
        /// <summary>
        /// Usability of each adapter-level aspect, one value and one handle per aspect. The DPMST
        /// and display-layout usabilities live in their features instead.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityDisplaysManager_;
        private readonly Secured<Usability, Value_Usability> UsabilityDisplaysManagerExtended_;
        private readonly Secured<Usability, Value_Usability> UsabilityDisplaysManagerClone_;
        private readonly Secured<Usability, Value_Usability> UsabilityDisplaysManagerStretch_;
        private readonly Secured<Usability, Value_Usability> UsabilityDisplaysManagerRotation_;
        private readonly Secured<Usability, Value_Usability> UsabilityGDIRotation_;
        private readonly Secured<Usability, Value_Usability> UsabilityInfoCentre_;
        private readonly Secured<Usability, Value_Usability> UsabilityWelcome_;
        private readonly Secured<Usability, Value_Usability> UsabilityLanviNex_;

        #region Properties

        /// <summary>
        /// The adapter's index in the operating system's list of display adapters.
        /// </summary>
        public int OSAdapterIndex { get { return this.OSAdapterIndex_.Value.Value; } }
        /// <summary>
        /// Each getter reads two levels, the Secured's Value and then that value's Value, on every
        /// call. Nothing is cached, so a getter always shows the value held at that moment.
        /// </summary>
        public BDF BDF { get { return this.BDF_.Value.Value; } }
        /// <summary>
        /// The operating system's device name of the adapter (\\.\DISPLAYn).
        /// </summary>
        public string DispDeviceName { get { return this.DispDeviceName_.Value.Value; } }
        /// <summary>
        /// Text as stored; DeviceID also feeds RevisionID below.
        /// </summary>
        public string AdapterName { get { return this.AdapterName_.Value.Value; } }
        public string DeviceID { get { return this.DeviceID_.Value.Value; } }
        /// <summary>
        /// The revision in the adapter's device ID (PCI\VEN_vvvv&amp;DEV_dddd&amp;SUBSYS_ssssvvvv&amp;REV_rr), empty where it has none.
        /// </summary>
        public string RevisionID
        {
            get
            {
                string id = DeviceID ?? string.Empty;
                // OrdinalIgnoreCase also finds "rev_". The index points at the R, so adding 4
                // skips the four characters of REV_.
                int at = id.IndexOf("REV_", StringComparison.OrdinalIgnoreCase);
                // For "PCI\VEN_AAAA&DEV_BBBB&REV_C1\4&12" the substring is "C1\4&12", and cutting
                // at the first & or backslash gives "C1". A DeviceID that is null, has no REV_, or
                // ends right after REV_ gives an empty string.
                return at < 0 ? string.Empty : id.Substring(at + 4).Split('&', '\\')[0];
            }
        }
        /// <summary>
        /// Memory, bus and clock values are strings as delivered, not numbers; nothing here parses
        /// them.
        /// </summary>
        public string MemoryType { get { return this.MemoryType_.Value.Value; } }
        public string MemorySize { get { return this.MemorySize_.Value.Value; } }
        // What InfoCentre shows of the adapter's driver and bus; text as the driver reports it.
        public string DriverPath { get { return this.DriverPath_.Value.Value; } }
        public string SupportedBusType { get { return this.SupportedBusType_.Value.Value; } }
        public string CurrentBusType { get { return this.CurrentBusType_.Value.Value; } }
        public string CurrentBusSpeed { get { return this.CurrentBusSpeed_.Value.Value; } }
        public string CoreClock { get { return this.CoreClock_.Value.Value; } }
        public string MemoryClock { get { return this.MemoryClock_.Value.Value; } }
        public string TotalMemoryBandwidth { get { return this.TotalMemoryBandwidth_.Value.Value; } }
        /// <summary>
        /// True when the adapter runs the vendor's own driver.
        /// </summary>
        public bool PRIRETIASpecific { get { return this.PRIRETIASpecific_.Value.Value; } }
        /// <summary>
        /// IsWorkstation through IsLDADisplayCapable are flags read as stored; none is derived from
        /// another here.
        /// </summary>
        public bool IsWorkstation { get { return this.IsWorkstation_.Value.Value; } }
        /// <summary>
        /// True for an adapter without display outputs.
        /// </summary>
        public bool IsHeadless { get { return this.IsHeadless_.Value.Value; } }
        public bool IsFireMV { get { return this.IsFireMV_.Value.Value; } }
        public bool IsGPUTypeFusion { get { return this.IsGPUTypeFusion_.Value.Value; } }
        public bool IsMGPUDisplaySupported { get { return this.IsMGPUDisplaySupported_.Value.Value; } }
        public bool IsLDADisplayCapable { get { return this.IsLDADisplayCapable_.Value.Value; } }
        /// <summary>
        /// True when the adapter is linked to another one (CrossFire).
        /// </summary>
        public bool Linked { get { return this.Linked_.Value.Value; } }
        /// <summary>
        /// Counts and limits as stored; nothing here checks them against the displays of
        /// DisplaysManagerInfo.
        /// </summary>
        public int ControllerCount { get { return this.ControllerCount_.Value.Value; } }
        public int MaxNumOfExtendedDesktops { get { return this.MaxNumOfExtendedDesktops_.Value.Value; } }
        public int MaxNumOfCloneDisplaysInOneDesktop { get { return this.MaxNumOfCloneDisplaysInOneDesktop_.Value.Value; } }
        public XGPPlatform XGPPlatform { get { return this.XGPPlatform_.Value.Value; } }

        /// <summary>
        /// Each getter returns the Usability held by the field of the same name.
        /// </summary>
        public Usability UsabilityDisplaysManager { get { return this.UsabilityDisplaysManager_.Value.Value; } }
        public Usability UsabilityDisplaysManagerExtended { get { return this.UsabilityDisplaysManagerExtended_.Value.Value; } }
        public Usability UsabilityDisplaysManagerClone { get { return this.UsabilityDisplaysManagerClone_.Value.Value; } }
        public Usability UsabilityDisplaysManagerStretch { get { return this.UsabilityDisplaysManagerStretch_.Value.Value; } }
        public Usability UsabilityDisplaysManagerRotation { get { return this.UsabilityDisplaysManagerRotation_.Value.Value; } }
        public Usability UsabilityGDIRotation { get { return this.UsabilityGDIRotation_.Value.Value; } }
        public Usability UsabilityInfoCentre { get { return this.UsabilityInfoCentre_.Value.Value; } }
        public Usability UsabilityWelcome { get { return this.UsabilityWelcome_.Value.Value; } }
        public Usability UsabilityLanviNex { get { return this.UsabilityLanviNex_.Value.Value; } }

        #endregion

        /// <summary>
        /// The indexes of the other adapters of the same card.
        /// </summary>
        public int[] GetAssociatedAllAdapters()
        {
            // ToArray builds a new array on each call, so a caller that changes it leaves the
            // stored List untouched. It needs the held List to be non-null.
            return this.AssociatedAllAdapters_.Value.Value.ToArray();
        }

        /// <summary>
        /// Builds the adapter's state with new features and hands out the values the runtime
        /// writes. The lists are the runtime's working lists (see DisplaysManagerInfo).
        /// </summary>
        public SGraphicsAdapter(string name, string udid, int index, bool nulldriver, IGraphicsAdapter iAdapter,
            out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions,
            out Secured<int, Value_int> surfaceIndex, out Secured<bool, Value_bool> active, out Secured<bool, Value_bool> present,
            out Secured<Usability, Value_Usability> usability,
            out Secured<int, Value_int> osAdapterIndex, out Secured<BDF, Value_BDF> bdf,
            out Secured<string, Value_string> dispDeviceName, out Secured<string, Value_string> adapterName,
            out Secured<string, Value_string> deviceID, out Secured<string, Value_string> memoryType, out Secured<string, Value_string> memorySize,
            out Secured<string, Value_string> driverPath, out Secured<string, Value_string> supportedBusType, out Secured<string, Value_string> currentBusType, out Secured<string, Value_string> currentBusSpeed, out Secured<string, Value_string> coreClock, out Secured<string, Value_string> memoryClock, out Secured<string, Value_string> totalMemoryBandwidth,
            out Secured<bool, Value_bool> priretiaSpecific, out Secured<bool, Value_bool> isWorkstation, out Secured<bool, Value_bool> isHeadless,
            out Secured<bool, Value_bool> isFireMV, out Secured<bool, Value_bool> isGPUTypeFusion,
            out Secured<bool, Value_bool> isMGPUDisplaySupported, out Secured<bool, Value_bool> isLDADisplayCapable,
            out Secured<bool, Value_bool> linked, out Secured<int, Value_int> controllerCount,
            out Secured<int, Value_int> maxNumOfExtendedDesktops, out Secured<int, Value_int> maxNumOfCloneDisplaysInOneDesktop,
            out Secured<XGPPlatform, Value_XGPPlatform> xgpPlatform, out Secured<List<int>, Value_intList> associatedAllAdapters,
            out Secured<Usability, Value_Usability> usabilityDisplaysManager, out Secured<Usability, Value_Usability> usabilityDisplaysManagerExtended,
            out Secured<Usability, Value_Usability> usabilityDisplaysManagerClone, out Secured<Usability, Value_Usability> usabilityDisplaysManagerStretch,
            out Secured<Usability, Value_Usability> usabilityDisplaysManagerRotation, out Secured<Usability, Value_Usability> usabilityGDIRotation,
            out Secured<Usability, Value_Usability> usabilityInfoCentre, out Secured<Usability, Value_Usability> usabilityWelcome,
            out Secured<Usability, Value_Usability> usabilityLanviNex,
            out Secured<Usability, Value_Usability> usabilityDisplayDPMSTInfoList, out Secured<DisplayDPMSTInfoList, Value_DisplayDPMSTInfoList> displayDPMSTInfoList_Current,
            List<DisplayInfo> availableDisplays, List<ModeInfo> modeList, List<List<int>> controllerPossibleMappingList,
            out Secured<Usability, Value_Usability> usabilityActive, out Secured<bool, Value_bool> active_Current, out Secured<bool, Value_bool> active_Default,
            out Secured<Usability, Value_Usability> usabilityPrimary, out Secured<bool, Value_bool> primary_Current, out Secured<bool, Value_bool> primary_Default,
            out Secured<Usability, Value_Usability> usabilityMode, out Secured<ModeInfo, Value_ModeInfo> mode_Current, out Secured<ModeInfo, Value_ModeInfo> mode_Default,
            out Secured<Usability, Value_Usability> usabilityMapping, out Secured<MapInfo, Value_MapInfo> mapping_Current, out Secured<MapInfo, Value_MapInfo> mapping_Default,
            out Secured<Usability, Value_Usability> usabilityCrossDisplay,
            out Secured<List<int>, Value_PossibleDisplayOrRenderAdaptersList> possibleDisplayAdaptersList_Current,
            out Secured<List<int>, Value_PossibleDisplayOrRenderAdaptersList> possibleRenderAdaptersList_Current,
            out Secured<AdapterRule, Value_AdapterRule> adapterRule_Current,
            out Secured<XDMode, Value_XDMode> xdMode_Current, out Secured<XDMode, Value_XDMode> xdMode_Default,
            out Secured<int, Value_int> displayAdapterIndex_Current, out Secured<int, Value_int> displayAdapterIndex_Default,
            out Secured<int, Value_int> renderAdapterIndex_Current, out Secured<int, Value_int> renderAdapterIndex_Default,
            out Secured<Usability, Value_Usability> usabilitySplitDisplay,
            out Secured<SplitDisplayType, Value_SplitDisplayType> splitDisplayType_Current,
            out Secured<List<int>, Value_SiblingAdapterList> siblingAdapterList_Current,
            out Secured<Usability, Value_Usability> usabilityAdapterSupportOnly1SLS, out Secured<bool, Value_bool> adapterSupportOnly1SLS_Current,
            out Secured<Usability, Value_Usability> usabilitySLSMapInfo,
            out Secured<bool, Value_bool> slsMapActive_Current, out Secured<bool, Value_bool> slsMapActive_Default,
            out Secured<int, Value_int> slsMapIndex_Current,
            out Secured<SLSMapGridInfo, Value_SLSMapGridInfo> slsMapGrid_Current, out Secured<SLSMapGridInfo, Value_SLSMapGridInfo> slsMapGrid_Default,
            out Secured<List<ModeInfo>, Value_SLSModeList> slsModeList_Current,
            out Secured<List<ModeInfo>, Value_SLSModeList> bezelModeList_Current,
            out Secured<CompensationType, Value_CompensationType> compensationType_Current,
            out Secured<bool, Value_bool> bezelEnable_Current, out Secured<bool, Value_bool> bezelEnable_Default,
            out Secured<XY, Value_XY> slsDisplayView_Current,
            out Secured<Usability, Value_Usability> usabilitySLSBuilderInfo,
            out Secured<SLSBuilderMapGridInfo, Value_SLSBuilderMapGridInfo> slsBuilderGrid_Current, out Secured<SLSBuilderMapGridInfo, Value_SLSBuilderMapGridInfo> slsBuilderGrid_Default,
            out Secured<List<SLSImageMixModeTypeEnum>, Value_SLSImageMixModeTypeEnumList> supportedSLSImageMixModeTypeList_Current,
            out Secured<List<SLSDisplayAvailableOperationInfo>, Value_SLSDisplayAvailableOperationInfoList> slsMapDisplayAvailableOperationList_Current,
            out Secured<Usability, Value_Usability> usabilitySLSCapsInfo, out Secured<bool, Value_bool> convertToSLSSupported_Current,
            out Secured<Usability, Value_Usability> usabilitySwapDevice,
            out Secured<Usability, Value_Usability> usabilitySwapDeviceMaintainOrder,
            out Secured<List<int>, Value_intList> controllerDEMAdapterIndexList,
            out Secured<bool, Value_bool> onDeviceNotConnected,
            out Secured<List<bool>, Value_boolList> controllerOnDeviceNotConnectedList)
            : base(name, index, udid, iAdapter, out hasChanges, out hasUpdated, profileOptions, nulldriver, out surfaceIndex, out active, out present, out usability)
        {
            // The trackers exist only once the base has run.
            this.OSAdapterIndex_ = osAdapterIndex = new Secured<int, Value_int>(hasUpdated);
            // Same pattern as the line above: one new Secured on hasUpdated, stored in the field
            // and returned through the out parameter as the same object, so the field and the
            // handle never drift apart. hasUpdated is the tracker the base has just created. The
            // base takes index before udid, the opposite of this constructor's parameter order.
            this.BDF_ = bdf = new Secured<BDF, Value_BDF>(hasUpdated);
            this.DispDeviceName_ = dispDeviceName = new Secured<string, Value_string>(hasUpdated);
            this.AdapterName_ = adapterName = new Secured<string, Value_string>(hasUpdated);
            this.DeviceID_ = deviceID = new Secured<string, Value_string>(hasUpdated);
            this.MemoryType_ = memoryType = new Secured<string, Value_string>(hasUpdated);
            this.MemorySize_ = memorySize = new Secured<string, Value_string>(hasUpdated);
            this.DriverPath_ = driverPath = new Secured<string, Value_string>(hasUpdated);
            this.SupportedBusType_ = supportedBusType = new Secured<string, Value_string>(hasUpdated);
            this.CurrentBusType_ = currentBusType = new Secured<string, Value_string>(hasUpdated);
            this.CurrentBusSpeed_ = currentBusSpeed = new Secured<string, Value_string>(hasUpdated);
            this.CoreClock_ = coreClock = new Secured<string, Value_string>(hasUpdated);
            this.MemoryClock_ = memoryClock = new Secured<string, Value_string>(hasUpdated);
            this.TotalMemoryBandwidth_ = totalMemoryBandwidth = new Secured<string, Value_string>(hasUpdated);
            // The flags start as new Secured values on the same tracker; their first values must
            // come through the handles.
            this.PRIRETIASpecific_ = priretiaSpecific = new Secured<bool, Value_bool>(hasUpdated);
            this.IsWorkstation_ = isWorkstation = new Secured<bool, Value_bool>(hasUpdated);
            this.IsHeadless_ = isHeadless = new Secured<bool, Value_bool>(hasUpdated);
            this.IsFireMV_ = isFireMV = new Secured<bool, Value_bool>(hasUpdated);
            this.IsGPUTypeFusion_ = isGPUTypeFusion = new Secured<bool, Value_bool>(hasUpdated);
            this.IsMGPUDisplaySupported_ = isMGPUDisplaySupported = new Secured<bool, Value_bool>(hasUpdated);
            this.IsLDADisplayCapable_ = isLDADisplayCapable = new Secured<bool, Value_bool>(hasUpdated);
            this.Linked_ = linked = new Secured<bool, Value_bool>(hasUpdated);
            this.ControllerCount_ = controllerCount = new Secured<int, Value_int>(hasUpdated);
            this.MaxNumOfExtendedDesktops_ = maxNumOfExtendedDesktops = new Secured<int, Value_int>(hasUpdated);
            this.MaxNumOfCloneDisplaysInOneDesktop_ = maxNumOfCloneDisplaysInOneDesktop = new Secured<int, Value_int>(hasUpdated);
            this.XGPPlatform_ = xgpPlatform = new Secured<XGPPlatform, Value_XGPPlatform>(hasUpdated);
            // GetAssociatedAllAdapters calls ToArray on the List held here, so that List must be
            // non-null whenever clients read it.
            this.AssociatedAllAdapters_ = associatedAllAdapters = new Secured<List<int>, Value_intList>(hasUpdated);
            // Only hasUpdated is used for these values; hasChanges goes only to
            // DisplaysManagerInfo below.
            this.UsabilityDisplaysManager_ = usabilityDisplaysManager = new Secured<Usability, Value_Usability>(hasUpdated);
            this.UsabilityDisplaysManagerExtended_ = usabilityDisplaysManagerExtended = new Secured<Usability, Value_Usability>(hasUpdated);
            this.UsabilityDisplaysManagerClone_ = usabilityDisplaysManagerClone = new Secured<Usability, Value_Usability>(hasUpdated);
            this.UsabilityDisplaysManagerStretch_ = usabilityDisplaysManagerStretch = new Secured<Usability, Value_Usability>(hasUpdated);
            this.UsabilityDisplaysManagerRotation_ = usabilityDisplaysManagerRotation = new Secured<Usability, Value_Usability>(hasUpdated);
            this.UsabilityGDIRotation_ = usabilityGDIRotation = new Secured<Usability, Value_Usability>(hasUpdated);
            this.UsabilityInfoCentre_ = usabilityInfoCentre = new Secured<Usability, Value_Usability>(hasUpdated);
            this.UsabilityWelcome_ = usabilityWelcome = new Secured<Usability, Value_Usability>(hasUpdated);
            this.UsabilityLanviNex_ = usabilityLanviNex = new Secured<Usability, Value_Usability>(hasUpdated);

            // The DPMST feature creates its own usability and list handles, which go straight out
            // to the caller. It must exist before Features is built, because Features reads it.
            this.DisplayDPMSTInfoList = new DisplayDPMSTInfoList_Feature(hasUpdated, out usabilityDisplayDPMSTInfoList, out displayDPMSTInfoList_Current);
            // Receives both trackers, the adapter interface and the runtime's three lists, and
            // assigns every remaining out parameter. C# requires each one to be set before the
            // constructor returns, so none may be dropped from this call.
            this.DisplaysManagerInfo = new DisplaysManagerInfo(hasChanges, hasUpdated, iAdapter,
                availableDisplays, modeList, controllerPossibleMappingList,
                out usabilityActive, out active_Current, out active_Default,
                out usabilityPrimary, out primary_Current, out primary_Default,
                out usabilityMode, out mode_Current, out mode_Default,
                out usabilityMapping, out mapping_Current, out mapping_Default,
                out usabilityCrossDisplay, out possibleDisplayAdaptersList_Current, out possibleRenderAdaptersList_Current, out adapterRule_Current,
                out xdMode_Current, out xdMode_Default, out displayAdapterIndex_Current, out displayAdapterIndex_Default,
                out renderAdapterIndex_Current, out renderAdapterIndex_Default,
                out usabilitySplitDisplay, out splitDisplayType_Current, out siblingAdapterList_Current,
                out usabilityAdapterSupportOnly1SLS, out adapterSupportOnly1SLS_Current,
                out usabilitySLSMapInfo, out slsMapActive_Current, out slsMapActive_Default, out slsMapIndex_Current,
                out slsMapGrid_Current, out slsMapGrid_Default, out slsModeList_Current, out bezelModeList_Current,
                out compensationType_Current, out bezelEnable_Current, out bezelEnable_Default, out slsDisplayView_Current,
                out usabilitySLSBuilderInfo, out slsBuilderGrid_Current, out slsBuilderGrid_Default,
                out supportedSLSImageMixModeTypeList_Current, out slsMapDisplayAvailableOperationList_Current,
                out usabilitySLSCapsInfo, out convertToSLSSupported_Current,
                out usabilitySwapDevice, out usabilitySwapDeviceMaintainOrder, out controllerDEMAdapterIndexList,
                out onDeviceNotConnected, out controllerOnDeviceNotConnectedList);

            // Must stay last: AdapterFeatures reads DisplaysManagerInfo.Features and
            // DisplayDPMSTInfoList, and earlier it would hit null fields.
            this.Features = this.AdapterFeatures();
        }

        /// <summary>
        /// A copy of the adapter's state for the clients: every feature and value copied.
        /// </summary>
        public SGraphicsAdapter(SGraphicsAdapter old)
            : base(old)
        {
            // No trackers or out parameters here. base(old) supplies the copy's base state, and
            // each Secured is built from the old adapter's matching one, with nothing handed out.
            this.OSAdapterIndex_ = new Secured<int, Value_int>(old.OSAdapterIndex_);
            this.BDF_ = new Secured<BDF, Value_BDF>(old.BDF_);
            this.DispDeviceName_ = new Secured<string, Value_string>(old.DispDeviceName_);
            this.AdapterName_ = new Secured<string, Value_string>(old.AdapterName_);
            this.DeviceID_ = new Secured<string, Value_string>(old.DeviceID_);
            this.MemoryType_ = new Secured<string, Value_string>(old.MemoryType_);
            this.MemorySize_ = new Secured<string, Value_string>(old.MemorySize_);
            this.DriverPath_ = new Secured<string, Value_string>(old.DriverPath_);
            this.SupportedBusType_ = new Secured<string, Value_string>(old.SupportedBusType_);
            this.CurrentBusType_ = new Secured<string, Value_string>(old.CurrentBusType_);
            this.CurrentBusSpeed_ = new Secured<string, Value_string>(old.CurrentBusSpeed_);
            this.CoreClock_ = new Secured<string, Value_string>(old.CoreClock_);
            this.MemoryClock_ = new Secured<string, Value_string>(old.MemoryClock_);
            this.TotalMemoryBandwidth_ = new Secured<string, Value_string>(old.TotalMemoryBandwidth_);
            this.PRIRETIASpecific_ = new Secured<bool, Value_bool>(old.PRIRETIASpecific_);
            this.IsWorkstation_ = new Secured<bool, Value_bool>(old.IsWorkstation_);
            this.IsHeadless_ = new Secured<bool, Value_bool>(old.IsHeadless_);
            this.IsFireMV_ = new Secured<bool, Value_bool>(old.IsFireMV_);
            this.IsGPUTypeFusion_ = new Secured<bool, Value_bool>(old.IsGPUTypeFusion_);
            this.IsMGPUDisplaySupported_ = new Secured<bool, Value_bool>(old.IsMGPUDisplaySupported_);
            this.IsLDADisplayCapable_ = new Secured<bool, Value_bool>(old.IsLDADisplayCapable_);
            this.Linked_ = new Secured<bool, Value_bool>(old.Linked_);
            this.ControllerCount_ = new Secured<int, Value_int>(old.ControllerCount_);
            this.MaxNumOfExtendedDesktops_ = new Secured<int, Value_int>(old.MaxNumOfExtendedDesktops_);
            this.MaxNumOfCloneDisplaysInOneDesktop_ = new Secured<int, Value_int>(old.MaxNumOfCloneDisplaysInOneDesktop_);
            this.XGPPlatform_ = new Secured<XGPPlatform, Value_XGPPlatform>(old.XGPPlatform_);
            this.AssociatedAllAdapters_ = new Secured<List<int>, Value_intList>(old.AssociatedAllAdapters_);
            this.UsabilityDisplaysManager_ = new Secured<Usability, Value_Usability>(old.UsabilityDisplaysManager_);
            this.UsabilityDisplaysManagerExtended_ = new Secured<Usability, Value_Usability>(old.UsabilityDisplaysManagerExtended_);
            this.UsabilityDisplaysManagerClone_ = new Secured<Usability, Value_Usability>(old.UsabilityDisplaysManagerClone_);
            this.UsabilityDisplaysManagerStretch_ = new Secured<Usability, Value_Usability>(old.UsabilityDisplaysManagerStretch_);
            this.UsabilityDisplaysManagerRotation_ = new Secured<Usability, Value_Usability>(old.UsabilityDisplaysManagerRotation_);
            this.UsabilityGDIRotation_ = new Secured<Usability, Value_Usability>(old.UsabilityGDIRotation_);
            this.UsabilityInfoCentre_ = new Secured<Usability, Value_Usability>(old.UsabilityInfoCentre_);
            this.UsabilityWelcome_ = new Secured<Usability, Value_Usability>(old.UsabilityWelcome_);
            this.UsabilityLanviNex_ = new Secured<Usability, Value_Usability>(old.UsabilityLanviNex_);

            // Both features are copied through their own copy constructors before Features is
            // rebuilt from them.
            this.DisplayDPMSTInfoList = new DisplayDPMSTInfoList_Feature(old.DisplayDPMSTInfoList);
            this.DisplaysManagerInfo = new DisplaysManagerInfo(old.DisplaysManagerInfo);

            // Rebuilt from the copy's own feature objects, so the copy's Features never points
            // into the old adapter's features.
            this.Features = this.AdapterFeatures();
        }

        /// <summary>
        /// Joins the display-layout features and the DPMST feature into one array. With three
        /// display-layout features the result has four entries, with the DPMST feature at index 3.
        /// </summary>
        private Feature[] AdapterFeatures()
        {
            // The new List copies only the references, so the Add below never changes
            // DisplaysManagerInfo.Features itself.
            List<Feature> features = new List<Feature>(this.DisplaysManagerInfo.Features);
            features.Add(this.DisplayDPMSTInfoList);
            // ToArray gives a fixed array, which both constructors store as the adapter's
            // Features.
            return features.ToArray();
        }
    }
}
