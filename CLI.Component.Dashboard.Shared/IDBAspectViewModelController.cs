using VELVIVEX.CLI.Component.Client.Shared;

namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
  /// <summary>
  /// The controller of an aspect's pages (DBAspectViewModelController): the dashboard shows and hides
  /// its pages through it and asks it before it navigates away. Its resource dictionary (WPF) is the
  /// controller class's own (DBAspectViewModelController.AspectDictionary), so that the interface loads
  /// where WPF is missing.
  /// </summary>
  public interface IDBAspectViewModelController : IViewModelController
  {

    AdapterStateChangeOption  AdapterStateChangePolicy     { get; }
    AllowRenavigateResult     AllowReNavigate              { get; }
    bool                      AllowShowWhenDirty           { get; }
    CanNavigateResult         CanNavigate                  { get; }
    bool                      Persistable                  { get; }
    bool                      AvailableForRecommendedLinks { get; }

    /// <summary>
    /// True when a page of the given controller applies to the same scope as this one's.
    /// </summary>
    bool                      PageScopeLevelCompare(IDBAspectViewModelController pageIDBAspectViewModelController);

    void                      Show(IDBTreePage pageToShow);
    void                      Hide(IDBTreePage pageToHide);
    void                      Show(IDBTreePage pageToShow, IDBTreePage pageToHide);
    void                      Hide(IDBTreePage pageToHide, IDBTreePage pageToShow);

    void                      SetAnchor(IDBTreePageAnchor anchor);
    void                      PreApply();
    void                      PreCancel();
    void                      DashboardClosing();

  } // end of interface
}
