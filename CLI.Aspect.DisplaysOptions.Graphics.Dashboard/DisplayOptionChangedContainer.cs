/*
 * Defines the kinds of display setting and the event argument and handler signature used to report
 * which setting changed.
 */
using System;

namespace VELVIVEX.CLI.Aspect.DisplaysOptions.Graphics.Dashboard
{
    public enum DisplayOptionSettingType
    {
        RefreshRateOverride = 0,
        DisplayDetection    = 1,
        DesktopPanning      = 2,
        MouseTracksOrientation = 3,
        /// <summary>
        /// With no explicit value, this member takes 4, one above the previous member.
        /// </summary>
        ForceTVDetection
    }

    public class DisplayOptionChangedArgs : EventArgs
    {
        public DisplayOptionSettingType type;
    }

    public delegate void DisplayOptionChangedHandler(object sender, DisplayOptionChangedArgs eventArgs);
}
