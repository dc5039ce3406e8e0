/*
 * Holds a fixed set of hardware, driver and system description strings for one aspect. Each string
 * is paired with a usability record that carries two visibility flags and an active flag. Every
 * value lives in its own Secured container, and the public properties read through those
 * containers on each access; only the fallback text can be written through this class. The first
 * constructor creates fresh containers and hands each one back to the caller through out
 * parameters. The cousin constructor reuses another instance's containers so both see the same
 * data, and the copy constructor snapshots an existing instance into new containers. GetSubString
 * is a standalone text helper that cuts a value out between two markers and returns the
 * unavailableValue text whenever nothing is found or the search throws.
 */
using System;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Shared
{
    /// <summary>
    /// Serializable lets the runtime's binary serializer take the whole object graph. Every private
    /// container field below, including containers shared with a cousin, therefore becomes part of
    /// the serialized state, and a field added later is serialized too unless it is marked
    /// NonSerialized.
    /// </summary>
    [System.Serializable]
    public sealed class SInfoCentre : SAspect
    {
        /// <summary>
        /// This is the only property with a setter. It writes into the container, which may be
        /// shared with a cousin instance or with the creator's out reference, so the change is
        /// visible to every holder of that container.
        /// </summary>
        public string unavailableValue { get { return _unavailableValue.Value.Value; } set { _unavailableValue.SetValue(value); } }
        /// <summary>
        /// Each item has a string value plus three flags read from its paired usability container:
        /// VisibleToPRIRETIA, VisibleToAnyone and Active. The getters read through Value.Value each
        /// time, so they reflect the latest value written to the container.
        /// </summary>
        public string BIOSVersion { get { return _BIOSVersion.Value.Value; } }
        /// <summary>
        /// The flag getters read live from the usability container and are not cached, so they
        /// change whenever that container is updated.
        /// </summary>
        public bool BIOSVersion_VisibleToPRIRETIA { get { return _usabilityBIOSVersion.Value.Value.VisibleToPRIRETIA; } }
        /// <summary>
        /// Like every flag getter here, this one fetches the Usability value afresh from the
        /// container. Reading VisibleToPRIRETIA, VisibleToAnyone and Active one after another is
        /// three separate reads, so if another holder of a shared container writes between them,
        /// the three results can come from different states.
        /// </summary>
        public bool BIOSVersion_VisibleToAnyone { get { return _usabilityBIOSVersion.Value.Value.VisibleToAnyone; } }
        /// <summary>
        /// Active is reported independently of the string value. Nothing here checks that
        /// BIOSVersion holds text before reporting it active, and nothing clears the value when
        /// Active is false, so callers that display items must combine the value and the flags
        /// themselves.
        /// </summary>
        public bool BIOSVersion_Active { get { return _usabilityBIOSVersion.Value.Value.Active; } }
        /// <summary>
        /// BIOSPartNumber and each later item repeat the same four-member pattern: one string
        /// getter over _Name and three flag getters over _usabilityName, none with a setter. The
        /// one spelling exception is eHomeDriverVersion, whose usability field starts with a
        /// capital E.
        /// </summary>
        public string BIOSPartNumber { get { return _BIOSPartNumber.Value.Value; } }
        public bool BIOSPartNumber_VisibleToPRIRETIA { get { return _usabilityBIOSPartNumber.Value.Value.VisibleToPRIRETIA; } }
        public bool BIOSPartNumber_VisibleToAnyone { get { return _usabilityBIOSPartNumber.Value.Value.VisibleToAnyone; } }
        public bool BIOSPartNumber_Active { get { return _usabilityBIOSPartNumber.Value.Value.Active; } }
        /// <summary>
        /// The date is returned exactly as the writer stored it, as a string. No parsing, culture
        /// handling or formatting happens here, so comparisons or sorting need a conversion by the
        /// caller.
        /// </summary>
        public string BIOSDate { get { return _BIOSDate.Value.Value; } }
        public bool BIOSDate_VisibleToPRIRETIA { get { return _usabilityBIOSDate.Value.Value.VisibleToPRIRETIA; } }
        public bool BIOSDate_VisibleToAnyone { get { return _usabilityBIOSDate.Value.Value.VisibleToAnyone; } }
        public bool BIOSDate_Active { get { return _usabilityBIOSDate.Value.Value.Active; } }
        /// <summary>
        /// DriverPath is relayed as stored. This class neither checks that the path exists nor
        /// alters its separators.
        /// </summary>
        public string DriverPath { get { return _DriverPath.Value.Value; } }
        public bool DriverPath_VisibleToPRIRETIA { get { return _usabilityDriverPath.Value.Value.VisibleToPRIRETIA; } }
        public bool DriverPath_VisibleToAnyone { get { return _usabilityDriverPath.Value.Value.VisibleToAnyone; } }
        public bool DriverPath_Active { get { return _usabilityDriverPath.Value.Value.Active; } }
        /// <summary>
        /// DeviceID has its own pair of containers, separate from NBDeviceID, SBDeviceID and
        /// SubSystemID further down. Writing one of them leaves the others unchanged.
        /// </summary>
        public string DeviceID { get { return _DeviceID.Value.Value; } }
        public bool DeviceID_VisibleToPRIRETIA { get { return _usabilityDeviceID.Value.Value.VisibleToPRIRETIA; } }
        public bool DeviceID_VisibleToAnyone { get { return _usabilityDeviceID.Value.Value.VisibleToAnyone; } }
        public bool DeviceID_Active { get { return _usabilityDeviceID.Value.Value.Active; } }
        /// <summary>
        /// BusType is free text, and the class never relates it to the AGP speed items below. A bus
        /// value and the AGP speeds can disagree without any check here.
        /// </summary>
        public string BusType { get { return _BusType.Value.Value; } }
        public bool BusType_VisibleToPRIRETIA { get { return _usabilityBusType.Value.Value.VisibleToPRIRETIA; } }
        public bool BusType_VisibleToAnyone { get { return _usabilityBusType.Value.Value.VisibleToAnyone; } }
        public bool BusType_Active { get { return _usabilityBusType.Value.Value.Active; } }
        /// <summary>
        /// CurrentAGPSpeed and SupportedAGPSpeed are stored and read independently. The class never
        /// compares them, so any check that the current speed fits the supported one belongs to the
        /// caller.
        /// </summary>
        public string CurrentAGPSpeed { get { return _CurrentAGPSpeed.Value.Value; } }
        public bool CurrentAGPSpeed_VisibleToPRIRETIA { get { return _usabilityCurrentAGPSpeed.Value.Value.VisibleToPRIRETIA; } }
        public bool CurrentAGPSpeed_VisibleToAnyone { get { return _usabilityCurrentAGPSpeed.Value.Value.VisibleToAnyone; } }
        public bool CurrentAGPSpeed_Active { get { return _usabilityCurrentAGPSpeed.Value.Value.Active; } }
        public string SupportedAGPSpeed { get { return _SupportedAGPSpeed.Value.Value; } }
        public bool SupportedAGPSpeed_VisibleToPRIRETIA { get { return _usabilitySupportedAGPSpeed.Value.Value.VisibleToPRIRETIA; } }
        public bool SupportedAGPSpeed_VisibleToAnyone { get { return _usabilitySupportedAGPSpeed.Value.Value.VisibleToAnyone; } }
        public bool SupportedAGPSpeed_Active { get { return _usabilitySupportedAGPSpeed.Value.Value.Active; } }
        /// <summary>
        /// NBVendorID and SBVendorID are distinct items from VendorID and SubSystemVendorID, each
        /// with its own usability record, so hiding one vendor field does not hide the others.
        /// </summary>
        public string NBVendorID { get { return _NBVendorID.Value.Value; } }
        public bool NBVendorID_VisibleToPRIRETIA { get { return _usabilityNBVendorID.Value.Value.VisibleToPRIRETIA; } }
        public bool NBVendorID_VisibleToAnyone { get { return _usabilityNBVendorID.Value.Value.VisibleToAnyone; } }
        public bool NBVendorID_Active { get { return _usabilityNBVendorID.Value.Value.Active; } }
        /// <summary>
        /// NBDeviceID is paired with NBVendorID by name only. The two have separate containers and
        /// flags, so one may be shown while the other is hidden.
        /// </summary>
        public string NBDeviceID { get { return _NBDeviceID.Value.Value; } }
        public bool NBDeviceID_VisibleToPRIRETIA { get { return _usabilityNBDeviceID.Value.Value.VisibleToPRIRETIA; } }
        public bool NBDeviceID_VisibleToAnyone { get { return _usabilityNBDeviceID.Value.Value.VisibleToAnyone; } }
        public bool NBDeviceID_Active { get { return _usabilityNBDeviceID.Value.Value.Active; } }
        public string SBVendorID { get { return _SBVendorID.Value.Value; } }
        public bool SBVendorID_VisibleToPRIRETIA { get { return _usabilitySBVendorID.Value.Value.VisibleToPRIRETIA; } }
        public bool SBVendorID_VisibleToAnyone { get { return _usabilitySBVendorID.Value.Value.VisibleToAnyone; } }
        public bool SBVendorID_Active { get { return _usabilitySBVendorID.Value.Value.Active; } }
        public string SBDeviceID { get { return _SBDeviceID.Value.Value; } }
        public bool SBDeviceID_VisibleToPRIRETIA { get { return _usabilitySBDeviceID.Value.Value.VisibleToPRIRETIA; } }
        public bool SBDeviceID_VisibleToAnyone { get { return _usabilitySBDeviceID.Value.Value.VisibleToAnyone; } }
        public bool SBDeviceID_Active { get { return _usabilitySBDeviceID.Value.Value.Active; } }
        /// <summary>
        /// NBType and SBType are free text like the rest. No enumeration or validation constrains
        /// what the writer puts into them.
        /// </summary>
        public string NBType { get { return _NBType.Value.Value; } }
        public bool NBType_VisibleToPRIRETIA { get { return _usabilityNBType.Value.Value.VisibleToPRIRETIA; } }
        public bool NBType_VisibleToAnyone { get { return _usabilityNBType.Value.Value.VisibleToAnyone; } }
        public bool NBType_Active { get { return _usabilityNBType.Value.Value.Active; } }
        public string SBType { get { return _SBType.Value.Value; } }
        public bool SBType_VisibleToPRIRETIA { get { return _usabilitySBType.Value.Value.VisibleToPRIRETIA; } }
        public bool SBType_VisibleToAnyone { get { return _usabilitySBType.Value.Value.VisibleToAnyone; } }
        public bool SBType_Active { get { return _usabilitySBType.Value.Value.Active; } }
        /// <summary>
        /// MemorySize and PhysicalMemory are separate string items. This class does not relate or
        /// convert them, and any units are part of the stored text.
        /// </summary>
        public string MemorySize { get { return _MemorySize.Value.Value; } }
        public bool MemorySize_VisibleToPRIRETIA { get { return _usabilityMemorySize.Value.Value.VisibleToPRIRETIA; } }
        public bool MemorySize_VisibleToAnyone { get { return _usabilityMemorySize.Value.Value.VisibleToAnyone; } }
        public bool MemorySize_Active { get { return _usabilityMemorySize.Value.Value.Active; } }
        public string MemoryType { get { return _MemoryType.Value.Value; } }
        public bool MemoryType_VisibleToPRIRETIA { get { return _usabilityMemoryType.Value.Value.VisibleToPRIRETIA; } }
        public bool MemoryType_VisibleToAnyone { get { return _usabilityMemoryType.Value.Value.VisibleToAnyone; } }
        public bool MemoryType_Active { get { return _usabilityMemoryType.Value.Value.Active; } }
        /// <summary>
        /// CoreClock and MemoryClock are stored as text, so a numeric comparison needs parsing by
        /// the caller. An unparseable value is passed through unchanged.
        /// </summary>
        public string CoreClock { get { return _CoreClock.Value.Value; } }
        public bool CoreClock_VisibleToPRIRETIA { get { return _usabilityCoreClock.Value.Value.VisibleToPRIRETIA; } }
        public bool CoreClock_VisibleToAnyone { get { return _usabilityCoreClock.Value.Value.VisibleToAnyone; } }
        public bool CoreClock_Active { get { return _usabilityCoreClock.Value.Value.Active; } }
        public string MemoryClock { get { return _MemoryClock.Value.Value; } }
        public bool MemoryClock_VisibleToPRIRETIA { get { return _usabilityMemoryClock.Value.Value.VisibleToPRIRETIA; } }
        public bool MemoryClock_VisibleToAnyone { get { return _usabilityMemoryClock.Value.Value.VisibleToAnyone; } }
        public bool MemoryClock_Active { get { return _usabilityMemoryClock.Value.Value.Active; } }
        /// <summary>
        /// SubSystemID and SubSystemVendorID are unrelated containers despite the shared prefix.
        /// They are not adjacent in the out parameter lists, so a caller wiring them positionally
        /// has to match each by name.
        /// </summary>
        public string SubSystemID { get { return _SubSystemID.Value.Value; } }
        public bool SubSystemID_VisibleToPRIRETIA { get { return _usabilitySubSystemID.Value.Value.VisibleToPRIRETIA; } }
        public bool SubSystemID_VisibleToAnyone { get { return _usabilitySubSystemID.Value.Value.VisibleToAnyone; } }
        public bool SubSystemID_Active { get { return _usabilitySubSystemID.Value.Value.Active; } }
        /// <summary>
        /// AdapterName follows the same read-through rule. Because its container may be shared with
        /// a cousin, the name reported here can change after construction without any call on this
        /// instance.
        /// </summary>
        public string AdapterName { get { return _AdapterName.Value.Value; } }
        public bool AdapterName_VisibleToPRIRETIA { get { return _usabilityAdapterName.Value.Value.VisibleToPRIRETIA; } }
        public bool AdapterName_VisibleToAnyone { get { return _usabilityAdapterName.Value.Value.VisibleToAnyone; } }
        public bool AdapterName_Active { get { return _usabilityAdapterName.Value.Value.Active; } }
        public string VendorID { get { return _VendorID.Value.Value; } }
        public bool VendorID_VisibleToPRIRETIA { get { return _usabilityVendorID.Value.Value.VisibleToPRIRETIA; } }
        public bool VendorID_VisibleToAnyone { get { return _usabilityVendorID.Value.Value.VisibleToAnyone; } }
        public bool VendorID_Active { get { return _usabilityVendorID.Value.Value.Active; } }
        public string SubSystemVendorID { get { return _SubSystemVendorID.Value.Value; } }
        public bool SubSystemVendorID_VisibleToPRIRETIA { get { return _usabilitySubSystemVendorID.Value.Value.VisibleToPRIRETIA; } }
        public bool SubSystemVendorID_VisibleToAnyone { get { return _usabilitySubSystemVendorID.Value.Value.VisibleToAnyone; } }
        public bool SubSystemVendorID_Active { get { return _usabilitySubSystemVendorID.Value.Value.Active; } }
        /// <summary>
        /// CPUSpeed sits among the adapter items but is handled identically. The class gives no
        /// item special treatment, whether it describes the host or the adapter.
        /// </summary>
        public string CPUSpeed { get { return _CPUSpeed.Value.Value; } }
        public bool CPUSpeed_VisibleToPRIRETIA { get { return _usabilityCPUSpeed.Value.Value.VisibleToPRIRETIA; } }
        public bool CPUSpeed_VisibleToAnyone { get { return _usabilityCPUSpeed.Value.Value.VisibleToAnyone; } }
        public bool CPUSpeed_Active { get { return _usabilityCPUSpeed.Value.Value.Active; } }
        public string PhysicalMemory { get { return _PhysicalMemory.Value.Value; } }
        public bool PhysicalMemory_VisibleToPRIRETIA { get { return _usabilityPhysicalMemory.Value.Value.VisibleToPRIRETIA; } }
        public bool PhysicalMemory_VisibleToAnyone { get { return _usabilityPhysicalMemory.Value.Value.VisibleToAnyone; } }
        public bool PhysicalMemory_Active { get { return _usabilityPhysicalMemory.Value.Value.Active; } }
        /// <summary>
        /// WindowsVersion is kept as text. This class makes no operating system query itself; it
        /// only reports what was written into the container.
        /// </summary>
        public string WindowsVersion { get { return _WindowsVersion.Value.Value; } }
        public bool WindowsVersion_VisibleToPRIRETIA { get { return _usabilityWindowsVersion.Value.Value.VisibleToPRIRETIA; } }
        public bool WindowsVersion_VisibleToAnyone { get { return _usabilityWindowsVersion.Value.Value.VisibleToAnyone; } }
        public bool WindowsVersion_Active { get { return _usabilityWindowsVersion.Value.Value.Active; } }
        /// <summary>
        /// DriverRelease and DriverVersion further down are separate items. The class does not
        /// derive one from the other.
        /// </summary>
        public string DriverRelease { get { return _DriverRelease.Value.Value; } }
        public bool DriverRelease_VisibleToPRIRETIA { get { return _usabilityDriverRelease.Value.Value.VisibleToPRIRETIA; } }
        public bool DriverRelease_VisibleToAnyone { get { return _usabilityDriverRelease.Value.Value.VisibleToAnyone; } }
        public bool DriverRelease_Active { get { return _usabilityDriverRelease.Value.Value.Active; } }
        /// <summary>
        /// CatalystVersion and CatalystControlCentreVersion are two independent items with separate
        /// usability records, even though their names overlap. Renaming either means changing its
        /// property group, its field pair and all three constructors.
        /// </summary>
        public string CatalystVersion { get { return _CatalystVersion.Value.Value; } }
        public bool CatalystVersion_VisibleToPRIRETIA { get { return _usabilityCatalystVersion.Value.Value.VisibleToPRIRETIA; } }
        public bool CatalystVersion_VisibleToAnyone { get { return _usabilityCatalystVersion.Value.Value.VisibleToAnyone; } }
        public bool CatalystVersion_Active { get { return _usabilityCatalystVersion.Value.Value.Active; } }
        public string CatalystControlCentreVersion { get { return _CatalystControlCentreVersion.Value.Value; } }
        public bool CatalystControlCentreVersion_VisibleToPRIRETIA { get { return _usabilityCatalystControlCentreVersion.Value.Value.VisibleToPRIRETIA; } }
        public bool CatalystControlCentreVersion_VisibleToAnyone { get { return _usabilityCatalystControlCentreVersion.Value.Value.VisibleToAnyone; } }
        public bool CatalystControlCentreVersion_Active { get { return _usabilityCatalystControlCentreVersion.Value.Value.Active; } }
        public string DriverVersion { get { return _DriverVersion.Value.Value; } }
        public bool DriverVersion_VisibleToPRIRETIA { get { return _usabilityDriverVersion.Value.Value.VisibleToPRIRETIA; } }
        public bool DriverVersion_VisibleToAnyone { get { return _usabilityDriverVersion.Value.Value.VisibleToAnyone; } }
        public bool DriverVersion_Active { get { return _usabilityDriverVersion.Value.Value.Active; } }
        /// <summary>
        /// DriverProvider is reported as stored. No default provider text is supplied when the
        /// container has not been written.
        /// </summary>
        public string DriverProvider { get { return _DriverProvider.Value.Value; } }
        public bool DriverProvider_VisibleToPRIRETIA { get { return _usabilityDriverProvider.Value.Value.VisibleToPRIRETIA; } }
        public bool DriverProvider_VisibleToAnyone { get { return _usabilityDriverProvider.Value.Value.VisibleToAnyone; } }
        public bool DriverProvider_Active { get { return _usabilityDriverProvider.Value.Value.Active; } }
        /// <summary>
        /// D3DVersion and OGLVersion are listed side by side but use unrelated containers, so each
        /// can be visible while the other is hidden.
        /// </summary>
        public string D3DVersion { get { return _D3DVersion.Value.Value; } }
        public bool D3DVersion_VisibleToPRIRETIA { get { return _usabilityD3DVersion.Value.Value.VisibleToPRIRETIA; } }
        public bool D3DVersion_VisibleToAnyone { get { return _usabilityD3DVersion.Value.Value.VisibleToAnyone; } }
        public bool D3DVersion_Active { get { return _usabilityD3DVersion.Value.Value.Active; } }
        public string OGLVersion { get { return _OGLVersion.Value.Value; } }
        public bool OGLVersion_VisibleToPRIRETIA { get { return _usabilityOGLVersion.Value.Value.VisibleToPRIRETIA; } }
        public bool OGLVersion_VisibleToAnyone { get { return _usabilityOGLVersion.Value.Value.VisibleToAnyone; } }
        public bool OGLVersion_Active { get { return _usabilityOGLVersion.Value.Value.Active; } }
        /// <summary>
        /// ViVoDriverVersion, ViVoSPDriverVersion and ViVoNSPDriverVersion are three separate
        /// containers whose names differ only in the middle letters. Positional out arguments for
        /// them are easy to swap without any compiler complaint, since all share one type.
        /// </summary>
        public string ViVoDriverVersion { get { return _ViVoDriverVersion.Value.Value; } }
        public bool ViVoDriverVersion_VisibleToPRIRETIA { get { return _usabilityViVoDriverVersion.Value.Value.VisibleToPRIRETIA; } }
        public bool ViVoDriverVersion_VisibleToAnyone { get { return _usabilityViVoDriverVersion.Value.Value.VisibleToAnyone; } }
        public bool ViVoDriverVersion_Active { get { return _usabilityViVoDriverVersion.Value.Value.Active; } }
        public string ViVoSPDriverVersion { get { return _ViVoSPDriverVersion.Value.Value; } }
        public bool ViVoSPDriverVersion_VisibleToPRIRETIA { get { return _usabilityViVoSPDriverVersion.Value.Value.VisibleToPRIRETIA; } }
        public bool ViVoSPDriverVersion_VisibleToAnyone { get { return _usabilityViVoSPDriverVersion.Value.Value.VisibleToAnyone; } }
        public bool ViVoSPDriverVersion_Active { get { return _usabilityViVoSPDriverVersion.Value.Value.Active; } }
        public string ViVoNSPDriverVersion { get { return _ViVoNSPDriverVersion.Value.Value; } }
        public bool ViVoNSPDriverVersion_VisibleToPRIRETIA { get { return _usabilityViVoNSPDriverVersion.Value.Value.VisibleToPRIRETIA; } }
        public bool ViVoNSPDriverVersion_VisibleToAnyone { get { return _usabilityViVoNSPDriverVersion.Value.Value.VisibleToAnyone; } }
        public bool ViVoNSPDriverVersion_Active { get { return _usabilityViVoNSPDriverVersion.Value.Value.Active; } }
        /// <summary>
        /// The value side spells eHomeDriverVersion with a lowercase e, but the usability field
        /// read by these flag getters is _usabilityEHomeDriverVersion with a capital E. A text
        /// search for one spelling misses the other.
        /// </summary>
        public string eHomeDriverVersion { get { return _eHomeDriverVersion.Value.Value; } }
        public bool eHomeDriverVersion_VisibleToPRIRETIA { get { return _usabilityEHomeDriverVersion.Value.Value.VisibleToPRIRETIA; } }
        public bool eHomeDriverVersion_VisibleToAnyone { get { return _usabilityEHomeDriverVersion.Value.Value.VisibleToAnyone; } }
        public bool eHomeDriverVersion_Active { get { return _usabilityEHomeDriverVersion.Value.Value.Active; } }
        /// <summary>
        /// The class has no separate absent state for HDTVDriverVersion or any other item. An item
        /// can only appear missing through its stored text or its flags.
        /// </summary>
        public string HDTVDriverVersion { get { return _HDTVDriverVersion.Value.Value; } }
        public bool HDTVDriverVersion_VisibleToPRIRETIA { get { return _usabilityHDTVDriverVersion.Value.Value.VisibleToPRIRETIA; } }
        public bool HDTVDriverVersion_VisibleToAnyone { get { return _usabilityHDTVDriverVersion.Value.Value.VisibleToAnyone; } }
        public bool HDTVDriverVersion_Active { get { return _usabilityHDTVDriverVersion.Value.Value.Active; } }
        public string USB2DriverVersion { get { return _USB2DriverVersion.Value.Value; } }
        public bool USB2DriverVersion_VisibleToPRIRETIA { get { return _usabilityUSB2DriverVersion.Value.Value.VisibleToPRIRETIA; } }
        public bool USB2DriverVersion_VisibleToAnyone { get { return _usabilityUSB2DriverVersion.Value.Value.VisibleToAnyone; } }
        public bool USB2DriverVersion_Active { get { return _usabilityUSB2DriverVersion.Value.Value.Active; } }
        public string TVWonderProDriverVersion { get { return _TVWonderProDriverVersion.Value.Value; } }
        public bool TVWonderProDriverVersion_VisibleToPRIRETIA { get { return _usabilityTVWonderProDriverVersion.Value.Value.VisibleToPRIRETIA; } }
        public bool TVWonderProDriverVersion_VisibleToAnyone { get { return _usabilityTVWonderProDriverVersion.Value.Value.VisibleToAnyone; } }
        public bool TVWonderProDriverVersion_Active { get { return _usabilityTVWonderProDriverVersion.Value.Value.Active; } }
        /// <summary>
        /// RemoteWonderDriverVersion and RemoteWonderDriverIIVersion differ only by the II. Both
        /// containers share the same type, so passing them in the wrong order compiles and silently
        /// swaps the two items.
        /// </summary>
        public string RemoteWonderDriverVersion { get { return _RemoteWonderDriverVersion.Value.Value; } }
        public bool RemoteWonderDriverVersion_VisibleToPRIRETIA { get { return _usabilityRemoteWonderDriverVersion.Value.Value.VisibleToPRIRETIA; } }
        public bool RemoteWonderDriverVersion_VisibleToAnyone { get { return _usabilityRemoteWonderDriverVersion.Value.Value.VisibleToAnyone; } }
        public bool RemoteWonderDriverVersion_Active { get { return _usabilityRemoteWonderDriverVersion.Value.Value.Active; } }
        /// <summary>
        /// RemoteWonderDriverIIVersion puts II before Version rather than at the end. The field,
        /// the usability field and both out parameters use that same order.
        /// </summary>
        public string RemoteWonderDriverIIVersion { get { return _RemoteWonderDriverIIVersion.Value.Value; } }
        public bool RemoteWonderDriverIIVersion_VisibleToPRIRETIA { get { return _usabilityRemoteWonderDriverIIVersion.Value.Value.VisibleToPRIRETIA; } }
        public bool RemoteWonderDriverIIVersion_VisibleToAnyone { get { return _usabilityRemoteWonderDriverIIVersion.Value.Value.VisibleToAnyone; } }
        public bool RemoteWonderDriverIIVersion_Active { get { return _usabilityRemoteWonderDriverIIVersion.Value.Value.Active; } }
        public string TVWonderVEDriverVersion { get { return _TVWonderVEDriverVersion.Value.Value; } }
        public bool TVWonderVEDriverVersion_VisibleToPRIRETIA { get { return _usabilityTVWonderVEDriverVersion.Value.Value.VisibleToPRIRETIA; } }
        public bool TVWonderVEDriverVersion_VisibleToAnyone { get { return _usabilityTVWonderVEDriverVersion.Value.Value.VisibleToAnyone; } }
        public bool TVWonderVEDriverVersion_Active { get { return _usabilityTVWonderVEDriverVersion.Value.Value.Active; } }
        public string T200ViVoDriverVersion { get { return _T200ViVoDriverVersion.Value.Value; } }
        public bool T200ViVoDriverVersion_VisibleToPRIRETIA { get { return _usabilityT200ViVoDriverVersion.Value.Value.VisibleToPRIRETIA; } }
        public bool T200ViVoDriverVersion_VisibleToAnyone { get { return _usabilityT200ViVoDriverVersion.Value.Value.VisibleToAnyone; } }
        public bool T200ViVoDriverVersion_Active { get { return _usabilityT200ViVoDriverVersion.Value.Value.Active; } }
        public string T550ProDriverVersion { get { return _T550ProDriverVersion.Value.Value; } }
        public bool T550ProDriverVersion_VisibleToPRIRETIA { get { return _usabilityT550ProDriverVersion.Value.Value.VisibleToPRIRETIA; } }
        public bool T550ProDriverVersion_VisibleToAnyone { get { return _usabilityT550ProDriverVersion.Value.Value.VisibleToAnyone; } }
        /// <summary>
        /// T550ProDriverVersion_Active closes the list. A new item needs a string property and
        /// three flag properties here, two fields below, two out parameters in each of the first
        /// two constructors, and assignments in all three constructor bodies.
        /// </summary>
        public bool T550ProDriverVersion_Active { get { return _usabilityT550ProDriverVersion.Value.Value.Active; } }

        #region Internal Stuff

        /// <summary>
        /// Holds the fallback text used by GetSubString. It starts as "Not Available" in the first
        /// constructor.
        /// </summary>
        private Secured<string, Value_string> _unavailableValue;

        /// <summary>
        /// Each item is held as a pair: a string container for the value and a Usability container
        /// for its visibility and active flags. Both containers of a pair are shared or copied
        /// together by the constructors.
        /// </summary>
        private Secured<string, Value_string> _BIOSVersion;
        /// <summary>
        /// The usability container is typed Secured&lt;Usability, Value_Usability&gt;, while the
        /// value container uses Secured&lt;string, Value_string&gt;. The getters above read both
        /// through .Value.Value, and the constructors write them with SetValue.
        /// </summary>
        private Secured<Usability, Value_Usability> _usabilityBIOSVersion;

        /// <summary>
        /// None of these fields is readonly, but no code shown here reassigns them after
        /// construction. Only the contents of the containers change.
        /// </summary>
        private Secured<string, Value_string> _BIOSPartNumber;
        private Secured<Usability, Value_Usability> _usabilityBIOSPartNumber;

        private Secured<string, Value_string> _BIOSDate;
        private Secured<Usability, Value_Usability> _usabilityBIOSDate;

        /// <summary>
        /// The fields are declared in the same order as the properties and the constructor
        /// parameters. Keeping that order makes it easy to check that each item is wired in all
        /// three constructors.
        /// </summary>
        private Secured<string, Value_string> _DriverPath;
        private Secured<Usability, Value_Usability> _usabilityDriverPath;

        private Secured<string, Value_string> _DeviceID;
        private Secured<Usability, Value_Usability> _usabilityDeviceID;

        private Secured<string, Value_string> _BusType;
        private Secured<Usability, Value_Usability> _usabilityBusType;

        private Secured<string, Value_string> _CurrentAGPSpeed;
        private Secured<Usability, Value_Usability> _usabilityCurrentAGPSpeed;

        private Secured<string, Value_string> _SupportedAGPSpeed;
        private Secured<Usability, Value_Usability> _usabilitySupportedAGPSpeed;

        /// <summary>
        /// Each string field is paired with the usability field on the next line. That adjacency
        /// holds throughout and makes a missing partner easy to spot.
        /// </summary>
        private Secured<string, Value_string> _NBVendorID;
        private Secured<Usability, Value_Usability> _usabilityNBVendorID;

        private Secured<string, Value_string> _NBDeviceID;
        private Secured<Usability, Value_Usability> _usabilityNBDeviceID;

        private Secured<string, Value_string> _SBVendorID;
        private Secured<Usability, Value_Usability> _usabilitySBVendorID;

        private Secured<string, Value_string> _SBDeviceID;
        private Secured<Usability, Value_Usability> _usabilitySBDeviceID;

        private Secured<string, Value_string> _NBType;
        private Secured<Usability, Value_Usability> _usabilityNBType;

        private Secured<string, Value_string> _SBType;
        private Secured<Usability, Value_Usability> _usabilitySBType;

        private Secured<string, Value_string> _MemorySize;
        private Secured<Usability, Value_Usability> _usabilityMemorySize;

        private Secured<string, Value_string> _MemoryType;
        private Secured<Usability, Value_Usability> _usabilityMemoryType;

        private Secured<string, Value_string> _CoreClock;
        private Secured<Usability, Value_Usability> _usabilityCoreClock;

        private Secured<string, Value_string> _MemoryClock;
        private Secured<Usability, Value_Usability> _usabilityMemoryClock;

        private Secured<string, Value_string> _SubSystemID;
        private Secured<Usability, Value_Usability> _usabilitySubSystemID;

        private Secured<string, Value_string> _AdapterName;
        private Secured<Usability, Value_Usability> _usabilityAdapterName;

        private Secured<string, Value_string> _VendorID;
        private Secured<Usability, Value_Usability> _usabilityVendorID;

        private Secured<string, Value_string> _SubSystemVendorID;
        private Secured<Usability, Value_Usability> _usabilitySubSystemVendorID;

        private Secured<string, Value_string> _CPUSpeed;
        private Secured<Usability, Value_Usability> _usabilityCPUSpeed;

        private Secured<string, Value_string> _PhysicalMemory;
        private Secured<Usability, Value_Usability> _usabilityPhysicalMemory;

        private Secured<string, Value_string> _WindowsVersion;
        private Secured<Usability, Value_Usability> _usabilityWindowsVersion;

        private Secured<string, Value_string> _DriverRelease;
        private Secured<Usability, Value_Usability> _usabilityDriverRelease;

        private Secured<string, Value_string> _CatalystVersion;
        private Secured<Usability, Value_Usability> _usabilityCatalystVersion;

        private Secured<string, Value_string> _CatalystControlCentreVersion;
        private Secured<Usability, Value_Usability> _usabilityCatalystControlCentreVersion;

        private Secured<string, Value_string> _DriverVersion;
        private Secured<Usability, Value_Usability> _usabilityDriverVersion;

        private Secured<string, Value_string> _DriverProvider;
        private Secured<Usability, Value_Usability> _usabilityDriverProvider;

        private Secured<string, Value_string> _D3DVersion;
        private Secured<Usability, Value_Usability> _usabilityD3DVersion;

        private Secured<string, Value_string> _OGLVersion;
        private Secured<Usability, Value_Usability> _usabilityOGLVersion;

        private Secured<string, Value_string> _ViVoDriverVersion;
        private Secured<Usability, Value_Usability> _usabilityViVoDriverVersion;

        private Secured<string, Value_string> _ViVoSPDriverVersion;
        private Secured<Usability, Value_Usability> _usabilityViVoSPDriverVersion;

        private Secured<string, Value_string> _ViVoNSPDriverVersion;
        private Secured<Usability, Value_Usability> _usabilityViVoNSPDriverVersion;

        private Secured<string, Value_string> _eHomeDriverVersion;
        /// <summary>
        /// This usability field capitalises the E of eHome, while its value field two lines up
        /// keeps the lowercase e. The first two constructors' out parameters follow the same split.
        /// </summary>
        private Secured<Usability, Value_Usability> _usabilityEHomeDriverVersion;

        private Secured<string, Value_string> _HDTVDriverVersion;
        private Secured<Usability, Value_Usability> _usabilityHDTVDriverVersion;

        private Secured<string, Value_string> _USB2DriverVersion;
        private Secured<Usability, Value_Usability> _usabilityUSB2DriverVersion;

        private Secured<string, Value_string> _TVWonderProDriverVersion;
        private Secured<Usability, Value_Usability> _usabilityTVWonderProDriverVersion;

        private Secured<string, Value_string> _RemoteWonderDriverVersion;
        private Secured<Usability, Value_Usability> _usabilityRemoteWonderDriverVersion;

        private Secured<string, Value_string> _RemoteWonderDriverIIVersion;
        private Secured<Usability, Value_Usability> _usabilityRemoteWonderDriverIIVersion;

        private Secured<string, Value_string> _TVWonderVEDriverVersion;
        private Secured<Usability, Value_Usability> _usabilityTVWonderVEDriverVersion;

        private Secured<string, Value_string> _T200ViVoDriverVersion;
        private Secured<Usability, Value_Usability> _usabilityT200ViVoDriverVersion;

        private Secured<string, Value_string> _T550ProDriverVersion;
        /// <summary>
        /// This is the last container field. No separate field stores the out references handed to
        /// callers, because those references are the same objects as these fields.
        /// </summary>
        private Secured<Usability, Value_Usability> _usabilityT550ProDriverVersion;

        /// <summary>
        /// This name is passed to the base constructor by the first two constructors, identifying
        /// this aspect.
        /// </summary>
        public static readonly string AspectName = "InfoCentre";

        /// <summary>
        /// Creates a new instance with fresh, independent value containers. Each container is
        /// handed back through an out parameter so the caller can fill in the values. Apart from
        /// unavailableValue, the public properties only read, so these out references are the only
        /// way shown here to write the hardware and driver values and their usability flags.
        /// </summary>
        public SInfoCentre(IAspect iAspect,
            out Secured<Usability, Value_Usability> usabilityAspect,
            out Secured<string, Value_string> unavailableValue, out Secured<string, Value_string> BIOSVersion, out Secured<string, Value_string> BIOSPartNumber, out Secured<string, Value_string> BIOSDate, out Secured<string, Value_string> DriverPath,
            out Secured<string, Value_string> DeviceID, out Secured<string, Value_string> BusType, out Secured<string, Value_string> CurrentAGPSpeed, out Secured<string, Value_string> SupportedAGPSpeed, out Secured<string, Value_string> NBVendorID,
            out Secured<string, Value_string> NBDeviceID, out Secured<string, Value_string> SBVendorID, out Secured<string, Value_string> SBDeviceID, out Secured<string, Value_string> NBType, out Secured<string, Value_string> SBType,
            out Secured<string, Value_string> MemorySize, out Secured<string, Value_string> MemoryType, out Secured<string, Value_string> CoreClock, out Secured<string, Value_string> MemoryClock, out Secured<string, Value_string> SubSystemID,
            out Secured<string, Value_string> AdapterName, out Secured<string, Value_string> VendorID, out Secured<string, Value_string> SubSystemVendorID, out Secured<string, Value_string> CPUSpeed, out Secured<string, Value_string> PhysicalMemory,
            out Secured<string, Value_string> WindowsVersion, out Secured<string, Value_string> DriverRelease, out Secured<string, Value_string> CatalystVersion, out Secured<string, Value_string> CatalystControlCentreVersion,
            out Secured<string, Value_string> DriverVersion, out Secured<string, Value_string> DriverProvider, out Secured<string, Value_string> D3DVersion, out Secured<string, Value_string> OGLVersion, out Secured<string, Value_string> ViVoDriverVersion,
            out Secured<string, Value_string> ViVoSPDriverVersion, out Secured<string, Value_string> ViVoNSPDriverVersion, out Secured<string, Value_string> eHomeDriverVersion, out Secured<string, Value_string> HDTVDriverVersion,
            out Secured<string, Value_string> USB2DriverVersion, out Secured<string, Value_string> TVWonderProDriverVersion, out Secured<string, Value_string> RemoteWonderDriverVersion, out Secured<string, Value_string> RemoteWonderDriverIIVersion,
            out Secured<string, Value_string> TVWonderVEDriverVersion, out Secured<string, Value_string> T200ViVoDriverVersion, out Secured<string, Value_string> T550ProDriverVersion,
            out Secured<Usability, Value_Usability> usabilityBIOSVersion, out Secured<Usability, Value_Usability> usabilityBIOSPartNumber, out Secured<Usability, Value_Usability> usabilityBIOSDate, out Secured<Usability, Value_Usability> usabilityDriverPath,
            out Secured<Usability, Value_Usability> usabilityDeviceID, out Secured<Usability, Value_Usability> usabilityBusType, out Secured<Usability, Value_Usability> usabilityCurrentAGPSpeed, out Secured<Usability, Value_Usability> usabilitySupportedAGPSpeed, out Secured<Usability, Value_Usability> usabilityNBVendorID,
            out Secured<Usability, Value_Usability> usabilityNBDeviceID, out Secured<Usability, Value_Usability> usabilitySBVendorID, out Secured<Usability, Value_Usability> usabilitySBDeviceID, out Secured<Usability, Value_Usability> usabilityNBType, out Secured<Usability, Value_Usability> usabilitySBType,
            out Secured<Usability, Value_Usability> usabilityMemorySize, out Secured<Usability, Value_Usability> usabilityMemoryType, out Secured<Usability, Value_Usability> usabilityCoreClock, out Secured<Usability, Value_Usability> usabilityMemoryClock, out Secured<Usability, Value_Usability> usabilitySubSystemID,
            out Secured<Usability, Value_Usability> usabilityAdapterName, out Secured<Usability, Value_Usability> usabilityVendorID, out Secured<Usability, Value_Usability> usabilitySubSystemVendorID, out Secured<Usability, Value_Usability> usabilityCPUSpeed, out Secured<Usability, Value_Usability> usabilityPhysicalMemory,
            out Secured<Usability, Value_Usability> usabilityWindowsVersion, out Secured<Usability, Value_Usability> usabilityDriverRelease, out Secured<Usability, Value_Usability> usabilityCatalystVersion, out Secured<Usability, Value_Usability> usabilityCatalystControlCentreVersion,
            out Secured<Usability, Value_Usability> usabilityDriverVersion, out Secured<Usability, Value_Usability> usabilityDriverProvider, out Secured<Usability, Value_Usability> usabilityD3DVersion, out Secured<Usability, Value_Usability> usabilityOGLVersion, out Secured<Usability, Value_Usability> usabilityViVoDriverVersion,
            out Secured<Usability, Value_Usability> usabilityViVoSPDriverVersion, out Secured<Usability, Value_Usability> usabilityViVoNSPDriverVersion, out Secured<Usability, Value_Usability> usabilityEHomeDriverVersion, out Secured<Usability, Value_Usability> usabilityHDTVDriverVersion,
            out Secured<Usability, Value_Usability> usabilityUSB2DriverVersion, out Secured<Usability, Value_Usability> usabilityTVWonderProDriverVersion, out Secured<Usability, Value_Usability> usabilityRemoteWonderDriverVersion, out Secured<Usability, Value_Usability> usabilityRemoteWonderDriverIIVersion,
            out Secured<Usability, Value_Usability> usabilityTVWonderVEDriverVersion, out Secured<Usability, Value_Usability> usabilityT200ViVoDriverVersion, out Secured<Usability, Value_Usability> usabilityT550ProDriverVersion,
            out Tracking hasChanges,
            out Tracking hasUpdated,
            ProfileControllingOptions profileOptions
        )
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, false)
        {
            // Features is always empty for this aspect.
            Features = new Feature[0];

            #region initialize SInfoCentre variables

            // Each container is created here and then assigned to the out parameter of the same
            // name. Inside this constructor those names refer to the parameters, not to the
            // properties.
            _unavailableValue = new Secured<string, Value_string>();
            // This is the default fallback text that GetSubString returns when it cannot extract a
            // value.
            _unavailableValue.SetValue("Not Available");
            // This assigns the out parameter, so the caller holds the same container that the
            // unavailableValue property reads and writes.
            unavailableValue = _unavailableValue;

            // The hardware and driver value containers are created empty here. Their content comes
            // only from writes through the out references that are handed back.
            _BIOSVersion = new Secured<string, Value_string>();
            // Assigning BIOSVersion here is required. C# rejects a constructor that returns
            // without assigning every out parameter, so each item needs both this line and the
            // creation line above it.
            BIOSVersion = _BIOSVersion;

            _BIOSPartNumber = new Secured<string, Value_string>();
            // The field is created first and then copied to the out parameter, so the caller and
            // this instance hold the same container. Writing through the caller's reference
            // changes what the BIOSPartNumber property returns.
            BIOSPartNumber = _BIOSPartNumber;

            _BIOSDate = new Secured<string, Value_string>();
            BIOSDate = _BIOSDate;

            _DriverPath = new Secured<string, Value_string>();
            DriverPath = _DriverPath;

            _DeviceID = new Secured<string, Value_string>();
            // The order of each pair matters. Assigning DeviceID before _DeviceID is created would
            // compile, but it would hand the caller a null reference, the field's default, instead
            // of the live container.
            DeviceID = _DeviceID;

            _BusType = new Secured<string, Value_string>();
            BusType = _BusType;

            _CurrentAGPSpeed = new Secured<string, Value_string>();
            // CurrentAGPSpeed here is the parameter, so the property of the same name is not
            // touched. That property has no setter and could not be assigned in any case.
            CurrentAGPSpeed = _CurrentAGPSpeed;

            _SupportedAGPSpeed = new Secured<string, Value_string>();
            SupportedAGPSpeed = _SupportedAGPSpeed;

            _NBVendorID = new Secured<string, Value_string>();
            NBVendorID = _NBVendorID;

            _NBDeviceID = new Secured<string, Value_string>();
            NBDeviceID = _NBDeviceID;

            _SBVendorID = new Secured<string, Value_string>();
            SBVendorID = _SBVendorID;

            _SBDeviceID = new Secured<string, Value_string>();
            SBDeviceID = _SBDeviceID;

            _NBType = new Secured<string, Value_string>();
            NBType = _NBType;

            _SBType = new Secured<string, Value_string>();
            SBType = _SBType;

            _MemorySize = new Secured<string, Value_string>();
            MemorySize = _MemorySize;

            _MemoryType = new Secured<string, Value_string>();
            MemoryType = _MemoryType;

            _CoreClock = new Secured<string, Value_string>();
            CoreClock = _CoreClock;

            _MemoryClock = new Secured<string, Value_string>();
            MemoryClock = _MemoryClock;

            _SubSystemID = new Secured<string, Value_string>();
            SubSystemID = _SubSystemID;

            // Each item gets a separate container object, and no two items share one. Writing
            // AdapterName therefore cannot affect VendorID, even though both are strings.
            _AdapterName = new Secured<string, Value_string>();
            AdapterName = _AdapterName;

            _VendorID = new Secured<string, Value_string>();
            VendorID = _VendorID;

            _SubSystemVendorID = new Secured<string, Value_string>();
            SubSystemVendorID = _SubSystemVendorID;

            _CPUSpeed = new Secured<string, Value_string>();
            CPUSpeed = _CPUSpeed;

            _PhysicalMemory = new Secured<string, Value_string>();
            PhysicalMemory = _PhysicalMemory;

            // Nothing in this constructor gives WindowsVersion or any other item an initial text,
            // except unavailableValue. Reading such a property before the caller writes it returns
            // whatever a new Secured container reports.
            _WindowsVersion = new Secured<string, Value_string>();
            WindowsVersion = _WindowsVersion;

            _DriverRelease = new Secured<string, Value_string>();
            DriverRelease = _DriverRelease;

            _CatalystVersion = new Secured<string, Value_string>();
            CatalystVersion = _CatalystVersion;

            // CatalystControlCentreVersion gets its own fresh container even though
            // CatalystVersion was created just above. The two are never linked.
            _CatalystControlCentreVersion = new Secured<string, Value_string>();
            CatalystControlCentreVersion = _CatalystControlCentreVersion;

            _DriverVersion = new Secured<string, Value_string>();
            DriverVersion = _DriverVersion;

            _DriverProvider = new Secured<string, Value_string>();
            DriverProvider = _DriverProvider;

            _D3DVersion = new Secured<string, Value_string>();
            D3DVersion = _D3DVersion;

            _OGLVersion = new Secured<string, Value_string>();
            OGLVersion = _OGLVersion;

            _ViVoDriverVersion = new Secured<string, Value_string>();
            ViVoDriverVersion = _ViVoDriverVersion;

            _ViVoSPDriverVersion = new Secured<string, Value_string>();
            ViVoSPDriverVersion = _ViVoSPDriverVersion;

            _ViVoNSPDriverVersion = new Secured<string, Value_string>();
            ViVoNSPDriverVersion = _ViVoNSPDriverVersion;

            _eHomeDriverVersion = new Secured<string, Value_string>();
            // eHomeDriverVersion here is the value out parameter, spelled with a lowercase e to
            // match the field _eHomeDriverVersion.
            eHomeDriverVersion = _eHomeDriverVersion;

            _HDTVDriverVersion = new Secured<string, Value_string>();
            HDTVDriverVersion = _HDTVDriverVersion;

            _USB2DriverVersion = new Secured<string, Value_string>();
            USB2DriverVersion = _USB2DriverVersion;

            _TVWonderProDriverVersion = new Secured<string, Value_string>();
            TVWonderProDriverVersion = _TVWonderProDriverVersion;

            _RemoteWonderDriverVersion = new Secured<string, Value_string>();
            RemoteWonderDriverVersion = _RemoteWonderDriverVersion;

            _RemoteWonderDriverIIVersion = new Secured<string, Value_string>();
            RemoteWonderDriverIIVersion = _RemoteWonderDriverIIVersion;

            _TVWonderVEDriverVersion = new Secured<string, Value_string>();
            TVWonderVEDriverVersion = _TVWonderVEDriverVersion;

            _T200ViVoDriverVersion = new Secured<string, Value_string>();
            T200ViVoDriverVersion = _T200ViVoDriverVersion;

            _T550ProDriverVersion = new Secured<string, Value_string>();
            // After this line each value out parameter is assigned. The compiler still requires
            // the usability block below before the constructor may return.
            T550ProDriverVersion = _T550ProDriverVersion;
            #endregion

            #region initialize Usability tnterface of SInfoCentre variables

            // The usability containers are created here and exposed the same way. The three flag
            // properties of each item read from the container created in this block.
            _usabilityBIOSVersion = new Secured<Usability, Value_Usability>();
            // Unlike _unavailableValue, the usability containers receive no SetValue here. The
            // visibility and active flags start at whatever a new Secured<Usability,
            // Value_Usability> holds until the caller writes them.
            usabilityBIOSVersion = _usabilityBIOSVersion;

            _usabilityBIOSPartNumber = new Secured<Usability, Value_Usability>();
            usabilityBIOSPartNumber = _usabilityBIOSPartNumber;

            _usabilityBIOSDate = new Secured<Usability, Value_Usability>();
            usabilityBIOSDate = _usabilityBIOSDate;

            _usabilityDriverPath = new Secured<Usability, Value_Usability>();
            usabilityDriverPath = _usabilityDriverPath;

            _usabilityDeviceID = new Secured<Usability, Value_Usability>();
            usabilityDeviceID = _usabilityDeviceID;

            _usabilityBusType = new Secured<Usability, Value_Usability>();
            usabilityBusType = _usabilityBusType;

            _usabilityCurrentAGPSpeed = new Secured<Usability, Value_Usability>();
            usabilityCurrentAGPSpeed = _usabilityCurrentAGPSpeed;

            _usabilitySupportedAGPSpeed = new Secured<Usability, Value_Usability>();
            usabilitySupportedAGPSpeed = _usabilitySupportedAGPSpeed;

            _usabilityNBVendorID = new Secured<Usability, Value_Usability>();
            // The flags for NBVendorID are independent of those for VendorID and SBVendorID. Each
            // container drives exactly one item's three flag properties.
            usabilityNBVendorID = _usabilityNBVendorID;

            _usabilityNBDeviceID = new Secured<Usability, Value_Usability>();
            usabilityNBDeviceID = _usabilityNBDeviceID;

            _usabilitySBVendorID = new Secured<Usability, Value_Usability>();
            usabilitySBVendorID = _usabilitySBVendorID;

            _usabilitySBDeviceID = new Secured<Usability, Value_Usability>();
            usabilitySBDeviceID = _usabilitySBDeviceID;

            _usabilityNBType = new Secured<Usability, Value_Usability>();
            usabilityNBType = _usabilityNBType;

            _usabilitySBType = new Secured<Usability, Value_Usability>();
            usabilitySBType = _usabilitySBType;

            _usabilityMemorySize = new Secured<Usability, Value_Usability>();
            usabilityMemorySize = _usabilityMemorySize;

            _usabilityMemoryType = new Secured<Usability, Value_Usability>();
            usabilityMemoryType = _usabilityMemoryType;

            _usabilityCoreClock = new Secured<Usability, Value_Usability>();
            usabilityCoreClock = _usabilityCoreClock;

            _usabilityMemoryClock = new Secured<Usability, Value_Usability>();
            usabilityMemoryClock = _usabilityMemoryClock;

            _usabilitySubSystemID = new Secured<Usability, Value_Usability>();
            usabilitySubSystemID = _usabilitySubSystemID;

            _usabilityAdapterName = new Secured<Usability, Value_Usability>();
            usabilityAdapterName = _usabilityAdapterName;

            _usabilityVendorID = new Secured<Usability, Value_Usability>();
            usabilityVendorID = _usabilityVendorID;

            _usabilitySubSystemVendorID = new Secured<Usability, Value_Usability>();
            usabilitySubSystemVendorID = _usabilitySubSystemVendorID;

            _usabilityCPUSpeed = new Secured<Usability, Value_Usability>();
            usabilityCPUSpeed = _usabilityCPUSpeed;

            _usabilityPhysicalMemory = new Secured<Usability, Value_Usability>();
            usabilityPhysicalMemory = _usabilityPhysicalMemory;

            _usabilityWindowsVersion = new Secured<Usability, Value_Usability>();
            usabilityWindowsVersion = _usabilityWindowsVersion;

            _usabilityDriverRelease = new Secured<Usability, Value_Usability>();
            usabilityDriverRelease = _usabilityDriverRelease;

            _usabilityCatalystVersion = new Secured<Usability, Value_Usability>();
            usabilityCatalystVersion = _usabilityCatalystVersion;

            _usabilityCatalystControlCentreVersion = new Secured<Usability, Value_Usability>();
            usabilityCatalystControlCentreVersion = _usabilityCatalystControlCentreVersion;

            _usabilityDriverVersion = new Secured<Usability, Value_Usability>();
            usabilityDriverVersion = _usabilityDriverVersion;

            _usabilityDriverProvider = new Secured<Usability, Value_Usability>();
            usabilityDriverProvider = _usabilityDriverProvider;

            _usabilityD3DVersion = new Secured<Usability, Value_Usability>();
            usabilityD3DVersion = _usabilityD3DVersion;

            _usabilityOGLVersion = new Secured<Usability, Value_Usability>();
            usabilityOGLVersion = _usabilityOGLVersion;

            _usabilityViVoDriverVersion = new Secured<Usability, Value_Usability>();
            usabilityViVoDriverVersion = _usabilityViVoDriverVersion;

            _usabilityViVoSPDriverVersion = new Secured<Usability, Value_Usability>();
            usabilityViVoSPDriverVersion = _usabilityViVoSPDriverVersion;

            _usabilityViVoNSPDriverVersion = new Secured<Usability, Value_Usability>();
            usabilityViVoNSPDriverVersion = _usabilityViVoNSPDriverVersion;

            _usabilityEHomeDriverVersion = new Secured<Usability, Value_Usability>();
            // The out parameter usabilityEHomeDriverVersion uses the capital E spelling, like its
            // field, while the value out parameter uses lowercase. Named arguments at call sites
            // must match these exact spellings.
            usabilityEHomeDriverVersion = _usabilityEHomeDriverVersion;

            _usabilityHDTVDriverVersion = new Secured<Usability, Value_Usability>();
            usabilityHDTVDriverVersion = _usabilityHDTVDriverVersion;

            _usabilityUSB2DriverVersion = new Secured<Usability, Value_Usability>();
            usabilityUSB2DriverVersion = _usabilityUSB2DriverVersion;

            _usabilityTVWonderProDriverVersion = new Secured<Usability, Value_Usability>();
            usabilityTVWonderProDriverVersion = _usabilityTVWonderProDriverVersion;

            _usabilityRemoteWonderDriverVersion = new Secured<Usability, Value_Usability>();
            usabilityRemoteWonderDriverVersion = _usabilityRemoteWonderDriverVersion;

            _usabilityRemoteWonderDriverIIVersion = new Secured<Usability, Value_Usability>();
            usabilityRemoteWonderDriverIIVersion = _usabilityRemoteWonderDriverIIVersion;

            _usabilityTVWonderVEDriverVersion = new Secured<Usability, Value_Usability>();
            usabilityTVWonderVEDriverVersion = _usabilityTVWonderVEDriverVersion;

            _usabilityT200ViVoDriverVersion = new Secured<Usability, Value_Usability>();
            usabilityT200ViVoDriverVersion = _usabilityT200ViVoDriverVersion;

            _usabilityT550ProDriverVersion = new Secured<Usability, Value_Usability>();
            // With this assignment every out parameter of this overload has a value, which is what
            // allows the constructor body to end here.
            usabilityT550ProDriverVersion = _usabilityT550ProDriverVersion;
            #endregion
        }

        /// <summary>
        /// Creates an instance that shares every value and usability container with cousin. Because
        /// the same container objects are referenced, a value written through either instance, or
        /// through the out references, is seen by both. cousin must not be null, since its fields
        /// are dereferenced directly.
        /// </summary>
        public SInfoCentre(IAspect iAspect,
            out Secured<Usability, Value_Usability> usabilityAspect,
            out Secured<string, Value_string> unavailableValue, out Secured<string, Value_string> BIOSVersion, out Secured<string, Value_string> BIOSPartNumber, out Secured<string, Value_string> BIOSDate, out Secured<string, Value_string> DriverPath,
            out Secured<string, Value_string> DeviceID, out Secured<string, Value_string> BusType, out Secured<string, Value_string> CurrentAGPSpeed, out Secured<string, Value_string> SupportedAGPSpeed, out Secured<string, Value_string> NBVendorID,
            out Secured<string, Value_string> NBDeviceID, out Secured<string, Value_string> SBVendorID, out Secured<string, Value_string> SBDeviceID, out Secured<string, Value_string> NBType, out Secured<string, Value_string> SBType,
            out Secured<string, Value_string> MemorySize, out Secured<string, Value_string> MemoryType, out Secured<string, Value_string> CoreClock, out Secured<string, Value_string> MemoryClock, out Secured<string, Value_string> SubSystemID,
            out Secured<string, Value_string> AdapterName, out Secured<string, Value_string> VendorID, out Secured<string, Value_string> SubSystemVendorID, out Secured<string, Value_string> CPUSpeed, out Secured<string, Value_string> PhysicalMemory,
            out Secured<string, Value_string> WindowsVersion, out Secured<string, Value_string> DriverRelease, out Secured<string, Value_string> CatalystVersion, out Secured<string, Value_string> CatalystControlCentreVersion,
            out Secured<string, Value_string> DriverVersion, out Secured<string, Value_string> DriverProvider, out Secured<string, Value_string> D3DVersion, out Secured<string, Value_string> OGLVersion, out Secured<string, Value_string> ViVoDriverVersion,
            out Secured<string, Value_string> ViVoSPDriverVersion, out Secured<string, Value_string> ViVoNSPDriverVersion, out Secured<string, Value_string> eHomeDriverVersion, out Secured<string, Value_string> HDTVDriverVersion,
            out Secured<string, Value_string> USB2DriverVersion, out Secured<string, Value_string> TVWonderProDriverVersion, out Secured<string, Value_string> RemoteWonderDriverVersion, out Secured<string, Value_string> RemoteWonderDriverIIVersion,
            out Secured<string, Value_string> TVWonderVEDriverVersion, out Secured<string, Value_string> T200ViVoDriverVersion, out Secured<string, Value_string> T550ProDriverVersion,
            out Secured<Usability, Value_Usability> usabilityBIOSVersion, out Secured<Usability, Value_Usability> usabilityBIOSPartNumber, out Secured<Usability, Value_Usability> usabilityBIOSDate, out Secured<Usability, Value_Usability> usabilityDriverPath,
            out Secured<Usability, Value_Usability> usabilityDeviceID, out Secured<Usability, Value_Usability> usabilityBusType, out Secured<Usability, Value_Usability> usabilityCurrentAGPSpeed, out Secured<Usability, Value_Usability> usabilitySupportedAGPSpeed, out Secured<Usability, Value_Usability> usabilityNBVendorID,
            out Secured<Usability, Value_Usability> usabilityNBDeviceID, out Secured<Usability, Value_Usability> usabilitySBVendorID, out Secured<Usability, Value_Usability> usabilitySBDeviceID, out Secured<Usability, Value_Usability> usabilityNBType, out Secured<Usability, Value_Usability> usabilitySBType,
            out Secured<Usability, Value_Usability> usabilityMemorySize, out Secured<Usability, Value_Usability> usabilityMemoryType, out Secured<Usability, Value_Usability> usabilityCoreClock, out Secured<Usability, Value_Usability> usabilityMemoryClock, out Secured<Usability, Value_Usability> usabilitySubSystemID,
            out Secured<Usability, Value_Usability> usabilityAdapterName, out Secured<Usability, Value_Usability> usabilityVendorID, out Secured<Usability, Value_Usability> usabilitySubSystemVendorID, out Secured<Usability, Value_Usability> usabilityCPUSpeed, out Secured<Usability, Value_Usability> usabilityPhysicalMemory,
            out Secured<Usability, Value_Usability> usabilityWindowsVersion, out Secured<Usability, Value_Usability> usabilityDriverRelease, out Secured<Usability, Value_Usability> usabilityCatalystVersion, out Secured<Usability, Value_Usability> usabilityCatalystControlCentreVersion,
            out Secured<Usability, Value_Usability> usabilityDriverVersion, out Secured<Usability, Value_Usability> usabilityDriverProvider, out Secured<Usability, Value_Usability> usabilityD3DVersion, out Secured<Usability, Value_Usability> usabilityOGLVersion, out Secured<Usability, Value_Usability> usabilityViVoDriverVersion,
            out Secured<Usability, Value_Usability> usabilityViVoSPDriverVersion, out Secured<Usability, Value_Usability> usabilityViVoNSPDriverVersion, out Secured<Usability, Value_Usability> usabilityEHomeDriverVersion, out Secured<Usability, Value_Usability> usabilityHDTVDriverVersion,
            out Secured<Usability, Value_Usability> usabilityUSB2DriverVersion, out Secured<Usability, Value_Usability> usabilityTVWonderProDriverVersion, out Secured<Usability, Value_Usability> usabilityRemoteWonderDriverVersion, out Secured<Usability, Value_Usability> usabilityRemoteWonderDriverIIVersion,
            out Secured<Usability, Value_Usability> usabilityTVWonderVEDriverVersion, out Secured<Usability, Value_Usability> usabilityT200ViVoDriverVersion, out Secured<Usability, Value_Usability> usabilityT550ProDriverVersion,
            out Tracking hasChanges,
            out Tracking hasUpdated,
            ProfileControllingOptions profileOptions,
            SInfoCentre cousin
        )
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, cousin)
        {
            // Features is reset to an empty array in every constructor, so this aspect never
            // exposes any features of its own.
            Features = new Feature[0];

            // Chained assignment: the field and the out parameter both receive cousin's container
            // object, so all three refer to one shared instance.
            unavailableValue = _unavailableValue = cousin._unavailableValue;

            // The chained assignment evaluates cousin._BIOSVersion once, stores it in the field,
            // and then passes the same reference to the out parameter. Reading cousin's private
            // field is allowed because C# private access is per type, not per instance.
            BIOSVersion = _BIOSVersion = cousin._BIOSVersion;

            // No new containers are created in this overload, so no default text is set either.
            // BIOSPartNumber returns whatever cousin's container currently holds, including
            // anything written earlier through the first instance's out references.
            BIOSPartNumber = _BIOSPartNumber = cousin._BIOSPartNumber;

            BIOSDate = _BIOSDate = cousin._BIOSDate;

            DriverPath = _DriverPath = cousin._DriverPath;

            DeviceID = _DeviceID = cousin._DeviceID;

            // If cousin were null, the first cousin field access above would already have thrown a
            // NullReferenceException. From here on cousin is known to be non-null.
            BusType = _BusType = cousin._BusType;

            CurrentAGPSpeed = _CurrentAGPSpeed = cousin._CurrentAGPSpeed;

            SupportedAGPSpeed = _SupportedAGPSpeed = cousin._SupportedAGPSpeed;

            NBVendorID = _NBVendorID = cousin._NBVendorID;

            NBDeviceID = _NBDeviceID = cousin._NBDeviceID;

            SBVendorID = _SBVendorID = cousin._SBVendorID;

            SBDeviceID = _SBDeviceID = cousin._SBDeviceID;

            NBType = _NBType = cousin._NBType;

            SBType = _SBType = cousin._SBType;

            // Every item in this list is shared and none is copied. An instance built this way
            // therefore never diverges from its cousin in these values, since no code shown here
            // reassigns the fields.
            MemorySize = _MemorySize = cousin._MemorySize;

            MemoryType = _MemoryType = cousin._MemoryType;

            CoreClock = _CoreClock = cousin._CoreClock;

            MemoryClock = _MemoryClock = cousin._MemoryClock;

            SubSystemID = _SubSystemID = cousin._SubSystemID;

            AdapterName = _AdapterName = cousin._AdapterName;

            VendorID = _VendorID = cousin._VendorID;

            SubSystemVendorID = _SubSystemVendorID = cousin._SubSystemVendorID;

            CPUSpeed = _CPUSpeed = cousin._CPUSpeed;

            PhysicalMemory = _PhysicalMemory = cousin._PhysicalMemory;

            WindowsVersion = _WindowsVersion = cousin._WindowsVersion;

            DriverRelease = _DriverRelease = cousin._DriverRelease;

            CatalystVersion = _CatalystVersion = cousin._CatalystVersion;

            CatalystControlCentreVersion = _CatalystControlCentreVersion = cousin._CatalystControlCentreVersion;

            // DriverVersion is taken from cousin's DriverVersion container, not from
            // DriverRelease. Each line maps one item to the same item of cousin.
            DriverVersion = _DriverVersion = cousin._DriverVersion;

            DriverProvider = _DriverProvider = cousin._DriverProvider;

            D3DVersion = _D3DVersion = cousin._D3DVersion;

            OGLVersion = _OGLVersion = cousin._OGLVersion;

            ViVoDriverVersion = _ViVoDriverVersion = cousin._ViVoDriverVersion;

            ViVoSPDriverVersion = _ViVoSPDriverVersion = cousin._ViVoSPDriverVersion;

            ViVoNSPDriverVersion = _ViVoNSPDriverVersion = cousin._ViVoNSPDriverVersion;

            // eHomeDriverVersion is shared like the others. The lowercase-e spellings of the field
            // and the out parameter here match the first constructor.
            eHomeDriverVersion = _eHomeDriverVersion = cousin._eHomeDriverVersion;

            HDTVDriverVersion = _HDTVDriverVersion = cousin._HDTVDriverVersion;

            USB2DriverVersion = _USB2DriverVersion = cousin._USB2DriverVersion;

            TVWonderProDriverVersion = _TVWonderProDriverVersion = cousin._TVWonderProDriverVersion;

            RemoteWonderDriverVersion = _RemoteWonderDriverVersion = cousin._RemoteWonderDriverVersion;

            RemoteWonderDriverIIVersion = _RemoteWonderDriverIIVersion = cousin._RemoteWonderDriverIIVersion;

            TVWonderVEDriverVersion = _TVWonderVEDriverVersion = cousin._TVWonderVEDriverVersion;

            T200ViVoDriverVersion = _T200ViVoDriverVersion = cousin._T200ViVoDriverVersion;

            // The fallback text and all item values are now shared with cousin. A change of
            // unavailableValue through either instance therefore alters GetSubString's fallback
            // for both.
            T550ProDriverVersion = _T550ProDriverVersion = cousin._T550ProDriverVersion;

            // The usability flags are shared with cousin the same way as the values. Changing the
            // visibility or active state through either instance affects both.
            usabilityBIOSVersion = _usabilityBIOSVersion = cousin._usabilityBIOSVersion;

            // Each usability pair is shared exactly like its value pair above. A value and its
            // flags never end up split between a shared and a private container.
            usabilityBIOSPartNumber = _usabilityBIOSPartNumber = cousin._usabilityBIOSPartNumber;

            usabilityBIOSDate = _usabilityBIOSDate = cousin._usabilityBIOSDate;

            usabilityDriverPath = _usabilityDriverPath = cousin._usabilityDriverPath;

            usabilityDeviceID = _usabilityDeviceID = cousin._usabilityDeviceID;

            usabilityBusType = _usabilityBusType = cousin._usabilityBusType;

            usabilityCurrentAGPSpeed = _usabilityCurrentAGPSpeed = cousin._usabilityCurrentAGPSpeed;

            usabilitySupportedAGPSpeed = _usabilitySupportedAGPSpeed = cousin._usabilitySupportedAGPSpeed;

            usabilityNBVendorID = _usabilityNBVendorID = cousin._usabilityNBVendorID;

            usabilityNBDeviceID = _usabilityNBDeviceID = cousin._usabilityNBDeviceID;

            usabilitySBVendorID = _usabilitySBVendorID = cousin._usabilitySBVendorID;

            usabilitySBDeviceID = _usabilitySBDeviceID = cousin._usabilitySBDeviceID;

            usabilityNBType = _usabilityNBType = cousin._usabilityNBType;

            usabilitySBType = _usabilitySBType = cousin._usabilitySBType;

            usabilityMemorySize = _usabilityMemorySize = cousin._usabilityMemorySize;

            usabilityMemoryType = _usabilityMemoryType = cousin._usabilityMemoryType;

            usabilityCoreClock = _usabilityCoreClock = cousin._usabilityCoreClock;

            usabilityMemoryClock = _usabilityMemoryClock = cousin._usabilityMemoryClock;

            usabilitySubSystemID = _usabilitySubSystemID = cousin._usabilitySubSystemID;

            usabilityAdapterName = _usabilityAdapterName = cousin._usabilityAdapterName;

            usabilityVendorID = _usabilityVendorID = cousin._usabilityVendorID;

            usabilitySubSystemVendorID = _usabilitySubSystemVendorID = cousin._usabilitySubSystemVendorID;

            usabilityCPUSpeed = _usabilityCPUSpeed = cousin._usabilityCPUSpeed;

            usabilityPhysicalMemory = _usabilityPhysicalMemory = cousin._usabilityPhysicalMemory;

            usabilityWindowsVersion = _usabilityWindowsVersion = cousin._usabilityWindowsVersion;

            usabilityDriverRelease = _usabilityDriverRelease = cousin._usabilityDriverRelease;

            usabilityCatalystVersion = _usabilityCatalystVersion = cousin._usabilityCatalystVersion;

            usabilityCatalystControlCentreVersion = _usabilityCatalystControlCentreVersion = cousin._usabilityCatalystControlCentreVersion;

            usabilityDriverVersion = _usabilityDriverVersion = cousin._usabilityDriverVersion;

            usabilityDriverProvider = _usabilityDriverProvider = cousin._usabilityDriverProvider;

            usabilityD3DVersion = _usabilityD3DVersion = cousin._usabilityD3DVersion;

            usabilityOGLVersion = _usabilityOGLVersion = cousin._usabilityOGLVersion;

            usabilityViVoDriverVersion = _usabilityViVoDriverVersion = cousin._usabilityViVoDriverVersion;

            usabilityViVoSPDriverVersion = _usabilityViVoSPDriverVersion = cousin._usabilityViVoSPDriverVersion;

            usabilityViVoNSPDriverVersion = _usabilityViVoNSPDriverVersion = cousin._usabilityViVoNSPDriverVersion;

            // The usability field and out parameter spell EHome with a capital E here, while the
            // value side spells eHome.
            usabilityEHomeDriverVersion = _usabilityEHomeDriverVersion = cousin._usabilityEHomeDriverVersion;

            usabilityHDTVDriverVersion = _usabilityHDTVDriverVersion = cousin._usabilityHDTVDriverVersion;

            usabilityUSB2DriverVersion = _usabilityUSB2DriverVersion = cousin._usabilityUSB2DriverVersion;

            usabilityTVWonderProDriverVersion = _usabilityTVWonderProDriverVersion = cousin._usabilityTVWonderProDriverVersion;

            usabilityRemoteWonderDriverVersion = _usabilityRemoteWonderDriverVersion = cousin._usabilityRemoteWonderDriverVersion;

            usabilityRemoteWonderDriverIIVersion = _usabilityRemoteWonderDriverIIVersion = cousin._usabilityRemoteWonderDriverIIVersion;

            usabilityTVWonderVEDriverVersion = _usabilityTVWonderVEDriverVersion = cousin._usabilityTVWonderVEDriverVersion;

            usabilityT200ViVoDriverVersion = _usabilityT200ViVoDriverVersion = cousin._usabilityT200ViVoDriverVersion;

            // After this last assignment the new instance refers to cousin's container for every
            // item and owns none of its own. Only Features and whatever the base constructor sets
            // can differ.
            usabilityT550ProDriverVersion = _usabilityT550ProDriverVersion = cousin._usabilityT550ProDriverVersion;
        }

        /// <summary>
        /// Creates an independent copy. New containers are filled with old's current values, so
        /// later changes to either instance do not affect the other. No out references are handed
        /// back, so the copy's values can only be read here, except for unavailableValue.
        /// </summary>
        public SInfoCentre(SInfoCentre old)
            : base(old)
        {
            // base(old) has already run before this check, so the base constructor receives old
            // even when it is null.
            if (old == null)
            {
                // This call is the null check for the copy. The string "old" names the parameter,
                // so it must be kept in step if the parameter is renamed, and every later line
                // dereferences old.
                LogMessages.ReportNullArgumentAndThrowException("old");
            }

            // Features stays empty in the copy as well, rather than being taken from old.
            Features = new Feature[0];

            // A new container is created rather than reusing old's. After the copy, changing
            // unavailableValue on either instance leaves the other's GetSubString fallback as it
            // was.
            _unavailableValue = new Secured<string, Value_string>();
            // The fallback text is copied from old's current setting, which may differ from the
            // "Not Available" default if it was changed through the property setter.
            _unavailableValue.SetValue(old.unavailableValue);

            // Values are copied through old's public getters, which read the current string from
            // old's container. .NET strings are immutable, so both instances referring to the same
            // string object cannot affect each other.
            _BIOSVersion = new Secured<string, Value_string>();
            // SetValue stores the value read at this moment. Later writes to old's container, for
            // example through its creator's out references, are not seen by the copy.
            _BIOSVersion.SetValue(old.BIOSVersion);

            _BIOSPartNumber = new Secured<string, Value_string>();
            _BIOSPartNumber.SetValue(old.BIOSPartNumber);

            _BIOSDate = new Secured<string, Value_string>();
            _BIOSDate.SetValue(old.BIOSDate);

            _DriverPath = new Secured<string, Value_string>();
            _DriverPath.SetValue(old.DriverPath);

            _DeviceID = new Secured<string, Value_string>();
            _DeviceID.SetValue(old.DeviceID);

            _BusType = new Secured<string, Value_string>();
            _BusType.SetValue(old.BusType);

            _CurrentAGPSpeed = new Secured<string, Value_string>();
            _CurrentAGPSpeed.SetValue(old.CurrentAGPSpeed);

            _SupportedAGPSpeed = new Secured<string, Value_string>();
            _SupportedAGPSpeed.SetValue(old.SupportedAGPSpeed);

            _NBVendorID = new Secured<string, Value_string>();
            _NBVendorID.SetValue(old.NBVendorID);

            _NBDeviceID = new Secured<string, Value_string>();
            _NBDeviceID.SetValue(old.NBDeviceID);

            _SBVendorID = new Secured<string, Value_string>();
            _SBVendorID.SetValue(old.SBVendorID);

            _SBDeviceID = new Secured<string, Value_string>();
            _SBDeviceID.SetValue(old.SBDeviceID);

            _NBType = new Secured<string, Value_string>();
            _NBType.SetValue(old.NBType);

            _SBType = new Secured<string, Value_string>();
            _SBType.SetValue(old.SBType);

            _MemorySize = new Secured<string, Value_string>();
            _MemorySize.SetValue(old.MemorySize);

            _MemoryType = new Secured<string, Value_string>();
            _MemoryType.SetValue(old.MemoryType);

            _CoreClock = new Secured<string, Value_string>();
            _CoreClock.SetValue(old.CoreClock);

            _MemoryClock = new Secured<string, Value_string>();
            _MemoryClock.SetValue(old.MemoryClock);

            _SubSystemID = new Secured<string, Value_string>();
            _SubSystemID.SetValue(old.SubSystemID);

            _AdapterName = new Secured<string, Value_string>();
            _AdapterName.SetValue(old.AdapterName);

            _VendorID = new Secured<string, Value_string>();
            _VendorID.SetValue(old.VendorID);

            _SubSystemVendorID = new Secured<string, Value_string>();
            _SubSystemVendorID.SetValue(old.SubSystemVendorID);

            _CPUSpeed = new Secured<string, Value_string>();
            _CPUSpeed.SetValue(old.CPUSpeed);

            _PhysicalMemory = new Secured<string, Value_string>();
            _PhysicalMemory.SetValue(old.PhysicalMemory);

            // The copy takes the items in field-declaration order. The order has no effect on the
            // result, because each item is read and written independently.
            _WindowsVersion = new Secured<string, Value_string>();
            _WindowsVersion.SetValue(old.WindowsVersion);

            _DriverRelease = new Secured<string, Value_string>();
            _DriverRelease.SetValue(old.DriverRelease);

            _CatalystVersion = new Secured<string, Value_string>();
            _CatalystVersion.SetValue(old.CatalystVersion);

            // CatalystControlCentreVersion is read from old's property of the same name. Even if
            // old shares that container with a cousin, the copy takes only its current value.
            _CatalystControlCentreVersion = new Secured<string, Value_string>();
            _CatalystControlCentreVersion.SetValue(old.CatalystControlCentreVersion);

            _DriverVersion = new Secured<string, Value_string>();
            _DriverVersion.SetValue(old.DriverVersion);

            _DriverProvider = new Secured<string, Value_string>();
            _DriverProvider.SetValue(old.DriverProvider);

            _D3DVersion = new Secured<string, Value_string>();
            _D3DVersion.SetValue(old.D3DVersion);

            _OGLVersion = new Secured<string, Value_string>();
            _OGLVersion.SetValue(old.OGLVersion);

            _ViVoDriverVersion = new Secured<string, Value_string>();
            _ViVoDriverVersion.SetValue(old.ViVoDriverVersion);

            _ViVoSPDriverVersion = new Secured<string, Value_string>();
            _ViVoSPDriverVersion.SetValue(old.ViVoSPDriverVersion);

            _ViVoNSPDriverVersion = new Secured<string, Value_string>();
            _ViVoNSPDriverVersion.SetValue(old.ViVoNSPDriverVersion);

            // eHomeDriverVersion is copied through the lowercase property, while its usability
            // record further down is read from old's capital-E field.
            _eHomeDriverVersion = new Secured<string, Value_string>();
            _eHomeDriverVersion.SetValue(old.eHomeDriverVersion);

            _HDTVDriverVersion = new Secured<string, Value_string>();
            _HDTVDriverVersion.SetValue(old.HDTVDriverVersion);

            _USB2DriverVersion = new Secured<string, Value_string>();
            _USB2DriverVersion.SetValue(old.USB2DriverVersion);

            _TVWonderProDriverVersion = new Secured<string, Value_string>();
            _TVWonderProDriverVersion.SetValue(old.TVWonderProDriverVersion);

            _RemoteWonderDriverVersion = new Secured<string, Value_string>();
            _RemoteWonderDriverVersion.SetValue(old.RemoteWonderDriverVersion);

            _RemoteWonderDriverIIVersion = new Secured<string, Value_string>();
            _RemoteWonderDriverIIVersion.SetValue(old.RemoteWonderDriverIIVersion);

            _TVWonderVEDriverVersion = new Secured<string, Value_string>();
            _TVWonderVEDriverVersion.SetValue(old.TVWonderVEDriverVersion);

            _T200ViVoDriverVersion = new Secured<string, Value_string>();
            _T200ViVoDriverVersion.SetValue(old.T200ViVoDriverVersion);

            _T550ProDriverVersion = new Secured<string, Value_string>();
            // All value items are now copied. The usability block below is still needed: a flag
            // property whose container field was left unassigned would throw a
            // NullReferenceException on its first read.
            _T550ProDriverVersion.SetValue(old.T550ProDriverVersion);

            // Unlike the value items, usability is read straight from old's private container
            // field instead of through a property. The class exposes only the three separate flags
            // and no getter for the whole Usability record.
            _usabilityBIOSVersion = new Secured<Usability, Value_Usability>();
            // Usability is copied by value from old's container. The copy's visibility and active
            // flags therefore start out equal to old's but change independently afterwards.
            _usabilityBIOSVersion.SetValue(old._usabilityBIOSVersion.Value.Value);

            _usabilityBIOSPartNumber = new Secured<Usability, Value_Usability>();
            _usabilityBIOSPartNumber.SetValue(old._usabilityBIOSPartNumber.Value.Value);

            _usabilityBIOSDate = new Secured<Usability, Value_Usability>();
            _usabilityBIOSDate.SetValue(old._usabilityBIOSDate.Value.Value);

            _usabilityDriverPath = new Secured<Usability, Value_Usability>();
            _usabilityDriverPath.SetValue(old._usabilityDriverPath.Value.Value);

            _usabilityDeviceID = new Secured<Usability, Value_Usability>();
            _usabilityDeviceID.SetValue(old._usabilityDeviceID.Value.Value);

            _usabilityBusType = new Secured<Usability, Value_Usability>();
            _usabilityBusType.SetValue(old._usabilityBusType.Value.Value);

            _usabilityCurrentAGPSpeed = new Secured<Usability, Value_Usability>();
            _usabilityCurrentAGPSpeed.SetValue(old._usabilityCurrentAGPSpeed.Value.Value);

            _usabilitySupportedAGPSpeed = new Secured<Usability, Value_Usability>();
            _usabilitySupportedAGPSpeed.SetValue(old._usabilitySupportedAGPSpeed.Value.Value);

            _usabilityNBVendorID = new Secured<Usability, Value_Usability>();
            _usabilityNBVendorID.SetValue(old._usabilityNBVendorID.Value.Value);

            _usabilityNBDeviceID = new Secured<Usability, Value_Usability>();
            _usabilityNBDeviceID.SetValue(old._usabilityNBDeviceID.Value.Value);

            _usabilitySBVendorID = new Secured<Usability, Value_Usability>();
            _usabilitySBVendorID.SetValue(old._usabilitySBVendorID.Value.Value);

            _usabilitySBDeviceID = new Secured<Usability, Value_Usability>();
            _usabilitySBDeviceID.SetValue(old._usabilitySBDeviceID.Value.Value);

            _usabilityNBType = new Secured<Usability, Value_Usability>();
            _usabilityNBType.SetValue(old._usabilityNBType.Value.Value);

            _usabilitySBType = new Secured<Usability, Value_Usability>();
            _usabilitySBType.SetValue(old._usabilitySBType.Value.Value);

            _usabilityMemorySize = new Secured<Usability, Value_Usability>();
            _usabilityMemorySize.SetValue(old._usabilityMemorySize.Value.Value);

            _usabilityMemoryType = new Secured<Usability, Value_Usability>();
            _usabilityMemoryType.SetValue(old._usabilityMemoryType.Value.Value);

            _usabilityCoreClock = new Secured<Usability, Value_Usability>();
            _usabilityCoreClock.SetValue(old._usabilityCoreClock.Value.Value);

            _usabilityMemoryClock = new Secured<Usability, Value_Usability>();
            _usabilityMemoryClock.SetValue(old._usabilityMemoryClock.Value.Value);

            _usabilitySubSystemID = new Secured<Usability, Value_Usability>();
            _usabilitySubSystemID.SetValue(old._usabilitySubSystemID.Value.Value);

            _usabilityAdapterName = new Secured<Usability, Value_Usability>();
            _usabilityAdapterName.SetValue(old._usabilityAdapterName.Value.Value);

            _usabilityVendorID = new Secured<Usability, Value_Usability>();
            _usabilityVendorID.SetValue(old._usabilityVendorID.Value.Value);

            _usabilitySubSystemVendorID = new Secured<Usability, Value_Usability>();
            _usabilitySubSystemVendorID.SetValue(old._usabilitySubSystemVendorID.Value.Value);

            _usabilityCPUSpeed = new Secured<Usability, Value_Usability>();
            _usabilityCPUSpeed.SetValue(old._usabilityCPUSpeed.Value.Value);

            _usabilityPhysicalMemory = new Secured<Usability, Value_Usability>();
            _usabilityPhysicalMemory.SetValue(old._usabilityPhysicalMemory.Value.Value);

            _usabilityWindowsVersion = new Secured<Usability, Value_Usability>();
            _usabilityWindowsVersion.SetValue(old._usabilityWindowsVersion.Value.Value);

            _usabilityDriverRelease = new Secured<Usability, Value_Usability>();
            _usabilityDriverRelease.SetValue(old._usabilityDriverRelease.Value.Value);

            _usabilityCatalystVersion = new Secured<Usability, Value_Usability>();
            _usabilityCatalystVersion.SetValue(old._usabilityCatalystVersion.Value.Value);

            _usabilityCatalystControlCentreVersion = new Secured<Usability, Value_Usability>();
            _usabilityCatalystControlCentreVersion.SetValue(old._usabilityCatalystControlCentreVersion.Value.Value);

            _usabilityDriverVersion = new Secured<Usability, Value_Usability>();
            _usabilityDriverVersion.SetValue(old._usabilityDriverVersion.Value.Value);

            _usabilityDriverProvider = new Secured<Usability, Value_Usability>();
            _usabilityDriverProvider.SetValue(old._usabilityDriverProvider.Value.Value);

            _usabilityD3DVersion = new Secured<Usability, Value_Usability>();
            _usabilityD3DVersion.SetValue(old._usabilityD3DVersion.Value.Value);

            _usabilityOGLVersion = new Secured<Usability, Value_Usability>();
            _usabilityOGLVersion.SetValue(old._usabilityOGLVersion.Value.Value);

            _usabilityViVoDriverVersion = new Secured<Usability, Value_Usability>();
            _usabilityViVoDriverVersion.SetValue(old._usabilityViVoDriverVersion.Value.Value);

            _usabilityViVoSPDriverVersion = new Secured<Usability, Value_Usability>();
            _usabilityViVoSPDriverVersion.SetValue(old._usabilityViVoSPDriverVersion.Value.Value);

            _usabilityViVoNSPDriverVersion = new Secured<Usability, Value_Usability>();
            _usabilityViVoNSPDriverVersion.SetValue(old._usabilityViVoNSPDriverVersion.Value.Value);

            // Capital E on both sides here: old._usabilityEHomeDriverVersion is read, and the
            // copy's field of the same spelling is written.
            _usabilityEHomeDriverVersion = new Secured<Usability, Value_Usability>();
            _usabilityEHomeDriverVersion.SetValue(old._usabilityEHomeDriverVersion.Value.Value);

            _usabilityHDTVDriverVersion = new Secured<Usability, Value_Usability>();
            _usabilityHDTVDriverVersion.SetValue(old._usabilityHDTVDriverVersion.Value.Value);

            _usabilityUSB2DriverVersion = new Secured<Usability, Value_Usability>();
            _usabilityUSB2DriverVersion.SetValue(old._usabilityUSB2DriverVersion.Value.Value);

            _usabilityTVWonderProDriverVersion = new Secured<Usability, Value_Usability>();
            _usabilityTVWonderProDriverVersion.SetValue(old._usabilityTVWonderProDriverVersion.Value.Value);

            _usabilityRemoteWonderDriverVersion = new Secured<Usability, Value_Usability>();
            _usabilityRemoteWonderDriverVersion.SetValue(old._usabilityRemoteWonderDriverVersion.Value.Value);

            _usabilityRemoteWonderDriverIIVersion = new Secured<Usability, Value_Usability>();
            _usabilityRemoteWonderDriverIIVersion.SetValue(old._usabilityRemoteWonderDriverIIVersion.Value.Value);

            _usabilityTVWonderVEDriverVersion = new Secured<Usability, Value_Usability>();
            _usabilityTVWonderVEDriverVersion.SetValue(old._usabilityTVWonderVEDriverVersion.Value.Value);

            _usabilityT200ViVoDriverVersion = new Secured<Usability, Value_Usability>();
            _usabilityT200ViVoDriverVersion.SetValue(old._usabilityT200ViVoDriverVersion.Value.Value);

            _usabilityT550ProDriverVersion = new Secured<Usability, Value_Usability>();
            // The copy now owns its own container for every item and for the fallback text. None
            // is shared with old, unlike the containers of an instance made by the cousin
            // constructor.
            _usabilityT550ProDriverVersion.SetValue(old._usabilityT550ProDriverVersion.Value.Value);
        }
        #endregion


        #region Utilities

        /// <summary>
        /// Extracts the text between the first occurrence of startPattern and the next occurrence
        /// of endPattern after it. Example: for source "ver=1.2;", startPattern "ver=" and
        /// endPattern ";", the start match is at i = 0, so start = 4. The end match is found at j =
        /// 7, giving Substring(4, 3) = "1.2". Any result that is not found comes back as the
        /// current unavailableValue rather than null or an empty string.
        /// </summary>
        public string GetSubString(string source, string startPattern, string endPattern)
        {
            // The fallback is read before the try block, so every exit path that finds no match
            // returns this value. That includes an empty source and a caught exception.
            string str = unavailableValue;
            // Everything that can throw, from the Length reads to each Substring call, sits inside
            // this try. That is how a pattern missing near the end of source becomes the fallback
            // instead of an exception for the caller.
            try
            {
                // A null source, startPattern or endPattern throws here. The catch block logs it
                // and the method returns the fallback.
                int len = source.Length;
                // startLen is both the width of each probe and the offset from a match to the
                // extracted text, so startPattern "b=" found at i = 4 gives start 6. Trace for a
                // missing start with source "abc" and startPattern "xy": i = 0 probes "ab", i = 1
                // probes "bc", and i = 2 calls Substring(2, 2), which needs four characters, so it
                // throws and the fallback is returned.
                int startLen = startPattern.Length;
                // endLen sets the width of each probe in the end search. With endPattern ";" every
                // probe is one character, so the end search itself cannot run past the end of
                // source.
                int endLen = endPattern.Length;
                // An empty source skips the search entirely, so the fallback is returned even when
                // both patterns are empty.
                if (source.Length > 0)
                {
                    // Trace for source "a=1;b=2;" (len 8) with startPattern "b=" and endPattern
                    // ";": i = 0 to 3 probe "a=", "=1", "1;" and ";b" without a match. i = 4 finds
                    // "b=", so start = 6; j = 6 probes "2", and j = 7 finds ";", giving
                    // Substring(6, 1) = "2".
                    for (int i = 0; i < len; ++i)
                    {
                        // An empty startPattern matches at i = 0, so the extraction starts at the
                        // beginning of source. Substring(i, startLen) throws once fewer than
                        // startLen characters remain after i. That exception is caught and logged,
                        // and the fallback is returned.
                        if ((source.Substring(i, startLen) == startPattern) || (startPattern.Length == 0))
                        {
                            // The extracted text begins just after the start pattern, so the
                            // pattern itself is never part of the result.
                            int start = i + startLen;
                            // An empty endPattern means "take everything to the end of source".
                            // Example: source "abc:xyz" with start ":" gives "xyz".
                            if (endPattern.Length == 0)
                            {
                                // With both patterns empty, i = 0 matches and start = 0, so all of
                                // source is returned; for "abc" that is "abc". When start equals
                                // len, as with source "key=" and startPattern "key=", len - start
                                // is 0 and the result is the empty string, not the fallback.
                                str = source.Substring(start, len - start);
                                // This break leaves the outer i loop directly, because it is not
                                // inside the j loop. No end search runs when endPattern is empty.
                                break;
                            }
                            // The end pattern is only searched for after the start pattern, so an
                            // end pattern that appears earlier in source is ignored.
                            for (int j = start; j < len; ++j)
                            {
                                // As with the start search, Substring(j, endLen) throws when fewer
                                // than endLen characters remain after j. In that case the logged
                                // exception path returns the fallback.
                                if (source.Substring(j, endLen) == endPattern)
                                {
                                    // If the end pattern directly follows the start pattern, j
                                    // equals start and the result is an empty string, not the
                                    // fallback.
                                    str = source.Substring(start, j - start);
                                    // This break ends only the inner j loop, and the break after
                                    // that loop ends the outer search. With source "ver=1.2",
                                    // startPattern "ver=" and endPattern ";", j = 4, 5 and 6 find
                                    // no match, the loop stops at j = 7, and str keeps the
                                    // fallback. With endPattern ";;" the probe at j = 6 throws
                                    // instead, and the catch returns the same fallback.
                                    break;
                                }
                            }
                            // Only the first occurrence of startPattern is considered. If no end
                            // pattern follows it, str keeps the fallback and later start matches
                            // are not tried.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so callers cannot tell an exception from a
                // missing match. Both return the fallback.
                LogMessages.LogError("occurs in substring");
                // The exception object and its full ToString text, which includes the stack trace,
                // both go to the log. Nothing is rethrown, so the method returns normally after
                // logging.
                LogMessages.Exception(ex, ex.ToString());
            }
            // The result is never null when unavailableValue is non-null, because str starts as
            // that value and is only replaced by Substring results.
            return str;
        }

        #endregion
    }
}
