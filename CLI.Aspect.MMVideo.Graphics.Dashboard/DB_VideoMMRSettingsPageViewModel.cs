/*
 * Holds the bindable state of an MMR settings dashboard page: a page-enabled flag, the selected
 * anchor, Visibility values for two information messages, and a keyed set of feature view models.
 * Each setter stores its value and raises a change notification under the property's name. Anchor
 * sections live in an id-keyed dictionary that the constructor creates.
 * NotifyFeaturePropertiesChange passes a refresh to every feature view model in FeatureCollection,
 * and on the first exception it logs the message and stops.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    public class DB_VideoMMRSettingsPageViewModel : DBPageViewModel
    {
        #region Private Fields: View Model Properties

        /// <summary>
        /// Starts false, so the page reads as disabled until a value is assigned; the Visibility
        /// fields below start as Visible, the enum's zero value.
        /// </summary>
        private bool MMRPage_IsEnabled_;

        private IDBTreePageAnchor Anchor_Selected_;

        private Visibility InfoMessageBatteryState_Visibility_;
        private Visibility InfoMessageVQOnDX11_Visibility_;

        #endregion Private Fields: View Model Properties

        #region Property Method

        public bool MMRPage_IsEnabled
        {
            get { return MMRPage_IsEnabled_; }
            set
            {
                MMRPage_IsEnabled_ = value;
                OnPropertyChanged("MMRPage_IsEnabled");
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

        public Visibility InfoMessageBatteryState_Visibility
        {
            get { return InfoMessageBatteryState_Visibility_; }
            set
            {
                InfoMessageBatteryState_Visibility_ = value;
                OnPropertyChanged("InfoMessageBatteryState_Visibility");
            }
        }

        public Visibility InfoMessageVQOnDX11_Visibility
        {
            get { return InfoMessageVQOnDX11_Visibility_; }
            set
            {
                InfoMessageVQOnDX11_Visibility_ = value;
                OnPropertyChanged("InfoMessageVQOnDX11_Visibility");
            }
        }

        #endregion Property Method

        #region Private Fields: Collections

        /// <summary>
        /// Maps an integer key to a collection of feature view models; it stays null until
        /// assigned, which NotifyFeaturePropertiesChange allows for.
        /// </summary>
        private Dictionary<int, ObservableCollection<DBVideoPageViewModel>> FeatureCollection_;

        #endregion Private Fields: Collections

        #region Property Method

        public Dictionary<int, ObservableCollection<DBVideoPageViewModel>> FeatureCollection
        {
            get { return FeatureCollection_; }

            set
            {
                // Only replacing the dictionary raises a notification; changes to its keys do not.
                FeatureCollection_ = value;
                OnPropertyChanged("FeatureCollection");
            }
        }

        #endregion

        #region Anchor Section
        internal Dictionary<string, AnchorSectionItem> AnchorSections;

        /// <summary>
        /// To add anchor section i.e Category to old design.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="element"></param>
        public void AddAnchorSection(string id, string title, FrameworkElement element, int priorty, bool isVisible)
        {
            // A repeated id overwrites the previous item rather than throwing.
            AnchorSections[id] = new AnchorSectionItem(title, element, priorty, isVisible);
        }

        /// <summary>
        /// To Add Refresh Option.
        /// </summary>
        public void UpdateAnchorSection()
        {
            (this.ViewModelController as DB_VideoMMRSettingsPageVMController).UpdateAnchorSection();
        }

        public void ClearAnchorSection()
        {
            // Skips a null dictionary, since the internal field can be reassigned from elsewhere
            // in the assembly.
            if (AnchorSections != null)
                AnchorSections.Clear();
        }
        #endregion

        #region Constructor

        internal DB_VideoMMRSettingsPageViewModel(string name)
            : base(name)
        {
            // Created here so that AddAnchorSection can index into it from the start.
            AnchorSections = new Dictionary<string, AnchorSectionItem>();
        }

        #endregion Constructor

        #region Destroy

        /// <summary>
        /// Empty and sealed; nothing held by this view model is released here.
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
                if (FeatureCollection_ != null)
                {
                    foreach (int key in FeatureCollection_.Keys)
                    {
                        ObservableCollection<DBVideoPageViewModel> tempObservablecollection = FeatureCollection_[key];
                        foreach (DBVideoPageViewModel featureVM in tempObservablecollection)
                        {
                            // Calls each feature's own refresh, in dictionary order and then
                            // collection order.
                            featureVM.NotifyFeaturePropertiesChange();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from any feature, a null inner collection or a collection changed
                // during enumeration stops the loop; the later features stay stale and only the
                // message is logged.
                LogMessages.LogError(ex.Message);
            }
        }

        #endregion Public Method
    }
}
