/*
 * Wraps a WDStatusStruct for the property classes. TryValidate accepts every status, so the
 * constructor and the Value setter always store a copy built by the WDStatusStruct copy
 * constructor. Parsing and text output are delegated to WDStatusStruct.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared
{
    ///<summary>
    ///  Wrapper for the WDStatusStruct struct type
    /// </summary>
    [Serializable]
    public struct Value_WDStatus : IValue<WDStatusStruct>, IEquatable<WDStatusStruct>
    {
        private WDStatusStruct Value_;

        public WDStatusStruct Value
        {
            get { return Value_; }
            set
            {
                if (TryValidating(value))
                Value_ = GetClone(value);
            }
        }

        public Value_WDStatus(WDStatusStruct value)
        {
            // The field is set first so that the constructor may call its own Value setter.
            Value_ = new WDStatusStruct();
            Value = value;
        }

        public override String ToString() { return Value_.ToString(); }

        public Boolean TryParsing(String s, out WDStatusStruct result) { return WDStatusStruct.TryParse(s, out result); }

        public Boolean Equals(WDStatusStruct other) { return (Value_.Equals(other)); }

        /// <summary>
        /// mandatory override of GetHashCode
        /// </summary>
        public override int GetHashCode()
        { return Value.GetHashCode(); }

        public static Boolean TryValidate(WDStatusStruct value) { return true; }
        public Boolean TryValidating(WDStatusStruct value) { return (TryValidate(value)); }

        /// <summary>
        /// Copies all three fields; each of them is a value type, so the stored status shares no
        /// state with the value passed in.
        /// </summary>
        public WDStatusStruct GetClone(WDStatusStruct value) { return new WDStatusStruct(value); }
    }
}
