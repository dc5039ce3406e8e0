using System;

namespace VELVIVEX.CLI.Component.Wizard
{
    /// <summary>
    /// Delegate that is used to pass notification data to Wizard UI.
    /// </summary>
    /// <param name="args">Array of parameters</param>
    public delegate void ForceShowDelegate(object[] args);
}
