#region

using VELVIVEX.DEM.Graphics;

#endregion

namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Runtime
{
    /// <summary>
    /// This class is internal (not public) because only other CRT runtime assembly companions of this
    /// CRT runtime assembly can use the information exposed to this CRT runtime assembly. This class
    /// is used for inter-CRT runtime assembly communications.
    /// </summary>
    internal sealed class ShareWithCousins
    {
        /// <summary>
        /// Holds exactly one element, set at construction, so index 0 always exists; the array
        /// reference lets holders share and replace that one slot in place.
        /// </summary>
        internal DeviceCommon2HDTVModeInfoStruct[] forceHDTVModeInfoStruct;
        
        /// <summary>
        /// Allocates the single-element array so readers never meet a null field before a value is
        /// stored.
        /// </summary>
        internal ShareWithCousins()
        {
            // Allocate.
            forceHDTVModeInfoStruct = new DeviceCommon2HDTVModeInfoStruct[1];
        }
    }
}
