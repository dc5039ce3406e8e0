/*
 * Page view-model for the application-profile dashboard page. It exposes the list of applications
 * (AppProfileAppViewModel), the per-GPU panels for the chosen application
 * (AppProfileGPUViewModel), the selected application, three commands, and the state of the
 * no-profile message and the profile controls. Every property is a stored field that raises a
 * change notification when assigned. This class creates no commands and fills no collections; all
 * of these values are supplied by code outside it.
 */
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.LOG.Foundation;
using System.Windows;
using System.Windows.Input;
using System.Windows.Documents;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    public class DB_AppProfilePageViewModel : DBPageViewModel
    {
        /// <summary>
        /// Both collections start empty rather than null. Replacing one raises AppCollection or
        /// AppInfo, while item changes inside a collection are reported by ObservableCollection.
        /// </summary>
        public ObservableCollection<AppProfileAppViewModel> AppCollection
        {
            get
            {
                return appCollection;
            }
            set
            {
                appCollection = value;
                OnPropertyChanged("AppCollection");
            }
        }

        private ObservableCollection<AppProfileAppViewModel> appCollection = new ObservableCollection<AppProfileAppViewModel>();

        public ObservableCollection<AppProfileGPUViewModel> AppInfo
        {
            get
            {
                return appInfo;
            }
            set
            {
                appInfo = value;
                OnPropertyChanged("AppInfo");
            }
        }

        private ObservableCollection<AppProfileGPUViewModel> appInfo = new ObservableCollection<AppProfileGPUViewModel>();

        /// <summary>
        /// Assigning SelectedApp only stores the value and notifies. It does not refresh AppInfo.
        /// </summary>
        public AppProfileAppViewModel SelectedApp
        {
            get
            {
                return selectedApp;
            }
            set
            {
                selectedApp = value;
                OnPropertyChanged("SelectedApp");
            }
        }

        /// <summary>
        /// All three command properties start null until they are assigned. The class never invokes
        /// them itself.
        /// </summary>
        public ICommand AppListBoxSelectionChangedCommand
        {
            get
            {
                return AppListBoxSelectionChangedCommand_;
            }
            set
            {
                AppListBoxSelectionChangedCommand_ = value;
                OnPropertyChanged("AppListBoxSelectionChangedCommand");
            }
        }


        public ICommand RemoveButtonCommand
        {
            get
            {
                return RemoveButtonCommand_;
            }
            set
            {
                RemoveButtonCommand_ = value;
                OnPropertyChanged("RemoveButtonCommand");
            }
        }

        public ICommand LoadButtonCommand
        {
            get
            {
                return LoadButtonCommand_;
            }
            set
            {
                LoadButtonCommand_ = value;
                OnPropertyChanged("LoadButtonCommand");
            }
        }

        /// <summary>
        /// This is a plain List, so adding or removing inlines after assignment raises no
        /// notification. Only assigning a new list is announced.
        /// </summary>
        public List<Inline> NoProfileMessage
        {
            get
            {
                return NoProfileMessage_;
            }
            set
            {
                NoProfileMessage_ = value;
                OnPropertyChanged("NoProfileMessage");
            }
        }

        public Visibility NoProfileMessageVisibility
        {
            get
            {
                return NoProfileMessageVisibility_;
            }
            set
            {
                NoProfileMessageVisibility_ = value;
                OnPropertyChanged("NoProfileMessageVisibility");
            }
        }


        public Visibility ProfileControlVisibility
        {
            get
            {
                return ProfileControlVisibility_;
            }
            set
            {
                ProfileControlVisibility_ = value;
                OnPropertyChanged("ProfileControlVisibility");
            }
        }

        public string UseAsCurrentButtonTooltip
        {
            get
            {
                return UseAsCurrentButtonTooltip_;
            }
            set
            {
                UseAsCurrentButtonTooltip_ = value;
                OnPropertyChanged("UseAsCurrentButtonTooltip");
            }
        }

        /// <summary>
        /// The internal constructor limits creation to this assembly and passes the view-model's
        /// name to DBPageViewModel.
        /// </summary>
        internal DB_AppProfilePageViewModel() : base("DB_AppProfilePageViewModel")
        {
        }

        public sealed override void Destroy()
        {

        }

        private AppProfileAppViewModel selectedApp;
        private ICommand AppListBoxSelectionChangedCommand_;
        private ICommand RemoveButtonCommand_;
        private ICommand LoadButtonCommand_;
        private List<Inline> NoProfileMessage_;
        /// <summary>
        /// The message starts Collapsed. ProfileControlVisibility keeps the enum default, Visible,
        /// so the page opens showing the profile controls.
        /// </summary>
        private Visibility NoProfileMessageVisibility_ = Visibility.Collapsed;
        private Visibility ProfileControlVisibility_;
        private string UseAsCurrentButtonTooltip_ = string.Empty;
    }
}
