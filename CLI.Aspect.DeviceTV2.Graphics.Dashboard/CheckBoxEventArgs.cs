/*
 * Carries a check box kind and its checked state as event data.
 */
using System;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Dashboard
{
    internal class CheckBoxEventArgs : EventArgs
    {
        public CheckBoxType Type;
        public bool Checked;
    }
}
