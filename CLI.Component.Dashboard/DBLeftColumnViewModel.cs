using System.Collections.ObjectModel;
using System.Windows;
namespace VELVIVEX.CLI.Component.Dashboard {
#pragma warning disable 1591
	/// <summary>
	/// View model of the dashboard's left column, holding its sections.
	/// </summary>
	public sealed class DBLeftColumnViewModel : DBViewModel {
		private bool _isCollapsed = false;
		private bool _isAdvancedMode = false;
		private Visibility _leftColumnVisibility;
		private readonly ObservableCollection<DBSectionViewModel> sections_;
		/// <summary>
		/// Static sections are kept in a separate collection from the movable ones, so the view can
		/// bind each list on its own.
		/// </summary>
		private readonly ObservableCollection<DBSectionViewModel> staticSections_;

		#region "Properties"
		public bool IsCollapsed {
			get { return _isCollapsed; }
			set { _isCollapsed = value; OnPropertyChanged("IsCollapsed"); }
		}
		public bool IsAdvancedMode {
			get { return _isAdvancedMode; }
			set { _isAdvancedMode = value; OnPropertyChanged("IsAdvancedMode"); }
		}
		public Visibility LeftColumnVisibility {
			get { return _leftColumnVisibility; }
			set { _leftColumnVisibility = value; OnPropertyChanged("LeftColumnVisibility"); }
		}
		/// <summary>
		/// Cosmetic on demand in and out sections.
		/// </summary>
		public ObservableCollection<DBSectionViewModel> Sections { get { return sections_; } }
		/// <summary>
		/// The active fixed section that won't move around like the other ones.
		/// </summary>
		public ObservableCollection<DBSectionViewModel> StaticSections { get { return staticSections_; } }
		#endregion "Properties"

		public DBLeftColumnViewModel(string name) : base(name) {
			sections_ = new ObservableCollection<DBSectionViewModel>();
			staticSections_ = new ObservableCollection<DBSectionViewModel>();
			// The field is already false from its initializer, so this assignment does not change
			// the starting state.
			_isCollapsed = false;
		}

		public override void Destroy() {
		}
	}
#pragma warning restore 1591
}
