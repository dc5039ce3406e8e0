/*
 * Wraps a list of doubles as a value for properties and holds its own copy of the list. Equality
 * and hashing both go by the items in order, so wrappers holding the same sequence compare equal
 * and hash alike.
 */
namespace  VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared {
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;
    using VELVIVEX.CLI.Foundation;

    [Serializable]
    public struct Value_doubleList : IValue<List<double>>, IEquatable<List<double>> {
        private List<double> Value_;

        public List<double> Value {
            get {
                // A default struct has a null field, and creating the list here means the getter
                // never returns null.
                if (null == Value_)
                {
                    Value_ = new List<double>();
                }
                return Value_;
            }
            set {
                // Storing a clone means later edits to the caller's list do not change this value.
                if (TryValidating(value))
                    Value_ = GetClone(value);
            }
        }

        public override string ToString() {
            // List<double> does not override ToString, so this returns the type name, not the
            // items.
            return Value.ToString();
        }

        public Value_doubleList(List<double> value) {
            Value_ = new List<double>(value);
        }

        public static bool TryParse(string s, out List<double> result) {
            // Every string is rejected: the result is an empty list and the return value is false.
            result = new List<double>();
            return false;
        }

        public bool TryParsing(string s, out List<double> result) {
            return TryParse(s, out result);
        }

        public bool Equals(List<double> other) {
            bool retVal = true;
            if (Value.Count != other.Count)
            {
                retVal = false;
            }
            else
            {
                // For example, [1, 2] against [1, 3] matches at index 0 and stops at index 1 with
                // false.
                for (int loop = 0; loop < other.Count; ++loop)
                {
                    if( other[loop] != Value[loop])
                    {
                        retVal = false;
                        break;
                    }
                }
            }
            return (retVal);
        }

        public override bool Equals(Object obj)
        {
            bool retVal = false;

            // The exact type must match, so a bare List<double> passed as an object is not equal
            // even when it holds the same items.
            if ((null != obj) && (this.GetType() == obj.GetType()))
            {
                Value_doubleList other = (Value_doubleList)obj;
                retVal = Equals(other.Value);
            }

            return (retVal);
        }

        public override int GetHashCode() {
            // The hash is built from the items in order, matching how Equals compares contents.
            int hash = 17;
            foreach (double d in Value)
            {
                // Zero maps to 0, so 0.0 and -0.0, which compare equal, also hash the same. For
                // example, [0.0] gives 17 * 31 + 0 = 527, and an empty list gives 17.
                hash = unchecked(hash * 31 + (d == 0 ? 0 : d.GetHashCode()));
            }
            return hash;
        }

        public static bool TryValidate(List<double> value) {
            // A count is never negative, so any non-null list passes.
            return (0 <= value.Count);
        }

        public bool TryValidating(List<double> value) {
            return TryValidate(value); 
        }

        public List<double> GetClone(List<double> value) { 
            List<double> retval = new List<double>();
            // A null input yields an empty list rather than null.
            if( null != value)
            foreach(double d in value) {
                double t = (double)d;
                retval.Add(t);
            }
            return retval;
        }
    }
}
