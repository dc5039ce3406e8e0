using System;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// ModeInfo Value.
    /// </summary>
    [Serializable]
    public struct Value_ModeInfo : Foundation.IValue<ModeInfo>, IEquatable<ModeInfo>
    {
        /// <summary>    The value. </summary>
        private ModeInfo Value_;

        /// <summary>
        /// Return the value as a string.
        /// </summary>
        ///
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // Delegates formatting to ModeInfo.
            return Value_.ToString();
        }


        /// <summary>    Constructor. </summary>
        /// <param name="value"> The value. </param>
        public Value_ModeInfo(ModeInfo value)
        {
            // Value_ is initialized first so that, if value fails validation in the setter below,
            // the wrapper holds an initialized ModeInfo instead of a default struct.
            Value_ = new ModeInfo();
            Value_.Initialize();

            // Make this next call due to the need for value checking.
            Value = value;
        }


        /// <summary>    Gets or sets. </summary>
        /// <value> The value. </value>
        public ModeInfo Value
        {
            get
            {
                return Value_;
            }
            set
            {
                // An invalid value is dropped silently; the previous value stays and no exception
                // is raised.
                if (TryValidating(value))
                {
                    // Stores a new ModeInfo built from value rather than the caller's instance.
                    Value_ = GetClone(value);
                }
            }
        }


        /// <summary>    Attempts to parse the specified string. </summary>
        /// <param name="s">             The ModeInfo within a string</param>
        /// <param name="result"> [out] The result. </param>
        /// <returns> True if it succeeds, false if it fails. </returns>
        public static bool TryParse(string s, out ModeInfo result)
        {
            // Parsing is delegated entirely to ModeInfo; the result is not validated here.
            return ModeInfo.TryParse(s, out result);
        }


        /// <summary>    Attempt to parse the given string. </summary>
        /// <param name="s">             The ModeInfo as a string</param>
        /// <param name="result"> [out] The result. </param>
        /// <returns> True if it succeeds, false if it fails. </returns>
        public bool TryParsing(string s, out ModeInfo result)
        {
            return TryParse(s, out result);
        }

        /// <summary>    Query if 'modeinfo' is equal
        ///              to <paramref name="modeinfo"/>. </summary>
        /// <param name="modeinfo">   The modeinfo to compare to this object. </param>
        /// <returns>
        /// True if the objects are considered equal, false if they are not.
        /// </returns>
        public bool Equals(ModeInfo modeinfo)
        {
            // The single-argument form always compares positions.
            return Equals(modeinfo, true);
        }


        /// <summary>    Query if 'modeinfo' is equal
        ///              to <paramref name="modeinfo"/>. </summary>
        /// <param name="modeinfo">         The modeinfo to compare to this object. </param>
        /// <param name="positionsCheck"> Check positions?. </param>
        /// <returns>
        /// True if the objects are considered equal, false if they are not.
        /// </returns>
        public bool Equals(ModeInfo modeinfo, bool positionsCheck)
        {
            // positionsCheck false lets callers ignore a position-only difference.
            return Value_.Equals(modeinfo, positionsCheck);
        }


        /// <summary>
        /// Query if 'obj' is equal to this value.
        /// </summary>
        ///
        /// <returns>
        /// True if the objects are considered equal, false if they are not.
        /// </returns>
        public override bool Equals(Object obj)
        {
            // Compares the wrapped ModeInfo with obj, not this wrapper; a Value_ModeInfo passed as
            // obj goes to ModeInfo.Equals as it is.
            return Value_.Equals(obj);
        }


        /// <summary>
        /// Hash function for mode info.
        /// </summary>
        ///
        /// <returns>
        /// A hash code for the current Object.
        /// </returns>
        public override int GetHashCode()
        {
            // Hash of the wrapped value, consistent with the Equals overrides that also use it.
            return Value_.GetHashCode();
        }


        /// <summary>    Validates the given value. </summary>
        /// <param name="value">     The value. </param>
        /// <returns> True if it succeeds, false if it fails. </returns>
        public static bool TryValidate(ModeInfo value)
        {
            // Starts false; only a value passing both checks below turns it true.
            bool returnValue = false;

            // Colour depth must be Low, Medium or High; any other Bpp value fails.
            if (Bpp.Low == value.ColourDepth || Bpp.Medium == value.ColourDepth || Bpp.High == value.ColourDepth)
            {
                // Orientation must be one of the four right-angle rotations; any other Angle value
                // fails.
                if((Angle.Landscape == value.Orientation) ||
                   (Angle.RotateRight == value.Orientation) ||
                   (Angle.Rotate180 == value.Orientation) ||
                   (Angle.RotateLeft == value.Orientation))
                {
                    returnValue = true;
                }
            }

            return returnValue;
        }


        /// <summary>    Attempt to validate the given value. </summary>
        /// <param name="value">     The value. </param>
        /// <returns> True if it succeeds, false if it fails. </returns>
        public bool TryValidating(ModeInfo value)
        {
            // Instance form of TryValidate, for use through the IValue interface.
            return TryValidate(value);
        }


        /// <summary>    Gets a clone. </summary>
        /// <param name="value"> The value. </param>
        /// <returns> The clone. </returns>
        public ModeInfo GetClone(ModeInfo value)
        {
            // Copy constructor, so the stored value and the caller's argument are separate
            // instances.
            return new ModeInfo(value);
        }
    }
}
