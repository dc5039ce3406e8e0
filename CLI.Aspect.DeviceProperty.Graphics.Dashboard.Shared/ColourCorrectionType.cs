/*
 * Lists the five colour settings in a fixed order; the colour page uses each member's value, 0 to
 * 4, as the index into its five-slot component array and to pick the matching control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using VELVIVEX.CLI.Foundation.Client;
using VELVIVEX.CLI.Foundation.Client.Controls;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared
{
    /// <summary>
    /// Kinds of colour adjustment, one member per setting.
    /// </summary>
    enum ColourCorrectionType
    {
        Hue,
        Saturation,
        Brightness,
        Contrast,
        Temperature
    }
}
