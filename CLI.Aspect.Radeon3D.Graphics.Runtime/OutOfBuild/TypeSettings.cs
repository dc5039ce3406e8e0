/*
 * Defines a two-member enum whose members take the default underlying values, Current as 0 and
 * Temporary as 1.
 */
using System.Drawing;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared;
using VELVIVEX.CLI.Foundation.Error;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
    /// <summary>
    /// Declared without an access modifier inside a namespace, so it is internal to its assembly.
    /// </summary>
    enum TypeSettings
    {
        Current,
        Temporary
    }
}
