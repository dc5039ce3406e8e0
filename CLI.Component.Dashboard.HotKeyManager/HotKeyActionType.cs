#region Using Directives

using System;

#endregion

namespace VELVIVEX.CLI.Component.Dashboard.HotKeyManager
{
    /// <summary>
    /// Defines the types of actions.
    /// </summary>
    /// <remarks>This enumerator must correlate with the AEM Action.</remarks>
    internal enum HotKeyActionType
    {
        /// <summary>
        /// Aspect.
        /// </summary>
        ASPECT = 1,
        /// <summary>
        /// Profile.
        /// </summary>
        PROFILE,
        /// <summary>
        /// Launch.
        /// </summary>
        LAUNCH,
        /// <summary>
        /// Caste.
        /// </summary>
        CASTE,
        /// <summary>
        /// Adapter.
        /// </summary>
        ADAPTER
    }
}
