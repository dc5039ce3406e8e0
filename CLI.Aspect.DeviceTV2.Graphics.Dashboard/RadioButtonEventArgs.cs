/*
 * Carries only a radio button kind as event data, with no value.
 */
using System;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Dashboard
{
    internal class RadioButtonEventArgs : EventArgs
    {
        public RadioButtonType Type;
    }
}
