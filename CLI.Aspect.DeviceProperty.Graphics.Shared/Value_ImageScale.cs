/*
 * Wraps an ImageScale as the value type that the image scaling property stores, adding validation,
 * cloning, parsing and equality against a bare ImageScale. Every write to Value passes through
 * TryValidating and GetClone before it is kept.
 */
using System;
using VELVIVEX.CLI.Foundation;
using LOG = VELVIVEX.LOG.Foundation;
using System.Windows;
using System.Diagnostics.CodeAnalysis;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
    [Serializable]
    public struct Value_ImageScale : IValue<ImageScale>, IEquatable<ImageScale>
    {
        #region Implicit Construction / Destruction

        public Value_ImageScale(ImageScale value)
        {
            // A struct constructor must assign every field before it can use an instance member,
            // so Value_ is set first and the Value setter then stores the argument.
            Value_ = new ImageScale();
            Value = value;
        }

        #endregion //Implicit Construction / Destruction

        #region IValue<ImageScale> Interface

        private ImageScale Value_;

        public ImageScale Value
        {
            get { return Value_; }
            set
            {
                // A value that failed validation would be dropped without notice, keeping the old
                // one; TryValidate returns true for every input, so each assignment is stored.
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }

        #endregion

        #region IParsable Members

        public override String ToString()
        {
            return (Value_.ToString());
        }

        public Boolean TryParsing(
            String s,
            out ImageScale result)
        {
            // ImageScale.TryParse ignores the instance it runs on, so the current Value has no
            // effect on the parse result.
            return (Value.TryParse(s, out result));
        }

        #endregion

        #region IEquatable<ImageScale> Renderings

        [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "Overrides this internally")]
        public bool Equals(ImageScale other)
        {
            // Compares the wrapped value with a bare ImageScale using ImageScale's three-field
            // Equals.
            return Value_.Equals(other);
        }

        #endregion

        #region IMutable Renderings

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        #endregion

        #region IValidateable Members

        public static Boolean TryValidate(ImageScale value)
        {
            return true;
        }

        public Boolean TryValidating(ImageScale value)
        {
            return TryValidate(value);
        }

        #endregion IValidateable Members

        #region ICloneable<ImageScale> Members

        public ImageScale GetClone(ImageScale value)
        {
            var ret = new ImageScale(
                value.CurrentImageScale,
                value.ImageScaleEnabled,
                value.MaintainAspectRatioEnabled);
            return ret;
        }

        #endregion
    }
}
