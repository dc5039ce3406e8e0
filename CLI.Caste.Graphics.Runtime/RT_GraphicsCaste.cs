using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Threading;
using VELVIVEX.ADL;
using VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared;
using VELVIVEX.AEM.Actions.CCAA.Shared;
using VELVIVEX.AEM.Plugin.GD.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.DEM.OS;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Runtime
{
    /// <summary>
    /// Base of the runtime Graphics caste: it owns the caste's state S (SGraphicsCaste), finds the adapters
    /// the display library and the operating system know, keeps the display-layout requests for the next apply,
    /// the revert snapshot, the display options (panning, display detection), the cousins of each adapter (the
    /// other adapters of the same card), the Displays Manager hotkeys, the display-change and driver hot-plug
    /// notifications, and serves IGraphicsCaste. Initialize and the display-layout passes are the derived
    /// class's.
    /// </summary>
    public abstract partial class RT_GraphicsCaste : RTCaste, IGraphicsCaste, IObserveComponentUpdated
    {
        private static readonly object MyCasteLock = new object();

        #region Names and limits

        internal static readonly string[] RuntimeRegistryPrefixes = { "Runtime" };
        internal static readonly string[] RuntimeGraphicsRegistryPrefixes = { "Runtime", SGraphicsCaste.CasteName };
        private static readonly string[] DisplaysOptionsRegistryPrefixes = { "Runtime", SGraphicsCaste.CasteName, SGraphicsCaste.DisplaysOptions_Name };
        // Dismissable warnings and settings.
        internal const string HideNoPRIRETIADriverWarning = "HideNoPRIRETIADriverWarning";
        internal const string HideNoPRIRETIASpecificDriverWarning = "HideNoPRIRETIASpecificDriverWarning";
        internal const string HideACEOnNonPRIRETIA_Name = "HideACEOnNonPRIRETIA";
        internal const string Dashboard_Name = "Dashboard";
        internal const string ShowAllAdapters_Name = "ShowAllAdapters";
        private const string Systemtray_Name = "Systemtray";
        private const string SGCountDown_Name = "SGCountDown";
        private const string DisplayDetection_Name = "DisplayDetection";
        // The driver settings the caste reads and writes per adapter.
        internal const string PruningMode = "PruningMode";
        private const string PanningMode_Name = "PanningMode";
        private const string AccelerationLevel_Name = "Acceleration.Level";
        private const string ProviderName_Name = "ProviderName";
        private const string DriverVersion_Name = "DriverVersion";
        /// <summary>The vendor's PCI id as the device id of its adapters names it.</summary>
        internal const string DeviceID_Vendor_PRIRETIA = "VEN_1002";
        /// <summary>What the no-driver and not-the-vendor's-driver warnings show (Eeu pages).</summary>
        internal const string EEU_ACE6_NAME = "ace6";
        internal const string EEU_ACE7_NAME = "ace7";
        private const string Start_Name = "Start";
        private const string EEU_Name = "Eeu";
        internal const string MultiVPU_AspectName = "MultiVPU";
        private const string MMVideo_AspectName = "MMVideo";
        /// <summary>Key of the profile name in the data of an apply.</summary>
        internal const string PROFILE_NAME = "ProfileName";
        private const string HotPlug_EventName = "HotPlug";

        /// <summary>Waits for the adapters at start, and while they settle after a change.</summary>
        internal const int Initialize_Try = 10;
        internal const int Initialize_Sleep = 500;
        internal const int Reconstruct_NoPresent_Try = 10;
        internal const int Reconstruct_NoPresent_Sleep = 500;
        /// <summary>Lets a linked (MultiVPU) adapter settle after it was switched on.</summary>
        internal const int Post_Activate_Sleep = 2000;

        /// <summary>
        /// The Displays Manager hotkey actions of each adapter (DMHotkeysHandling), and those the adapter's HotkeysHandling
        /// aspect handles (panel scaling, black and white levels).
        /// </summary>
        private static readonly string[] DMHotkeyNames = { "DM_Hotkey_Rotate0", "DM_Hotkey_Rotate90", "DM_Hotkey_Rotate180", "DM_Hotkey_Rotate270",
            "DM_Hotkey_ToggleRotation0_180", "DM_Hotkey_Toggle_CrossDisplayMode", "DM_Hotkey_SwapDisplayMapping", "DM_Hotkey_SwitchAmongstDisplay",
            "DM_Hotkey_DisableAllNonPrimary", "DM_Hotkey_EnableClone", "DM_Hotkey_EnableExtended", SHotkeysHandling.DM_Hotkey_SwitchAmongstPanelScalingModes,
            SHotkeysHandling.DM_Hotkey_PC_Standard_black_white, SHotkeysHandling.DM_Hotkey_Microsoft_MCE_black_white };

        #endregion

        #region State

        internal readonly SGraphicsCaste S;
        internal readonly Secured<Usability, Value_Usability> Platform_Usability_;
        internal readonly Secured<Platform, Value_Platform> Platform_Current_;
        internal readonly Secured<PowerXpressMode, Value_PowerXpressMode> PXMode;
        internal readonly Secured<ALICrossFireMode, Value_ALICrossFireMode> ALIMode;
        private readonly Secured<PowerXpressPlatform, Value_PXPlatform> PXPlatform;
        private readonly Secured<PowerXpressLinkMethods, Value_PowerXpressLinkMethods> PXLinkMethod_Current;
        private readonly Secured<BDFAdapter, Value_BDFAdapter> PXIntegratedGPU_Current;
        private readonly Secured<BDFAdapter, Value_BDFAdapter> PXDiscreteGPU_Current;
        private readonly Secured<PanningMode, Value_PanningMode> PanningMode_Current;
        private readonly Secured<PanningMode, Value_PanningMode> PanningMode_Default;
        private readonly Secured<DisplayDetection, Value_DisplayDetection> DisplayDetection_Current;
        private readonly Secured<DisplayDetection, Value_DisplayDetection> DisplayDetection_Default;
        private readonly Secured<Usability, Value_Usability> UsabilityPanningMode;
        private readonly Secured<Usability, Value_Usability> UsabilityDisplayDetection;
        private readonly Secured<Usability, Value_Usability> UsabilityDisplaysOptions;

        internal IDEMATIAdapterInfo_0601 IDEMATIAdapterInfo_0601;
        internal IDEMDriverSettings_0601 IDEMDriverSettings;
        internal IDEMMultiVPUSettings_0601 IDEMMultiVPUSettings;
        internal IDEMQuadVPUSettings_0709 IDEMQuadVPUSettings;

        /// <summary>The adapters the library and the system know, as the caste builds them.</summary>
        internal List<ADLAdapterInfo> FilteredADLAdapterList = new List<ADLAdapterInfo>();
        internal int ADLAdapterCount;
        /// <summary>How many adapters the library reports and how many of them the system knows.</summary>
        internal int ADLNumberOfAdapters;
        internal int PresentAdapterCount;
        internal int PrimaryAdapterIndex;

        // The display-layout requests for the next apply.
        internal int SetPrimaryLater = -1;
        /// <summary>Per adapter: -1 nothing, 1 activate, 0 deactivate.</summary>
        internal List<int> SetActivateDeactivateLater = new List<int>();
        /// <summary>Per adapter: 0 nothing, 1 refresh keeping the requests, 2 refresh with the mode.</summary>
        internal List<int> SetRefreshAdapterLater = new List<int>();
        internal bool NoRevertApplyLater;

        internal readonly DMRevertMessage DMRevertMessage;
        internal readonly DisplayChangeNotifier DisplayChangeNotifier;
        internal NotifyComponent NotifyComponentUpdated;
        internal readonly IEventManager EventManager_;
        /// <summary>The data of the apply in progress, as a client gave it (the profile name under PROFILE_NAME).</summary>
        internal Dictionary<string, object> ApplyData_;
        internal MapInfo Mapping_Client;

        private NotifyGraphicsCaste GraphicsCasteValueChanges_;
        private NotifyGraphicsCaste GraphicsCasteValueUpdated_;
        private bool WMDisplayChangeComponent_ = true;
        private bool WMDisplayChangeCaste_ = true;
        private bool WMDisplayChangePending_;
        private PrivateAction HotplugAction_;
        private PrivateEvent HotplugEvent_;
        private readonly List<AspectActionDescriptor> DMHotkeyActions_ = new List<AspectActionDescriptor>();
        private readonly List<BindingDescriptor> DMHotkeyBindings_ = new List<BindingDescriptor>();

        #endregion

        protected RT_GraphicsCaste(HComponent comp)
            : base(SGraphicsCaste.CasteName, comp, MyCasteLock)
        {
            ProfileControlling_ = ProfileControllingOptions.UserLogon | ProfileControllingOptions.Named;
            NullDriver = NullDriverCaste;
            lock (LockCCAA)
            {
                Secured<Usability, Value_Usability> usability;
                S = new SGraphicsCaste(this, comp as IComponent, out HasChanges, out HasUpdated, ProfileControlling_, NullDriver, out usability,
                    out PanningMode_Current, out PanningMode_Default, out DisplayDetection_Current, out DisplayDetection_Default,
                    out UsabilityPanningMode, out UsabilityDisplayDetection,
                    out Platform_Usability_, out Platform_Current_,
                    out UsabilityAllPossibleMapping, out PossibleMappingDataAddOne, out PossibleMappingDataMinusOne,
                    out PossibleMappingDataReplaceOne, out PossibleMappingDataMinusOneAddOne, out _,
                    out _, out _,
                    out _, out PXLinkMethod_Current, out PXIntegratedGPU_Current, out PXDiscreteGPU_Current,
                    out PXMode, out PXPlatform, out ALIMode, out UsabilityDisplaysOptions,
                    out UsabilityAudio, out AudioDevices_Current, out DefaultAudioDevice_Current, out DefaultAudioDevice_Default,
                    out DefaultCommunicationDevice_Current, out DefaultCommunicationDevice_Default, out AudioMessage_Current, out AudioMessage_Default,
                    out UsabilityAllPossibleSLSMaps, out PossibleSLSMaps_Current, out PossibleGridsPattern_Current);
                usability.SetValue(new Usability(true));
                SCaste = new SGraphicsCaste(S);
            }
            Mapping_Client.Initialize();
            DMRevertMessage = new DMRevertMessage(this);
            DisplayChangeNotifier = new DisplayChangeNotifier(this);
            EventManager_ = Services.ConnectToObject("AEM") as IEventManager;
        }

        #region Properties

        /// <summary>The component the caste runs in (the Runtime).</summary>
        protected IComponent IComponent
        {
            get { return Component as IComponent; }
        }

        /// <summary>The operating system, as the caste tells them apart.</summary>
        internal Utilities.OSType OSVersion
        {
            get { return Utilities.OSVersion; }
        }

        /// <summary>Whether the display library is there.</summary>
        protected bool ADLAvailable
        {
            get { return ADL.ADL.ADL_Adapter_NumberOfAdapters_Get != null; }
        }

        /// <summary>Whether the user setting NullDriver\Graphics\DisplaysManager runs the caste without a driver.</summary>
        internal bool NullDriverCaste
        {
            get { return Services.TRUE(Settings.ReadSetting(new[] { "NullDriver", SGraphicsCaste.CasteName }, SGraphicsCaste.DisplaysManager_Name)); }
        }

        /// <summary>Whether the system has a panel of its own (a notebook); the setting integratedLCD says so.</summary>
        internal bool IntegratedLCD
        {
            get { return Services.TRUE(Settings.ReadSetting(RuntimeGraphicsRegistryPrefixes, SGraphicsCaste.integratedLCD_Name)); }
        }

        /// <summary>The profile manager, when the component has one that applies profiles to one adapter.</summary>
        internal IAdapterProfileManager ProfileManager_
        {
            get { return Services.ConnectToObject("ProfileManager") as IAdapterProfileManager; }
        }

        #endregion

        #region The derived class's

        internal abstract bool RefreshDisplaysManagerAdapter(int adapterIndex, bool forceDetection, bool DoNotOverwriteT);
        internal abstract List<DMInfo> DisplaysManagerMultipleRead(bool readFromC);
        internal abstract void DisplaysManager_IComponentApply(ApplyType applyType);
        internal abstract bool CheckSameAdapter(int adapterIndex, int searchIndex);
        internal abstract void ForceChange(int hasChanges, int hasUpdated);
        internal abstract void ForceChangeAndNotify(int hasChanges, int hasUpdated);
        internal abstract void DisplaysManagerSetAllAdaptersPruningMode(List<int> adaptersPruningList, int forceSetValue);
        internal abstract void DisplaysManagerSetAllAdaptersPruningMode(List<int> adaptersPruningList, int forceSetValue, List<int> ignoreList);
        internal abstract void DisplaysManagerSetAllAdaptersPruningMode(List<int> adaptersPruningList, int forceSetValue, bool leaveBehindCheck, List<int> ignoreList);
        internal abstract bool IsSetToPrimaryAvailable(int adapterIndex);

        public abstract void RequestSetPrimaryLater(int adapterIndex);
        public abstract void RequestActivateLater(int adapterIndex);
        public abstract void RequestDeactivateLater(int adapterIndex);
        public abstract void RequestRefreshAdapterLater(int adapterIndex);
        public abstract void RequestRefreshAdapterModeLater(int adapterIndex);
        public abstract void RequestRefreshAndCancelAdapterLater(int adapterIndex);
        public abstract void RequestNoRevertApplyLater();
        public abstract int GetPrimary();
        public abstract bool GetAllPossibleModes(int adapterIndex, bool validateTemp);
        public abstract bool RequestRecalculateDisplayArrangement(List<DMInfo> dmModeInfoIn, out List<DMInfo> dmModeInfoOut, bool changeRequestedValue);
        public abstract void RequestDisplaysManagerMultipleAssign(List<DMInfo> dmModeInfoIn);
        public abstract void GetControllerAllPossibleMapping(int adapterIndex, int targetControllerIndex, int currentControllerIndex, int mappedController, out List<int> mappingList);
        public abstract int GetNativeResolution(ref int nativeResX, ref int nativeResY);
        public abstract bool CleanUpSLSMapIndex(int adapterIndex);

        /// <summary>
        /// The detection done when the system reports a display change.
        /// </summary>
        protected virtual void DoAutoDetect()
        {
        }

        public void AutoDetect()
        {
            lock (LockCCAA) { DoAutoDetect(); }
            ChangeAndNotify();
        }

        #endregion

        #region The adapters the library and the system know

        /// <summary>
        /// Counts the adapters the library reports and those of them the system knows.
        /// </summary>
        internal void RefreshAdapterInfo(bool force)
        {
            int count = 0;
            if (!ADLAvailable || ADL.ADL.ADL_Adapter_NumberOfAdapters_Get(ref count) != ADL.ADL.ADL_OK)
            {
                LogMessages.LogError("FAILED: ADL_Adapter_NumberOfAdapters_Get");
                count = 0;
            }
            ADLNumberOfAdapters = count;
            int present = 0;
            for (int i = 0; i < count; i++)
            {
                if (GetPresent(i)) { present++; }
            }
            PresentAdapterCount = present;
        }

        /// <summary>
        /// Has the driver-settings library read the system's adapters again, then counts them.
        /// </summary>
        internal void RefreshDEMAdapterInformation()
        {
            if (IDEMATIAdapterInfo_0601 != null)
            {
                IDEMATIAdapterInfo_0601.RefreshOSAdapterInfoInDEMGX();
            }
            RefreshAdapterInfo(true);
        }

        /// <summary>
        /// Whether the system knows the library's adapter of this index.
        /// </summary>
        internal bool GetPresent(int adapterIndex)
        {
            IDEMOSAdapterInfo_0602 osInfo = OS.GetIDEMI(typeof(IDEMOSAdapterInfo_0602).ToString()) as IDEMOSAdapterInfo_0602;
            OSAdapterInfoDataStruct info = new OSAdapterInfoDataStruct();
            return 0 <= adapterIndex && adapterIndex < ADLNumberOfAdapters && osInfo != null && 0 == osInfo.GetOSAdapterInfo(adapterIndex, ref info);
        }

        /// <summary>
        /// The driver's acceleration level of the adapter: 0 fully accelerated (also when not set).
        /// </summary>
        internal int GetAccelerationLevel(int adapterIndex)
        {
            int level = 0;
            if (IDEMDriverSettings == null || 0 != IDEMDriverSettings.Get(adapterIndex, AccelerationLevel_Name, ref level))
            {
                level = 0;
            }
            return level;
        }

        /// <summary>
        /// The PCI location of the adapter from its location path (PCI#ids#bus#function).
        /// </summary>
        internal static BDF GetAdapterBDF(int adapterIndex)
        {
            IntPtr buffer = IntPtr.Zero;
            try
            {
                if (ADL.ADL.ADL_Adapter_AdapterLocationPath_Get == null || ADL.ADL.ADL_Adapter_AdapterLocationPath_Get(out buffer) != ADL.ADL.ADL_OK)
                {
                    return new BDF();
                }
                int count = 0;
                ADL.ADL.ADL_Adapter_NumberOfAdapters_Get(ref count);
                int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(ADLAdapterLocationPath));
                for (int i = 0; i < count; i++)
                {
                    ADLAdapterLocationPath path = (ADLAdapterLocationPath)System.Runtime.InteropServices.Marshal.PtrToStructure(new IntPtr(buffer.ToInt64() + i * size), typeof(ADLAdapterLocationPath));
                    string[] parts = (path.LocationPath ?? string.Empty).Split('#');
                    int bus, function;
                    if (path.AdapterIndex == adapterIndex && parts.Length >= 4 && int.TryParse(parts[parts.Length - 2], out bus) && int.TryParse(parts[parts.Length - 1], out function))
                    {
                        return new BDF(bus, 0, function);
                    }
                }
                return new BDF();
            }
            finally
            {
                ADL.ADL.ADL_Main_Memory_Free(buffer);
            }
        }

        /// <summary>
        /// The library's adapters the system knows, each with its name (from the system) and UDID (its location
        /// path). True when one of them is active and runs the vendor's driver.
        /// </summary>
        internal bool Initialize_ADLAdapterList(ref List<ADLAdapterInfo> adapters)
        {
            bool activePRIRETIA = false;
            adapters.Clear();
            IDEMOSAdapterInfo_0602 osInfo = OS.GetIDEMI(typeof(IDEMOSAdapterInfo_0602).ToString()) as IDEMOSAdapterInfo_0602;
            for (int i = 0; i < ADLNumberOfAdapters; i++)
            {
                OSAdapterInfoDataStruct info = new OSAdapterInfoDataStruct();
                if (osInfo == null || 0 != osInfo.GetOSAdapterInfo(i, ref info))
                {
                    continue;
                }
                ADLAdapterInfo adapter = new ADLAdapterInfo();
                adapter.AdapterIndex = i;
                adapter.AdapterName = info.AdapterName;
                BDF bdf = GetAdapterBDF(i);
                adapter.UDID = (info.PNPDeviceID ?? string.Empty) + "&" + bdf.BusNo + "_" + bdf.DeviceNo + "_" + bdf.FunctionNo;
                adapters.Add(adapter);
                int active = 0;
                if ((info.PNPDeviceID ?? string.Empty).Contains(DeviceID_Vendor_PRIRETIA) &&
                    ADL.ADL.ADL_Adapter_Active_Get != null && ADL.ADL.ADL_Adapter_Active_Get(i, ref active) == ADL.ADL.ADL_OK && 1 == active)
                {
                    activePRIRETIA = true;
                }
            }
            return activePRIRETIA;
        }

        /// <summary>
        /// The program is to start again when the adapters the system knows are no longer those the caste
        /// was built for.
        /// </summary>
        internal bool RestartCCCNeeded(bool reportReason)
        {
            RefreshAdapterInfo(true);
            List<ADLAdapterInfo> now = new List<ADLAdapterInfo>();
            Initialize_ADLAdapterList(ref now);
            bool restart = now.Count != FilteredADLAdapterList.Count;
            for (int i = 0; !restart && i < now.Count; i++)
            {
                restart = now[i].UDID != FilteredADLAdapterList[i].UDID;
            }
            if (restart && reportReason)
            {
                LogMessages.LogError("The graphics adapters changed: " + FilteredADLAdapterList.Count + " then, " + now.Count + " now");
            }
            return restart;
        }

        /// <summary>
        /// Whether an adapter is active or present otherwise than last seen (statusMap, or what the adapter
        /// last read when there is none), so that the adapters are to be checked again.
        /// </summary>
        internal bool ReconstructAgainNeeded(Dictionary<string, AdapterStatus> statusMap)
        {
            foreach (RT_GraphicsAdapter adapter in AdapterList)
            {
                AdapterStatus known;
                if (statusMap == null || !statusMap.TryGetValue(adapter.PersistentID, out known))
                {
                    known = new AdapterStatus(adapter.Active_Current.Value.Value, adapter.Present.Value.Value);
                }
                int active = -1;
                bool trueActive = ADL.ADL.ADL_Adapter_Active_Get != null && ADL.ADL.ADL_Adapter_Active_Get(adapter.Index, ref active) == ADL.ADL.ADL_OK && 1 == active;
                if (known.Active != trueActive || known.Present != GetPresent(adapter.Index))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Whether an adapter was active and present.
        /// </summary>
        internal struct AdapterStatus
        {
            internal readonly bool Active;
            internal readonly bool Present;

            internal AdapterStatus(bool active, bool present)
            {
                Active = active;
                Present = present;
            }
        }

        internal bool IsAdapterIndexValid(int adapterIndex)
        {
            return 0 <= adapterIndex && adapterIndex < AdapterList.Count;
        }

        /// <summary>
        /// A mode with a size, as opposed to the empty one.
        /// </summary>
        internal static bool IsModeInfoValid(ModeInfo modeInfo)
        {
            return 0 < modeInfo.XRes && 0 < modeInfo.YRes;
        }

        /// <summary>
        /// Whether an adapter has the aspect loaded.
        /// </summary>
        internal bool IsMVPUAspectActive(string aspectName)
        {
            foreach (HAdapter adapter in AdapterList)
            {
                RTAdapter rtAdapter = adapter as RTAdapter;
                if (rtAdapter != null && rtAdapter.GetRTAspect(aspectName) != null) { return true; }
            }
            return false;
        }

        /// <summary>
        /// Whether the manifest gives the caste an aspect of this name; the manifest names a runtime aspect with the
        /// prefix RT_ (RT_DemoAspect for the aspect DemoAspect), in any case (RT_OverDrive3 for Overdrive3).
        /// </summary>
        internal bool IsManifestAspect(string aspectName)
        {
            XCastesBase castes = Component.CasteList;
            for (int i = 0; castes != null && i < castes.Count; i++)
            {
                XCasteBase caste = castes.Get(i);
                if (caste != null && caste.RefCaste == this)
                {
                    for (int a = 0; caste.Aspects != null && a < caste.Aspects.Count; a++)
                    {
                        string name = caste.Aspects.Get(a).Name;
                        if (name.Equals(aspectName, StringComparison.OrdinalIgnoreCase) || name.Equals("RT_" + aspectName, StringComparison.OrdinalIgnoreCase)) { return true; }
                    }
                    return false;
                }
            }
            return false;
        }

        #endregion

        #region Aspects of one adapter

        internal void DestroyAspects(int adapterIndex)
        {
            if (IsAdapterIndexValid(adapterIndex)) { DestroyAspects(AdapterList[adapterIndex]); }
        }

        internal void ProcessAspects(int adapterIndex)
        {
            if (IsAdapterIndexValid(adapterIndex)) { CreateAspects(AdapterList[adapterIndex]); }
        }

        /// <summary>
        /// Lets the aspect types release what they share once no adapter has them.
        /// </summary>
        internal void CleanupAspects()
        {
            CleanupAspectTypes();
        }

        #endregion

        #region Cousins, primary and links

        public int GetAllCousins(int adapterIndex, out List<int> cousins)
        {
            cousins = new List<int>();
            for (int i = 0; i < AdapterList.Count; i++)
            {
                if (i != adapterIndex && CheckSameAdapter(adapterIndex, i)) { cousins.Add(i); }
            }
            return cousins.Count;
        }

        public int GetEnabledCousins(int adapterIndex, out List<int> cousins)
        {
            GetAllCousins(adapterIndex, out cousins);
            cousins.RemoveAll(i => !(AdapterList[i] as RT_GraphicsAdapter).Active_Current.Value.Value);
            return cousins.Count;
        }

        public int GetNumberOfEnabledCousins(int adapterIndex)
        {
            List<int> cousins;
            return GetEnabledCousins(adapterIndex, out cousins);
        }

        /// <summary>
        /// Whether the adapter can show the primary desktop: it is there and runs the vendor's driver.
        /// </summary>
        public bool SetToPrimaryAvailable(int adapterIndex)
        {
            if (!IsAdapterIndexValid(adapterIndex)) { return false; }
            RT_GraphicsAdapter adapter = AdapterList[adapterIndex] as RT_GraphicsAdapter;
            return adapter.Present.Value.Value && adapter.PRIRETIASpecific.Value.Value && !adapter.IsHeadless.Value.Value;
        }

        /// <summary>
        /// Each adapter is associated with the other adapters of its card.
        /// </summary>
        public void UpdateLinkedAdapters()
        {
            foreach (RT_GraphicsAdapter adapter in AdapterList)
            {
                UpdateOneLinkedAdapter(adapter);
            }
        }

        internal void UpdateOneLinkedAdapter(RT_GraphicsAdapter adapter)
        {
            List<int> cousins;
            GetAllCousins(adapter.Index, out cousins);
            adapter.AssociatedAllAdapters.Clear();
            adapter.AssociatedAllAdapters.AddRange(cousins);
        }

        /// <summary>
        /// Marks the (slave) adapters as linked to their master (CrossFire on), or no longer linked.
        /// </summary>
        public void SetAdaptersLinkStatus(List<int> adapterList, bool isMaster, bool sendNotification)
        {
            foreach (int index in adapterList)
            {
                if (IsAdapterIndexValid(index))
                {
                    (AdapterList[index] as RT_GraphicsAdapter).Linked.SetValue(isMaster);
                }
            }
            if (sendNotification)
            {
                ForceChangeAndNotify(-1, 1);
            }
        }

        /// <summary>
        /// Which graphics processor shows the desktop: on a plain platform neither of a switchable pair; on a
        /// switchable one the vendor's when one of its adapters is active, else the other brand's.
        /// </summary>
        internal void UpdatePXMode()
        {
            PowerXpressMode mode = PowerXpressMode.None;
            if (Platform.Switchable == Platform_Current_.Value.Value)
            {
                mode = PowerXpressMode.OtherBrand;
                foreach (RT_GraphicsAdapter adapter in AdapterList)
                {
                    if (adapter.Active_Current.Value.Value && adapter.PRIRETIASpecific.Value.Value) { mode = PowerXpressMode.LANLETRABrand; }
                }
            }
            PXMode.SetValue(mode);
        }

        /// <summary>
        /// Whether a vendor adapter works with another brand's chipset graphics (ALI CrossFire): only when the
        /// system has adapters of another vendor beside the vendor's.
        /// </summary>
        internal void UpdateALIMode()
        {
            bool vendor = false;
            bool other = false;
            foreach (RT_GraphicsAdapter adapter in AdapterList)
            {
                bool isVendor = (adapter.PNPDeviceID.Value.Value ?? string.Empty).Contains(DeviceID_Vendor_PRIRETIA);
                vendor |= isVendor && adapter.Active_Current.Value.Value;
                other |= !isVendor && adapter.Active_Current.Value.Value;
            }
            ALIMode.SetValue(vendor && other ? ALICrossFireMode.OtherBrand : ALICrossFireMode.None);
        }

        /// <summary>
        /// The switchable-graphics platform kind: muxed when the platform is switchable.
        /// </summary>
        internal void UpdateActiveGPU()
        {
            PXPlatform.SetValue(Platform.Switchable == Platform_Current_.Value.Value ? PowerXpressPlatform.Muxed : PowerXpressPlatform.None);
        }

        public bool GetPxLinkInfo(ref PowerXpressLinkMethods linkMethod, ref BDF integratedGpu, ref BDF discreteGpu, ref bool dynamicMode)
        {
            linkMethod = PXLinkMethod_Current.Value.Value;
            integratedGpu = PXIntegratedGPU_Current.Value.Value.BDF;
            discreteGpu = PXDiscreteGPU_Current.Value.Value.BDF;
            dynamicMode = PowerXpressPlatform.None != PXPlatform.Value.Value;
            return PowerXpressLinkMethods.NotAvailable != linkMethod;
        }

        /// <summary>
        /// A switch of the graphics processor that was not confirmed before the system started again is dropped.
        /// </summary>
        internal void CheckSGCountDownStatus()
        {
            if (null != Settings.ReadSetting(RuntimeGraphicsRegistryPrefixes, SGCountDown_Name))
            {
                Settings.WriteSetting(RuntimeGraphicsRegistryPrefixes, SGCountDown_Name, "0");
            }
        }

        #endregion

        #region Display options

        /// <summary>
        /// Reads the panning mode (a driver setting of the primary adapter) and the display detection (a user
        /// setting); both are requested as they are.
        /// </summary>
        internal void DisplaysOptions_Initialize()
        {
            Usability usable = new Usability(true);
            UsabilityPanningMode.SetValue(usable);
            UsabilityDisplayDetection.SetValue(usable);
            UsabilityDisplaysOptions.SetValue(usable);
            PanningMode_Default.SetValue(PanningMode.No_Panning);
            DisplayDetection_Default.SetValue(DisplayDetection.Automatic);
            DisplaysOptions_Refresh();
        }

        internal void DisplaysOptions_Refresh()
        {
            int panning = (int)PanningMode.No_Panning;
            if (IDEMDriverSettings == null || 0 != IDEMDriverSettings.Get(PrimaryAdapterIndex, PanningMode_Name, ref panning))
            {
                panning = (int)PanningMode_Default.Value.Value;
            }
            PanningMode_Current.SetValue((PanningMode)panning);
            DisplayDetection detection;
            DisplayDetection_Current.SetValue(Enum.TryParse(Settings.ReadSetting(DisplaysOptionsRegistryPrefixes, DisplayDetection_Name), out detection)
                ? detection : DisplayDetection_Default.Value.Value);
            DisplaysOptions_Cancel();
        }

        internal void DisplaysOptions_Cancel()
        {
            S.DisplaysOptionsInfo.PanningMode.Control.Requested = S.DisplaysOptionsInfo.PanningMode.Control.Current;
            S.DisplaysOptionsInfo.DisplayDetection.Control.Requested = S.DisplaysOptionsInfo.DisplayDetection.Control.Current;
        }

        internal void DisplaysOptions_Factory()
        {
            S.DisplaysOptionsInfo.PanningMode.Control.Requested = S.DisplaysOptionsInfo.PanningMode.Control.Default;
            S.DisplaysOptionsInfo.DisplayDetection.Control.Requested = S.DisplaysOptionsInfo.DisplayDetection.Control.Default;
        }

        internal void DisplaysOptions_Apply()
        {
            PanningMode panning = S.DisplaysOptionsInfo.PanningMode.Control.Requested;
            if (panning != PanningMode_Current.Value.Value &&
                IDEMDriverSettings != null && 0 == IDEMDriverSettings.Set(PrimaryAdapterIndex, PanningMode_Name, (int)panning))
            {
                PanningMode_Current.SetValue(panning);
            }
            DisplayDetection detection = S.DisplaysOptionsInfo.DisplayDetection.Control.Requested;
            if (detection != DisplayDetection_Current.Value.Value)
            {
                Settings.WriteSetting(DisplaysOptionsRegistryPrefixes, DisplayDetection_Name, detection.ToString());
                DisplayDetection_Current.SetValue(detection);
            }
        }

        internal void PanningMode_Requested_DoSet(PanningMode panningMode)
        {
            S.DisplaysOptionsInfo.PanningMode.Control.Requested = panningMode;
        }

        internal void DisplayDetection_Requested_DoSet(DisplayDetection displayDetection)
        {
            S.DisplaysOptionsInfo.DisplayDetection.Control.Requested = displayDetection;
        }

        internal int GetCurrentPanningMode()
        {
            return (int)S.DisplaysOptionsInfo.PanningMode.Control.Current;
        }

        #endregion

        #region Requests for the next apply

        internal void InitializeActivateDeactivateLaterList()
        {
            SetActivateDeactivateLater = new List<int>();
            for (int i = 0; i < AdapterList.Count; i++) { SetActivateDeactivateLater.Add(-1); }
        }

        internal void InitializeRefreshAdapterLaterList()
        {
            SetRefreshAdapterLater = new List<int>();
            for (int i = 0; i < AdapterList.Count; i++) { SetRefreshAdapterLater.Add(0); }
        }

        /// <summary>
        /// Before and after an apply (the derived class's Do* are written around these): the aspects that
        /// subscribed act there; nothing else is to be prepared or followed up for this caste beyond what its
        /// pass does; true lets the follow-up run.
        /// </summary>
        internal void ProcessPreApply() { RaiseApplyValueChanges(false); }
        internal void ProcessPreFactory() { }
        internal bool ProcessPostApply() { RaiseApplyValueChanges(true); return true; }
        internal bool ProcessPostFactory() { return true; }

        #endregion

        #region Display-change and driver notifications

        /// <summary>
        /// The system reported a display change: the caste detects (DoAutoDetect) unless it or the component
        /// silenced such notices; then the change waits until both listen again, or ResetWMDisplayChange drops it.
        /// </summary>
        internal void OnDisplayChange()
        {
            bool process;
            lock (LockCCAA)
            {
                process = WMDisplayChangeComponent_ && WMDisplayChangeCaste_;
                WMDisplayChangePending_ = !process;
            }
            if (process)
            {
                AutoDetect();
            }
        }

        internal void ResetWMDisplayChange() { WMDisplayChangePending_ = false; }
        internal void UnregisterWMDisplayChangeComponent() { WMDisplayChangeComponent_ = false; }
        internal void UnregisterWMDisplayChangeCaste() { WMDisplayChangeCaste_ = false; }

        internal void RegisterWMDisplayChangeComponent()
        {
            WMDisplayChangeComponent_ = true;
            ProcessPendingDisplayChange();
        }

        internal void RegisterWMDisplayChangeCaste()
        {
            WMDisplayChangeCaste_ = true;
            ProcessPendingDisplayChange();
        }

        private void ProcessPendingDisplayChange()
        {
            if (WMDisplayChangePending_ && WMDisplayChangeComponent_ && WMDisplayChangeCaste_)
            {
                WMDisplayChangePending_ = false;
                ThreadPool.QueueUserWorkItem(delegate { OnDisplayChange(); });
            }
        }

        /// <summary>
        /// The driver's hot-plug event (a display plugged or unplugged) makes the caste detect the displays.
        /// </summary>
        internal void RegisterGraphicsDriverHotplugEvent()
        {
            if (HotplugAction_ == null)
            {
                HotplugAction_ = new PrivateAction(OnGraphicsDriverHotplug);
                HotplugEvent_ = new PrivateEvent(new GDEventDescriptor(HotPlug_EventName));
                HotplugAction_.Bind(HotplugEvent_);
            }
        }

        internal void UnRegisterGraphicsDriverHotplugEvent()
        {
            if (HotplugAction_ != null)
            {
                HotplugAction_.Unbind(HotplugEvent_);
                HotplugAction_.Delete();
                HotplugEvent_.Delete();
                HotplugAction_ = null;
                HotplugEvent_ = null;
            }
        }

        internal void ReRegisterGraphicsDriverEvent()
        {
            UnRegisterGraphicsDriverHotplugEvent();
            RegisterGraphicsDriverHotplugEvent();
        }

        private void OnGraphicsDriverHotplug(object sender, EventArgs e)
        {
            Detect();
        }

        /// <summary>
        /// The component's update notice: the Displays Manager hotkeys follow what the adapters allow now.
        /// </summary>
        public void NotifyeeComponentUpdated(SComponent newSComponent)
        {
            CheckDisplaysManagerHotkeys();
        }

        internal void ChangeAndNotifyGraphicsValueChanges()
        {
            NotifyGraphics(GraphicsCasteValueChanges_, true);
        }

        internal void ChangeAndNotifyGraphicsValueUpdated()
        {
            NotifyGraphics(GraphicsCasteValueUpdated_, false);
        }

        /// <summary>
        /// Listeners are told on a pool thread (as BaseRuntime tells its own), so a client window that relays the
        /// notice onto its own thread while that thread waits for this caste's call doesn't hang; one notice after the
        /// other, as the notices were raised (a page keeps the desktops of the last notice it is told). A listener that
        /// throws, here or in a client process that has gone, is dropped.
        /// </summary>
        private void NotifyGraphics(NotifyGraphicsCaste listeners, bool changes)
        {
            if (listeners == null) { return; }
            SCaste caste = SCaste;
            SAdapter[] adapters = GetSAdapters();
            GraphicsNotices_.Tell(delegate
            {
                foreach (NotifyGraphicsCaste listener in listeners.GetInvocationList())
                {
                    try { listener(caste, adapters); }
                    catch (Exception e)
                    {
                        if (changes) { GraphicsCasteValueChanges_ -= listener; } else { GraphicsCasteValueUpdated_ -= listener; }
                        LogMessages.Exception(e, "Graphics caste listener dropped");
                    }
                }
            });
        }

        private readonly NoticeQueue GraphicsNotices_ = new NoticeQueue();

        public event NotifyGraphicsCaste GraphicsCasteValueChanges
        {
            add { lock (LockCCAA) { GraphicsCasteValueChanges_ += value; } }
            remove { lock (LockCCAA) { GraphicsCasteValueChanges_ -= value; } }
        }

        public event NotifyGraphicsCaste GraphicsCasteValueUpdated
        {
            add { lock (LockCCAA) { GraphicsCasteValueUpdated_ += value; } }
            remove { lock (LockCCAA) { GraphicsCasteValueUpdated_ -= value; } }
        }

        #endregion

        #region Hotkeys, warnings, system tray

        /// <summary>
        /// Offers the adapter's Displays Manager hotkey actions (rotations, cross-display, panel scaling, black and white
        /// levels) to the event manager.
        /// </summary>
        internal void RegisterAdapterHotKeys(RT_GraphicsAdapter adapter)
        {
            if (EventManager_ == null) { return; }
            EventManager_.RegisterSink(new SinkDescriptor(AspectActionDescriptor.AspectSinkName));
            foreach (string name in DMHotkeyNames)
            {
                AspectActionDescriptor action = new AspectActionDescriptor(SGraphicsCaste.CasteName, adapter.InstanceName, SGraphicsCaste.DisplaysManager_Name, name);
                int index = adapter.Index;
                string hotkey = name;
                EventManager_.AddAction(action, VisibilityLevel.Basic, new RemoteActionAdapter(delegate { RunDMHotkey(hotkey, index); }));
                DMHotkeyActions_.Add(action);
            }
        }

        private void RunDMHotkey(string name, int adapterIndex)
        {
            SGraphicsAdapter adapter = GetSAdapter(adapterIndex) as SGraphicsAdapter;
            switch (name)
            {
                case "DM_Hotkey_Rotate0": DMHotkeysHandling.Rotate_Current(Angle.P0, this, adapter, IComponent); break;
                case "DM_Hotkey_Rotate90": DMHotkeysHandling.Rotate_Current(Angle.P90, this, adapter, IComponent); break;
                case "DM_Hotkey_Rotate180": DMHotkeysHandling.Rotate_Current(Angle.P180, this, adapter, IComponent); break;
                case "DM_Hotkey_Rotate270": DMHotkeysHandling.Rotate_Current(Angle.P270, this, adapter, IComponent); break;
                case "DM_Hotkey_ToggleRotation0_180": DMHotkeysHandling.ToggleRotation0_180(this, adapter, IComponent); break;
                case "DM_Hotkey_Toggle_CrossDisplayMode": DMHotkeysHandling.ToggleCrossDisplayMode(this, adapter, IComponent); break;
                case "DM_Hotkey_SwapDisplayMapping": DMHotkeysHandling.SwapDisplayMapping(this, adapter, IComponent); break;
                case "DM_Hotkey_SwitchAmongstDisplay": DMHotkeysHandling.SwitchAmongstDisplay(this, adapter, IComponent); break;
                case "DM_Hotkey_DisableAllNonPrimary": DMHotkeysHandling.DisableAllNonPrimary(this, adapter, IComponent); break;
                case "DM_Hotkey_EnableClone": DMHotkeysHandling.EnableClone(this, adapter, IComponent); break;
                case "DM_Hotkey_EnableExtended": DMHotkeysHandling.EnableExtended(this, adapter, IComponent); break;
                default:
                    HAdapter hAdapter = AdapterList.Find(a => a.SAdapter != null && a.SAdapter.Index == adapterIndex);
                    foreach (HAspect aspect in hAdapter == null ? new List<HAspect>() : new List<HAspect>(hAdapter.AspectList))
                    {
                        IHotkeysHandlingAspect handling = aspect as IHotkeysHandlingAspect;
                        if (handling != null) { handling.OnHotkeysHandling(name); }
                    }
                    break;
            }
        }

        /// <summary>
        /// Reads which hotkeys are bound to the Displays Manager actions.
        /// </summary>
        internal void LoadDisplaysManagerHotkey()
        {
            lock (DMHotkeyBindings_)
            {
                DMHotkeyBindings_.Clear();
                if (EventManager_ == null) { return; }
                SourceDescriptor hotkeys = new SourceDescriptor(global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor.HotKeySourceName);
                foreach (AspectActionDescriptor action in DMHotkeyActions_)
                {
                    DMHotkeyBindings_.AddRange(EventManager_.GetBoundEventsBySource(action, hotkeys));
                }
            }
        }

        /// <summary>
        /// A Displays Manager hotkey works only while its adapter allows it: active, with rotation or
        /// cross-display shown for those keys.
        /// </summary>
        internal void CheckDisplaysManagerHotkeys()
        {
            if (EventManager_ == null) { return; }
            List<BindingDescriptor> changed = new List<BindingDescriptor>();
            lock (DMHotkeyBindings_)
            {
                foreach (BindingDescriptor binding in DMHotkeyBindings_)
                {
                    AspectActionDescriptor action = DMHotkeyActions_.Find(a => a.SinkName == binding.SinkName && a.Name == binding.ActionName);
                    RT_GraphicsAdapter adapter = action == null ? null : AdapterList.Find(a => a.InstanceName == action.AdapterName) as RT_GraphicsAdapter;
                    bool usable = adapter != null && adapter.Active_Current.Value.Value && (action.Name.EndsWith("CrossDisplayMode")
                        ? adapter.S.DisplaysManagerInfo.CrossDisplay.VisibleToAnyone : !action.Name.Contains("Rotat") || adapter.S.UsabilityDisplaysManagerRotation.VisibleToAnyone);
                    if (binding.Enabled != usable)
                    {
                        binding.Enabled = usable;
                        changed.Add(binding);
                    }
                }
            }
            foreach (BindingDescriptor binding in changed)
            {
                EventManager_.Bind(binding);
            }
        }

        internal void OnBindingDataChanged(object sender, EventArgs e)
        {
            LoadDisplaysManagerHotkey();
            CheckDisplaysManagerHotkeys();
        }

        /// <summary>
        /// Shows an Eeu page (a warning of the runtime) by starting the Eeu component.
        /// </summary>
        internal void PopUpACEMessage(string aceName)
        {
            Communications.CallMOM(new[] { Start_Name, EEU_Name, aceName });
        }

        /// <summary>
        /// The system tray, when the user switched it on (the setting Runtime\Systemtray), shows the adapters:
        /// it is started now, and again after the adapters changed.
        /// </summary>
        internal void Initialize_Systemtray()
        {
            if (Services.TRUE(Settings.ReadSetting(RuntimeRegistryPrefixes, Systemtray_Name)))
            {
                Communications.CallMOM(new[] { Start_Name, Systemtray_Name });
            }
        }

        internal void Reconstruct_Systemtray()
        {
            Initialize_Systemtray();
        }

        /// <summary>
        /// The caste's texts follow the component's language.
        /// </summary>
        protected void SetupLanguage()
        {
            try
            {
                if (IComponent != null && !IComponent.UseOSLanguage)
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(IComponent.Language.Code);
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        #endregion

        #region IGraphicsCaste

        public SAspect GetSAspect(int adapterIndex, string aspectName)
        {
            RTAdapter adapter = IsAdapterIndexValid(adapterIndex) ? AdapterList[adapterIndex] as RTAdapter : null;
            return adapter == null ? null : adapter.GetSAspect(aspectName);
        }

        public bool IsOSTypeVistaOrAbove()
        {
            return OSVersion >= Utilities.OSType.OS_TYPE_VISTA;
        }

        public bool IsOSTypeBelowXP()
        {
            return OSVersion < Utilities.OSType.OS_TYPE_XP;
        }

        /// <summary>
        /// The display driver's provider and version as the primary adapter's driver settings give them, and
        /// this program's version.
        /// </summary>
        public GraphicsCasteVersions GetGraphicsCasteVersions()
        {
            GraphicsCasteVersions versions = new GraphicsCasteVersions();
            versions.DriverProvider = ReadRegistryFromDriverPath(PrimaryAdapterIndex, ProviderName_Name);
            versions.DisplayDriverVersion = ReadRegistryFromDriverPath(PrimaryAdapterIndex, DriverVersion_Name);
            versions.CatalystControlCentreVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            return versions;
        }

        /// <summary>
        /// A value of the adapter's driver settings; null when there is none.
        /// </summary>
        public string ReadRegistryFromDriverPath(int adapterIndex, string valueName)
        {
            string value = null;
            if (IDEMDriverSettings == null || 0 != IDEMDriverSettings.Get(adapterIndex, valueName, ref value))
            {
                value = null;
            }
            return value;
        }

        public IDEM GetIDEM()
        {
            return OS.Idem;
        }

        /// <summary>
        /// Whether the driver lists the multimedia video aspect for the adapter.
        /// </summary>
        public bool IsAdapterSupportsVideoAspect(int adapterIndex)
        {
            return IsAdapterIndexValid(adapterIndex) && (AdapterList[adapterIndex] as RT_GraphicsAdapter).Find(MMVideo_AspectName);
        }

        public void RequestForceValueChangesNotification(bool forceChangesNotification)
        {
            ForceChangeAndNotify(forceChangesNotification ? 1 : -1, -1);
        }

        #endregion

        #region Lifetime

        protected override SCCAA DoRealGet()
        {
            return S;
        }

        /// <summary>
        /// Stops listening to the component, the event manager and the system, and withdraws the hotkey actions.
        /// </summary>
        public override void Cleanup()
        {
            if (NotifyComponentUpdated != null && S.IComponent != null)
            {
                S.IComponent.ComponentUpdated -= NotifyComponentUpdated;
            }
            if (EventManager_ != null)
            {
                EventManager_.OnBindingCreated -= OnBindingDataChanged;
                EventManager_.OnBindingRemoved -= OnBindingDataChanged;
                EventManager_.OnBindingStatusChanged -= OnBindingDataChanged;
                foreach (AspectActionDescriptor action in DMHotkeyActions_)
                {
                    EventManager_.RemoveAction(action);
                }
            }
            DMHotkeyActions_.Clear();
            DisplayChangeNotifier.Detach();
            UnRegisterGraphicsDriverHotplugEvent();
        }

        #endregion
    }

    /// <summary>
    /// What the caste needs of the profile manager: to apply the logon profile, or a named profile, to one
    /// adapter that has just become active.
    /// </summary>
    internal interface IAdapterProfileManager
    {
        void ApplyLogonProfileToAdapter(SCaste sCaste, SAdapter sAdapter);
        void ApplyNamedProfile(string profileName, string casteName, string adapterUDID);
    }
}
