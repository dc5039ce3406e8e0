/*
 * Declares P/Invoke bindings to kernel32 for reading processor, memory and power information, and
 * for adding, finding and deleting global atoms. Each struct passed by ref is filled in place by
 * the native call, so field order and types must match the native layout.
 */
using System.Runtime.InteropServices;

public sealed class Kernel32
{
	/// <summary>
	/// These are values that GetSystemInfo can place in dwProcessorType.
	/// </summary>
	internal const int PROCESSOR_INTEL_386 = 386;

	internal const int PROCESSOR_INTEL_486 = 486;

	internal const int PROCESSOR_INTEL_PENTIUM = 586;

	internal const int PROCESSOR_MIPS_R4000 = 4000;

	internal const int PROCESSOR_ALPHA_21064 = 21064;

	[DllImport("kernel32.dll", EntryPoint = "GetSystemInfo")]
	internal static extern void GetSystemInfo(ref Kernel32.SYSTEM_INFO pSI);

	[DllImport("kernel32.dll", EntryPoint = "GlobalMemoryStatus")]
	internal static extern void GlobalMemoryStatus(ref Kernel32.MEMORYSTATUS buf);

	[DllImport("kernel32.dll", EntryPoint = "GlobalAddAtom")]
	internal static extern ushort GlobalAddAtom(string lpString);

	[DllImport("kernel32.dll", EntryPoint = "GlobalDeleteAtom")]
	internal static extern ushort GlobalDeleteAtom(ushort nAtom);

	[DllImport("kernel32.dll", EntryPoint = "GlobalFindAtom")]
	internal static extern ushort GlobalFindAtom(string lpString);

	[DllImport("kernel32.dll", EntryPoint = "GetSystemPowerStatus")]
	internal static extern bool GetSystemPowerStatus(ref Kernel32.SYSTEM_POWER_STATUS SystemPowerState);

	public Kernel32()
	{
	}
	
	internal struct MEMORYSTATUS
	{
		internal uint dwLength;

		internal uint dwMemoryLoad;

		internal uint dwTotalPhys;

		internal uint dwAvailPhys;

		internal uint dwTotalPageFile;

		internal uint dwAvailPageFile;

		internal uint dwTotalVirtual;

		internal uint dwAvailVirtual;
	}

	internal struct SYSTEM_INFO
	{
		internal uint dwOemId;

		internal uint dwPageSize;

		/// <summary>
		/// These pointer-sized fields make the struct's size depend on whether the process is
		/// 32-bit or 64-bit.
		/// </summary>
		internal System.IntPtr lpMinimumApplicationAddress;

		internal System.IntPtr lpMaximumApplicationAddress;

		internal System.UIntPtr dwActiveProcessorMask;

		internal uint dwNumberOfProcessors;

		internal uint dwProcessorType;

		internal uint dwAllocationGranularity;

		internal ushort dwProcessorLevel;

		internal ushort dwProcessorRevision;
	}

	/// <summary>
	/// With Pack = 1 the four byte fields sit at offsets 0 to 3, so BatteryLifeTime starts at
	/// offset 4 and the struct is 12 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct SYSTEM_POWER_STATUS
	{
		internal byte ACLineStatus;

		internal byte BatteryFlag;

		internal byte BatteryLifePercent;

		internal byte Reserved1;

		internal uint BatteryLifeTime;

		internal uint BatteryFullLifeTime;
	}
}
