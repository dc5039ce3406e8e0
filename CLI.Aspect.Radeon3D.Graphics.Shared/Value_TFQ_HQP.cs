/*
 * Wraps a TFQ_HQP enum value for the IValue interface. It reads the value from text, accepts only
 * three members when set, and compares by the stored value.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    [Serializable]
    public struct Value_TFQ_HQP : IValue<TFQ_HQP>, IEquatable<TFQ_HQP>
    {
        //------------------------------
        #region IValue type casting support
        //
        // SUPPORT IS COMMON FOR ALL IMPLEMENTATIONS
        //
        ////////////////////////////////
        // Value where the data is stored inside the value type.
        //
        private TFQ_HQP Value_;

        /// <summary>Over-ride the standard <see cref="Object.ToString()"/>
        /// method to return the stringified version of the <see cref="Value"/>.</summary>
        /// <returns>Stringified version of the <see cref="Value"/>.</returns>
        public override string ToString()
        {
            return Value_.ToString();
        }

        /// <summary>
        /// Initializes a new instance of an Value_TFQ_HQP with a Value already set.
        /// </summary>
        /// <param name="value"></param>
        public Value_TFQ_HQP(TFQ_HQP value)
        {
            // HiQuality is the value kept when the argument fails TryValidate and the setter
            // ignores it.
            Value_ = TFQ_HQP.HiQuality;
            Value = value;
        }

        public TFQ_HQP Value
        {
            get
            {
                return Value_;
            }
            set
            {
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }

        public static bool TryParse(string s, out TFQ_HQP result)
        {
            result = TFQ_HQP.Quality;
            try
            {
                bool hack = false;
                TFQ_HQP hackValue = TFQ_HQP.Quality;

                // Anything up to the first '=' is dropped, so "TFQ=performance" is read as
                // "performance". The rest must match a member name in full, ignoring case under
                // the current culture. No white space is trimmed, so "TFQ= Quality" fails.
                int i = s.IndexOf('=');
                if (i >= 0) {
                    s = s.Substring(i + 1);
                }
                // The three checks compare against distinct names, so at most one sets hack. When
                // none matches, false is returned and result stays Quality.
                if (String.Compare(TFQ_HQP.HiQuality.ToString(), s, true) == 0)
                {
                    hack = true;
                    hackValue = TFQ_HQP.HiQuality;
                }
                if (String.Compare(TFQ_HQP.Performance.ToString(), s, true) == 0)
                {
                    hack = true;
                    hackValue = TFQ_HQP.Performance;
                }
                if (String.Compare(TFQ_HQP.Quality.ToString(), s, true) == 0)
                {
                    hack = true;
                    hackValue = TFQ_HQP.Quality;
                }
                
                if (hack)
                {
                    result = hackValue;
                    return true;
                }
            }
            catch
            {
                
            }
            
            // A null s throws at IndexOf. The catch swallows the exception, so the method ends
            // here with false.
            return false;
        }

        public bool TryParsing(string s, out TFQ_HQP result)
        {
            return TryParse(s, out result);
        }

        public bool Equals(TFQ_HQP other)
        {
            return Value_ == other;
        }

        public override bool Equals(object obj)
        {
            bool returnEquals = false;
            if ((null != obj) && (GetType() == obj.GetType()))
            {
                Value_TFQ_HQP other = (Value_TFQ_HQP)obj;
                // A boxed bare TFQ_HQP does not match here; only another Value_TFQ_HQP does.
                returnEquals = Equals(other.Value_);
            }
            return returnEquals;
        }

        public override int GetHashCode()
        {
            // The hash is the enum's int value, in line with equality being decided by Value_.
            return (int)Value_;
        }

        public static bool TryValidate(TFQ_HQP value)
        {
            // Only HiQuality, Quality and Performance are accepted.
            return value == TFQ_HQP.HiQuality ||
                   value == TFQ_HQP.Quality ||
                   value == TFQ_HQP.Performance;
        }
        public bool TryValidating(TFQ_HQP value)
        {
            return TryValidate(value);
        }

        public TFQ_HQP GetClone(TFQ_HQP value)
        {
            return value; // simple int value type
        }
        #endregion // IValue type casting support
        //------------------------------
    }
}
