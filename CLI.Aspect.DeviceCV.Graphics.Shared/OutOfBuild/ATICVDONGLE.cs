/*
 * Declares a four-member enumeration in the graphics device namespace; nothing else is defined
 * here.
 */
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Foundation.DeviceDictionary;
using VELVIVEX.CLI.Foundation.Version;

using VELVIVEX.Graphics.DisplaysManager.Shared;


namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared
{
    /// <summary>
    /// Members take default int values in order, NONI2C = 0 to NA = 3, so reordering them changes
    /// their numbers.
    /// </summary>
    public enum ATICVDONGLE { NONI2C, JP, NONI2C_D, NA };
}
