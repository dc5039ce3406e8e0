/*
 * Drives a WPF dashboard page for wireless displays: a graphics aspect controller, a page view
 * model and one view model per display. The controller keeps one static page controller, shared by
 * every instance. DoShow creates it on first use and hands it each page, and DoHide and Create
 * forward to it, so Create depends on an earlier DoShow. Cleanup destroys it, and the next DoShow
 * builds a new one. The page view model holds the bindable display lists, buttons and view
 * selector state. Each display view model reads name, model, MAC, signal strength and status from
 * a WirelessDisplayInfoFeature and turns them into text and signal icons.
 */
#region Using Directives

using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Resources;
using System.Windows.Markup;
using System.Windows.Input;

using VELVIVEX.Localization.Foundation.Private;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Client.Shared.Private;

using VELVIVEX.CLI.Foundation.Client;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared;

#endregion

namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Dashboard
{
    //********************************************************//

    public class DB_WirelessDisplayViewModelController
        : DB_GraphicsAspectVMController
    {

        #region Embedded Resource Dictionaries
        /// <summary>
        /// Pack URIs naming the page and graphics XAML resource dictionaries built into this
        /// assembly's Dictionaries folder.
        /// </summary>
        private static readonly string DB_WirelessDisplay_Page_Dictionary = "pack://application:,,,/CLI.Aspect.WirelessDisplay.Graphics.Dashboard;component/Dictionaries/DB_WirelessDisplayPageDictionary.xaml";
        private static readonly string DB_WirelessDisplayGraphics_Dictionary = "pack://application:,,,/CLI.Aspect.WirelessDisplay.Graphics.Dashboard;component/Dictionaries/DB_WirelessDisplayGraphicsDictionary.xaml";
        
        #endregion
        
        #region Private Members and Control Structures

        /// <summary>
        /// Static, so every controller instance shares one page controller; it stays null until the
        /// first DoShow and goes back to null in Cleanup.
        /// </summary>
        private static DB_WirelessDisplayPageViewModelController DB_WirelessDisplayPageViewModelController_ = null;

        #endregion

        #region Protected Methods
        /// <summary>
        /// Destroying this controller releases nothing itself; the shared page controller is
        /// destroyed only by Cleanup.
        /// </summary>
        protected override void DoDestroy()
        {
        }

        /// <summary>
        /// Destroys the shared page controller if one exists and clears the field, so the next
        /// DoShow builds a new one with that call's instance name and page aspect; calling it twice
        /// does nothing the second time.
        /// </summary>
        static internal void Cleanup()
        {
            if (DB_WirelessDisplayPageViewModelController_ != null)
            {
                DB_WirelessDisplayPageViewModelController_.Destroy();
                DB_WirelessDisplayPageViewModelController_ = null;
            }
        }

        /// <summary>
        /// Passes the pair straight to the base; only the hide invoker below swaps them.
        /// </summary>
        protected override void DoShowSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            base.DoShowSelectorInvoker(pageToShow, pageToHide);
        }

        protected override void DoHideSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            base.DoHideSelectorInvoker(pageToHide, pageToShow); //Hide goes backwards with an override, so pass hide in as ShowPage, and pageToshow as HidePage
        }

        /// <summary>
        /// A null page is reported through LogMessages before the shared page controller is
        /// touched.
        /// </summary>
        protected override void DoShow(IDBTreePage pageToShow)
        {
            if(pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            // Lazy creation: only the first DoShow after start or after Cleanup builds the page
            // controller, from this instance's name and that page's IDBAspect; later calls reuse
            // it even for other pages.
            if (DB_WirelessDisplayPageViewModelController_ == null)
            {
                DB_WirelessDisplayPageViewModelController_ = new DB_WirelessDisplayPageViewModelController(this.InstanceName, pageToShow, pageToShow.IDBAspect);
            }

            DB_WirelessDisplayPageViewModelController_.Show(pageToShow);
        }

        /// <summary>
        /// Only the page to show goes on, through the base class Show; pageToHide is passed to
        /// nothing here.
        /// </summary>
        protected override void DoShow(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            if(pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            base.Show(pageToShow);
        }

        /// <summary>
        /// A null page is reported through LogMessages; when no page controller exists yet, because
        /// DoShow never ran or Cleanup cleared it, hiding does nothing.
        /// </summary>
        protected override void DoHide(IDBTreePage pageToHide)
        {
            if(pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            if (DB_WirelessDisplayPageViewModelController_ != null)
            {
                DB_WirelessDisplayPageViewModelController_.Hide(pageToHide);
            }
        }

        /// <summary>
        /// Reports a null page through LogMessages under the name "nodeToHide", then hands only the
        /// page to hide to the base class Hide.
        /// </summary>
        protected override void DoHide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            if(pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            base.Hide(pageToHide);
        }
        #endregion Protected Methods

        #region Public Methods

        /// <summary>
        /// Returns the page view model built by the shared page controller, which only exists once
        /// DoShow has run, so Create has to come after a DoShow.
        /// </summary>
        public override DBPageViewModel Create()
        {
            return DB_WirelessDisplayPageViewModelController_.Create();
        }
        #endregion
    }

    #region view models
    #region DB_WirelessDisplayPageViewModel

#pragma warning disable CS0067, CS0169

    /// <summary>
    /// Bindable state of the wireless display page. Each setter stores its value and then raises
    /// OnPropertyChanged with a string equal to the property name. XAML bindings match on that
    /// string, so a renamed property needs its string renamed too.
    /// </summary>
    public class DB_WirelessDisplayPageViewModel
       : DBPageViewModel
    {
        internal DB_WirelessDisplayPageViewModel(string name)
           : base(name)
        {
        }

        public override void Destroy()
        {
        }

        private bool AdapterStateIsEnabled_;
        /// <summary>
        /// Has no initial value, so it starts false until set.
        /// </summary>
        public bool AdapterStateIsEnabled
        {
            get
            {
                return AdapterStateIsEnabled_;
            }
            set
            {
                AdapterStateIsEnabled_ = value;
                OnPropertyChanged("AdapterStateIsEnabled");
            }
        }

        /// <summary>
        /// Visibility values start Collapsed, so these parts take no layout space until the page
        /// sets them Visible.
        /// </summary>
        private Visibility InstructionTextLabelVisibility_ = Visibility.Collapsed;
        public Visibility InstructionTextLabelVisibility
        {
            get
            {
                return InstructionTextLabelVisibility_;
            }
            set
            {
                InstructionTextLabelVisibility_ = value;
                OnPropertyChanged("InstructionTextLabelVisibility");
            }
        }

        private bool WDsGrid_IsEnabled_;
        public bool WDsGrid_IsEnabled
        {
            get
            {
                return WDsGrid_IsEnabled_;
            }
            set
            {
                WDsGrid_IsEnabled_ = value;
                OnPropertyChanged("WDsGrid_IsEnabled");
            }
        }

        private Visibility ScanningImageVisibility_ = Visibility.Collapsed;
        public Visibility ScanningImageVisibility
        {
            get
            {
                return ScanningImageVisibility_;
            }
            set
            {
                ScanningImageVisibility_ = value;
                OnPropertyChanged("ScanningImageVisibility");
            }
        }

        /// <summary>
        /// Replacing a collection raises a change for the property; adding or removing items is
        /// signalled by the ObservableCollection itself.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<DB_WDInfoPageViewModel> WDInfoCollection_;
        public System.Collections.ObjectModel.ObservableCollection<DB_WDInfoPageViewModel> WDInfoCollection
        {
            get
            {
                return WDInfoCollection_;
            }
            set
            {
                WDInfoCollection_ = value;
                OnPropertyChanged("WDInfoCollection");
            }
        }

        private System.Collections.ObjectModel.ObservableCollection<DB_WDInfoPageViewModel> ConnectedWirelessDisplays_;
        public System.Collections.ObjectModel.ObservableCollection<DB_WDInfoPageViewModel> ConnectedWirelessDisplays
        {
            get
            {
                return ConnectedWirelessDisplays_;
            }
            set
            {
                ConnectedWirelessDisplays_ = value;
                OnPropertyChanged("ConnectedWirelessDisplays");
            }
        }

        private System.Collections.ObjectModel.ObservableCollection<DB_WDInfoPageViewModel> AvailableWirelessDisplays_;
        public System.Collections.ObjectModel.ObservableCollection<DB_WDInfoPageViewModel> AvailableWirelessDisplays
        {

            get
            {
                return AvailableWirelessDisplays_;
            }
            set
            {
                AvailableWirelessDisplays_ = value;
                OnPropertyChanged("AvailableWirelessDisplays");
            }
        }

        private System.Collections.ObjectModel.ObservableCollection<DB_WDInfoPageViewModel> NotAvailableWirelessDisplays_;
        public System.Collections.ObjectModel.ObservableCollection<DB_WDInfoPageViewModel> NotAvailableWirelessDisplays
        {

            get
            {
                return NotAvailableWirelessDisplays_;
            }
            set
            {
                NotAvailableWirelessDisplays_ = value;
                OnPropertyChanged("NotAvailableWirelessDisplays");
            }
        }
        /// <summary>
        /// These two start Hidden rather than Collapsed, so the palette and label keep their layout
        /// space while unseen.
        /// </summary>
        private Visibility NotAvailableWDs_WDPaletteVisibility_ = Visibility.Hidden;
        public Visibility NotAvailableWDs_WDPaletteVisibility
        {

            get
            {
                return NotAvailableWDs_WDPaletteVisibility_;
            }
            set
            {
                NotAvailableWDs_WDPaletteVisibility_ = value;
                OnPropertyChanged("NotAvailableWDs_WDPaletteVisibility");
            }
        }
        private Visibility NotAvailableWDsLabelVisibility_ = Visibility.Hidden;
        public Visibility NotAvailableWDsLabelVisibility
        {

            get
            {
                return NotAvailableWDsLabelVisibility_;
            }
            set
            {
                NotAvailableWDsLabelVisibility_ = value;
                OnPropertyChanged("NotAvailableWDsLabelVisibility");
            }
        }

        private DB_WDInfoPageViewModel SelectedWD_;
        public DB_WDInfoPageViewModel SelectedWD
        {
            get
            {
                return SelectedWD_;
            }
            // Each assignment, including null or the item already selected, stores the value and
            // raises SelectedWD, so bindings refresh even when the selection did not change.
            set
            {
                if (value != null && !value.Equals(SelectedWD_))
                {
                    SelectedWD_ = value;
                }
                else
                {
                    SelectedWD_ = value;
                }
                OnPropertyChanged("SelectedWD");
            }

        }

        private ICommand WDSelectionChanged_Command_;
        public ICommand WDSelectionChanged_Command
        {

            get
            {
                return WDSelectionChanged_Command_;
            }
            set
            {
                WDSelectionChanged_Command_ = value;
                OnPropertyChanged("WDSelectionChanged_Command");
            }
        }

        private Visibility ListView_Visibility_ = Visibility.Collapsed;
        public Visibility ListView_Visibility
        {
            get
            {
                return ListView_Visibility_;
            }
            set
            {
                ListView_Visibility_ = value;
                OnPropertyChanged("ListView_Visibility");
            }
        }

        private Visibility IConViewGrid_Visibility_ = Visibility.Collapsed;
        public Visibility IConViewGrid_Visibility
        {
            get
            {
                return IConViewGrid_Visibility_;
            }
            set
            {
                IConViewGrid_Visibility_ = value;
                OnPropertyChanged("IConViewGrid_Visibility");
            }
        }

        private ICommand WDAvailableDisplaysCheckBox_Command_;
        public ICommand WDAvailableDisplaysCheckBox_Command
        {

            get
            {
                return WDAvailableDisplaysCheckBox_Command_;
            }
            set
            {
                WDAvailableDisplaysCheckBox_Command_ = value;
                OnPropertyChanged("WDAvailableDisplaysCheckBox_Command");
            }
        }

        private bool WDAvailableDisplaysCheckBox_IsChecked_;
        public bool WDAvailableDisplaysCheckBox_IsChecked
        {

            get
            {
                return WDAvailableDisplaysCheckBox_IsChecked_;
            }
            set
            {
                WDAvailableDisplaysCheckBox_IsChecked_ = value;
                OnPropertyChanged("WDAvailableDisplaysCheckBox_IsChecked");
            }
        }

        private bool WDAvailableDisplaysCheckBox_IsEnabled_;
        public bool WDAvailableDisplaysCheckBox_IsEnabled
        {

            get
            {
                return WDAvailableDisplaysCheckBox_IsEnabled_;
            }
            set
            {
                WDAvailableDisplaysCheckBox_IsEnabled_ = value;
                OnPropertyChanged("WDAvailableDisplaysCheckBox_IsEnabled");
            }
        }

        private Visibility WDAvailableDisplaysCheckBox_Visibility_ = Visibility.Collapsed;
        public Visibility WDAvailableDisplaysCheckBox_Visibility
        {

            get
            {
                return WDAvailableDisplaysCheckBox_Visibility_;
            }
            set
            {
                WDAvailableDisplaysCheckBox_Visibility_ = value;
                OnPropertyChanged("WDAvailableDisplaysCheckBox_Visibility");
            }
        }

        /// <summary>
        /// Starts as an empty DataTemplate rather than null, so a binding has a template object
        /// before the page assigns one.
        /// </summary>
        private DataTemplate ContentDataTemplate_ = new DataTemplate();
        public DataTemplate ContentDataTemplate
        {
            get
            {
                return ContentDataTemplate_;
            }
            set
            {
                ContentDataTemplate_ = value;
                OnPropertyChanged("ContentDataTemplate");
            }
        }

        private System.Collections.ObjectModel.ObservableCollection<string> ViewCollection_;
        public System.Collections.ObjectModel.ObservableCollection<string> ViewCollection
        {
            get
            {
                return ViewCollection_;
            }
            set
            {
                ViewCollection_ = value;
                OnPropertyChanged("ViewCollection");
            }
        }

        private ICommand ViewCollectionComboBox_SelectionChangedCommand_;
        public ICommand ViewCollectionComboBox_SelectionChangedCommand
        {

            get
            {
                return ViewCollectionComboBox_SelectionChangedCommand_;
            }
            set
            {
                ViewCollectionComboBox_SelectionChangedCommand_ = value;
                OnPropertyChanged("ViewCollectionComboBox_SelectionChangedCommand");
            }
        }

        private string ViewCollectionComboBox_SelectedItem_;
        public string ViewCollectionComboBox_SelectedItem
        {

            get
            {
                return ViewCollectionComboBox_SelectedItem_;
            }
            set
            {
                ViewCollectionComboBox_SelectedItem_ = value;
                OnPropertyChanged("ViewCollectionComboBox_SelectedItem");
            }
        }

        private bool ViewCollectionComboBox_IsEnabled_;
        public bool ViewCollectionComboBox_IsEnabled
        {

            get
            {
                return ViewCollectionComboBox_IsEnabled_;
            }
            set
            {
                ViewCollectionComboBox_IsEnabled_ = value;
                OnPropertyChanged("ViewCollectionComboBox_IsEnabled");
            }
        }

        private Visibility ViewCollectionComboBox_Visibility_ = Visibility.Collapsed;
        public Visibility ViewCollectionComboBox_Visibility
        {
            get
            {
                return ViewCollectionComboBox_Visibility_;
            }
            set
            {
                ViewCollectionComboBox_Visibility_ = value;
                OnPropertyChanged("ViewCollectionComboBox_Visibility");
            }
        }

        private ICommand ScanButton_Command_;
        public ICommand ScanButton_Command
        {

            get
            {
                return ScanButton_Command_;
            }
            set
            {
                ScanButton_Command_ = value;
                OnPropertyChanged("ScanButton_Command");
            }

        }

        private bool ScanButton_IsEnabled_;
        public bool ScanButton_IsEnabled
        {

            get
            {
                return ScanButton_IsEnabled_;
            }
            set
            {
                ScanButton_IsEnabled_ = value;
                OnPropertyChanged("ScanButton_IsEnabled");
            }
        }

        private Visibility ScanButton_Visibility_ = Visibility.Collapsed;
        public Visibility ScanButton_Visibility
        {
            get
            {
                return ScanButton_Visibility_;
            }
            set
            {
                ScanButton_Visibility_ = value;
                OnPropertyChanged("ScanButton_Visibility");
            }
        }

        /// <summary>
        /// Button texts and the page description start as empty strings, not null.
        /// </summary>
        private string ScanButton_Text_ = string.Empty;
        public string ScanButton_Text
        {

            get
            {
                return ScanButton_Text_;
            }
            set
            {
                ScanButton_Text_ = value;
                OnPropertyChanged("ScanButton_Text");
            }
        }

        private ICommand ConnectDisconnectButton_Command_;
        public ICommand ConnectDisconnectButton_Command
        {

            get
            {
                return ConnectDisconnectButton_Command_;
            }
            set
            {
                ConnectDisconnectButton_Command_ = value;
                OnPropertyChanged("ConnectDisconnectButton_Command");
            }
        }

        private bool ConnectDisconnectButton_IsEnabled_;
        public bool ConnectDisconnectButton_IsEnabled
        {

            get
            {
                return ConnectDisconnectButton_IsEnabled_;
            }
            set
            {
                ConnectDisconnectButton_IsEnabled_ = value;
                OnPropertyChanged("ConnectDisconnectButton_IsEnabled");
            }
        }

        private string ConnectDisconnectButton_Text_ = string.Empty;
        public string ConnectDisconnectButton_Text
        {

            get
            {
                return ConnectDisconnectButton_Text_;
            }
            set
            {
                ConnectDisconnectButton_Text_ = value;
                OnPropertyChanged("ConnectDisconnectButton_Text");
            }
        }

        private string WDPageDescriptionText_ = string.Empty;
        public string WDPageDescriptionText
        {
            get
            {
                return WDPageDescriptionText_;
            }
            set
            {
                WDPageDescriptionText_ = value;
                OnPropertyChanged("WDPageDescriptionText");
            }
        }

        private Visibility WarningMessage_Visibility_ = Visibility.Collapsed;
        public Visibility WarningMessage_Visibility
        {
            get
            {
                return WarningMessage_Visibility_;
            }
            set
            {
                WarningMessage_Visibility_ = value;
                OnPropertyChanged("WarningMessage_Visibility");
            }
        }

        /// <summary>
        /// Column width in device-independent units; it starts at 100 until the page sets it.
        /// </summary>
        private int SignalStrengthColumn_Width_ = 100;

        public int SignalStrengthColumn_Width
        {
            get
            {
                return SignalStrengthColumn_Width_;
            }
            set
            {
                SignalStrengthColumn_Width_ = value;
                OnPropertyChanged("SignalStrengthColumn_Width");
            }
        }
    }
    #endregion
#pragma warning restore CS0067, CS0169

    #region DB_WDInfoPageViewModel
    /// <summary>
    /// Wraps one WirelessDisplayInfoFeature for binding. Model, MAC, signal strength and status are
    /// read live from the feature on every get and raise no change notification. The name is
    /// cached, and the remaining settable properties notify like the page view model's.
    /// </summary>
    public class DB_WDInfoPageViewModel
        : BaseViewModel
    {

        /// <summary>
        /// Signal thresholds in descending order, used by SignalStrengthImage: level 1 is the
        /// highest cut-off and level 3 the lowest.
        /// </summary>
        private const int SignalStrengthLevel1 = -28;
        private const int SignalStrengthLevel2 = -45;
        private const int SignalStrengthLevel3 = -80;
        /// <summary>
        /// Set only in the constructor; most getters below read through it and assume it is
        /// present, and only WDSignalStrength checks it for null.
        /// </summary>
        private WirelessDisplayInfoFeature WDInfoFeature_;
        /// <summary>
        /// Position given by the creator; it is part of equality and the hash, so equal displays at
        /// different indexes compare unequal.
        /// </summary>
        private int Index_;
        
        /// <summary>
        /// isSelectedConnecting is fixed at construction and only changes the text chosen for an
        /// available display.
        /// </summary>
        public DB_WDInfoPageViewModel(WirelessDisplayInfoFeature WDInfoFeature, int index, bool isSelectedConnecting)
            : base("DB_WDInfoPageViewModel")
        {
            this.WDInfoFeature_ = WDInfoFeature;
            Index_ = index;
            IsSelectedConnecting_ = isSelectedConnecting;
        }

        public override sealed void Destroy()
        {
        }

        /// <summary>
        /// Two view models are equal when MAC text, index, model, name and signal strength all
        /// match; the MAC is compared first, and anything that is not a DB_WDInfoPageViewModel is
        /// unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && obj is DB_WDInfoPageViewModel)
            {
                DB_WDInfoPageViewModel vmToCompare = obj as DB_WDInfoPageViewModel;
                if (vmToCompare.WDMACAddress.Equals(this.WDMACAddress))
                {
                    return vmToCompare.Index.Equals(Index_) 
                        && vmToCompare.WDModel.Equals(WDModel) 
                        && vmToCompare.WDName.Equals(WDName) 
                        && vmToCompare.WDSignalStrength.Equals(WDSignalStrength);
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Hashes the same five fields joined with underscores, for example "2_4100_TV_Model_-50",
        /// so objects equal under Equals get equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            return (Index + "_" + WDMACAddress + "_" + WDName + "_" + WDModel + "_" + WDSignalStrength).GetHashCode();
        }

        private string WDName_ = string.Empty;

        public int Index
        {
            get
            {
                return Index_;
            }
        }

        private ICommand WDName_TextChangedCommand_;
        public ICommand WDName_TextChangedCommand
        {

            get
            {
                return WDName_TextChangedCommand_;
            }
            set
            {
                WDName_TextChangedCommand_ = value;
                OnPropertyChanged("WDName_TextChangedCommand");
            }
        }

        /// <summary>
        /// Per-instance copies of the thresholds, initialised from the constants; their setters
        /// raise no change, so a new threshold only shows when SignalStrengthImage is read again.
        /// </summary>
        private int SignalStrengthLevel_1_ = SignalStrengthLevel1;

        public int SignalStrengthLevel_1
        {
            get
            {
                return SignalStrengthLevel_1_;
            }
            set
            {
                SignalStrengthLevel_1_ = value;
            }
        }

        private int SignalStrengthLevel_2_ = SignalStrengthLevel2;

        public int SignalStrengthLevel_2
        {
            get
            {
                return SignalStrengthLevel_2_;
            }
            set
            {
                SignalStrengthLevel_2_ = value;
            }
        }

        private int SignalStrengthLevel_3_ = SignalStrengthLevel3;

        public int SignalStrengthLevel_3
        {
            get
            {
                return SignalStrengthLevel_3_;
            }
            set
            {
                SignalStrengthLevel_3_ = value;
            }
        }

        /// <summary>
        /// Reads the friendly name from the feature only while the cached name is empty. Setting
        /// the name to string.Empty therefore makes the next get reload it from the feature.
        /// </summary>
        public string WDName
        {
            get
            {
                if (WDName_.Equals(string.Empty))
                {
                    WDName_ = this.WDInfoFeature_.WD_FriendlyName.Current;
                }
                return WDName_;
            }
            set
            {

                // Only a different name notifies and runs the command; assigning the current name
                // does neither.
                if (WDName_ != value)
                {
                    WDName_ = value;
                    OnPropertyChanged("WDName");
                    // The command is run with this view model as its parameter, so
                    // WDName_TextChangedCommand has to be set before a differing name is assigned.
                    WDName_TextChangedCommand.Execute(this);
                }
            }
        }

        /// <summary>
        /// Returns 0 when no feature is held; 0 is at or above level 1, so SignalStrengthImage then
        /// shows Signal_4.
        /// </summary>
        public float WDSignalStrength
        {
            get
            {
                if (this.WDInfoFeature_ == null)
                {
                    //If WD Info Feature is null, default it to 0.
                    return 0;
                }
                return this.WDInfoFeature_.WDStatus.Current.WD_SignalStrength;
            }
        }

        /// <summary>
        /// Reads the same value as WDSignalStrength but straight from the feature, formatted with
        /// the current culture's ToString.
        /// </summary>
        public string WDSignalStrengthText
        {
            get
            {
                return this.WDInfoFeature_.WDStatus.Current.WD_SignalStrength.ToString();
            }
        }

        /// <summary>
        /// Picks the signal icon from the resource dictionary found through DBUI. With the default
        /// thresholds: -20 gives Signal_4 (at or above -28), -30 gives Signal_3, -50 gives Signal_2
        /// and -90 gives Signal_1.
        /// </summary>
        public DataTemplate SignalStrengthImage
        {
            get
            {
                if (this.WDSignalStrength >= SignalStrengthLevel_1)
                {
                    return DBUI.FindResource("Signal_4")
                    as DataTemplate;
                }
                else if (this.WDSignalStrength >= SignalStrengthLevel_2 && this.WDSignalStrength < SignalStrengthLevel_1)
                {
                    return DBUI.FindResource("Signal_3")
                    as DataTemplate;
                }
                else if (this.WDSignalStrength >= SignalStrengthLevel_3 && this.WDSignalStrength < SignalStrengthLevel_2)
                {
                    return DBUI.FindResource("Signal_2")
                     as DataTemplate;
                }
                else if (this.WDSignalStrength < SignalStrengthLevel_3 && this.WDSignalStrength > -1000)
                {
                    return DBUI.FindResource("Signal_1")
                    as DataTemplate;
                }
                else if(this.WDSignalStrength == -1000)
                {
                    // Exactly -1000 is matched on its own and gets the full Signal_4 icon rather
                    // than the weakest one.
                    return DBUI.FindResource("Signal_4")
                       as DataTemplate;
                }
                // Only values below -1000 reach this point, and they get Signal_1.
                return DBUI.FindResource("Signal_1")
                     as DataTemplate;
            }

        }

        public string WDModel
        {
            get
            {
                return this.WDInfoFeature_.WDInfo.Current.WD_Model;
            }
        }

        /// <summary>
        /// Raw MAC text from the feature turned into hex by ConvertToHex, so each character becomes
        /// four hex digits; this hex text is what Equals compares.
        /// </summary>
        public string WDMACAddress
        {
            get
            {
                return ConvertToHex(this.WDInfoFeature_.WDInfo.Current.WD_MACAddress);
            }
        }

        private Visibility WDMACAddressVisibility_ = Visibility.Collapsed;

        public Visibility WDMACAddressVisibility
        {
            get
            {
                return WDMACAddressVisibility_;
            }
            set
            {
                WDMACAddressVisibility_ = value;
                OnPropertyChanged("WDMACAddressVisibility");
            }
        }

        /// <summary>
        /// Raw device status read live from the feature; WDStatusText turns the same value into
        /// localized text.
        /// </summary>
        public WDDeviceStatus WDStatus
        {
            get
            {
                return this.WDInfoFeature_.WDStatus.Current.WD_DeviceStatus;
            }
        }

        /// <summary>
        /// Recomputed on every read and not notified, so a binding shows a new status only when it
        /// reads the property again.
        /// </summary>
        public string WDStatusText
        {
            get
            {
                return GetWDStatusText(this.WDInfoFeature_.WDStatus.Current.WD_DeviceStatus);
            }
        }

        private string WDState_ = string.Empty;

        public string WDState
        {
            get
            {
                return WDState_;
            }
            set
            {
                WDState_ = value;
                OnPropertyChanged("WDState");
            }
        }

        private Visibility WDStateVisibility_ = Visibility.Collapsed;

        public Visibility WDStateVisibility
        {
            get
            {
                return WDStateVisibility_;
            }
            set
            {
                WDStateVisibility_ = value;
                OnPropertyChanged("WDStateVisibility");
            }
        }

        private string DisplayAutomationId_ = "";
        public string DisplayAutomationId
        {
            get
            {
                return DisplayAutomationId_;
            }
            set
            {
                DisplayAutomationId_ = value;
                OnPropertyChanged("DisplayAutomationId");
            }
        }

        private double DisplayWidth_;
        public double DisplayWidth
        {
            get
            {
                return DisplayWidth_;
            }
            set
            {
                DisplayWidth_ = value;
                OnPropertyChanged("DisplayWidth");
            }
        }

        private double DisplayHeight_;
        public double DisplayHeight
        {
            get
            {
                return DisplayHeight_;
            }
            set
            {
                DisplayHeight_ = value;
                OnPropertyChanged("DisplayHeight");
            }
        }

        private DataTemplate EnableDisableWDImage_;
        public DataTemplate EnableDisableWDImage
        {
            get
            {
                return EnableDisableWDImage_;
            }
            set
            {
                EnableDisableWDImage_ = value;
                OnPropertyChanged("EnableDisableWDImage");
            }
        }

        private DataTemplate EnableDisable_SignalLeftToRight_;
        public DataTemplate EnableDisable_SignalLeftToRight
        {
            get
            {
                return EnableDisable_SignalLeftToRight_;
            }
            set
            {
                EnableDisable_SignalLeftToRight_ = value;
                OnPropertyChanged("EnableDisable_SignalLeftToRight");
            }
        }

        private Visibility WDSignalLeftToRightVisibility_ = Visibility.Collapsed;
        public Visibility WDSignalLeftToRightVisibility
        {
            get
            {
                return WDSignalLeftToRightVisibility_;
            }
            set
            {
                WDSignalLeftToRightVisibility_ = value;
                OnPropertyChanged("WDSignalLeftToRightVisibility");
            }
        }

        private bool DisplayIsSelected_;
        public bool DisplayIsSelected
        {
            get
            {
                return DisplayIsSelected_;
            }
            set
            {
                DisplayIsSelected_ = value;
                OnPropertyChanged("DisplayIsSelected");
            }
        }

        private bool DisplayIsEnabled_;
        public bool DisplayIsEnabled
        {
            get
            {
                return DisplayIsEnabled_;
            }
            set
            {
                DisplayIsEnabled_ = value;
                OnPropertyChanged("DisplayIsEnabled");
            }
        }

        private ICommand WDIsSelected_Command_;
        public ICommand WDIsSelected_Command
        {

            get
            {
                return WDIsSelected_Command_;
            }
            set
            {
                WDIsSelected_Command_ = value;
                OnPropertyChanged("WDIsSelected_Command");
            }

        }

        private DataTemplate EnableDisableWDIcon_;
        public DataTemplate EnableDisableWDIcon
        {
            get
            {
                return EnableDisableWDIcon_;
            }
            set
            {
                EnableDisableWDIcon_ = value;
                OnPropertyChanged("EnableDisableWDIcon");
            }
        }

        private bool EnableChangeDeviceName_;
        public bool EnableChangeDeviceName
        {

            get
            {
                return EnableChangeDeviceName_;
            }
            set
            {
                EnableChangeDeviceName_ = value;
                OnPropertyChanged("EnableChangeDeviceName");
            }
        }

        #region Private Members

        /// <summary>
        /// Encodes each character as two bytes, low byte first, each written as two uppercase hex
        /// digits. 'A' (0x0041) becomes "4100", and "AB" becomes "41004200". An empty string
        /// returns an empty string.
        /// </summary>
        private string ConvertToHex(string asciiString)
        {
            string hex = "";
            int asciiStringLength = asciiString.Length;
            for (int i = 0; i < asciiString.Length; i++)
            {
                char c = asciiString[i];

                // Get the integral value of the character.
                int value = Convert.ToInt32(c); 
                // The low byte is turned into decimal text and parsed back to an unsigned integer
                // before being formatted with {0:X2}, e.g. 65 becomes "41".
                int value_lo = value & 0xff;
                hex += string.Format("{0:X2}", Convert.ToUInt32(value_lo.ToString()));
                // The high byte is shifted down to 0–255, so plain ASCII characters always add
                // "00".
                int value_hi = (value & 0xff00) >> 8;
                hex += string.Format("{0:X2}", Convert.ToUInt32(value_hi.ToString()));
            }
            return hex;
        }

        /// <summary>
        /// Fixed by the constructor; when true, an available display is labelled Connecting instead
        /// of Available.
        /// </summary>
        private bool IsSelectedConnecting_;

        /// <summary>
        /// Maps a device status to localized text: AvailableForConnection gives Available, or
        /// Connecting when IsSelectedConnecting_ is true. Busy, SignalLow and Undefined give
        /// NotAvailable, and ConnectedByYourPC gives Connected.
        /// </summary>
        private string GetWDStatusText(WDDeviceStatus currentDeviceStatus)
        {
            string wdStatus = string.Empty;
            if (WDDeviceStatus.AvailableForConnection == currentDeviceStatus)
            {
                wdStatus = VELVIVEX.Localization.Foundation.Private.WirelessDisplay.Available;
                if (IsSelectedConnecting_)
                {
                    wdStatus = VELVIVEX.Localization.Foundation.Private.WirelessDisplay.Connecting;
                }
            }
            else if (WDDeviceStatus.Busy == currentDeviceStatus
                || WDDeviceStatus.SignalLow == currentDeviceStatus
                || WDDeviceStatus.Undefined == currentDeviceStatus)
            {
                wdStatus = VELVIVEX.Localization.Foundation.Private.WirelessDisplay.NotAvailable;
            }
            else if (WDDeviceStatus.ConnectedByYourPC == currentDeviceStatus)
            {
                wdStatus = VELVIVEX.Localization.Foundation.Private.WirelessDisplay.Connected;
            }
            else if (currentDeviceStatus == WDDeviceStatus.Undefined)
            {
                wdStatus = VELVIVEX.Localization.Foundation.Private.WirelessDisplay.Undefined;
            }
            else
            {
                //log error
                LogMessages.LogError("Current Device Status is wrong and has the value: " + currentDeviceStatus);
            }
            // Statuses not handled above are logged as errors and come back as an empty string.
            return wdStatus;
        }
        #endregion
    }
    #endregion
    #endregion
}
