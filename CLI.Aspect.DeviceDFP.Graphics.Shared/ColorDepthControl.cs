/*
 * Value_ColorDepth wraps a ColorDepth and stores only one of six named depths, 6BPC through 16BPC.
 * Its setter silently ignores any other value, and it can parse those names without regard to
 * case. ColorDepth_Control is a writable setting over that wrapper, but its Validate checks a
 * supported list rather than the fixed six. The fresh constructor creates that list empty and
 * hands the same instance back to the caller through an out parameter, so the caller fills it.
 * Cousin and copy controls share that list instance rather than copying it.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    /// <summary>
    /// A value object that abstracts the primitive value of ColorDepth.
    /// </summary>
    [Serializable]
    public struct Value_ColorDepth : IValue<ColorDepth>, IEquatable<ColorDepth>
    {
        // This is the core value.
        private ColorDepth Value_;

        public override string ToString()
        {
            return Value_.ToString();
        }

        /// <summary>
        /// The ": this()" zeroes every field, which a struct constructor needs before it may call
        /// the Value setter. Value_ is then preset to UNKNOWN, so an invalid argument leaves
        /// UNKNOWN rather than the enum's zero value.
        /// </summary>
        public Value_ColorDepth(ColorDepth value)
            : this()
        {
            Value_ = ColorDepth.COLORDEPTH_UNKNOWN;

            Value = value;
        }

        public ColorDepth Value
        {
            get
            {
                return Value_;
            }

            set // validate
            {
                // An invalid value is dropped with no exception, and the previous value stays.
                if (TryValidating(value) is true)
                {
                    Value_ = GetClone(value);
                }
            }
        }


        /// <summary>
        /// Compares s, ignoring case, with each member's ToString name. For example,
        /// "colordepth_10bpc" gives COLORDEPTH_10BPC, but "10BPC" fails. On failure the method
        /// returns false and leaves result at COLORDEPTH_16BPC. UNKNOWN is never produced.
        /// </summary>
        public static bool TryParse(string s, out ColorDepth result)
        {
            result = ColorDepth.COLORDEPTH_16BPC;

            var value = ColorDepth.COLORDEPTH_16BPC;

                 if (String.Compare(ColorDepth.COLORDEPTH_6BPC.ToString(),  s, true) == 0) value = ColorDepth.COLORDEPTH_6BPC;
            else if (String.Compare(ColorDepth.COLORDEPTH_8BPC.ToString(),  s, true) == 0) value = ColorDepth.COLORDEPTH_8BPC;
            else if (String.Compare(ColorDepth.COLORDEPTH_10BPC.ToString(), s, true) == 0) value = ColorDepth.COLORDEPTH_10BPC;
            else if (String.Compare(ColorDepth.COLORDEPTH_12BPC.ToString(), s, true) == 0) value = ColorDepth.COLORDEPTH_12BPC;
            else if (String.Compare(ColorDepth.COLORDEPTH_14BPC.ToString(), s, true) == 0) value = ColorDepth.COLORDEPTH_14BPC;
            else if (String.Compare(ColorDepth.COLORDEPTH_16BPC.ToString(), s, true) == 0) value = ColorDepth.COLORDEPTH_16BPC;
            else return false;

            result = value;

            return true;
        }

        public bool TryParsing(string s, out ColorDepth result)
        {
            return TryParse(s, out result);
        }

        public bool Equals(ColorDepth other)
        {
            return (Value_ == other);
        }

        /// <summary>
        /// Only a boxed Value_ColorDepth can compare equal; a boxed ColorDepth returns false even
        /// when it holds the same value.
        /// </summary>
        public override bool Equals(Object obj)
        {
            bool returnValue = false;

            if (obj != null && GetType() == obj.GetType())
            {
                var objState = (Value_ColorDepth)obj;

                returnValue = Equals(objState.Value);
            }

            return returnValue;
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        /// <summary>
        /// UNKNOWN and any value outside the six named depths fail.
        /// </summary>
        public static bool TryValidate(ColorDepth value)
        {
            return value == ColorDepth.COLORDEPTH_6BPC
                || value == ColorDepth.COLORDEPTH_8BPC
                || value == ColorDepth.COLORDEPTH_10BPC
                || value == ColorDepth.COLORDEPTH_12BPC
                || value == ColorDepth.COLORDEPTH_14BPC
                || value == ColorDepth.COLORDEPTH_16BPC;
        }

        public bool TryValidating(ColorDepth value)
        {
            return TryValidate(value);
        }

        #region Support for cloning the object.

        /// <summary>
        /// Returns the value unchanged, because copying an enum already gives an independent value.
        /// </summary>
        public ColorDepth GetClone(ColorDepth value)
        {
            return value;
        }

        #endregion
    }

    [Serializable]
    public sealed class ColorDepth_Control : Writeable<ColorDepth, Value_ColorDepth>
    {
        #region membership

        private List<ColorDepth> SupportedColorDepths_;
        /// <summary>
        /// Each read returns a new array copy of the list, or null when there is no list. Editing
        /// the array doesn't change what the control accepts.
        /// </summary>
        public ColorDepth[] SupportedColorDepths
        {
            get
            {
                var returnValue = (ColorDepth[]) null;

                if (SupportedColorDepths_ != null)
                {
                    returnValue = SupportedColorDepths_.ToArray();
                }

                return returnValue;
            }
        }

        #endregion

        #region Construction

        internal ColorDepth_Control(
            string                          name,
            Tracking                        hasChanges,
            Tracking                        hasUpdated,
            out Secured<ColorDepth, Value_ColorDepth> currentValue,
            out Secured<ColorDepth, Value_ColorDepth> defaultValue,
            out List<ColorDepth>                      supportedColorDepths)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            // The same empty list is kept here and returned to the caller, so the caller's
            // additions decide what Validate accepts. Until the caller adds to it, every value is
            // rejected.
            SupportedColorDepths_ = supportedColorDepths = new List<ColorDepth>();
        }

        internal ColorDepth_Control(
            ColorDepth_Control             cousin,
            out Secured<ColorDepth, Value_ColorDepth> currentValue,
            out Secured<ColorDepth, Value_ColorDepth> defaultValue,
            out List<ColorDepth>                      supportedColorDepths)
            : base(cousin, out currentValue, out defaultValue)
        {
            // Shares the cousin's list instance, so adding to it through either control changes
            // both, and the out parameter hands back that same list.
            SupportedColorDepths_ = supportedColorDepths = cousin.SupportedColorDepths_;
        }

        internal ColorDepth_Control(
            ColorDepth_Control old)
           : base(old)
        {
            SupportedColorDepths_ = old.SupportedColorDepths_;
        }

        #endregion

        #region operations

        /// <summary>
        /// Checks membership in the supported list only, not Value_ColorDepth.TryValidate.
        /// </summary>
        protected override bool Validate(ColorDepth value)
        {
            return (SupportedColorDepths_.Contains(value));
        }

        #endregion
    }

}
