/*
 * Holds the bindable state of a video settings dashboard page: enabled flags, Visibility values,
 * checked states and commands for a playback group, for smooth playback and for internet video
 * options, plus the selected anchor and a keyed set of feature view models. Every property setter
 * stores its value and raises a change notification under the property's own name, so a bound view
 * refreshes each time the property is assigned, even with an unchanged value. Anchor sections are
 * kept in an id-keyed dictionary that the constructor creates. NotifyFeaturePropertiesChange
 * passes a refresh to every feature view model held in FeatureCollection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    public class DB_VideoGlobalSettingsPageViewModel : DBPageViewModel
    {
        #region Propert Fields: For View Model

        /// <summary>
        /// The fields below keep their type defaults until set: bools are false, Visibility fields
        /// are Visible (the enum's zero value), and the ICommand and anchor fields are null.
        /// </summary>
        private bool VideoSettingsPage_IsEnabled_;

        private Visibility VideoSettingsPage_Visibility_;

        private Visibility AnchorSection_VideoQualityVisibility_;

        private IDBTreePageAnchor Anchor_Selected_;

        private Visibility gbVideoPlayBack_Visibility_;
        private bool gbVideoPlayBack_IsEnabled_;

        private Visibility SmoothVideoPlayBack_Visibility_;
        private bool SmoothVideoPlayBack_IsEnabled_;
        private bool SmoothVideoPlayBack_IsChecked_;
        /// <summary>
        /// Null until a command is assigned through the property, so a binding to it has nothing to
        /// execute before then.
        /// </summary>
        private ICommand SmoothVideoPlayBack_IsChecked_Command_;

        // false initially - preset
        private Visibility InternetVideo_Visibility_;
        private bool InternetVideo_IsEnabled_;
        private bool InternetVideo_IsChecked_;
        private ICommand InternetVideo_IsChecked_Command_;

        #endregion Propert Fields: For View Model

        #region Propert Fields: For View

        /// <summary>
        /// Like the other Visibility fields, this starts as Visible until it is assigned.
        /// </summary>
        private Visibility VideoPlayback_Header_Visible_;

        #endregion Propert Fields: For View

        #region Private Fields: Collections

        /// <summary>
        /// Maps an integer key to a collection of feature view models; it stays null until the
        /// FeatureCollection setter runs, and NotifyFeaturePropertiesChange checks for that.
        /// </summary>
        private Dictionary<int, ObservableCollection<DBVideoPageViewModel>> FeatureCollection_;

        #endregion Private Fields: Collections

        #region Property Method

        public bool VideoSettingsPage_IsEnabled
        {
            get { return VideoSettingsPage_IsEnabled_; }
            set
            {
                VideoSettingsPage_IsEnabled_ = value;
                // The notification is raised on every assignment with no comparison to the old
                // value, and the name string must match the property name exactly for bindings to
                // update.
                OnPropertyChanged("VideoSettingsPage_IsEnabled");
            }
        }

        public Visibility VideoSettingsPage_Visibility
        {
            get { return VideoSettingsPage_Visibility_; }
            set
            {
                VideoSettingsPage_Visibility_ = value;
                OnPropertyChanged("VideoSettingsPage_Visibility");
            }
        }

        public Visibility AnchorSection_VideoQualityVisibility
        {
            get { return AnchorSection_VideoQualityVisibility_; }
            set
            {
                AnchorSection_VideoQualityVisibility_ = value;
                OnPropertyChanged("AnchorSection_VideoQualityVisibility");
            }
        }

        public IDBTreePageAnchor Anchor_Selected
        {
            get { return Anchor_Selected_; }
            set
            {
                Anchor_Selected_ = value;
                OnPropertyChanged("Anchor_Selected");
            }
        }

        public Visibility gbVideoPlayBack_Visibility
        {
            get { return gbVideoPlayBack_Visibility_; }
            set
            {
                gbVideoPlayBack_Visibility_ = value;
                OnPropertyChanged("gbVideoPlayBack_Visibility");
            }
        }

        public bool gbVideoPlayBack_IsEnabled
        {
            get { return gbVideoPlayBack_IsEnabled_; }
            set
            {
                gbVideoPlayBack_IsEnabled_ = value;
                OnPropertyChanged("gbVideoPlayBack_IsEnabled");
            }
        }

        public Visibility SmoothVideoPlayBack_Visibility
        {
            get { return SmoothVideoPlayBack_Visibility_; }
            set
            {
                SmoothVideoPlayBack_Visibility_ = value;
                OnPropertyChanged("SmoothVideoPlayBack_Visibility");
            }
        }

        public bool SmoothVideoPlayBack_IsEnabled
        {
            get { return SmoothVideoPlayBack_IsEnabled_; }
            set
            {
                SmoothVideoPlayBack_IsEnabled_ = value;
                OnPropertyChanged("SmoothVideoPlayBack_IsEnabled");
            }
        }

        public bool SmoothVideoPlayBack_IsChecked
        {
            get { return SmoothVideoPlayBack_IsChecked_; }
            set
            {
                SmoothVideoPlayBack_IsChecked_ = value;
                OnPropertyChanged("SmoothVideoPlayBack_IsChecked");
            }
        }

        public ICommand SmoothVideoPlayBack_IsChecked_Command
        {
            get { return SmoothVideoPlayBack_IsChecked_Command_; }
            set
            {
                SmoothVideoPlayBack_IsChecked_Command_ = value;
                OnPropertyChanged("SmoothVideoPlayBack_IsChecked_Command");
            }
        }

        public Visibility InternetVideo_Visibility
        {
            get { return InternetVideo_Visibility_; }
            set
            {
                InternetVideo_Visibility_ = value;
                OnPropertyChanged("InternetVideo_Visibility");
            }
        }

        public bool InternetVideo_IsEnabled
        {
            get { return InternetVideo_IsEnabled_; }
            set
            {
                InternetVideo_IsEnabled_ = value;
                OnPropertyChanged("InternetVideo_IsEnabled");
            }
        }

        public bool InternetVideo_IsChecked
        {
            get { return InternetVideo_IsChecked_; }
            set
            {
                InternetVideo_IsChecked_ = value;
                OnPropertyChanged("InternetVideo_IsChecked");
            }
        }

        public ICommand InternetVideo_IsChecked_Command
        {
            get { return InternetVideo_IsChecked_Command_; }
            set
            {
                InternetVideo_IsChecked_Command_ = value;
                OnPropertyChanged("InternetVideo_IsChecked_Command");
            }
        }

        public Visibility VideoPlayback_Header_Visible
        {
            get { return VideoPlayback_Header_Visible_; }
            set
            {
                VideoPlayback_Header_Visible_ = value;
                OnPropertyChanged("VideoPlayback_Header_Visible");
            }
        }

        public Dictionary<int, ObservableCollection<DBVideoPageViewModel>> FeatureCollection
        {
            get { return FeatureCollection_; }

            set
            {
                // Replacing the whole dictionary notifies bindings, but adding or removing keys
                // inside it does not, because Dictionary raises no change events; each inner
                // ObservableCollection reports its own changes.
                FeatureCollection_ = value;
                OnPropertyChanged("FeatureCollection");
            }
        }

        #endregion

        #region Anchor Section
        /// <summary>
        /// Maps a section id to its item; it is created in the constructor and ClearAnchorSection
        /// empties it rather than recreating it.
        /// </summary>
        internal Dictionary<string, AnchorSectionItem> AnchorSections;

        /// <summary>
        /// To add anchor section i.e Category to old design.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="element"></param>
        public void AddAnchorSection(string id, string title, FrameworkElement element, int priorty, bool isVisible)
        {
            // Indexer assignment, so a repeated id silently replaces the earlier section instead
            // of throwing as Add would; the priority and visibility flag are stored in the item as
            // given.
            AnchorSections[id] = new AnchorSectionItem(title, element, priorty, isVisible);
        }

        /// <summary>
        /// To Add Refresh Option.
        /// </summary>
        public void UpdateAnchorSection()
        {
            (this.ViewModelController as DB_VideoQualitySettingsPageVMController).UpdateAnchorSection();
        }

        public void ClearAnchorSection()
        {
            // The field is internal and could be reassigned to null elsewhere in the assembly, so
            // a null dictionary is skipped rather than cleared.
            if (AnchorSections != null)
                AnchorSections.Clear();
        }
        #endregion

        #region Constructor

        /// <summary>
        /// The constructor is internal, so only code in this assembly can create the page; the name
        /// is passed to the base page view model.
        /// </summary>
        internal DB_VideoGlobalSettingsPageViewModel(string name)
            : base(name)
        {
            // anchor section changes
            AnchorSections = new Dictionary<string, AnchorSectionItem>();
        }

        #endregion Constructor

        #region Destroy

        /// <summary>
        /// Sealed with an empty body: teardown releases nothing held here, and subclasses cannot
        /// override it.
        /// </summary>
        public sealed override void Destroy()
        {
        }

        #endregion Destroy

        #region Public Method

        public void NotifyFeaturePropertiesChange()
        {
            try
            {
                // Before any collection has been assigned, this check makes the method a no-op.
                if (FeatureCollection_ != null)
                {
                    foreach (int key in FeatureCollection_.Keys)
                    {
                        ObservableCollection<DBVideoPageViewModel> tempObservablecollection = FeatureCollection_[key];
                        foreach (DBVideoPageViewModel featureVM in tempObservablecollection)
                        {
                            // Each feature refreshes its own bindings; keys are visited in
                            // dictionary order, and items in collection order.
                            featureVM.NotifyFeaturePropertiesChange();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the walk early, for example a null inner collection or one
                // changed during the loop; the remaining features are not notified and only the
                // message text is logged.
                LogMessages.LogError(ex.Message);
            }
        }

        #endregion Public Method
    }
}
