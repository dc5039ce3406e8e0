/*
 * Declares the handler signature for radio button clicks, receiving RadioButtonEventArgs.
 */
namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Dashboard
{
    internal delegate void RadioButtonClickedEventHandler(object sender, RadioButtonEventArgs eventArgs);
}
