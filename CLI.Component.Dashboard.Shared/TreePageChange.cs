/*
 * Pairs a tree page with a TreeChangeType; both are set only in the constructor and read back
 * through getter-only properties.
 */
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
  public class TreePageChange
  {

    private IDBTreePage         _treePage;
    private TreeChangeType      _pageChangeType;

    public IDBTreePage TreePage
    {
      get { return _treePage; }
    }

    public TreeChangeType ChangeType
    {
      get { return _pageChangeType; }
    }

    public TreePageChange
    (
      IDBTreePage    treePage,
      TreeChangeType pageChangeType
    )
    {

      // A null page goes to the log helper under the name treePage before either field is
      // assigned.
      if (treePage == null)
      {
        LogMessages.ReportNullArgumentAndThrowException("treePage");
      }

      _treePage       = treePage;
      _pageChangeType = pageChangeType;

    }

  }

}
