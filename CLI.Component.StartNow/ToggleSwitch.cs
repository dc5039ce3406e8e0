using System.Windows.Controls.Primitives;

namespace VELVIVEX.CLI.Component.StartNow
{
    /// <summary>
    /// The on/off switch of the power settings page (AS4PageView): a toggle button, checked when the
    /// feature is on.
    /// </summary>
    public class ToggleSwitch : ToggleButton
    {
    }
}
