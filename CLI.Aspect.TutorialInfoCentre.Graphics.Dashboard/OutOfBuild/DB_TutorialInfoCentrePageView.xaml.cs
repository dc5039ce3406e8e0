#region USING

using System.Windows.Controls;

#endregion USING

namespace VELVIVEX.CLI.Aspect.TutorialInfoCentre.Graphics.Dashboard
{
	/// <summary>
	/// Interaction logic for DB_TutorialInfoCentrePageView.xaml
	/// </summary>
	public partial class DB_TutorialInfoCentrePageView : UserControl
	{
		#region CONSTRUCTORS
		public DB_TutorialInfoCentrePageView()
		{

			// Binding to InfoCollection relies on the DataContext supplied by the dashboard.
			InitializeComponent();

			return;
		}   //  public DB_TutorialInfoCentrePageView()

		#endregion CONSTRUCTORS

	}	//	public partial class DB_TutorialInfoCentrePageView : UserControl
}	//	namespace VELVIVEX.CLI.Aspect.TutorialInfoCentre.Graphics.Dashboard
