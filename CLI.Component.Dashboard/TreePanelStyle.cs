/*
 * Tree panel layout choices: Tree, value 0, or Flat, value 1.
 */
namespace VELVIVEX.CLI.Component.Dashboard
{
    internal enum TreePanelStyle
    {
        Tree = 0,
        Flat
    }
}
