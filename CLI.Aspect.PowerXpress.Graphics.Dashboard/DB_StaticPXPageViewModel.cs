/*
 * Bindable state for the static PowerXpress dashboard page, holding labels, visibility flags,
 * enabled and checked flags, images and three commands. DB_StaticPXPageViewModelController creates
 * it and fills it, and the WPF view reads it through data binding. Each setter stores its value
 * and then raises OnPropertyChanged with the property's name, so bound controls refresh. Setters
 * do not compare with the old value, so assigning the same value raises the notification again.
 */
using System.Windows;
using System.Windows.Input;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Dashboard
{
    /// <summary>
    /// <para>This class is a ViewModel intermediate between the page's View
    /// and the Model SPowerXpress_Fixed.</para>
    /// <para>It's supposed to be the DataContext of the UserControl.</para>
    /// </summary>
    public class DB_StaticPXPageViewModel : DBPageViewModel
    {
        /// <summary>
        /// Text of the status heading, built by the controller from a localized format and the
        /// chosen PowerXpress name.
        /// </summary>
        private string PXStatus_Label_;

        /// <summary>
        /// State of the current GPU display: an image and a text label, each with its own
        /// visibility flag so the view can hide them independently.
        /// </summary>
        private Visibility CrtGPUImage_Visibility_;
        private System.Windows.Media.ImageSource CrtGPUImage_Image_;
        private Visibility CrtGPUStatus_Visibility_;
        private string CrtGPUStatus_Label_;

        /// <summary>
        /// Settings heading text plus the visibility of the warning text and its icon; the
        /// controller drives both flags from the same feature value.
        /// </summary>
        private string PXSettings_Label_;
        private Visibility WarningLabel_Visibility_;
        private Visibility WarningImage_Visibility_;

        /// <summary>
        /// Auto-switch check box state: whether it can be used, whether it is shown, and whether it
        /// is ticked.
        /// </summary>
        private bool AutoTransit_IsEnabled_;
        private Visibility AutoTransit_Visibility_;
        private bool AutoTransit_IsChecked_;

        /// <summary>
        /// Only the discrete GPU option has visibility and enabled flags here; the integrated
        /// option has an image and a command but no flags of its own.
        /// </summary>
        private Visibility DiscreteGPU_Visibility_;
        private bool DiscreteGPU_IsEnabled_;
        private System.Windows.Media.ImageSource DiscreteGPU_Image_;
        private System.Windows.Media.ImageSource IntegratedGPU_Image_;

        /// <summary>
        /// Commands the view binds to; they are assigned after construction, so they stay null
        /// until the controller wires them.
        /// </summary>
        private ICommand AutoTransit_Command_;
        private ICommand DiscreteGPU_Command_;
        private ICommand IntegratedGPU_Command_;

        public string PXStatus_Label
        {
            get
            {
                return PXStatus_Label_;
            }
            set
            {
                PXStatus_Label_ = value;
                // The property name is passed as a literal string, so renaming a property without
                // changing this string leaves its bindings stale; the same holds for every setter
                // below.
                OnPropertyChanged("PXStatus_Label");
            }
        }
        public Visibility CrtGPUImage_Visibility
        {
            get
            {
                return CrtGPUImage_Visibility_;
            }
            set
            {
                CrtGPUImage_Visibility_ = value;
                OnPropertyChanged("CrtGPUImage_Visibility");
            }
        }
        public System.Windows.Media.ImageSource CrtGPUImage_Image
        {
            get
            {
                return CrtGPUImage_Image_;
            }
            set
            {
                CrtGPUImage_Image_ = value;
                OnPropertyChanged("CrtGPUImage_Image");
            }
        }
        public Visibility CrtGPUStatus_Visibility
        {
            get
            {
                return CrtGPUStatus_Visibility_;
            }
            set
            {
                CrtGPUStatus_Visibility_ = value;
                OnPropertyChanged("CrtGPUStatus_Visibility");
            }
        }
        public string CrtGPUStatus_Label
        {
            get
            {
                return CrtGPUStatus_Label_;
            }
            set
            {
                CrtGPUStatus_Label_ = value;
                OnPropertyChanged("CrtGPUStatus_Label");
            }
        }

        public string PXSettings_Label
        {
            get
            {
                return PXSettings_Label_;
            }
            set
            {
                PXSettings_Label_ = value;
                OnPropertyChanged("PXSettings_Label");
            }
        }
        public Visibility WarningLabel_Visibility
        {
            get
            {
                return WarningLabel_Visibility_;
            }
            set
            {
                WarningLabel_Visibility_ = value;
                OnPropertyChanged("WarningLabel_Visibility");
            }
        }
        public Visibility WarningImage_Visibility
        {
            get
            {
                return WarningImage_Visibility_;
            }
            set
            {
                WarningImage_Visibility_ = value;
                OnPropertyChanged("WarningImage_Visibility");
            }
        }
        public bool AutoTransit_IsEnabled
        {
            get
            {
                return AutoTransit_IsEnabled_;
            }
            set
            {
                AutoTransit_IsEnabled_ = value;
                OnPropertyChanged("AutoTransit_IsEnabled");
            }
        }
        public Visibility AutoTransit_Visibility
        {
            get
            {
                return AutoTransit_Visibility_;
            }
            set
            {
                AutoTransit_Visibility_ = value;
                OnPropertyChanged("AutoTransit_Visibility");
            }
        }
        public bool AutoTransit_IsChecked
        {
            get
            {
                return AutoTransit_IsChecked_;
            }
            set
            {
                AutoTransit_IsChecked_ = value;
                OnPropertyChanged("AutoTransit_IsChecked");
            }
        }

        public Visibility DiscreteGPU_Visibility
        {
            get
            {
                return DiscreteGPU_Visibility_;
            }
            set
            {
                DiscreteGPU_Visibility_ = value;
                OnPropertyChanged("DiscreteGPU_Visibility");
            }
        }
        public bool DiscreteGPU_IsEnabled
        {
            get
            {
                return DiscreteGPU_IsEnabled_;
            }
            set
            {
                DiscreteGPU_IsEnabled_ = value;
                OnPropertyChanged("DiscreteGPU_IsEnabled");
            }
        }
        public System.Windows.Media.ImageSource DiscreteGPU_Image
        {
            get
            {
                return DiscreteGPU_Image_;
            }
            set
            {
                DiscreteGPU_Image_ = value;
                OnPropertyChanged("DiscreteGPU_Image");
            }
        }
        public System.Windows.Media.ImageSource IntegratedGPU_Image
        {
            get
            {
                return IntegratedGPU_Image_;
            }
            set
            {
                IntegratedGPU_Image_ = value;
                OnPropertyChanged("IntegratedGPU_Image");
            }
        }

        /// <summary>
        /// Setting a command also raises a change notification, so a view bound before the
        /// controller assigns the command still picks it up.
        /// </summary>
        public ICommand AutoTransit_Command
        {
            get
            {
                return AutoTransit_Command_;
            }
            set
            {
                AutoTransit_Command_ = value;
                OnPropertyChanged("AutoTransit_Command");
            }
        }
        public ICommand DiscreteGPU_Command
        {
            get
            {
                return DiscreteGPU_Command_;
            }
            set
            {
                DiscreteGPU_Command_ = value;
                OnPropertyChanged("DiscreteGPU_Command");
            }
        }
        public ICommand IntegratedGPU_Command
        {
            get
            {
                return IntegratedGPU_Command_;
            }
            set
            {
                IntegratedGPU_Command_ = value;
                OnPropertyChanged("IntegratedGPU_Command");
            }
        }

        /// <summary>
        /// Nothing to release here; the page controller calls this from its DoDestroy before its
        /// base cleanup runs.
        /// </summary>
        public sealed override void Destroy()
        {
        }
        /// <summary>
        /// Internal constructor, so only code in this assembly, here the page controller, can
        /// create the view model; the name goes straight to the base class.
        /// </summary>
        internal DB_StaticPXPageViewModel(string name) : base(name) { }
    } // DB_StaticPXPageViewModel class
} // namespace
