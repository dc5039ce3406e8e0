/*
 * Client component contract that also reports its DBComponentType, Dashboard or SingleAspectPage.
 */
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard.Shared
{

  public interface IDB : Client.Shared.HClientComponent
  {

    DBComponentType DBComponentType { get; }

  }

}
