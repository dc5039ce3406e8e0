/*
 * Wraps a SignalSource and converts it to and from the names Undefined, FreeRun, HouseSync,
 * RJ45_1, RJ45_2 and TimingServer. Writes go through the Value setter, which keeps only those six
 * after TryValidate accepts them and otherwise leaves the stored value unchanged. The constructor
 * starts from Undefined, so a rejected argument leaves Undefined. The same six names drive
 * ToString and TryParse, so text from one parses back with the other.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared
{
    [Serializable]
    public struct Value_SignalSource : IValue<SignalSource>, IEquatable<SignalSource>
    {
        #region .  Valuable  .
        SignalSource Value_;
        public Value_SignalSource(SignalSource value)
        {
            // Set before the setter because a struct constructor may not call instance members
            // until all fields are assigned. This is also the fallback for an invalid argument.
            Value_ = SignalSource.Undefined;
            Value = value;
        }
        public SignalSource Value
        {
            get
            {
                return (Value_);
            }
            set
            {
                // Values outside the six members are discarded silently; no exception is raised.
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }
        #endregion

        #region .  ToString / TryParse   .
        public override string ToString()
        {
            // The default branch shares Undefined's text, so an unlisted value prints as
            // "Undefined".
            switch (Value_)
            {
                //ANALYSE (FRAMEWORK) <SIGNAL[Tokens]>
                case SignalSource.Undefined:
                default:
                    return SignalSource.Undefined.ToString();
                case SignalSource.FreeRun:
                    return SignalSource.FreeRun.ToString();
                case SignalSource.HouseSync:
                    return SignalSource.HouseSync.ToString();
                case SignalSource.RJ45_1:
                    return SignalSource.RJ45_1.ToString();
                case SignalSource.RJ45_2:
                    return SignalSource.RJ45_2.ToString();
                case SignalSource.TimingServer:
                    return SignalSource.TimingServer.ToString();
                //ANALYSE (FRAMEWORK) </SIGNAL[Tokens]>
            }
        }
        public static bool TryParse(string s, out SignalSource result)
        {
            // result starts at Undefined so it has a value on the false path. Matching is
            // invariant and case-insensitive, so "housesync" gives HouseSync. s must not be null.
            result = SignalSource.Undefined;
            SignalSource value = SignalSource.Undefined;

            //ANALYSE (FRAMEWORK) <SIGNAL[Tokens]>
            if (s.Equals(SignalSource.Undefined.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = SignalSource.Undefined; }
            else if (s.Equals(SignalSource.FreeRun.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = SignalSource.FreeRun; }
            else if (s.Equals(SignalSource.HouseSync.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = SignalSource.HouseSync; }
            else if (s.Equals(SignalSource.RJ45_1.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = SignalSource.RJ45_1; }
            else if (s.Equals(SignalSource.RJ45_2.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = SignalSource.RJ45_2; }
            else if (s.Equals(SignalSource.TimingServer.ToString(), StringComparison.InvariantCultureIgnoreCase)) { value = SignalSource.TimingServer; }
			//ANALYSE (FRAMEWORK) </SIGNAL[Tokens]>
            else return false;

            // Reached only after a match. "Undefined" itself returns true with the same result a
            // failed parse leaves, so the return value is the only signal of failure.
            result = value;
            return true;
        }
        public bool TryParsing(string s, out SignalSource result) { return TryParse(s, out result); }
        #endregion

        #region .  Equals             .
        public bool Equals(SignalSource other) { return this.Value_.Equals(other); }
        /// <summary>
        /// Hashes the bare enum, in line with Equals(SignalSource).
        /// </summary>
        public override int GetHashCode() { return Value.GetHashCode(); }
        #endregion

        #region .  Validator          .
        /// <summary>
        /// Accepts exactly the six members handled above. A new enum member must be added here as
        /// well as in ToString and TryParse, or the setter will ignore it.
        /// </summary>
        public static bool TryValidate(SignalSource value)
        {
            //ANALYSE (FRAMEWORK) <SIGNAL[Comparers]>
            return SignalSource.Undefined == value || SignalSource.FreeRun == value || SignalSource.HouseSync == value || SignalSource.RJ45_1 == value || SignalSource.RJ45_2 == value || SignalSource.TimingServer == value;			//ANALYSE (FRAMEWORK) </SIGNAL[Comparers]>
        }
        public bool TryValidating(SignalSource value) { return TryValidate(value); }
        #endregion

        #region .  Cloner             .
        public SignalSource GetClone(SignalSource value) { return value; }
        #endregion
    }
}
