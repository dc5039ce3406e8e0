/*
 * Holds the bindable state of the multi-GPU mode section: display texts, a search text, two API
 * filter flags, five commands, the built-in profile list with its selection, several visibility
 * flags and a nested Radeon3DFeatureViewModel. Each setter stores the value and raises a change
 * notice under the property's own name, even when the value is unchanged. Copy moves a whole new
 * state into an existing instance through those setters, so every bound property is refreshed
 * while the UI keeps the same object. CrossFireVisibility has no field; it is recomputed from the
 * nested group whenever a notice for it is raised.
 */
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.LOG.Foundation;
using System.Windows;
using System.Windows.Input;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using System.Collections.ObjectModel;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    /// <summary>
    /// The multi-GPU mode section: mode text, a search box, DirectX and OpenGL filters, the list of
    /// built-in game profiles and a nested feature group.
    /// </summary>
    public class Radeon3DCrossFireViewModel : BaseViewModel
    {
        /// <summary>
        /// The string passed to OnPropertyChanged is the property's name, so renaming a property
        /// means changing its string too.
        /// </summary>
        public string CrossFireModeText
        {
            get
            {
                return CrossFireModeText_;
            }
            set
            {
                CrossFireModeText_ = value;
                OnPropertyChanged("CrossFireModeText");
            }
        }

        public string CrossFireText
        {
            get
            {
                return CrossFireText_;
            }
            set
            {
                CrossFireText_ = value;
                OnPropertyChanged("CrossFireText");
            }
        }

        /// <summary>
        /// Backed by a field that starts as "", so readers get an empty string before any input,
        /// never null.
        /// </summary>
        public string SearchText
        {
            get
            {
                return SearchText_;
            }
            set
            {
                SearchText_ = value;
                OnPropertyChanged("SearchText");
            }
        }

        /// <summary>
        /// The setter only stores the flag and raises its notice; it does not touch BuiltInApps.
        /// </summary>
        public bool DirectXChecked
        {
            get
            {
                return DirectXChecked_;
            }
            set
            {
                DirectXChecked_ = value;
                OnPropertyChanged("DirectXChecked");
            }
        }

        public bool OpenGLChecked
        {
            get
            {
                return OpenGLChecked_;
            }
            set
            {
                OpenGLChecked_ = value;
                OnPropertyChanged("OpenGLChecked");
            }
        }

        /// <summary>
        /// Commands are plain settable properties. After a Copy, this instance holds the same
        /// command objects as the source.
        /// </summary>
        public ICommand CrossFireSettingChangedCommand
        {
            get
            {
                return CrossFireSettingChangedCommand_;
            }
            set
            {
                CrossFireSettingChangedCommand_ = value;
                OnPropertyChanged("CrossFireSettingChangedCommand");
            }
        }

        public ICommand CrossFireProfileChangedCommand
        {
            get
            {
                return CrossFireProfileChangedCommand_;
            }
            set
            {
                CrossFireProfileChangedCommand_ = value;
                OnPropertyChanged("CrossFireProfileChangedCommand");
            }
        }

        public ICommand CrossFireTextChangedCommand
        {
            get
            {
                return CrossFireTextChangedCommand_;
            }
            set
            {
                CrossFireTextChangedCommand_ = value;
                OnPropertyChanged("CrossFireTextChangedCommand");
            }
        }

        public ICommand DirectXCommand
        {
            get
            {
                return DirectXCommand_;
            }
            set
            {
                DirectXCommand_ = value;
                OnPropertyChanged("DirectXCommand");
            }
        }

        public ICommand OpenGLCommand
        {
            get
            {
                return OpenGLCommand_;
            }
            set
            {
                OpenGLCommand_ = value;
                OnPropertyChanged("OpenGLCommand");
            }
        }

        /// <summary>
        /// Stored as given; nothing here checks that the profile is an item of BuiltInApps.
        /// </summary>
        public BuiltIn3DApplication SelectedProfile
        {
            get
            {
                return SelectedProfile_;
            }
            set
            {
                SelectedProfile_ = value;
                OnPropertyChanged("SelectedProfile");
            }
        }

        /// <summary>
        /// Replacing the collection raises BuiltInApps. Adding to or removing from the current
        /// collection raises only the collection's own change events.
        /// </summary>
        public ObservableCollection<BuiltIn3DApplication> BuiltInApps
        {
            get
            {
                return BuiltInApps_;
            }
            set
            {
                BuiltInApps_ = value;
                OnPropertyChanged("BuiltInApps");
            }
        }

        /// <summary>
        /// Starts Collapsed, so the list stays hidden until this is set to Visible.
        /// </summary>
        public Visibility BuiltInAppsVisibility
        {
            get
            {
                return BuiltInAppsVisibility_;
            }
            set
            {
                BuiltInAppsVisibility_ = value;
                OnPropertyChanged("BuiltInAppsVisibility");
            }
        }

        /// <summary>
        /// Starts true, so the section opens expanded.
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return IsExpanded_;
            }
            set
            {
                IsExpanded_ = value;
                OnPropertyChanged("IsExpanded");
            }
        }

        /// <summary>
        /// Starts false; each assignment raises a notice, even one that repeats the current value.
        /// </summary>
        public bool ScrollSelectedIntoView
        {
            get
            {
                return ScrollSelectedIntoView_;
            }
            set
            {
                ScrollSelectedIntoView_ = value;
                OnPropertyChanged("ScrollSelectedIntoView");
            }
        }

        public Visibility OpenGLVisibility
        {
            get
            {
                return OpenGLVisibility_;
            }
            set
            {
                OpenGLVisibility_ = value;
                OnPropertyChanged("OpenGLVisibility");
            }
        }

        public Radeon3DFeatureViewModel CrossFireFeatureSetting
        {
            get
            {
                return CrossFireFeatureSetting_;
            }
            set
            {
                // The first value, or a null on either side, is stored by reference. After that
                // the incoming group is copied into the existing one, so the UI keeps the same
                // object. Only the by-reference path raises a change notice.
                if ((null == this.CrossFireFeatureSetting_) || (null == value))
                {
                    this.CrossFireFeatureSetting_ = value;
                    OnPropertyChanged("CrossFireFeatureSetting");
                    OnPropertyChanged("CrossFireVisibility");
                    return;
                }
                this.CrossFireFeatureSetting_.Copy(value);
            }
        }

        /// <summary>
        /// Computed on every read; it changes only when the nested group or its FeatureSettings
        /// count does.
        /// </summary>
        public Visibility CrossFireVisibility
        {
            get
            {
                // The section is hidden unless the nested feature group exists and has at least
                // one setting.
                if ((null == this.CrossFireFeatureSetting) || (null == this.CrossFireFeatureSetting.FeatureSettings) || (0 == this.CrossFireFeatureSetting.FeatureSettings.Count))
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// model must not be null, since every property is read from it. Each assignment goes
        /// through a setter, so one Copy raises a notice for every property it touches.
        /// </summary>
        public void Copy(Radeon3DCrossFireViewModel model)
        {
            this.CrossFireModeText = model.CrossFireModeText;
            this.CrossFireText = model.CrossFireText;
            this.SearchText = model.SearchText;
            this.DirectXChecked = model.DirectXChecked;
            this.OpenGLChecked = model.OpenGLChecked;
            this.CrossFireSettingChangedCommand = model.CrossFireSettingChangedCommand;
            this.CrossFireProfileChangedCommand = model.CrossFireProfileChangedCommand;
            this.CrossFireTextChangedCommand = model.CrossFireTextChangedCommand;
            this.DirectXCommand = model.DirectXCommand;
            this.OpenGLCommand = model.OpenGLCommand;
            this.SelectedProfile = model.SelectedProfile;
            this.BuiltInAppsVisibility = model.BuiltInAppsVisibility;
            // The built-in application list is shared by reference with the source model, not
            // copied.
            this.BuiltInApps = model.BuiltInApps;
            this.IsExpanded = model.IsExpanded;
            this.ScrollSelectedIntoView = model.ScrollSelectedIntoView;
            this.OpenGLVisibility = model.OpenGLVisibility;
            // When this instance has no group yet, the setter keeps model's group itself, so both
            // view models then share one group object; a null group on model clears this one.
            this.CrossFireFeatureSetting = model.CrossFireFeatureSetting; //It calls copy internally.
            // Raised by hand because CrossFireVisibility is computed and the
            // copy path of the CrossFireFeatureSetting setter raises no notice of its own.
            this.OnPropertyChanged("CrossFireVisibility");
        }

        private string CrossFireModeText_;
        private string CrossFireText_;
        private string SearchText_ = "";
        /// <summary>
        /// Both API filters start checked, so built-in profiles for either API are listed at first.
        /// </summary>
        private bool DirectXChecked_ = true;
        private bool OpenGLChecked_ = true;
        private ICommand CrossFireSettingChangedCommand_;
        private ICommand CrossFireProfileChangedCommand_;
        private ICommand CrossFireTextChangedCommand_;
        private ICommand DirectXCommand_;
        private ICommand OpenGLCommand_;
        private BuiltIn3DApplication SelectedProfile_;
        /// <summary>
        /// Starts as an empty collection, not null, so a binding has a list to show from the start.
        /// </summary>
        private ObservableCollection<BuiltIn3DApplication> BuiltInApps_ = new ObservableCollection<BuiltIn3DApplication>();
        private Visibility BuiltInAppsVisibility_ = Visibility.Collapsed;
        private bool IsExpanded_ = true;
        private bool ScrollSelectedIntoView_;
        /// <summary>
        /// Starts collapsed, so the OpenGL option stays hidden until it is made visible.
        /// </summary>
        private Visibility OpenGLVisibility_ = Visibility.Collapsed;
        /// <summary>
        /// Null until first set, and CrossFireVisibility is Collapsed while it is null.
        /// </summary>
        private Radeon3DFeatureViewModel CrossFireFeatureSetting_;

        /// <summary>
        /// Passes the class name as a string to the base constructor.
        /// </summary>
        public Radeon3DCrossFireViewModel() : base("Radeon3DCrossFireViewModel")
        {
        }

        /// <summary>
        /// Nothing to release here.
        /// </summary>
        public override void Destroy()
        {
        }
    }
}
