/*
 * Wraps a TVInfoFormat as an IValue, storing a new copy of each value assigned and leaving parsing
 * and the text form to TVInfoFormat itself.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared
{
    [Serializable]
    public struct Value_TVInfoFormat : IValue<TVInfoFormat>, IEquatable<TVInfoFormat>
    {
        private TVInfoFormat Value_;

        public TVInfoFormat Value
        {
            get
            {
                return Value_;
            }
            set
            {
                // TryValidating always returns true, so every assignment stores a clone built with
                // TVInfoFormat's copy constructor.
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }

        public Value_TVInfoFormat(TVInfoFormat value)
        {
            // Inside a struct constructor the field must be assigned before the property setter
            // can be called; the field is then overwritten through Value.
            Value_ = new TVInfoFormat();
            Value = value;
        }

        public override string ToString()
        {
            return Value_.ToString();
        }
        public bool TryParsing(string s, out TVInfoFormat result)
        {
            return TVInfoFormat.TryParse(s, out result);
        }
        public bool Equals(TVInfoFormat other)
        {
            return Value_.Equals(other);
        }
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public static bool TryValidate(TVInfoFormat value)
        {
            return true; //All TVInfoFormat range should be valid for the control for now.
        }

        public bool TryValidating(TVInfoFormat value)
        {
            return TryValidate(value);
        }

        public TVInfoFormat GetClone(TVInfoFormat value)
        {
            return new TVInfoFormat(value);
        }
    }
}
