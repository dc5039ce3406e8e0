/*
 * Two serializable value types used for audio settings. One describes an audio endpoint and
 * converts to and from a pipe-separated line. The other is an eight-slot speaker mapping whose
 * array is created on first read. Both compare by value, field by field or slot by slot, and hash
 * consistently with that equality.
 */
using System;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// One audio endpoint of the system: its ID, the name it is shown with, its kind and state.
    /// </summary>
    [Serializable]
    public struct AudioDeviceInfo : IEquatable<AudioDeviceInfo>
    {
        /// <summary>
        /// Used by both ToString and TryParse, so the two always agree. A field that itself
        /// contains '|' splits into extra fields and fails to parse.
        /// </summary>
        private const char FieldSeparator = '|';

        public string DeviceID;
        public string DeviceFriendlyName;
        public string DeviceType;
        public DeviceStatus DeviceStatus;

        public AudioDeviceInfo(AudioDeviceInfo input)
        {
            this.DeviceID = input.DeviceID;
            this.DeviceFriendlyName = input.DeviceFriendlyName;
            this.DeviceType = input.DeviceType;
            this.DeviceStatus = input.DeviceStatus;
        }

        public bool Equals(AudioDeviceInfo other)
        {
            return string.Equals(this.DeviceID, other.DeviceID) && string.Equals(this.DeviceFriendlyName, other.DeviceFriendlyName)
                && string.Equals(this.DeviceType, other.DeviceType) && this.DeviceStatus == other.DeviceStatus;
        }

        public override bool Equals(object obj)
        {
            return obj is AudioDeviceInfo && this.Equals((AudioDeviceInfo)obj);
        }

        public override int GetHashCode()
        {
            // Only the ID is hashed. Values that Equals calls equal have equal IDs, so they hash
            // alike, and a null ID hashes as the empty string.
            return (this.DeviceID ?? string.Empty).GetHashCode();
        }

        /// <summary>
        /// "ID|name|type|state", an item of the AudioDeviceInfoList text; TryParse reads it back.
        /// </summary>
        public override string ToString()
        {
            // string.Join writes a null field as empty, so a null name comes back from TryParse as
            // an empty string. The status is written as its integer, e.g. "id|Name|Render|1".
            return string.Join(FieldSeparator.ToString(), new string[] { this.DeviceID, this.DeviceFriendlyName, this.DeviceType, ((int)this.DeviceStatus).ToString() });
        }

        public static bool TryParse(string s, out AudioDeviceInfo result)
        {
            result = new AudioDeviceInfo();
            if (s == null)
            {
                return false;
            }
            string[] fields = s.Split(FieldSeparator);
            int status;
            // Exactly four fields are needed, and the fourth must be an integer; on failure,
            // result stays the default value set above.
            if (4 != fields.Length || !int.TryParse(fields[3], out status))
            {
                return false;
            }
            result.DeviceID = fields[0];
            result.DeviceFriendlyName = fields[1];
            result.DeviceType = fields[2];
            // Any integer is cast to DeviceStatus without checking that it names a member.
            result.DeviceStatus = (DeviceStatus)status;
            return true;
        }
    }

    /// <summary>
    /// A speaker mapping: which channel each of the eight audio outputs carries.
    /// </summary>
    [Serializable]
    public struct ChannelMappingConfig : IEquatable<ChannelMappingConfig>
    {
        public const int OutputCount = 8;

        private ChannelName[] Channels_;

        public ChannelName[] Channels
        {
            get
            {
                // Created on first read with every slot set to Channel_No_Association, so a
                // default struct acts as an unmapped config of eight slots.
                if (this.Channels_ == null)
                {
                    this.Channels_ = new ChannelName[OutputCount];
                    for (int i = 0; i < OutputCount; ++i)
                    {
                        this.Channels_[i] = ChannelName.Channel_No_Association;
                    }
                }
                return this.Channels_;
            }
        }

        public ChannelMappingConfig(ChannelMappingConfig input)
        {
            // Clone gives the copy its own array, so later changes to one config's slots leave the
            // other's alone.
            this.Channels_ = (ChannelName[])input.Channels.Clone();
        }

        public bool Equals(ChannelMappingConfig other)
        {
            // Reading Channels on both sides means two default structs compare equal through their
            // freshly filled arrays.
            ChannelName[] mine = this.Channels, theirs = other.Channels;
            for (int i = 0; i < OutputCount; ++i)
            {
                if (mine[i] != theirs[i])
                {
                    return false;
                }
            }
            return true;
        }

        public override bool Equals(object obj)
        {
            return obj is ChannelMappingConfig && this.Equals((ChannelMappingConfig)obj);
        }

        public override int GetHashCode()
        {
            int hash = 0;
            foreach (ChannelName channel in this.Channels)
            {
                // Shifts two bits per slot and XORs in the channel's value. After eight slots the
                // first channel sits 14 bits up, and bits shifted past 32 are dropped.
                hash = (hash << 2) ^ (int)channel;
            }
            return hash;
        }
    }
}
