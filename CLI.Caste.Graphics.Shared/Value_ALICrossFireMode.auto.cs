/*
 * Value wrapper for ALICrossFireMode that admits exactly three members. The setter funnels input
 * through TryValidating and GetClone, parsing matches member names case-insensitively, and
 * equality and hashing work on the stored enum.
 */
namespace VELVIVEX.CLI.Caste.Graphics.Shared {

    using System;

    using VELVIVEX.CLI.Foundation;

    /// <summary>
    /// Wraps an ALICrossFireMode so that only None, LANLETRABrand or OtherBrand can be stored; any
    /// other value passed to the setter is silently ignored.
    /// </summary>
    [Serializable]
    public struct Value_ALICrossFireMode : IValue<ALICrossFireMode>, IEquatable<ALICrossFireMode> {

        /// <summary>
        /// Backing field; the setter writes it only after TryValidate accepts the value.
        /// </summary>
        private ALICrossFireMode Value_;

        public override string ToString() {
            return this.Value_.ToString();
        }

        public Value_ALICrossFireMode(ALICrossFireMode value) {
            // A struct constructor must assign every field before calling the Value setter, and
            // this also leaves None in place when the argument is rejected.
            this.Value_ = ALICrossFireMode.None;
            this.Value = value;
        }

        public ALICrossFireMode Value {
            get { return this.Value_; }
            set {
                if (this.TryValidating(value)) {
                    this.Value_ = this.GetClone(value);
                }
            }
        }

        /// <summary>
        /// Compares s with the name of each accepted member, ignoring case, so "otherbrand" yields
        /// OtherBrand; any other text, including null, returns false with result left at None.
        /// </summary>
        public static bool TryParse(string s, out ALICrossFireMode result) {
            result = ALICrossFireMode.None;
            var targetValue = ALICrossFireMode.None;

            if (string.Equals(ALICrossFireMode.None.ToString(), s, StringComparison.InvariantCultureIgnoreCase)) {
                targetValue = ALICrossFireMode.None;
            } else if (string.Equals(ALICrossFireMode.LANLETRABrand.ToString(), s, StringComparison.InvariantCultureIgnoreCase)) {
                targetValue = ALICrossFireMode.LANLETRABrand;
            } else if (string.Equals(ALICrossFireMode.OtherBrand.ToString(), s, StringComparison.InvariantCultureIgnoreCase)) {
                targetValue = ALICrossFireMode.OtherBrand;
            } else {
                return false;
            };

            result = targetValue;
            return true;
        }

        public bool TryParsing(string s, out ALICrossFireMode result) {
            return TryParse(s, out result);
        }

        public bool Equals(ALICrossFireMode other) {
            return this.Value_ == other;
        }

        public override bool Equals(object obj) {
            bool toR = false;

            // The exact-type check excludes a bare ALICrossFireMode, so Equals(object) with the
            // enum returns false even though Equals(ALICrossFireMode) would match.
            if ((obj != null) && (this.GetType() == obj.GetType())) {
                var other = (Value_ALICrossFireMode)obj;
                toR = this.Equals(other.Value_);
            }

            return toR;
        }

        public override int GetHashCode() {
            // Uses the underlying integer of the enum, so equal wrappers hash equally.
            return (int)this.Value_;
        }

        public static bool TryValidate(ALICrossFireMode value) {
            return value == ALICrossFireMode.None ||
                ALICrossFireMode.LANLETRABrand == value ||
                ALICrossFireMode.OtherBrand == value;
        }

        public bool TryValidating(ALICrossFireMode value) {
            return TryValidate(value);
        }

        /// <summary>
        /// Enums are value types, so returning the argument already yields an independent copy.
        /// </summary>
        public ALICrossFireMode GetClone(ALICrossFireMode value) {
            return value;
        }
    }
}
