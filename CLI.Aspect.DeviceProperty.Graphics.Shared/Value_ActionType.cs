/*
 * Wraps an ACTIONTYPE so that only the ten named members can be stored, and converts those members
 * to and from their names without regard to case. The Value setter runs TryValidate and silently
 * keeps the old value when the new one is not a listed member, and the constructor relies on this
 * by setting NONE first. Equality and hashing use only the stored member.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
    /// <summary>
    /// charged Value for ActionType (also known as ACTIONTYPE)
    /// </summary>
    [Serializable]
    public struct Value_ActionType : IValue<ACTIONTYPE>, IEquatable<ACTIONTYPE>
    {
        /// <summary>
        /// Value_ is set to NONE before the setter runs, so an invalid argument leaves the wrapper
        /// holding NONE; for example an integer cast to ACTIONTYPE that matches none of the members
        /// gives NONE.
        /// </summary>
        public Value_ActionType(ACTIONTYPE value)
        {
            Value_ = ACTIONTYPE.NONE;
            Value = value;
        }

        ACTIONTYPE Value_;
        public ACTIONTYPE Value
        {
            get { return Value_; }
            set
            {
                // An invalid value is ignored with no error, and the previous value stays.
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }

        /// <summary>
        /// Compares s against each member's name, ignoring case, so "edit" and "EDIT" both give
        /// EDIT; a numeric string, an unknown name or null returns false with result NONE.
        /// </summary>
        public static bool TryParse( string s, out ACTIONTYPE result )
        {
            result = ACTIONTYPE.NONE;

            if (String.Equals( ACTIONTYPE.NEW.ToString(), s, StringComparison.InvariantCultureIgnoreCase ))
            {
                result = ACTIONTYPE.NEW;
            }
            else if (String.Equals( ACTIONTYPE.DEFAULT.ToString(), s, StringComparison.InvariantCultureIgnoreCase ))
            {
                result = ACTIONTYPE.DEFAULT;
            }
            else if (String.Equals( ACTIONTYPE.EDIT.ToString(), s, StringComparison.InvariantCultureIgnoreCase ))
            {
                result = ACTIONTYPE.EDIT;
            }
            else if (String.Equals( ACTIONTYPE.RECALCULATE.ToString(), s, StringComparison.InvariantCultureIgnoreCase ))
            {
                result = ACTIONTYPE.RECALCULATE;
            }
            else if (String.Equals( ACTIONTYPE.DELETE.ToString(), s, StringComparison.InvariantCultureIgnoreCase ))
            {
                result = ACTIONTYPE.DELETE;
            }
            else if (String.Equals( ACTIONTYPE.VERIFY.ToString(), s, StringComparison.InvariantCultureIgnoreCase ))
            {
                result = ACTIONTYPE.VERIFY;
            }
            else if (String.Equals( ACTIONTYPE.APPLY.ToString(), s, StringComparison.InvariantCultureIgnoreCase ))
            {
                result = ACTIONTYPE.APPLY;
            }
            else if (String.Equals( ACTIONTYPE.SAVE.ToString(), s, StringComparison.InvariantCultureIgnoreCase ))
            {
                result = ACTIONTYPE.SAVE;
            }
            else if (String.Equals( ACTIONTYPE.IGNORE.ToString(), s, StringComparison.InvariantCultureIgnoreCase ))
            {
                result = ACTIONTYPE.IGNORE;
            }
            else if (String.Equals( ACTIONTYPE.NONE.ToString(), s, StringComparison.InvariantCultureIgnoreCase ))
            {
                result = ACTIONTYPE.NONE;
            }
            else
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Instance form that ignores the stored value.
        /// </summary>
        public bool TryParsing(string s, out ACTIONTYPE result)
        {
            return TryParse(s, out result);
        }

        public bool Equals(ACTIONTYPE other)
        {
            return Value_ == other;
        }

        public override string ToString()
        {
            return Value_.ToString();
        }

        /// <summary>
        /// Only a boxed Value_ActionType can be equal, so a boxed ACTIONTYPE gives false even with
        /// the same member, while Equals(ACTIONTYPE) accepts it directly.
        /// </summary>
        public override bool Equals(object obj)
        {
            if ((obj != null) && (GetType() == obj.GetType()))
            {
                ACTIONTYPE other = ((Value_ActionType)obj).Value_;
                return Equals(other);
            }
            return false;
        }

        /// <summary>
        /// The member cast to int is the hash, matching equality on that same member.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)Value_;
        }

        /// <summary>
        /// Accepts exactly the ten listed members, so any other integer cast to ACTIONTYPE is
        /// rejected; this list and TryParse must change together if a member is added.
        /// </summary>
        public static bool TryValidate( ACTIONTYPE value )
        {
            return 
             (value == ACTIONTYPE.NONE)
             || (value == ACTIONTYPE.DEFAULT)
             || (value == ACTIONTYPE.NEW)
             || (value == ACTIONTYPE.EDIT)
             || (value == ACTIONTYPE.RECALCULATE)
             || (value == ACTIONTYPE.DELETE)
             || (value == ACTIONTYPE.VERIFY)
             || (value == ACTIONTYPE.APPLY)
             || (value == ACTIONTYPE.SAVE)
             || (value == ACTIONTYPE.IGNORE);
        }
        public bool TryValidating(ACTIONTYPE value)
        {
            return TryValidate(value);
        }

        /// <summary>
        /// An enum needs no deep copy, so the value is returned as is.
        /// </summary>
        public ACTIONTYPE GetClone(ACTIONTYPE value)
        {
            return value;
        }
    }
}
