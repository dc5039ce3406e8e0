/*
 * Value wrapper for a power platform role enum, plus a read-only property that carries it. The
 * Value setter runs validation and then GetClone before storing. Both accept every role and return
 * it unchanged, so any assignment is kept. The wrapper compares equal to another wrapper or to a
 * boxed role with the same value. TryParsing turns an enum name back into a role.
 */
using System;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared
{
    #region PowerPlatformRole Values

    [Serializable]
    public struct Value_PowerPlatformRole : IValue<PowerPlatformRoles>, IEquatable<PowerPlatformRoles>
    {
        private PowerPlatformRoles Value_;
        public PowerPlatformRoles Value
        {
            get { return Value_; }
            set
            {
                // TryValidate always returns true, so this check never blocks an assignment.
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }

        public Value_PowerPlatformRole(PowerPlatformRoles value)
        {
            // A struct constructor must assign every field before an instance member such as the
            // Value setter can be used, so Value_ gets a placeholder that the next line
            // overwrites.
            Value_ = PowerPlatformRoles.PlatformRoleUnspecified;
            Value = value;
        }

        public override bool Equals(object obj)
        {
            // A wrapper is compared by its stored role; any other object goes to the enum's
            // Equals(object), which is true only for a boxed PowerPlatformRoles with the same
            // value.
            if (obj is Value_PowerPlatformRole)
            {
                return this.Value_.Equals(((Value_PowerPlatformRole)obj).Value_);
            }
            return this.Value_.Equals(obj);
        }

        public bool Equals(PowerPlatformRoles obj)
        {
            return this.Value_.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Hashes the same role that Equals compares, so equal wrappers give equal hash codes.
            return this.Value.GetHashCode();
        }

        public static bool TryValidate(PowerPlatformRoles value)
        {
            // All enumerations are valid.
            Boolean validatedValue = true;
            return validatedValue;
        }

        /// <summary>
        /// Validates a value before it is stored through the <c>Value</c> setter.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool TryValidating(PowerPlatformRoles value)
        {
            // technically, no need to use instace level method to    
            // perform statice action outside instance.
            return TryValidate(value);
        }

        /// <summary>
        /// Enums are value types, so returning the argument already gives an independent copy.
        /// </summary>
        public PowerPlatformRoles GetClone(PowerPlatformRoles value)
        {
            return value;
        }

        public override string ToString()
        {
            return this.Value_.ToString();
        }

        public bool TryParsing(string s, out PowerPlatformRoles result)
        {
            // Preset so the out parameter holds a defined value when parsing fails and the method
            // returns false.
            result = PowerPlatformRoles.PlatformRoleUnspecified;

            try
            {
                // Enum.Parse is case-sensitive here and also accepts numeric strings, even numbers
                // with no named role. A null or unknown name throws, the catch returns false, and
                // result stays PlatformRoleUnspecified.
                result = (PowerPlatformRoles)Enum.Parse(typeof(PowerPlatformRoles), s);
            }
            catch
            {
                return false;
            }

            return true;
        }

    }

    #endregion


    #region Property - PowerPlatformRole_Property

    /// <summary>
    /// Read-only property exposing the role through a single secured current value handle created
    /// by the base constructor.
    /// </summary>
    [Serializable]
    public sealed class PowerPlatformRole_Property : Immutable<PowerPlatformRoles, Value_PowerPlatformRole>
    {
        public static readonly String MyName = "PowerPlatformRole_Property";

        #region Constructors

        internal PowerPlatformRole_Property(Tracking hasUpdated, out Secured<PowerPlatformRoles, Value_PowerPlatformRole> currentValue)
            : base(MyName, hasUpdated, out currentValue)
        { }

        internal PowerPlatformRole_Property(PowerPlatformRole_Property cousin, out Secured<PowerPlatformRoles, Value_PowerPlatformRole> currentValue)
            : base(cousin, out currentValue)
        { }

        internal PowerPlatformRole_Property(PowerPlatformRole_Property old)
            : base(old)
        { }
        #endregion
    }

    #endregion

}
