using System;
using System.Runtime.InteropServices;

/// <summary>
/// Static holder for kernel32 P/Invoke declarations and the structures they fill; every member is
/// internal, so only this assembly can call them.
/// </summary>
public sealed class Kernel32
{         
	#region Processor Type
	/// <summary>
	/// Values that can appear in SYSTEM_INFO.dwProcessorType after GetSystemInfo returns.
	/// </summary>
	internal const Int32 PROCESSOR_INTEL_386 =386;
	internal const Int32 PROCESSOR_INTEL_486 =486;
	internal const Int32 PROCESSOR_INTEL_PENTIUM =586;
    internal const Int32 PROCESSOR_MIPS_R4000    = 4000;
    internal const Int32 PROCESSOR_ALPHA_21064   = 21064;
	#endregion


    #region Memory Structure
    /// <summary>
    /// Pack = 1 is harmless here because every field is a 32-bit value, so no padding would be
    /// inserted anyway.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct MEMORYSTATUS
    {
        #region DataMembers
        /// <summary>
        /// Fields must stay in this order and width, because the native call writes them by
        /// position.
        /// </summary>
        internal UInt32 dwLength;
        internal UInt32 dwMemoryLoad;
        internal UInt32 dwTotalPhys;
        internal UInt32 dwAvailPhys;
        internal UInt32 dwTotalPageFile;
        internal UInt32 dwAvailPageFile;
        internal UInt32 dwTotalVirtual;
        internal UInt32 dwAvailVirtual;
        #endregion         
    }
    #endregion

   
    #region SYSTEM_INFO
    /// <summary>
    /// The address and mask fields are pointer-sized, so this layout matches the native
    /// structure in a 32-bit and a 64-bit process.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    internal struct SYSTEM_INFO
    {
        /// <summary>
        /// Holds the OEM id as one 32-bit value, taking the place of the processor-architecture and
        /// reserved halves.
        /// </summary>
        internal UInt32 dwOemId;
        internal UInt32 dwPageSize;
        internal IntPtr lpMinimumApplicationAddress;
        internal IntPtr lpMaximumApplicationAddress;
        internal UIntPtr dwActiveProcessorMask;
        internal UInt32 dwNumberOfProcessors;
        internal UInt32 dwProcessorType;
        internal UInt32 dwAllocationGranularity;
        internal UInt16 dwProcessorLevel;
        internal UInt16 dwProcessorRevision;
    }
    #endregion

    #region SYSTEM_POWER_STATUS
    /// <summary>
    /// Structure that contains the last known system power state. The structure is used with the GetSystemPowerStatus option.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct SYSTEM_POWER_STATUS
    {         
        /// <summary>
        /// AC power status.
        /// </summary>
        internal Byte ACLineStatus;           

        /// <summary>
        /// Battery charge status.
        /// </summary>
        internal Byte BatteryFlag;

        /// <summary>
        /// Percentage of full battery charge remaining. This member can be a value in the range 0 to 100, or 255 if status is unknown.
        /// </summary>
        internal Byte BatteryLifePercent;

        /// <summary>
        /// Reserved; set to zero.
        /// </summary>
        internal Byte Reserved1;

        /// <summary>
        /// Number of seconds of battery life remaining, or -1 if remaining seconds are unknown.
        /// </summary>
        internal UInt32 BatteryLifeTime;

        /// <summary>
        /// Number of seconds of battery life when at full charge, or -1 if full lifetime is unknown.
        /// </summary>
        internal UInt32 BatteryFullLifeTime;
    }
    #endregion

    #region GlobalMemoryStatus Declaration
    // Declaring for NT , 2000 and Above
    [DllImport("kernel32.dll")]
    internal static extern void GlobalMemoryStatus(ref MEMORYSTATUS buf);
    #endregion

    #region GetSystemInfo Declaration
    // Declaring For NT , 2000 and Above
    [DllImport("kernel32.dll",EntryPoint="GetSystemInfo")]
    internal static extern void GetSystemInfo(ref SYSTEM_INFO pSI);
    #endregion

    #region GlobalAddAtom
    /// <summary>
    /// Returns 0 when the atom cannot be added; a non-zero result is the atom to hand back to
    /// GlobalDeleteAtom later.
    /// </summary>
    [DllImport("kernel32.dll")]
    internal static extern UInt16 GlobalAddAtom(String lpString);
    #endregion

    #region GlobalDeleteAtom
    [DllImport("kernel32.dll")]
    internal static extern UInt16 GlobalDeleteAtom(
        UInt16 nAtom
         );
    #endregion

    #region GlobalFindAtom
    /// <summary>
    /// Returns 0 when no global atom with this string exists.
    /// </summary>
    [DllImport("kernel32.dll")]
    internal static extern UInt16 GlobalFindAtom(
        String lpString
         );
    #endregion


    #region GetSystemPowerStatus
    /// <summary>
    /// The struct is passed by ref and filled by the native side; when the call returns false, the
    /// contents should not be read.
    /// </summary>
    [DllImport("kernel32.dll")]
    internal static extern Boolean GetSystemPowerStatus(ref SYSTEM_POWER_STATUS SystemPowerState);
    #endregion



}//class
