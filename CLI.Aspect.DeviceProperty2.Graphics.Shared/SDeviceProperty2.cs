using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared
{
    /// <summary>
    /// Whether the display of a second-generation device aspect is connected and shows the desktop.
    /// </summary>
    public enum DeviceProperty2State
    {
        Disconnected,
        Connected
    }

    /// <summary>
    /// Which display a device aspect controls, and whether it is connected.
    /// </summary>
    [Serializable]
    public sealed class SDeviceInfo
    {
        public int DisplayIndex;
        public int ControllerIndex;
        public int ActualAdapterIndex;
        public DeviceProperty2State DisplayState;

        /// <summary>
        /// No display yet (-1 indexes), disconnected.
        /// </summary>
        public SDeviceInfo()
        {
            DisplayIndex = -1;
            ControllerIndex = -1;
            ActualAdapterIndex = -1;
            DisplayState = DeviceProperty2State.Disconnected;
        }

        public SDeviceInfo(SDeviceInfo info)
        {
            CloneInfo(info);
        }

        public override bool Equals(object obj)
        {
            SDeviceInfo other = obj as SDeviceInfo;
            return other != null && DisplayIndex == other.DisplayIndex && ControllerIndex == other.ControllerIndex
                && ActualAdapterIndex == other.ActualAdapterIndex && DisplayState == other.DisplayState;
        }

        public override int GetHashCode()
        {
            return DisplayIndex;
        }

        /// <summary>
        /// Takes the other's display, controller, adapter and state, so those holding this one see them.
        /// </summary>
        public void CloneInfo(SDeviceInfo info)
        {
            DisplayIndex = info.DisplayIndex;
            ControllerIndex = info.ControllerIndex;
            ActualAdapterIndex = info.ActualAdapterIndex;
            DisplayState = info.DisplayState;
        }

        public bool Equals(SDeviceInfo info)
        {
            return null != info && DisplayIndex == info.DisplayIndex && ControllerIndex == info.ControllerIndex
                && ActualAdapterIndex == info.ActualAdapterIndex && DisplayState == info.DisplayState;
        }

        public void CloneInfo(SDeviceInfo info)
        {
            DisplayIndex = info.DisplayIndex;
            ControllerIndex = info.ControllerIndex;
            ActualAdapterIndex = info.ActualAdapterIndex;
            DisplayState = info.DisplayState;
        }
    }

    /// <summary>
    /// The hue, saturation and colour temperature sliders of one display, each with its range, step
    /// and whether the driver lets it be adjusted.
    /// </summary>
    [Serializable]
    public sealed class Device2ColourCorrection_Feature : Feature
    {
        public static readonly string MyName = "ColourCorrection";

        public readonly Device2ColourCorrection_Control HueControl;
        public readonly Device2ColourCorrection_Control SaturationControl;
        public readonly Device2ColourCorrection_Control TemperatureControl;

        public Device2ColourCorrection_Feature(
            out Secured<int, Value_int> hue_Current, out Secured<int, Value_int> hue_Default, out Secured<int, Value_int> hue_MaxValue,
            out Secured<int, Value_int> hue_MinValue, out Secured<int, Value_int> hue_Step, out Secured<bool, Value_bool> hue_Adjustable,
            out Secured<int, Value_int> saturation_Current, out Secured<int, Value_int> saturation_Default, out Secured<int, Value_int> saturation_MaxValue,
            out Secured<int, Value_int> saturation_MinValue, out Secured<int, Value_int> saturation_Step, out Secured<bool, Value_bool> saturation_Adjustable,
            out Secured<int, Value_int> temperature_Current, out Secured<int, Value_int> temperature_Default, out Secured<int, Value_int> temperature_MaxValue,
            out Secured<int, Value_int> temperature_MinValue, out Secured<int, Value_int> temperature_Step, out Secured<bool, Value_bool> temperature_Adjustable,
            out Secured<Usability, Value_Usability> usability,
            Tracking hasChanges,
            Tracking hasUpdated)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            HueControl = new Device2ColourCorrection_Control("HueControl", hasChanges, hasUpdated,
                out hue_Current, out hue_Default, out hue_MaxValue, out hue_MinValue, out hue_Step, out hue_Adjustable, ProfileControllingOptions.None);
            SaturationControl = new Device2ColourCorrection_Control("SaturationControl", hasChanges, hasUpdated,
                out saturation_Current, out saturation_Default, out saturation_MaxValue, out saturation_MinValue, out saturation_Step, out saturation_Adjustable, ProfileControllingOptions.None);
            TemperatureControl = new Device2ColourCorrection_Control("TemperatureControl", hasChanges, hasUpdated,
                out temperature_Current, out temperature_Default, out temperature_MaxValue, out temperature_MinValue, out temperature_Step, out temperature_Adjustable, ProfileControllingOptions.None);
            Writeables = new IWriteable[] { HueControl, SaturationControl, TemperatureControl };
        }

        /// <summary>
        /// A deep copy with no handles to its values.
        /// </summary>
        public Device2ColourCorrection_Feature(Device2ColourCorrection_Feature old)
            : base(old)
        {
            HueControl = new Device2ColourCorrection_Control(old.HueControl);
            SaturationControl = new Device2ColourCorrection_Control(old.SaturationControl);
            TemperatureControl = new Device2ColourCorrection_Control(old.TemperatureControl);
            Writeables = new IWriteable[] { HueControl, SaturationControl, TemperatureControl };
        }
    }

    /// <summary>
    /// The state of a second-generation display device aspect (CRT, flat panel, component video,
    /// TV): the display it controls and its colour correction. The device aspects add their own
    /// features.
    /// </summary>
    [Serializable]
    public abstract class SDeviceProperty2 : SAspect
    {
        public readonly SDeviceInfo DeviceInfo;
        public readonly Device2ColourCorrection_Feature ColourCorrection;

        protected SDeviceProperty2(string name, IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect, SDeviceInfo info,
            out Secured<int, Value_int> hue_Current, out Secured<int, Value_int> hue_Default, out Secured<int, Value_int> hue_MaxValue,
            out Secured<int, Value_int> hue_MinValue, out Secured<int, Value_int> hue_Step, out Secured<bool, Value_bool> hue_Adjustable,
            out Secured<int, Value_int> saturation_Current, out Secured<int, Value_int> saturation_Default, out Secured<int, Value_int> saturation_MaxValue,
            out Secured<int, Value_int> saturation_MinValue, out Secured<int, Value_int> saturation_Step, out Secured<bool, Value_bool> saturation_Adjustable,
            out Secured<int, Value_int> temperature_Current, out Secured<int, Value_int> temperature_Default, out Secured<int, Value_int> temperature_MaxValue,
            out Secured<int, Value_int> temperature_MinValue, out Secured<int, Value_int> temperature_Step, out Secured<bool, Value_bool> temperature_Adjustable,
            out Secured<Usability, Value_Usability> usabilityColourCorrection,
            out Tracking hasChanges, out Tracking hasUpdated,
            ProfileControllingOptions profileOptions, bool nulldriver)
            : base(name, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            DeviceInfo = new SDeviceInfo(info);
            ColourCorrection = new Device2ColourCorrection_Feature(
                out hue_Current, out hue_Default, out hue_MaxValue, out hue_MinValue, out hue_Step, out hue_Adjustable,
                out saturation_Current, out saturation_Default, out saturation_MaxValue, out saturation_MinValue, out saturation_Step, out saturation_Adjustable,
                out temperature_Current, out temperature_Default, out temperature_MaxValue, out temperature_MinValue, out temperature_Step, out temperature_Adjustable,
                out usabilityColourCorrection, hasChanges, hasUpdated);
            Features = new Feature[] { ColourCorrection };
        }

        /// <summary>
        /// A deep copy with no handles to its values.
        /// </summary>
        protected SDeviceProperty2(SDeviceProperty2 old)
            : base(old)
        {
            DeviceInfo = new SDeviceInfo(old.DeviceInfo);
            ColourCorrection = new Device2ColourCorrection_Feature(old.ColourCorrection);
            Features = new Feature[] { ColourCorrection };
        }
    }
}
