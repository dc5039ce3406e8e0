/*
 * Named handle to one tree page, with title, description and an integer Priority; ChangeIdentity
 * replaces the title and description.
 */
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard.Shared
{

  public interface IDBTreePageAnchor : INamed
  {

    string         Title          { get; }
    string         Description    { get; }
    IDBTreePage    TreePage       { get; }
    int            Priority       { get; }

    void           ChangeIdentity(string title, string description);

  } // end of interface
}
