#region USING

using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

using System.Collections.ObjectModel;
using VELVIVEX.CLI.Foundation.Client.Controls;

#endregion USING

namespace VELVIVEX.CLI.Aspect.TutorialInfoCentre.Graphics.Dashboard
{
	#region CLASS - DB_TutorialInfoCentrePageViewModel

	/// <summary>
	/// View model bound by the page view. The list view table binds to InfoCollection.
	/// </summary>
	public class DB_TutorialInfoCentrePageViewModel : DBPageViewModel
	{
        //Observable Collection for Tutorial Information Central Windows which stores Client Machine system Specification.
		ObservableCollection<RowViewModel> InfoCollection_ = new ObservableCollection<RowViewModel>();
		public ObservableCollection<RowViewModel> InfoCollection
		{
			get
			{
				return InfoCollection_;
			}
			set
			{
				// Replacing the collection raises a change notification, but rows added to the
				// existing collection notify through the collection itself.
				InfoCollection_ = value;
				OnPropertyChanged("InfoCollection");
			}
		}

		#region CONSTRUCTORS

		internal DB_TutorialInfoCentrePageViewModel(string name) : base(name)
		{
		}	//	internal DB_TutorialInfoCentrePageViewModel (string name)

		#endregion CONSTRUCTORS

		#region PUBLIC METHODS

		public sealed override void Destroy()
		{
		}	//	public sealed override void Destroy()

		#endregion PUBLIC METHODS

	}	//	public class DB_TutorialInfoCentrePageViewModel : DBPageViewModel
	#endregion CLASS - DB_TutorialInfoCentrePageViewModel

}	//	namespace VELVIVEX.CLI.Aspect.TutorialInfoCentre.Graphics.Dashboard
