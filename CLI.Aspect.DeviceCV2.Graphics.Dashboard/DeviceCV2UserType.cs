/*
 * Enumerates three dashboard view kinds, whose members take the default values zero, one and two.
 */
namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Dashboard
{
  internal enum DeviceCV2UserType
  {
    Formats,
    Adjustments,
    AdvancedTimings,
  }
}
