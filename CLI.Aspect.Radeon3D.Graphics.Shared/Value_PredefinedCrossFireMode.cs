/*
 * Wraps a PredefinedCrossFireMode enum value for the IValue interface, so it can be parsed from
 * text, checked against a fixed set of members and compared. The Value setter runs TryValidate and
 * ignores a value outside that set, so the instance keeps its previous value.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    [Serializable]
    public struct Value_PredefinedCrossFireMode : IValue<PredefinedCrossFireMode>, IEquatable<PredefinedCrossFireMode>
    {
        //------------------------------
        #region IValue type casting support
        //
        // SUPPORT IS COMMON FOR ALL IMPLEMENTATIONS
        //
        ////////////////////////////////
        // Value where the data is stored inside the value type.
        //
        private PredefinedCrossFireMode Value_;

        /// <summary>Over-ride the standard <see cref="Object.ToString()"/>
        /// method to return the stringified version of the <see cref="Value"/>.</summary>
        /// <returns>Stringified version of the <see cref="Value"/>.</returns>
        public override string ToString()
        {
            return Value_.ToString();
        }

        /// <summary>
        /// Initializes a new instance of an Value_PredefinedCrossFireMode with a Value already set.
        /// </summary>
        /// <param name="value"></param>
        public Value_PredefinedCrossFireMode(PredefinedCrossFireMode value)
        {
            // Starts at Disabled, so an argument outside the six members accepted by TryValidate
            // leaves Disabled in place.
            Value_ = PredefinedCrossFireMode.Disabled;
            Value = value;
        }

        public PredefinedCrossFireMode Value
        {
            get
            {
                return Value_;
            }
            set
            {
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }

        public bool TryParsing(string s, out PredefinedCrossFireMode result)
        {
            return TryParse(s, out result);
        }

        public static bool TryParse(string s, out PredefinedCrossFireMode result)
        {
            result = PredefinedCrossFireMode.Default;
            try
            {
                // Enum.Parse matches member names case-sensitively and also accepts numeric
                // strings, so a number that names no member still returns true here; only the
                // Value setter rejects it. A null s or an unknown name throws; the exception is
                // caught and false comes back with result set to Default.
                result = (PredefinedCrossFireMode)Enum.Parse(typeof(PredefinedCrossFireMode), s);
                return true;
            }
            catch { }
            return false;
        }

        public bool Equals(PredefinedCrossFireMode other)
        {
            return Value_ == other;
        }

        public override bool Equals(object obj)
        {
            bool returnEquals = false;
            if ((null != obj) && (GetType() == obj.GetType()))
            {
                // Only another Value_PredefinedCrossFireMode matches here. A boxed bare enum gives
                // false, while Equals(PredefinedCrossFireMode) compares one directly.
                Value_PredefinedCrossFireMode other = (Value_PredefinedCrossFireMode)obj;
                returnEquals = Equals(other.Value_);
            }
            return returnEquals;
        }

        public override int GetHashCode()
        {
            // The enum's int value serves as the hash, in line with equality being decided by
            // Value_.
            return (int)Value_;
        }

        public static bool TryValidate(PredefinedCrossFireMode value)
        {
            return value == PredefinedCrossFireMode.Default ||
                   value == PredefinedCrossFireMode.Disabled ||
                   value == PredefinedCrossFireMode.AFRFriendly ||
                   value == PredefinedCrossFireMode.RenderAll_1by1 ||
                   value == PredefinedCrossFireMode.NotSet ||
                   value == PredefinedCrossFireMode.CompatibleAFR;
        }
        public bool TryValidating(PredefinedCrossFireMode value)
        {
            return TryValidate(value);
        }

        public PredefinedCrossFireMode GetClone(PredefinedCrossFireMode value)
        {
            return value; // simple int value type
        }
        #endregion // IValue type casting support
        //------------------------------
    }
}
