/*
 * Links the static PowerXpress page view model to the SPowerXpress_Fixed data the base class
 * exposes as SAspect. The constructor builds two lookup tables, labels and images indexed by the
 * numeric GPU status, creates the view model's four RelayCommands and sets the two button images.
 * The base registers this controller for aspect changes only, and each change reaches
 * DoAspectValueChanges, which copies the new data into the view model. Default and auto-switch
 * commands write a requested value and send it with Put. The two GPU commands call TransitGPU
 * directly on the aspect interface instead.
 */
using System;
using System.Windows;

using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Dashboard
{
    using PowerXpress = VELVIVEX.Localization.Foundation.Private.PowerXpress;

    /// <summary>
    /// This class links the View component, the DB_StaticPXPageViewModel class, with the Model component, in this case the SPowerXpress_Fixed class.
    /// </summary>
    internal sealed class DB_StaticPXPageViewModelController : DBPageViewModelController
    {
        /// <summary>
        /// Typed reference to the view model passed to the base constructor, set once in the
        /// constructor and used by every method below.
        /// </summary>
        internal readonly DB_StaticPXPageViewModel DB_StaticPXPageViewModel;
        /// <summary>
        /// Chooses the hybrid PowerXpress name in the headings and swaps the integrated GPU image
        /// for a separate bitmap.
        /// </summary>
        private readonly bool IsPXHybrid_;

        /// <summary>
        /// Label table indexed by (int)GpuStatus.Current; slot 0 is never filled, so a status of 0
        /// yields a null label.
        /// </summary>
        private string[] GPUType_;
        /// <summary>
        /// Image table indexed the same way: slots 0 and 1 hold the power-saving image, slots 2 and
        /// 3 the high-performance image.
        /// </summary>
        private System.Windows.Media.ImageSource[] GPUTypeImage_;

        /// <summary>
        /// Null whenever SAspect is missing or is not an SPowerXpress_Fixed.
        /// </summary>
        private Shared.SPowerXpress_Fixed SPXFixed
        {
            get { return SAspect as Shared.SPowerXpress_Fixed; }
        }
        /// <summary>
        /// Create a DB_StaticPXPageViewModel object and the command objects used by the page.
        /// </summary>
        internal DB_StaticPXPageViewModelController(string name, bool isPXHybrid)
            : base(new DB_StaticPXPageViewModel("DB_StaticPXPageViewModel"), name, null,
            DBPageViewModelController_Notification_Type.DBAspect_Changes)
        {
            IsPXHybrid_ = isPXHybrid;

            if (GPUType_ == null)
                GPUType_ = new string[4];

            // Slot 1 is integrated, slot 2 discrete, and slot 3 joins both labels with the
            // localized "and", for example "discrete and integrated" text for status 3.
            GPUType_[2] = PowerXpress.lblHKTransitToDiscreteGPU;
            GPUType_[1] = PowerXpress.lblHKTransitToIntegratedGPU;
            GPUType_[3] = PowerXpress.lblHKTransitToDiscreteGPU + " " + PowerXpress.And + " " + PowerXpress.lblHKTransitToIntegratedGPU;

            // Image GPU
            if (GPUTypeImage_ == null)
            {
                GPUTypeImage_ = new System.Windows.Media.ImageSource[4];
                System.Windows.Media.Imaging.BitmapImage powerSaving_GPU_iconSource = null;
                System.Windows.Media.Imaging.BitmapImage performanceSaving_GPU_iconSource = null;

                // A branded image is tried first; only when Brandings has none is the image loaded
                // from the pack URI resource in this assembly.
                if (!Brandings.TryGetBitmapImage(out powerSaving_GPU_iconSource, "powerSavingGpuImage"))
                {
                    powerSaving_GPU_iconSource = new System.Windows.Media.Imaging.BitmapImage();
                    // UriSource and CreateOptions must be set between BeginInit and EndInit;
                    // EndInit starts the load with those settings.
                    powerSaving_GPU_iconSource.BeginInit();
                    powerSaving_GPU_iconSource.CreateOptions = System.Windows.Media.Imaging.BitmapCreateOptions.IgnoreColorProfile;
                    powerSaving_GPU_iconSource.UriSource = new System.Uri("pack://application:,,,/CLI.Aspect.PowerXpress.Graphics.Dashboard;component/Resources/Images/LANLETRA_power_saving_GPU.png");
                    powerSaving_GPU_iconSource.EndInit();
                }

                if (!Brandings.TryGetBitmapImage(out performanceSaving_GPU_iconSource, "highPerformanceGpuImage"))
                {
                    performanceSaving_GPU_iconSource = new System.Windows.Media.Imaging.BitmapImage();
                    performanceSaving_GPU_iconSource.BeginInit();
                    performanceSaving_GPU_iconSource.CreateOptions = System.Windows.Media.Imaging.BitmapCreateOptions.IgnoreColorProfile;
                    performanceSaving_GPU_iconSource.UriSource = new System.Uri("pack://application:,,,/CLI.Aspect.PowerXpress.Graphics.Dashboard;component/Resources/Images/LANLETRA_high_perform_GPU.png");
                    performanceSaving_GPU_iconSource.EndInit();
                }

                // Both slots of each kind share one BitmapImage instance, so the same object may
                // be bound in two places.
                GPUTypeImage_[3] = performanceSaving_GPU_iconSource;
                GPUTypeImage_[2] = performanceSaving_GPU_iconSource;
                GPUTypeImage_[1] = powerSaving_GPU_iconSource;
                GPUTypeImage_[0] = powerSaving_GPU_iconSource;

                // replace with the real integrated GPU image
                if (IsPXHybrid_)
                {
                    // Only slot 1 is replaced, so on a hybrid system status 1 shows the separate
                    // bitmap while status 0 still shows the branded or default power-saving image.
                    System.Windows.Media.Imaging.BitmapImage i_powerSaving_GPU_iconSource = new System.Windows.Media.Imaging.BitmapImage();
                    i_powerSaving_GPU_iconSource.BeginInit();
                    i_powerSaving_GPU_iconSource.CreateOptions = System.Windows.Media.Imaging.BitmapCreateOptions.IgnoreColorProfile;
                    i_powerSaving_GPU_iconSource.UriSource = new System.Uri("pack://application:,,,/CLI.Aspect.PowerXpress.Graphics.Dashboard;component/Resources/Images/Intel_power_saving_GPU.bmp");
                    i_powerSaving_GPU_iconSource.EndInit();
                    GPUTypeImage_[1] = i_powerSaving_GPU_iconSource;
                }
            }

            // Create a link to a DB_StaticPXPageViewModel
            DB_StaticPXPageViewModel = ViewModel as DB_StaticPXPageViewModel;

            // Commands are assigned here, after the view model exists, because their handlers are
            // instance methods of this controller.
            DB_StaticPXPageViewModel.Default_Command = new RelayCommand(Default_Command_Execute);
            DB_StaticPXPageViewModel.AutoTransit_Command = new RelayCommand(AutoTransit_Command_Execute);
            DB_StaticPXPageViewModel.DiscreteGPU_Command = new RelayCommand(DiscreteGPU_Command_Execute);
            DB_StaticPXPageViewModel.IntegratedGPU_Command = new RelayCommand(IntegratedGPU_Command_Execute);
            // The option buttons take their images once from slots 2 and 1; later data changes
            // update only the current GPU image.
            DB_StaticPXPageViewModel.DiscreteGPU_Image = GPUTypeImage_[2];
            DB_StaticPXPageViewModel.IntegratedGPU_Image = GPUTypeImage_[1];
        }

        /// <summary>
        /// Call pageViewModel's Destroy().
        /// Call base.DoDestroy().
        /// </summary>
        protected sealed override void DoDestroy()
        {
            // The view model is destroyed first, then the base, as the following comment requires.
            DB_StaticPXPageViewModel.Destroy();

            // call it after own's DoDestroy()
            base.DoDestroy();
        }
        /// <summary>
        /// Evaluate data to see if it is at defaults.
        /// </summary>
        protected sealed override bool AtDefault()
        {
            // Stays true, reporting "at default", when there is no aspect or the auto-switch
            // feature is not accessible to anyone.
            bool areValuesAtDefault = true;

            if (SPXFixed != null && SPXFixed.AutoSwitchingFeature.Usability.Accessible != Privilege.Nobody)
            {
                areValuesAtDefault =
                (SPXFixed.AutoSwitchingFeature.AutoSwitchingToDCModeGPUOnDCControl).AtDefault();
            }

            if (SPXFixed != null)
            {
                // Side effect: the Default button is enabled only when the value differs from its
                // default, and left untouched when there is no aspect.
                DB_StaticPXPageViewModel.Default_Button_IsEnabled = (!areValuesAtDefault);
            }

            return areValuesAtDefault;

        }
        /// <summary>
        /// <para>Determines if the default option should be shown in the page's binding.</para>
        /// </summary>
        protected sealed override bool ShowDefault()
        {
            // The Default button is always offered on this page; its enabled state comes from
            // AtDefault.
            return true;
        }
        /// <summary>
        /// Copies the default of the auto-switch setting into Requested and sends the aspect with
        /// Put, but only when the feature is accessible.
        /// </summary>
        public void Default_Command_Execute(object param)
        {
            if (SPXFixed.AutoSwitchingFeature.Usability.Accessible != Privilege.Nobody)
            {
                SPXFixed.AutoSwitchingFeature.AutoSwitchingToDCModeGPUOnDCControl.Requested = SPXFixed.AutoSwitchingFeature.AutoSwitchingToDCModeGPUOnDCControl.Default;
                Put(SPXFixed);
            }
        }
        /// <summary>
        /// Reads the object handed in rather than SPXFixed; any object that is not an
        /// SPowerXpress_Fixed is ignored and the view model keeps its old values.
        /// </summary>
        protected sealed override void DoAspectValueChanges(SCCAA newSCCAA)
        {
            Shared.SPowerXpress_Fixed spxResource = newSCCAA as Shared.SPowerXpress_Fixed;

            if (spxResource != null)
            {
                // The hybrid name is used when the controller was built as hybrid or when the
                // aspect supports a dynamic scheme; otherwise the plain menu name.
                string szPXName = (IsPXHybrid_ || spxResource.SupportsDynamicScheme) ? PowerXpress.lblPowerXpressHybrid : PowerXpress.lblstrMenuName;
                DB_StaticPXPageViewModel.PXStatus_Label = String.Format(PowerXpress.PXStatus, szPXName);
                DB_StaticPXPageViewModel.PXSettings_Label = String.Format(PowerXpress.PXSettings, szPXName);

                DB_StaticPXPageViewModel.CrtGPUImage_Visibility = spxResource.GPUAssignmentFeature.VisibleToPRIRETIA ? Visibility.Visible : Visibility.Collapsed;
                // The GPU status becomes a table index, for example status 2 selects the
                // high-performance image and the discrete GPU label.
                DB_StaticPXPageViewModel.CrtGPUImage_Image = GPUTypeImage_[(int)spxResource.GPUAssignmentFeature.GpuStatus.Current];

                DB_StaticPXPageViewModel.CrtGPUStatus_Visibility = spxResource.GPUAssignmentFeature.VisibleToPRIRETIA ? Visibility.Visible : Visibility.Collapsed;
                DB_StaticPXPageViewModel.CrtGPUStatus_Label = GPUType_[(int)spxResource.GPUAssignmentFeature.GpuStatus.Current];

                // The check box is enabled when the feature is active, shown when it is visible,
                // and ticked from the currently requested value.
                DB_StaticPXPageViewModel.AutoTransit_IsEnabled = spxResource.AutoSwitchingFeature.Active;
                DB_StaticPXPageViewModel.AutoTransit_Visibility = spxResource.AutoSwitchingFeature.VisibleToPRIRETIA ? Visibility.Visible : Visibility.Collapsed;
                DB_StaticPXPageViewModel.AutoTransit_IsChecked = spxResource.AutoSwitchingFeature.AutoSwitchingToDCModeGPUOnDCControl.Requested;

                // The warning image and text follow the auto-switch feature's visibility, not the
                // GPU assignment feature.
                DB_StaticPXPageViewModel.WarningImage_Visibility = spxResource.AutoSwitchingFeature.VisibleToPRIRETIA ? Visibility.Visible : Visibility.Collapsed;
                DB_StaticPXPageViewModel.WarningLabel_Visibility = spxResource.AutoSwitchingFeature.VisibleToPRIRETIA ? Visibility.Visible : Visibility.Collapsed;

                // The discrete GPU option uses the GPU assignment feature, the same source as the
                // current GPU display above.
                DB_StaticPXPageViewModel.DiscreteGPU_Visibility = spxResource.GPUAssignmentFeature.VisibleToPRIRETIA ? Visibility.Visible : Visibility.Collapsed;
                DB_StaticPXPageViewModel.DiscreteGPU_IsEnabled = spxResource.GPUAssignmentFeature.Active;
            }
        }

        /// <summary>
        /// Writes the view model's current AutoTransit_IsChecked value into the requested setting,
        /// then sends the whole aspect with Put.
        /// </summary>
        public void AutoTransit_Command_Execute(object param)
        {
            SPXFixed.AutoSwitchingFeature.AutoSwitchingToDCModeGPUOnDCControl.Requested = DB_StaticPXPageViewModel.AutoTransit_IsChecked;

            Put(SPXFixed);
        }

        /// <summary>
        /// Requests a switch to the high-performance GPU through the aspect's IPowerXpressAspect
        /// interface; if IAspect does not implement it, nothing happens.
        /// </summary>
        public void DiscreteGPU_Command_Execute(object param)
        {
            var target = Shared.GpuAssignment.High_Performance;

            try
            {
                var to_spx_client = (SPXFixed.IAspect as Shared.IPowerXpressAspect);
                if (to_spx_client != null)
                    to_spx_client.TransitGPU(target);
            }
            catch (Exception ex)
            {
                // Any exception from the cast or TransitGPU goes to
                // LogMessages.ReportExceptionAndThrowException.
                LogMessages.ReportExceptionAndThrowException(ex);
            }
        }

        /// <summary>
        /// Same path as the discrete command, but targets the power-saving assignment.
        /// </summary>
        public void IntegratedGPU_Command_Execute(object param)
        {
            var target = Shared.GpuAssignment.Power_Saving;

            try
            {
                var to_spx_client = (SPXFixed.IAspect as Shared.IPowerXpressAspect);
                if (to_spx_client != null)
                    to_spx_client.TransitGPU(target);
            }
            catch (Exception ex)
            {
                LogMessages.ReportExceptionAndThrowException(ex);
            }
        }
    } // class DB_StaticPXPageViewModelController
} // namespace
