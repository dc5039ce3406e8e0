/*
 * Manages the OverDrive5 graphics dashboard pages by handing all page work to one page view model
 * controller, held in a static field that every instance shares. DoShow checks its argument,
 * builds that shared controller on first use and passes the page to it. DoHide passes the page on
 * only if the controller exists. Cleanup destroys the controller and clears the field, so the next
 * DoShow builds a new one. Create calls the shared controller directly, so it must come after a
 * DoShow has built it.
 */
using System.Resources;

using System.Windows.Controls;


using VELVIVEX.LOG;
using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;

using VELVIVEX.CLI.Caste.Graphics.Dashboard;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Dashboard
{
		public class DB_OverDrive5ViewModelController : DB_GraphicsAspectVMController
		{	
				private static readonly string DB_OverDrive5_Page_Dictionary     = 
  	"pack://application:,,,/CLI.Aspect.OverDrive5.Graphics.Dashboard;component/Dictionaries/DB_OverDrive5PageDictionary.xaml";
  	
  	  private static readonly string DB_OverDrive5_Selector_Dictionary = 
  "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";
			
	      /// <summary>
	      /// Static, so its lifetime spans every instance of this class and is ended only by
	      /// Cleanup.
	      /// </summary>
	      private static DB_OverDrive5PageViewModelController DB_OverDrive5PageViewModelController = null;

	      internal DB_OverDrive5ViewModelController(string name)
	          : base(name)
	      {
	      }

	      /// <summary>
	      /// Does nothing, so destroying one instance leaves the shared page controller alive.
	      /// </summary>
	      protected override void DoDestroy()
				{
				}
				
				internal static void Cleanup()
				{
						if (DB_OverDrive5PageViewModelController!=null)
						{
							// Destroyed before the field is cleared, so the next DoShow constructs
							// a fresh controller.
							DB_OverDrive5PageViewModelController.Destroy();
							DB_OverDrive5PageViewModelController=null;
						}
				}
						
				protected override void DoShowSelectorInvoker(
  	       IDBTreePage pageToShow,
  	       IDBTreePage pageToHide)
  	{
				base.DoShowSelectorInvoker(pageToShow, pageToHide);
  	}
  	
  	protected override void DoHideSelectorInvoker(
  	       IDBTreePage pageToShow,
  	       IDBTreePage pageToHide)
  	{
				base.DoHideSelectorInvoker(pageToHide, pageToShow);			
  	}

  	protected override void DoShow(IDBTreePage pageToShow)
  	{
      // Checked before the lazy creation, so a null page never causes the shared controller to be
      // built.
      if(pageToShow == null)
        LogMessages.ReportNullArgumentAndThrowException("pageToShow");

      // Initialize the Pages view model controller, if necessary     
      if(DB_OverDrive5PageViewModelController == null)
      	{
           // Built with the InstanceName of whichever instance shows a page first, and every later
           // instance reuses it.
           DB_OverDrive5PageViewModelController = new 
					 DB_OverDrive5PageViewModelController(InstanceName);
         }

      // Show the page
      DB_OverDrive5PageViewModelController.Show(pageToShow);
  	}

  	protected override void DoHide(IDBTreePage pageToHide)
  	{
      if(pageToHide == null)
        LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            
      // A Hide that arrives before any Show finds no controller and is ignored.
      if(DB_OverDrive5PageViewModelController != null)
      {
        DB_OverDrive5PageViewModelController.Hide(pageToHide);
      }
  	}

  	public override DBPageViewModel Create()
  	{
      return DB_OverDrive5PageViewModelController.Create();
  	}
		}
}
