/*
 * Collects read-only facts about one graphics adapter and its host into the shared SInfoCentre
 * aspect: BIOS and bus data, memory and clock figures, OS and CPU details, driver release strings,
 * and the file versions of installed driver files. Check validates the adapter and its caste and
 * fetches the DEM interfaces, unless the adapter runs a null driver. It then adds one instance to
 * the adapter's aspect list. The constructor lets SInfoCentre create every Secured field through
 * out parameters, so the Save methods write straight into the shared aspect. SaveInfo runs those
 * Save methods in a fixed order on refresh, apply, cancel and RefreshInformation, and nothing a
 * client puts back is stored.
 */
using System;
using System.IO;
using System.Diagnostics;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.DEM.OS;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;



namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Runtime
{
    /// <summary>
    /// Runtime side of the information aspect. Its displayed state lives in s and in the Secured
    /// fields that s hands out at construction. The DEM interface references below stay null when
    /// the adapter runs a null driver.
    /// </summary>
    internal sealed class RT_InfoCentre : RTAspect, 
                                          IInformationCentre
    {
        /// <summary>
        /// These are set once by the constructor from what Check passes in. Check never fetches the
        /// four DEM interfaces for a null-driver adapter. For that reason, each Save method that
        /// calls one of them first returns, or skips that part, when NullDriver is true.
        /// </summary>
        private IGraphicsAdapter iGraphicsAdapter = null;
        private IGraphicsCaste iGraphicsCaste = null;
        private HAdapter CurrentAdapter = null;
        private IDEMDriverSettings_0601 iDEMDriverSettings = null;
        private IDEMATIAdapterInfo_0601 iDEMATIAdapterInfo = null;
        private IDEMOSAdapterInfo_0602 iDEMOSAdapterInfo = null;        
        private IDEMOSInfo_0602 iDEMOSInfo = null;

        /// <summary>
        /// File names looked up in Environment.SystemDirectory, or in its drivers subfolder for the
        /// kernel-mode names. SaveSysFileInfo uses them to read the D3D, OGL and kernel-mode driver
        /// versions.
        /// </summary>
        private static readonly string D3D_DRIVER_FILE          = "PRIRETIA3DUAG.DLL";
        private static readonly string D3D_LH_DRIVER_FILE       = "ATIUMDAG.DLL";
        private static readonly string OGL_DRIVER_FILE          = "ATIOGLXX.DLL";
        private static readonly string OGL_FGL_DRIVER_FILE      = "ATIOGLGL.DLL";
        private static readonly string OGL_ORCA_DRIVER_FILE     = "ATIOGLX2.DLL";
        private static readonly string KMD_LH_DRIVER_FILE       = "ATIKMDAG.SYS";
        //64Bit
        private static readonly string OGL_DRIVER_FILE_64Bit       = "ATIO6AXX.DLL";
        /// <summary>
        /// Used instead of the names above when IntPtr.Size is 8. The kernel-mode name is identical
        /// in both sets.
        /// </summary>
        private static readonly string OGL_FGL_DRIVER_FILE_64Bit   = "ATIO6AGL.DLL";
        private static readonly string OGL_ORCA_DRIVER_FILE_64Bit  = "ATIO6AX2.DLL";
        private static readonly string D3D_LH_DRIVER_FILE_64Bit   = "ATIUMD64.DLL";
        private static readonly string KMD_LH_DRIVER_FILE_64Bit   = "ATIKMDAG.SYS";

        /// <summary>
        /// Subfolder of the system directory that holds the kernel-mode files. SaveWDMInfo looks
        /// for every name below inside it.
        /// </summary>
        private static readonly string DRIVERS_FOLDER           = "drivers";
        private static readonly string VIVO_DRIVER_FILE         = "ATINRAXX.SYS";
        private static readonly string VIVO_SP_DRIVER_FILE      = "ATINRVXX.SYS";
        private static readonly string VIVO_NSP_DRIVER_FILE     = "ATINEVXX.SYS";
        private static readonly string EHOME_DRIVER_FILE        = "ATINEWP2.SYS";
        private static readonly string HDTV_DRIVER_FILE         = "ATIDVCXX.SYS";
        private static readonly string USB2_DRIVER_FILE         = "ATINYVXX.SYS";
        private static readonly string TV_WONDER_VE_DRIVER_FILE = "ATIBTCAP.SYS";
        private static readonly string TV_WONDER_PRO_DRIVER_FILE = "ATICXCAP.SYS";
        private static readonly string REMOTE_WONDER_DRIVER_FILE= "X10UIF.SYS";
        private static readonly string REMOTE_WONDER_DRIVER_II_FILE = "ATIRWRF.SYS";
        private static readonly string T200_VIVO_DRIVER_FILE    = "ATINAVT2.SYS";
        private static readonly string T550_PRO_DRIVER_FILE     = "ATINAVRR.SYS";
        // for cutting the edge Beta case where the file was ATINAVXX.SYS, not ATINAVRR.SYS
        private static readonly string T550_PRO_DRIVER_OLD_FILE = "ATINAVXX.SYS";

        /// <summary>
        /// Key path under which HideClock reads the two clock-hiding flags named just below.
        /// </summary>
        private static readonly string HIDE_CLOCK_PREFIX = "Dashboard";
        // sub-keys for reading clock hide only status
        private static readonly string HIDE_CORE_CLOCK_REG_KEYNAME = "HideCoreClockInfo";
        private static readonly string HIDE_MEM_CLOCK_REG_KEYNAME = "HideMemoryClockInfo";

        /// <summary>
        /// Expected feature count, compared in Check against s.Features.Length of a new instance. A
        /// mismatch is only logged and the instance is still added.
        /// </summary>
        private static readonly int nFeatures = 0;


        /// <summary>
        /// Factory entry point for one adapter. Any failed check logs an error and returns without
        /// creating anything, and any exception is logged rather than thrown to the caller.
        /// hAspectCreateList and hAspectDestroyList are not read or written here. The only effect
        /// is an addition to adapter.AspectList.
        /// </summary>
        public static void Check(HAdapter adapter,
                                  string aspectFilter, System.Collections.Generic.List<HAspect> hAspectCreateList, System.Collections.Generic.List<HAspect> hAspectDestroyList)
        {
            IGraphicsAdapter   iGA = null;
            IGraphicsCaste     iGC = null;
            IDEMDriverSettings_0601 iDEMDriverSettings_ = null;
            IDEMATIAdapterInfo_0601 iDEMATIAdapterInfo_ = null;
            IDEMOSAdapterInfo_0602  iDEMOSAdapterInfo_ = null;
            IDEMOSInfo_0602         iDEMOSInfo_        = null;
            
            bool        isNullDriver = false;

            try
            {
                if (adapter == null)
                {
                    LogMessages.LogError("adapter_ equals to null.");
                    return;
                }

                iGA = adapter as IGraphicsAdapter;
                if (iGA == null)
                {
                    LogMessages.LogError("adapter_ typecast as GraphicsAdapter equals to null.");
                    return;
                }

                if (adapter.Caste == null)
                {
                    LogMessages.LogError("adapter_.caste equals to null.");
                    return;
                }

                iGC = adapter.Caste as IGraphicsCaste;
                if (iGC == null)
                {
                    LogMessages.LogError("adapter_.caste typecast to IGraphicsCaste equals to null.");
                    return;
                }

                //prepare signifiant parameters
                isNullDriver = BaseRuntime.CheckForNullDriver(adapter, SInfoCentre.AspectName);
                // A null-driver adapter skips every DEM lookup, so all four interfaces reach the
                // constructor as null. A real driver needs all of them, and the first failed
                // lookup aborts creation.
                if (!isNullDriver)
                {
                    iDEMDriverSettings_ = G.GetIDEMI(typeof(IDEMDriverSettings_0601).ToString()) as IDEMDriverSettings_0601;
                    if (iDEMDriverSettings_ == null)
                    {
                        LogMessages.LogError("_iDEMDriverSettings equals to null after GetIDEMI.");
                        return;
                    }

                    iDEMOSInfo_ = DEM.OS.OS.GetIDEMI(typeof(IDEMOSInfo_0602).ToString()) as IDEMOSInfo_0602;
                    if (iDEMOSInfo_ == null)
                    {
                        LogMessages.LogError("_iDEMOSInfo equals to null after GetIDEMI.");
                        return;
                    }

                    // Adapter-level data comes from G and OS-level data from DEM.OS.OS. Each
                    // lookup is by the interface's full type name, and the as-cast turns a wrong
                    // or missing object into null.
                    iDEMATIAdapterInfo_ = G.GetIDEMI(typeof(IDEMATIAdapterInfo_0601).ToString()) as IDEMATIAdapterInfo_0601;
                    if (iDEMATIAdapterInfo_ == null)
                    {
                        LogMessages.LogError("_iDEMATIAdapterInfo equals to null after GetIDEMI.1");
                        return;
                    }

                    iDEMOSAdapterInfo_ = DEM.OS.OS.GetIDEMI(typeof(IDEMOSAdapterInfo_0602).ToString()) as IDEMOSAdapterInfo_0602;
                    if (iDEMOSAdapterInfo_ == null)
                    {
                        LogMessages.LogError("_iDEMOSAdapterInfo equals to null after GetIDEMI.2");
                        return;
                    }

                    iDEMOSInfo_ = DEM.OS.OS.GetIDEMI(typeof(IDEMOSInfo_0602).ToString()) as IDEMOSInfo_0602;
                    if (iDEMOSInfo_ == null)
                    {
                        LogMessages.LogError("_iDEMOSInfo equals to null after GetIDEMI.2");
                        return;
                    }
                }

                //check and create aspect instance
                bool ifCreate = false;
                // The creation rules are tried in order. A null-driver adapter always gets the
                // aspect, and a non-empty aspectFilter forces it. Otherwise the adapter must
                // report the aspect as both available and found.
                if (isNullDriver)
                {
                    ifCreate = true;
                }
                else if (!aspectFilter.Equals(string.Empty, StringComparison.InvariantCultureIgnoreCase))
                {
                    ifCreate = true;
                }
                else if (iGA.Available(SInfoCentre.AspectName) && iGA.Find(SInfoCentre.AspectName))
                {
                    ifCreate = true;
                }

                // Without an aspect list there is nowhere to register the instance, so nothing is
                // created even when ifCreate is true.
                if (ifCreate && (adapter.AspectList != null))
                {
                    RT_InfoCentre iNstance = new RT_InfoCentre(adapter, iGA, iGC,
                                                    iDEMDriverSettings_,
                                                    iDEMATIAdapterInfo_,
                                                    iDEMOSAdapterInfo_,
                                                    iDEMOSInfo_,
                                                    isNullDriver);

                    int nFeaturesCreated = iNstance.s.Features.Length;
                    if(nFeatures != nFeaturesCreated)
                        LogMessages.LogError("Expecting " + nFeatures + " features, but got " + nFeaturesCreated + " instead");
                    
                    adapter.AspectList.Add(iNstance);

                    // Refresh() would call Revert which destroys our HasChanges and HasUpdated
                    // values by calling D_GAD_T350's RevertUI which calls resetUI (ignoring Dirty)
                    // thus, we don't call it
                    iNstance.DoRefresh();
					// Mark everything dirty -- see BT 47984 & 47985
                    iNstance.HasChanges.Dirty = true;
                    iNstance.HasUpdated.Dirty = true;
                    iNstance.ChangeAndNotify();
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Drops the adapter, caste and DEM references held by this instance. s, the Secured fields
        /// and CurrentAdapter are left as they are.
        /// </summary>
        public override void Destroy()
        {
             iGraphicsAdapter = null;
             iGraphicsCaste = null;
             iDEMDriverSettings = null;
             iDEMATIAdapterInfo = null;
             iDEMOSAdapterInfo = null;
             iDEMOSInfo = null;
        }

        public static void Cleanup()
        {
        }

        private readonly AspectSetting[] aL =
            new AspectSetting[1];

        /// <summary>
        /// Says whether the aspect as a whole is accessible and supported. It is written once at
        /// the end of the constructor and not updated later in this class.
        /// </summary>
        private readonly Secured<Usability, Value_Usability>
           UsabilityAspect;

        /// <summary>
        /// Display values, all strings. The SInfoCentre constructor creates each one, and the Save
        /// methods write them through SetValue. A value that no Save method reaches on a pass keeps
        /// whatever it held before.
        /// </summary>
        private readonly Secured<string, Value_string>
                unavailableValue_,
                BIOSVersion_, BIOSPartNumber_, BIOSDate_, DriverPath_,
                DeviceID_, BusType_, CurrentAGPSpeed_, SupportedAGPSpeed_,
                NBVendorID_, NBDeviceID_, SBVendorID_, SBDeviceID_, NBType_, SBType_,
                MemorySize_, MemoryType_, CoreClock_, MemoryClock_,
                SubSystemID_, AdapterName_, VendorID_, SubSystemVendorID_,
                CPUSpeed_, PhysicalMemory_, WindowsVersion_, DriverRelease_, CatalystVersion_,
				CatalystControlCenterVersion_, DriverVersion_, DriverProvider_,
                D3DVersion_, OGLVersion_, ViVoDriverVersion_, ViVoSPDriverVersion_,
                ViVoNSPDriverVersion_, eHomeDriverVersion_, HDTVDriverVersion_,
                USB2DriverVersion_, TVWonderProDriverVersion_, RemoteWonderDriverVersion_, 
                RemoteWonderDriverIIVersion_, TVWonderVEDriverVersion_, T200ViVoDriverVersion_, T550ProDriverVersion_;

        /// <summary>
        /// Usability flags paired with each string above. SInfoCentre creates them, and no method
        /// of this class writes them.
        /// </summary>
        private readonly Secured<Usability, Value_Usability>
                UsabilityBIOSVersion_, UsabilityBIOSPartNumber_, UsabilityBIOSDate_, UsabilityDriverPath_,
                UsabilityDeviceID_, UsabilityBusType_, UsabilityCurrentAGPSpeed_, UsabilitySupportedAGPSpeed_,
                UsabilityNBVendorID_, UsabilityNBDeviceID_, UsabilitySBVendorID_, UsabilitySBDeviceID_, UsabilityNBType_, UsabilitySBType_,
                UsabilityMemorySize_, UsabilityMemoryType_, UsabilityCoreClock_, UsabilityMemoryClock_,
                UsabilitySubSystemID_, UsabilityAdapterName_, UsabilityVendorID_, UsabilitySubSystemVendorID_,
                UsabilityCPUSpeed_, UsabilityPhysicalMemory_, UsabilityWindowsVersion_, UsabilityDriverRelease_, UsabilityCatalystVersion_,
				UsabilityCatalystControlCentreVersion_, UsabilityDriverVersion_, UsabilityDriverProvider_,
                UsabilityD3DVersion_, UsabilityOGLVersion_, UsabilityViVoDriverVersion_, UsabilityViVoSPDriverVersion_,
                UsabilityViVoNSPDriverVersion_, UsabilityEHomeDriverVersion_, UsabilityHDTVDriverVersion_,
                UsabilityUSB2DriverVersion_, UsabilityTVWonderProDriverVersion_, UsabilityRemoteWonderDriverVersion_,
                UsabilityRemoteWonderDriverIIVersion_, UsabilityTVWonderVEDriverVersion_, UsabilityT200ViVoDriverVersion_,
                UsabilityT550ProDriverVersion_;

        /// <summary>
        /// Shared aspect instance behind every Secured field. DoRealGet hands it out directly,
        /// DoGet builds a new SInfoCentre from it, and RefreshInformation returns it.
        /// </summary>
        private readonly SInfoCentre
                 s;

        /// <summary>
        /// A null argument is logged but construction continues, leaving the matching field null.
        /// nd records the null-driver case that every Save method branches on.
        /// </summary>
        private RT_InfoCentre(HAdapter adapter,
                                         IGraphicsAdapter iGraphicsAdapter,
                                         IGraphicsCaste iGraphicsCaste,
                                         IDEMDriverSettings_0601 iDEMDriverSettings,
                                         IDEMATIAdapterInfo_0601 iDEMATIAdapterInfo,
                                         IDEMOSAdapterInfo_0602 iDEMOSAdapterInfo,
                                         IDEMOSInfo_0602 iDEMOSInfo,
                                         bool nd)
            : base(SInfoCentre.AspectName, adapter,
                    new object(), SGraphicsCaste.CasteName )
        {
            // The field is assigned only when the argument is non-null, so a null argument leaves
            // the field at its initial null.
            if (iGraphicsAdapter != null)
                this.iGraphicsAdapter = iGraphicsAdapter;
            else
                LogMessages.LogError("iGraphicsAdapter is null!");


            if (iGraphicsCaste != null)
                this.iGraphicsCaste = iGraphicsCaste;
            else
                LogMessages.LogError("iGraphicsCaste is null!");

            if (adapter != null)
                CurrentAdapter = adapter;
            else
                LogMessages.LogError("adapter is null!");


            if (iDEMDriverSettings != null)
                this.iDEMDriverSettings = iDEMDriverSettings;
            else
                LogMessages.LogError("iDEMDriverSettings is null!");

            if (iDEMATIAdapterInfo != null)
                this.iDEMATIAdapterInfo = iDEMATIAdapterInfo;
            else
                LogMessages.LogError("iDEMATIAdapterInfo is null!");

            if (iDEMOSAdapterInfo != null)
                this.iDEMOSAdapterInfo = iDEMOSAdapterInfo;
            else
                LogMessages.LogError("iDEMOSAdapterInfo is null!");

            if (iDEMOSInfo != null)
                this.iDEMOSInfo = iDEMOSInfo;
            else
                LogMessages.LogError("iDEMOSInfo is null!");

            // NullDriver must be set before any Save method runs, and Check calls DoRefresh right
            // after construction.
            NullDriver = nd;
            // This option is the last argument to the SInfoCentre constructor that follows. That
            // constructor also creates every Secured field, plus HasChanges and HasUpdated,
            // through out parameters in the order of its own parameter list. Adding a value
            // therefore means changing the field declarations and both argument lists together.
            ProfileControlling_ = Foundation.ProfileControllingOptions.Ignore;
            //Create an instance for svrive purpos
            s = new SInfoCentre(this, out UsabilityAspect, 
                                      out unavailableValue_, 
                                      out BIOSVersion_, 
                                      out BIOSPartNumber_, 
                                      out BIOSDate_, 
                                      out DriverPath_, 
                                      out DeviceID_, 
                                      out BusType_, 
                                      out CurrentAGPSpeed_, 
                                      out SupportedAGPSpeed_, 
                                      out NBVendorID_, out NBDeviceID_, out SBVendorID_, out SBDeviceID_, 
                                      out NBType_, out SBType_,
                                      out MemorySize_, 
                                      out MemoryType_, 
                                      out CoreClock_, 
                                      out MemoryClock_, 
                                      out SubSystemID_, 
                                      out AdapterName_, 
                                      out VendorID_, 
                                      out SubSystemVendorID_, 
                                      out CPUSpeed_, 
                                      out PhysicalMemory_, 
                                      out WindowsVersion_, 
                                      out DriverRelease_, 
                                      out CatalystVersion_, 
                                      out CatalystControlCenterVersion_,
                                      out DriverVersion_, 
                                      out DriverProvider_, 
                                      out D3DVersion_, 
                                      out OGLVersion_, 
                                      out ViVoDriverVersion_, 
                                      out ViVoSPDriverVersion_, 
                                      out ViVoNSPDriverVersion_, 
                                      out eHomeDriverVersion_,
                                      out HDTVDriverVersion_, 
                                      out USB2DriverVersion_,
                                      out TVWonderProDriverVersion_, 
                                      out RemoteWonderDriverVersion_, 
                                      out RemoteWonderDriverIIVersion_, 
                                      out TVWonderVEDriverVersion_, 
                                      out T200ViVoDriverVersion_, 
                                      out T550ProDriverVersion_,

                                      out UsabilityBIOSVersion_, 
                                      out UsabilityBIOSPartNumber_, 
                                      out UsabilityBIOSDate_, 
                                      out UsabilityDriverPath_, 
                                      out UsabilityDeviceID_, 
                                      out UsabilityBusType_, 
                                      out UsabilityCurrentAGPSpeed_, 
                                      out UsabilitySupportedAGPSpeed_, 
                                      out UsabilityNBVendorID_, out UsabilityNBDeviceID_, out UsabilitySBVendorID_, out UsabilitySBDeviceID_, 
                                      out UsabilityNBType_, out UsabilitySBType_,
                                      out UsabilityMemorySize_, 
                                      out UsabilityMemoryType_, 
                                      out UsabilityCoreClock_, 
                                      out UsabilityMemoryClock_, 
                                      out UsabilitySubSystemID_, 
                                      out UsabilityAdapterName_, 
                                      out UsabilityVendorID_, 
                                      out UsabilitySubSystemVendorID_, 
                                      out UsabilityCPUSpeed_, 
                                      out UsabilityPhysicalMemory_, 
                                      out UsabilityWindowsVersion_, 
                                      out UsabilityDriverRelease_, 
                                      out UsabilityCatalystVersion_, 
                                      out UsabilityCatalystControlCentreVersion_,
                                      out UsabilityDriverVersion_, 
                                      out UsabilityDriverProvider_, 
                                      out UsabilityD3DVersion_, 
                                      out UsabilityOGLVersion_, 
                                      out UsabilityViVoDriverVersion_, 
                                      out UsabilityViVoSPDriverVersion_, 
                                      out UsabilityViVoNSPDriverVersion_, 
                                      out UsabilityEHomeDriverVersion_, 
                                      out UsabilityHDTVDriverVersion_, 
                                      out UsabilityUSB2DriverVersion_, 
                                      out UsabilityTVWonderProDriverVersion_, 
                                      out UsabilityRemoteWonderDriverVersion_, 
                                      out UsabilityRemoteWonderDriverIIVersion_,  
                                      out UsabilityTVWonderVEDriverVersion_, 
                                      out UsabilityT200ViVoDriverVersion_, 
                                      out UsabilityT550ProDriverVersion_,

                                      out HasChanges, out HasUpdated, ProfileControlling_ );

            if(s == null)
                LogMessages.LogError("new SInfoCentre not created successfully");

 
            // Aspect-level usability is taken from the adapter for this aspect name: Accessible
            // and Supported overwrite the matching parts of the value built from true.
            Usability uFeatures = new Usability(true);
            uFeatures.Accessible = iGraphicsAdapter.Accessible(SInfoCentre.AspectName);
            uFeatures.Supported = iGraphicsAdapter.Supported(SInfoCentre.AspectName);
            UsabilityAspect.SetValue(uFeatures);
        }

        /// <summary>
        /// Returns s, or logs with the caller's name mName and returns null when s is missing.
        /// </summary>
        private SInfoCentre CheckInfoCentre(string mName)
        {
            if (s == null)
            {
                LogMessages.LogError("s is null in " + mName);
                return null;
            }
            return s;
        }

        /// <summary>
        /// Runs the collectors in a fixed order: adapter hardware, OS adapter, OS, then driver and
        /// control-centre settings. The file-version scans run only with a real driver. Each
        /// collector catches its own exceptions, so one failed read leaves its values unchanged
        /// without stopping the rest. The method returns true unless an exception escapes them.
        /// </summary>
        private bool SaveInfo()
        {
            bool bReslt = false;

            try
            {
                CheckInfoCentre("SaveInfo");
                SavePRIRETIAAdapterInfo();
                SaveOSAdapterInfo();
                SaveOSInfo();
                SaveRegInfo();
                if (!NullDriver)
                {
                    SaveSysFileInfo();
                    SaveWDMInfo();
                }
                bReslt = true;
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
                return false;
            }
            return bReslt;
        }

        private void SavePRIRETIAAdapterInfo()
        {
            if (NullDriver)
            {
                return;
            }
            try
            {
                // Adapter.SAdapter.Index chooses which adapter the DEM call describes. The OS
                // adapter query and the driver-settings queries pass the same index.
                int
                    n_ = Adapter.SAdapter.Index;
                PRIRETIAAdapterInfoDataStruct
                    mAI = new PRIRETIAAdapterInfoDataStruct();
                iDEMATIAdapterInfo.GetPRIRETIAAdapterInfo(n_, ref mAI);
                BIOSVersion_.SetValue(mAI.VideoBIOSVersion.ToString());
                BIOSPartNumber_.SetValue(mAI.VideoBIOSPartNumber);
                // A date longer than 10 characters keeps only its first 10, so a 19-character
                // value with a time part is cut after character 10. Shorter values pass through
                // unchanged.
                if (mAI.VideoBIOSDate.Length > 10)
                {
                    BIOSDate_.SetValue(mAI.VideoBIOSDate.Substring(0, 10));
                }
                else
                {
                    BIOSDate_.SetValue(mAI.VideoBIOSDate);
                }
                // Uppercase hexadecimal with no prefix or padding: a DeviceID of 4660 shows as
                // 1234. The north- and south-bridge IDs below are formatted the same way.
                DeviceID_.SetValue(mAI.DeviceID.ToString("X"));
                // spd stays empty for PCI and unknown buses. For PCI Express the current lane
                // width is stored, so CurrentAGPSpeed_ holds either an AGP speed or a lane count
                // depending on BusType.
                string spd = "";
                if (mAI.BusType == (uint)BUSTYPE.BUSTYPE_AGP)
                {
                    spd = mAI.CurrentAGPSpeed.ToString();
                }
                else if ((uint)BUSTYPE.BUSTYPE_PCIE == mAI.BusType)
                {
  
                    // A current lane width above the maximum is only logged. The current width is
                    // still shown.
                    if(mAI.CurrentPCIELaneWidth > mAI.MaxPCIELaneWidth)
                    {
                        LogMessages.LogError("Wrong: current PCI-E lane speed shouldn't exceed the maximum speed: x" + mAI.MaxPCIELaneWidth );
                    }
                    spd = mAI.CurrentPCIELaneWidth.ToString();
                }

                CurrentAGPSpeed_.SetValue(spd);
                SupportedAGPSpeed_.SetValue(mAI.SupportedAGPSpeed.ToString());
                NBVendorID_.SetValue(mAI.NBVendorID.ToString("X"));
                NBDeviceID_.SetValue(mAI.NBDeviceID.ToString("X"));
                SBVendorID_.SetValue(mAI.SBVendorID.ToString("X"));
                SBDeviceID_.SetValue(mAI.SBDeviceID.ToString("X"));
				// When the hide flag is set, the clock value is not written and keeps its previous
				// content, which may be empty.
				if ( ! HideClock(HIDE_CORE_CLOCK_REG_KEYNAME))
                {
                    // If CoreClock is an integer, adding 50 before dividing by 100 rounds to the
                    // nearest hundred: 49950 gives 500 and 49949 gives 499. MemoryClock below uses
                    // the same rounding.
                    CoreClock_.SetValue(((mAI.CoreClock + 50) / 100).ToString());
                }
				if ( ! HideClock(HIDE_MEM_CLOCK_REG_KEYNAME))
                {
                    MemoryClock_.SetValue(((mAI.MemoryClock + 50) / 100).ToString());
                }
                // Divides by 1,048,576: a MemorySize of 268435456 gives 256, and under integer
                // division any remainder is dropped.
                MemorySize_.SetValue((mAI.MemorySize / (1024 * 1024)).ToString());
                MemoryType_.SetValue(mAI.MemoryTypeString);
                DriverPath_.SetValue(mAI.DriverPath);

                // BusType is cast through int to the enum. Any value other than the three listed
                // members gives an empty bus name.
                switch ((BUSTYPE)(int)mAI.BusType)
                {
                    case BUSTYPE.BUSTYPE_AGP:
                        BusType_.SetValue("AGP");
                        break;
                    case BUSTYPE.BUSTYPE_PCI:
                        BusType_.SetValue("PCI");
                        break;
                    case BUSTYPE.BUSTYPE_PCIE:
                        BusType_.SetValue("PCI Express");
                        break;
                    default:
                        BusType_.SetValue("");
                        break;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

        }

        /// <summary>
        /// Fills the adapter name, vendor ID and subsystem IDs from the OS view of the adapter,
        /// using the same adapter index as the hardware query.
        /// </summary>
        private void SaveOSAdapterInfo()
        {
            if (NullDriver)
            {
                return;
            }
            try
            {
                OSAdapterInfoDataStruct
                    mOSAI = new OSAdapterInfoDataStruct();
                string
                    tStr = "";
                string
                    r_Str = "";
                iDEMOSAdapterInfo.GetOSAdapterInfo(Adapter.SAdapter.Index, ref mOSAI);
                AdapterName_.SetValue(mOSAI.AdapterName);
                // The vendor ID is the text that s.GetSubString extracts from PNPDeviceID for the
                // VEN_ and & markers.
                VendorID_.SetValue(s.GetSubString(mOSAI.PNPDeviceID, "VEN_", "&"));
                tStr = s.GetSubString(mOSAI.PNPDeviceID, "SUBSYS_", "&");
                int
                     n_ = tStr.Length;
                // The SUBSYS_ text is split: the first four characters go to SubSystemID_ and the
                // rest to SubSystemVendorID_, so ABCD1234 gives ABCD and 1234. With fewer than
                // four characters neither value is written.
                if (n_ >= 4)
                {
                    SubSystemID_.SetValue(tStr.Substring(0, 4));
                    r_Str = tStr.Substring(4, n_ - 4);
                    SubSystemVendorID_.SetValue(r_Str);
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

        }

        private void SaveOSInfo()
        {
            if (NullDriver)
            {
                return;
            }
            try
            {
                OSInfoDataStruct
                    mOSI = new OSInfoDataStruct();
                iDEMOSInfo.GetOSInfo(ref mOSI);
                CPUSpeed_.SetValue(mOSI.CPUSpeed.ToString());
                // PhysicalMemory is divided by 1024 with the remainder dropped, so 2097152 gives
                // 2048.
                PhysicalMemory_.SetValue((mOSI.PhysicalMemory / 1024).ToString());
                WindowsVersion_.SetValue(mOSI.WindowsVersion);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// The driver release and CatalystVersion_ come from driver settings only when there is a
        /// real driver. CatalystControlCenterVersion_ at the end is read in every case, from its
        /// own try block, so a settings failure does not stop it.
        /// </summary>
        private void SaveRegInfo()
        {
            if (!NullDriver)
            {
                try
                {
                    string releaseVersion_ = "";
                    string c_catalyst_version_ = "";
                    int m_ = 0;
                    // A request with a single property slot is built once and reused for both
                    // queries. Between the two Get calls only the property name changes.
                    AspectSetting[] d_asp_ = new AspectSetting[1];
                    d_asp_[0].FeatureList = new FeatureSetting[1];      //Driver settings
                    d_asp_[0].FeatureList[0].PropertyList = new PropertySetting[1];
                    d_asp_[0].FeatureList[0].PropertyList[0].ReadOnly = new PropertyEntity();
                    d_asp_[0].FeatureList[0].PropertyList[0].ReadOnly.PropertyName = "ReleaseVersion";
                    m_ = iDEMDriverSettings.Get(Adapter.SAdapter.Index, d_asp_);
                    // A Get result of 0 means the value was read into the same slot. Any other
                    // result leaves the string empty.
                    if (m_ == 0)
                        releaseVersion_ = d_asp_[0].FeatureList[0].PropertyList[0].ReadOnly.PropertyValue;
                    d_asp_[0].FeatureList[0].PropertyList[0].ReadOnly.PropertyName = "Catalyst_Version";
                    m_ = iDEMDriverSettings.Get(Adapter.SAdapter.Index, d_asp_);
                    if (m_ == 0)
                        c_catalyst_version_ = d_asp_[0].FeatureList[0].PropertyList[0].ReadOnly.PropertyValue;
                    d_asp_[0].FeatureList[0].PropertyList = null;
                    d_asp_[0].FeatureList = null;
                    d_asp_ = null;

                    // Both values are written even when a query failed, so a failed read clears
                    // that field to an empty string.
                    DriverRelease_.SetValue(releaseVersion_);

                    CatalystVersion_.SetValue(c_catalyst_version_);
                }
                catch (Exception e)
                {
                    LogMessages.Exception(e);
                }
            }

            try
            {
                string ccc_ = string.Empty;
                // Reads Version with an empty key path. If this throws, the exception is logged
                // and the field keeps its old value.
                ccc_ = Settings.ReadSetting(new string[0], "Version");
                CatalystControlCenterVersion_.SetValue(ccc_);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        private void SaveSysFileInfo()
        {
            if (NullDriver)
            {
                return;
            }
            try
            {
                // Default kernel-mode file name, replaced by the drv setting when that query
                // returns 0.
                string driverFile_ = "priretia2dvag.dll";

				AspectSetting[] aspectSettings = new AspectSetting[1];      //Driver settings
				aspectSettings[0].FeatureList = new FeatureSetting[1];
				aspectSettings[0].FeatureList[0].PropertyList = new PropertySetting[1];
				aspectSettings[0].FeatureList[0].PropertyList[0].ReadOnly =	new PropertyEntity();
				aspectSettings[0].FeatureList[0].PropertyList[0].ReadOnly.PropertyName = "drv";
				int
					m_ = iDEMDriverSettings.Get(Adapter.SAdapter.Index, aspectSettings);
				if (m_ == 0)
					driverFile_ = aspectSettings[0].FeatureList[0].PropertyList[0].ReadOnly.PropertyValue;

                aspectSettings[0].FeatureList[0].PropertyList = null;
                aspectSettings[0].FeatureList = null;
                aspectSettings = null;

				string
					sPath = Environment.SystemDirectory;
				string
					d3dFile_ = string.Empty;
                string
                    oglFile_ = string.Empty;
				string
					d3dLhFile_ = string.Empty;

				// The drv file name is first taken as a file directly in the system directory. On
				// LH-or-above systems the branch below replaces it with the path in the drivers
				// folder.
				string
					kmdPath_ = sPath + "\\" + driverFile_;
				// On LH-or-above systems the D3D and OGL paths are fixed, and the D3D path is the
				// same file as the LH one. Otherwise the D3D name is shared by both widths and
				// only the OGL name depends on width.
				if (iDEMOSInfo.IsOSTypeLHOrAbove())
				{
                    // IntPtr.Size is 8 only in a 64-bit process, and that choice picks the 64-bit
                    // file names.
                    if (IntPtr.Size == 8) //if a 64 bit os
                    {
				    d3dLhFile_ = sPath + "\\" + D3D_LH_DRIVER_FILE_64Bit;
					d3dFile_ = d3dLhFile_;
                    oglFile_ = sPath + "\\" + OGL_DRIVER_FILE_64Bit;

							kmdPath_ = sPath + "\\" + DRIVERS_FOLDER + "\\" + KMD_LH_DRIVER_FILE_64Bit;
				    }
                    else
				    {
					d3dLhFile_ = sPath + "\\" + D3D_LH_DRIVER_FILE;
					d3dFile_ = d3dLhFile_;
					oglFile_ = sPath + "\\" + OGL_DRIVER_FILE;
					
							kmdPath_ = sPath + "\\" + DRIVERS_FOLDER + "\\" + KMD_LH_DRIVER_FILE;
				}

				}
				else
				{
                    if (IntPtr.Size == 8) //if a 64 bit os
                    {
                        d3dFile_ = sPath + "\\" + D3D_DRIVER_FILE;
                        oglFile_ = sPath + "\\" + OGL_ORCA_DRIVER_FILE_64Bit;
                        // If the first OGL candidate is absent, the workstation name is used for
                        // adapters whose SGraphicsAdapter reports IsWorkstation, and the general
                        // name otherwise. Neither fallback is checked for existence here, but the
                        // File.Exists test below skips a missing one.
                        if (!File.Exists(oglFile_))
                        {
                            SGraphicsAdapter hAdapter_ = Adapter.SAdapter as SGraphicsAdapter;
                            if ((hAdapter_ != null) && (hAdapter_.IsWorkstation))
                            {
                                oglFile_ = sPath + "\\" + OGL_FGL_DRIVER_FILE_64Bit;
                            }
                            else
                            {
                                oglFile_ = sPath + "\\" + OGL_DRIVER_FILE_64Bit;
                            }
                        }
                    }
                    else //not a 64 bit os
                    {
					    d3dFile_ = sPath + "\\" + D3D_DRIVER_FILE;
					    oglFile_ = sPath + "\\" + OGL_ORCA_DRIVER_FILE;
					    if (!File.Exists(oglFile_))
					    {
						    SGraphicsAdapter hAdapter_ = Adapter.SAdapter as SGraphicsAdapter;
						    if ((hAdapter_ != null) && (hAdapter_.IsWorkstation))
						    {
							    oglFile_ = sPath + "\\" + OGL_FGL_DRIVER_FILE;
						    }
						    else
						    {
							    oglFile_ = sPath + "\\" + OGL_DRIVER_FILE;
						    }
                        }
                    }
				}

				// for under Vista
				if (!File.Exists(kmdPath_))
				{
					// If the chosen kernel-mode path does not exist, the default file directly in
					// the system directory is tried instead.
					kmdPath_ = sPath + "\\priretia2dvag.dll";
				}

				// Each version is set only when its file exists. A missing file leaves the
				// previous value in place.
				if (File.Exists(kmdPath_))
				{
					FileVersionInfo fvi_kmd = FileVersionInfo.GetVersionInfo(kmdPath_);
					if (fvi_kmd != null)
					{
						// Driver version and provider both come from the version resource of the
						// same kernel-mode file.
						DriverVersion_.SetValue(fvi_kmd.FileVersion);
						DriverProvider_.SetValue(fvi_kmd.CompanyName);
						fvi_kmd = null;
					}
				}
				if (File.Exists(d3dFile_))
				{
                    FileVersionInfo fvi_d3d = FileVersionInfo.GetVersionInfo(d3dFile_);
					if (fvi_d3d != null)
					{
						D3DVersion_.SetValue(fvi_d3d.FileVersion);
					}
					fvi_d3d = null;
				}
				if (File.Exists(oglFile_))
				{
                    FileVersionInfo fvi_ogl = FileVersionInfo.GetVersionInfo(oglFile_);
					if (fvi_ogl != null)
					{
						OGLVersion_.SetValue(fvi_ogl.FileVersion);
					}
					fvi_ogl = null;
				}
			}
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Reads the version of each optional capture or remote-control driver in the drivers
        /// folder. Absent files leave their values untouched, and each version found passes through
        /// FilterVersionInfo before it is stored. A single try block covers all files, so an
        /// exception ends the scan for the ones after it.
        /// </summary>
        private void SaveWDMInfo()
        {
            try
            {   
                string sysDirPath_ = Environment.SystemDirectory;
                string vivoPath_ = sysDirPath_ + "\\" + DRIVERS_FOLDER + "\\" + VIVO_DRIVER_FILE;
                string vivoSPPath_ = sysDirPath_ + "\\" + DRIVERS_FOLDER + "\\" + VIVO_SP_DRIVER_FILE;
                string vivoNSPPath_ = sysDirPath_ + "\\" + DRIVERS_FOLDER + "\\" + VIVO_NSP_DRIVER_FILE;
                string eHomePath_ = sysDirPath_ + "\\" + DRIVERS_FOLDER + "\\" + EHOME_DRIVER_FILE;
                string hdtvPath_ = sysDirPath_ + "\\" + DRIVERS_FOLDER + "\\" + HDTV_DRIVER_FILE;
                string usb2Path_ = sysDirPath_ + "\\" + DRIVERS_FOLDER + "\\" + USB2_DRIVER_FILE;
                string tvWonderVEPath_ = sysDirPath_ + "\\" + DRIVERS_FOLDER + "\\\\" + TV_WONDER_VE_DRIVER_FILE;
                string tvWonderProPath_ = sysDirPath_ + "\\" + DRIVERS_FOLDER + "\\" + TV_WONDER_PRO_DRIVER_FILE;
                string remoteWonderPath_ = sysDirPath_ + "\\" + DRIVERS_FOLDER + "\\" + REMOTE_WONDER_DRIVER_FILE;
                string remoteWonderIIPath_ = sysDirPath_ + "\\" + DRIVERS_FOLDER + "\\" + REMOTE_WONDER_DRIVER_II_FILE;
                string t200VivoPath_ = sysDirPath_ + "\\" + DRIVERS_FOLDER + "\\" + T200_VIVO_DRIVER_FILE;
                string t550ProPath_ = sysDirPath_ + "\\" + DRIVERS_FOLDER + "\\" + T550_PRO_DRIVER_FILE;

                string t550ProOldPath_ = sysDirPath_ + "\\" + DRIVERS_FOLDER + "\\" + T550_PRO_DRIVER_OLD_FILE;

                // One FileVersionInfo variable is reused for every file in turn.
                FileVersionInfo fvi_ = null;

                if (File.Exists(vivoPath_))
                {
                    fvi_ = FileVersionInfo.GetVersionInfo(vivoPath_);
                    if (fvi_ != null)
                    {
                        ViVoDriverVersion_.SetValue(FilterVersionInfo(fvi_.FileVersion.ToString()));
                    }
                }
                if (File.Exists(vivoSPPath_))
                {
                    fvi_ = FileVersionInfo.GetVersionInfo(vivoSPPath_);
                    if (fvi_ != null)
                    {
                        ViVoSPDriverVersion_.SetValue(FilterVersionInfo(fvi_.FileVersion.ToString()));
                    }
                }
                if (File.Exists(vivoNSPPath_))
                {
                    fvi_ = FileVersionInfo.GetVersionInfo(vivoNSPPath_);
                    if (fvi_ != null)
                    {
                        ViVoNSPDriverVersion_.SetValue(FilterVersionInfo(fvi_.FileVersion.ToString()));
                    }
                }
                if (File.Exists(eHomePath_))
                {
                    fvi_ = FileVersionInfo.GetVersionInfo(eHomePath_);
                    if (fvi_ != null)
                    {
                        eHomeDriverVersion_.SetValue(FilterVersionInfo(fvi_.FileVersion.ToString()));
                    }
                }
                if (File.Exists(hdtvPath_))
                {
                    fvi_ = FileVersionInfo.GetVersionInfo(hdtvPath_);
                    if (fvi_ != null)
                    {
                        HDTVDriverVersion_.SetValue(FilterVersionInfo(fvi_.FileVersion.ToString()));
                    }
                }
                if (File.Exists(usb2Path_))
                {
                    fvi_ = FileVersionInfo.GetVersionInfo(usb2Path_);
                    if (fvi_ != null)
                    {
                        USB2DriverVersion_.SetValue(FilterVersionInfo(fvi_.FileVersion.ToString()));
                    }
                }
                if (File.Exists(tvWonderVEPath_))
                {
                    fvi_ = FileVersionInfo.GetVersionInfo(tvWonderVEPath_);
                    if (fvi_ != null)
                    {
                        TVWonderVEDriverVersion_.SetValue(FilterVersionInfo(fvi_.FileVersion.ToString()));
                    }
                }
                if (File.Exists(tvWonderProPath_))
                {
                    fvi_ = FileVersionInfo.GetVersionInfo(tvWonderProPath_);
                    if (fvi_ != null)
                    {
                        TVWonderProDriverVersion_.SetValue(FilterVersionInfo(fvi_.FileVersion.ToString()));
                    }
                }
                if (File.Exists(remoteWonderPath_))
                {
                    fvi_ = FileVersionInfo.GetVersionInfo(remoteWonderPath_);
                    if (fvi_ != null)
                    {
                        RemoteWonderDriverVersion_.SetValue(FilterVersionInfo(fvi_.FileVersion.ToString()));
                    }
                }
                if (File.Exists(remoteWonderIIPath_))
                {
                    fvi_ = FileVersionInfo.GetVersionInfo(remoteWonderIIPath_);
                    if (fvi_ != null)
                    {
                        RemoteWonderDriverIIVersion_.SetValue(FilterVersionInfo(fvi_.FileVersion.ToString()));
                    }
                }
                if (File.Exists(t200VivoPath_))
                {
                    fvi_ = FileVersionInfo.GetVersionInfo(t200VivoPath_);
                    if (fvi_ != null)
                    {
                        T200ViVoDriverVersion_.SetValue(FilterVersionInfo(fvi_.FileVersion.ToString()));
                    }
                }
                // The older T550 file name is tried only when the current name produced no
                // version. If both files exist, the current name wins.
                bool foundT550 = false;
                if (File.Exists(t550ProPath_))
                {
                    fvi_ = FileVersionInfo.GetVersionInfo(t550ProPath_);
                    if (fvi_ != null)
                    {
                        T550ProDriverVersion_.SetValue(FilterVersionInfo(fvi_.FileVersion.ToString()));
                        foundT550 = true;
                    }
                }

                if (!foundT550 && File.Exists(t550ProOldPath_))
                {
                    fvi_ = FileVersionInfo.GetVersionInfo(t550ProOldPath_);
                    if (fvi_ != null)
                    {
                        T550ProDriverVersion_.SetValue(FilterVersionInfo(fvi_.FileVersion.ToString()));
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }
        /// <summary>
        /// Looks up keyName_ under the Dashboard key path and converts it with Services.TRUE. A
        /// read error is logged and yields false, so the clock is shown by default.
        /// </summary>
        private bool HideClock(string keyName_)
        {
            bool hide_flg_ = false;
            try
            {
                string[] key_ = new string[] { HIDE_CLOCK_PREFIX };
                hide_flg_ = Services.TRUE(Settings.ReadSetting(key_, keyName_));
            }            
            catch(Exception e)
            {
                LogMessages.Exception(e);
            }
            return hide_flg_;
        }


        /// <summary>
        /// Keeps the leading run of digits (codes 48 to 57) and dots (code 46) and stops at the
        /// first other character. For example, 6.14.10.6547 (English) becomes 6.14.10.6547, text
        /// starting with a letter becomes empty, and an empty source gives an empty result.
        /// </summary>
        private string FilterVersionInfo(string source_)
        {
            char[] tChar_ = source_.ToCharArray();
            string tStr_ = "";
            int i = 0;
            int asciiCode_ = 0;

            for ( i=0; i<tChar_.Length; i++ )
            {
                asciiCode_ = System.Convert.ToInt32(tChar_[i]);
                if ( (asciiCode_ != 46) &&  ( asciiCode_ < 48 || asciiCode_ > 57 )  )
                {
				    break;
                }
                tStr_ += tChar_[i].ToString();
            }
            return tStr_;
        }
        #region Override
        /// <summary>
        /// There are no edits to discard, so cancel simply re-reads every value.
        /// </summary>
        protected override void DoCancel()
        {
            SaveInfo();
        }

        /// <summary>
        /// Factory defaults have no meaning for read-only information, so this does nothing.
        /// </summary>
        protected override void DoFactory()
        {
        }

        protected override void DoApply()
        {
            // Always get the values from Driver.

            SaveInfo();
        }

        /// <summary>
        /// Re-reads every value, then calls the base Revert.
        /// </summary>
        protected override void DoRefresh()
        {
            SaveInfo();
            Revert();
        }

        /// <summary>
        /// Values sent back by a client are ignored, since nothing here is writable.
        /// </summary>
        protected override void DoPut(SCCAA clientSAspect_)
        {
        }

        /// <summary>
        /// Returns a new SInfoCentre built from s, whereas DoRealGet returns s itself.
        /// </summary>
        protected override SCCAA DoGet()
        {
            return new SInfoCentre(s);
        }

        protected sealed override SCCAA DoRealGet()
        {
            return s;
        }

        /// <summary>
        /// s.NoteChange runs first, and SAspect is then replaced with a new object that DoGet
        /// builds from s, so that object reflects the noted change.
        /// </summary>
        protected override void PreNotify()
        {
            s.NoteChange();
            this.SAspect = DoGet() as SAspect;
        }

        protected override void PostNotify()
        {
        }
        #endregion Override

        /// <summary>
        /// Re-reads every value and logs if SaveInfo reports failure. It still returns s and calls
        /// ChangeAndNotify, so callers get the shared instance, not an object built by DoGet.
        /// </summary>
        public SInfoCentre RefreshInformation()
        {
            SInfoCentre
                rslt = null;
            if (!SaveInfo())
            {
                LogMessages.LogError("Cannot obtain the information for the information centre shared aspect");
            }
            rslt = s;
            base.ChangeAndNotify();            
            return rslt;
        }
    }
}
