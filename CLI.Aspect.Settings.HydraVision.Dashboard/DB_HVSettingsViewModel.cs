/*
 * Holds the bindable state for the settings page: five option groups, each made of a list of
 * strings, the selected string and a command for selection changes, plus a visibility value for
 * the MaxToMain group. Every property is a field behind a setter that stores the value and raises
 * OnPropertyChanged with the property's own name. Nothing here fills the lists or creates the
 * commands; those values arrive through the public setters. Destroy releases the five commands.
 */
namespace VELVIVEX.CLI.Aspect.Settings.HydraVision.Dashboard
{
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
    using System;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// The hydravision settings view model -> holds all data and commands for the view.
    /// </summary>
    public class DB_HVSettingsViewModel: DBPageViewModel
    {
        #region locals
        /// <summary>
        /// Backing fields for the five option groups. All start null, so bindings see no items, no
        /// selection and no command until a setter assigns them.
        /// </summary>
        ObservableCollection<String> AttachtoHydraGridCollection_ = null;
        String SelectedAttachtoHydraGrid_ = null;
        ICommand AttachtoHydraGridSelectionChanged_Command_ = null;

        ObservableCollection<String> EntireDesktopCollection_ = null;
        String SelectedEntireDesktop_ = null;
        ICommand EntireDesktopSelectionChanged_Command_ = null;

        ObservableCollection<String> WindowsCornersCollection_ = null;
        String SelectedWindowsCorners_ = null;
        ICommand WindowsCornersSelectionChanged_Command_ = null;

        ObservableCollection<String> SingleDisplayCollection_ = null;
        String SelectedSingleDisplay_ = null;
        ICommand SingleDisplaySelectionChanged_Command_ = null;

        ObservableCollection<String> MaxToMainCollection_ = null;
        String SelectedMaxToMain_ = null;
        ICommand MaxToMainSelectionChanged_Command_ = null;

        /// <summary>
        /// Starts as Collapsed rather than the enum's default value Visible.
        /// </summary>
        private Visibility HVSettingsMaxToMainVisible_ = Visibility.Collapsed;
        #endregion

        #region constructor and destructor
        /// <summary>
        /// Creates a new instance of the DB_HVSettingsViewModel class
        /// </summary>
        internal DB_HVSettingsViewModel( string name )
            : base( name )
        {
        }

        /// <summary>
        /// Sets each of the five commands to null through its property, so each one raises a change
        /// notification. The lists, selections and visibility keep their values.
        /// </summary>
        public override void Destroy()
        {
            this.AttachtoHydraGridSelectionChanged_Command = null;  
            this.EntireDesktopSelectionChanged_Command = null;
            this.MaxToMainSelectionChanged_Command = null;
            this.SingleDisplaySelectionChanged_Command = null;
            this.WindowsCornersSelectionChanged_Command = null;
        }

        #endregion

        #region properties
        /// <summary>
        /// The setter raises the notification on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public Visibility HVSettingsMaxToMainVisible
        {
            get
            {
                return HVSettingsMaxToMainVisible_;
            }
            set
            {
                HVSettingsMaxToMainVisible_ = value;
                OnPropertyChanged( "HVSettingsMaxToMainVisible" );
            }
        }

        /// <summary>
        /// Replacing the whole collection raises a notification for this property. Items added to
        /// or removed from an existing ObservableCollection are reported by the collection itself
        /// instead.
        /// </summary>
        public ObservableCollection<String> AttachtoHydraGridCollection
        {
            get { return AttachtoHydraGridCollection_; }
            set
            {
                AttachtoHydraGridCollection_ = value;
                OnPropertyChanged( "AttachtoHydraGridCollection" );
            }
        }

        /// <summary>
        /// Holds the selection as a string. The setter neither checks it against
        /// AttachtoHydraGridCollection nor runs the selection command.
        /// </summary>
        public String SelectedAttachtoHydraGrid
        {
            get { return SelectedAttachtoHydraGrid_; }
            set
            {
                SelectedAttachtoHydraGrid_ = value;
                OnPropertyChanged( "SelectedAttachtoHydraGrid" );
            }
        }
        /// <summary>
        /// Null until assigned and again after Destroy, so a binding to it has nothing to execute
        /// in those periods.
        /// </summary>
        public ICommand AttachtoHydraGridSelectionChanged_Command
        {
            get { return AttachtoHydraGridSelectionChanged_Command_; }
            set
            {
                AttachtoHydraGridSelectionChanged_Command_ = value;
                OnPropertyChanged( "AttachtoHydraGridSelectionChanged_Command" );
            }
        }


        /// <summary>
        /// The desktop group repeats the same pattern: collection, selected string and command,
        /// each raising a notification under its own name.
        /// </summary>
        public ObservableCollection<String> EntireDesktopCollection
        {
            get { return EntireDesktopCollection_; }
            set
            {
                EntireDesktopCollection_ = value;
                OnPropertyChanged( "EntireDesktopCollection" );
            }
        }

        public String SelectedEntireDesktop
        {
            get { return SelectedEntireDesktop_; }
            set
            {
                SelectedEntireDesktop_ = value;
                OnPropertyChanged( "SelectedEntireDesktop" );
            }
        }
        public ICommand EntireDesktopSelectionChanged_Command
        {
            get { return EntireDesktopSelectionChanged_Command_; }
            set
            {
                EntireDesktopSelectionChanged_Command_ = value;
                OnPropertyChanged( "EntireDesktopSelectionChanged_Command" );
            }
        }


        /// <summary>
        /// The corners group repeats the same three-property pattern.
        /// </summary>
        public ObservableCollection<String> WindowsCornersCollection
        {
            get { return WindowsCornersCollection_; }
            set
            {
                WindowsCornersCollection_ = value;
                OnPropertyChanged( "WindowsCornersCollection" );
            }
        }

        public String SelectedWindowsCorners
        {
            get { return SelectedWindowsCorners_; }
            set
            {
                SelectedWindowsCorners_ = value;
                OnPropertyChanged( "SelectedWindowsCorners" );
            }
        }
        public ICommand WindowsCornersSelectionChanged_Command
        {
            get { return WindowsCornersSelectionChanged_Command_; }
            set
            {
                WindowsCornersSelectionChanged_Command_ = value;
                OnPropertyChanged( "WindowsCornersSelectionChanged_Command" );
            }
        }


        /// <summary>
        /// The single-display group repeats the same three-property pattern.
        /// </summary>
        public ObservableCollection<String> SingleDisplayCollection
        {
            get { return SingleDisplayCollection_; }
            set
            {
                SingleDisplayCollection_ = value;
                OnPropertyChanged( "SingleDisplayCollection" );
            }
        }

        public String SelectedSingleDisplay
        {
            get { return SelectedSingleDisplay_; }
            set
            {
                SelectedSingleDisplay_ = value;
                OnPropertyChanged( "SelectedSingleDisplay" );
            }
        }
        public ICommand SingleDisplaySelectionChanged_Command
        {
            get { return SingleDisplaySelectionChanged_Command_; }
            set
            {
                SingleDisplaySelectionChanged_Command_ = value;
                OnPropertyChanged( "SingleDisplaySelectionChanged_Command" );
            }
        }


        /// <summary>
        /// The MaxToMain group repeats the pattern and is paired with the separate
        /// HVSettingsMaxToMainVisible property.
        /// </summary>
        public ObservableCollection<String> MaxToMainCollection
        {
            get { return MaxToMainCollection_; }
            set
            {
                MaxToMainCollection_ = value;
                OnPropertyChanged( "MaxToMainCollection" );
            }
        }

        public String SelectedMaxToMain
        {
            get { return SelectedMaxToMain_; }
            set
            {
                SelectedMaxToMain_ = value;
                OnPropertyChanged( "SelectedMaxToMain" );
            }
        }
        /// <summary>
        /// Destroy sets this to null along with the other four commands.
        /// </summary>
        public ICommand MaxToMainSelectionChanged_Command
        {
            get { return MaxToMainSelectionChanged_Command_; }
            set
            {
                MaxToMainSelectionChanged_Command_ = value;
                OnPropertyChanged( "MaxToMainSelectionChanged_Command" );
            }
        }
        #endregion
    }
}
