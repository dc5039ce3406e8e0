/*
 * Page view model for video quality settings. It holds bindable state for page enablement and
 * visibility flags, the selected anchor, theater mode, demo mode, and a keyed collection of
 * feature view models, and each setter raises property change notification. Commands are stored
 * here but assigned from outside, and images are rebuilt from pack URIs on every read. Anchor
 * sections live in a string-keyed dictionary that AddAnchorSection fills and ClearAnchorSection
 * empties, while their update is delegated to the page controller. NotifyFeaturePropertiesChange
 * passes a refresh to every feature view model, and navigateTo switches the dashboard view by user
 * type.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using VELVIVEX.CLI.Component.Dashboard.Shared;

using VELVIVEX.CLI.Component.Dashboard.Shared.Private;



namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    /// <summary>
    /// Declaration of <see cref="DB_VideoQualitySettingsPageViewModel"/> class.
    /// </summary>
    public class DB_VideoQualitySettingsPageViewModel : DBPageViewModel
    {
        /// <summary>
        /// Starts false, so page controls stay disabled until a caller enables them; the Visibility
        /// fields below start at Visibility.Visible, the enum's default value.
        /// </summary>
        private bool VideoSettingsPage_IsEnabled_ = false;

        private Visibility InfoMessageBatteryState_Visibility_;

        private Visibility InfoMessageVQOnDX11_Visibility_;

        private Visibility VideoSettingsPage_Visibility_;

        private Visibility AnchorSection_VideoQualityVisibility_;

        private Visibility AnchorSection_DemoModeVisibility_;

        /// <summary>
        /// Null until a selection is made; the views in this document bind a property named
        /// Anchor_Selected from their DataContext and scroll only on a non-null value.
        /// </summary>
        private IDBTreePageAnchor Anchor_Selected_ = null;


        private Visibility TheaterMode_Visibility_;
        private bool TheaterMode_IsEnabled_;
        private string CurrentDisplayModeDesc_;
        private string CurrentDisplayMode_;
        /// <summary>
        /// Null until assigned, so a view bound to OTMModeList shows no entries before then.
        /// </summary>
        private ObservableCollection<string> OTMModeList_;
        /// <summary>
        /// Index into OTMModeList, starting at the first entry; nothing in this class checks it
        /// against the list's count.
        /// </summary>
        private int OTMModeSelectedIndex_ = 0;
        /// <summary>
        /// Command fields start null through default(ICommand) and are only filled when the public
        /// command properties are set from outside.
        /// </summary>
        private ICommand OTMModeSelectedIndex_Command_ = default(ICommand);
        private bool TheaterModeSourceVideo_Value_ = false;
        private ICommand TheaterModeSourceVideo_Value_Command_ = default(ICommand);
        private bool TheaterModeFullScreenVideo_Value_ = false;
        private ICommand TheaterModeFullScreenVideo_Value_Command_ = default(ICommand);
        private string DisplayModeToolTip_;

        /// <summary>
        /// Gets and sets whether the VideoSettings page controls should be enabled.
        /// </summary>
        public bool VideoSettingsPage_IsEnabled
        {
            get
            {
                return VideoSettingsPage_IsEnabled_;
            }
            set
            {
                // Every setter in this class stores the value and raises OnPropertyChanged with
                // the property's own name, even when the value is unchanged, so bound controls
                // re-read it on each assignment.
                VideoSettingsPage_IsEnabled_ = value;
                OnPropertyChanged("VideoSettingsPage_IsEnabled");
            }
        }

        /// <summary>
        /// To show Info Message with icon and set visibility.
        /// </summary>
        public Visibility InfoMessageBatteryState_Visibility
        {
            get
            {
                return InfoMessageBatteryState_Visibility_;
            }
            set
            {
                InfoMessageBatteryState_Visibility_ = value;
                OnPropertyChanged("InfoMessageBatteryState_Visibility");
            }
        }

        /// <summary>
        /// To show Info Message with icon and set visibility.
        /// </summary>
        public Visibility InfoMessageVQOnDX11_Visibility
        {
            get
            {
                return InfoMessageVQOnDX11_Visibility_;
            }
            set
            {
                InfoMessageVQOnDX11_Visibility_ = value;
                OnPropertyChanged("InfoMessageVQOnDX11_Visibility");
            }
        }

        /// <summary>
        /// Gets and sets for whether VideoSettings page should be shown/removed.
        /// </summary>
        public Visibility VideoSettingsPage_Visibility
        {
            get
            {
                return VideoSettingsPage_Visibility_;
            }
            set
            {
                VideoSettingsPage_Visibility_ = value;
                OnPropertyChanged("VideoSettingsPage_Visibility");
            }
        }

        /// <summary>
        /// Gets and sets for whether AnchorSection_VideoQuality of VideoSettings page should be shown/removed.
        /// </summary>
        public Visibility AnchorSection_VideoQualityVisibility
        {
            get
            {
                return AnchorSection_VideoQualityVisibility_;
            }
            set
            {
                AnchorSection_VideoQualityVisibility_ = value;
                OnPropertyChanged("AnchorSection_VideoQualityVisibility");
            }
        }
        public Visibility AnchorSection_DemoModeVisibility
        {
            get
            {
                return AnchorSection_DemoModeVisibility_;
            }
            set
            {
                AnchorSection_DemoModeVisibility_ = value;
                OnPropertyChanged("AnchorSection_DemoModeVisibility");
            }
        }
        /// <summary>
        /// Gets and sets the selected anchor of VideoSettings page.
        /// </summary>
        public IDBTreePageAnchor Anchor_Selected
        {
            get
            {
                return Anchor_Selected_;
            }
            set
            {
                Anchor_Selected_ = value;
                // Raising this notification lets a bound view's anchor dependency property take
                // the new value; that view reacts only when the value differs from its current
                // one.
                OnPropertyChanged("Anchor_Selected");
            }
        }

        /// <summary>
        /// Gets and sets for whether Theater mode section Visibility.
        /// </summary>
        public Visibility TheaterMode_Visibility
        {
            get { return TheaterMode_Visibility_; }
            set
            {
                TheaterMode_Visibility_ = value;
                OnPropertyChanged("TheaterMode_Visibility");
            }
        }

        /// <summary>
        /// Enabled flag for the theater mode controls, kept separate from TheaterMode_Visibility so
        /// the section can be shown but disabled.
        /// </summary>
        public bool TheaterMode_IsEnabled
        {
            get
            {
                return TheaterMode_IsEnabled_;
            }
            set
            {
                TheaterMode_IsEnabled_ = value;
                OnPropertyChanged("TheaterMode_IsEnabled");
            }
        }

        public string CurrentDisplayModeDesc
        {
            get
            {
                return CurrentDisplayModeDesc_;
            }
            set
            {
                CurrentDisplayModeDesc_ = value;
                OnPropertyChanged("CurrentDisplayModeDesc");
            }
        }

        public string CurrentDisplayMode
        {
            get
            {
                return CurrentDisplayMode_;
            }
            set
            {
                CurrentDisplayMode_ = value;
                OnPropertyChanged("CurrentDisplayMode");
            }
        }
        /// <summary>
        /// Theater Mode Display Mode List
        /// </summary>
        public ObservableCollection<string> OTMModeList
        {
            get
            {
                return OTMModeList_;
            }
            set
            {
                OTMModeList_ = value;
                OnPropertyChanged("OTMModeList");
            }
        }

        /// <summary>
        /// The setter does nothing beyond storing the index and notifying; any action on a new
        /// selection must come from OTMModeSelectedIndex_Command.
        /// </summary>
        public int OTMModeSelectedIndex
        {
            get
            {
                return OTMModeSelectedIndex_;
            }
            set
            {
                OTMModeSelectedIndex_ = value;
                OnPropertyChanged("OTMModeSelectedIndex");
            }
        }

        public ICommand OTMModeSelectedIndex_Command
        {
            get
            {
                return OTMModeSelectedIndex_Command_;
            }
            set
            {
                OTMModeSelectedIndex_Command_ = value;
                OnPropertyChanged("OTMModeSelectedIndex_Command");
            }
        }

        //MMF - Theater Mode 
        public bool TheaterModeSourceVideo_Value
        {
            get
            {
                return TheaterModeSourceVideo_Value_;
            }
            set
            {
                TheaterModeSourceVideo_Value_ = value;
                OnPropertyChanged("TheaterModeSourceVideo_Value");
            }
        }
        /// <summary>
        /// Each _Value property in this class has a matching _Value_Command property; nothing in
        /// this class links the two, so a value change alone runs no command.
        /// </summary>
        public ICommand TheaterModeSourceVideo_Value_Command
        {
            get
            {
                return TheaterModeSourceVideo_Value_Command_;
            }
            set
            {
                TheaterModeSourceVideo_Value_Command_ = value;
                OnPropertyChanged("TheaterModeSourceVideo_Value_Command");
            }
        }


        /// <summary>
        ///OTM - Full screen video Get
        /// </summary>
        public bool TheaterModeFullScreenVideo_Value
        {
            get
            {
                return TheaterModeFullScreenVideo_Value_;
            }
            set
            {
                TheaterModeFullScreenVideo_Value_ = value;
                OnPropertyChanged("TheaterModeFullScreenVideo_Value");
            }
        }
        public ICommand TheaterModeFullScreenVideo_Value_Command
        {
            get
            {
                return TheaterModeFullScreenVideo_Value_Command_;
            }
            set
            {
                TheaterModeFullScreenVideo_Value_Command_ = value;
                OnPropertyChanged("TheaterModeFullScreenVideo_Value_Command");
            }
        }

        /// <summary>
        /// Tooltip text for the display mode, stored and notified like the other strings; null
        /// until assigned.
        /// </summary>
        public string DisplayModeToolTip
        {
            get
            {
                return DisplayModeToolTip_;
            }
            set
            {
                DisplayModeToolTip_ = value;
                OnPropertyChanged("DisplayModeToolTip");
            }
        }

        /// <summary>
        /// To set the info icon in message box.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage InfoIcon
        {
            // A new BitmapImage is built on every read. Its properties must be set between
            // BeginInit and EndInit, and EndInit loads the pack URI, here a resource in another
            // assembly. IgnoreColorProfile skips embedded colour profiles when decoding.
            get
            {
                BitmapImage InfoImage = new BitmapImage();
                InfoImage.BeginInit();
                InfoImage.CreateOptions = BitmapCreateOptions.IgnoreColorProfile;
                InfoImage.UriSource = new Uri("pack://application:,,,/CLI.Foundation.Client;component/Controls/CCCMessageBox/Resources/DialogImages/info.png");
                InfoImage.EndInit();
                return InfoImage;
            }
        }

        /// <summary>
        /// Demo-mode state follows the same pattern as theater mode: visibility, enabled flag,
        /// values, and separately assigned commands.
        /// </summary>
        private Visibility DemoMode_Visibility_;
        private bool DemoMode_IsEnabled_;
        private bool DemoMode_IsChecked_;
        private ICommand DemoMode_IsChecked_Command_ = default(ICommand);
        private Visibility DemoModeSplitScreen_Visibility_;
        private bool DemoModeSplitScreen_IsEnabled_;
        private bool DemoModeSplitScreen_Value_ = false;
        private ICommand DemoModeSplitScreen_Value_Command_ = default(ICommand);
        private bool DemoModeEnhanceVideoOn_Value_ = false;
        private ICommand DemoModeEnhanceVideoOn_Value_Command_ = default(ICommand);
        private bool DemoModeEnhanceVideoOff_Value_ = false;
        private ICommand DemoModeEnhanceVideoOff_Value_Command_ = default(ICommand);

        /// <summary>
        /// To set/get visibility for DemoMode.
        /// </summary>
        public Visibility DemoMode_Visibility
        {
            get
            {
                return DemoMode_Visibility_;
            }
            set
            {
                DemoMode_Visibility_ = value;
                OnPropertyChanged("DemoMode_Visibility");
            }
        }

        /// <summary>
        /// To set/get whether DemoMode is enabled or disabled.
        /// </summary>
        public bool DemoMode_IsEnabled
        {
            get
            {
                return DemoMode_IsEnabled_;
            }
            set
            {
                DemoMode_IsEnabled_ = value;
                OnPropertyChanged("DemoMode_IsEnabled");
            }
        }
        /// <summary>
        /// To set/get whether DemoMode is checked.
        /// </summary>
        public bool DemoMode_IsChecked
        {
            get
            {
                return DemoMode_IsChecked_;
            }
            set
            {
                DemoMode_IsChecked_ = value;
                OnPropertyChanged("DemoMode_IsChecked");
            }
        }

        public ICommand DemoMode_IsChecked_Command
        {
            get
            {
                return DemoMode_IsChecked_Command_;
            }
            set
            {
                DemoMode_IsChecked_Command_ = value;
                OnPropertyChanged("DemoMode_IsChecked_Command");
            }
        }
        /// <summary>
        /// To set/get visibility for Split Screen Mode.
        /// </summary>
        public Visibility DemoModeSplitScreen_Visibility
        {
            get
            {
                return DemoModeSplitScreen_Visibility_;
            }
            set
            {
                DemoModeSplitScreen_Visibility_ = value;
                OnPropertyChanged("DemoModeSplitScreen_Visibility");
            }
        }

        /// <summary>
        /// To set/get whether Split Screen Mode is enabled or disabled.
        /// </summary>
        public bool DemoModeSplitScreen_IsEnabled
        {
            get
            {
                return DemoModeSplitScreen_IsEnabled_;
            }
            set
            {
                DemoModeSplitScreen_IsEnabled_ = value;
                OnPropertyChanged("DemoModeSplitScreen_IsEnabled");
            }
        }

        /// <summary>
        /// Split-screen and the two EnhanceVideo values are independent booleans; nothing in this
        /// class keeps them mutually exclusive.
        /// </summary>
        public bool DemoModeSplitScreen_Value
        {
            get
            {
                return DemoModeSplitScreen_Value_;
            }
            set
            {
                DemoModeSplitScreen_Value_ = value;
                OnPropertyChanged("DemoModeSplitScreen_Value");
            }
        }
        public ICommand DemoModeSplitScreen_Value_Command
        {
            get
            {
                return DemoModeSplitScreen_Value_Command_;
            }
            set
            {
                DemoModeSplitScreen_Value_Command_ = value;
                OnPropertyChanged("DemoModeSplitScreen_Value_Command");
            }
        }

        /// <summary>
        /// Gets and sets for whether EnhanceVideo-On mode is used for Demo.
        /// </summary>
        public bool DemoModeEnhanceVideoOn_Value
        {
            get
            {
                return DemoModeEnhanceVideoOn_Value_;
            }
            set
            {
                DemoModeEnhanceVideoOn_Value_ = value;
                OnPropertyChanged("DemoModeEnhanceVideoOn_Value");
            }
        }
        public ICommand DemoModeEnhanceVideoOn_Value_Command
        {
            get
            {
                return DemoModeEnhanceVideoOn_Value_Command_;
            }
            set
            {
                DemoModeEnhanceVideoOn_Value_Command_ = value;
                OnPropertyChanged("DemoModeEnhanceVideoOn_Value_Command");
            }
        }

        /// <summary>
        /// Gets and sets for whether EnhanceVideo-Off mode is used for Demo.
        /// </summary>
        public bool DemoModeEnhanceVideoOff_Value
        {
            get
            {
                return DemoModeEnhanceVideoOff_Value_;
            }
            set
            {
                DemoModeEnhanceVideoOff_Value_ = value;
                OnPropertyChanged("DemoModeEnhanceVideoOff_Value");
            }
        }
        public ICommand DemoModeEnhanceVideoOff_Value_Command
        {
            get
            {
                return DemoModeEnhanceVideoOff_Value_Command_;
            }
            set
            {
                DemoModeEnhanceVideoOff_Value_Command_ = value;
                OnPropertyChanged("DemoModeEnhanceVideoOff_Value_Command");
            }
        }


        /// <summary>
        /// Same build-on-every-read pattern as InfoIcon, using images from this assembly's
        /// resources; the three demo images differ only in their URI.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage DemoModeOffImage
        {
            get
            {
                BitmapImage InfoImage = new BitmapImage();
                InfoImage.BeginInit();
                InfoImage.CreateOptions = BitmapCreateOptions.IgnoreColorProfile;
                InfoImage.UriSource = new Uri("pack://application:,,,/CLI.Aspect.MMVideo.Graphics.Dashboard;component/Images/demomode_off.png");
                InfoImage.EndInit();
                return InfoImage;
            }
        }

        public System.Windows.Media.Imaging.BitmapImage DemoModeOnImage
        {
            get 
            {
                BitmapImage DemoModeOnImage = new BitmapImage();
                DemoModeOnImage.BeginInit();
                DemoModeOnImage.CreateOptions = BitmapCreateOptions.IgnoreColorProfile;
                DemoModeOnImage.UriSource = new Uri("pack://application:,,,/CLI.Aspect.MMVideo.Graphics.Dashboard;component/Images/demomode_on.png");
                DemoModeOnImage.EndInit();
                return DemoModeOnImage;
            }
        }
        public System.Windows.Media.Imaging.BitmapImage DemoModeSplitImage
        {
            get
            {
                BitmapImage DemoModeSplitImage = new BitmapImage();
                DemoModeSplitImage.BeginInit();
                DemoModeSplitImage.CreateOptions = BitmapCreateOptions.IgnoreColorProfile;
                DemoModeSplitImage.UriSource = new Uri("pack://application:,,,/CLI.Aspect.MMVideo.Graphics.Dashboard;component/Images/demomode_split.png");
                DemoModeSplitImage.EndInit();
                return DemoModeSplitImage;
            }
        }

        /// <summary>
        /// Maps an int key to a collection of feature view models; null until assigned, which
        /// NotifyFeaturePropertiesChange treats as having nothing to notify.
        /// </summary>
        private Dictionary<int, ObservableCollection<DBVideoPageViewModel>> FeatureCollection_ = null;
        public Dictionary<int, ObservableCollection<DBVideoPageViewModel>> FeatureCollection
        {
            get
            {
                return FeatureCollection_;
            }
            set
            {
                FeatureCollection_ = value;
                OnPropertyChanged("FeatureCollection");
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">name of the page</param>
        internal DB_VideoQualitySettingsPageViewModel(string name)
            : base(name)
        {
            // Creating the dictionary here lets AddAnchorSection be called right after
            // construction, since the field's own initializer is null.
            AnchorSections = new Dictionary<string, AnchorSectionItem>();
        }

        /// <summary>
        /// Cleanup function
        /// </summary>
        public override sealed void Destroy()
        {

        }

        /// <summary>
        /// Switches the dashboard view by the current user type: NORMAL users go to the aspect
        /// named by DB_MMVideo.aspectNameDispMngr at leaf Leaf_Displays_DnD, and every other type
        /// goes to DBTreeNodes.SUB_DISPLAY with an empty leaf name.
        /// </summary>
        public void navigateTo()
        {
            // Read once so the check and the call below use the same value.
            UserType UserMode = DBUI.IDBForm.UserType;

            // Any user type other than NORMAL takes the else branch.
            if (UserType.NORMAL == UserMode)
            {
                DBUI.IDBForm.SelectCurrentView(UserMode,
                    DBUI.IDBForm.CasteName,
                    DBUI.IDBForm.AdapterName,
                    DB_MMVideo.aspectNameDispMngr,
                    "Leaf_Displays_DnD");
            }
            else
            {
                DBUI.IDBForm.SelectCurrentView(UserMode, DBUI.IDBForm.CasteName, DBUI.IDBForm.AdapterName, DBTreeNodes.SUB_DISPLAY, "");
            }
        }

        /// <summary>
        /// To add Parent Title and its childern
        /// </summary>
        /// <param name="id">Childernid</param>
        /// <param name="title">Title</param>
        /// <param name="element">childern</param>
        /// <param name="priorty">priorty</param>
        /// <param name="isVisible">Visibility</param>
        public void AddAnchorSection(string id, string title, FrameworkElement element, int priorty, bool isVisible)
        {
            // Indexer assignment, so a repeated id replaces the earlier entry instead of throwing;
            // adding id "A" twice keeps only the second title, element, priority and visibility.
            AnchorSections[id] = new AnchorSectionItem(title, element, priorty, isVisible);
        }

        /// <summary>
        /// To let the page controller update the anchor sections.
        /// </summary>
        public void UpdateAnchorSection()
        {
            (ViewModelController as DB_VideoQualitySettingsPageVMController).UpdateAnchorSection();
        }

        /// <summary>
        /// To clear parent and childern dictionary
        /// </summary>
        public void ClearAnchorSection()
        {
            // AnchorSections is an internal field that can be reassigned, so it is checked; when
            // it is null, clearing does nothing.
            if (AnchorSections != null)
            {
                AnchorSections.Clear();
            }
        }

        /// <summary>
        /// To notify all the features on page to update it feature properties.
        /// </summary>
        public void NotifyFeaturePropertiesChange()
        {
            // One try block covers the whole walk: an exception from any feature is logged, and
            // the features not yet reached are not notified.
            try
            {
                // A null FeatureCollection_ is treated as empty.
                if (null != FeatureCollection_)
                {
                    ObservableCollection<DBVideoPageViewModel> FeatureModelCollection = null;

                    // Each key's collection is notified in dictionary enumeration order; a null
                    // collection under a key would throw and end the walk through the catch.
                    foreach (int key in FeatureCollection_.Keys)
                    {
                        FeatureModelCollection = FeatureCollection_[key];

                        foreach (DBVideoPageViewModel FeatureModelElement in FeatureModelCollection)
                        {
                            FeatureModelElement.NotifyFeaturePropertiesChange();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged; the stack trace is not passed on.
                LOG.Foundation.LogMessages.LogError(ex.Message);
            }
        }
        /// <summary>
        /// Keyed by section id; each value carries the title, element, priority and visibility
        /// passed to AddAnchorSection.
        /// </summary>
        internal Dictionary<string, AnchorSectionItem> AnchorSections = null;
    }
}
