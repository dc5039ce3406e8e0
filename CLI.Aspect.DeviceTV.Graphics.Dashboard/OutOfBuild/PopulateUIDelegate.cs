/*
 * Declares a void callback type taking one PopulateUIArgs argument.
 */
namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Dashboard
{
    internal delegate void PopulateUIDelegate(PopulateUIArgs populateUIArgs);
}
