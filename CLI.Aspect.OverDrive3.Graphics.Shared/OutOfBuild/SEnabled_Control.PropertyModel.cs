using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared
{
    /// <summary>
    /// Boolean Control class, for interacting with controls in the UI.
    /// </summary>
    [Serializable]
    public sealed class SEnabled_Control : SPropertySetting_Bool
    {
        /// <summary>
        /// Wraps a boolean property under a display name; adds nothing beyond the base setting.
        /// </summary>
        public SEnabled_Control(SProperty_Bool R, string Name) :
            base(R, Name) { }
    }
}
