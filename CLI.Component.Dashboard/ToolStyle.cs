/*
 * Tool style choices: Bar, value 0, or Strip, value 1.
 */
namespace VELVIVEX.CLI.Component.Dashboard
{
    internal enum ToolStyle
    {
        Bar = 0,
        Strip
    }
}
