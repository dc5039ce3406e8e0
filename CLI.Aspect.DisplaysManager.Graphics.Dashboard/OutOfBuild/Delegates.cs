using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.DisplaysManager.Events.Dashboard;
using VELVIVEX.DEM.CLT.Graphics.Dashboard.Controls;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    /// <summary>Represents the method that handles the double click event of the group map checkbox</summary>
    /// <param name="sender">The event sender</param>
    /// <param name="dispMapEventArgs">The event data<see cref="DispMapEventArgs"/></param>
    public delegate void DispMapDisableEventHandler(object sender, DispMapEventArgs dispMapEventArgs);

    /// <summary>Represents the method that addes a head to a head cluster <see cref="GroupsSettingControl.AddHeadCluster"/></summary>
    /// <param name="currentAdapterIndex">The current adapter index.</param>
    public delegate void ControlAddEventHander(int currentAdapterIndex);

    /// <summary>
    /// Checks to see if the canvas should move the controller 
    /// to primary state <see cref="DisplaysManagerDashboard.CheckControllerIsPrimaryInExtendedSetup(int)"/>
    /// </summary>
    /// <param name="controllerID">The controllerID index</param>
    /// <returns>True to continue False to stop.</returns>
    public delegate bool CheckControllerIsPrimaryInExtendedEventHandler(int controllerID);
}
