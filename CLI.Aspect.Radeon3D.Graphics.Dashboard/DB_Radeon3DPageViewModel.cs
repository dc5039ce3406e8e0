/*
 * Page view-model for the 3D graphics settings page. It holds the application list, the
 * global-settings entries, the feature groups, the CrossFire mode, the button commands and button
 * visibilities, and which entry is selected. Selection is kept in three fields: choosing an
 * application clears the global choice and the reverse, and SelectedSettings always holds
 * whichever was chosen last. Features and CrossFireMode refresh existing instances in place when
 * they can, so bound controls keep their objects.
 */
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using System.Windows;
using System.Windows.Input;
using System.Collections.ObjectModel;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    public class DB_Radeon3DPageViewModel : DBPageViewModel
    {
        /// <summary>
        /// The four command properties start null and are assigned from outside. This class stores
        /// and announces them but never invokes them.
        /// </summary>
        public ICommand SaveButtonCommand
        {
            get
            {
                return SaveButtonCommand_;
            }
            set
            {
                SaveButtonCommand_ = value;
                OnPropertyChanged("SaveButtonCommand");
            }
        }


        public ICommand AppListSelectionChangedCommand
        {
            get
            {
                return AppListSelectionChangedCommand_;
            }
            set
            {
                AppListSelectionChangedCommand_ = value;
                OnPropertyChanged("AppListSelectionChangedCommand");
            }
        }

        public ICommand AppSettingChangedCommand
        {
            get
            {
                return AppSettingChangedCommand_;
            }
            set
            {
                AppSettingChangedCommand_ = value;
                OnPropertyChanged("AppSettingChangedCommand");
            }
        }


        public ICommand CreateAppButtonCommand
        {
            get
            {
                return CreateAppButtonCommand_;
            }
            set
            {
                CreateAppButtonCommand_ = value;
                OnPropertyChanged("CreateAppButtonCommand");
            }
        }

        /// <summary>
        /// All three button visibilities start Collapsed (see their fields). Code outside this
        /// class must set them to show a button.
        /// </summary>
        public Visibility SaveButtonVisibility
        {
            get
            {
                return SaveButtonVisibility_;
            }
            set
            {
                SaveButtonVisibility_ = value;
                OnPropertyChanged("SaveButtonVisibility");
            }
        }

        public Visibility DeleteButtonVisibility
        {
            get
            {
                return DeleteButtonVisibility_;
            }
            set
            {
                DeleteButtonVisibility_ = value;
                OnPropertyChanged("DeleteButtonVisibility");
            }
        }


        public Visibility UseAsCurrentButtonVisibility
        {
            get
            {
                return UseAsCurrentButtonVisibility_;
            }
            set
            {
                UseAsCurrentButtonVisibility_ = value;
                OnPropertyChanged("UseAsCurrentButtonVisibility");
            }
        }

        public ObservableCollection<Radeon3DAppViewModel> AppCollection
        {
            get
            {
                return AppCollection_;
            }
            set
            {
                AppCollection_ = value;
                OnPropertyChanged("AppCollection");
            }
        }

        public ObservableCollection<Radeon3DAppViewModel> GlobalSettings
        {
            get
            {
                return GlobalSettings_;
            }
            set
            {
                GlobalSettings_ = value;
                OnPropertyChanged("GlobalSettings");
            }
        }

        /// <summary>
        /// When the current and incoming collections are both non-null and have the same count,
        /// each existing feature copies the incoming feature at the same index, and the collection
        /// instance is kept. For example, 3 current and 3 incoming features means three Copy calls,
        /// while 3 current and 4 incoming replaces the reference. A notification is raised in both
        /// cases.
        /// </summary>
        public ObservableCollection<Radeon3DFeatureViewModel> Features
        {
            get
            {
                return Features_;
            }
            set
            {
                if ((null != this.Features_) && (null != value) && (this.Features_.Count == value.Count))
                {
                    for (int featureIndex = 0; featureIndex < Features_.Count; featureIndex++)
                    {
                        Features_[featureIndex].Copy(value[featureIndex]);
                    }
                }
                else
                {
                    Features_ = value;
                }
                OnPropertyChanged("Features");
            }
        }

        /// <summary>
        /// The first assignment, or any assignment made while the field is null, stores the given
        /// instance. Every later assignment copies the value into that same instance instead of
        /// replacing it.
        /// </summary>
        public Radeon3DCrossFireViewModel CrossFireMode
        {
            get
            {
                return CrossFireMode_;
            }
            set
            {
                if (null == this.CrossFireMode_)
                {
                    CrossFireMode_ = value;
                }
                else
                {
                    CrossFireMode_.Copy(value);
                }
                OnPropertyChanged("CrossFireMode");
            }
        }

        public Radeon3DAppViewModel SelectedApp
        {
            get
            {
                return SelectedApp_;
            }
            // Selecting an application clears SelectedGlobal and points SelectedSettings at the
            // same entry. Both selection properties are announced so that the two bound lists stay
            // exclusive.
            set
            {
                SelectedApp_ = value;
                SelectedGlobal_ = null;
                SelectedSettings_ = value;
                OnPropertyChanged("SelectedApp");
                OnPropertyChanged("SelectedGlobal");
            }
        }

        public Radeon3DAppViewModel SelectedGlobal
        {
            get
            {
                return SelectedGlobal_;
            }
            // This mirrors SelectedApp: SelectedApp is cleared and SelectedSettings follows the
            // chosen global entry.
            set
            {
                SelectedApp_ = null;
                SelectedGlobal_ = value;
                SelectedSettings_ = value;
                OnPropertyChanged("SelectedApp");
                OnPropertyChanged("SelectedGlobal");
            }
        }

        /// <summary>
        /// This property is read-only and raises no notification of its own. It changes only
        /// through the SelectedApp and SelectedGlobal setters.
        /// </summary>
        public Radeon3DAppViewModel SelectedSettings
        {
            get
            {
                return SelectedSettings_;
            }
        }

        internal DB_Radeon3DPageViewModel() : base("DB_Radeon3DPageViewModel")
        {
        }

        /// <summary>
        /// Destroy is sealed and empty, so subclasses cannot add teardown here.
        /// </summary>
        public sealed override void Destroy()
        {

        }

        private ICommand SaveButtonCommand_;
        private ICommand AppListSelectionChangedCommand_;
        private ICommand AppSettingChangedCommand_;
        private ICommand CreateAppButtonCommand_;
        private Visibility SaveButtonVisibility_ = Visibility.Collapsed;
        private Visibility DeleteButtonVisibility_ = Visibility.Collapsed;
        private Visibility UseAsCurrentButtonVisibility_ = Visibility.Collapsed;      
        private ObservableCollection<Radeon3DAppViewModel> AppCollection_ = new ObservableCollection<Radeon3DAppViewModel>();
        private ObservableCollection<Radeon3DAppViewModel> GlobalSettings_ = new ObservableCollection<Radeon3DAppViewModel>();
        private ObservableCollection<Radeon3DFeatureViewModel> Features_ = new ObservableCollection<Radeon3DFeatureViewModel>();
        private Radeon3DCrossFireViewModel CrossFireMode_;
        private Radeon3DAppViewModel SelectedApp_;
        private Radeon3DAppViewModel SelectedGlobal_;
        private Radeon3DAppViewModel SelectedSettings_;

    }
}
