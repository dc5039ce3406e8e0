/*
 * Serves as the binding source for the multi-desktop settings page. It exposes a combo box of
 * desktop counts and four check-box options, each with a command, a checked state and an enabled
 * state, plus the images and visibilities that illustrate them. The class does no work of its own:
 * other code assigns the commands, lists and states, and each setter stores the value and raises
 * change notification so the bound page redraws. The only link between properties is that picking
 * a desktop count also sets DesktopsCountNumber.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

using VELVIVEX.CLI.Aspect.MDProp.HydraVision.Shared;
using VELVIVEX.CLI.Caste.HydraVision.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using System.Resources;
using System.Windows.Resources;

namespace VELVIVEX.CLI.Aspect.MDProp.HydraVision.Dashboard
{
    /// <summary>
    /// Holds the bound state of the multi-desktop settings page; every setter raises change
    /// notification for its own property name, so the names passed must match the bindings in the
    /// view.
    /// </summary>
    public class DB_MDPropPageViewModel : DBPageViewModel
    {       
        #region Constructors
        /// <summary>
        /// Internal, so only this assembly creates the model; name goes to DBPageViewModel
        /// unchanged.
        /// </summary>
        internal DB_MDPropPageViewModel( string name )
            : base( name )
        {
        }
        #endregion

        /// <summary>
        /// There is nothing to release: the model holds only values and references that were
        /// assigned from outside.
        /// </summary>
        public override void Destroy()
        {
        }

        /// <summary>
        /// The desktop counts offered in the combo box; the list starts empty and is filled from
        /// outside this class.
        /// </summary>
        private ObservableCollection<int> DesktopsCount_ = new ObservableCollection<int>();
        private ICommand DesktopsCountComboBoxSelectionChangedCommand_ ;
        /// <summary>
        /// Null until a caller assigns a command. No setter in this class compares old and new
        /// values, so assigning the same value again still raises notification.
        /// </summary>
        public ICommand DesktopsCountComboBoxSelectionChangedCommand
        {
            get { return DesktopsCountComboBoxSelectionChangedCommand_; }
            set
            {
                DesktopsCountComboBoxSelectionChangedCommand_ = value;
                OnPropertyChanged( "DesktopsCountComboBoxSelectionChangedCommand" );
            }
        }

        /// <summary>
        /// Replacing the whole collection raises DesktopsCount so the combo box binds to the new
        /// list; adds and removes inside the current list are reported by ObservableCollection
        /// itself.
        /// </summary>
        public ObservableCollection<int> DesktopsCount
        {
            get { return DesktopsCount_; }
            set
            {
                DesktopsCount_ = value;
                OnPropertyChanged("DesktopsCount");
            }
        }

        private int DesktopsCountComboBoxSelectedItem_;
        /// <summary>
        /// The selected count is also copied into DesktopsCountNumber, which drives the end-number
        /// image through DesktopImageConverter.
        /// </summary>
        public int DesktopsCountComboBoxSelectedItem
        {
            get { return DesktopsCountComboBoxSelectedItem_; }
            set
            {
                // The field is stored before the number is copied, so both notifications report
                // the new value.
                DesktopsCountComboBoxSelectedItem_ = value;
                // DesktopsCountNumber raises its own notification here, before the selected-item
                // notification below; choosing 4 leaves both properties at 4.
                DesktopsCountNumber = value;
                OnPropertyChanged( "DesktopsCountComboBoxSelectedItem" );
            }
        }

        /// <summary>
        /// Bound alongside the selected item on the same combo box; the two are set separately here
        /// and may differ if only one is assigned.
        /// </summary>
        private int DesktopsCountComboBoxSelectedIndex_;
        /// <summary>
        /// Setting the index touches neither the selected item nor DesktopsCountNumber, so only the
        /// item setter drives the number image.
        /// </summary>
        public int DesktopsCountComboBoxSelectedIndex
        {
            get
            {
                return DesktopsCountComboBoxSelectedIndex_;
            }
            set
            {
                DesktopsCountComboBoxSelectedIndex_ = value;
                OnPropertyChanged( "DesktopsCountComboBoxSelectedIndex" );
            }
        }

        private bool DesktopsCountComboBoxIsEnabled_;
        /// <summary>
        /// Starts false, so the combo box is disabled until a caller enables it.
        /// </summary>
        public bool DesktopsCountComboBoxIsEnabled
        {
            get { return DesktopsCountComboBoxIsEnabled_; }
            set
            {
                DesktopsCountComboBoxIsEnabled_ = value;
                OnPropertyChanged( "DesktopsCountComboBoxIsEnabled" );
            }
        }

        private ICommand EnableMDCheckBoxCommand_;
        public ICommand EnableMDCheckBoxCommand
        {
            get
            {
                return EnableMDCheckBoxCommand_;
            }
            set
            {
                EnableMDCheckBoxCommand_ = value;
                OnPropertyChanged("EnableMDCheckBoxCommand");
            }
        }

        private bool EnableMDCheckBoxIsChecked_;
        /// <summary>
        /// Only stores and reports the checked state; turning multiple desktops on or off is left
        /// to the command assigned to EnableMDCheckBoxCommand.
        /// </summary>
        public bool EnableMDCheckBoxIsChecked
        {
            get { return EnableMDCheckBoxIsChecked_; }
            set
            {
                EnableMDCheckBoxIsChecked_ = value;
                OnPropertyChanged( "EnableMDCheckBoxIsChecked" );
            }
        }

        /// <summary>
        /// Starts enabled, unlike the other check boxes, which start disabled until a caller
        /// enables them.
        /// </summary>
        private bool EnableMDCheckBoxIsEnabled_ = true;
        public bool EnableMDCheckBoxIsEnabled
        {
            get { return EnableMDCheckBoxIsEnabled_; }
            set
            {
                EnableMDCheckBoxIsEnabled_ = value;
                OnPropertyChanged( "EnableMDCheckBoxIsEnabled" );
            }
        }

        private ICommand SwitchDesktopsWithMousewheelCommand_;
        /// <summary>
        /// Like the other option commands, this stays null until it is assigned from outside.
        /// </summary>
        public ICommand SwitchDesktopsWithMousewheelCommand
        {
            get
            {
                return SwitchDesktopsWithMousewheelCommand_;
            }
            set
            {
                SwitchDesktopsWithMousewheelCommand_ = value;
                OnPropertyChanged("SwitchDesktopsWithMousewheelCommand");
            }
        }

        private bool SwitchDesktopsWithMousewheelIsChecked_;
        public bool SwitchDesktopsWithMousewheelIsChecked
        {
            get { return SwitchDesktopsWithMousewheelIsChecked_; }
            set
            {
                SwitchDesktopsWithMousewheelIsChecked_ = value;
                OnPropertyChanged( "SwitchDesktopsWithMousewheelIsChecked" );
            }
        }

        private bool SwitchDesktopsWithMousewheelIsEnabled_;
        public bool SwitchDesktopsWithMousewheelIsEnabled
        {
            get { return SwitchDesktopsWithMousewheelIsEnabled_; }
            set
            {
                SwitchDesktopsWithMousewheelIsEnabled_ = value;
                OnPropertyChanged( "SwitchDesktopsWithMousewheelIsEnabled" );
            }
        }

        /// <summary>
        /// Only the mouse-wheel check box has a visibility of its own; the other options are only
        /// enabled or disabled.
        /// </summary>
        private System.Windows.Visibility SwitchDesktopsWithMousewheelVisibility_;
        /// <summary>
        /// With no initialiser this field starts as Visibility.Visible, the enum's zero value, so
        /// the mouse-wheel option shows until a caller hides it, whereas the image visibilities
        /// start Hidden.
        /// </summary>
        public System.Windows.Visibility SwitchDesktopsWithMousewheelVisibility
        {
            get { return SwitchDesktopsWithMousewheelVisibility_; }
            set
            {
                SwitchDesktopsWithMousewheelVisibility_ = value;
                OnPropertyChanged( "SwitchDesktopsWithMousewheelVisibility" );
            }
        }

        private ICommand PreservedDisplaySettingsCommand_;
        /// <summary>
        /// This option's command, checked and enabled properties use the prefix
        /// PreservedDisplaySettings, while its image visibility uses PreserveDisplaySettings; each
        /// binding must match the exact string its setter raises.
        /// </summary>
        public ICommand PreservedDisplaySettingsCommand
        {
            get
            {
                return PreservedDisplaySettingsCommand_;
            }
            set
            {
                PreservedDisplaySettingsCommand_ = value;
                OnPropertyChanged("PreservedDisplaySettingsCommand");
            }
        }

        private bool PreservedDisplaySettingsIsChecked_;
        public bool PreservedDisplaySettingsIsChecked
        {
            get { return PreservedDisplaySettingsIsChecked_; }
            set
            {
                PreservedDisplaySettingsIsChecked_ = value;
                OnPropertyChanged( "PreservedDisplaySettingsIsChecked" );
            }
        }

        private bool PreservedDisplaySettingsIsEnabled_;
        public bool PreservedDisplaySettingsIsEnabled
        {
            get { return PreservedDisplaySettingsIsEnabled_; }
            set
            {
                PreservedDisplaySettingsIsEnabled_ = value;
                OnPropertyChanged( "PreservedDisplaySettingsIsEnabled" );
            }
        }

        private ICommand ShowIconOnSystemTrayCommand_;
        /// <summary>
        /// The tray-icon option follows the same command, checked and enabled pattern, and all
        /// three start as null or false.
        /// </summary>
        public ICommand ShowIconOnSystemTrayCommand
        {
            get
            {
                return ShowIconOnSystemTrayCommand_;
            }
            set
            {
                ShowIconOnSystemTrayCommand_ = value;
                OnPropertyChanged("ShowIconOnSystemTrayCommand");
            }
        }

        private bool ShowIconOnSystemTrayIsChecked_;
        public bool ShowIconOnSystemTrayIsChecked
        {
            get { return ShowIconOnSystemTrayIsChecked_; }
            set
            {
                ShowIconOnSystemTrayIsChecked_ = value;
                OnPropertyChanged( "ShowIconOnSystemTrayIsChecked" );
            }
        }

        private bool ShowIconOnSystemTrayIsEnabled_;
        public bool ShowIconOnSystemTrayIsEnabled
        {
            get { return ShowIconOnSystemTrayIsEnabled_; }
            set
            {
                ShowIconOnSystemTrayIsEnabled_ = value;
                OnPropertyChanged( "ShowIconOnSystemTrayIsEnabled" );
            }
        }

        private DataTemplate EnableDisableMDImage_;
        /// <summary>
        /// Held as a DataTemplate, unlike the other images, which are ImageSource values; it is
        /// null until assigned.
        /// </summary>
        public DataTemplate EnableDisableMDImage
        {
            get
            {
                return EnableDisableMDImage_;
            }
            set
            {
                EnableDisableMDImage_ = value;
                OnPropertyChanged("EnableDisableMDImage");
            }
        }

        private ImageSource StartDesktopNumberImage_;
        /// <summary>
        /// Starts null; whether it is shown is governed separately by
        /// StartDesktopNumberImageVisibility.
        /// </summary>
        public ImageSource StartDesktopNumberImage
        {
            get
            {
                return StartDesktopNumberImage_;
            }
            set
            {
                StartDesktopNumberImage_ = value;
                OnPropertyChanged("StartDesktopNumberImage");
            }
        }

        /// <summary>
        /// The number and option images start hidden and appear only once a caller sets them
        /// visible.
        /// </summary>
        private Visibility StartDesktopNumberImageVisibility_ = Visibility.Hidden;
        /// <summary>
        /// Hidden rather than Collapsed, so in WPF the image keeps its layout space while
        /// invisible, and showing it later does not shift the page.
        /// </summary>
        public Visibility StartDesktopNumberImageVisibility
        {
            get
            {
                return StartDesktopNumberImageVisibility_;
            }
            set
            {
                StartDesktopNumberImageVisibility_ = value;
                OnPropertyChanged("StartDesktopNumberImageVisibility");
            }
        }

        /// <summary>
        /// Has no check of range; DesktopImageConverter gives no image for values of 1 or less.
        /// </summary>
        private int DesktopsCountNumber_;
        /// <summary>
        /// Written by the selected-item setter but also settable on its own; setting it directly
        /// leaves the combo box selection as it was.
        /// </summary>
        public int DesktopsCountNumber
        {
            get
            {
                return DesktopsCountNumber_;
            }
            set
            {
                DesktopsCountNumber_ = value;
                OnPropertyChanged("DesktopsCountNumber");
            }
        }

        private Visibility EndDesktopNumberImageVisibility_ = Visibility.Hidden;
        /// <summary>
        /// Changing the desktop count does not change this visibility, so a caller has to set it as
        /// well.
        /// </summary>
        public Visibility EndDesktopNumberImageVisibility
        {
            get
            {
                return EndDesktopNumberImageVisibility_;
            }
            set
            {
                EndDesktopNumberImageVisibility_ = value;
                OnPropertyChanged("EndDesktopNumberImageVisibility");
            }
        }

        /// <summary>
        /// Shown together with the start and end number images to form a range, for example
        /// desktops 1 to 4.
        /// </summary>
        private Visibility FromToVisibility_ = Visibility.Hidden;
        /// <summary>
        /// Set apart from the two number images; nothing here keeps the three visibilities in step.
        /// </summary>
        public Visibility FromToVisibility
        {
            get
            {
                return FromToVisibility_;
            }
            set
            {
                FromToVisibility_ = value;
                OnPropertyChanged("FromToVisibility");
            }
        }

        private ImageSource SwitchDesktopWithMousewheelImage_;
        /// <summary>
        /// Belongs with SwitchDesktopWithMousewheelImageVisibility, while
        /// SwitchDesktopsWithMousewheelVisibility governs the check box; note the singular and
        /// plural prefixes.
        /// </summary>
        public ImageSource SwitchDesktopWithMousewheelImage
        {
            get
            {
                return SwitchDesktopWithMousewheelImage_;
            }
            set
            {
                SwitchDesktopWithMousewheelImage_ = value;
                OnPropertyChanged("SwitchDesktopWithMousewheelImage");
            }
        }

        private Visibility SwitchDesktopWithMousewheelImageVisibility_ = Visibility.Hidden;
        public Visibility SwitchDesktopWithMousewheelImageVisibility
        {
            get
            {
                return SwitchDesktopWithMousewheelImageVisibility_;
            }
            set
            {
                SwitchDesktopWithMousewheelImageVisibility_ = value;
                OnPropertyChanged("SwitchDesktopWithMousewheelImageVisibility");
            }
        }

        private Visibility PreserveDisplaySettingsImageVisibility_ = Visibility.Hidden;
        /// <summary>
        /// The option images have only a visibility in this model; their image sources are not
        /// properties here.
        /// </summary>
        public Visibility PreserveDisplaySettingsImageVisibility
        {
            get
            {
                return PreserveDisplaySettingsImageVisibility_;
            }
            set
            {
                PreserveDisplaySettingsImageVisibility_ = value;
                OnPropertyChanged("PreserveDisplaySettingsImageVisibility");
            }
        }

        private Visibility ShowIconOnSystemTrayImageVisibility_ = Visibility.Hidden;
        /// <summary>
        /// Like the other image visibilities, this starts Hidden and changes only when a caller
        /// assigns it.
        /// </summary>
        public Visibility ShowIconOnSystemTrayImageVisibility
        {
            get
            {
                return ShowIconOnSystemTrayImageVisibility_;
            }
            set
            {
                ShowIconOnSystemTrayImageVisibility_ = value;
                OnPropertyChanged("ShowIconOnSystemTrayImageVisibility");
            }
        }
    }
} 
