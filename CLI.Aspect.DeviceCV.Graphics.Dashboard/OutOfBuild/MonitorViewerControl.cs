using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;
using System.Drawing;
using VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.DEM.Graphics.DisplaysManager.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Dashboard
{
    /// <summary>
    /// Structure to store information about the format adjustment event.
    /// </summary>
    internal class AdjustmentEventArgs : EventArgs
    {
        public AdjustmentType Type;
        /// <summary>
        /// Carries the adjustment amount, read together with Type.
        /// </summary>
        public Int32 Value;
    }

    /// <summary>
    /// Structure to store information about the add timing event.
    /// </summary>
    internal class AddTimingEventArgs : EventArgs
    {
        /// <summary>
        /// Stays null unless the raiser assigns it, so handlers get no timing to add.
        /// </summary>
        public DisplayCustomizedMode ModeInfo;
    }

     /// <summary>
    /// Structure to store information about the remove event.
    /// </summary>
    internal class RemoveTimingEventArgs : EventArgs
    {
        /// <summary>
        /// Defaults to 0 when the raiser does not set it, which is indistinguishable from a request
        /// to remove the first timing.
        /// </summary>
        public Int32 SelectedRemoveIndex;
    }

    /// <summary>
    /// Carries the display mode to apply to a monitor.
    /// </summary>
    internal sealed class ApplyFormatEventArgs : EventArgs
    {
        public MODEINFO ModeToApply;
    }
}
