/*
 * Keeps a collection of display view models and two commands for a display selector. MouseLeave
 * runs the action passed to the constructor. Identify fills each display's DisplaySurfaceIndex
 * from its tree page, then builds an IdentifyWPFWindow over the same collection. The collection
 * starts empty, and callers add displays to it or replace it through Displays.
 */
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

using System;
using System.Windows.Input;
using System.Collections.ObjectModel;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
    public sealed class DB_GraphicsDSPViewModel : DBSelectorViewModel
    {
        #region vars
        private ObservableCollection<DB_GraphicsDisplayViewModel> Displays_;
        private ICommand MouseLeave_;
        #endregion

        #region commands
        private ICommand Identify_;
        public ICommand Identify
        {
            get { return Identify_; }
            set
            {
                Identify_ = value;
            }
        }
        public ICommand MouseLeave
        {
            get { return MouseLeave_; }
            set
            {
                MouseLeave_ = value;
            }
        }

        #endregion

        #region accessors
        public ObservableCollection<DB_GraphicsDisplayViewModel> Displays
        {
            get { return Displays_; }
            set
            {
                // Assigning the same collection reference skips the notification, and adding items
                // to the collection does not go through this setter.
                if (value != Displays_)
                {
                    Displays_ = value;
                    OnPropertyChanged("Displays");
                }
            }
        }
        #endregion

        public DB_GraphicsDSPViewModel(string name, Action<Object> displaySelectedAction)
            : base(name)
        {
            Displays_ = new ObservableCollection<DB_GraphicsDisplayViewModel>();
            MouseLeave_ = new RelayCommand(displaySelectedAction);
            Identify_ = new RelayCommand(displaysIdentifiedAction);
        }

        private void displaysIdentifiedAction(Object param)
        {
            foreach (DB_GraphicsDisplayViewModel _dm in Displays_)
            {
                // Each display needs a tree page whose aspect is an HAspect. Otherwise the cast
                // throws InvalidCastException and the displays not yet reached keep their old
                // index.
                _dm.DisplaySurfaceIndex = ((HAspect)_dm.IDBTreePage.IDBAspect).Adapter.SAdapter.SurfaceIndex.ToString();
            }

            IdentifyWPFWindow _dw = new IdentifyWPFWindow(Displays_);
        }
    }
}
