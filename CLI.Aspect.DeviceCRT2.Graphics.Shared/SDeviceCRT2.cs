/*
 * Builds the CRT aspect of one display. Each constructor first lets SDeviceProperty2 set the name,
 * the device info and the hue, saturation and temperature holders. It then creates the six monitor
 * features and lists them in Features, followed by the inherited ColourCorrection. The first
 * constructor makes fresh holders for a display, the second takes the device info, driver flag and
 * monitor features from a cousin, and the third copies an existing aspect. Each holder a
 * constructor creates reaches the caller through an out parameter, so the caller can reach values
 * the fields only expose through their features.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceCRT2.Graphics.Shared
{
    /// <summary>
    /// The second-generation CRT monitor aspect of one display (no part of the tree declares it): the
    /// monitor's features as the first generation keeps them (DeviceCRT.Graphics.Shared) and the base's
    /// colour correction. Each display has its own instance, named AspectName + "." + display index.
    /// </summary>
    [Serializable]
    public sealed class SDeviceCRT2 : SDeviceProperty2
    {
        /// <summary>
        /// The base name is this prefix, a dot and the display index, so an aspect built for
        /// display 2 is named "DeviceCRT2.2".
        /// </summary>
        public static readonly string AspectName = "DeviceCRT2";

        /// <summary>
        /// All six are readonly and set exactly once by every constructor, always before Features
        /// is built from them. A feature added here must also be added to all three Features
        /// arrays.
        /// </summary>
        public readonly MonitorInfo_Feature MonitorInfoText;
        public readonly MonitorAttr_Feature MonitorAttrControls;
        public readonly ScreenPosition_Feature ScreenPositionControls;
        public readonly ScreenSize_Feature ScreenSizeControls;
        public readonly Sync_Feature SyncControls;
        public readonly TroubleShoot_Feature TroubleShootControls;

        /// <summary>
        /// A new aspect for the display in info; every value holder is made here and handed back.
        /// </summary>
        public SDeviceCRT2(IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect,
            out Secured<MonitorInfo, Value_MonitorInfo> monitorInfo_Current, out Secured<MonitorInfo, Value_MonitorInfo> monitorInfo_Default, out Secured<Usability, Value_Usability> usabilityMonitorInfo,
            out Secured<MonitorAttr, Value_MonitorAttr> monitorAttr_Current, out Secured<MonitorAttr, Value_MonitorAttr> monitorAttr_Default, out Secured<Usability, Value_Usability> usabilityMonitorAttr,
            out Secured<ScreenPosition, Value_ScreenPosition> screenPosition_Current, out Secured<ScreenPosition, Value_ScreenPosition> screenPosition_Default, out Secured<Usability, Value_Usability> usabilityScreenPosition,
            out Secured<ScreenSize, Value_ScreenSize> screenSize_Current, out Secured<ScreenSize, Value_ScreenSize> screenSize_Default, out Secured<Usability, Value_Usability> usabilityScreenSize,
            out Secured<Sync, Value_Sync> sync_Current, out Secured<Sync, Value_Sync> sync_Default, out Secured<Usability, Value_Usability> usabilitySync,
            out Secured<TroubleShoot, Value_TroubleShoot> troubleShoot_Current, out Secured<TroubleShoot, Value_TroubleShoot> troubleShoot_Default, out Secured<Usability, Value_Usability> usabilityTroubleShoot,
            out Secured<int, Value_int> hue_Current, out Secured<int, Value_int> hue_Default, out Secured<int, Value_int> hue_MaxValue,
            out Secured<int, Value_int> hue_MinValue, out Secured<int, Value_int> hue_Step, out Secured<bool, Value_bool> hue_Adjustable,
            out Secured<int, Value_int> saturation_Current, out Secured<int, Value_int> saturation_Default, out Secured<int, Value_int> saturation_MaxValue,
            out Secured<int, Value_int> saturation_MinValue, out Secured<int, Value_int> saturation_Step, out Secured<bool, Value_bool> saturation_Adjustable,
            out Secured<int, Value_int> temperature_Current, out Secured<int, Value_int> temperature_Default, out Secured<int, Value_int> temperature_MaxValue,
            out Secured<int, Value_int> temperature_MinValue, out Secured<int, Value_int> temperature_Step, out Secured<bool, Value_bool> temperature_Adjustable,
            out Secured<Usability, Value_Usability> usabilityColourCorrection,
            out Tracking hasChanges, out Tracking hasUpdated, bool nulldriver, SDeviceInfo info)
            : base(AspectName + "." + info.DisplayIndex, iAspect, out usabilityAspect, info,
                out hue_Current, out hue_Default, out hue_MaxValue, out hue_MinValue, out hue_Step, out hue_Adjustable,
                out saturation_Current, out saturation_Default, out saturation_MaxValue, out saturation_MinValue, out saturation_Step, out saturation_Adjustable,
                out temperature_Current, out temperature_Default, out temperature_MaxValue, out temperature_MinValue, out temperature_Step, out temperature_Adjustable,
                out usabilityColourCorrection, out hasChanges, out hasUpdated, ProfileControllingOptions.Default, nulldriver)
        {
            // hasChanges and hasUpdated were assigned by the base call, so every monitor feature
            // gets the same two Tracking objects the base produced alongside the colour values.
            // The base must run first, or these out values would not exist yet.
            MonitorInfoText = new MonitorInfo_Feature(hasChanges, hasUpdated, out usabilityMonitorInfo, out monitorInfo_Current, out monitorInfo_Default);
            MonitorAttrControls = new MonitorAttr_Feature(hasChanges, hasUpdated, out usabilityMonitorAttr, out monitorAttr_Current, out monitorAttr_Default);
            ScreenPositionControls = new ScreenPosition_Feature(hasChanges, hasUpdated, out usabilityScreenPosition, out screenPosition_Current, out screenPosition_Default);
            ScreenSizeControls = new ScreenSize_Feature(hasChanges, hasUpdated, out usabilityScreenSize, out screenSize_Current, out screenSize_Default);
            SyncControls = new Sync_Feature(hasChanges, hasUpdated, out usabilitySync, out sync_Current, out sync_Default);
            TroubleShootControls = new TroubleShoot_Feature(hasChanges, hasUpdated, out usabilityTroubleShoot, out troubleShoot_Current, out troubleShoot_Default);
            // Seven entries: the six monitor features in field order, then ColourCorrection from
            // the base. The other two constructors build the array in the same order.
            Features = new Feature[] { MonitorInfoText, MonitorAttrControls, ScreenPositionControls, ScreenSizeControls, SyncControls, TroubleShootControls, ColourCorrection };
        }

        /// <summary>
        /// Another display's aspect: its monitor features share the cousin's value holders; its colour is its own.
        /// </summary>
        public SDeviceCRT2(IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect,
            out Secured<MonitorInfo, Value_MonitorInfo> monitorInfo_Current, out Secured<MonitorInfo, Value_MonitorInfo> monitorInfo_Default, out Secured<Usability, Value_Usability> usabilityMonitorInfo,
            out Secured<MonitorAttr, Value_MonitorAttr> monitorAttr_Current, out Secured<MonitorAttr, Value_MonitorAttr> monitorAttr_Default, out Secured<Usability, Value_Usability> usabilityMonitorAttr,
            out Secured<ScreenPosition, Value_ScreenPosition> screenPosition_Current, out Secured<ScreenPosition, Value_ScreenPosition> screenPosition_Default, out Secured<Usability, Value_Usability> usabilityScreenPosition,
            out Secured<ScreenSize, Value_ScreenSize> screenSize_Current, out Secured<ScreenSize, Value_ScreenSize> screenSize_Default, out Secured<Usability, Value_Usability> usabilityScreenSize,
            out Secured<Sync, Value_Sync> sync_Current, out Secured<Sync, Value_Sync> sync_Default, out Secured<Usability, Value_Usability> usabilitySync,
            out Secured<TroubleShoot, Value_TroubleShoot> troubleShoot_Current, out Secured<TroubleShoot, Value_TroubleShoot> troubleShoot_Default, out Secured<Usability, Value_Usability> usabilityTroubleShoot,
            out Secured<int, Value_int> hue_Current, out Secured<int, Value_int> hue_Default, out Secured<int, Value_int> hue_MaxValue,
            out Secured<int, Value_int> hue_MinValue, out Secured<int, Value_int> hue_Step, out Secured<bool, Value_bool> hue_Adjustable,
            out Secured<int, Value_int> saturation_Current, out Secured<int, Value_int> saturation_Default, out Secured<int, Value_int> saturation_MaxValue,
            out Secured<int, Value_int> saturation_MinValue, out Secured<int, Value_int> saturation_Step, out Secured<bool, Value_bool> saturation_Adjustable,
            out Secured<int, Value_int> temperature_Current, out Secured<int, Value_int> temperature_Default, out Secured<int, Value_int> temperature_MaxValue,
            out Secured<int, Value_int> temperature_MinValue, out Secured<int, Value_int> temperature_Step, out Secured<bool, Value_bool> temperature_Adjustable,
            out Secured<Usability, Value_Usability> usabilityColourCorrection,
            out Tracking hasChanges, out Tracking hasUpdated, SDeviceCRT2 cousin)
            : base(AspectName + "." + cousin.DeviceInfo.DisplayIndex, iAspect, out usabilityAspect, cousin.DeviceInfo,
                out hue_Current, out hue_Default, out hue_MaxValue, out hue_MinValue, out hue_Step, out hue_Adjustable,
                out saturation_Current, out saturation_Default, out saturation_MaxValue, out saturation_MinValue, out saturation_Step, out saturation_Adjustable,
                out temperature_Current, out temperature_Default, out temperature_MaxValue, out temperature_MinValue, out temperature_Step, out temperature_Adjustable,
                out usabilityColourCorrection, out hasChanges, out hasUpdated, ProfileControllingOptions.Default, cousin.NullDriver)
        {
            // Each feature is built from the cousin's matching feature, and the hasChanges and
            // hasUpdated trackers just assigned by the base are not passed to any of them. The
            // base call also took the name's index, DeviceInfo and NullDriver from the cousin. So
            // a cousin built by the first constructor and this aspect carry the same name.
            MonitorInfoText = new MonitorInfo_Feature(cousin.MonitorInfoText, out usabilityMonitorInfo, out monitorInfo_Current, out monitorInfo_Default);
            MonitorAttrControls = new MonitorAttr_Feature(cousin.MonitorAttrControls, out usabilityMonitorAttr, out monitorAttr_Current, out monitorAttr_Default);
            ScreenPositionControls = new ScreenPosition_Feature(cousin.ScreenPositionControls, out usabilityScreenPosition, out screenPosition_Current, out screenPosition_Default);
            ScreenSizeControls = new ScreenSize_Feature(cousin.ScreenSizeControls, out usabilityScreenSize, out screenSize_Current, out screenSize_Default);
            SyncControls = new Sync_Feature(cousin.SyncControls, out usabilitySync, out sync_Current, out sync_Default);
            TroubleShootControls = new TroubleShoot_Feature(cousin.TroubleShootControls, out usabilityTroubleShoot, out troubleShoot_Current, out troubleShoot_Default);
            // Same order as in the first constructor, so code that walks Features sees both kinds
            // of instance alike.
            Features = new Feature[] { MonitorInfoText, MonitorAttrControls, ScreenPositionControls, ScreenSizeControls, SyncControls, TroubleShootControls, ColourCorrection };
        }

        /// <summary>
        /// A deep copy with no handles to its values.
        /// </summary>
        public SDeviceCRT2(SDeviceCRT2 old)
            : base(old)
        {
            // base(old) has already run, so ColourCorrection exists before Features is rebuilt
            // below. The copy constructors take the old feature alone, with no out parameters, so
            // this copy hands no holders back.
            MonitorInfoText = new MonitorInfo_Feature(old.MonitorInfoText);
            MonitorAttrControls = new MonitorAttr_Feature(old.MonitorAttrControls);
            ScreenPositionControls = new ScreenPosition_Feature(old.ScreenPositionControls);
            ScreenSizeControls = new ScreenSize_Feature(old.ScreenSizeControls);
            SyncControls = new Sync_Feature(old.SyncControls);
            TroubleShootControls = new TroubleShoot_Feature(old.TroubleShootControls);
            // Rebuilt rather than copied from old, so the copy's array refers to its own new
            // feature objects and not to old's.
            Features = new Feature[] { MonitorInfoText, MonitorAttrControls, ScreenPositionControls, ScreenSizeControls, SyncControls, TroubleShootControls, ColourCorrection };
        }
    }
}
