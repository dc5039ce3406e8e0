/*
 * Event data carrying a single boolean value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Dashboard
{
    class BoolEventArgs : EventArgs
    {
        /// <summary>
        /// new bool() yields false, so Value starts false.
        /// </summary>
        public bool Value = new bool();
    }
}
