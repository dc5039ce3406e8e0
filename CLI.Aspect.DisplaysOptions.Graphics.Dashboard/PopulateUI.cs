/*
 * Declares the callback signature that receives one PopulateUIArgs bundle and returns nothing.
 */
namespace VELVIVEX.CLI.Aspect.DisplaysOptions.Graphics.Dashboard
{
    internal delegate void PopulateUIDelegate(PopulateUIArgs args);
}
