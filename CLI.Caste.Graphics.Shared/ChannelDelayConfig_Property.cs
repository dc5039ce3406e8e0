/*
 * Holds a ChannelDelayConfig of eight per-channel delays as a writable, tracked property.
 * Value_ChannelDelayConfig parses through ChannelDelayConfig.TryParse, accepts a config only when
 * every channel delay lies between -250 and 250, and its setter keeps the previous value when a
 * new one is rejected. ChannelDelayConfig_Property reuses that range check as its Validate
 * override. It can be built from its name and change-tracking objects, from a cousin property
 * while handing back fresh current and default Secured holders, or as a copy of an existing
 * property.
 */
using System;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    [Serializable]
    public struct Value_ChannelDelayConfig : IValue<ChannelDelayConfig>, IEquatable<ChannelDelayConfig>
    {
        private ChannelDelayConfig Value_;

        public ChannelDelayConfig Value
        {
            get => Value_;
            set { if (TryValidating(value)) { Value_ = GetClone(value); } }
        }
        public override string ToString() => Value.ToString();

        public Value_ChannelDelayConfig(ChannelDelayConfig value)
        {
            Value_ = value;
        }

        public bool Equals(ChannelDelayConfig other) => Value_.Equals(other);
        /// <summary>
        /// Unwraps another Value_ChannelDelayConfig before comparing, so a wrapper equals both a
        /// bare config and a wrapper that hold the same value.
        /// </summary>
        public override bool Equals(object other) => other is Value_ChannelDelayConfig wrapper ? Value_.Equals(wrapper.Value_) : Value_.Equals(other);
        public override int GetHashCode() => Value.GetHashCode();

        public static bool TryParse(string s, out ChannelDelayConfig result)
        {
            return ChannelDelayConfig.TryParse( s, out result);
        }
        public bool TryParsing(string s, out ChannelDelayConfig result) => TryParse(s, out result);

        public static bool TryValidate(ChannelDelayConfig value)
        {
            var result = false;

           // All eight channels must pass, with both ends of the range included. A config with L =
           // 250 and Sub = -250 passes, but one with Sub = 251 is rejected as a whole, even if the
           // other seven channels are in range.
           if (value.DelayChannel_L >= -250 && value.DelayChannel_L <= 250 &&
                value.DelayChannel_R >= -250 && value.DelayChannel_R <= 250 &&
                value.DelayChannel_C >= -250 && value.DelayChannel_C <= 250 &&
                value.DelayChannel_Sub >= -250 && value.DelayChannel_Sub <= 250 &&
                value.DelayChannel_RL >= -250 && value.DelayChannel_RL <= 250 &&
                value.DelayChannel_RR >= -250 && value.DelayChannel_RR <= 250 &&
                value.DelayChannel_SL >= -250 && value.DelayChannel_SL <= 250 &&
                value.DelayChannel_SR >= -250 && value.DelayChannel_SR <= 250)
            {
                result = true;
            }
            return result;

        }

        public bool TryValidating(ChannelDelayConfig value) => TryValidate(value);

        public ChannelDelayConfig GetClone(ChannelDelayConfig value)
        {
            return value;
        }
    }

    [Serializable]
    public sealed class ChannelDelayConfig_Property : Writeable<ChannelDelayConfig, Value_ChannelDelayConfig>
    {
        public static readonly string MyName = "ChannelDelayConfig_Property";

        internal ChannelDelayConfig_Property(Tracking hasChanges, Tracking hasUpdated,
            out Secured<ChannelDelayConfig, Value_ChannelDelayConfig> currentValue, out Secured<ChannelDelayConfig, Value_ChannelDelayConfig> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {

        }
        /// <summary>
        /// Builds from an existing property through the base and gives the caller new current and
        /// default Secured holders. The constructor below takes only the old property and returns
        /// no holders.
        /// </summary>
        internal ChannelDelayConfig_Property(ChannelDelayConfig_Property cousin,
            out Secured<ChannelDelayConfig, Value_ChannelDelayConfig> currentValue, out Secured<ChannelDelayConfig, Value_ChannelDelayConfig> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {

        }
        internal ChannelDelayConfig_Property(ChannelDelayConfig_Property old) : base(old)
        {

        }

        /// <summary>
        /// Uses the same range rule as the struct, so the property and its value wrapper never
        /// disagree about which configs are allowed.
        /// </summary>
        protected override bool Validate(ChannelDelayConfig value) => Value_ChannelDelayConfig.TryValidate(value);
    }

}
