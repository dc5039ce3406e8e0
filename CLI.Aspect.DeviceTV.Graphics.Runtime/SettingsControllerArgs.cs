/*
 * Carries the inputs for a TV-output settings controller and holds no logic beyond its
 * constructor. Public fields hold references to graphics adapter, caste and several DEM settings
 * interfaces, plus a nullDriver flag. Internal fields hold each picture or format setting as
 * Secured wrappers, grouped per feature. The registry prefix array is built once in the
 * constructor. Every other field keeps its type's default value until some caller assigns it, so
 * readers must not assume any group has been filled.
 */
using VELVIVEX;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;
using VELVIVEX.DEM.Graphics;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Runtime
{
    #region Args
    /// <summary>
    /// Arguments supplied to the SettingsController.
    /// </summary>
    public class SettingsControllerArgs
    {
        #region DEM

        /// <summary>
        /// None of these public references is set by the constructor, so each stays null until a
        /// caller assigns it.
        /// </summary>
        public IGraphicsAdapter iGraphicsAdapter;
        public IGraphicsCaste iGraphicsCaste;
        public IDEMDriverSettings_0601 iDEMDriverSettings;
        public IDEMDeviceTVSettings_0601 iDEMDeviceTVSettings;
        public IDEMDeviceTV2Settings_0601 iDEMDeviceTV2Settings;
        public IDEMDeviceCommon2Settings_0601 iDEMDeviceCommon2Settings;
        /// <summary>
        /// The Common3 settings are held in two fields, one per interface suffix; each must be
        /// assigned on its own and neither is derived from the other.
        /// </summary>
        public IDEMDeviceCommon3Settings_0601 iDEMDeviceCommon3Settings;
        public IDEMDeviceCommon3Settings_0706 iDEMDeviceCommon3Settings_0706;
        /// <summary>
        /// Defaults to false unless a caller sets it.
        /// </summary>
        public bool nullDriver;

        #endregion

        /// <summary>
        /// Ctor.
        /// </summary>
        public SettingsControllerArgs(
            string RegistryPrefixes_)
        {
            // The single prefix argument is wrapped in a one-element array. A null argument is
            // stored as-is, which gives an array whose only element is null. Because the field is
            // readonly, this is the only place the array reference can be set, though its element
            // can still be overwritten later.
            this.RegistryPrefixes = new string[1];
            this.RegistryPrefixes[0] = RegistryPrefixes_;
        }

        #region Contrast

        /// <summary>
        /// Each numeric picture group pairs a Current and a Default value with MaxValue, MinValue,
        /// Step and an Adjustable flag. Being internal, these can only be assigned from the same
        /// assembly.
        /// </summary>
        internal Secured<int, Value_int> Contrast_Current;
        internal Secured<int, Value_int> Contrast_Default;

        internal Secured<int, Value_int> ContrastMaxValue;
        internal Secured<int, Value_int> ContrastMinValue;
        internal Secured<int, Value_int> ContrastStep;
        internal Secured<bool, Value_bool> ContrastAdjustable;

        #endregion

        #region Saturation

        /// <summary>
        /// Saturation names its range fields with underscores (SaturationImageQuality_MaxValue),
        /// while Contrast does not (ContrastMaxValue). Any code that touches both groups must use
        /// each spelling exactly as written.
        /// </summary>
        internal Secured<int, Value_int> SaturationImageQuality_Current;
        internal Secured<int, Value_int> SaturationImageQuality_Default;

        internal Secured<int, Value_int> SaturationImageQuality_MaxValue;
        internal Secured<int, Value_int> SaturationImageQuality_MinValue;
        internal Secured<int, Value_int> SaturationImageQuality_Step;
        internal Secured<bool, Value_bool> SaturationImageQuality_Adjustable;

        #endregion

        #region FlickerRemoval

        internal Secured<int, Value_int> FlickerRemoval_Current;
        internal Secured<int, Value_int> FlickerRemoval_Default;

        internal Secured<int, Value_int> FlickerRemovalMaxValue;
        internal Secured<int, Value_int> FlickerRemovalMinValue;
        internal Secured<int, Value_int> FlickerRemovalStep;
        internal Secured<bool, Value_bool> FlickerRemovalAdjustable;

        #endregion

        #region CompositeSharp

        internal Secured<int, Value_int> CompositeSharp_Current;
        internal Secured<int, Value_int> CompositeSharp_Default;

        internal Secured<int, Value_int> CompositeSharpMaxValue;
        internal Secured<int, Value_int> CompositeSharpMinValue;
        internal Secured<int, Value_int> CompositeSharpStep;
        internal Secured<bool, Value_bool> CompositeSharpAdjustable;

        #endregion

        #region VideoSharp

        internal Secured<int, Value_int> VideoSharp_Current;
        internal Secured<int, Value_int> VideoSharp_Default;

        internal Secured<int, Value_int> VideoSharpMaxValue;
        internal Secured<int, Value_int> VideoSharpMinValue;
        internal Secured<int, Value_int> VideoSharpStep;
        internal Secured<bool, Value_bool> VideoSharpAdjustable;

        #endregion

        #region DotCrawl

        internal Secured<int, Value_int> DotCrawl_Current;
        internal Secured<int, Value_int> DotCrawl_Default;

        internal Secured<int, Value_int> DotCrawlMaxValue;
        internal Secured<int, Value_int> DotCrawlMinValue;
        internal Secured<int, Value_int> DotCrawlStep;
        internal Secured<bool, Value_bool> DotCrawlAdjustable;

        #endregion

        #region UsabilityImageQuality

        /// <summary>
        /// The image-quality groups above get one Usability value here instead of one per group.
        /// </summary>
        internal Secured<Usability, Value_Usability> UsabilityImageQuality;

        #endregion

        #region CountryFormat

        internal Secured<int, Value_int> CountryFormat_Current;
        internal Secured<int, Value_int> CountryFormat_Default;

        /// <summary>
        /// The format groups carry a PageRestrictedValue in place of the min, max and step range
        /// fields that the picture groups use.
        /// </summary>
        internal Secured<int, Value_int> CountryPageRestrictedValue;

        #endregion

        #region SelectionFormat

        internal Secured<int, Value_int> SelectionFormat_Current;
        internal Secured<int, Value_int> SelectionFormat_Default;

        internal Secured<int, Value_int> SelectionPageRestrictedValue;

        #endregion

        #region SignalFormat

        internal Secured<int, Value_int> SignalFormat_Current;
        internal Secured<int, Value_int> SignalFormat_Default;

        internal Secured<int, Value_int> SignalPageRestrictedValue;

        #endregion

        #region SettingMode

        /// <summary>
        /// The setting mode is string-valued and has no range or usability field of its own.
        /// </summary>
        internal Secured<string, Value_string> SettingMode_Current;
        internal Secured<string, Value_string> SettingMode_Default;

        #endregion

        #region TVInfoFormat

        internal Secured<TVInfoFormat, Value_TVInfoFormat> TVInfoFormat_Current;
        internal Secured<TVInfoFormat, Value_TVInfoFormat> TVInfoFormat_Default;

        /// <summary>
        /// This single usability value sits between the TVInfoFormat pair and the TVInfo pair in
        /// the same region.
        /// </summary>
        internal Secured<Usability, Value_Usability> UsabilityFormat;

        internal Secured<TVInfo, Value_TVInfo> TVInfo_Current;
        internal Secured<TVInfo, Value_TVInfo> TVInfo_Default;

        #endregion

        #region ScreenAdjustment

        /// <summary>
        /// Screen adjustment holds five Current/Default pairs: two positions, size, video mode and
        /// overscan. All five share the one UsabilityScreenAdjustment field below.
        /// </summary>
        internal Secured<ScreenPosition1, Value_ScreenPosition1> ScreenPosition1_Current;
        internal Secured<ScreenPosition1, Value_ScreenPosition1> ScreenPosition1_Default;

        internal Secured<ScreenPosition2, Value_ScreenPosition2> ScreenPosition2_Current;
        internal Secured<ScreenPosition2, Value_ScreenPosition2> ScreenPosition2_Default;

        internal Secured<ScreenSize, Value_ScreenSize> ScreenSize_Current;
        internal Secured<ScreenSize, Value_ScreenSize> ScreenSize_Default;

        internal Secured<bool, Value_bool> VideoMode_Current;
        internal Secured<bool, Value_bool> VideoMode_Default;

        internal Secured<ScreenOverscan, Value_ScreenOverscan> ScreenOverscan_Current;
        internal Secured<ScreenOverscan, Value_ScreenOverscan> ScreenOverscan_Default;

        internal Secured<Usability, Value_Usability> UsabilityScreenAdjustment;

        #endregion

        #region UnderscanScaling

        /// <summary>
        /// UnderscanScaling keeps its own usability field, separate from the screen adjustment
        /// group.
        /// </summary>
        internal Secured<UnderscanScaling, Value_UnderscanScaling> UnderscanScaling_Current;
        internal Secured<UnderscanScaling, Value_UnderscanScaling> UnderscanScaling_Default;

        internal Secured<Usability, Value_Usability> UsabilityUnderscanScaling;

        #endregion

        #region AutomaticSettings

        /// <summary>
        /// AutomaticSettings stores a plain on/off state as a Current/Default pair with its own
        /// usability field.
        /// </summary>
        internal Secured<bool, Value_bool> AutomaticSettings_Current;
        internal Secured<bool, Value_bool> AutomaticSettings_Default;

        internal Secured<Usability, Value_Usability> UsabilityAutomaticSettings;

        #endregion

        #region Paths

        /// <summary>
        /// Set only in the constructor, and it holds exactly one entry at that point.
        /// </summary>
        public readonly string[] RegistryPrefixes;

        #endregion
    }
    #endregion
}
