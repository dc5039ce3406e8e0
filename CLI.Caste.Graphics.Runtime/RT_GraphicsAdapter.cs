using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using VELVIVEX.ADL;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.DEM.OS;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Caste.Graphics.Runtime
{
    /// <summary>
    /// Base of the runtime graphics adapters: one adapter of the display library (ADL) and the operating
    /// system. It owns the adapter's state S (SGraphicsAdapter) and the values the runtime writes into it,
    /// the working lists the display layout is read into (displays, modes, possible mappings), what it learns
    /// of the adapter from DEM and the OS, and serves IGraphicsAdapter to the aspects and the clients. The
    /// display-layout work itself (reading and applying modes, mappings, primary and active) is the derived
    /// class's, behind the internal abstract members.
    /// </summary>
    public abstract partial class RT_GraphicsAdapter : RTAdapter, IGraphicsAdapter, IRTAdapter
    {
        private static readonly object MyAdapterLock = new object();

        #region Names and limits

        internal const string DEFAULT_DEVICE_NAME = "Generic";
        internal const string DEFAULT_CRT_NAME = "CRT";
        internal const string DEFAULT_TV_NAME = "TV";
        internal const string DEFAULT_DFP_NAME = "DFP";
        internal const string DEFAULT_CV_NAME = "CV";
        internal const string DEFAULT_LCD_NAME = "LCD";
        internal const Angle DEFAULT_ORIENTATION = Angle.Landscape;
        internal const int DEFAULT_XRES = 800;
        internal const int DEFAULT_YRES = 600;
        /// <summary>The smallest mode offered; the least depth and refresh rate a best-match mode takes.</summary>
        internal const int MIN_XRES = 640;
        internal const int MIN_YRES = 480;
        internal const int MIN_COLOURDEPTH = 16;
        internal const int MIN_REFRESHRATE = 60;

        internal const string HotkeysHandling_Name = "HotkeysHandling";
        internal const string VeryLargeDesktop_AspectName = "VeryLargeDesktop";
        internal const string HideNonPRIRETIASpecific_Name = "HideNonPRIRETIASpecific";
        internal const string Welcome_Name = "Welcome";
        internal static readonly string[] GraphicsDisplaysManagerRegistryPrefixes = { "Runtime", SGraphicsCaste.CasteName, SGraphicsCaste.DisplaysManager_Name };
        internal static readonly string[] GraphicsInfoCentreRegistryPrefixes = { "Runtime", SGraphicsCaste.CasteName, SGraphicsCaste.InfoCentre_Name };
        internal static readonly string[] GraphicsWelcomeRegistryPrefixes = { "Runtime", SGraphicsCaste.CasteName, Welcome_Name };

        /// <summary>The mode taken when nothing better is known: 800x600, 32 bits, 60 Hz, upright.</summary>
        internal static ModeInfo DefaultMode
        {
            get
            {
                ModeInfo mode = new ModeInfo();
                mode.Initialize();
                mode.XRes = DEFAULT_XRES;
                mode.YRes = DEFAULT_YRES;
                mode.ColourDepth = Bpp.High;
                mode.RefreshRate = MIN_REFRESHRATE;
                mode.Orientation = DEFAULT_ORIENTATION;
                return mode;
            }
        }

        #endregion

        #region State

        internal readonly SGraphicsAdapter S;
        internal readonly int Index;

        // What the adapter writes into S.
        private readonly Secured<int, Value_int> SurfaceIndex;
        internal readonly Secured<bool, Value_bool> Active;
        internal readonly Secured<bool, Value_bool> Present;
        internal readonly Secured<int, Value_int> OSAdapterIndex;
        private readonly Secured<BDF, Value_BDF> BDF_;
        internal readonly Secured<string, Value_string> DispDeviceName;
        internal readonly Secured<string, Value_string> AdapterName;
        private readonly Secured<string, Value_string> DeviceID;
        private readonly Secured<string, Value_string> MemoryType;
        private readonly Secured<string, Value_string> MemorySize;
        private readonly Secured<string, Value_string> DriverPath;
        private readonly Secured<string, Value_string> SupportedBusType;
        private readonly Secured<string, Value_string> CurrentBusType;
        private readonly Secured<string, Value_string> CurrentBusSpeed;
        private readonly Secured<string, Value_string> CoreClock;
        private readonly Secured<string, Value_string> MemoryClock;
        private readonly Secured<string, Value_string> TotalMemoryBandwidth;
        internal readonly Secured<bool, Value_bool> PRIRETIASpecific;
        internal readonly Secured<bool, Value_bool> IsHeadless;
        internal readonly Secured<bool, Value_bool> IsLDADisplayCapable;
        private readonly Secured<Usability, Value_Usability> UsabilityDisplayDPMSTInfoList;
        private readonly Secured<DisplayDPMSTInfoList, Value_DisplayDPMSTInfoList> DisplayDPMSTInfoList_;
        /// <summary>Linked to other adapters (CrossFire).</summary>
        internal readonly Secured<bool, Value_bool> Linked;
        internal readonly Secured<int, Value_int> ControllerCount;
        private readonly Secured<List<int>, Value_intList> AssociatedAllAdapters_;
        internal readonly Secured<Usability, Value_Usability> UsabilityDisplaysManager;
        internal readonly Secured<Usability, Value_Usability> UsabilityDisplaysManagerExtended;
        internal readonly Secured<Usability, Value_Usability> UsabilityDisplaysManagerClone;
        internal readonly Secured<Usability, Value_Usability> UsabilityDisplaysManagerStretch;
        internal readonly Secured<Usability, Value_Usability> UsabilityDisplaysManagerRotation;
        internal readonly Secured<Usability, Value_Usability> UsabilityGDIRotation;
        internal readonly Secured<Usability, Value_Usability> UsabilityInfoCentre;
        internal readonly Secured<Usability, Value_Usability> UsabilityWelcome;
        internal readonly Secured<Usability, Value_Usability> UsabilityLanviNex;
        internal readonly Secured<bool, Value_bool> Active_Current;
        internal readonly Secured<bool, Value_bool> Active_Default;
        internal readonly Secured<Usability, Value_Usability> UsabilityPrimary;
        internal readonly Secured<bool, Value_bool> Primary_Current;
        internal readonly Secured<bool, Value_bool> Primary_Default;
        internal readonly Secured<ModeInfo, Value_ModeInfo> Mode_Current;
        internal readonly Secured<ModeInfo, Value_ModeInfo> Mode_Default;
        internal readonly Secured<MapInfo, Value_MapInfo> Mapping_Current;
        internal readonly Secured<MapInfo, Value_MapInfo> Mapping_Default;
        internal readonly Secured<Usability, Value_Usability> UsabilityCrossDisplay;
        internal readonly Secured<List<int>, Value_PossibleDisplayOrRenderAdaptersList> PossibleDisplayAdaptersList_Current;
        internal readonly Secured<List<int>, Value_PossibleDisplayOrRenderAdaptersList> PossibleRenderAdaptersList_Current;
        internal readonly Secured<AdapterRule, Value_AdapterRule> AdapterRule_Current;
        internal readonly Secured<XDMode, Value_XDMode> XDMode_Current;
        internal readonly Secured<XDMode, Value_XDMode> XDMode_Default;
        internal readonly Secured<int, Value_int> DisplayAdapterIndex_Current;
        internal readonly Secured<int, Value_int> DisplayAdapterIndex_Default;
        internal readonly Secured<int, Value_int> RenderAdapterIndex_Current;
        internal readonly Secured<int, Value_int> RenderAdapterIndex_Default;
        internal readonly Secured<Usability, Value_Usability> UsabilitySwapDevice;
        internal readonly Secured<Usability, Value_Usability> UsabilitySwapDeviceMaintainOrder;
        internal readonly Secured<List<int>, Value_intList> ControllerDEMAdapterIndexList;
        internal readonly Secured<bool, Value_bool> OnDeviceNotConnected;
        internal readonly Secured<List<bool>, Value_boolList> ControllerOnDeviceNotConnectedList;

        // What only the runtime keeps of the adapter.
        internal readonly Secured<int, Value_int> AccelerationLevel = new Secured<int, Value_int>();
        internal readonly Secured<string, Value_string> PNPDeviceID = new Secured<string, Value_string>();
        internal readonly Secured<bool, Value_bool> IsMultifunction = new Secured<bool, Value_bool>();
        internal readonly Secured<bool, Value_bool> VeryLargeDesktopMode = new Secured<bool, Value_bool>();
        internal readonly Secured<Usability, Value_Usability> UsabilityDisplaysManagerRotation0 = new Secured<Usability, Value_Usability>();
        internal readonly Secured<Usability, Value_Usability> UsabilityDisplaysManagerRotation90 = new Secured<Usability, Value_Usability>();
        internal readonly Secured<Usability, Value_Usability> UsabilityDisplaysManagerRotation180 = new Secured<Usability, Value_Usability>();
        internal readonly Secured<Usability, Value_Usability> UsabilityDisplaysManagerRotation270 = new Secured<Usability, Value_Usability>();

        // The working lists the display layout is read into; S publishes copies of the first three.
        internal readonly List<DisplayInfo> AvailableDisplays = new List<DisplayInfo>();
        internal readonly List<ModeInfo> ModeList = new List<ModeInfo>();
        internal readonly List<List<int>> ControllerPossibleMappingListList = new List<List<int>>();
        internal readonly List<int> UnconnectedDisplays = new List<int>();
        internal readonly List<int> AllMappedAndOffConnectedDisplays = new List<int>();
        internal readonly List<int> MappedAndUnconnectedDisplays = new List<int>();
        internal List<DEMAspectInfo> DEMAspectList = new List<DEMAspectInfo>();

        internal ModeInfo Mode_Client;
        internal MapInfo Mapping_Client;
        /// <summary>A mapping no real one equals: set before a new request so that the request counts as a change.</summary>
        internal MapInfo NullMapping;

        /// <summary>True once the operating system knows the adapter.</summary>
        internal bool AdapterExist;
        internal bool ModeSwitchLater;
        internal bool UsePreferMode;
        /// <summary>Set while the loading of the mode list is put off; GetModeList loads it at once.</summary>
        internal Timer DelayLoadingTimer;
        /// <summary>Set while the caste destroys the adapter's aspects; the aspects then take no requests.</summary>
        internal bool AdapterDestroying;

        /// <summary>Cross-display can be applied again only after a driver refresh or a pause after the last apply.</summary>
        internal static bool CrossDisplayApplyAvailable = true;
        internal readonly object myCrossDisplaySetLock = new object();
        internal Timer CrossDisplayApplyTimer_;

        internal readonly IDEMATIAdapterInfo_0601 IDEMATIAdapterInfo_0601;
        internal readonly IDEMDriverSettings_0601 IDEMDriverSettings;
        internal readonly IDEMDeviceDFP2Settings_0601 IDEMDeviceDFP2Settings;
        internal readonly IDEMVeryLargeDesktopSettings_0601 IDEMVeryLargeDesktopSettings;
        private readonly IDEMOSAdapterInfo_0602 IDEMOSAdapterInfo;

        #endregion

        protected RT_GraphicsAdapter(string name, string udid, int index, HCaste hCaste)
            : base(udid, hCaste, MyAdapterLock)
        {
            Index = index;
            FriendlyName = name;
            NullDriver = hCaste is RT_GraphicsCaste && ((RT_GraphicsCaste)hCaste).NullDriverCaste;
            ProfileControlling_ = ProfileControllingOptions.UserLogon | ProfileControllingOptions.Named;
            IDEMATIAdapterInfo_0601 = G.GetIDEMI(typeof(IDEMATIAdapterInfo_0601).ToString()) as IDEMATIAdapterInfo_0601;
            IDEMDriverSettings = G.GetIDEMI(typeof(IDEMDriverSettings_0601).ToString()) as IDEMDriverSettings_0601;
            IDEMDeviceDFP2Settings = G.GetIDEMI(typeof(IDEMDeviceDFP2Settings_0601).ToString()) as IDEMDeviceDFP2Settings_0601;
            IDEMVeryLargeDesktopSettings = G.GetIDEMI(typeof(IDEMVeryLargeDesktopSettings_0601).ToString()) as IDEMVeryLargeDesktopSettings_0601;
            IDEMOSAdapterInfo = OS.GetIDEMI(typeof(IDEMOSAdapterInfo_0602).ToString()) as IDEMOSAdapterInfo_0602;

            Secured<Usability, Value_Usability> usability, usabilityActive, usabilityMode, usabilityMapping;
            lock (LockCCAA)
            {
                Secured<SplitDisplayType, Value_SplitDisplayType> splitDisplayType;
                Secured<List<int>, Value_SiblingAdapterList> siblings;
                Secured<SLSBuilderMapGridInfo, Value_SLSBuilderMapGridInfo> builderGrid, builderGridDefault;
                Secured<List<SLSImageMixModeTypeEnum>, Value_SLSImageMixModeTypeEnumList> mixModes;
                Secured<List<SLSDisplayAvailableOperationInfo>, Value_SLSDisplayAvailableOperationInfoList> slsOperations;
                Secured<XGPPlatform, Value_XGPPlatform> xgpPlatform;
                S = new SGraphicsAdapter(name, udid, index, NullDriver, this,
                    out HasChanges, out HasUpdated, ProfileControlling_,
                    out SurfaceIndex, out Active, out Present, out usability,
                    out OSAdapterIndex, out BDF_, out DispDeviceName, out AdapterName,
                    out DeviceID, out MemoryType, out MemorySize,
                    out DriverPath, out SupportedBusType, out CurrentBusType, out CurrentBusSpeed, out CoreClock, out MemoryClock, out TotalMemoryBandwidth,
                    out PRIRETIASpecific, out _, out IsHeadless, out _, out _, out _, out IsLDADisplayCapable, out Linked, out ControllerCount, out _, out _,
                    out xgpPlatform, out AssociatedAllAdapters_,
                    out UsabilityDisplaysManager, out UsabilityDisplaysManagerExtended, out UsabilityDisplaysManagerClone, out UsabilityDisplaysManagerStretch,
                    out UsabilityDisplaysManagerRotation, out UsabilityGDIRotation, out UsabilityInfoCentre, out UsabilityWelcome, out UsabilityLanviNex,
                    out UsabilityDisplayDPMSTInfoList, out DisplayDPMSTInfoList_,
                    AvailableDisplays, ModeList, ControllerPossibleMappingListList,
                    out usabilityActive, out Active_Current, out Active_Default,
                    out UsabilityPrimary, out Primary_Current, out Primary_Default,
                    out usabilityMode, out Mode_Current, out Mode_Default,
                    out usabilityMapping, out Mapping_Current, out Mapping_Default,
                    out UsabilityCrossDisplay, out PossibleDisplayAdaptersList_Current, out PossibleRenderAdaptersList_Current, out AdapterRule_Current,
                    out XDMode_Current, out XDMode_Default, out DisplayAdapterIndex_Current, out DisplayAdapterIndex_Default,
                    out RenderAdapterIndex_Current, out RenderAdapterIndex_Default,
                    out _, out splitDisplayType, out siblings, out _, out _,
                    out SLSMap_.Usability, out SLSMap_.Active, out SLSMap_.ActiveDefault, out SLSMap_.Index,
                    out SLSMap_.Grid, out SLSMap_.GridDefault, out SLSMap_.Modes, out SLSMap_.BezelModes,
                    out SLSMap_.Compensation, out SLSMap_.BezelEnable, out SLSMap_.BezelEnableDefault, out SLSMap_.View,
                    out _, out builderGrid, out builderGridDefault, out mixModes, out slsOperations,
                    out SLSMap_.CapsUsability, out SLSMap_.ConvertToSLSSupported,
                    out UsabilitySwapDevice, out UsabilitySwapDeviceMaintainOrder, out ControllerDEMAdapterIndexList,
                    out OnDeviceNotConnected, out ControllerOnDeviceNotConnectedList);
            }
            // The adapter and its display-layout features are there for everyone; what the hardware
            // allows is told by the values and the finer usabilities.
            usability.SetValue(new Usability(true));
            usabilityActive.SetValue(new Usability(true));
            usabilityMode.SetValue(new Usability(true));
            usabilityMapping.SetValue(new Usability(true));
            // Cross-display is available where the driver supports it (each refresh reads that support).
            UsabilityCrossDisplay.SetValue(new Usability(true));
            // The adapter drives two controllers (desktop targets), the mapping's two slots.
            ControllerCount.SetValue(2);
            ControllerDEMAdapterIndexList.SetValue(new List<int> { index, index });
            ControllerOnDeviceNotConnectedList.SetValue(new List<bool> { false, false });
            // The other adapters of the same card as the driver tells them, until the caste links its adapters (UpdateLinkedAdapters).
            var associated = new List<int>();
            for (int i = 0, count = hCaste is RT_GraphicsCaste ? ((RT_GraphicsCaste)hCaste).ADLNumberOfAdapters : 0; i < count && IDEMATIAdapterInfo_0601 != null; i++)
            {
                bool same = false;
                if (i != index && 0 == IDEMATIAdapterInfo_0601.IsSamePhysicalAdapter(index, i, ref same) && same) { associated.Add(i); }
            }
            AssociatedAllAdapters_.SetValue(associated);
            // Displays may hang off the other GPUs of its multi-GPU set when the driver offers a local display configuration.
            int none = 0;
            IntPtr noSlaves = IntPtr.Zero;
            IsLDADisplayCapable.SetValue(ADL.ADL.ADL_Adapter_LocalDisplayConfig_Get != null &&
                ADL.ADL.ADL_OK == ADL.ADL.ADL_Adapter_LocalDisplayConfig_Get(index, 0, IntPtr.Zero, ref none, ref noSlaves, ref none, ref none));
            ADL.ADL.ADL_Main_Memory_Free(noSlaves);
            RefreshDPMSTInfo();
            Mode_Client.Initialize();
            Mapping_Client.Initialize();
            NullMapping.Initialize();
            NullMapping.Manner = Mannerism.UNAVAILABLE;
        }

        internal RT_GraphicsCaste RT_GraphicsCaste
        {
            get { return Caste as RT_GraphicsCaste; }
        }

        internal BDF BDFInfo
        {
            get { return BDF_.Value.Value; }
        }

        /// <summary>
        /// The other adapters of the same card, active or not.
        /// </summary>
        internal List<int> AssociatedAllAdapters
        {
            get { return AssociatedAllAdapters_.Value.Value; }
        }

        bool IRTAdapter.Destroying
        {
            get { return Destroying || AdapterDestroying; }
        }

        #region The adapter's display layout: the derived class's

        internal abstract int InitSGraphicsAdapterInfo(Action actionType);
        internal abstract void Active_Current_DoSet(bool active);
        internal abstract void Primary_Current_DoSet(bool primary);
        internal abstract void Mode_Current_DoSet(ModeInfo mode);
        internal abstract void Mapping_Current_DoSet(MapInfo mapping);
        internal abstract void Active_Default_DoSet(bool active);
        internal abstract void Primary_Default_DoSet(bool primary);
        internal abstract void Mode_Default_DoSet(ModeInfo mode);
        internal abstract void Mapping_Default_DoSet(MapInfo mapping);
        internal abstract void Active_Requested_DoSet(bool active, bool force);
        internal abstract void Primary_Requested_DoSet(bool primary, bool force);
        internal abstract void Mode_Requested_DoSet(ModeInfo mode, bool refreshOtherAdapters);
        internal abstract void Mapping_Requested_DoSet(MapInfo mapping);
        internal abstract void Mapping_Requested_DoClone(MapInfo mapping);
        internal abstract bool Activate();
        internal abstract bool Deactivate();
        internal abstract void UpdatePrimary(bool isPrimaryAdapter);
        internal abstract bool CheckPRIRETIASpecific();
        internal abstract bool RefreshDisplaysManagerAdapter(bool forceDetection, bool DoNotOverwriteT);
        internal abstract bool RefreshDisplaysManagerAdapter(Action actionType, bool forceDetection, bool DoNotOverwriteT);
        internal abstract bool IsCurrentCrossDisplayInfoChange();
        internal abstract void CrossDisplay_Requested_DoSet(XDMode newMode, int newDisplayAdpaterIndex, int newRenderingAdapterIndex);
        internal abstract void CrossDisplay_Requested_DoSet_CurrentOnly(XDMode newMode);
        internal abstract bool PrepareLaunchPad();
        internal abstract bool RefreshDisplaysManagerAdapterModePosition();
        internal abstract bool RefreshDisplaysManagerAdapterMode();
        internal abstract void DefaultDisplaysManagerAdapter();
        internal abstract bool CancelDisplaysManagerAdapter();
        internal abstract void GetAllPossibleMappings(bool ValidateTemp);
        internal abstract void GetAllControllerAllPossibleMappings(bool ValidateTemp);
        internal abstract void GetAllPossibleModes(bool validateTemp);
        internal abstract void GetAllPossibleDMSettings(bool validateTemp);
        internal abstract void GetControllerAllPossibleMapping(int targetControllerIndex, int currentControllerIndex, int mappedController, List<int> mappingList);
        internal abstract bool FlushDriverRegistry();
        internal abstract bool ValidateModeInList(ModeInfo modeInfo, bool replaceTNotFound, bool useBestMatch);
        internal abstract bool ProcessModeSwitchLater();

        /// <summary>
        /// A client's put: a mode the adapter cannot show is refused, unless the put restores values.
        /// </summary>
        protected abstract void DoPut(SCCAA sAdapter, PutType putType);

        #endregion

        #region Start and what the system tells of the adapter

        /// <summary>
        /// Reads what the system and the driver tell of the adapter; false when the system does not know it.
        /// </summary>
        public bool Initialize()
        {
            lock (LockCCAA)
            {
                InitOSGraphicsAdapterInfo();
                InitSGraphicsAdapterInfo(Action.Initialize);
            }
            return AdapterExist;
        }

        /// <summary>
        /// The operating system's view of the adapter: its name, device id, display device (the name of the screen
        /// that shows its desktop, \\.\DISPLAYn on Windows) and PCI location.
        /// </summary>
        internal void InitOSGraphicsAdapterInfo()
        {
            OSAdapterInfoDataStruct info = new OSAdapterInfoDataStruct();
            AdapterExist = IDEMOSAdapterInfo != null && 0 == IDEMOSAdapterInfo.GetOSAdapterInfo(Index, ref info);
            if (!AdapterExist)
            {
                LogMessages.LogError("No operating system adapter " + Index);
                return;
            }
            AdapterName.SetValue(info.AdapterName);
            PNPDeviceID.SetValue(info.PNPDeviceID);
            DeviceID.SetValue(info.PNPDeviceID);
            OSAdapterIndex.SetValue(Index + 1);
            DispDeviceName.SetValue(info.DisplayDeviceName);
            BDF_.SetValue(RT_GraphicsCaste.GetAdapterBDF(Index));
            IsMultifunction.SetValue(0 != BDFInfo.FunctionNo);
        }

        /// <summary>
        /// The adapter's number as the system numbers its display devices (from 1), with a desktop or without:
        /// the pages name an adapter by it (the very large desktop's participants, the desktops' badges).
        /// </summary>
        internal void GenerateSurfaceIndex()
        {
            SurfaceIndex.SetValue(OSAdapterIndex.Value.Value);
        }

        /// <summary>
        /// What the vendor's driver tells of the adapter: memory, clocks, bus and driver.
        /// </summary>
        internal void FillPRIRETIAAdapterInfo()
        {
            PRIRETIAAdapterInfoDataStruct info = new PRIRETIAAdapterInfoDataStruct();
            if (IDEMATIAdapterInfo_0601 == null || 0 != IDEMATIAdapterInfo_0601.GetPRIRETIAAdapterInfo(Index, ref info))
            {
                LogMessages.LogError("No adapter information from the driver for adapter " + Index);
                return;
            }
            MemoryType.SetValue(info.MemoryTypeString);
            MemorySize.SetValue((info.MemorySize / (1024 * 1024)).ToString() + " MB");
            DriverPath.SetValue(info.DriverPath);
            SupportedBusType.SetValue(((BUSTYPE)info.BusType).ToString());
            CurrentBusType.SetValue(((BUSTYPE)info.BusType).ToString());
            CurrentBusSpeed.SetValue("x" + info.CurrentPCIELaneWidth);
            // The driver gives clocks in 10 kHz.
            CoreClock.SetValue((info.CoreClock / 100).ToString() + " MHz");
            MemoryClock.SetValue((info.MemoryClock / 100).ToString() + " MHz");
        }

        /// <summary>
        /// The hardware information of an adapter that is not active, for showing every adapter.
        /// </summary>
        internal void FillPRIRETIAHardwareInfo()
        {
            FillPRIRETIAAdapterInfo();
        }

        /// <summary>
        /// Which graphics processor of a switchable platform shows the desktop.
        /// </summary>
        internal PowerXpressMode CheckPXMode()
        {
            return RT_GraphicsCaste.PXMode.Value.Value;
        }

        internal List<int> GetEnabledCousins()
        {
            List<int> cousins;
            RT_GraphicsCaste.GetEnabledCousins(Index, out cousins);
            return cousins;
        }

        #endregion

        #region Operations on the adapter and its aspects

        internal void InternalDoApply()
        {
            foreach (RTAspect aspect in AspectList.ToArray()) { aspect.Apply(); }
        }

        internal void InternalDoCancel()
        {
            foreach (RTAspect aspect in AspectList.ToArray()) { aspect.Cancel(); }
        }

        /// <summary>
        /// The adapter's defaults become the request, for the factory apply that follows.
        /// </summary>
        internal void InternalDoFactory()
        {
            DefaultDisplaysManagerAdapter();
            foreach (RTAspect aspect in AspectList.ToArray()) { aspect.Factory(); }
        }

        internal void InternalDoRevert()
        {
            foreach (RTAspect aspect in AspectList.ToArray()) { aspect.Revert(); }
        }

        /// <summary>
        /// Reads the adapter again and refreshes the named aspects, or all of them.
        /// </summary>
        internal void InternalDoRefresh(string[] aspectNames)
        {
            RefreshDisplaysManagerAdapter(false, false);
            RefreshDPMSTInfo();
            foreach (RTAspect aspect in AspectList.ToArray())
            {
                if (aspectNames == null || Array.Exists(aspectNames, n => string.Equals(n, aspect.InstanceName, StringComparison.OrdinalIgnoreCase)))
                {
                    aspect.Refresh();
                }
            }
        }

        /// <summary>
        /// Looks for newly connected displays and has the aspects do so.
        /// </summary>
        internal void InternalDoDetect()
        {
            RefreshDisplaysManagerAdapter(true, false);
            RefreshDPMSTInfo();
            foreach (RTAspect aspect in AspectList.ToArray()) { aspect.Detect(); }
        }

        protected override void DoApply()
        {
            InternalDoApply();
        }

        protected override void DoCancel()
        {
            InternalDoCancel();
            CancelDisplaysManagerAdapter();
        }

        protected override void DoFactory()
        {
            InternalDoFactory();
        }

        protected override void DoRefresh()
        {
            InternalDoRefresh(null);
        }

        protected override void DoRefresh(string[] aspectNames)
        {
            InternalDoRefresh(aspectNames);
        }

        protected override void DoDetect()
        {
            InternalDoDetect();
        }

        public override void Put(SCCAA sCCAA, bool forceChangesNotification, PutType putType)
        {
            lock (LockCCAA)
            {
                DoPut(sCCAA, putType);
                if (forceChangesNotification)
                {
                    HasChanges.Dirty = true;
                }
            }
            ChangeAndNotify();
        }

        /// <summary>
        /// Clients get a copy; DoRealGet hands out the live state.
        /// </summary>
        protected override SCCAA DoGet()
        {
            return new SGraphicsAdapter(S);
        }

        protected override SCCAA DoRealGet()
        {
            return S;
        }

        protected override void PreNotify()
        {
            CloneSAdapter();
        }

        protected override void PostNotify()
        {
        }

        /// <summary>
        /// Publishes the adapter's present state to the clients (SAdapter).
        /// </summary>
        internal void CloneSAdapter()
        {
            S.NoteChange();
            SAdapter = new SGraphicsAdapter(S);
        }

        /// <summary>
        /// 0 clears a flag and 1 sets it; another value, such as -1, leaves it.
        /// </summary>
        internal void ForceChange(int hasChanges, int hasUpdated)
        {
            if (0 == hasChanges || 1 == hasChanges) { HasChanges.Dirty = 1 == hasChanges; }
            if (0 == hasUpdated || 1 == hasUpdated) { HasUpdated.Dirty = 1 == hasUpdated; }
        }

        /// <summary>
        /// Tells the listeners what the flags say has changed.
        /// </summary>
        internal void ForceChangeAndNotify()
        {
            ChangeAndNotify();
        }

        public override void Destroy()
        {
            if (DelayLoadingTimer != null) { DelayLoadingTimer.Dispose(); }
            if (CrossDisplayApplyTimer_ != null) { CrossDisplayApplyTimer_.Dispose(); }
        }

        public override bool Supports(string aspectName)
        {
            return Find(aspectName);
        }

        #endregion

        #region IGraphicsAdapter

        public SAdapter GetSAdapter()
        {
            return SAdapter;
        }

        /// <summary>
        /// Whether the driver offers it: an aspect when the driver's aspect list names it, a feature of an
        /// aspect when the adapter runs the vendor's driver. Everything is offered on the null driver.
        /// </summary>
        public bool Supported(string name)
        {
            if (NullDriver) { return true; }
            return Find(name) || (PRIRETIASpecific.Value.Value && !RT_GraphicsCaste.IsManifestAspect(name));
        }

        /// <summary>
        /// Whether the manifest offers the aspect to the caste; a feature of an aspect (a name that is no
        /// aspect of the driver's) is offered with its aspect. The welcome page is the adapter's own, as its
        /// usability says (not hidden, not an integrated GPU of a PowerXpress platform).
        /// </summary>
        public bool Available(string aspectName)
        {
            if (Welcome_Name.Equals(aspectName)) { return UsabilityWelcome.Value.Value.VisibleToPRIRETIA; }
            return RT_GraphicsCaste.IsManifestAspect(aspectName) || !Find(aspectName);
        }

        public bool Available(string aspectName, ShellType shellType)
        {
            return Available(aspectName);
        }

        /// <summary>
        /// The same questions for an adapter of the caste by its index (PowerXpress aspects ask for either
        /// GPU), and with its bus address for the GPU at that address; false when there is no such adapter.
        /// </summary>
        public bool Supported(int adapterIndex, string name)
        {
            RT_GraphicsAdapter adapter = RT_GraphicsCaste.IsAdapterIndexValid(adapterIndex) ? RT_GraphicsCaste.AdapterList[adapterIndex] as RT_GraphicsAdapter : null;
            return adapter != null && adapter.Supported(name);
        }

        public bool Supported(int adapterIndex, BDF bdf, string name)
        {
            return RT_GraphicsCaste.AdapterList.Exists(a => a is RT_GraphicsAdapter && ((RT_GraphicsAdapter)a).BDFInfo.Equals(bdf) && ((RT_GraphicsAdapter)a).Supported(name));
        }

        public bool Available(int adapterIndex, string aspectName)
        {
            return RT_GraphicsCaste.IsAdapterIndexValid(adapterIndex) && Available(aspectName);
        }

        /// <summary>
        /// Whether the driver's aspect list for the adapter names the aspect (always on the null driver).
        /// </summary>
        public bool Find(string aspectName)
        {
            return NullDriver || DEMAspectList.Exists(a => a.IsAspectInDEMList(aspectName));
        }

        public GraphicsAdapterVersions GetGraphicsAdapterVersions()
        {
            GraphicsAdapterVersions versions = new GraphicsAdapterVersions();
            PRIRETIAAdapterInfoDataStruct info = new PRIRETIAAdapterInfoDataStruct();
            if (IDEMATIAdapterInfo_0601 != null && 0 == IDEMATIAdapterInfo_0601.GetPRIRETIAAdapterInfo(Index, ref info))
            {
                versions.BIOSVersion = info.VideoBIOSVersion;
                versions.BIOSDate = info.VideoBIOSDate;
                versions.BIOSPartNumber = info.VideoBIOSPartNumber;
            }
            // PCI\VEN_vvvv&DEV_dddd&SUBSYS_ssssvvvv&REV_rr
            string id = PNPDeviceID.Value.Value ?? string.Empty;
            versions.VendorID = Part(id, "VEN_", 0, 4);
            versions.SubSystemID = Part(id, "SUBSYS_", 0, 4);
            versions.SubSystemVendorID = Part(id, "SUBSYS_", 4, 4);
            return versions;
        }

        public GraphicsAdapterVersions GetGraphicsAdapterVersions(int adapterIndex, bool refresh)
        {
            RT_GraphicsAdapter adapter = RT_GraphicsCaste.IsAdapterIndexValid(adapterIndex) ? RT_GraphicsCaste.AdapterList[adapterIndex] as RT_GraphicsAdapter : null;
            if (adapter == null)
            {
                return new GraphicsAdapterVersions();
            }
            if (refresh)
            {
                adapter.InitOSGraphicsAdapterInfo();
            }
            return adapter.GetGraphicsAdapterVersions();
        }

        private static string Part(string text, string tag, int offset, int length)
        {
            int at = text.IndexOf(tag, StringComparison.OrdinalIgnoreCase);
            return at < 0 || text.Length < at + tag.Length + offset + length ? null : text.Substring(at + tag.Length + offset, length);
        }

        public bool ValidateModeInList(ModeInfo modeInfo)
        {
            return ValidateModeInList(modeInfo, false, false);
        }

        /// <summary>
        /// Tells the listeners of a change now, with forceChangesNotification even when nothing changed.
        /// </summary>
        public void RequestForceValueChangesNotification(bool forceChangesNotification)
        {
            if (forceChangesNotification)
            {
                HasChanges.Dirty = true;
            }
            ChangeAndNotify();
        }

        List<int> IGraphicsAdapter.GetEnabledCousins()
        {
            return GetEnabledCousins();
        }

        public ArrayList GetCousins()
        {
            List<int> cousins;
            RT_GraphicsCaste.GetAllCousins(Index, out cousins);
            return new ArrayList(cousins);
        }

        /// <summary>
        /// The adapter's modes, loaded now if their loading was put off.
        /// </summary>
        public List<ModeInfo> GetModeList()
        {
            lock (LockCCAA)
            {
                if (DelayLoadingTimer != null)
                {
                    DelayLoadingTimer.Dispose();
                    DelayLoadingTimer = null;
                    GetAllPossibleModes(false);
                }
                return new List<ModeInfo>(ModeList);
            }
        }

        /// <summary>
        /// Has the driver switch to the requested modes now; false when it could not.
        /// </summary>
        internal bool RequestModeSwitchNow()
        {
            if (ADL.ADL.ADL_Adapter_ModeSwitch == null || ADL.ADL.ADL_Adapter_ModeSwitch(Index) != ADL.ADL.ADL_OK)
            {
                LogMessages.LogError("FAILED: ADL_Adapter_ModeSwitch");
                return false;
            }
            return true;
        }

        void IGraphicsAdapter.RequestModeSwitchNow()
        {
            RequestModeSwitchNow();
        }

        /// <summary>
        /// The mode switch is made after the next apply.
        /// </summary>
        public void RequestModeSwitchLater()
        {
            ModeSwitchLater = true;
        }

        #endregion
    }
}
