/*
 * Wraps one dashboard menu entry for binding. The constructor copies header and description from a
 * DBMenuItem into display and tooltip text, and wraps the given handler in a RelayCommand. Other
 * properties carry a separator flag, visibility, checked state, persistent names and a nested list
 * of anchor links. Most of them raise a change notification when set. Destroy drops the wrapped
 * item and command and resets text and state fields to their starting values.
 */
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace VELVIVEX.CLI.Component.Dashboard
{
    public class DBMenuItemViewModel : DBViewModel, IViewModel
    {
        /// <summary>
        /// Set to true by DBMenuLineSeperatorViewModel; it stays false for ordinary entries.
        /// </summary>
        private bool isSeparator_ = false;
        public bool isSeparator
        {
            get { return isSeparator_; }
            set
            {
                isSeparator_ = value;
                OnPropertyChanged("isSeparator");
            }
        }

        private bool DBMenuitemIsChecked_;
        private ICommand DBMenuitemCommand_;

        private string PersistentName_;

        public string PersistentName
        {
            get { return PersistentName_; }
            set
            {
                PersistentName_ = value;
                OnPropertyChanged("PersistentName");
            }
        }

        private string ParentPersistentName_;

        public string ParentPersistentName
        {
            get { return ParentPersistentName_; }
            set
            {
                ParentPersistentName_ = value;
                OnPropertyChanged("ParentPersistentName");
            }
        }
        

        #region MVVM Event
        /// <summary>
        /// Fields are reset directly rather than through the properties, so no change notifications
        /// are raised. Visibility returns to true and checked to false, the same values a fresh
        /// instance starts with. AnchorLinks and both persistent names are left untouched.
        /// </summary>
        public override void Destroy()
        {
            DBMenuitem_ = null;
            DBMenuitemDisplayText_ = string.Empty;
            DBMenuitemTooltipText_ = string.Empty;
            DBMenuitemIsVisible_ = true;
            DBMenuitemIsChecked_ = false;
            DBMenuitemCommand_ = null;
        }

        #endregion

        /// <summary>
        /// With a null mItem both texts are empty and DBMenuitem stays null, as for separators. The
        /// command is built in either case around commandHandler.
        /// </summary>
        public DBMenuItemViewModel(string name, DBMenuItem mItem, System.Action<object> commandHandler) : base(name)
        {
            if (mItem != null)
            {
                DBMenuitemDisplayText_ = mItem.Header;
                DBMenuitemTooltipText_ = mItem.Description;
                DBMenuitem_ = mItem;
            }
            else
            {
                DBMenuitemDisplayText_ = string.Empty;
                DBMenuitemTooltipText_ = string.Empty;
            }
            DBMenuitemCommand_ = new RelayCommand(commandHandler);
        }

        private string DBMenuitemDisplayText_ = string.Empty;
        

        private string DBMenuitemTooltipText_ = string.Empty;
        /// <summary>
        /// The setter raises no change notification, neither for this property nor for
        /// DBMenuitemTooltipVisibility, which is derived from it.
        /// </summary>
        public string DBMenuitemTooltipText
        {
            get { return DBMenuitemTooltipText_; }
            set
            {
                DBMenuitemTooltipText_ = value;
            }
        }

        private System.Windows.Visibility DBMenuitemTooltipVisibility_ = System.Windows.Visibility.Collapsed;
        /// <summary>
        /// The getter recomputes from the tooltip text on every read and overwrites the backing
        /// field, so a value given to the setter is replaced on the next read. Example: text "  "
        /// trims to empty and gives Collapsed, "Open" gives Visible, and null gives Collapsed.
        /// </summary>
        public System.Windows.Visibility DBMenuitemTooltipVisibility
        {
            get
            {
                if (null != DBMenuitemTooltipText_ && string.Empty != DBMenuitemTooltipText_.Trim())
                {
                    DBMenuitemTooltipVisibility_ = System.Windows.Visibility.Visible;
                }
                else
                {
                    DBMenuitemTooltipVisibility_ = System.Windows.Visibility.Collapsed;
                }
                return DBMenuitemTooltipVisibility_;
            }
            set
            {
                DBMenuitemTooltipVisibility_ = value;
                OnPropertyChanged("DBMenuitemTooltipVisibility");
            }
        }

        /// <summary>
        /// Like the tooltip text, this setter raises no notification.
        /// </summary>
        public string DBMenuitemDisplayText
        {
            get { return DBMenuitemDisplayText_; }
            set
            {
                DBMenuitemDisplayText_ = value;
            }
        }

        private bool DBMenuitemIsVisible_ = true;
        public bool DBMenuitemIsVisible
        {
            get { return DBMenuitemIsVisible_; }
            set
            {
                DBMenuitemIsVisible_ = value;
                OnPropertyChanged("DBMenuitemIsVisible");
            }
        }
        

        public ICommand DBMenuitemCommand
        {
            get { return DBMenuitemCommand_; }
        }

        private DBMenuItem DBMenuitem_;
        public DBMenuItem DBMenuitem
        {
            get { return DBMenuitem_; }
            set
            {
                DBMenuitem_ = value;
                OnPropertyChanged("DBMenuitem");
            }
        }

        /// <summary>
        /// The notification is raised only when the value actually changes, so setting the same
        /// value twice notifies once.
        /// </summary>
        public bool DBMenuitemIsChecked
        {
            get { return DBMenuitemIsChecked_; }
            set
            {
                if (value != DBMenuitemIsChecked_)
                {
                    DBMenuitemIsChecked_ = value;
                    OnPropertyChanged("DBMenuitemIsChecked");
                }
            }
        }

        private System.Windows.Visibility AnchorLinkVisibility_;
        public System.Windows.Visibility AnchorLinkVisibility
        {
            get { return AnchorLinkVisibility_; }
            set
            {
                AnchorLinkVisibility_ = value;
                OnPropertyChanged("AnchorLinkVisibility");
            }
        }

        /// <summary>
        /// Null until assigned from outside; nothing in this class creates the list.
        /// </summary>
        private ObservableCollection<DBMenuItemViewModel> AnchorLinks_;

        public ObservableCollection<DBMenuItemViewModel> AnchorLinks
        {
            get { return AnchorLinks_; }
            set
            {
                AnchorLinks_ = value;
                OnPropertyChanged("AnchorLinks");
            }
        }
    }
}
