/*
 * Holds the Preferences menu's bindable state; each setter stores its value and raises a change
 * notification named after the property, even when the value is the same.
 */
using System.Collections.ObjectModel;

namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// The Preferences menu (DBPreferencesMenuView): its header, its entries (MenuBuilder) and whether the
    /// dashboard stays on top of other windows.
    /// </summary>
    public class DBPreferencesMenuViewModel : DBViewModel
    {
        private string DBMenuHeaderText_;
        private ObservableCollection<DBMenuItemViewModel> DBMenuItemsVM_;
        private bool IsTopmost_;

        public DBPreferencesMenuViewModel(string name)
            : base(name)
        {
        }

        public string DBMenuHeaderText
        {
            get { return DBMenuHeaderText_; }
            set { DBMenuHeaderText_ = value; OnPropertyChanged("DBMenuHeaderText"); }
        }

        /// <summary>
        /// Null until assigned. The controller's Always On Top handler checks for null before
        /// walking it to check the clicked entry. Adding entries raises only the collection's own
        /// events, not this property's notification.
        /// </summary>
        public ObservableCollection<DBMenuItemViewModel> DBMenuItemsVM
        {
            get { return DBMenuItemsVM_; }
            set { DBMenuItemsVM_ = value; OnPropertyChanged("DBMenuItemsVM"); }
        }

        public bool IsTopmost
        {
            get { return IsTopmost_; }
            set { IsTopmost_ = value; OnPropertyChanged("IsTopmost"); }
        }
    }
}
