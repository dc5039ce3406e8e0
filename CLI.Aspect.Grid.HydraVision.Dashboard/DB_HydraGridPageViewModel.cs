using System.Windows;
using System.Windows.Input;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

// ************************* This Class is used as the ViewModel for the Page ****************************************************************

namespace VELVIVEX.CLI.Aspect.Grid.HydraVision.Dashboard
    {
    /// <summary>
    /// ViewModel for the grid page. Each setter raises PropertyChanged every time, even when the
    /// value has not changed.
    /// </summary>
    public class DB_HydraGridPageViewModel : DBPageViewModel
        {
        #region Bindable Properties ***************************************

        // variables ********************************
        bool EnableGrid_IsChecked_;

        ICommand EnableGrid_Command_;

        ICommand ShowGridImageMouseUp_Command_;

        ICommand ShowGridImageMouseDown_Command_;

        ICommand ShowGridWhileAttaching_Command_;
        bool ShowGridWhileAttaching_IsChecked_;
        bool ShowGridWhileAttaching_IsEnabled_;

        ICommand ShowIcon_Command_;
        bool ShowIcon_IsChecked_;
        bool ShowIcon_IsEnabled_;
        
        ICommand EditGrid_Command_;
        bool EditGridButton_IsEnabled_;

        bool ShowGridButton_IsEnabled_;
        ICommand ShowGridButton_Command_;
        ICommand ShowGridButtonMouseUp_Command_;

        ICommand ShowGridButtonMouseDown_Command_;

        ICommand ShowGridButtonKeyUp_Command_;

        ICommand ShowGridButtonKeyDown_Command_;

        // properties ********************************

        // Property: Is the EnableGrid Checkbox checked
        public bool EnableGrid_IsChecked
            {
            get { return EnableGrid_IsChecked_; }
            set
                {
                EnableGrid_IsChecked_ = value;
                OnPropertyChanged("EnableGrid_IsChecked");
                }
            }

        // Property: DataTemplate to display on the Enabled Grid image
        public DataTemplate EnableGridImage_Source
            {
            // Computed each time it is read, so it refreshes only when IsEnabledGridImage raises
            // this property's name.
            get { return GetGridImageSource(); }
            }

        // Property: Command to Execute when the EnableGrid Checkbox is checked/unchecked
        public ICommand EnableGrid_Command
            {
            get { return EnableGrid_Command_; }
            set
                {
                EnableGrid_Command_ = value;
                OnPropertyChanged("EnableGrid_Command");
                }
            }

        // Property: Command to Execute when the Show Grid image is mouse up
        public ICommand ShowGridImageMouseUp_Command
            {
            get { return ShowGridImageMouseUp_Command_; }
            set
                {
                ShowGridImageMouseUp_Command_ = value;
                OnPropertyChanged("ShowGridImageMouseUp_Command");
                }
            }

        // Property: Command to Execute when the Show Grid image is mouse down
        public ICommand ShowGridImageMouseDown_Command
            {
            get { return ShowGridImageMouseDown_Command_; }
            set
                {
                ShowGridImageMouseDown_Command_ = value;
                OnPropertyChanged("ShowGridImageMouseDown_Command");
                }
            }

        // Property: Command to Execute when the Show Grid While Attaching Checkbox is checked/unchecked
        public ICommand ShowGridWhileAttaching_Command
            {
            get { return ShowGridWhileAttaching_Command_; }
            set
                {
                ShowGridWhileAttaching_Command_ = value;
                OnPropertyChanged("ShowGridWhileAttaching_Command");
                }
            }

        // Property: Is the ShowGridWhileAttaching Checkbox checked
        public bool ShowGridWhileAttaching_IsChecked
            {
            get { return ShowGridWhileAttaching_IsChecked_; }
            set
                {
                ShowGridWhileAttaching_IsChecked_ = value;
                OnPropertyChanged("ShowGridWhileAttaching_IsChecked");
                }
            }

        // Property: Is the ShowGridWhileAttaching item enabled
        public bool ShowGridWhileAttaching_IsEnabled
            {
            get { return ShowGridWhileAttaching_IsEnabled_; }
            set
                {
                ShowGridWhileAttaching_IsEnabled_ = value;
                OnPropertyChanged("ShowGridWhileAttaching_IsEnabled");
                }
            }

        // Property: DataTemplate to display on the ShowGridWhileAttaching area
        public DataTemplate ShowGridImage_Source
            {
            // The template is looked up through DBUI on every read. A missing resource key gives
            // null rather than an exception.
            get { return DBUI.FindResource("DB_GridGraphics_movegrid_final") as DataTemplate; }
            }

        /// <summary>
        /// Starts hidden so the preview image does not show before the first aspect update decides
        /// if the grid is running.
        /// </summary>
        Visibility ShowGridImage_Visibility_ = Visibility.Hidden;
        // Property: Visibility of the Show Grid Area
        public Visibility ShowGridImage_Visibility
            {
            get { return ShowGridImage_Visibility_; }
            set
                {
                ShowGridImage_Visibility_ = value;
                OnPropertyChanged("ShowGridImage_Visibility");
                }
            }

        // Property: Command to Execute when the ShowIcon checkbox is checked/unchecked
        public ICommand ShowIcon_Command
            {
            get { return ShowIcon_Command_; }
            set
                {
                ShowIcon_Command_ = value;
                OnPropertyChanged("ShowIcon_Command");
                }
            }

        // Property: Is the ShowIcon Checkbox checked
        public bool ShowIcon_IsChecked
            {
            get { return ShowIcon_IsChecked_; }
            set
                {
                ShowIcon_IsChecked_ = value;
                OnPropertyChanged("ShowIcon_IsChecked");
                }
            }

        // Property: Is the ShowIcon Checkbox enabled
        public bool ShowIcon_IsEnabled
            {
            get { return ShowIcon_IsEnabled_; }
            set
                {
                ShowIcon_IsEnabled_ = value;
                OnPropertyChanged("ShowIcon_IsEnabled");
                }
            }

        // Property: Visibility of the ShowIcon Area
        Visibility ShowIconImage_Visibility_ = Visibility.Hidden;
        public Visibility ShowIconImage_Visibility
            {
            get { return ShowIconImage_Visibility_; }
            set
                {
                ShowIconImage_Visibility_ = value;
                OnPropertyChanged("ShowIconImage_Visibility");
                }
            }

        // Property: DataTemplate to display on the ShowIcon area
        public DataTemplate ShowIconImage_Source
            {
            get { return DBUI.FindResource("DB_GridGraphics_sidedockA_66px32p") as DataTemplate; }
            }

        // Property: Command to Execute when the Edit Grid button is clicked
        public ICommand EditGridButton_Command
            {
            // This property's name differs from its backing field, but the XAML binds to
            // EditGridButton_Command, which is the name raised here.
            get { return EditGrid_Command_; }
            set
                {
                EditGrid_Command_ = value;
                OnPropertyChanged("EditGridButton_Command");
                }
            }

        // Property: Is the EditGridButton enabled
        public bool EditGridButton_IsEnabled
            {
            get { return EditGridButton_IsEnabled_; }
            set
                {
                EditGridButton_IsEnabled_ = value;
                OnPropertyChanged("EditGridButton_IsEnabled");
                }
            }

        // Property: Is the ShowGridButton button enabled
        public bool ShowGridButton_IsEnabled
            {
            get { return ShowGridButton_IsEnabled_; }
            set
                {
                ShowGridButton_IsEnabled_ = value;
                OnPropertyChanged("ShowGridButton_IsEnabled");
                }
            }

        // Property: Command to Execute when the Show Grid button is clicked
        public ICommand ShowGridButton_Command
            {
            get { return ShowGridButton_Command_; }
            set
                {
                ShowGridButton_Command_ = value;
                OnPropertyChanged("ShowGridButton_Command");
                }
            }

        // Property: Command to Execute when the Show Grid button is mouse up
        public ICommand ShowGridButtonMouseUp_Command
            {
            get { return ShowGridButtonMouseUp_Command_; }
            set
                {
                ShowGridButtonMouseUp_Command_ = value;
                OnPropertyChanged("ShowGridButtonMouseUp_Command");
                }
            }

        // Property: Command to Execute when the Show Grid button is mouse down
        public ICommand ShowGridButtonMouseDown_Command
            {
            get { return ShowGridButtonMouseDown_Command_; }
            set
                {
                ShowGridButtonMouseDown_Command_ = value;
                OnPropertyChanged("ShowGridButtonMouseDown_Command");
                }
            }

        // Property: Command to Execute when the Show Grid button is key up
        public ICommand ShowGridButtonKeyUp_Command
            {
            get { return ShowGridButtonKeyUp_Command_; }
            set
                {
                ShowGridButtonKeyUp_Command_ = value;
                OnPropertyChanged("ShowGridButtonKeyUp_Command");
                }
            }

        // Property: Command to Execute when the Show Grid button is key down
        public ICommand ShowGridButtonKeyDown_Command
            {
            get { return ShowGridButtonKeyDown_Command_; }
            set
                {
                ShowGridButtonKeyDown_Command_ = value;
                OnPropertyChanged("ShowGridButtonKeyDown_Command");
                }
            }
        /// <summary>
        /// False by default, so the disabled grid art shows until the first aspect update.
        /// </summary>
        bool IsEnabledGridImage_ = false;
        #endregion Bindable Properties

        /// <summary>
        /// Raises the name of the template property, not its own name. Bindings read
        /// EnableGridImage_Source, so nothing binds to IsEnabledGridImage directly.
        /// </summary>
        public bool IsEnabledGridImage
            {
            get { return IsEnabledGridImage_; }
            set
                {
                IsEnabledGridImage_ = value;
                OnPropertyChanged("EnableGridImage_Source");
                }
            }

        #region Private Properties support routines ***********************

        DataTemplate GetGridImageSource()
            {
            if (IsEnabledGridImage)
                {
                return DBUI.FindResource("DB_GridGraphics_display_grid") as DataTemplate;
                }

            return DBUI.FindResource("DB_GridGraphics_grid_display_disabled") as DataTemplate;
            }

        #endregion Private Properties support routines

        #region Ctor/dtor routines ****************************
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="name">Name of the Page</param>
        internal DB_HydraGridPageViewModel(string name) : base(name)
            {
            }

        /// <summary>
        /// Left empty; this ViewModel holds no resources of its own to release.
        /// </summary>
        public override sealed void Destroy()
            {
            }
        #endregion Ctor/dtor routines
        }
    }
