/*
 * Declares a struct with sequential layout for native interop: three 32-bit fields followed by a
 * reserved block.
 */
using System;
using System.Runtime.InteropServices;
using FDN = VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerPlay3.Graphics.Shared {
	[StructLayout(LayoutKind.Sequential)]
	public struct EVENTSPOWERMODECAPS {
        public UInt32 Size;
        public UInt32 ValidFields;
        public UInt32 EventCaps;
        /// <summary>
        /// Reserved is marshaled inline as exactly 12 UInt32 values, so the native struct spans 60
        /// bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
		public UInt32[] Reserved;
    }
}
