/*
 * Connects the LanviNex page to the graphics dashboard's selector and holds one page controller in
 * a static field, so every instance shares it. DoShow or Create constructs that controller on
 * first use, DoShow and DoHide forward to its Show and Hide, and the static Cleanup destroys it
 * and clears the field so the next use creates a new one.
 */
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.LanviNex.Graphics.Dashboard
{
   public class DB_LanviNexViewModelController: DB_GraphicsAspectVMController
   {
      /// <summary>
      /// Pack URIs of the page and selector resource dictionaries.
      /// </summary>
      private static readonly string DB_LanviNex_Page_Dictionary = @"pack://application:,,,/CLI.Aspect.LanviNex.Graphics.Dashboard;component/Dictionaries/DB_LanviNexPageDictionary.xaml";
      private static readonly string DB_LanviNex_Selector_Dictionary = @"pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

      /// <summary>
      /// Static, so every instance of this class uses the same page controller.
      /// </summary>
      private static DB_LanviNexPageViewModelController DB_LanviNexPageViewModelController = null;   

      internal DB_LanviNexViewModelController(string name)
         : base(name)
      {
      }

      protected override void DoShowSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
      {
         base.DoShowSelectorInvoker(pageToShow, pageToHide);
      }

      protected override void DoHideSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
      {
         // Passes the pages to the base in the order received.
         base.DoHideSelectorInvoker(pageToShow, pageToHide);
      }

      protected override void DoShow(IDBTreePage pageToShow)
      {
         if (null == pageToShow) LogMessages.ReportNullArgumentAndThrowException("pageToShow");

         if (DB_LanviNexPageViewModelController == null)
         {
            // The shared controller takes the InstanceName of whichever instance creates it first.
            DB_LanviNexPageViewModelController = new DB_LanviNexPageViewModelController(InstanceName);
         }

         DB_LanviNexPageViewModelController.Show(pageToShow);
      }

      protected override void DoHide(IDBTreePage pageToHide)
      {
         if (null == pageToHide) LogMessages.ReportNullArgumentAndThrowException("pageToHide");

         // A hide before any show, or after Cleanup, does nothing.
         if (DB_LanviNexPageViewModelController != null)
         {
            DB_LanviNexPageViewModelController.Hide(pageToHide);
         }
      }

      /// <summary>
      /// The shared page controller is left alone here; only Cleanup destroys it.
      /// </summary>
      protected override void DoDestroy()
      {
      }

      internal static new void Cleanup()
      {
         if (DB_LanviNexPageViewModelController != null)
         {
            DB_LanviNexPageViewModelController.Destroy();
            DB_LanviNexPageViewModelController = null;
         }
      }
      
      public override DBPageViewModel Create()
      {
         // Calls Create on the shared page controller, creating it first if no DoShow has done so
         // yet or Cleanup has reset it.
         if (DB_LanviNexPageViewModelController == null)
         {
            DB_LanviNexPageViewModelController = new DB_LanviNexPageViewModelController(InstanceName);
         }

         return DB_LanviNexPageViewModelController.Create();
      }
   }
}
