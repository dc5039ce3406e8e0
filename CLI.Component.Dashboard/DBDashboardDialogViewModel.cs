using System.Collections.ObjectModel;

namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// The dashboard's window (DashboardView): its title and the models of the views it holds, the
    /// navigation and the sections of the left and right columns, the search, the Preferences, Profiles and
    /// Hotkeys menus and the aspect area.
    /// </summary>
    public sealed class DBDashboardDialogViewModel : DBViewModel
    {
        private readonly ObservableCollection<DBSectionViewModel> Sections_ = new ObservableCollection<DBSectionViewModel>();
        private DBAspectAreaViewModel AspectArea_;

        public DBDashboardDialogViewModel(string name)
            : base(name)
        {
        }

        public string Title
        {
            get { return Localization.Foundation.Private.Dashboard.CCCTitle; }
        }

        public DBStandardNavigationViewModel Navigation { get; internal set; }
        public DBSearchViewModel Search { get; internal set; }
        public DBPreferencesMenuViewModel Preferences { get; internal set; }
        public DBPreferencesMenuViewModel Profiles { get; internal set; }
        public DBPreferencesMenuViewModel Hotkeys { get; internal set; }

        /// <summary>
        /// One section of menu entries for each section of the tree.
        /// </summary>
        public ObservableCollection<DBSectionViewModel> Sections
        {
            get { return Sections_; }
        }

        public DBAspectAreaViewModel AspectArea
        {
            get { return AspectArea_; }
            internal set { AspectArea_ = value; OnPropertyChanged("AspectArea"); }
        }
    }
}
