using System.Windows;
using System.Windows.Input;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.AForce.Graphics.Dashboard
{
  /// <summary>
  /// Encapsulates all the controls for display and interaction with SAForce
  /// </summary>
  public class DB_AForcePageViewModel : DBPageViewModel
  {

    /// <summary>
    /// The enabled (distinct from visible) status of the page
    /// </summary>
    private bool Page_IsEnabled_;
    
    /// <summary>
    /// Display a legal agreement and get consent to enable NForce controls
    /// </summary>
    private Visibility Agreement_Visibility_;

    /// <summary>
    /// Display the performance modes
    /// </summary>
    private Visibility PerformanceModes_Visibility_;

    /// <summary>
    /// The performance modes panel is enabled
    /// </summary>
    private bool PerformanceModes_IsEnabled_;

    /// <summary>
    /// Sets the 'IAgree' checkbox enabled status
    /// </summary>
    private bool IAgree_IsEnabled_;

    /// <summary>
    /// Represents the state of the 'IAgree' checkbox
    /// </summary>
    private bool IAgree_IsChecked_;
    
    /// <summary>
    /// Sets the 'FullPerformance' radiobutton status
    /// </summary>
    private bool FullForce_IsChecked_;

    /// <summary>
    /// Sets the 'ReducedPerformance' radiobutton status
    /// </summary>
    private bool ReducedForce_IsChecked_;

    /// <summary>
    /// Represents the checkbox click
    /// </summary>
    private ICommand IAgree_Command_;

    /// <summary>
    /// Represents the FullForce radiobutton click
    /// </summary>
    private ICommand FullForce_Command_;

    /// <summary>
    /// Represents the ReducedForce radiobutton click
    /// </summary>
    private ICommand ReducedForce_Command_;

    #region Properties
    /// <summary>
    /// The enabled (distinct from visible) status of the page
    /// </summary>
    public bool Page_IsEnabled
    {
      // Every property below raises change notification on each set, even when the value is
      // unchanged, so bound controls refresh whenever the controller pushes model state.
      get { return Page_IsEnabled_; }
      set
      { Page_IsEnabled_ = value; OnPropertyChanged("Page_IsEnabled"); }
    }

    /// <summary>
    /// Display a legal agreement and get consent to enable NForce controls
    /// </summary>
    public Visibility Agreement_Visibility
    {
      // Collapsed, not Hidden, is used by the controller so the hidden group gives up its layout
      // space.
      get { return Agreement_Visibility_; }
      set
      { Agreement_Visibility_ = value; OnPropertyChanged("Agreement_Visibility"); }
    }

    /// <summary>
    /// Display the performance modes
    /// </summary>
    public Visibility PerformanceModes_Visibility
    {
      get { return PerformanceModes_Visibility_; }
      set
      { PerformanceModes_Visibility_ = value; OnPropertyChanged("PerformanceModes_Visibility"); }
    }

    /// <summary>
    /// The performance modes panel is enabled
    /// </summary>
    public bool PerformanceModes_IsEnabled
    {
      // Bound to the whole modes group, so disabling it disables both radio buttons together.
      get { return PerformanceModes_IsEnabled_; }
      set
      { PerformanceModes_IsEnabled_ = value; OnPropertyChanged("PerformanceModes_IsEnabled"); }
    }

    /// <summary>
    /// Sets the 'IAgree' checkbox enabled status
    /// </summary>
    public bool IAgree_IsEnabled
    {
      // Enabled state is set separately from the checked state so the checkbox can show consent
      // while being locked.
      get { return IAgree_IsEnabled_; }
      set
      { IAgree_IsEnabled_ = value; OnPropertyChanged("IAgree_IsEnabled"); }
    }

    /// <summary>
    /// Represents the state of the 'IAgree' checkbox
    /// </summary>
    public bool IAgree_IsChecked
    {
      // The view binds this two-way, so a click changes it before the command runs; the controller
      // overwrites it from the model on the next change.
      get { return IAgree_IsChecked_; }
      set
      { IAgree_IsChecked_ = value; OnPropertyChanged("IAgree_IsChecked"); }
    }
    /// <summary>
    /// Sets the 'FullPerformance' radiobutton status
    /// </summary>
    public bool FullForce_IsChecked
    {
      // The radio buttons have no group name tying them together beyond their shared panel, and
      // the handlers also clear the other flag by hand to keep the two exclusive.
      get { return FullForce_IsChecked_; }
      set
      { FullForce_IsChecked_ = value; OnPropertyChanged("FullForce_IsChecked"); }
    }

    /// <summary>
    /// Sets the 'ReducedPerformance' radiobutton status
    /// </summary>
    public bool ReducedForce_IsChecked
    {
      // Paired with FullForce_IsChecked; the controller keeps them opposite whenever consent is
      // current.
      get { return ReducedForce_IsChecked_; }
      set 
      { ReducedForce_IsChecked_ = value; OnPropertyChanged("ReducedForce_IsChecked"); }
    }

    /// <summary>
    /// Represents the checkbox click
    /// </summary>
    public ICommand IAgree_Command
    {
      // Set once by the controller constructor; notification lets bindings attached earlier pick
      // up the command.
      get { return IAgree_Command_; }
      set
      { IAgree_Command_ = value; OnPropertyChanged("IAgree_Command"); }
    }

    /// <summary>
    /// Represents the FullForce radiobutton click
    /// </summary>
    public ICommand FullForce_Command
    {
      get { return FullForce_Command_; }
      set
      { FullForce_Command_ = value; OnPropertyChanged("FullForce_Command"); }
    }

    /// <summary>
    /// Represents the ReducedForce radiobutton click
    /// </summary>
    public ICommand ReducedForce_Command
    {
      get { return ReducedForce_Command_; }
      set
      { ReducedForce_Command_ = value; OnPropertyChanged("ReducedForce_Command"); }
    }
    #endregion
    #region Constructors

    /// <summary>
    /// Constructs an instance
    /// </summary>
    internal DB_AForcePageViewModel(string name) : base(name) { }
    #endregion

    #region Framework overrides

    /// <summary>
    /// Overridden for class-specific cleanup
    /// </summary>
    public sealed override void Destroy()
    {
    }
    #endregion
  }
}
