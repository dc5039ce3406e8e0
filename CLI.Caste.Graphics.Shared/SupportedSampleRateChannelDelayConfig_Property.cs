/*
 * Exposes a list of ChannelDelayConfig entries as a read-only property that is only tracked for
 * updates. Value_SupportedSampleRateChannelDelayConfig creates an empty list the first time Value
 * is read on an instance with none. It compares lists element by element in order and, on set,
 * stores a new list built from copies of each entry.
 * SupportedSampleRateChannelDelayConfig_Property builds on the Immutable base, which takes only a
 * name, an update tracker and a current-value holder. It has no default value or change tracking,
 * unlike the writable delay and device properties.
 */
using System;
using System.Collections.Generic;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    [Serializable]
    public struct Value_SupportedSampleRateChannelDelayConfig : IValue<List<ChannelDelayConfig>>, IEquatable<List<ChannelDelayConfig>>
    {
        private List<ChannelDelayConfig> Value_;
        /// <summary>
        /// The getter writes a new empty list into Value_ when none is set, so a
        /// default-constructed struct reads as empty rather than null. The setter goes through
        /// validation and deep cloning.
        /// </summary>
        public List<ChannelDelayConfig> Value { get { if (Value_ == null) { Value_ = new List<ChannelDelayConfig>(); }; return Value_; } set { if (TryValidating(value)) { Value_ = GetClone(value); } } }

        /// <summary>
        /// Copies the caller's list into a new list, so later adds or removes on the caller's list
        /// do not show here. The elements are not passed through the copy constructor that GetClone
        /// uses.
        /// </summary>
        public Value_SupportedSampleRateChannelDelayConfig(List<ChannelDelayConfig> value) { Value_ = new List<ChannelDelayConfig>(value); }

        public static bool TryParse(string s, out List<ChannelDelayConfig> result)
        {
            // Returns an empty list and true whatever the string holds.
            result=new List<ChannelDelayConfig>();
            return true;
        }
        public bool TryParsing(string s, out List<ChannelDelayConfig> result) => TryParse(s, out result);

        /// <summary>
        /// Counts are compared first, then entries index by index, so order matters: [A, B] does
        /// not equal [B, A], and a mismatch at the first index stops the loop.
        /// </summary>
        public bool Equals(List<ChannelDelayConfig> other)
        {
            var result = (Value.Count == other.Count);
            if (result)
            {
                for (var i = 0; i < other.Count; i++)
                {
                    if (!other[i].Equals(Value[i]))
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        public override bool Equals(object other)
        {
            var result = false;

            // Only an exact List<ChannelDelayConfig> or another wrapper can compare equal. A
            // derived list type never does.
            if (other != null && typeof(List<ChannelDelayConfig>) == other.GetType())
            {
                var cousin = (List<ChannelDelayConfig>)other;
                result = Equals(cousin);
            }
            else if (other is Value_SupportedSampleRateChannelDelayConfig wrapper)
            {
                // Reads wrapper.Value rather than its field, so a wrapper with no list yet
                // compares as an empty list.
                result = Equals(wrapper.Value);
            }

            return result;
        }

        public override int GetHashCode() => Value.GetHashCode();

        public static bool TryValidate(List<ChannelDelayConfig> value)
        {
            var result = false;

            if (value != null)
            {
                // A list's Count is never negative, so any non-null list passes, empty ones
                // included. Only null fails, and the setter then keeps the current list.
                result = value.Count >= 0;
            }

            return result;
        }
        public bool TryValidating(List<ChannelDelayConfig> value) => TryValidate(value);

        public List<ChannelDelayConfig> GetClone(List<ChannelDelayConfig> value)
        {
            var result = new List<ChannelDelayConfig>();
            foreach (var i in value)
            {
                // Each entry is rebuilt through the ChannelDelayConfig copy constructor, so the
                // stored list shares neither the list nor the entries with the caller.
                result.Add(new ChannelDelayConfig(i));
            }
            return result;
        }
    }

    [Serializable]
    public sealed class SupportedSampleRateChannelDelayConfig_Property : Immutable<List<ChannelDelayConfig>, Value_SupportedSampleRateChannelDelayConfig>
    {
        public static readonly string MyName = "DisplaysAudioConfigList_Property";

        /// <summary>
        /// The name comes from the caller, not from MyName.
        /// </summary>
        internal SupportedSampleRateChannelDelayConfig_Property(string name, Tracking hasUpdated, out Secured<List<ChannelDelayConfig>, Value_SupportedSampleRateChannelDelayConfig> currentValue)
        : base(name, hasUpdated, out currentValue)
        {

        }
        internal SupportedSampleRateChannelDelayConfig_Property(SupportedSampleRateChannelDelayConfig_Property cousin,
            out Secured<List<ChannelDelayConfig>, Value_SupportedSampleRateChannelDelayConfig> currentValue)
            : base(cousin, out currentValue)
        {

        }
        internal SupportedSampleRateChannelDelayConfig_Property(SupportedSampleRateChannelDelayConfig_Property old) : base(old)
        {
        }
    }

}
