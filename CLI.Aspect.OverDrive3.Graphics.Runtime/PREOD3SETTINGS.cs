/*
 * Holds four integer clock values and two Boolean flags as plain internal fields, with no logic of
 * its own.
 */
using System;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Runtime
{
    internal sealed class PREOD3SETTINGS
    {
        /// <summary>
        /// Until assigned, the four integer clock fields default to zero.
        /// </summary>
        internal int preCoreClock;
        internal int preMaxCoreClock;
        internal int preMemoryClock;
        internal int preMaxMemoryClock;
        internal Boolean preEnabled3D = false;
        internal Boolean preEnabledLogon = false;
    }
}
