using System;
using System.Drawing;
using DEM.Graphics.DisplaysManager.Shared;


namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Dashboard
{
    /// <summary>
    /// Delegate to handle use custom settings changed
    /// </summary>
    /// <param name="sender">The sender of the event.  Can be of type AdjustmentsController</param>
    /// <param name="eventArgs">The event argument that contains the enabled state.</param>
    internal delegate void UseCustomSettingsEventHandler(object sender, BoolEventArgs eventArgs);

    /// <summary>
    /// Delegate to handle apply format event
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="eventArgs">The event argument that contains the timing object.</param>
    internal delegate void ApplyFormatEventHandler(object sender, ApplyFormatEventArgs eventArgs);

    /// <summary>
    /// Delegate to handle add timing
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="eventArgs">the event argument that contains the timing object.</param>
    internal delegate void AddTimingEventHandler(object sender, AddTimingEventArgs eventArgs);

    /// <summary>
    /// Delegate to handle the center timing event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="eventArgs">The event argument that contains the information about centering.</param>
    internal delegate void CenterTimingEventHandler(object sender, BoolEventArgs eventArgs);

    /// <summary>
    /// Delegate to handle adjustment set event
    /// </summary>
    /// <param name="sender">The sender of the event.  Can be of type AdjustmentsController</param>
    /// <param name="eventArgs">The event argument that contains the adjustments.</param>
    internal delegate void AdjustmentSetEventHandler(object sender, AdjustmentEventArgs eventArgs);

    /// <summary>
    /// Removes timing event
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="eventArgs">The event argument that contains the timing to be removed.</param>
    internal delegate void RemoveTimingEventHandler(object sender, RemoveTimingEventArgs eventArgs);

    /// <summary>
    /// Delegate to handle adjustment changed event
    /// </summary>
    /// <param name="sender">The sender of the event.  Can be of type AdjustmentsController</param>
    /// <param name="eventArgs">The event argument that contains the adjustments.</param>
    internal delegate void AdjustmentChangedEventHandler(object sender, AdjustmentEventArgs eventArgs);
}
