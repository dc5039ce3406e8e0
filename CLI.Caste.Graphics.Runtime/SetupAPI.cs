/*
 * Declares P/Invoke entry points into the Windows SetupAPI and Configuration Manager libraries,
 * plus the constants and structures they exchange. A typical walk resolves a device class name to
 * its GUID and gets a device information set for that class. It then enumerates devices by index
 * into SP_DEVINFO_DATA and uses each DevInst to read the device ID, node status flags or registry
 * properties.
 */
using System;
using System.Runtime.InteropServices;
#pragma warning disable 1591

public abstract class SetupAPI
{
    /// <summary>
    /// Compared with the handle returned by SetupDiGetClassDevsEx to detect failure.
    /// </summary>
    internal const int INVALID_HANDLE_VALUE = -1;
    internal const int MAX_DEVICE_ID_LEN = 200;
    internal const int CR_SUCCESS = 0;
    /// <summary>
    /// DN_HAS_PROBLEM and DN_STARTED are bits in the status from CM_Get_DevNode_Status_Ex;
    /// CM_PROB_DISABLED is compared with its problem number.
    /// </summary>
    internal const int DN_HAS_PROBLEM = 0x400;
    internal const int CM_PROB_DISABLED = 0x16;
    internal const int DN_STARTED = 8;
    /// <summary>
    /// SPDRP_ values select the property that SetupDiGetDeviceRegistryProperty reads.
    /// </summary>
    internal const int SPDRP_DRIVER = 9;
    internal const int SPDRP_DEVICEDESC = 0;
    internal const int SPDRP_LOCATION_INFORMATION = 13;

    [StructLayout(LayoutKind.Sequential)]
    public struct SP_DEVINFO_DATA
    {
        /// <summary>
        /// Must hold the marshalled size of this struct before it is passed to
        /// SetupDiEnumDeviceInfo.
        /// </summary>
        internal int cbSize;
        internal GUID ClassGuid;
        internal int DevInst;
        internal IntPtr Reserved;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct GUID
    {
        internal int Data1;
        internal short Data2;
        internal short Data3;
        /// <summary>
        /// Inlines Data4 as eight bytes so the struct matches the native 16-byte GUID layout.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] Data4;
    }

    [DllImport("setupapi.dll", EntryPoint = "SetupDiClassGuidsFromName")]
    internal static extern bool SetupDiClassGuidsFromName(string className, ref SetupAPI.GUID classGuidList,
                                                        int classGuidListSize, ref int requiredSize);

    [DllImport("setupapi.dll", EntryPoint = "SetupDiGetClassDevsEx")]
    internal static extern IntPtr SetupDiGetClassDevsEx(ref SetupAPI.GUID classGuidList, IntPtr Enumerator, IntPtr hwndParent,
                                                        int Flags, IntPtr DeviceInfoSet, IntPtr MachineName, IntPtr Reserved);

    [DllImport("setupapi.dll", EntryPoint = "SetupDiEnumDeviceInfo")]
    internal static extern bool SetupDiEnumDeviceInfo(IntPtr DeviceInfoSet, int MemberIndex,
                                                     ref SP_DEVINFO_DATA DeviceInfoData);

    [DllImport("cfgmgr32.dll", EntryPoint = "CM_Get_Device_ID_Ex")]
    internal static extern Int32 CM_Get_Device_ID_Ex(Int32 dnDevInst, IntPtr Buffer, Int32 BufferLen,
                                                    Int32 ulFlags, IntPtr hMachine);

    [DllImport("cfgmgr32.dll", EntryPoint = "CM_Get_DevNode_Status_Ex")]
    internal static extern Int32 CM_Get_DevNode_Status_Ex(ref UInt32 pulStatus, ref UInt32 pulProblemNumber,
                                                         Int32 dnDevInst, Int32 ulFlags, IntPtr hMachine);

    /// <summary>
    /// RequiredSize receives the byte size needed, so a call with a zero-size buffer reports how
    /// much to allocate.
    /// </summary>
    [DllImport("setupapi.dll", EntryPoint = "SetupDiGetDeviceRegistryProperty")]
    internal static extern bool SetupDiGetDeviceRegistryProperty(IntPtr DeviceInfoSet, ref SP_DEVINFO_DATA DeviceInfoData,
                                                                Int32 Property, ref Int32 PropertyRegDataType,
                                                                IntPtr PropertyBuffer, Int32 PropertyBufferSize, ref Int32 RequiredSize);
}
#pragma warning restore 1591
