/*
 * Models the PowerXpress scheme as a single writeable setting. Value_PXScheme wraps the PXScheme
 * enum, parses its names case-insensitively and accepts a stored value only if it is Dynamic or
 * Fixed. PXScheme_Property validates through that rule, and PXScheme_Feature owns one property in
 * Writeables. The feature's constructors follow the same fresh, cousin and copy pattern, returning
 * Secured handles from the base and the property.
 */
namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared
{
    using System;
    using VELVIVEX.CLI.Foundation;
    using JetBrains.Annotations;

    /// <summary>
    /// Struct wrapper for one PXScheme, with the same validation and equality shape as the GPU
    /// assignment wrapper.
    /// </summary>
    [Serializable]
    public struct Value_PXScheme : IValue<PXScheme>, IEquatable<PXScheme>
    {
        private PXScheme Value_;

        public Value_PXScheme(PXScheme value)
        {
            // Assigned before the property setter runs, as struct constructors require. An invalid
            // argument such as None leaves None in place.
            Value_ = PXScheme.None;
            Value = value;
        }

        public PXScheme Value
        {
            get { return Value_; }
            // Values other than Dynamic or Fixed are ignored without error, and the old value
            // stays.
            set
            {
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }

        public static bool TryParse([NotNull] string s, out PXScheme result)
        {
            // Starts at None, so a failed parse leaves None in result. Note that "none" also
            // parses successfully to None.
            result = PXScheme.None;
            if (string.Equals(PXScheme.Fixed.ToString(), s, StringComparison.InvariantCultureIgnoreCase))
            {
                result = PXScheme.Fixed;
            }
            else if (string.Equals(PXScheme.Dynamic.ToString(), s, StringComparison.InvariantCultureIgnoreCase))
            {
                result = PXScheme.Dynamic;
            }
            else if (string.Equals(PXScheme.None.ToString(), s, StringComparison.InvariantCultureIgnoreCase))
            {
                result = PXScheme.None;
            }
            else
            {
                // No name matched, including a null s, so false is returned with result still
                // None.
                return false;
            }

            return true;
        }

        public bool TryParsing([NotNull] string s, out PXScheme result)
        {
            return TryParse(s, out result);
        }

        public bool Equals(PXScheme other)
        {
            return Value_ == other;
        }

        public override string ToString()
        {
            return Value_.ToString();
        }

        public override bool Equals(object obj)
        {
            // Only another Value_PXScheme can be equal; a boxed PXScheme enum returns false.
            if (obj != null && GetType() == obj.GetType())
            {
                var item = ((Value_PXScheme)obj).Value_;
                return Equals(item);
            }

            return false;
        }

        public override int GetHashCode()
        {
            return (int)Value_;
        }

        /// <summary>
        /// Rejects None, which is also the value a fresh or invalidly built wrapper holds.
        /// </summary>
        public static bool TryValidate(PXScheme value)
        {
            return value == PXScheme.Dynamic || value == PXScheme.Fixed;
        }

        public bool TryValidating(PXScheme value)
        {
            return TryValidate(value);
        }

        public PXScheme GetClone(PXScheme value)
        {
            return value;
        }
    }

    /// <summary>
    /// Writeable scheme setting whose Validate uses Value_PXScheme.TryValidate, so only Dynamic and
    /// Fixed pass.
    /// </summary>
    [Serializable]
    public sealed class PXScheme_Property : Writeable<PXScheme, Value_PXScheme>
    {
        public static readonly string MyName = "PXScheme_Property";

        internal PXScheme_Property(Tracking hasChanges, Tracking hasUpdated, out Secured<PXScheme, Value_PXScheme> currentValue, out Secured<PXScheme, Value_PXScheme> defaultValue) : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal PXScheme_Property(PXScheme_Property cousin, out Secured<PXScheme, Value_PXScheme> currentValue, out Secured<PXScheme, Value_PXScheme> defaultValue) : base(cousin, out currentValue, out defaultValue)
        {
        }

        internal PXScheme_Property(PXScheme_Property old) : base(old)
        {
        }

        protected override bool Validate(PXScheme value)
        {
            return Value_PXScheme.TryValidate(value);
        }
    }

    /// <summary>
    /// Feature owning the single scheme property; its fresh constructor passes no group name to the
    /// base.
    /// </summary>
    [Serializable]
    public sealed class PXScheme_Feature : Feature
    {
        public static readonly string MyName = "PXScheme";
        public readonly PXScheme_Property PXScheme;

        internal PXScheme_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<PXScheme, Value_PXScheme> pxSchemeCurrentValue,
            out Secured<PXScheme, Value_PXScheme> pxSchemeDefaultValue) : base(MyName, hasChanges, hasUpdated, out usability)
        {
            PXScheme = new PXScheme_Property(hasChanges, hasUpdated, out pxSchemeCurrentValue, out pxSchemeDefaultValue);
            Writeables = new IWriteable[] { PXScheme };
            // Only the fresh constructor sets ProfileControlling_ to 0; the cousin and copy forms
            // do not assign it here.
            ProfileControlling_ = 0;
        }

        /// <summary>
        /// Builds the property from the cousin's property, so the two scheme handles come from the
        /// property constructor and usability comes from the base.
        /// </summary>
        internal PXScheme_Feature(PXScheme_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<PXScheme, Value_PXScheme> pxSchemeCurrentValue,
            out Secured<PXScheme, Value_PXScheme> pxSchemeDefaultValue) : base(cousin, out usability)
        {
            PXScheme = new PXScheme_Property(cousin.PXScheme, out pxSchemeCurrentValue, out pxSchemeDefaultValue);
            Writeables = new IWriteable[] { PXScheme };
        }

        internal PXScheme_Feature(PXScheme_Feature old) : base(old)
        {
            PXScheme = new PXScheme_Property(old.PXScheme);
            Writeables = new IWriteable[] { PXScheme };
        }
    }
}
