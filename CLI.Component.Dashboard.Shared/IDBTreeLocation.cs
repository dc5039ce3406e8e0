/*
 * Tree position exposing its root, a settable Visible flag, and read-only Showable.
 */
namespace VELVIVEX.CLI.Component.Dashboard.Shared
{

  public interface IDBTreeLocation
  {

    IDBTreeNodeRoot Root      { get; }
    bool            Visible   { get; set; }
    bool            Showable  { get; }

  } // end of interface

}
