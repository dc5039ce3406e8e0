/*
 * Holds two fields that code in the same assembly reads and writes directly, with no locking or
 * checks: a size-and-position record and a one-element array of mode info. Both get fresh values
 * when an instance is built.
 */
#region Using Directives


using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Private;


using VELVIVEX.CLI.Component.Runtime.Shared.Private;

using VELVIVEX.DEM.Foundation;
using VELVIVEX.DEM.Graphics.I0601;
using VELVIVEX.DEM.Graphics.I0706;
using VELVIVEX.DEM.Graphics.I0805;
using VELVIVEX.DEM.Graphics.I0804;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.DEM.Graphics.I0812;
using VELVIVEX.DEM.Graphics.I0712;
using VELVIVEX.DEM.Graphics.I0912;

#endregion

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Runtime
{
    #region ShareWithCousins

    /// <summary>
    /// Maintains an struct which will be used as a medium of passing information between parent-child aspects. 
    /// </summary>
    internal sealed class ShareWithCousins
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        internal ShareWithCousins()
        {
            //DFP2InfoSizeAndPosStruct
            DFP2InfoSave = new DFP2InfoSizeAndPosStruct();

            //DeviceCommon2HDTVModeInfoStruct
            forceHDTVModeInfoStruct = new DeviceCommon2HDTVModeInfoStruct[1];
        }

        #endregion

        #region Internal Fields

        /// <summary>
        /// The constructor sets this to a new instance, and callers may replace it outright.
        /// </summary>
        internal DFP2InfoSizeAndPosStruct DFP2InfoSave;
        /// <summary>
        /// The constructor makes this length 1, so only index 0 is valid until a caller swaps the
        /// array. Its element starts at the type's default value.
        /// </summary>
        internal DeviceCommon2HDTVModeInfoStruct[] forceHDTVModeInfoStruct;

        #endregion
    }
    #endregion
}
