/*
 * Declares native Windows kernel32 bindings: processor-type constants and a P/Invoke to
 * GetSystemPowerStatus, which fills a sequentially laid out power-status struct passed by
 * reference.
 */
namespace Galnorio.Platform.Win32
{
    using System.Security;
    using System.Runtime.InteropServices;

    public sealed class Kernel32
    {
        internal const int PROCESSOR_INTEL_386   = 386;
        internal const int PROCESSOR_INTEL_486   = 486;
        internal const int PROCESSOR_INTEL_PENTIUM   = 586;
        internal const int PROCESSOR_MIPS_R4000  = 4000;
        internal const int PROCESSOR_ALPHA_21064 = 21064;
        // Defines the SYSTEM_POWER_STATUS structure
        [ StructLayout(LayoutKind.Sequential, Pack=1)]
        internal struct SYSTEM_POWER_STATUS
        {
            internal byte ACLineStatus;
            internal byte BatteryFlag;
            internal byte BatteryLifePercent;
            /// <summary>
            /// The four single bytes put BatteryLifeTime at offset 4, so Pack=1 still matches the
            /// native layout without padding.
            /// </summary>
            internal byte Reserved1;
            internal uint BatteryLifeTime;
            internal uint BatteryFullLifeTime;
        }

        
        /// <summary>
        /// The Win32 BOOL result marshals to bool; false means the call failed and the struct
        /// should not be read.
        /// </summary>
        [DllImport("kernel32.dll")]
        internal static extern bool GetSystemPowerStatus(ref SYSTEM_POWER_STATUS SystemPowerState);

    }
}
