/*
 * Declares an internal struct with sequential layout: four private 32-bit fields, 16 bytes in
 * native layout.
 */
using System;
using System.Runtime.InteropServices;
using FDN = VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerPlay3.Graphics.Shared {
	[StructLayout(LayoutKind.Sequential)]
	internal struct POWERSTATE {
        private UInt32 ulFlags;
        private UInt32 ulMemoryClock;
        private UInt32 ulCoreClock;
        private UInt32 ulRefreshRate;
    }
}
