/*
 * Event data carrying a mode and the kind of forced menu selection.
 */
using System;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    internal class ForceMenuItemSelectArgs : System.EventArgs
    {
        public ModeInfo modeInfo;
        public ForceMenuSelectedType type;
    }
}
