/*
 * Wraps a Platform enum value limited to Desktop or Mobile, with case-insensitive parsing from
 * those names, and exposes it through Platform_Control. Assignments through Value_Platform.Value
 * must pass TryValidate; any other enum value is dropped and the previous value is kept.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    [Serializable]
    public struct Value_Platform : IValue<Platform>, IEquatable<Platform>
    {
        #region Fields
        private Platform Value_;
        #endregion

        #region Properties
        public Platform Value
        {
            get
            {
                return Value_;
            }
            set
            {
                if (TryValidating(value))
                {
                    Value_ = this.GetClone(value);
                }
            }
        }
        #endregion

        #region ToString
        public override string ToString()
        {
            return Value_.ToString();
        }
        #endregion

        #region constructor
        public Value_Platform(Platform value)
        {
            // Desktop is stored first so that an invalid argument leaves Desktop: new
            // Value_Platform((Platform)99).Value is Desktop.
            Value_ = Platform.Desktop;
            Value = value;
        }
        #endregion

        #region TryParse
        public static bool TryParse(string s, out Platform result)
        {
            result = default(Platform);
            Platform types = Platform.Desktop;

            // Matches names only, ignoring case under the invariant culture: "mobile" gives
            // Mobile, while "1", an empty string or null return false with result left as
            // default(Platform).
            if (String.Equals(Platform.Desktop.ToString(), s, StringComparison.InvariantCultureIgnoreCase))
            {
                types = Platform.Desktop;
            }
            else if (String.Equals(Platform.Mobile.ToString(), s, StringComparison.InvariantCultureIgnoreCase))
            {
                types = Platform.Mobile;
            }
            else
            {
                return false;
            }

            result = types;
            return true;

        }
        #endregion

        #region TryParsing
        public bool TryParsing(string s, out Platform result)
        {
            return TryParse(s, out result);
        }
        #endregion

        #region Equals
        public bool Equals(Platform other)
        {
            return Value_.Equals(other);
        }
        #endregion

        #region Equals
        /// <summary>
        /// The type check requires obj to be a Value_Platform, and its stored Platform is then
        /// compared with this one.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = false;

            // A boxed Platform is not a Value_Platform, so Equals((object)Platform.Desktop) is
            // false even when Equals(Platform.Desktop) is true.
            if (obj != null && GetType() == obj.GetType())
            {
                Platform types = ((Value_Platform)obj).Value_;
                result = Equals(types);
            }

            return result;
        }
        #endregion

        #region GetHashCode
        public override int GetHashCode()
        {
            // Hashes the same field that Equals compares, so equal wrappers hash alike.
            return Value_.GetHashCode();
        }
        #endregion

        #region TryValidating
        /// <summary>
        /// Only Desktop and Mobile pass; for any other value the Value setter keeps the old value
        /// without reporting it.
        /// </summary>
        public static bool TryValidate(Platform value)
        {
            bool Desktop = (Platform.Desktop == value);
            bool Mobile = (Platform.Mobile == value);

            return (Desktop || Mobile);
        }

        public bool TryValidating(Platform value)
        {
            return TryValidate(value);
        }
        #endregion

        #region GetClone
        public Platform GetClone(Platform value)
        {
            // An enum is copied by value, so returning it already gives a copy.
            return value;
        }
        #endregion

    }

    [Serializable]
    public sealed class Platform_Control : Immutable<Platform, Value_Platform>
    {
        #region Fields
        public static readonly string MyName = "Platform_Control";
        #endregion

        #region Constructor
        internal Platform_Control(Tracking hasUpdated, out Secured<Platform, Value_Platform> currentValue)
            :
            base(MyName, hasUpdated, out currentValue)
        {
        }
        #endregion

        #region Constructor
        internal Platform_Control(Platform_Control cousin, out Secured<Platform, Value_Platform> currentValue)
            :
            base(cousin, out currentValue)
        {
        }
        #endregion

        #region Constructor
        internal Platform_Control(Platform_Control old) : base(old)
        {

        }
        #endregion
    }
}
