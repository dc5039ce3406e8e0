/*
 * A related-links entry with a title, description, persistent name and tree location. Its
 * NavigateCommand passes the clicked entry to ItemClicked. ItemClicked puts that entry's Location
 * into the Tag of a new DBMenuItem and hands it to the IMenuItemEvent service obtained from the
 * service locator.
 */
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using System.Windows.Input;

namespace VELVIVEX.CLI.Component.Dashboard
{
    public sealed class DBRelatedNodeViewModel : DBViewModel
    {
        private ICommand NavigateCommand_;
        private string PersistentName_;

        public DBRelatedNodeViewModel(string name) : base(name)
        {
            // The typed command hands its parameter to ItemClicked, so the entry whose Location is
            // used comes from the binding's command parameter rather than from this instance.
            NavigateCommand_ = new RelayCommand<DBRelatedNodeViewModel>(ItemClicked);
        }

        public ICommand NavigateCommand
        {
            get { return NavigateCommand_; }
        }

        public IDBTreeLocation Location { get; set; }

        public string PersistentName
        {
            get { return PersistentName_; }
            set
            {
                PersistentName_ = value;
                OnPropertyChanged("PersistentName");
            }
        }

        private string Title_ = string.Empty;
        public string Title
        {
            get { return Title_; }
            set
            {
                // Title and Description raise their notifications only on a real change.
                if (value != Title_)
                {
                    Title_ = value;
                    OnPropertyChanged("Title");
                }
            }
        }

        private string Description_ = string.Empty;
        public string Description
        {
            get { return Description_; }
            set
            {
                if (value != Description_)
                {
                    Description_ = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        #region event Handlers

        /// <summary>
        /// Only Tag is filled in on the DBMenuItem, so header and description stay at their
        /// defaults.
        /// </summary>
        private void ItemClicked(DBRelatedNodeViewModel item)
        {
            ServiceLocator.Instance.GetService<IMenuItemEvent>().MenuItemClick(new DBMenuItem { Tag = item.Location });

        }

        #endregion
    }
}
