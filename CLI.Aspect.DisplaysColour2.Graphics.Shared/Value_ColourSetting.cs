/*
 * Wraps a ColourSetting so it can be stored, compared and parsed as a validated value. The setter
 * keeps a copy only when every field is in range and otherwise leaves the stored value unchanged,
 * and parsing, equality and hashing are delegated to ColourSetting.
 */
using System;
using VELVIVEX.CLI.Foundation;
namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared
{
    [Serializable]
    public struct Value_ColourSetting : IValue<ColourSetting>, IEquatable<ColourSetting>
    {
        private ColourSetting Value_;

        public override string ToString()
        {
            return Value_.ToString();
        }


        public Value_ColourSetting(ColourSetting value)
        {
            Value_ = new ColourSetting();//struct wants to init all fields even though they are overwritten
            // An out-of-range value is ignored here, so the wrapper keeps the all-zero setting,
            // which itself fails TryValidate because a gamma of 0 is below 0.5.
            Value = value;
        }
        public ColourSetting Value
        {
            get { return Value_; }
            set
            {
                if (TryValidating(value)) Value_ = GetClone(value);
            }
        }

        public static bool TryParse(string s, out ColourSetting result)
        {
            return ColourSetting.TryParse(s, out result);
        }
        public bool TryParsing(string s, out ColourSetting result)
        {
            return TryParse(s, out result);
        }

        #region IEquatable<T> Members

        public bool Equals(ColourSetting other)
        {
            return (Value_.Equals(other));
        }

        #endregion

        public override bool Equals(object obj)
        {
            // Delegates to ColourSetting.Equals(object), so only a boxed ColourSetting with equal
            // fields gives true; another Value_ColourSetting gives false.
            return Value_.Equals(obj);
        }

        public override int GetHashCode()
        {
            return Value_.GetHashCode();
        }

        public static bool TryValidate(ColourSetting value)
        {
            // Inclusive ranges for each channel: gamma 0.5 to 3.5, brightness -100 to 100,
            // contrast 0 to 200; e.g. a gamma of 3.5 passes and 3.6 fails.
            return (value.Gamma_Red >= 0.5 && value.Gamma_Red <= 3.5) &&
                    (value.Gamma_Green >= 0.5 && value.Gamma_Green <= 3.5) &&
                    (value.Gamma_Blue >= 0.5 && value.Gamma_Blue <= 3.5) &&
                    (value.Brightness_Red >= -100.0 && value.Brightness_Red <= 100.0) &&
                    (value.Brightness_Green >= -100.0 && value.Brightness_Green <= 100.0) &&
                    (value.Brightness_Blue >= -100.0 && value.Brightness_Blue <= 100.0) &&
                    (value.Contrast_Red >= 0.0F && value.Contrast_Red <= 200.0F) &&
                    (value.Contrast_Green >= 0.0F && value.Contrast_Green <= 200.0F) &&
                    (value.Contrast_Blue >= 0.0F && value.Contrast_Blue <= 200.0F);
        }
        public bool TryValidating(ColourSetting value)
        {
            return TryValidate(value);
        }


        public ColourSetting GetClone(ColourSetting value)
        {
            return new ColourSetting(value);
        }
    }
}
