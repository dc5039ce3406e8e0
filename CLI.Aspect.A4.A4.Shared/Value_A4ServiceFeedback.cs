/*
 * Wraps an A4ServiceFeedback value with validation, text conversion and comparison. The setter
 * stores only values that TryValidate accepts, which are Learning, RunningWell and NotRunningWell.
 * ToString and TryParse map those three values to and from their enum names.
 */
using VELVIVEX.CLI.Foundation;

using System;


namespace VELVIVEX.CLI.Aspect.A4.A4.Shared
{
    [Serializable]
    public struct Value_A4ServiceFeedback: IValue<A4ServiceFeedback>, IEquatable<A4ServiceFeedback>
    {
        private A4ServiceFeedback Value_;


        /// <summary>
        /// Value_ is assigned first so that the field is definitely assigned before the Value
        /// setter is called on this. If value fails validation, the setter leaves Value_ at None,
        /// which TryValidate itself rejects.
        /// </summary>
        public Value_A4ServiceFeedback(A4ServiceFeedback value) { Value_ = A4ServiceFeedback.None; Value = value; }


        public A4ServiceFeedback Value
        {
            get { return Value_; }
            set { if (TryValidating(value)) Value_ = GetClone(value); }
        }


        public override string ToString()
        {
            switch (Value_)
            {

                case A4ServiceFeedback.NotRunningWell:
                    return A4ServiceFeedback.NotRunningWell.ToString();
                case A4ServiceFeedback.RunningWell:
                    return A4ServiceFeedback.RunningWell.ToString();
                // Any other value, None included, prints as Learning.
                default: return A4ServiceFeedback.Learning.ToString();
            }
        }


        public static bool TryParse(string s, out A4ServiceFeedback result)
        {
            // When s matches no name, result stays Learning and the method returns false. Matching
            // ignores case, so "runningwell" gives RunningWell. A null s throws
            // NullReferenceException, because Equals is called on it.
            result = A4ServiceFeedback.Learning;

            if (s.Equals(A4ServiceFeedback.Learning.ToString(), StringComparison.InvariantCultureIgnoreCase)) result = A4ServiceFeedback.Learning;
            else if (s.Equals(A4ServiceFeedback.RunningWell.ToString(), StringComparison.InvariantCultureIgnoreCase)) result = A4ServiceFeedback.RunningWell;
            else if (s.Equals(A4ServiceFeedback.NotRunningWell.ToString(), StringComparison.InvariantCultureIgnoreCase)) result = A4ServiceFeedback.NotRunningWell;
            else return false;

            return true;
        }


        public bool TryParsing(string s, out A4ServiceFeedback result) { return TryParse(s, out result); }


        public bool Equals(A4ServiceFeedback other) { return Value_.Equals(other); }


        public override int GetHashCode() { return Value.GetHashCode(); }


        public static bool TryValidate(A4ServiceFeedback value)
        {
            return
              A4ServiceFeedback.Learning == value ||
              A4ServiceFeedback.RunningWell == value ||
              A4ServiceFeedback.NotRunningWell == value;
        }


        public bool TryValidating(A4ServiceFeedback value) { return TryValidate(value); }


        public A4ServiceFeedback GetClone(A4ServiceFeedback value) { return value; }
    }
}
