/*
 * Runtime aspect that holds the settings of one TV-type display and moves them between an
 * SDeviceTV state object and the display driver. The settings cover image quality, format, screen
 * adjustment, automatic settings, underscan scaling and colour correction. The static Check
 * creates one instance per TV display on an adapter, loads it from the driver, resets pending
 * requests and publishes a snapshot. After that, adapter value updates and graphics-driver events
 * trigger refreshes, video-mode corrections and notifications. Three IDeviceTVSettingsController
 * objects and a DevicePropertyColourCorrectionController each own a slice of the state; the apply,
 * reset, temporary-apply, factory and parse paths loop over them in Controllers enum order. The TV
 * part of each pass is collected into one TV2InfoStruct and written with a single
 * SetTV2DisplayDataAndInfo call.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using VELVIVEX.AEM.Plugin.GD.Shared;
using VELVIVEX.ADL;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Runtime;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Runtime
{
    /// <summary>
    /// Implements IObserveValueUpdated through NotifyeeValueUpdated, which the constructor attaches
    /// to the adapter's ValueUpdated event and DoDestroy detaches again.
    /// </summary>
    public class RT_DeviceTV : RT_GraphicsAspect, IObserveValueUpdated
    {
        /// <summary>
        /// Status the driver-settings Get call must return for PrivateRefresh to go on to Parse;
        /// any other value is logged and the refresh stops there.
        /// </summary>
        private const int SUCCESS = 0;
        /// <summary>
        /// Number of feature slots in the AspectSetting built by Make; Check refuses an instance
        /// whose SDeviceTV exposes a different number of features, and Make verifies that all seven
        /// slots were filled.
        /// </summary>
        private const int NUM_FEATURES = 7;
        /// <summary>
        /// Bit tested in the theater-mode value from GetVideoTheaterModeInfo; with otmMode 3 both
        /// this bit and OTMClone are set, so either half of the test in GDEventInvokeHandler can
        /// match.
        /// </summary>
        private const int OTMExtended = 2;
        /// <summary>
        /// The other theater-mode bit; in GDEventInvokeHandler it only counts when the adapter's
        /// display mapping manner is Extended.
        /// </summary>
        private const int OTMClone = 1;

        /// <summary>
        /// Static, so one flag is shared by every RT_DeviceTV in the process: once any enabled TV
        /// has had the regional signal-format check, NotifyeeValueUpdated skips that check for all
        /// instances.
        /// </summary>
        private static bool bCheckedIfTVSignalChanged = false;
        /// <summary>
        /// TV setting mode for which the signal format is re-derived from the current country by
        /// ChangeSignalIfMSSettingChanged.
        /// </summary>
        private static readonly string REGIONAL = "Regional";
        /// <summary>
        /// Static lock object handed to the base constructor, so all instances of this aspect pass
        /// the same object.
        /// </summary>
        private static readonly object locker = new object();
        /// <summary>
        /// Registry path prefix built in the constructor from the aspect name; it reaches the
        /// settings controllers through SettingsControllerArgs.
        /// </summary>
        private readonly string RegistryPrefixes;

        /// <summary>
        /// Interface references stored by the constructor and released by DoDestroy; Check fetches
        /// the DEM ones only without the null driver, so on the null driver they are null and
        /// driver calls are guarded by NullDriver checks.
        /// </summary>
        private IGraphicsAdapter iGraphicsAdapter;
        private IGraphicsCaste iGraphicsCaste;
        private DEM.Graphics.IDEMDriverSettings_0601 iDEMDriverSettings;
        private IDEMDeviceTVSettings_0601 iDEMDeviceTVSettings;
        private IDEMDeviceTV2Settings_0601 iDEMDeviceTV2Settings;
        private IDEMDeviceCommon2Settings_0601 iDEMDeviceCommon2Settings;
        private IDEMDeviceCommon2Settings_0912 iDEMDeviceCommon2Settings2;
        private IDEMDeviceCommon3Settings_0601 iDEMDeviceCommon3Settings;
        private IDEMDeviceCommon3Settings_0706 iDEMDeviceCommon3Settings_0706 = null;
        private IDEMVideoTheaterModeSettings_0601 iDEMVideoTheaterModeSettings_0601 = null;
        private int adapterIndex;
        /// <summary>
        /// The live state object for this TV. DoRealGet returns it as is, while DoGet and
        /// DoPreNotify hand out new SDeviceTV objects built from it.
        /// </summary>
        private readonly SDeviceTV s;
        /// <summary>
        /// Handles produced by the SDeviceTV constructor through out parameters; numeric settings
        /// come in groups of Current, Default, MaxValue, MinValue, Step and Adjustable. The colour
        /// handles, from hue down to UsabilityColorAdjustments, go to the colour correction
        /// controller; the image quality, format, screen adjustment, automatic and underscan
        /// handles go to the other controllers via SettingsControllerArgs.
        /// </summary>
        private readonly Secured<int, Value_int> Hue_Current;
        private readonly Secured<int, Value_int> Hue_Default;
        private readonly Secured<int, Value_int> Hue_MaxValue;
        private readonly Secured<int, Value_int> Hue_MinValue;
        private readonly Secured<int, Value_int> Hue_Step;
        private readonly Secured<bool, Value_bool> Hue_Adjustable;
        private readonly Secured<int, Value_int> SaturationColorControl_Current;
        private readonly Secured<int, Value_int> SaturationColorControl_Default;
        private readonly Secured<int, Value_int> SaturationColorControl_MaxValue;
        private readonly Secured<int, Value_int> SaturationColorControl_MinValue;
        private readonly Secured<int, Value_int> SaturationColorControl_Step;
        private readonly Secured<bool, Value_bool> SaturationColorControl_Adjustable;
        private readonly Secured<int, Value_int> BrightnessControl_Current;
        private readonly Secured<int, Value_int> BrightnessControl_Default;
        private readonly Secured<int, Value_int> BrightnessControl_MaxValue;
        private readonly Secured<int, Value_int> BrightnessControl_MinValue;
        private readonly Secured<int, Value_int> BrightnessControl_Step;
        private readonly Secured<bool, Value_bool> BrightnessControl_Adjustable;
        private readonly Secured<int, Value_int> ContrastControl_Current;
        private readonly Secured<int, Value_int> ContrastControl_Default;
        private readonly Secured<int, Value_int> ContrastControl_MaxValue;
        private readonly Secured<int, Value_int> ContrastControl_MinValue;
        private readonly Secured<int, Value_int> ContrastControl_Step;
        private readonly Secured<bool, Value_bool> ContrastControl_Adjustable;
        private readonly Secured<int, Value_int> Temperature_Current;
        private readonly Secured<int, Value_int> Temperature_Default;
        private readonly Secured<int, Value_int> Temperature_MaxValue;
        private readonly Secured<int, Value_int> Temperature_MinValue;
        private readonly Secured<int, Value_int> Temperature_Step;
        private readonly Secured<bool, Value_bool> Temperature_Adjustable;
        private readonly Secured<ColourTemperature, Value_ColourTemperature> TemperatureState_Current;
        private readonly Secured<ColourTemperature, Value_ColourTemperature> TemperatureState_Default;
        private readonly Secured<bool, Value_bool> TemperatureSupported;
        private readonly Secured<bool, Value_bool> TemperatureEDIDSupported;
        private readonly Secured<bool, Value_bool> TemperatureUserSupported;
        /// <summary>
        /// Usability handles for whole features; a fresh instance fills them from the adapter's
        /// Supported and Accessible answers, while a cousin instance leaves them as the SDeviceTV
        /// constructor made them.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityColorCorrection;
        private readonly Secured<Usability, Value_Usability> UsabilityColorAdjustments;
        /// <summary>
        /// LCD overdrive handles; a fresh instance marks this feature's usability as unsupported.
        /// </summary>
        private readonly Secured<bool, Value_bool> _LcdoEnabled_Current;
        private readonly Secured<bool, Value_bool> _LcdoEnabled_Default;
        private readonly Secured<int, Value_int> _LcdoCalibration_Current;
        private readonly Secured<int, Value_int> _LcdoCalibration_Default;
        private readonly Secured<int, Value_int> _LcdoCalibration_MaxValue;
        private readonly Secured<int, Value_int> _LcdoCalibration_MinValue;
        private readonly Secured<int, Value_int> _LcdoCalibration_Step;
        private readonly Secured<Usability, Value_Usability> _UsabilityLcdOverdrive;
        private readonly Secured<int, Value_int> Contrast_Current;
        private readonly Secured<int, Value_int> Contrast_Default;
        private readonly Secured<int, Value_int> ContrastMaxValue;
        private readonly Secured<int, Value_int> ContrastMinValue;
        private readonly Secured<int, Value_int> ContrastStep;
        private readonly Secured<bool, Value_bool> ContrastAdjustable;
        private readonly Secured<int, Value_int> SaturationImageQuality_Current;
        private readonly Secured<int, Value_int> SaturationImageQuality_Default;
        private readonly Secured<int, Value_int> SaturationImageQuality_MaxValue;
        private readonly Secured<int, Value_int> SaturationImageQuality_MinValue;
        private readonly Secured<int, Value_int> SaturationImageQuality_Step;
        private readonly Secured<bool, Value_bool> SaturationImageQuality_Adjustable;
        private readonly Secured<int, Value_int> FlickerRemoval_Current;
        private readonly Secured<int, Value_int> FlickerRemoval_Default;
        private readonly Secured<int, Value_int> FlickerRemovalMaxValue;
        private readonly Secured<int, Value_int> FlickerRemovalMinValue;
        private readonly Secured<int, Value_int> FlickerRemovalStep;
        private readonly Secured<bool, Value_bool> FlickerRemovalAdjustable;
        private readonly Secured<int, Value_int> CompositeSharp_Current;
        private readonly Secured<int, Value_int> CompositeSharp_Default;
        private readonly Secured<int, Value_int> CompositeSharpMaxValue;
        private readonly Secured<int, Value_int> CompositeSharpMinValue;
        private readonly Secured<int, Value_int> CompositeSharpStep;
        private readonly Secured<bool, Value_bool> CompositeSharpAdjustable;
        private readonly Secured<int, Value_int> VideoSharp_Current;
        private readonly Secured<int, Value_int> VideoSharp_Default;
        private readonly Secured<int, Value_int> VideoSharpMaxValue;
        private readonly Secured<int, Value_int> VideoSharpMinValue;
        private readonly Secured<int, Value_int> VideoSharpStep;
        private readonly Secured<bool, Value_bool> VideoSharpAdjustable;
        private readonly Secured<int, Value_int> DotCrawl_Current;
        private readonly Secured<int, Value_int> DotCrawl_Default;
        private readonly Secured<int, Value_int> DotCrawlMaxValue;
        private readonly Secured<int, Value_int> DotCrawlMinValue;
        private readonly Secured<int, Value_int> DotCrawlStep;
        private readonly Secured<bool, Value_bool> DotCrawlAdjustable;
        private readonly Secured<Usability, Value_Usability> UsabilityImageQuality;
        /// <summary>
        /// Format handles: country, selection and signal format each have Current, Default and a
        /// page-restricted value instead of a numeric range.
        /// </summary>
        private readonly Secured<int, Value_int> CountryFormat_Current;
        private readonly Secured<int, Value_int> CountryFormat_Default;
        private readonly Secured<int, Value_int> CountryPageRestrictedValue;
        private readonly Secured<int, Value_int> SelectionFormat_Current;
        private readonly Secured<int, Value_int> SelectionFormat_Default;
        private readonly Secured<int, Value_int> SelectionPageRestrictedValue;
        private readonly Secured<int, Value_int> SignalFormat_Current;
        private readonly Secured<int, Value_int> SignalFormat_Default;
        private readonly Secured<int, Value_int> SignalPageRestrictedValue;
        private readonly Secured<string, Value_string> SettingMode_Current;
        private readonly Secured<string, Value_string> SettingMode_Default;
        private readonly Secured<TVInfoFormat, Value_TVInfoFormat> TVInfoFormat_Current;
        private readonly Secured<TVInfoFormat, Value_TVInfoFormat> TVInfoFormat_Default;
        private readonly Secured<Usability, Value_Usability> UsabilityFormat;
        private readonly Secured<TVInfo, Value_TVInfo> TVInfo_Current;
        private readonly Secured<TVInfo, Value_TVInfo> TVInfo_Default;
        /// <summary>
        /// Screen adjustment handles (positions, size, video mode, overscan) are used only by the
        /// settings controllers, except VideoMode_Current.
        /// </summary>
        private readonly Secured<ScreenPosition1, Value_ScreenPosition1> ScreenPosition1_Current;
        private readonly Secured<ScreenPosition1, Value_ScreenPosition1> ScreenPosition1_Default;
        private readonly Secured<ScreenPosition2, Value_ScreenPosition2> ScreenPosition2_Current;
        private readonly Secured<ScreenPosition2, Value_ScreenPosition2> ScreenPosition2_Default;
        private readonly Secured<ScreenSize, Value_ScreenSize> ScreenSize_Current;
        private readonly Secured<ScreenSize, Value_ScreenSize> ScreenSize_Default;
        /// <summary>
        /// VideoMode_Current is also written directly by GDEventInvokeHandler when the driver's
        /// multimedia pass-through state disagrees with the requested video mode.
        /// </summary>
        private readonly Secured<bool, Value_bool> VideoMode_Current;
        private readonly Secured<bool, Value_bool> VideoMode_Default;
        private readonly Secured<ScreenOverscan, Value_ScreenOverscan> ScreenOverscan_Current;
        private readonly Secured<ScreenOverscan, Value_ScreenOverscan> ScreenOverscan_Default;
        private readonly Secured<Usability, Value_Usability> UsabilityScreenAdjustment;
        private readonly Secured<DeviceTV.Graphics.Shared.UnderscanScaling, DeviceTV.Graphics.Shared.Value_UnderscanScaling> UnderscanScaling_Current;
        private readonly Secured<DeviceTV.Graphics.Shared.UnderscanScaling, DeviceTV.Graphics.Shared.Value_UnderscanScaling> UnderscanScaling_Default;
        private readonly Secured<Usability, Value_Usability> UsabilityUnderscanScaling;
        private readonly Secured<bool, Value_bool> AutomaticSettings_Current;
        private readonly Secured<bool, Value_bool> AutomaticSettings_Default;
        private readonly Secured<Usability, Value_Usability> UsabilityAutomaticSettings;

        /// <summary>
        /// Index into controllers; the order of these names fixes the order in which Make lays out
        /// features and in which every loop over the controllers runs.
        /// </summary>
        private enum Controllers { ImageQualitySettingsController, FormatSettingsController, ScreenAdjustmentSettingsController };
        /// <summary>
        /// Holds the three controllers created at the end of the constructor; every driver read and
        /// write in this class loops over them.
        /// </summary>
        private IDeviceTVSettingsController[] controllers;

        /// <summary>
        /// Set to ApplyCurrent or ApplyTemporary just before the controllers' Preview calls; a
        /// cousin instance starts with the value of the instance it was built from.
        /// </summary>
        private ApplyMode applyMode;
        /// <summary>
        /// One-element array passed to iDEMDriverSettings.Get; Make fills its single entry before
        /// each Get.
        /// </summary>
        private AspectSetting[] aL;
        /// <summary>
        /// Object passed between cousin instances; privateSubmitCurrentValue reads the TV video
        /// format from it.
        /// </summary>
        private ShareWithCousins shareWithCousins;
        /// <summary>
        /// True until DoCancel first runs on an enabled display with a driver; while it is true
        /// CheckVideoMode corrects the flags in s without applying them.
        /// </summary>
        private bool firstReset;
        /// <summary>
        /// Delegate kept in a field so DoDestroy can remove the same handler the constructor added
        /// to iGraphicsAdapter.ValueUpdated.
        /// </summary>
        private readonly NotifyCCAA deviceTVNotifyAdapterValueUpdated;
        /// <summary>
        /// Last adapter snapshot accepted by NotifyeeValueUpdated; UpdateDeviceState reads the
        /// display list from it rather than from the adapter itself.
        /// </summary>
        private SAdapter OldSAdapter;
        /// <summary>
        /// Handles hue, saturation, brightness, contrast and temperature; it runs after the three
        /// settings controllers in every pass and fills the last feature slot in Make.
        /// </summary>
        private DevicePropertyColourCorrectionController ColorCorrectionController = null;
        /// <summary>
        /// Action and event pair created by RegisterGraphicsDriverEvent and unbound by
        /// UnRegisterGraphicsDriverEvent.
        /// </summary>
        private PrivateAction PrivateGDAction;
        private PrivateEvent privateGDEvent;
        /// <summary>
        /// Text given to the GDEventDescriptor in RegisterGraphicsDriverEvent.
        /// </summary>
        private string EventDesc;
        
        /// <summary>
        /// Builds the aspect for one TV display, named from the aspect name, a dot and the display
        /// index, so display index 3 gives the aspect name followed by ".3". It stores the
        /// interfaces, subscribes to adapter updates, registers the driver event, then builds s
        /// either from a cousin's state or from scratch with usability from the adapter. It ends by
        /// creating the colour correction controller and the three settings controllers around the
        /// same handles. cousinAspect reports which of the two paths was taken.
        /// </summary>
        public RT_DeviceTV(HAdapter adapter, IGraphicsAdapter iGraphicsAdapter, IGraphicsCaste iGraphicsCaste, DEM.Graphics.IDEMDriverSettings_0601 iDEMDriverSettings, IDEMDeviceTVSettings_0601 iDEMDeviceTVSettings, IDEMDeviceTV2Settings_0601 iDEMDeviceTV2Settings, IDEMDeviceCommon2Settings_0601 iDEMDeviceCommon2Settings, DEM.Graphics.IDEMDeviceCommon2Settings_0912 iDEMDeviceCommon2Settings2, IDEMDeviceCommon3Settings_0601 iDEMDeviceCommon3Settings, IDEMDeviceCommon3Settings_0706 iDEMDeviceCommon3Settings_0706, IDEMVideoTheaterModeSettings_0601 iDEMVideoTheaterModeSettings_0601, bool nullDriver, DeviceInfo deviceInfo, out bool cousinAspect)
            : base(string.Concat(SDeviceTV.AspectName, ".", deviceInfo.DisplayIndex), adapter, locker, SGraphicsCaste.CasteName, iGraphicsCaste, iGraphicsAdapter, true, true)
        {
            adapterIndex = adapter.SAdapter.Index;
            NullDriver = nullDriver;
            this.iGraphicsAdapter = iGraphicsAdapter;
            this.iGraphicsCaste = iGraphicsCaste;
            this.iDEMDriverSettings = iDEMDriverSettings;
            this.iDEMDeviceTVSettings = iDEMDeviceTVSettings;
            this.iDEMDeviceTV2Settings = iDEMDeviceTV2Settings;
            this.iDEMDeviceCommon2Settings = iDEMDeviceCommon2Settings;
            this.iDEMDeviceCommon2Settings2 = iDEMDeviceCommon2Settings2;
            this.iDEMDeviceCommon3Settings = iDEMDeviceCommon3Settings;
            this.iDEMDeviceCommon3Settings_0706 = iDEMDeviceCommon3Settings_0706;
            this.iDEMVideoTheaterModeSettings_0601 = iDEMVideoTheaterModeSettings_0601;
            // Seeds the adapter snapshot so the first NotifyeeValueUpdated only proceeds for a
            // newer one, and so UpdateDeviceState has a display list before any update arrives.
            this.OldSAdapter = adapter.SAdapter;
            deviceTVNotifyAdapterValueUpdated = new NotifyCCAA(NotifyeeValueUpdated);
            iGraphicsAdapter.ValueUpdated += deviceTVNotifyAdapterValueUpdated;
            RegisterGraphicsDriverEvent();

            // The prefix is "Runtime\Graphics\" followed by the aspect name, with a single
            // backslash between parts at run time.
            RegistryPrefixes = string.Concat("Runtime\\Graphics\\", SDeviceTV.AspectName);

            // Starting values: a cousin overwrites applyMode below, and firstReset stays true
            // until the first DoCancel on an enabled display.
            applyMode = ApplyMode.ApplyCurrent;
            firstReset = true;

            // Cousin lookup and state creation run under LockCCAA, the same lock
            // NotifyeeValueUpdated takes before touching s.
            lock (LockCCAA)
            {
                // A cousin is an existing aspect found by the base class; if it is not an
                // RT_DeviceTV the as-cast yields null and this instance builds fresh state
                // instead.
                RT_DeviceTV cousin = GetCousinAspect() as RT_DeviceTV;

                if (cousin != null)
                {
                    cousinAspect = true;
                    // The SDeviceTV constructor fills every handle field, HasChanges and
                    // HasUpdated through out parameters; this overload takes the cousin's state as
                    // its last argument in place of the null-driver flag and the device info.
                    s = new SDeviceTV(this, out Usability,
                                          out Hue_Current, out Hue_Default, out Hue_MaxValue, out Hue_MinValue, out Hue_Step, out Hue_Adjustable,
                                          out SaturationColorControl_Current, out SaturationColorControl_Default, out SaturationColorControl_MaxValue, out SaturationColorControl_MinValue, out SaturationColorControl_Step, out SaturationColorControl_Adjustable,
                                          out BrightnessControl_Current, out BrightnessControl_Default, out BrightnessControl_MaxValue, out BrightnessControl_MinValue, out BrightnessControl_Step, out BrightnessControl_Adjustable,
                                          out ContrastControl_Current, out ContrastControl_Default, out ContrastControl_MaxValue, out ContrastControl_MinValue, out ContrastControl_Step, out ContrastControl_Adjustable,
                                          out Temperature_Current, out Temperature_Default, out Temperature_MaxValue, out Temperature_MinValue, out Temperature_Step, out Temperature_Adjustable,
                                          out TemperatureState_Current, out TemperatureState_Default, out TemperatureSupported, out TemperatureEDIDSupported, out TemperatureUserSupported,
                                          out UsabilityColorCorrection, out UsabilityColorAdjustments,
                                          out _LcdoEnabled_Current, out _LcdoEnabled_Default, out _LcdoCalibration_Current, out _LcdoCalibration_Default, out _LcdoCalibration_MaxValue, out _LcdoCalibration_MinValue, out _LcdoCalibration_Step, out _UsabilityLcdOverdrive,
                                          out Contrast_Current, out Contrast_Default, out ContrastMaxValue, out ContrastMinValue, out ContrastStep, out ContrastAdjustable,
                                          out SaturationImageQuality_Current, out SaturationImageQuality_Default, out SaturationImageQuality_MaxValue, out SaturationImageQuality_MinValue, out SaturationImageQuality_Step, out SaturationImageQuality_Adjustable,
                                          out FlickerRemoval_Current, out FlickerRemoval_Default, out FlickerRemovalMaxValue, out FlickerRemovalMinValue, out FlickerRemovalStep, out FlickerRemovalAdjustable,
                                          out CompositeSharp_Current, out CompositeSharp_Default, out CompositeSharpMaxValue, out CompositeSharpMinValue, out CompositeSharpStep, out CompositeSharpAdjustable,
                                          out VideoSharp_Current, out VideoSharp_Default, out VideoSharpMaxValue, out VideoSharpMinValue, out VideoSharpStep, out VideoSharpAdjustable,
                                          out DotCrawl_Current, out DotCrawl_Default, out DotCrawlMaxValue, out DotCrawlMinValue, out DotCrawlStep, out DotCrawlAdjustable,
                                          out UsabilityImageQuality,
                                          out CountryFormat_Current, out CountryFormat_Default, out CountryPageRestrictedValue,
                                          out SelectionFormat_Current, out SelectionFormat_Default, out SelectionPageRestrictedValue,
                                          out SignalFormat_Current, out SignalFormat_Default, out SignalPageRestrictedValue,
                                          out SettingMode_Current, out SettingMode_Default,
                                          out TVInfoFormat_Current, out TVInfoFormat_Default,
                                          out UsabilityFormat,
                                          out TVInfo_Current, out TVInfo_Default,
                                          out ScreenPosition1_Current, out ScreenPosition1_Default,
                                          out ScreenPosition2_Current, out ScreenPosition2_Default,
                                          out ScreenSize_Current, out ScreenSize_Default,
                                          out VideoMode_Current, out VideoMode_Default,
                                          out ScreenOverscan_Current, out ScreenOverscan_Default,
                                          out UsabilityScreenAdjustment,
                                          out AutomaticSettings_Current, out AutomaticSettings_Default,
                                          out UsabilityAutomaticSettings,
                                          out UnderscanScaling_Current, out UnderscanScaling_Default,
                                          out UsabilityUnderscanScaling,
                                          out HasChanges, out HasUpdated, ProfileControlling_, cousin.s);

                    // A cousin takes the same apply mode and ShareWithCousins object and skips all
                    // of the usability setup below.
                    applyMode = cousin.applyMode;
                    shareWithCousins = cousin.shareWithCousins;
                }
                else
                {
                    cousinAspect = false;
                    // Fresh state built from the null-driver flag and the DeviceInfo that Check
                    // assembled for this display.
                    s = new SDeviceTV(this, out Usability,
                                          out Hue_Current, out Hue_Default, out Hue_MaxValue, out Hue_MinValue, out Hue_Step, out Hue_Adjustable,
                                          out SaturationColorControl_Current, out SaturationColorControl_Default, out SaturationColorControl_MaxValue, out SaturationColorControl_MinValue, out SaturationColorControl_Step, out SaturationColorControl_Adjustable,
                                          out BrightnessControl_Current, out BrightnessControl_Default, out BrightnessControl_MaxValue, out BrightnessControl_MinValue, out BrightnessControl_Step, out BrightnessControl_Adjustable,
                                          out ContrastControl_Current, out ContrastControl_Default, out ContrastControl_MaxValue, out ContrastControl_MinValue, out ContrastControl_Step, out ContrastControl_Adjustable,
                                          out Temperature_Current, out Temperature_Default, out Temperature_MaxValue, out Temperature_MinValue, out Temperature_Step, out Temperature_Adjustable,
                                          out TemperatureState_Current, out TemperatureState_Default, out TemperatureSupported, out TemperatureEDIDSupported, out TemperatureUserSupported,
                                          out UsabilityColorCorrection, out UsabilityColorAdjustments,
                                          out _LcdoEnabled_Current, out _LcdoEnabled_Default, out _LcdoCalibration_Current, out _LcdoCalibration_Default, out _LcdoCalibration_MaxValue, out _LcdoCalibration_MinValue, out _LcdoCalibration_Step, out _UsabilityLcdOverdrive,
                                          out Contrast_Current, out Contrast_Default, out ContrastMaxValue, out ContrastMinValue, out ContrastStep, out ContrastAdjustable,
                                          out SaturationImageQuality_Current, out SaturationImageQuality_Default, out SaturationImageQuality_MaxValue, out SaturationImageQuality_MinValue, out SaturationImageQuality_Step, out SaturationImageQuality_Adjustable,
                                          out FlickerRemoval_Current, out FlickerRemoval_Default, out FlickerRemovalMaxValue, out FlickerRemovalMinValue, out FlickerRemovalStep, out FlickerRemovalAdjustable,
                                          out CompositeSharp_Current, out CompositeSharp_Default, out CompositeSharpMaxValue, out CompositeSharpMinValue, out CompositeSharpStep, out CompositeSharpAdjustable,
                                          out VideoSharp_Current, out VideoSharp_Default, out VideoSharpMaxValue, out VideoSharpMinValue, out VideoSharpStep, out VideoSharpAdjustable,
                                          out DotCrawl_Current, out DotCrawl_Default, out DotCrawlMaxValue, out DotCrawlMinValue, out DotCrawlStep, out DotCrawlAdjustable,
                                          out UsabilityImageQuality,
                                          out CountryFormat_Current, out CountryFormat_Default, out CountryPageRestrictedValue,
                                          out SelectionFormat_Current, out SelectionFormat_Default, out SelectionPageRestrictedValue,
                                          out SignalFormat_Current, out SignalFormat_Default, out SignalPageRestrictedValue,
                                          out SettingMode_Current, out SettingMode_Default,
                                          out TVInfoFormat_Current, out TVInfoFormat_Default,
                                          out UsabilityFormat,
                                          out TVInfo_Current, out TVInfo_Default,
                                          out ScreenPosition1_Current, out ScreenPosition1_Default,
                                          out ScreenPosition2_Current, out ScreenPosition2_Default,
                                          out ScreenSize_Current, out ScreenSize_Default,
                                          out VideoMode_Current, out VideoMode_Default,
                                          out ScreenOverscan_Current, out ScreenOverscan_Default,
                                          out UsabilityScreenAdjustment,
                                          out AutomaticSettings_Current, out AutomaticSettings_Default,
                                          out UsabilityAutomaticSettings,
                                          out UnderscanScaling_Current, out UnderscanScaling_Default,
                                          out UsabilityUnderscanScaling,
                                          out HasChanges, out HasUpdated, ProfileControlling_, nullDriver, deviceInfo);

                    shareWithCousins = new ShareWithCousins();

                    // One Usability value is reused for each feature: Supported and Accessible are
                    // overwritten before each SetValue, so each feature's usability comes from the
                    // adapter's answers for that feature name.
                    Usability usability = new Usability(true);
                    usability.Supported = iGraphicsAdapter.Supported(SDeviceTV.AspectName);
                    usability.Accessible = iGraphicsAdapter.Accessible(SDeviceTV.AspectName);
                    Usability.SetValue(usability);

                    // Support for colour correction is asked through the static
                    // IGraphicsAdapter.Supported, while access is asked per aspect and feature on
                    // the instance.
                    usability.Supported = IGraphicsAdapter.Supported(ColourCorrection_Feature.MyName);
                    usability.Accessible = iGraphicsAdapter.Accessible(SDeviceTV.AspectName, ColourCorrection_Feature.MyName);
                    UsabilityColorCorrection.SetValue(usability);

                    // A separate Usability is used here, so LCD overdrive is reported unsupported
                    // without changing the shared value used for the other features.
                    Usability localUsability = new Usability(false);
                    localUsability.Supported = false;
                    _UsabilityLcdOverdrive.SetValue(localUsability);

                    usability.Supported = iGraphicsAdapter.Supported(ImageQuality_Feature.MyName);
                    usability.Accessible = iGraphicsAdapter.Accessible(SDeviceTV.AspectName, ImageQuality_Feature.MyName);
                    UsabilityImageQuality.SetValue(usability);

                    usability.Supported = iGraphicsAdapter.Supported(Format_Feature.MyName);
                    usability.Accessible = iGraphicsAdapter.Accessible(SDeviceTV.AspectName, Format_Feature.MyName);
                    UsabilityFormat.SetValue(usability);

                    usability.Supported = iGraphicsAdapter.Supported(ScreenAdjustment_Feature.MyName);
                    usability.Accessible = iGraphicsAdapter.Accessible(SDeviceTV.AspectName, ScreenAdjustment_Feature.MyName);
                    UsabilityScreenAdjustment.SetValue(usability);

                    usability.Supported = iGraphicsAdapter.Supported(AutomaticSettings_Feature.MyName);
                    usability.Accessible = iGraphicsAdapter.Accessible(SDeviceTV.AspectName, AutomaticSettings_Feature.MyName);
                    UsabilityAutomaticSettings.SetValue(usability);

                    usability.Supported = iGraphicsAdapter.Supported(UnderscanScaling_Feature.MyName);
                    usability.Accessible = iGraphicsAdapter.Accessible(SDeviceTV.AspectName, UnderscanScaling_Feature.MyName);
                    UsabilityUnderscanScaling.SetValue(usability);
                }

                // Single slot that Make fills before each driver Get.
                aL = new AspectSetting[1];
            }

            // Created outside the lock for both cousin and fresh instances, from the colour
            // handles, the colour DEM interfaces and the NullDriver flag; on the null driver those
            // interfaces are null.
            ColorCorrectionController = new DevicePropertyColourCorrectionController(
                                                           this.iDEMDeviceCommon2Settings,
                                                           this.iDEMDeviceCommon2Settings2,
                                                           this.iDEMDeviceCommon3Settings,
                                                           this.iDEMDeviceCommon3Settings_0706,
                                                           Hue_Current, Hue_Default, Hue_MaxValue, Hue_MinValue, Hue_Step, Hue_Adjustable,
                                                           SaturationColorControl_Current, SaturationColorControl_Default, SaturationColorControl_MaxValue, SaturationColorControl_MinValue, SaturationColorControl_Step, SaturationColorControl_Adjustable,
                                                           BrightnessControl_Current, BrightnessControl_Default, BrightnessControl_MaxValue, BrightnessControl_MinValue, BrightnessControl_Step, BrightnessControl_Adjustable,
                                                           ContrastControl_Current, ContrastControl_Default, ContrastControl_MaxValue, ContrastControl_MinValue, ContrastControl_Step, ContrastControl_Adjustable,
                                                           Temperature_Current, Temperature_Default, Temperature_MaxValue, Temperature_MinValue, Temperature_Step, Temperature_Adjustable,
                                                           TemperatureState_Current, TemperatureState_Default, TemperatureSupported, TemperatureEDIDSupported, TemperatureUserSupported,
                                                           UsabilityColorCorrection, UsabilityColorAdjustments, NullDriver);
            // A fresh instance sets colour correction usability again here and derives the
            // usability of colour adjustments from it.
            if (!cousinAspect)
            {
                Usability _usability = new Usability(true);
                _usability.Supported = IGraphicsAdapter.Supported(ColourCorrection_Feature.MyName);
                _usability.Accessible = iGraphicsAdapter.Accessible(SDeviceTV.AspectName, ColourCorrection_Feature.MyName);
                UsabilityColorCorrection.SetValue(_usability);

                Usability color_UsabilityLocal = new Usability(true);
                color_UsabilityLocal.Supported = UsabilityColorCorrection.Value.Value.Supported;
                // When the aspect-level access is Everyone or AllExceptPRIRETIA the adjustments
                // inherit it; any other privilege is replaced by the adapter's access answer for
                // the colour adjustments name.
                if (Privilege.Everyone == _usability.Accessible || Privilege.AllExceptPRIRETIA == _usability.Accessible)
                {
                    color_UsabilityLocal.Accessible = _usability.Accessible;
                }
                else
                {
                    color_UsabilityLocal.Accessible = IGraphicsAdapter.Accessible(ColourCorrection_Feature.ColorName, ColourCorrection_Feature.AdjustmentsName);
                }
                UsabilityColorAdjustments.SetValue(color_UsabilityLocal);
            }
            // The args object bundles the DEM interfaces and all non-colour handles; all three
            // controllers receive this same object.
            SettingsControllerArgs args = new SettingsControllerArgs(RegistryPrefixes);
            args.iDEMDeviceTVSettings = iDEMDeviceTVSettings;
            args.iDEMDeviceTV2Settings = iDEMDeviceTV2Settings;
            args.iDEMDeviceCommon2Settings = iDEMDeviceCommon2Settings;
            args.iDEMDeviceCommon3Settings = iDEMDeviceCommon3Settings;
            args.iDEMDriverSettings = iDEMDriverSettings;
            args.iGraphicsAdapter = iGraphicsAdapter;
            args.iGraphicsCaste = iGraphicsCaste;
            args.nullDriver = NullDriver;

            args.Contrast_Current = Contrast_Current;
            args.Contrast_Default = Contrast_Default;
            args.ContrastMaxValue = ContrastMaxValue;
            args.ContrastMinValue = ContrastMinValue;
            args.ContrastStep = ContrastStep;
            args.ContrastAdjustable = ContrastAdjustable;

            args.SaturationImageQuality_Current = SaturationImageQuality_Current;
            args.SaturationImageQuality_Default = SaturationImageQuality_Default;
            args.SaturationImageQuality_MaxValue = SaturationImageQuality_MaxValue;
            args.SaturationImageQuality_MinValue = SaturationImageQuality_MinValue;
            args.SaturationImageQuality_Step = SaturationImageQuality_Step;
            args.SaturationImageQuality_Adjustable = SaturationImageQuality_Adjustable;

            args.FlickerRemoval_Current = FlickerRemoval_Current;
            args.FlickerRemoval_Default = FlickerRemoval_Default;
            args.FlickerRemovalMaxValue = FlickerRemovalMaxValue;
            args.FlickerRemovalMinValue = FlickerRemovalMinValue;
            args.FlickerRemovalStep = FlickerRemovalStep;
            args.FlickerRemovalAdjustable = FlickerRemovalAdjustable;

            args.CompositeSharp_Current = CompositeSharp_Current;
            args.CompositeSharp_Default = CompositeSharp_Default;
            args.CompositeSharpMaxValue = CompositeSharpMaxValue;
            args.CompositeSharpMinValue = CompositeSharpMinValue;
            args.CompositeSharpStep = CompositeSharpStep;
            args.CompositeSharpAdjustable = CompositeSharpAdjustable;

            args.VideoSharp_Current = VideoSharp_Current;
            args.VideoSharp_Default = VideoSharp_Default;
            args.VideoSharpMaxValue = VideoSharpMaxValue;
            args.VideoSharpMinValue = VideoSharpMinValue;
            args.VideoSharpStep = VideoSharpStep;
            args.VideoSharpAdjustable = VideoSharpAdjustable;

            args.DotCrawl_Current = DotCrawl_Current;
            args.DotCrawl_Default = DotCrawl_Default;
            args.DotCrawlMaxValue = DotCrawlMaxValue;
            args.DotCrawlMinValue = DotCrawlMinValue;
            args.DotCrawlStep = DotCrawlStep;
            args.DotCrawlAdjustable = DotCrawlAdjustable;

            args.UsabilityImageQuality = UsabilityImageQuality;

            args.CountryFormat_Current = CountryFormat_Current;
            args.CountryFormat_Default = CountryFormat_Default;
            args.CountryPageRestrictedValue = CountryPageRestrictedValue;

            args.SelectionFormat_Current = SelectionFormat_Current;
            args.SelectionFormat_Default = SelectionFormat_Default;
            args.SelectionPageRestrictedValue = SelectionPageRestrictedValue;

            args.SignalFormat_Current = SignalFormat_Current;
            args.SignalFormat_Default = SignalFormat_Default;
            args.SignalPageRestrictedValue = SignalPageRestrictedValue;

            args.SettingMode_Current = SettingMode_Current;
            args.SettingMode_Default = SettingMode_Default;

            args.TVInfoFormat_Current = TVInfoFormat_Current;
            args.TVInfoFormat_Default = TVInfoFormat_Default;
            args.UsabilityFormat = UsabilityFormat;

            args.TVInfo_Current = TVInfo_Current;
            args.TVInfo_Default = TVInfo_Default;

            args.ScreenPosition1_Current = ScreenPosition1_Current;
            args.ScreenPosition1_Default = ScreenPosition1_Default;
            args.ScreenPosition2_Current = ScreenPosition2_Current;
            args.ScreenPosition2_Default = ScreenPosition2_Default;
            args.ScreenSize_Current = ScreenSize_Current;
            args.ScreenSize_Default = ScreenSize_Default;
            args.VideoMode_Current = VideoMode_Current;
            args.VideoMode_Default = VideoMode_Default;
            args.ScreenOverscan_Current = ScreenOverscan_Current;
            args.ScreenOverscan_Default = ScreenOverscan_Default;
            args.UsabilityScreenAdjustment = UsabilityScreenAdjustment;

            args.AutomaticSettings_Current = AutomaticSettings_Current;
            args.AutomaticSettings_Default = AutomaticSettings_Default;
            args.UsabilityAutomaticSettings = UsabilityAutomaticSettings;

            args.UnderscanScaling_Current = UnderscanScaling_Current;
            args.UnderscanScaling_Default = UnderscanScaling_Default;
            args.UsabilityUnderscanScaling = UsabilityUnderscanScaling;

            // Array size 3 matches the three Controllers names, and each controller sits at its
            // own enum index.
            controllers = new IDeviceTVSettingsController[3];
            controllers[(int)Controllers.ImageQualitySettingsController] = new ImageQualitySettingsController(args);
            controllers[(int)Controllers.FormatSettingsController] = new FormatSettingsController(args);
            controllers[(int)Controllers.ScreenAdjustmentSettingsController] = new ScreenAdjustmentSettingsController(args);
        }

        /// <summary>
        /// Static entry point that creates RT_DeviceTV instances for an adapter and adds them to
        /// adapter.AspectList. It returns CheckType_Unknown when the adapter, its caste or a
        /// required DEM interface is missing, when the aspect is not wanted, or when an instance
        /// has the wrong feature count. It returns CheckType_Success once any instance has been
        /// added. Exceptions are logged and the result reached so far is returned.
        /// </summary>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            CheckType retVal = CheckType.CheckType_Unknown;

            try
            {
                // Each failed precondition is logged and returns Unknown before anything is
                // created.
                if (null == adapter)
                {
                    LogMessages.LogError("Adapter is null");
                    return retVal;
                }

                IGraphicsAdapter iGraphicsAdapter = adapter as IGraphicsAdapter;

                if (null == adapter.Caste)
                {
                    LogMessages.LogError("adapter.Caste is null, unable to obtain a reference to a caste object");
                    return retVal;
                }

                IGraphicsCaste iGraphicsCaste = adapter.Caste as IGraphicsCaste;

                // The caste must be a graphics caste; the as-cast gives null for any other caste
                // type.
                if (null == iGraphicsCaste)
                {
                    LogMessages.LogError("Type-casting adapter.Caste to IGraphicsCaste failed, adapter.Caste is not Graphics Caste");
                    return retVal;
                }

                // Check Null Driver

                bool NullDriver = CheckForNullDriver(adapter, SDeviceTV.AspectName);

                /////////////////////////////////////////////////////////
                /////       IDEMDriverSettings
                /////////////////////////////////////////////////////////

                DEM.Graphics.IDEMDriverSettings_0601 iDEMDriverSettings = null;

                // With the null driver none of the DEM interfaces are fetched, so every instance
                // receives nulls and its methods skip driver calls.
                if (!NullDriver)
                {
                    // Each interface is looked up by its type name string; a missing required one
                    // ends Check with Unknown.
                    iDEMDriverSettings = G.GetIDEMI(typeof(DEM.Graphics.IDEMDriverSettings_0601).ToString()) as DEM.Graphics.IDEMDriverSettings_0601;

                    if (null == iDEMDriverSettings)
                    {
                        LogMessages.LogError("Unable to obtain a reference to an IDEMDriverSettings after a call to GetIDEMI");
                        return retVal;
                    }
                }

                IDEMDeviceTVSettings_0601 iDEMDeviceTVSettings = null;

                /////////////////////////////////////////////////////////
                /////       IDEMDeviceTV2Settings
                /////////////////////////////////////////////////////////

                IDEMDeviceTV2Settings_0601 iDEMDeviceTV2Settings = null;

                if (!NullDriver)
                {
                    iDEMDeviceTV2Settings = G.GetIDEMI(typeof(IDEMDeviceTV2Settings_0601).ToString()) as IDEMDeviceTV2Settings_0601;

                    if (null == iDEMDeviceTV2Settings)
                    {
                        LogMessages.LogError("Unable to obtain a reference to an IDEMDeviceTV2Settings after a call to GetIDEMI");
                        return retVal;
                    }
                }

                /////////////////////////////////////////////////////////
                /////       IDEMDeviceCommon2Settings
                /////////////////////////////////////////////////////////

                IDEMDeviceCommon2Settings_0601 iDEMDeviceCommon2Settings = null;

                if (!NullDriver)
                {
                    iDEMDeviceCommon2Settings = G.GetIDEMI(typeof(IDEMDeviceCommon2Settings_0601).ToString()) as IDEMDeviceCommon2Settings_0601;

                    if (null == iDEMDeviceCommon2Settings)
                    {
                        LogMessages.LogError("Unable to obtain a reference to an IDEMDeviceCommon2Settings_0601 after a call to GetIDEMI");
                        return retVal;
                    }
                }

                // Unlike the other interfaces, a missing IDEMDeviceCommon2Settings_0912 is only
                // logged; Check goes on and passes null for it to the instances.
                DEM.Graphics.IDEMDeviceCommon2Settings_0912 iDEMDeviceCommon2Settings2 = null;

                if (!NullDriver)
                {
                    iDEMDeviceCommon2Settings2 = DEM.Graphics.G.GetIDEMI(typeof(DEM.Graphics.IDEMDeviceCommon2Settings_0912).ToString()) as DEM.Graphics.IDEMDeviceCommon2Settings_0912;

                    if (null == iDEMDeviceCommon2Settings2)
                    {
                        LogMessages.LogError("_iDEMDeviceCommon2Settings2 equals NULL");
                    }
                }

                /////////////////////////////////////////////////////////
                /////       IDEMDeviceCommon3Settings
                /////////////////////////////////////////////////////////

                IDEMDeviceCommon3Settings_0601 iDEMDeviceCommon3Settings = null;
                IDEMDeviceCommon3Settings_0706 iDEMDeviceCommon3Settings_0706 = null;

                if (!NullDriver)
                {
                    iDEMDeviceCommon3Settings = G.GetIDEMI(typeof(IDEMDeviceCommon3Settings_0601).ToString()) as IDEMDeviceCommon3Settings_0601;

                    if (null == iDEMDeviceCommon3Settings)
                    {
                        LogMessages.LogError("Unable to obtain a reference to an IDEMDeviceCommon3Settings_0601 after a call to GetIDEMI");
                        return retVal;
                    }

                    // The 0706 variant is required as well whenever a driver is present.
                    iDEMDeviceCommon3Settings_0706 = G.GetIDEMI(typeof(IDEMDeviceCommon3Settings_0706).ToString()) as IDEMDeviceCommon3Settings_0706;

                    if (null == iDEMDeviceCommon3Settings_0706)
                    {
                        LogMessages.LogError("Unable to obtain a reference to an IDEMDeviceCommon3Settings_0706 after a call to GetIDEMI");
                        return retVal;
                    }
                }

                /////////////////////////////////////////////////////////
                /////       IDEMVideoTheaterModeSettings_0601
                /////////////////////////////////////////////////////////

                IDEMVideoTheaterModeSettings_0601 iDEMVideoTheaterModeSettings_0601 = null;

                if (!NullDriver)
                {
                    iDEMVideoTheaterModeSettings_0601 = G.GetIDEMI(typeof(IDEMVideoTheaterModeSettings_0601).ToString()) as IDEMVideoTheaterModeSettings_0601;

                    if (null == iDEMVideoTheaterModeSettings_0601)
                    {
                        LogMessages.LogError("Unable to obtain a reference to an IDEMVideoTheaterModeSettings_0601 after a call to GetIDEMI");
                        return retVal;
                    }
                }

                /////////////////////////////////////////////////////////
                /////       DONE
                /////////////////////////////////////////////////////////

                string aspectName2 = SDeviceTV.AspectName + "2";
                // Decides whether any instance is created: always with the null driver, always
                // when the caller passed any filter other than the empty string, and otherwise
                // only when the adapter both reports as available and finds the aspect name with
                // "2" appended.
                bool AT08 = false;

                if (NullDriver)
                {
                    AT08 = true;
                }
                // If it is requested, then someone cares about it
                else if (!aspectFilter.Equals(string.Empty, StringComparison.InvariantCultureIgnoreCase))
                {
                    AT08 = true;
                }
                else
                {
                    if (iGraphicsAdapter.Available(aspectName2))
                    {
                        if (iGraphicsAdapter.Find(aspectName2))
                        {
                            AT08 = true;
                        }
                    }
                }


                if (AT08)
                {
                    // With a null AspectList nothing is created and the result stays Unknown.
                    if (adapter.AspectList != null)
                    {
                        if (!NullDriver)
                        {
                            SGraphicsAdapter sGraphicsAdapter = adapter.SAdapter as SGraphicsAdapter;

                            // One instance per available display of the TV device type; displays
                            // of other types are skipped.
                            ReadOnlyCollection<DisplayInfo> displayList = sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();

                            foreach (DisplayInfo disp in displayList)
                            {
                                if (disp.DisplayType == SDeviceTV.DeviceType)
                                {
                                    DeviceInfo dInfo = new DeviceInfo();
                                    dInfo.DisplayIndex = disp.DisplayIndex;
                                    dInfo.ControllerIndex = disp.ControllerIndex;
                                    dInfo.ActualAdapterIndex = disp.AdapterIndex;
                                    // Enabled only when the display status is true and it is
                                    // attached to an adapter; a display with status true but
                                    // adapter index -1 starts Disabled.
                                    dInfo.DisplayState = (((disp.DisplayStatus == true) && (disp.AdapterIndex != -1)) ? DevicePropertyState.Enabled : DevicePropertyState.Disabled);

                                    bool cousinAspect;
                                    RT_DeviceTV pAspect = new RT_DeviceTV(adapter, iGraphicsAdapter, iGraphicsCaste,
                                                                          iDEMDriverSettings,
                                                                          iDEMDeviceTVSettings,
                                                                          iDEMDeviceTV2Settings,
                                                                          iDEMDeviceCommon2Settings,
                                                                          iDEMDeviceCommon2Settings2,
                                                                          iDEMDeviceCommon3Settings,
                                                                          iDEMDeviceCommon3Settings_0706,
                                                                          iDEMVideoTheaterModeSettings_0601,
                                                                          NullDriver, dInfo, out cousinAspect);

                                    // The count is checked after construction but before the
                                    // instance is added, so a mismatch stops Check and returns the
                                    // current result: Success if an earlier display was added,
                                    // Unknown otherwise. The mismatched instance itself is not
                                    // added.
                                    int numFeatures = pAspect.s.Features.Length;
                                    if (NUM_FEATURES != numFeatures)
                                    {
                                        LogMessages.LogError("Expecting " + NUM_FEATURES + " features, but got " + numFeatures + " instead");
                                        return retVal;
                                    }

                                    adapter.AspectList.Add(pAspect);
                                    retVal = CheckType.CheckType_Success;

                                    // Only an instance without a cousin reads from the driver
                                    // here; a cousin starts from the state it was built from.
                                    if (cousinAspect == false)
                                    {
                                        // Loads the driver's values into s without re-reading
                                        // device info, then DoCancel resets requested values to
                                        // them so nothing appears pending.
                                        pAspect.PrivateRefresh(false, false);
                                        pAspect.DoCancel();

                                        if (null != pAspect.s)
                                        {
                                            SDeviceTV aspect = pAspect.s;

                                            if (DevicePropertyState.Enabled == aspect.DeviceInfo.DisplayState)
                                            {
                                                // When the TV setting mode is Regional as current,
                                                // default and requested value, the signal format is
                                                // re-derived from the current country and applied if
                                                // it differs from the request.
                                                if (aspect.Format.TVSettingMode.Current.Equals(aspect.Format.TVSettingMode.Default) &&
                                                                aspect.Format.TVSettingMode.Current.Equals(aspect.Format.TVSettingMode.Requested) &&
                                                                aspect.Format.TVSettingMode.Current.Equals(REGIONAL))
                                                {
                                                    if (pAspect.ChangeSignalIfMSSettingChanged(aspect))
                                                    {
                                                        // DoApply writes the new signal format, reloads from
                                                        // the driver and cancels, so s ends up with what the
                                                        // driver reports.
                                                        pAspect.DoApply();
                                                    }
                                                }

                                                // Set after the first enabled TV is checked, whether
                                                // or not the signal changed, so later adapter
                                                // updates do not repeat the check.
                                                bCheckedIfTVSignalChanged = true;
                                            }
                                        }

                                        // Clears both dirty flags so the startup load and any
                                        // regional correction are not reported as changes.
                                        pAspect.HasChanges.Dirty = false;
                                        pAspect.HasUpdated.Dirty = false;
                                    }

                                    // Publishes a snapshot of s as SAspect for every new instance,
                                    // cousin or not.
                                    pAspect.DoPreNotify();
                                }
                            }
                        }
                        else
                        {
                            // The null-driver branch creates a single placeholder instance whose
                            // display index is set to SDeviceTV.DeviceType and whose state is
                            // Disabled.
                            DeviceInfo dInfo = new DeviceInfo();
                            dInfo.DisplayIndex = SDeviceTV.DeviceType;
                            dInfo.ActualAdapterIndex = adapter.SAdapter.Index;
                            dInfo.ControllerIndex = 0;
                            dInfo.DisplayState = DevicePropertyState.Disabled;

                            bool cousinAspect;
                            RT_DeviceTV pAspect = new RT_DeviceTV(adapter, iGraphicsAdapter, iGraphicsCaste,
                                                                  iDEMDriverSettings,
                                                                  iDEMDeviceTVSettings,
                                                                  iDEMDeviceTV2Settings,
                                                                  iDEMDeviceCommon2Settings,
                                                                  iDEMDeviceCommon2Settings2,
                                                                  iDEMDeviceCommon3Settings,
                                                                  iDEMDeviceCommon3Settings_0706,
                                                                  iDEMVideoTheaterModeSettings_0601,
                                                                  NullDriver, dInfo, out cousinAspect);

                            int numFeatures = pAspect.s.Features.Length;
                            if (NUM_FEATURES != numFeatures)
                            {
                                LogMessages.LogError("Expecting " + NUM_FEATURES + " features, but got " + numFeatures + " instead");
                                return retVal;
                            }

                            adapter.AspectList.Add(pAspect);
                            retVal = CheckType.CheckType_Success;

                            if (cousinAspect == false)
                            {
                                pAspect.PrivateRefresh(false, false);
                                pAspect.DoCancel();

                                if (null != pAspect.s)
                                {
                                    SDeviceTV aspect = pAspect.s;

                                    // The placeholder was created Disabled and PrivateRefresh ran
                                    // without refreshing device info, so this regional block does
                                    // not run on the null-driver path.
                                    if (DevicePropertyState.Enabled == aspect.DeviceInfo.DisplayState)
                                    {
                                        if (aspect.Format.TVSettingMode.Current.Equals(aspect.Format.TVSettingMode.Default) &&
                                                        aspect.Format.TVSettingMode.Current.Equals(aspect.Format.TVSettingMode.Requested) &&
                                                        aspect.Format.TVSettingMode.Current.Equals(REGIONAL))
                                        {
                                            if (pAspect.ChangeSignalIfMSSettingChanged(aspect))
                                            {
                                                pAspect.DoApply();
                                            }
                                        }

                                        bCheckedIfTVSignalChanged = true;
                                    }
                                }

                                pAspect.HasChanges.Dirty = false;
                                pAspect.HasUpdated.Dirty = false;
                            }

                            pAspect.DoPreNotify();
                        }
                    }
                }
                else
                {
                    LogMessages.LogError("Unable to Initialize the Device TV Runtime");
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return retVal;
        }
        /// <summary>
        /// Requests the signal format that matches the current country when it differs from the requested one
        /// </summary>
        /// <param name="sDeviceTV"></param>
        /// <returns></returns>
       
        public bool ChangeSignalIfMSSettingChanged(SDeviceTV sDeviceTV)
        {
            bool retVal = false;
            // The supported signal format bitmask comes from this instance's requested
            // TVInfoFormat, while the country table and current country come from the argument;
            // both callers pass this instance's s.
            int reqSignalFormatSupportedRange = s.Format.TVInfoFormat.Requested.SupportedSignalFormatRange;
            int signalFormat = 0;
            // Scans the first 162 rows of CountryFormatInfo; each row is read at columns 1, 2 and
            // 3 counted from indexCountryFormats.
            int itemCount = 162;
            int i;
            // Date in multi Dimension Array CountryFormatInfo[][] is stored at 4 indexes
            //                           For index =0 country Formats
            int indexCountryFormats = 0;
            for (i = 0; i < itemCount; i++)
            {
                // Column 1 is matched against the current country; rows for other countries are
                // skipped.
                if (sDeviceTV.CountryFormatInfo[i, indexCountryFormats + 1] == sDeviceTV.Format.Country.Current)
                {
                    // Column 3 holds a signal format; if it shares no bit with the supported
                    // range, the controller picks a format from column 2 and the range instead.
                    // Example: range 6 with column 3 equal to 8 gives 6 & 8 = 0, so
                    // FindFirstSupportedDefaultFormat decides; with column 3 equal to 4, 6 & 4 = 4
                    // and 4 is used as is.
                    if (0 == (reqSignalFormatSupportedRange & sDeviceTV.CountryFormatInfo[i, indexCountryFormats + 3]))
                    {
                        FormatSettingsController formatController = controllers[(int)Controllers.FormatSettingsController] as FormatSettingsController;
                        signalFormat = formatController.FindFirstSupportedDefaultFormat(sDeviceTV.CountryFormatInfo[i, indexCountryFormats + 2], reqSignalFormatSupportedRange);
                    }
                    else
                    {
                        signalFormat = sDeviceTV.CountryFormatInfo[i, indexCountryFormats + 3];
                    }
                    // Only a format that differs from the request ends the scan with true; when it
                    // already equals the request the loop keeps checking later rows. With no
                    // matching row, or no difference, the method returns false and leaves the
                    // request unchanged.
                    if (sDeviceTV.Format.SignalFormat.Requested != signalFormat)
                    {
                        sDeviceTV.Format.SignalFormat.Requested = signalFormat;
                        retVal = true;
                        break;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Static counterpart to Check; its body is empty.
        /// </summary>
        public static void Cleanup()
        { }

        /// <summary>
        /// Called when the base class reconstructs the aspect; drops and recreates the driver event
        /// binding.
        /// </summary>
        protected override void DoReconstruct()
        {
            ReRegisterGraphicsDriverEvent();
        }

        /// <summary>
        /// Unlike the calls from Check and NotifyeeValueUpdated, a base-class refresh also re-reads
        /// the display's device state from the last adapter snapshot.
        /// </summary>
        protected override void DoRefresh()
        {
            PrivateRefresh(false, true);
        }

        /// <summary>
        /// Loads driver values into s. With a driver, Make fills aL, iDEMDriverSettings.Get is
        /// called with it, and Parse then reads the TV data; a nonzero status skips Parse, so s
        /// keeps its previous values. With the null driver only Parse runs. bChangeT is passed
        /// through to the controllers' Parse.
        /// </summary>
        private void PrivateRefresh(bool bChangeT, bool refreshDeviceInfo)
        {
            if (!NullDriver)
            {
                Make();
                int status = iDEMDriverSettings.Get(Adapter.SAdapter.Index, this.aL);
                if (SUCCESS != status)
                {
                    LogMessages.LogError("iDEMDriversSettings.Get failed with status " + status);
                    return;
                }


                Parse(bChangeT, refreshDeviceInfo);
            }
            else
            {
                Parse(bChangeT, refreshDeviceInfo);
            }
        }
        /// <summary>
        /// Unbinds the driver event, detaches the adapter handler, then drops interface references;
        /// exceptions are logged rather than thrown.
        /// </summary>
        protected override void DoDestroy()
        {
            try
            {
                UnRegisterGraphicsDriverEvent();
                this.iGraphicsAdapter.ValueUpdated -= deviceTVNotifyAdapterValueUpdated;

                aL = null;
                iGraphicsAdapter = null;
                iGraphicsCaste = null;
                iDEMDriverSettings = null;
                iDEMDeviceTVSettings = null;
                iDEMDeviceTV2Settings = null;
                iDEMDeviceCommon2Settings = null;
                iDEMDeviceCommon2Settings2 = null;
                iDEMDeviceCommon3Settings = null;
                iDEMDeviceCommon3Settings_0706 = null;
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }
        /// <summary>
        /// Copies into s every Requested value from the incoming snapshot that differs, and nothing
        /// at all for a disabled display or the null driver. Colour values go through
        /// ColorCorrectionController.Put. While Previewing, any change is pushed to the driver as
        /// temporary settings at once; otherwise the values wait for DoApply.
        /// </summary>
        protected override void DoPut(SCCAA sAspect)
        {
            if (DevicePropertyState.Enabled == s.DeviceInfo.DisplayState && !NullDriver)
            {
                bool changed = false;

                // A snapshot of another type gives null and the call does nothing.
                SDeviceTV _sAspect = sAspect as SDeviceTV;
                if (null != _sAspect)
                {
                    if (s.ImageQuality.Contrast.Requested != _sAspect.ImageQuality.Contrast.Requested)
                    {
                        s.ImageQuality.Contrast.Requested = _sAspect.ImageQuality.Contrast.Requested;
                        changed = true;
                    }

                    if (s.ImageQuality.CompositeSharp.Requested != _sAspect.ImageQuality.CompositeSharp.Requested)
                    {
                        s.ImageQuality.CompositeSharp.Requested = _sAspect.ImageQuality.CompositeSharp.Requested;
                        changed = true;
                    }

                    if (s.ImageQuality.DotCrawl.Requested != _sAspect.ImageQuality.DotCrawl.Requested)
                    {
                        changed = true;
                        s.ImageQuality.DotCrawl.Requested = _sAspect.ImageQuality.DotCrawl.Requested;
                    }

                    if (s.ImageQuality.FlickerRemoval.Requested != _sAspect.ImageQuality.FlickerRemoval.Requested)
                    {
                        s.ImageQuality.FlickerRemoval.Requested = _sAspect.ImageQuality.FlickerRemoval.Requested;
                        changed = true;
                    }

                    if (s.ImageQuality.Saturation.Requested != _sAspect.ImageQuality.Saturation.Requested)
                    {
                        s.ImageQuality.Saturation.Requested = _sAspect.ImageQuality.Saturation.Requested;
                        changed = true;
                    }

                    if (s.ImageQuality.VideoSharp.Requested != _sAspect.ImageQuality.VideoSharp.Requested)
                    {
                        s.ImageQuality.VideoSharp.Requested = _sAspect.ImageQuality.VideoSharp.Requested;
                        changed = true;
                    }

                    if (s.Format.Country.Requested != _sAspect.Format.Country.Requested)
                    {
                        s.Format.Country.Requested = _sAspect.Format.Country.Requested;
                        changed = true;
                    }

                    if (s.Format.Selection.Requested != _sAspect.Format.Selection.Requested)
                    {
                        s.Format.Selection.Requested = _sAspect.Format.Selection.Requested;
                        changed = true;
                    }

                    if (s.Format.SignalFormat.Requested != _sAspect.Format.SignalFormat.Requested)
                    {
                        s.Format.SignalFormat.Requested = _sAspect.Format.SignalFormat.Requested;
                        changed = true;
                    }

                    if (s.Format.TVInfoFormat.Requested != _sAspect.Format.TVInfoFormat.Requested)
                    {
                        s.Format.TVInfoFormat.Requested = _sAspect.Format.TVInfoFormat.Requested;
                        changed = true;
                    }

                    if (s.Format.TVSettingMode.Requested != _sAspect.Format.TVSettingMode.Requested)
                    {
                        s.Format.TVSettingMode.Requested = _sAspect.Format.TVSettingMode.Requested;
                        changed = true;
                    }

                    if (s.ScreenAdjustment.ScreenPosition2Ctrl.Requested != _sAspect.ScreenAdjustment.ScreenPosition2Ctrl.Requested)
                    {
                        s.ScreenAdjustment.ScreenPosition2Ctrl.Requested = _sAspect.ScreenAdjustment.ScreenPosition2Ctrl.Requested;
                        changed = true;
                    }

                    if (s.AutomaticSettings.Control.Requested != _sAspect.AutomaticSettings.Control.Requested)
                    {
                        s.AutomaticSettings.Control.Requested = _sAspect.AutomaticSettings.Control.Requested;
                        changed = true;
                    }

                    if (s.UnderscanScaling.UnderscanScaling.Requested != _sAspect.UnderscanScaling.UnderscanScaling.Requested)
                    {
                        s.UnderscanScaling.UnderscanScaling.Requested = _sAspect.UnderscanScaling.UnderscanScaling.Requested;
                        changed = true;
                    }

                    if (s.ScreenAdjustment.ScreenSizeCtrl.Requested != _sAspect.ScreenAdjustment.ScreenSizeCtrl.Requested)
                    {
                        s.ScreenAdjustment.ScreenSizeCtrl.Requested = _sAspect.ScreenAdjustment.ScreenSizeCtrl.Requested;
                        changed = true;
                    }

                    if (s.ScreenAdjustment.TVInfoCtrl.Requested != _sAspect.ScreenAdjustment.TVInfoCtrl.Requested)
                    {
                        s.ScreenAdjustment.TVInfoCtrl.Requested = _sAspect.ScreenAdjustment.TVInfoCtrl.Requested;
                        changed = true;
                    }

                    if (s.ScreenAdjustment.VideoMode.Requested != _sAspect.ScreenAdjustment.VideoMode.Requested)
                    {
                        s.ScreenAdjustment.VideoMode.Requested = _sAspect.ScreenAdjustment.VideoMode.Requested;
                        changed = true;
                    }

                    // The VideoModeSupported flag is copied as well, with the same change tracking
                    // as the requested values.
                    if (s.VideoModeSupported.Supported != _sAspect.VideoModeSupported.Supported)
                    {
                        s.VideoModeSupported.Supported = _sAspect.VideoModeSupported.Supported;
                        changed = true;
                    }

                    // Put runs whether or not anything above changed, so a colour-only change also
                    // counts.
                    if (ColorCorrectionController.Put(s, _sAspect))
                    {
                        changed = true;
                    }

                    if (true == changed && Previewing)
                    {
                        privateSubmitRequestedValue();
                        changed = true;
                    }
                }
            }
        }
        /// <summary>
        /// Returns a new SDeviceTV built from s, whereas DoRealGet hands out s itself.
        /// </summary>
        protected override SCCAA DoGet()
        {
            return new SDeviceTV(s);
        }
        /// <summary>
        /// Sealed, so subclasses keep this behaviour; changes made through the returned object act
        /// directly on this aspect's state.
        /// </summary>
        protected override sealed SCCAA DoRealGet()
        {
            return s;
        }
        /// <summary>
        /// NoteChange runs on s before the snapshot is taken, so the published SAspect is built
        /// from the already marked state.
        /// </summary>
        protected override void DoPreNotify()
        {
            s.NoteChange();
            SAspect = new SDeviceTV(s);
        }

        /// <summary>
        /// Writes current settings only for an enabled display: TV data through the controllers
        /// first, then colour correction.
        /// </summary>
        protected override void SubmitCurrentValue()
        {
            if (DevicePropertyState.Enabled == s.DeviceInfo.DisplayState)
            {
                privateSubmitCurrentValue();
                ColorCorrection_SubmitCurrentValue();
            }
        }

        /// <summary>
        /// Pushes requested values as temporary settings for an enabled display; colour temporary
        /// settings are included inside privateSubmitRequestedValue.
        /// </summary>
        protected override void SubmitRequestedValue()
        {
            if (DevicePropertyState.Enabled == s.DeviceInfo.DisplayState)
            {
                privateSubmitRequestedValue();
            }
        }

        /// <summary>
        /// True when the graphics caste reports at least one enabled cousin for the given adapter
        /// index; false when it reports none or the caste is not a graphics caste.
        /// NotifyeeValueUpdated uses the result to decide whether to check which adapter owns the
        /// TV, and GDEventInvokeHandler uses it as one trigger for its video-mode check.
        /// </summary>
        private bool IsMoreThanOneDesktopInTheGPU(int adapterIndex)
        {
            bool retVal = false;

            IGraphicsCaste graphicsCaste = Adapter.Caste.SCaste.ICaste as IGraphicsCaste;

            if (null != graphicsCaste)
            {
                if (graphicsCaste.GetNumberOfEnabledCousins(adapterIndex) >= 1)
                {
                    return true;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Handler for adapter value updates; snapshots not newer than the last accepted one are
        /// ignored. For a newer one it decides whether this TV belongs to the updated adapter, then
        /// under LockCCAA refreshes device state and driver values, keeps or drops pending
        /// requests, runs the one-time regional signal check and the video-mode check, and calls
        /// ChangeAndNotify.
        /// </summary>
        public void NotifyeeValueUpdated(INamed sender, SCCAA newSCCAA)
        {
            if (newSCCAA.IsNewerThan(OldSAdapter))
            {
                // Stored before the presence test, so UpdateDeviceState uses this snapshot later
                // even when this update is ignored.
                OldSAdapter = newSCCAA as SAdapter;

                bool isTVPresent = false;

                SGraphicsAdapter sGrap = newSCCAA as SGraphicsAdapter;

                // With one desktop on the GPU the TV is treated as present without looking at the
                // display list.
                if (this.IsMoreThanOneDesktopInTheGPU(sGrap.Index))
                {
                    ReadOnlyCollection<DisplayInfo> displayList = sGrap.DisplaysManagerInfo.GetAvailableDisplays();

                    for (int i = 0; i < displayList.Count; i++)
                    {
                        DisplayInfo disp = displayList[i];
                        // Only the first entry with this TV's display index decides: present if it
                        // sits on this adapter, or if it has no adapter (-1) and this adapter is
                        // first in ControllerDEMAdapterIndexList; any other adapter index ends the
                        // search with the TV absent. Example: adapter 1 with list [1, 3] claims an
                        // unassigned TV, adapter 3 does not.
                        if (disp.DisplayIndex == s.DeviceInfo.DisplayIndex)
                        {
                            if(disp.AdapterIndex == sGrap.Index)
                            {
                                isTVPresent = true;
                                break;
                            }
                            else if(disp.AdapterIndex == -1 && sGrap.DisplaysManagerInfo.ControllerDEMAdapterIndexList.Count > 0 && sGrap.Index == sGrap.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0])
                            {
                                isTVPresent = true;
                                break;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    isTVPresent = true;
                }
                

                // When the TV is not present, nothing below runs and no notification is sent.
                if (isTVPresent)
                {
                    lock (LockCCAA)
                    {
                        // Saved to tell whether this update enabled or disabled the display.
                        DevicePropertyState oldDevState = s.DeviceInfo.DisplayState;
                        UpdateDeviceState();
                        // Any image quality setting whose requested value differs from its current
                        // value counts as a pending change.
                        if (s.ImageQuality.Contrast.Requested != s.ImageQuality.Contrast.Current ||
                            s.ImageQuality.Saturation.Requested != s.ImageQuality.Saturation.Current ||
                            s.ImageQuality.FlickerRemoval.Requested != s.ImageQuality.FlickerRemoval.Current ||
                            s.ImageQuality.CompositeSharp.Requested != s.ImageQuality.CompositeSharp.Current ||
                            s.ImageQuality.VideoSharp.Requested != s.ImageQuality.VideoSharp.Current ||
                            s.ImageQuality.DotCrawl.Requested != s.ImageQuality.DotCrawl.Current)
                        {
                            HasChanges.Dirty = true;
                        }

                        // Pending preview changes are kept only if the display stayed in the same
                        // state and is enabled; then the refresh runs with bChangeT true. In every
                        // other case values are reloaded and DoCancel drops the requested values.
                        if (Previewing && HasChanges.Dirty && oldDevState == s.DeviceInfo.DisplayState && DevicePropertyState.Enabled == s.DeviceInfo.DisplayState)
                        {
                            PrivateRefresh(true, false);
                        }
                        else
                        {
                            PrivateRefresh(false, false);
                            DoCancel();
                        }

                        if (DevicePropertyState.Enabled == s.DeviceInfo.DisplayState)
                        {
                            // The static flag makes this check run once per process across all
                            // instances; if Check already did it for an enabled TV, it is skipped
                            // here.
                            if (false == bCheckedIfTVSignalChanged)
                            {
                                if (s.Format.TVSettingMode.Current.Equals(s.Format.TVSettingMode.Default) &&
                                                s.Format.TVSettingMode.Current.Equals(s.Format.TVSettingMode.Requested) &&
                                                s.Format.TVSettingMode.Current.Equals(REGIONAL))
                                {
                                    if (ChangeSignalIfMSSettingChanged(s))
                                    {
                                        DoApply();
                                    }
                                }

                                bCheckedIfTVSignalChanged = true;
                            }
                        }

                        // Video-mode flags are only checked for an enabled display, after the
                        // refresh has loaded the current signal format.
                        if (DevicePropertyState.Enabled == s.DeviceInfo.DisplayState)
                        {
                            CheckVideoMode();
                        }

                        // Runs under the lock for every accepted update in which the TV is
                        // present, whether or not anything changed here.
                        ChangeAndNotify();
                    }
                }
            }
        }

        /// <summary>
        /// Unbinds before binding, so repeated reconstruction does not leave two actions bound at
        /// once.
        /// </summary>
        private void ReRegisterGraphicsDriverEvent()
        {
            UnRegisterGraphicsDriverEvent();
            RegisterGraphicsDriverEvent();
        }

        /// <summary>
        /// Does nothing unless both the action and the event exist.
        /// </summary>
        private void UnRegisterGraphicsDriverEvent()
        {
            if (null != PrivateGDAction && null != privateGDEvent)
            {
                PrivateGDAction.Unbind(privateGDEvent);
                PrivateGDAction.Delete();
                privateGDEvent.Delete();
            }
        }

        /// <summary>
        /// Creates a new action and event on each call; the action calls GraphicsDriverEventHandler
        /// when the event fires.
        /// </summary>
        private void RegisterGraphicsDriverEvent()
        {
            PrivateGDAction = new PrivateAction(GraphicsDriverEventHandler);

            GDEventDescriptor eventDesc = new GDEventDescriptor(EventDesc);

            privateGDEvent = new PrivateEvent(eventDesc);

            PrivateGDAction.Bind(privateGDEvent);
        }

        /// <summary>
        /// Forwards the driver event through the caste component's Invoke, naming the caste
        /// instance, this adapter index and this aspect instance, so the work in
        /// GDEventInvokeHandler runs through the component. If the caste's Component is not an
        /// IComponent, the event is dropped.
        /// </summary>
        private void GraphicsDriverEventHandler(object sender, EventArgs eventArgs)
        {
            IComponent component = Adapter.Caste.Component as IComponent;
            if (null != component)
            {
                component.Invoke(false, Adapter.Caste.InstanceName, Adapter.SAdapter.Index, InstanceName, GDEventInvokeHandler, null);
            }
        }

        /// <summary>
        /// Reconciles the video-mode flags with the driver's multimedia pass-through state after a
        /// driver event. It runs only for an enabled TV whose adapter uses Extended mapping or
        /// shares the GPU with another desktop, and only when the theater-mode bits allow it. When
        /// the flags are corrected it resets requested values and notifies; exceptions are logged.
        /// </summary>
        private void GDEventInvokeHandler(object[] arguments)
        {
            try
            {
                int otmMode = -1;
                int tvMasterCoExistence = -1;
                bool tvModeSwitched = false;
                bool gotNotificationEvent = false;

                if (DevicePropertyState.Enabled == s.DeviceInfo.DisplayState)
                {
                    SAdapter saptmp = Adapter.SAdapter;
                    SGraphicsAdapter sadapter = saptmp as SGraphicsAdapter;
                    Mannerism otmMannerism = sadapter.DisplaysManagerInfo.Mapping.Control.Current.Manner;
                    // The multi-desktop test doubles as the trigger flag for the checks below.
                    gotNotificationEvent = IsMoreThanOneDesktopInTheGPU(sadapter.Index);

                    if ((otmMannerism == Mannerism.Extended) || (gotNotificationEvent == true))
                    {
                        TV2InfoStruct tv2Info = new TV2InfoStruct();

                        // A nonzero status skips all corrections and is only logged.
                        int _status = iDEMVideoTheaterModeSettings_0601.GetVideoTheaterModeInfo(s.DeviceInfo.ActualAdapterIndex, ref otmMode, ref tvMasterCoExistence);
                        if (_status == 0)
                        {
                            // Proceeds on the extended bit with several desktops, or on the clone
                            // bit with Extended mapping. Example: otmMode 1 with Extended mapping
                            // passes; otmMode 2 with one desktop fails, since the extended bit
                            // needs gotNotificationEvent and the clone bit is clear.
                            if (((otmMode & OTMExtended) == OTMExtended &&
                                (gotNotificationEvent == true)) ||
                                ((otmMode & OTMClone) == OTMClone && otmMannerism == Mannerism.Extended))
                            {
                                // At a resolution where video mode can work, the driver's
                                // pass-through state wins over the request: on but not requested
                                // sets current true and hides the option; off but requested sets
                                // current false and offers the option.
                                if (CheckIfVideoModeSupportedRes())
                                {
                                    _status = iDEMDeviceTV2Settings.GetTV2DisplayDataAndInfo(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, ref tv2Info);
                                    if (tv2Info.MultimediaPassThru.CurrentValue == true &&
                                        s.ScreenAdjustment.VideoMode.Requested == false)
                                    {
                                        VideoMode_Current.SetValue(tv2Info.MultimediaPassThru.CurrentValue);
                                        s.VideoModeSupported.Supported = false;
                                        tvModeSwitched = true;
                                    }
                                    if (tv2Info.MultimediaPassThru.CurrentValue == false
                                            && s.ScreenAdjustment.VideoMode.Requested == true)
                                    {
                                        VideoMode_Current.SetValue(tv2Info.MultimediaPassThru.CurrentValue);
                                        s.VideoModeSupported.Supported = true;
                                        tvModeSwitched = true;
                                    }
                                }
                                else
                                {
                                    // At other resolutions only a requested video mode that the
                                    // driver reports as off is corrected, and the option is
                                    // hidden.
                                    if (s.ScreenAdjustment.VideoMode.Requested == true)
                                    {
                                        _status = iDEMDeviceTV2Settings.GetTV2DisplayDataAndInfo(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, ref tv2Info);
                                        if (tv2Info.MultimediaPassThru.CurrentValue == false)
                                        {
                                            VideoMode_Current.SetValue(tv2Info.MultimediaPassThru.CurrentValue);
                                            s.VideoModeSupported.Supported = false;
                                            tvModeSwitched = true;
                                        }
                                    }
                                }

                                // DoCancel resets requested values to the corrected current ones
                                // before listeners are notified.
                                if (tvModeSwitched)
                                {
                                    DoCancel();
                                    ChangeAndNotify();
                                }
                            }
                        }
                        else
                        {
                            LogMessages.LogError("DEM call 'GetVideoTheaterModeInfo' failed!!!");
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        private void ColorCorrection_SubmitCurrentValue()
        {
            this.ColorCorrectionController.SubmitCurrentValue(s);
        }

        /// <summary>
        /// Writes current values: each controller gets Preview in ApplyCurrent mode, then each
        /// controller's Apply fills one shared TV2InfoStruct. The struct reaches the driver only if
        /// some controller reports a change, a driver exists and the display is enabled. Errors are
        /// logged, not thrown.
        /// </summary>
        private void privateSubmitCurrentValue()
        {
            bool changed = false;
            int oldVideoFormat = shareWithCousins.TVInfo.VideoFormat.CurrentValue;
            try
            {
                applyMode = ApplyMode.ApplyCurrent;

                foreach (IDeviceTVSettingsController controller in controllers)
                {
                    controller.Preview(applyMode);
                }

                int status = -1;
                TV2InfoStruct tv2Info = new TV2InfoStruct();

                foreach (IDeviceTVSettingsController controller in controllers)
                {
                    // The |= operator does not short-circuit, so every controller's Apply runs and
                    // adds its part to tv2Info even after an earlier one reports a change.
                    changed |= controller.Apply(s, ref tv2Info);
                }

                if (changed)
                {
                    if (!NullDriver && DevicePropertyState.Enabled == s.DeviceInfo.DisplayState)
                    {
                        status = iDEMDeviceTV2Settings.SetTV2DisplayDataAndInfo(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, tv2Info);
                        if (status != 0)
                        {
                            // an issue with the next line of code is that there is no guarantee that device will be connected when the code is executed.
                            // it means that after an resolution change it is possible for the IGraphicsAdapter.RequestModeSwitchLater method to be unavailable.
                            if (tv2Info.VideoFormat.Adjustable == true)
                            {
                                // A failed write of an adjustable video format asks the adapter
                                // for a later mode switch before the error is logged.
                                iGraphicsAdapter.RequestModeSwitchLater();
                            }
                            LogMessages.LogError("Unable to apply TV Data");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        private void ColorCorrection_SubmitRequestedValue()
        {
            this.ColorCorrectionController.ApplyTempSettings(s);
        }

        /// <summary>
        /// Same pattern as the current-value path but in ApplyTemporary mode through
        /// ApplyTempSettings, plus colour temporary settings; the struct is written whenever a
        /// driver exists and the display is enabled, even when nothing changed.
        /// </summary>
        private void privateSubmitRequestedValue()
        {
            try
            {
                applyMode = ApplyMode.ApplyTemporary;

                foreach (IDeviceTVSettingsController controller in controllers)
                {
                    controller.Preview(applyMode);
                }

                TV2InfoStruct tv2Info = new TV2InfoStruct();

                foreach (IDeviceTVSettingsController controller in controllers)
                {
                    controller.ApplyTempSettings(s, ref tv2Info);
                }

                // Colour temporary settings go out before the TV struct is written.
                ColorCorrection_SubmitRequestedValue();

                if (!NullDriver && DevicePropertyState.Enabled == s.DeviceInfo.DisplayState)
                {
                    int status = -1;
                    status = iDEMDeviceTV2Settings.SetTV2DisplayDataAndInfo(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, tv2Info);
                    if (status != 0)
                    {
                        LogMessages.LogError("Unable to apply TV Data");
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Keeps VideoModeSupported and the requested video mode consistent with the current
        /// resolution and signal format. At a suitable resolution a hidden, unrequested option is
        /// offered again; at other resolutions it is hidden and any request is cleared. Changes are
        /// marked dirty and applied with DoApply, except before the first DoCancel.
        /// </summary>
        private void CheckVideoMode()
        {
            bool changed = false;

            try
            {
                if (CheckIfVideoModeSupportedRes())
                {
                    // A hidden option that is already requested is left as it is here.
                    if (false == s.VideoModeSupported.Supported &&
                        false == s.ScreenAdjustment.VideoMode.Requested)
                    {
                        s.VideoModeSupported.Supported = true;
                        changed = true;
                    }
                }
                else
                {
                    if (true == s.VideoModeSupported.Supported)
                    {
                        s.VideoModeSupported.Supported = false;
                        changed = true;
                    }
                    if (true == s.ScreenAdjustment.VideoMode.Requested)
                    {
                        s.ScreenAdjustment.VideoMode.Requested = false;
                        changed = true;
                    }
                }
                // Not before the first Cancel: until then the requested values are not the TV's yet.
                if (changed && !firstReset)
                {
                    HasChanges.Dirty = true;
                    DoApply();
                }

            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Looks only at the first mode ADL returns for the actual adapter, and at the current
        /// signal format. 640x480 accepts twelve formats, 720x480 accepts formats 1, 2 and 4, and
        /// 720x576 accepts nine; any other resolution, or an empty mode list as on the null driver,
        /// gives false. Example: 720x576 with format 8 gives true, 720x480 with format 8 gives
        /// false.
        /// </summary>
        private bool CheckIfVideoModeSupportedRes()
        {
            bool retVal = false;

            List<ADLMode> ADLModeArray = new List<ADLMode>();
            try
            {
                if (!NullDriver)
                {
                    GetADLModeArray(s.DeviceInfo.ActualAdapterIndex, ref ADLModeArray);
                }

                int x = 0;
                int y = 0;
                // With no modes, x and y stay 0, which matches none of the resolutions below.
                if (ADLModeArray.Count > 0)
                {
                    x = ADLModeArray[0].XRes;
                    y = ADLModeArray[0].YRes;
                }

                int signalFormat = s.Format.SignalFormat.Current;

                if (x == 640 && y == 480)
                {
                    if (signalFormat == 1 || signalFormat == 2 || signalFormat == 4 || signalFormat == 8 || signalFormat == 32 || signalFormat == 64 || signalFormat == 128 ||
                        signalFormat == 256 || signalFormat == 512 || signalFormat == 1024 || signalFormat == 2048 || signalFormat == 8192)
                    {
                        retVal = true;
                    }
                }
                if (x == 720 && y == 480)
                {
                    if (signalFormat == 1 || signalFormat == 2 || signalFormat == 4)
                    {
                        retVal = true;
                    }
                }
                if (x == 720 && y == 576)
                {
                    if (signalFormat == 8 || signalFormat == 32 || signalFormat == 64 || signalFormat == 128 || signalFormat == 256 ||
                        signalFormat == 512 || signalFormat == 1024 || signalFormat == 2048 || signalFormat == 8192)
                    {
                        retVal = true;
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return retVal;
        }

        /// <summary>
        /// Builds the single AspectSetting in aL for the driver Get: the aspect name, then a list
        /// of NUM_FEATURES slots filled with each controller's features in Controllers order and
        /// the colour feature in the next free slot. Each slot must end with a PropertyList;
        /// otherwise an error is logged and the thrown exception is caught here, so PrivateRefresh
        /// still goes on to call Get.
        /// </summary>
        private void Make()
        {
            try
            {
                this.aL[0].Name = SDeviceTV.AspectName;

                FeatureSetting[] featureList = new FeatureSetting[NUM_FEATURES];
                this.aL[0].FeatureList = featureList;

                int g = 0;

                foreach (IDeviceTVSettingsController controller in controllers)
                {
                    FeatureSetting[] tmp = controller.Make(s);
                    for (int m = 0; m < tmp.Length; m++)
                    {
                        // Features beyond NUM_FEATURES returned by the controllers are not placed
                        // in the list.
                        if (g < NUM_FEATURES)
                        {
                            featureList[g] = tmp[m];
                            ++g;
                        }
                    }
                }

                // When the controllers return six features in total, g is 6 here and colour
                // correction takes the seventh and last slot.
                featureList[g] = ColorCorrectionController.Make(s);

                for (int k = 0; k < NUM_FEATURES; k++)
                {
                    if (null == featureList[k].PropertyList)
                    {
                        String error = "Error: not processing all " + NUM_FEATURES + " features - stopped at " + k;
                        LogMessages.LogError(error);
                        throw new Exception(error);
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Restores factory values for an enabled display with a driver. DoCancel runs first so
        /// requested values equal current ones, then each controller and the colour controller
        /// apply factory values to s. If that made changes, they are previewed while Previewing and
        /// then applied.
        /// </summary>
        protected override void DoFactory()
        {
            if (DevicePropertyState.Enabled == s.DeviceInfo.DisplayState && !NullDriver)
            {
                DoCancel();

                if (null != s)
                {
                    foreach (IDeviceTVSettingsController controller in controllers)
                    {
                        controller.Factory(s);
                    }

                    ColorCorrectionController.Factory(s);

                    if (MadeChanges)
                    {
                        if (Previewing)
                        {
                            privateSubmitRequestedValue();
                        }

                        DoApply();
                    }
                }
            }
        }

        /// <summary>
        /// Applies requested values for an enabled display with a driver: the controllers fill one
        /// TV2InfoStruct and the colour controller applies its own values. After any change, values
        /// are reloaded and DoCancel sets requested values to what the driver reports, so s shows
        /// the settings that took effect. A colour change also sets HasChanges dirty.
        /// </summary>
        protected override void DoApply()
        {
            try
            {
                if (DevicePropertyState.Enabled == s.DeviceInfo.DisplayState && !NullDriver)
                {
                    bool changed = false;
                    int status = -1;
                    bool changedColor = false;
                    TV2InfoStruct tv2Info = new TV2InfoStruct();

                    foreach (IDeviceTVSettingsController controller in controllers)
                    {
                        changed |= controller.Apply(s, ref tv2Info);
                    }

                    // Colour values are applied by their controller directly, independent of the
                    // TV struct written below.
                    if (ColorCorrectionController.Apply(s))
                    {
                        changedColor = true;
                    }

                    if (changed && !NullDriver)
                    {
                        status = iDEMDeviceTV2Settings.SetTV2DisplayDataAndInfo(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, tv2Info);
                        if (status != 0)
                        {
                            // an issue with the next line of code is that there is no guarantee that device will be connected when the code is executed.
                            // it means that after an resolution change it is possible for the IGraphicsAdapter.RequestModeSwitchLater method to be unavailable.
                            if (tv2Info.VideoFormat.Adjustable == true)
                            {
                                iGraphicsAdapter.RequestModeSwitchLater();
                            }
                            LogMessages.LogError("Unable to apply TV Data");
                        }
                    }

                    // The reload runs before the dirty flag is set, so the DoCancel inside it
                    // cannot clear the flag set for a colour change.
                    if (changed || changedColor)
                    {
                        PrivateRefresh(false, false);
                        DoCancel();
                    }

                    if (changedColor)
                    {
                        HasChanges.Dirty = true;
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }
        /// <summary>
        /// Drops requested values for an enabled display with a driver. Each controller resets s
        /// and then writes its temporary settings into one TV2InfoStruct, so the struct holds the
        /// reset values. While Previewing with changes made, the driver receives that struct and
        /// the current colour values, undoing the preview. The first run on an enabled display also
        /// clears firstReset.
        /// </summary>
        protected override void DoCancel()
        {
            if (DevicePropertyState.Enabled == s.DeviceInfo.DisplayState && !NullDriver)
            {
                int status = -1;

                try
                {
                    TV2InfoStruct tv2Info = new TV2InfoStruct();

                    foreach (IDeviceTVSettingsController controller in controllers)
                    {
                        controller.Reset(s);
                        controller.ApplyTempSettings(s, ref tv2Info);
                    }

                    // The current colour values are rewritten only when Reset reports a change,
                    // changes were made and Previewing is on.
                    if (ColorCorrectionController.Reset(s))
                    {
                        if (MadeChanges)
                        {
                            if (Previewing)
                            {
                                ColorCorrection_SubmitCurrentValue();
                            }
                        }
                    }

                    if (!NullDriver)
                    {
                        if (MadeChanges)
                        {
                            if (Previewing)
                            {
                                status = iDEMDeviceTV2Settings.SetTV2DisplayDataAndInfo(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, tv2Info);
                                if (status != 0)
                                {
                                    LogMessages.LogError("Unable to apply TV Data");
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    LogMessages.Exception(e);
                }


                // Outside the try, so firstReset is cleared even when the reset throws.
                if (firstReset)
                {
                    firstReset = false;
                }
            }
        }
        /// <summary>
        /// Reads driver values into s. With refreshDeviceInfo the device state is updated first, so
        /// a newly enabled or disabled display is taken into account. With a driver and an enabled
        /// display, the TV data is read once and handed to every controller; a failed read skips
        /// only the controllers, while colour Parse and CheckVideoMode still run. With the null
        /// driver only the colour controller parses and resets. A disabled display with a driver
        /// parses nothing.
        /// </summary>
        private void Parse(bool bChangeT, bool refreshDeviceInfo)
        {
            try
            {
                if (refreshDeviceInfo)
                {
                    UpdateDeviceState();
                }

                if (!NullDriver)
                {
                    if (DevicePropertyState.Enabled == s.DeviceInfo.DisplayState)
                    {
                        TV2InfoStruct tv2Info = new TV2InfoStruct();

                        int status = iDEMDeviceTV2Settings.GetTV2DisplayDataAndInfo(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, ref tv2Info);
                        if (status == 0)
                        {
                            foreach (IDeviceTVSettingsController controller in controllers)
                            {
                                controller.Parse(s, tv2Info, bChangeT);
                            }
                        }
                        else
                        {
                            LogMessages.LogError("Error while loading TV Info Data from DEM!!!");
                        }

                        ColorCorrectionController.Parse(s);
                        CheckVideoMode();
                    }
                }
                else
                {
                    ColorCorrectionController.Parse(s);
                    ColorCorrectionController.Reset(s);
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }
        /// <summary>
        /// Rebuilds DeviceInfo for this display index from the last accepted adapter snapshot. It
        /// starts Disabled with adapter and controller index -1; the first matching entry sets both
        /// indices and enables the display when its status is true and it has an adapter. s changes
        /// and HasUpdated is set only when the result differs. Example: an entry with status true
        /// and adapter index -1 gives Disabled with ActualAdapterIndex -1.
        /// </summary>
        private void UpdateDeviceState()
        {
            SGraphicsAdapter sGrap = OldSAdapter as SGraphicsAdapter;
            DeviceInfo deviceInfo = new DeviceInfo();
            deviceInfo.DisplayIndex = s.DeviceInfo.DisplayIndex;
            deviceInfo.DisplayState = DevicePropertyState.Disabled;
            deviceInfo.ControllerIndex = -1;
            deviceInfo.ActualAdapterIndex = -1;
            ReadOnlyCollection<DisplayInfo> displayList = sGrap.DisplaysManagerInfo.GetAvailableDisplays();
            foreach (DisplayInfo disp in displayList)
            {
                if (disp.DisplayIndex == deviceInfo.DisplayIndex)
                {
                    if (disp.DisplayStatus == true && disp.AdapterIndex != -1)
                    {
                        deviceInfo.DisplayState = DevicePropertyState.Enabled;
                    }
                    deviceInfo.ActualAdapterIndex = disp.AdapterIndex;
                    deviceInfo.ControllerIndex = disp.ControllerIndex;
                    break;
                }
            }

            // With an unchanged result neither s nor the dirty flag is touched, so repeated
            // updates do not report changes.
            if (!s.DeviceInfo.Equals(deviceInfo))
            {
                s.DeviceInfo.CloneInfo(deviceInfo);
                HasUpdated.Dirty = true;
            }
        }

        /// <summary>
        /// Fills the list with every display mode ADL reports for the adapter, asking with display
        /// index -1. The buffer holds numModes ADLMode structures back to back. A failed ADL call
        /// is logged and leaves the list empty; a marshalling error keeps the entries read so far.
        /// The buffer is passed to ADL_Main_Memory_Free whichever path is taken.
        /// </summary>
        private void GetADLModeArray(int adapterIndex, ref List<ADLMode> ADLModeArray)
        {
            IntPtr modeBuffer = IntPtr.Zero;
            int numModes = 0;
            int perOSDisplayIndex = -1;
            int result = -1;
            try
            {
                perOSDisplayIndex = -1;

                result = ADL.ADL.ADL_Display_Modes_Get(adapterIndex, perOSDisplayIndex, ref numModes, out modeBuffer);
                if (0 == result)
                {
                    try
                    {
                        for (int i = 0; i < numModes; i++)
                        {
                            ADLMode pADLMode = new ADLMode();
                            // Entry i starts i times the structure size past the buffer start; for
                            // example, the third mode is read at the buffer address plus twice
                            // Marshal.SizeOf(ADLMode).
                            pADLMode = (ADLMode)Marshal.PtrToStructure(new IntPtr(modeBuffer.ToInt64() + (i * Marshal.SizeOf(pADLMode))), pADLMode.GetType());
                            ADLModeArray.Add(pADLMode);
                        }
                    }
                    catch
                    {
                        LogMessages.LogError("FAILED:Marshal.PtrToStructure Exception");
                    }
                }
                else
                {
                    LogMessages.LogError(" FAILED:ADL_Display_Modes_Get with status:" + result + "For Adapter Index :" + adapterIndex.ToString());

                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            finally
            {
                ADL.ADL.ADL_Main_Memory_Free(modeBuffer);
            }
        }
    }
}
