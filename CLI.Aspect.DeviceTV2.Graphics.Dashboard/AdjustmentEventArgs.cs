/*
 * Carries an adjustment kind and its integer value as event data.
 */
using System;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Dashboard
{
    internal class AdjustmentEventArgs : EventArgs
    {
        public AdjustmentType Type;
        public int Value;
    }
}
