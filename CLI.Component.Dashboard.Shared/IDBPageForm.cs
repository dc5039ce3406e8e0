/*
 * Contract for showing and hiding tree pages, singly or as a swapped pair, plus setting and
 * showing defaults.
 */
namespace VELVIVEX.CLI.Component.Dashboard.Shared
{

  public interface IDBPageForm
  {

    void Show(IDBTreePage pageToShow);
    void Hide(IDBTreePage pageToHide);

    void Show(IDBTreePage pageToShow, IDBTreePage pageToHide);
    void Hide(IDBTreePage pageToHide, IDBTreePage pageToShow);

    void SetDefaults();

    bool ShowDefault();

  }

}
