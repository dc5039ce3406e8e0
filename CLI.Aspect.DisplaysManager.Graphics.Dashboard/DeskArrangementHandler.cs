using System;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    /// <summary>EventArgs passed to the dashboard for desk arrangement events</summary>
    public class DeskArrEventArgs : EventArgs
    {
        /// <summary>True if arrangement repositioning occured false if not</summary>
        public Boolean Repositioning;
    }

    /// <summary>Represents the method that handles the desk arrangement / repositioning of events</summary>
    /// <param name="sender">The event sender</param>
    /// <param name="deskArrEventArgs">The event data<see cref="DeskArrEventArgs"/></param>
    public delegate void DeskArrEventHandler(object sender, DeskArrEventArgs deskArrEventArgs);
}
