/*
 * Contract that lists named profiles, activates one by name, updates from an aspect and shows a
 * window.
 */
using System.Windows.Forms;

using VELVIVEX.APM.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
  public interface IDBProfile
  {

    NamedProfileDescriptor[] GetListOfProfiles();

    void ActivateProfile(string profile);

    void Update(IDBAspect aspect);

    void ShowWindow();

  }

} // end of namespace 
