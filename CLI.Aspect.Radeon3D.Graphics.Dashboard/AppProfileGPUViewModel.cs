/*
 * View-model for one GPU in the app-profile view, holding its name, its BDF value, an automation
 * id, an expanded flag and a collection of RowViewModel settings rows. Each property is a plain
 * field with a setter that raises a notification under the property's name.
 */
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Foundation.Client.Controls;
using System.Collections.ObjectModel;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    public class AppProfileGPUViewModel : BaseViewModel
    {
        public AppProfileGPUViewModel() : base("AppProfileGPUViewModel")
        {
        }

        public override void Destroy()
        {
        }

        /// <summary>
        /// Assigning a new collection replaces the whole reference and raises one notification.
        /// Adding or removing rows in the existing collection is signalled by ObservableCollection
        /// itself.
        /// </summary>
        public ObservableCollection<RowViewModel> AppProfileSettings
        {
            get
            {
                return AppProfileSettings_;
            }
            set
            {
                AppProfileSettings_ = value;
                OnPropertyChanged("AppProfileSettings");
            }
        }

        /// <summary>
        /// This defaults to false, so the settings table starts collapsed.
        /// </summary>
        public bool IsTableExpanded
        {
            get
            {
                return IsTableExpanded_;
            }
            set
            {
                IsTableExpanded_ = value;
                OnPropertyChanged("IsTableExpanded");
            }
        }

        public string GPUName
        {
            get
            {
                return GPUName_;
            }
            set
            {
                GPUName_ = value;
                OnPropertyChanged("GPUName");
            }
        }

        /// <summary>
        /// The value is stored and announced as given. The setter does not check or compare it.
        /// </summary>
        public BDF GPUBDF
        {
            get
            {
                return GPUBDF_;
            }
            set
            {
                GPUBDF_ = value;
                OnPropertyChanged("GPUBDF");
            }
        }

        public string AutomationId
        {
            get
            {
                return AutomationId_;
            }
            set
            {
                AutomationId_ = value;
                OnPropertyChanged("AutomationId");
            }
        }

        /// <summary>
        /// The field starts as an empty collection, so a binding sees no rows rather than null
        /// until something assigns a different collection.
        /// </summary>
        private ObservableCollection<RowViewModel> AppProfileSettings_ = new ObservableCollection<RowViewModel>();
        private bool IsTableExpanded_;
        private string GPUName_ = "";
        private BDF GPUBDF_;
        private string AutomationId_ = "";
        

    }
}
