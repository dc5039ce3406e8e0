/*
 * A view model that exposes bindable state for a start-page view: a list of page view models, an
 * enabled flag with a derived opacity, an error visibility with a derived bottom-panel visibility,
 * command properties filled in by whoever creates it, and a localized link caption. Each setter
 * stores its value and then calls OnPropertyChanged. Where another property is computed from that
 * value, the setter also raises that property's name, so bound controls refresh both.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Component.StartNow
{
class StartNowMainViewModel : BaseViewModel
{
    #region Public Members

    public StartNowMainViewModel() : base("StartNowMainViewModel")
    {
    }
    #endregion

    #region Class Events

    public override sealed void Destroy()
    {
    }
    #endregion

    #region Private Members

    bool MainSettings_IsEnabled_ = true;

    ObservableCollection<BaseViewModel> PageItems_;

    Visibility ErrorVisibility_ = Visibility.Hidden;

    ICommand Close_Command_;
    ICommand Goto_CCC_Command_;
    /// <summary>
    /// With no initializer this holds the enum default, Visibility.Visible, until a value is
    /// assigned.
    /// </summary>
    Visibility IsCCCLinkVisible_;
    ICommand RestoreDefaults_Command_;
    ICommand Always_Goto_CCC_Command_;

    #endregion

    #region Public Properties

    public ObservableCollection<BaseViewModel> PageItems
    {
        get { return PageItems_; }
        set { PageItems_ = value; OnPropertyChanged("PageItems"); }
    }

    public bool MainSettings_IsEnabled
    {
        get { return MainSettings_IsEnabled_; }
        // MainSettings_Opacity is derived from this flag, so its change must be raised here too,
        // or a bound opacity would stay stale.
        set { MainSettings_IsEnabled_ = value; OnPropertyChanged("MainSettings_IsEnabled"); OnPropertyChanged("MainSettings_Opacity"); }
    }

    public Double MainSettings_Opacity
    {
        // For example, false gives 0.55, which dims the settings area.
        get { return MainSettings_IsEnabled_ ? 1.00 : 0.55; }
    }

    public Visibility ErrorVisibility
    {
        get { return ErrorVisibility_; }
        // BottomPanelVisibility reads this field, so it is notified from this setter as well.
        set { ErrorVisibility_ = value; OnPropertyChanged("ErrorVisibility"); OnPropertyChanged("BottomPanelVisibility"); }
    }

    public Visibility BottomPanelVisibility
    {
        // The bottom panel is the inverse of the error: Visible error gives Hidden, while Hidden
        // or Collapsed error gives Visible.
        get { return ErrorVisibility_ == Visibility.Visible ? Visibility.Hidden : Visibility.Visible; }
    }

    public ICommand Close_Command
    {
        get { return Close_Command_; }
        set { Close_Command_ = value; OnPropertyChanged("Close_Command"); }
    }

    public ICommand Goto_CCC_Command
    {
        get { return Goto_CCC_Command_; }
        set { Goto_CCC_Command_ = value; OnPropertyChanged("Goto_CCC_Command"); }
    }

    public Visibility IsCCCLinkVisible
    {
        get { return IsCCCLinkVisible_; }
        set { IsCCCLinkVisible_ = value; OnPropertyChanged("IsCCCLinkVisible"); }
    }

    public ICommand RestoreDefaults_Command
    {
        get { return RestoreDefaults_Command_; }
        set { RestoreDefaults_Command_ = value; OnPropertyChanged("RestoreDefaults_Command"); }
    }

    public ICommand Always_Goto_CCC_Command
    {
        get { return Always_Goto_CCC_Command_; }
        set { Always_Goto_CCC_Command_ = value; OnPropertyChanged("Always_Goto_CCC_Command"); }
    }

    public string GotoCCCString
    {
        // Every "%s" in the localized Goto text is replaced with the title. The caption is rebuilt
        // on each read and raises no change notification of its own.
        get { return Common.Goto.Replace("%s", Localization.Foundation.Private.Dashboard.CCCTitle); }
    }
    #endregion
}
}
