using System;
using System.Windows.Forms;
using VELVIVEX.DEM.Graphics.DisplaysManager.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    /// <summary>
    /// Event handler for Anchor union
    /// </summary>
    /// <param name="adapterInfo1">Indicates numbers of adaptors existing in the system</param>
    /// <param name="adapterInfo2">Device pickup or realease</param>
    /// <param name="tmpMode">Obtained Mode Info from driver</param>
    public delegate void UpdateUI(int adapterInfo1, bool adapterInfo2, MODEINFO tmpMode);

    /// <summary>
    /// Event handler for Cloned Mode
    /// </summary>
    public delegate void DispMapEventHandler(object sender, DispMapEventArgs dispMapEventArgs);

    /// <summary>
    /// Event handler for display rotation
    /// </summary>
    public delegate void DispMapRotateEventHandler(object sender, DispMapRotateEventArgs dispMapRotateEventArgs);

    
    /// <summary>
    /// Event handler for single card
    /// </summary>

    public delegate void DispMapIdentifyEventHandler(object sender, DispMapEventArgs dispMapEventArgs);

    public delegate void DispMapSwapEventHandler(object sender, DispMapEventArgs dispMapEventArgs);

    /// <summary>
    /// The Extended-to-Clone and Extended-to-stretch switches carry DispMapEventArgs, so the
    /// handler can tell which controller and display started the switch.
    /// </summary>
    public delegate void SwitchExtendedToCloneEventHandler(object sender, DispMapEventArgs e);

    public delegate void SwitchExtendedToHStretchEventHandler(object sender, DispMapEventArgs e);

    public delegate void SwitchExtendedToVStretchEventHandler(object sender, DispMapEventArgs e);

    /// <summary>
    /// The Clone/stretch switches take plain EventArgs, so a handler gets no controller or display
    /// index and must read the current layout itself.
    /// </summary>
    public delegate void SwitchCloneToVStretchEventHandler(object sender, EventArgs dispMapEventArgs);

    public delegate void SwitchCloneToHStretchEventHandler(object sender, EventArgs dispMapEventArgs);

    public delegate void SwitchVStretchToHStretchEventHandler(object sender, EventArgs dispMapEventArgs);

    public delegate void SwitchHStretchToVStretchEventHandler(object sender, EventArgs dispMapEventArgs);

    public delegate void SwitchVStretchToCloneEventHandler(object sender, EventArgs dispMapEventArgs);

    public delegate void SwitchHStretchToCloneEventHandler(object sender, EventArgs dispMapEventArgs);

    public delegate void ExchangeDoubleUpDevicesEventHandler(object sender, DispMapEventArgs e);

    /// <summary>
    /// Unlike the other handlers this returns a bool and takes only a controller ID, so with
    /// several subscribers the caller sees the result of the last one invoked.
    /// </summary>
    public delegate bool SwitchExtendedDisplayEventHandler(int controllerID);

    public delegate void SwitchCloneStretchToExtendedEventHandler(object sender, EventArgs dispMapEventArgs);

    /// <summary>
    /// Event handler for Force Menu Item Select Event
    /// </summary>
    delegate void ForceMenuItemSelectHandler(object sender, ForceMenuItemSelectArgs eventArgs);

    /// <summary>
    /// Initialize  DispMapEventHandler event arguments  
    /// </summary>
    public class DispMapEventArgs : EventArgs
    {
        public bool DragOut;
        public int OriginalPosition;
        public string DisplayTypeStr;
        /// <summary>
        /// Defaults to controller 0 when the raiser does not set it, so an unset value cannot be
        /// told apart from a real choice of the first controller.
        /// </summary>
        public int SelectedController = 0;
        public int availableDisplayIndex;
        public int DisplayIndex;
    }

    /// <summary>
    /// Initialize DispMapRotateEventHandler event arguments
    /// </summary>
    public class DispMapRotateEventArgs : EventArgs
    {
        /// <summary>
        /// Defaults to display 0 when left unset, in the same way as SelectedController.
        /// </summary>
        public int SelectedDisplay = 0;
        public int RotateAngle;
    }

}
