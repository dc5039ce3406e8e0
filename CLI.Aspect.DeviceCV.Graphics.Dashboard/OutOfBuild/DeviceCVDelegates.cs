using VELVIVEX.CLI.ComponentController;
using VELVIVEX.LOGFoundation;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Dashboard
{
    /// <summary>
    /// Delegate used to re initialize the format entry form.
    /// </summary>
    internal delegate void ReInitializeFormatFormDelegate();

    /// <summary>
    /// Delegate used to populate UI.
    /// </summary>
    /// <param name="populateUIArgs">Populate UI Args.</param>
    internal delegate void PopulateUIDelegate(PopulateUIArgs populateUIArgs);
}
