using System.Collections.ObjectModel;
using System.Windows.Input;
using VELVIVEX.CLI.Component.Client.Shared.Private;

namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// The search box (DBSearchView) and its results (DBLeftColumnSearchResultsMenuView): the text typed,
    /// the pages it found, and the command that opens one of them.
    /// </summary>
    public class DBSearchViewModel : DBViewModel
    {
        private string SearchString_ = string.Empty;
        private bool NoResults_;
        private readonly ObservableCollection<KeywordDataObject> Results_ = new ObservableCollection<KeywordDataObject>();
        private readonly ICommand NavigateCommand_;

        public DBSearchViewModel(string name)
            : base(name)
        {
            NavigateCommand_ = new RelayCommand<KeywordDataObject>(ItemClicked);
        }

        /// <summary>
        /// The text of the search box; the controller searches the tree for it.
        /// </summary>
        public string SearchString
        {
            get { return SearchString_; }
            set
            {
                SearchString_ = value;
                OnPropertyChanged("SearchString");
                IDBSearchVMController controller = ViewModelController as IDBSearchVMController;
                if (null != controller)
                {
                    controller.SearchString = value;
                }
            }
        }

        public ObservableCollection<KeywordDataObject> Results
        {
            get { return Results_; }
        }

        /// <summary>
        /// True when text was typed and no page matches it.
        /// </summary>
        public bool NoResults
        {
            get { return NoResults_; }
            set { NoResults_ = value; OnPropertyChanged("NoResults"); }
        }

        public ICommand NavigateCommand
        {
            get { return NavigateCommand_; }
        }

        /// <summary>
        /// A result is opened the way a menu entry is: through the menu-item click service.
        /// </summary>
        private void ItemClicked(KeywordDataObject item)
        {
            ServiceLocator.Instance.GetService<IMenuItemEvent>().MenuItemClick(new DBMenuItem { Header = item.DisplayTitle, Tag = item.TreeLocation });
        }
    }
}
