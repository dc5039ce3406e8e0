/*
 * View-model for a named group of 3D settings that can be expanded or collapsed in the page. Its
 * FeatureSettings setter refreshes the existing setting objects in place when the incoming list
 * has the same length, and replaces the list otherwise. Copy reuses that setter, so the page's
 * Features refresh reaches down to the individual settings.
 */
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.LOG.Foundation;
using System.Collections.ObjectModel;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    public class Radeon3DFeatureViewModel : BaseViewModel
    {
        public string FeatureName
        {
            get
            {
                return FeatureName_;
            }
            set
            {
                FeatureName_ = value;
                OnPropertyChanged("FeatureName");
            }
        }

        public ObservableCollection<Radeon3DFeatureSettingViewModel> FeatureSettings
        {
            get
            {
                return FeatureSettings_;
            }
            set
            {
                // When both collections are non-null and equal in count, each existing setting
                // copies the incoming one at the same index and the collection instance is kept.
                // For example, 5 current and 5 incoming settings means five Copy calls, while 5
                // current and 2 incoming replaces the reference. The notification is raised in
                // either case.
                if ((null != this.FeatureSettings_) && (null != value) && (this.FeatureSettings_.Count == value.Count))
                {
                    for (int settingIndex = 0; settingIndex < FeatureSettings_.Count; settingIndex++)
                    {
                        FeatureSettings_[settingIndex].Copy(value[settingIndex]);
                    }
                }
                else
                {
                    FeatureSettings_ = value;
                }
                OnPropertyChanged("FeatureSettings");
            }
        }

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
        /// FeatureSettings is assigned through its setter rather than its field, so an equal-length
        /// list is merged into the existing setting objects instead of replacing them.
        /// </summary>
        public void Copy(Radeon3DFeatureViewModel model)
        {
            this.FeatureName = model.FeatureName;
            this.FeatureSettings = model.FeatureSettings;
            this.IsExpanded = model.IsExpanded;
        }

        private string FeatureName_ = "";
        private ObservableCollection<Radeon3DFeatureSettingViewModel> FeatureSettings_ = new ObservableCollection<Radeon3DFeatureSettingViewModel>();
        /// <summary>
        /// Groups start expanded, and they start with an empty settings collection rather than
        /// null.
        /// </summary>
        private bool IsExpanded_ = true;

        public Radeon3DFeatureViewModel() : base("Radeon3DFeatureViewModel")
        {
        }

        public override void Destroy()
        {
        }
    }
}
