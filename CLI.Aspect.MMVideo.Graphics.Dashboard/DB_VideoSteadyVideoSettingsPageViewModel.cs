/*
 * Holds the steady video settings page state that the view binds to: an enabled flag, a visibility
 * value and the dictionary of feature view models grouped by visual ID. Each setter stores its
 * value and raises a property change through the base class, even when the value is unchanged.
 * NotifyFeaturePropertiesChange walks every group and asks each feature view model to re-raise its
 * own notifications, logging rather than throwing on failure.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    public class DB_VideoSteadyVideoSettingsPageViewModel : VELVIVEX.CLI.Component.Dashboard.Shared.Private.DBPageViewModel
    {
        internal DB_VideoSteadyVideoSettingsPageViewModel(string name)
            : base(name)
        {
        }

        #region *** IDestroy.Implementation ***

        public sealed override void Destroy()
        {
        }

        #endregion

        private bool VideoSettingsPage_IsEnabled_;
        private Visibility VideoSettingsPage_Visibility_;
        private Dictionary<int, ObservableCollection<DBVideoPageViewModel>> FeatureCollection_;

        #region *** Notification Properties ***

        public bool VideoSettingsPage_IsEnabled
        {
            get
            {
                return VideoSettingsPage_IsEnabled_;
            }
            set
            {
                VideoSettingsPage_IsEnabled_ = value;
                base.OnPropertyChanged("VideoSettingsPage_IsEnabled");
            }
        }

        public Visibility VideoSettingsPage_Visibility
        {
            get
            {
                return VideoSettingsPage_Visibility_;
            }
            set
            {
                VideoSettingsPage_Visibility_ = value;
                base.OnPropertyChanged("VideoSettingsPage_Visibility");
            }
        }

        /// <summary>
        /// The page controller assigns this on first load and sets it to null when the page is
        /// shown again. Between those points, the controller replaces items inside the existing
        /// groups instead of reassigning the dictionary.
        /// </summary>
        public Dictionary<int, ObservableCollection<DBVideoPageViewModel>> FeatureCollection
        {
            get
            {
                return FeatureCollection_;
            }
            set
            {
                FeatureCollection_ = value;
                base.OnPropertyChanged("FeatureCollection");
            }
        }

        #endregion

        /// <summary>
        /// A null collection is skipped. An exception from any feature stops the walk and is
        /// logged, which leaves the later features unnotified.
        /// </summary>
        public void NotifyFeaturePropertiesChange()
        {
            try
            {
                if (FeatureCollection_ != null)
                {
                    foreach (int galleryID in FeatureCollection_.Keys)
                    {
                        ObservableCollection<DBVideoPageViewModel> group = FeatureCollection_[galleryID];

                        foreach (DBVideoPageViewModel dbFVM in group)
                        {
                            dbFVM.NotifyFeaturePropertiesChange();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.LogError(e.Message);
            }
        }
    }
}
