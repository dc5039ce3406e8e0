/*
 * Declares the handler signature for check box clicks, receiving CheckBoxEventArgs.
 */
namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Dashboard
{
    internal delegate void CheckBoxClickedEventHandler(object sender, CheckBoxEventArgs eventArgs);
}
