/*
 * Declares two internal enumerations: ControllerType, listing kinds of controller, and AspectType,
 * which sets Normal apart from two dynamic-mode GPU variants.
 */
namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
  using System.Windows;
  using System.Windows.Controls;
  using C = Caste.Graphics.Dashboard;
  using CDS = Component.Dashboard.Shared;
  using CGS = Caste.Graphics.Shared;
  using Local = Localization.Foundation.Private;
  using RA3DGS = Aspect.Radeon3D.Graphics.Shared;

  internal enum ControllerType
  {
    Preview,
    NoPreview,
    AppProfile,
    Radeon3D,
    NotAvailable,
  }

  internal enum AspectType
  {
    Normal,
    AspectForPxiGPUInDynamic,
    AspectForPxdGPUInDynamic,
  }
}
