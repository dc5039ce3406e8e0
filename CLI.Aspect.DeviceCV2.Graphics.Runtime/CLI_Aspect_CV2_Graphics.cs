/*
 * Defines two internal holder types with no behaviour beyond construction. SettingsControllerArgs
 * gathers adapter, caste and driver-settings interface references alongside current, default,
 * range and usability values for colour and format settings, plus a prefix array fixed at
 * construction. ModeInfo_LIST wraps a fixed-size ModeInfo array. Callers fill and read the fields
 * directly.
 */
using System;
using Microsoft.Win32;

using VELVIVEX;
using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Runtime;
using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;
using VELVIVEX.LOG.Foundation;

using VELVIVEX.DEM.Graphics;

namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Runtime
{
    #region SettingsControllerArgs class
    internal sealed class SettingsControllerArgs
    {
        /// <summary>
        /// These four interface references are left null by the constructor, so they must be
        /// assigned before any code dereferences them.
        /// </summary>
        internal IGraphicsAdapter iGraphicsAdapter;
        internal IGraphicsCaste iGraphicsCaste;
        internal IDEMDriverSettings_0601 iDEMDriverSettings;
        internal IDEMDeviceComponentVideoSettings_0601 iDEMDeviceComponentVideoSettings;
        internal IDEMDeviceCommonSettings_0601 iDEMDeviceCommonSettings;
        internal IDEMDeviceCommon2Settings_0601 iDEMDeviceCommon2Settings;
        /// <summary>
        /// Hue, saturation and temperature each use the same six fields: current, default, maximum,
        /// minimum, step and an adjustable flag.
        /// </summary>
        internal Secured<int, Value_int> Hue_Current;
        internal Secured<int, Value_int> Hue_Default;
        internal Secured<int, Value_int> Hue_MaxValue;
        internal Secured<int, Value_int> Hue_MinValue;
        internal Secured<int, Value_int> Hue_Step;
        internal Secured<bool, Value_bool> Hue_Adjustable;
        internal Secured<int, Value_int> Saturation_Current;
        internal Secured<int, Value_int> Saturation_Default;
        internal Secured<int, Value_int> Saturation_MaxValue;
        internal Secured<int, Value_int> Saturation_MinValue;
        internal Secured<int, Value_int> Saturation_Step;
        internal Secured<bool, Value_bool> Saturation_Adjustable;
        internal Secured<int, Value_int> Temperature_Current;
        internal Secured<int, Value_int> Temperature_Default;
        internal Secured<int, Value_int> Temperature_MaxValue;
        internal Secured<int, Value_int> Temperature_MinValue;
        internal Secured<int, Value_int> Temperature_Step;
        internal Secured<bool, Value_bool> Temperature_Adjustable;
        internal Secured<Usability, Value_Usability> UsabilityColorCorrection;
        /// <summary>
        /// The remaining settings follow a current/default pattern, and each group is paired with
        /// its own usability field.
        /// </summary>
        internal _CustomFormatsList_ CustomFormatsList_Current;
        internal _CustomFormatsList_ CustomFormatsList_Default;
        internal _Usability_ UsabilityCustomFormatsList;
        internal _FormatsInfo_ CustomSetting_Current;
        internal _FormatsInfo_ CustomSetting_Default;
        internal _FormatsInfo_ OptimizedCustomSetting_Current;
        internal _FormatsInfo_ OptimizedCustomSetting_Default;
        internal _Usability_ UsabilityFormatsSetting;
        internal _JapaneseFormats_ JapaneseCustomSetting_Current;
        internal _JapaneseFormats_ JapaneseCustomSetting_Default;
        internal _JapaneseFormats_ OptimizedJapaneseCustomSetting_Current;
        internal _JapaneseFormats_ OptimizedJapaneseCustomSetting_Default;
        internal _Usability_ UsabilityJapaneseSetting;
        internal _bool_ CenterTimingSupport_Current;
        internal _bool_ CenterTimingSupport_Default;
        internal _Usability_ UsabilityCenterTimingSupport;
        internal _bool_ UseCustomSetting_Current;
        internal _bool_ UseCustomSetting_Default;
        internal _Usability_ UsabilityUseCustomSetting;
        /// <summary>
        /// Readonly fixes only the array reference, so elements can still be replaced after
        /// construction.
        /// </summary>
        internal readonly String[] RegistryPrefixes;
        internal SettingsControllerArgs(String _RegistryPrefixes)
        {
            // The single argument becomes a one-element array, so a null argument gives an array
            // holding one null entry rather than a null array.
            RegistryPrefixes = new String[1];
            RegistryPrefixes[0] = _RegistryPrefixes;
        }
    }
    #endregion

    #region ModeInfo class
    internal class ModeInfo_LIST
    {
        //base 0 array
        public ModeInfo[] list;
        public ModeInfo_LIST(int size) {
            // The size fixes the capacity, and every slot starts null until filled. A size of 0
            // gives an empty list, while a negative size throws OverflowException.
            list = new ModeInfo[size];
        }
    }
    #endregion

}
