/*
 * Declares kernel32 entry points and the structs they fill: callers pass a SYSTEM_INFO or
 * SYSTEM_POWER_STATUS by ref and the native call writes into it.
 */
using System;
using System.Runtime.InteropServices;

public sealed class Kernel32 {
  // cpu type
  internal const int PROCESSOR_INTEL_386           =   386;
  internal const int PROCESSOR_INTEL_486           =   486;
  internal const int PROCESSOR_INTEL_PENTIUM       =   586;
  internal const int PROCESSOR_MIPS_R4000          =  4000;
  internal const int PROCESSOR_ALPHA_21064         = 21064;

  [DllImport("kernel32.dll", EntryPoint="GetSystemInfo")]
  internal static extern void GetSystemInfo(ref SYSTEM_INFO pSI);

  /// <summary>
  /// The native BOOL result marshals to this bool; when it is false, the struct contents should not
  /// be relied on.
  /// </summary>
  [DllImport("kernel32.dll", EntryPoint="GetSystemPowerStatus")]
  internal static extern bool GetSystemPowerStatus(ref SYSTEM_POWER_STATUS SystemPowerState);

  internal struct MEMORYSTATUS {
    internal UInt32 dwLength;
    internal UInt32 dwMemoryLoad;
    internal UInt32 dwTotalPhys;
    internal UInt32 dwAvailPhys;
    internal UInt32 dwTotalPageFile;
    internal UInt32 dwAvailPageFile;
    internal UInt32 dwTotalVirtual;
    internal UInt32 dwAvailVirtual;
  }

  /// <summary>
  /// Field order and widths must stay as written because the struct is marshaled sequentially; the
  /// IntPtr and UIntPtr members make its size depend on process bitness.
  /// </summary>
  internal struct SYSTEM_INFO {
    internal UInt32  dwOemId;
    internal UInt32  dwPageSize;
    internal IntPtr  lpMinimumApplicationAddress;
    internal IntPtr  lpMaximumApplicationAddress;
    internal UIntPtr dwActiveProcessorMask;
    internal UInt32  dwNumberOfProcessors;
    internal UInt32  dwProcessorType;
    internal UInt32  dwAllocationGranularity;
    internal UInt16  dwProcessorLevel;
    internal UInt16  dwProcessorRevision;
  }

  /// <summary>
  /// With Pack=1 the four bytes take offsets 0-3 and the UInt32 fields sit at 4 and 8, giving 12
  /// bytes.
  /// </summary>
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
  internal struct SYSTEM_POWER_STATUS {
    internal byte     ACLineStatus;
    internal byte     BatteryFlag;
    internal byte     BatteryLifePercent;
    internal byte     Reserved1;
    internal UInt32   BatteryLifeTime;
    internal UInt32   BatteryFullLifeTime;
  }

};
