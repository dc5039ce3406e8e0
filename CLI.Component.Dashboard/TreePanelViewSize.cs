/*
 * Tree panel view sizes: Normal, value 0, or Custom, value 1.
 */
namespace VELVIVEX.CLI.Component.Dashboard
{
  internal enum TreePanelViewSize
  {
    Normal = 0,
    Custom
  }
}
