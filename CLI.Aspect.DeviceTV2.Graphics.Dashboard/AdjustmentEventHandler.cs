/*
 * Declares two delegates with identical signatures, both receiving the sender and adjustment data.
 */
namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Dashboard
{
    internal delegate void AdjustmentChangedEventHandler(object sender, AdjustmentEventArgs eventArgs);
    internal delegate void AdjustmentSetEventHandler(object sender, AdjustmentEventArgs eventArgs);
}
