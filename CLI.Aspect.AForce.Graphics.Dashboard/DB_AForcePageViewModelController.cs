using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.AForce.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using System.Windows;

namespace VELVIVEX.CLI.Aspect.AForce.Graphics.Dashboard
{
  /// <summary>
  /// Defines interactions between the UI (e.g., DB_XXXPageVew) and the model (e.g., SXXX)
  /// </summary>
  internal sealed class DB_AForcePageViewModelController : DBPageViewModelController
  {
    /// <summary>
    /// The page being controlled
    /// </summary>
    internal readonly DB_AForcePageViewModel DB_AForcePageViewModel;

    /// <summary>
    /// Returns the model referenced by the controller
    /// </summary>
    private SAForce SAForce { get { return (SAspect != null) ? SAspect as SAForce : null; } }

    /// <summary>
    /// Constructs an instance
    /// </summary>
    internal DB_AForcePageViewModelController(string name) :
      base(new DB_AForcePageViewModel("DB_AForcePageViewModel"), name, null, DBPageViewModelController_Notification_Type.DBAspect_Changes)
    {
      //Setup the control
      DB_AForcePageViewModel = ViewModel as DB_AForcePageViewModel;
      // The view binds each control's Command to these properties, so they must be set before the
      // page is shown; a null command leaves its control without an action.
      DB_AForcePageViewModel.IAgree_Command = new RelayCommand(IAgree_Command_Execute);
      DB_AForcePageViewModel.FullForce_Command = new RelayCommand(FullForce_Command_Execute);
      DB_AForcePageViewModel.ReducedForce_Command = new RelayCommand(ReducedForce_Command_Execute);
    }

    #region Page overrides

    /// <summary>
    /// Destroys the page
    /// </summary>
    protected sealed override void DoDestroy()
    {
      // The view model is destroyed before the base tears down the controller that owns it.
      DB_AForcePageViewModel.Destroy();

      base.DoDestroy();
    }

    /// <summary>
    /// Determines if the aspect's state indicates default UX in the page
    /// </summary>
    sealed protected override bool AtDefault() { return true; }

    /// <summary>
    /// Determines if the aspect's state indicates that the page should be turned off in selectors
    /// </summary>
    sealed protected override bool ShowDefault() { return false; }

    /// <summary>
    /// Takes actions appropriate of changes in the model state indicate
    /// </summary>
    protected sealed override void DoAspectValueChanges(SCCAA newSCCAA)
    {
      SAForce SAForce = newSCCAA as SAForce;
      if (SAForce != null)
      {
        //Determine if page should be enabled or not
        DB_AForcePageViewModel.Page_IsEnabled = SAForce.Active;

        //Handle NForce UI item visibility
        DB_AForcePageViewModel.Agreement_Visibility = SAForce.NForce.VisibleToPRIRETIA ? Visibility.Visible : Visibility.Collapsed;

        //Handle AForce UI item visibility
        DB_AForcePageViewModel.PerformanceModes_Visibility = SAForce.AForce.VisibleToPRIRETIA ? Visibility.Visible : Visibility.Collapsed;

        //Handle Legal Agreement
        DB_AForcePageViewModel.IAgree_IsChecked = SAForce.NForce.Control.Current;

        //Handle Performance Modes
        if (SAForce.NForce.Control.Current)
        { 
          // Once consent is current the checkbox is locked, so consent can be given but never
          // taken back from this page.
          DB_AForcePageViewModel.IAgree_IsEnabled = false;
          // Modes open only after consent and only while the AForce setting itself is active.
          DB_AForcePageViewModel.PerformanceModes_IsEnabled = SAForce.AForce.Active;
          DB_AForcePageViewModel.FullForce_IsChecked = SAForce.AForce.Control.Requested;
          // The two radio buttons are driven from one requested flag, so exactly one is always
          // checked here.
          DB_AForcePageViewModel.ReducedForce_IsChecked = !SAForce.AForce.Control.Requested;
        }
        else
        { 
          // Without consent the modes stay disabled whatever AForce reports; only the checkbox can
          // be used, and only if NForce is active.
          DB_AForcePageViewModel.IAgree_IsEnabled = SAForce.NForce.Active;
          DB_AForcePageViewModel.PerformanceModes_IsEnabled = false;
        }
      }
    }
    #endregion

    #region Action Handlers
    /// <summary>
    /// Handles IAgree checkbox
    /// </summary>
    public void IAgree_Command_Execute(object param)
    { 
     //Update the Model
      if (!SAForce.NForce.Control.Requested)
      { SAForce.NForce.Control.Requested = true;
        // Put stages the changed model and Apply commits it; the request is sent once, since a
        // repeat click finds Requested already true and does nothing.
        Put(SAForce);
        Apply();
      }
    }

    /// <summary>
    /// Handles updates to performance mode
    /// </summary>
    public void FullForce_Command_Execute(object param)
    { 
      //Handle radio buttons
      if (DB_AForcePageViewModel.FullForce_IsChecked)
      { DB_AForcePageViewModel.ReducedForce_IsChecked = false; }
      
      //Update the model
      SAForce.AForce.Control.Requested = DB_AForcePageViewModel.FullForce_IsChecked;
      // The model keeps only the full-mode flag; reduced mode is stored as Requested being false.
      Put(SAForce);
      Apply();
    }

    /// <summary>
    /// Handles updates to performance mode
    /// </summary>
    public void ReducedForce_Command_Execute(object param)
    { 
      //Handle radio buttons
      if (DB_AForcePageViewModel.ReducedForce_IsChecked)
      { DB_AForcePageViewModel.FullForce_IsChecked = false; }

      //Update the model
      SAForce.AForce.Control.Requested = DB_AForcePageViewModel.FullForce_IsChecked;
      // Requested is read from the full-mode flag, which was just cleared above, so checking
      // reduced mode stores false.
      Put(SAForce);
      Apply();
    }
    #endregion
  }
}
