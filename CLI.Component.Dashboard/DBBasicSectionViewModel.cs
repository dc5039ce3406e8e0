/*
 * A dashboard section that holds an observable list of child view models for binding and tears
 * them down on Destroy. The constructor creates the list. The MenuItems property can swap it for
 * another list and raises a change notification. Destroy empties the list and drops it.
 */
using System.Collections.ObjectModel;
using System.Windows.Controls;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Component.Dashboard
{
    public class DBBasicSectionViewModel : DBSectionViewModel
    {
        protected ObservableCollection<DBViewModel> MenuItems_; 
        public ObservableCollection<DBViewModel> MenuItems
        {
            get { return MenuItems_; }
            set
            {
                MenuItems_ = value;
                OnPropertyChanged("MenuItems");
            }
        }

        public DBBasicSectionViewModel(string name) : base(name)
        {
             InternalConstructor();
        }

        private void InternalConstructor()
        {
            MenuItems_ = new ObservableCollection<DBViewModel>();
        }

        /// <summary>
        /// Each entry is cast to DBMenuItemViewModel before its Destroy is called. The field is
        /// then set to null, so a repeated call skips the loop.
        /// </summary>
        public override void Destroy()
        {
            if (MenuItems_ != null)
            {
                foreach (var item in MenuItems_)
                {
                    ((DBMenuItemViewModel)item).Destroy();
                }
                MenuItems_.Clear();
                MenuItems_ = null;
            }
        }
    }
}
