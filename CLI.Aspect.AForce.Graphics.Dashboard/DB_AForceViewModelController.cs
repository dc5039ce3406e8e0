using System.Windows;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Aspect.AForce.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.AForce.Graphics.Dashboard
{
  /// <summary>
  /// Defines interactions between the UI (e.g., DB_XXXPage) and DB utilities
  /// </summary>
  public class DB_AForceViewModelController : DB_GraphicsAspectVMController
  {
    #region Keys
    #region ResourceDictionary
    /// <summary>
    /// The page resource dictionary
    /// </summary>
    private static readonly string DB_AForce_Page_Dictionary = "pack://application:,,,/CLI.Aspect.AForce.Graphics.Dashboard;component/Dictionaries/DB_AForcePageDictionary.xaml";

    /// <summary>
    /// The selector resource dictionary
    /// </summary>
    private static readonly string DB_AForce_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";
    #endregion
    #endregion

    #region Members
    /// <summary>
    /// The Settings Page ViewModel Controller
    /// </summary>
    private static DB_AForcePageViewModelController DB_AForcePageViewModelController = null;

    #endregion

    #region Framework overrides

    /// <summary>
    /// Override for destroy operations
    /// </summary>
    protected override void DoDestroy()
    {
    }

    /// <summary>
    /// Invoked when the treepage is to be shown from one to another
    /// </summary>
    protected override void DoShowSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
    {
      // Arguments pass straight through in the same order they arrived.
      base.DoShowSelectorInvoker(pageToShow, pageToHide);
    }

    /// <summary>
    /// Invoked when the treepage is to be hidden for another to be shown in its place
    /// </summary>
    protected override void DoHideSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
    {
      // The base receives the page to hide first and the page to show second, the reverse of this
      // method's own parameter order.
      base.DoHideSelectorInvoker(pageToHide, pageToShow);
    }

    #region Pages/Overlays

    /// <summary>
    /// Adds to the framework or dashboard whatever linkages necessary
    /// </summary>
    protected override void DoShow(IDBTreePage pageToShow)
    {
      //Remove references to null
      if (pageToShow == null)
      { LogMessages.ReportNullArgumentAndThrowException("pageToShow"); }

      //Ensure the Controller is instantiated
      if (DB_AForcePageViewModelController == null)
      { DB_AForcePageViewModelController = new DB_AForcePageViewModelController(InstanceName); }

      //Call down to actually do the show processing.
      DB_AForcePageViewModelController.Show(pageToShow);
    }


    /// <summary>
    /// Cleans up anything put into the UI framework
    /// </summary>
    protected override void DoHide(IDBTreePage pageToHide)
    {
      //Remove references to null
      if (pageToHide == null)
      { LogMessages.ReportNullArgumentAndThrowException("pageToHide");  }

      //Call down to actually do the hide processing. Only necessary if hasn't been removed already
      if (DB_AForcePageViewModelController != null)
      { DB_AForcePageViewModelController.Hide(pageToHide); }
    }

    /// <summary>
    /// Returns the prototype page content.
    /// </summary>
    public override DBPageViewModel Create()
    {
      // Relies on the static page controller already existing, which DoShow creates; before any
      // show it is still null.
      return DB_AForcePageViewModelController.Create();
    }

    /// <summary>
    /// Tears down all created linkages.
    /// </summary>
    internal static void Cleanup()
    {
      //Remove the page data context and other artifacts
      if (DB_AForcePageViewModelController != null)
      {
        // The page controller is static and shared by every instance of this class, so this
        // destroys it for all of them; the next DoShow builds a new one.
        DB_AForcePageViewModelController.Destroy();
        // Clearing the field lets DoHide skip its call and DoShow create a fresh controller.
        DB_AForcePageViewModelController = null;
      }
    }
    #endregion

    #endregion

  }
}
