/*
 * Wraps an ECCStatistics so the IValue contract can validate, parse, clone and compare it. Parsing
 * delegates to ECCStatistics.TryParse, and validation accepts a value only when both counters are
 * non-negative.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.ECC.Graphics.Shared
{
    [Serializable]
    public struct Value_ECCStatistics : IValue< ECCStatistics >, IEquatable< ECCStatistics >
    {
        private ECCStatistics Value_;

        public ECCStatistics Value
        {
            get { return Value_; }
            set
            {
                // A value with a negative counter is dropped without notice and the previous value
                // is kept, while an accepted value is stored as the copy made by GetClone.
                if ( TryValidating( value ) )
                    Value_ = GetClone( value );
            }
        }

        public Value_ECCStatistics( ECCStatistics value )
        {
            // Value_ must be assigned before the Value setter can run in a struct constructor. It
            // also leaves (0,0) in place if the argument fails validation, so new
            // Value_ECCStatistics(new ECCStatistics(-1, 3)) holds 0 and 0.
            Value_ = new ECCStatistics();
            Value = value;
        }

        public override string ToString()
        {
            return Value_.ToString();
        }

        public override bool Equals( object obj )
        {
            // This compares against a plain ECCStatistics or another Value_ECCStatistics by its
            // held value.
            if ( obj is Value_ECCStatistics )
                return Value_.Equals( ( (Value_ECCStatistics)obj ).Value_ );
            return Value_.Equals( obj );
        }

        public bool Equals( ECCStatistics obj )
        {
            return Value_.Equals( obj );
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public static bool TryValidate( ECCStatistics value )
        {
            if ( value.SEC_Count >= 0 && value.DED_Count >= 0 )
                return true;
            else
                return false;
        }

        public bool TryValidating( ECCStatistics value )
        {
            return TryValidate( value );
        }

        public static bool TryParse( string s, out ECCStatistics result )
        {
            return ECCStatistics.TryParse( s, out result );
        }

        public bool TryParsing( string s, out ECCStatistics result )
        {
            return TryParse( s, out result );
        }
        public ECCStatistics GetClone( ECCStatistics value )
        {
            return new ECCStatistics( value );
        }
    }
}
