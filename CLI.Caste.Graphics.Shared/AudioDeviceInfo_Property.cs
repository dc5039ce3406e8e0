/*
 * Wraps an AudioDeviceInfo so it can be held and changed as a tracked, writable property. The
 * Value_AudioDeviceInfo struct does the value work: parsing delegates to AudioDeviceInfo.TryParse,
 * a value counts as valid only when it has a device ID, and the setter stores only valid values.
 * AudioDeviceInfo_Property passes its name and change-tracking objects to the Writeable base,
 * hands the caller the current and default Secured holders through out parameters, and gives the
 * base the struct's validation rule.
 */
using System;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    [Serializable]
    public struct Value_AudioDeviceInfo : IValue<AudioDeviceInfo>, IEquatable<AudioDeviceInfo>
    {
        private AudioDeviceInfo Value_;

        public AudioDeviceInfo Value
        {
            get => Value_;
            // A value that fails validation is dropped silently and Value_ keeps whatever it held
            // before.
            set { if (TryValidating(value)) { Value_ = GetClone(value); } }
        }
        public override string ToString() => Value.ToString();

        /// <summary>
        /// Stores the argument directly without calling TryValidate, so a wrapper built this way
        /// can hold an empty DeviceID.
        /// </summary>
        public Value_AudioDeviceInfo(AudioDeviceInfo audioDeviceInfo)
        {
            Value_ = audioDeviceInfo;
        }

        public bool Equals(AudioDeviceInfo other) => Value_.Equals(other);
        public override bool Equals(object other) => Value_.Equals(other);
        public override int GetHashCode() => Value_.GetHashCode();

        public static bool TryParse(string s, out AudioDeviceInfo result) => AudioDeviceInfo.TryParse(s, out result);
        public bool TryParsing(string s, out AudioDeviceInfo result) => TryParse(s, out result);

        /// <summary>
        /// Only DeviceID is checked: an info with DeviceID null or "" is rejected and any other
        /// DeviceID passes.
        /// </summary>
        public static bool TryValidate(AudioDeviceInfo value) => (string.IsNullOrEmpty(value.DeviceID) == false);
        public bool TryValidating(AudioDeviceInfo value) => TryValidate(value);

        public AudioDeviceInfo GetClone(AudioDeviceInfo value)
        {
            return value;
        }
    }
    [Serializable]
    public sealed class AudioDeviceInfo_Property : Writeable<AudioDeviceInfo, Value_AudioDeviceInfo>
    {
        public static readonly string MyName = "AudioDeviceInfo_Property";

        internal AudioDeviceInfo_Property(Tracking hasChanges, Tracking hasUpdated,
            out Secured<AudioDeviceInfo, Value_AudioDeviceInfo> currentValue,
            out Secured<AudioDeviceInfo, Value_AudioDeviceInfo> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }
        internal AudioDeviceInfo_Property(AudioDeviceInfo_Property old) : base(old)
        {

        }

        /// <summary>
        /// Gives the Writeable base the same check the struct's setter uses, so both ways of
        /// setting a value accept the same inputs.
        /// </summary>
        protected override bool Validate(AudioDeviceInfo audioDeviceInfo) => Value_AudioDeviceInfo.TryValidate(audioDeviceInfo);
    }
}
