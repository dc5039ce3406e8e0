using System;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// Has the infomation about the item change you want to simule. 
    /// </summary>
    internal class ForceMenuItemSelectArgs : EventArgs
    {
        #region Data
        /// <summary>
        /// The mode to select and the kind of forced selection.
        /// </summary>
        public ModeInfo modeInfo;
        public ForceMenuSelectedType type;
        #endregion
    }
}
