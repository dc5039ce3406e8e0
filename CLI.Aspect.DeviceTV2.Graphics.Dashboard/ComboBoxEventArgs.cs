/*
 * Carries a combo box kind and its selected integer index as event data.
 */
using System;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Dashboard
{
    internal class ComboBoxEventArgs : EventArgs
    {
        public ComboBoxType Type;
        public int Index;
    }
}
