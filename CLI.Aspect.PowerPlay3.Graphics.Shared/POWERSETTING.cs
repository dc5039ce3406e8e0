/*
 * Declares a sequential struct packed to 4 bytes for native interop. It holds a size, the
 * requested and current power states, an event ID and a reserved block.
 */
using System;
using System.Runtime.InteropServices;
using FDN = VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.PowerPlay3.Graphics.Shared {
    [StructLayout(LayoutKind.Sequential, Pack = 4,
        CharSet = CharSet.Unicode)]
    public struct POWERSETTING {
        public UInt32 lSize;
        public UInt32 RequestedPowerState;
        public UInt32 CurrentPowerState;
        public UInt32 EventID;
        /// <summary>
        /// Reserved is marshaled inline as exactly 11 UInt32 values, so with the four leading
        /// fields the native layout spans 60 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public UInt32[] Reserved;
    }
}
