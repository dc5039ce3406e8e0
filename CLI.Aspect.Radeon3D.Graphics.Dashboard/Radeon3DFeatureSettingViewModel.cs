/*
 * View-model for one selectable setting inside a feature group. It holds the setting's name,
 * tooltip, list of value strings, selected index and enabled flag, and raises a change
 * notification on each assignment. Copy overwrites these from another setting, which is how
 * Radeon3DFeatureViewModel refreshes settings in place.
 */
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.LOG.Foundation;
using System.Collections.ObjectModel;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    public class Radeon3DFeatureSettingViewModel : BaseViewModel
    {
        /// <summary>
        /// The id is an auto-property with no change notification, and Copy leaves it untouched.
        /// </summary>
        public string SettingID { get; set; }

        public string SettingName
        {
            get
            {
                return SettingName_;
            }
            set
            {
                SettingName_ = value;
                OnPropertyChanged("SettingName");
            }
        }

        public string SettingTooltip
        {
            get
            {
                return SettingTooltip_;
            }
            set
            {
                SettingTooltip_ = value;
                OnPropertyChanged("SettingTooltip");
            }
        }

        public int SelectedIndex
        {
            get
            {
                return SelectedIndex_;
            }
            set
            {
                SelectedIndex_ = value;
                OnPropertyChanged("SelectedIndex");
            }
        }

        public ObservableCollection<string> SettingValues
        {
            get
            {
                return SettingValues_;
            }
            set
            {
                SettingValues_ = value;
                OnPropertyChanged("SettingValues");
            }
        }

        public bool SettingIsEnabled
        {
            get
            {
                return SettingIsEnabled_;
            }
            set
            {
                SettingIsEnabled_ = value;
                OnPropertyChanged("SettingIsEnabled");
            }
        }

        /// <summary>
        /// The values list is copied by reference, so both settings then share one collection.
        /// SelectedIndex is assigned after SettingValues, so the index change is announced once the
        /// new list is already in place.
        /// </summary>
        public void Copy(Radeon3DFeatureSettingViewModel setting)
        {
            this.SettingName = setting.SettingName;
            this.SettingTooltip = setting.SettingTooltip;
            this.SettingIsEnabled = setting.SettingIsEnabled;
            this.SettingValues = setting.SettingValues;
            this.SelectedIndex = setting.SelectedIndex;
        }

        private string SettingName_ = "";
        private string SettingTooltip_ = "";
        /// <summary>
        /// An index of -1 means no value is selected until one is assigned. The setter does not
        /// check the index against SettingValues.Count.
        /// </summary>
        private int SelectedIndex_ = -1;
        private ObservableCollection<string> SettingValues_ = new ObservableCollection<string>();
        /// <summary>
        /// Settings start enabled, and their value lists start empty rather than null.
        /// </summary>
        private bool SettingIsEnabled_ = true;

        public Radeon3DFeatureSettingViewModel() : base("Radeon3DFeatureSettingViewModel")
        {
        }

        public override void Destroy()
        {
        }
    }
}
