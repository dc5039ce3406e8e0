/*
 * Reads and writes two linked settings for one display: whether GPU scaling is on, and the image
 * scaling mode (center timing, full panel or preserved aspect ratio). The calls go through a keyed
 * driver settings store, a DFP2 settings interface and ADL display functions. Parse fills the
 * Secured current, default and usability values handed to the constructor. Put copies a client's
 * requested values onto the server's device info, Apply sends requested values that differ from
 * current to the driver, and Reset turns requested back into current. Parse and Apply act only on
 * a display in the Enabled state, and on Windows 8 or later they treat aspect ratio and expansion
 * differently.
 */
using VELVIVEX.DEM.Graphics;
using VELVIVEX.ADL;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Runtime
{
    public sealed class DevicePropertyImageScalingController
    {
        /// <summary>
        /// Zero status returned by the DEM settings interfaces; ADL results are compared with
        /// ADL_OK instead.
        /// </summary>
        private const int SUCCESS = 0;

        private IDEMDeviceDFP2Settings_0712 _IDEMDeviceDFP2Settings_0712;
        /// <summary>
        /// Used as a keyed store, with keys built as "GPUScaling" plus adapter index plus display
        /// index, for example "GPUScaling10" for adapter 1 and display 0.
        /// </summary>
        private IDEMDriverSettings_0601 _IDEMDriverSettings_0601;

        /// <summary>
        /// These six Secured values come from the caller and are written back through SetValue;
        /// Parse reads each one's current content before it overwrites the fields it computes.
        /// </summary>
        private readonly Secured<bool, Value_bool> _GPUScalingEnabled_Current;
        private readonly Secured<bool, Value_bool> _GPUScalingEnabled_Default;
        private readonly Secured<Usability, Value_Usability> _UsabilityGPUScale;

        private readonly Secured<ImageScale, Value_ImageScale> _ImageScale_Current;
        private readonly Secured<ImageScale, Value_ImageScale> _ImageScale_Default;
        private readonly Secured<Usability, Value_Usability> _UsabilityImageScale;

        /// <summary>
        /// When true, Parse skips the GPU scaling and aspect ratio queries and keeps their
        /// placeholders, and Apply sends nothing and returns false.
        /// </summary>
        private bool NullDriver;

        /// <summary>
        /// Stores the given references unchanged; the Secured values are modified in place by later
        /// Parse calls, so the caller sees the results through its own references.
        /// </summary>
        public DevicePropertyImageScalingController(IDEMDriverSettings_0601 iDEMDriverSettings_0601,
            IDEMDeviceDFP2Settings_0712 iDEMDeviceDFP2Settings_0712,
            Secured<ImageScale, Value_ImageScale> imageScale_Current,
            Secured<ImageScale, Value_ImageScale> imageScale_Default,
            Secured<Usability, Value_Usability> usabilityImageScale,
            Secured<bool, Value_bool> gpuScale_Current,
            Secured<bool, Value_bool> gpuScale_Default,
            Secured<Usability, Value_Usability> usabilityGPUScale,
            bool nullDriver
            )
        {
            _IDEMDriverSettings_0601 = iDEMDriverSettings_0601;
            _IDEMDeviceDFP2Settings_0712 = iDEMDeviceDFP2Settings_0712;
            _ImageScale_Current = imageScale_Current;
            _ImageScale_Default = imageScale_Default;
            _UsabilityImageScale = usabilityImageScale;
            _GPUScalingEnabled_Current = gpuScale_Current;
            _GPUScalingEnabled_Default = gpuScale_Default;
            _UsabilityGPUScale = usabilityGPUScale;
            NullDriver = nullDriver;
        }

        /// <summary>
        /// Reads the driver's scaling support, current and default values for a display in Enabled
        /// state and stores them in the shared secured values. Other states leave them untouched.
        /// </summary>
        public void Parse(IDeviceInfo iDeviceInfo)
        {
            if (iDeviceInfo == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iDeviceInfo");
            }
            int status = SUCCESS;


            // iDeviceInfo must also implement ISImageScale; otherwise the as-cast yields null and
            // reading GetDeviceInfo throws.
            DeviceInfo deviceInfo = ((IDeviceInfo)(iDeviceInfo as ISImageScale)).GetDeviceInfo;
            if (deviceInfo.DisplayState == DevicePropertyState.Enabled)
            {
                // Built from the stored values so that fields this method does not assign keep
                // what they held before.
                var defaults = new ImageScale(_ImageScale_Default.Value.Value);
                var current = new ImageScale(_ImageScale_Current.Value.Value);

                string key = "GPUScaling" + deviceInfo.ActualAdapterIndex + deviceInfo.DisplayIndex;

                // These start as supported and EXECUTE, so with a null driver GPU scaling is
                // reported as supported but not enabled, since EXECUTE is later compared against
                // ADL_TRUE.
                bool IsDriverEnabled_Current = true;
                int IsDriverEnabled_Current_Value = DEM_HelperClasses.EXECUTE;
                int IsDriverEnabled_Default_Value = DEM_HelperClasses.EXECUTE;
                bool gpu_scale_default;

                var usability = _UsabilityGPUScale.Value.Value;


                if (!NullDriver)
                {
                    // Only the status of the following DFP2 call is checked; that call also
                    // receives IsDriverEnabled_Current_Value by ref.
                    status = _IDEMDriverSettings_0601.Get(deviceInfo.ActualAdapterIndex, key, ref IsDriverEnabled_Current_Value);
                    
                  status = _IDEMDeviceDFP2Settings_0712.GetDFP2GPUScaling(deviceInfo.ActualAdapterIndex,deviceInfo.DisplayIndex, ref IsDriverEnabled_Current, ref IsDriverEnabled_Current_Value, ref IsDriverEnabled_Default_Value);


                    // If the DFP2 query fails, GPU scaling is reported as unsupported, and its
                    // current and default values become DONOT_EXECUTE, which later compare as not
                    // ADL_TRUE.
                    if (status != SUCCESS)
                    {
                        IsDriverEnabled_Current = false;
                        IsDriverEnabled_Current_Value = DEM_HelperClasses.DONOT_EXECUTE;
                        IsDriverEnabled_Default_Value = DEM_HelperClasses.DONOT_EXECUTE; ;
                    }

                }

                // Only Supported is changed; the other usability fields keep their stored values.
                usability.Supported = IsDriverEnabled_Current;
                _UsabilityGPUScale.SetValue(usability);
                
                int defaultRatio = DEM_HelperClasses.EXECUTE;
                int currenttRatio = DEM_HelperClasses.EXECUTE;
                int defaultAvailibility = DEM_HelperClasses.EXECUTE;

                // With a null driver, or one without this query, the three aspect-ratio values keep
                // their EXECUTE placeholders; the status from this call is not checked, so a failed
                // query leaves whatever the call wrote into them.
                if (!NullDriver && null != ADL.ADL.ADL_Display_PreservedAspectRatio_Get)
                {
                    status = ADL.ADL.ADL_Display_PreservedAspectRatio_Get(deviceInfo.ActualAdapterIndex, deviceInfo.DisplayIndex, ref defaultAvailibility, ref currenttRatio, ref defaultRatio);
                }



                // A flag counts as on only when it equals ADL_TRUE exactly; any other value,
                // including an untouched EXECUTE placeholder, counts as off.
                defaults.MaintainAspectRatioEnabled = (defaultRatio == ADL.ADL.ADL_TRUE);
                gpu_scale_default = (IsDriverEnabled_Default_Value == ADL.ADL.ADL_TRUE);
                current.MaintainAspectRatioEnabled = (currenttRatio == ADL.ADL.ADL_TRUE);
                defaults.ImageScaleEnabled = true;
                current.ImageScaleEnabled = true;


                // On Windows 8 or later, a default availability of ADL_FALSE from the aspect ratio
                // query marks image scaling as off in both current and default.
                if (Utilities.OSVersion >= Utilities.OSType.OS_TYPE_WIN8 && defaultAvailibility == ADL.ADL.ADL_FALSE)
                {
                    defaults.ImageScaleEnabled = false;
                    current.ImageScaleEnabled = false;
                }


                //// Image Scaling

                bool HWScalingEnabled_Current = false;
                bool HWScalingEnabled_Default = false;
                // The -1 sentinels never equal ADL_TRUE, so if the expansion query is missing or
                // fails, hardware scaling current and default both stay false.
                int IX_HWScalingEnabled_Current = -1;
                int IX_HWScalingEnabled_MinCurrentRange = -1;
                int IX_HWScalingEnabled_MaxCurrentRange = -1;

                // This query runs even with a null driver, unlike the GPU scaling and aspect ratio
                // queries above.
                if (ADL.ADL.ADL_Display_ImageExpansion_Get != null
                    && ADL.ADL.ADL_Display_ImageExpansion_Get(deviceInfo.ActualAdapterIndex,
                    deviceInfo.DisplayIndex,
                    ref IX_HWScalingEnabled_MinCurrentRange,
                    ref IX_HWScalingEnabled_Current,
                    ref IX_HWScalingEnabled_MaxCurrentRange)
                    == ADL_Defs.ADL_OK)
                {
                    // The min-range output is used as the default flag: ADL_TRUE there makes the
                    // default true, otherwise the default follows the DFP2 support flag.
                    HWScalingEnabled_Current = (IX_HWScalingEnabled_Current == ADL.ADL.ADL_TRUE);
                    // GPU Scaling (HW) is tied to driver's support so inherit it
                    HWScalingEnabled_Default = (IX_HWScalingEnabled_MinCurrentRange == ADL.ADL.ADL_TRUE) ? true : IsDriverEnabled_Current;
                }
                else
                {
                    // Only logged; Parse goes on with the false values set above.
                    LogMessages.LogError("FAILED: ADL.ADL.ADL_Display_ImageExpansion_Get");
                }

                usability = _UsabilityImageScale.Value.Value;
                // Image scaling is supported when the hardware default computed above is true, so
                // a failed expansion query marks it unsupported.
                usability.Supported = HWScalingEnabled_Default;

                if (Utilities.OSVersion >= Utilities.OSType.OS_TYPE_WIN8)
                {
                    // Before Windows 8, Available keeps its stored value.
                    usability.Available = (IX_HWScalingEnabled_MinCurrentRange == ADL.ADL.ADL_TRUE);
                }

                _UsabilityImageScale.SetValue(usability);

                // Whatever the driver reports, the default mode is always center timing.
                defaults.CurrentImageScale = IMAGESCALING.UseCenterTiming;
                // Example: expansion on with preserved ratio TRUE gives ScaleMaintainAspectRatio, expansion
                // on with ratio FALSE gives ScaleFullPanelSize, and expansion off gives
                // UseCenterTiming regardless of the ratio.
                current.CurrentImageScale = HWScalingEnabled_Current ? (currenttRatio == ADL.ADL.ADL_TRUE ? IMAGESCALING.ScaleMaintainAspectRatio : IMAGESCALING.ScaleFullPanelSize) : IMAGESCALING.UseCenterTiming;

                // Defaults are written after current, so the Windows 8 block below can replace
                // them.
                _ImageScale_Current.SetValue(current);
                _ImageScale_Default.SetValue(defaults);
                _GPUScalingEnabled_Current.SetValue(IsDriverEnabled_Current_Value == ADL.ADL.ADL_TRUE);
                _GPUScalingEnabled_Default.SetValue(gpu_scale_default);

                // On Windows 8 or later, the defaults just written are replaced by the current
                // values. This block must stay after the writes above, or it would be overwritten.
                if (Utilities.OSVersion >= Utilities.OSType.OS_TYPE_WIN8)
                {
                    _ImageScale_Default.SetValue(current);
                    _GPUScalingEnabled_Default.SetValue(IsDriverEnabled_Current_Value == ADL.ADL.ADL_TRUE);
                }
            }
        }

        /// <summary>
        /// Sends the requested GPU scaling and image scaling values to the driver. Both are sent
        /// only when at least one request differs from the current value.
        /// </summary>
        public bool Apply(IDeviceInfo iDeviceInfo)
        {
            if (iDeviceInfo == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iDeviceInfo");
            }


            // iDeviceInfo must implement both ISImageScale and ISGPUScalingEnabled; a missing
            // interface makes the as-cast null and the property read throws.
            var imageScale = (iDeviceInfo as ISImageScale).GetImageScale;
            var gpuScaling = (iDeviceInfo as ISGPUScalingEnabled).GetGPUScalingEnabled;
            var deviceInfo = ((IDeviceInfo)(iDeviceInfo as ISImageScale)).GetDeviceInfo;

            int status_setGpuScalingenable = SUCCESS;
            int status_ImageExpansion = SUCCESS;
            bool IsRequestSet = false;

            if (deviceInfo.DisplayState == DevicePropertyState.Enabled)
            {
                if (!NullDriver)
                {
                    bool IsDriverEnabled = true;
                    int IsDriverEnabled_Current = DEM_HelperClasses.EXECUTE;
                    int IsDriverEnabled_default = DEM_HelperClasses.EXECUTE;

                    // When both requests equal the current values, no driver call is made, yet the
                    // method still returns true.
                    if (gpuScaling.Control.Current != gpuScaling.Control.Requested || imageScale.Control.Current != imageScale.Control.Requested)
                    {
                        // GPU scaling is changed only if reading the driver's current state
                        // succeeds; a failed read skips it silently, and image scaling below is
                        // still applied.
                        if (_IDEMDeviceDFP2Settings_0712.GetDFP2GPUScaling(deviceInfo.ActualAdapterIndex, deviceInfo.DisplayIndex, ref IsDriverEnabled, ref IsDriverEnabled_Current, ref IsDriverEnabled_default) == SUCCESS)
                        {
                            // These two checks together skip the write when the driver already
                            // matches the request. EXECUTE with a true request is skipped, and
                            // DONOT_EXECUTE with a false request is skipped; any other pairing is
                            // written.
                            if (IsDriverEnabled_Current != DEM_HelperClasses.EXECUTE || !gpuScaling.Control.Requested)
                            {
                                if (IsDriverEnabled_Current != DEM_HelperClasses.DONOT_EXECUTE || gpuScaling.Control.Requested)
                                {
                                    string key = "GPUScaling" + deviceInfo.ActualAdapterIndex + deviceInfo.DisplayIndex;

                                    if (gpuScaling.Control.Requested)
                                    {
                                        // The request is written to the settings store as well as
                                        // to the DFP2 interface; only the DFP2 status is kept. The
                                        // set call takes ControllerIndex, unlike the get call.
                                        _IDEMDriverSettings_0601.Set(deviceInfo.ActualAdapterIndex, key, DEM_HelperClasses.EXECUTE);
                                        status_setGpuScalingenable = _IDEMDeviceDFP2Settings_0712.SetDFP2GPUScaling(deviceInfo.ActualAdapterIndex, deviceInfo.ControllerIndex, deviceInfo.DisplayIndex, DEM_HelperClasses.EXECUTE);
                                    }
                                    else
                                    {
                                        _IDEMDriverSettings_0601.Set(deviceInfo.ActualAdapterIndex, key, DEM_HelperClasses.DONOT_EXECUTE);
                                        status_setGpuScalingenable = _IDEMDeviceDFP2Settings_0712.SetDFP2GPUScaling(deviceInfo.ActualAdapterIndex, deviceInfo.ControllerIndex, deviceInfo.DisplayIndex, DEM_HelperClasses.DONOT_EXECUTE);
                                    }
                                }
                            }
                        }

                        // Image scaling is applied only when both ADL setters are present;
                        // otherwise the requested mode is ignored.
                        if (ADL.ADL.ADL_Display_PreservedAspectRatio_Set != null && ADL.ADL.ADL_Display_ImageExpansion_Set != null)
                        {
                            // Full panel size turns expansion on. Before Windows 8 it also clears
                            // the preserved aspect ratio first.
                            if (imageScale.Control.Requested.CurrentImageScale == IMAGESCALING.ScaleFullPanelSize)
                            {

                                if (Utilities.OSVersion < Utilities.OSType.OS_TYPE_WIN8)
                                {
                                    status_ImageExpansion = ADL.ADL.ADL_Display_PreservedAspectRatio_Set(deviceInfo.ActualAdapterIndex, deviceInfo.DisplayIndex, ADL.ADL.ADL_FALSE);
                                }

                                status_ImageExpansion = ADL.ADL.ADL_Display_ImageExpansion_Set(deviceInfo.ActualAdapterIndex, deviceInfo.DisplayIndex, ADL.ADL.ADL_TRUE);


                            }

                            else if (imageScale.Control.Requested.CurrentImageScale == IMAGESCALING.ScaleMaintainAspectRatio)
                            {
                                // Preserved aspect ratio is always set for this mode; expansion is
                                // turned on only before Windows 8.
                                status_ImageExpansion = ADL.ADL.ADL_Display_PreservedAspectRatio_Set(deviceInfo.ActualAdapterIndex, deviceInfo.DisplayIndex, ADL.ADL.ADL_TRUE);

                                if (Utilities.OSVersion < Utilities.OSType.OS_TYPE_WIN8)
                                {
                                    status_ImageExpansion = ADL.ADL.ADL_Display_ImageExpansion_Set(deviceInfo.ActualAdapterIndex, deviceInfo.DisplayIndex, ADL.ADL.ADL_TRUE);
                                }
                            }
                            else
                            {
                                // Any other mode, such as center timing, turns expansion off.
                                // Before Windows 8 it also clears the preserved aspect ratio
                                // first.
                                if (Utilities.OSVersion < Utilities.OSType.OS_TYPE_WIN8)
                                {
                                    status_ImageExpansion = ADL.ADL.ADL_Display_PreservedAspectRatio_Set(deviceInfo.ActualAdapterIndex, deviceInfo.DisplayIndex, ADL.ADL.ADL_FALSE);
                                }
                                // Each ADL call overwrites status_ImageExpansion, so only the last
                                // call's status reaches the check below.
                                status_ImageExpansion = ADL.ADL.ADL_Display_ImageExpansion_Set(deviceInfo.ActualAdapterIndex, deviceInfo.DisplayIndex, ADL.ADL.ADL_FALSE);
                            }
                        }

                    
                    }

                    // Failures are logged only and do not change the return value.
                    if (status_setGpuScalingenable != SUCCESS)
                    {
                        LogMessages.LogError("_IDEMDeviceDFP2Settings_0712.SetDFP2GPUScaling failed with status " + status_setGpuScalingenable);
                    }

                    if (status_ImageExpansion != ADL.ADL.ADL_OK)
                    {
                        LogMessages.LogError("FAILED :ADL_Display_ImageExpansion_Set with status " + status_ImageExpansion);
                    }
                    // Reports true whenever a non-null driver handled an Enabled display, even if
                    // nothing changed or a set call failed; failures are only logged.
                    IsRequestSet = true;
                }
             
            }
            return IsRequestSet;
        }

        /// <summary>
        /// Copies the client's requested GPU scaling and image scaling values onto the server's
        /// device info and leaves current values untouched. Returns true when either request
        /// changed. Neither argument is null-checked, and each must implement both interfaces.
        /// </summary>
        public bool Put(IDeviceInfo iServerDeviceInfo, IDeviceInfo iClientDeviceInfo)
        {
            bool IsRequestChanged = false;

            var serverImageScale = (iServerDeviceInfo as ISImageScale).GetImageScale;
            var clientImageScale = (iClientDeviceInfo as ISImageScale).GetImageScale;
            var serverGpuScale = (iServerDeviceInfo as ISGPUScalingEnabled).GetGPUScalingEnabled;
            var clientGpuScale = (iClientDeviceInfo as ISGPUScalingEnabled).GetGPUScalingEnabled;

            // Requests are compared with != and copied only when different, so sending a request
            // that is already pending reports no change.
            if (serverImageScale.Control.Requested != clientImageScale.Control.Requested)
            {
                serverImageScale.Control.Requested = clientImageScale.Control.Requested;
                IsRequestChanged = true;
            }
            if (serverGpuScale.Control.Requested != clientGpuScale.Control.Requested)
            {
                serverGpuScale.Control.Requested = clientGpuScale.Control.Requested;
                IsRequestChanged = true;
            }

            return IsRequestChanged;
        }

        /// <summary>
        /// Drops pending requests by copying each current value into its requested value. Returns
        /// true when either request had differed from current. Nothing is sent to the driver here.
        /// </summary>
        public bool Reset(IDeviceInfo iDeviceInfo)
        {
            if (iDeviceInfo == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iDeviceInfo");
            }

            bool IsRequestChanged = false;


            var imageScale = (iDeviceInfo as ISImageScale).GetImageScale;
            var gpuScaling = (iDeviceInfo as ISGPUScalingEnabled).GetGPUScalingEnabled;

            if (imageScale.Control.Requested != imageScale.Control.Current)
            {
                imageScale.Control.Requested = imageScale.Control.Current;
                IsRequestChanged = true;

            }
            if (gpuScaling.Control.Requested != gpuScaling.Control.Current)
            {
                gpuScaling.Control.Requested = gpuScaling.Control.Current;
                IsRequestChanged = true;
            }

            return IsRequestChanged;
        }
    }
}
