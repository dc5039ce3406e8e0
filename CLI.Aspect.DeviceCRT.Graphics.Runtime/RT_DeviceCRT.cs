/*
 * Exposes each CRT display of a graphics adapter as a runtime aspect: position, size, sync, HDTV
 * force modes, monitor limits, colour correction, image scaling and custom resolutions are read
 * from driver interfaces and written back on request. Check finds the CRT displays and builds one
 * instance per display; instances for the same display become cousins that reuse the first one's s
 * and ShareWithCousins. Parse fills the Current and Default fields from the driver, DoPut copies
 * client requests in, DoApply commits and submits them, and DoCancel rolls Requested back to
 * Current. Adapter updates arrive through NotifyeeValueUpdated, which refreshes, cancels and
 * notifies. When NullDriver is true, no driver calls are made.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections.ObjectModel;


using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Private;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Runtime;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Runtime
{
	/// <summary>
	/// The constructor is private, so instances only come from Check. NotifyeeValueUpdated is the
	/// callback the constructor hooks onto the adapter's ValueUpdated event.
	/// IsRestoreResolutionAvailable forwards to the custom-resolution controller.
	/// </summary>
	internal sealed class RT_DeviceCRT : RT_GraphicsAspect, IObserveValueUpdated, IDeviceCustomResolution
	{
		#region Member Variables (D-HNG001)

		/// <summary>
		/// Static, so every RT_DeviceCRT instance hands the same lock object to the base class.
		/// </summary>
		private static readonly object locker = new object();

		/// <summary>
		/// Every status returned by a driver interface call in this class is compared with this
		/// value; any other value counts as a failure and is logged.
		/// </summary>
		private const int SUCCESS = 0;
        /// <summary>
        /// Together with MODEDEFAULTY this is the smallest mode kept in the MonitorAttr resolution
        /// list that Parse builds. For example, 640x480 is dropped and 800x600 is kept.
        /// </summary>
        private const int MODEDEFAULTX = 800;
        private const int MODEDEFAULTY = 600;
        private const Bpp MODEDEFAULTC = Bpp.Medium;
        /// <summary>
        /// Lowest refresh rate kept in the MonitorAttr rate list. DoApply also uses it as the
        /// refresh rate when it shrinks the adapter's mode to a new resolution limit.
        /// </summary>
        private const int MODEDEFAULTR = 60;

		/// <summary>
		/// Check compares this with s.Features.Length after construction and refuses to add the
		/// instance to the adapter when the two differ.
		/// </summary>
		private const int nFeatures = 11;

		private const string Invalid = "Invalid DriverSettings propertyValue: ";

        /// <summary>
        /// These interfaces are received from Check and released in DoDestroy. In null-driver mode
        /// Check never looks them up, so they stay null.
        /// </summary>
        private IDEMDriverSettings_0601 iDEMDriverSettings;
        private IDEMDeviceCRTSettings_0601 iDEMDeviceCRTSettings;
		private IDEMDeviceCommon2Settings_0601 iDEMDeviceCommonSettings;
		/// <summary>
		/// Unlike the other interfaces, Check only logs when this one is missing and builds the
		/// aspect anyway, so this field can be null even when NullDriver is false.
		/// </summary>
		private IDEMDeviceCommon2Settings_0912 iDEMDeviceCommon2Settings2;
		private IDEMDeviceCommon3Settings_0601 iDEMDeviceCommon3Settings;
		private IDEMDeviceCommon3Settings_0706 iDEMDeviceCommon3Settings_0706;
		private IDEMDeviceDFP2Settings_0712 iDEMDeviceDFP2Settings_0712;

		private AspectSetting[] aL;

		/// <summary>
		/// The delegate is stored so that DoDestroy removes exactly the delegate the constructor
		/// added to the adapter's ValueUpdated event.
		/// </summary>
		private readonly NotifyCCAA DeviceCRTNotifyAdapterValueUpdated;

		/// <summary>
		/// For a cousin, the constructor copies the first instance's object into this field, so
		/// every instance on a display sees one forceHDTVModeInfoStruct array. Parse fills that
		/// array and DoApply edits it and writes it back.
		/// </summary>
		private ShareWithCousins ShareWithCousins;

		/// <summary>
		/// Starts as the adapter's SAdapter. NotifyeeValueUpdated replaces it only with newer
		/// values, and UpdateDeviceState reads the display list from it.
		/// </summary>
		private SAdapter OldSAdapter;

  		/// <summary>
  		/// Built once in the constructor, either fresh from info or from a cousin's s. Every
  		/// Secured field below is passed to that constructor by ref. DoGet, DoRealGet and
  		/// DoPreNotify hand s, or objects built from it, to callers.
  		/// </summary>
  		private readonly SDeviceCRT s;

		/// <summary>
		/// Set for a first instance from the adapter's Supported and Accessible answers for the
		/// aspect name as a whole.
		/// </summary>
		private readonly Secured<Usability, Value_Usability> UsabilityAspect;

		//MonitorInfo
		private readonly Secured<MonitorInfo, Value_MonitorInfo> MonitorInfo_Current;
		/// <summary>
		/// For a connected display, Parse builds Default from the DDC query and then sets Current
		/// from s.MonitorInfoText's Default. DoApply moves a pending request into Current.
		/// </summary>
		private readonly Secured<MonitorInfo, Value_MonitorInfo> MonitorInfo_Default;
		private readonly Secured<Usability, Value_Usability> UsabilityMonitorInfo;

		//MonitorAttr
		private readonly Secured<MonitorAttr, Value_MonitorAttr> MonitorAttr_Current;
		/// <summary>
		/// Default carries colon-separated resolution and refresh-rate lists, which Parse builds
		/// only when the driver returns more than one controller mode. Current is then set from
		/// s.MonitorAttrControls' Default.
		/// </summary>
		private readonly Secured<MonitorAttr, Value_MonitorAttr> MonitorAttr_Default;
		private readonly Secured<Usability, Value_Usability> UsabilityMonitorAttr;

		//ScreenPosition

		private readonly Secured<ScreenPosition, Value_ScreenPosition> ScreenPosition_Current;

		/// <summary>
		/// Default comes from the driver's DefaultValue fields and Current from its CurrentValue
		/// fields. DoFactory uses Default to reset the requested position.
		/// </summary>
		private readonly Secured<ScreenPosition, Value_ScreenPosition> ScreenPosition_Default;

		/// <summary>
		/// Parse marks this Supported only when both the horizontal and vertical position are
		/// adjustable.
		/// </summary>
		private readonly Secured<Usability, Value_Usability> UsabilityScreenPosition;

		//ScreenSize
		private readonly Secured<ScreenSize, Value_ScreenSize> ScreenSize_Current;

		/// <summary>
		/// Filled like the position pair, from the size parts of the same CRTInfoStruct read.
		/// </summary>
		private readonly Secured<ScreenSize, Value_ScreenSize> ScreenSize_Default;

		/// <summary>
		/// Supported only when both size axes are adjustable.
		/// </summary>
		private readonly Secured<Usability, Value_Usability> UsabilityScreenSize;

		//Sync
		private readonly Secured<Sync, Value_Sync> Sync_Current;

		/// <summary>
		/// The sync values hold integers (Horizontal_Sync and Vertical_Sync Enabled or Disabled)
		/// rather than booleans. SetDisplayAdjustments turns them back into booleans for the
		/// driver.
		/// </summary>
		private readonly Secured<Sync, Value_Sync> Sync_Default;

		/// <summary>
		/// Supported only when composite, horizontal and vertical sync are all adjustable.
		/// </summary>
		private readonly Secured<Usability, Value_Usability> UsabilitySync;

		// TroubleShoot
		private readonly Secured<TroubleShoot, Value_TroubleShoot> TroubleShoot_Current;
		/// <summary>
		/// Default records which HDTV force modes are supported, with all enabled flags false.
		/// Current records both the supported and the enabled flags.
		/// </summary>
		private readonly Secured<TroubleShoot, Value_TroubleShoot> TroubleShoot_Default;
        private readonly Secured<Usability, Value_Usability> UsabilityTroubleShoot;

        // Hue (HSBC)
        private readonly Secured<int, Value_int> Hue_Current;
        /// <summary>
        /// All hue, saturation, temperature, brightness and contrast fields are handed to
        /// ColorCorrectionController, which does the reading and writing. This class only passes
        /// them on.
        /// </summary>
        private readonly Secured<int, Value_int> Hue_Default;
        private readonly Secured<int, Value_int> Hue_MaxValue;
        private readonly Secured<int, Value_int> Hue_MinValue;
        private readonly Secured<int, Value_int> Hue_Step;
        private readonly Secured<bool, Value_bool> Hue_Adjustable;

        // Saturation (HSBC)
        private readonly Secured<int, Value_int> Saturation_Current;
        private readonly Secured<int, Value_int> Saturation_Default;
        private readonly Secured<int, Value_int> Saturation_MaxValue;
        private readonly Secured<int, Value_int> Saturation_MinValue;
        private readonly Secured<int, Value_int> Saturation_Step;
        private readonly Secured<bool, Value_bool> Saturation_Adjustable;

        // Temperature (HSBC)
        private readonly Secured<int, Value_int> Temperature_Current;
        private readonly Secured<int, Value_int> Temperature_Default;
        private readonly Secured<int, Value_int> Temperature_MaxValue;
        private readonly Secured<int, Value_int> Temperature_MinValue;
        private readonly Secured<int, Value_int> Temperature_Step;
        private readonly Secured<bool, Value_bool> Temperature_Adjustable;

        // Brightness (HSBC)
        private readonly Secured<int, Value_int> Brightness_Current;
        private readonly Secured<int, Value_int> Brightness_Default;
        private readonly Secured<int, Value_int> Brightness_MaxValue;
        private readonly Secured<int, Value_int> Brightness_MinValue;
        private readonly Secured<int, Value_int> Brightness_Step;
        private readonly Secured<bool, Value_bool> Brightness_Adjustable;

        // Contrast (HSBC)
        private readonly Secured<int, Value_int> Contrast_Current;
        private readonly Secured<int, Value_int> Contrast_Default;
        private readonly Secured<int, Value_int> Contrast_MaxValue;
        private readonly Secured<int, Value_int> Contrast_MinValue;
        private readonly Secured<int, Value_int> Contrast_Step;
        private readonly Secured<bool, Value_bool> Contrast_Adjustable;

        //MVTemperature enum property
        private readonly Secured<ColourTemperature, Value_ColourTemperature> TemperatureState_Current;
        private readonly Secured<ColourTemperature, Value_ColourTemperature> TemperatureState_Default;

        /// <summary>
        /// The three temperature-support flags also go only to the colour-correction controller.
        /// </summary>
        private readonly Secured<bool, Value_bool> TemperatureSupported;
        private readonly Secured<bool, Value_bool> TemperatureEDIDSupported;
        private readonly Secured<bool, Value_bool> TemperatureUserSupported;

        /// <summary>
        /// In the constructor, the adjustments usability takes its Supported flag from the
        /// colour-correction usability.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityColorCorrection;
        private readonly Secured<Usability, Value_Usability> UsabilityColorAdjustments;

		//LCD Overdrive
		private readonly Secured<bool, Value_bool> _LcdoEnabled_Current;
		/// <summary>
		/// These overdrive values are bound through the SDeviceCRT constructor. The constructor
		/// marks _UsabilityLcdOverdrive as not supported for a first instance.
		/// </summary>
		private readonly Secured<bool, Value_bool> _LcdoEnabled_Default;
		private readonly Secured<int, Value_int> _LcdoCalibration_Current;
		private readonly Secured<int, Value_int> _LcdoCalibration_Default;
		private readonly Secured<int, Value_int> _LcdoCalibration_MaxValue;
		private readonly Secured<int, Value_int> _LcdoCalibration_MinValue;
		private readonly Secured<int, Value_int> _LcdoCalibration_Step;

		private readonly Secured<Usability, Value_Usability> _UsabilityLcdOverdrive;
        // Color Correction Controller
        private DevicePropertyColourCorrectionController ColorCorrectionController;

        /// <summary>
        /// The image-scale and GPU-scaling usabilities are set in the constructor. The values are
        /// passed to ImageScalingController, which Parse, Put, Reset and Apply drive.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> _UsabilityImageScale;
		private readonly Secured<Usability, Value_Usability> _UsabilityGPUScalingEnabled;
		private readonly Secured<ImageScale, Value_ImageScale> _ImageScale_Current;
		private readonly Secured<ImageScale, Value_ImageScale> _ImageScale_Default;
		private readonly Secured<bool, Value_bool> _GPUScalingEnabled_Current;
		private readonly Secured<bool, Value_bool> _GPUScalingEnabled_Default;
		/// <summary>
		/// Created after s exists, in both constructor branches, from the interfaces and the
		/// scaling fields.
		/// </summary>
		private DevicePropertyImageScalingController ImageScalingController;

		// Custom resolutions
		private readonly Secured<CustomResolutionList, Value_CustomResolutionList> CustomResolutions_Current;
		/// <summary>
		/// The custom-resolution list, selected index, action type and SLS index list are all
		/// handed to CustomResolutionsController.
		/// </summary>
		private readonly Secured<CustomResolutionList, Value_CustomResolutionList> CustomResolutions_Default;
		private readonly Secured<int, Value_int> SelectedIndex_Current;
		private readonly Secured<int, Value_int> SelectedIndex_Default;
		private readonly Secured<ACTIONTYPE, Value_ActionType> ActionType_Current;
		private readonly Secured<ACTIONTYPE, Value_ActionType> ActionType_Default;
		private readonly Secured<List<int>, Value_intList> SLSMapIndexList_Current;
		private readonly Secured<Usability, Value_Usability> CustomResolutions_Usability;
		/// <summary>
		/// DoPut, Parse, DoCancel and DoApply call into this controller.
		/// IsRestoreResolutionAvailable asks it too.
		/// </summary>
		private DevicePropertyCustomResController CustomResolutionsController;

		#endregion

		#region Methods

		/// <summary>
		/// nd becomes NullDriver. info is only used when no cousin exists. cousinAspect tells Check
		/// whether the cousin branch ran, because only a first instance needs its initial refresh.
		/// The base name is the aspect name plus the display index: display 2 gives AspectName
		/// followed by ".2".
		/// </summary>
		private RT_DeviceCRT(HAdapter adapter, IGraphicsAdapter iGraphicsAdapter, IGraphicsCaste iGraphicsCaste, IDEMDriverSettings_0601 iDEMDriverSettings, IDEMDeviceCRTSettings_0601 iDEMDeviceCRTSettings, IDEMDeviceCommon2Settings_0601 iDEMDeviceCommonSettings, IDEMDeviceCommon2Settings_0912 iDEMDeviceCommon2Settings2, IDEMDeviceCommon3Settings_0601 iDEMDeviceCommon3Settings, IDEMDeviceCommon3Settings_0706 iDEMDeviceCommon3Settings_0706, IDEMDeviceDFP2Settings_0712 iDEMDeviceDFP2Settings_0712, bool nd, DeviceInfo info, out bool cousinAspect)
			: base(SDeviceCRT.AspectName + "." + info.DisplayIndex.ToString(), adapter, locker, SGraphicsCaste.CasteName, iGraphicsCaste, iGraphicsAdapter, true, true)
		{
			this.iDEMDriverSettings = iDEMDriverSettings;
            this.iDEMDeviceCRTSettings = iDEMDeviceCRTSettings;
			this.iDEMDeviceCommonSettings = iDEMDeviceCommonSettings;
			this.iDEMDeviceCommon2Settings2 = iDEMDeviceCommon2Settings2;
			this.iDEMDeviceCommon3Settings = iDEMDeviceCommon3Settings;
			this.iDEMDeviceCommon3Settings_0706 = iDEMDeviceCommon3Settings_0706;
			this.iDEMDeviceDFP2Settings_0712 = iDEMDeviceDFP2Settings_0712;

			// Set before s is built, because the fresh-branch SDeviceCRT constructor also receives
			// nd.
			NullDriver = nd;
			//Save the adapter SCCAA here before proceding.

			OldSAdapter = Adapter.SAdapter;

			// From here on, every adapter ValueUpdated event calls NotifyeeValueUpdated. DoDestroy
			// removes this delegate again.
			DeviceCRTNotifyAdapterValueUpdated = new NotifyCCAA(NotifyeeValueUpdated);

			iGraphicsAdapter.ValueUpdated += DeviceCRTNotifyAdapterValueUpdated;

			// Set before the lock, because both SDeviceCRT constructors receive
			// ProfileControlling_.
			ProfileControlling_ = ProfileControllingOptions.ProfileControllable;

			// The cousin lookup and the construction of s run as one step under LockCCAA.
			lock (LockCCAA)
			{
				// The as cast yields null when there is no cousin or the cousin is another type,
				// and both cases take the fresh branch.
				RT_DeviceCRT rT_DeviceCRT = GetCousinAspect() as RT_DeviceCRT;

				if (rT_DeviceCRT != null)
				{
					cousinAspect = true;
					// Passes the cousin's s in place of info and nd. Readonly fields can only be
					// passed by ref inside a constructor, so this call cannot move to a helper
					// method. Later lines call SetValue on these fields, so they rely on this call
					// having set them.
					s = new SDeviceCRT(this, ref UsabilityAspect, ref MonitorInfo_Current, ref MonitorInfo_Default, ref UsabilityMonitorInfo, ref MonitorAttr_Current, ref MonitorAttr_Default, ref UsabilityMonitorAttr, ref ScreenPosition_Current, ref ScreenPosition_Default, ref UsabilityScreenPosition, ref ScreenSize_Current, ref ScreenSize_Default, ref UsabilityScreenSize, ref Sync_Current, ref Sync_Default, ref UsabilitySync, ref TroubleShoot_Current, ref TroubleShoot_Default, ref UsabilityTroubleShoot, ref Hue_Current, ref Hue_Default, ref Hue_MaxValue, ref Hue_MinValue, ref Hue_Step, ref Hue_Adjustable, ref Saturation_Current, ref Saturation_Default, ref Saturation_MaxValue, ref Saturation_MinValue, ref Saturation_Step, ref Saturation_Adjustable, ref Brightness_Current, ref Brightness_Default, ref Brightness_MaxValue, ref Brightness_MinValue, ref Brightness_Step, ref Brightness_Adjustable, ref Contrast_Current, ref Contrast_Default, ref Contrast_MaxValue, ref Contrast_MinValue, ref Contrast_Step, ref Contrast_Adjustable, ref Temperature_Current, ref Temperature_Default, ref Temperature_MaxValue, ref Temperature_MinValue, ref Temperature_Step, ref Temperature_Adjustable, ref TemperatureState_Current, ref TemperatureState_Default, ref TemperatureSupported, ref TemperatureEDIDSupported, ref TemperatureUserSupported, ref UsabilityColorCorrection, ref UsabilityColorAdjustments, ref _LcdoEnabled_Current, ref _LcdoEnabled_Default, ref _LcdoCalibration_Current, ref _LcdoCalibration_Default, ref _LcdoCalibration_MaxValue, ref _LcdoCalibration_MinValue, ref _LcdoCalibration_Step, ref _UsabilityLcdOverdrive, ref _ImageScale_Current, ref _ImageScale_Default, ref _UsabilityImageScale, ref _GPUScalingEnabled_Current, ref _GPUScalingEnabled_Default, ref _UsabilityGPUScalingEnabled, ref CustomResolutions_Current, ref CustomResolutions_Default, ref SelectedIndex_Current, ref SelectedIndex_Default, ref ActionType_Current, ref ActionType_Default, ref SLSMapIndexList_Current, ref CustomResolutions_Usability, ref HasChanges, ref HasUpdated, ProfileControlling_, rT_DeviceCRT.s);
					// Reuses the cousin's object instead of making a new one, so HDTV force-mode
					// edits made through either instance land in one array.
					ShareWithCousins = rT_DeviceCRT.ShareWithCousins;
				}
				else
				{
					cousinAspect = false;
					s = new SDeviceCRT(this, ref UsabilityAspect, info, ref MonitorInfo_Current, ref MonitorInfo_Default, ref UsabilityMonitorInfo, ref MonitorAttr_Current, ref MonitorAttr_Default, ref UsabilityMonitorAttr, ref ScreenPosition_Current, ref ScreenPosition_Default, ref UsabilityScreenPosition, ref ScreenSize_Current, ref ScreenSize_Default, ref UsabilityScreenSize, ref Sync_Current, ref Sync_Default, ref UsabilitySync, ref TroubleShoot_Current, ref TroubleShoot_Default, ref UsabilityTroubleShoot, ref Hue_Current, ref Hue_Default, ref Hue_MaxValue, ref Hue_MinValue, ref Hue_Step, ref Hue_Adjustable, ref Saturation_Current, ref Saturation_Default, ref Saturation_MaxValue, ref Saturation_MinValue, ref Saturation_Step, ref Saturation_Adjustable, ref Brightness_Current, ref Brightness_Default, ref Brightness_MaxValue, ref Brightness_MinValue, ref Brightness_Step, ref Brightness_Adjustable, ref Contrast_Current, ref Contrast_Default, ref Contrast_MaxValue, ref Contrast_MinValue, ref Contrast_Step, ref Contrast_Adjustable, ref Temperature_Current, ref Temperature_Default, ref Temperature_MaxValue, ref Temperature_MinValue, ref Temperature_Step, ref Temperature_Adjustable, ref TemperatureState_Current, ref TemperatureState_Default, ref TemperatureSupported, ref TemperatureEDIDSupported, ref TemperatureUserSupported, ref UsabilityColorCorrection, ref UsabilityColorAdjustments, ref _LcdoEnabled_Current, ref _LcdoEnabled_Default, ref _LcdoCalibration_Current, ref _LcdoCalibration_Default, ref _LcdoCalibration_MaxValue, ref _LcdoCalibration_MinValue, ref _LcdoCalibration_Step, ref _UsabilityLcdOverdrive, ref _ImageScale_Current, ref _ImageScale_Default, ref _UsabilityImageScale, ref _GPUScalingEnabled_Current, ref _GPUScalingEnabled_Default, ref _UsabilityGPUScalingEnabled, ref CustomResolutions_Current, ref CustomResolutions_Default, ref SelectedIndex_Current, ref SelectedIndex_Default, ref ActionType_Current, ref ActionType_Default, ref SLSMapIndexList_Current, ref CustomResolutions_Usability, ref HasChanges, ref HasUpdated, ProfileControlling_, nd);
					ShareWithCousins = new ShareWithCousins();
					// One Usability value is refilled for each feature. Only Supported and
					// Accessible are overwritten, so any other member keeps what Usability(true)
					// gave it.
					Usability usability = new Usability(true);
					usability.Supported = iGraphicsAdapter.Supported(SDeviceCRT.AspectName);
					usability.Accessible = iGraphicsAdapter.Accessible(SDeviceCRT.AspectName);
					// The aspect-level entry uses the single-argument Accessible overload. Each
					// feature below passes the aspect name and the feature name.
					UsabilityAspect.SetValue(usability);
					usability.Supported = iGraphicsAdapter.Supported(MonitorAttr_Feature.MyName);
					usability.Accessible = iGraphicsAdapter.Accessible(SDeviceCRT.AspectName, MonitorAttr_Feature.MyName);
					UsabilityMonitorAttr.SetValue(usability);
					usability.Supported = iGraphicsAdapter.Supported(MonitorInfo_Feature.MyName);
					usability.Accessible = iGraphicsAdapter.Accessible(SDeviceCRT.AspectName, MonitorInfo_Feature.MyName);
					UsabilityMonitorInfo.SetValue(usability);
					usability.Supported = iGraphicsAdapter.Supported(TroubleShoot_Feature.MyName);
					usability.Accessible = iGraphicsAdapter.Accessible(SDeviceCRT.AspectName, TroubleShoot_Feature.MyName);
					UsabilityTroubleShoot.SetValue(usability);
					usability.Supported = iGraphicsAdapter.Supported(Sync_Feature.MyName);
					usability.Accessible = iGraphicsAdapter.Accessible(SDeviceCRT.AspectName, Sync_Feature.MyName);
					UsabilitySync.SetValue(usability);
					usability.Supported = iGraphicsAdapter.Supported(ScreenSize_Feature.MyName);
					usability.Accessible = iGraphicsAdapter.Accessible(SDeviceCRT.AspectName, ScreenSize_Feature.MyName);
					UsabilityScreenSize.SetValue(usability);
					usability.Supported = iGraphicsAdapter.Supported(ScreenPosition_Feature.MyName);
					usability.Accessible = iGraphicsAdapter.Accessible(SDeviceCRT.AspectName, ScreenPosition_Feature.MyName);
					UsabilityScreenPosition.SetValue(usability);
				}
			}

            // Both branches create the three controllers, each over the fields bound above and
            // this instance's interfaces.
            ColorCorrectionController = new DevicePropertyColourCorrectionController(iDEMDeviceCommonSettings, iDEMDeviceCommon2Settings2, iDEMDeviceCommon3Settings, iDEMDeviceCommon3Settings_0706, 
                Hue_Current, Hue_Default, Hue_MaxValue, Hue_MinValue, Hue_Step, Hue_Adjustable,
                Saturation_Current, Saturation_Default, Saturation_MaxValue, Saturation_MinValue, Saturation_Step, Saturation_Adjustable,
                Brightness_Current, Brightness_Default, Brightness_MaxValue, Brightness_MinValue, Brightness_Step, Brightness_Adjustable,
                Contrast_Current, Contrast_Default, Contrast_MaxValue, Contrast_MinValue, Contrast_Step, Contrast_Adjustable,
                
                Temperature_Current, Temperature_Default, Temperature_MaxValue, Temperature_MinValue, Temperature_Step, Temperature_Adjustable,
                
                TemperatureState_Current, TemperatureState_Default, 
				TemperatureSupported, TemperatureEDIDSupported, TemperatureUserSupported,
				UsabilityColorCorrection, UsabilityColorAdjustments, nd);

			ImageScalingController = new DevicePropertyImageScalingController(iDEMDriverSettings, iDEMDeviceDFP2Settings_0712, _ImageScale_Current, _ImageScale_Default, _UsabilityImageScale,  _GPUScalingEnabled_Current, _GPUScalingEnabled_Default, _UsabilityGPUScalingEnabled, nd);

			CustomResolutionsController = new DevicePropertyCustomResController(iGraphicsAdapter, CustomResolutions_Current, CustomResolutions_Default, SelectedIndex_Current, SelectedIndex_Default, ActionType_Current, ActionType_Default, SLSMapIndexList_Current, CustomResolutions_Usability, nd);

			// Cousins skip this block and keep whatever usability their ref-bound fields already
			// hold.
			if (!cousinAspect)
			{
                Usability usability = new Usability(true);

                usability.Supported = iGraphicsAdapter.Supported(ColourCorrection_Feature.MyName);
                usability.Accessible = iGraphicsAdapter.Accessible(SDeviceCRT.AspectName, ColourCorrection_Feature.MyName);
                UsabilityColorCorrection.SetValue(usability);
                Usability usability2 = new Usability(true);

                // Read back from UsabilityColorCorrection right after it was set, so it equals
                // usability.Supported.
                usability2.Supported = UsabilityColorCorrection.Value.Value.Supported;
                // If colour correction is AllExceptPRIRETIA or Nobody, the adjustments take the
                // same restriction. Otherwise the adapter is asked separately using the colour and
                // adjustments names. For example, Nobody on correction gives Nobody on adjustments
                // without a second query.
                if (usability.Accessible == Privilege.AllExceptPRIRETIA || usability.Accessible == Privilege.Nobody)
                {
                    usability2.Accessible = usability.Accessible;
                }
                else
                {
                    usability2.Accessible = iGraphicsAdapter.Accessible(ColourCorrection_Feature.ColorName, ColourCorrection_Feature.AdjustmentsName);
                }
                UsabilityColorAdjustments.SetValue(usability2);

				// LCD overdrive is marked not supported for every CRT, whatever the adapter
				// reports.
				Usability usability4 = new Usability(false);
				usability4.Supported = false;
				_UsabilityLcdOverdrive.SetValue(usability4);

    			Usability usability5 = new Usability(true);
				usability5.Supported = iGraphicsAdapter.Supported(ImageScale_Feature.MyName);
				usability5.Accessible = iGraphicsAdapter.Accessible(SDeviceCRT.AspectName, ImageScale_Feature.MyName);
				_UsabilityImageScale.SetValue(usability5);

				Usability usability6 = new Usability(true);
				usability6.Supported = iGraphicsAdapter.Supported(GPUScalingEnabled_Feature.MyName);
				usability6.Accessible = iGraphicsAdapter.Accessible(SDeviceCRT.AspectName, GPUScalingEnabled_Feature.MyName);
				_UsabilityGPUScalingEnabled.SetValue(usability6);

				Usability usability7 = new Usability(true);
				usability7.Supported = iGraphicsAdapter.Supported(CustomResolutionsFeature.MyName);
				usability7.Accessible = iGraphicsAdapter.Accessible(SDeviceCRT.AspectName, CustomResolutionsFeature.MyName);
				CustomResolutions_Usability.SetValue(usability7);
			}
		}

        /// <summary>
        /// Returns CheckType_Success once at least one instance has been added to
        /// adapter.AspectList. It returns CheckType_Unknown for a missing adapter, caste or
        /// required interface, or when nothing was added. hAspectCreateList and hAspectDestroyList
        /// are not touched here.
        /// </summary>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            // Every early exit returns this starting value.
            CheckType result = CheckType.CheckType_Unknown;

            IDEMDriverSettings_0601 iDEMDriverSettings = null;
            IDEMDeviceCRTSettings_0601 iDEMDeviceCRTSettings = null;
            IDEMDeviceCommon2Settings_0601 iDEMDeviceCommonSettings = null;
            IDEMDeviceCommon2Settings_0912 iDEMDeviceCommon2Settings2 = null;
            IDEMDeviceCommon3Settings_0601 iDEMDeviceCommon3Settings = null;
            IDEMDeviceCommon3Settings_0706 iDEMDeviceCommon3Settings_0706 = null;
            IDEMDeviceDFP2Settings_0712 iDEMDeviceDFP2Settings_0712 = null;

            try
            {
                if (adapter == null)
                {
                    return result;
                }
                IGraphicsAdapter gAdapter = adapter as IGraphicsAdapter;
                if (gAdapter == null)
                {
                    return result;
                }

                if (adapter.Caste == null)
                {
                    return result;
                }

                IGraphicsCaste gCaste = adapter.Caste as IGraphicsCaste;
                if (gCaste == null)
                {
                    return result;
                }

                // In null-driver mode the interface lookups are skipped and every interface stays
                // null, which the instances accept because they test NullDriver before each driver
                // call.
                bool nullDriver = CheckForNullDriver(adapter, SDeviceCRT.AspectName);

                if (!nullDriver)
                {
                    // Each interface is located by the string form of its type name. A null lookup
                    // or a failed cast both count as missing.
                    iDEMDriverSettings = InterfaceLocator.GetIDEMI(typeof(IDEMDriverSettings_0601).ToString()) as IDEMDriverSettings_0601;
                    if (iDEMDriverSettings == null)
                    {
                        return result;
                    }

                    iDEMDeviceCRTSettings = InterfaceLocator.GetIDEMI(typeof(IDEMDeviceCRTSettings_0601).ToString()) as IDEMDeviceCRTSettings_0601;
                    if (iDEMDeviceCRTSettings == null)
                    {
                        return result;
                    }

                    iDEMDeviceCommonSettings = InterfaceLocator.GetIDEMI(typeof(IDEMDeviceCommon2Settings_0601).ToString()) as IDEMDeviceCommon2Settings_0601;
                    if (iDEMDeviceCommonSettings == null)
                    {
                        return result;
                    }

                    // Missing this interface is only logged; the aspect is still built and the
                    // controller receives null.
                    iDEMDeviceCommon2Settings2 = InterfaceLocator.GetIDEMI(typeof(IDEMDeviceCommon2Settings_0912).ToString()) as IDEMDeviceCommon2Settings_0912;
                    if (iDEMDeviceCommon2Settings2 == null)
                    {
                        LogMessages.LogError("_iDEMDeviceCommon2Settings2 equals NULL");
                    }

                    iDEMDeviceCommon3Settings = InterfaceLocator.GetIDEMI(typeof(IDEMDeviceCommon3Settings_0601).ToString()) as IDEMDeviceCommon3Settings_0601;
                    if (iDEMDeviceCommon3Settings == null)
                    {
                        return result;
                    }

                    iDEMDeviceCommon3Settings_0706 = InterfaceLocator.GetIDEMI(typeof(IDEMDeviceCommon3Settings_0706).ToString()) as IDEMDeviceCommon3Settings_0706;

                    if (iDEMDeviceCommon3Settings_0706 == null)
                    {
                        return result;
                    }
                    iDEMDeviceDFP2Settings_0712 = InterfaceLocator.GetIDEMI(typeof(IDEMDeviceDFP2Settings_0712).ToString()) as IDEMDeviceDFP2Settings_0712;

                    if (iDEMDeviceDFP2Settings_0712 == null)
                    {
                        return result;
                    }
                }

                
                string aspectNameMore = null;
                
             
                    // Check only asks the adapter for this name, the aspect name with "2"
                    // appended.
                    aspectNameMore = SDeviceCRT.AspectName + "2";
            


                bool aspectRequested = false;
                // The aspect is requested in null-driver mode, when aspectFilter is non-empty, or
                // when the adapter reports the "2" name both available and found. Otherwise
                // nothing is created and Unknown is returned.
                if (nullDriver)
                {
                    aspectRequested = true;
                }
                else if (!aspectFilter.Equals(string.Empty, StringComparison.InvariantCultureIgnoreCase))
                {
                    aspectRequested = true;
                }
                else if (gAdapter.Available(aspectNameMore) && gAdapter.Find(aspectNameMore))
                {
                    aspectRequested = true;
                }

                if (aspectRequested)
                {
                    // With no aspect list nothing is added and the result stays Unknown.
                    if (adapter.AspectList != null)
                    {
                        if (!nullDriver)
                        {
                            // Only an SGraphicsAdapter exposes the display list, so any other
                            // SAdapter yields no instances.
                            SGraphicsAdapter sGraphicsAdapter = adapter.SAdapter as SGraphicsAdapter;
                            if (sGraphicsAdapter != null)
                            {
                                ReadOnlyCollection<DisplayInfo> readOnlyCollection = sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();
                                foreach (DisplayInfo item in readOnlyCollection)
                                {
                                    // One instance is built for each CRT in the available-display
                                    // list; other display types are skipped.
                                    if (item.DisplayType == DisplayType.CRT)
                                    {
                                        DeviceInfo info = new DeviceInfo();
                                        info.DisplayIndex = item.DisplayIndex;
                                        info.ControllerIndex = item.ControllerIndex;
                                        info.ActualAdapterIndex = item.AdapterIndex;

                                        // A display counts as Enabled only when its status is on
                                        // and it is attached to an adapter. For example, status
                                        // true with AdapterIndex -1 gives Disabled.
                                        if (item.DisplayStatus && item.AdapterIndex != -1)
                                        {
                                            info.DisplayState = DevicePropertyState.Enabled;
                                        }
                                        else
                                        {
                                            info.DisplayState = DevicePropertyState.Disabled;
                                        }

                                        //Call the return to generate the form we got for the HAdapter level (generate a new one).
                                        
                                        RT_DeviceCRT rT_DeviceCRT = new RT_DeviceCRT(adapter, gAdapter, gCaste, iDEMDriverSettings, iDEMDeviceCRTSettings, iDEMDeviceCommonSettings, iDEMDeviceCommon2Settings2, iDEMDeviceCommon3Settings, iDEMDeviceCommon3Settings_0706, iDEMDeviceDFP2Settings_0712, nullDriver, info, out bool cousinAspect);
                                        // The feature count is checked after construction but
                                        // before the instance is added.
                                        int num = rT_DeviceCRT.s.Features.Length;

                                        if (nFeatures != num)
                                        {
                                            LogMessages.LogError("Expecting " + nFeatures + " features, but got " + num + " instead");
                                            // Returns the current result, which is still Success
                                            // if an earlier CRT in the loop was already added.
                                            // Later displays are not processed.
                                            return result;
                                        }
                                        // The instance joins the list before its first refresh,
                                        // and result becomes Success.
                                        adapter.AspectList.Add(rT_DeviceCRT);
                                        result = CheckType.CheckType_Success;

                                        // Only a first instance reads the driver. A cousin already
                                        // shares s with the instance that did.
                                        if (!cousinAspect)
                                        {
                                            rT_DeviceCRT.PrivateRefresh(refreshDeviceInfo: false);
                                            rT_DeviceCRT.DoCancel();
                                            // Refresh and cancel mark the flags dirty. Clearing
                                            // them keeps the initial load from being reported as a
                                            // change.
                                            rT_DeviceCRT.HasChanges.Dirty = false;
                                            rT_DeviceCRT.HasUpdated.Dirty = false;
                                        }

                                        // Runs for cousins too, so each instance publishes an
                                        // SAspect built from s.
                                        rT_DeviceCRT.DoPreNotify();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // In null-driver mode one disabled instance is made for display 0 on
                            // this adapter's index, since there is no display list to scan.
                            DeviceInfo info = new DeviceInfo();
                            info.DisplayIndex = 0;
                            info.ControllerIndex = 0;
                            info.ActualAdapterIndex = adapter.SAdapter.Index;
                            info.DisplayState = DevicePropertyState.Disabled;

                            //Call the return to generate the form we got for the HAdapter level (generate a new one).
                            RT_DeviceCRT rT_DeviceCRT = new RT_DeviceCRT(adapter, gAdapter, gCaste, iDEMDriverSettings, iDEMDeviceCRTSettings, iDEMDeviceCommonSettings, iDEMDeviceCommon2Settings2, iDEMDeviceCommon3Settings, iDEMDeviceCommon3Settings_0706, iDEMDeviceDFP2Settings_0712, nullDriver, info, out bool cousinAspect);
                            int num = rT_DeviceCRT.s.Features.Length;

                            if (nFeatures != num)
                            {
                                LogMessages.LogError("Expecting " + nFeatures + " features, but got " + num + " instead");
                                return result;
                            }
                            adapter.AspectList.Add(rT_DeviceCRT);
                            result = CheckType.CheckType_Success;

                            if (!cousinAspect)
                            {
                                rT_DeviceCRT.PrivateRefresh(refreshDeviceInfo: false);
                                rT_DeviceCRT.DoCancel();
                                rT_DeviceCRT.HasChanges.Dirty = false;
                                rT_DeviceCRT.HasUpdated.Dirty = false;
                            }

                            rT_DeviceCRT.DoPreNotify();
                        }
                    }
                }
             }
            catch (Exception e)
            {
                // Any exception is logged and the result reached so far is returned, so instances
                // added before the failure stay in the list.
                LogMessages.Exception(e);
            }
            return result;
        }

        public static void Cleanup()
        {
        }

		/// <summary>
		/// Unlike the first load in Check, a refresh also re-evaluates the display's enabled state
		/// first.
		/// </summary>
		protected override void DoRefresh()
		{
			PrivateRefresh(refreshDeviceInfo: true);
		}

		//Refresh device info needed when we wish to compare old device info with new info
        void PrivateRefresh(bool refreshDeviceInfo)
        {
            // With a driver, the settings Get must succeed before Parse runs. With NullDriver
            // true, Parse runs directly and takes its limited path.
            if (NullDriver == false)
            {
                int r = this.iDEMDriverSettings.Get(Adapter.SAdapter.Index, this.aL);
                if (r != SUCCESS)
                {
                    LogMessages.LogError("iDEMDriversSettings.Get failed with status " + r);
                    // On failure, Parse is skipped, so every Current and Default value keeps what
                    // it held.
                    return;
                }

                this.Parse(refreshDeviceInfo);
            }
            else
            {
                this.Parse(refreshDeviceInfo);
            }
        }

        /// <summary>
        /// Pushes Requested values to the hardware without committing them to Current. DoPut calls
        /// it while previewing, and DoApply and DoFactory call it when not previewing. A display
        /// that is not Enabled is left alone.
        /// </summary>
        protected override void SubmitRequestedValue()
        {
            // Do nothing if CRT might have been disconnected.
            if (this.s.DeviceInfo.DisplayState == DevicePropertyState.Enabled)
            {
                //Colour Correction Settings

                ColorCorrectionController.ApplyTempSettings(this.s);

                // Screen Position & Size, Sync Features

                this.SetDisplayAdjustments(this.s.ScreenPositionControls.Control.Requested.HorizontalCurrent, this.s.ScreenPositionControls.Control.Requested.VerticalCurrent,
                this.s.ScreenSizeControls.Control.Requested.HorizontalCurrent, this.s.ScreenSizeControls.Control.Requested.VerticalCurrent,
                this.s.SyncControls.Control.Requested.CompositeSync, this.s.SyncControls.Control.Requested.HorizontalCurrent, this.s.SyncControls.Control.Requested.VerticalCurrent);
            }
        }

        /// <summary>
        /// The mirror of SubmitRequestedValue: it pushes the Current values back, which DoCancel
        /// uses to undo a preview.
        /// </summary>
        protected override void SubmitCurrentValue()
        {
            // Do nothing if CRT might have been disconnected.
            if (this.s.DeviceInfo.DisplayState == DevicePropertyState.Enabled)
            {
                // Colour Correction Settings
                ColorCorrectionController.SubmitCurrentValue(this.s);

                // Screen Position & Size, Sync Features

                this.SetDisplayAdjustments(this.s.ScreenPositionControls.Control.Current.HorizontalCurrent, this.s.ScreenPositionControls.Control.Current.VerticalCurrent,
                this.s.ScreenSizeControls.Control.Current.HorizontalCurrent, this.s.ScreenSizeControls.Control.Current.VerticalCurrent,
                this.s.SyncControls.Control.Current.CompositeSync, this.s.SyncControls.Control.Current.HorizontalCurrent, this.s.SyncControls.Control.Current.VerticalCurrent);
            }
        }

		/// <summary>
		/// Detaches from the adapter event so a destroyed instance stops refreshing, then drops the
		/// interface references.
		/// </summary>
		protected override void DoDestroy()
		{
			IGraphicsAdapter.ValueUpdated -= DeviceCRTNotifyAdapterValueUpdated;
			aL = null;
			iDEMDriverSettings = null;
            iDEMDeviceCRTSettings = null;
			iDEMDeviceCommonSettings = null;
			iDEMDeviceCommon2Settings2 = null;
			iDEMDeviceCommon3Settings = null;
			iDEMDeviceCommon3Settings_0706 = null;
			iDEMDeviceDFP2Settings_0712 = null;
		}

		//Write the values of the Runtime aspect to the driver
		protected override void DoPut(SCCAA sAspect)
		{
			// Do nothing if CRT might have been disconnected.
			if (this.s.DeviceInfo.DisplayState == DevicePropertyState.Enabled)
			{
				// Null-driver mode and a disabled display both ignore Put entirely, so requests
				// are not recorded.
				if (NullDriver)
				{
					return;
				}

				bool boHasChanged = false;
				bool colorCorrectionChanged = false;
	
				// Input that is not an SDeviceCRT is ignored without error.
				SDeviceCRT sDeviceCRT = sAspect as SDeviceCRT;

				if (sDeviceCRT != null)
				{
					// Requested values are copied only when they differ. Monitor info, monitor
					// attributes and troubleshoot changes never trigger a preview submit, unlike
					// position, size and sync.
					if (this.s.MonitorInfoText.Control.Requested != sDeviceCRT.MonitorInfoText.Control.Requested)
					{
						this.s.MonitorInfoText.Control.Requested = sDeviceCRT.MonitorInfoText.Control.Requested;
					}

					if (this.s.MonitorAttrControls.Control.Requested != sDeviceCRT.MonitorAttrControls.Control.Requested)
					{
						this.s.MonitorAttrControls.Control.Requested = sDeviceCRT.MonitorAttrControls.Control.Requested;
					}

					// Any position, size or sync difference sets boHasChanged, which decides
					// whether a preview is pushed at once.
					if (this.s.ScreenPositionControls.Control.Requested != sDeviceCRT.ScreenPositionControls.Control.Requested)
					{
						boHasChanged = true;
						this.s.ScreenPositionControls.Control.Requested = sDeviceCRT.ScreenPositionControls.Control.Requested;
					}

					if (this.s.ScreenSizeControls.Control.Requested != sDeviceCRT.ScreenSizeControls.Control.Requested)
					{
						boHasChanged = true;
						this.s.ScreenSizeControls.Control.Requested = sDeviceCRT.ScreenSizeControls.Control.Requested;
					}

					if (this.s.SyncControls.Control.Requested != sDeviceCRT.SyncControls.Control.Requested)
					{
						boHasChanged = true;
						this.s.SyncControls.Control.Requested = sDeviceCRT.SyncControls.Control.Requested;
					}

					if (this.s.TroubleShootControls.Control.Requested != sDeviceCRT.TroubleShootControls.Control.Requested)
					{
						this.s.TroubleShootControls.Control.Requested = sDeviceCRT.TroubleShootControls.Control.Requested;
					}
                    // The colour controller reports whether its requests changed. The
                    // image-scaling and custom-resolution Put results are not used here; their
                    // values reach the driver in DoApply.
                    colorCorrectionChanged = ColorCorrectionController.Put(this.s, sDeviceCRT);

                    this.ImageScalingController.Put(this.s, sDeviceCRT);
                    this.CustomResolutionsController.Put(this.s, sDeviceCRT);

                    //Here we check if the aspect is previewing to decide if apply when receiveing a PUT or wait until the APPLY was called. 
					if (base.Previewing)
					{
						// While previewing, the hardware follows each Put. Otherwise requests wait
						// for DoApply.
						if (boHasChanged || colorCorrectionChanged)
						{
							this.SubmitRequestedValue();
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns a new SDeviceCRT built from s, whereas DoRealGet returns s itself.
		/// </summary>
		protected override SCCAA DoGet()
		{
			return new SDeviceCRT(s);
		}

        protected sealed override SCCAA DoRealGet()
		{
			return s;
		}
        //Generate a new updated DeviceInfo instance for the aspect
        void UpdateDeviceState()
        {
            // Starts from Disabled with -1 indexes. If OldSAdapter's display list has no entry
            // with this display index, those values stand. Example: display 3 listed with status
            // on and adapter 1 gives Enabled, ActualAdapterIndex 1 and that entry's controller
            // index.
            SGraphicsAdapter oldSGraphicsAdapter = OldSAdapter as SGraphicsAdapter;
            DeviceInfo newInfo = new DeviceInfo();

            newInfo.DisplayIndex = s.DeviceInfo.DisplayIndex;
            newInfo.DisplayState = DevicePropertyState.Disabled;
            newInfo.ControllerIndex = -1;
            newInfo.ActualAdapterIndex = -1;

            ReadOnlyCollection<DisplayInfo> readOnlyCollection = oldSGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();
            foreach (DisplayInfo item in readOnlyCollection)
            {
                if (item.DisplayIndex == newInfo.DisplayIndex)
                {
                    if (item.DisplayStatus && item.AdapterIndex != -1)
                    {
                        newInfo.DisplayState = DevicePropertyState.Enabled;
                    }
                    newInfo.ActualAdapterIndex = item.AdapterIndex;
                    newInfo.ControllerIndex = item.ControllerIndex;
                    break;
                }
            }

            // s.DeviceInfo is only updated, and HasUpdated only set, when the new info differs, so
            // repeated refreshes with no change stay quiet.
            if (!s.DeviceInfo.Equals(newInfo))
            {
                s.DeviceInfo.CloneInfo(newInfo);
                HasUpdated.Dirty = true;
            }
        }

		/// <summary>
		/// Returns true only when NullDriver is false and the driver returns SUCCESS. In
		/// null-driver mode nothing is sent and false is returned.
		/// </summary>
		private bool SetDisplayAdjustments(int x, int y, int w, int h, bool composite, int horzontalSync, int verticalSync)
		{
			bool result = false;

			CRTInfoStruct info = default(CRTInfoStruct);

			info.ScreenPosHorizontal.CurrentValue = x;
			info.ScreenPosVertical.CurrentValue = y;

			info.ScreenSizeHorizontal.CurrentValue = w;
			info.ScreenSizeVertical.CurrentValue = h;

			info.CompositeSync.CurrentValue = composite;

			// The sync integers become booleans by comparing with Enabled, so any other value,
			// Disabled included, is sent as false.
			info.HorizontalSync.CurrentValue = horzontalSync == (int)Horizontal_Sync.Enabled ? true : false;

			info.VerticalSync.CurrentValue = verticalSync == (int)Vertical_Sync.Enabled ? true : false;

			if (!NullDriver)
			{
                // Targets the display on this adapter's index, not on
                // DeviceInfo.ActualAdapterIndex.
                if (this.iDEMDeviceCRTSettings.SetCRTDisplayDataAndInfo(Adapter.SAdapter.Index, this.s.DeviceInfo.DisplayIndex, info) == SUCCESS ? true : false)
				{
					result = true;
				}
			}

			return result;
		}

		/// <summary>
		/// The connection state must be refreshed first, because every driver read below depends on
		/// the display being Enabled. With a driver, a disabled display gets no reads at all, so
		/// its values stay as they were.
		/// </summary>
		void Parse(bool refreshDeviceInfo)
		{
			//Maintain device state synchronized with the driver
			if (refreshDeviceInfo)
			{
				this.UpdateDeviceState();
			}

			if (!this.NullDriver)
			{
	            int r = SUCCESS;

				// Read after UpdateDeviceState, so a display that has just been unplugged skips
				// the driver queries.
				bool isCRTConnected = s.DeviceInfo.DisplayState == DevicePropertyState.Enabled;

      			if (isCRTConnected)
				{
					// TroubleShoot
					try
					{
						if (NullDriver == false)
						{
							// The driver fills the array held in ShareWithCousins, so a cousin
							// sees the same force-mode data.
							r = this.iDEMDeviceCommonSettings.GetDeviceHDTVForceModeInfo(Adapter.SAdapter.Index, this.s.DeviceInfo.DisplayIndex, out this.ShareWithCousins.forceHDTVModeInfoStruct);
						}

						// Only logged. The loop still runs over whatever the array holds.
						if (r != SUCCESS)
						{
							LogMessages.LogError("iDEMDeviceCommonSettings.GetDeviceHDTVForceModeInfo failed with status " + r);
						}

						bool fs1 = false;
						bool fe1 = false;
						bool fs2 = false;
						bool fe2 = false;
						bool fs3 = false;
						bool fe3 = false;
						bool fs4 = false;
						bool fe4 = false;
						bool fs5 = false;
						bool fe5 = false;

						// A null array throws here, and the catch below logs it, leaving the
						// troubleshoot values unchanged.
						for (int index = 0; index < this.ShareWithCousins.forceHDTVModeInfoStruct.Length; index++)
						{
							if (ShareWithCousins.forceHDTVModeInfoStruct[index].ForceModeName != null && ShareWithCousins.forceHDTVModeInfoStruct[index].RefreshRateName != null)
							{
								// Drops the first five characters of the mode name and appends the
								// rate name. For example, a mode name whose tail after five
								// characters is "1080i" plus rate "30" gives "1080i30". A mode
								// name shorter than five characters throws, and the catch logs it.
								string sResolution = ShareWithCousins.forceHDTVModeInfoStruct[index].ForceModeName.Substring(5) + ShareWithCousins.forceHDTVModeInfoStruct[index].RefreshRateName;

								switch (sResolution)
								{
									case "720p60":
										fs1 = ShareWithCousins.forceHDTVModeInfoStruct[index].Supported;
										fe1 = ShareWithCousins.forceHDTVModeInfoStruct[index].Enabled;
										break;
									case "720p50":
										fs2 = ShareWithCousins.forceHDTVModeInfoStruct[index].Supported;
										fe2 = ShareWithCousins.forceHDTVModeInfoStruct[index].Enabled;
										break;
									case "1080i30":
										fs3 = ShareWithCousins.forceHDTVModeInfoStruct[index].Supported;
										fe3 = ShareWithCousins.forceHDTVModeInfoStruct[index].Enabled;
										break;
									case "1080i25":
										fs4 = ShareWithCousins.forceHDTVModeInfoStruct[index].Supported;
										fe4 = ShareWithCousins.forceHDTVModeInfoStruct[index].Enabled;
										break;
									case "1080p60":
										fs5 = ShareWithCousins.forceHDTVModeInfoStruct[index].Supported;
										fe5 = ShareWithCousins.forceHDTVModeInfoStruct[index].Enabled;
										break;

									default:
										break;
								}
							}
						}

						// The supported flags go in the order 720p60, 1080i30, 720p50, 1080i25,
						// 1080p60. Current adds the enabled flags in that order, while Default has
						// them all false.
						TroubleShoot_Default.SetValue(new TroubleShoot(fs1, fs3, fs2, fs4, fs5, false, false, false, false, false));
						TroubleShoot_Current.SetValue(new TroubleShoot(fs1, fs3, fs2, fs4, fs5, fe1, fe3, fe2, fe4, fe5));

						Usability usability2 = default(Usability);
	                    // Available and Accessible are carried over; only Supported is recomputed.
	                    usability2.Available = UsabilityTroubleShoot.Value.Value.Available;	
			            usability2.Accessible = UsabilityTroubleShoot.Value.Value.Accessible;

                        if (!((SCCAA)s).NullDriver)
						{
							// Troubleshoot support depends only on the OS check result when
							// NullDriver is false.
							usability2.Supported = !IGraphicsCaste.IsOSTypeVistaOrAbove();
						}
						else
						{
							usability2.Supported = false;
						}
						
						UsabilityTroubleShoot.SetValue(usability2);
					}
					catch (Exception e)
					{
	                    LogMessages.Exception(e, "exception happened in troubleshoot parse");
					}
					// Screen Position Size

					CRTInfoStruct info = default(CRTInfoStruct);

					// If this read fails, info stays default(CRTInfoStruct), and the zero and
					// false values below are still published as position, size and sync.
					if (NullDriver == false)
					{
            			r = this.iDEMDeviceCRTSettings.GetCRTDisplayDataAndInfo(Adapter.SAdapter.Index, this.s.DeviceInfo.DisplayIndex, ref info);
						
						if (r != SUCCESS)
						{
							LogMessages.LogError("iDEMDriverSettings.GetCRTDisplayInfo failed with status " + r);
						}
					}

					// Default is built from the driver's DefaultValue fields, and Current below
					// from its CurrentValue fields, with the same adjustable flags and ranges.
					ScreenPosition_Default.SetValue(new ScreenPosition
					(info.ScreenPosHorizontal.Adjustable,
					info.ScreenPosVertical.Adjustable,

					info.ScreenPosHorizontal.MaxValue,
					info.ScreenPosHorizontal.MinValue,
					info.ScreenPosHorizontal.DefaultValue,

					info.ScreenPosVertical.MaxValue,
					info.ScreenPosVertical.MinValue,
					info.ScreenPosVertical.DefaultValue
					));

					ScreenSize_Default.SetValue(new ScreenSize
					(info.ScreenSizeHorizontal.Adjustable,
					info.ScreenSizeVertical.Adjustable,

					info.ScreenSizeHorizontal.MaxValue,
					info.ScreenSizeHorizontal.MinValue,
					info.ScreenSizeHorizontal.DefaultValue,

					info.ScreenSizeVertical.MaxValue,
					info.ScreenSizeVertical.MinValue,
					info.ScreenSizeVertical.DefaultValue
					));

					// Sync booleans are stored as the Enabled or Disabled integer, and both bounds
					// are set to those two values.
					Sync_Default.SetValue(new Sync
					(info.CompositeSync.Adjustable,
					info.VerticalSync.Adjustable,
					info.HorizontalSync.Adjustable,

					info.CompositeSync.DefaultValue,

					(int)Horizontal_Sync.Enabled,
					(int)Horizontal_Sync.Disabled,
					info.HorizontalSync.DefaultValue ? (int)Horizontal_Sync.Enabled : (int)Horizontal_Sync.Disabled,

					(int)Vertical_Sync.Enabled,
					(int)Vertical_Sync.Disabled,					
					info.VerticalSync.DefaultValue ? (int)Vertical_Sync.Enabled : (int)Vertical_Sync.Disabled
					));

					ScreenPosition_Current.SetValue(new ScreenPosition(info.ScreenPosHorizontal.Adjustable, info.ScreenPosVertical.Adjustable, info.ScreenPosHorizontal.MaxValue, info.ScreenPosHorizontal.MinValue, info.ScreenPosHorizontal.CurrentValue, info.ScreenPosVertical.MaxValue, info.ScreenPosVertical.MinValue, info.ScreenPosVertical.CurrentValue));

					ScreenSize_Current.SetValue(new ScreenSize(info.ScreenSizeHorizontal.Adjustable, info.ScreenSizeVertical.Adjustable, info.ScreenSizeHorizontal.MaxValue, info.ScreenSizeHorizontal.MinValue, info.ScreenSizeHorizontal.CurrentValue, info.ScreenSizeVertical.MaxValue, info.ScreenSizeVertical.MinValue, info.ScreenSizeVertical.CurrentValue));

					Sync_Current.SetValue(new Sync(info.CompositeSync.Adjustable, info.VerticalSync.Adjustable, info.HorizontalSync.Adjustable, info.CompositeSync.CurrentValue, (int)Horizontal_Sync.Enabled, (int)Horizontal_Sync.Disabled, info.HorizontalSync.CurrentValue ? (int)Horizontal_Sync.Enabled : (int)Horizontal_Sync.Disabled, (int)Vertical_Sync.Enabled, (int)Vertical_Sync.Disabled, info.VerticalSync.CurrentValue ? (int)Vertical_Sync.Enabled : (int)Vertical_Sync.Disabled));

					Value_Usability value_Usability = this.UsabilityScreenPosition.Value;
					Usability usability = value_Usability.Value;
					// The existing usability is read and changed, so Available and Accessible stay
					// as they were.
					usability.Supported = info.ScreenPosHorizontal.Adjustable && info.ScreenPosVertical.Adjustable;
					this.UsabilityScreenPosition.SetValue(usability);

					value_Usability = this.UsabilityScreenSize.Value;
					usability = value_Usability.Value;
					usability.Supported = info.ScreenSizeHorizontal.Adjustable && info.ScreenSizeVertical.Adjustable;
					this.UsabilityScreenSize.SetValue(usability);

					value_Usability = this.UsabilitySync.Value;
					usability = value_Usability.Value;
					usability.Supported = ((info.CompositeSync.Adjustable && info.HorizontalSync.Adjustable) && info.VerticalSync.Adjustable);
					this.UsabilitySync.SetValue(usability);

					CRTDDCStruct CrtInfoStruct = default(CRTDDCStruct);

					if (NullDriver == false)
					{
            			// A failed DDC read leaves CrtInfoStruct zeroed, and that is published as
            			// the monitor info.
            			r = this.iDEMDeviceCRTSettings.GetCRTDDCInfo(Adapter.SAdapter.Index, this.s.DeviceInfo.DisplayIndex, ref CrtInfoStruct);
					}

					if (r != SUCCESS)
					{
						LogMessages.LogError("iDEMDriverSettings.GetCRTDisplayConfig failed with status " + r);
					}

					// The maximum resolution is joined with "x", so 1600 and 1200 give
					// "1600x1200".
					MonitorInfo_Default.SetValue(new MonitorInfo(CrtInfoStruct.Supported, CrtInfoStruct.DisplayName, CrtInfoStruct.MaxResolutionX + "x" + CrtInfoStruct.MaxResolutionY, CrtInfoStruct.MaxRefreshRate.ToString()));

					// Current takes the Default that s.MonitorInfoText exposes right after Default
					// was set.
					MonitorInfo_Current.SetValue(this.s.MonitorInfoText.Control.Default);

					CRTControllerResolutionInfoStruct[] CrtControllerResolutionInfoStruct = null;

					// The table is seeded with -1 before the query.
					int[] resSizetbl = new int[1];

					resSizetbl[0] = -1;

					if (NullDriver == false)
					{
            			// This query uses DeviceInfo.ActualAdapterIndex and -1 instead of this
            			// adapter's index and the display index used by the other reads.
            			r = this.iDEMDeviceCRTSettings.GetCRTControllerSupportedResolution(s.DeviceInfo.ActualAdapterIndex, -1, resSizetbl, out CrtControllerResolutionInfoStruct);
					}

					if (r != SUCCESS)
					{
						LogMessages.LogError("iDEMDriverSettings.GetCRTControllerSupportedResolution failed with status " + r);
					}

					CRTDisplayLimitsInfoStruct CrtDisplayLimitsInfoStruct = default(CRTDisplayLimitsInfoStruct);

					if (NullDriver == false)
					{
            			r = this.iDEMDeviceCRTSettings.GetCRTDisplayLimitsInfo(Adapter.SAdapter.Index, this.s.DeviceInfo.DisplayIndex, out CrtDisplayLimitsInfoStruct);
					}

					if (r != SUCCESS)
					{
						LogMessages.LogError("iDEMDriverSettings.GetCRTDisplayLimitsInfo failed with status " + r);
					}

					// With no modes or only one, the attribute lists and MonitorAttr values are
					// not rebuilt.
					if (CrtControllerResolutionInfoStruct != null && CrtControllerResolutionInfoStruct.Length > 1)
					{
						List<int> listRefreshRates = new List<int>();

						List<int> listResolutionsX = new List<int>();

						List<int> listResolutionsY = new List<int>();

						foreach (CRTControllerResolutionInfoStruct _CrtControllerResolutionInfoStruct in CrtControllerResolutionInfoStruct)
						{
							bool newRefreshRate = true;

							bool newResolution = true;


						// RefreshRate list
							foreach (int _refreshRate in listRefreshRates)
							{
								if (_refreshRate == _CrtControllerResolutionInfoStruct.RefreshRate)
								{
									newRefreshRate = false;

									break;
								}
							}

						// Resolution list
							for (int index = 0; index < listResolutionsX.Count; index++)
							{
								if (listResolutionsX[index] == _CrtControllerResolutionInfoStruct.ResolutionX && listResolutionsY[index] == _CrtControllerResolutionInfoStruct.ResolutionY)
								{
									newResolution = false;

									break;
								}
							}
	
							// Rates are kept only if new and at least 60. Resolutions are kept
							// only if the pair is new and at least 800x600. Example: modes
							// 1024x768@60, 800x600@75, 640x480@60 and 1024x768@75 give rates 60,
							// 75 and resolutions 1024x768, 800x600.
							if (newRefreshRate == true && _CrtControllerResolutionInfoStruct.RefreshRate >= MODEDEFAULTR)
							{
								listRefreshRates.Add(_CrtControllerResolutionInfoStruct.RefreshRate);										
							}
							if (newResolution == true && _CrtControllerResolutionInfoStruct.ResolutionX >= MODEDEFAULTX && _CrtControllerResolutionInfoStruct.ResolutionY >= MODEDEFAULTY)
							{
								listResolutionsX.Add(_CrtControllerResolutionInfoStruct.ResolutionX);
								listResolutionsY.Add(_CrtControllerResolutionInfoStruct.ResolutionY);
							}
						}

						// Both lists are reversed in step, so the X and Y at one index still form
						// a pair. The example becomes 800x600, 1024x768. The lists are reversed,
						// not sorted.
						listResolutionsX.Reverse();

						listResolutionsY.Reverse();

						// Rates, unlike resolutions, are sorted ascending.
						listRefreshRates.Sort();
						
						// Each list is joined with ":", giving "800:1024", "600:768" and "60:75"
						// for the example. DoApply splits these strings again.
						StringBuilder stringBuilderResolutionX = new StringBuilder(string.Empty);

						foreach (int _resolutionX in listResolutionsX)
						{
							if (stringBuilderResolutionX.Length > 0)
							{
								stringBuilderResolutionX.Append(":");
							}
							stringBuilderResolutionX.Append(_resolutionX.ToString());
						}


						StringBuilder stringBuilderResolutionY = new StringBuilder(string.Empty);

						foreach (int _resolutionY in listResolutionsY)
						{
							if (stringBuilderResolutionY.Length > 0)
							{
								stringBuilderResolutionY.Append(":");
							}
							stringBuilderResolutionY.Append(_resolutionY.ToString());
						}			

						StringBuilder stringBuilderRefreshRates = new StringBuilder(string.Empty);

						foreach (int _refreshRate in listRefreshRates)
						{
							if (stringBuilderRefreshRates.Length > 0)
							{
								stringBuilderRefreshRates.Append(":");
							}
							stringBuilderRefreshRates.Append(_refreshRate.ToString());
						}

						// A new MonitorAttr starts from the current Default, so members not set
						// below keep their old values.
						MonitorAttr monitorAttr = new MonitorAttr(MonitorAttr_Default.Value.Value);	

			            monitorAttr.MaxResolutionXList = stringBuilderResolutionX.ToString();

						monitorAttr.MaxResolutionYList = stringBuilderResolutionY.ToString();

						monitorAttr.MaxRefreshRateList = stringBuilderRefreshRates.ToString();

						// Stores the list position of the driver's limits, not the value. Limits
						// of 1024x768 and 75 give CurrentMaxResolution 1 and CurrentMaxRefreshRate
						// 1. Without a match the indexes keep the copied values.
						for (int index = 0; index < listResolutionsX.Count; index++)
						{
							if (CrtDisplayLimitsInfoStruct.MaxResolutionX == listResolutionsX[index] && CrtDisplayLimitsInfoStruct.MaxResolutionY == listResolutionsY[index])
							{
								monitorAttr.CurrentMaxResolution = index;
								break;
							}
						}

						for (int index = 0; index < listRefreshRates.Count; index++)
						{
							if (listRefreshRates[index] == CrtDisplayLimitsInfoStruct.MaxRefreshRate)
							{
								monitorAttr.CurrentMaxRefreshRate = index;
								break;
							}
						}
			            monitorAttr.DDCSupported = this.s.MonitorInfoText.Control.Current.DDCSupported;
									
    					// Any non-zero override becomes EDID true. DoApply writes it back as 1 or
    					// 0.
    					monitorAttr.EDID = (CrtDisplayLimitsInfoStruct.UsePRIRETIAOverride == 0) ? false : true;

						MonitorAttr_Default.SetValue(monitorAttr);

			            MonitorAttr_Current.SetValue(this.s.MonitorAttrControls.Control.Default);
					}
					// The controllers are parsed only for a connected display when a driver is
					// present.
					ColorCorrectionController.Parse(s);
					ImageScalingController.Parse((IDeviceInfo)s);
					CustomResolutionsController.Parse(s);
				}
			}
			else
			{
				// Limited mode goes to safe parse values

				//Colour Correction Settings
				ColorCorrectionController.Parse(s);

				//Make reset values upfront in initialization
				ColorCorrectionController.Reset(s);

				// In null-driver mode only colour correction and image scaling are parsed and
				// reset; custom resolutions are not touched.
				ImageScalingController.Parse((IDeviceInfo)s);

				ImageScalingController.Reset((IDeviceInfo)s);		
			}
		}
		//Rewrite the current value of the runtime aspect to the driver
		protected override void DoCancel()
		{
			// Do nothing if CRT might have been disconnected.
			if (this.s.DeviceInfo.DisplayState == DevicePropertyState.Enabled)
			{
				// As in DoPut, a disabled display or null-driver mode leaves all requests in
				// place.
				if (NullDriver)
				{
					return;
				}

				var boHasChanged = false;
				var colorCorrectionChanged = false;

				if (this.s.MonitorInfoText.Control.UnApplied())
				{
					this.s.MonitorInfoText.Control.Requested = this.s.MonitorInfoText.Control.Current;
				}

				// Monitor attributes are compared through Equals with false as the second
				// argument, while the other controls use UnApplied.
				if (!this.s.MonitorAttrControls.Control.Current.Equals(this.s.MonitorAttrControls.Control.Requested, false))
				{
					this.s.MonitorAttrControls.Control.Requested = this.s.MonitorAttrControls.Control.Current;
				}

				// Only position, size, sync and colour changes set the flags that trigger rolling
				// the hardware back.
				if (this.s.ScreenPositionControls.Control.UnApplied())
				{
					this.s.ScreenPositionControls.Control.Requested = this.s.ScreenPositionControls.Control.Current;
					boHasChanged = true;
				}

				if (this.s.ScreenSizeControls.Control.UnApplied())
				{
					this.s.ScreenSizeControls.Control.Requested = this.s.ScreenSizeControls.Control.Current;
					boHasChanged = true;
				}

				if (this.s.SyncControls.Control.UnApplied())
				{
					this.s.SyncControls.Control.Requested = this.s.SyncControls.Control.Current;
					boHasChanged = true;
				}

				if (this.s.TroubleShootControls.Control.UnApplied())
				{
					this.s.TroubleShootControls.Control.Requested = this.s.TroubleShootControls.Control.Current;
				}

				if (ColorCorrectionController.Reset(s))
				{
					colorCorrectionChanged = true;
				}

				// Image scaling and custom resolutions are reset, but they never cause
				// SubmitCurrentValue.
				ImageScalingController.Reset((IDeviceInfo)s);
				CustomResolutionsController.Reset(s);

				// While previewing, the hardware showed Requested values, so the Current values
				// are pushed back to undo the preview.
				if (base.Previewing)
				{
					if (boHasChanged || colorCorrectionChanged)
					{
						this.SubmitCurrentValue();
					}
				}
			}
		}

		/// <summary>
		/// Commits pending requests to the Current fields and the driver, then asks the caste for
		/// later refreshes where needed. A disabled display or null-driver mode does nothing.
		/// </summary>
		protected override void DoApply()
		{
			if (this.s.DeviceInfo.DisplayState == DevicePropertyState.Enabled && NullDriver == false)
			{
				bool colorCorrectionChanged = false;

				int R = SUCCESS;

				try
				{
					bool boRefreshAdapter = false;

					bool boRefreshCaste = false;

	    			// Monitor info is committed locally; no driver call is made for it.
	    			if (this.s.MonitorInfoText.Control.UnApplied())
					{
						MonitorInfo_Current.SetValue(this.s.MonitorInfoText.Control.Requested);
					}

					bool hasPositionSizeSyncChanged = false;

    				// Position, size and sync become Current before SubmitRequestedValue runs, so
    				// Current and hardware agree afterwards.
    				if (this.s.ScreenPositionControls.Control.UnApplied())
					{
						ScreenPosition_Current.SetValue(this.s.ScreenPositionControls.Control.Requested);
						hasPositionSizeSyncChanged = true;
					}

					if (this.s.ScreenSizeControls.Control.UnApplied())
					{
						ScreenSize_Current.SetValue(this.s.ScreenSizeControls.Control.Requested);
						hasPositionSizeSyncChanged = true;
					}

					if (this.s.SyncControls.Control.UnApplied())
					{
						Sync_Current.SetValue(this.s.SyncControls.Control.Requested);
						hasPositionSizeSyncChanged = true;
					}

					colorCorrectionChanged = ColorCorrectionController.Apply(s);

					// When previewing, DoPut already pushed these requests, so they are only
					// submitted here outside preview.
					if (!base.Previewing)
					{
						if (hasPositionSizeSyncChanged || colorCorrectionChanged)
						{
							this.SubmitRequestedValue();
						}
					}

					if (this.s.TroubleShootControls.Control.UnApplied())
					{
						// The same name matching as Parse is used, but the requested troubleshoot
						// flags are written into the shared array, which cousins then also see.
						for (int index = 0; index < this.ShareWithCousins.forceHDTVModeInfoStruct.Length; index++)
						{
							if (ShareWithCousins.forceHDTVModeInfoStruct[index].ForceModeName != null && ShareWithCousins.forceHDTVModeInfoStruct[index].RefreshRateName != null)
							{
								string sResolution = ShareWithCousins.forceHDTVModeInfoStruct[index].ForceModeName.Substring(5) + ShareWithCousins.forceHDTVModeInfoStruct[index].RefreshRateName;

								switch (sResolution)
								{
									case "720p60":
										ShareWithCousins.forceHDTVModeInfoStruct[index].Enabled = this.s.TroubleShootControls.Control.Requested.Force720p60TroubleShoot;
										break;
									case "720p50":
										ShareWithCousins.forceHDTVModeInfoStruct[index].Enabled = this.s.TroubleShootControls.Control.Requested.Force720p50TroubleShoot;
										break;
									case "1080i30":
										ShareWithCousins.forceHDTVModeInfoStruct[index].Enabled = this.s.TroubleShootControls.Control.Requested.Force1080i30TroubleShoot;
										break;
									case "1080i25":
										ShareWithCousins.forceHDTVModeInfoStruct[index].Enabled = this.s.TroubleShootControls.Control.Requested.Force1080i25TroubleShoot;
										break;
									case "1080p60":
										ShareWithCousins.forceHDTVModeInfoStruct[index].Enabled = this.s.TroubleShootControls.Control.Requested.Force1080p60TroubleShoot;
										break;

									default:
										break;
								}
							}
						}

						if (NullDriver == false)
						{
							// The whole array is written back for this display, even if only one
							// force mode changed.
							R = this.iDEMDeviceCommonSettings.SetDeviceHDTVForceModeInfo(Adapter.SAdapter.Index, this.s.DeviceInfo.DisplayIndex, this.ShareWithCousins.forceHDTVModeInfoStruct);
						}

						if (R != SUCCESS)
						{
							LogMessages.LogError("iDEMDriverSettings.SetDeviceHDTVForceModeInfo failed with status " + R);
						}

						// Both refreshes are requested even if the driver call failed, which was
						// only logged.
						boRefreshAdapter = true;

						boRefreshCaste = true;
						
		                TroubleShoot_Current.SetValue(this.s.TroubleShootControls.Control.Requested);
					}


					if (this.s.MonitorAttrControls.Control.UnApplied())
					{
						var old = this.s.MonitorAttrControls.Control.Current;

						// When DDC is supported and EDID is off both before and in the request,
						// the request is dropped back to Current. ChangeAndNotify runs only if
						// nothing else had changed yet.
						if (s.MonitorAttrControls.Control.Requested.DDCSupported && old.EDID == s.MonitorAttrControls.Control.Requested.EDID && old.EDID == false)
						{
							s.MonitorAttrControls.Control.Requested = s.MonitorAttrControls.Control.Current;

							if (MadeChanges == false)
							{
								ChangeAndNotify();
							}
						}
						else
						{
							CRTDisplayLimitsInfoStruct CrtDisplayLimitsInfoStruct = default(CRTDisplayLimitsInfoStruct);

							// Each list is split on ":" and indexed by the requested position.
							// With "800:1024" and CurrentMaxResolution 1 the limit becomes 1024.
							// An index beyond the list throws, and the outer catch logs it.
							CrtDisplayLimitsInfoStruct.MaxResolutionX = int.Parse(s.MonitorAttrControls.Control.Requested.MaxResolutionXList.Split(':')[s.MonitorAttrControls.Control.Requested.CurrentMaxResolution]);
							int maxResolutionX = CrtDisplayLimitsInfoStruct.MaxResolutionX;
							CrtDisplayLimitsInfoStruct.MaxResolutionY = int.Parse(s.MonitorAttrControls.Control.Requested.MaxResolutionYList.Split(':')[s.MonitorAttrControls.Control.Requested.CurrentMaxResolution]);
							int maxResolutionY = CrtDisplayLimitsInfoStruct.MaxResolutionY;
							CrtDisplayLimitsInfoStruct.MaxRefreshRate = int.Parse(s.MonitorAttrControls.Control.Requested.MaxRefreshRateList.Split(':')[s.MonitorAttrControls.Control.Requested.CurrentMaxRefreshRate]);
							int maxRefreshRate = CrtDisplayLimitsInfoStruct.MaxRefreshRate;
							CrtDisplayLimitsInfoStruct.UsePRIRETIAOverride = s.MonitorAttrControls.Control.Requested.EDID ? 1 : 0;

							if (NullDriver == false)
							{
								R = this.iDEMDeviceCRTSettings.SetCRTDisplayLimitsInfo(Adapter.SAdapter.Index, this.s.DeviceInfo.DisplayIndex, CrtDisplayLimitsInfoStruct);
							}

							if (R != SUCCESS)
							{
								LogMessages.LogError("iDEMDriverSettings.SetCRTDisplayLimitsInfo failed with status " + R);
							}

							// The adapter that owns the display is looked up through the caste by
							// ActualAdapterIndex.
							SGraphicsAdapter sGraphicsAdapter = IGraphicsCaste.GetSAdapter(this.s.DeviceInfo.ActualAdapterIndex) as SGraphicsAdapter;

							//Initialise the current values
							if (s.MonitorAttrControls.Control.Requested.EDID || (s.MonitorAttrControls.Control.Requested.DDCSupported == false))
							{
								// The mode is only clamped when EDID is on or DDC is unsupported.
								ModeInfo currentMode = sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Requested;

								// A mode larger than the limit in either axis becomes exactly the
								// limit at 60 Hz. Example: 1280x1024@85 against 1024x768 becomes
								// 1024x768@60.
								if (currentMode.XRes > maxResolutionX || currentMode.YRes > maxResolutionY)
								{
									currentMode.XRes = maxResolutionX;
									currentMode.YRes = maxResolutionY;
									currentMode.RefreshRate = MODEDEFAULTR;
									sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Requested = currentMode;
									sGraphicsAdapter.IAdapter.Put(sGraphicsAdapter);
									boRefreshCaste = true;
								}
								else if (currentMode.RefreshRate > maxRefreshRate)
								{
									// Example: 1024x768@85 against a limit of 75 becomes
									// 1024x768@75.
									currentMode.RefreshRate = maxRefreshRate;
									sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Requested = currentMode;
									sGraphicsAdapter.IAdapter.Put(sGraphicsAdapter);
									boRefreshCaste = true;
								}
							}

							boRefreshAdapter = true;

							// Current takes the request even when the driver write failed, which
							// was only logged.
							MonitorAttr_Current.SetValue(this.s.MonitorAttrControls.Control.Requested);
						}
					}

					// Image-scaling and custom-resolution changes reuse the colour flag, so any of
					// the three triggers the re-read below.
					colorCorrectionChanged |= this.ImageScalingController.Apply(this.s);
					colorCorrectionChanged |= this.CustomResolutionsController.Apply(this.s);

					// Both requests are deferred to the caste and keyed to ActualAdapterIndex, not
					// to this instance's adapter.
					if (boRefreshCaste)
					{
						IGraphicsCaste.RequestNoRevertApplyLater();					
					}

					if (boRefreshAdapter)
					{
						IGraphicsCaste.RequestRefreshAdapterLater(s.DeviceInfo.ActualAdapterIndex);
					}
				}
				catch (Exception e)
				{
					// An exception skips the remaining steps and the refresh requests, but the
					// colour re-read below still runs if the flag was set earlier.
					LogMessages.Exception(e);
				}

				// If colour correction, image scaling or custom resolutions changed, the aspect
				// re-reads the driver and then drops any requests that differ from what the driver
				// now reports. The dirty flag is set so the new state is published.
				if (colorCorrectionChanged)
				{
					this.PrivateRefresh(refreshDeviceInfo: false);

					this.DoCancel();

					this.HasChanges.Dirty = true;
				}
			}
		}

		/// <summary>
		/// Runs DoCancel first so only the reset to defaults is pending. Then every accessible
		/// control that is off its default gets its Default as the request. DoApply runs only if
		/// that changed something.
		/// </summary>
		protected override void DoFactory()
		{
			if ((this.s.DeviceInfo.DisplayState == DevicePropertyState.Enabled) && (this.NullDriver == false))
			{
				bool hasPositionSizeSyncChanged = false;
				bool colorCorrectionChanged = false;

				this.DoCancel();								
	
				// Controls whose Accessible is Nobody keep their values.
				if (this.s.MonitorInfoText.Usability.Accessible != Privilege.Nobody && this.s.MonitorInfoText.Control.AtDefault() == false)
				{
					this.s.MonitorInfoText.Control.Requested = this.s.MonitorInfoText.Control.Default;
				}

				if (this.s.MonitorAttrControls.Usability.Accessible != Privilege.Nobody && this.s.MonitorAttrControls.Control.AtDefault() == false)
				{
					this.s.MonitorAttrControls.Control.Requested = this.s.MonitorAttrControls.Control.Default;
				}

				if (this.s.ScreenPositionControls.Usability.Accessible != Privilege.Nobody && this.s.ScreenPositionControls.Control.AtDefault() == false)
				{
					hasPositionSizeSyncChanged = true;
					this.s.ScreenPositionControls.Control.Requested = this.s.ScreenPositionControls.Control.Default;
				}

				if (this.s.ScreenSizeControls.Usability.Accessible != Privilege.Nobody && this.s.ScreenSizeControls.Control.AtDefault() == false)
				{
					hasPositionSizeSyncChanged = true;
					this.s.ScreenSizeControls.Control.Requested = this.s.ScreenSizeControls.Control.Default;
				}

				if (this.s.SyncControls.Usability.Accessible != Privilege.Nobody && this.s.SyncControls.Control.AtDefault() == false)
				{
					hasPositionSizeSyncChanged = true;
					this.s.SyncControls.Control.Requested = this.s.SyncControls.Control.Default;
				}

				if (this.s.TroubleShootControls.Usability.Accessible != Privilege.Nobody && this.s.TroubleShootControls.Control.AtDefault() == false)
				{
					this.s.TroubleShootControls.Control.Requested = this.s.TroubleShootControls.Control.Default;
				}

				// The colour controller does its own factory reset and reports whether anything
				// changed.
				colorCorrectionChanged = ColorCorrectionController.Factory(this.s);

				if (this.MadeChanges)
				{
					if (base.Previewing)
					{
						if (hasPositionSizeSyncChanged || colorCorrectionChanged)
						{
							this.SubmitRequestedValue();
						}
					}

					// Applying follows the preview push, which matches the non-previewing path
					// inside DoApply.
					this.DoApply();
				}
			}
		}

		/// <summary>
		/// s.NoteChange runs before SAspect is replaced, so the published SDeviceCRT is built after
		/// the note.
		/// </summary>
		protected override void DoPreNotify()
		{
			//Here we must keep the current SCCAA up to date.
			s.NoteChange();

			SAspect = new SDeviceCRT(s);
		}

		/// <summary>Whether a verified custom resolution waits for the user to keep it or let it go.</summary>
		public bool IsRestoreResolutionAvailable()
		{
			return CustomResolutionsController.IsRestoreAvailable();
		}

		/// <summary>
		/// The code returns true when the caste reports at least one enabled cousin for the adapter
		/// index. A missing caste gives false.
		/// </summary>
		private bool IsMoreThanOneDesktopInTheGPU(int adapterIndex)
		{
			IGraphicsCaste iGraphicsCaste = Adapter.Caste.SCaste.ICaste as IGraphicsCaste;

			return (iGraphicsCaste != null) && (iGraphicsCaste.GetNumberOfEnabledCousins(adapterIndex) >= 1);
        }

        /// <summary>
        /// Handles adapter ValueUpdated events and ignores any value that is not newer than the
        /// stored OldSAdapter.
        /// </summary>
        public void NotifyeeValueUpdated(INamed sender, SCCAA newSCCAA)
        {
            if (newSCCAA.IsNewerThan(OldSAdapter))
            {
                // Stored before refreshing, because UpdateDeviceState reads the display list from
                // OldSAdapter.
                OldSAdapter = newSCCAA as SAdapter;

                //we need to figure out if the adapter handles the screen
                bool adapterFoundHandlingDisplayAspect = false;

                SGraphicsAdapter sGraphicsAdapter = newSCCAA as SGraphicsAdapter;

                // With one desktop this adapter always handles the display. Otherwise the display
                // list decides.
                if (IsMoreThanOneDesktopInTheGPU(((SAdapter)sGraphicsAdapter).Index) == true)
                {
                    var displayInfoList = sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();

                    for (int i = 0; i < displayInfoList.Count; i++)
                    {
                        var displayInfo = displayInfoList[i];

                        if (displayInfo.DisplayIndex == s.DeviceInfo.DisplayIndex)
                        {
                            // The display belongs to this adapter when its AdapterIndex matches.
                            // When AdapterIndex is -1, it belongs here if this adapter is first in
                            // ControllerDEMAdapterIndexList.
                            if (displayInfo.AdapterIndex == ((SAdapter)sGraphicsAdapter).Index)
                            {
                                adapterFoundHandlingDisplayAspect = true;
                                break;
                            }
                            else if (displayInfo.AdapterIndex == -1 && sGraphicsAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList.Count > 0 && ((SAdapter)sGraphicsAdapter).Index == sGraphicsAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0])
                            {
                                // Due the disable of the adapter, the hotkey will reach into here.
                                // This case only happend when a display from other adapter is going to be disabled or removed from the display list.
                                // Since here driver give a -1 as the the display's controller index, so we should handle the parameter to the real adapter which handle the display before disable it.
                                adapterFoundHandlingDisplayAspect = true;
                                break;
                            }
                            // The scan stops at the first entry for this display, whether or not
                            // it matched.
                            break;
                        }
                    }
                }
                else
                {
                    adapterFoundHandlingDisplayAspect = true;
                }

                if (adapterFoundHandlingDisplayAspect == true)
                {
                    // Refresh, cancel and notify run together under LockCCAA. Cancel drops
                    // requests that the refreshed Current values have replaced.
                    lock (LockCCAA)
                    {
                        this.DoRefresh();
                        this.DoCancel();
                        this.ChangeAndNotify();
                    }
                }
            }
        }
		#endregion
	}
}
