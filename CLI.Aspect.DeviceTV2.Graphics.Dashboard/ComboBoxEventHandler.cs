/*
 * Declares the handler signature for combo box selection changes, receiving ComboBoxEventArgs.
 */
namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Dashboard
{
    internal delegate void ComboBoxSelectedIndexChangedEventHandler(object sender, ComboBoxEventArgs eventArgs);
}
